/*
 * Plays a random sound_r2d2 clip after five seconds, then every 7 to 14 seconds, while thiscamera
 * is enabled.
 */
using UnityEngine;

public class R2d2Sound : MonoBehaviour {

	public AudioClip[]	sound_r2d2;

	public GameObject	thiscamera;

	void Start () {
		Invoke("R2D2Sound",5);
	}
	
	void R2D2Sound () {

		// Returning before the Invoke below ends the loop for good.
		if(GameUI.modestatic != 0)
			return;

		if(thiscamera.GetComponent<Camera>().enabled)
			GetComponent<AudioSource>().PlayOneShot (sound_r2d2[Random.Range(0,sound_r2d2.Length)]);
		
		Invoke("R2D2Sound",Random.Range(7,15));
	}
}
