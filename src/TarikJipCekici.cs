/*
 * Trigger that, on the first Player entry, makes Car non-kinematic and links its ConfigurableJoint
 * to the player's rigidbody, so the two move joined. From then on, Update draws a LineRenderer
 * segment from Car to Crane, and Crane falls back to the object named myCrane.
 */
using UnityEngine;

public class TarikJipCekici : MonoBehaviour {
public GameObject Car;
bool once;
public GameObject Crane;
ConfigurableJoint myJoint;
void Update()
{
if(!Crane)
Crane=GameObject.Find("myCrane");

if(once)
{
GetComponent<LineRenderer>().SetPosition(0,Car.transform.position);
GetComponent<LineRenderer>().SetPosition(1,Crane.transform.position);
}
}
void OnTriggerEnter(Collider x)
{
if(x.gameObject.tag=="Player" && once==false)
{
Car.GetComponent<Rigidbody>().isKinematic=false;
myJoint=Car.GetComponent<ConfigurableJoint>();
myJoint.connectedBody=x.GetComponent<Rigidbody>();
myJoint.anchor=Vector3.zero;
once=true;
// Also reveals State3's first child and removes KillThisMist.
GameObject.Find("State3").transform.GetChild(0).gameObject.SetActive(true);
Destroy(GameObject.Find("KillThisMist"));
}
}
}
