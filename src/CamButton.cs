/*
 * Toggles camera modes on request. Press flips the Kamera's Inside flag, and LockCam flips the
 * CamObject's camLock and then has InfoText show the message key for the new state.
 */
using UnityEngine;

public class CamButton : MonoBehaviour
{
    public Kamera myCam;

    // Use this for initialization
    private void Start ()
    {
        // Start replaces any Inspector value with the Kamera found on the MainCamera-tagged
        // object.
        myCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Kamera>();
    }

    private void Press()
    {
        myCam.Inside = !myCam.Inside;
    }

    private void LockCam()
    {
        GameObject.FindGameObjectWithTag("CamObject").GetComponent<CamObject>().camLock = !GameObject.FindGameObjectWithTag("CamObject").GetComponent<CamObject>().camLock;
        if (GameObject.FindGameObjectWithTag("CamObject").GetComponent<CamObject>().camLock)
        {
            GameObject.Find("InfoText").SendMessage("LangThis", "CamLocked");
        }
        else
        {
            GameObject.Find("InfoText").SendMessage("LangThis", "CamUnlocked");
        }
    }
}
