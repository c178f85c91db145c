/*
 * Removes itself when no "TruckHookMsg" object exists. Otherwise Basildi tells that object to
 * start searching.
 */
using UnityEngine;

public class GancaDummesi : MonoBehaviour {

	void Start () {

		if (!GameObject.Find ("TruckHookMsg"))
			Destroy (gameObject);

	}

	void Basildi () {

		GameObject.Find ("TruckHookMsg").SendMessage ("StartSearch");

	}

}
