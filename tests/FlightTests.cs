/*
 * Flight tests launch straight into a mission through LevelTests.Level and drive input with
 * Play.Do commands: stick, tilt, button press and release, taps and keys. Heading is checked
 * through Turned, which reduces the player's forward vector to signs. Speed, camera and pause
 * state come from the "show" dump and engine fields. The last test stays on title screens and
 * checks that scenes missing from the build are reported without leaving the current one.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests
{
	static GameObject Player => Play.Named("X-wing");

	/// <summary>Which way the nose has turned: right/left and up/down (0 when straight on).</summary>
	static (int, int) Turned() => (Sign(Player.transform.forward.x), Sign(Player.transform.forward.y));
	/// <summary>
	/// Components within 0.01 of zero read 0, so slight drift counts as straight: 0.005 gives 0,
	/// -0.2 gives -1.
	/// </summary>
	static int Sign(float v) => Math.Abs(v) < 0.01f ? 0 : Math.Sign(v);

	[Fact]
	public void StickTurnsSpeedButtonChangesSpeedAndTheExternalViewShowsHud()
	{
		LevelTests.Level(1);
		// Half stick right and up for a second swings forward.z below 0.95. Holding speed-up for
		// two seconds afterwards leaves the heading unchanged and brings speed to 160.
		Play.Do("stick 0.5 0.5", "run 1", "stick off");
		Vector3 heading = Player.transform.forward;
		Assert.True(heading.z < 0.95f);
		string shown = Play.Do("press But_SpeedUp_P", "run 2", "show");
		Assert.True((Player.transform.forward - heading).magnitude < 0.001f);
		Assert.Contains("speed 160.0", shown);
		Assert.DoesNotContain("SPD", shown);
		Assert.DoesNotContain("RadarBG", shown);
		// The cockpit view has no speed text or radar. Camera 1 shows both: 160, then the 80
		// cruise once speed-up is released.
		shown = Play.Do("tap But_Switch_Cam", "show", "release But_SpeedUp_R", "run 0.1", "show");
		Assert.Contains("camera 1", shown);
		Assert.Contains("\"160.00 SPD\"", shown);
		Assert.Contains("RadarBG", shown);
		Assert.Contains("\"80.00 SPD\"", shown);
	}

	[Theory]
	[InlineData(1, 1, "0.5 0.5", -1, 1)]
	[InlineData(0, 0, "0.5 0.5", 1, -1)]
	[InlineData(1, 1, "0.1 0", 0, 0)]
	public void StickAxesFollowTheReverseSettingsOutsideTheDeadZone(int xrev, int yrev, string stick, int right, int up)
	{
		// Reverse flags of 1 turn a (0.5, 0.5) stick to -x and +y, and flags of 0 the other way;
		// (0.1, 0) is in the dead zone.
		LevelTests.Level(1, xrev: xrev, yrev: yrev);
		Play.Do("stick " + stick, "run 0.5");
		Assert.Equal((right, up), Turned());
	}

	[Theory]
	[InlineData(1, 1, 3, 3f, -1, -1)]
	[InlineData(0, 0, 0, 5f, 1, 1)]
	[InlineData(0, 1, 10, 5f, 1, -1)]
	public void TiltSteersFromThePoseHeldAtStart(int xrev, int yrev, int sen, float sensitivity, int right, int up)
	{
		// The pose held at launch is neutral, so keeping it turns nothing. Tilting further turns
		// in directions set by the reverse flags. Sensitivity 3 is kept, while 0 and 10 both give
		// 5.
		LevelTests.Level(1, ctype: 0, xrev: xrev, yrev: yrev, sen: sen, tilt: "0.3 0.3 -0.9");
		Play.Do("run 0.5");
		Assert.Equal((0, 0), Turned());
		Play.Do("tilt 0.4 0.4 -0.9", "run 0.5");
		Assert.Equal((right, up), Turned());
		Assert.Equal(sensitivity, Play.Find<PlayerController>().AccelerationSensitivity);
	}

	[Theory]
	[InlineData(0, "SpeedUp", "160.0", "JetEffectL", 2f, 1f)]
	[InlineData(1, "SpeedDn", "30.0", "JetEffectYL", 0.1f, 1f)]
	[InlineData(3, "SpeedDn", "30.0", "JetEffectBL", 0.1f, 0.5f)]
	[InlineData(4, "SpeedUp", "160.0", "JetEffectF1", 2.5f, 0.5f)]
	public void SpeedButtonsStopAtTheLimitsAndReleaseReturnsToCruise(int fighter, string button, string limit, string jet, float size, float normal)
	{
		LevelTests.Level(1, fighter);
		ParticleSystem flame = Play.Named(jet).GetComponent<ParticleSystem>();
		// Fighters 0 and 4 reach 160 with flame sizes 2 and 2.5; fighters 1 and 3 drop to 30 with
		// 0.1. Releasing brings each back to 80 and its normal flame.
		Assert.Contains("speed " + limit + " ", Play.Do("press But_" + button + "_P", "run 3", "show"));
		Assert.Equal(size, flame.main.startSize);
		Assert.Contains("speed 80.0 ", Play.Do("release But_" + button + "_R", "run 0.1", "show"));
		Assert.Equal(normal, flame.main.startSize);
	}

	[Theory]
	[InlineData(0, 1, 1, "WCamB")]
	[InlineData(0, 2, 0, "WCamF")]
	[InlineData(4, 2, 2, "FCamF2")]
	public void CameraButtonCyclesTheViewsAndANewMissionStartsInTheFirst(int fighter, int taps, int index, string cam)
	{
		LevelTests.Level(1, fighter);
		// Fighter 0 wraps to view 0 after two taps, while fighter 4 reaches a third view.
		// Restarting xflight resets to the same fighter's front view, and after 5.1 s only fighter
		// 0's player audio plays.
		for (int i = 0; i < taps; i++) Play.Do("tap But_Switch_Cam");
		Assert.Equal((index, cam), (FlightView.indexCamera, Camera.main.name));
		Play.Start("xflight");
		Assert.Equal((0, cam.Substring(0, 1) + "CamF"), (FlightView.indexCamera, Camera.main.name));
		Play.Do("run 5.1");
		Assert.Equal(fighter == 0, Player.GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData("tap PauseBut_Press")]
	[InlineData("key Escape")]
	public void PauseFreezesGameTimeAndAudioUntilResumeOrMainMenu(string pause)
	{
		LevelTests.Level(1);
		// Two seconds after pausing nothing has moved and Time.time is unchanged. Resume restarts
		// play, and Main menu from pause lands in mymenu with time and audio running.
		Play.Do("run 0.5", pause, "run 0.1");
		Vector3[] at = Engine.LiveObjects().Select(g => g.transform.position).ToArray();
		float time = Time.time;
		string shown = Play.Do("run 2", "show");
		Assert.Contains("(frozen), audio paused", shown);
		Assert.Contains("gui box (256, 150, 512x360) \"Pause\"", shown);
		Assert.Equal(at, Engine.LiveObjects().Select(g => g.transform.position));
		Assert.Equal(time, Time.time);
		shown = Play.Do("click Resume", "run 0.5", "show");
		Assert.DoesNotContain("frozen", shown);
		Assert.NotEqual(at[1], Player.transform.position);
		shown = Play.Do(pause, "run 0.1", "click Main menu", "run 0.1", "show");
		Assert.Contains("=== scene mymenu, time", shown);
		Assert.DoesNotContain("frozen", shown);
		Assert.DoesNotContain("audio paused", shown);
	}

	[Fact]
	public void TitleAndModeButtonsRequestScenesThisBuildDoesNotHold()
	{
		Play.Start("title");
		Assert.Contains("scene 'selectlv' is not part of this build", Play.Do("click btn_gateo"));
		Play.Start("mainmeu");
		foreach (string mode in new[] { "Classic", "Classic", "Modern", "Invasion" })
			Assert.Contains("scene '" + mode + "' is not part of this build", Play.Do("click " + mode));
		Assert.Equal("mainmeu", Engine.CurrentScene);
	}
}
