/*
 * Shows the frame rate to one decimal, smoothed by moving the stored frame time 10% toward each
 * new one. At a steady 0.02 s it shows 50.0.
 */
using UnityEngine;
using UnityEngine.UI;

public class FpsShow : MonoBehaviour {

	float deltaTime = 0.0f;
	public Text mytext;

	float msec;
	float fps;

	void Update () {

		if (mytext) {

			deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
			msec = deltaTime * 1000.0f;
			fps = 1.0f / deltaTime;
			mytext.text = fps.ToString (".0");

		} else
			Destroy (gameObject);

	}

}
