/*
 * An empty behaviour whose attribute makes Unity attach an AIController with it.
 */
using UnityEngine;

[RequireComponent (typeof (AIController))]
public class Plane_AI : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
}
