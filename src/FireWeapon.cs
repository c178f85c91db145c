/*
 * Finds the "Weapon"-tagged object at start, or removes itself if there is none. Fires tells it to
 * fire and, when Destroys is set, tells that object to explode.
 */
using UnityEngine;

public class FireWeapon : MonoBehaviour {

	public GameObject Destroys;
	public GameObject Fire;

	// Use this for initialization
	void Start () {
		if (GameObject.FindGameObjectWithTag ("Weapon")) {

			Fire = GameObject.FindGameObjectWithTag ("Weapon");

		} else {

			Destroy (gameObject);

		}
	}
	
	public void Fires () {

		Fire.SendMessage ("Fire");
		if (Destroys) {
			Destroys.SendMessage ("Explode");
		
		}

	}
}
