/*
 * Drives one playable fighter. Start seeds its stats, frame timings and attack tables. FixedUpdate
 * picks a horizontal velocity routine for the current state and applies any pending jump launch.
 * SetPlayerState switches states, resizes the box collider for each pose and blocks attacks the
 * element gauge cannot pay for. The Process*State overrides run timed start-up, active and
 * recovery windows, all measured from m_fPrevStateFrame, which SetPlayerState stamps on every real
 * change; during the active window they spawn projectiles, charge the gauge and sweep a hit box.
 * The up attack is split between FixedUpdate and ProcessUpAttackState through one-shot flags: a
 * backward hop on entry, then a forward lunge and the hit once the character lands.
 */
using UnityEngine;
using System.Collections.Generic;
using ProjectileBase;

namespace ERCharacter
{
	/// <summary>
	/// Character-specific overrides on CharacterBase; fields such as m_fCurrentFrame, m_PlayState,
	/// m_sDamageData and the frame counts are not declared here and are filled in by the setup
	/// methods below.
	/// </summary>
	public class Drake : CharacterBase
	{
		/// <summary>
		/// Prefab spawned by ProcessStandSpecialState 0.75 to the facing side, then given the
		/// owner's input ID, this GameObject and the facing.
		/// </summary>
		public GameObject m_pFStandSpecial;
		/// <summary>
		/// Prefab spawned by ProcessDuckingSpecialState, 0.125 to the facing side and 0.725 below
		/// the character's position.
		/// </summary>
		public GameObject m_pFDownSpecial;
		/// <summary>
		/// Prefab for the up special's projectile, spawned only once the up special's start-up has
		/// elapsed.
		/// </summary>
		public GameObject m_pFUpSpecial;
		/// <summary>
		/// Spawned by SetPlayerState on entering the up special, at the same offset the later
		/// projectile uses, so something appears during the 27-frame start-up.
		/// </summary>
		public GameObject m_pFUpSpecialPrep;
		/// <summary>
		/// Prefab fired in the air by ProcessJumpSpecialState, 0.425 to the facing side.
		/// </summary>
		public GameObject m_pFJumpSpecial;
		
		/// <summary>
		/// Frames the up attack spent past its start-up before landing; added to the active and
		/// recovery deadlines so both count from the landing rather than from the end of start-up.
		/// </summary>
		private float m_fUpAttackDelay;
		/// <summary>
		/// False from entering the up attack until the landing that triggers its hit; while false,
		/// ProcessUpAttackState skips its stop and return checks.
		/// </summary>
		private bool m_bUpAttackActivated = true;
		/// <summary>
		/// One-shot request set on entering the up attack; FixedUpdate adds the backward hop force
		/// once and clears it.
		/// </summary>
		private bool m_bUpAttackBack;
		/// <summary>
		/// One-shot request set when the up attack lands; FixedUpdate adds the forward lunge force
		/// once and clears it.
		/// </summary>
		private bool m_bUpAttackForward;

		/// <summary>
		/// Runs once before the first physics step. Instance must be set first, since
		/// SetPlayerState and the Process methods reach the collider and transform through it;
		/// counters and gauges are then reset, and the three setup methods run before the final
		/// state call so that frame counts, gauge costs and damage tables exist before any state
		/// logic reads them.
		/// </summary>
		private void Start()
		{
			//Establish single instance of player
			Instance = this;
			
			//Initialize hit injury id list
			m_lstInjuredIDs = new List<int>();
			
			//Designate animator
			m_Animator = GetComponent<Animator>();
			
			//Set font for health
			m_GSHealthFont.font = (Font)Resources.Load("Fonts/pricedown bl");
			
			//Establish control style
			m_InputStyle = ePlayerInputStyle.ePSStandard;
			
			//Update initial state
			m_PlayState = eCharacterState.ePSIdle;
			
			//Reset frame counts
			m_fCurrentFrame         = 0.00f;
			// m_fPrevStateFrame is the base for every start-up, active and recovery deadline, so
			// it starts level with the frame counter.
			m_fPrevStateFrame		= 0.00f;
			m_fAilmentBeginTick     = 0.00f;
			// Specials stamp this frame each time they spend gauge.
			m_fPrevElementalAttackFrame = 0.00f;
			m_fPrevFrameElementExhaust  = 0.00f;
			
			//Reset gauges
			m_fElementGauge 	= 0.00f;
			// The gauge starts empty, so every special, at a cost of 10 each, fails
			// SetPlayerState's gauge check until the gauge has reached 10.
			m_fDizzyValue       = 0.00f;
			
			//Face right
			m_bFaceRight = true;
			
			//Nullify launching jump until walking or ducking
			m_bLaunchJump = false;
			
			//Initialize damage
			m_sDamageData.Initialize();
			
			//Player ID
			m_sDamageData.i_sDOwnerID = m_iInputID;
			
			//Null existing ailments
			m_AilmentStatus = ProjectileBase.eAilment.eAilNA;
			
			//Initialize variables
			CharacterStatSetup();
			// Must run before any state logic, because every Process method compares the frame
			// counter against these counts.
			FrameDataSetup();
			// Fills the gauge costs SetPlayerState checks and the damage tables the Process
			// methods copy into m_sDamageData.
			AttackDataSetup();
			
			//Default frame data and states
			m_InputStyle = ePlayerInputStyle.ePSStandard;
			SetPlayerState(eCharacterState.ePSIdle);
		}

