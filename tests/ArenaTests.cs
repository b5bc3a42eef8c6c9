// Tests through the scene the example builds and the input lines it reads, one per job, then the rules beneath them.
using System.IO;
using System.Linq;
using Arena;
using ERCharacter;
using ProjectileBase;
using ProjectileBase.Drake;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the arena example through the same text lines its program reads. Each test rebuilds the
/// static ArenaScene in the base constructor, then feeds lines such as "10 - G" through Run: the
/// count is a number of frames, and the next tokens are P1's buttons and then P2's, with "-" for
/// none. The test then inspects the drakes, their projectiles and objects looked up by name.
/// Because every test works on one shared static scene, the assembly turns off xUnit's parallel
/// runs.
/// </summary>
public abstract class ArenaTestBase
{
	/// <summary>
	/// xUnit creates a new instance for every test, so the scene is rebuilt before each one and no
	/// state carries over between tests.
	/// </summary>
	protected ArenaTestBase()
	{
		ArenaScene.Build();
	}

	protected static Drake P1 { get { return ArenaScene.m_DrakeP1; } }
	protected static Drake P2 { get { return ArenaScene.m_DrakeP2; } }

	/// <summary>
	/// Runs the lines in order and fails at the first one the scene reports it could not run, using
	/// that line as the message.
	/// </summary>
	protected static void Run(params string[] a_sLines)
	{
		foreach(string sLine in a_sLines)
			Assert.True(ArenaScene.RunLine(sLine), sLine);
	}

	/// <summary>
	/// Returns the first object in Engine.objects with exactly this name, or null if there is none.
	/// This is how the tests tell that a projectile was spawned or removed.
	/// </summary>
	protected static GameObject Find(string a_sName)
	{
		return Engine.objects.FirstOrDefault(go => go.name == a_sName);
	}

	// Runs single frames until the condition holds, at most 120.
	protected static void RunUntil(System.Func<bool> a_Condition)
	{
		// The condition is checked before every frame and once more in the assert. A condition
		// that is already true runs no frames, and one still false after 120 frames fails the
		// test.
		for(int iFrame = 0; iFrame < 120 && !a_Condition(); iFrame++)
			Run("1 -");
		Assert.True(a_Condition());
	}

	// Stands P2 a distance in front of P1.
	protected static void PlaceP2(float a_fDistance)
	{
		// Only x moves: P2 keeps his own height, z is set to 0, and P1's facing is ignored, so a
		// positive distance always puts P2 at larger x.
		P2.transform.position = new Vector3(P1.transform.position.x + a_fDistance, P2.transform.position.y, 0.0f);
	}
}

public class MovementTests : ArenaTestBase
{
	[Fact]
	public void Program_PrintsTheSceneAfterEachLine_AndSkipsALineItCannotRead()
	{
		StringWriter swOut = new StringWriter();
		StringWriter swError = new StringWriter();
		Program.Run(new StringReader("2 R\n3 X\n1 - L\n"), swOut, swError);

		string[] sLines = swOut.ToString().Split('\n');
		Assert.Contains(sLines, s => s.StartsWith("2 Drake P1 (") && s.Contains("ePSWalk health 100.0"));
		Assert.Contains(sLines, s => s.StartsWith("3 Drake P2 (") && s.Contains("ePSWalk"));
		Assert.Contains(sLines, s => s.StartsWith("3 Fragment1 (") && s.Contains("alpha"));
		// The leading number counts frames run so far. 2 frames from the first line plus 1 from
		// the last makes 3; had the unreadable line run its 3 frames, a line starting with 5 would
		// appear.
		Assert.DoesNotContain(sLines, s => s.StartsWith("5 "));
		Assert.Contains("cannot read '3 X'", swError.ToString());
	}

