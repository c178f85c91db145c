/*
 * A cargo piece. When the GameMode pref is nonzero it removes its parent object. Otherwise,
 * hitting anything whose root is not tagged Player drops the cargo, shows the FelltCargo message,
 * moves the camera object onto it and, three seconds later, flags the game as failed.
 */
using UnityEngine;
using System.Collections;

public class Yukler : MonoBehaviour {
	void Start () {
		if (PlayerPrefs.GetInt ("GameMode") != 0) {
			Destroy (transform.parent.gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}


	void OnCollisionEnter (Collision x) {
		print (x.gameObject.transform.root.tag);
		if (x.gameObject.transform.root.tag != "Player") {
			// Detaching sets the parent's parent to null, so this branch runs only on the first
			// drop.
			if (transform.parent.transform.parent != null) {
				transform.parent.transform.parent = null;
				GameObject.Find ("InfoText").SendMessage ("LangThis","FelltCargo");
				Camera.main.GetComponent<Kamera> ().Inside = false;
				GameObject.Find ("CamObject").transform.parent = gameObject.transform;
				GameObject.Find ("CamObject").transform.position = transform.position;
				StartCoroutine (Coun());
			}
		
		}
	
	}

	IEnumerator Coun () {
		yield return new WaitForSeconds (3);
		GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu>().GameFailed = true;

	}

}
