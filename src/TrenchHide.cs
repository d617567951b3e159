/*
 * Once a second, measures the distance to the first object tagged User. While that is below
 * hide_distance, it hides DelObj, shows Wall and activates one more TrenchObj entry per check.
 */
using UnityEngine;

public class TrenchHide : MonoBehaviour {

	public GameObject[] TrenchObj;
	public GameObject DelObj;
	public GameObject Wall;

	public float hide_distance = 10000.0f;
	public float checktime = 1.0f;
	public bool debug_flg = false;

	int objcnt = 0;

	// Use this for initialization
	void Start () {
		objcnt = 0;
		Invoke("Check_Distance",1.0f);
	}
	
	void Check_Distance () {
		// With no User-tagged object nothing is rescheduled, so the checks stop.
		GameObject[] users = GameObject.FindGameObjectsWithTag("User");
		if(users.Length > 0){
			// Distance is truncated to whole units before the comparison.
			int d = (int)Vector3.Distance(gameObject.transform.position,users[0].transform.position);
			if(debug_flg){
				Debug.Log("distance="+d);
			}
			if(d < hide_distance){
				if (DelObj){
					DelObj.SetActive(false);
				}
				if (Wall){
					if(Wall.activeSelf == false )
						Wall.SetActive(true);
				}
				// Returning without Invoke ends the polling once every entry has been activated.
				if(objcnt >= TrenchObj.Length){
					return ;
				}
				// A null entry is skipped but still advances objcnt.
				if(TrenchObj[objcnt]){
					TrenchObj[objcnt].SetActive(true);
				}
				objcnt++;
				Invoke("Check_Distance",1.0f);
			}else{
				Invoke("Check_Distance",1.0f);
			}
		}
	}
}