	[Fact]
	public void Drake_WalksAtWalkingSpeed_TurningToFaceTheWayHeWalks()
	{
		Run("40 R");
		Assert.Equal(eCharacterState.ePSWalk, P1.m_PlayState);
		// 16.5 is the walking speed. A positive x velocity with a positive x scale means walking
		// while facing right, and both flip sign after L.
		Assert.Equal(16.5f, P1.rigidbody2D.velocity.x, 3);
		Assert.True(P1.transform.localScale.x > 0.0f);

		float fX = P1.transform.position.x;
		Run("60 L");
		Assert.Equal(-16.5f, P1.rigidbody2D.velocity.x, 3);
		Assert.True(P1.transform.localScale.x < 0.0f);
		Assert.True(P1.transform.position.x < fX);

		Run("10 -");
		Assert.Equal(eCharacterState.ePSIdle, P1.m_PlayState);
		Assert.Equal(0.0f, P1.rigidbody2D.velocity.x, 1);
	}

	[Fact]
	public void Drake_Ducks_Guards_JumpsAndLandsBackToIdle()
	{
		Run("200 -", "2 D");
		Assert.Equal(eCharacterState.ePSDuck, P1.m_PlayState);
		// Ducking makes the collider 0.8125 high and guarding makes it 0.5625 wide, so the stance
		// change shows in the collider as well as the state.
		Assert.Equal(0.8125f, P1.GetComponent<BoxCollider2D>().size.y);

		Run("5 G");
		Assert.Equal(eCharacterState.ePSGuard, P1.m_PlayState);
		Assert.Equal(0.5625f, P1.GetComponent<BoxCollider2D>().size.x);

		// J and U start the same jump: after 13 frames he is above 2.0, and 40 frames later he is
		// idle again at y 0.375.
		foreach(string sJump in new string[] { "J", "U" })
		{
			Run("1 " + sJump, "12 -");
			Assert.Equal(eCharacterState.ePSJump, P1.m_PlayState);
			Assert.True(P1.transform.position.y > 2.0f);

			Run("40 -");
			Assert.Equal(eCharacterState.ePSIdle, P1.m_PlayState);
			Assert.Equal(0.375f, P1.transform.position.y, 2);
		}
	}

	[Fact]
	public void DeathExplosion_FragmentsFlyApartAndFadeFor30Frames_ThenItIsGone()
	{
		Vector3 v3Centre = ArenaScene.m_DeathExplosion.transform.position;
		// The direction each fragment flies, as x and y parts, from Fragment1 to Fragment8. Only
		// the ratio x/y and the sign of x are compared, so speed does not matter.
		float[,] fDirections = { { -2, 1 }, { -1, 2 }, { 1, 2 }, { 2, 1 }, { -2, -1 }, { -1, -2 }, { 1, -2 }, { 2, -1 } };

		Run("10 -");
		for(int iFragment = 0; iFragment < 8; iFragment++)
		{
			GameObject goFragment = Find("Fragment" + (iFragment + 1));
			Vector3 v3Offset = goFragment.transform.position - v3Centre;
			Assert.Equal(fDirections[iFragment, 0] / fDirections[iFragment, 1], v3Offset.x / v3Offset.y, 3);
			Assert.True(v3Offset.x * fDirections[iFragment, 0] > 0.0f);
			// After 10 frames the alpha is 1 - 9/30 = 0.7, so the fade has run one step fewer than
			// the frames and takes 30 steps from full to clear.
			Assert.Equal(1.0f - 9.0f / 30.0f, goFragment.GetComponent<SpriteRenderer>().color.a, 3);
		}

		// Frames 11 to 30 still show the explosion; on the 31st it is removed along with its
		// fragments.
		Run("20 -");
		Assert.NotNull(Find("DeathExplosion"));
		Run("1 -");
		Assert.Null(Find("DeathExplosion"));
		Assert.Null(Find("Fragment1"));
	}
}

