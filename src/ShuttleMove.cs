using UnityEngine;

public class ShuttleMove : MonoBehaviour {

	public float MoveSpeed = 100f;

	private Vector3 targetPosition;
	
	void Start () {
		targetPosition = new Vector3(700f,-150f,-1000f);
		
	}
	
	void Update () {
	
		// Target z is -1000; once z passes -1005 the shuttle stops moving and the game ends once.
		if (transform.position.z > -1005)
		{
			GameManager game = FindObjectOfType(typeof(GameManager)) as GameManager;
			game.GameOver();

			Destroy (gameObject,5f);
			enabled = false;
		} 
		else
		{
			transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * MoveSpeed);
		}
		

	}
}
