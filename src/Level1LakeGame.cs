/*
 * When the Player enters, it lowers myAgac's break force to 10, sends StartSearch to TruckHookMsg
 * and removes car control. Five seconds later it marks the level finished and pauses the game.
 * Each entry starts a new run.
 */
using UnityEngine;
using System.Collections;

public class Level1LakeGame : MonoBehaviour
{
    public ConfigurableJoint myAgac;


	void Start ()
    {
	
	}

    void OnTriggerEnter(Collider x)
    {
        if(x.gameObject.tag == "Player")
        {
            StartCoroutine(FinishIt());
        }
    }

    IEnumerator FinishIt()
    {
        myAgac.breakForce = 10;
        GameObject.Find("TruckHookMsg").SendMessage("StartSearch");
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl = false;
        yield return new WaitForSeconds(5);
        GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFinished = true;
        GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().pause = true;
    }
}
