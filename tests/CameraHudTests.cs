/*
 * Scene tests for the camera, HUD, gear and control scripts. Each test builds a small scene with
 * the SceneTest helpers, advances the host's clock with Host.Step or Host.Run, and drives scripts
 * through SendMessage or public fields. It then checks the outcome as tuples, so one Assert.Equal
 * compares several fields at once. Several checks read global state such as
 * RenderSettings.fogDensity and PlayerPrefs as well as component fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CameraHudTests : SceneTest
{
	/// <summary>
	/// One step of 0.02 seconds, for checks that need just a single frame to pass.
	/// </summary>
	static void F() => Host.Step(0.02f);

	/// <summary>
	/// Passes when the vectors are within 0.01 of each other, since eased and Euler-derived values
	/// are not exact; angles must be given in the range the getter returns, as 350 rather than -10
	/// at the tilt check.
	/// </summary>
	static void Near(Vector3 e, Vector3 a) => Assert.True(Vector3.Distance(e, a) < 0.01f);

	/// <summary>
	/// A point 9 units along z, used as the place for zones and as the Drive target.
	/// </summary>
	static readonly Vector3 In = Vector3.forward * 9;

	static Vector3 X(float x) => new Vector3(x, 0, 0);

	static CamObject Rig() => Add<CamObject>("CamObject", null, "CamObject");

	[Fact]
	public void InsideSeatOutsideFollowSeeThrough()
	{
		var kill = Obj("Kill", Obj("OutCamKills").transform);
		var cam = Add<Kamera>("Camera", null, "MainCamera");
		cam.CamInnerPos = Obj("CamInnerPos", Truck().transform).transform;
		var follow = cam.gameObject.AddComponent<UnityStandardAssets.Utility.SmoothFollow>();
		cam.transform.position = new Vector3(0, 5, -10);
		var wall = Add<MeshRenderer>("Wall");
		wall.gameObject.AddComponent<BoxCollider>();
		var part = Add<MeshRenderer>("Part", wall.transform);
		wall.transform.position = new Vector3(0, 2.5f, -3.5f);
		part.gameObject.AddComponent<BoxCollider>();
		var b = Add<CamButton>("CamButton");
		// Lets the scripts run for 0.04 seconds before the button is pressed.
		Host.Run(0.04f);
		b.SendMessage("Press");
		F();
		// The press is expected to move the wall and its child to layer 2, which Physics.Raycast
		// skips, fade the wall to alpha 0.3 and give the child a MatChanger.
		Assert.Equal((2, 0.3f, true, 2), (wall.gameObject.layer, wall.material.color.a, (bool)part.GetComponent<MatChanger>(), part.gameObject.layer));
		// The same press is expected to turn on Kill, turn SmoothFollow off and put the camera at
		// world zero.
		Assert.Equal((true, false, Vector3.zero), (kill.activeSelf, follow.enabled, cam.transform.position));
		cam.SendMessage("InOut");
		F();
		// InOut is expected to undo it: Kill off, SmoothFollow on and the camera detached from any
		// parent.
		Assert.Equal((false, true, null), (kill.activeSelf, follow.enabled, cam.transform.parent));
		// With the wall moved far away, the child's MatChanger is expected to have restored full
		// alpha within 2.5 seconds.
		wall.transform.position = Vector3.one * 99;
		Host.Run(2.5f);
		Assert.Equal(1f, part.material.color.a);
	}

	[Fact]
	public void CamLockTypesItsText()
	{
		var rig = Rig();
		var text = InfoText();
		Obj("Camera", null, "MainCamera");
		var b = Add<CamButton>("CamButton");
		F();
		// LockCam toggles: the first send locks and the second unlocks, and after a second the
		// info text is expected to hold the whole message.
		b.SendMessage("LockCam");
		Host.Run(1);
		Assert.Equal((true, "Camera locked"), (rig.camLock, text.text));
		b.SendMessage("LockCam");
		Host.Run(1);
		Assert.Equal((false, "Camera unlocked"), (rig.camLock, text.text));
	}

	[Fact]
	public void RigEasesReverseForwardLock()
	{
		var rig = Rig();
		F();
		rig.SendMessage("GetPos", Vector3.one);
		rig.SendMessage("Reverse");
		rig.SendMessage("GetRot", X(20));
		Host.Run(10);
		// After ten seconds the eased pose has reached the GetPos target, and Reverse wins over
		// the GetRot angle with a 180° yaw.
		Near(Vector3.one, rig.transform.localPosition);
		Near(Vector3.up * 180, rig.transform.localEulerAngles);
		rig.SendMessage("Forward");
		rig.camLock = true;
		Host.Run(10);
		// With Forward sent and the lock on, the rig ends at the GetRot angle and at local (0, 2,
		// 0) rather than the GetPos target.
		Near(X(20), rig.transform.localEulerAngles);
		Near(Vector3.up * 2, rig.transform.localPosition);
	}

	[Fact]
	public void ActionZoneSetsAndRestoresPose()
	{
		var rig = Rig();
		var zone = Zone("ActionCam", In).AddComponent<ActionCamChanger>();
		zone.Poses = Vector3.one;
		zone.Rots = Vector3.up * 90;
		var truck = Truck();
		Drive(truck, In);
		// Entering the zone copies its Poses and Rots into the rig; leaving is expected to reset
		// both to zero.
		Assert.Equal((zone.Poses, zone.Rots), (rig.myPos, rig.myRot));
		Drive(truck, Vector3.zero);
		Assert.Equal((Vector3.zero, Vector3.zero), (rig.myPos, rig.myRot));
	}

	[Fact]
	public void InnerCamClampedYaw()
	{
		var inner = Add<InnerCamP>("InnerCam");
		inner.Roty = 120;
		Host.Run(10);
		// 120 is expected to be clamped to 89; adding 0.5 before the int cast rounds the yaw, so
		// 88.9996 still gives 89.
		Assert.Equal((89f, 89), (inner.Roty, (int)(inner.transform.localEulerAngles.y + 0.5f)));
	}

	static CamUnderWater Dive(int q)
	{
		// Sets the Quality preference before the camera is added, then drives it into a water zone
		// at In.
		PlayerPrefs.SetInt("Quality", q);
		Zone("Water", In).AddComponent<WaterTrigger>();
		var cam = Add<CamUnderWater>("Camera", null, "MainCamera");
		var go = cam.gameObject;
		// The Rigidbody lets the camera's box meet the water zone, since Physics.Simulate skips
		// any pair in which neither collider has a body.
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>();
		go.AddComponent<AudioLowPassFilter>();
		Obj("Bubbles", go.transform);
		cam.UnderWaterFogDist = 0.2f;
		cam.UnderCutOff = 800;
		F();
		Drive(cam, In);
		return cam;
	}

	/// <summary>
	/// Bubbles' active flag, the global fog density and the filter cutoff as one tuple; 5000 is the
	/// filter's default cutoff.
	/// </summary>
	static object Seen(CamUnderWater c) => (c.transform.GetChild(0).gameObject.activeSelf, RenderSettings.fogDensity, c.GetComponent<AudioLowPassFilter>().cutoffFrequency);

	[Fact]
	public void UnderWaterFogMuffleAudioSet()
	{
		var cam = Dive(2);
		Assert.Equal((true, 0.2f, 800f), Seen(cam));
		Drive(cam, Vector3.zero);
		// Leaving the water is expected to hide the bubbles, clear the fog to 0 and return the
		// cutoff to 5000.
		Assert.Equal((false, 0f, 5000f), Seen(cam));
		var ear = cam.gameObject.AddComponent<AudioListener>();
		// With no Audio preference set the listener is expected off; once Audio is 1, AudioSet
		// turns it on.
		cam.AudioSet();
		Assert.False(ear.enabled);
		PlayerPrefs.SetInt("Audio", 1);
		cam.AudioSet();
		Assert.True(ear.enabled);
	}

	[Fact]
	public void NoUnderWaterBelowQuality2()
	{
		var cam = Dive(1);
		// At quality 1 UnderWater is still set, but bubbles, fog and cutoff stay at their
		// defaults.
		Assert.Equal((true, (false, 0f, 5000f)), (cam.UnderWater, Seen(cam)));
	}

	[Fact]
	public void FogZoneEasesClipAndFog()
	{
		var cam = Add<Camera>("Camera", null, "MainCamera");
		var fog = Zone("Fog", In).AddComponent<FogCamChanger>();
		fog.Cam = 300;
		fog.Fog = 0.05f;
		Drive(Truck(), In);
		Host.Run(10);
		// The last arguments are the decimal places xUnit compares, 0 for the clip distance and 3
		// for the fog density.
		Assert.Equal(300f, cam.farClipPlane, 0);
		Assert.Equal(0.05f, RenderSettings.fogDensity, 3);
	}

	[Fact]
	public void GearModesAndStartHigh()
	{
		var car = Truck();
		var rig = Rig();
		var g = Add<GearShifter>("Gear");
		var audio = g.gameObject.AddComponent<AudioSource>();
		g.myClips = new[] { new AudioClip() };
		for (int i = 0; i < 4; i++)
			Obj("M" + i, g.transform).transform.position = Vector3.up * i;
		System.Func<float> lever = () => g.transform.GetChild(0).position.y;
		Add<StartWH>("StartWH").mygear = g;
		// The automatic gear is expected to hold for 0.9 seconds, then within 0.2 more to give way
		// to manual rear-wheel drive, with the shifter's clip played once.
		Host.Run(0.9f);
		Assert.True(car.automaticGear);
		Host.Run(0.2f);
		Assert.Equal((true, false, 1f), (car.rwd, car.automaticGear, lever()));
		Assert.Same(g.myClips[0], audio.lastOneShot);
		g.SendMessage("Reverse");
		Assert.Equal((true, true, 3f), (car.reversing, rig.Reversing, lever()));
		g.SendMessage("Normal");
		// Normal is expected to clear reversing on both car and rig and to select front-wheel
		// drive with the automatic gear.
		Assert.Equal((true, true, false, false, 2f), (car.fwd, car.automaticGear, car.reversing, rig.Reversing, lever()));
	}

	[Fact]
	public void HudAndNeedles()
	{
		var car = Truck();
		car.GetComponent<Rigidbody>().velocity = Vector3.forward * 10.5f;
		car.transform.localEulerAngles = X(10);
		car.EngineRPM = 3500;
		var hud = Add<Huds>("Hud");
		hud.shiftText = Add<Text>("Gear");
		hud.speedText = Add<Text>("Speed");
		hud.StateAngler = Obj("Tilt").transform;
		hud.RPM = Obj("Bar").transform;
		var rpm = Add<Ibreler>("Rpm");
		var kmh = Add<Ibreler>("Kmh");
		rpm.RPM = kmh.Speed = true;
		rpm.maksAngle = kmh.maksAngle = 80;
		Host.Run(5);
		// 10.5 m/s is 37.8 km/h, shown as "37", so the label drops the fraction; 3500 rpm is
		// expected to fill half the bar.
		Assert.Equal(("1", "37", 0.5f), (hud.shiftText.text, hud.speedText.text, hud.RPM.localScale.x));
		// The car's 10° pitch about x shows as 350° about z on the tilt indicator.
		Near(Vector3.forward * 350, hud.StateAngler.localEulerAngles);
		Near(X(40), rpm.transform.localEulerAngles);
		// The speed needle uses the unrounded 37.8 over a 220 km/h range times 80°, about 13.7°;
		// the rpm needle at 40° is half of 80, like the bar's 0.5.
		Near(X(37.8f / 220 * 80), kmh.transform.localEulerAngles);
	}

	[Fact]
	public void DashboardAndPedal()
	{
		var car = Truck();
		car.GetComponent<Rigidbody>().velocity = Vector3.forward * 13;
		car.EngineRPM = 3200;
		car.currentGear = 2;
		var dash = Add<RCCUIDashboardDisplay>("Dash");
		dash.RPMLabel = Add<Text>("R");
		dash.KMHLabel = Add<Text>("K");
		dash.GearLabel = Add<Text>("G");
		var pedal = Add<RCCUIController>("Gas");
		Host.Run(0.1f);
		// 13 m/s is 46.8 km/h, shown rounded as "47", and currentGear 2 is shown as "3".
		Assert.Equal(("3200", "47", "3"), (dash.RPMLabel.text, dash.KMHLabel.text, dash.GearLabel.text));
		car.reversing = true;
		pedal.OnPointerDown(null);
		Host.Run(0.2f);
		// Reversing shows "R"; 0.6 after 0.2 seconds of holding fits a rise of 3 per second from
		// 0.
		Assert.Equal(("R", 0.6), (dash.GearLabel.text, System.Math.Round(pedal.input, 3)));
		pedal.OnPointerUp(null);
		Host.Run(0.4f);
		// Releasing the pedal is expected to bring the input back to 0 within 0.4 seconds.
		Assert.Equal(0f, pedal.input);
	}

	[Fact]
	public void FpsSmoothedOrGone()
	{
		var fps = Add<FpsShow>("Fps");
		fps.mytext = Add<Text>("Text");
		var bare = Add<FpsShow>("Bare").gameObject;
		Host.Run(2);
		// "50.0" fits frames of 0.02 seconds shown with one decimal; an FpsShow with no text is
		// expected to destroy its object, which then compares equal to null.
		Assert.Equal(("50.0", true), (fps.mytext.text, bare == null));
	}

	[Fact]
	public void AtvHandlebarHalfSteer()
	{
		var bar = Add<ATVDireksiyon>("Handlebar");
		bar.myWh = Add<WheelCollider>("Wheel");
		bar.myWh.steerAngle = 30;
		F();
		// The handlebar is expected to turn by half the wheel's 30° steer angle, 15° about y.
		Near(Vector3.up * 15, bar.transform.localEulerAngles);
	}
}