public class CombatTests : ArenaTestBase
{
	/// <summary>
	/// Passes when P2's loss since a_fHealthBefore is within a_fRange of a_fPower either way, plus
	/// 0.001 for rounding. For power 5 and range 0.125 that is 4.374 to 5.626.
	/// </summary>
	private static void AssertHealthLost(float a_fHealthBefore, float a_fPower, float a_fRange)
	{
		float fLost = a_fHealthBefore - P2.m_fHealth;
		Assert.InRange(fLost, a_fPower * (1.0f - a_fRange) - 0.001f, a_fPower * (1.0f + a_fRange) + 0.001f);
	}

	[Fact]
	public void StandDuckAndJumpAttacks_HitTheOtherOncePerSwing_KnockingHimBackAndStunningHim()
	{
		// At 0.75, P2 is within reach of the stand attack. Six frames into the swing he is injured
		// and pushed toward larger x, away from P1.
		PlaceP2(0.75f);
		Run("1 A", "5 -");
		Assert.Equal(eCharacterState.ePSInjured, P2.m_PlayState);
		Assert.True(P2.rigidbody2D.velocity.x > 0.0f);
		AssertHealthLost(100.0f, 5.0f, 0.125f);
		float fHealth = P2.m_fHealth;
		float fX = P2.transform.position.x;

		// He leaves the injured state in under 10 frames while still sliding back, and the next 30
		// frames show that one swing hurt him only once.
		Run("4 -");
		Assert.Equal(eCharacterState.ePSIdle, P2.m_PlayState);
		Assert.True(P2.transform.position.x > fX);
		Run("30 -");
		Assert.Equal(fHealth, P2.m_fHealth);

		// P2 must be put back in reach because the knockback moved him. The duck attack lands by
		// its 15th frame.
		PlaceP2(0.75f);
		Run("1 DA", "14 -");
		Assert.Equal(eCharacterState.ePSInjured, P2.m_PlayState);
		AssertHealthLost(fHealth, 9.5f, 0.125f);
		fHealth = P2.m_fHealth;
		Run("60 -");

		// P1 swings 19 frames into a jump. P2 is put in reach only after the swing has started.
		Run("1 J", "18 -", "1 A");
		PlaceP2(0.75f);
		Run("20 -");
		AssertHealthLost(fHealth, 16.0f, 0.125f);
	}

	[Fact]
	public void UpAttack_HopsBack_ThenOnceGroundedLungesForwardAndHits()
	{
		float fStartX = P1.transform.position.x;
		Run("1 UA", "12 -");
		// The up attack first hops P1 back by more than 0.5 and hurts no one. After landing he
		// lunges forward by more than 0.5 and hits for about 13, sending P2 upward.
		Assert.True(P1.transform.position.x < fStartX - 0.5f);
		Assert.Equal(100.0f, P2.m_fHealth);

		float fLandedX = P1.transform.position.x;
		PlaceP2(0.3f);
		Run("10 -");
		Assert.True(P1.transform.position.x > fLandedX + 0.5f);
		AssertHealthLost(100.0f, 13.0f, 0.125f);
		Assert.True(P2.rigidbody2D.velocity.y > 0.0f);
	}

	[Fact]
	public void GuardingAndFacingTheAttacker_Blocks_ButNotWithHisBackTurned()
	{
		// P2 turns toward P1 with L and then guards. Every line repeats G for P2 so that the guard
		// stays held.
		Run("300 -", "1 - L", "10 - G");
		PlaceP2(0.75f);
		Run("1 DA G", "13 - G");
		float fElement = P2.m_fElementGauge;
		Run("1 - G");
		Assert.Equal(100.0f, P2.m_fHealth);
		// The block costs no health and adds 8.5 element, minus one frame of guard drain at 5 per
		// 60 frames.
		Assert.Equal(fElement + 8.5f - 5.0f / 60.0f, P2.m_fElementGauge, 3);
		Run("2 -");
		Assert.Equal(eCharacterState.ePSGuard, P2.m_PlayState);
		Run("30 -");
		Assert.Equal(eCharacterState.ePSIdle, P2.m_PlayState);

		// With R, P2 turns his back on P1, so the same guard no longer blocks and the stand attack
		// hurts him as usual.
		Run("1 - R", "10 - G");
		PlaceP2(0.75f);
		Run("1 A G", "5 - G");
		AssertHealthLost(100.0f, 5.0f, 0.125f);
	}

