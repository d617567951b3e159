/*
 * On first contact with an object whose tag is in Tag, plays a random SoundOnHit clip at this
 * position and applies Damage to this object's own DamageManager, crediting the other object.
 */
using UnityEngine;

public class HitWillDead : MonoBehaviour {

	public AudioClip[] SoundOnHit;
	public string[] Tag = new string[] { "DeadZone" };
	public int Damage = 10000;

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter (Collision collision)
	{
		bool hit = false;

		// Check Tag
		for (int i = 0; i < Tag.Length; i++) {
			if (collision.gameObject.tag == Tag [i]) {
				hit = true;
			}
		}

		//on hit
		if (hit) {
			// sound on hit
			if (SoundOnHit.Length > 0)
				AudioSource.PlayClipAtPoint (SoundOnHit [Random.Range (0, SoundOnHit.Length)], transform.position);

			// apply damage
			if (GetComponent<DamageManager> ()) {
				GetComponent<DamageManager> ().ApplyDamage (Damage, collision.gameObject);
			}
		}
	}

}
