/*
 * Marks the level failed two seconds after the Player first enters. Once stops later entries from
 * starting another countdown.
 */
using UnityEngine;
using System.Collections;

public class LevelFailer : MonoBehaviour
{
    bool Once;

	void Start ()
    {

	}

    void OnTriggerEnter(Collider x)
    {
        if(!Once && x.gameObject.tag == "Player")
        {
            Once = true;
            StartCoroutine(say());
        }

    }

    IEnumerator say()
    {
        yield return new WaitForSeconds(2);
        GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFailed = true;
    }

}
