/*
 * Stages an earthquake on the first Player entry. Shakers takes the camera away from Kamera and
 * SmoothFollow and pins the car. After a delay it turns on two children, starts the shake and
 * sound, and toggles ShakeRock's collider before releasing it as a physics body. Finally it marks
 * the level finished. Update shares state with the coroutine: StartShake adds random jitter, and
 * Once eases the camera toward child 0's pose.
 */
using UnityEngine;
using System.Collections;

public class LevelScienceEarthQuake : MonoBehaviour
{
    public float Shaker;

    bool Once;
    public bool StartShake;


	void Start ()
    {
	
	}

    void Update()
    {
        if (StartShake)
        {
            // Shaker moves toward 0.1 at a third of a unit per second, so it rises or falls to
            // that value. For example, from 0.4 it reaches 0.1 after about 0.9 seconds.
            Shaker = Mathf.MoveTowards(Shaker, 0.1f, Time.deltaTime / 3f);
            // Jitter builds up on the current position. The Lerp below pulls the camera back
            // toward child 0 by a small fraction each frame.
            Camera.main.transform.position = Camera.main.transform.position + Random.insideUnitSphere * Shaker;
        }

        if (Once)
        {
            // A Time.deltaTime factor closes about 1/60 of the remaining gap per frame at 60 fps,
            // which gives a gradual ease.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, transform.GetChild(0).transform.position, Time.deltaTime);
            Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, transform.GetChild(0).transform.rotation, Time.deltaTime);
        }
        


    }
    void OnTriggerEnter(Collider x)
    {
        if(x.gameObject.tag == "Player" && !Once)
        {
            Once = true;
            StartCoroutine(Shakers());

        }
    }

    IEnumerator Shakers()
    {
        Camera.main.farClipPlane = 250;
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().mobileController = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().DragVal = 0;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity = Vector3.zero;
        // With velocity zeroed and X and Z frozen, the car can move only vertically from where it
        // entered.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
        // Disabling these leaves this script's Update as the only thing moving the camera.
        Camera.main.GetComponent<Kamera>().enabled = false;
        Camera.main.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;

        yield return new WaitForSeconds(4);
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(true);

        StartShake = true;
        GameObject.Find("InfoText").SendMessage("LangThis", "ShakeT"); 
        GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(2);

        GameObject.Find("EraseRock").GetComponent<MeshCollider>().enabled = false;
        // The collider flips between convex and concave every half second. It ends convex before
        // the rock turns non-kinematic, which Unity requires for a moving MeshCollider body.
        GameObject.Find("ShakeRock").GetComponent<MeshCollider>().convex = true;
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("ShakeRock").GetComponent<MeshCollider>().convex = false;
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("ShakeRock").GetComponent<MeshCollider>().convex = true;
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("ShakeRock").GetComponent<MeshCollider>().convex = false;
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("ShakeRock").GetComponent<AudioSource>().Play();
        GameObject.Find("ShakeRock").GetComponent<MeshCollider>().convex = true;
        GameObject.Find("ShakeRock").GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(4);

        GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFinished = true;
        // Once stays true, so the camera keeps easing toward child 0 after the shake stops.
        StartShake = false;
        GetComponent<AudioSource>().Stop();

    }
}
