// The scene that Unity's scene file and prefabs held, built in code: a floor, Drake P1 and P2, Drake's prefabs
// and a death explosion. Art is a blank placeholder: a SpriteRenderer with no sprite.
using UnityEngine;
using ERCharacter;
using ProjectileBase.Drake;

namespace Arena
{
	public static class ArenaScene
	{
		/// <summary>
		/// Physics2D tests colliders with (1 &lt;&lt; layer) &amp; mask, so these layer numbers
		/// must stay in step with the masks CreateDrake builds: layer 8 gives mask 256 and layer 9
		/// gives mask 512.
		/// </summary>
		public const int		c_iGroundLayer = 8;
		public const int		c_iCharacterLayer = 9;
		/// <summary>
		/// RunLine trims these letters from both ends of a key token and rejects the token if
		/// anything is left, so "RJ" passes but "RX" or "R-" fails.
		/// </summary>
		private const string	c_sKeys = "LRUDASGJ";
		private const string	c_sButtonKeys = "ASGJ";
		/// <summary>
		/// Index i pairs c_sButtonKeys[i] with this name, so 'A' drives "Attack1" or "Attack2" and
		/// 'J' drives "Jump"; both must keep the same length and order.
		/// </summary>
		private static readonly string[] c_sButtons = { "Attack", "Special", "Guard", "Jump" };

		public static Drake				m_DrakeP1;
		public static Drake				m_DrakeP2;
		public static DeathExplosion	m_DeathExplosion;

		public static void Build()
		{
			// Build can be called again: the reset empties the old scene and sets the frame count
			// and random seed back to 0 before anything is created.
			Engine.Reset();

			GameObject goFloor = new GameObject("Floor");
			goFloor.tag = "Landscape";
			goFloor.layer = c_iGroundLayer;
			goFloor.transform.position = new Vector3(0.0f, -0.5f, 0.0f);
			// A 40 by 1 box centred at y -0.5 puts the floor's top at y 0; with no Rigidbody2D it
			// is one of the static colliders that moving solid bodies are pushed out of.
			goFloor.AddComponent<BoxCollider2D>().size = new Vector2(40.0f, 1.0f);

			//Drake's prefabs
			GameObject pFDispurse1 = CreatePrefab("Projectile_Drake_Duck_Dispurse1", 0.0f, 0.0f);
			pFDispurse1.AddComponent<Projectile_Drake_Duck_Dispurse>();
			GameObject pFDispurse2 = CreatePrefab("Projectile_Drake_Duck_Dispurse2", 0.0f, 0.0f);
			// The two dispurse prefabs differ only in this flag; both get width 0 and so no
			// collider.
			pFDispurse2.AddComponent<Projectile_Drake_Duck_Dispurse>().m_bDispurse1 = false;

			GameObject pFStand = CreatePrefab("Projectile_Drake_Stand", 0.5f, 0.5f);
			pFStand.AddComponent<Projectile_Drake_Stand>();

			GameObject pFDuck = CreatePrefab("Projectile_Drake_Duck", 0.5f, 1.0f);
			Projectile_Drake_Duck pDuck = pFDuck.AddComponent<Projectile_Drake_Duck>();
			pDuck.pF_Dispurse1 = pFDispurse1;
			pDuck.pF_Dispurse2 = pFDispurse2;

			GameObject pFUp = CreatePrefab("Projectile_Drake_Up", 0.25f, 0.125f);
			// With gravityScale 0 the physics step adds no gravity to this projectile, so it moves
			// only by its own velocity or forces.
			pFUp.AddComponent<Rigidbody2D>().gravityScale = 0.0f;
			pFUp.AddComponent<Projectile_Drake_Up>();

			GameObject pFUpPrep = CreatePrefab("Projectile_Drake_Up_Prep", 0.0f, 0.0f);

			GameObject pFJump = CreatePrefab("Projectile_Drake_Jump", 0.25f, 0.25f);
			pFJump.AddComponent<Rigidbody2D>().gravityScale = 0.0f;
			pFJump.AddComponent<Projectile_Drake_Jump>().m_SFXImpact = new AudioClip { name = "Impact" };

			// The input ID picks axes and buttons such as "Horizontal1" or "Jump2", which RunLine
			// sets per player; P1 starts at x -2 and P2 at x 2.
			m_DrakeP1 = CreateDrake(1, -2.0f);
			m_DrakeP2 = CreateDrake(2, 2.0f);
			// Both drakes point at the same prefab objects.
			foreach(Drake dDrake in new Drake[] { m_DrakeP1, m_DrakeP2 })
			{
				dDrake.m_pFStandSpecial = pFStand;
				dDrake.m_pFDownSpecial = pFDuck;
				dDrake.m_pFUpSpecial = pFUp;
				dDrake.m_pFUpSpecialPrep = pFUpPrep;
				dDrake.m_pFJumpSpecial = pFJump;
			}

			GameObject goExplosion = new GameObject("DeathExplosion");
			goExplosion.transform.position = new Vector3(0.0f, 3.0f, 0.0f);
			m_DeathExplosion = goExplosion.AddComponent<DeathExplosion>();
			GameObject[] goFragments = new GameObject[8];
			// Each fragment is parented to the explosion, so destroying the explosion also removes
			// its fragments from the scene.
			for(int iFragment = 0; iFragment < goFragments.Length; iFragment++)
			{
				goFragments[iFragment] = new GameObject("Fragment" + (iFragment + 1));
				goFragments[iFragment].transform.parent = goExplosion.transform;
				goFragments[iFragment].AddComponent<SpriteRenderer>();
			}
			m_DeathExplosion.m_Fragment1 = goFragments[0];
			m_DeathExplosion.m_Fragment2 = goFragments[1];
			m_DeathExplosion.m_Fragment3 = goFragments[2];
			m_DeathExplosion.m_Fragment4 = goFragments[3];
			m_DeathExplosion.m_Fragment5 = goFragments[4];
			m_DeathExplosion.m_Fragment6 = goFragments[5];
			m_DeathExplosion.m_Fragment7 = goFragments[6];
			m_DeathExplosion.m_Fragment8 = goFragments[7];
		}

