/*
 * Collects every WeaponLauncher among its children on Awake, then fires the selected launcher by
 * index or cycles the selection.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {
	public WeaponLauncher[] WeaponLists;
	public int CurrentWeapon = 0;
	
	void Awake (){
	if(transform.GetComponentsInChildren(typeof(WeaponLauncher)).Length > 0){
			Component[] components = transform.GetComponentsInChildren(typeof(WeaponLauncher));
			WeaponLists = new WeaponLauncher[components.Length];
			
			for(int i = 0; i < components.Length; i++){
				WeaponLists[i] = components[i].GetComponent<WeaponLauncher>();
			}
		}	
	}
	
	// Use this for initialization
	void Start () {
		
	
	}
	
	public void LaunchWeapon(int index){
		CurrentWeapon=index;
		// The index is stored even when out of range, so later parameterless calls fire nothing
		// until SwitchWeapon wraps it to 0.
		if(CurrentWeapon < WeaponLists.Length && WeaponLists[index] != null){
			WeaponLists[index].Shoot();
		}
	}
	
	public void LaunchWeapon(){
		if(CurrentWeapon < WeaponLists.Length && WeaponLists[CurrentWeapon] != null){
			WeaponLists[CurrentWeapon].Shoot();
		}
	}
	public void SwitchWeapon(){
		// Wraps to 0 after the last launcher, so with three launchers index 2 goes to 0.
		CurrentWeapon++;
		if(CurrentWeapon >= WeaponLists.Length){
			CurrentWeapon = 0;
		}
	}
}
