using UnityEngine;
using UnityEngine.UI;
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
		return c;
	}

	[Fact]
	public void FinaleHooksTheTargetToTheTruckAndFinishesWhenItTilts()
	{
		var truck = Truck();
		var m = Canvas();
		Text text = InfoText();
		var dark = Add<Image>("MenuDarkPanel", m.transform);
		dark.color = new Color(0, 0, 0, 0);
		Camera cam = Cam(truck.transform);
		cam.gameObject.AddComponent<RCCCameraOrbit>();
		Obj("Junk", null, "CanDelete");
		Transform hook = Obj("TruckHookPoint", truck.transform).transform;
		Obj("AgacHookP");
		Transform target = Obj("Tree", null, "LastTarget").transform;
		Obj("FinalPos").transform.position = new Vector3(50, 0, 0);
		Obj("FinalPosC").transform.position = new Vector3(50, 5, -10);
		var fin = Zone("Finale", P).AddComponent<Finalizer>();
		var line = fin.gameObject.AddComponent<LineRenderer>();
		fin.KopmaAcisi = 30;
		Host.Step(0.02f);
		Drive(truck, P);
		Host.Run(1f);
		Assert.True(dark.color.a > 0.9f && !cam.GetComponent<SmoothFollow>().enabled);
		Assert.Null(GameObject.FindGameObjectWithTag("CanDelete"));
		Host.Run(3.1f);
		Assert.Equal(new Vector3(50, 0, 0), truck.transform.position);
		Assert.Equal(new Vector3(50, 5, -10), cam.transform.position);
		Assert.Equal(hook.position, line.GetPosition(0));
		Assert.Equal(truck.GetComponent<Rigidbody>(), target.GetComponent<HingeJoint>().connectedBody);
		target.localEulerAngles = new Vector3(35, 0, 0);
		Host.Run(2.5f);
		Assert.Null(target.GetComponent<HingeJoint>());
		Assert.StartsWith("Drive on and pull the tree", text.text);
		Assert.True(On(m, 1) && m.pause);
	}

	[Fact]
	public void LakeFinishBreaksTheTreeJointHooksItAndFinishesAfter5s()
	{
		var truck = Truck();
		var m = Canvas();
		var winch = Add<Makara>("TruckHookMsg", truck.transform);
		var tree = Add<Rigidbody>("Tree");
		tree.transform.position = new Vector3(0, 0, 15);
		var lake = Zone("Lake", P).AddComponent<Level1LakeGame>();
		lake.myAgac = tree.gameObject.AddComponent<ConfigurableJoint>();
		Drive(truck, P);
		Assert.True(winch.baglan && lake.myAgac.breakForce == 10 && !truck.canControl);
		Host.Run(4.9f);
		Assert.False(m.GameFinished);
		Host.Run(0.2f);
		Assert.True(On(m, 1) && m.pause);
	}

	[Fact]
	public void Level12FinishStopsTheTruckAndFinishesAfter5s()
	{
		var truck = Truck();
		var m = Canvas();
		var body = truck.GetComponent<Rigidbody>();
		body.velocity = new Vector3(0, 0, 5);
		Zone("End", P).AddComponent<Level1_2Fin>();
		Drive(truck, P);
		Assert.True(body.velocity == Vector3.zero && !truck.canControl);
		Host.Run(4.9f);
		Assert.False(m.GameFinished);
		Host.Run(0.2f);
		Assert.True(On(m, 1));
	}

	[Fact]
	public void FailZoneFailsTheLevel2sAfterEntryOnce()
	{
		var truck = Truck();
		var m = Canvas();
		Zone("Pit", P).AddComponent<LevelFailer>();
		Drive(truck, P);
		Drive(truck, Vector3.zero);
		Host.Run(1f);
		Drive(truck, P);
		Host.Run(0.9f);
		Assert.False(m.GameFailed);
		Host.Run(0.2f);
		Assert.True(On(m, 0) && !On(m, 2));
		m.GameFailed = false;
		Host.Run(1.5f);
		Assert.False(m.GameFailed);
	}

	[Fact]
	public void EarthquakeShakesReleasesTheRockAndFinishes()
	{
		var truck = Truck();
		var m = Canvas();
		Text text = InfoText();
		Camera cam = Cam();
		var erase = Add<MeshCollider>("EraseRock");
		erase.transform.position = new Vector3(0, 0, 100);
		var rock = Add<Rigidbody>("ShakeRock");
		rock.isKinematic = true;
		rock.gameObject.AddComponent<MeshCollider>();
		var crash = rock.gameObject.AddComponent<AudioSource>();
		var quake = Zone("Quake", P).AddComponent<LevelScienceEarthQuake>();
		var rumble = quake.gameObject.AddComponent<AudioSource>();
		Obj("CamPose", quake.transform).SetActive(false);
		Obj("Dust", quake.transform).SetActive(false);
		Drive(truck, P);
		Assert.Equal(250, cam.farClipPlane);
		Assert.False(cam.GetComponent<SmoothFollow>().enabled || truck.mobileController);
		Host.Run(4.1f);
		Assert.True(rumble.isPlaying && quake.transform.GetChild(1).gameObject.activeSelf);
		Host.Run(1.5f);
		Assert.Equal("Earthquake! Hold on!", text.text);
		Host.Run(6.5f);
		Assert.False(erase.enabled || rock.isKinematic || rumble.isPlaying);
		Assert.True(crash.isPlaying && On(m, 1));
	}
}
