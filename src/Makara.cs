using UnityEngine;

/// <summary>
/// The truck's winch, on the object named TruckHookMsg. StartSearch hooks the nearest body in reach,
/// or lets it go when already hooked.
/// </summary>
public class Makara : MonoBehaviour {

	public bool baglan;
	public float Menzil = 15f;
	ConfigurableJoint myJoint;

	void StartSearch () {

		if (baglan) {
			Destroy (myJoint);
			baglan = false;
			return;
		}

		Rigidbody Yakin = null;
		foreach (Rigidbody r in FindObjectsOfType (typeof(Rigidbody)) as Rigidbody[]) {
			float uzaklik = Vector3.Distance (r.transform.position, transform.position);
			// The player's own bodies are never hooked.
			if (r.transform.root.tag != "Player" && uzaklik <= Menzil && (!Yakin || uzaklik < Vector3.Distance (Yakin.transform.position, transform.position)))
				Yakin = r;
		}

		if (Yakin) {
			myJoint = Yakin.gameObject.AddComponent<ConfigurableJoint> ();
			myJoint.connectedBody = GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ();
			baglan = true;
		}

	}

}
