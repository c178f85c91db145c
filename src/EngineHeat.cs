using UnityEngine;

/// <summary>
/// Engine heat gauge on the object named GUIEngine: heat climbs while the truck is in water and falls
/// back outside, shown as the x scale. Also holds the wheel splash sound for TekerFosu.
/// </summary>
public class EngineHeat : MonoBehaviour {

	public AudioClip TekerSesi;
	public float Heat;
	public float Isinma = 0.05f;
	public float Soguma = 0.1f;
	bool Suda;

	void GetinWater () {
		Suda = true;
	}

	void GetoutWater () {
		Suda = false;
	}

	void Update () {

		// Heat runs from 0 to 1; at 0.05 per second a full gauge takes 20 seconds in water.
		if (Suda)
			Heat = Mathf.MoveTowards (Heat, 1f, Time.deltaTime * Isinma);
		else
			Heat = Mathf.MoveTowards (Heat, 0f, Time.deltaTime * Soguma);

		transform.localScale = new Vector3 (Heat, transform.localScale.y, transform.localScale.z);

	}

}
