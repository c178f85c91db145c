/*
 * River trigger that, after the player first enters, spawns a Trunk at BP every ten seconds. It
 * pushes other rigidbodies inside it along its forward axis, and while the player stays inside,
 * nehirci copies the player's position and rotation.
 */
using UnityEngine;
using System.Collections;

public class RiverScript : MonoBehaviour {
public float force;
public Transform BP;
public bool Starts;
public GameObject Trunk;
bool BornNow;
public Transform nehirci;
	void Start () {
	}
	
	void Update () {
	if(Starts)
	Born();
	}
	void Born()
	{
	// BornNow blocks spawning until Count clears it ten seconds later. Starts is never reset, so
	// spawning goes on after the player leaves.
	if(!BornNow)
	{
	Instantiate(Trunk,BP.position,BP.rotation);
	BornNow=true;
	StartCoroutine(Count());
	}
	}
	IEnumerator Count()
	{
	yield return new WaitForSeconds(10f);
	BornNow=false;
	}
	void OnTriggerEnter(Collider x)
	{
	if(x.gameObject.tag=="Player")
	Starts=true;
	
	} 
	void OnTriggerStay(Collider x)
	{
	if(x.gameObject.tag!="Player")
	{
	if(x.gameObject.GetComponent<Rigidbody>())
	x.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward*force*Time.deltaTime);
	}
	else
	{
	nehirci.position=x.transform.position;
	nehirci.rotation=x.transform.rotation;
	}
	}
	
}
