using UnityEngine;
using System.Collections.Generic;
using ProjectileBase;

namespace ERCharacter
{
	/// <summary>
	/// The state picks this frame's logic in Update and, in Drake, the physics step and body
	/// collider shape. Attacks and specials each come in stand, duck, up and jump forms, chosen
	/// from the vertical axis when the button is pressed.
	/// </summary>
	public enum eCharacterState
	{
		ePSIdle,
		ePSWalk,
		ePSGuard,
		ePSDuck,
		ePSJumpPrep,
		ePSJump,
		ePSLanding,
		ePSInjured,
		ePSFaint,
		ePSStandAttack,
		ePSDuckAttack,
		ePSUpAttack,
		ePSJumpAttack,
		ePSStandSpecial,
		ePSDuckSpecial,
		ePSUpSpecial,
		ePSJumpSpecial
	};

	public enum ePlayerInputStyle
	{
		ePSStandard
	};

	/// <summary>
	/// Base for playable characters. Update advances m_fCurrentFrame by one per rendered frame, and
	/// every frame count and *Frame stamp here is measured in those frames, not seconds. Subclasses
	/// supply state entry, the stat, frame and damage tables, and the up attack and special
	/// behaviour.
	/// </summary>
	public abstract class CharacterBase : MonoBehaviour
	{
		//----------------------
		//Public Members
		//----------------------

		//----------------------
		//Command and Control
		//----------------------
		public int					m_iInputID;
		public Transform			m_TGroundCheck;
		public LayerMask			m_LMGroundDefine;

		//----------------------
		//Combat
		//----------------------
		public Transform			m_THitBoxDetection;
		public LayerMask			m_LMHitLayer;

		//----------------------
		//Sound and Display
		//----------------------
		public AudioClip			m_SFXFootStep;
		public AudioClip			m_SFXUpAttack;
		public AudioClip			m_SFXEnergyFail;
		public GUIStyle				m_GSHealthFont = new GUIStyle();

		//----------------------
		//Gauges (shown by the host)
		//----------------------
		public eCharacterState		m_PlayState;
		/// <summary>
		/// Health never drops below zero: both hit damage and poison clamp at 0.
		/// </summary>
		public float				m_fHealth = 100.00f;
		public float				m_fElementGauge;
		public float				m_fDizzyValue;
		public eAilment				m_AilmentStatus;

		//----------------------
		//Private Members
		//----------------------

		//----------------------
		//Command and Control
		//----------------------
		protected CharacterBase		Instance;
		protected Animator			m_Animator;
		protected ePlayerInputStyle	m_InputStyle;
		/// <summary>
		/// Radius of the circle tested at m_TGroundCheck against m_LMGroundDefine to set
		/// m_bGrounded.
		/// </summary>
		protected const float		c_fGroundCheckRadius = 0.075f;
		/// <summary>
		/// Axis values within ±0.25 count as neutral for facing, walking, ducking, jumping and
		/// picking the up or duck variant.
		/// </summary>
		protected const float		c_fDirectionInputDeadZone = 0.25f;
		protected bool				m_bGrounded;
		protected bool				m_bFaceRight;
		protected bool				m_bLaunchJump;
		protected float				m_fXAxisInput;
		protected float				m_fYAxisInput;
		/// <summary>
		/// Highest upward input seen during jump prep; it scales the jump force at launch.
		/// </summary>
		protected float				m_fYMaxJumpRatePreJump;
		private bool				m_bAttackPressed;
		private bool				m_bSpecialPressed;
		private bool				m_bJumpPressed;
		private bool				m_bGuardHeld;
		/// <summary>
		/// Buttons newly pressed this frame (attack, special, jump, guard), from 0 to 4; each one
		/// speeds faint recovery.
		/// </summary>
		private int					m_iButtonsPressed;

		//----------------------
		//Frame Counts
		//----------------------
		protected float				m_fCurrentFrame;
		protected float				m_fPrevStateFrame;
		protected float				m_fPrevFootSFXFrame;
		protected float				m_fFaintBeginFrame;
		protected float				m_fStunEndFrame;
		protected float				m_fAilmentBeginTick;
		protected float				m_fPrevElementalAttackFrame;
		protected float				m_fPrevFrameElementExhaust;

