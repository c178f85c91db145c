/*
 * Counts time while the wheel above spins faster than 10 rpm. Past a random whole-number limit of
 * 5 to 14 seconds, it activates its first child, hands it to its parent and destroys itself.
 */
using UnityEngine;

public class KucukTaslar : MonoBehaviour {

    WheelCollider myWheel;
    float myTimer;
    float myLimit;

	void Start () {

        myLimit = Random.Range(5,15);

	}
	
	void Update () {

        if (myWheel)
        {
            if(myWheel.rpm > 10)
            {
                myTimer += Time.deltaTime;
            }

            if(myTimer > myLimit && transform.childCount != 0)
            {
                transform.GetChild(0).gameObject.SetActive(true);
                transform.GetChild(0).transform.parent = transform.parent;
                Destroy(gameObject);
            }

        }
        else
        {
            if(transform.parent != null)
            {
                // The wheel comes from the grandparent's TekerScripti and is retried every frame
                // while this object has a parent.
                myWheel = transform.parent.transform.parent.GetComponent<TekerScripti>().myWheel;
            }

        }

       

	}
}
