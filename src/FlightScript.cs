/*
 * Each physics step turns Horizontal and Vertical input into Euler angles, scaled by RotationSpeed
 * and the fixed timestep, and takes the Rigidbody's forward direction.
 */
using UnityEngine;

public class FlightScript : MonoBehaviour {
	
	public float AmbientSpeed = 100f;
	public float RotationSpeed = 100f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate() {
		UpdateFunction();
	}

	void UpdateFunction() {

		var targetRotation = Quaternion.identity;
		float xValue = 0f;
		float yValue = 0f;
		float zValue = 0f;

		// input
		xValue = Input.GetAxis("Horizontal") * (Time.fixedDeltaTime * RotationSpeed);
		// Axis values lie in -1..1, so with RotationSpeed 100 and a 0.02 s step each angle is at
		// most 2 degrees.
		yValue = Input.GetAxis("Vertical") * (Time.fixedDeltaTime * RotationSpeed);
		zValue = Input.GetAxis("Horizontal") * (Time.fixedDeltaTime * RotationSpeed);

		// Vertical input pitches with its sign flipped, while Horizontal both yaws and, with its
		// sign flipped, rolls.
		targetRotation.eulerAngles = new Vector3(-yValue, zValue, -xValue);

		// use
		var forwardVelocity = Vector3.forward;
		// Rotating world forward by the body's rotation gives the direction its nose points.
		forwardVelocity = GetComponent<Rigidbody>().rotation * forwardVelocity;
		
	}
}
