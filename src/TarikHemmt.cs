/*
 * Trigger that runs once, on the first Player entry: it shows its parent's first child and, one
 * second later, moves the player vehicle to this object's first child behind a black screen.
 * During the move the vehicle is kinematic with control off. Its mass is set to 4500 and its
 * velocity cleared, and the screen clears 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TarikHemmt : MonoBehaviour {
bool Once;
void OnTriggerEnter(Collider x)
{
// Once limits the sequence to a single run per instance.
if(x.gameObject.tag=="Player" && Once != true)
 {
 Once=true;
 transform.parent.GetChild(0).gameObject.SetActive(true);
 StartCoroutine("Say");
 }
}
IEnumerator Say()
{
yield return new WaitForSeconds(1f); 
          // A fully opaque MenuDarkPanel hides the jump.
          GameObject.Find("MenuDarkPanel").GetComponent<Image>().color=new Color(0,0,0,1f);
		  GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl=false;
		  // Kinematic during the jump, so physics does not act on the body while its pose is set
		  // below.
		  GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic=true;
		 
 	   
           
           
           GameObject.Find("KasaHemmt").transform.GetChild(0).gameObject.SetActive(true);
		   Destroy(GameObject.Find("JeepSink"));
		 
			GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().mass=4500;
           GameObject.FindGameObjectWithTag("Player").transform.position=transform.GetChild(0).transform.position;
           GameObject.FindGameObjectWithTag("Player").transform.rotation=transform.GetChild(0).transform.rotation;
    
		   GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl=true;
		   GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic=false;
		   // Velocity is cleared after control and physics return, so no earlier momentum carries
		   // over.
		   GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity=Vector3.zero;
		   // The screen stays black for another 1.5 seconds before the panel turns transparent.
		   yield return new WaitForSeconds(1.5f); 
			 GameObject.Find("MenuDarkPanel").GetComponent<Image>().color=new Color(0,0,0,0);
}
}