		protected float				m_fFrameCountWalkCycle;
		protected float				m_fFrameCountJumpPrep;
		protected float				m_fFrameCountLanding;
		protected float				m_fFrameGuardPrep;

		protected float				m_fFrameCountStandAttackStartUp;
		protected float				m_fFrameCountStandAttackActive;
		protected float				m_fFrameCountStandAttackRecovery;
		protected float				m_fFrameCountDuckAttackStartUp;
		protected float				m_fFrameCountDuckAttackActive;
		protected float				m_fFrameCountDuckAttackRecovery;
		protected float				m_fFrameCountUpAttackStartUp;
		protected float				m_fFrameCountUpAttackActive;
		protected float				m_fFrameCountUpAttackRecovery;
		protected float				m_fFrameCountJumpAttackStartUp;
		protected float				m_fFrameCountJumpAttackActive;
		protected float				m_fFrameCountJumpAttackRecovery;

		protected float				m_fFrameCountStandSpecialStartUp;
		protected float				m_fFrameCountStandSpecialActive;
		protected float				m_fFrameCountStandSpecialRecovery;
		protected float				m_fFrameCountDuckSpecialStartUp;
		protected float				m_fFrameCountDuckSpecialActive;
		protected float				m_fFrameCountDuckSpecialRecovery;
		protected float				m_fFrameCountUpSpecialStartUp;
		protected float				m_fFrameCountUpSpecialActive;
		protected float				m_fFrameCountUpSpecialRecovery;
		protected float				m_fFrameCountJumpSpecialStartUp;
		protected float				m_fFrameCountJumpSpecialActive;
		protected float				m_fFrameCountJumpSpecialRecovery;

		//----------------------
		//Character Stats
		//----------------------
		protected float				m_fWalkingSpeedAccel;
		protected float				m_fMaxWalkingSpeed;
		protected float				m_fAirHorizontalSpeedAccel;
		protected float				m_fMaxAirHorizontalSpeed;
		protected float				m_fMaxJumpingForce;
		protected float				m_fGroundedHaltingMultiplier;

		protected float				m_fMaxElement;
		protected float				m_fGuardElementConsumptionPerSec;
		protected float				m_fFullElementRegenPerSec;
		protected float				m_fElementGaugeBreatherLength;
		protected float				m_fBreatherElementRegenPerSec;

		protected float				m_fAttackPower;
		protected float				m_fDefensePower;
		protected float				m_fElementAtkPower;
		protected float				m_fElementDefPower;

		protected float				m_fDizzyLimit;
		protected float				m_fDizzyRegenPerSec;
		protected float				m_fDizziedRegenPerSec;
		protected float				m_fDizziedRegenPerButton;

		/// <summary>
		/// Poison length is counted in Update frames but its damage is per second through
		/// Time.deltaTime. At 60 fps that is 5 s and about 10 health.
		/// </summary>
		private const float			c_fPoisonLengthFrames = 300.00f;
		private const float			c_fPoisonDamagePerSec = 2.00f;

		//----------------------
		//Combat
		//----------------------
		protected List<int>			m_lstInjuredIDs;
		protected sDamage			m_sDamageData;
		protected bool				m_bAttackEnabled;
		protected int				m_iNumAttacksPerformed;

		protected float				m_fEleCostStandAttack;
		protected float				m_fEleCostDuckAttack;
		protected float				m_fEleCostUpAttack;
		protected float				m_fEleCostJumpAttack;
		protected float				m_fEleCostStandSpecial;
		protected float				m_fEleCostDuckSpecial;
		protected float				m_fEleCostUpSpecial;
		protected float				m_fEleCostJumpSpecial;

		protected sDamage			m_sDStandAttack;
		protected sDamage			m_sDDuckAttack;
		protected sDamage			m_sDUpAttack;
		protected sDamage			m_sDJumpAttack;
		protected sDamage			m_sDStandSpecial;
		protected sDamage			m_sDDuckSpecial;
		protected sDamage			m_sDUpSpecial;
		protected sDamage			m_sDJumpSpecial;

