/*
 * Checks world props and hints that react to the truck: water foam and splash, trees felled by
 * impact, the typed info text, tutorial hint pulses, the winch with its hook button, and the arrow
 * sign. Hint builds a TutoTextScaler zone at z=10 with an image whose scale the tests read. A
 * scale of exactly one means the hint is at rest.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest
{
	static Vector3 V(float z) { return new Vector3(0, 0, z); }

	static TutoTextScaler Hint()
	{
		var s = Zone("Tuto", V(10)).AddComponent<TutoTextScaler>();
		s.myItem = Add<Image>("Hint").transform;
		return s;
	}

	[Fact]
	public void FoamAndSplashLeadTruckOnWaterAndParkOutside()
	{
		var t = Truck();
		var rb = t.GetComponent<Rigidbody>();
		rb.velocity = V(4);
		var w = Zone("Water", new Vector3(0, 1, 0), 10).AddComponent<WaterInParticle>();
		var f = Add<ParticleEmitter>("Foam");
		var s = Add<ParticleEmitter>("Splash");
		w.MyFoam = f.transform;
		w.MySplash = s.transform;
		Host.Step(0.02f);
		// At 4 m/s along z, the foam is placed 4 ahead of and 1 above the truck, the splash rides
		// on the truck at emission 80, and foam size is 1. At 1 m/s the size falls to 0.1.
		Assert.Equal(t.transform.position + new Vector3(0, 1, 4), f.transform.position);
		Assert.True(s.transform.parent == t.transform && s.maxEmission == 80 && f.minSize == 1);
		rb.velocity = V(1);
		Host.Step(0.02f);
		Assert.Equal(0.1f, f.minSize);
		Drive(t, V(50));
		// Leaving the water parks the foam back at the origin and unparents the splash.
		Assert.True(f.transform.position == V(0) && s.transform.parent == null);
	}

	[Fact]
	public void FastHitFellsTree15AndLeavesSwayAndSettle()
	{
		var t = Truck();
		var k = t.gameObject.AddComponent<AgacKiran>();
		var au = t.gameObject.AddComponent<AudioSource>();
		k.Crash = new[] { new AudioClip() };
		// At 5 m/s the truck reaches the "tree15" box at z=3 within 0.5 s. The hit retags it
		// Terrain, plays the crash clip, gives it 200 mass and swings the leaves. The leaves
		// settle by 5.5 s and the tree is gone by 10.5 s.
		t.GetComponent<Rigidbody>().velocity = V(5);
		var tree = Obj("tree15");
		tree.transform.position = V(3);
		tree.AddComponent<BoxCollider>();
		tree.AddComponent<Agaclar>();
		var leaf = Add<Yapraklar>("Leaves", tree.transform).transform;
		Host.Run(0.5f);
		Assert.True(tree.tag == "Terrain" && au.lastOneShot == k.Crash[0] && tree.GetComponent<Rigidbody>().mass == 200 && leaf.localEulerAngles.x > 0.5f);
		Host.Run(5f);
		Assert.True(leaf.localRotation.w > 0.99999f);
		Host.Run(5f);
		Assert.True(tree == null);
	}

	[Fact]
	public void InfoTextTypesKeysTextOnceAndFades()
	{
		var tx = InfoText();
		var t = Truck();
		Zone("Info", V(10)).AddComponent<TextTrigger>().s = "CamLocked";
		Drive(t, V(10));
		Host.Run(0.1f);
		// The text is still being typed after 0.1 s. After the second entry it already reads in
		// full, so it is not typed a second time.
		Assert.True(tx.text.Length is > 0 and < 4);
		Host.Run(1f);
		Drive(t, V(0));
		Drive(t, V(10));
		Host.Run(0.1f);
		Assert.Equal("Camera locked", tx.text);
		var av = tx.GetComponent<typeWriter>().avatar;
		Assert.True(av.color.a > 0.7f);
		Host.Run(5.5f);
		// About 5.5 s later the avatar has faded out and the text has been cleared.
		Assert.True(av.color.a < 0.1f && tx.text == "");
	}

	[Fact]
	public void UnknownLanguageKeyIsShownAsGiven()
	{
		var tx = InfoText();
		// A key with no translation is shown exactly as given.
		tx.SendMessage("LangThis", "Turn left");
		Host.Run(1f);
		Assert.Equal("Turn left", tx.text);
	}

	[Fact]
	public void GearHintPulsesUntilRearDriveAndResetsOnExit()
	{
		var t = Truck();
		var s = Hint();
		s.vites = true;
		var i = s.myItem;
		// Inside the zone the gear hint grows past 1.5. Engaging rwd resets it to one, and it
		// stays there after the truck leaves.
		Drive(t, V(10));
		Host.Run(0.3f);
		Assert.True(i.localScale.x > 1.5f);
		t.rwd = true;
		Host.Step(0.02f);
		Assert.Equal(Vector3.one, i.localScale);
		t.rwd = false;
		Host.Step(0.02f);
		Drive(t, V(0));
		Assert.True(i.localScale == Vector3.one);
	}

	[Fact]
	public void HookButtonWinchesNearestBodyAndStopsHookHint()
	{
		var t = Truck();
		var h = Add<Makara>("TruckHookMsg", t.transform);
		var s = Hint();
		s.kanca = true;
		s.myHook = h;
		var near = Add<Rigidbody>("Log");
		// With the truck at z=10, the log is 2 units away and the rock 6. Only the log gets a
		// joint to the truck.
		near.transform.position = V(12);
		var far = Add<Rigidbody>("Rock");
		far.transform.position = V(4);
		var b = Add<GancaDummesi>("HookButton");
		Drive(t, V(10));
		Host.Run(0.3f);
		Assert.True(s.myItem.localScale.x > 1.5f);
		b.SendMessage("Basildi");
		Host.Step(0.02f);
		Assert.Equal(t.GetComponent<Rigidbody>(), near.GetComponent<ConfigurableJoint>().connectedBody);
		Assert.True(far.GetComponent<ConfigurableJoint>() == null && s.myItem.localScale == Vector3.one);
	}

	[Fact]
	public void WinchSkipsOwnAndFarBodiesAndLetsGoOnSecondSearch()
	{
		var t = Truck();
		var h = Add<Makara>("TruckHookMsg", t.transform);
		Add<Rigidbody>("Wheel", t.transform);
		var r = Add<Rigidbody>("Rock");
		// Here the truck stays at the origin. The rock is ignored at z=16 and hooked at z=14,
		// while the truck's own Wheel body is skipped.
		r.transform.position = V(16);
		h.SendMessage("StartSearch");
		Assert.False(h.baglan);
		r.transform.position = V(14);
		h.SendMessage("StartSearch");
		Assert.True(h.baglan);
		// A third search releases the hooked body, and its joint is gone by the next frame.
		h.SendMessage("StartSearch");
		Host.Step(0.02f);
		Assert.True(!h.baglan && r.GetComponent<ConfigurableJoint>() == null);
	}

	[Fact]
	public void SeenSignSendsArrowsAlongPathWhileSeen()
	{
		var sign = Add<DirectorScript>("Sign");
		var board = Add<MeshRenderer>("Board", sign.transform).gameObject;
		board.AddComponent<ArrowChild>();
		var a = Add<ArrowScript>("Arrow");
		a.Path = new[] { Obj("P0").transform, Obj("P1").transform };
		// The path runs from the origin to z=10 at Speed 0.5. After 1.04 s the single clone is
		// halfway, at z=5, and scaled 2. Hiding the board destroys that clone, and no new arrow is
		// sent afterwards.
		a.Path[1].position = V(10);
		a.Speed = 0.5f;
		a.ScaleFactor = 2;
		Host.Prefab(a.gameObject);
		sign.Arrow = a.gameObject;
		Host.Run(1.04f);
		var c = GameObject.Find("Arrow(Clone)").transform;
		Assert.Equal(V(5), c.position);
		Assert.Equal(2f, c.localScale.x, 2);
		Assert.Single(Object.FindObjectsOfType(typeof(ArrowScript)));
		board.SetActive(false);
		Host.Run(1.1f);
		Assert.True(c == null);
		Host.Run(1f);
		Assert.Empty(Object.FindObjectsOfType(typeof(ArrowScript)));
	}
}
