/*
 * Draws the external-view HUD with IMGUI: a crosshair, a reticle rolled with the ship, and a speed
 * bar with a numeric label. Start caches every rectangle from the screen size once, so a later
 * resolution change leaves them stale. OnGUI draws only when Show is set and GameUI.modestatic is
 * 0, and sets RadarSystem.show_radar from FlightView.indexCamera.
 */
using UnityEngine;

public class ModernIndicator : Indicator {	// class สำหรับสร้าง Hud ในแบบของเรา
	public int MaxSpeed = 1000;
	public GUISkin skin;
	public Texture2D FalconTargetTexture;
	public Texture2D XwingTargetTexture;
	private Texture2D HlineTexture;
	public Texture2D HlineStepTexture;
	public Texture2D gui_but;
	public Texture2D gui_speed;

	private float hud_w;
	private float hud_h;
	private float hud_x;
	private float hud_y;

	private float speed_w;
	private float speed_h;
	private float speed_x;
	private float speed_y;

	private float speed2_w;
	private float speed2_h;
	private float speed2_x;
	private float speed2_y;

	private float hlinex;
	private float hliney;
	private float hlinew;
	private float hlineh;

	void Start () {
		// hud
		hud_w = Screen.height*1f;
		hud_h = Screen.height*1f;
		hud_x = Screen.width/2 - hud_w/2;
		hud_y = Screen.height/2 - hud_h/2;

		// speed indicator
		speed_w = Screen.width*0.15f;
		speed_h = Screen.height*0.06f;
		speed_x = Screen.width-speed_w*1.2f;
		speed_y = (Screen.height/2)-speed_h*1.5f;

		speed2_w = speed_w*0.8f;
		speed2_h = speed_h*0.8f;
		speed2_y = speed_y+(speed_h/2)-speed2_h/2;
		speed2_x = speed_x+(speed_w/2)-speed2_w/2;

		// hline hud

		if(MenuStart.fighter_type==4){

			HlineTexture = FalconTargetTexture;
			hlinew = Screen.height*0.15f;
			hlineh = Screen.height*0.15f;
		}else{

			HlineTexture = XwingTargetTexture;
			hlinew = Screen.height*0.1f;
			hlineh = Screen.height*0.1f;
		}

		hlinex = Screen.width/2 - hlinew/2;
		hliney = Screen.height/2 - hlineh/2;

	}

	void OnGUI(){
		if(GameUI.modestatic != 0) // อยู่ใน static mode ไม่ต้อง render
			return;
		
		if (Show) {	// show หรือไม่
			if (skin) {	// ตรวจสอบว่า มี skin หรือป่าว
				GUI.skin = skin;	// กำหนด skin
			}
				
			switch (FlightView.indexCamera) {					
			      case 0: 	// ห้องนักบิน
						RadarSystem.show_radar = false;
			      	break;
			      case 1:	// มุมมองภายนอก	
						RadarSystem.show_radar = true;
						if (Crosshair_in) {
							GUI.DrawTexture (new Rect (hud_x, hud_y, hud_w, hud_h), Crosshair_in);
						}

						DrawNavEnemy();

						// RotateAroundPivot changes GUI.matrix for all later draws, so it is saved
						// and restored to keep only the reticle rolled by the ship's z angle.
						Matrix4x4 matrixBackup = GUI.matrix;
						GUIUtility.RotateAroundPivot (gameObject.transform.rotation.eulerAngles.z, new Vector2 (Screen.width / 2, Screen.height / 2));
						
						if (HlineTexture) {
							GUI.DrawTexture (new Rect (hlinex, hliney, hlinew, hlineh), HlineTexture);
						}
						GUI.matrix = matrixBackup;

						GUI.skin.label.alignment = TextAnchor.MiddleCenter;
						GUI.skin.label.fontSize = (int)(speed_h*0.4f);

						float speed =  Mathf.Clamp(flight.gameObject.GetComponent<Rigidbody>().velocity.magnitude,0,MaxSpeed);
						// The bar stops at 210; with MaxSpeed 1000 and speed2_w 230.4, it is at most
						// 48.384 wide. The label shows the unclamped speed.
						if(speed >= 210)
							speed = 210;
						float per_speed = (speed*speed2_w)/MaxSpeed;
						GUI.DrawTexture (new Rect (speed_x, speed_y, speed_w, speed_h), gui_but);
						GUI.DrawTexture (new Rect (speed2_x, speed2_y, per_speed, speed2_h), gui_speed);
						GUI.Label(
							new Rect (speed_x, speed_y, speed_w, speed_h),
							flight.gameObject.GetComponent<Rigidbody>().velocity.magnitude.ToString("0.00")+" SPD"
				      );
			      	break;
			      case 2: // in Cockpit
						RadarSystem.show_radar = false;
						
			      	break;
			}
		
		}

	}

}
