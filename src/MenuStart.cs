/*
 * Drives the mission-select menu. Start loads saved progress, settings and the chosen fighter from
 * PlayerPrefs into static fields, paints the fighter and difficulty selections, and spawns
 * background ships after 1.5 seconds. Button handlers turn panels on and off, write changed
 * choices back to PlayerPrefs and redraw. The difficulty decides which pass counter becomes
 * unlocked_lv, and both the attack lock and the mission-open button compare that value against
 * game_lv. Launching a mission stores game_lv and hands off to the StartGame component, either at
 * once or after a 1.5-second calibration screen, and sets attack_start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuStart : MonoBehaviour
{
	/// <summary>
	/// Highest mission number. Start clamps pass_lv to it, and the mission arrows wrap between 1
	/// and this value.
	/// </summary>
	public static int maxlevel = 40;
	/// <summary>
	/// The mission currently shown by the arrows. It is saved under "game_lv" when an attack
	/// starts, so the next Start opens on the same mission.
	/// </summary>
	public static int game_lv = 1;
	/// <summary>
	/// Per-difficulty progress: DrawDiffcult maps diffcult 0 to pass0_lv, 2 to pass2_lv, 3 to
	/// pass3_lv, and 1 or any other value to pass_lv.
	/// </summary>
	public static int pass_lv = 1;
	public static int pass0_lv = 1;
	public static int pass2_lv = 1;
	public static int pass3_lv = 1;
	public static int plane_lv = 1;
	public static int plane1_lv = 1;
	public static int plane2_lv = 1;
	public static int plane3_lv = 1;
	public static int plane4_lv = 1;
	public static int base_lv = 1;
	public static int isXReverse = 1;
	public static int isYReverse = 1;
	/// <summary>
	/// A 1 to 10 step that Setup_Effect_Vol turns into the AudioListener volume.
	/// </summary>
	public static int Effect_Volume = 8;
	public static int laser_lv = 1;
	public static int laser1_lv = 1;
	public static int laser2_lv = 1;
	public static int laser3_lv = 1;
	public static int laser4_lv = 1;
	public static int light_lv = 1;
	public static int light1_lv = 1;
	public static int light2_lv = 1;
	public static int light3_lv = 1;
	public static int light4_lv = 1;
	/// <summary>
	/// When 1, But_GoAttack loads at once; any other value shows CalibrateObj first.
	/// </summary>
	public static int isctype1 = 1;
	public static int control_sen = 3;
	/// <summary>
	/// 0 to 3, set by Button_Easy, Button_Normal, Button_Hard and Button_Super.
	/// </summary>
	public static int diffcult = 1;
	public static int laser_style = 1;
	public static bool load_3dbackground = true;

	public static int setting_mode;
	public const int MODE_SETTINGS = 0;
	public const int MODE_UPGRADE = 1;
	public static int game_score;
	/// <summary>
	/// 0 to 4; it picks the highlighted select frame. Value 4 (SelectFalcon) also changes the text
	/// for missions 12 and 24.
	/// </summary>
	public static int fighter_type;

	public GUISkin skin;
	public AudioClip sound_btn;
	
	public GameObject mission;
	public GameObject FalconLockInfo;
	public GameObject CalibrateObj;
	public GameObject GoldenText;
	public GameObject MissionText;
	public GameObject MissionImg;
	public GameObject UpgradS;
	public GameObject SettingS;
	public GameObject SelectWingALL;
	public GameObject SelectXWing;
	public GameObject SelectYWing;
	public GameObject SelectAWing;
	public GameObject SelectBWing;
	public GameObject SelectFalcon;
	public GameObject DiffcultG;
	public GameObject XWingImg;
	public GameObject YWingImg;
	public GameObject AWingImg;
	public GameObject BWingImg;
	public GameObject FalconImg;
	public GameObject FalconLockimg;
	public GameObject EasyBut;
	public GameObject NormalBut;
	public GameObject HardBut;
	public GameObject HardLockImg;
	public GameObject SuperBut;
	public GameObject SuperLockImg;
	public GameObject SelectMisionG;
	public GameObject AttackText;
	public GameObject AttackLock;

	/// <summary>
	/// Reused: Start points it first at GoldenText and then at AttackText, and the arrow handlers
	/// point it at AttackText again.
	/// </summary>
	private Text instruction;
	private Text minstruction;
	
	public Sprite tie1;
	public Sprite tie3;
	public Sprite tied;
	public Sprite falcon;
	public Sprite stard1;
	public Sprite stard2;
	public Sprite stard3;
	public Sprite frigate;
	public Sprite cannon;
	public Sprite shuttle;
	public Sprite shieldg;
	public Sprite selectn;
	public Sprite selecty;
	public Sprite xwingimg;
	public Sprite ywingimg;
	public Sprite awingimg;
	public Sprite bwingimg;
	public Sprite falconimg;
	public Sprite selectimg;
	public Sprite unselectimg;
	public Sprite calibrate;
	public Sprite deathstarimg;
	public Sprite turbotowerimg;
	public Sprite slaveimg;
	public Sprite dockwingimg;
	public Sprite corveetimg;
	public Sprite transportimg;

	public GameObject BackGTie1;
	public GameObject BackGTie2;
	public GameObject BackGTie3;
	public GameObject BackEnemySpawn;
	public GameObject BackFriendSpawn;
	public GameObject BackFalcon;

	/// <summary>
	/// Reset to false on every Start and set to true once loading has been handed to StartGame.
	/// </summary>
	public static bool attack_start = false;
	/// <summary>
	/// Highest playable mission for the current difficulty. Only DrawDiffcult writes it.
	/// </summary>
	private int unlocked_lv = 1;

	void Start ()
	{
		attack_start = false;
		// The second argument is the value used when the key has never been saved, so a first run
		// starts on mission 1 with 0 gold.
		game_lv = PlayerPrefs.GetInt ("game_lv",1);
		pass_lv = PlayerPrefs.GetInt ("pass_lv",1);
		pass0_lv = PlayerPrefs.GetInt ("pass0_lv",1);
		pass2_lv = PlayerPrefs.GetInt ("pass2_lv",1);
		pass3_lv = PlayerPrefs.GetInt ("pass3_lv",1);
		game_score = PlayerPrefs.GetInt ("game_score",0);
		plane_lv = PlayerPrefs.GetInt ("plane_lv",1);
		plane1_lv = PlayerPrefs.GetInt ("plane1_lv",1);
		plane2_lv = PlayerPrefs.GetInt ("plane2_lv",1);
		plane3_lv = PlayerPrefs.GetInt ("plane3_lv",1);
		plane4_lv = PlayerPrefs.GetInt ("plane4_lv",1);
		base_lv = PlayerPrefs.GetInt ("base_lv" ,1);
		isXReverse = PlayerPrefs.GetInt ("isXReverse",0);
		isYReverse = PlayerPrefs.GetInt ("isYReverse",1);
		Effect_Volume = PlayerPrefs.GetInt ("Effect_Volume",8);
		laser_lv = PlayerPrefs.GetInt ("laser_lv" ,1);
		laser1_lv = PlayerPrefs.GetInt ("laser1_lv",1);
		laser2_lv = PlayerPrefs.GetInt ("laser2_lv",1);
		laser3_lv = PlayerPrefs.GetInt ("laser3_lv",1);
		laser4_lv = PlayerPrefs.GetInt ("laser4_lv",1);
		light_lv = PlayerPrefs.GetInt ("light_lv",1);
		light1_lv = PlayerPrefs.GetInt ("light1_lv",1);
		light2_lv = PlayerPrefs.GetInt ("light2_lv",1);
		light3_lv = PlayerPrefs.GetInt ("light3_lv",1);
		light4_lv = PlayerPrefs.GetInt ("light4_lv",1);
		isctype1 = PlayerPrefs.GetInt ("isctype1",1);
		control_sen = PlayerPrefs.GetInt ("control_sen",5);
		fighter_type = PlayerPrefs.GetInt ("fighter_type",0);
		diffcult = PlayerPrefs.GetInt ("diffcult",1);
		laser_style = PlayerPrefs.GetInt ("laser_style",1);

		// override pass level
		if (pass_lv > maxlevel) {
			pass_lv = maxlevel;
		}
		
		instruction = GoldenText.GetComponent<Text>();
		instruction.text = "" + game_score;
		// The attack label reads like "Attack 3/40".
		instruction = AttackText.GetComponent<Text>();
		instruction.text = "Attack "+game_lv+"/"+maxlevel;

		//	SelectWing
		if (fighter_type == 1) {
			Show_DisselectAllWingImg ();
			Image img = SelectYWing.GetComponent<Image> ();
			img.sprite = selecty;
			ReDrawAllWing_Img ();
		} else if (fighter_type == 2) {
			Show_DisselectAllWingImg ();
			Image img = SelectAWing.GetComponent<Image> ();
			img.sprite = selecty;
			ReDrawAllWing_Img ();
		} else if (fighter_type == 3) {
			Show_DisselectAllWingImg ();
			Image img = SelectBWing.GetComponent<Image> ();
			img.sprite = selecty;
			ReDrawAllWing_Img ();
		} else if (fighter_type == 4) {
			Show_DisselectAllWingImg ();
			Image img = SelectFalcon.GetComponent<Image> ();
			img.sprite = selecty;
			ReDrawAllWing_Img ();
		} else { //	X-Wing
			Show_DisselectAllWingImg ();
			Image img = SelectXWing.GetComponent<Image> ();
			img.sprite = selecty;
			ReDrawAllWing_Img ();
		}

		// Order matters here. DrawDiffcult sets unlocked_lv and the lock images, and it must run
		// before any mission can be opened.
		Setup_Effect_Vol ();
		DrawDiffcult ();
		// Invoke looks the method up by its string name, so renaming Generator_Pre_Tie would stop
		// the call without a compile error.
		Invoke ("Generator_Pre_Tie", 1.5f);
	}

	void Generator_Pre_Tie()
	{
		// Spawns six prefabs at fixed world positions with no rotation. Each Start adds a fresh
		// set.
		Instantiate (BackGTie1, new Vector3(-0,-130,-16), Quaternion.identity);
		Instantiate (BackGTie2, new Vector3(-100,0,60), Quaternion.identity);
		Instantiate (BackGTie3, new Vector3(0,73,70), Quaternion.identity);
		Instantiate (BackFalcon, new Vector3(276,-281,427), Quaternion.identity);
		Instantiate (BackEnemySpawn, new Vector3(0,0,600), Quaternion.identity);
		Instantiate (BackFriendSpawn, new Vector3(0,0,-200), Quaternion.identity);
	}
	
	void Update()
	{
		//	Android Back Key
		if (Input.GetKey(KeyCode.Escape))
		{
			// GetKey stays true while the key is held, so quitting fires on the first frame the
			// key is down.
			Application.Quit();
		}
	}
	
	/// <summary>
	/// The mapping is not linear below 7: step 6 gives 0.5, step 3 gives 0.1, and step 1 mutes all
	/// audio.
	/// </summary>
	public static void Setup_Effect_Vol()
	{
		float volume;
		
		volume = 0.8f;
		
		// A value outside 1 to 10 matches no case and keeps the 0.8 set above.
		switch (Effect_Volume) 
		{
		case 10:
			volume = 1.0f; break;
		case 9:
			volume = 0.9f; break;
		case 8:
			volume = 0.8f; break;
		case 7:
			volume = 0.7f; break;
		case 6:
			volume = 0.5f; break;
		case 5:
			volume = 0.3f; break;
		case 4:
			volume = 0.2f; break;
		case 3:
			volume = 0.1f; break;
		case 2:
			volume = 0.02f; break;
		case 1:
			volume = 0.0f; break;
			
		}
		
		AudioListener.volume = volume;

	}

	/// <summary>
	/// Closes the lock notice and the mission panel and brings back the five menu groups that the
	/// locked branch of But_SelectFalcon hid.
	/// </summary>
	public void	But_CancelLockInfo()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		FalconLockInfo.SetActive (false);
		mission.SetActive (false);
		UpgradS.SetActive (true);
		SettingS.SetActive (true);
		SelectWingALL.SetActive (true);
		DiffcultG.SetActive (true);
		SelectMisionG.SetActive (true);
	}

	/// <summary>
	/// Puts the unselected frame on all five fighters, so the caller can then highlight exactly
	/// one.
	/// </summary>
	private void	Show_DisselectAllWingImg()
	{
		Image img = SelectYWing.GetComponent<Image>();
		img.sprite = selectn;
		
		img = SelectXWing.GetComponent<Image>();
		img.sprite = selectn;
		
		img = SelectAWing.GetComponent<Image>();
		img.sprite = selectn;
		
		img = SelectBWing.GetComponent<Image>();
		img.sprite = selectn;
		
		img = SelectFalcon.GetComponent<Image>();
		img.sprite = selectn;
	}

	/// <summary>
	/// Resets all five fighter icons to their own sprites. Every selection path calls it after
	/// changing the frames.
	/// </summary>
	private void	ReDrawAllWing_Img ()
	{
		Image img;
	
		img = YWingImg.GetComponent<Image>();
		img.sprite = ywingimg;
		
		img = XWingImg.GetComponent<Image>();
		img.sprite = xwingimg;
		
		img = AWingImg.GetComponent<Image>();
		img.sprite = awingimg;
		
		img = BWingImg.GetComponent<Image>();
		img.sprite = bwingimg;
		
		img = FalconImg.GetComponent<Image>();
		img.sprite = falconimg;		
	}

	public void	But_SelectFalcon()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		// Locked only while both counters are below 13. For example, pass_lv 12 with pass0_lv 13
		// already unlocks it. When locked, the handler shows the notice and leaves fighter_type
		// unchanged.
		if (pass_lv < 13 && pass0_lv < 13) {
			UpgradS.SetActive (false);
			SettingS.SetActive (false);
			SelectWingALL.SetActive (false);
			DiffcultG.SetActive (false);
			SelectMisionG.SetActive (false);
			FalconLockInfo.SetActive (true);
			return;
		}
		//	so next please show Millinueu Falcon
		Show_DisselectAllWingImg ();
		
		Image img = SelectFalcon.GetComponent<Image>();
		img.sprite = selecty;
		
		ReDrawAllWing_Img ();
		
		// Saves only on a real change; the frames are redrawn either way.
		if(fighter_type != 4)
		{
			fighter_type = 4;
			PlayerPrefs.SetInt("fighter_type", fighter_type);
		}
	}
	
	public void Button_Easy()
	{
		// The click sound plays even when the choice is unchanged. A repeat press returns before
		// saving or redrawing.
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		if (diffcult == 0)
			return;
		diffcult = 0;
		PlayerPrefs.SetInt ("diffcult", diffcult);
		DrawDiffcult ();
	}
	
	public void Button_Normal()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		if (diffcult == 1)
			return;
		diffcult = 1;
		PlayerPrefs.SetInt ("diffcult", diffcult);
		DrawDiffcult ();
	}
	
	public static bool hard_lock = false;
	
	public void Button_Hard()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		// hard_lock comes from the last DrawDiffcult run, so a locked press returns before
		// diffcult changes.
		if (hard_lock)
			return;
		if (diffcult == 2)
			return;
		diffcult = 2;
		PlayerPrefs.SetInt ("diffcult", diffcult);
		DrawDiffcult ();
	}
	
	private bool super_lock = false;
	
	public void Button_Super()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		if (super_lock)
			return;
		if (diffcult == 3)
			return;
		diffcult = 3;
		PlayerPrefs.SetInt ("diffcult", diffcult);
		DrawDiffcult ();
	}
	
	/// <summary>
	/// Resets all four difficulty buttons, highlights the current one, picks unlocked_lv, refreshes
	/// the hard, super and fighter lock images, and finally redraws the attack lock.
	/// </summary>
	private void DrawDiffcult()
	{
		Image img;
		
		img = EasyBut.GetComponent<Image>();
		img.sprite = unselectimg;
		
		img = NormalBut.GetComponent<Image>();
		img.sprite = unselectimg;
		
		img = HardBut.GetComponent<Image>();
		img.sprite = unselectimg;
		
		img = SuperBut.GetComponent<Image>();
		img.sprite = unselectimg;
		
		if (diffcult == 0) 
		{
			unlocked_lv = pass0_lv;
			img = EasyBut.GetComponent<Image>();
			img.sprite = selectimg;
		} 
		else if (diffcult == 2) 
		{
			unlocked_lv = pass2_lv;
			img = HardBut.GetComponent<Image>();
			img.sprite = selectimg;
		} 
		else if (diffcult == 3) 
		{
			unlocked_lv = pass3_lv;
			img = SuperBut.GetComponent<Image>();
			img.sprite = selectimg;
		} 
		else 
		{
			unlocked_lv = pass_lv;
			img = NormalBut.GetComponent<Image>();
			img.sprite = selectimg;
		}
		
		// Hard unlocks from pass_lv reaching 29. Super unlocks from pass2_lv reaching 29, so it
		// can only open through progress on hard.
		if (pass_lv < 29) 
		{
			hard_lock = true;
			HardLockImg.SetActive (true);
		} 
		else 
		{
			hard_lock = false;
			HardLockImg.SetActive (false);
		}
		
		// The same rule that But_SelectFalcon checks, shown here as an image.
		if (pass_lv < 13 && pass0_lv < 13)
			FalconLockimg.SetActive (true);
		else
			FalconLockimg.SetActive (false);
		
		if (pass2_lv < 29) 
		{
			super_lock = true;
			SuperLockImg.SetActive (true);
		} 
		else 
		{
			super_lock = false;
			SuperLockImg.SetActive (false);
		}
		
		// unlocked_lv has just changed, so the attack lock must be refreshed with it.
		Draw_AttackLock();
	}
	
	/// <summary>
	/// Sets the briefing text and picture for game_lv, one case per mission from 1 to 40. It looks
	/// up both components again on every call.
	/// </summary>
	public void	SetMissionText()
	{
		minstruction = MissionText.GetComponent<Text>();
		Image img = MissionImg.GetComponent<Image>();
		
		switch (game_lv) 
		{
		case 1:
			minstruction.text = "Target: Destroy 5 Ties";
			img.sprite = tie1;
			break;
		case 2:
			minstruction.text = "Target: Destroy 8 Ties";
			img.sprite = tie1;
			break;
		case 3:
			minstruction.text = "Destroy Deflector-Shield Generator";
			img.sprite = stard1;
			break;
		case 4:
			minstruction.text = "Help Frigate to destory at least 6 Ties";
			img.sprite = frigate;
			break;
		case 5:
			minstruction.text = "Target: Shield Genetrator";
			img.sprite = shieldg;
			break;
		case 6:
			minstruction.text = "Target: Destroy 2 Turbolaser Turrets";
			img.sprite = stard2;
			break;
		case 7:
			minstruction.text = "Target: Destroy 2 Space Cannons";
			img.sprite = cannon;
			break;
		case 8:
			minstruction.text = "Help Frigate to destory at least 12 Ties";
			img.sprite = frigate;
			break;
		case 9:
			minstruction.text = "Target: Destroy 4 Space Cannons";
			img.sprite = cannon;
			break;
		case 10:
			minstruction.text = "Target: Destroy 8 Ties";
			img.sprite = tie3;
			break;
		case 11:
			minstruction.text = "Target: Destroy 4 Turbolaser Turrets";
			img.sprite = stard2;
			break;
		case 12:
			// Missions 12 and 24 give the fighter_type 4 pilot a turret target in place of the
			// rescue target.
			if(fighter_type == 4) {
				minstruction.text = "Target: Destroy 5 Turbolaser Turrets";
				img.sprite = stard2;
			} else {
				minstruction.text = "Target: Rescue Millenium Falcon";
				img.sprite = falcon;
			}
			break;
		case 13:
			minstruction.text = "Target: Destroy 5 Space Cannons";
			img.sprite = cannon;
			break;
		case 14:
			minstruction.text = "Stop Shuttle back to the Death Star ";
			img.sprite = shuttle;
			break;
		case 15:
			minstruction.text = "Help Frigate to destory at least 15 Ties";
			img.sprite = tie3;
			break;
		case 16:
			minstruction.text = "Help Frigate to destory at least 20 Ties";
			img.sprite = frigate;
			break;
		case 17:
			minstruction.text = "Target: Destroy 22 Ties";
			img.sprite = tie3;
			break;
		case 18:
			minstruction.text = "Stop 2 Shuttles back to the Death Star ";
			img.sprite = shuttle;
			break;
		case 19:
			minstruction.text = "Target: Destroy 6 Turbolaser Turrets";
			img.sprite = stard2;
			break;
		case 20:
			minstruction.text = "Target: Star Destroyer";
			img.sprite = stard3;
			break;
		case 21:
			minstruction.text = "Target: Destroy 8 Space Cannons";
			img.sprite = cannon;
			break;
		case 22:
			minstruction.text = "Stop 3 Shuttles back to the Death Star ";
			img.sprite = shuttle;
			break;
		case 23:
			minstruction.text = "Target: 2 Star Destroyer";
			img.sprite = stard3;
			break;
		case 24:
			if(fighter_type == 4) {
				minstruction.text = "Target: Destroy 7 Turbolaser Turrets";
				img.sprite = stard2;
			} else {
				minstruction.text = "Target: Rescue Millenium Falcon";
				img.sprite = falcon;
			}
			break;
		case 25:
			minstruction.text = "Target: Destroy 2 Shield Genetrator";
			img.sprite = shieldg;
			break;
		case 26:
			minstruction.text = "Target: Into Death Star and Destroy 15 Enemies";
			img.sprite = deathstarimg;
			break;	
		case 27:
			minstruction.text = "Target: Turbolaser Towers";
			img.sprite = turbotowerimg;
			break;
		case 28:
			minstruction.text = "Time to face Vader \n Target: Vader's Tie";
			img.sprite = tie3;
			break;
		case 29:
			minstruction.text = "Drop a bomb into the hole";
			img.sprite = deathstarimg;
			break;
		case 30:
			minstruction.text = "New Threat\n Target: Secret Dock";
			img.sprite = tied;
			break;
		case 31:
			minstruction.text = "Ace pilot\n Target: Tie Defender";
			img.sprite = tied;
			break;
		case 32:
			minstruction.text = "Stop Slave I into the planet";
			img.sprite = slaveimg;
			break;
		case 33:
			minstruction.text = "Protect the docked Wings";
			img.sprite = dockwingimg;
			break;
		case 34:
			minstruction.text = "Ambush: Slave I";
			img.sprite = slaveimg;
			break;
		case 35:
			minstruction.text = "Save our battleships\n Target: Star Destroyer";
			img.sprite = corveetimg;
			break;
		case 36:
			minstruction.text = "Protect our transport";
			img.sprite = transportimg;
			break;
		case 37:
			minstruction.text = "Help Corvette destory 20 Ties";
			img.sprite = corveetimg;
			break;
		case 38:
			minstruction.text = "Stop Slave I into the planet";
			img.sprite = slaveimg;
			break;
		case 39:
			minstruction.text = "Destroy Turbolaser Towers\n Do not attack alone";
			img.sprite = turbotowerimg;
			break;
		case 40:
			minstruction.text = "Target: Destroy 35 Ties";
			img.sprite = tie3;
			break;
		// An out-of-range game_lv gets placeholder text and keeps whatever sprite the image
		// already had.
		default:
			minstruction.text = "Unknow";
			break;

		}
	}

	/// <summary>
	/// Hides the selection panels and saves game_lv before the hand-off.
	/// </summary>
	public void But_GoAttack()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		mission.SetActive (false);
		SelectWingALL.SetActive (false);
		DiffcultG.SetActive (false);
		SelectMisionG.SetActive (false);
		PlayerPrefs.SetInt ("game_lv", game_lv);
		// Finds the StartGame component on this object by its type name.
		StartGame str = GetComponent("StartGame") as StartGame;
		if (isctype1 == 1) 
		{
			str.Test ("Loading game", "Loading....");
			attack_start = true;
		} 
		else 
		{
			Show_Calibrate ();
			// The calibration image stays up for 1.5 seconds, then Loading_Game hides it and
			// starts loading. Both paths end with attack_start set to true.
			Invoke ("Loading_Game", 1.5f);
		}
	}

	public void But_CancelAttack()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		mission.SetActive (false);
		UpgradS.SetActive (true);
		SettingS.SetActive (true);
		SelectWingALL.SetActive (true);
		DiffcultG.SetActive (true);
		SelectMisionG.SetActive (true);
	}

	public void	Draw_AttackLock()
	{
		// Mission game_lv is playable when unlocked_lv is at least game_lv. For example, unlocked_lv 5
		// unlocks missions 1 to 5 and shows the lock on 6.
		if (unlocked_lv > game_lv-1) {
			AttackLock.SetActive (false);
		} else {
			AttackLock.SetActive (true);
		}
	}
	
	public void	But_SelectMissionL()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		// Wraps backward: from mission 1 it goes to 40. It only redraws the label and lock and
		// does not check unlocked_lv.
		game_lv--;
		if (game_lv < 1)
			game_lv = maxlevel;
		instruction = AttackText.GetComponent<Text>();
		instruction.text = "Attack "+game_lv+"/"+maxlevel;
		Draw_AttackLock();
	}

	public void	But_SelectMissionR()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		// Wraps forward: from mission 40 it goes to 1.
		game_lv++;
		if (game_lv > maxlevel)
			game_lv = 1;
		instruction = AttackText.GetComponent<Text>();
		instruction.text = "Attack "+game_lv+"/"+maxlevel;
		Draw_AttackLock();
	}

	public void	But_SelectMissionS()
	{
		// Opens the briefing only when the mission is unlocked; otherwise only the click sound
		// plays.
		if (unlocked_lv >= game_lv) {
			mission.SetActive (true);
			GetComponent<AudioSource>().PlayOneShot(sound_btn);
			UpgradS.SetActive (false);
			SettingS.SetActive (false);
			SelectWingALL.SetActive (false);
			DiffcultG.SetActive (false);
			SelectMisionG.SetActive (false);
			SetMissionText ();
		} 
		else 
		{
			GetComponent<AudioSource>().PlayOneShot(sound_btn);
		}
	}

	private void	Show_Calibrate()
	{
		CalibrateObj.SetActive (true);
	}
	
	/// <summary>
	/// Runs only through the Invoke in But_GoAttack, after the calibration delay.
	/// </summary>
	private void	Loading_Game()
	{
		CalibrateObj.SetActive (false);
		StartGame str = GetComponent("StartGame") as StartGame;
		str.Test ("Loading game", "Tilt Calibrate");
		attack_start = true;
	}
}