		/// <summary>
		/// Runs each physics step: refreshes grounding for the animator, applies the horizontal
		/// velocity routine for the current state, adds the up attack's one-shot forces, then
		/// either launches a pending jump or removes upward drift while grounded.
		/// </summary>
		private void FixedUpdate()
		{
			//Set grounded status and send information to animator
			m_bGrounded = Physics2D.OverlapCircle(m_TGroundCheck.position, c_fGroundCheckRadius, m_LMGroundDefine) ? true : false;
			// The animator reads Grounded and Vertical Direction every step, so both are pushed
			// before the state switch and before any jump launch below changes grounding.
			m_Animator.SetBool("Grounded", m_bGrounded);
			
			//Send vertical input to animator
			m_Animator.SetFloat("Vertical Direction", m_fYAxisInput);
			
			//Check current state
			switch(m_PlayState)
			{
				// Grounded states that should not slide use the halting routine, walking uses the
				// driven routine, airborne states use the air routine and the injured state uses
				// its own routine.
				case eCharacterState.ePSIdle:
					CalculateGroundedHaltingHorizontalVelocity();
					break;
					
				case eCharacterState.ePSWalk:
					CalculateGroundedHorizontalVelocity();
					break;
					
				case eCharacterState.ePSGuard:
					CalculateGroundedHaltingHorizontalVelocity();
					break;
				
				case eCharacterState.ePSDuck:
					CalculateGroundedHaltingHorizontalVelocity();
					break;
				
				// Jump prep sets no velocity; it only keeps the animator's horizontal speed
				// parameter current while the launch is pending.
				case eCharacterState.ePSJumpPrep:
					m_Animator.SetFloat("Horizontal Speed", Mathf.Abs(rigidbody2D.velocity.x));
					break;
						
				case eCharacterState.ePSJump:
					CalculateAirHorizontalVelocity();
					break;
				
				case eCharacterState.ePSInjured:
					CalculateInjuredHorizontalVelocity();
					break;
				
				case eCharacterState.ePSStandAttack:
					CalculateGroundedHaltingHorizontalVelocity();
					break;
				
				case eCharacterState.ePSDuckAttack:
					CalculateGroundedHaltingHorizontalVelocity();
					break;
				
				// The hop and lunge flags are each consumed by the first FixedUpdate that sees
				// them, so each force is added once per attack, on top of the halting routine
				// above.
				case eCharacterState.ePSUpAttack:
					CalculateGroundedHaltingHorizontalVelocity();
					
					// Backward hop opposite the facing: facing right adds (-65000, 32500), pushing
					// left and up; facing left mirrors only the horizontal part.
					if(m_bUpAttackBack)
					{
						if(m_bFaceRight)
							rigidbody2D.AddForce(new Vector2(-65000,32500));
						else
							rigidbody2D.AddForce(new Vector2( 65000,32500));
						
						m_bUpAttackBack = false;
					}
					// Forward lunge along the facing, larger than the hop on both axes; facing
					// right adds (92000, 50000). It is requested by ProcessUpAttackState at the
					// landing.
					if(m_bUpAttackForward)
					{
						if(m_bFaceRight)
							rigidbody2D.AddForce(new Vector2( 92000,50000));
						else
							rigidbody2D.AddForce(new Vector2(-92000,50000));
						
						m_bUpAttackForward = false;
					}
					break;
				
				case eCharacterState.ePSJumpAttack:
					CalculateAirHorizontalVelocity();
					break;
				
				case eCharacterState.ePSStandSpecial:
					CalculateGroundedHaltingHorizontalVelocity();
					break;
				
				case eCharacterState.ePSDuckSpecial:
					CalculateGroundedHaltingHorizontalVelocity();
					break;
				
				case eCharacterState.ePSUpSpecial:
					CalculateGroundedHaltingHorizontalVelocity();
					break;
				
				case eCharacterState.ePSJumpSpecial:
					CalculateAirHorizontalVelocity();
					break;
				
				// For the first 24 frames after m_fFaintBeginFrame the injured routine keeps
				// moving the body, after that the halting routine brings it to rest; fainting at
				// frame 100 switches routines once the counter reaches 124.
				case eCharacterState.ePSFaint:
					if(m_fCurrentFrame >= (m_fFaintBeginFrame + 24))
						CalculateGroundedHaltingHorizontalVelocity();
					else
						CalculateInjuredHorizontalVelocity();
					break;
				
				case eCharacterState.ePSLanding:
					CalculateGroundedHaltingHorizontalVelocity();
					break;
			}
			
			//Check if jump is activated
			if(m_bLaunchJump)
			{
				// A pending launch is consumed here. If the stored vertical input is at or above
				// the dead zone, the jump force scales by it, otherwise the full force is used;
				// with m_fMaxJumpingForce 80000, a stored rate of 0.5 and an ailment multiplier of
				// 1, the upward force is 40000.
				if(m_fYMaxJumpRatePreJump >= c_fDirectionInputDeadZone)
					rigidbody2D.AddForce(new Vector2(rigidbody2D.velocity.x, m_fMaxJumpingForce * m_fYMaxJumpRatePreJump * getJumpAilmentMultiplier()));
				else
					rigidbody2D.AddForce(new Vector2(0, m_fMaxJumpingForce * getJumpAilmentMultiplier()));
				
				// Cleared so a later jump does not reuse this stored input.
				m_fYMaxJumpRatePreJump = 0.00f;
				
				// Grounded is forced false after the state change so the animator and the next
				// state checks treat the character as airborne this step, even though the overlap
				// test above just reported ground.
				SetPlayerState(eCharacterState.ePSJump);
								
				//Reset falling
				m_bGrounded = false;
				m_Animator.SetBool("Grounded", false);
				// Cleared last so the launch runs only once.
				m_bLaunchJump = false;
			}
			else if((m_PlayState != eCharacterState.ePSInjured) && (m_PlayState != eCharacterState.ePSJumpPrep) && (m_PlayState != eCharacterState.ePSJump) && m_bGrounded)
			{
				// Outside injured, jump prep and jump, a grounded character does not keep upward
				// speed: the vertical velocity is zeroed while the horizontal velocity is kept.
				if(rigidbody2D.velocity.y > 0)
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0.00f);
			}
		}