		//----------------------
		//Character Definition
		//----------------------
		protected abstract bool SetPlayerState(eCharacterState a_State);
		protected abstract void ProcessUpAttackState();
		protected abstract void ProcessStandSpecialState();
		protected abstract void ProcessDuckingSpecialState();
		protected abstract void ProcessUpSpecialState();
		protected abstract void ProcessJumpSpecialState();
		protected abstract void CharacterStatSetup();
		protected abstract void FrameDataSetup();
		protected abstract void AttackDataSetup();

		// Update is called once per frame
		private void Update()
		{
			// Incremented first, so a state entered later this frame stamps this new frame number.
			m_fCurrentFrame++;

			// Input must be read before DizzyManager, which uses this frame's m_iButtonsPressed.
			ReadInput();
			ElementGaugeManager();
			DizzyManager();
			AilmentManager();

			switch(m_PlayState)
			{
				case eCharacterState.ePSIdle:
				case eCharacterState.ePSDuck:
					ProcessNeutralState();
					break;

				case eCharacterState.ePSWalk:
					// Repeats the footstep every m_fFrameCountWalkCycle frames while walking.
					if(m_fCurrentFrame >= (m_fPrevFootSFXFrame + m_fFrameCountWalkCycle))
					{
						audio.clip = m_SFXFootStep;
						audio.Play();
						m_fPrevFootSFXFrame = m_fCurrentFrame;
					}
					ProcessNeutralState();
					break;

				case eCharacterState.ePSGuard:
					// Guard cannot be left until block stun ends.
					if(m_fCurrentFrame >= m_fStunEndFrame)
						ProcessNeutralState();
					break;

				case eCharacterState.ePSJumpPrep:
					// Keeps the strongest upward push held during prep, so a light push gives a
					// lower jump.
					if(m_fYAxisInput > m_fYMaxJumpRatePreJump)
						m_fYMaxJumpRatePreJump = m_fYAxisInput;

					// Only flags the launch; the jump force is applied in the physics step.
					if(m_fCurrentFrame >= (m_fPrevStateFrame + m_fFrameCountJumpPrep))
						m_bLaunchJump = true;
					break;

				case eCharacterState.ePSJump:
					CheckDirectionFacing();

					// Landing needs vertical speed at or below zero, so being grounded on the
					// launch frame while rising keeps the jump going.
					if(m_bGrounded && rigidbody2D.velocity.y <= 0.00f)
						BeginLanding();
					else
						ReadAiredInput();
					break;

				case eCharacterState.ePSLanding:
					if(m_fCurrentFrame >= (m_fPrevStateFrame + m_fFrameCountLanding))
						ReturnToNeutralState();
					break;

				case eCharacterState.ePSInjured:
					if(m_fCurrentFrame >= m_fStunEndFrame)
					{
						// If stun ends in the air the character falls instead of returning to
						// neutral.
						if(m_bGrounded)
							ReturnToNeutralState();
						else
							BeginFalling();
					}
					break;

				case eCharacterState.ePSStandAttack:
					if(m_bGrounded)
						ProcessNormalAttackState(m_fFrameCountStandAttackStartUp, m_fFrameCountStandAttackActive, m_fFrameCountStandAttackRecovery, m_sDStandAttack, m_fEleCostStandAttack);
					else
						BeginFalling();
					break;

				case eCharacterState.ePSDuckAttack:
					if(m_bGrounded)
						ProcessNormalAttackState(m_fFrameCountDuckAttackStartUp, m_fFrameCountDuckAttackActive, m_fFrameCountDuckAttackRecovery, m_sDDuckAttack, m_fEleCostDuckAttack);
					else
						BeginFalling();
					break;

				// A jump attack ends on touching ground, even mid-swing.
				case eCharacterState.ePSJumpAttack:
					if(m_bGrounded)
						BeginLanding();
					else
						ProcessNormalAttackState(m_fFrameCountJumpAttackStartUp, m_fFrameCountJumpAttackActive, m_fFrameCountJumpAttackRecovery, m_sDJumpAttack, m_fEleCostJumpAttack);
					break;

				case eCharacterState.ePSUpAttack:
					ProcessUpAttackState();
					break;

				case eCharacterState.ePSStandSpecial:
					ProcessStandSpecialState();
					break;

				case eCharacterState.ePSDuckSpecial:
					ProcessDuckingSpecialState();
					break;

				case eCharacterState.ePSUpSpecial:
					ProcessUpSpecialState();
					break;

				case eCharacterState.ePSJumpSpecial:
					ProcessJumpSpecialState();
					break;
			}
		}

