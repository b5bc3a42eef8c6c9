/*
 * A short-lived effect that stays still for 14 frames, then drifts up and to the right, or up and
 * to the left when m_bDispurse1 is false, and destroys itself 74 frames after Start.
 */
using UnityEngine;

public class Projectile_Drake_Duck_Dispurse : MonoBehaviour 
{
	//-----------------
	//Public Members
	//-----------------
	public bool m_bDispurse1 = true;
	
	//-----------------
	//Command and Control
	//-----------------
	
	
	//-----------------
	//Projectile Data
	//-----------------
	
	
	//-----------------
	//Combat
	//-----------------
	
	
	//-----------------
	//Private Members
	//-----------------
	
	//-----------------
	//Command and Control
	//-----------------
	private const float c_fFrameBeginMoving = 14.0f;
	private const float c_fXAxisSpeed = 24.0f;
	private const float c_fYAxisSpeed = 16.0f;
	private const int	c_iLifeSpanFrames = 74;
	private int			m_iBirthFrame;
	private int			m_iCurrentFrame;
	
	// Use this for initialization
	void Start () 
	{
		m_iBirthFrame = Time.frameCount;
		m_iCurrentFrame = m_iBirthFrame;
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_iCurrentFrame = Time.frameCount;

		// The lifetime is checked first, so movement runs only from frame 14 through frame 73
		// after birth, 60 frames in all.
		if (m_iCurrentFrame >= m_iBirthFrame + c_iLifeSpanFrames)
		{
			Destroy(this.gameObject);
		}
		else if (m_iCurrentFrame >= m_iBirthFrame + c_fFrameBeginMoving)
		{
			if (m_bDispurse1)
			{
				// Moves 24 units per second sideways and 16 upward, scaled by deltaTime.
				transform.position = new Vector3(transform.position.x + (c_fXAxisSpeed * Time.deltaTime), transform.position.y + (c_fYAxisSpeed * Time.deltaTime), transform.position.z);
			}
			else
			{
				transform.position = new Vector3(transform.position.x - (c_fXAxisSpeed * Time.deltaTime), transform.position.y + (c_fYAxisSpeed * Time.deltaTime), transform.position.z);
			}
		}
	}
}