		private static GameObject CreatePrefab(string a_sName, float a_fWidth, float a_fHeight)
		{
			GameObject pFPrefab = new GameObject(a_sName, true);
			pFPrefab.tag = "Projectile";
			pFPrefab.AddComponent<SpriteRenderer>();
			// A width of 0 or less means no collider at all, and the height is then ignored; any
			// box that is made is a trigger, so touches reach it as OnTriggerEnter2D.
			if(a_fWidth > 0.0f)
			{
				BoxCollider2D colTrigger = pFPrefab.AddComponent<BoxCollider2D>();
				colTrigger.size = new Vector2(a_fWidth, a_fHeight);
				colTrigger.isTrigger = true;
			}
			return pFPrefab;
		}

		private static Drake CreateDrake(int a_iInputID, float a_fX)
		{
			GameObject goDrake = new GameObject("Drake P" + a_iInputID);
			goDrake.tag = "Character";
			goDrake.layer = c_iCharacterLayer;
			// Spawn height traced: the box centre is at 0.375 + 0.125 = 0.5 and its half height is
			// 0.5, so at scale 1 its bottom lies exactly on the floor top at 0, and PushOut, which
			// needs an overlap greater than zero, leaves it there.
			goDrake.transform.position = new Vector3(a_fX, 0.375f, 0.0f);

			//Idle collider, as the prefab holds it
			BoxCollider2D colPivot = goDrake.AddComponent<BoxCollider2D>();
			colPivot.center = new Vector2(-0.03125f, 0.125f);
			colPivot.size = new Vector2(0.625f, 1.000f);
			Rigidbody2D rbBody = goDrake.AddComponent<Rigidbody2D>();
			rbBody.mass = 50.0f;
			// Each 1/60 s step adds 9.81 × 10 / 60 ≈ 1.635 of downward speed, and any AddForce is
			// divided by the mass of 50.
			rbBody.gravityScale = 10.0f;
			goDrake.AddComponent<Animator>();
			goDrake.AddComponent<AudioSource>();
			goDrake.AddComponent<SpriteRenderer>();

			GameObject goGroundCheck = new GameObject("Drake P" + a_iInputID + " GroundCheck");
			goGroundCheck.transform.parent = goDrake.transform;
			// At spawn the check point sits at world y 0.375 - 0.4375 = -0.0625, just inside the
			// floor box.
			goGroundCheck.transform.localPosition = new Vector3(0.0f, -0.4375f, 0.0f);
			GameObject goHitBox = new GameObject("Drake P" + a_iInputID + " HitBox");
			goHitBox.transform.parent = goDrake.transform;

			Drake dDrake = goDrake.AddComponent<Drake>();
			dDrake.m_iInputID = a_iInputID;
			dDrake.m_TGroundCheck = goGroundCheck.transform;
			dDrake.m_THitBoxDetection = goHitBox.transform;
			dDrake.m_LMGroundDefine = 1 << c_iGroundLayer;
			dDrake.m_LMHitLayer = 1 << c_iCharacterLayer;
			dDrake.m_SFXFootStep = new AudioClip { name = "FootStep" };
			dDrake.m_SFXUpAttack = new AudioClip { name = "UpAttack" };
			dDrake.m_SFXEnergyFail = new AudioClip { name = "EnergyFail" };
			return dDrake;
		}

