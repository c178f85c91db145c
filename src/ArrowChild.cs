/*
 * Flags the parent's DirectorScript as working whenever a camera is about to render this object.
 */
using UnityEngine;

public class ArrowChild : MonoBehaviour
{

    private void OnWillRenderObject ()
    {
        transform.parent.GetComponent<DirectorScript>().Work = true;
    }

}
