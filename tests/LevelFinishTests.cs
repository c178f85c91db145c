/*
 * Drives the truck into the zones that end a level, then checks the finish or fail panel, the
 * pause flag and the staging each script does along the way. P is the shared zone centre, On reads
 * an Elementals panel (0 failed, 1 finished), and Cam builds a tagged main camera carrying the
 * follow components the scripts switch off. Timed assertions bracket each deadline. For a 5 s
 * delay, the level is not finished at 4.9 s and is finished 0.2 s later.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelFinishTests : SceneTest
{
	static readonly Vector3 P = new Vector3(0, 0, 10);

	static bool On(PauseResumeMenu m, int i) => m.Elementals.GetChild(i).gameObject.activeSelf;

	static Camera Cam(Transform parent = null)
	{
		var c = Add<Camera>("Cam", parent, "MainCamera");
		c.gameObject.AddComponent<Kamera>().enabled = false;
		c.gameObject.AddComponent<SmoothFollow>();
		c.gameObject.AddComponent<RCCCameraOrbit>();
		return c;
	}

	[Fact]
	public void FinaleHooksTargetToTruckFinishesWhenItTilts()
	{
		var t = Truck();
		var m = Canvas();
		var x = InfoText();
		var dark = Add<UnityEngine.UI.Image>("MenuDarkPanel", m.transform);
		dark.color = new Color(0, 0, 0, 0);
		var cam = Cam(t.transform);
		// The "CanDelete" object must be gone within a second of the truck reaching the finale.
		Obj("Junk", null, "CanDelete");
		var hook = Obj("TruckHookPoint", t.transform).transform;
		Obj("AgacHookP");
		var tree = Obj("Tree", null, "LastTarget").transform;
		// FinalPos and FinalPosC are where the truck and the camera are expected to be placed
		// after about four seconds.
		Obj("FinalPos").transform.position = Vector3.one * 50;
		Obj("FinalPosC").transform.position = Vector3.one * 60;
		var fin = Zone("Finale", P).AddComponent<Finalizer>();
		var line = fin.gameObject.AddComponent<LineRenderer>();
		// With a break angle of 30, a tilt of -20 keeps the hinge. A tilt of 35 removes it, types
		// the hint and finishes the level.
		fin.KopmaAcisi = 30;
		Drive(t, P);
		Host.Run(1f);
		Assert.True(dark.color.a > 0.9f && !cam.GetComponent<SmoothFollow>().enabled);
		Assert.Null(GameObject.FindGameObjectWithTag("CanDelete"));
		Host.Run(3.1f);
		Assert.Equal(Vector3.one * 50, t.transform.position);
		Assert.Equal(Vector3.one * 60, cam.transform.position);
		Assert.Equal(hook.position, line.GetPosition(0));
		Assert.Equal(t.GetComponent<Rigidbody>(), tree.GetComponent<HingeJoint>().connectedBody);
		tree.localEulerAngles = new Vector3(-20, 0, 0);
		Host.Run(0.1f);
		Assert.NotNull(tree.GetComponent<HingeJoint>());
		tree.localEulerAngles = new Vector3(35, 0, 0);
		Host.Run(2.5f);
		Assert.Null(tree.GetComponent<HingeJoint>());
		Assert.StartsWith("Drive on and pull the tree", x.text);
		Assert.True(On(m, 1) && m.pause);
	}

	[Fact]
	public void LakeFinishHooksTreeFinishesAfter5s()
	{
		var t = Truck();
		var m = Canvas();
		var winch = Add<Makara>("TruckHookMsg", t.transform);
		var tree = Add<Rigidbody>("Tree");
		var lake = Zone("Lake", P).AddComponent<Level1LakeGame>();
		lake.myAgac = tree.gameObject.AddComponent<ConfigurableJoint>();
		Drive(t, P);
		// Entering the zone hooks the winch, sets the tree joint's breakForce to 10 and takes
		// control away, all in the same frame.
		Assert.True(winch.baglan && lake.myAgac.breakForce == 10 && !t.canControl);
		Host.Run(4.9f);
		Assert.False(m.GameFinished);
		Host.Run(0.2f);
		Assert.True(On(m, 1) && m.pause);
	}

	[Fact]
	public void Level12StopsTruckFinishesAfter5s()
	{
		var t = Truck();
		var m = Canvas();
		var body = t.GetComponent<Rigidbody>();
		// The truck is given speed before it enters, so the zero velocity afterwards proves the
		// script stopped it.
		body.velocity = P;
		Zone("End", P).AddComponent<Level1_2Fin>();
		Drive(t, P);
		Assert.True(body.velocity == Vector3.zero && !t.canControl);
		Host.Run(4.9f);
		Assert.False(m.GameFinished);
		Host.Run(0.2f);
		Assert.True(On(m, 1));
	}

	[Fact]
	public void FailZoneFails2sAfterEntryOnce()
	{
		var t = Truck();
		var m = Canvas();
		Zone("Pit", P).AddComponent<LevelFailer>();
		Drive(t, P);
		// The truck leaves and, one second later, re-enters. Counting from the first entry, the
		// fail is absent at about 1.96 s and present at 2.16 s, so re-entry does not restart the
		// timer.
		Drive(t, Vector3.zero);
		Host.Run(1f);
		Drive(t, P);
		Host.Run(0.9f);
		Assert.False(m.GameFailed);
		Host.Run(0.2f);
		Assert.True(On(m, 0));
		m.GameFailed = false;
		// After the flag is cleared it stays clear, so the zone fails only once.
		Host.Run(1.5f);
		Assert.False(m.GameFailed);
	}

	[Fact]
	public void EarthquakeReleasesRockAndFinishes()
	{
		var t = Truck();
		var m = Canvas();
		var x = InfoText();
		var cam = Cam();
		var erase = Add<MeshCollider>("EraseRock");
		var rock = Add<Rigidbody>("ShakeRock");
		rock.isKinematic = true;
		rock.gameObject.AddComponent<MeshCollider>();
		var crash = rock.gameObject.AddComponent<AudioSource>();
		var quake = Zone("Quake", P).AddComponent<LevelScienceEarthQuake>();
		var rumble = quake.gameObject.AddComponent<AudioSource>();
		Obj("CamPose", quake.transform).SetActive(false);
		Obj("Dust", quake.transform).SetActive(false);
		Drive(t, P);
		// On entry the camera's far clip is cut to 250 and both follow and mobile control are off.
		// At 4.1 s the rumble plays and Dust (child 1) is shown, the text appears by 5.6 s, and by
		// 12.1 s the rock is released and the level finished.
		Assert.Equal(250, cam.farClipPlane);
		Assert.False(cam.GetComponent<SmoothFollow>().enabled || t.mobileController);
		Host.Run(4.1f);
		Assert.True(rumble.isPlaying && quake.transform.GetChild(1).gameObject.activeSelf);
		Host.Run(1.5f);
		Assert.Equal("Earthquake! Hold on!", x.text);
		Host.Run(6.5f);
		Assert.False(erase.enabled || rock.isKinematic || rumble.isPlaying);
		Assert.True(crash.isPlaying && On(m, 1));
	}
}
