using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// The scene, Time and PlayerPrefs are global: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and builds only the objects its job touches, with the
/// names, tags and children that the scripts look up, as the level's scene would.</summary>
public abstract class SceneTest
{
	protected SceneTest() { Host.Clear(); }

	protected static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent;
		return go;
	}

	protected static T Add<T>(string name, Transform parent = null, string tag = "Untagged") where T : Component, new()
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	/// <summary>A trigger box of the given size at pos.</summary>
	protected static GameObject Zone(string name, Vector3 pos, float size = 4f)
	{
		GameObject go = Obj(name);
		go.transform.position = pos;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = Vector3.one * size;
		return go;
	}

	/// <summary>The player's truck: tag Player, Rigidbody, a box collider and the vehicle controller.</summary>
	protected static RCCCarControllerV2 Truck(Vector3 pos = default)
	{
		GameObject go = Obj("Truck", null, "Player");
		go.transform.position = pos;
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>();
		return go.AddComponent<RCCCarControllerV2>();
	}

	/// <summary>Moves the truck into (or out of) a zone and runs a frame for the trigger events.</summary>
	protected static void Drive(Component truck, Vector3 pos)
	{
		truck.transform.position = pos;
		Host.Step(0.02f);
	}

	/// <summary>GameCanvas with its PauseResumeMenu: InGame, PauseMenu, and Elementals holding the
	/// failed, finished and in-game panels.</summary>
	protected static PauseResumeMenu Canvas()
	{
		GameObject go = Obj("GameCanvas");
		PauseResumeMenu menu = go.AddComponent<PauseResumeMenu>();
		menu.myScale = go.AddComponent<CanvasScaler>();
		menu.InGame = Obj("InGame", go.transform).transform;
		menu.PauseMenu = Obj("PauseMenu", go.transform).transform;
		menu.Elementals = Obj("Elementals", go.transform).transform;
		for (int i = 0; i < 3; i++)
			Obj("Panel" + i, menu.Elementals).SetActive(i == 2);
		return menu;
	}

	/// <summary>InfoText with its Text, typeWriter (panel and avatar images) and Language.</summary>
	protected static Text InfoText()
	{
		GameObject go = Obj("InfoText");
		Text text = go.AddComponent<Text>();
		typeWriter writer = go.AddComponent<typeWriter>();
		writer.parentm = Add<RawImage>("InfoPanel");
		writer.avatar = Add<RawImage>("InfoAvatar");
		go.AddComponent<Language>();
		return text;
	}

	/// <summary>What the action writes to the console (Debug.Log) while it runs.</summary>
	protected static string Log(Action action)
	{
		TextWriter old = Console.Out;
		var sink = new StringWriter();
		Console.SetOut(sink);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(old);
		}
		return sink.ToString();
	}
}
