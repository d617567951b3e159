/*
 * Activates LaserOld when MenuStart.laser_style is 0, otherwise LaserNew.
 */
using UnityEngine;

public class LaserChoice : MonoBehaviour {

	public GameObject LaserOld;
	public GameObject LaserNew;

	// Use this for initialization
	void Start () {
		if(MenuStart.laser_style == 0)
			LaserOld.SetActive(true);
		else
			LaserNew.SetActive(true);
	}
}
