/*
 * Reveals a string into this object's Text one character every 0.05 seconds, so a 40-character
 * string takes about two seconds.
 */
using UnityEngine;
using System.Collections;

public class typeText : MonoBehaviour {

	
	string str;

	void Start () {
		
	}


	void Update () {

	}

	void Writeits (string x)
    {
		StartCoroutine (writeDown (x));
	
	}
	IEnumerator writeDown (string x)
    {

        GetComponent<typeWriter>().counter = 5;
        GetComponent<typeWriter>().Show = true;
        int i = 0;
        str = string.Empty;
        while (i < x.Length)
        {

            str += x[i++];
            yield return new WaitForSeconds(0.05f);
            GetComponent<UnityEngine.UI.Text>().text = str;
            // Resetting the typeWriter counter after each character keeps its panel shown while
            // typing continues.
            GetComponent<typeWriter>().counter = 5;
            
        }

    }
}