		//-------------------
		//Input
		//-------------------
		private void ReadInput()
		{
			// Axis and button names carry m_iInputID as a suffix, e.g. "Horizontal1" for ID 1, so
			// each player needs matching Input Manager entries.
			m_fXAxisInput = Input.GetAxis("Horizontal" + m_iInputID);
			m_fYAxisInput = Input.GetAxis("Vertical" + m_iInputID);
			// Button-down values are true only on the press frame. Guard is also read as held, so
			// it persists.
			m_bAttackPressed = Input.GetButtonDown("Attack" + m_iInputID);
			m_bSpecialPressed = Input.GetButtonDown("Special" + m_iInputID);
			m_bJumpPressed = Input.GetButtonDown("Jump" + m_iInputID);
			m_bGuardHeld = Input.GetButton("Guard" + m_iInputID);

			m_iButtonsPressed = (m_bAttackPressed ? 1 : 0) + (m_bSpecialPressed ? 1 : 0) + (m_bJumpPressed ? 1 : 0) + (Input.GetButtonDown("Guard" + m_iInputID) ? 1 : 0);
		}

		protected void ReadGroundedInput()
		{
			// Priority: attack, then special, then jump (the button or up past the dead zone),
			// then guard, duck, walk, idle.
			if(m_bAttackPressed)
			{
				if(m_fYAxisInput > c_fDirectionInputDeadZone)
					SetPlayerState(eCharacterState.ePSUpAttack);
				else if(m_fYAxisInput < -c_fDirectionInputDeadZone)
					SetPlayerState(eCharacterState.ePSDuckAttack);
				else
					SetPlayerState(eCharacterState.ePSStandAttack);
			}
			else if(m_bSpecialPressed)
			{
				if(m_fYAxisInput > c_fDirectionInputDeadZone)
					SetPlayerState(eCharacterState.ePSUpSpecial);
				else if(m_fYAxisInput < -c_fDirectionInputDeadZone)
					SetPlayerState(eCharacterState.ePSDuckSpecial);
				else
					SetPlayerState(eCharacterState.ePSStandSpecial);
			}
			else if(m_bJumpPressed || m_fYAxisInput > c_fDirectionInputDeadZone)
				SetPlayerState(eCharacterState.ePSJumpPrep);
			else if(m_bGuardHeld)
				SetPlayerState(eCharacterState.ePSGuard);
			else if(m_fYAxisInput < -c_fDirectionInputDeadZone)
				SetPlayerState(eCharacterState.ePSDuck);
			else if(Mathf.Abs(m_fXAxisInput) > c_fDirectionInputDeadZone)
				SetPlayerState(eCharacterState.ePSWalk);
			else
				SetPlayerState(eCharacterState.ePSIdle);
		}

		protected void ReadAiredInput()
		{
			if(m_bAttackPressed)
				SetPlayerState(eCharacterState.ePSJumpAttack);
			else if(m_bSpecialPressed)
				SetPlayerState(eCharacterState.ePSJumpSpecial);
		}

		protected bool CheckDirectionFacing()
		{
			// Returns false with neutral horizontal input and leaves facing alone. Returns true
			// whenever a direction is held, whether or not it flipped.
			if(Mathf.Abs(m_fXAxisInput) <= c_fDirectionInputDeadZone)
				return false;

			if(m_bFaceRight != (m_fXAxisInput > 0.00f))
			{
				m_bFaceRight = !m_bFaceRight;
				// Facing is shown by mirroring the x scale, which also mirrors children such as
				// the hit box transform.
				transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
			}
			return true;
		}

