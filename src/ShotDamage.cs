using UnityEngine;

/// <summary>
/// On a shot: damages the first target-tagged object it hits, spawns Effect and destroys itself.
/// </summary>
public class ShotDamage : DamageBase {

	void OnCollisionEnter (Collision collision) {
		GameObject other = collision.gameObject;
		if(other == Owner){
			return;
		}
		for(int i = 0; i < TargetTag.Length; i++){
			if(other.tag == TargetTag[i]){
				DamageManager dm = other.GetComponent<DamageManager>();
				if(dm){
					dm.ApplyDamage(Damage, Owner);
				}
				if(Effect){
					Destroy(Instantiate(Effect, transform.position, transform.rotation), LifeTimeEffect);
				}
				Destroy(gameObject);
				return;
			}
		}
	}
}
