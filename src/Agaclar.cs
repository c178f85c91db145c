using UnityEngine;

public class Agaclar : MonoBehaviour {

	bool Hit;
	float MyLimit;
	float MyLStart;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision x){
	
		if (x.gameObject.GetComponent<Rigidbody> () != null ) {
			
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild (i).gameObject.isStatic = false;
				// Every child needs a Get receiver, since SendMessage requires one; any Rigidbody
				// collider triggers this.
				transform.GetChild(i).gameObject.SendMessage ("Get");
			}
			gameObject.isStatic = false;
		}
	}
}
