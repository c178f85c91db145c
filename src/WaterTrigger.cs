/*
 * Marks the main camera as underwater while it is inside this volume. It tells the GUIEngine
 * object by message when the player enters or leaves, and on every stay step sets the car's wet
 * emitter to 200 and each wheel material's _Blend to 0.
 */
using UnityEngine;

public class WaterTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider x) {
		if (x.gameObject.tag == "MainCamera") {
			x.GetComponent<CamUnderWater>().UnderWater = true;

		}
		if (x.gameObject.tag == "Player") {
			GameObject.Find ("GUIEngine").SendMessage ("GetinWater");
		}
	}

	void OnTriggerStay (Collider x) {
		
		if (x.gameObject.tag == "Player") {
			if(x.GetComponent<RCCCarControllerV2>().MyWet!=null){
			x.GetComponent<RCCCarControllerV2> ().MyWet.minEmission = 200;
			x.GetComponent<RCCCarControllerV2> ().MyWet.maxEmission = 200;
			}
			for (int i = 0; i < x.GetComponent<RCCCarControllerV2>().myWheelMat.Length; i++) {
				x.GetComponent<RCCCarControllerV2> ().myWheelMat [i].SetFloat ("_Blend", 0);
			}
		}

	}

	void OnTriggerExit (Collider x) {
		if (x.gameObject.tag == "MainCamera") {
			x.GetComponent<CamUnderWater>().UnderWater = false;
		}
		if (x.gameObject.tag == "Player") {
			GameObject.Find ("GUIEngine").SendMessage ("GetoutWater");
		}
	}
}
