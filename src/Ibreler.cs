/*
 * Turns a gauge needle about its local x axis by a fraction of maksAngle, taken from either
 * smoothed engine RPM or speed over maxRec of the Player car.
 */
using UnityEngine;

public class Ibreler : MonoBehaviour {

    public float maksAngle;
    public bool RPM;
    public bool Speed;
    float myVal;

    public RCCCarControllerV2 myCar;

	void Start () {
	
        if(!Speed && !RPM)
        {
            Debug.LogError("Ibreyi seçmedin");
        }

        myCar = GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>();
	}
	
	void Update () {

        if (RPM)
        {
            myVal = Mathf.Lerp(myVal, myCar.EngineRPM / myCar.maxEngineRPM, Time.deltaTime * 3f);
        }
        if (Speed)
        {
            // Speed is read after RPM, so if both flags are set, speed overwrites the RPM value
            // each frame.
            myVal = myCar.speed / myCar.maxRec;
        }
		
        transform.localEulerAngles = new Vector3(myVal * maksAngle, 0, 0);

	}
}
