/*
 * Enables this object's Renderer 0.05 seconds after start.
 */
using UnityEngine;
	
public class LaserOld : MonoBehaviour {
	
	void Start () {
		Invoke("Appear",0.05F);
	}
	
	void Appear()
	{
		transform.GetComponent<Renderer>().enabled = true;
	}
	
}
