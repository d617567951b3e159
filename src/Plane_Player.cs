/*
 * An empty behaviour whose attribute makes Unity attach a PlayerManager with it.
 */
using UnityEngine;

[RequireComponent (typeof (PlayerManager))]
public class Plane_Player : MonoBehaviour {
	void Start () {
	}
	
	void Update () {

	}
}
