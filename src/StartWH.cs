/*
 * One second after the scene starts, sends "High" to the assigned GearShifter.
 */
using UnityEngine;
using System.Collections;

public class StartWH : MonoBehaviour {
public GearShifter mygear;
	void Start () 
	{
	StartCoroutine("ShiftC");
	}
	
	IEnumerator ShiftC()
	{
	yield return new WaitForSeconds(1f); 
	mygear.SendMessage("High");
	}
}