		//-------------------
		//States
		//-------------------
		private void ProcessNeutralState()
		{
			if(m_bGrounded)
			{
				CheckDirectionFacing();
				ReadGroundedInput();
			}
			else
				BeginFalling();
		}

		private void ReturnToNeutralState()
		{
			// Walk if a direction is held, else idle. ReadGroundedInput may then replace that at
			// once with a pressed action.
			if(CheckDirectionFacing())
				SetPlayerState(eCharacterState.ePSWalk);
			else
				SetPlayerState(eCharacterState.ePSIdle);

			ReadGroundedInput();
		}

		protected void BeginFalling()
		{
			SetPlayerState(eCharacterState.ePSJump);
		}

		protected void BeginLanding()
		{
			SetPlayerState(eCharacterState.ePSLanding);
		}

		/// <summary>
		/// Windows count from state entry: nothing before startup s, a hit sweep from s through
		/// s+a, then hit detection off, and the state ends past s+a+r. For stand attack 5/15/4 this
		/// means hits on frames 5 to 20 and a return on frame 25.
		/// </summary>
		private void ProcessNormalAttackState(float a_fStartUp, float a_fActive, float a_fRecovery, sDamage a_sDAttack, float a_fEleCost)
		{
			if(m_fCurrentFrame >= (m_fPrevStateFrame + a_fStartUp))
			{
				if(m_fCurrentFrame > (m_fPrevStateFrame + a_fStartUp + a_fActive)) //Stop
				{
					TurnOffHitDetection();

					if(m_fCurrentFrame > (m_fPrevStateFrame + a_fStartUp + a_fActive + a_fRecovery)) //Return
					{
						if(m_PlayState == eCharacterState.ePSJumpAttack)
							BeginFalling();
						else
							ReturnToNeutralState();
					}
				}
				else
				{
					// Runs once per swing: the cost is charged and the counter bumped on the first
					// active frame only.
					if(!m_bAttackEnabled)
					{
						m_sDamageData = a_sDAttack;
						m_THitBoxDetection.localPosition = m_sDamageData.v3_sDLocalPosition;
						m_fElementGauge -= a_fEleCost;
						m_iNumAttacksPerformed++;
						m_bAttackEnabled = true;
					}

					// Box centred on the hit box transform, sized by the current damage data.
					Collider2D[] colOverlapArea = Physics2D.OverlapAreaAll(new Vector2(m_THitBoxDetection.position.x-m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y-m_sDamageData.f_sDHitBoxHeight/2),
					                                                       new Vector2(m_THitBoxDetection.position.x+m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y+m_sDamageData.f_sDHitBoxHeight/2),
					                                                       m_LMHitLayer);

					// Each victim is hit at most once per swing through m_lstInjuredIDs, however
					// many frames they overlap.
					for(int iCounter = 0; iCounter < colOverlapArea.Length; iCounter++)
						AttackContactWithCollider(colOverlapArea[iCounter], false);
				}
			}
		}

		//-------------------
		//Movement
		//-------------------
		protected void CalculateGroundedHorizontalVelocity()
		{
			CalculateHorizontalVelocity(m_fWalkingSpeedAccel, m_fMaxWalkingSpeed);
		}

		protected void CalculateAirHorizontalVelocity()
		{
			CalculateHorizontalVelocity(m_fAirHorizontalSpeedAccel, m_fMaxAirHorizontalSpeed);
		}

		private void CalculateHorizontalVelocity(float a_fAccel, float a_fMaxSpeed)
		{
			// Pushes only while velocity along the input is below the cap. Input against the
			// current motion gives a negative product, so it always pushes.
			if(m_fXAxisInput * rigidbody2D.velocity.x < a_fMaxSpeed)
				rigidbody2D.AddForce(new Vector2(m_fXAxisInput * a_fAccel, 0.00f));

			// Hard clamp to the cap, keeping direction and vertical speed.
			if(Mathf.Abs(rigidbody2D.velocity.x) > a_fMaxSpeed)
				rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * a_fMaxSpeed, rigidbody2D.velocity.y);

