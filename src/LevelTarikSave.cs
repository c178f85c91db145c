/*
 * On the first Player entry, it either turns on its grandparent's child 1 and turns off child 0
 * when Return is set, or shows BleedCanvas's first child.
 */
using UnityEngine;

public class LevelTarikSave : MonoBehaviour {

    public bool Return;
    public bool Once;

    void Start () {
	
	}

    void OnTriggerEnter(Collider x)
    {
        if (x.gameObject.tag == "Player" && !Once)
        {
            Once = true;
            if (Return)
            {
                transform.parent.transform.parent.GetChild(1).gameObject.SetActive(true);
                transform.parent.transform.parent.GetChild(0).gameObject.SetActive(false);
            }
            else GameObject.Find("BleedCanvas").transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
