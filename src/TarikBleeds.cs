/*
 * Counts Bleeding down in seconds and shrinks BleedIcon's x scale to the fraction left. At zero it
 * marks the level failed on GameCanvas's PauseResumeMenu unless the level is already finished.
 */
using UnityEngine;

public class TarikBleeds : MonoBehaviour {
public float Bleeding;
float BleedStart;
public Transform BleedIcon;
	void Start () 
	{
	BleedStart=Bleeding;
	}
	
	void Update () 
	{
	Bleeding-=Time.deltaTime;
	if(Bleeding<0f || Bleeding==0f) 
	Bleeding=0;
	if(Bleeding==0f && GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFinished==false)
	GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFailed=true;
	// For example, a start of 60 with 15 left gives an x scale of 0.25.
	BleedIcon.localScale=new Vector3(Bleeding/BleedStart,BleedIcon.localScale.y,BleedIcon.localScale.z);
	}
}
