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

public abstract class ArenaTestBase
{
	protected ArenaTestBase()
	{
		ArenaScene.Build();
	}

	protected static Drake P1 { get { return ArenaScene.m_DrakeP1; } }
	protected static Drake P2 { get { return ArenaScene.m_DrakeP2; } }

	protected static void Run(params string[] a_sLines)
	{
		foreach(string sLine in a_sLines)
			Assert.True(ArenaScene.RunLine(sLine), sLine);
	}

	protected static GameObject Find(string a_sName)
	{
		return Engine.objects.FirstOrDefault(go => go.name == a_sName);
	}

	// Stands P2 a distance in front of P1.
	protected static void PlaceP2(float a_fDistance)
	{
		P2.transform.position = new Vector3(P1.transform.position.x + a_fDistance, P1.transform.position.y, 0.0f);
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
		Assert.DoesNotContain(sLines, s => s.StartsWith("5 "));
		Assert.Contains("cannot read '3 X'", swError.ToString());
	}

	[Fact]
	public void Drake_WalksAtWalkingSpeed_TurningToFaceTheWayHeWalks()
	{
		Run("40 R");
		Assert.Equal(eCharacterState.ePSWalk, P1.m_PlayState);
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
		Assert.Equal(0.8125f, P1.GetComponent<BoxCollider2D>().size.y);

		Run("5 G");
		Assert.Equal(eCharacterState.ePSGuard, P1.m_PlayState);
		Assert.Equal(0.5625f, P1.GetComponent<BoxCollider2D>().size.x);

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
		float[,] fDirections = { { -2, 1 }, { -1, 2 }, { 1, 2 }, { 2, 1 }, { -2, -1 }, { -1, -2 }, { 1, -2 }, { 2, -1 } };

		Run("10 -");
		for(int iFragment = 0; iFragment < 8; iFragment++)
		{
			GameObject goFragment = Find("Fragment" + (iFragment + 1));
			Vector3 v3Offset = goFragment.transform.position - v3Centre;
			Assert.Equal(fDirections[iFragment, 0] / fDirections[iFragment, 1], v3Offset.x / v3Offset.y, 3);
			Assert.True(v3Offset.x * fDirections[iFragment, 0] > 0.0f);
			Assert.Equal(1.0f - 9.0f / 30.0f, goFragment.GetComponent<SpriteRenderer>().color.a, 3);
		}

		Run("20 -");
		Assert.NotNull(Find("DeathExplosion"));
		Run("1 -");
		Assert.Null(Find("DeathExplosion"));
		Assert.Null(Find("Fragment1"));
	}
}
