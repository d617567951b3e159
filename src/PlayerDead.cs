/*
 * On death, turns on the AudioListener and Camera of ExternalAudio when it is set, then ends the
 * game and runs the base death handling only when a GameManager exists.
 */
using UnityEngine;

public class PlayerDead : FlightOnDead
{
    public GameObject ExternalAudio;
	
	void Start()
	{

	}
	
	public override void OnDead(GameObject killer)
	{
        if (ExternalAudio) {
            ExternalAudio.GetComponent<AudioListener>().enabled = true;
            ExternalAudio.GetComponent<Camera>().enabled = true;
        }

        GameManager gamemanager = (GameManager)FindObjectOfType(typeof(GameManager));

        if (gamemanager)
        {
            gamemanager.GameOver();
            base.OnDead(killer);
        }
	}
}
