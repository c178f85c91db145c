/*
 * Projectile that, on start, jitters its pitch and roll by up to 8 degrees, is launched along its
 * forward axis and removes itself after 5 seconds. On hitting anything whose root is tagged
 * Player, it leaves a hole from Holes[0] parented to the hit object, pushes the player's rigidbody
 * and tells CarDamage to lose one point. Hitting a mixamorig part also sends KillMe to the hips.
 * Other hits leave an unparented hole from Holes[1] or Holes[2].
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour {

    public GameObject[] Holes;

    public float Force;

	// Use this for initialization
	private void Start ()
    {
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x + Random.Range(-8f, 8f), transform.localEulerAngles.y, transform.localEulerAngles.z + Random.Range(-8f, 8f));
        GetComponent<Rigidbody>().AddForce(Force * transform.forward * Time.fixedDeltaTime);
        StartCoroutine(DeathTimer());
	}
	
	// Update is called once per frame
	private void Update ()
    {
	
	}

    private IEnumerator DeathTimer()
    {
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }

    private void OnCollisionEnter(Collision x)
    {
        if (x.gameObject.transform.root.gameObject.tag == "Player")
        {
            if (x.gameObject.name.Contains("mixamorig"))
            {
                GameObject.Find("mixamorig:Hips").SendMessage("KillMe");
            }

            GameObject Hole = Instantiate(Holes[0], transform.position, transform.rotation);
            // Turns the hole 180 degrees about Y so it faces back against the bullet's travel
            // direction.
            Hole.transform.localEulerAngles = new Vector3(Hole.transform.localEulerAngles.x, Hole.transform.localEulerAngles.y + 180, Hole.transform.localEulerAngles.z);
            Hole.transform.parent = x.transform;
            
            x.gameObject.transform.root.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 5000 * Time.deltaTime);
            GameObject.Find("CarDamage").SendMessage("BulletTime");

            Destroy(gameObject);

        }
        else
        {
            // Integer Random.Range excludes its upper bound, so the index is 1 or 2, and Holes
            // needs at least three entries.
            GameObject Hole = Instantiate(Holes[Random.Range(1, 3)], transform.position, transform.rotation);
            Hole.transform.localEulerAngles = new Vector3(Hole.transform.localEulerAngles.x, Hole.transform.localEulerAngles.y + 180, Hole.transform.localEulerAngles.z);
            
            Destroy(gameObject);
        }
    }
}
