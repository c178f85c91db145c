using UnityEngine;

public class ATVDireksiyon : MonoBehaviour {

	public WheelCollider myWh;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The handlebar turns around local y by half the wheel's steer angle.
		transform.localEulerAngles = new Vector3 (0, myWh.steerAngle/2, 0);

	}
}
