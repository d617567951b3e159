/*
 * Draws the in-game HUD and the pause, game-over and victory dialogs with immediate-mode GUI,
 * choosing what to draw from Mode. Start caches the scene's GameManager, PlayerController,
 * FlightSystem, WeaponController and EasyJoystick, sizes every rectangle from the screen once, and
 * begins loading an interstitial ad. OnGUI runs on every GUI event: it copies Mode into
 * modestatic, detects a win from GameManager.game_pass_cnt, saves progress to PlayerPrefs, and
 * shows or hides the touch controls through EnableJoyStick and DisableJoyStick. A win sets Mode 3,
 * which has no case and draws nothing, until DelayWin moves it to the victory summary two seconds
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameUI : MonoBehaviour {

	public GUISkin skin;
	/// <summary>
	/// Screen state read by OnGUI: 0 is play, 1 is game over, 2 is pause or the victory summary,
	/// and 3 is the wait after a win. Awake resets it to 0.
	/// </summary>
	public int Mode;
	
	
	public  Texture2D gui_hpgood;
	public  Texture2D gui_hplow;
	public  Texture2D gui_hpbot;
	
	public  GameObject S_Cam_But;
	public  GameObject S_Wep_But;
	public  GameObject SpeedUp_But;
	public  GameObject SpeedDn_But;
	public  GameObject SpeedUp2_But;
	public  GameObject SpeedDn2_But;
	public  GameObject Fire_But;
	public  GameObject Pause_But;
	
	public  Texture2D gui_dialogb;
	
	public  Texture2D enemyi;
	public  Texture2D enemym;
	public  Texture2D enemyc;
	public  Texture2D enemys;
	public  Texture2D enemyr;
	public  Texture2D enemyl;
	public  Texture2D enemyshieldg;
	public  Texture2D enemyt;
	public  Texture2D enemysl;
	public Texture2D distance1;
	public Texture2D distance2;
	public AudioListener audioL;

	/// <summary>
	/// Copy of Mode refreshed at the start of every OnGUI call, so other code can read the state
	/// through the class without a reference to this object.
	/// </summary>
	static public int modestatic = 0;
	GameManager game;
	PlayerController play;
	WeaponController weapon;
	FlightSystem flight;
	/// <summary>
	/// Outer HP bar rectangle. Its width grows with the plane level chosen in Start, and it is
	/// centred horizontally 10 pixels from the top.
	/// </summary>
	private float lifepx;
	private float lifepy;
	private float lifeph;
	private float lifepw;
	/// <summary>
	/// Inner fill rectangle, 80% of the outer height and 90% of its width, centred inside the outer
	/// bar.
	/// </summary>
	private float lifepy2;
	private float lifeph2;
	private float lifepx2;
	private float lifepw2;
	private float hp_x;
	private float hp_y;
	private float hp_w;
	private float hp_h;
	private float reloadx;
	private float reloady;
	private float reloadw;
	private float reloadh;
	private float kill_w;
	private float kill_h;
	private float kill_x;
	private float kill_y;
	private float dis_w;
	private float dis_h;
	private float dis_x;
	private float dis_y;
	private Rect rectDialogf;
	private Rect rectDialogb;
	
	private float dialogx;
	private float dialogy1;
	private float dialogy2;
	private float dialogw;
	private float dialogh;
	private bool show_target;
	/// <summary>
	/// Static win flag. OnGUI sets it once when no targets remain, and only Start resets it, so the
	/// win block cannot run twice in one scene.
	/// </summary>
	public static  bool victory;
	private bool hp_add_flg;
	private int HP_Add;
	/// <summary>
	/// Seconds between swaps of the distance1 and distance2 textures in the trench display.
	/// </summary>
	public float DistanceRate = 20f;
	float nextDistanceTime;
	bool distance_bol;
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	private EasyJoystick mjoystick;
	
	void Awake() {
		Mode = 0;
	}
	void Start () {
		
		
		victory = false;
		show_target = true;
		hp_add_flg = false;

		game= (GameManager)FindObjectOfType(typeof(GameManager));
		play= (PlayerController)FindObjectOfType(typeof(PlayerController));
		flight= (FlightSystem)FindObjectOfType(typeof(FlightSystem));
		if(play) weapon= play.GetComponent<WeaponController>();
		// Find EasyJoystick script in the scene
		mjoystick = (EasyJoystick)FindObjectOfType(typeof(EasyJoystick));
		// Picks the level of the chosen fighter; a fighter_type outside 1 to 4 falls back to
		// MenuStart.plane_lv.
		int plane_lv = 1;
		
		if(MenuStart.fighter_type==1){
			plane_lv = MenuStart.plane1_lv;
		}else if(MenuStart.fighter_type==2){
			plane_lv = MenuStart.plane2_lv;
		}else if(MenuStart.fighter_type==3){
			plane_lv = MenuStart.plane3_lv;
		}else if(MenuStart.fighter_type==4){
			plane_lv = MenuStart.plane4_lv;
		}else{
			plane_lv = MenuStart.plane_lv;
		}
		
		// This 30% default also covers levels outside 1 to 20, which match no case below.
		lifepw=(Screen.width)  * 0.3f;
		
		// Levels 1 to 9 add 5% of screen width per level, and levels 10 to 20 stay at 75%. For
		// example, level 3 on a 1280-pixel-wide screen gives 0.4 × 1280 = 512 pixels.
		switch ( plane_lv ) {
		case 1:
			lifepw=(Screen.width)*0.3f;
			break;
		case 2:
			lifepw=(Screen.width)*0.35f;
			break;
		case 3:
			lifepw=(Screen.width)*0.4f;
			break;
		case 4:
			lifepw=(Screen.width)*0.45f;
			break;
		case 5:
			lifepw=(Screen.width)*0.5f;
			break;
		case 6:
			lifepw=(Screen.width)*0.55f;
			break;
		case 7:
			lifepw=(Screen.width)*0.6f;
			break;
		case 8:
			lifepw=(Screen.width)*0.65f;
			break;
		case 9:
			lifepw=(Screen.width)*0.7f;
			break;
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
		case 20:
			lifepw=(Screen.width)*0.75f;
			break;
		}
		
		// Centring example: width 1280 and lifepw 512 give lifepx = 640 - 256 = 384.
		lifepx =   (Screen.width/2f - lifepw/2f);
		lifepy  =  10f;
		lifeph  = (Screen.height)/12f;
		// On a 720-pixel-high screen, lifeph is 60 and lifeph2 is 48, so lifepy2 = 10 + 30 - 24 =
		// 16, leaving a 6-pixel border above and below the fill.
		lifeph2=lifeph*0.8f;
		lifepw2=lifepw*0.9f;
		lifepy2=lifepy+lifeph/2f-lifeph2/2f;
		lifepx2=lifepx+lifepw/2f-lifepw2/2f;
		
		// Square target icon in the top-left corner, 15% of screen height on each side.
		kill_h =  (Screen.height)*0.15f;
		kill_w = kill_h;
		kill_x =  0f;
		kill_y =  0f;
		// The HP bonus text starts at the horizontal centre and a quarter of the way down the
		// screen. Screen.width and Screen.height are ints, so these halvings truncate.
		hp_x =(Screen.width)/2;
		hp_y=(Screen.height)/2/2;
		hp_w=(Screen.width)*0.2f;
		hp_h=(Screen.height)*0.08f;
		// The distance panel is sized from screen height and sits in the bottom-left corner.
		dis_w =  (Screen.height)*0.3f;
		dis_h =dis_w* 0.7f;
		dis_x =  0f;
		dis_y =   (Screen.height)-dis_h;
		// The ammo or reload text sits against the right edge at mid-height, as tall as the HP
		// bar.
		reloadw=(Screen.width)*0.3f;
		reloadh=lifeph;
		reloadx= (Screen.width) - reloadw;
		reloady=(Screen.height)/2;
		
		
		// rectDialogb covers the whole screen for the dimmed backdrop. rectDialogf starts a
		// quarter in from the left and top, spans half the width and 60% of the height.
		rectDialogb  = new Rect(0, 0, Screen.width, Screen.height);
		rectDialogf  = new Rect(Screen.width / 4, Screen.height / 4, Screen.width / 2, (Screen.height  * 0.6f));
		
		
		// Dialog buttons are 30% of screen width, centred, and a sixth of screen height tall. The
		// first sits one button height below the dialog top, and the second sits directly under
		// it. On a 720-pixel-high screen: dialogh 120, dialogy1 300, dialogy2 420.
		dialogw=(Screen.width/2)*0.6f;
		dialogx=(Screen.width / 2)-dialogw/2f;
		dialogh=(Screen.height/2)/3;
		dialogy1=(Screen.height / 4) + dialogh;
		dialogy2=dialogy1+dialogh;
		// The target hint hides once, after 3 seconds.
		Invoke("HideTarget", 3f);
		
		
		string myAdUnitId = "YOUR_AD_UNIT_ID";
		interstitial = new GoogleMobileAds.Api.InterstitialAd(myAdUnitId);
		// Register for ad events.
		interstitial.OnAdLoaded += HandleOnAdLoaded;
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitial.OnAdOpening += HandleOnAdOpened;
		interstitial.OnAdClosed += HandleOnAdClosed;
		interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;
		
		
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		interstitial.LoadAd(request);

		// Joystick sizes follow screen height: on a 720-pixel-high screen the zone radius is 108,
		// the touch size 54 and the dead zone 13.5.
		mjoystick.zoneRadius=Screen.height*0.15f;
		mjoystick.TouchSize=(Screen.height*0.15f)/2f;
		mjoystick.deadZone=((Screen.height*0.15f)/4f)/2f;
		// An isctype1 of 1 uses the joystick with the first pair of speed buttons. Any other value
		// disables the joystick and shows the second pair. EnableJoyStick and DisableJoyStick
		// follow the same split.
		if(MenuStart.isctype1==1){
			mjoystick.enable = true;
			SpeedUp_But.SetActive(true);
			SpeedDn_But.SetActive(true);
			SpeedUp2_But.SetActive(false);
			SpeedDn2_But.SetActive(false);
		}else{
			mjoystick.enable = false;
			SpeedUp_But.SetActive(false);
			SpeedDn_But.SetActive(false);
			SpeedUp2_But.SetActive(true);
			SpeedDn2_But.SetActive(true);
		}
		
		Debug.Log("name="+mjoystick.name);
		
		
		// Starting the timer now means the first texture swap happens DistanceRate seconds into
		// the level.
		nextDistanceTime = Time.time;
	}
	public void HideTarget() {
		show_target=false;
	}
	
	/// <summary>
	/// Invoked two seconds after a win to move from Mode 3 to the victory summary drawn in case 2.
	/// </summary>
	public void DelayWin() {
		Mode=2;
	}
	
	public void HandleOnAdLoaded(object sender, System.EventArgs args)
	{
		print("HandleAdLoaded event received");
	}
	
	public void HandleOnAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleOnAdOpened(object sender, System.EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	/// <summary>
	/// Releases the ad object once the player closes it.
	/// </summary>
	public void HandleOnAdClosed(object sender, System.EventArgs args)
	{
		print("HandleAdClosed event received");
		interstitial.Destroy();
	}
	
	public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
	{
		print("HandleAdLeavingApplication event received");
	}
	
	public void OnGUI () {
		modestatic=Mode;
		if(skin){
			GUI.skin = skin;
		}
		// Font sizes and colours are reapplied on every call because the HUD code below changes
		// the label style during the call; this puts it back for the next event and keeps the text
		// scaled to the current resolution.
		GUI.skin.button.normal.textColor = Color.white;
		GUI.skin.box.fontSize=(Screen.height)/15;
		GUI.skin.button.fontSize=(Screen.height)/17;
		Vector2 offset= GUI.skin.box.contentOffset;
		offset.y= (Screen.height)/20;
		GUI.skin.box.contentOffset = offset;
		GUI.skin.label.alignment =TextAnchor.MiddleCenter;
		GUI.skin.label.normal.textColor = Color.white;
		
		switch(Mode) {
			
			//Game Mode
		case 0:
			if(Input.GetKeyDown(KeyCode.Escape)) {
				Mode=2;
			}
			
			// Win check: runs once per scene, because victory is set here and only reset in Start.
			if(GameManager.game_pass_cnt <= 0 && !victory ) {
				game.Killed=0;
				victory=true;
				
				
				Mode=3;//Finish Game
				flight.Game_Victory();
				
				//update level index
				if(MenuStart.diffcult==0){
					if(MenuStart.pass0_lv == MenuStart.game_lv) {
						MenuStart.pass0_lv++;
						if(MenuStart.pass0_lv>MenuStart.maxlevel){
							MenuStart.pass0_lv=MenuStart.maxlevel;
						}
					}
				}else if(MenuStart.diffcult==2){
					if(MenuStart.pass2_lv == MenuStart.game_lv) {
						MenuStart.pass2_lv++;
						if(MenuStart.pass2_lv>MenuStart.maxlevel){
							MenuStart.pass2_lv=MenuStart.maxlevel;
						}
					}
				}else if(MenuStart.diffcult==3){
					if(MenuStart.pass3_lv == MenuStart.game_lv) {
						MenuStart.pass3_lv++;
						if(MenuStart.pass3_lv>MenuStart.maxlevel){
							MenuStart.pass3_lv=MenuStart.maxlevel;
						}
					}
				}else{
					if(MenuStart.pass_lv == MenuStart.game_lv) {
						MenuStart.pass_lv++;
						if(MenuStart.pass_lv>MenuStart.maxlevel){
							MenuStart.pass_lv=MenuStart.maxlevel;
						}
					}
				}
				


				// The level score is added to the running total, and both that total and the
				// unlock level for the difficulty are written to PlayerPrefs.
				MenuStart.game_score=MenuStart.game_score+game.Score;

				if(MenuStart.diffcult==0){
					PlayerPrefs.SetInt("pass0_lv", MenuStart.pass0_lv);
				}else if(MenuStart.diffcult==2){
					PlayerPrefs.SetInt("pass2_lv", MenuStart.pass2_lv);
				}else if(MenuStart.diffcult==3){
					PlayerPrefs.SetInt("pass3_lv", MenuStart.pass3_lv);
				}else{
					PlayerPrefs.SetInt("pass_lv", MenuStart.pass_lv);
				}
				PlayerPrefs.SetInt("game_score", MenuStart.game_score);

				// This fires once, two seconds after the win.
				Invoke("DelayWin", 2f);
				
			}
		
			//Player
			if(play) {
			// Runs on every GUI event during play; the activeSelf checks inside skip controls that
			// are already shown.
			EnableJoyStick();
				play.Active=true;
				//HP
				if(GameManager.intrench){
				GUI.skin.label.fontSize=(int)(kill_h*0.25f);
				// Flips distance_bol once every DistanceRate seconds, alternating the two panel
				// textures.
				if(Time.time>(nextDistanceTime+DistanceRate) ) {
					nextDistanceTime = Time.time;
					if(distance_bol) {
						distance_bol=false;
					}else{
						distance_bol=true;
					}
				}
				if(distance_bol){
					GUI.DrawTexture(new Rect(dis_x, dis_y, dis_w, dis_h),distance1 );
				}else{
					GUI.DrawTexture(new Rect(dis_x, dis_y, dis_w, dis_h),distance2 );
				}
				
				GUI.skin.label.normal.textColor = Color.yellow;
				GUI.skin.label.alignment =TextAnchor.UpperCenter;
				// Only the first object tagged Hole is measured. The distance is truncated to an
				// int and divided by 10, so 257 units shows as 25. No number is drawn when no Hole
				// exists.
				GameObject[] holeObjects =  GameObject.FindGameObjectsWithTag("Hole");
					if(holeObjects.Length > 0){
						int tar=(int)Vector3.Distance(play.transform.position, holeObjects[0].transform.position);
						tar=tar/10;
						GUI.Label(new Rect(dis_x, dis_y, dis_w, dis_h)," "+tar);
						
				}
				GUI.skin.label.normal.textColor = Color.white;
				}else{ //not intrench
					
					GUI.skin.label.alignment =TextAnchor.MiddleCenter;
					GUI.skin.label.normal.textColor = Color.white;
					
					GUI.skin.label.fontSize=(int)(kill_h*0.3f);

					// The icon follows GameManager.target_type, with enemyi for any unmatched
					// type. The label over it shows how many targets remain.
					if(GameManager.target_type ==GameManager.TARGET_STARD ){ //m
						GUI.DrawTexture(new Rect(kill_x, kill_y, kill_w, kill_h),enemym );
					}else if( GameManager.target_type ==GameManager.TARGET_CANON){ //canon
						GUI.DrawTexture(new Rect(kill_x, kill_y, kill_w, kill_h),enemyc );
					}else if( GameManager.target_type ==GameManager.TARGET_SHUTTLE){ //shuttle
						GUI.DrawTexture(new Rect(kill_x, kill_y, kill_w, kill_h),enemys );
					}else if( GameManager.target_type ==GameManager.TARGET_SSHIELD){ //shield darkblue(red)
						GUI.DrawTexture(new Rect(kill_x, kill_y, kill_w, kill_h),enemyr );
					}else if( GameManager.target_type ==GameManager.TARGET_TURBOL){ //large j
						GUI.DrawTexture(new Rect(kill_x, kill_y, kill_w, kill_h),enemyl );
					}else if( GameManager.target_type ==GameManager.TARGET_SHIELDG){ //shieldg
						GUI.DrawTexture(new Rect(kill_x, kill_y, kill_w, kill_h),enemyshieldg );
					}else if( GameManager.target_type ==GameManager.TARGET_TOWER){ // tower
						GUI.DrawTexture(new Rect(kill_x, kill_y, kill_w, kill_h),enemyt );
					}else if( GameManager.target_type ==GameManager.TARGET_SLAVE){ // slave
						GUI.DrawTexture(new Rect(kill_x, kill_y, kill_w, kill_h),enemysl );
					}else{ //Invader
						GUI.DrawTexture(new Rect(kill_x, kill_y, kill_w, kill_h),enemyi );
					}
					
					GUI.Label(new Rect(kill_x,kill_y,kill_w, kill_h)," "+GameManager.game_pass_cnt);
					
				}
				
				

				//add hp
				if(hp_add_flg) {
					GUI.Label(new Rect(hp_x, hp_y, hp_w, hp_h),"HP+"+HP_Add );
				}
				
				//Draw gauge
				int HP_Value=Mathf.Clamp(play.GetComponent<DamageManager>().HP, 0, play.GetComponent<DamageManager>().HPmax);
				float hp_wdnow=HP_Value * lifepw2 / play.GetComponent<DamageManager>().HPmax;
				
				float hp_ratio = (float)HP_Value/play.GetComponent<DamageManager>().HPmax;
				
				GUI.DrawTexture(new Rect(lifepx, lifepy, lifepw, lifeph),gui_hpbot );
				if(hp_ratio>0.45f) {
					GUI.DrawTexture(new Rect(lifepx2, lifepy2, hp_wdnow, lifeph2),gui_hpgood );
				}else{
					GUI.DrawTexture(new Rect(lifepx2, lifepy2, hp_wdnow, lifeph2),gui_hplow );
				}
				
				
				GUI.skin.label.fontSize=(int)(lifeph/2);
				
				GUI.skin.label.fontSize=(int)(lifeph*0.6f);
				GUI.skin.label.alignment =TextAnchor.UpperCenter;
				//Draw Life Text
				GUI.Label(new Rect(lifepx, lifepy, lifepw, lifeph),"HP");
				
				
				//reloading
				GUI.skin.label.fontSize=(int)(reloadh*0.5f);
				if(weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0 && weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess>0 ) {
					if(!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo) {
						GUI.Label(new Rect(reloadx, reloady, reloadw, reloadh),"Reloading "+Mathf.Floor((1-weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess)*100)+"%");
					}
				}else{
					if(!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo) {
						GUI.Label(new Rect(reloadx, reloady, reloadw, reloadh),weapon.WeaponLists[weapon.CurrentWeapon].Ammo.ToString());
					}
				}
			}else{
				// With no player found, the lookup is retried on each GUI event until one appears,
				// and then its weapon is fetched.
				play= (PlayerController)FindObjectOfType(typeof(PlayerController));
				if(play) {
					weapon= play.GetComponent<WeaponController>();
				}
			}
			
			break;
			// Mission Failed
		case 1:
			// Game over freezes the player and hides the touch controls. On a victory this case
			// draws only a label, with no buttons.
			if(play) {
				play.Active=false;
			}
			DisableJoyStick();
			GUI.DrawTexture(rectDialogb, gui_dialogb);
			if(victory) {//victory
				GUI.skin.label.alignment =TextAnchor.UpperCenter;
				GUI.Label(rectDialogf,"Mission completed");
			}else{//Failed
				GUI.Box(rectDialogf,"Game Over");
				if(GUI.Button(new Rect(dialogx, dialogy1, dialogw, dialogh), "Restart")) {
					// The scene load is requested before the ad is shown. If the ad is not ready,
					// a fresh ad is created and loading begins instead.
					SceneManager.LoadScene("xflight",LoadSceneMode.Single);
					if (interstitial.IsLoaded()) {
						interstitial.Show();
						Debug.Log("Ads show");
					}
					else{
						Debug.Log("Ads doesn't load");

						string myAdUnitId = "YOUR_AD_UNIT_ID";
						interstitial = new GoogleMobileAds.Api.InterstitialAd(myAdUnitId);

						GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
						interstitial.LoadAd(request);
					}
				}
				if(GUI.Button(new Rect(dialogx, dialogy2, dialogw, dialogh), "Main menu")) {
					SceneManager.LoadScene("mymenu",LoadSceneMode.Single);
					if (interstitial.IsLoaded()) {
						interstitial.Show();
						Debug.Log("Ads show");
					}
					else{
						Debug.Log("Ads doesn't load");
						string myAdUnitId = "YOUR_AD_UNIT_ID";
						interstitial = new GoogleMobileAds.Api.InterstitialAd(myAdUnitId);
						
						GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
						interstitial.LoadAd(request);
					}
				}
				
			}
			
			break;
		case 2:
			if(play) {
				play.Active=false;
			}
			DisableJoyStick();
			// A timeScale of 0 freezes time-based updates; every exit button below sets it back to
			// 1 before leaving.
			Time.timeScale=0f;
			
			// The victory summary shows the level score with only a main-menu button; audio keeps
			// playing here.
			if(victory) {//victory
				GUI.skin.label.alignment =TextAnchor.UpperCenter;
				GUI.skin.label.normal.textColor = Color.yellow;
				GUI.Label(rectDialogf,"Mission completed\n\n + $"+game.Score);
				
				if(GUI.Button(new Rect(dialogx, dialogy2, dialogw, dialogh), "Main menu")) {
					Time.timeScale=1f;
					Mode=0;
					SceneManager.LoadScene("mymenu",LoadSceneMode.Single);
					if (interstitial.IsLoaded()) {
						interstitial.Show();
						Debug.Log("Ads show");
					}
					else{
						Debug.Log("Ads doesn't load");
						string myAdUnitId = "YOUR_AD_UNIT_ID";
						interstitial = new GoogleMobileAds.Api.InterstitialAd(myAdUnitId);
						
						GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
						interstitial.LoadAd(request);
					}
				}
				
			}else{

			// Audio is paused only in the pause dialog, and both of its buttons unpause it.
			if(!AudioListener.pause){
				AudioListener.pause = true;
			}
			
			GUI.DrawTexture(rectDialogb, gui_dialogb);
			GUI.Box(rectDialogf,"Pause");
			if(GUI.Button(new Rect(dialogx, dialogy1, dialogw, dialogh), "Resume")) {
				Mode=0;
				Time.timeScale=1f;
				AudioListener.pause = false;
			}
			if(GUI.Button(new Rect(dialogx, dialogy2, dialogw, dialogh), "Main menu")) {
				Time.timeScale=1f;
				Mode=0;
					SceneManager.LoadScene("mymenu",LoadSceneMode.Single);
					if (interstitial.IsLoaded()) {
						interstitial.Show();
						Debug.Log("Ads show");
					}
					else{
						Debug.Log("Ads doesn't load");
						string myAdUnitId = "YOUR_AD_UNIT_ID";
						interstitial = new GoogleMobileAds.Api.InterstitialAd(myAdUnitId);
						
						GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
						interstitial.LoadAd(request);
					}
				AudioListener.pause = false;
			}
			}
			break;
		}
	}
	/// <summary>
	/// Hides every touch control and disables the joystick. Only the speed-button pair matching
	/// MenuStart.isctype1 is changed, and activeSelf checks skip objects that are already hidden.
	/// </summary>
	void DisableJoyStick() {
		mjoystick.enable = false;
		if(S_Cam_But.activeSelf) {
			S_Cam_But.SetActive(false);
		}
		if(Pause_But.activeSelf) {
			Pause_But.SetActive(false);
		}
		if(S_Wep_But.activeSelf) {
			S_Wep_But.SetActive(false);
		}
		if(MenuStart.isctype1==1){
			if(SpeedUp_But.activeSelf) {
				SpeedUp_But.SetActive(false);
			}
			if(SpeedDn_But.activeSelf) {
				SpeedDn_But.SetActive(false);
			}
		}else{
			if(SpeedUp2_But.activeSelf) {
				SpeedUp2_But.SetActive(false);
			}
			if(SpeedDn2_But.activeSelf) {
				SpeedDn2_But.SetActive(false);
			}
		}
		if(Fire_But.activeSelf) {
			Fire_But.SetActive(false);
		}
	}
	/// <summary>
	/// Shows the touch controls for play. The joystick is enabled only for an isctype1 of 1; for
	/// other values it stays off as Start left it.
	/// </summary>
	void EnableJoyStick() {
		
		if(MenuStart.isctype1==1){
			mjoystick.enable = true;
		}
		if(!S_Cam_But.activeSelf) {
			S_Cam_But.SetActive(true);
		}
		if(!Pause_But.activeSelf) {
			Pause_But.SetActive(true);
		}
		if(!S_Wep_But.activeSelf) {
			S_Wep_But.SetActive(true);
		}
		if(MenuStart.isctype1==1){
			if(!SpeedUp_But.activeSelf) {
				SpeedUp_But.SetActive(true);
			}
			if(!SpeedDn_But.activeSelf) {
				SpeedDn_But.SetActive(true);
			}
		}else{
			if(!SpeedUp2_But.activeSelf) {
				SpeedUp2_But.SetActive(true);
			}
			if(!SpeedDn2_But.activeSelf) {
				SpeedDn2_But.SetActive(true);
			}
		}
		if(!Fire_But.activeSelf) {
			Fire_But.SetActive(true);
		}
	}
	/// <summary>
	/// Called by the on-screen pause button; case 2 of OnGUI does the pausing on the next GUI
	/// event.
	/// </summary>
	public void PauseBut_Press() {
		Mode=2;
	}
	/// <summary>
	/// Each call replaces the shown amount and schedules its own HideHP. When calls come quickly,
	/// the first HideHP to fire hides the text.
	/// </summary>
	public void ShowHP(int hpAdd) {
		HP_Add=hpAdd;
		hp_add_flg=true;
		// This fires once, so the HP bonus text stays for 2 seconds.
		Invoke("HideHP", 2);
	}
	void HideHP() {
		hp_add_flg=false;
	}
}
