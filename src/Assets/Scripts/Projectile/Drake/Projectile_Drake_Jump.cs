/*
 * A straight-flying projectile aimed by an angle: Initialize sets its velocity and sprite
 * rotation, and it flies until it hits something or 1200 frames pass. The first qualifying contact
 * is a non-owner character, another projectile, a platform or the landscape. That contact passes
 * damage on if a character was hit, tints the sprite by what was struck, stops the body and starts
 * a 10-frame countdown to destruction. Once m_bImpact is set, later contacts are ignored and
 * FixedUpdate holds the velocity at zero. Items, item containers and unknown tags are only logged,
 * and the projectile keeps flying.
 */
using UnityEngine;
using ERCharacter;

namespace ProjectileBase.Drake
{
	public class Projectile_Drake_Jump : Projectile 
	{
		//-----------------
		//Public Members
		//-----------------
		public AudioClip m_SFXImpact;

		//-----------------
		//Command and Control
		//-----------------
		

		//-----------------
		//Projectile Data
		//-----------------
		private const float c_fSpeed = 18.0f;
		/// <summary>
		/// Lifetime in frames while the projectile is still flying; after impact
		/// c_fPostImpactLifeFrames applies instead.
		/// </summary>
		private const float c_fMaxLifeFrames = 1200.0f;


		//-----------------
		//Combat
		//-----------------
		private const float c_fPower = 5.0f;
		private const float c_fXForce = 250.0f;
		private const float c_fYForce = 100.0f;
		private const float c_fDizzy = 70.0f;
		private const float c_fStun = 15.0f;


		//-----------------
		//Private Members
		//-----------------

		//-----------------
		//Projectile Data
		//-----------------
		private float				m_fRotationInRad = Mathf.PI;
		private const float			c_fPostImpactLifeFrames	= 10.0f;

		//-----------------
		//Combat
		//-----------------
		private bool				m_bImpact;
		/// <summary>
		/// Absolute frame count at impact, taken from m_iCurrentFrame as the most recent Update
		/// left it.
		/// </summary>
		private int					m_iImpactFrame;


		// Use this for initialization
		void Start () 
		{
			m_iBirthFrame	= Time.frameCount;
			m_iCurrentFrame = m_iBirthFrame;
			m_bImpact		= false;

			InitializeDamageData();
		}
		
		// Update is called once per frame
		void Update () 
		{
			m_iCurrentFrame = Time.frameCount;

			NaturalDecayManager();
		}


		//-------------------
		//Object Manipulation
		//-------------------
		public void Initialize(int a_iOwnerID, float a_fOwnerAtkIncludeAilment, float a_RotationRad)
		{
			m_DamageData.i_sDOwnerID = a_iOwnerID;
			m_fOwnerAtkStat = a_fOwnerAtkIncludeAilment;
			m_fRotationInRad = a_RotationRad;

			//0 radians is moving straight up (in terms of screen space) and pi radians is moving straight down.
			rigidbody2D.velocity = new Vector2(-Mathf.Sin (m_fRotationInRad) * c_fSpeed, Mathf.Cos (m_fRotationInRad) * c_fSpeed);
			// Converts radians to degrees (π becomes 180) so the sprite turns by the same angle as
			// the velocity set just above.
			transform.RotateAround(transform.position, new Vector3(0.0f,0.0f,1.0f), (360.0f / (2.0f * Mathf.PI) * a_RotationRad));
		}

		void FixedUpdate()
		{
			if (m_bImpact)
			{
				// Reapplied on every physics step after impact, which holds the body still until
				// it is destroyed.
				rigidbody2D.velocity = Vector2.zero;
			}
		}

		private void NaturalDecayManager()
		{
			if (!m_bImpact)
			{
				if (m_iCurrentFrame > c_fMaxLifeFrames + m_iBirthFrame)
				{
					Destroy(this.gameObject);
				}
			}
			else
			{
				// Destroyed 10 frames after the recorded impact frame, whatever flight lifetime
				// remains.
				if (m_iCurrentFrame >= m_iImpactFrame + c_fPostImpactLifeFrames)
				{
					Destroy(this.gameObject);
				}
			}
		}
		protected override void InitializeDamageData()
		{
			m_DamageData.Initialize();
			m_DamageData.f_sDHitBoxHeight = this.gameObject.GetComponent<BoxCollider2D>().size.x;
			m_DamageData.f_sDHitBoxWidth  = this.gameObject.GetComponent<BoxCollider2D>().size.y;
			//Neutral Attack
			m_DamageData.eEl_sDElementType = eElement.eElementNULL;
			m_DamageData.f_sDAttackPower = c_fPower;
			m_DamageData.f_sDXAxisAtkForce = c_fXForce;
			m_DamageData.f_sDYAxisAtkForce = c_fYForce;
			m_DamageData.f_sDDizzyPower = c_fDizzy;
			m_DamageData.f_sDStunForce = c_fStun;
			m_DamageData.f_sDBlockedStunForce = 4.0f;
			m_DamageData.f_sDBlockedElementalDrain = 5.0f;
			m_DamageData.eA_sDAilmentType  = eAilment.eAilPoison;
			m_DamageData.f_sDAilmentProbability = 0.15f;
			m_DamageData.f_sDRandomizeRange = 0.125f;
		}

