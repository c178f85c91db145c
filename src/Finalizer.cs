/*
 * When the player enters this trigger, it runs a scripted ending. It fades a UI panel to black,
 * hands the camera over from its follow scripts, and moves the vehicle and camera to preset poses.
 * It then fades back in and hinges the "LastTarget" object to the vehicle. myRoutine sets GetDet,
 * Karart and HookAt, and Update reads them each frame to drive the fade, draw a line between the
 * two hook points and watch the target's tilt. Past KopmaAcisi, Koparici removes the hinge and,
 * after two seconds, marks the game finished and paused.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class Finalizer : MonoBehaviour {

	Image Dark;

	/// <summary>
	/// When true, the panel's alpha rises to 1 at 1 per second (black in about 1 s). When false, it
	/// falls to 0 at 3 per second (about 0.33 s).
	/// </summary>
	bool Karart;
	bool GetDet;
	/// <summary>
	/// Set only after the vehicle and camera have been placed, so the line and the break check
	/// start from the final poses.
	/// </summary>
	bool HookAt;

	RCCCarControllerV2 myCar;

	Transform TruckHook;
	Transform AgacHook;

	LineRenderer myLine;

	Transform FinalObject;

	/// <summary>
	/// The threshold is in degrees: a reported x of 350 counts as 10, so it breaks when KopmaAcisi
	/// is 10 or less.
	/// </summary>
	public float KopmaAcisi;
	public float StandartAcisi;
	bool Koptu;

	/// <summary>
	/// Keeps OnTriggerEnter from starting the sequence more than once.
	/// </summary>
	bool Once;

	void Start () {

		Dark = GameObject.Find ("MenuDarkPanel").GetComponent<Image> ();
		myLine = GetComponent<LineRenderer> ();

		TruckHook = GameObject.Find ("TruckHookPoint").transform;
		AgacHook = GameObject.Find ("AgacHookP").transform;

		FinalObject = GameObject.FindGameObjectWithTag ("LastTarget").transform;

	}

	void Update () {

		// Nothing runs until the player has entered the trigger.
		if (GetDet) {

			if (Karart) {
				Dark.color = new Color (0, 0, 0, Mathf.MoveTowards (Dark.color.a, 1, Time.deltaTime));
			} else {
				Dark.color = new Color (0, 0, 0, Mathf.MoveTowards (Dark.color.a, 0, Time.deltaTime * 3));
			}

			if (HookAt) {
				myLine.SetPosition (0, TruckHook.position);
				myLine.SetPosition (1, AgacHook.position);



				// localEulerAngles.x is reported in the 0 to 360 range, so it is turned into a signed
				// tilt first and a backward tilt counts like a forward one. Koptu makes the break
				// fire only once.
				if (Mathf.Abs (Mathf.DeltaAngle (0, FinalObject.localEulerAngles.x)) >= KopmaAcisi && !Koptu) {
					Koptu = true;
					Kopar ();
				}
 
			}

		}

	}

	void Kopar () {

		StartCoroutine (Koparici ());

	}
		
	IEnumerator Koparici () {

		// The hinge is removed, then any HingeJoint still found on the target 0.3 s later is
		// removed as well.
		Destroy (GameObject.FindGameObjectWithTag ("LastTarget").GetComponent<HingeJoint> ());
		yield return new WaitForSeconds (.3f);
		Destroy (GameObject.FindGameObjectWithTag ("LastTarget").GetComponent<HingeJoint> ());
		yield return new WaitForSeconds (2f);
		GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu> ().GameFinished = true;
		GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu> ().pause = true;

	}

	void OnTriggerEnter (Collider x) {

		if (x.gameObject.tag == "Player" && !Once) {
		
			Once = true;
			// Stops the vehicle where it entered.
			x.gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			GetDet = true;
			StartCoroutine (myRoutine ());

		}

	}

	IEnumerator myRoutine () {

		// As the last sibling, the panel draws over the rest of its parent's UI.
		Dark.transform.SetSiblingIndex (Dark.transform.parent.childCount - 1);

		Karart = true;

		// Camera scripts are turned off and the camera unparented so the vehicle's jump below does
		// not move it.
		Camera.main.gameObject.GetComponent<Kamera> ().enabled = false;
		Camera.main.gameObject.GetComponent<SmoothFollow> ().enabled = false;
		Camera.main.gameObject.GetComponent<RCCCameraOrbit> ().enabled = false;

		GameObject[] Seri = GameObject.FindGameObjectsWithTag ("CanDelete");

		for (int a = 0; a < GameObject.FindGameObjectsWithTag ("CanDelete").Length; a++)
			Destroy (Seri[a]);

		Camera.main.transform.parent = null;
		// The wait outlasts the roughly 1 s fade, so the teleport happens behind a black screen.
		yield return new WaitForSeconds (3f);

		// The body is kinematic while its transform is set, then made dynamic again.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;
		GameObject.FindGameObjectWithTag ("Player").transform.position = GameObject.Find ("FinalPos").transform.position;
		GameObject.FindGameObjectWithTag ("Player").transform.rotation = GameObject.Find ("FinalPos").transform.rotation;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = false;

		Camera.main.gameObject.GetComponent<SmoothFollow> ().enabled = false;
		Camera.main.gameObject.GetComponent<RCCCameraOrbit> ().enabled = false;

		Camera.main.transform.position = GameObject.Find ("FinalPosC").transform.position;
		Camera.main.transform.rotation = GameObject.Find ("FinalPosC").transform.rotation;

		HookAt = true;

		// Fades back in over about 0.33 s, covered by the 1 s wait.
		Karart = false;
		yield return new WaitForSeconds (1f);

		GameObject.Find ("InfoText").SendMessage ("LangThis", "tutoFinal");
		// As the first sibling, the panel goes behind the other UI again.
		Dark.transform.SetSiblingIndex (0);

		Camera.main.transform.position = GameObject.Find ("FinalPosC").transform.position;

		// Anchored 8 units up on the target and turning about its local x axis, the hinge lets the
		// vehicle's pull tilt the target on the angle that Update measures.
		HingeJoint myJon = GameObject.FindGameObjectWithTag ("LastTarget").AddComponent<HingeJoint> ();
		myJon.anchor = new Vector3 (0f, 8f, 0f);
		myJon.axis = new Vector3 (1f, 0f, 0f);
		myJon.connectedBody = GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody>();

	}
}
