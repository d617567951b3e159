/*
 * Provides public handlers a UI button can call for switching mode, changing weapon, firing and
 * stopping fire.
 */
using UnityEngine;

public class UIButton : MonoBehaviour {
	// Use this for initialization
	void Awake () {
	
	}
	void Start () {
	
	}
	void Update () {
	
	}
	public void ModeSwitcher () {

	}
	public void NextWeapon () {

	}
	public void OnFire () {

	}
	public void FireStop () {

	}
}
