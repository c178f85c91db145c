using UnityEngine;

/// <summary>
/// Added to a felled tree by AgacKiran; removes the tree Sure seconds later.
/// </summary>
public class destroyAfter : MonoBehaviour {

	public float Sure = 10f;

	void Start () {
		Destroy (gameObject, Sure);
	}

}
