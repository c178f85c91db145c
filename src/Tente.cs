/*
 * Darkens MyMat's color toward black while inside a Water-tagged trigger and eases it back to
 * white thirty times slower after leaving.
 */
using UnityEngine;

public class Tente : MonoBehaviour {
public bool Islak;
public Material MyMat;
public Color MyColor;
	void Update () {
	if(Islak)
	MyColor=Color.Lerp(MyColor,Color.black,Time.deltaTime);
	else
	MyColor=Color.Lerp(MyColor,Color.white,Time.deltaTime/30);
	MyMat.color=MyColor;
	}
	void OnTriggerEnter(Collider x)
	{
	if(x.gameObject.tag=="Water")
	Islak=true;
	}
	void OnTriggerExit(Collider x)
	{
	if(x.gameObject.tag=="Water")
	Islak=false;
	}
}