	[Fact]
	public void SpecialWithTooLittleElement_IsRefusedWithTheFailSound_ThenTheGaugeRefillsAndGuardSpendsIt()
	{
		// The gauge is too low at the start, so the special is refused: P1 stays idle and plays
		// the EnergyFail clip.
		Run("1 S");
		Assert.Equal(eCharacterState.ePSIdle, P1.m_PlayState);
		Assert.Equal("EnergyFail", P1.audio.clip.name);
		Assert.True(P1.audio.isPlaying);

		Run("88 -");
		// 89 x 0.5/60 = 0.742 shows the gauge starting from 0 and refilling 0.5 per 60 frames. The
		// next 60 frames add 3.125, so the refill is faster later on.
		Assert.Equal(89 * 0.5f / 60.0f, P1.m_fElementGauge, 3);
		Run("60 -");
		Assert.Equal(89 * 0.5f / 60.0f + 3.125f, P1.m_fElementGauge, 3);
		Run("2000 -");
		Assert.Equal(100.0f, P1.m_fElementGauge);

		Run("60 G");
		// Holding guard drains 5 per 60 frames, but 60 frames of G show only 59 steps of drain.
		Assert.Equal(100.0f - 59 * 5.0f / 60.0f, P1.m_fElementGauge, 3);
		Run("1 S", "60 -");
		Assert.InRange(P1.m_fElementGauge, 85.0f, 86.0f);

		// 1200 frames of guarding empty the gauge without taking it below 0. Once the guard is
		// released, only the slow refill shows again.
		Run("1200 G");
		Assert.Equal(0.0f, P1.m_fElementGauge, 1);
		Run("60 -");
		Assert.InRange(P1.m_fElementGauge, 0.0f, 0.6f);
	}

	[Fact]
	public void HitsThatPushDizzyToTheLimit_Faint_DrainingFasterForEachButton_UntilHeGetsUp()
	{
		// Starts from sDamage's initial values, sets only the dizzy power, and calls the injury
		// method directly instead of going through an attack.
		sDamage sDHit = new sDamage();
		sDHit.Initialize();
		sDHit.f_sDDizzyPower = 200.0f;
		Run("1 -");
		P2.AttemptInflictInjuryToMe(P1.transform.position, sDHit, 100.0f, false);
		Assert.Equal(eCharacterState.ePSInjured, P2.m_PlayState);
		sDHit.f_sDDizzyPower = 50.0f;
		P2.AttemptInflictInjuryToMe(P1.transform.position, sDHit, 100.0f, false);
		// The two hits bring dizzy to 250, which moves P2 from injured into a faint.
		Assert.Equal(eCharacterState.ePSFaint, P2.m_PlayState);

		Run("30 -");
		// 225 left after 30 frames means the faint drains 50 per 60 frames.
		Assert.Equal(225.0f, P2.m_fDizzyValue, 2);
		Run("1 - A", "1 - S");
		// Each frame with a button down takes 25 more: 225 - 2 x 25 for the presses - 2 x 50/60
		// for the two frames.
		Assert.Equal(175.0f - 2 * 50.0f / 60.0f, P2.m_fDizzyValue, 2);
		Assert.Equal(eCharacterState.ePSFaint, P2.m_PlayState);

		Run("300 -");
		Assert.Equal(0.0f, P2.m_fDizzyValue);
		Assert.Equal(eCharacterState.ePSIdle, P2.m_PlayState);
	}

