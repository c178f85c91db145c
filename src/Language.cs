using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the object named InfoText: LangThis looks a key up in the English text table and sends the text
/// to typeWriter. A key the table lacks is shown as given.
/// </summary>
public class Language : MonoBehaviour {

	Dictionary<string, string> English = new Dictionary<string, string> {
		{ "CamLocked", "Camera locked" },
		{ "CamUnlocked", "Camera unlocked" },
		{ "tutoFinal", "Drive on and pull the tree down with the winch!" },
		{ "ShakeT", "Earthquake! Hold on!" },
		{ "FelltCargo", "You dropped the cargo!" }
	};

	void LangThis (string x) {

		string yazi;
		if (!English.TryGetValue (x, out yazi))
			yazi = x;
		gameObject.SendMessage ("Writeit", yazi);

	}

}
