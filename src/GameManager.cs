/*
 * Sets up each level of a space combat game when its scene loads, then counts the kills that level
 * needs. Awake enables the fighter chosen in MenuStart.fighter_type and picks the cannon and star
 * destroyer prefabs for MenuStart.diffcult. It then resets the shared static flags and, for
 * MenuStart.game_lv, sets the pass count, weapon lock and target kind and spawns that level's
 * scenery, allies and enemies. During play, AddScore is called for each destroyed object and
 * lowers game_pass_cnt only when the object's name matches the current target kind. The other
 * public methods open and close the Death Star surface, respawn a cannon five seconds after one is
 * reported dead, clear the count once no "BigShip"-tagged object is left, and switch the UI into
 * mode 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Kills still needed to pass the level. It is static, so it outlives a scene reload until
	/// Awake sets it again; AddScore counts it down and Check_StarDestroy can set it straight to 0.
	/// </summary>
	public static int game_pass_cnt = 5;  //小戰機要擊中幾個才? default 5

	//enemy_type
	public static int TARGET_TIE=1;		 //tie fighter
	public static int TARGET_STARD=2;	 //star destroyer
	public static int TARGET_CANON=3;	 //canon
	public static int TARGET_SHUTTLE=4;	 //Shuttle
	public static int TARGET_SSHIELD=5;	//star destroyer shields
	public static int TARGET_TURBOL=6;	//Turbolaser tower
	public static int TARGET_SHIELDG=7;	//Shield Generator
	public static int TARGET_TOWER=8;	//Laser_Tower
	public static int TARGET_VADER=9;	//Vader Tie fighter
	public static int TARGET_HOLE=10;	//Exhaust vent
	public static int TARGET_DOCKTIE=11;	//Tie Defender (Dock)
	public static int TARGET_TIEDENFEDER=12;//Tie Defender
	public static int TARGET_SLAVE=13;	//Slave I(Clone)
	public static int TARGET_DOCKWING=14;

	/// <summary>
	/// Set per level in Awake. It is true only in levels 13, 17, 18, 21, 22 and 26. The default
	/// case leaves it as it was.
	/// </summary>
	public static bool weapon_lock=false;	//禁用所有武器快捷鍵

	/// <summary>
	/// Chosen per level in Awake and read by AddScore on every kill. The default case does not set
	/// it, so an unknown level keeps the previous value.
	/// </summary>
	public static int target_type=TARGET_TIE;
	/// <summary>
	/// Score and Killed are zeroed in Start and raised together by AddScore.
	/// </summary>
	public int Score;	//score
	public int Killed; //How many enemies have been killed
	/// <summary>
	/// Awake sets this to 2 in levels 10, 15 and 26 and to 0 in the other numbered levels.
	/// </summary>
	public static int enemy_type=0;  	 //0-No prefab 1-Imperial Star Destroyer 2- Imperial Star Destroyer Normal

	/// <summary>
	/// The player's root object. Level 27 moves it to (-4500, 50, 40000), 5500 units along x from
	/// where that level places the Death Star surface.
	/// </summary>
	public GameObject UserObj;
	/// <summary>
	/// Scene objects for the five player craft. Awake leaves exactly one of them active.
	/// </summary>
	public GameObject XWingObj;	//X-wings
	public GameObject YWingObj;	//Y-wings
	public GameObject AWingObj;	//A-wings
	public GameObject BWingObj;	//B = wings
	public GameObject FalconObj; //MILLENNIUM FALCON

	/// <summary>
	/// Ally prefab. It is spawned in levels 1, 2, 10, 15, 20, 28 and 40 only when the player is not
	/// flying the Falcon (fighter_type 4), and in levels 12 and 24 only in their non-Falcon branch.
	/// </summary>
	public GameObject FalconFriend; //MILLENNIUM FALCON

	public GameObject sun;		//sun
	public GameObject bluesun;  //bluesun
	public GameObject planet1;
	public GameObject planet2;
	public GameObject planet3;
	public GameObject planet4; //Dantooine
	public GameObject planet5;
	public GameObject asteroid;
	public GameObject blackhole1;
	public GameObject blackhole2;
	public GameObject blackhole3;
	/// <summary>
	/// Awake copies one of these four into Canon, chosen by difficulty.
	/// </summary>
	public GameObject CanonNormal;
	public GameObject CanonEasy;
	public GameObject CanonHard;
	public GameObject CanonSuper;
	/// <summary>
	/// Awake copies one of these four into starDestroyer1, chosen by difficulty.
	/// </summary>
	public GameObject starDestroyerNormal;	//star destroyer
	public GameObject starDestroyerEasy;	//star destroyer Easy
	public GameObject starDestroyerHard;	//star destroyer Hard
	public GameObject starDestroyerSuper;	//star destroyer Super
	public GameObject VaderTie;	//TIE FIGHTER - Imperial - Darth Vader 

	public GameObject TieDefender; //TIE Defender
	public GameObject ShieldG;
	public GameObject DeathStar;
	public GameObject DeathStarSurface;
	public GameObject TrenchObj;
	public GameObject DeathPlane;
	public GameObject Shuttle;
	public GameObject slaveRunner;	//Slave I(Clone)

	/// <summary>
	/// Scene allies. Levels 12 and 24 destroy whichever of them exist when the player is not in the
	/// Falcon, and spawn FalconFriend in their place.
	/// </summary>
	public GameObject FriendX;
	public GameObject FriendY;
	public GameObject FriendA;
	public GameObject FriendB;

	/// <summary>
	/// Two copies are spawned at the end of Awake whenever pre_tie_gen is still true.
	/// </summary>
	public GameObject PresetTie;	//預置的TIE FIGHTER
	public GameObject CorvetteAttack;	
	public GameObject CorvetteAttackM;
	public GameObject CorvetteDocked;	//讓我們的飛機停靠
	public GameObject CorvetteDead1;	//shoot Corvette
	public GameObject CorvetteDead2;	//shoot Corvette
	public GameObject ProtonCannon;		//圍牆上的魚炮
	public GameObject CannonBase;

	public GameObject TrenchPreTie;
	public GameObject DockTie;
	public GameObject TransportObj;		//TIE Transport
	public GameObject mship;			//Mon calamari star cruiser

	public Rigidbody clone;

	/// <summary>
	/// Awake resets this to true each time. Only levels 26, 29, 30 and 34 clear it, which skips the
	/// two preset TIE fighters.
	/// </summary>
	bool pre_tie_gen = true;  //是否預置TIE FIGHETER，通常放在機場那關
	/// <summary>
	/// Written by Reborn and read by Regenrate. Only the latest position is kept.
	/// </summary>
	Vector3 reborn_position;
	/// <summary>
	/// Awake resets this to false. Levels 27 and 29 and Into_DeathStar set it; Out_DeathStar clears
	/// it.
	/// </summary>
	public static bool inTheDeathStar=false;
	/// <summary>
	/// Awake resets this to false, and only level 29 sets it.
	/// </summary>
	public static bool intrench=false;
	/// <summary>
	/// Awake resets this to false. Levels 26 and 34 set it, and Into_DeathStar clears it again.
	/// </summary>
	public static bool donotGenerate=false;  //不產生敵機
	/// <summary>
	/// Awake resets this to 0; no method here changes it afterwards.
	/// </summary>
	public static int game_fail_cnt=0;

	/// <summary>
	/// The cannon prefab for the chosen difficulty. Levels 7, 9, 13 and 21 place it, and Regenrate
	/// places it again at a respawn point.
	/// </summary>
	GameObject Canon;
	/// <summary>
	/// The current Death Star surface instance. Level 27 or Into_DeathStar stores it, and
	/// Out_DeathStar destroys the instance held here.
	/// </summary>
	GameObject SurfaceClone;
	GameObject DeathSClone;
	/// <summary>
	/// The star destroyer prefab for the chosen difficulty, placed by many of the level cases.
	/// </summary>
	GameObject starDestroyer1;

	/// <summary>
	/// Unity runs Awake before Start. The order matters here: the fighter is chosen first, then the
	/// difficulty prefabs, because the level switch instantiates Canon and starDestroyer1. The
	/// static flags are reset next, then the level case may override them, and pre_tie_gen is read
	/// only after that case has run.
	/// </summary>
	void Awake(){

		//開啟飛機
		if(MenuStart.fighter_type==1){
			XWingObj.SetActive(false);	//preset Y-wings
			YWingObj.SetActive(true);
			AWingObj.SetActive(false);
			BWingObj.SetActive(false);	//B wings
			FalconObj.SetActive(false);
		}else if(MenuStart.fighter_type==2){
			XWingObj.SetActive(false);	//preset Y-wings
			YWingObj.SetActive(false);
			AWingObj.SetActive(true);
			BWingObj.SetActive(false); //B wings
			FalconObj.SetActive(false);
		}else if(MenuStart.fighter_type==3){
			XWingObj.SetActive(false);	//preset Y-wings
			YWingObj.SetActive(false);
			AWingObj.SetActive(false);
			BWingObj.SetActive(true); //B wings
			FalconObj.SetActive(false);
		}else if(MenuStart.fighter_type==4){
			XWingObj.SetActive(false);	//选择游戏的飞机 Y-wings
			YWingObj.SetActive(false);
			AWingObj.SetActive(false);
			BWingObj.SetActive(false); //B wings
			FalconObj.SetActive(true);
		}else{ 
			XWingObj.SetActive(true);
			YWingObj.SetActive(false);
			AWingObj.SetActive(false);
			BWingObj.SetActive(false); //B wings
			FalconObj.SetActive(false);
		}
		Debug.Log("Enable Wings");

		//cannon generator type
		if(MenuStart.diffcult==0){
			Canon=CanonEasy;
			starDestroyer1=starDestroyerEasy;
		}else if(MenuStart.diffcult==2){
			Canon=CanonHard;
			starDestroyer1=starDestroyerHard;
		}else if(MenuStart.diffcult==3){
			Canon=CanonSuper;
			starDestroyer1=starDestroyerSuper;
		}else{
			Canon=CanonNormal;
			starDestroyer1=starDestroyerNormal;
		}

		// These flags are static and would otherwise carry over from the previous level, so they
		// are reset here before the level case sets what it needs.
		inTheDeathStar=false;  //for rotation or not
		intrench=false;	//Check trench
		pre_tie_gen=true; //預設自動産生TIE
		game_fail_cnt=0;
		donotGenerate=false;

		// Each numbered case sets the pass count, weapon lock, target kind and enemy type, then
		// spawns the level's objects. An unmatched level reaches default, which sets only
		// game_pass_cnt to 35; the other statics keep their earlier values.
		switch(MenuStart.game_lv)
		{
			case 1: //Training_level1
					game_pass_cnt=5;  
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=0;
					if(MenuStart.fighter_type!=4){
						Instantiate(FalconFriend, new Vector3 (31, -24, -6145), Quaternion.identity);
					}
					Instantiate(sun, new Vector3 (-6444, 663, -1747), Quaternion.identity);
					Instantiate(planet1, new Vector3 (0, 0, -2867), Quaternion.identity);
					Instantiate(planet2, new Vector3 (-4614, 0, -10657), Quaternion.identity);	
					Instantiate(planet3, new Vector3 (9764, 0, -6987), Quaternion.identity);	
					break;
					
			case 2:	// Training_level2
					game_pass_cnt=8;  
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=0;
					if(MenuStart.fighter_type!=4){
						Instantiate(FalconFriend, new Vector3 (61, -64, -6145), Quaternion.identity);
					}
					Instantiate(planet4, new Vector3 (222, -1130, 1763), Quaternion.identity);
					break;

			case 3:	//deflector shield
					// Two kills of "Deflector-Shield(Clone)" pass this level, because AddScore's
					// TARGET_SSHIELD branch counts only that name.
					game_pass_cnt=2;  
					weapon_lock=false;
					target_type=TARGET_SSHIELD;
					enemy_type=0;
					//所有敵機銷毀之後~能量井才會産生
					Instantiate(starDestroyer1, new Vector3 (1000, -500, -4124),  Quaternion.Euler (0,180f,0));
					Instantiate(sun, new Vector3 (-6444, 663, -1747), Quaternion.identity); //前面一顆
					Instantiate(planet1, new Vector3 (0, 0, 2867), Quaternion.identity);
					Instantiate(planet2, new Vector3 (-4614, 0, -10657), Quaternion.identity);	
					Instantiate(planet3, new Vector3 (9764, 0, -6987), Quaternion.identity);	
					break;

			case 4:	//mission-02-modified  
					game_pass_cnt=6; 
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=0;	//Squadron_Tie (27)
					Instantiate(mship, new Vector3 (-1499, -258, -5194), Quaternion.identity);
					Instantiate(planet1, new Vector3 (0, 0, 2867), Quaternion.identity);
					Instantiate(planet2, new Vector3 (-4614, 0, -10657), Quaternion.identity);	
					Instantiate(planet3, new Vector3 (9764, 0, -6987), Quaternion.identity);	
					break;

			case 5:	//mission-03
					game_pass_cnt=1;  
					weapon_lock=false;
					target_type=TARGET_SHIELDG;
					enemy_type=0;
					/*在大約離第一個能量井5公里處會出現指揮，在離第二大能量井20公里以內就會有衛兵出現*/
					Instantiate(asteroid, new Vector3 (76, 23, -5541),  Quaternion.identity);			
					Instantiate(ShieldG, new Vector3 (330, -313, -5080),  Quaternion.identity);
					Instantiate(ShieldG, new Vector3 (-956, -513, -5280),  Quaternion.identity);

					break;
			case 6: //厲寒之地 hoth
					// Two star destroyers are placed here. With TARGET_TURBOL, two
					// "Turbolaser(Clone)" kills pass the level, and a destroyed solar reactor can
					// also end it through Check_StarDestroy.
					game_pass_cnt=2;
					weapon_lock=false;
					target_type=TARGET_TURBOL;
					enemy_type=0;
					Instantiate(sun, new Vector3 (-500, 663, -1747), Quaternion.identity); //前面一顆
					Instantiate(starDestroyer1, new Vector3 (1000, -500, -4124), Quaternion.Euler (0,180f,0));
					Instantiate(starDestroyer1, new Vector3 (2000, -800, -2124), Quaternion.Euler (0,180f,0));
					Instantiate(blackhole3, new Vector3 (614, -140, -5947), Quaternion.identity);
					break;
			case 7: //Training level 3 //dantooine
					game_pass_cnt=2;
					weapon_lock=false;
					target_type=TARGET_CANON;
					enemy_type=0;
					//飛機著陸之後就會産生，
					Instantiate(blackhole1, new Vector3 (-124, -100, -5900), Quaternion.identity);
					// Three cannons are placed but game_pass_cnt is 2. For example, destroying
					// "Cannon(Clone)" twice takes the count 2 to 1 to 0, and the third cannon does
					// not have to be destroyed.
					Instantiate(Canon, new Vector3 (-301, -70, -5278), Quaternion.identity);
					Instantiate(Canon, new Vector3 (-579, -70, -6100), Quaternion.identity);
					Instantiate(Canon, new Vector3 (230, -70, -5237), Quaternion.identity);
					break;
			case 8: //mission-04-modified
					game_pass_cnt=12; 
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=0;
					Instantiate(sun, new Vector3 (-6444, 663, -1747), Quaternion.identity); //前面一顆
					Instantiate(planet1, new Vector3 (0, 0, 2867), Quaternion.identity);
					Instantiate(planet2, new Vector3 (-4614, 0, -10657), Quaternion.identity);	
					Instantiate(planet3, new Vector3 (9764, 0, -6987), Quaternion.identity);	
					Instantiate(mship, new Vector3 (-1499, -258, -5194), Quaternion.identity);
					Instantiate(starDestroyer1, new Vector3 (1587, 0, -9000), Quaternion.identity);
					break;
			case 9: //Training level 4 //dantooine 
					game_pass_cnt=4;
					weapon_lock=false;
					target_type=TARGET_CANON;
					enemy_type=0;
					Instantiate(blackhole1, new Vector3 (-124, -100, -5900), Quaternion.identity);
					Instantiate(Canon, new Vector3 (-301, -70, -5278), Quaternion.identity);
					Instantiate(Canon, new Vector3 (-579, -70, -6100), Quaternion.identity);
					Instantiate(Canon, new Vector3 (230, -70, -5237), Quaternion.identity);
					break;
			case 10://mission-06 Tie + Star destroy(HP)
					game_pass_cnt=8;
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=2;
					Instantiate(starDestroyer1, new Vector3 (1587, 0, -9000), Quaternion.identity);
					Instantiate(planet5, new Vector3 (7500,-1500,5700), Quaternion.identity);	
					if(MenuStart.fighter_type!=4){
						Instantiate(FalconFriend, new Vector3 (61, -44, -6445), Quaternion.identity);
					}
					break;

			case 11://mission - 07 Star destroy
					game_pass_cnt=4;  
					weapon_lock=false;
					target_type=TARGET_TURBOL;
					enemy_type=0;
					//left star  - // right star +
					Instantiate(starDestroyer1, new Vector3 (-1500, 0, -3324),  Quaternion.Euler (0,180f,0));
					Instantiate(DeathStar, new Vector3 (700,-450,-3000), Quaternion.identity);
					Instantiate(DeathPlane, new Vector3 (-6570,-70,-4056), Quaternion.identity);	//死星表面
					break;
			case 12://mission-08 Hoth 死星
					// The Falcon is already the player's craft, so the Falcon branch turns the
					// level into a turbolaser hunt against a star destroyer; other craft hunt TIE
					// fighters beside an allied Falcon.
					if(MenuStart.fighter_type!=4){
						game_pass_cnt=5;
						weapon_lock=false;
						target_type=TARGET_TIE;
						enemy_type=0;
						//destroy
						if(FriendX){ Destroy(FriendX);	}
						if(FriendY){ Destroy(FriendY);	}
						if(FriendA){ Destroy(FriendA);	}
						if(FriendB){ Destroy(FriendB);	}
						Instantiate(FalconFriend, new Vector3 (61, -44, -6445), Quaternion.identity);
						Instantiate(planet4, new Vector3 (222, -1130, 1763), Quaternion.identity);
					}else{
						game_pass_cnt=5;
						weapon_lock=false;
						target_type=TARGET_TURBOL;
						enemy_type=0;
						Instantiate(starDestroyer1, new Vector3 (-1500, 0, -3324),  Quaternion.Euler (0,180f,0));
						Instantiate(planet4, new Vector3 (222, -1130, 1763), Quaternion.identity);
					}
					break;
			case 13:	//mission - 10 Star destroy 进攻版
					game_pass_cnt=5; 
					weapon_lock=true;
					target_type=TARGET_CANON;
					enemy_type=0;
					Instantiate(mship, new Vector3 (1500, -250, -7194), Quaternion.identity);
					Instantiate(blackhole1, new Vector3 (-124, -100, -5900), Quaternion.identity);
					Instantiate(Canon, new Vector3 (-301, -70, -5278), Quaternion.identity);
					Instantiate(Canon, new Vector3 (-579, -70, -6100), Quaternion.identity);
					Instantiate(Canon, new Vector3 (230, -70, -5237), Quaternion.identity);
					break;
			case 14://mission - 09 //discription合法錯誤
					game_pass_cnt=1;
					weapon_lock=false;
					target_type=TARGET_SHUTTLE;
					enemy_type=0;
					Instantiate(Shuttle, new Vector3 (-6, -22, -6451), Quaternion.identity);
					Instantiate(DeathStar, new Vector3 (700,-450,-1000), Quaternion.identity);
					Instantiate(DeathPlane, new Vector3 (-6570,-70,-4056), Quaternion.identity);	//死星表面
					break;
			case 15://mission -09  //DeathStar+Eagle -tie+ balckHole
					game_pass_cnt=15;
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=2;
					if(MenuStart.fighter_type!=4){
						Instantiate(FalconFriend, new Vector3 (31, -24, -6145), Quaternion.identity);
					}
					Instantiate(mship, new Vector3 (1500, -250, -7194), Quaternion.identity);
					Instantiate(blackhole1, new Vector3 (-124, -100, -5900), Quaternion.identity);	//Exhaust vent
					Instantiate(blackhole2, new Vector3 (814, -227, -4769), Quaternion.identity);	//Exhaust vent
					Instantiate(blackhole3, new Vector3 (614, -140, -5947), Quaternion.identity);	//Exhaust vent
					break; 
			case 16://mission -10
					game_pass_cnt=20;
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=0;
					Instantiate(mship, new Vector3 (-1499, -258, -5194), Quaternion.identity);
					Instantiate(blackhole1, new Vector3 (-124, -100, -5900), Quaternion.identity);	//Exhaust vent
					Instantiate(blackhole2, new Vector3 (814, -227, -4769), Quaternion.identity);	//Exhaust vent
					Instantiate(blackhole3, new Vector3 (614, -140, -5947), Quaternion.identity);	//Exhaust vent
					Instantiate(DeathStar, new Vector3 (700,-450,-3000), Quaternion.identity);
					break; 
			case 17://mission - 10 final
					game_pass_cnt=22; 
					weapon_lock=true;
					target_type=TARGET_TIE;
					enemy_type=0;
					Instantiate(sun, new Vector3 (-6444, 663, -1747), Quaternion.identity); //前面一顆
					Instantiate(planet1, new Vector3 (0, 0, 2867), Quaternion.identity);
					Instantiate(planet2, new Vector3 (-4614, 0, -10657), Quaternion.identity);	
					Instantiate(planet3, new Vector3 (9764, 0, -6987), Quaternion.identity);	
					Instantiate(starDestroyer1, new Vector3 (-1500, 0, -3324),  Quaternion.Euler (0,180f,0));
					Instantiate(DeathStar, new Vector3 (700,-450,-3000), Quaternion.Euler (0,190f,0));
					break; 
			case 18://mission - 09 //discription合法錯誤
					game_pass_cnt=2;
					weapon_lock=true;
					target_type=TARGET_SHUTTLE;
					enemy_type=0;
					Instantiate(Shuttle, new Vector3 (-6, -22, -6451), Quaternion.identity);
					Instantiate(Shuttle, new Vector3 (-26, -32, -6411), Quaternion.identity);
					Instantiate(DeathStar, new Vector3 (700,-450,-1000), Quaternion.Euler (0,190f,0));
					Instantiate(DeathPlane, new Vector3 (-6570,-70,-4056), Quaternion.identity);	//死星表面
					break;
			case 19://mission - 09 //discription合法錯誤
					game_pass_cnt=6;
					weapon_lock=false;
					target_type=TARGET_TURBOL;
					enemy_type=0;
					//left star  - // right star +
					Instantiate(starDestroyer1, new Vector3 (-1500, 0, -3324),  Quaternion.Euler (0,180f,0));
					Instantiate(starDestroyer1, new Vector3 (2000, -800, -2124),  Quaternion.Euler (0,180f,0));
					Instantiate(DeathStar, new Vector3 (700,-450,-3000), Quaternion.identity);
					Instantiate(DeathPlane, new Vector3 (-6570,-70,-4056), Quaternion.identity);	//死星表面
					break;
			case 20://Free mission -Revenge - 10
					// Target kind TARGET_STARD counts only "Solar reactor(Clone)", so one reactor
					// kill passes even though two star destroyers are placed.
					game_pass_cnt=1; 
					weapon_lock=false;
					target_type=TARGET_STARD;
					enemy_type=0;
					if(MenuStart.fighter_type!=4){
						Instantiate(FalconFriend, new Vector3 (61, -44, -6445), Quaternion.identity);
					}
					Instantiate(starDestroyer1, new Vector3 (-1500, 0, -3324),  Quaternion.Euler (0,180f,0));
					Instantiate(starDestroyer1, new Vector3 (1500, 0, -3324),  Quaternion.Euler (0,180f,0));
					Instantiate(planet5, new Vector3 (7500,-1500,5700), Quaternion.identity);	
					break;
			case 21:
					game_pass_cnt=8; 
					weapon_lock=true;
					target_type=TARGET_CANON;
					enemy_type=0;
					Instantiate(mship, new Vector3 (1500, -250, -7194), Quaternion.identity);
					Instantiate(blackhole1, new Vector3 (-124, -100, -5900), Quaternion.identity);
					Instantiate(Canon, new Vector3 (-301, -70, -5278), Quaternion.identity);
					Instantiate(Canon, new Vector3 (-579, -70, -6100), Quaternion.identity);
					Instantiate(Canon, new Vector3 (230, -70, -5237), Quaternion.identity);
					break;

			case 22:
					game_pass_cnt=3;	
					weapon_lock=true;
					target_type=TARGET_SHUTTLE;
					enemy_type=0;
					Instantiate(Shuttle, new Vector3 (-6, -22, -6451), Quaternion.identity);
					Instantiate(Shuttle, new Vector3 (-26, -32, -6411), Quaternion.identity);
					Instantiate(Shuttle, new Vector3 (26, -32, -6400), Quaternion.identity);
					Instantiate(DeathStar, new Vector3 (700,-450,-1000), Quaternion.Euler (0,190f,0));
					Instantiate(DeathPlane, new Vector3 (-6570,-70,-4056), Quaternion.identity);	//死星表面
					break;
			case 23://杜絕者
					game_pass_cnt=2;
					weapon_lock=false;
					target_type=TARGET_STARD;
					enemy_type=0;
					Instantiate(starDestroyer1, new Vector3 (-1500, 0, -3324),  Quaternion.Euler (0,180f,0));
					Instantiate(starDestroyer1, new Vector3 (1500, 0, -3024),  Quaternion.Euler (0,180f,0));
					Instantiate(DeathPlane, new Vector3 (-6570,-70,-4056), Quaternion.identity);	//死星表面
					break;
			case 24://mission-19 飛向死星//Star Destroy - no fire
					if(MenuStart.fighter_type!=4){
						game_pass_cnt=10;
						weapon_lock=false;
						target_type=TARGET_TIE;
						enemy_type=0;
						//destroy
						if(FriendX){ Destroy(FriendX);	}
						if(FriendY){ Destroy(FriendY);	}
						if(FriendA){ Destroy(FriendA);	}
						if(FriendB){ Destroy(FriendB);	}
						Instantiate(FalconFriend, new Vector3 (61, -44, -6445), Quaternion.identity);
						Instantiate(planet4, new Vector3 (222, -1130, 1763), Quaternion.identity);
					}else{
						game_pass_cnt=7;
						weapon_lock=false;
						target_type=TARGET_TURBOL;
						enemy_type=0;
						Instantiate(starDestroyer1, new Vector3 (-1500, 0, -3324),  Quaternion.Euler (0,180f,0));
						Instantiate(starDestroyer1, new Vector3 (2000, -800, -2124),  Quaternion.Euler (0,180f,0));
						Instantiate(DeathStar, new Vector3 (700,-450,-3000), Quaternion.identity);
						Instantiate(DeathPlane, new Vector3 (-6570,-70,-4056), Quaternion.identity);	//死星表面
					}
					break;
			case 25://mission-03
					game_pass_cnt=2;  
					weapon_lock=false;
					target_type=TARGET_SHIELDG;
					enemy_type=0;
					/*在大約離第一個能量井5公里處會出現指揮，在離第二大能量井20公里以內就會有衛兵出現*/
					Instantiate(asteroid, new Vector3 (76, 23, -5541),  Quaternion.identity);
					Instantiate(ShieldG, new Vector3 (330, -313, -5080),  Quaternion.identity);
					Instantiate(ShieldG, new Vector3 (-956, -513, -5280),  Quaternion.identity);
					break;
			case 26://mission-20 The Dark Strategy  //DeathStarD + Eagle -tie+ Star Destroy
					game_pass_cnt=15;
					weapon_lock=true;
					target_type=TARGET_TIE;
					enemy_type=2; //Star Destroy NoFire
					donotGenerate=true;
					pre_tie_gen=false;
					Instantiate(DeathStar, new Vector3 (0,-800,-4000), Quaternion.Euler (0,190f,0));
					break;
			case 27://mission-21 靠近死星//超過時間 notGenerate is false
					// Pass count follows difficulty: 0 gives 2, 2 gives 4, 3 gives 5, and anything
					// else gives 3.
					if(MenuStart.diffcult==0){
						game_pass_cnt=2;
					}else if(MenuStart.diffcult==2){
						game_pass_cnt=4;
					}else if(MenuStart.diffcult==3){
						game_pass_cnt=5;
					}else{
						game_pass_cnt=3;
					}
					weapon_lock=false;
					target_type=TARGET_TOWER;
					enemy_type=0;
					inTheDeathStar=true;
					Instantiate(DeathStar, new Vector3 (0,-800,-4000), Quaternion.Euler (0,190f,0));
					// The surface instance is stored so that Out_DeathStar can destroy it later.
					SurfaceClone=Instantiate(DeathStarSurface, new Vector3 (-10000, 50, 40000), Quaternion.identity);
					UserObj.transform.position=new Vector3 (-4500, 50, 40000);
					break;
			case 28:
					game_pass_cnt=1;
					weapon_lock=false;
					target_type=TARGET_VADER;
					enemy_type=0;
					if(MenuStart.fighter_type!=4){
						Instantiate(FalconFriend, new Vector3 (61, -44, -6445), Quaternion.identity);
					}
					Instantiate(VaderTie, new Vector3 (64,-20,-6415), Quaternion.identity);
					Instantiate(planet5, new Vector3 (7500,-1500,5700), Quaternion.identity);	
					break;
			case 29://mission-22 死星表面
					game_pass_cnt=1;
					weapon_lock=false;
					target_type=TARGET_HOLE;
					enemy_type=0;
					//飛機著陸之後就會産生，
					inTheDeathStar=true;
					intrench=true; //check trench
					pre_tie_gen=false;
					Instantiate (TrenchPreTie, new Vector3(-5, -52, -6329), Quaternion.identity);
					Instantiate (TrenchObj, new Vector3 (-700, 825, -143), Quaternion.identity);
					break;
			case 30://mission-23 Trench 0==destroyed  7==survived
					// Seven "Tie Defender" kills, in any of the three spellings AddScore accepts,
					// pass this level.
					game_pass_cnt=7;
					weapon_lock=false;
					target_type=TARGET_DOCKTIE;
					enemy_type=0;
					pre_tie_gen=false;
					Instantiate (bluesun, new Vector3(3000, 300, -4000), Quaternion.identity);
					Instantiate (DockTie, new Vector3(60, -150, -4900), Quaternion.identity);
					break;
			case 31://mission-24 Tie DockTie
					game_pass_cnt=2;
					weapon_lock=false;
					target_type=TARGET_TIEDENFEDER;
					enemy_type=0;
					//飛機著陸之後就會産生，
					Instantiate (bluesun, new Vector3(3000, 300, -4000), Quaternion.identity);
					Instantiate (sun, new Vector3(-1000, -1300, -6000), Quaternion.identity);
					Instantiate (TieDefender, new Vector3(64,-20,-6415), Quaternion.identity);
					Instantiate (TieDefender, new Vector3(364,-20,-6415), Quaternion.identity);
					Instantiate (TieDefender, new Vector3(-364,-20,-6415), Quaternion.identity);
					break;
			case 32://mission-25 Slave attack SlaveRunner
					game_pass_cnt=1;
					weapon_lock=false;
					target_type=TARGET_SLAVE;
					enemy_type=0;
					Instantiate (slaveRunner, new Vector3(-6, -22, -6451), Quaternion.identity);
					Instantiate (TieDefender, new Vector3(-6, -20, -6000), Quaternion.identity);
					Instantiate (asteroid, new Vector3 (76, 23, -5541),  Quaternion.identity);
					Instantiate (asteroid, new Vector3 (1500, 23, -5541),  Quaternion.identity);
					Instantiate (planet3, new Vector3(960, 23, -700), Quaternion.identity);
					break;
			case 33://另一個memory體 - Corvette
					game_pass_cnt=15;
					weapon_lock=false;
					target_type=TARGET_DOCKWING;
					enemy_type=0;
					//飛機著陸之後就會産生，
					Instantiate (planet1, new Vector3 (0, 0, -2000), Quaternion.identity);	//前面一顆
					Instantiate (CorvetteDocked, new Vector3(-5, -470, -3335),  Quaternion.Euler (0,180,0));
					break;
			case 34://mission-26 Slave attack SlaveRunner
					game_pass_cnt=30;
					weapon_lock=false;
					target_type=TARGET_SLAVE;
					enemy_type=0;
					donotGenerate=true;
					pre_tie_gen=false;
					Instantiate (asteroid, new Vector3 (76, 23, -5541),  Quaternion.identity);
					Instantiate (asteroid, new Vector3 (1500, 23, -5541),  Quaternion.identity);
					Instantiate (planet3, new Vector3(960, 23, -3000), Quaternion.identity);
					break;
			case 35://mission-27 StarDestroy Final Battle
					game_pass_cnt=1;
					weapon_lock=false;
					target_type=TARGET_STARD;
					enemy_type=0;
					Instantiate (CorvetteDead1, new Vector3(820, -370, -1440), Quaternion.identity);
					Instantiate (CorvetteDead2, new Vector3(-177, -370, -283), Quaternion.identity);
					Instantiate (CorvetteAttack, new Vector3(1450, -20, -440),  Quaternion.identity);
					Instantiate (starDestroyer1, new Vector3 (788, 442, 360),  Quaternion.Euler (0,180,0));
					Instantiate (planet3, new Vector3(2900, 23, 5398), Quaternion.identity);
					break;

			case 36://mission-28 Tit transport 二架tie !!!
					game_pass_cnt=15;
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=0;
					Instantiate (TransportObj, new Vector3 (456, -8, -4635),  Quaternion.Euler (-90,0,-180));
					break;
			case 37://mission-28 Tit transport 二架tie !!!
					game_pass_cnt=20;
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=0;
					Instantiate (CorvetteAttackM, new Vector3 (1450, -20, -2440),  Quaternion.Euler (0,180,0));
					Instantiate(bluesun, new Vector3 (3000, 300, -4000), Quaternion.identity);
					break;
			case 38://mission-25 Slave attack SlaveRunner
					game_pass_cnt=3;
					weapon_lock=false;
					target_type=TARGET_SLAVE;
					enemy_type=0;
					Instantiate (slaveRunner, new Vector3(-6, -22, -6451), Quaternion.identity);
					Instantiate (slaveRunner, new Vector3(-206, -22, -6451), Quaternion.identity);
					Instantiate (slaveRunner, new Vector3(206, -22, -6451), Quaternion.identity);
					Instantiate (TieDefender, new Vector3(-6, -20, -6000), Quaternion.identity);
					Instantiate (asteroid, new Vector3 (76, 23, -5541),  Quaternion.identity);
					Instantiate (asteroid, new Vector3 (1500, 23, -5541),  Quaternion.identity);
					Instantiate (planet3, new Vector3(960, 23, -700), Quaternion.identity);
					break;
			case 39://mission-30 Star cannon
					game_pass_cnt=2;
					weapon_lock=false;
					target_type=TARGET_TOWER;
					enemy_type=0;
					Instantiate(ProtonCannon, new Vector3 (50, -16, -5900), Quaternion.identity);
					//三個靶
					Instantiate (CannonBase, new Vector3 (0, -45, -5670),  Quaternion.Euler (45,0,-90));
					Instantiate (CannonBase, new Vector3 (200, -45, -6000),  Quaternion.Euler (45,0,-90));
					Instantiate (CannonBase, new Vector3 (-200, -45, -6000),  Quaternion.Euler (45,0,-90));
					break;
			case 40:
					game_pass_cnt=35;
					weapon_lock=false;
					target_type=TARGET_TIE;
					enemy_type=0;
					if(MenuStart.fighter_type!=4){
						Instantiate(FalconFriend, new Vector3 (61, -44, -6445), Quaternion.identity);
					}
					Instantiate(planet4, new Vector3 (222, -1130, 1763), Quaternion.identity);
					break;
			default:
					// Only the pass count is set here. Weapon lock, target kind and enemy type
					// keep whatever values they held before.
					game_pass_cnt=35;
					break;
		}

		//tie fighter generator
		if(pre_tie_gen){
			Instantiate (PresetTie, new Vector3 (-5, -52, -6329), Quaternion.identity); //飛機生出來就開打
			Instantiate (PresetTie, new Vector3 (431, -382, -5743), Quaternion.identity); //飛機生出來就開打
		}
	}

	// Use this for initialization
	void Start () {
		// Start runs after Awake, so these counters start from 0 on each load even though the
		// level state was set earlier.
		Score = 0;
		Killed = 0;
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Every call adds the score and counts one kill. Only then does the current target kind decide
	/// whether game_pass_cnt drops. Names are compared exactly; Unity names an instantiated copy
	/// after its prefab plus "(Clone)". name must not be null, because Equals is called on it.
	/// </summary>
	public void AddScore(int score, string name){
		Score += score;
		Killed++;

		// Each branch counts only its own object names. For example, in level 7 (TARGET_CANON,
		// count 2), a kill named "Shuttle(Clone)" adds score but leaves the count at 2.
		if(target_type==TARGET_STARD){
			if(name.Equals("Solar reactor(Clone)")){ game_pass_cnt--; }

		}else if(target_type==TARGET_CANON){
			if(name.Equals("Cannon(Clone)")){ game_pass_cnt--; }

		}else if(target_type==TARGET_SHUTTLE){
			if(name.Equals("Shuttle(Clone)")){ game_pass_cnt--; }

		}else if(target_type==TARGET_SSHIELD){
			if(name.Equals("Deflector-Shield(Clone)")){ game_pass_cnt--; }

		}else if(target_type==TARGET_TURBOL){
			// A turbolaser kill lowers the count. A solar reactor kill instead schedules a check
			// that may set the count straight to 0.
			if(name.Equals("Turbolaser(Clone)")){ game_pass_cnt--; }
			Debug.Log("Check here 1");
			if(name.Equals("Solar reactor(Clone)")){ 
				Debug.Log("Check here 2");
				// Unity's Destroy takes effect after the current frame, so the tag search runs 1.2
				// s later instead of at once. Invoke finds Check_StarDestroy by its string name,
				// so renaming that method stops the call without any compile error.
				Invoke("Check_StarDestroy",1.2f); //延遲啓動	
			}
		}else if(target_type==TARGET_SHIELDG){
			if(name.Equals("ShieldG(Clone)")){ game_pass_cnt--; }

		}else if(target_type==TARGET_TOWER){
			if(name.Equals("Laser_Tower(Clone)")){ game_pass_cnt--; }

		}else if(target_type==TARGET_VADER){
			if(name.Equals("Vader(Clone)")){ game_pass_cnt--; }

		}else if(target_type==TARGET_HOLE){
			Debug.Log("name="+name);
			if(name.Equals("Hole(Clone)")){ game_pass_cnt--; }

		}else if(target_type==TARGET_DOCKTIE){
			// Three spellings of the name are accepted, with and without "(Clone)".
			if(name.Equals("Tie Defender(Clone)") || name.Equals("Tie Defender (Clone)") || name.Equals("Tie Defender")){ game_pass_cnt--; }

		}else if(target_type==TARGET_TIEDENFEDER){
			if(name.Equals("Tie Defender(Clone)") || name.Equals("Tie Defender (Clone)") || name.Equals("Tie Defender")){ game_pass_cnt--; }

		}else if(target_type==TARGET_SLAVE){
			Debug.Log("TARGET_SLAVE="+name);
			// Both spellings of the clone name are accepted.
			if(name.Equals("Slave I(Clone)") || name.Equals("Slave I (Clone)")){ game_pass_cnt--; }

		}else {
			// TARGET_TIE, TARGET_DOCKWING and any target value without its own branch count every
			// kill, whatever its name.
			game_pass_cnt--;
		}

	}

	/// <summary>
	/// Places the surface at the same point level 27 uses and stores it in SurfaceClone. It also
	/// allows enemy generation again and marks the player as inside the Death Star.
	/// </summary>
	public void Into_DeathStar(){
		SurfaceClone=Instantiate(DeathStarSurface, new Vector3 (-10000, 50, 40000), Quaternion.identity);
		donotGenerate=false;
		inTheDeathStar=true;
	}

	/// <summary>
	/// Destroys only the instance held in SurfaceClone, then clears the inside flag.
	/// </summary>
	public void Out_DeathStar(){
		Destroy(SurfaceClone);
		inTheDeathStar=false;
	}

	/// <summary>
	/// The spawn position is copied now because deadobj may be destroyed before the respawn runs 5 s
	/// later. A second call before then overwrites reborn_position, so both respawns land at the
	/// newer position.
	/// </summary>
	public void Reborn(GameObject deadobj){
		reborn_position=deadobj.transform.position;
		// Regenrate runs once, 5 s later.
		Invoke("Regenrate",5.0f);
	}
	/// <summary>
	/// Reborn reaches this method through Invoke by its string name. It always spawns the
	/// difficulty-chosen Canon with identity rotation, whatever kind of object was reported dead.
	/// </summary>
	public void Regenrate(){
		Instantiate(Canon, reborn_position, Quaternion.identity);
	}

	/// <summary>
	/// FindGameObjectsWithTag returns an empty array when no object has the tag. Only in that case
	/// is game_pass_cnt forced to 0, whatever count was left; otherwise it is unchanged.
	/// </summary>
	public void Check_StarDestroy(){
		GameObject[] Obj = GameObject.FindGameObjectsWithTag("BigShip");
		if(Obj.Length<=0){ 
			game_pass_cnt=0; 
		}

	}

	/// <summary>
	/// Uses the first active GameUI that Unity finds and sets its Mode to 1. If none exists, the
	/// call does nothing.
	/// </summary>
	public void GameOver(){

		GameUI ui = (GameUI)FindObjectOfType(typeof(GameUI));
		if (ui){ ui.Mode = 1;	 }
	}

}
