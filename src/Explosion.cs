using UnityEngine;

/// <summary>
/// On Start, plays a random sound and pushes every rigidbody within Radius away from the spawn
/// point.
/// </summary>
public class Explosion : MonoBehaviour {
	public int Force;
	public int Radius;
	public AudioClip[] Sounds;
	// Use this for initialization
	void Start () {
		Vector3 position = transform.position;
		//cast a sphere wth overlap. save all the colliders in the sphere on the variable - colliders
		Collider[] colliders = Physics.OverlapSphere(position, Radius);
		
		if(Sounds.Length > 0){
			AudioSource.PlayClipAtPoint(Sounds[Random.Range(0,Sounds.Length)],transform.position);
		}
		
		foreach (Collider hit in colliders) {
			// The last argument, 3, adds upward lift to the push.
			if(hit.GetComponent<Rigidbody>()){			hit.GetComponent<Rigidbody>().AddExplosionForce(Force,position,Radius,3);
			}
		}
	}
}
