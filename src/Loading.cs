/*
 * Loads the scene whose build index is stored under LoadLevel and stretches myBar with load
 * progress. The canvas is scaled from screen width against 1520.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
	AsyncOperation async;
	public Transform myBar;
    public UnityEngine.UI.CanvasScaler myScale;

    // Use this for initialization
    void Start()
    {
		StartCoroutine (loadNow());

        if (Screen.height * 1f / Screen.width > 0.5f)
        {
            myScale.scaleFactor = Screen.width / 1520f;
        }
        else
        {
            // Screens wider than 2:1 are scaled down further. For example, 1920×800 gives a ratio
            // of 0.4167 and a scale of about 1.263 − 0.083 ≈ 1.18.
            myScale.scaleFactor = Screen.width / 1520f - (0.5f - Screen.height * 1f / Screen.width);
        }
	}

    // Update is called once per frame
    void Update()
    {
		// async is already set, because StartCoroutine runs loadNow up to its first yield inside
		// Start.
		myBar.localScale = new Vector3 (async.progress,1,1);
    }

	IEnumerator loadNow()
	{
        async = Application.LoadLevelAsync(PlayerPrefs.GetInt("LoadLevel"));
		yield return async;
	}



}
