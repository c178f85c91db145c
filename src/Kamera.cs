/*
 * Switches the camera between an outside chase mode run by SmoothFollow and an inside mode placed
 * at CamInnerPos. InOut toggles Inside, and Update applies the change on the next frame. Outside,
 * it casts a ray toward a point three units ahead of the car. It then tags the hit object and its
 * mesh children with MatChanger and moves them to layer 2, Unity's Ignore Raycast layer, so they
 * are not hit again.
 */
using UnityEngine;

public class Kamera : MonoBehaviour
{

    RaycastHit hit;
    public Transform Car;
    public bool Inside;
    public Transform CamInnerPos;
    public float yrot;
    public float xrot;


    void Start()
    {
        Car = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void InOut()
    {
        Inside = !Inside;
    }

    void Update()
    {
        if (Inside)
        {
            GameObject.Find("OutCamKills").transform.GetChild(0).gameObject.SetActive(true);

            if(GetComponent<UnityStandardAssets.Utility.SmoothFollow>())
            GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;

            // On the first inside frame there is no parent. The camera is parented to CamInnerPos
            // with zero local offsets to copy its pose, then moved up to CamInnerPos's parent. It
            // keeps that pose but stops following CamInnerPos directly.
            if (!transform.parent)
            {
                transform.parent = CamInnerPos.transform;
                transform.localPosition = Vector3.zero;
                transform.localEulerAngles = Vector3.zero;
                transform.parent = transform.parent.transform.parent;
            }
            else
            {
                if (yrot > 359)
                    yrot = 0;
                // Both share one parent, so this copies CamInnerPos's local yaw and roll and takes
                // pitch from xrot.
                transform.localEulerAngles = new Vector3(xrot, CamInnerPos.localEulerAngles.y, CamInnerPos.localEulerAngles.z);
            }
        }
        else
        {
            GameObject.Find("OutCamKills").transform.GetChild(0).gameObject.SetActive(false);

            if (transform.parent)
            {
                // Unparenting returns the camera to world space so SmoothFollow can move it again.
                transform.parent = null;
            }

            if (!GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled)
            {
                GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
            }

            if (Physics.Raycast(transform.position, Car.position + Car.forward * 3f - transform.position, out hit))
            {
                if (hit.transform.gameObject.tag != "Player" && hit.transform.gameObject.tag != "Water" && hit.transform.gameObject.transform.root.gameObject.tag != "Player" && hit.transform.gameObject.tag != "Terrain")
                {
                    GameObject root = hit.transform.gameObject;

                    // A collider without a Rigidbody hands off to its parent, one level up only,
                    // so the whole enclosing object gets the material change.
                    if (!root.GetComponent<Rigidbody>() && root.transform.parent != null)
                        root = root.transform.parent.gameObject;

                    if (root.GetComponent<MeshRenderer>() != null && !root.GetComponent<MatChanger>())
                    {
                        root.layer = 2;
                        root.AddComponent<MatChanger>();
                    }

                    for (int a = 0; a < root.transform.childCount; a++)
                    {
                        if (root.transform.GetChild(a).GetComponent<MeshRenderer>() != null && !root.transform.GetChild(a).GetComponent<MatChanger>())
                        {
                            root.transform.GetChild(a).gameObject.layer = 2;
                            root.transform.GetChild(a).gameObject.AddComponent<MatChanger>();
                        }
                    }

                }
            }

        }

    }
}