		//-------------------
		//Collision Handling
		//-------------------
		public void OnCollisionEnter2D(Collision2D a_CollidedObject)
		{
			// Only the first qualifying contact counts; after SetThisToImpact every later contact
			// is ignored.
			if (!m_bImpact)
			{
				switch(a_CollidedObject.gameObject.tag.ToString())
				{
					case "Character":
						// Hitting the owner neither damages nor stops the projectile; this check
						// assumes every object tagged Character carries a CharacterBase.
						if (!IsCollidedWithOwnerCheck(a_CollidedObject))
						{
							Debug.Log("Collision with player.  Bring on the pain.");
							a_CollidedObject.gameObject.GetComponent<CharacterBase>().AttemptInflictInjuryToMe(transform.position, m_DamageData, m_fOwnerAtkStat, true);
							SetThisToImpact();
							// The tint is red for a character hit, mid grey for another projectile
							// and dark grey for platforms and landscape.
							gameObject.GetComponent<SpriteRenderer>().color = new Color (1.0f, 0.25f, 0.25f, 1.0f);
						}
						break;
						
					case "Projectile":
						Debug.Log("Collision with another projectile.");
						SetThisToImpact();
						gameObject.GetComponent<SpriteRenderer>().color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
						break;
						
					case "Platform":
						Debug.Log("Collision with a platform.");
						SetThisToImpact();
						gameObject.GetComponent<SpriteRenderer>().color = new Color (0.25f, 0.25f, 0.25f, 1.0f);
						break;
						
					case "Landscape":
						Debug.Log("Collision with the landscape");
						SetThisToImpact();
						gameObject.GetComponent<SpriteRenderer>().color = new Color (0.25f, 0.25f, 0.25f, 1.0f);
						break;
						
					// Items do not stop the projectile.
					case "Item":
						Debug.Log("Collision with an item.  May move item?  May ignore item all together?");
						break;
						
					default:
						Debug.Log("Unknown or unnamed tag of collision");
						break;
				}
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
			if (!m_bImpact)
			{
				switch(a_CollidedObject.gameObject.tag.ToString())
				{
					case "Character":
						if (!IsTriggerWithOwnerCheck(a_CollidedObject))
						{
							Debug.Log("Entered player trigger.  Bring on the pain.");
							a_CollidedObject.gameObject.GetComponent<CharacterBase>().AttemptInflictInjuryToMe(transform.position, m_DamageData, m_fOwnerAtkStat, true);
							SetThisToImpact();
							gameObject.GetComponent<SpriteRenderer>().color = new Color (1.0f, 0.25f, 0.25f, 1.0f);
						}
						break;
						
					case "Projectile":
						Debug.Log("Trigger with another projectile.");
						SetThisToImpact();
						gameObject.GetComponent<SpriteRenderer>().color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
						break;
						
					case "Platform":
						Debug.Log("Trigger with a platform.");
						SetThisToImpact();
						gameObject.GetComponent<SpriteRenderer>().color = new Color (0.25f, 0.25f, 0.25f, 1.0f);
						break;
						
					case "Landscape":
						Debug.Log("Trigger with the landscape");
						SetThisToImpact();
						gameObject.GetComponent<SpriteRenderer>().color = new Color (0.25f, 0.25f, 0.25f, 1.0f);
						break;
						
					case "Item":
						Debug.Log("Collision with an item.  May move item?  May ignore item all together?");
						break;

					// Only the trigger handler recognises item containers; like items, they leave
					// the projectile flying.
					case "Item Container":
						Debug.Log("Collision with an item container.  Handle impact later.");
						break;
						
					default:
						Debug.Log("Unknown or unnamed tag of trigger.");
						break;
				}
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

		private void SetThisToImpact()
		{
			rigidbody2D.velocity = Vector2.zero;
			// The impact frame starts the 10-frame countdown in NaturalDecayManager, and the flag
			// makes both contact handlers ignore everything from now on.
			m_iImpactFrame		 = m_iCurrentFrame;
			m_bImpact			 = true;
			gameObject.GetComponent<Rigidbody2D>().Sleep();  // prepares the projectile to be destroyed without colliding with it's owner, and helps to reduce physics bugs.
		}
	}
}
