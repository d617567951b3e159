// Combat: firing and weapons, spawners and AI pilots, kills and objectives, winning and losing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class CombatTests
{
	/// <summary>
	/// Looked up by name on every access, so after a restart or the player's death each read
	/// reflects the current scene, and a destroyed player reads as false.
	/// </summary>
	static GameObject Player => Play.Named("X-wing");
	/// <summary>
	/// Names are matched exactly, so spawned copies must be asked for with Unity's "(Clone)"
	/// suffix, as the tests do.
	/// </summary>
	static int Count(string name) => Engine.LiveObjects().Count(g => g.name == name);
	static DamageManager Dm(GameObject g) => g.GetComponent<DamageManager>();
	/// <summary>
	/// Read from the scene's GameUI; the tests treat 0 as play going on, 1 as a lost game and 3 as
	/// a won one.
	/// </summary>
	static int Mode => Play.Find<GameUI>().Mode;
	/// <summary>
	/// With Aim, this puts the player 300 units straight above a target with the nose pointing down
	/// at it.
	/// </summary>
	static readonly Vector3 Above = new Vector3(0, 300, 0);

	/// <summary>Mission lv with the menu's defaults loaded from empty saves.</summary>
	static void Level(int lv, int diffcult = 1)
	{
		// The menu starts first so its defaults load. Level and difficulty are written afterwards,
		// so the menu's own loading can't replace them. Only then does the mission scene start and
		// read them, and half a second of game time runs before the caller acts.
		Play.Start("mymenu");
		MenuStart.game_lv = lv;
		MenuStart.diffcult = diffcult;
		Play.Start("xflight");
		Play.Do("run 0.5");
	}

	/// <summary>Puts the player at target + from, nose on the target.</summary>
	static void Aim(GameObject target, Vector3 from)
	{
		// FromToRotation turns the forward axis onto -from, the direction from the new position to
		// the target; for from = (0, 300, 0) the nose points along (0, -300, 0), straight down.
		Player.transform.position = target.transform.position + from;
		Player.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Vector3.zero - from);
	}

	static void Clear(params string[] tags)
	{
		// Every object with any of the given tags is destroyed, leaving only the units a test
		// places or spawns itself.
		foreach (string t in tags)
			foreach (GameObject g in GameObject.FindGameObjectsWithTag(t)) Object.Destroy(g);
	}

	[Fact]
	public void FireButtonShootsAndWeaponButtonSwitchesWeaponAndIcons()
	{
		Play.Start("mymenu");
		// The mission is reached through the menu as a player would, and fire is held for one
		// second before the HUD is dumped.
		string shown = Play.Do("tap But_SelectMissionS", "tap But_GoAttack", "run 1", "press But_Fire_P", "run 1", "show");
		int ammo = Player.GetComponent<WeaponController>().WeaponLists[0].Ammo;
		// A refilled laser holds 60, so one second of fire uses 5 to 10 shots, and the HUD label
		// must show exactly what is left.
		Assert.InRange(ammo, 50, 55);
		Assert.Contains("gui label (717, 300, 307x50) \"" + ammo + "\"", shown);
		// Switching to the missile launcher and holding fire for 4.5 s empties it. Both the switch
		// and fire buttons then show the missile icon, and the reloading text appears.
		shown = Play.Do("release But_Fire_R", "tap But_Switch_Wep", "press But_Fire_P", "run 4.5", "show");
		Assert.Contains("ui S_Wep_But [MissileIcon]", shown);
		Assert.Contains("ui Fire_But [MissileIcon]", shown);
		Assert.Contains("weapon MissileLauncher ammo 0", shown);
		Assert.Contains("\"Reloading ", shown);
	}

	[Theory]
	[InlineData(1, "MissileIcon", 1)]
	[InlineData(13, "cancel", 0)]
	public void WeaponLockKeepsTheFirstWeapon(int lv, string icon, int weapon)
	{
		// Level 1 lets the switch move to weapon 1. Level 13 sets the weapon lock, so the button
		// shows "cancel" and weapon 0 stays selected.
		Level(lv);
		Assert.Contains("ui S_Wep_But [" + icon + "]", Play.Do("tap But_Switch_Wep", "show"));
		Assert.Equal(weapon, Player.GetComponent<WeaponController>().CurrentWeapon);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void LaserStylePicksTheShotsLook(int style)
	{
		Level(1);
		// The style is set after the level is up but before firing, so it is read when each shot
		// spawns.
		MenuStart.laser_style = style;
		Play.Do("press But_Fire_P", "run 0.3");
		Transform shot = Play.Named("Laser(Clone)").transform;
		// Each shot carries both looks as children. Child 0 is active and rendered only for style
		// 0; child 1 is active with a 0.25 s trail only for style 1.
		GameObject old = shot.GetChild(0).gameObject, now = shot.GetChild(1).gameObject;
		Assert.Equal(style == 0, old.activeSelf && old.GetComponent<Renderer>().enabled);
		Assert.Equal(style == 1, now.activeSelf && now.GetComponent<TrailRenderer>().time == 0.25f);
	}

	[Fact]
	public void EmptyLauncherReloadsThenRefills()
	{
		Level(1);
		WeaponLauncher laser = Player.GetComponent<WeaponController>().WeaponLists[0];
		// With one round left, the first shot empties the launcher and the held fire runs into the
		// reload, which is then about half done. After 1.2 s more it has finished, progress reads
		// 0 and Ammo is 60.
		laser.Ammo = 1;
		string shown = Play.Do("press But_Fire_P", "run 1", "release But_Fire_R", "show");
		Assert.Equal(0, laser.Ammo);
		Assert.InRange(laser.ReloadingProcess, 0.4f, 0.6f);
		Assert.Contains("\"Reloading ", shown);
		Play.Do("run 1.2");
		Assert.Equal(0, laser.ReloadingProcess);
		Assert.Equal(60, laser.Ammo);
	}

	[Fact]
	public void SpawnersKeepFightersComingAndTheAiFights()
	{
		Play.Start("mymenu");
		Play.Do("tap But_SelectMissionS", "tap But_GoAttack");
		// The set keeps distinct fighters across all fifteen snapshots, so at least 4 means lost
		// fighters were replaced while no more than 5 were ever alive at once.
		var seen = new HashSet<GameObject>();
		for (int i = 0; i < 15; i++)
		{
			Play.Do("run 1");
			var ties = Engine.LiveObjects().Where(g => g.name == "Tie Fighter(Clone)").ToList();
			Assert.True(ties.Count <= 5);
			seen.UnionWith(ties);
		}
		Assert.True(seen.Count >= 4);
		// Where(a => a) uses Unity's bool conversion to drop objects without an AIController.
		var ais = Engine.LiveObjects().Select(g => g.GetComponent<AIController>()).Where(a => a).ToList();
		Assert.DoesNotContain(ais, a => a.State == AIState.Idle);
		Assert.Contains(ais, a => a.tag == "Friend" && a.State == AIState.Attacking);
	}

	[Theory]
	[InlineData(1, false, "Tie Fighter(Clone)")]
	[InlineData(34, false, "Slave I(Clone)")]
	[InlineData(26, false, null)]
	[InlineData(1, true, "Tie Fighter(Clone)")]
	public void SpawnerSendsOneAtATimeUpToItsCount(int lv, bool bigShip, string name)
	{
		Level(lv);
		// With every tagged unit and the friendly spawner gone, any Enemy-tagged object found
		// later came from the enemy spawner; level 26's spawner sends none.
		Clear("Enemy", "Friend", "Base", "BigShip");
		Object.Destroy(Play.Named("FriendSpawner"));
		Vector3 ship = new Vector3(0, 0, -4100);
		if (bigShip) new GameObject("Ship") { tag = "BigShip" }.transform.position = ship;
		Play.Do("run 7");
		var spawned = GameObject.FindGameObjectsWithTag("Enemy");
		// After 7 s two units have come out, one at a time.
		Assert.Equal(name == null ? 0 : 2, spawned.Length);
		Assert.All(spawned, g => Assert.Equal(name, g.name));
		Vector3 spawner = Play.Named("EnemySpawner").transform.position;
		// A spawned unit is closer to the placed ship than to the spawner exactly when a ship was
		// placed.
		Assert.All(spawned, g => Assert.Equal(bigShip, Vector3.Distance(g.transform.position, ship) < Vector3.Distance(g.transform.position, spawner)));
		// With no wait between spawns, the count climbs to the cap of 5 within one second and
		// stops there.
		Play.Named("EnemySpawner").GetComponent<XwingEnemySpawner>().timeSpawn = 0;
		Play.Do("run 1");
		Assert.Equal(name == null ? 0 : 5, GameObject.FindGameObjectsWithTag("Enemy").Length);
	}

	[Fact]
	public void AiChasesShootsLosesItsTargetAndTurnsBack()
	{
		Level(1);
		Clear("Friend");
		// Friends and both spawners are removed, so the nearest tie is the only unit reacting to
		// the player.
		Object.Destroy(Play.Named("EnemySpawner"));
		Object.Destroy(Play.Named("FriendSpawner"));
		GameObject tie = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(e => Vector3.Distance(e.transform.position, Player.transform.position)).First();
		// Patrol range is measured from this point, as the later steps show.
		Vector3 start = new Vector3(-5, -52, -6329);
		AIController ai = tie.GetComponent<AIController>();
		Assert.Equal(AIState.Attacking, ai.State);
		// Placed 80 units behind the player and facing the same way, the tie must have lowered the
		// player's HP within a second.
		tie.transform.position = Player.transform.position - Player.transform.forward * 80;
		tie.transform.rotation = Player.transform.rotation;
		Play.Do("run 1");
		Assert.True(Dm(Player).HP < Dm(Player).HPmax);
		// 10000 units up puts the player out of reach, and 0.1 s later the tie has dropped its
		// target.
		Player.transform.position += new Vector3(0, 10000, 0);
		Play.Do("run 0.1");
		Assert.Equal(AIState.Patrol, ai.State);
		// 500 units past MaxDistance from home, the tie turns back even with the player 300 units
		// ahead; back at home it patrols again.
		tie.transform.position = start + new Vector3(0, 0, ai.MaxDistance + 500);
		Player.transform.position = tie.transform.position + new Vector3(0, 0, 300);
		Play.Do("run 0.1");
		Assert.Equal(AIState.TurnPosition, ai.State);
		tie.transform.position = start;
		Play.Do("run 0.1");
		Assert.Equal(AIState.Patrol, ai.State);
	}

	[Fact]
	public void ShootingBothShieldGeneratorsLetsTheReactorFall()
	{
		Level(20);
		// The reactor's parent is the star destroyer, whose StarDestroy component holds both
		// shield generators.
		GameObject reactor = Play.Named("Solar reactor(Clone)"), ship = reactor.transform.parent.gameObject;
		StarDestroy star = ship.GetComponent<StarDestroy>();
		Aim(reactor, Above);
		// Fire stays held for the rest of the test; two seconds on the reactor leave its HP full
		// while ShieldPatrick is set.
		Play.Do("press But_Fire_P", "run 2");
		Assert.Equal(Dm(reactor).HPmax, Dm(reactor).HP);
		foreach (GameObject shield in new[] { star.Shield1, star.Shield2 })
		{
			Assert.True(star.ShieldPatrick);
			// Each generator is gone within two seconds of aiming at it, and ShieldPatrick clears
			// only once both are.
			Aim(shield, Above);
			Play.Do("run 2");
			Assert.False(shield);
		}
		Assert.False(star.ShieldPatrick);
		Aim(reactor, Above);
		// With the shield down the reactor falls within 2.5 s, taking the whole ship with it; 2.5
		// s later the win message shows.
		Play.Do("run 2.5");
		Assert.False(ship);
		Assert.Contains("Mission completed", Play.Do("run 2.5", "show"));
	}

	[Theory]
	[InlineData(1, "Tie Fighter(Clone)", 1)]
	[InlineData(2, "Solar reactor(Clone)", 1)]
	[InlineData(2, "Turbolaser(Clone)", 0)]
	[InlineData(3, "Cannon(Clone)", 1)]
	[InlineData(4, "Shuttle(Clone)", 1)]
	[InlineData(5, "Deflector-Shield(Clone)", 1)]
	[InlineData(6, "Turbolaser(Clone)", 1)]
	[InlineData(7, "ShieldG(Clone)", 1)]
	[InlineData(8, "Laser_Tower(Clone)", 1)]
	[InlineData(9, "Vader(Clone)", 1)]
	[InlineData(10, "Hole(Clone)", 1)]
	[InlineData(11, "Tie Defender", 1)]
	[InlineData(12, "Tie Defender (Clone)", 1)]
	[InlineData(13, "Slave I(Clone)", 1)]
	[InlineData(13, "Tie Fighter(Clone)", 0)]
	public void OnlyTheLevelsTargetNamesLowerTheCounter(int type, string name, int drop)
	{
		// The level's own target and counter are overwritten, so each row tests only the pairing.
		// AddScore adds 250 in every row but lowers the counter from 5 to 4 only for a name of
		// that target type. As the two Tie Defender rows show, names must match exactly.
		Level(1);
		GameManager game = Play.Find<GameManager>();
		GameManager.target_type = type;
		GameManager.game_pass_cnt = 5;
		game.AddScore(250, name);
		Assert.Equal(5 - drop, GameManager.game_pass_cnt);
		Assert.Equal(250, game.Score);
	}

	[Fact]
	public void ReactorKillOnATurbolaserLevelWinsOnceNoStarDestroyerIsLeft()
	{
		Level(11);
		GameObject reactor = Play.Named("Solar reactor(Clone)");
		// The first blow leaves the reactor standing while its deflector shields exist.
		Dm(reactor).ApplyDamage(100000, Player);
		Assert.True(reactor);
		// The same name works twice because the first shield is gone after 0.1 s, so the lookup
		// then finds the second; the reactor goes last.
		foreach (string s in new[] { "Deflector-Shield(Clone)", "Deflector-Shield(Clone)", "Solar reactor(Clone)" })
		{
			Dm(Play.Named(s)).ApplyDamage(100000, Player);
			Play.Do("run 0.1");
		}
		// With no BigShip-tagged object left, the counter reads 4 and victory follows within 1.2
		// s.
		Assert.Empty(GameObject.FindGameObjectsWithTag("BigShip"));
		Assert.Equal(4, GameManager.game_pass_cnt);
		Play.Do("run 1.2");
		Assert.True(GameUI.victory);
	}

	[Fact]
	public void HittingTheExhaustHoleDestroysTheTrenchAndWins()
	{
		Level(29);
		// One hit on the hole removes every trench piece and wins within 0.1 s.
		Dm(Play.Named("Hole(Clone)")).ApplyDamage(100000, Player);
		Play.Do("run 0.1");
		Assert.Equal(0, Count("Trench(Clone)"));
		Assert.True(GameUI.victory);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void OnlyThePlayersKillsScoreAndHeal(bool byPlayer)
	{
		Level(1);
		// HP is lowered to 300 so the heal shows under level 1's 400 maximum.
		Dm(Player).HP = 300;
		// Only the player's kill adds 250 points, heals 20 (300 to 320), shows "HP+20" and lowers
		// the counter from 5 to 4; the text is gone two seconds later.
		Dm(Play.Named("Tie Fighter(Clone)")).ApplyDamage(100000, byPlayer ? Player : Play.Named("X-Wing Flighter(Clone)"));
		string shown = Play.Do("run 0.1", "show");
		Assert.Equal(byPlayer ? 250 : 0, Play.Find<GameManager>().Score);
		Assert.Equal(byPlayer ? 320 : 300, Dm(Player).HP);
		Assert.Equal(byPlayer, shown.Contains("\"HP+20\""));
		Assert.Equal(byPlayer ? 4 : 5, GameManager.game_pass_cnt);
		Assert.DoesNotContain("\"HP+20\"", Play.Do("run 2", "show"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CannonsShotByThePlayerComeBackAfterFiveSeconds(bool byPlayer)
	{
		Level(7);
		GameObject cannon = Play.Named("Cannon(Clone)");
		Vector3 at = cannon.transform.position;
		// The cannon is destroyed by the player or with no attacker at all.
		Dm(cannon).ApplyDamage(100000, byPlayer ? Player : null);
		// At 4.8 s two cannons remain; by 5.2 s a cannon the player destroyed is rebuilt at the
		// same position, while one destroyed with no attacker is not.
		Play.Do("run 4.8");
		Assert.Equal(2, Count("Cannon(Clone)"));
		Play.Do("run 0.4");
		Assert.Equal(byPlayer ? 3 : 2, Count("Cannon(Clone)"));
		Assert.Equal(byPlayer, Engine.LiveObjects().Any(g => g.name == "Cannon(Clone)" && g.transform.position == at));
	}

	[Fact]
	public void SeventhLostDockWingEndsTheGame()
	{
		Level(33);
		// Wings are destroyed with no attacker, one per 0.1 s. Play continues through six losses,
		// and the seventh sets game_fail_cnt to 7 and loses the game.
		List<GameObject> wings = Engine.LiveObjects().Where(g => g.name == "Docked Wing(Clone)").ToList();
		for (int i = 0; i < 7; i++)
		{
			Assert.Equal(0, Mode);
			Dm(wings[i]).ApplyDamage(100000, null);
			Play.Do("run 0.1");
		}
		Assert.Equal(7, GameManager.game_fail_cnt);
		Assert.Equal(1, Mode);
	}

	[Fact]
	public void ShootingFiveTiesCompletesMissionOneAndUnlocksMissionTwo()
	{
		Play.Start("mymenu");
		Play.Do("tap But_SelectMissionS", "tap But_GoAttack", "run 1", "press But_Fire_P");
		string shown = "";
		// Every half second a living tie is moved 100 units ahead of the player, facing the same
		// way, so the held fire hits it. The loop ends at counter 0 or after 100 rounds. Output is
		// collected because the heal text fades.
		for (int i = 0; i < 100 && GameManager.game_pass_cnt > 0; i++)
		{
			GameObject tie = Play.Named("Tie Fighter(Clone)");
			if (tie)
			{
				tie.transform.position = Player.transform.position + Player.transform.forward * 100;
				tie.transform.rotation = Player.transform.rotation;
			}
			shown += Play.Do("run 0.5", "show");
		}
		Assert.Contains("\"HP+20\"", shown);
		shown = Play.Do("run 2.5", "show");
		// 1250 is five kills at 250 each. The win saves the score and pass_lv 2, and back in the
		// menu mission 2 is unlocked.
		Assert.Contains("\"Mission completed\\n\\n + $1250\"", shown);
		Assert.Contains("PlayerPrefs game_lv=1 game_score=1250 pass_lv=2", shown);
		shown = Play.Do("click Main menu", "run 0.5", "tap But_SelectMissionR", "show");
		Assert.Contains("ui AttackText \"Attack 2/40\"", shown);
		Assert.DoesNotContain("ui AttackLock", shown);
	}

	[Theory]
	[InlineData(0, 1, 1, "pass0_lv", 2)]
	[InlineData(1, 5, 3, "pass_lv", 5)]
	[InlineData(2, 40, 40, "pass2_lv", 40)]
	[InlineData(3, 7, 7, "pass3_lv", 8)]
	public void WinAdvancesProgressOnlyFromTheHighestLevel(int diffcult, int pass, int lv, string key, int saved)
	{
		// Each difficulty keeps its own progress: 0 pass0_lv, 1 pass_lv, 2 pass2_lv, 3 pass3_lv.
		Level(lv, diffcult);
		MenuStart.pass_lv = MenuStart.pass0_lv = MenuStart.pass2_lv = MenuStart.pass3_lv = pass;
		MenuStart.game_score = 100;
		// A counter of 0 wins within 0.1 s. Progress moves only when the mission played is the
		// highest reached: 1 of 1 saves 2, 7 of 7 saves 8, 3 of 5 leaves 5 and 40 of 40 stays 40.
		// The saved score is the 100 set here.
		GameManager.game_pass_cnt = 0;
		Play.Do("run 0.1");
		Assert.Equal(saved, PlayerPrefs.GetInt(key, 0));
		Assert.Equal(100, PlayerPrefs.GetInt("game_score", 0));
		Assert.Equal(3, Mode);
	}

	[Fact]
	public void UnansweredEnemiesShootThePlayerDownAndRestartReplays()
	{
		// The original writer is put back in finally, so later tests log to it again.
		TextWriter err = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			Play.Start("mymenu");
			Play.Do("tap But_SelectMissionS", "tap But_GoAttack");
			// With nothing fighting back, the player falls within 120 s of game time, and the loop
			// stops as soon as Player reads false.
			for (int i = 0; i < 120 && Player; i++) Play.Do("run 1");
			string shown = Play.Do("show");
			Assert.Contains("gui box (256, 150, 512x360) \"Game Over\"", shown);
			Assert.Contains("\"Main menu\"", shown);
			// Restart logs the ads message and reloads the mission with full HP and Mode 0.
			shown = Play.Do("click Restart", "run 0.5", "show");
			Assert.Contains("Ads doesn't load", log.ToString());
			Assert.Contains("=== scene xflight", shown);
			Assert.Contains("HP 400/400", shown);
			Assert.Equal(0, Mode);
		}
		finally { Console.SetError(err); }
	}

	[Fact]
	public void PlayerBurnsBelowHalfAndDiesAtZero()
	{
		Level(1);
		GameObject tie = Play.Named("Tie Fighter(Clone)");
		ParticleSystem fire = Player.GetComponentsInChildren<ParticleSystem>().First(p => p.name == "OnFire");
		// Level 1 on normal gives 400 HP. 190 damage leaves 210, still over half, so there is no
		// fire; 20 more leaves 190 and the fire starts; a further 190 reaches 0.
		Dm(Player).ApplyDamage(190, tie);
		Assert.False(fire.isPlaying);
		Dm(Player).ApplyDamage(20, tie);
		Assert.True(fire.isPlaying);
		Dm(Player).ApplyDamage(190, tie);
		// A tenth of a second later the player is gone, the external camera is on and the game is
		// lost.
		Play.Do("run 0.1");
		Assert.False(Player);
		Assert.True(Play.Named("ExternalCamera").GetComponent<Camera>().enabled);
		Assert.Equal(1, Mode);
		Assert.Contains("scene mymenu", Play.Do("click Main menu", "show"));
	}

	[Theory]
	[InlineData(1, "X-wing", "X-Wing Flighter(Clone)", false)]
	[InlineData(1, "X-wing", "Tie Fighter(Clone)", true)]
	[InlineData(4, "mship(Clone)", "X-Wing Flighter(Clone)", false)]
	[InlineData(36, "transport(Clone)", "Turbolaser(Clone)", false)]
	[InlineData(36, "transport(Clone)", "Tie Fighter(Clone)", true)]
	[InlineData(7, "Cannon(Clone)", "Tie Fighter(Clone)", false)]
	[InlineData(7, "Cannon(Clone)", "X-wing", true)]
	public void FriendlyFireIsIgnoredByName(int lv, string target, string killer, bool hurt)
	{
		Level(lv);
		DamageManager dm = Dm(Play.Named(target));
		int hp = dm.HP;
		// A bare object with the killer's name is the attacker, so only the name decides; the
		// "X-wing" rows pass the real player.
		dm.ApplyDamage(10, killer == "X-wing" ? Player : new GameObject(killer));
		// The damage lands only in the hurt rows: the player and transport take it from a tie, and
		// the cannon from the player. Camera shake follows the player's damage.
		Assert.Equal(hurt ? hp - 10 : hp, dm.HP);
		if (target == "X-wing") Assert.Equal(hurt, Player.GetComponent<CameraShake>().shake > 0);
	}

	[Theory]
	[InlineData(36, "transport(Clone)", false, 1)]
	[InlineData(12, "Millennium Falcon(Clone)", true, 1)]
	[InlineData(12, "Millennium Falcon(Clone)", false, 0)]
	[InlineData(1, "Millennium Falcon(Clone)", true, 0)]
	[InlineData(14, "Shuttle(Clone)", false, 1)]
	public void LosingAProtectedShipOrAnEscapeEndsTheGame(int lv, string name, bool attackStart, int mode)
	{
		Level(lv);
		// Set after the level is up, attack_start is read at the loss: the Falcon's loss ends
		// level 12 only when it is set, and never ends level 1.
		MenuStart.attack_start = attackStart;
		GameObject g = Play.Named(name);
		// On level 14 the shuttle is moved to this point rather than damaged, and that alone ends
		// the game.
		if (lv == 14) g.transform.position = new Vector3(700, -150, -1004);
		else Dm(g).ApplyDamage(100000, null);
		Play.Do("run 0.1");
		Assert.Equal(mode, Mode);
	}
}
