/*
 * Shakes the camera transforms of the selected fighter by jittering their local positions around
 * stored rest positions. CamShake starts a shake only when none is running, and records rest
 * positions for the two transforms (three for type 4) that match MenuStart.fighter_type. Update
 * then offsets those transforms randomly each frame and counts shake down. When shake reaches
 * zero, or GameUI.modestatic leaves 0, Update puts them back. Types 1 to 4 pick the Y, A, B and F
 * sets, and any other value uses the W set.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	
	public Transform camWTransformF;
	public Transform camWTransformB;
	public Transform camYTransformF;
	public Transform camYTransformB;
	public Transform camATransformF;
	public Transform camATransformB;
	public Transform camBTransformF;
	public Transform camBTransformB;
	public Transform camFTransformF;
	public Transform camFTransformB;
	public Transform camFTransformF2;
	
	/// <summary>
	/// Remaining shake time, counted down by decreaseFactor per second; 0 means idle, and CamShake
	/// starts only when it is exactly 0.
	/// </summary>
	public float shake = 0;
	/// <summary>
	/// Radius of the random offset added to each rest position every frame.
	/// </summary>
	public float shakeAmount = 0.1f;
	/// <summary>
	/// With 1.0, CamShake(0.5) lasts about half a second; with 2.0 it lasts a quarter second.
	/// </summary>
	public float decreaseFactor = 1.0f;

	Vector3 originalPosF;
	Vector3 originalPosF2;
	Vector3 originalPosB;
	

	public void CamShake (float value) {
		// A call during a running shake is ignored, so the rest positions are never overwritten
		// with an already offset position.
		if (shake == 0)
		{
			shake = value;

			if(MenuStart.fighter_type == 1){
				originalPosF = camYTransformF.localPosition;
				originalPosB = camYTransformB.localPosition;
			}else if(MenuStart.fighter_type == 2){
				originalPosF = camATransformF.localPosition;
				originalPosB = camATransformB.localPosition;
			}else if(MenuStart.fighter_type == 3){
				originalPosF = camBTransformF.localPosition;
				originalPosB = camBTransformB.localPosition;
			}else if(MenuStart.fighter_type == 4){
				originalPosF = camFTransformF.localPosition;
				originalPosF2 = camFTransformF2.localPosition;
				originalPosB = camFTransformB.localPosition;
			}else{
				originalPosF = camWTransformF.localPosition;
				originalPosB = camWTransformB.localPosition;
			}
		}
	}
	// Update is called once per frame

	void Update () {
		if (shake > 0)
		{
			switch (MenuStart.fighter_type)
			{
			case 1:
				camYTransformF.localPosition = originalPosF + Random.insideUnitSphere * shakeAmount;
				camYTransformB.localPosition = originalPosB + Random.insideUnitSphere * shakeAmount;
				break;
			case 2:
				camATransformF.localPosition = originalPosF + Random.insideUnitSphere * shakeAmount;
				camATransformB.localPosition = originalPosB + Random.insideUnitSphere * shakeAmount;
				break;
			case 3:
				camBTransformF.localPosition = originalPosF + Random.insideUnitSphere * shakeAmount;
				camBTransformB.localPosition = originalPosB + Random.insideUnitSphere * shakeAmount;
				break;
			case 4:
				camFTransformF.localPosition = originalPosF + Random.insideUnitSphere * shakeAmount;
				camFTransformF2.localPosition = originalPosF2 + Random.insideUnitSphere * shakeAmount;
				camFTransformB.localPosition = originalPosB + Random.insideUnitSphere * shakeAmount;
				break;
			default:
				camWTransformF.localPosition = originalPosF + Random.insideUnitSphere * shakeAmount;
				camWTransformB.localPosition = originalPosB + Random.insideUnitSphere * shakeAmount;
				break;
			}
			
			shake -= Time.deltaTime * decreaseFactor;
			
			// Leaving mode 0 ends the shake at once, so the block below restores the rest
			// positions this same frame.
			if(GameUI.modestatic != 0)
				shake = 0;

			// Clamping to exactly 0 lets the next CamShake start, and the rest positions are
			// written back so no offset is left behind.
			if (shake <= 0)
			{
				shake = 0;
				switch (MenuStart.fighter_type)
				{
				case 1:
					camYTransformF.localPosition = originalPosF;
					camYTransformB.localPosition = originalPosB;
					break;
				case 2:
					camATransformF.localPosition = originalPosF;
					camATransformB.localPosition = originalPosB;
					break;
				case 3:
					camBTransformF.localPosition = originalPosF;
					camBTransformB.localPosition = originalPosB;
					break;
				case 4:
					camFTransformF.localPosition = originalPosF;
					camFTransformF2.localPosition = originalPosF2;
					camFTransformB.localPosition = originalPosB;
					break;
				default:
					camWTransformF.localPosition = originalPosF;
					camWTransformB.localPosition = originalPosB;
					break;
				}
			}
		}
	}
}
