/*
 * On hitting a tree15 object, knocks it loose: tags it Terrain so this fires only once, gives it a
 * Rigidbody and destroyAfter, and plays a random Crash clip.
 */
using UnityEngine;

public class AgacKiran : MonoBehaviour {


public AudioClip[] Crash;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision x){
		if(x.transform.root.gameObject.name.Contains("tree15") && x.transform.root.tag!="Terrain"){
			// Needs this body's speed above 1/3.2, about 0.31.
			if(GetComponent<Rigidbody>().velocity.magnitude*3.2f>1){
				x.transform.root.tag="Terrain";
				Rigidbody r = x.transform.root.gameObject.AddComponent<Rigidbody> ();
				x.transform.root.gameObject.AddComponent<destroyAfter> ();

				r.drag = 0.5f;
				r.mass = 200f;
				r.angularDrag = 2f;

				GetComponent<AudioSource>().PlayOneShot (Crash [Random.Range(0,Crash.Length)]);

			}



		}
	}
}
