// The start: does the host's part for one level (Unity would load it from the scene). It builds the
// level's objects with the game's scripts, drives the truck down the road and runs the frame loop
// until the level is over, printing what the player would see.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

static class Program
{
	/// <summary>
	/// The GameObject constructor registers the new object with Host, so it is in the scene at
	/// once; without a parent it stays a root object.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// The trigger box is 20 wide across x and 4 deep along z, centred at z, so the truck driving
	/// along x = 0 has to pass through it.
	/// </summary>
	static void Zone(GameObject go, float z)
	{
		go.transform.position = new Vector3(0, 0, z);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(20, 10, 4);
	}

	static void Main()
	{
		// Clear wipes PlayerPrefs and resets Application, so the level settings below must come
		// after it or they would be lost.
		Host.Clear();
		// As the main menu leaves them: level 1, its first state.
		Application.loadedLevel = 1;
		PlayerPrefs.SetInt("LoadLevel", 1);
		PlayerPrefs.SetInt("LevelState", 0);

		GameObject canvas = Make("GameCanvas");
		canvas.AddComponent<CanvasScaler>();
		PauseResumeMenu menu = canvas.AddComponent<PauseResumeMenu>();
		menu.myScale = canvas.GetComponent<CanvasScaler>();
		menu.InGame = Make("InGame", canvas.transform).transform;
		menu.PauseMenu = Make("PauseMenu", canvas.transform).transform;
		menu.Elementals = Make("Elementals", canvas.transform).transform;
		// The panels are made in this order so that FinishedPanel is child 1, which the frame loop
		// reads; only InGamePanel starts shown.
		foreach (string panel in new[] { "FailedPanel", "FinishedPanel", "InGamePanel" })
			Make(panel, menu.Elementals).SetActive(panel == "InGamePanel");
		SelectStateAndCar select = canvas.AddComponent<SelectStateAndCar>();
		select.States = Make("States").transform;
		select.vehicles = Make("vehicles").transform;
		Make("State0", select.States);
		canvas.AddComponent<ReklamInterstitial>();

		GameObject info = Make("InfoText");
		Text text = info.AddComponent<Text>();
		typeWriter writer = info.AddComponent<typeWriter>();
		writer.parentm = Make("InfoPanel").AddComponent<RawImage>();
		writer.avatar = Make("InfoAvatar").AddComponent<RawImage>();
		info.AddComponent<Language>();

		GameObject truck = Make("Truck", select.vehicles, "Player");
		Rigidbody body = truck.AddComponent<Rigidbody>();
		truck.AddComponent<BoxCollider>().size = new Vector3(2.5f, 3, 6);
		RCCCarControllerV2 car = truck.AddComponent<RCCCarControllerV2>();

		GameObject cam = Make("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<Kamera>();
		cam.AddComponent<SmoothFollow>().target = truck.transform;
		cam.AddComponent<CamUnderWater>();
		Make("UnderWaterEffect", cam.transform);
		Make("CamObject", null, "CamObject").AddComponent<CamObject>();
		Make("Interior", Make("OutCamKills").transform);

		// The truck starts at z = 0 with its box reaching 3 ahead, so at a steady 12 m/s its front
		// meets the hint zone's near face (z = 38) after about 2.9 s and the finish zone's (z =
		// 118) after about 9.6 s.
		Zone(Make("HintZone"), 40);
		GameObject.Find("HintZone").AddComponent<TextTrigger>().s = "CamLocked";
		Zone(Make("FinishZone"), 120);
		GameObject.Find("FinishZone").AddComponent<Level1_2Fin>();

		// 12 m/s along z is 43.2 km/h, which the controller reports as speed and FloorToInt prints
		// as 43.
		body.velocity = new Vector3(0, 0, 12);
		float nextReport = 0;
		// The loop stops when FinishedPanel is shown, or after 3000 frames of 0.02 s, which is 60
		// s.
		for (int frame = 0; frame < 3000 && !menu.Elementals.GetChild(1).gameObject.activeSelf; frame++)
		{
			Host.Step(0.02f);
			// nextReport rises by 1 per report, giving one line per game second; with timeScale at
			// 0, Time.time stands still, so no lines print while frames still count toward 3000.
			if (Time.time >= nextReport)
			{
				Console.WriteLine("t={0,5:F1}s  truck z={1,6:F1}  speed {2,3} km/h  info: \"{3}\"", Time.time, truck.transform.position.z, Mathf.FloorToInt(car.speed), text.text);
				nextReport += 1f;
			}
		}

		Console.WriteLine("Finish panel shown: {0}", menu.Elementals.GetChild(1).gameObject.activeSelf);
		Console.WriteLine("Game paused: {0}", menu.pause);
		Console.WriteLine("LastFinished saved: {0}", PlayerPrefs.GetInt("LastFinished"));
	}
}
