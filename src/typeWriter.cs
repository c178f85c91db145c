/*
 * Writeit removes any existing typeText, adds a new one and sends it Writeits to type the text.
 * Update fades the avatar and its parent panel in while Show is true and out while it is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class typeWriter : MonoBehaviour {
	
	string str;
	public bool Show;
	public RawImage parentm;
	public RawImage avatar;
    bool checker;
    public float counter;
	void Writeit (string x) {
		if (GetComponent<typeText> ()) {
			Destroy (GetComponent<typeText> ());
		}
		gameObject.AddComponent<typeText> ();
		gameObject.SendMessage ("Writeits", x);
	}

    void Update()
    {

        if (Show)
        {
            if (avatar.color.a < 0.8f)
            {
                // Alpha eases toward 0.8 at a rate of three times the frame delta, and the panel
                // copies the avatar's alpha.
                avatar.color = new Color(avatar.color.r, avatar.color.g, avatar.color.b, Mathf.Lerp(avatar.color.a, 0.8f, Time.deltaTime * 3));
                parentm.color = new Color(parentm.color.r, parentm.color.g, parentm.color.b, avatar.color.a);
            }

        }
        if (!Show)
        {
            if (avatar.color.a > 0)
            {
                avatar.color = new Color(avatar.color.r, avatar.color.g, avatar.color.b, Mathf.Lerp(avatar.color.a, 0f, Time.deltaTime * 3));
                parentm.color = new Color(parentm.color.r, parentm.color.g, parentm.color.b, avatar.color.a);
                // The text is cleared on every fading frame, so nothing stays readable while the
                // panel hides.
                GetComponent<Text>().text = string.Empty;

            }
        }
		// The counter works as a timeout. Because typeText resets it to 5 on each character, the
		// panel hides about five seconds after the last character.
		counter -= Time.deltaTime;
        if (counter < 0)
        {
            Show = false;
        }
    }

}
