using UnityEngine;
using ERCharacter;

namespace ProjectileBase.Drake
{
	public class Projectile_Drake_Up : Projectile 
	{
		//-----------------
		//Public Members
		//-----------------
		

		//-----------------
		//Projectile Data
		//-----------------
		private const float c_fSpeed = 18.0f;
		private const float c_fMaxLifeFrames = 60.0f;


		//-----------------
		//Combat
		//-----------------
		private const float c_fPower = 11.0f;
		private const float c_fXForce = 100.0f;
		private const float c_fYForce = 0.0f;
		private const float c_fDizzy = 40.0f;
		private const float c_fStun = 3.0f;


		// Use this for initialization
		void Start () 
		{
			m_iBirthFrame	= Time.frameCount;
			m_iCurrentFrame = m_iBirthFrame;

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

			//0 radians is moving straight right (in terms of screen space) and pi radians is moving straight left.
			rigidbody2D.velocity = new Vector2(Mathf.Cos (a_RotationRad) * c_fSpeed, Mathf.Sin (a_RotationRad) * c_fSpeed);
			transform.RotateAround(transform.position, new Vector3(0.0f,0.0f,1.0f), (360.0f / (2.0f * Mathf.PI) * a_RotationRad));
		}

		private void NaturalDecayManager()
		{
			if (m_iCurrentFrame > c_fMaxLifeFrames + m_iBirthFrame)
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
			m_DamageData.f_sDAttackPower = c_fPower;
			m_DamageData.f_sDXAxisAtkForce = c_fXForce;
			m_DamageData.f_sDYAxisAtkForce = c_fYForce;
			m_DamageData.f_sDDizzyPower = c_fDizzy;
			m_DamageData.f_sDStunForce = c_fStun;
			m_DamageData.f_sDBlockedStunForce = 2.0f;
			m_DamageData.f_sDBlockedElementalDrain = 6.5f;
			m_DamageData.eA_sDAilmentType  = eAilment.eAilNA;
			m_DamageData.f_sDAilmentProbability = 0.0f;
			m_DamageData.f_sDRandomizeRange = 0.0625f;
		}

		//-------------------
		//Collision Handling
		//-------------------
		public void OnTriggerEnter2D(Collider2D a_CollidedObject)
		{
			switch(a_CollidedObject.gameObject.tag.ToString())
			{
				case "Character":
					if (!IsTriggerWithOwnerCheck(a_CollidedObject))
					{
						Debug.Log("Entered player trigger.  Bring on the pain.");
						a_CollidedObject.gameObject.GetComponent<CharacterBase>().AttemptInflictInjuryToMe(transform.position, m_DamageData, m_fOwnerAtkStat, true);
						Destroy(this.gameObject);
					}
					break;
					
				case "Platform":
					Debug.Log("Trigger with a platform.");
					Destroy(this.gameObject);
					break;
					
				case "Landscape":
					Debug.Log("Trigger with the landscape");
					Destroy(this.gameObject);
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
	}
}
