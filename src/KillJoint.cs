/*
 * Acts only on the first Player entry. It frees JeepSink by destroying its ConfigurableJoint and
 * removes CubeLiner. It then runs Say, which sends High to myS, blacks out MenuDarkPanel after one
 * second, and teleports the car to this object's first child. The panel clears 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KillJoint : MonoBehaviour
{
    bool Once;
	public GearShifter myS;

    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player" && !Once)
        {
            Once = true;
            Destroy(GameObject.Find("JeepSink").GetComponent<ConfigurableJoint>());
            Destroy(GameObject.Find("CubeLiner")); 
            StartCoroutine(Say());
        }
    }

    IEnumerator Say()
    {
		myS.SendMessage("High");
        yield return new WaitForSeconds(1);
        GameObject.Find("MenuDarkPanel").GetComponent<Image>().color = new Color(0, 0, 0, 1); 
        // Control and physics are switched off around the move and restored in the same frame, so
        // the car is repositioned while kinematic.
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
        GameObject.FindGameObjectWithTag("Player").transform.position = transform.GetChild(0).transform.position;
        GameObject.FindGameObjectWithTag("Player").transform.rotation = transform.GetChild(0).transform.rotation;
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl = true;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false; 
        yield return new WaitForSeconds(1.5f); 
        GameObject.Find("MenuDarkPanel").GetComponent<Image>().color = new Color(0, 0, 0, 0);
    }

}
