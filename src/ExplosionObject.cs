/*
 * Plays a random sound, then scatters Num copies of Prefab near the object. Each copy is destroyed
 * after LifeTimeObject, optionally rescaled, and pushed by a random force within plus or minus
 * Force on each axis.
 */
using UnityEngine;

public class ExplosionObject : MonoBehaviour {
	public Vector3 Force;
	public GameObject Prefab;
	
	public int Num = 0;
	public AudioClip[] Sounds;
	
	public bool RandomScale = false;
	public int Scale = 20;
	
	public float LifeTimeObject = 2.0f;
	// Use this for initialization
	void Start () {
		if(Sounds.Length > 0){
			AudioSource.PlayClipAtPoint(Sounds[Random.Range(0,Sounds.Length)],transform.position);
		}
		if(Prefab){
		for (int i = 0; i < Num ; i++) {
			// Integer ranges divided by 10 give offsets from -1 to 0.9 on x and z and -1 to 1.9 on
			// y.
			Vector3 rand = new Vector3(Random.Range(-10,10),Random.Range(-10,20),Random.Range(-10,10)) / 10;
			var debris =  Instantiate(Prefab,transform.position + rand,transform.rotation);
			Destroy(debris,LifeTimeObject);
			float scale = Scale;
			// The integer range excludes Scale itself, and a scale of zero or less leaves the
			// prefab's own scale.
			if(RandomScale){scale = Random.Range(1,Scale);}
			if(scale > 0){
				debris.transform.localScale =  new Vector3(scale,scale,scale);
			}
			
			if(debris.GetComponent<Rigidbody>()){
				Vector3 f = new Vector3(Random.Range(-Force.x,Force.x),Random.Range(-Force.y,Force.y),Random.Range(-Force.z,Force.z));
				debris.GetComponent<Rigidbody>().AddForce(f);
			}
		}
		}
	}
}
