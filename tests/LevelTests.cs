/*
 * Level writes every MenuStart field a mission reads, resets GameManager's target statics and
 * starts xflight directly, so missions launch without the menu. The tests check what each mission
 * builds from those inputs. That covers HP from fighter, ship level and difficulty; the HUD
 * counter and target icon; the weapon lock and control type; and the set pieces of some levels,
 * such as the Death Star surface, the trench and the corvettes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>Launches a mission with the menu's choices and settings, as at the app's first launch.</summary>
	internal static void Level(int lv, int fighter = 0, int diff = 1, int ctype = 1, int ship = 1, int xrev = 1, int yrev = 1, int sen = 3, string tilt = "0 0 -1")
	{
		MenuStart.game_lv = lv; MenuStart.fighter_type = fighter; MenuStart.diffcult = diff; MenuStart.isctype1 = ctype;
		// One upgrade level goes to every fighter's slot, so ship applies whichever fighter is
		// chosen.
		MenuStart.plane_lv = MenuStart.plane1_lv = MenuStart.plane2_lv = MenuStart.plane3_lv = MenuStart.plane4_lv = ship;
		MenuStart.isXReverse = xrev; MenuStart.isYReverse = yrev; MenuStart.control_sen = sen;
		// These are static and keep values between tests, so each launch starts from TARGET_TIE
		// and no lock.
		GameManager.target_type = GameManager.TARGET_TIE;
		GameManager.weapon_lock = false;
		// Set before the scene starts, because tilt steering takes the pose held at launch as
		// neutral.
		Play.Do("tilt " + tilt);
		Play.Start("xflight");
	}

	static GameObject Player => Play.Named("X-wing");

	[Fact]
	public void EveryMissionSetsUpForEveryFighterAndDifficulty()
	{
		string[] models = { "XWingObj", "YWingObj", "AWingObj", "BWingObj", "FalconObj" };
		// With the base ship, HP by difficulty is 1000, 400, 250 and 150, but the Falcon (fighter
		// 4) gets 600 on normal. The loops make 41 × 5 × 4 = 820 launches, and level 29 shows a
		// distance texture in place of the counter label.
		int[] hp = { 1000, 400, 250, 150 };
		for (int lv = 1; lv <= 41; lv++)
			for (int f = 0; f < 5; f++)
				for (int d = 0; d < 4; d++)
				{
					Level(lv, f, d);
					string shown = Play.Do("run 0.1", "show");
					int max = f == 4 && d == 1 ? 600 : hp[d];
					Assert.Contains("player X-wing " + models[f] + " HP " + max + "/" + max, shown);
					Assert.Contains("gui label (358, 10, 307x50) \"HP\"", shown);
					Assert.Contains(lv == 29 ? "gui texture (0, 474, 180x126) distance" : "gui label (0, 0, 90x90) \" " + GameManager.game_pass_cnt + "\"", shown);
				}
	}

	[Theory]
	[InlineData(12, 0, 1, 5, 1, false, "enemyi", "Millennium Falcon(Clone)")]
	[InlineData(12, 4, 1, 5, 6, false, "enemyl", "Star Destroyer(Clone)")]
	[InlineData(24, 4, 1, 7, 6, false, "enemyl", "DeathStar(Clone)")]
	[InlineData(13, 0, 1, 5, 3, true, "enemyc", "Cannon(Clone)")]
	[InlineData(27, 0, 0, 2, 8, false, "enemyt", "DeathStarSurface(Clone)")]
	[InlineData(27, 0, 1, 3, 8, false, "enemyt", "Laser_Tower(Clone)")]
	[InlineData(27, 0, 3, 5, 8, false, "enemyt", "Laser_Tower(Clone)")]
	[InlineData(41, 0, 1, 35, 1, false, "enemyi", "Tie Fighter(Clone)")]
	public void LevelTableSetsCounterTargetAndLock(int lv, int fighter, int diff, int count, int target, bool locked, string icon, string placed)
	{
		Level(lv, fighter, diff);
		string shown = Play.Do("run 0.1", "show");
		// Flying the Falcon changes level 12's target and placed ship. Level 27's counter is 2, 3
		// and 5 on easy, normal and super, and level 13 sets the weapon lock.
		Assert.Equal((count, target, locked), (GameManager.game_pass_cnt, GameManager.target_type, GameManager.weapon_lock));
		Assert.Contains("gui texture (0, 0, 90x90) " + icon, shown);
		Assert.NotNull(Play.Named(placed));
	}

	[Theory]
	[InlineData(0, 1, 1, 400)]
	[InlineData(1, 1, 3, 1000)]
	[InlineData(4, 1, 2, 900)]
	[InlineData(4, 0, 2, 1000)]
	[InlineData(2, 2, 5, 250)]
	[InlineData(3, 3, 5, 150)]
	public void HpComesFromShipUpgradeThenDifficulty(int fighter, int diff, int ship, int hp)
	{
		// Fighter 1 at ship 3 has 1000 on normal, against 400 for the base ship. The Falcon at
		// ship 2 has 900 on normal and 1000 on easy. On hard and super, ship 5 gives the same 250
		// and 150 as the base ship.
		Level(1, fighter, diff, ship: ship);
		Assert.Contains("HP " + hp + "/" + hp, Play.Do("run 0.1", "show"));
	}

	[Theory]
	[InlineData(1, true, "SpeedUp_But", "SpeedUp2_But")]
	[InlineData(0, false, "SpeedUp2_But", "SpeedUp_But")]
	public void ControlTypeChoosesJoystickOrTilt(int ctype, bool stick, string shownBut, string hiddenBut)
	{
		Level(1, ctype: ctype);
		string shown = Play.Do("run 0.1", "show");
		// Type 1 enables the joystick with its speed button; type 0 turns on tilt steering and
		// shows the other button.
		Assert.Equal(stick, Play.Find<EasyJoystick>().enable);
		Assert.Equal(!stick, Play.Find<PlayerController>().Acceleration);
		Assert.Contains("ui " + shownBut + "\n", shown);
		Assert.DoesNotContain("ui " + hiddenBut + "\n", shown);
	}

	[Fact]
	public void DeathStarTakesThePlayerToItsSurfaceAndTheExitBringsItBack()
	{
		Level(11);
		// Reaching this point enters the Death Star within 0.5 s, builds the surface and moves the
		// player to x -4500. The second point leaves within 2 s, removes the surface and puts the
		// player within 100 units of the given spot.
		Player.transform.position = new Vector3(700, -450, -3320);
		Play.Do("run 0.5");
		Assert.True(GameManager.inTheDeathStar);
		Assert.NotNull(Play.Named("DeathStarSurface(Clone)"));
		Assert.Equal(-4500, Player.transform.position.x, 1);
		Player.transform.position = new Vector3(-4500, 50, 41550);
		Play.Do("run 2");
		Assert.False(GameManager.inTheDeathStar);
		Assert.Null(Play.Named("DeathStarSurface(Clone)"));
		Assert.True(Vector3.Distance(Player.transform.position, new Vector3(0, -2, -6533)) < 100);
	}

	[Fact]
	public void TrenchShowsTheDistanceToTheHoleAndLeavingItKills()
	{
		Level(29);
		Player.transform.position = new Vector3(-700, 0, -1600);
		string shown = Play.Do("run 0.02", "show");
		// The cast truncates the distance before the integer division, so 1234.7 units shows as
		// 123.
		int d = (int)Vector3.Distance(Player.transform.position, Play.Named("Hole(Clone)").transform.position) / 10;
		Assert.Contains("gui label (0, 474, 180x126) \" " + d + "\"", shown);
		// Far outside the trench, the player is destroyed within 0.1 s and the game is lost.
		Player.transform.position = new Vector3(0, 0, -20000);
		shown = Play.Do("run 0.1", "show");
		Assert.Null(Player);
		Assert.Contains("gui box (256, 150, 512x360) \"Game Over\"", shown);
	}

	[Fact]
	public void TrenchSectionsAppearOnePerSecondInOrder()
	{
		Level(29);
		// After the first 0.1 s, each second activates the next of five sections in order; the
		// cover stays hidden and the wall shown.
		Play.Do("run 0.1");
		for (int shown = 1; shown <= 5; shown++)
		{
			Play.Do("run 1");
			for (int i = 1; i <= 5; i++) Assert.Equal(i <= shown, Play.Named("TrenchSection" + i).activeSelf);
			Assert.False(Play.Named("TrenchCover").activeSelf);
			Assert.True(Play.Named("Wall").activeSelf);
		}
	}

	[Fact]
	public void ShuttleReachingTheDeathStarEndsTheGame()
	{
		Level(14);
		// Moved to this point, the shuttle ends the game within 1.5 s.
		Play.Named("Shuttle(Clone)").transform.position = new Vector3(700, -150, -1100);
		Assert.Contains("\"Game Over\"", Play.Do("run 1.5", "show"));
	}

	[Fact]
	public void CorvettesBreakUpAndExplosionsPushScatterAndVanish()
	{
		Level(35);
		// The crate, with a body and a collider, shows the blast's push. At 2.9 s there are two
		// wrecks. By 3.1 s they are two explosions and eight moving debris pieces, and the crate
		// moves along +z faster than 1. The debris is gone two seconds later, and the explosions
		// one second after that.
		GameObject crate = new GameObject("Crate");
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<Collider>();
		crate.transform.position = new Vector3(820, -370, -1420);
		Play.Do("run 2.9");
		Assert.Equal(2, Engine.LiveObjects().Count(g => g.name == "CorvetteWreck"));
		Play.Do("run 0.2");
		Assert.Null(Play.Named("CorvetteWreck"));
		Assert.Equal(2, Engine.LiveObjects().Count(g => g.name == "Explosion(Clone)"));
		GameObject[] debris = Engine.LiveObjects().Where(g => g.name == "Debris(Clone)").ToArray();
		Assert.Equal(8, debris.Length);
		Assert.All(debris, g => Assert.NotEqual(Vector3.zero, g.GetComponent<Rigidbody>().velocity));
		Assert.True(crate.GetComponent<Rigidbody>().velocity.z > 1);
		Play.Do("run 2");
		Assert.Null(Play.Named("Debris(Clone)"));
		Assert.NotNull(Play.Named("Explosion(Clone)"));
		Play.Do("run 1");
		Assert.Null(Play.Named("Explosion(Clone)"));
	}
}
