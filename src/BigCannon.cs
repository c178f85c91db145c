/*
 * Fires a cannon when the F key is pressed: it plays particles and a sound, kicks the barrel back,
 * shakes the main camera and pushes the root rigidbody backwards along its forward axis. While the
 * four-second firing window runs, Update eases the barrel toward its local origin and decays the
 * shake, and further presses do nothing.
 */
using UnityEngine;
using System.Collections;

public class BigCannon : MonoBehaviour {

    public ParticleSystem myParts;
    public Transform Namlu;
    private Vector3 NamluStartP;
    private bool FiredIt;
    private float Shaker;
    public AudioClip FireSound;

	// Use this for initialization
	private void Start ()
    {
        if (Namlu)
        {
            NamluStartP = Namlu.localPosition;
        }
        else
        {
            Debug.LogError(transform.root.gameObject.name + " Silahı namlu tanımlanmadı");
        }
	}
	
	// Update is called once per frame
	private void Update ()
    {
        if (FiredIt)
        {
            Namlu.localPosition = Vector3.MoveTowards(Namlu.localPosition, Vector3.zero, Time.deltaTime / 50);
            Camera.main.transform.position = Camera.main.transform.position + Random.insideUnitSphere * Shaker;
            // Shake amplitude decays exponentially, losing about five times its remaining size per
            // second rather than dropping at a fixed rate.
            Shaker = Mathf.Lerp(Shaker, 0, Time.deltaTime * 5);

        }

        if (Input.GetKeyDown("f"))
        {
            Fire();
        }
	}

    private void Fire()
    {
        StartCoroutine(Fired());
    }


    private IEnumerator Fired()
    {
        // Each key press starts a new coroutine, but FiredIt makes any coroutine started during
        // the window exit at once.
        if (!FiredIt)
        {
            myParts.Play();
            Namlu.localPosition = new Vector3(0, 0, -0.01469f);
            Shaker = 0.4f;
            FiredIt = true;
            transform.root.gameObject.GetComponent<Rigidbody>().AddForce(2E+08f * Time.fixedDeltaTime * -transform.root.transform.forward);
            GetComponent<AudioSource>().PlayOneShot(FireSound);
            yield return new WaitForSeconds(4);
            myParts.Stop();
            FiredIt = false;
        }
    }
}
