/*
 * Moves a projectile each physics step and destroys it after Lifetime seconds. Non-rigidbody
 * projectiles get velocity along forward, rigidbody ones turn to face their velocity, and Speed
 * rises by SpeedMult per second up to SpeedMax.
 */
using UnityEngine;

public class MoverBullet : WeaponBase {
	public int Lifetime;
	public float Speed = 80;
	public float SpeedMax = 80;
	public float SpeedMult = 1;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,Lifetime);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(!GetComponent<Rigidbody>()){
			return;
		}
		if(!RigidbodyProjectile){
			GetComponent<Rigidbody>().velocity = transform.forward * Speed;
		}else{
			if(GetComponent<Rigidbody>().velocity.normalized != Vector3.zero){
				transform.forward = GetComponent<Rigidbody>().velocity.normalized;
			}
		}
		if(Speed < SpeedMax){
			Speed += SpeedMult * Time.fixedDeltaTime;
		}
	}
}
