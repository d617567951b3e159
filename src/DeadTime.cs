using UnityEngine;

/// <summary>
/// Destroys its GameObject LifeTime seconds after it starts.
/// </summary>
public class DeadTime : MonoBehaviour {

	public float LifeTime = 3.0f;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,LifeTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
