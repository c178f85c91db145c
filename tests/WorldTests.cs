using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest
{
	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

	[Fact]
	public void FoamAndSplashLeadTheTruckOnTheWaterAndParkOutside()
	{
		var t = Truck();
		var rb = t.GetComponent<Rigidbody>();
		rb.velocity = V(0, 0, 4);
		var w = Zone("Water", V(0, 0.5f, 0), 10).AddComponent<WaterInParticle>();
		var foam = w.MyFoam = Add<ParticleEmitter>("Foam").transform;
		var sp = w.MySplash = Add<ParticleEmitter>("Splash").transform;
		Host.Step(0.02f);
		Vector3 p = t.transform.position;
		Assert.Equal(V(p.x, 0.5f, p.z + 4), foam.position);
		Assert.Equal(t.transform, sp.parent);
		Assert.Equal(80f, sp.GetComponent<ParticleEmitter>().maxEmission);
		Assert.Equal(1f, foam.GetComponent<ParticleEmitter>().minSize);
		rb.velocity = V(0, 0, 1);
		Host.Step(0.02f);
		Assert.Equal(0.1f, foam.GetComponent<ParticleEmitter>().minSize);
		Drive(t, V(50, 0, 0));
		Assert.True(foam.position == Vector3.zero && sp.parent == null);
	}

	[Fact]
	public void AFastHitFellsATree15AndItsLeavesSwayAndSettle()
	{
		var t = Truck();
		var k = t.gameObject.AddComponent<AgacKiran>();
		var au = t.gameObject.AddComponent<AudioSource>();
		k.Crash = new[] { new AudioClip() };
		t.GetComponent<Rigidbody>().velocity = V(0, 0, 5);
		var tree = Obj("tree15");
		tree.transform.position = V(0, 0, 3);
		tree.AddComponent<BoxCollider>();
		tree.AddComponent<Agaclar>();
		var leaf = Add<Yapraklar>("Leaves", tree.transform).transform;
		Host.Run(0.5f);
		Assert.Equal("Terrain", tree.tag);
		Assert.Equal(200f, tree.GetComponent<Rigidbody>().mass);
		Assert.Equal(k.Crash[0], au.lastOneShot);
		Assert.True(leaf.localEulerAngles.x > 0.5f);
		Host.Run(5f);
		Assert.True(leaf.localRotation.w > 0.99999f);
		Host.Run(5f);
		Assert.True(tree == null);
	}

	[Fact]
	public void InfoTextTypesTheKeysTextOnceAndFadesAfter5s()
	{
		var text = InfoText();
		var t = Truck();
		var z = Zone("Hint", V(0, 0, 10));
		z.AddComponent<TextTrigger>().s = "CamLocked";
		Drive(t, V(0, 0, 10));
		Host.Run(0.1f);
		Assert.StartsWith(text.text, "Camera locked");
		Assert.NotEqual("Camera locked", text.text);
		Host.Run(1f);
		Drive(t, V(0, 0, 0));
		Drive(t, V(0, 0, 10));
		Host.Run(0.1f);
		Assert.Equal("Camera locked", text.text);
		var av = text.GetComponent<typeWriter>().avatar;
		Assert.True(av.color.a > 0.7f);
		Host.Run(5.5f);
		Assert.True(av.color.a < 0.1f && text.text == "");
	}

	[Fact]
	public void ALanguageKeyTheTableLacksIsShownAsGiven()
	{
		var text = InfoText();
		text.SendMessage("LangThis", "Turn left");
		Host.Run(1f);
		Assert.Equal("Turn left", text.text);
	}

	[Fact]
	public void TheGearHintPulsesInTheZoneUntilRearDriveAndResetsOnLeaving()
	{
		var t = Truck();
		var s = Zone("Tuto", V(0, 0, 10)).AddComponent<TutoTextScaler>();
		s.vites = true;
		s.WarnColor = Color.green;
		var img = Add<Image>("Hint");
		s.myItem = img.transform;
		Drive(t, V(0, 0, 10));
		Host.Run(0.3f);
		Assert.True(img.transform.localScale.x > 1.5f && img.color.r < 0.9f);
		t.rwd = true;
		Host.Step(0.02f);
		Assert.Equal(Vector3.one, img.transform.localScale);
		t.rwd = false;
		Host.Step(0.02f);
		Drive(t, V(0, 0, 0));
		Assert.True(img.transform.localScale == Vector3.one && img.color.r == 1);
	}

	[Fact]
	public void TheHookHintStopsOnceTheWinchIsHooked()
	{
		var t = Truck();
		var s = Zone("Tuto", V(0, 0, 10)).AddComponent<TutoTextScaler>();
		s.kanca = true;
		s.myHook = Add<Makara>("TruckHookMsg");
		s.myItem = Add<Image>("Hint").transform;
		Drive(t, V(0, 0, 10));
		Host.Run(0.3f);
		Assert.True(s.myItem.localScale.x > 1.5f);
		s.myHook.baglan = true;
		Host.Step(0.02f);
		Assert.Equal(Vector3.one, s.myItem.localScale);
	}

	[Fact]
	public void TheHookButtonWinchesTheNearestBodyToTheTruck()
	{
		var t = Truck();
		Add<Makara>("TruckHookMsg", t.transform);
		var near = Add<Rigidbody>("Log");
		near.transform.position = V(0, 0, 5);
		var far = Add<Rigidbody>("Rock");
		far.transform.position = V(0, 0, 9);
		var b = Add<GancaDummesi>("HookButton");
		Host.Step(0.02f);
		b.SendMessage("Basildi");
		Assert.Equal(t.GetComponent<Rigidbody>(), near.GetComponent<ConfigurableJoint>().connectedBody);
		Assert.Null(far.GetComponent<ConfigurableJoint>());
	}

	[Fact]
	public void TheWinchSkipsThePlayersBodiesAndWhatIsOutOfReachAndLetsGoOnTheSecondSearch()
	{
		var t = Truck();
		var h = Add<Makara>("TruckHookMsg", t.transform);
		Add<Rigidbody>("Wheel", t.transform);
		var rock = Add<Rigidbody>("Rock");
		rock.transform.position = V(0, 0, 16);
		h.SendMessage("StartSearch");
		Assert.False(h.baglan);
		rock.transform.position = V(0, 0, 14);
		h.SendMessage("StartSearch");
		Assert.True(h.baglan);
		h.SendMessage("StartSearch");
		Host.Step(0.02f);
		Assert.False(h.baglan);
		Assert.Null(rock.GetComponent<ConfigurableJoint>());
	}

	[Fact]
	public void ASeenSignSendsArrowsAlongTheirPathWhileItIsSeen()
	{
		var sign = Add<DirectorScript>("Sign");
		var board = Add<MeshRenderer>("Board", sign.transform).gameObject;
		board.AddComponent<ArrowChild>();
		var a = Add<ArrowScript>("Arrow");
		a.Path = new[] { Obj("P0").transform, Obj("P1").transform };
		a.Path[1].position = V(0, 0, 10);
		a.Speed = 0.5f;
		a.ScaleFactor = 2;
		Host.Prefab(a.gameObject);
		sign.Arrow = a.gameObject;
		Host.Run(1.04f);
		var c = GameObject.Find("Arrow(Clone)").transform;
		Assert.Equal(V(0, 0, 5), c.position);
		Assert.Equal(2f, c.localScale.x, 2);
		Assert.Single(Object.FindObjectsOfType(typeof(ArrowScript)));
		board.SetActive(false);
		Host.Run(1.1f);
		Assert.True(c == null);
		Host.Run(1f);
		Assert.Empty(Object.FindObjectsOfType(typeof(ArrowScript)));
	}
}
