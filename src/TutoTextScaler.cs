/*
 * Pulses a UI image while a Player-tagged collider stays in this trigger and a tutorial condition
 * is still unmet. The image grows and tints toward WarnColor until the condition holds, then snaps
 * back to its recorded size and color. The vites flag tests whether the car's rwd is off, and the
 * kanca flag tests whether the hook's baglan is off. If both flags are set, the kanca block runs
 * second and its result wins. Leaving the trigger also restores the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutoTextScaler : MonoBehaviour {

	public bool vites;
	public bool kanca;
	public Makara myHook;
	RCCCarControllerV2 myCar;
	public Transform myItem;
	Vector3 mySize;
	public Color StartColor;
	public Color WarnColor;

	void Start () {

		// Start must record the original color and scale, because every reset below writes these
		// values back.
		StartColor = myItem.GetComponent<Image> ().color;

		myCar = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();
		mySize = myItem.localScale;
	
	}
	
	void OnTriggerStay (Collider x) {
		if (x.gameObject.tag == "Player") {

			if (vites) {
				if (!myCar.rwd) {
					// Each axis grows from its base by PingPong over 1.1 times that base. For
					// example, with x = 1 the width swings between 1 and 2.1 while the tint cycles
					// once per second.
					myItem.localScale = new Vector3 (mySize.x + Mathf.PingPong (Time.time * 2, (mySize.x + mySize.x * 0.1f)), mySize.y + Mathf.PingPong (Time.time * 2, mySize.y + mySize.y * 0.1f), mySize.z);
					myItem.GetComponent<Image> ().color = Color.Lerp (StartColor, WarnColor, Mathf.PingPong (Time.time,1));

				} else {
					myItem.localScale = mySize;
					myItem.GetComponent<Image> ().color = StartColor;

				}
			
			}
			if (kanca) {
				if (!myHook.baglan) {
					myItem.localScale = new Vector3 (mySize.x + Mathf.PingPong (Time.time * 2, (mySize.x + mySize.x * 0.1f)), mySize.y + Mathf.PingPong (Time.time * 2, mySize.y + mySize.y * 0.1f), mySize.z);
					myItem.GetComponent<Image> ().color = Color.Lerp (StartColor, WarnColor, Mathf.PingPong (Time.time,1));

				} else {
					myItem.localScale = mySize;
					myItem.GetComponent<Image> ().color = StartColor;

				}
			}
		
		
		}
	
	}

	void OnTriggerExit (Collider x) {
		if (x.gameObject.tag == "Player") {
			myItem.localScale = mySize;
			myItem.GetComponent<Image> ().color = StartColor;

		}
		
	}
}
