/*
 * Caches the player's Indicator and PlayerController in Awake, then in Start adds every non-null
 * cockpit camera from the Indicator to the FlightView camera switch list. RequireComponent makes
 * Unity add the controller, indicator, radar and death handler together with this component.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerController))]
[RequireComponent(typeof(Indicator))]
[RequireComponent(typeof(RadarSystem))]
[RequireComponent(typeof(PlayerDead))]

public class PlayerManager : MonoBehaviour {
	
	[HideInInspector]
	public PlayerController PlayerControl;
	[HideInInspector]
	public Indicator Indicate;
	
	void Awake()
	{
		// Caching in Awake means other scripts that read PlayerControl or Indicate in their own
		// Start find both fields already set.
		Indicate = GetComponent<Indicator>();
		PlayerControl = GetComponent<PlayerController>();
	}
	
	void Start()
	{
		FlightView flightview = (FlightView)FindObjectOfType(typeof(FlightView));

        // Add Indicate Camera to camera switch list
        if (Indicate.CockpitCamera.Length > 0)
        {
            for (int i = 0; i < Indicate.CockpitCamera.Length; i++)
            {
			    if(Indicate.CockpitCamera[i] != null )
				    flightview.AddCamera(Indicate.CockpitCamera[i].gameObject);
            }
        }       

        Debug.Log("CockpitCamera length=" + Indicate.CockpitCamera.Length);

    }
	
	void Update () {
		
	}
}