	[Fact]
	public void PoisonThatTakesHold_DrainsHealthForAWhile_ThenEnds()
	{
		sDamage sDPoison = new sDamage();
		sDPoison.Initialize();
		sDPoison.eA_sDAilmentType = eAilment.eAilPoison;
		// A probability of 1 makes the poison certain to take hold, so the test does not depend on
		// chance.
		sDPoison.f_sDAilmentProbability = 1.0f;
		Run("1 -");
		P2.AttemptInflictInjuryToMe(P1.transform.position, sDPoison, 100.0f, true);
		Assert.Equal(eAilment.eAilPoison, P2.m_AilmentStatus);

		Run("60 -");
		// Poison costs 2 health per 60 frames. It ends within the next 300 frames, after which no
		// more health is lost.
		Assert.Equal(98.0f, P2.m_fHealth, 2);
		Run("300 -");
		Assert.Equal(eAilment.eAilNA, P2.m_AilmentStatus);
		float fHealth = P2.m_fHealth;
		Run("60 -");
		Assert.Equal(fHealth, P2.m_fHealth);
	}
}

public class SpecialTests : ArenaTestBase
{
	/// <summary>
	/// Names that spawned copies of the four special projectiles carry, used with Find.
	/// </summary>
	private const string c_sStand = "Projectile_Drake_Stand(Clone)";
	private const string c_sDuck = "Projectile_Drake_Duck(Clone)";
	private const string c_sUp = "Projectile_Drake_Up(Clone)";
	private const string c_sJump = "Projectile_Drake_Jump(Clone)";

	[Fact]
	public void StandSpecial_ShotAppearsInFront_GrowsSpinsAndMirrorsByFacing_ThenGoes_AndAbsorbsAnEnemyShot()
	{
		Run("300 -");
		float fElement = P1.m_fElementGauge;
		// Counting the S frame, the shot spawns on the fifth frame, 0.75 in front of P1. It costs
		// close to 10 element; the range allows for refill in the meantime.
		Run("1 S", "3 -");
		Assert.Null(Find(c_sStand));
		Run("1 -");
		GameObject goShot = Find(c_sStand);
		Assert.Equal(P1.transform.position.x + 0.75f, goShot.transform.position.x, 3);
		Assert.InRange(P1.m_fElementGauge, fElement - 10.0f, fElement - 9.7f);

		Run("9 -");
		// Nine frames later it has grown to scale 1.5 and is spinning. It is still present 24
		// frames after spawning and gone one frame later.
		Assert.Equal(1.5f, goShot.transform.localScale.x);
		Assert.True(goShot.transform.rotation.z > 0.0f);
		Run("15 -");
		Assert.NotNull(Find(c_sStand));
		Run("1 -");
		Assert.Null(Find(c_sStand));

		// Facing left, the shot spawns 0.75 to the left, spins the other way and has its x scale
		// flipped.
		Run("300 -", "1 L", "1 S", "6 -");
		goShot = Find(c_sStand);
		Assert.Equal(P1.transform.position.x - 0.75f, goShot.transform.position.x, 3);
		Assert.True(goShot.transform.rotation.z < 0.0f);
		Assert.True(goShot.transform.localScale.x < 0.0f);

		Run("300 -", "1 R L");
		PlaceP2(2.0f);
		// P2 turns toward P1 and fires an up special, and P1 fires a stand special 10 frames
		// later. One frame after P2's shot appears, it is gone, P1 has gained 6.5 x 4 = 26
		// element, and P1 has lost no health.
		Run("1 - US", "9 -", "1 S");
		RunUntil(() => Find(c_sUp) != null);
		fElement = P1.m_fElementGauge;
		Run("1 -");
		Assert.Null(Find(c_sUp));
		Assert.Equal(fElement + 6.5f * 4.0f, P1.m_fElementGauge, 1);
		Assert.Equal(100.0f, P1.m_fHealth);
	}