			m_Animator.SetFloat("Horizontal Speed", Mathf.Abs(rigidbody2D.velocity.x));
		}

		protected void CalculateGroundedHaltingHorizontalVelocity()
		{
			// Divides horizontal speed on every physics step; with a multiplier of 2 it halves
			// each step.
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x / m_fGroundedHaltingMultiplier, rigidbody2D.velocity.y);
			m_Animator.SetFloat("Horizontal Speed", Mathf.Abs(rigidbody2D.velocity.x));
		}

		// No control while injured: the knockback slides out.
		protected void CalculateInjuredHorizontalVelocity()
		{
			m_Animator.SetFloat("Horizontal Speed", Mathf.Abs(rigidbody2D.velocity.x));
		}

		//-------------------
		//Gauges
		//-------------------
		private void ElementGaugeManager()
		{
			// Guard drains the gauge. Within the breather window after an elemental attack or
			// after exhaustion, regen is slow; otherwise it is full rate.
			if(m_PlayState == eCharacterState.ePSGuard)
				m_fElementGauge -= m_fGuardElementConsumptionPerSec * Time.deltaTime;
			else if(m_fCurrentFrame < (m_fPrevElementalAttackFrame + m_fElementGaugeBreatherLength) || m_fCurrentFrame < (m_fPrevFrameElementExhaust + m_fElementGaugeBreatherLength))
				m_fElementGauge += m_fBreatherElementRegenPerSec * Time.deltaTime;
			else
				m_fElementGauge += m_fFullElementRegenPerSec * Time.deltaTime;

			// Emptying the gauge starts the breather window and drops guard.
			if(m_fElementGauge <= 0.00f)
			{
				m_fElementGauge = 0.00f;
				m_fPrevFrameElementExhaust = m_fCurrentFrame;

				if(m_PlayState == eCharacterState.ePSGuard)
					SetPlayerState(eCharacterState.ePSIdle);
			}
			else if(m_fElementGauge > m_fMaxElement)
				m_fElementGauge = m_fMaxElement;
		}

		private void DizzyManager()
		{
			// While fainted, recovery is a per-second rate plus a fixed amount for each button
			// pressed this frame.
			if(m_PlayState == eCharacterState.ePSFaint)
				m_fDizzyValue -= m_fDizziedRegenPerSec * Time.deltaTime + m_fDizziedRegenPerButton * m_iButtonsPressed;
			else
				m_fDizzyValue -= m_fDizzyRegenPerSec * Time.deltaTime;

			if(m_fDizzyValue <= 0.00f)
			{
				m_fDizzyValue = 0.00f;

				// Reaching zero ends a faint. Outside a faint the value just rests at zero.
				if(m_PlayState == eCharacterState.ePSFaint)
					SetPlayerState(eCharacterState.ePSIdle);
			}
		}

		private void AilmentManager()
		{
			if(m_AilmentStatus == eAilment.eAilPoison)
			{
				// Poison wears off once c_fPoisonLengthFrames frames have passed since it was
				// applied.
				if(m_fCurrentFrame > (m_fAilmentBeginTick + c_fPoisonLengthFrames))
					m_AilmentStatus = eAilment.eAilNA;
				else
					m_fHealth = Mathf.Max(m_fHealth - c_fPoisonDamagePerSec * Time.deltaTime, 0.00f);
			}
		}

		// Poison weakens health only: no ailment here weakens jumping or attacking.
		protected float getJumpAilmentMultiplier()
		{
			return 1.00f;
		}

		protected float getPhysicalAttackAilmentMultiplier()
		{
			return 1.00f;
		}

		protected float getElementalAttackAilmentMultiplier()
		{
			return 1.00f;
		}

		public void giveElementalEnergy(float a_fEnergy)
		{
			// Capped at m_fMaxElement. There is no lower clamp here.
			m_fElementGauge = Mathf.Min(m_fElementGauge + a_fEnergy, m_fMaxElement);
		}

		protected void EnergyFailAttackAttempt()
		{
			audio.clip = m_SFXEnergyFail;
			audio.Play();
		}

		//-------------------
		//Combat
		//-------------------
		public int getInputID()
		{
			return m_iInputID;
		}

		protected void TurnOffHitDetection()
		{
			m_bAttackEnabled = false;
			// Clearing the list lets the next swing hit the same targets again.
			m_lstInjuredIDs.Clear();
		}

		protected void AttackContactWithCollider(Collider2D a_Collider, bool a_bElemental)
		{
			CharacterBase cbVictim = a_Collider.gameObject.GetComponent<CharacterBase>();

			// Victims are keyed by input ID, so each character needs a distinct ID to be hit
			// separately within one swing.
			if(cbVictim != null && cbVictim != this && !m_lstInjuredIDs.Contains(cbVictim.getInputID()))
			{
				if(a_bElemental)
					cbVictim.AttemptInflictInjuryToMe(transform.position, m_sDamageData, m_fElementAtkPower * getElementalAttackAilmentMultiplier(), true);
				else
					cbVictim.AttemptInflictInjuryToMe(transform.position, m_sDamageData, m_fAttackPower * getPhysicalAttackAilmentMultiplier(), false);

				m_lstInjuredIDs.Add(cbVictim.getInputID());
			}
		}

		public void AttemptInflictInjuryToMe(Vector3 a_v3AttackerPosition, sDamage a_sDamage, float a_fAttackerAtk, bool a_bElemental)
		{
			bool bAttackerOnRight = a_v3AttackerPosition.x > transform.position.x;

			//Blocked
			if(m_PlayState == eCharacterState.ePSGuard && m_fCurrentFrame >= (m_fPrevStateFrame + m_fFrameGuardPrep) && m_bFaceRight == bAttackerOnRight)
			{
				// Blocking adds energy to the blocker, e.g. 3.5 × 100 / 100 = 3.5 for a stand
				// attack at power 100.
				giveElementalEnergy(a_sDamage.f_sDBlockedElementalDrain * a_fAttackerAtk / 100.00f);
				m_fStunEndFrame = m_fCurrentFrame + a_sDamage.f_sDBlockedStunForce;
				return;
			}

			float fDefense = a_bElemental ? m_fElementDefPower : m_fDefensePower;
			// Attack power × attacker power / own defence × random factor. For a stand attack: 5 ×
			// 100 / 100 = 5, scaled by 0.875 to 1.125, gives 4.375 to 5.625.
			float fDamage = a_sDamage.f_sDAttackPower * a_fAttackerAtk / fDefense * Random.Range(1.00f - a_sDamage.f_sDRandomizeRange, 1.00f + a_sDamage.f_sDRandomizeRange);
			m_fHealth = Mathf.Max(m_fHealth - fDamage, 0.00f);
			m_fDizzyValue += a_sDamage.f_sDDizzyPower;

			// Knockback replaces velocity outright, force divided by mass, pushing away from the
			// attacker.
			rigidbody2D.velocity = new Vector2((bAttackerOnRight ? -a_sDamage.f_sDXAxisAtkForce : a_sDamage.f_sDXAxisAtkForce) / rigidbody2D.mass, a_sDamage.f_sDYAxisAtkForce / rigidbody2D.mass);
			SetPlayerState(eCharacterState.ePSInjured);
			// Set after SetPlayerState, which resets m_fPrevStateFrame but not the stun end.
			m_fStunEndFrame = m_fCurrentFrame + a_sDamage.f_sDStunForce;

			// A probability of 0 never applies the ailment; 0.125 applies it one time in eight.
			if(Random.value < a_sDamage.f_sDAilmentProbability)
			{
				m_AilmentStatus = a_sDamage.eA_sDAilmentType;
				m_fAilmentBeginTick = m_fCurrentFrame;
			}

			// Checked last, so faint overrides injured once the dizzy total reaches the limit.
			if(m_fDizzyValue >= m_fDizzyLimit)
				SetPlayerState(eCharacterState.ePSFaint);
		}
	}
}
