/*
 * Plays a short burst effect in which eight fragment objects fly outward in eight fixed directions
 * while fading to transparent, and the whole object removes itself after 30 frames. Start records
 * the frame the object appeared on, and Update measures its age against that frame. Movement speed
 * follows real time through Time.deltaTime, while the lifetime and the fade follow the frame
 * count.
 */
using UnityEngine;

public class DeathExplosion : MonoBehaviour {

	//Public Member Variables
	public GameObject		  m_Fragment1;
	public GameObject		  m_Fragment2;
	public GameObject		  m_Fragment3;
	public GameObject		  m_Fragment4;
	public GameObject		  m_Fragment5;
	public GameObject		  m_Fragment6;
	public GameObject		  m_Fragment7;
	public GameObject		  m_Fragment8;
	
	//Private Member Variables
	private const float		c_fExplosionSpeed  = 99.0f;
	/// <summary>
	/// Lifetime counted in rendered frames, not seconds; at 60 frames per second that is half a
	/// second.
	/// </summary>
	private const int		c_iLifeSpan		   = 30;
	private int				m_iBirthFrame;
	private int				m_iCurrentFrame;


	// Use this for initialization
	void Start () 
	{
		m_iBirthFrame = Time.frameCount;
		m_iCurrentFrame = m_iBirthFrame;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Age in frames since Start, which drives both the lifetime check and the fade.
		m_iCurrentFrame = Time.frameCount - m_iBirthFrame;

		if (m_iCurrentFrame >= c_iLifeSpan)
		{
			Destroy(this.gameObject);
		}
		else
		{
			// v is 33 and h is 66 units per second; pairing them as (h, v) or (v, h) with every
			// sign combination gives eight directions, two per quadrant, each about 73.8 units per
			// second long before scaling.
			float v = c_fExplosionSpeed / 3.0f * Time.deltaTime;
			float h = c_fExplosionSpeed * 2.0f / 3.0f * Time.deltaTime;

			// Each step is multiplied by this object's own localScale, so a larger explosion
			// spreads its fragments faster; the two-argument Vector3 constructor sets z to 0.
			m_Fragment1.transform.position = new Vector3(m_Fragment1.transform.position.x - h * transform.localScale.x, m_Fragment1.transform.position.y + v * transform.localScale.y);
			m_Fragment2.transform.position = new Vector3(m_Fragment2.transform.position.x - v * transform.localScale.x, m_Fragment2.transform.position.y + h * transform.localScale.y);
			m_Fragment3.transform.position = new Vector3(m_Fragment3.transform.position.x + v * transform.localScale.x, m_Fragment3.transform.position.y + h * transform.localScale.y);
			m_Fragment4.transform.position = new Vector3(m_Fragment4.transform.position.x + h * transform.localScale.x, m_Fragment4.transform.position.y + v * transform.localScale.y);
			m_Fragment5.transform.position = new Vector3(m_Fragment5.transform.position.x - h * transform.localScale.x, m_Fragment5.transform.position.y - v * transform.localScale.y);
			m_Fragment6.transform.position = new Vector3(m_Fragment6.transform.position.x - v * transform.localScale.x, m_Fragment6.transform.position.y - h * transform.localScale.y);
			m_Fragment7.transform.position = new Vector3(m_Fragment7.transform.position.x + v * transform.localScale.x, m_Fragment7.transform.position.y - h * transform.localScale.y);
			m_Fragment8.transform.position = new Vector3(m_Fragment8.transform.position.x + h * transform.localScale.x, m_Fragment8.transform.position.y - v * transform.localScale.y);

			// Alpha falls linearly with age: at frame 15 of 30 it is 0.5, and on the last frame
			// before Destroy it is 1/30; the colour itself stays a fixed dark grey.
			m_Fragment1.GetComponent<SpriteRenderer>().color = new Color(0.0625f, 0.0625f, 0.0625f, 1.0f - (float)m_iCurrentFrame / (float)c_iLifeSpan);
			m_Fragment2.GetComponent<SpriteRenderer>().color = new Color(0.0625f, 0.0625f, 0.0625f, 1.0f - (float)m_iCurrentFrame / (float)c_iLifeSpan);
			m_Fragment3.GetComponent<SpriteRenderer>().color = new Color(0.0625f, 0.0625f, 0.0625f, 1.0f - (float)m_iCurrentFrame / (float)c_iLifeSpan);
			m_Fragment4.GetComponent<SpriteRenderer>().color = new Color(0.0625f, 0.0625f, 0.0625f, 1.0f - (float)m_iCurrentFrame / (float)c_iLifeSpan);
			m_Fragment5.GetComponent<SpriteRenderer>().color = new Color(0.0625f, 0.0625f, 0.0625f, 1.0f - (float)m_iCurrentFrame / (float)c_iLifeSpan);
			m_Fragment6.GetComponent<SpriteRenderer>().color = new Color(0.0625f, 0.0625f, 0.0625f, 1.0f - (float)m_iCurrentFrame / (float)c_iLifeSpan);
			m_Fragment7.GetComponent<SpriteRenderer>().color = new Color(0.0625f, 0.0625f, 0.0625f, 1.0f - (float)m_iCurrentFrame / (float)c_iLifeSpan);
			m_Fragment8.GetComponent<SpriteRenderer>().color = new Color(0.0625f, 0.0625f, 0.0625f, 1.0f - (float)m_iCurrentFrame / (float)c_iLifeSpan);
		}
	}
}
