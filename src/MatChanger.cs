using UnityEngine;

/// <summary>
/// Added by Kamera to what blocks the view: makes the material see-through, then after Sure seconds
/// puts the colour back, returns the object to layer 0 and removes itself.
/// </summary>
public class MatChanger : MonoBehaviour {

	public float Sure = 2f;
	public float Saydam = 0.3f;
	Material myMat;
	Color myColor;

	void Start () {
		myMat = GetComponent<MeshRenderer> ().material;
		myColor = myMat.color;
		myMat.color = new Color (myColor.r, myColor.g, myColor.b, Saydam);
	}

	void Update () {
		Sure -= Time.deltaTime;
		if (Sure < 0) {
			myMat.color = myColor;
			gameObject.layer = 0;
			Destroy (this);
		}
	}

}
