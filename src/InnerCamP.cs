/*
 * Eases local y rotation toward Roty, which is clamped to about ±89 degrees after each step.
 */
using UnityEngine;

public class InnerCamP : MonoBehaviour {

    public float Roty;
    float yrot;

	void Start () {
	
	}
	
	void Update () {
	
        yrot = Mathf.Lerp(yrot, Roty, Time.deltaTime * 2f);

        if (Roty > 90)
            Roty = 89f;

        if (Roty < -90)
            Roty = -89f;

        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, yrot , transform.localEulerAngles.z );

	}
}
