/*
 * Base class holding owner, target, target tags and projectile settings that weapons such as
 * MoverBullet inherit.
 */
using UnityEngine;


public class WeaponBase : MonoBehaviour {
	[HideInInspector]
	public GameObject Owner;
	[HideInInspector]
	public GameObject Target;
	
	public bool RigidbodyProjectile = false;
	public Vector3 TorqueSpeedAxis;
	public GameObject TorqueObject;
	
	public string[]  TargetTag = new string[]{"Enemy"};
}
