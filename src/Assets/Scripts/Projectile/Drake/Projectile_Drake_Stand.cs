/*
 * A spinning object that lives 24 frames: it grows to 1.5 scale over 8 frames, holds for 10,
 * shrinks to zero over 6, and spins faster each frame in the direction chosen at Initialize. Any
 * other projectile that touches it is destroyed, and the owner passed to Initialize receives four
 * times that projectile's blocked elemental drain as elemental energy. Characters, platforms and
 * landscape cause no effect. Update computes the age first, then VisualManager sets scale and
 * rotation before NaturalDecayManager can remove the object.
 */
using UnityEngine;
using ERCharacter;

namespace ProjectileBase.Drake
{
	public class Projectile_Drake_Stand : Projectile 
	{
		//-----------------
		//Public Members
		//-----------------
		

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
		private const int	c_iGrowthFrames		  = 8;
		private const float c_fMaxGrowthSize      = 1.5f;
		private const int	c_iShrinkFrames		  = 6;
		/// <summary>
		/// 8 growth frames, 10 hold frames and 6 shrink frames add up to exactly this lifespan, so
		/// the shrink reaches zero on the frame the object is destroyed.
		/// </summary>
		private const int	c_iLifeSpanFrames	  = 24;
		private const float c_fRotationSpeed      = 2.0f;
		private const float c_fElementalEnergyAbsorbMultiplier  = 4.0f;

		/// <summary>
		/// Receives the absorbed energy; the GetComponent call on it assumes a CharacterBase, and
		/// only Initialize assigns it.
		/// </summary>
		private GameObject m_gOOwner;
			
		//-----------------
		//Command and Control
		//-----------------
		private bool m_bRotateClockwise = true;

		// Use this for initialization
		void Start () 
		{
			m_iBirthFrame = Time.frameCount;
			m_iCurrentFrame = m_iBirthFrame;
			// Start does not call InitializeDamageData, so apart from this element and the owner
			// ID the damage data keeps its default zero values.
			m_DamageData.eEl_sDElementType = eElement.eElementVoid;
		}
		
		// Update is called once per frame
		void Update () 
		{
			// Age in frames since Start, unlike Projectile_Drake_Jump and Projectile_Drake_Duck,
			// which store the absolute frame count.
			m_iCurrentFrame = Time.frameCount - m_iBirthFrame;

			VisualManager();
			NaturalDecayManager();
		}


		//-------------------
		//Object Manipulation
		//-------------------
		private void VisualManager()
		{
			// A negative x scale mirrors the sprite for counterclockwise spin; it is reapplied
			// every frame because localScale is overwritten below.
			float fMirror = m_bRotateClockwise ? 1.0f : -1.0f;

			if (m_iCurrentFrame <= c_iGrowthFrames)
			{
				// Growth: frame 4 gives 0.75 and frame 8 gives the full 1.5.
				float nSize = (m_iCurrentFrame / (float)c_iGrowthFrames) * c_fMaxGrowthSize;
				transform.localScale = new Vector3(nSize * fMirror, nSize, nSize);
			}
			else if (m_iCurrentFrame > c_iGrowthFrames + 10)
			{
				// Shrinking starts after frame 18: frame 19 gives 1.25, frame 21 gives 0.75 and
				// frame 24 gives 0.
				float nSize = c_fMaxGrowthSize - ((m_iCurrentFrame - (c_iGrowthFrames + 10)) / (float)c_iShrinkFrames) * c_fMaxGrowthSize;
				transform.localScale = new Vector3(nSize * fMirror, nSize, nSize);
			}
			else
			{
				transform.localScale = new Vector3(c_fMaxGrowthSize * fMirror, c_fMaxGrowthSize, c_fMaxGrowthSize);
			}

			if (m_bRotateClockwise)
			{
				// RotateAround adds to the current rotation, and the step grows with age: frame 12
				// adds 12/24 × 2 × 2 = 2 radians, about 115 degrees, so the spin keeps speeding up
				// until the end.
				transform.RotateAround(transform.position, new Vector3(0.0f,0.0f,1.0f), (360.0f / (2.0f * Mathf.PI) * ((m_iCurrentFrame / (float)c_iLifeSpanFrames) * c_fRotationSpeed * 2.0f)));
			}
			else
			{
				transform.RotateAround(transform.position, new Vector3(0.0f,0.0f,1.0f), (360.0f / (2.0f * Mathf.PI) * ((m_iCurrentFrame / (float)c_iLifeSpanFrames) * c_fRotationSpeed * -2.0f)));
			}
		}

		private void NaturalDecayManager()
		{
			if (m_iCurrentFrame >= c_iLifeSpanFrames)
			{
				Destroy(this.gameObject);
			}
		}

		public void Initialize(int a_iOwnerID, GameObject a_Owner, bool a_bRotateClockwise)
		{
			m_DamageData.i_sDOwnerID = a_iOwnerID;
			m_bRotateClockwise = a_bRotateClockwise;
			m_gOOwner = a_Owner;

			if (!a_bRotateClockwise)
			{
				// This flip lasts only until the first Update, since VisualManager rewrites
				// localScale with the mirror sign every frame.
				transform.localScale = new Vector3(transform.localScale.x * (-1.0f), transform.localScale.y, transform.localScale.z);
			}
		}

		//-------------------
		//Collision Handling
		//-------------------
		public void OnCollisionEnter2D(Collision2D a_CollidedObject)
		{
			switch(a_CollidedObject.gameObject.tag.ToString())
			{
				case "Character":
					break;

				case "Projectile":
					Debug.Log("Collision with another projectile.");
					// Requires a Projectile component on the other object; a Projectile_Drake_Jump
					// with a drain of 5 yields 20 energy for the owner.
					float fElementalEnergyToGive = a_CollidedObject.gameObject.GetComponent<Projectile>().getDamageData().f_sDBlockedElementalDrain * c_fElementalEnergyAbsorbMultiplier; 
					Debug.Log("Absorb Amount = " + fElementalEnergyToGive.ToString());
					m_gOOwner.GetComponent<CharacterBase>().giveElementalEnergy( fElementalEnergyToGive );
					// The incoming projectile is destroyed while this object stays in place.
					Destroy(a_CollidedObject.gameObject);
					break;
					
				case "Platform":
					break;
					
				case "Landscape":
					break;
					
				case "Item":
					Debug.Log("Collision with an item.  May move item?  May ignore item all together?");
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
					// Characters, the owner included, pass through with no effect.
					break;

				case "Projectile":
					Debug.Log("Collision with another projectile.");
					float fElementalEnergyToGive = a_CollidedObject.gameObject.GetComponent<Projectile>().getDamageData().f_sDBlockedElementalDrain * c_fElementalEnergyAbsorbMultiplier; 
					Debug.Log("Absorb Amount = " + fElementalEnergyToGive.ToString());
					m_gOOwner.GetComponent<CharacterBase>().giveElementalEnergy( fElementalEnergyToGive );
					Destroy(a_CollidedObject.gameObject);
					break;
					
				case "Platform":
					Debug.Log("Trigger with a platform.");
					break;
					
				case "Landscape":
					Debug.Log("Trigger with the landscape");
					break;
					
				case "Item":
					Debug.Log("Collision with an item.  May move item?  May ignore item all together?");
					break;

				case "Item Container":
					Debug.Log("Collision with an item container.  Handle impact later.");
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
	}
}
