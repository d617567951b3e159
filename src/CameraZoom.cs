/*
 * At start, gives the main camera an orthographic projection with half-height orthographicSize and
 * half-width orthographicSize times aspect, using this object's Camera clip planes.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour {
	
	public float orthographicSize = 5f;
	public float aspect = 1.33333f;

    void Start()
	{
		Camera.main.projectionMatrix = Matrix4x4.Ortho(-orthographicSize*aspect, orthographicSize*aspect, -orthographicSize, orthographicSize, GetComponent<Camera>().nearClipPlane, GetComponent<Camera>().farClipPlane);
    }
}
