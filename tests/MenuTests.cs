// The menu, settings and upgrade screens, driven through the host as a player taps them.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>A fresh start, then the menu opened again with this saved progress (key, value, ...).</summary>
	static void Menu(params object[] prefs)
	{
		// Play.Start gives a fresh start, then the pairs are saved and Host.Start reopens the menu
		// to load them; entries must alternate string key and int value.
		Play.Start("mymenu");
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		Host.Start("mymenu");
	}

	static string Text(string name) => Play.Named(name).GetComponent<Text>().text;
	/// <summary>
	/// Null when the image has no sprite.
	/// </summary>
	static string Sprite(string name) => Play.Named(name).GetComponent<Image>().sprite?.name;
	/// <summary>
	/// Uses activeInHierarchy, so an object under a hidden parent counts as off.
	/// </summary>
	static bool On(string name) => Play.Named(name).activeInHierarchy;

	[Fact]
	public void MenuOpensWithSavedProgressAndEscapeQuits()
	{
		// Saved to a file, then loaded from it when the game starts again.
		string file = Path.GetTempFileName();
		// The file is set before saving and again before the reload, so the second start reads
		// what the first saved. It is then cleared and deleted before any assert runs.
		PlayerPrefs.File = file;
		Menu("game_score", 4321, "game_lv", 7, "pass_lv", 7, "fighter_type", 2, "diffcult", 0, "Effect_Volume", 5, "isctype1", 2);
		PlayerPrefs.File = file;
		Host.Start("mymenu");
		PlayerPrefs.File = null;
		File.Delete(file);
		string shown = Play.Do("show");
		Assert.Contains("ui GoldenText \"4321\"", shown);
		Assert.Contains("ui AttackText \"Attack 7/40\"", shown);
		Assert.Contains("ui SelectAWing [selecty]", shown);
		Assert.Contains("ui SelectXWing [selectn]", shown);
		Assert.Contains("ui EasyBut [selectimg]", shown);
		Assert.Contains("ui NormalBut [unselectimg]", shown);
		// Effect_Volume 5 gives 0.30 on the volume curve.
		Assert.Contains("volume 0.30", shown);
		Assert.True(On("AttackLock"));	// Easy progress is 1, mission 7 is locked there
		// Progress this low keeps the Falcon and the hard and super difficulties locked.
		Assert.True(On("FalconLockimg") && On("HardLockImg") && On("SuperLockImg"));
		Assert.Equal(2, MenuStart.isctype1);
		Assert.Contains("Application.Quit: the game stops", Play.Do("key Escape"));
	}

	[Fact]
	public void PickingFightersMarksOneAndSavesIt()
	{
		Menu();
		foreach ((string wing, int type) in new[] { ("YWing", 1), ("AWing", 2), ("BWing", 3), ("XWing", 0) })
		{
			// Each tap saves the choice at once and marks only that fighter's button.
			Play.Do("tap But_Select" + wing);
			Assert.Equal(type, MenuStart.fighter_type);
			Assert.Equal(type, PlayerPrefs.GetInt("fighter_type", -1));
			foreach (string w in new[] { "XWing", "YWing", "AWing", "BWing", "Falcon" })
				Assert.Equal(w == wing ? "selecty" : "selectn", Sprite("Select" + w));
		}
		// The Falcon is locked at the start: its notice covers the menu until closed.
		Play.Do("tap But_SelectBWing", "tap But_SelectFalcon");
		Assert.True(On("FalconLockInfo"));
		Assert.False(On("SelectWingALL") || On("DiffcultG") || On("SelectMisionG") || On("UpgradS") || On("SettingS"));
		// The locked Falcon leaves the B-Wing selected.
		Assert.Equal(3, MenuStart.fighter_type);
		Play.Do("tap But_CancelLockInfo");
		Assert.False(On("FalconLockInfo"));
		Assert.True(On("SelectWingALL") && On("DiffcultG") && On("SelectMisionG") && On("UpgradS") && On("SettingS"));
		// Reopening the menu still shows the B-Wing, so the pick was saved.
		Host.Start("mymenu");
		Assert.Contains("ui SelectBWing [selecty]", Play.Do("show"));
	}

	[Fact]
	public void PickingADifficultySavesItAndChangesWhichMissionsAreOpen()
	{
		// With normal progress at 5, mission 5 is open. Easy has no saved progress, so Easy locks
		// the mission and Normal opens it again; each tap saves the difficulty at once.
		Menu("pass_lv", 5, "game_lv", 5);
		Assert.False(On("AttackLock"));
		Play.Do("tap Button_Easy");
		Assert.Equal(0, PlayerPrefs.GetInt("diffcult", -1));
		Assert.Equal("selectimg", Sprite("EasyBut"));
		Assert.Equal("unselectimg", Sprite("NormalBut"));
		Assert.True(On("AttackLock"));
		Play.Do("tap Button_Normal");
		Assert.Equal(1, PlayerPrefs.GetInt("diffcult", -1));
		Assert.Equal("selectimg", Sprite("NormalBut"));
		Assert.False(On("AttackLock"));
	}

	/// <summary>Falcon: Normal or Easy progress 13; Hard: Normal progress 29; Super: Hard progress 29.</summary>
	[Theory]
	[InlineData(12, 12, 28, true, true, true)]
	[InlineData(1, 13, 28, false, true, true)]
	[InlineData(28, 1, 29, false, true, false)]
	[InlineData(29, 1, 28, false, false, true)]
	public void LocksFollowProgress(int normal, int easy, int hard, bool falconLocked, bool hardLocked, bool superLocked)
	{
		Menu("pass_lv", normal, "pass0_lv", easy, "pass2_lv", hard);
		Assert.Equal(falconLocked, On("FalconLockimg"));
		Assert.Equal(hardLocked, On("HardLockImg"));
		Assert.Equal(superLocked, On("SuperLockImg"));
		Play.Do("tap Button_Super");
		// A locked Super leaves the loaded 1, and a locked Hard keeps whatever Super left. In row
		// three, hard progress 29 opens Super but normal 28 keeps Hard locked, so Super sets 3 and
		// Hard keeps it. A locked Falcon shows its notice and leaves fighter 0.
		Assert.Equal(superLocked ? 1 : 3, MenuStart.diffcult);
		Play.Do("tap Button_Hard");
		Assert.Equal(hardLocked ? (superLocked ? 1 : 3) : 2, MenuStart.diffcult);
		Assert.Equal(MenuStart.diffcult, PlayerPrefs.GetInt("diffcult", 1));
		Play.Do("tap But_SelectFalcon");
		Assert.Equal(falconLocked, On("FalconLockInfo"));
		Assert.Equal(falconLocked ? 0 : 4, MenuStart.fighter_type);
		Assert.Equal(falconLocked ? "selectn" : "selecty", Sprite("SelectFalcon"));
	}

	[Fact]
	public void BrowsingMissionsWrapsAndOpensOnlyUnlockedBriefings()
	{
		Menu("pass_lv", 2);
		// Left from mission 1 wraps to 40, which is locked, so Select opens no briefing.
		string shown = Play.Do("tap But_SelectMissionL", "show", "tap But_SelectMissionS");
		Assert.Contains("ui AttackText \"Attack 40/40\"", shown);
		Assert.True(On("AttackLock"));
		Assert.False(On("mission"));
		// Two Rights wrap through 1 to 2, open with progress 2; one more reaches 3, locked.
		Play.Do("tap But_SelectMissionR", "tap But_SelectMissionR");
		Assert.Equal("Attack 2/40", Text("AttackText"));
		Assert.False(On("AttackLock"));
		Play.Do("tap But_SelectMissionR");
		Assert.True(On("AttackLock"));
		// The briefing hides the menu panels. Cancel brings them back and keeps game_lv at 2.
		shown = Play.Do("tap But_SelectMissionL", "tap But_SelectMissionS", "show");
		Assert.Contains("ui MissionText \"Target: Destroy 8 Ties\"", shown);
		Assert.Contains("ui MissionImg [tie1]", shown);
		Assert.False(On("SelectWingALL") || On("SelectMisionG") || On("UpgradS"));
		Play.Do("tap But_CancelAttack");
		Assert.False(On("mission"));
		Assert.True(On("SelectWingALL") && On("DiffcultG") && On("SelectMisionG") && On("UpgradS") && On("SettingS"));
		Assert.Equal(2, MenuStart.game_lv);
	}

	/// <summary>Missions 12 and 24 brief differently when the Falcon itself flies.</summary>
	[Theory]
	[InlineData(12, 0, "Target: Rescue Millenium Falcon", "falcon")]
	[InlineData(12, 4, "Target: Destroy 5 Turbolaser Turrets", "stard2")]
	[InlineData(24, 4, "Target: Destroy 7 Turbolaser Turrets", "stard2")]
	[InlineData(29, 0, "Drop a bomb into the hole", "deathstarimg")]
	public void BriefingFitsTheMission(int level, int fighter, string text, string image)
	{
		// Progress 40 opens every mission.
		Menu("pass_lv", 40, "game_lv", level, "fighter_type", fighter);
		Play.Do("tap But_SelectMissionS");
		Assert.Equal(text, Text("MissionText"));
		Assert.Equal(image, Sprite("MissionImg"));
	}

	/// <summary>Joystick control loads the level at once; tilt control shows the calibration screen for 1.5 s first.</summary>
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void LaunchLoadsTheLevel(int controlType)
	{
		Menu("pass_lv", 3, "game_lv", 3, "isctype1", controlType);
		// Launching saves game_lv at once. With tilt control the calibration screen is still up at
		// 1.4 s and the mission by 1.6 s; with the joystick it is up by 0.1 s.
		Play.Do("tap But_SelectMissionS", "tap But_GoAttack", "run 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("game_lv", 0));
		if (controlType == 2)
		{
			string shown = Play.Do("run 1.3", "show");
			Assert.Contains("=== scene mymenu", shown);
			Assert.Contains("ui CalibrateObj", shown);
			Assert.False(On("mission") || On("SelectWingALL"));
			Play.Do("run 0.2");
		}
		Assert.Contains("=== scene xflight", Play.Do("show"));
		Assert.Equal(3, MenuStart.game_lv);
		Assert.Equal(controlType, MenuStart.isctype1);
	}

	[Fact]
	public void SettingsToggleSlideAndAreSavedOnTheWayBack()
	{
		Menu();
		// The defaults are sensitivity 5, volume 8 and X reverse off. The taps flip both reverse
		// toggles, control type and laser style.
		Play.Do("tap But_GoSetup_P", "run 0.1");
		Assert.Equal("Settings", Text("TileText"));
		Assert.True(On("S_MusicS") && On("S_SentS") && On("S_CtypS"));
		Assert.False(On("U_XWingS") || On("U_GoldImage"));
		Assert.Equal(5, Play.Named("Slider").GetComponent<Slider>().value);
		Assert.Equal(8, Play.Named("vSlider").GetComponent<Slider>().value);
		Assert.Equal("YROf", Sprite("XReverse_But"));
		string shown = Play.Do("tap But_XRToggle_P", "tap But_YRToggle_P", "tap But_CtypeToggle_P", "tap But_LaserStyle",
			"slide Slider 7.9", "slide vSlider 5", "show");
		Assert.Contains("ui XReverse_But [YROn]", shown);
		Assert.Contains("ui YReverse_But [YROf]", shown);
		Assert.Contains("ui CType_But [ctype2]", shown);
		Assert.Contains("ui LStyle_But [laser0img]", shown);
		Assert.Contains("volume 0.30", shown);	// the volume applies while sliding
		Assert.Equal(5, MenuStart.Effect_Volume);
		Assert.Equal(-1, PlayerPrefs.GetInt("isctype1", -1));	// nothing saved yet
		// Back saves all six settings, with the 7.9 sensitivity cut to 7.
		Play.Do("tap But_GoMenu_P", "run 0.1");
		Assert.Equal("mymenu", Engine.CurrentScene);
		foreach ((string key, int value) in new[] { ("isXReverse", 1), ("isYReverse", 0), ("isctype1", 2), ("laser_style", 0), ("control_sen", 7), ("Effect_Volume", 5) })
			Assert.Equal(value, PlayerPrefs.GetInt(key, -1));
		Assert.Equal(7, MenuStart.control_sen);
		Assert.Equal(0.3f, AudioListener.volume);
	}

	/// <summary>Slider values are cut to whole numbers; outside 0..10 sensitivity falls back to 5, volume to 8.</summary>
	[Theory]
	[InlineData(7.9f, 10.5f, 7, 8)]
	[InlineData(-1f, 4.2f, 5, 4)]
	public void BackToMenuSavesSliderValues(float sen, float vol, int savedSen, int savedVol)
	{
		Menu();
		Play.Do("tap But_GoSetup_P", "run 0.1");
		foreach (string s in new[] { "Slider", "vSlider" })
		{
			Slider slider = Play.Named(s).GetComponent<Slider>();
			// The ranges are widened to -5..20 so values outside 0..10 can be set: 10.5 falls back
			// to 8 and -1 to 5.
			slider.minValue = -5;
			slider.maxValue = 20;
		}
		Play.Do("slide Slider " + sen.ToString(System.Globalization.CultureInfo.InvariantCulture),
			"slide vSlider " + vol.ToString(System.Globalization.CultureInfo.InvariantCulture), "tap But_GoMenu_P");
		Assert.Equal(savedSen, PlayerPrefs.GetInt("control_sen", -1));
		Assert.Equal(savedVol, PlayerPrefs.GetInt("Effect_Volume", -1));
		Assert.Equal(savedVol, MenuStart.Effect_Volume);
	}

	[Theory]
	[InlineData(10, 1f)]
	[InlineData(7, 0.7f)]
	[InlineData(6, 0.5f)]
	[InlineData(5, 0.3f)]
	[InlineData(2, 0.02f)]
	[InlineData(1, 0f)]
	[InlineData(0, 0.8f)]
	public void VolumeCurve(int setting, float volume)
	{
		// The setting is applied directly, without a scene. The curve rises from 0 at 1 to 1 at
		// 10, but 0 gives 0.8.
		MenuStart.Effect_Volume = setting;
		MenuStart.Setup_Effect_Vol();
		Assert.Equal(volume, AudioListener.volume);
	}

	[Fact]
	public void UpgradesAreBoughtWithGoldAndSaved()
	{
		// 10500 gold buys one level of each of the four upgrades, leaving 500, which is too little
		// for another base level. Each purchase saves its level and the gold at once, and the menu
		// shows 500 on return.
		Menu("game_score", 10500);
		Play.Do("tap But_GoUpgrade_P", "run 0.1");
		Assert.Equal("Upgrade", Text("TileText"));
		Assert.True(On("U_XWingS") && On("U_FrigateS") && On("U_LaserS") && On("U_HeadSeekS") && On("U_GoldImage"));
		Assert.False(On("S_MusicS"));
		Assert.Equal("10500", Text("GoldenText"));
		Assert.Equal(" Lv 1/10", Text("MLV"));
		string shown = Play.Do("tap But_Upgrade_P", "tap But_Upgrade_S", "tap But_Upgrade_L", "tap But_Upgrade_H", "show");
		Assert.Contains("ui PLV \" Lv 2/20\"", shown);
		Assert.Contains("ui MLV \" Lv 2/10\"", shown);
		Assert.Contains("ui LLV \" Lv 2/20\"", shown);
		Assert.Contains("ui HLV \" Lv 2/20\"", shown);
		Assert.Contains("ui GoldenText \"500\"", shown);
		Play.Do("tap But_Upgrade_S");	// 500 gold buys nothing
		Assert.Equal(" Lv 2/10", Text("MLV"));
		Assert.Equal(500, MenuStart.game_score);
		foreach (string key in new[] { "plane_lv", "base_lv", "laser_lv", "light_lv" })
			Assert.Equal(2, PlayerPrefs.GetInt(key, 0));
		Assert.Equal(500, PlayerPrefs.GetInt("game_score", 0));
		Play.Do("tap But_GoMenu_P", "run 0.1");
		Assert.Equal("500", Text("GoldenText"));
		Assert.Equal(2, MenuStart.base_lv);
	}

	/// <summary>Each fighter has its own ship, laser and homing levels (cap 20); the base is shared (cap 10).</summary>
	[Theory]
	[InlineData("But_Upgrade_P", "PLV", 1, "plane1_lv", 19, 2000, 20, 0, "LV MAX")]
	[InlineData("But_Upgrade_P", "PLV", 1, "plane1_lv", 20, 5000, 20, 5000, "LV MAX")]
	[InlineData("But_Upgrade_S", "MLV", 3, "base_lv", 9, 2000, 10, 0, "LV MAX")]
	[InlineData("But_Upgrade_S", "MLV", 0, "base_lv", 10, 5000, 10, 5000, "LV MAX")]
	[InlineData("But_Upgrade_L", "LLV", 3, "laser3_lv", 5, 2999, 5, 2999, " Lv 5/20")]
	[InlineData("But_Upgrade_L", "LLV", 4, "laser4_lv", 5, 3000, 6, 0, " Lv 6/20")]
	[InlineData("But_Upgrade_H", "HLV", 2, "light2_lv", 20, 9000, 20, 9000, "LV MAX")]
	[InlineData("But_Upgrade_H", "HLV", 0, "light_lv", 1, 1999, 1, 1999, " Lv 1/20")]
	public void UpgradeCapsAndGold(string button, string label, int fighter, string key, int level, int gold, int newLevel, int newGold, string text)
	{
		// Fighter 0's keys have no number, other fighters have their own numbered keys, and
		// base_lv is shared. The last ship or base level costs 2000 and shows LV MAX, and at the
		// cap nothing is spent. Laser 5 to 6 costs 3000, so 2999 buys nothing, and 1999 cannot buy
		// the first homing level.
		Menu("fighter_type", fighter, key, level, "game_score", gold);
		Play.Do("tap But_GoUpgrade_P", "run 0.1", "tap " + button);
		Assert.Equal(newLevel, PlayerPrefs.GetInt(key, 0));
		Assert.Equal(newGold, MenuStart.game_score);
		Assert.Equal(newGold, PlayerPrefs.GetInt("game_score", 0));
		Assert.Equal(text, Text(label));
	}
}