		// Runs one input line: <frames> <P1 keys> [<P2 keys>]; false when the line cannot be read.
		public static bool RunLine(string a_sLine)
		{
			// Passing a null separator splits on whitespace, and empty entries are dropped, so a
			// blank line gives no parts and is rejected.
			string[] sParts = a_sLine.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
			int iFrames;
			// A line needs a frame count of at least 1 and one or two key tokens: "3 R" runs 3
			// frames with P1 holding right and P2 idle.
			if(sParts.Length < 2 || sParts.Length > 3 || !int.TryParse(sParts[0], out iFrames) || iFrames < 1)
				return false;
			for(int iPart = 1; iPart < sParts.Length; iPart++)
			{
				if(sParts[iPart] != "-" && sParts[iPart].Trim(c_sKeys.ToCharArray()).Length > 0)
					return false;
			}

			for(int iFrame = 0; iFrame < iFrames; iFrame++)
			{
				for(int iPlayer = 1; iPlayer <= 2; iPlayer++)
				{
					// A missing P2 token counts as "-": P2's axes become 0 and all of its buttons
					// are released.
					string sKeys = iPlayer < sParts.Length ? sParts[iPlayer] : "-";
					// Holding L and R together gives 1 - 1 = 0, and the same holds for U and D.
					Input.SetAxis("Horizontal" + iPlayer, (sKeys.Contains("R") ? 1.0f : 0.0f) - (sKeys.Contains("L") ? 1.0f : 0.0f));
					Input.SetAxis("Vertical" + iPlayer, (sKeys.Contains("U") ? 1.0f : 0.0f) - (sKeys.Contains("D") ? 1.0f : 0.0f));
					for(int iButton = 0; iButton < c_sButtons.Length; iButton++)
					{
						bool bHeld = sKeys.IndexOf(c_sButtonKeys[iButton]) >= 0;
						// A button is "down" only on the first frame of a line: "3 J" presses Jump
						// on frame 0 and holds it through frames 1 and 2, and a second "J" line
						// presses it again.
						Input.SetButton(c_sButtons[iButton] + iPlayer, bHeld, bHeld && iFrame == 0);
					}
				}
				// Input is set before each step, so every FixedUpdate and Update in that frame
				// reads the same values.
				Engine.Step();
			}
			return true;
		}

		// One line per live object: frame, name, position; characters add state, health, element, dizzy, ailment;
		// others with a SpriteRenderer add scale x and alpha.
		public static void Print(System.IO.TextWriter a_Out)
		{
			foreach(GameObject goObject in Engine.objects)
			{
				// The position prints with the stub's Vector3 format, showing only x and y; the
				// frame count is read after the line's last step.
				string sLine = Time.frameCount + " " + goObject.name + " " + goObject.transform.position;
				CharacterBase cbCharacter = goObject.GetComponent<CharacterBase>();
				SpriteRenderer srSprite = goObject.GetComponent<SpriteRenderer>();
				// An object with a CharacterBase prints its character fields even if it also has a
				// SpriteRenderer.
				if(cbCharacter)
					sLine += string.Format(" {0} health {1:F1} element {2:F1} dizzy {3:F1} {4}", cbCharacter.m_PlayState, cbCharacter.m_fHealth, cbCharacter.m_fElementGauge, cbCharacter.m_fDizzyValue, cbCharacter.m_AilmentStatus);
				else if(srSprite)
					sLine += string.Format(" scale {0:F2} alpha {1:F2}", goObject.transform.localScale.x, srSprite.color.a);
				a_Out.WriteLine(sLine);
			}
		}
	}
}
