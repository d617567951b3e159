/*
 * Flies an AI ship with a per-frame state machine: Start records the home point and enters Patrol,
 * Patrol wanders to random points near home while searching for the nearest tagged object within
 * AttackRange, Attacking chases and fires at it, and straying beyond MaxDistance from home
 * switches to TurnPosition until the ship is back within PatrolRadius. Every state steers through
 * Steer, which turns a point into pitch and turn inputs for the FlightSystem found in Start.
 */
using UnityEngine;

/// <summary>
/// Enemy pilot: patrols around its start point, chases and shoots the nearest target in range, and turns back when too far from home.
/// </summary>
public class AIController : MonoBehaviour {
	/// <summary>
	/// Idle does nothing; Start switches to Patrol on the first frame.
	/// </summary>
	public AIState State = AIState.Idle;
	public string[] TargetTag = new string[]{"User"};
	public float AttackRange = 2500;
	public float FireRange = 600;
	public float FireAngle = 10;
	public float PatrolRadius = 600;
	public float MaxDistance = 4000;

	private FlightSystem flight;
	private GameObject target;
	private Vector3 startPoint;
	private Vector3 patrolPoint;

	void Start () {
		flight = GetComponent<FlightSystem>();
		startPoint = transform.position;
		NewPatrolPoint();
		State = AIState.Patrol;
	}

	void Update () {
		switch(State){
		case AIState.Idle:
			break;
		case AIState.Patrol:
			Steer(patrolPoint);
			if(Vector3.Distance(transform.position, patrolPoint) < 50){
				NewPatrolPoint();
			}
			// The search runs every Patrol frame, so a target coming into range is picked up at
			// once.
			target = FindTarget();
			if(target){
				State = AIState.Attacking;
			}
			break;
		case AIState.Attacking:
			// A destroyed target or one beyond AttackRange sends the ship back to patrolling.
			if(!target || Vector3.Distance(transform.position, target.transform.position) > AttackRange){
				State = AIState.Patrol;
				break;
			}
			Steer(target.transform.position);
			Vector3 dir = target.transform.position - transform.position;
			// Fires only when the target lies within FireAngle degrees of the nose and closer than
			// FireRange.
			if(Vector3.Angle(transform.forward, dir) < FireAngle && dir.magnitude < FireRange && flight.WeaponControl){
				flight.WeaponControl.LaunchWeapon();
			}
			if(Vector3.Distance(transform.position, startPoint) > MaxDistance){
				State = AIState.TurnPosition;
			}
			break;
		case AIState.TurnPosition:
			Steer(startPoint);
			if(Vector3.Distance(transform.position, startPoint) < PatrolRadius){
				State = AIState.Patrol;
			}
			break;
		}
	}

	void NewPatrolPoint () {
		patrolPoint = startPoint + Random.insideUnitSphere * PatrolRadius;
	}

	GameObject FindTarget () {
		GameObject nearest = null;
		// Starting from AttackRange leaves out anything farther; with equal distances the later
		// object wins, because the test is <=.
		float best = AttackRange;
		foreach(string tag in TargetTag){
			foreach(GameObject obj in GameObject.FindGameObjectsWithTag(tag)){
				float d = Vector3.Distance(transform.position, obj.transform.position);
				if(d <= best){
					best = d;
					nearest = obj;
				}
			}
		}
		return nearest;
	}

	/// <summary>
	/// Pitches and yaws towards point; a point behind gets a full turn.
	/// </summary>
	void Steer (Vector3 point) {
		Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position).normalized;
		// A point behind the ship gives a full turn toward its side; otherwise the sideways offset
		// is scaled by 4 and clamped, so x 0.1 gives a turn of 0.4.
		float turn = local.z < 0 ? (local.x >= 0 ? 1 : -1) : Mathf.Clamp(local.x * 4, -1, 1);
		flight.AxisControl(new Vector2(0, Mathf.Clamp(local.y * 4, -1, 1)));
		flight.TurnControl(turn);
	}
}
