/*
 * Tracks a unit's hit points, decides which hits count and handles its death and health bar. Start
 * sizes HPmax from the role flags, the menu upgrade levels and the difficulty, then fills HP and
 * lays out the bar rectangle. ApplyDamage drops hits by role and by the killer's object name, then
 * plays a hit sound and subtracts the damage. It starts fire particles below half health, and at
 * zero or below runs FlightOnDead, Dead and, for some roles, GameManager.GameOver. Update counts
 * down the timer that OnGUI uses to show an enemy bar for three seconds after a hit, while
 * base-style bars are drawn whenever their role and mode allow.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour {
	public AudioClip[] HitSound;
	public GameObject Effect;
	
	public bool change_hp = false;
	public ParticleSystem OnFireParticle;
	public bool showhp = false;
	public bool solorreactor = false;
	public bool x_wing = false;
	public bool mship = false;
	public bool corveet = false;
	public GameObject corveetObj;
	public bool transport = false;
	public GameObject TransportObj;
	
	public bool falcon = false;
	public bool onlyplayercankill = false;
	
	public int HP = 100;
	public int HPmax = 100;
	
	public int HPChangeEasy = 100;
	public int HPChangeHard = 150;
	public int HPChangeSuper = 400;
	private bool is_shild = true;
	public Texture2D enemyblood;
	public Texture2D baseblood;
	public Texture2D basei;
	private float GUIDisplayTime= 0;
	private float hpx;
	private float hpy;
	private float hpw;
	private float hph;
	private float iconw;
	private CameraShake mshake;
	// Use this for initialization
	void Start () {
		if(x_wing){
				// Each upgrade level adds 300, so HPmax 100 with level 2 becomes 700.
				if(MenuStart.fighter_type==1){HPmax = HPmax + MenuStart.plane1_lv * 300;}
				else if(MenuStart.fighter_type==2){HPmax = HPmax + MenuStart.plane2_lv * 300;}
				else if(MenuStart.fighter_type==3){HPmax = HPmax + MenuStart.plane3_lv * 300;}
				else if(MenuStart.fighter_type==4){
					// Type 4 triples before adding levels, so 100 with level 1 becomes 600.
					HPmax =HPmax * 3;
					HPmax = HPmax + MenuStart.plane4_lv * 300;
				}
				else {HPmax = HPmax + MenuStart.plane_lv * 300;}
			mshake = (CameraShake)GetComponent(typeof(CameraShake));
		}
		if(mship){
			HPmax = HPmax + MenuStart.base_lv * 30000;
		}
		
		// On difficulties 0, 2 and 3 this replaces any upgrade-adjusted value; other difficulties
		// keep it.
		if(change_hp){
			switch (MenuStart.diffcult) {
			case 0:
				HPmax = HPChangeEasy;
				break;
	
			case 2:
				HPmax = HPChangeHard;
				break;
				
			case 3:
				HPmax = HPChangeSuper;
				break;
			}			
		}
		
		if(solorreactor){is_shild = true;}
		
		// HP is filled only after every HPmax adjustment above, so the unit starts at full health.
		HP = HPmax;
		if(OnFireParticle){
			OnFireParticle.Stop();
		}
		
		//show hp 
		hpw = Screen.width * 0.2f;
		// Centers the bar: at width 1000, hpw is 200 and hpx is 400.
		hpx = (Screen.width/2) - (hpw/2);
		hpy = Screen.height * 0.2f;
		hph = Screen.height * 0.02f;
		if(mship){
			hpw = Screen.width * 0.3f;
			// Levels 1 to 10 widen the bar from 0.3 to 0.75 of the screen in steps of 0.05; other
			// levels keep 0.3.
			if(MenuStart.base_lv==1){	hpw = Screen.width * 0.3f;
			}else if(MenuStart.base_lv==2){	hpw = Screen.width * 0.35f;
			}else if(MenuStart.base_lv==3){	hpw = Screen.width * 0.4f;
			}else if(MenuStart.base_lv==4){	hpw = Screen.width * 0.45f;
			}else if(MenuStart.base_lv==5){	hpw = Screen.width * 0.5f;
			}else if(MenuStart.base_lv==6){	hpw = Screen.width * 0.55f;
			}else if(MenuStart.base_lv==7){	hpw = Screen.width * 0.6f;
			}else if(MenuStart.base_lv==8){	hpw = Screen.width * 0.65f;
			}else if(MenuStart.base_lv==9){	hpw = Screen.width * 0.7f;
			}else if(MenuStart.base_lv==10){	hpw = Screen.width * 0.75f;
			}
			// The width changed, so the left edge is recomputed to keep the bar centered.
			hpx = (Screen.width/2) - (hpw/2);
			iconw = Screen.width * 0.07f;
		}else if(falcon){
			hpw = Screen.width * 0.3f;
			hpx = (Screen.width/2) - (hpw/2);
			iconw = Screen.width * 0.07f;
		}else if(corveet || transport){
			hpw = Screen.width * 0.3f;
			hpx = (Screen.width/2) - (hpw/2);
			iconw = Screen.width * 0.07f;
		}
	}

	public void ApplyDamage (int damage,GameObject killer) {
		// Drops hits once HP is zero or below, so a later hit does not repeat the death handling.
		if(HP <= 0){
			return;
		}
		// A reactor ignores all damage until Shield_Gone clears is_shild.
		if(solorreactor){
		if(is_shild){
				return;
			}
		}
		
		// A named killer other than "X-wing" is ignored here, while a null killer still counts; a
		// counted hit shows the bar for three seconds.
		if(showhp){
			if(killer){
				if(!killer.name.Equals("X-wing")){
					return;
				}
			}
			GUIDisplayTime = 3.0f;
		}
		
		if(onlyplayercankill){
			if(killer){
				if(!killer.name.Equals("X-wing")){
					return;
				}
			}
			
		}
		
		if(mship){
			if(killer){
				// The main ship ignores hits from objects with these names.
				if(killer.name.Equals("mship(Clone)") || killer.name.Equals("mship") || killer.name.Equals("X-Wing Flighter(Clone)")){return;}
			}
		}
		if(corveet || transport){
			if(killer){
				if(killer.name.Equals("mship(Clone)") || killer.name.Equals("mship") || killer.name.Equals("X-Wing Flighter(Clone)") || killer.name.Equals("Laser_Tower(Clone)") || killer.name.Equals("CorvetteAttacked(Clone)") 
				   || killer.name.Equals("CorvetteAttackedM(Clone)") || killer.name.Equals("transport(Clone)") || killer.name.Equals("Turbolaser(Clone)" )){return;}
				Debug.Log("killname=" + killer.name);
			}
		}
		// The player ignores hits from objects with these names and shakes the camera only in mode
		// 0.
		if(x_wing){
			if(killer){
				if(killer.name.Equals("Y-Wing Flighter(Clone)") || killer.name.Equals("A-Wing Flighter(Clone)") || killer.name.Equals("X-Wing Flighter(Clone)") || killer.name.Equals("B-Wing Flighter(Clone)") || killer.name.Equals("X-wing")){return;}
			}
			if(mshake){
				if(GameUI.modestatic == 0){
					mshake.CamShake(0.2f);
				}
			}
		}
		// After victory no hit sound plays and HP stays unchanged.
		if(GameUI.victory){return;}
		if (HitSound.Length > 0) {
			AudioSource.PlayClipAtPoint(HitSound[Random.Range(0,HitSound.Length)],transform.position);
		}
		
		
		HP -= damage;
		
		// HPmax/2 is integer division, so with HPmax 101 the fire starts below 50.
		if(OnFireParticle && (HP < HPmax/2)){
			OnFireParticle.Play();
		}
		if(HP <= 0)
		{
			// FlightOnDead gets the killer before Dead destroys this object.
			if(GetComponent(typeof(FlightOnDead))){
				GetComponent<FlightOnDead>().OnDead(killer);
			}
			Dead();
			if(falcon){
				if(MenuStart.attack_start){
					if(MenuStart.game_lv==24 || MenuStart.game_lv==12){
						GameManager game = (GameManager)FindObjectOfType(typeof(GameManager));
						if(game){
							game.GameOver();
						}
					}
				}
			}else if(corveet || transport){
				GameManager game = (GameManager)FindObjectOfType(typeof(GameManager));
				if(game){
					game.GameOver();
				}
			}
			
		}
		

		
	}
	
	/// <summary>
	/// Raises HP but never past HPmax; a negative amount is not clamped.
	/// </summary>
	public void AddHp (int amount) {
		HP = HP + amount;
		if(HP > HPmax){
			HP = HPmax;
		}
	}
	
	public void Shield_Gone () {
		is_shild = false;
		Debug.Log("start destroy shield is gone");
	}
	
	/// <summary>
	/// Spawns the death effect, which inherits this body's velocity plus a random spin, then
	/// destroys any linked corvette or transport object along with itself.
	/// </summary>
	void Dead () {
		if(Effect){
			GameObject eff = Instantiate(Effect,transform.position,transform.rotation);
			if(GetComponent<Rigidbody>() && eff.GetComponent<Rigidbody>()){
				eff.GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity;
				eff.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100,2000));
			}
		}
		if(corveet){
			Destroy(corveetObj);
		}
		if(transport){
			Destroy(TransportObj);
		}
		Destroy(gameObject);
	}
	
	void Update () {
		// The timer keeps falling below zero, and OnGUI treats any negative value as hidden.
		GUIDisplayTime -= Time.deltaTime;
	}
	
	void OnGUI () {
		if(GameUI.modestatic == 0){
			//draw monster hp
			if(showhp){
				
				if(GUIDisplayTime < 0){
					return;
				}
				float dw;
				// The bar scales with health: HP 50 of 100 on a 200-pixel bar draws 100 pixels.
				dw = (HP * hpw)/HPmax;
				
				Rect dr= new Rect(hpx,hpy,dw,hph); 
				GUI.DrawTexture(dr, enemyblood, ScaleMode.ScaleToFit, false, 0);
				
			}
			//draw main base or player hp 
			if(mship || corveet || transport){
			float dw;
			dw = (HP * hpw)/HPmax;
			// The icon sits left of the bar, raised two bar heights and half an icon.
			Rect d= new Rect(hpx-iconw,hpy- hph - hph-iconw/2,iconw,iconw);
			GUI.DrawTexture(d, basei);
			
			Rect ds= new Rect(hpx,hpy - hph - hph,dw,hph);
			GUI.DrawTexture(ds, baseblood, ScaleMode.ScaleToFit, false, 0);
			}
			if(falcon){
			if(MenuStart.game_lv==24 || MenuStart.game_lv==12){
				if(MenuStart.attack_start){
					float dw;
					dw = (HP * hpw)/HPmax;
					Rect d= new Rect(hpx-iconw,hpy- hph - hph-iconw/2,iconw,iconw);
					GUI.DrawTexture(d, basei);
					
					Rect ds= new Rect(hpx,hpy - hph - hph,dw,hph);
					GUI.DrawTexture(ds, baseblood, ScaleMode.ScaleToFit, false, 0);
				}
			}
			}
		}
	}
}
