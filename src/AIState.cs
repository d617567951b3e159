/*
 * Four AI states with implicit int values 0 to 3, in declaration order.
 */
using UnityEngine;

public enum AIState : int
{
	Idle,
	Patrol,
	Attacking,
	TurnPosition
}
