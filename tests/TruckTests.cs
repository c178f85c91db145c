/*
 * Tests how the truck reacts to water and mud, covering the engine heat gauge, wet particles and
 * wheel material, wheel spray and sound, mud clumps, tarp colour, and the terrain texture lookup.
 * Water makes the 4-unit trigger at In tagged "Water" that these scripts detect.
 */
using UnityEngine;
using Xunit;

public class TruckTests : SceneTest
{
	static readonly Vector3 In = new Vector3(0, 0, 10);

	static GameObject Water()
	{
		var w = Zone("Water", In);
		w.tag = "Water";
		return w;
	}

	[Fact]
	public void WaterHeatsEngineAndWetsTruckGaugeFallsOutside()
	{
		var t = Truck();
		t.MyWet = Add<ParticleEmitter>("Wet", t.transform);
		t.myWheelMat = new[] { new Material() };
		t.myWheelMat[0].SetFloat("_Blend", 1);
		var gauge = Add<EngineHeat>("GUIEngine").transform;
		Water().AddComponent<WaterTrigger>();
		Drive(t, In);
		Host.Run(2f);
		// After 2 s in water, wet emission is 200, the wheel blend has dropped from 1 to 0, and
		// the gauge reads about 0.1. Half a second outside, the gauge has fallen by more than
		// 0.04.
		Assert.Equal(200, t.MyWet.minEmission);
		Assert.Equal(0, t.myWheelMat[0].GetFloat("_Blend"));
		float hot = gauge.localScale.x;
		Assert.InRange(hot, 0.09f, 0.11f);
		Drive(t, Vector3.zero);
		Host.Run(0.5f);
		Assert.True(gauge.localScale.x < hot - 0.04f);
	}

	[Fact]
	public void WheelSplashFollowsRpmCappedAt80StopsOutside()
	{
		var t = Truck();
		var w = Obj("Wheel", t.transform);
		var wc = w.AddComponent<WheelCollider>();
		wc.rpm = 40;
		var fx = Obj("Spray", w.transform);
		var ps = fx.AddComponent<ParticleSystem>();
		var em = fx.AddComponent<EllipsoidParticleEmitter>();
		w.AddComponent<TekerFosu>();
		w.AddComponent<TekerFosurdat>();
		var clip = new AudioClip();
		Add<EngineHeat>("GUIEngine").TekerSesi = clip;
		Water();
		Drive(t, In);
		Host.Step(0.02f);
		var a = w.GetComponent<AudioSource>();
		// At 40 rpm, spray speed is 2.5, size 0.5, volume 0.5 and emission 40. At -200 rpm,
		// emission is capped at 80 and speed is 5. Leaving the water zeroes speed and volume at
		// once.
		Assert.Equal((2.5f, 0.5f, 0.5f, 40f), (ps.startSpeed, ps.startSize, a.volume, em.maxEmission));
		Assert.True(a.clip == clip && a.loop && a.isPlaying);
		wc.rpm = -200;
		Host.Step(0.02f);
		Assert.Equal((5f, 80f), (ps.startSpeed, em.minEmission));
		Drive(t, Vector3.zero);
		Assert.Equal((0f, 0f), (ps.startSpeed, a.volume));
	}

	[Fact]
	public void TurningWheelInMudMakesUpTo20ClumpsThatDropStones()
	{
		var w = Obj("Wheel");
		var h = Obj("MudHolder", w.transform).transform;
		var wc = w.AddComponent<WheelCollider>();
		wc.isGrounded = true;
		var ts = w.AddComponent<TekerScripti>();
		ts.myWheel = wc;
		ts.inMud = true;
		ts.Cizgi = new[] { h };
		ts.MyCamur = Obj("Mud");
		ts.MyCamur.AddComponent<KucukTaslar>();
		Obj("Stone", ts.MyCamur.transform).SetActive(false);
		Host.Prefab(ts.MyCamur);
		// A still wheel makes no clumps, 20 rpm makes 4 to 6 per second, and the count is capped
		// at 20. The stone hidden in each clump is expected to end up parented to the holder.
		Host.Run(0.5f);
		Assert.Equal(0, h.childCount);
		wc.rpm = 20;
		Host.Run(1f);
		Assert.InRange(h.childCount, 4, 6);
		Host.Run(15f);
		Assert.Equal(20, h.childCount);
		Assert.Equal(h, GameObject.Find("Stone").transform.parent);
	}

	[Fact]
	public void TarpDarkensInWaterDriesOutside()
	{
		var t = Truck();
		var tarp = Obj("Tarp", t.transform);
		tarp.AddComponent<BoxCollider>();
		var te = tarp.AddComponent<Tente>();
		te.MyMat = new Material();
		te.MyColor = Color.white;
		Water();
		Drive(t, In);
		Host.Run(1f);
		// The white tarp's red channel drops below 0.4 within a second in water and rises again
		// outside.
		float wet = te.MyMat.color.r;
		Assert.True(wet < 0.4f);
		Drive(t, Vector3.zero);
		Host.Run(3f);
		Assert.True(te.MyMat.color.r > wet + 0.03f);
	}

	[Fact]
	public void MainTextureIsStrongestSplatUnderPoint()
	{
		var t = Add<Terrain>("Terrain");
		t.transform.position = Vector3.one * 100;
		// The 4×4 alphamap sits on a terrain placed at (100,100,100). The first point is expected
		// to fall in cell [0,0], where layer 1 (0.6) beats layer 2 (0.4). The second point is
		// expected to fall in cell [1,2], where only layer 2 is set.
		var map = new float[4, 4, 3];
		map[0, 0, 1] = 0.6f;
		map[0, 0, 2] = 0.4f;
		map[1, 2, 2] = 0.7f;
		t.terrainData.SetAlphamaps(0, 0, map);
		Assert.Equal(1, TerrainSurface.GetMainTexture(new Vector3(150, 0, 150)));
		Assert.Equal(2, TerrainSurface.GetMainTexture(new Vector3(700, 0, 400)));
	}
}
