/*
 * Eases this object's local position and rotation toward the targets myPos and myRot, which start
 * at its initial pose and are changed through GetPos and GetRot. When camLock is set, the position
 * eases toward (0, 2, 0) instead. Reverse swings the rotation target to Y 180 and keeps the
 * previous target; rotation targets that arrive while reversing are held, and Forward restores the
 * latest of them.
 */
using UnityEngine;

public class CamObject : MonoBehaviour
{

    public Vector3 myPos;
    public Vector3 myRot;
    private Vector3 ReverseTemp;
    private float rotx;
    private float roty;
    private float rotz;
    public bool camLock;
    public bool Reversing;

    // Use this for initialization
    private void Start ()
    {
        myPos = transform.localPosition;
        myRot = transform.localEulerAngles;
    }

    // Update is called once per frame
    private void Update ()
    {
        if (!camLock)
        {
            if (myPos != transform.localPosition)
            {
                // A Lerp factor of deltaTime times 2 gives an exponential ease, closing a share of
                // the remaining gap each frame instead of moving at constant speed.
                transform.localPosition = Vector3.Lerp(transform.localPosition, myPos, Time.deltaTime * 2);
            }
        }
        else
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0, 2, 0), Time.deltaTime * 5);
        }

        if (myRot != transform.localEulerAngles)
        {
            // LerpAngle interpolates the short way round, so an ease from 350 to 10 passes through
            // 0 rather than 180.
            roty = Mathf.LerpAngle(roty, myRot.y, Time.deltaTime * 10);
            rotx = Mathf.LerpAngle(rotx, myRot.x, Time.deltaTime * 10);
            rotz = Mathf.LerpAngle(rotz, myRot.z, Time.deltaTime * 10);
            transform.localEulerAngles = new Vector3(rotx, roty, rotz);
        }
    }

    private void GetPos( Vector3 x  )
    {
        myPos = x;
    }

    private void GetRot ( Vector3 x )
    {
        if (!Reversing)
        {
            myRot = x;
        }
        else
        {
            // While reversing, new targets are held here so that Forward resumes with the most
            // recent one.
            ReverseTemp = x;
        }
    }

    private void Reverse()
    {
        if (!Reversing)
        {
            ReverseTemp = myRot;
            myRot = new Vector3(0, 180, 0);
            Reversing = true;
        }
    }

    private void Forward()
    {
        if (Reversing)
        {
            Reversing = false;
            myRot = ReverseTemp;
        }
    }
}
