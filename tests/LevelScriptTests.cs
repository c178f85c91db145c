/*
 * Checks the level-specific trigger scripts: trailer drop, rescue with bleed-out, transfers that
 * black out and teleport the truck, towing, sinking, the chase, the carried cargo and the river.
 * The helpers build pieces the scripts find by name. Off makes a hidden child to be revealed, Body
 * a physical object, Pose a "Pose" child at z=50 that teleports target, and Dark the
 * "MenuDarkPanel" image the scripts fade. Fades are checked mid-way, for example alpha above 0.9
 * before a swap and below 0.2 a second after.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelScriptTests : SceneTest
{
	static Vector3 V(float z) { return new Vector3(0, 0, z); }

	static GameObject Off(string n, Transform p)
	{
		var g = Obj(n, p);
		g.SetActive(false);
		return g;
	}

	static GameObject Body(string n, Transform p = null, string tag = "Untagged")
	{
		var g = Obj(n, p, tag);
		g.AddComponent<Rigidbody>();
		g.AddComponent<BoxCollider>();
		return g;
	}

	/// <summary>
	/// Teleport target: the tests compare the truck's position with V(50).
	/// </summary>
	static void Pose(GameObject z) { Obj("Pose", z.transform).transform.position = V(50); }

	static Image Dark()
	{
		var i = Add<Image>("MenuDarkPanel", Obj("UI").transform);
		i.color = new Color(0, 0, 0, 0);
		return i;
	}

	[Fact]
	public void TrailerDropFadesSwapsTrailerAndMovesTruck()
	{
		var t = Truck();
		var d = Dark();
		var z = Zone("Drop", V(10));
		var s = z.AddComponent<LevelScienceTrailerDrop>();
		s.Darker = d;
		s.RealTrailer = Obj("Trailer");
		var swap = Off("Swap", z.transform);
		Pose(z);
		Drive(t, V(10));
		// At 2.9 s the screen is nearly black and mobile control is off. By 3 s the real trailer
		// is destroyed, Swap is shown and the truck is at the pose. One second later the screen is
		// fading back in and control has returned.
		Host.Run(2.9f);
		Assert.True(d.color.a > 0.9f && !t.mobileController);
		Host.Run(0.1f);
		Assert.True(s.RealTrailer == null && swap.activeSelf && t.transform.position == V(50));
		Host.Run(1f);
		Assert.True(d.color.a < 0.2f && t.mobileController);
	}

	[Fact]
	public void RescueSwapsStateAndBleedBarRunsOutToFail()
	{
		var m = Canvas();
		var t = Truck();
		var g = Obj("State");
		var a = Obj("A", g.transform);
		var b = Off("B", g.transform);
		var r = Zone("Back", V(10)).AddComponent<LevelTarikSave>();
		r.Return = true;
		// The Return zone sits under State through P. Entering it is expected to show State's
		// hidden child B and hide A.
		r.transform.parent = Obj("P", g.transform).transform;
		Zone("Save", V(20)).AddComponent<LevelTarikSave>();
		var bl = Add<TarikBleeds>("Bar", Obj("BleedCanvas").transform);
		bl.gameObject.SetActive(false);
		// With Bleeding 2, the bar is at half after one second and has run out, failing the level,
		// a little after two.
		bl.Bleeding = 2;
		bl.BleedIcon = bl.transform;
		Drive(t, V(10));
		Assert.True(b.activeSelf && !a.activeSelf);
		Drive(t, V(20));
		Host.Run(1f);
		Assert.Equal(0.5f, bl.transform.localScale.x, 1);
		Host.Run(1.1f);
		Assert.True(m.Elementals.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void AFinishedLevelDoesNotBleedOut()
	{
		var m = Canvas();
		var bl = Add<TarikBleeds>("Bar");
		// A bleed of 0.05 empties the bar within the second, but a finished level must not turn
		// that into a fail.
		bl.Bleeding = 0.05f;
		bl.BleedIcon = bl.transform;
		m.GameFinished = true;
		Host.Run(1f);
		Assert.True(bl.transform.localScale.x == 0 && !m.GameFailed);
	}

	[Fact]
	public void TransferShowsMarkerBlacksOutAndMovesTruck()
	{
		var t = Truck();
		var d = Dark();
		// The script finds "KasaHemmt" and "Hemmt" by name. Their hidden children, Load and Mark,
		// are what it reveals.
		var load = Off("Load", Obj("KasaHemmt").transform);
		var p = Obj("Hemmt");
		var mark = Off("Mark", p.transform);
		var z = Zone("Z", V(10));
		Pose(z);
		z.transform.parent = p.transform;
		z.AddComponent<TarikHemmt>();
		Drive(t, V(10));
		Assert.True(mark.activeSelf);
		Host.Run(1f);
		// One second after entry the screen is fully black, the load is shown, the truck is at the
		// pose and its mass is 4500. By 2.5 s the screen is clear again.
		Assert.True(d.color.a == 1 && load.activeSelf && t.transform.position == V(50) && t.GetComponent<Rigidbody>().mass == 4500);
		Host.Run(1.5f);
		Assert.Equal(0f, d.color.a);
	}

	[Fact]
	public void TowJoinsJeepToTruckAndDrawsLine()
	{
		var t = Truck();
		var jeep = Obj("Jeep");
		jeep.AddComponent<Rigidbody>().isKinematic = true;
		var j = jeep.AddComponent<ConfigurableJoint>();
		// The "myCrane" position becomes the line's second point, as checked at the end.
		Obj("myCrane").transform.position = V(9);
		var next = Off("Next", Obj("State3").transform);
		var z = Zone("Tow", V(10));
		var line = z.AddComponent<LineRenderer>();
		z.AddComponent<TarikJipCekici>().Car = jeep;
		Drive(t, V(10));
		Assert.Equal(t.GetComponent<Rigidbody>(), j.connectedBody);
		Assert.True(!jeep.GetComponent<Rigidbody>().isKinematic && next.activeSelf);
		Assert.Equal(V(9), line.GetPosition(1));
	}

	[Fact]
	public void SinkFreesJeepShiftsHighAndMovesTruck()
	{
		var t = Truck();
		var d = Dark();
		var j = Obj("JeepSink").AddComponent<ConfigurableJoint>();
		var cube = Obj("CubeLiner");
		Add<CamObject>("Cam", null, "CamObject");
		var g = Add<GearShifter>("Gears");
		g.gameObject.AddComponent<AudioSource>();
		g.myClips = new[] { new AudioClip() };
		// GearShifter is given four "M" children. Entering the sink destroys the JeepSink joint
		// and CubeLiner in that frame and switches the truck to rwd.
		for (int i = 0; i < 4; i++)
			Obj("M", g.transform);
		var z = Zone("Sink", V(10));
		Pose(z);
		z.AddComponent<KillJoint>().myS = g;
		Drive(t, V(10));
		Assert.True(j == null && cube == null && t.rwd);
		Host.Run(1f);
		Assert.True(d.color.a == 1 && t.transform.position == V(50));
		Host.Run(1.5f);
		Assert.Equal(0f, d.color.a);
	}

	[Fact]
	public void CatchingTheChasedCarFinishes()
	{
		var m = Canvas();
		var t = Truck();
		var a = Zone("Anton", V(10)).AddComponent<AntonScript>();
		a.Started = true;
		// With roGo 8, the chased car is expected to have moved past z=11 from its start at 10
		// within one second.
		a.roGo = 8;
		Host.Run(1f);
		Assert.True(a.transform.position.z > 11);
		Drive(t, a.transform.position);
		Host.Step(0.02f);
		Assert.True(m.Elementals.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void TemporaryFailsChaseOnlyBeforeFinish()
	{
		var m = Canvas();
		Zone("Anton", V(10)).AddComponent<AntonScript>();
		var log = Body("Log", null, "Temporary").transform;
		m.GameFinished = true;
		Drive(log, V(10));
		Assert.False(m.GameFailed);
		// Moving the log out to z=0 lets the next Drive raise a fresh enter event. That one fails
		// the chase because the level is no longer finished.
		Drive(log, V(0));
		m.GameFinished = false;
		Drive(log, V(10));
		Assert.True(m.GameFailed);
	}

	[Fact]
	public void CargoKnockedOffFallsTypesAndFails()
	{
		var m = Canvas();
		var tx = InfoText();
		var t = Truck();
		var k = Add<Kamera>("Cam", null, "MainCamera");
		k.gameObject.AddComponent<Camera>();
		k.enabled = false;
		var cam = Obj("CamObject");
		var h = Obj("Hold", t.transform);
		var c = Add<Yukler>("Cargo", h.transform);
		c.gameObject.AddComponent<BoxCollider>();
		Obj("Rock").AddComponent<BoxCollider>().transform.position = V(5);
		// The truck at z=5 overlaps the rock, which detaches Hold and parents CamObject to the
		// cargo. The message is typed by 2.9 s and the fail arrives by 3.0 s.
		Drive(t, V(5));
		Assert.True(h.transform.parent == null && cam.transform.parent == c.transform);
		Host.Run(2.9f);
		Assert.Equal("You dropped the cargo!", tx.text);
		Assert.False(m.GameFailed);
		Host.Run(0.1f);
		Assert.True(m.GameFailed);
	}

	[Fact]
	public void CargoStaysForOwnPartsAndGoesOutsideMode0()
	{
		var t = Truck();
		var c = Add<Yukler>("Cargo", Obj("Hold", t.transform).transform);
		c.gameObject.AddComponent<BoxCollider>();
		// A body under the truck itself must not knock the cargo off. In GameMode 1 a new cargo
		// drops its Hold from the start.
		Body("Part", t.transform);
		Host.Step(0.02f);
		Assert.Equal(t.transform, c.transform.parent.parent);
		PlayerPrefs.SetInt("GameMode", 1);
		var h = Add<Yukler>("Cargo", Obj("Hold").transform).transform.parent;
		Host.Step(0.02f);
		Assert.True(h == null);
	}

	[Fact]
	public void RiverSpawnsTrunksThatFloatDownAndGo()
	{
		var t = Truck();
		var tr = Body("Trunk", null, "Temporary");
		tr.AddComponent<SwimmableObjects>();
		Host.Prefab(tr);
		// The truck at z=5 sits inside the 20-unit river. Within 2 s the spawned trunk has lost
		// gravity and its collider, and nehirci has moved to the truck.
		var w = Zone("River", V(0), 20);
		w.tag = "Water";
		var r = w.AddComponent<RiverScript>();
		r.force = 1000;
		r.Trunk = tr;
		r.BP = Obj("BP").transform;
		r.BP.position = V(-8);
		r.nehirci = Obj("N").transform;
		Zone("End", V(10)).AddComponent<TrunkDestroyer>();
		Drive(t, V(5));
		var c = GameObject.Find("Trunk(Clone)");
		Host.Run(2f);
		Assert.Equal(t.transform.position, r.nehirci.position);
		Assert.False(c.GetComponent<Rigidbody>().useGravity);
		Assert.Null(c.GetComponent<BoxCollider>());
		Host.Run(3f);
		// The End zone at z=10 destroys the trunk within 5 s. A new clone appears after 5.1 s
		// more.
		Assert.True(c == null && !GameObject.Find("Trunk(Clone)"));
		Host.Run(5.1f);
		Assert.True(GameObject.Find("Trunk(Clone)"));
	}
}
