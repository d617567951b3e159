/*
 * After Killtime seconds, destroys CorvetteObj and spawns Effect at its position and rotation.
 */
using UnityEngine;

public class CorvetteDead : MonoBehaviour {

	public GameObject CorvetteObj;
	public GameObject Effect;

	public float Killtime = 3f;

	void Start () {
		Invoke("KillSelfAfter", Killtime);	

	}
	void KillSelfAfter () {
		Destroy(CorvetteObj);
		Instantiate(Effect, CorvetteObj.transform.position, CorvetteObj.transform.rotation);
	}
}
