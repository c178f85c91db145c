/*
 * Swaps the tagged CamObject's myPos and myRot to Poses and Rots while the Player is inside this
 * trigger, and puts the saved values back on exit.
 */
using UnityEngine;

public class ActionCamChanger : MonoBehaviour {

	public Vector3 Poses;
	public Vector3 Rots;
	Vector3 PosT;
	Vector3 RotT;
	public CamObject myObject;
	bool InOnce;
	bool OutOnce;

	void OnTriggerEnter(Collider x){

		myObject = GameObject.FindGameObjectWithTag ("CamObject").GetComponent<CamObject> ();
		if (x.gameObject.tag == "Player"&& InOnce==false) {
			
			InOnce = true;
			OutOnce = false;	
			PosT = myObject.myPos;
			RotT = myObject.myRot;
			myObject.myPos = Poses;
			myObject.myRot = Rots;
			

		}
	}
	void OnTriggerExit(Collider x){
		if (x.gameObject.tag == "Player"&& OutOnce==false) {
			InOnce = false;
			OutOnce = true;
			// Restores the values saved on entry, since myObject is only looked up in
			// OnTriggerEnter.
			myObject.myPos = PosT;
			myObject.myRot = RotT;
			
			
		}
	}
}