	[Fact]
	public void DuckSpecial_TrapStunsAndPullsDownTheOther_AndDisperses_LeavingItsOwnerAlone()
	{
		Run("300 -", "1 DS", "7 -");
		GameObject goTrap = Find(c_sDuck);
		Vector3 v3Trap = goTrap.transform.position;
		// The trap sits 0.125 in front of P1 and below him. Over 60 frames it sinks and fades
		// while P1 is idle again.
		Assert.Equal(P1.transform.position.x + 0.125f, v3Trap.x, 3);
		Assert.True(v3Trap.y < P1.transform.position.y);

		Run("60 -");
		Assert.True(goTrap.transform.position.y < v3Trap.y);
		Assert.True(goTrap.GetComponent<SpriteRenderer>().color.a < 1.0f);
		Assert.Equal(eCharacterState.ePSIdle, P1.m_PlayState);

		v3Trap = goTrap.transform.position;
		// One frame with P2 on the trap injures him, pulls him downward and removes the trap.
		PlaceP2(0.4f);
		Run("1 -");
		Assert.Equal(eCharacterState.ePSInjured, P2.m_PlayState);
		Assert.True(P2.rigidbody2D.velocity.y < 0.0f);
		Assert.Null(Find(c_sDuck));

		Run("14 -");
		// Fourteen frames later, two pieces start at the trap's x. Over the next 10 they rise and
		// move apart on opposite sides, while P2 is still injured.
		GameObject goDispurse1 = Find("Projectile_Drake_Duck_Dispurse1(Clone)");
		GameObject goDispurse2 = Find("Projectile_Drake_Duck_Dispurse2(Clone)");
		Assert.Equal(v3Trap.x, goDispurse1.transform.position.x);
		Run("10 -");
		Assert.True(goDispurse1.transform.position.x > v3Trap.x && goDispurse1.transform.position.y > v3Trap.y);
		Assert.True(goDispurse2.transform.position.x < v3Trap.x && goDispurse2.transform.position.y > v3Trap.y);
		Assert.Equal(eCharacterState.ePSInjured, P2.m_PlayState);
		Run("50 -");
		Assert.NotNull(Find("Projectile_Drake_Duck_Dispurse1(Clone)"));
		Run("1 -");
		Assert.Null(Find("Projectile_Drake_Duck_Dispurse1(Clone)"));

		// With P2 5 away nothing sets the trap off. It still exists 907 frames after being laid
		// and is gone within 2 more.
		PlaceP2(5.0f);
		Run("300 -", "1 DS", "7 -", "900 -");
		Assert.NotNull(Find(c_sDuck));
		Run("2 -");
		Assert.Null(Find(c_sDuck));
	}

	[Fact]
	public void UpSpecial_PrepAppears_ThenTheShotFlies15DegreesUpForward_HurtsTheOther_AndGoesOnTheFloorOrAtTheEndOfItsLife()
	{
		Run("1 A", "300 -", "1 US");
		// The prep object appears on the first frame, 0.625 in front; the shot itself spawns on
		// the 28th frame.
		Assert.Equal(P1.transform.position.x + 0.625f, Find("Projectile_Drake_Up_Prep(Clone)").transform.position.x, 3);
		PlaceP2(0.6f);
		Run("26 -");
		Assert.Null(Find(c_sUp));
		Run("1 -");
		Vector2 v2Velocity = Find(c_sUp).GetComponent<Rigidbody2D>().velocity;
		// 0.2618 radians is 15 degrees above forward. Facing left, 2.8798 is 15 degrees above the
		// backward direction.
		Assert.Equal(0.2618f, (float)System.Math.Atan2(v2Velocity.y, v2Velocity.x), 3);
		RunUntil(() => Find(c_sUp) == null);
		// Once the shot is gone, P2 at 0.6 has lost about 11, within 6.25 percent either way.
		Assert.InRange(100.0f - P2.m_fHealth, 11.0f * 0.9375f, 11.0f * 1.0625f);

		Run("300 -", "1 L", "1 US", "27 -");
		v2Velocity = Find(c_sUp).GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(2.8798f, (float)System.Math.Atan2(v2Velocity.y, v2Velocity.x), 3);
		Run("60 -");
		// Flying left with nothing in its way, the shot lasts 60 more frames and is gone within 2
		// after that.
		Assert.NotNull(Find(c_sUp));
		Run("2 -");
		Assert.Null(Find(c_sUp));

		// A copy spawned by hand at height 1 and aimed at -pi/2, straight down, is gone with y
		// under 0.2, showing that the floor ends it.
		GameObject goShot = (GameObject)Object.Instantiate(P1.m_pFUpSpecial, new Vector3(10.0f, 1.0f, 0.0f), Quaternion.identity);
		goShot.GetComponent<Projectile_Drake_Up>().Initialize(1, 100.0f, -Mathf.PI / 2.0f);
		RunUntil(() => Find(c_sUp) == null);
		Assert.True(goShot.transform.position.y < 0.2f);
	}

