/*
 * Shows the Player-tagged car's gear, speed and engine load on the HUD each frame. Nothing updates
 * until Start finds the car.
 */
using UnityEngine;
using UnityEngine.UI;

public class Huds : MonoBehaviour
{
    public RCCCarControllerV2 myCar;
    public Text shiftText;
	public Text speedText;
    public Text stateText;
	public Transform StateAngler;
	public Transform RPM;

    void Start()
    {
        myCar = GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>();
    }

    void Update()
    {

        if(myCar)
        {
            // Gears are counted from 0, so gear 0 shows as 1.
            shiftText.text = (myCar.currentGear + 1).ToString();
            speedText.text = Mathf.FloorToInt(myCar.speed).ToString();
            StateAngler.localEulerAngles = new Vector3(0, 0, -myCar.transform.localEulerAngles.x);
            // The bar's width is the share of maximum RPM, e.g. 3000 of 6000 gives half width.
            RPM.localScale = new Vector3(myCar.EngineRPM / myCar.maxEngineRPM, 1, 1);
        }
    }
}
