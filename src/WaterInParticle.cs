using UnityEngine;

public class WaterInParticle : MonoBehaviour {

	public Transform MyFoam;
	public Transform MySplash;
	Transform Player;
	Rigidbody Speeder;
	bool Girdi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Girdi) {
			// The foam sits ahead of the player by one world unit per unit of speed, so at speed
			// 10 it is 10 units forward. Its height is then pinned to this trigger's y.
			MyFoam.position = Player.position + Player.forward * Speeder.velocity.magnitude;
			MyFoam.position = new Vector3 (MyFoam.position.x, transform.position.y, MyFoam.position.z);
			MySplash.transform.parent = Player;
			MySplash.position = Player.position + Player.forward * 5;
			MySplash.rotation = Player.rotation;
			MySplash.position = new Vector3 (MySplash.position.x, transform.position.y, MySplash.position.z);
			// Emission is 20 particles per unit of speed, so at speed 3 both limits are 60.
			MySplash.gameObject.GetComponent<ParticleEmitter> ().minEmission = Speeder.velocity.magnitude * 20;
			MySplash.gameObject.GetComponent<ParticleEmitter> ().maxEmission = Speeder.velocity.magnitude * 20;

			// Below speed 3 the foam particles shrink to about a tenth of their normal size.
			if (Speeder.velocity.magnitude < 3) {

				MyFoam.gameObject.GetComponent<ParticleEmitter> ().minSize = 0.1f;

				MyFoam.gameObject.GetComponent<ParticleEmitter> ().maxSize = 0.13f;

			

			} else {
				MyFoam.gameObject.GetComponent<ParticleEmitter> ().minSize = 1f;
				MyFoam.gameObject.GetComponent<ParticleEmitter> ().maxSize = 1.3f;
			}

		} else {
			// Outside the water both effects are parked at the world origin and the splash is
			// detached from the player.
			MyFoam.position = Vector3.zero;
			MySplash.transform.parent = null;
			MySplash.position = Vector3.zero;
		}
	}

	void OnTriggerEnter (Collider x) {
		if (x.gameObject.tag == "Player") {
			Girdi = true;
			Player = x.gameObject.transform;
			Speeder = x.gameObject.GetComponent<Rigidbody> ();


		}
	}

	void OnTriggerExit (Collider x) {
		if (x.gameObject.tag == "Player") {
			Girdi = false;

		}
	}
}
