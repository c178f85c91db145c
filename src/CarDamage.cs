/*
 * Tracks the player car's health: each BulletTime call removes one point, this object's X scale
 * shows the remaining fraction as a bar, and health is clamped at 1. Reaching 1 runs CarKiller
 * once. CarKiller spawns an explosion and a fire attached to the Player, blasts its rigidbody,
 * disables RCC control and plays a sound, and two seconds later flags the GameCanvas pause menu as
 * failed.
 */
using UnityEngine;
using System.Collections;

public class CarDamage : MonoBehaviour
{

    public float CarDamages;
    private float CarFull;

    private bool Once;
    public AudioClip Explo;
    public GameObject Expor;
    public GameObject Fire;

    // Use this for initialization
    private void Start ()
    {
        CarFull = CarDamages;
	}

	// Update is called once per frame
    private void Update()
    {
        if (CarDamages < 1)
        {
            CarDamages = 1;
        }

        // For example, a CarFull of 10 with a CarDamages of 4 gives an X scale of 0.4; because of
        // the clamp, the bar never drops below 1 divided by CarFull.
        transform.localScale = new Vector3(CarDamages / CarFull, transform.localScale.y, transform.localScale.z);

        // Once keeps the explosion from repeating, since the clamp holds CarDamages at 1 on every
        // later frame.
        if (CarDamages == 1 && !Once)
        {
            Once = true;
            CarKiller();
        }
	}

    private void CarKiller()
    {
        Instantiate(Expor, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
        GameObject tirti = Instantiate(Fire, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
        tirti.transform.parent = GameObject.FindGameObjectWithTag("Player").transform;
        // The explosion centre sits one unit below and one unit behind the car in world space, so
        // the blast lifts it and throws it forward.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().AddExplosionForce(45000000 * Time.deltaTime, GameObject.FindGameObjectWithTag("Player").transform.position - new Vector3(0, 1, 1), 20);
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl = false;
        GetComponent<AudioSource>().PlayOneShot(Explo);

        StartCoroutine(Wait());
    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);
        GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFailed = true;
    }

    public void BulletTime()
    {
        CarDamages -= 1;
    }
}
