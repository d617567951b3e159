/*
 * Steers and drives a Rigidbody craft on each physics step from input that other scripts pass to
 * the public control methods, which only set fields. FixedUpdate adds speedChange to Speed within
 * SpeedMin and SpeedMax. It then pitches and rolls the craft in its own frame, or pitches and yaws
 * it with SimpleControl, turns it about world up, and sets or steers the velocity along forward.
 * Game_Victory clears input, sets full speed and disables the launchers, and the control methods
 * then ignore every later call.
 */
using UnityEngine;

/// <summary>
/// Flies the craft: turns it from axis and turn input and moves it forward at Speed.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class FlightSystem : MonoBehaviour {
	public float Speed = 80;
	public float SpeedMax = 160;
	public float SpeedMin = 30;
	public float RotationSpeed = 60;
	public float RollSpeed = 60;
	public float TurnSpeed = 40;
	public bool DirectVelocity = true;
	public bool SimpleControl = false;
	[HideInInspector]
	public WeaponController WeaponControl;

	private float speedCruise;
	private float speedChange;
	private Vector2 axis;
	private float turn;
	private bool victory;

	void Awake () {
		// Keeps the starting Speed so that SpeedNormal can go back to it.
		speedCruise = Speed;
		WeaponControl = GetComponent<WeaponController>();
	}

	public void AxisControl (Vector2 input) {
		if(victory){
			return;
		}
		axis = new Vector2(Mathf.Clamp(input.x, -1, 1), Mathf.Clamp(input.y, -1, 1));
	}

	public void TurnControl (float input) {
		if(victory){
			return;
		}
		turn = Mathf.Clamp(input, -1, 1);
	}

	public void SpeedUp (float n) {
		if(victory){
			return;
		}
		// FixedUpdate adds speedChange on every step, not once: SpeedUp(2) from 80 reaches the 160
		// cap after 40 steps.
		speedChange = n;
	}

	public void SpeedDn (float n) {
		if(victory){
			return;
		}
		speedChange = -n;
	}

	public void SpeedNormal () {
		if(victory){
			return;
		}
		speedChange = 0;
		Speed = speedCruise;
	}

	public void Game_Victory () {
		victory = true;
		axis = Vector2.zero;
		turn = 0;
		Speed = SpeedMax;
		if(WeaponControl){
			foreach(WeaponLauncher launcher in WeaponControl.WeaponLists){
				launcher.enabled = false;
			}
		}
	}

	void FixedUpdate () {
		Speed = Mathf.Clamp(Speed + speedChange, SpeedMin, SpeedMax);

		Vector3 rot = new Vector3(-axis.y * RotationSpeed, 0, 0);
		if(SimpleControl){
			rot.y = axis.x * RotationSpeed;
		}else{
			rot.z = -axis.x * RollSpeed;
		}
		// The turn swings the heading about the world's up axis, whatever the roll.
		transform.rotation = Quaternion.AngleAxis(turn * TurnSpeed * Time.fixedDeltaTime, Vector3.up) * transform.rotation * Quaternion.Euler(rot * Time.fixedDeltaTime);

		Rigidbody rb = GetComponent<Rigidbody>();
		if(DirectVelocity){
			rb.velocity = transform.forward * Speed;
		}else{
			// Thrust pushes the velocity towards forward * Speed.
			rb.AddForce(transform.forward * Speed - rb.velocity);
		}
	}
}
