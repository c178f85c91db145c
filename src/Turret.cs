using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Turret : MonoBehaviour {
public bool Fire;
public bool Stop;
public GameObject Bullet;
public Rigidbody myTarget;
public AudioClip myClip;
// Use this for initialization
void Start () {
	if(!myTarget)
	myTarget=GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
	}
	// Update is called once per frame
	 void Update () {
	 if(Fire)
	  transform.LookAt(myTarget.transform.position+myTarget.transform.forward*myTarget.velocity.magnitude);
	 if(Fire)
      Shoot();
	}
	/// <summary>
	/// Fires about eight shots a second. Fire is reset and turned back on after 0.125 seconds
	/// unless Stop is set. A pending wait is dropped, so re-entry never runs two chains.
	/// </summary>
	void Shoot()
	{
	Instantiate(Bullet,transform.position,transform.rotation);
	Fire=false;
	StopCoroutine("SK");
	StartCoroutine("SK");
	}
	IEnumerator SK()
	{
	GetComponent<AudioSource>().PlayOneShot(myClip);
	yield return new WaitForSeconds(0.125f);
	if(!Stop)
	Fire=true;
	}
	
	
}
