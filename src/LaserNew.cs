/*
 * A quarter second after start, sets the trail's lifetime to 0.25 seconds.
 */
using UnityEngine;
	
public class LaserNew : MonoBehaviour {
	
	public TrailRenderer lasertrail;
	
	void Start () {
		Invoke("Appear",0.25F);
	}
	
	void Appear()
	{
		lasertrail.time = 0.25F;
	}
	
}
