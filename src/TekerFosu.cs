/*
 * Water spray and sound for a wheel. While the wheel is inside a Water-tagged trigger, particle
 * speed, particle size and audio volume follow the wheel collider's rpm. Outside water they drop
 * to zero.
 */
using UnityEngine;

public class TekerFosu : MonoBehaviour {
public WheelCollider myWheel;
public ParticleSystem myPart;
bool GetIn;
AudioSource AS;
Rigidbody myCar;
	void Start () {
	myCar=transform.root.GetComponent<Rigidbody>();
	myWheel=GetComponent<WheelCollider>();
	myPart=transform.GetChild(0).gameObject.GetComponent<ParticleSystem>();
	// The AudioSource is added at runtime as a 3D looping source heard from 2 to 15 units, with
	// its clip taken from EngineHeat on GUIEngine.
	AS=gameObject.AddComponent<AudioSource>();
	AS.spatialBlend=1;
	AS.minDistance=2f;
	AS.maxDistance=15f;
	AS.volume=0;
	AS.loop=true;
	AS.clip=GameObject.Find("GUIEngine").GetComponent<EngineHeat>().TekerSesi;
	// Turning the source off and on lets its default play-on-awake start the newly set looping
	// clip.
	AS.enabled=false;
	AS.enabled=true;
	}
	
	void Update () {
	
	if(GetIn)
	{
	// Under 80 rpm spray scales with wheel speed, e.g. 40 rpm gives speed 2.5, size 0.5 and volume
	// 0.5. At 80 and above it is capped.
	if(Mathf.Abs(myWheel.rpm)<80f)
	{
	myPart.startSpeed=Mathf.Abs(myWheel.rpm)/80f * 5;
	myPart.startSize=Mathf.Abs(myWheel.rpm)/80f;
	AS.volume=Mathf.Abs(myWheel.rpm)/80f;
	}
	else
	{
	myPart.startSpeed=5f;
	myPart.startSize=1f;
	AS.volume=1f;
	AS.pitch=1f;
	}
	}
	else
	{
	myPart.startSpeed=0f;
	myPart.startSize=0f;
	AS.volume=0f;
	}	
	}
	void OnTriggerEnter(Collider x) 
	{
	if(x.gameObject.tag=="Water")
	GetIn=true;
	}
		void OnTriggerExit(Collider x) 
	{
	if(x.gameObject.tag=="Water")
	GetIn=false;
	}
}
