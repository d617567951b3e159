using UnityEngine;

/// <summary>
/// Base HUD for the player craft: holds the HUD settings and draws a marker over each visible target.
/// </summary>
public class Indicator : MonoBehaviour {
	public bool Show = true;
	public Texture2D Crosshair_in;
	public Texture2D NavTexture;
	public float NavSize = 24;
	public Camera[] CockpitCamera = new Camera[0];
	public string[] TargetTag = new string[]{"Enemy"};
	[HideInInspector]
	public FlightSystem flight;

	protected void Awake () {
		flight = GetComponent<FlightSystem>();
	}

	public void DrawNavEnemy () {
		Camera cam = Camera.main;
		if(!cam){
			return;
		}
		foreach(string tag in TargetTag){
			foreach(GameObject obj in GameObject.FindGameObjectsWithTag(tag)){
				Vector3 p = cam.WorldToScreenPoint(obj.transform.position);
				// Only targets in front of the camera get a marker.
				if(p.z > 0){
					GUI.DrawTexture(new Rect(p.x - NavSize/2, Screen.height - p.y - NavSize/2, NavSize, NavSize), NavTexture);
				}
			}
		}
	}
}
