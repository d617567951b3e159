/*
 * Handles an enemy's death. When the killer carries a PlayerManager, it adds ScoreAdd to the score
 * and, if hpAdd is positive and Start found a PlayerController, heals the player; dock wings skip
 * both. It may then call GameManager.Reborn, and at most one flag acts: a shield flag broadcasts
 * to SolorReactor, while isSolorReactor or isHole destroys its linked object. A dock wing's death,
 * whatever the killer, raises the static GameManager.game_fail_cnt and ends the game at 7.
 * base.OnDead runs last in every case.
 */
using UnityEngine;

public class EnemyDead : FlightOnDead {
	public int ScoreAdd = 250;
	public int hpAdd = 20;

	// Enemy's Deflector Shield
	public bool DeflectorShield1 = false;
	public bool DeflectorShield2 = false;
	public GameObject SolorReactor;
	
	public bool isSolorReactor = false;
	public GameObject StarDestoryObj;

	public bool isHole = false;
	public GameObject DeathStarObj;
	
	public bool reborn = false;
	public GameObject Canon;
	
	public bool is_dockwing = false;

	private PlayerController play;

	void Start () {
		play = FindObjectOfType(typeof(PlayerController)) as PlayerController;
	}

	public override void OnDead(GameObject killer) {
		if (killer && killer.gameObject.GetComponent<PlayerManager> ()) {
			GameManager game = FindObjectOfType(typeof(GameManager)) as GameManager;
			if(!is_dockwing) {
				game.AddScore(ScoreAdd, gameObject.name);
				if(hpAdd > 0 && play) {
					// The heal is capped: HP 90 plus hpAdd 20 gives 110, which is then clamped to
					// an HPmax of 100.
					play.GetComponent<DamageManager>().HP = play.GetComponent<DamageManager>().HP + hpAdd;
					if(play.GetComponent<DamageManager>().HP > play.GetComponent<DamageManager>().HPmax)
						play.GetComponent<DamageManager>().HP = play.GetComponent<DamageManager>().HPmax;
					GameUI gui = FindObjectOfType(typeof(GameUI)) as GameUI;
					gui.ShowHP(hpAdd);
				}
			}
			if(reborn && Canon) { // wait space cannon destory
				game.Reborn(gameObject);
			}
			if (DeflectorShield1) {
				SolorReactor.BroadcastMessage ("Shield1_Dead");
			} else if (DeflectorShield2) {
				SolorReactor.BroadcastMessage ("Shield2_Dead");
			} else if (isSolorReactor) {
				Destroy (StarDestoryObj);
			} else if (isHole) {
				Destroy(DeathStarObj);
			}
		}
		if(is_dockwing) {
			Debug.Log ("This is dock wing");
			GameManager.game_fail_cnt++;
			if(GameManager.game_fail_cnt >= 7) {
				GameManager game = FindObjectOfType(typeof(GameManager)) as GameManager;
				if(game) {
					game.GameOver();
				}
			}
		}
		
		// Now we're ready to call base.OnDead();
		base.OnDead (killer);        
	}
}
