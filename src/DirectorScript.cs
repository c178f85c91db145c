using UnityEngine;
using System.Collections;

/// <summary>
/// A direction sign. While Work is set (by ArrowChild when the sign is drawn), a copy of Arrow is sent
/// out at most once a second. Work is cleared every frame, so arrows flow only while the sign is seen.
/// </summary>
public class DirectorScript : MonoBehaviour {

	public bool Work;
	public GameObject Arrow;
	bool BornNow;

	void Update () {
		if (Work)
			Born ();
		Work = false;
	}

	void Born () {
		if (!BornNow) {
			Instantiate (Arrow, Arrow.transform.position, Arrow.transform.rotation);
			BornNow = true;
			StartCoroutine (Count ());
		}
	}

	IEnumerator Count () {
		yield return new WaitForSeconds (1f);
		BornNow = false;
	}

}
