/*
 * On the first Player entry, sends string s to LangThis on the InfoText object.
 */
using UnityEngine;

public class TextTrigger : MonoBehaviour {
public string s;
bool once;
void OnTriggerEnter(Collider x)
{
if(x.gameObject.tag=="Player"&&!once)
{
GameObject.Find("InfoText").SendMessage("LangThis",s);

once=true;
}
}
	void Update () {
	}
}
