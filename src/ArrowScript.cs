/*
 * Moves this object along an iTween path at Speed path-fractions per second, facing along the
 * path, and destroys it once it reaches the end.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour
{
    public Transform[] Path;
    public float Speed;
    private float Pos;
    public float ScaleFactor;
    private float Scaler;

    // Use this for initialization
    private void Start ()
    {
    }
	
    // Update is called once per frame
    private void Update ()
    {
        Pos += Speed*Time.deltaTime;
        transform.position = iTween.PointOnPath(Path, Pos);
        transform.LookAt(iTween.PointOnPath(Path, Pos + 0.01f));

        // Scale rises linearly to ScaleFactor at the midpoint and falls back to zero at the end,
        // e.g. ScaleFactor 2 gives scale 1 at Pos 0.25 and again at Pos 0.75.
        if (Pos <= 0.5f)
        {
            Scaler = ((ScaleFactor*Pos)*2);
        }
        else
        {
            Scaler = ((ScaleFactor*(1-Pos))*2);
        }
        // Keeps only the yaw from LookAt so the object stays level.
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
        transform.localScale = new Vector3(Scaler, Scaler, Scaler);

        if (Pos >= 1f)
        {
            Destroy(gameObject);
        }
    }
}
