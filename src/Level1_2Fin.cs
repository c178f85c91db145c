/*
 * Ends the level when the Player enters. It takes control away and zeroes the car's velocity
 * immediately, then after five seconds sets GameFinished and pause on GameCanvas's
 * PauseResumeMenu.
 */
using UnityEngine;
using System.Collections;

public class Level1_2Fin : MonoBehaviour
{

	void Start ()
    {
	
	}
    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player")
        {
            StartCoroutine(FinishIt());
        }
    }
    IEnumerator FinishIt()
    {

        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity = Vector3.zero;

        yield return new WaitForSeconds(5);
        GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFinished = true;
        GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().pause = true;
    }

}
