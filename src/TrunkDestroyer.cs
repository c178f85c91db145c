/*
 * Sends DestroyNow to each Temporary-tagged object that enters the trigger.
 */
using UnityEngine;

public class TrunkDestroyer : MonoBehaviour {
void OnTriggerEnter(Collider x)
{
if(x.gameObject.tag=="Temporary")
x.gameObject.SendMessage("DestroyNow");
}
	void Update () {
	}
}
