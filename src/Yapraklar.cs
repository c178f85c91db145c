/*
 * Get starts a wobble whose amplitude is a random 3 to 5 degrees, and that amplitude decays by one
 * degree per second until it reaches zero.
 */
using UnityEngine;

public class Yapraklar : MonoBehaviour {

	bool Ht;
	float MyLimit;
	float MyLStart;
	float MyTStart;
	void Get () {
		Ht = true;
		MyLimit = Random.Range (3f, 5f);
		MyLStart = MyLimit;
		MyTStart = Time.time;
	}

	void Update () {
		if (Ht) {			
			if (MyLimit > 0) {
				// Each axis equals -L plus twice PingPong(.., L), so it swings between -L and +L.
				// The speed term keeps the swing rate proportional to the current amplitude. For
				// example, with L = 4 the angle ranges from -4 to 4.
				transform.localEulerAngles = new Vector3 (-MyLimit + (Mathf.PingPong (2 * (Time.time - MyTStart) * MyLimit / MyLStart, MyLimit)) * 2, -MyLimit + (Mathf.PingPong(2*(Time.time-MyTStart)*MyLimit/MyLStart,MyLimit))*2, -MyLimit + (Mathf.PingPong(2*(Time.time-MyTStart)*MyLimit/MyLStart,MyLimit))*2);
			}
		}
		if (MyLimit > 0) {
			MyLimit = Mathf.MoveTowards (MyLimit, 0, Time.deltaTime);
		}
	}
}
