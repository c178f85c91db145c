/*
 * Turns a UI press into a value in 0..1 that ramps up while pressed and down when released,
 * changing by sensitivity per second.
 */
using UnityEngine;

public class RCCUIController : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler
{
	public float input;

	bool pressing;
	public float sensitivity = 3f;

	public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
	{
		pressing = true;

	}

	public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
	{
		pressing = false;
	}
	
	void Update () {
	
		if (pressing)
			input += Time.deltaTime * sensitivity;
		else
			input -= Time.deltaTime * sensitivity;

		// With sensitivity 3, a full ramp from 0 to 1 takes about 1/3 second.
		if (input < 0f)
			input = 0f;
		if (input > 1f)
			input = 1f;
	}
}
