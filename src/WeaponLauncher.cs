using UnityEngine;

/// <summary>
/// One gun of a fighter: fires Missile at FireRate, counts ammo and reloads an empty magazine over ReloadTime.
/// </summary>
public class WeaponLauncher : MonoBehaviour {
	public GameObject Missile;
	public float FireRate = 0.15f;
	public int AmmoMax = 60;
	public int Ammo = 60;
	public bool InfinityAmmo = false;
	public float ReloadTime = 2f;
	/// <summary>
	/// Counts down from 1 to 0 while reloading.
	/// </summary>
	[HideInInspector]
	public float ReloadingProcess = 0;
	public Sprite Icon;

	private float nextFireTime;
	private float reloadStartTime;

	public void Shoot () {
		if(!enabled || (!InfinityAmmo && Ammo <= 0) || Time.time < nextFireTime){
			return;
		}
		nextFireTime = Time.time + FireRate;

		GameObject shot = Instantiate(Missile, transform.position, transform.rotation);
		GameObject owner = transform.root.gameObject;
		WeaponBase weapon = shot.GetComponent<WeaponBase>();
		if(weapon){
			weapon.Owner = owner;
		}
		DamageBase damage = shot.GetComponent<DamageBase>();
		if(damage){
			damage.Owner = owner;
		}

		if(!InfinityAmmo){
			Ammo--;
			if(Ammo <= 0){
				ReloadingProcess = 1;
				reloadStartTime = Time.time;
			}
		}
	}

	void Update () {
		if(Ammo <= 0 && !InfinityAmmo){
			ReloadingProcess = 1 - (Time.time - reloadStartTime) / ReloadTime;
			if(ReloadingProcess <= 0){
				ReloadingProcess = 0;
				Ammo = AmmoMax;
			}
		}
	}
}