		/// <summary>
		/// Changes state only when a_State differs from the current one, resizing the box collider
		/// for the new pose. For attack states it first checks the element gauge against that
		/// move's cost. It returns false only when the gauge is short, after calling
		/// EnergyFailAttackAttempt, leaving the state, m_fPrevStateFrame and hit detection
		/// untouched. Asking for the current state does nothing and returns true.
		/// </summary>
		protected override bool SetPlayerState(eCharacterState a_State)
		{
			if(m_PlayState != a_State)
			{
				switch(a_State)
				{
					case eCharacterState.ePSIdle:
						// colPivot is declared in this first case and reused by the later ones,
						// because all cases of a switch share one scope.
						BoxCollider2D colPivot = Instance.GetComponent<BoxCollider2D>();
						colPivot.center = new Vector2(-0.03125f, 0.125f);
						colPivot.size = new Vector2(0.625f, 1.000f);
						break;
						
					case eCharacterState.ePSWalk:
							m_fPrevFootSFXFrame = m_fCurrentFrame;
					
							colPivot = Instance.GetComponent<BoxCollider2D>();
							colPivot.center = new Vector2(-0.03125f, 0.125f);
							colPivot.size = new Vector2(0.625f, 1.000f);
							break;
					
					case eCharacterState.ePSGuard:
						colPivot = Instance.GetComponent<BoxCollider2D>();
						colPivot.center = new Vector2(-0.03125f, 0.125f);
						colPivot.size = new Vector2(0.5625f, 1.000f);
						break;
					
					case eCharacterState.ePSDuck:
						colPivot = Instance.GetComponent<BoxCollider2D>();
						colPivot.center = new Vector2(-0.12500f, 0.000f);
						colPivot.size = new Vector2(0.5625f, 0.8125f);
						break;

						
					case eCharacterState.ePSJumpPrep:
						colPivot = Instance.GetComponent<BoxCollider2D>();
						colPivot.center = new Vector2(-0.0625f, 0.0625f);
						colPivot.size = new Vector2(0.6250f, 0.8750f);
						break;
					
					case eCharacterState.ePSJump:
						colPivot = Instance.GetComponent<BoxCollider2D>();
						colPivot.center = new Vector2(-0.03125f, 0.125f);
						colPivot.size = new Vector2(0.5625f, 1.000f);
						break;
					
					case eCharacterState.ePSInjured:
						colPivot = Instance.GetComponent<BoxCollider2D>();
						colPivot.center = new Vector2(-0.0625f, 0.0625f);
						colPivot.size = new Vector2(0.5625f, 1.000f);
						break;
						
					case eCharacterState.ePSStandAttack:
						// Normal attacks cost 0 in AttackDataSetup, so this check passes for any
						// gauge of zero or more.
						if(m_fElementGauge >= m_fEleCostStandAttack)
						{
							colPivot = Instance.GetComponent<BoxCollider2D>();
							colPivot.center = new Vector2(0.00f, 0.0625f);
							colPivot.size = new Vector2(0.5625f, 1.000f);
							// The animator trigger fires only after the gauge check passes, so a
							// failed attempt plays no attack animation.
							m_Animator.SetTrigger("Standard Attack");
						}
						else
						{
							// Returning here skips the state assignment at the end, so the
							// character stays in its previous state.
							EnergyFailAttackAttempt();
							return false;
						}
						break;
						
					case eCharacterState.ePSDuckAttack:
						if(m_fElementGauge >= m_fEleCostDuckAttack)
						{
							colPivot = Instance.GetComponent<BoxCollider2D>();
							colPivot.center = new Vector2(-0.0625f,-0.0625f);
							colPivot.size = new Vector2(0.5625f, 0.8750f);
							m_Animator.SetTrigger("Standard Attack");
						}
						else
						{
							EnergyFailAttackAttempt();
							return false;
						}
						break;
					
					case eCharacterState.ePSUpAttack:
						if(m_fElementGauge >= m_fEleCostUpAttack)
						{
							colPivot = Instance.GetComponent<BoxCollider2D>();
							colPivot.center = new Vector2(-0.0625f, 0.0625f);
							colPivot.size = new Vector2(0.5625f, 1.000f);
							// Arms the backward hop for FixedUpdate and clears the landing
							// bookkeeping, so ProcessUpAttackState waits for a fresh landing
							// before the hit.
							m_bUpAttackBack = true;
							m_fUpAttackDelay = 0.00f;
							m_bUpAttackActivated = false;
							m_Animator.SetTrigger("Standard Attack");
						}
						else
						{
							EnergyFailAttackAttempt();
							return false;
						}
						break;
					
					case eCharacterState.ePSJumpAttack:
						if(m_fElementGauge >= m_fEleCostJumpAttack)
						{
							colPivot = Instance.GetComponent<BoxCollider2D>();
							colPivot.center = new Vector2(-0.0625f, 0.1250f);
							colPivot.size = new Vector2(0.5625f, 1.000f);
							m_Animator.SetTrigger("Standard Attack");
						}
						else
						{
							EnergyFailAttackAttempt();
							return false;
						}
						break;
					
					case eCharacterState.ePSStandSpecial:
						// Each special costs 10 of a 100-point gauge, so a full gauge pays for ten
						// specials; the cost is checked here but only subtracted later, when the
						// Process method fires the shot.
						if(m_fElementGauge >= m_fEleCostStandSpecial)
						{
							colPivot = Instance.GetComponent<BoxCollider2D>();
							colPivot.center = new Vector2(-0.03125f, 0.125f);
							colPivot.size = new Vector2(0.75f, 1.000f);
							m_Animator.SetTrigger("Special Attack");
						}
						else
						{
							EnergyFailAttackAttempt();
							return false;
						}
						break;
					
					case eCharacterState.ePSDuckSpecial:
						if(m_fElementGauge >= m_fEleCostDuckSpecial)
						{
							colPivot = Instance.GetComponent<BoxCollider2D>();
							colPivot.center = new Vector2(-0.1250f, 0.0000f);
							colPivot.size = new Vector2(0.71875f, 0.8750f);
							m_Animator.SetTrigger("Special Attack");
						}
						else
						{
							EnergyFailAttackAttempt();
							return false;
						}
						break;
					
					case eCharacterState.ePSUpSpecial:
						if(m_fElementGauge >= m_fEleCostUpSpecial)
						{
							colPivot = Instance.GetComponent<BoxCollider2D>();
							colPivot.center = new Vector2(-0.0625f, 0.125f);
							colPivot.size = new Vector2(0.6875f, 0.8750f);
							
							// The preparation effect goes 0.625 to the facing side and 0.15625 up,
							// the same point the up special's projectile later uses.
							if(m_bFaceRight)
								Instantiate(m_pFUpSpecialPrep, new Vector3(Instance.transform.position.x + 0.625f, Instance.transform.position.y + 0.15625f, 0), Instance.transform.rotation);
							else
								Instantiate(m_pFUpSpecialPrep, new Vector3(Instance.transform.position.x - 0.625f, Instance.transform.position.y + 0.15625f, 0), Instance.transform.rotation);

							m_Animator.SetTrigger("Special Attack");
						}
						else
						{
							EnergyFailAttackAttempt();
							return false;
						}
						break;
					
					case eCharacterState.ePSJumpSpecial:
						if(m_fElementGauge >= m_fEleCostJumpSpecial)
						{
							colPivot = Instance.GetComponent<BoxCollider2D>();
							colPivot.center = new Vector2(-0.0625f, 0.1250f);
							colPivot.size = new Vector2(0.5625f, 0.9375f);
							m_Animator.SetTrigger("Special Attack");
						}
						else
						{
							EnergyFailAttackAttempt();
							return false;
						}
						break;

					case eCharacterState.ePSLanding:
						colPivot = Instance.GetComponent<BoxCollider2D>();
						colPivot.center = new Vector2(-0.1250f, 0.0000f);
						colPivot.size = new Vector2(0.5625f, 0.8125f);
						break;
					
					case eCharacterState.ePSFaint:
						// Faint stamps its own start frame; FixedUpdate counts its 24-frame
						// injured-motion window from it.
						m_fFaintBeginFrame = m_fCurrentFrame;
						
						colPivot = Instance.GetComponent<BoxCollider2D>();
						colPivot.center = new Vector2(0.03125f,-0.375f);
						// The faint collider is wide and low, 1.3125 by 0.5625, centered below the
						// pivot.
						colPivot.size = new Vector2(1.3125f,0.5625f);
						break;
				}
				
				// The new state and its entry frame are recorded together; every Process method
				// measures its windows from m_fPrevStateFrame.
				m_PlayState = a_State;
				
				m_fPrevStateFrame = m_fCurrentFrame;
				
				// Hit detection is turned off on every real change, so a hit box from the previous
				// move is not still active in the new state.
				TurnOffHitDetection();
			}
			
			return true;
		}
		