	[Fact]
	public void JumpSpecial_ShotDivesForward_HurtsTheOtherTurningRed_OrTurnsGreyOnTheFloor_AndPassesItsOwner()
	{
		Run("300 -", "1 J", "3 -", "1 S", "14 -");
		Assert.Null(Find(c_sJump));
		Run("1 -");
		GameObject goShot = Find(c_sJump);
		// Counting the S frame, the shot spawns on the 16th frame, 0.425 in front of P1, diving at
		// -45 degrees.
		Assert.Equal(P1.transform.position.x + 0.425f, goShot.transform.position.x, 3);
		Vector2 v2Velocity = goShot.GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(-0.7854f, (float)System.Math.Atan2(v2Velocity.y, v2Velocity.x), 3);

		RunUntil(() => P2.m_fHealth < 100.0f);
		// The hit costs P2 about 5, within 12.5 percent either way. It stops the shot and tints it
		// red; the shot stays 8 more frames and is gone on the 9th.
		Assert.InRange(100.0f - P2.m_fHealth, 5.0f * 0.875f, 5.0f * 1.125f);
		Assert.Equal(new Color(1.0f, 0.25f, 0.25f, 1.0f), goShot.GetComponent<SpriteRenderer>().color);
		Assert.Equal(Vector2.zero, goShot.GetComponent<Rigidbody2D>().velocity);
		Run("8 -");
		Assert.NotNull(Find(c_sJump));
		Run("1 -");
		Assert.Null(Find(c_sJump));

		// With P2 8 away, the shot reaches the floor instead: it turns grey below y 0.2 and later
		// removes itself.
		PlaceP2(8.0f);
		Run("300 -", "1 J", "3 -", "1 S", "15 -");
		goShot = Find(c_sJump);
		RunUntil(() => goShot.GetComponent<SpriteRenderer>().color.r < 1.0f);
		Assert.Equal(new Color(0.25f, 0.25f, 0.25f, 1.0f), goShot.GetComponent<SpriteRenderer>().color);
		Assert.True(goShot.transform.position.y < 0.2f);
		RunUntil(() => Find(c_sJump) == null);

		// A shot spawned by hand above and behind P1, at the angle halfway between the two given,
		// ends up at larger x than him while his health stays full.
		goShot = (GameObject)Object.Instantiate(P1.m_pFJumpSpecial, new Vector3(P1.transform.position.x - 1.0f, P1.transform.position.y + 1.0f, 0.0f), Quaternion.identity);
		goShot.GetComponent<Projectile_Drake_Jump>().Initialize(1, 100.0f, (5.497787144f + 2.356194490f) / 2);
		Run("10 -");
		Assert.True(goShot.transform.position.x > P1.transform.position.x);
		Assert.Equal(100.0f, P1.m_fHealth);
	}
}
