/*
 * While GameUI.modestatic is 0 and HP is positive, removes a random 5 to 159 HP every two seconds,
 * starting after one second.
 */
using UnityEngine;

public class AutoDamage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		InvokeRepeating("GameTimePro",1,2);
	}

	void GameTimePro () {
		if(GameUI.modestatic == 0 && GetComponent<DamageManager>().HP > 0)
			GetComponent<DamageManager>().HP = GetComponent<DamageManager>().HP - Random.Range(5,160);
	}
}
