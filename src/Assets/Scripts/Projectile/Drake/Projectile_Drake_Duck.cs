/*
 * A projectile that sinks slowly in place and fades over its first 96 frames, then waits until 900
 * frames have passed before removing itself. It has no attack power but carries a strong downward
 * force and a heavy stun. When it touches any character other than its owner, it hands that
 * character its damage data, spawns the two disperse prefabs at its position and destroys itself.
 * Initialize sets the owner and the attack stat, and these values survive when Start later resets
 * the rest of the damage data.
 */
using UnityEngine;
using ERCharacter;

namespace ProjectileBase.Drake
{
	public class Projectile_Drake_Duck : Projectile 
	{
		//-----------------
		//Public Members
		//-----------------
		public GameObject pF_Dispurse1;
		public GameObject pF_Dispurse2;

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
		private Vector3 m_v3BirthPos;
		/// <summary>
		/// Used as both the normal and the blocked stun force, so blocking does not lessen it.
		/// </summary>
		private const float c_fStunPower = 90.0f;
		private const float c_fLifeSpan = 900.0f;
		/// <summary>
		/// Number of frames after birth during which the sink-and-fade animation runs.
		/// </summary>
		private const float c_fCeaseDigFrame = 96.0f;

		// Use this for initialization
		void Start () 
		{
			m_iBirthFrame = Time.frameCount;
			m_iCurrentFrame = m_iBirthFrame;
			m_v3BirthPos = transform.position;

			// Reset/Get References
			InitializeDamageData();
		}
		
		// Update is called once per frame
		void Update () 
		{
			// This holds the absolute frame count, so every check below adds m_iBirthFrame back
			// in.
			m_iCurrentFrame = Time.frameCount;

			if (m_iCurrentFrame <= m_iBirthFrame + c_fCeaseDigFrame)
			{
				// Sinks 0.03125 units for every 24 frames, so after the full 96 frames it sits
				// 0.125 below its spawn point. The position is recomputed from m_v3BirthPos rather
				// than accumulated each frame.
				transform.position = new Vector3(m_v3BirthPos.x, m_v3BirthPos.y - ((m_iCurrentFrame - m_iBirthFrame) / 24.0f * 0.03125f) , m_v3BirthPos.z);
				// Alpha drops by 1/128 per frame and stops at 0.25 when the animation ends at
				// frame 96; nothing changes the colour after that.
				gameObject.GetComponent<SpriteRenderer>().color = new Color (1.0f, 1.0f, 1.0f, 1.0f - ((m_iCurrentFrame - m_iBirthFrame) / 128.0f ) );
			}
			
			NaturalDecayManager();
		}


		//-------------------
		//Object Manipulation
		//-------------------
		public void Initialize(int a_iOwnerID, float a_fOwnerAtkIncludeAilment)
		{
			// sDamage.Initialize does not reset i_sDOwnerID, so the owner set here survives the
			// InitializeDamageData call in Start.
			m_DamageData.i_sDOwnerID = a_iOwnerID;
			m_fOwnerAtkStat = a_fOwnerAtkIncludeAilment;
		}

		private void NaturalDecayManager()
		{
			// Destroyed on the first frame that is more than 900 frames after birth, unless a hit
			// has already removed it.
			if (m_iCurrentFrame > c_fLifeSpan + m_iBirthFrame)
			{
				Destroy(this.gameObject);
			}
		}
		protected override void InitializeDamageData()
		{
			m_DamageData.Initialize();
			m_DamageData.f_sDHitBoxHeight = this.gameObject.GetComponent<BoxCollider2D>().size.x;
			m_DamageData.f_sDHitBoxWidth  = this.gameObject.GetComponent<BoxCollider2D>().size.y;
			m_DamageData.eEl_sDElementType = eElement.eElementVoid;
			m_DamageData.f_sDAttackPower = 0.0f;
			m_DamageData.f_sDXAxisAtkForce = 0.0f; 
			// With no attack power and no horizontal force, the hit is purely a downward push plus
			// stun.
			m_DamageData.f_sDYAxisAtkForce = -1000.0f; 
			m_DamageData.f_sDDizzyPower = 0.0f; 
			m_DamageData.f_sDStunForce = c_fStunPower; 
			m_DamageData.f_sDBlockedStunForce = c_fStunPower;
			m_DamageData.f_sDBlockedElementalDrain = 0.0f; 
			m_DamageData.eA_sDAilmentType  = eAilment.eAilNA; 
			m_DamageData.f_sDAilmentProbability = 0.0f; 
			m_DamageData.f_sDRandomizeRange = 0.0f; 
		}

		//-------------------
		//Collision Handling
		//-------------------
		public void OnCollisionEnter2D(Collision2D a_CollidedObject)
		{
			switch(a_CollidedObject.gameObject.tag.ToString())
			{
				case "Character":
					// Touching the owner does nothing and the duck stays in place; this check
					// assumes every object tagged Character carries a CharacterBase.
					if (!IsCollidedWithOwnerCheck(a_CollidedObject))
					{
						Debug.Log("Collision with player.  Bring on the pain.");
						a_CollidedObject.gameObject.GetComponent<CharacterBase>().AttemptInflictInjuryToMe(transform.position, m_DamageData, m_fOwnerAtkStat, true);
						CaptureVictim();
					}
					break;
					
				default:
					Debug.Log("Unknown or unnamed tag of collision");
					break;
			}
		}
		private bool IsCollidedWithOwnerCheck(Collision2D a_CollidedObject)
		{
			if (a_CollidedObject.gameObject.GetComponent<CharacterBase>().getInputID() == m_DamageData.i_sDOwnerID)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public void OnTriggerEnter2D(Collider2D a_CollidedObject)
		{
			switch(a_CollidedObject.gameObject.tag.ToString())
			{
				case "Character":
					if (!IsTriggerWithOwnerCheck(a_CollidedObject))
					{
						Debug.Log("Entered player trigger.  Bring on the pain.");
						a_CollidedObject.gameObject.GetComponent<CharacterBase>().AttemptInflictInjuryToMe(transform.position, m_DamageData, m_fOwnerAtkStat, true);
						CaptureVictim();
					}
					break;
					
				default:
					Debug.Log("Unknown or unnamed tag of trigger.");
					break;
			}
		}
		private bool IsTriggerWithOwnerCheck(Collider2D a_CollidedObject)
		{
			if (a_CollidedObject.gameObject.GetComponent<CharacterBase>().getInputID() == m_DamageData.i_sDOwnerID)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private void CaptureVictim()
		{
			// Both disperse effects spawn at the duck's current position and rotation, and then
			// the duck removes itself.
			Instantiate(pF_Dispurse1, transform.position, transform.rotation);
			Instantiate(pF_Dispurse2, transform.position, transform.rotation);
			Destroy(this.gameObject);
		}
	}
}
