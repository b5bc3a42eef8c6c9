using UnityEngine;

namespace ProjectileBase
{
	public enum eElement
	{
		eElementNULL,
		eElementNA,
		eElementVoid
	};

	public enum eAilment
	{
		eAilNA,
		eAilPoison
	};

	/// <summary>
	/// Damage description passed to CharacterBase.AttemptInflictInjuryToMe. Because it is a value
	/// type, it travels by copy.
	/// </summary>
	public struct sDamage
	{
		public int			  i_sDOwnerID;
		public Vector3        v3_sDLocalPosition;
		public float		  f_sDHitBoxWidth;
		public float		  f_sDHitBoxHeight;
		public eElement       eEl_sDElementType;
		public float		  f_sDAttackPower;
		public float		  f_sDXAxisAtkForce;
		public float		  f_sDYAxisAtkForce;
		public float		  f_sDDizzyPower;
		public float		  f_sDStunForce;
		public float		  f_sDBlockedStunForce;
		public float		  f_sDBlockedElementalDrain;   // an ATTACKER's attack stat will affect the amount of Elemental Energy being absorbed by the blocker
		public eAilment	      eA_sDAilmentType;
		public float		  f_sDAilmentProbability;      // percent range 0.0 - 1.0f
		public float		  f_sDRandomizeRange;

		/// <summary>
		/// Owner ID and blocked elemental drain are left untouched, so a set owner survives
		/// re-initialization. The randomize range defaults to 0.0625, not 0.
		/// </summary>
		public void Initialize()
		{
			v3_sDLocalPosition = Vector3.zero;
			f_sDHitBoxHeight   = 0.0f;
			f_sDHitBoxWidth    = 0.0f;
			eEl_sDElementType  = eElement.eElementNULL;
			f_sDAttackPower    = 0.0f;
			f_sDXAxisAtkForce  = 0.0f;
			f_sDYAxisAtkForce  = 0.0f;
			f_sDDizzyPower     = 0.0f;
			f_sDStunForce      = 0.0f;
			f_sDBlockedStunForce = 0.0f;
			eA_sDAilmentType   = eAilment.eAilNA;
			f_sDAilmentProbability = 0.0f;
			f_sDRandomizeRange = 0.0625f;
		}
	};

	public class Projectile : MonoBehaviour
	{
		//----------------------
		//Public Members
		//----------------------



		//----------------------
		//Command and Control
		//----------------------

		//----------------------
		//Projectile Data
		//----------------------

		//----------------------
		//Combat
		//----------------------

		//----------------------
		//Private Members
		//----------------------

		//----------------------
		//Command and Control
		//----------------------
		protected int				m_iBirthFrame;
		protected int				m_iCurrentFrame;

		//----------------------
		//Projectile Data
		//----------------------

		//----------------------
		//Combat
		//----------------------
		protected sDamage			m_DamageData;
		protected bool				m_bElementalAttack = true;  // Am I an element based attack?  True by default since most attacks will be given an element.
		/// <summary>
		/// This attack stat is used whenever the owner's Initialize has not supplied one.
		/// </summary>
		protected float				m_fOwnerAtkStat    = 100.0f;

		// Use this for initialization
		void Start () 
		{
		}
		
		// Update is called once per frame
		void Update () 
		{
			
		}

		/// <summary>
		/// Overrides call m_DamageData.Initialize first, so any field they do not set starts from
		/// the struct defaults.
		/// </summary>
		protected virtual void InitializeDamageData()
		{
			m_DamageData.Initialize();
			m_DamageData.f_sDHitBoxHeight = this.gameObject.GetComponent<BoxCollider2D>().size.x;
			m_DamageData.f_sDHitBoxWidth  = this.gameObject.GetComponent<BoxCollider2D>().size.y;
		}

		/// <summary>
		/// Returns a copy, so changing the result does not change this projectile's damage data.
		/// </summary>
		public sDamage getDamageData()
		{
			return m_DamageData;
		}
	}
}
