/*
 * Legacy particle variant of the wheel spray, updated only while the wheel stays in some trigger.
 * Inside a Water-tagged one, emission follows wheel rpm capped at 80. Any other trigger zeroes it.
 */
using UnityEngine;

public class TekerFosurdat : MonoBehaviour {
public EllipsoidParticleEmitter mc;
WheelCollider mw;
	void Start () {
	mc=transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>();
	mw=GetComponent<WheelCollider>();
	}
	void OnTriggerStay(Collider x) 
	{
	print(x.gameObject.tag);
	if(x.gameObject.tag=="Water")
	{
	if(Mathf.Abs(mw.rpm)<80f)
	{
	// For example, 45 rpm emits 45 particles a second, while 120 rpm is held at 80.
	mc.minEmission=Mathf.Abs(mw.rpm);
	mc.maxEmission=Mathf.Abs(mw.rpm);
	}
	else
	{
	mc.minEmission=80f;
	mc.maxEmission=80f;
	}
	
	}
	else
	{
	mc.minEmission=0;
	mc.maxEmission=0;
	}
	}
}
