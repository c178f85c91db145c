using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelScriptTests : SceneTest
{
	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

	static GameObject Off(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	static Transform Pose(Transform parent)
	{
		Transform p = Obj("Pose", parent).transform;
		p.position = V(50, 0, 0);
		return p;
	}

	static Image Dark()
	{
		Image i = Add<Image>("MenuDarkPanel", Obj("UI").transform);
		i.color = new Color(0, 0, 0, 0);
		return i;
	}

	[Fact]
	public void TrailerDropFadesSwapsTheTrailerMovesTheTruckAndReturnsControl()
	{
		var t = Truck();
		var d = Dark();
		var z = Zone("Drop", V(0, 0, 10));
		var s = z.AddComponent<LevelScienceTrailerDrop>();
		s.Darker = d;
		s.RealTrailer = Obj("Trailer");
		var swap = Off("Swap", z.transform);
		Pose(z.transform);
		Drive(t, V(0, 0, 10));
		Host.Run(2.9f);
		Assert.True(d.color.a > 0.9f && !t.mobileController);
		Host.Run(0.1f);
		Assert.True(s.RealTrailer == null && swap.activeSelf);
		Assert.Equal(V(50, 0, 0), t.transform.position);
		Host.Run(1f);
		Assert.True(d.color.a < 0.2f && t.mobileController);
	}

	[Fact]
	public void RescueSwapsTheStateThenTheBleedBarRunsDownAndFails()
	{
		var m = Canvas();
		var t = Truck();
		var g = Obj("State");
		var a = Obj("A", g.transform);
		var b = Off("B", g.transform);
		var r = Zone("Back", V(0, 0, 10)).AddComponent<LevelTarikSave>();
		r.Return = true;
		r.transform.parent = Obj("P", g.transform).transform;
		Zone("Save", V(0, 0, 20)).AddComponent<LevelTarikSave>();
		var bleed = Add<TarikBleeds>("Bar", Obj("BleedCanvas").transform);
		bleed.gameObject.SetActive(false);
		bleed.Bleeding = 2;
		bleed.BleedIcon = bleed.transform;
		Drive(t, V(0, 0, 10));
		Assert.True(b.activeSelf && !a.activeSelf);
		Drive(t, V(0, 0, 20));
		Host.Run(1f);
		Assert.Equal(0.5f, bleed.transform.localScale.x, 1);
		Assert.False(m.GameFailed);
		Host.Run(1.1f);
		Assert.True(m.GameFailed && m.Elementals.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void AFinishedLevelDoesNotBleedOut()
	{
		var m = Canvas();
		var bleed = Add<TarikBleeds>("Bar");
		bleed.Bleeding = 0.05f;
		bleed.BleedIcon = bleed.transform;
		m.GameFinished = true;
		Host.Run(1f);
		Assert.Equal(0f, bleed.transform.localScale.x);
		Assert.False(m.GameFailed);
	}

	[Fact]
	public void TransferShowsTheMarkerBlacksOutAndMovesTheTruckWithMass4500()
	{
		var t = Truck();
		var d = Dark();
		var load = Off("Load", Obj("KasaHemmt").transform);
		var p = Obj("Hemmt");
		var mark = Off("Mark", p.transform);
		var z = Zone("Z", V(0, 0, 10));
		z.transform.parent = p.transform;
		z.AddComponent<TarikHemmt>();
		Pose(z.transform);
		Drive(t, V(0, 0, 10));
		Assert.True(mark.activeSelf);
		Host.Run(1f);
		Assert.True(d.color.a == 1f && load.activeSelf && t.canControl);
		Assert.Equal(4500f, t.GetComponent<Rigidbody>().mass);
		Assert.Equal(V(50, 0, 0), t.transform.position);
		Host.Run(1.5f);
		Assert.Equal(0f, d.color.a);
	}

	[Fact]
	public void TowJoinsTheJeepToTheTruckAndDrawsTheLineToTheCrane()
	{
		var t = Truck();
		var jeep = Obj("Jeep");
		jeep.AddComponent<Rigidbody>().isKinematic = true;
		var j = jeep.AddComponent<ConfigurableJoint>();
		Obj("myCrane").transform.position = V(0, 9, 0);
		var next = Off("Next", Obj("State3").transform);
		var mist = Obj("KillThisMist");
		var z = Zone("Tow", V(0, 0, 10));
		var line = z.AddComponent<LineRenderer>();
		z.AddComponent<TarikJipCekici>().Car = jeep;
		Drive(t, V(0, 0, 10));
		Host.Step(0.02f);
		Assert.Equal(t.GetComponent<Rigidbody>(), j.connectedBody);
		Assert.True(!jeep.GetComponent<Rigidbody>().isKinematic && next.activeSelf && mist == null);
		Assert.Equal(V(0, 9, 0), line.GetPosition(1));
		Assert.Equal(V(0, 0, 0), line.GetPosition(0));
	}

	[Fact]
	public void SinkFreesTheJeepShiftsHighAndTeleportsTheTruck()
	{
		var t = Truck();
		var d = Dark();
		var jeep = Obj("JeepSink").AddComponent<ConfigurableJoint>();
		var liner = Obj("CubeLiner");
		Add<CamObject>("Cam", null, "CamObject");
		var g = Add<GearShifter>("Gears");
		g.gameObject.AddComponent<AudioSource>();
		g.myClips = new[] { new AudioClip() };
		for (int i = 0; i < 4; i++)
			Obj("M" + i, g.transform);
		var z = Zone("Sink", V(0, 0, 10));
		z.AddComponent<KillJoint>().myS = g;
		Pose(z.transform);
		Host.Step(0.02f);
		Drive(t, V(0, 0, 10));
		Assert.True(jeep == null && liner == null && t.rwd);
		Host.Run(1f);
		Assert.True(d.color.a == 1f && t.canControl);
		Assert.Equal(V(50, 0, 0), t.transform.position);
		Host.Run(1.5f);
		Assert.Equal(0f, d.color.a);
	}

	[Fact]
	public void TheTruckCatchingTheChasedCarFinishesTheLevel()
	{
		var m = Canvas();
		var t = Truck();
		var a = Zone("Anton", V(0, 0, 10)).AddComponent<AntonScript>();
		a.Started = true;
		a.roGo = 8;
		PlayerPrefs.SetInt("atvtoSuv", 1);
		Host.Run(1f);
		Assert.True(a.transform.position.z > 11);
		Drive(t, a.transform.position);
		Host.Step(0.02f);
		Assert.True(m.GameFinished && m.Elementals.GetChild(1).gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("atvtoSuv"));
	}

	[Fact]
	public void ATemporaryObjectFailsTheChaseOnlyBeforeTheFinish()
	{
		var m = Canvas();
		Zone("Anton", V(0, 0, 10)).AddComponent<AntonScript>();
		var log = Obj("Log", null, "Temporary");
		log.AddComponent<Rigidbody>();
		log.AddComponent<BoxCollider>();
		m.GameFinished = true;
		Drive(log.transform, V(0, 0, 10));
		Assert.False(m.GameFailed);
		Drive(log.transform, V(0, 0, 0));
		m.GameFinished = false;
		Drive(log.transform, V(0, 0, 10));
		Assert.True(m.GameFailed);
	}

	[Fact]
	public void CargoHitOffTheTruckFallsTypesFelltCargoAndFailsTheLevel()
	{
		var m = Canvas();
		var text = InfoText();
		var t = Truck();
		var k = Add<Kamera>("Cam", null, "MainCamera");
		k.gameObject.AddComponent<Camera>();
		k.enabled = false;
		k.Inside = true;
		var cam = Obj("CamObject");
		var hold = Obj("Hold", t.transform);
		var c = Add<Yukler>("Cargo", hold.transform);
		c.gameObject.AddComponent<BoxCollider>();
		Obj("Rock").AddComponent<BoxCollider>().transform.position = V(0, 0, 5);
		Host.Step(0.02f);
		Drive(t, V(0, 0, 5));
		Assert.True(hold.transform.parent == null && !k.Inside);
		Assert.Equal(c.transform, cam.transform.parent);
		Host.Run(2.9f);
		Assert.Equal("You dropped the cargo!", text.text);
		Assert.False(m.GameFailed);
		Host.Run(0.1f);
		Assert.True(m.GameFailed);
	}

	[Fact]
	public void CargoIsRemovedOutsideMode0AndKeptWhenTheTrucksOwnPartsHitIt()
	{
		var t = Truck();
		var c = Add<Yukler>("Cargo", Obj("Hold", t.transform).transform);
		c.gameObject.AddComponent<BoxCollider>();
		var part = Obj("Part", t.transform);
		part.AddComponent<Rigidbody>();
		part.AddComponent<BoxCollider>();
		Host.Step(0.02f);
		Assert.Equal(t.transform, c.transform.parent.parent);
		Host.Clear();
		PlayerPrefs.SetInt("GameMode", 1);
		var h = Add<Yukler>("Cargo", Obj("Hold").transform).transform.parent;
		Host.Step(0.02f);
		Assert.True(h == null);
	}

	[Fact]
	public void RiverSpawnsTrunksThatFloatDownstreamAndAreRemovedAtTheEnd()
	{
		var t = Truck();
		var trunk = Obj("Trunk", null, "Temporary");
		trunk.AddComponent<Rigidbody>();
		trunk.AddComponent<BoxCollider>();
		trunk.AddComponent<SwimmableObjects>();
		Host.Prefab(trunk);
		var w = Zone("River", V(0, 0, 0), 20);
		w.tag = "Water";
		var r = w.AddComponent<RiverScript>();
		r.force = 1000;
		r.Trunk = trunk;
		r.BP = Obj("BP").transform;
		r.BP.position = V(0, 0, -8);
		r.nehirci = Obj("N").transform;
		Zone("End", V(0, 0, 10)).AddComponent<TrunkDestroyer>();
		Drive(t, V(5, 0, 0));
		var c = GameObject.Find("Trunk(Clone)");
		Host.Run(2f);
		Assert.Equal(t.transform.position, r.nehirci.position);
		Assert.False(c.GetComponent<Rigidbody>().useGravity);
		Assert.Null(c.GetComponent<BoxCollider>());
		Host.Run(3f);
		Assert.True(c == null && GameObject.Find("Trunk(Clone)") == null);
		Host.Run(5.1f);
		Assert.NotNull(GameObject.Find("Trunk(Clone)"));
	}
}
