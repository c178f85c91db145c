using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no runtime effect.
/// </summary>
public class CanvasBoyut : MonoBehaviour
{

	// Use this for initialization
    private void Start ()
    {

    }
	
	// Update is called once per frame
    private void Update()
    {
	}
}
