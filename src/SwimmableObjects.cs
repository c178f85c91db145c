/*
 * Turns gravity off while the object is inside a Water-tagged trigger and back on when it leaves.
 * DestroyNow, which TrunkDestroyer sends by name, removes the BoxCollider and destroys the object
 * three seconds later.
 */
using UnityEngine;
using System.Collections;

public class SwimmableObjects : MonoBehaviour {
	void Start () {
	
	}
	void OnTriggerEnter(Collider x)
	{
	if(x.gameObject.tag=="Water")
	GetComponent<Rigidbody>().useGravity=false;
	} 
	void OnTriggerExit(Collider x)
	{
	if(x.gameObject.tag=="Water")
	GetComponent<Rigidbody>().useGravity=true;
	} 
	void DestroyNow() {
	// Because the collider is removed first, repeated DestroyNow calls start only one delete
	// timer.
	if(GetComponent<BoxCollider>())
		{
	Destroy(GetComponent<BoxCollider>());
	StartCoroutine("delete");
		}
	}
	  
	 
	IEnumerator delete () 
	{
    yield return new WaitForSeconds (3);
	Destroy(this.gameObject);
	}
}
