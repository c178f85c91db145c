/*
 * On the first Player entry, it fades the Darker image in, swaps the trailer setup while the
 * screen is dark, then fades back out. Countit drives the sequence by setting Dark. Once Once is
 * set, Update eases Darker's alpha toward 1 or 0 by a Time.deltaTime×2 fraction each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelScienceTrailerDrop : MonoBehaviour
{

    public GameObject RealTrailer;
    bool Once;
    bool Dark;
    public Image Darker;

    void Update()
    {
        if (Once)
        {
            if (Dark)
            {
                Darker.color = new Color(0, 0, 0, Mathf.Lerp(Darker.color.a, 1, Time.deltaTime * 2));
            }
            else
            {
                Darker.color = new Color(0, 0, 0, Mathf.Lerp(Darker.color.a, 0, Time.deltaTime * 2));
            }
        }
    }
    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player" && ! Once)
        {
            Once = true;
            StartCoroutine(Countit());
        }
    }

    IEnumerator Countit()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().mobileController = false;
        // Making MenuDarkPanel the last sibling draws it over the other UI under its parent until
        // it goes back to index 0.
        GameObject.Find("MenuDarkPanel").transform.SetSiblingIndex(GameObject.Find("MenuDarkPanel").transform.parent.childCount - 1);
        Dark = true;

        yield return new WaitForSeconds(3);

        Destroy(RealTrailer);
        // The car is placed at child 1's pose while kinematic and then released. Mobile control
        // comes back one second later as the fade clears.
        GameObject.FindGameObjectWithTag("Player").transform.position = transform.GetChild(1).transform.position;
        GameObject.FindGameObjectWithTag("Player").transform.rotation = transform.GetChild(1).transform.rotation;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
        transform.GetChild(0).gameObject.SetActive(true);
        Dark = false;

        yield return new WaitForSeconds(1);
        
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().mobileController = true;

        GameObject.Find("MenuDarkPanel").transform.SetSiblingIndex(0);

    }
}
