/*
 * Once Started, moves this object forward with Speed easing toward roGo, and ends the game on
 * trigger contact: a Player finishes it, and a Temporary object fails it unless already finished;
 * both pause the PauseResumeMenu on GameCanvas.
 */
using UnityEngine;

public class AntonScript : MonoBehaviour {

	public float Speed;
	public float roGo;
	public bool Started;

	// Update is called once per frame
	void Update () {
	if (Started) {
			// Speed changes by at most 4 per second.
			Speed = Mathf.MoveTowards(Speed,roGo,Time.deltaTime*4);
			transform.Translate (Vector3.forward*Speed*Time.deltaTime);
		}
	}

	void OnTriggerEnter(Collider x){

		if (x.gameObject.tag == "Player") {
			GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu> ().GameFinished=true;
			GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu> ().pause=true;
			PlayerPrefs.SetInt ("atvtoSuv", 0);
		}
		if (x.gameObject.tag == "Temporary" && GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu> ().GameFinished==false) {
			GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu> ().GameFailed=true;
			GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu> ().pause=true;
		}
	}
}
