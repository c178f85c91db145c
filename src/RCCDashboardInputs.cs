/*
 * Copies RPM, speed and gear from the Player's RCCCarControllerV2 each frame, with Gear set to -1
 * when reversing.
 */
using UnityEngine;

public class RCCDashboardInputs : MonoBehaviour {

	public float RPM;
	public float KMH;
	public float Gear;

	RCCCarControllerV2 carController;

	void Start () {
		carController = GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>();
	}

	void Update () {
		RPM = carController.EngineRPM;
		KMH = carController.speed;
		Gear = carController.reversing ? -1 : carController.currentGear;
	}

}
