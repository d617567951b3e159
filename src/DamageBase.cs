/*
 * Holds the damage amount, target tags, owner and spawn effect settings that a damaging object
 * carries.
 */
using UnityEngine;

public class DamageBase : MonoBehaviour {
	public GameObject Effect;
	public float LifeTimeEffect = 3.0f;
	
	public int Damage = 20;
	public string[]  TargetTag = new string[]{"Enemy"};
	[HideInInspector]
	public GameObject Owner;
	
}
