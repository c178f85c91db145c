/*
 * When KillMe runs, it reattaches every HingeJoint in this object's hierarchy to the root
 * Rigidbody and destroys each joint if that body exists. After three seconds it marks the level
 * failed on GameCanvas's PauseResumeMenu.
 */
using System.Collections;
using UnityEngine;

public class JointCleaner : MonoBehaviour
{
    // Simple script cleaning down not alive joints.
    private void KillMe()
    {
        CleanJoints(this.gameObject);
        StartCoroutine(FinGame());
    }

    IEnumerator FinGame()
    {

        yield return new WaitForSeconds(3);
        GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFailed = true;
    }

    /// <summary>
    /// Recurses depth first and handles each child's joint both here and in the recursive call on
    /// that child. AliveBody always comes from this script's own root, not Obj's, so all joints end
    /// up pointing at the same body.
    /// </summary>
    private void CleanJoints(GameObject Obj)
    {
        if (Obj.transform.childCount != 0)
            for (int a = 0; a < Obj.transform.childCount; a++)
            {
                if (Obj.transform.GetChild(a).gameObject.GetComponent<HingeJoint>())
                {
                    Rigidbody AliveBody = transform.root.GetComponent<Rigidbody>();
                    Obj.transform.GetChild(a).gameObject.GetComponent<HingeJoint>().connectedBody = AliveBody;
                    if (AliveBody)
                        Destroy(Obj.transform.GetChild(a).gameObject.GetComponent<HingeJoint>());
                }
                CleanJoints(Obj.transform.GetChild(a).transform.gameObject);
            }

        if (Obj.GetComponent<HingeJoint>())
        {
            Rigidbody AliveBody = transform.root.GetComponent<Rigidbody>();
            Obj.GetComponent<HingeJoint>().connectedBody = AliveBody;
            if (AliveBody)
                Destroy(Obj.GetComponent<HingeJoint>());
        }
    }
}
