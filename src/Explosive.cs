using UnityEngine;

/// <summary>
/// Receives Explode from FireWeapon: spawns the explosion prefab at this place and removes the object.
/// </summary>
public class Explosive : MonoBehaviour {

	public GameObject Expor;

	void Explode () {
		Instantiate (Expor, transform.position, Quaternion.identity);
		Destroy (gameObject);
	}

}
