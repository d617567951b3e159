using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Camera rig: keeps the list of view cameras and enables one of them at a time.
/// </summary>
public class FlightView : MonoBehaviour {
	public static int indexCamera = 0;
	public List<GameObject> Cameras = new List<GameObject>();

	public void AddCamera (GameObject cam) {
		// Cameras of the fighter models switched off by GameManager are skipped.
		if(cam.activeInHierarchy){
			Cameras.Add(cam);
			// The cameras may come after SwitchDefaultCameras, so each one joins in the current view.
			cam.GetComponent<Camera>().enabled = Cameras.Count - 1 == indexCamera;
		}
	}

	public void SwitchCameras () {
		if(Cameras.Count == 0){
			return;
		}
		indexCamera++;
		if(indexCamera >= Cameras.Count){
			indexCamera = 0;
		}
		EnableCurrent();
	}

	public void SwitchDefaultCameras () {
		indexCamera = 0;
		EnableCurrent();
	}

	void EnableCurrent () {
		for(int i = 0; i < Cameras.Count; i++){
			Cameras[i].GetComponent<Camera>().enabled = i == indexCamera;
		}
	}
}
