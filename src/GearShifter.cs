/*
 * Switches the player's car between three drive setups when the Normal, High and Reverse messages
 * arrive. Each resets engine RPM, moves child 0 onto a marker child, plays a random clip and
 * messages the "CamObject" object.
 */
using UnityEngine;

public class GearShifter : MonoBehaviour {

	public RCCCarControllerV2 myCar;
	public AudioClip[] myClips;

	// Use this for initialization
	void Start () {
	
		myCar = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();

	}

	/// <summary>
	/// Front-wheel drive with automatic gears, lever on child 2.
	/// </summary>
	void Normal () {

		myCar._wheelTypeChoise = RCCCarControllerV2.WheelType.FWD;
		myCar.rwd = false;
		myCar.fwd = true;
		myCar.EngineRPM = 0;
		myCar.automaticGear = true;
		myCar.reversing = false;

		transform.GetChild (0).transform.position = transform.GetChild (2).transform.position;
		// Random.Range with integers excludes the upper bound, so any clip can play; myClips must
		// not be empty.
		GetComponent<AudioSource> ().PlayOneShot (myClips [Random.Range (0, myClips.Length)]);
		GameObject.FindGameObjectWithTag ("CamObject").SendMessage ("Forward");


	}

	/// <summary>
	/// Rear-wheel drive with manual gears starting at gear 0, lever on child 1.
	/// </summary>
	void High () {

		myCar._wheelTypeChoise = RCCCarControllerV2.WheelType.RWD;
		myCar.fwd = false;
		myCar.rwd = true;
		myCar.EngineRPM = 0;
		myCar.automaticGear = false;
		myCar.currentGear = 0;
		myCar.reversing = false;

		transform.GetChild (0).transform.position = transform.GetChild (1).transform.position;
		GetComponent<AudioSource> ().PlayOneShot (myClips [Random.Range (0, myClips.Length)]);
		GameObject.FindGameObjectWithTag ("CamObject").SendMessage ("Forward");


	}

	/// <summary>
	/// Rear-wheel drive in reverse, lever on child 3. automaticGear and currentGear keep their
	/// previous values, and the camera object gets "Reverse" instead of "Forward".
	/// </summary>
	void Reverse () {

		myCar._wheelTypeChoise = RCCCarControllerV2.WheelType.RWD;
		myCar.fwd = false;
		myCar.rwd = true;
		myCar.reversing = true;
		myCar.EngineRPM = 0;

		transform.GetChild (0).transform.position = transform.GetChild (3).transform.position;
		GetComponent<AudioSource> ().PlayOneShot (myClips [Random.Range (0, myClips.Length)]);
		GameObject.FindGameObjectWithTag ("CamObject").SendMessage ("Reverse");

	}

}
