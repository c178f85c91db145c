/*
 * After the player enters, each frame eases the camera's far clip plane and the fog density toward
 * Cam and Fog. A value of 0 or less leaves that setting unchanged.
 */
using UnityEngine;

public class FogCamChanger : MonoBehaviour {

	public float Cam;
	public float Fog;
	bool Go;

	void OnTriggerEnter (Collider x) {

		if (x.gameObject.tag == "Player") {

			Go = true;

		}

	}

	void Update () {

		if (Go) {
		
			if (Cam > 0) {
				Camera.main.farClipPlane = Mathf.Lerp (Camera.main.farClipPlane, Cam, Time.deltaTime);
			}

			if (Fog > 0) {
				RenderSettings.fogDensity = Mathf.Lerp (RenderSettings.fogDensity, Fog, Time.deltaTime);
			}

		}

	}

}
