using UnityEngine;

public class FlightOnDead : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	/// <summary>
	/// Does nothing here; subclasses override it to react to the killer.
	/// </summary>
	public virtual void OnDead (GameObject killer)
	{

	}

}
