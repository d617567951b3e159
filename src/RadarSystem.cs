/*
 * Draws a square radar in each OnGUI pass while the static show_radar flag is on. The background
 * goes at the corner chosen by PositionAlignment, moved by PositionOffset, and then a 6-pixel mark
 * goes on every object with a TargetTag that is within Range. Positions are taken into this
 * craft's local frame, pitch and roll included. Height is left out of the plot but counts towards
 * Range.
 */
using UnityEngine;

/// <summary>
/// Top-down radar: draws a mark for each target within Range, relative to this craft's heading.
/// </summary>
public class RadarSystem : MonoBehaviour {
	public static bool show_radar = false;
	public Texture2D RadarBG;
	public Texture2D EnemyMark;
	public string[] TargetTag = new string[]{"Enemy"};
	public Alignment PositionAlignment = Alignment.RightBot;
	public Vector2 PositionOffset = Vector2.zero;
	public float Size = 150;
	public float Range = 3000;

	void OnGUI () {
		if(!show_radar){
			return;
		}
		Vector2 corner = Vector2.zero;
		switch(PositionAlignment){
		case Alignment.LeftTop:
			corner = new Vector2(0, 0);
			break;
		case Alignment.RightTop:
			corner = new Vector2(Screen.width - Size, 0);
			break;
		case Alignment.LeftBot:
			corner = new Vector2(0, Screen.height - Size);
			break;
		case Alignment.RightBot:
			corner = new Vector2(Screen.width - Size, Screen.height - Size);
			break;
		case Alignment.MiddleTop:
			corner = new Vector2((Screen.width - Size) / 2, 0);
			break;
		case Alignment.MiddleBot:
			corner = new Vector2((Screen.width - Size) / 2, Screen.height - Size);
			break;
		}
		corner += PositionOffset;

		GUI.DrawTexture(new Rect(corner.x, corner.y, Size, Size), RadarBG);

		foreach(string tag in TargetTag){
			foreach(GameObject obj in GameObject.FindGameObjectsWithTag(tag)){
				Vector3 local = Quaternion.Inverse(transform.rotation) * (obj.transform.position - transform.position);
				if(local.magnitude > Range){
					continue;
				}
				// Ahead (+z) is up on the radar, right (+x) is right.
				float x = corner.x + (Size / 2) * (1 + local.x / Range);
				// With Size 150 and Range 3000, a target 1500 straight ahead lands at corner plus
				// (75, 37.5), halfway from the centre to the top edge.
				float y = corner.y + (Size / 2) * (1 - local.z / Range);
				GUI.DrawTexture(new Rect(x - 3, y - 3, 6, 6), EnemyMark);
			}
		}
	}
}
