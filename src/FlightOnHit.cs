/*
 * Applies collision damage to the DamageManager on this same object, passing the other object as
 * the source: first contact with a Tag object plays a random SoundOnHit clip and applies Damage.
 */
using UnityEngine;


public class FlightOnHit : MonoBehaviour
{
	public AudioClip[] SoundOnHit;
	public string[] Tag = new string[] { "Scene" };
	public string[] Stay_Tag = new string[] { "Corvette" };
	public int Damage = 100;

	void Start ()
	{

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

	/// <summary>
	/// Runs every physics step while contact lasts, so a Stay_Tag object deals a fixed 5 damage per
	/// step, e.g. 50 over ten steps.
	/// </summary>
	void OnCollisionStay (Collision collision)
	{
		bool hit = false;
		
		// Check Tag
		for (int i = 0; i < Stay_Tag.Length; i++) {
			if (collision.gameObject.tag == Stay_Tag [i]) {
				hit = true;
			}
		}
		
		//on hit
		if (hit) {
			// apply damage
			if (GetComponent<DamageManager> ()) {
				GetComponent<DamageManager> ().ApplyDamage (5, collision.gameObject);
			}
		}
	}
}