		/// <summary>
		/// Runs the up attack's timeline. After start-up it waits for the hop to land, then
		/// activates the hit, and only then counts the active and recovery windows, each pushed
		/// back by the frames spent airborne past start-up. With start-up 17, active 19 and
		/// recovery 8, a landing 5 frames past start-up gives a delay of 5: detection ends after
		/// frame 41 from entry, and the return to walk or idle comes after frame 49, and only while
		/// grounded.
		/// </summary>
		protected override void ProcessUpAttackState()
		{
			if(m_fCurrentFrame >= (m_fPrevStateFrame + m_fFrameCountUpAttackStartUp))
			{
				// The stop branch needs m_bUpAttackActivated, so before the landing control always
				// falls to the else branch that watches for it.
				if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountUpAttackStartUp + m_fFrameCountUpAttackActive + m_fUpAttackDelay) && m_bUpAttackActivated) //Stop
				{
					TurnOffHitDetection();
					
					// The return also needs ground contact; if the character is airborne here, the
					// state persists until it is grounded.
					if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountUpAttackStartUp + m_fUpAttackDelay + m_fFrameCountUpAttackActive + m_fFrameCountUpAttackRecovery) && m_bUpAttackActivated && m_bGrounded) //Return
					{
						if(CheckDirectionFacing())
							SetPlayerState(eCharacterState.ePSWalk);
						else
							SetPlayerState(eCharacterState.ePSIdle);
					
						ReadGroundedInput();
					}
				}
				else
				{
					// Activation needs no hit already enabled, ground contact and no earlier
					// activation, so it happens at most once per entry into the state.
					if(	!m_bAttackEnabled && m_bGrounded && !m_bUpAttackActivated)
					{
						// The frames already spent past start-up become the delay; entering at 100
						// and landing at 125 gives 125 - 100 - 17 = 8.
						m_fUpAttackDelay = m_fCurrentFrame - m_fPrevStateFrame - m_fFrameCountUpAttackStartUp;
						// Requests the forward lunge, which FixedUpdate adds on its next pass
						// while the state is still the up attack.
						m_bUpAttackForward = true;
						m_bUpAttackActivated = true;
						
						audio.clip = m_SFXUpAttack;
						audio.Play();
						
						// Loads the up attack's damage data and moves the hit box transform to its
						// local offset before the overlap sweep below reads them.
						m_sDamageData = m_sDUpAttack;
						m_THitBoxDetection.localPosition = m_sDamageData.v3_sDLocalPosition;
						// With the current tables the up attack costs 0, so this subtraction
						// leaves the gauge unchanged.
						m_fElementGauge -= m_fEleCostUpAttack;
						m_iNumAttacksPerformed++;
						m_bAttackEnabled = true;
					}
					// Once activated, the hit box is swept on every pass until the stop deadline.
					if(m_bUpAttackActivated)
					{
						Collider2D[] colOverlapArea;
						
						// The query area is a rectangle of the damage data's width and height
						// centered on the hit box transform, filtered by m_LMHitLayer.
						colOverlapArea = Physics2D.OverlapAreaAll(new Vector2(m_THitBoxDetection.position.x-m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y-m_sDamageData.f_sDHitBoxHeight/2),
                                                                  new Vector2(m_THitBoxDetection.position.x+m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y+m_sDamageData.f_sDHitBoxHeight/2),
                                                                  m_LMHitLayer);
                    
						if(colOverlapArea != null)
						{
							// Each overlap is reported with false as the second argument, whereas
							// the specials pass true.
							for(int iCounter = 0; iCounter < colOverlapArea.Length; iCounter++)
								AttackContactWithCollider(colOverlapArea[iCounter], false);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Grounded only; leaving the ground at any point hands off to BeginFalling. With start-up
		/// 4, active 23 and recovery 3, the projectile spawns on the first pass at 4 or more frames
		/// past entry, detection stops after frame 27 and the state returns to walk or idle after
		/// frame 30.
		/// </summary>
		protected override void ProcessStandSpecialState()
		{
			if(m_bGrounded)
			{
				if(m_fCurrentFrame >= (m_fPrevStateFrame + m_fFrameCountStandSpecialStartUp))
				{
					// The stop test is strictly greater, so the last active frame, 27 frames after
					// entry here, still sweeps the hit box.
					if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountStandSpecialStartUp + m_fFrameCountStandSpecialActive)) //Stop
					{
						TurnOffHitDetection();
						
						if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountStandSpecialStartUp + m_fFrameCountStandSpecialActive + m_fFrameCountStandSpecialRecovery)) //Return
						{
							// On return, CheckDirectionFacing's result picks walk over idle, and
							// ReadGroundedInput then lets this same pass act on fresh input.
							if(CheckDirectionFacing())
								SetPlayerState(eCharacterState.ePSWalk);
							else
								SetPlayerState(eCharacterState.ePSIdle);
						
							ReadGroundedInput();
						}
					}
					else
					{
						Collider2D[] colOverlapArea;
						
						// m_bAttackEnabled guards the one-time work: one projectile, one gauge
						// charge and one attack count per activation.
						if(!m_bAttackEnabled)
						{
							//Assign damage assets
							m_sDamageData = m_sDStandSpecial;
							m_THitBoxDetection.localPosition = m_sDamageData.v3_sDLocalPosition;
							
							//Fire
							if(m_bFaceRight)
							{
								// Spawned 0.75 to the facing side at the character's height, then
								// initialized with the owner's input ID, this GameObject and the
								// facing.
								GameObject objBullet = Instantiate(m_pFStandSpecial, new Vector3(Instance.transform.position.x + 0.75f, Instance.transform.position.y, 0), Instance.transform.rotation) as GameObject;
								objBullet.GetComponent<ProjectileBase.Drake.Projectile_Drake_Stand>().Initialize(m_iInputID, gameObject, m_bFaceRight);
							}
							else
							{
								GameObject objBullet = Instantiate(m_pFStandSpecial, new Vector3(Instance.transform.position.x - 0.75f, Instance.transform.position.y, 0), Instance.transform.rotation) as GameObject;
								objBullet.GetComponent<ProjectileBase.Drake.Projectile_Drake_Stand>().Initialize(m_iInputID, gameObject, m_bFaceRight);
							}
							
							//Assign additional parameters
							m_fElementGauge -= m_fEleCostStandSpecial;
							
							// Stamped whenever a special spends gauge; the up attack, which also
							// subtracts its cost, does not stamp it.
							m_fPrevElementalAttackFrame = m_fCurrentFrame;
							
							m_iNumAttacksPerformed++;
							
							m_bAttackEnabled = true;
						}
						
						// The stand special's damage table sets zero width and height, so this
						// rectangle shrinks to the hit box transform's position.
						colOverlapArea = Physics2D.OverlapAreaAll(new Vector2(m_THitBoxDetection.position.x-m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y-m_sDamageData.f_sDHitBoxHeight/2),
	                                                              new Vector2(m_THitBoxDetection.position.x+m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y+m_sDamageData.f_sDHitBoxHeight/2),
	                                                              m_LMHitLayer);
	                
						if(colOverlapArea != null)
						{
							for(int iCounter = 0; iCounter < colOverlapArea.Length; iCounter++)
								AttackContactWithCollider(colOverlapArea[iCounter], true);
						}
					}
				}
			}
			else
				BeginFalling();
		}
		
		/// <summary>
		/// The same grounded timeline as the stand special, with start-up 7, active 44 and recovery
		/// 11: the shot spawns at frame 7 from entry, detection ends after frame 51 and control
		/// returns after frame 62. Here the projectile is spawned before the damage data is swapped
		/// in.
		/// </summary>
		protected override void ProcessDuckingSpecialState()
		{
			if(m_bGrounded)
			{
				if(m_fCurrentFrame >= (m_fPrevStateFrame + m_fFrameCountDuckSpecialStartUp))
				{
					if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountDuckSpecialStartUp + m_fFrameCountDuckSpecialActive)) //Stop
					{
						TurnOffHitDetection();
						
						if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountDuckSpecialStartUp + m_fFrameCountDuckSpecialActive + m_fFrameCountDuckSpecialRecovery)) //Return
						{
							if(CheckDirectionFacing())
								SetPlayerState(eCharacterState.ePSWalk);
							else
								SetPlayerState(eCharacterState.ePSIdle);
						
							ReadGroundedInput();
						}
					}
					else
					{
						Collider2D[] colOverlapArea;
						
						if(!m_bAttackEnabled)
						{
							// Instantiate Bullet
							if(m_bFaceRight)
							{
								// Spawned 0.125 to the facing side and 0.725 below the character.
								// Its power is elemental attack power times the elemental ailment
								// multiplier; 100 times a multiplier of 1 gives 100.
								GameObject objBullet1 = Instantiate(m_pFDownSpecial, new Vector3(Instance.transform.position.x + 0.125f, Instance.transform.position.y - 0.7250f, 0), Instance.transform.rotation) as GameObject;
								objBullet1.GetComponent<ProjectileBase.Drake.Projectile_Drake_Duck>().Initialize(m_iInputID, m_fElementAtkPower * getElementalAttackAilmentMultiplier());
							}
							else
							{
								GameObject objBullet2 = Instantiate(m_pFDownSpecial, new Vector3(Instance.transform.position.x - 0.125f, Instance.transform.position.y - 0.7250f, 0), Instance.transform.rotation) as GameObject;
								objBullet2.GetComponent<ProjectileBase.Drake.Projectile_Drake_Duck>().Initialize(m_iInputID, m_fElementAtkPower * getElementalAttackAilmentMultiplier());
							}
							
							// Assign Damage assets
							m_sDamageData = m_sDDuckSpecial;
							m_THitBoxDetection.localPosition = m_sDamageData.v3_sDLocalPosition;
							
							//Assign additional parameters
							m_fElementGauge -= m_fEleCostDuckSpecial;
							
							m_fPrevElementalAttackFrame = m_fCurrentFrame;
							
							m_iNumAttacksPerformed++;
							
							m_bAttackEnabled = true;
						}
						
						colOverlapArea = Physics2D.OverlapAreaAll(new Vector2(m_THitBoxDetection.position.x-m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y-m_sDamageData.f_sDHitBoxHeight/2),
	                                                              new Vector2(m_THitBoxDetection.position.x+m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y+m_sDamageData.f_sDHitBoxHeight/2),
	                                                              m_LMHitLayer);
	                
						if(colOverlapArea != null)
						{
							for(int iCounter = 0; iCounter < colOverlapArea.Length; iCounter++)
								AttackContactWithCollider(colOverlapArea[iCounter], true);
						}
					}
				}
			}
			else
				BeginFalling();
		}
		
		/// <summary>
		/// Grounded timeline with start-up 27, active 11 and recovery 51, the longest recovery of
		/// the four specials: the shot fires at frame 27 from entry, detection ends after frame 38
		/// and control returns after frame 89.
		/// </summary>
		protected override void ProcessUpSpecialState()
		{
			if(m_bGrounded)
			{
				if(m_fCurrentFrame >= (m_fPrevStateFrame + m_fFrameCountUpSpecialStartUp))
				{
					if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountUpSpecialStartUp + m_fFrameCountUpSpecialActive)) //Stop
					{
						TurnOffHitDetection();
						
						if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountUpSpecialStartUp + m_fFrameCountUpSpecialActive + m_fFrameCountUpSpecialRecovery)) //Return
						{
							if(CheckDirectionFacing())
								SetPlayerState(eCharacterState.ePSWalk);
							else
								SetPlayerState(eCharacterState.ePSIdle);
						
							ReadGroundedInput();
						}
					}
					else
					{
						Collider2D[] colOverlapArea;
						
						if(!m_bAttackEnabled)
						{
							//Assign damage assets
							m_sDamageData = m_sDUpSpecial;
							m_THitBoxDetection.localPosition = m_sDamageData.v3_sDLocalPosition;
							
							// Instantiate Bullet
							if(m_bFaceRight)
							{
								GameObject objBullet = Instantiate(m_pFUpSpecial, new Vector3(Instance.transform.position.x + 0.625f, Instance.transform.position.y + 0.15625f, 0), Instance.transform.rotation) as GameObject;
								// The third argument is a different constant for each facing and
								// is passed straight to the projectile; the spawn point is
								// mirrored at 0.625 to the side and 0.15625 up.
								objBullet.GetComponent<ProjectileBase.Drake.Projectile_Drake_Up>().Initialize(m_iInputID, m_fElementAtkPower * getElementalAttackAilmentMultiplier(), 0.261799388f);
							}
							else
							{
								GameObject objBullet = Instantiate(m_pFUpSpecial, new Vector3(Instance.transform.position.x - 0.625f, Instance.transform.position.y + 0.15625f, 0), Instance.transform.rotation) as GameObject;
								objBullet.GetComponent<ProjectileBase.Drake.Projectile_Drake_Up>().Initialize(m_iInputID, m_fElementAtkPower * getElementalAttackAilmentMultiplier(), 2.879793266f);
							}
							
							//Assign additional parameters
							m_fElementGauge -= m_fEleCostUpSpecial;
							
							m_fPrevElementalAttackFrame = m_fCurrentFrame;
							
							m_iNumAttacksPerformed++;
							
							m_bAttackEnabled = true;
						}
						
						colOverlapArea = Physics2D.OverlapAreaAll(new Vector2(m_THitBoxDetection.position.x-m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y-m_sDamageData.f_sDHitBoxHeight/2),
	                                                              new Vector2(m_THitBoxDetection.position.x+m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y+m_sDamageData.f_sDHitBoxHeight/2),
	                                                              m_LMHitLayer);
	                
						if(colOverlapArea != null)
						{
							for(int iCounter = 0; iCounter < colOverlapArea.Length; iCounter++)
								AttackContactWithCollider(colOverlapArea[iCounter], true);
						}
					}
				}
			}
			else
				BeginFalling();
		}
		
		/// <summary>
		/// Airborne counterpart of the specials: touching ground at any point hands off to
		/// BeginLanding and ends the move. With start-up 15, active 22 and recovery 9, the shot
		/// fires at frame 15 and air input is read again after frame 46.
		/// </summary>
		protected override void ProcessJumpSpecialState()
		{
			if(m_bGrounded)
				BeginLanding();
			else
			{
				if(m_fCurrentFrame >= (m_fPrevStateFrame + m_fFrameCountJumpSpecialStartUp))
				{
					if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountJumpSpecialStartUp + m_fFrameCountJumpSpecialActive)) //Stop
					{
						TurnOffHitDetection();
						
						if(m_fCurrentFrame > (m_fPrevStateFrame + m_fFrameCountJumpSpecialStartUp + m_fFrameCountJumpSpecialActive + m_fFrameCountJumpSpecialRecovery)) //Return
						{
							// Unlike the grounded specials, CheckDirectionFacing's result picks no
							// state here; ReadAiredInput takes over control.
							CheckDirectionFacing();
							ReadAiredInput();
						}
					}
					else
					{
						Collider2D[] colOverlapArea;
						
						if(!m_bAttackEnabled)
						{
							//Assign damage assets
							m_sDamageData = m_sDJumpSpecial;
							m_THitBoxDetection.localPosition = m_sDamageData.v3_sDLocalPosition;
							
							//Fire
							if(m_bFaceRight)
							{
								GameObject objBullet = Instantiate(m_pFJumpSpecial, new Vector3(Instance.transform.position.x + 0.425f, Instance.transform.position.y, 0), Instance.transform.rotation) as GameObject;
								// Unlike the ducking and up specials, this projectile's power
								// comes from the physical attack power and the physical ailment
								// multiplier.
								objBullet.GetComponent<ProjectileBase.Drake.Projectile_Drake_Jump>().Initialize(m_iInputID, m_fAttackPower * getPhysicalAttackAilmentMultiplier(), 3.926990817f);
							}
							else
							{
								GameObject objBullet = Instantiate(m_pFJumpSpecial, new Vector3(Instance.transform.position.x - 0.425f, Instance.transform.position.y, 0), Instance.transform.rotation) as GameObject;
								objBullet.GetComponent<ProjectileBase.Drake.Projectile_Drake_Jump>().Initialize(m_iInputID, m_fAttackPower * getPhysicalAttackAilmentMultiplier(), 2.356194490f);
							}
							
							//Assign additional parameters
							m_fElementGauge -= m_fEleCostJumpSpecial;
							
							m_fPrevElementalAttackFrame = m_fCurrentFrame;
							
							m_iNumAttacksPerformed++;
							
							m_bAttackEnabled = true;
						}
						
						colOverlapArea = Physics2D.OverlapAreaAll(new Vector2(m_THitBoxDetection.position.x-m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y-m_sDamageData.f_sDHitBoxHeight/2),
	                                                              new Vector2(m_THitBoxDetection.position.x+m_sDamageData.f_sDHitBoxWidth/2, m_THitBoxDetection.position.y+m_sDamageData.f_sDHitBoxHeight/2),
	                                                              m_LMHitLayer);
	                
						if(colOverlapArea != null)
						{
							for(int iCounter = 0; iCounter < colOverlapArea.Length; iCounter++)
								AttackContactWithCollider(colOverlapArea[iCounter], true);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Sets this character's movement, gauge, power and dizzy values into base fields; Start
		/// calls it before the frame and attack setup.
		/// </summary>
		protected override void CharacterStatSetup()
		{
			m_fWalkingSpeedAccel = 2675;
			m_fMaxWalkingSpeed = 16.50f;
			
			m_fAirHorizontalSpeedAccel = 1800;
			m_fMaxAirHorizontalSpeed = 11.00f;
			
			// Read by FixedUpdate's launch: the full value when the stored vertical input is under
			// the dead zone, otherwise scaled by that input.
			m_fMaxJumpingForce = 80000;
			m_fGroundedHaltingMultiplier = 2.0f;
			
			// Gauge ceiling of 100, from which each special's cost of 10 is paid.
			m_fMaxElement = 100.00f;
			m_fGuardElementConsumptionPerSec = 5.00f;
			m_fFullElementRegenPerSec = 3.125f;
			m_fElementGaugeBreatherLength = 90.00f;
			m_fBreatherElementRegenPerSec = 0.50f;
							
			// Physical attack power feeds the jump special's projectile; elemental attack power
			// feeds the ducking and up specials' projectiles.
			m_fAttackPower = 100.00f;
			m_fDefensePower = 100.00f;
			
			m_fElementAtkPower = 100.00f;
			m_fElementDefPower = 100.00f;
	
			m_fDizzyLimit = 250.00f;
			m_fDizzyRegenPerSec = 5.00f;
			m_fDizziedRegenPerSec = 50.00f;
			m_fDizziedRegenPerButton = 25.00f;
		}
		
		/// <summary>
		/// Frame counts for each move's start-up, active and recovery windows, which the Process
		/// methods compare against the frames elapsed since m_fPrevStateFrame.
		/// </summary>
		protected override void FrameDataSetup()
		{
			m_fFrameCountWalkCycle = 6;
							
			m_fFrameCountJumpPrep = 3;
			m_fFrameCountLanding = 3;
			
			m_fFrameGuardPrep = 4;
			
			//Normals
			m_fFrameCountStandAttackStartUp = 5.00f;
			m_fFrameCountStandAttackActive = 15.00f;
			m_fFrameCountStandAttackRecovery = 4.00f;
			
			m_fFrameCountDuckAttackStartUp = 14.00f;
			m_fFrameCountDuckAttackActive = 4.00f;
			m_fFrameCountDuckAttackRecovery = 22.00f;
			
			// The up attack's active and recovery deadlines shift by m_fUpAttackDelay, so it lasts
			// 17 + 19 + 8 = 44 frames plus any airborne time past start-up.
			m_fFrameCountUpAttackStartUp = 17.00f;
			m_fFrameCountUpAttackActive = 19.00f;
			m_fFrameCountUpAttackRecovery = 8.00f;
							
			m_fFrameCountJumpAttackStartUp = 5.00f;
			m_fFrameCountJumpAttackActive = 15.00f;
			m_fFrameCountJumpAttackRecovery = 12.00f;
							
			//Special Attacks
			m_fFrameCountStandSpecialStartUp = 4.00f;
			m_fFrameCountStandSpecialActive = 23.00f;
			m_fFrameCountStandSpecialRecovery = 3.00f;
			
			m_fFrameCountDuckSpecialStartUp = 7.00f;
			m_fFrameCountDuckSpecialActive = 44.00f;
			m_fFrameCountDuckSpecialRecovery = 11.00f;
			
			// The up special totals 27 + 11 + 51 = 89 frames.
			m_fFrameCountUpSpecialStartUp = 27.00f;
			m_fFrameCountUpSpecialActive = 11.00f;
			m_fFrameCountUpSpecialRecovery = 51.00f;
			
			m_fFrameCountJumpSpecialStartUp = 15.00f;
			m_fFrameCountJumpSpecialActive = 22.00f;
			m_fFrameCountJumpSpecialRecovery = 9.00f;
		}
		
		/// <summary>
		/// Gauge costs and damage tables per move. A Process method copies a table into
		/// m_sDamageData when its move activates, and the table's local position, width and height
		/// define the overlap rectangle.
		/// </summary>
		protected override void AttackDataSetup()
		{
				// Elemental Costs
				m_fEleCostStandAttack = 0.00f;
				m_fEleCostDuckAttack = 0.00f;
				m_fEleCostUpAttack = 0.00f;
				m_fEleCostJumpAttack = 0.00f;
				
				m_fEleCostStandSpecial = 10.00f;
				m_fEleCostDuckSpecial = 10.00f;
				m_fEleCostUpSpecial = 10.00f;
				m_fEleCostJumpSpecial = 10.00f;
					
				//Setup Normals
				// Stand
				m_sDStandAttack.v3_sDLocalPosition = new Vector3(0.375f, -0.0625f, 0);
				m_sDStandAttack.f_sDHitBoxWidth = 0.375f;
				m_sDStandAttack.f_sDHitBoxHeight = 0.1250f;
				m_sDStandAttack.eEl_sDElementType = eElement.eElementNA;
				m_sDStandAttack.f_sDAttackPower = 5.00f;
				m_sDStandAttack.f_sDXAxisAtkForce = 225.00f;
				m_sDStandAttack.f_sDYAxisAtkForce = 75.00f;
				m_sDStandAttack.f_sDDizzyPower = 25.00f;
				m_sDStandAttack.f_sDStunForce = 4.00f;
				m_sDStandAttack.f_sDBlockedStunForce = 2.00f;
				m_sDStandAttack.f_sDBlockedElementalDrain = 3.50f;
				m_sDStandAttack.eA_sDAilmentType = eAilment.eAilNA;
				m_sDStandAttack.f_sDAilmentProbability = 0.000f;
				m_sDStandAttack.f_sDRandomizeRange = 0.125f;
				
				// Duck
				m_sDDuckAttack.v3_sDLocalPosition = new Vector3(0.40625f, -0.46875f, 0);
				m_sDDuckAttack.f_sDHitBoxWidth = 0.3125f;
				m_sDDuckAttack.f_sDHitBoxHeight = 0.5000f;
				m_sDDuckAttack.eEl_sDElementType = eElement.eElementNA;
				m_sDDuckAttack.f_sDAttackPower = 9.50f;
				m_sDDuckAttack.f_sDXAxisAtkForce = 50.00f;
				// The only negative vertical force among these tables.
				m_sDDuckAttack.f_sDYAxisAtkForce = -400.00f;
				m_sDDuckAttack.f_sDDizzyPower = 60.00f;
				m_sDDuckAttack.f_sDStunForce = 7.00f;
				m_sDDuckAttack.f_sDBlockedStunForce = 4.00f;
				m_sDDuckAttack.f_sDBlockedElementalDrain = 8.50f;
				// The ducking normal is the only move here with an ailment: poison, at a
				// probability of 0.125.
				m_sDDuckAttack.eA_sDAilmentType = eAilment.eAilPoison;
				m_sDDuckAttack.f_sDAilmentProbability = 0.125f;
				m_sDDuckAttack.f_sDRandomizeRange = 0.125f;
				
				// Up
				m_sDUpAttack.v3_sDLocalPosition = new Vector3(0.000f, 0.53125f, 0);
				// The up attack's box sits 0.53125 above the pivot, 0.5 wide and 0.46875 tall.
				m_sDUpAttack.f_sDHitBoxWidth = 0.5000f;
				m_sDUpAttack.f_sDHitBoxHeight = 0.46875f;
				m_sDUpAttack.eEl_sDElementType = eElement.eElementNA;
				m_sDUpAttack.f_sDAttackPower = 13.00f;
				m_sDUpAttack.f_sDXAxisAtkForce = 125.00f;
				m_sDUpAttack.f_sDYAxisAtkForce = 650.00f;
				m_sDUpAttack.f_sDDizzyPower = 65.00f;
				m_sDUpAttack.f_sDStunForce = 10.00f;
				m_sDUpAttack.f_sDBlockedStunForce = 6.00f;
				m_sDUpAttack.f_sDBlockedElementalDrain = 11.00f;
				m_sDUpAttack.eA_sDAilmentType = eAilment.eAilNA;
				m_sDUpAttack.f_sDAilmentProbability = 0.000f;
				m_sDUpAttack.f_sDRandomizeRange = 0.125f;
				
				// Jump
				m_sDJumpAttack.v3_sDLocalPosition = new Vector3(0.3125f, -0.4375f, 0.000f);
				m_sDJumpAttack.f_sDHitBoxWidth = 0.3750f;
				m_sDJumpAttack.f_sDHitBoxHeight = 0.1250f;
				m_sDJumpAttack.eEl_sDElementType = eElement.eElementNA;
				m_sDJumpAttack.f_sDAttackPower = 16.00f;
				m_sDJumpAttack.f_sDXAxisAtkForce = 1400.00f;
				m_sDJumpAttack.f_sDYAxisAtkForce = 300.00f;
				m_sDJumpAttack.f_sDDizzyPower = 55.00f;
				m_sDJumpAttack.f_sDStunForce = 3.00f;
				m_sDJumpAttack.f_sDBlockedStunForce = 2.00f;
				m_sDJumpAttack.f_sDBlockedElementalDrain = 5.50f;
				m_sDJumpAttack.eA_sDAilmentType = eAilment.eAilNA;
				m_sDJumpAttack.f_sDAilmentProbability = 0.000f;
				m_sDJumpAttack.f_sDRandomizeRange = 0.125f;
				
				//Setup Specials
				m_sDStandSpecial.v3_sDLocalPosition = new Vector3(0.000f, 0.000f, 0.000f);
				// All four special tables set zero hit box size and zero local position. The stand
				// special's table is zero throughout, while the ducking, up and jump specials
				// share the same power, forces, dizzy, stun and drain values.
				m_sDStandSpecial.f_sDHitBoxWidth = 0.000f;
				m_sDStandSpecial.f_sDHitBoxHeight = 0.000f;
				m_sDStandSpecial.eEl_sDElementType = eElement.eElementNA;
				m_sDStandSpecial.f_sDAttackPower = 0.00f;
				m_sDStandSpecial.f_sDXAxisAtkForce = 0.00f;
				m_sDStandSpecial.f_sDYAxisAtkForce = 0.00f;
				m_sDStandSpecial.f_sDDizzyPower = 0.00f;
				m_sDStandSpecial.f_sDStunForce = 0.00f;
				m_sDStandSpecial.f_sDBlockedStunForce = 0.00f;
				m_sDStandSpecial.f_sDBlockedElementalDrain = 0.00f;
				m_sDStandSpecial.eA_sDAilmentType = eAilment.eAilNA;
				m_sDStandSpecial.f_sDAilmentProbability = 0.000f;
				m_sDStandSpecial.f_sDRandomizeRange = 0.00f;
				
				m_sDDuckSpecial.v3_sDLocalPosition = new Vector3(0.000f, 0.000f, 0.000f);
				m_sDDuckSpecial.f_sDHitBoxWidth = 0.000f;
				m_sDDuckSpecial.f_sDHitBoxHeight = 0.000f;
				m_sDDuckSpecial.eEl_sDElementType = eElement.eElementNA;
				m_sDDuckSpecial.f_sDAttackPower = 11.00f;
				m_sDDuckSpecial.f_sDXAxisAtkForce = 100.00f;
				m_sDDuckSpecial.f_sDYAxisAtkForce = 0.000f;
				m_sDDuckSpecial.f_sDDizzyPower = 40.00f;
				m_sDDuckSpecial.f_sDStunForce = 3.00f;
				m_sDDuckSpecial.f_sDBlockedStunForce = 2.00f;
				m_sDDuckSpecial.f_sDBlockedElementalDrain = 6.50f;
				m_sDDuckSpecial.eA_sDAilmentType = eAilment.eAilNA;
				m_sDDuckSpecial.f_sDAilmentProbability = 0.000f;
				m_sDDuckSpecial.f_sDRandomizeRange = 0.0625f;
				
				m_sDUpSpecial.v3_sDLocalPosition = new Vector3(0.000f, 0.000f, 0.000f);
				m_sDUpSpecial.f_sDHitBoxWidth = 0.000f;
				m_sDUpSpecial.f_sDHitBoxHeight = 0.000f;
				m_sDUpSpecial.eEl_sDElementType = eElement.eElementNA;
				m_sDUpSpecial.f_sDAttackPower = 11.00f;
				m_sDUpSpecial.f_sDXAxisAtkForce = 100.00f;
				m_sDUpSpecial.f_sDYAxisAtkForce = 0.000f;
				m_sDUpSpecial.f_sDDizzyPower = 40.00f;
				m_sDUpSpecial.f_sDStunForce = 3.00f;
				m_sDUpSpecial.f_sDBlockedStunForce = 2.00f;
				m_sDUpSpecial.f_sDBlockedElementalDrain = 6.50f;
				m_sDUpSpecial.eA_sDAilmentType = eAilment.eAilNA;
				m_sDUpSpecial.f_sDAilmentProbability = 0.000f;
				m_sDUpSpecial.f_sDRandomizeRange = 0.0625f;
				
				m_sDJumpSpecial.v3_sDLocalPosition = new Vector3(0.000f, 0.000f, 0.000f);
				m_sDJumpSpecial.f_sDHitBoxWidth = 0.000f;
				m_sDJumpSpecial.f_sDHitBoxHeight = 0.000f;
				m_sDJumpSpecial.eEl_sDElementType = eElement.eElementNA;
				m_sDJumpSpecial.f_sDAttackPower = 11.00f;
				m_sDJumpSpecial.f_sDXAxisAtkForce = 100.00f;
				m_sDJumpSpecial.f_sDYAxisAtkForce = 0.000f;
				m_sDJumpSpecial.f_sDDizzyPower = 40.00f;
				m_sDJumpSpecial.f_sDStunForce = 3.00f;
				m_sDJumpSpecial.f_sDBlockedStunForce = 2.00f;
				m_sDJumpSpecial.f_sDBlockedElementalDrain = 6.50f;
				m_sDJumpSpecial.eA_sDAilmentType = eAilment.eAilNA;
				m_sDJumpSpecial.f_sDAilmentProbability = 0.000f;
				m_sDJumpSpecial.f_sDRandomizeRange = 0.0625f;
		}
	}
}
