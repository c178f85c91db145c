using UnityEngine;
using Xunit;

public class TruckTests : SceneTest
{
	static readonly Vector3 In = new Vector3(0, 0, 10);

	static GameObject Water()
	{
		GameObject w = Zone("Water", In);
		w.tag = "Water";
		return w;
	}

	[Fact]
	public void WaterHeatsTheEngineWetsTheTruckAndTheGaugeFallsOutside()
	{
		var truck = Truck();
		truck.MyWet = Add<ParticleEmitter>("Wet", truck.transform);
		truck.myWheelMat = new[] { new Material() };
		truck.myWheelMat[0].SetFloat("_Blend", 1);
		Transform gauge = Add<EngineHeat>("GUIEngine").transform;
		Water().AddComponent<WaterTrigger>();
		Drive(truck, In);
		Host.Run(2f);
		Assert.Equal(200, truck.MyWet.minEmission);
		Assert.Equal(0, truck.myWheelMat[0].GetFloat("_Blend"));
		float hot = gauge.localScale.x;
		Assert.InRange(hot, 0.09f, 0.11f);
		Drive(truck, Vector3.zero);
		Host.Run(0.5f);
		Assert.True(gauge.localScale.x < hot - 0.04f);
	}

	[Fact]
	public void WheelInWaterSplashesByRpmCappedAt80AndStopsOutside()
	{
		var truck = Truck();
		GameObject wheel = Obj("Wheel", truck.transform);
		WheelCollider wc = wheel.AddComponent<WheelCollider>();
		wc.rpm = 40;
		GameObject fx = Obj("Spray", wheel.transform);
		var spray = fx.AddComponent<ParticleSystem>();
		var emit = fx.AddComponent<EllipsoidParticleEmitter>();
		wheel.AddComponent<TekerFosu>();
		wheel.AddComponent<TekerFosurdat>();
		var clip = new AudioClip();
		Add<EngineHeat>("GUIEngine").TekerSesi = clip;
		Water();
		Drive(truck, In);
		Host.Step(0.02f);
		var audio = wheel.GetComponent<AudioSource>();
		Assert.Equal((2.5f, 1f, 1f, 40f), (spray.startSpeed, spray.startSize, audio.volume, emit.maxEmission));
		Assert.True(audio.clip == clip && audio.loop);
		wc.rpm = -200;
		Host.Step(0.02f);
		Assert.Equal((5f, 80f), (spray.startSpeed, emit.minEmission));
		Drive(truck, Vector3.zero);
		Assert.Equal((0f, 0f), (spray.startSpeed, audio.volume));
	}

	[Fact]
	public void TurningWheelInMudSpawnsUpTo20ClumpsThatDropTheirStones()
	{
		GameObject wheel = Obj("Wheel");
		Transform holder = Obj("MudHolder", wheel.transform).transform;
		var wc = wheel.AddComponent<WheelCollider>();
		wc.isGrounded = true;
		var teker = wheel.AddComponent<TekerScripti>();
		teker.myWheel = wc;
		teker.inMud = true;
		teker.Cizgi = new[] { Obj("P0").transform, Obj("P1").transform };
		teker.Cizgi[1].position = new Vector3(0, 0, 2);
		teker.MyCamur = Obj("Mud");
		teker.MyCamur.AddComponent<KucukTaslar>();
		Obj("Stone", teker.MyCamur.transform).SetActive(false);
		Host.Prefab(teker.MyCamur);
		Host.Run(0.5f);
		Assert.Equal(0, holder.childCount);
		wc.rpm = 20;
		Host.Run(1f);
		Assert.InRange(holder.childCount, 4, 6);
		Host.Run(15f);
		Assert.Equal(20, holder.childCount);
		Assert.Equal(holder, GameObject.Find("Stone").transform.parent);
	}

	[Fact]
	public void TarpDarkensInWaterAndDriesOutside()
	{
		var truck = Truck();
		GameObject tarp = Obj("Tarp", truck.transform);
		tarp.AddComponent<BoxCollider>();
		var tente = tarp.AddComponent<Tente>();
		tente.MyMat = new Material();
		tente.MyColor = Color.white;
		Water();
		Drive(truck, In);
		Host.Run(1f);
		float wet = tente.MyMat.color.r;
		Assert.True(wet < 0.4f);
		Drive(truck, Vector3.zero);
		Host.Run(3f);
		Assert.True(tente.MyMat.color.r > wet + 0.03f);
	}

	[Fact]
	public void MainTextureIsTheStrongestSplatLayerUnderThePoint()
	{
		Terrain t = Add<Terrain>("Terrain");
		t.transform.position = new Vector3(100, 0, 100);
		var map = new float[4, 4, 3];
		map[0, 0, 1] = 0.6f;
		map[0, 0, 2] = 0.4f;
		map[1, 2, 0] = 0.3f;
		map[1, 2, 2] = 0.7f;
		t.terrainData.SetAlphamaps(0, 0, map);
		Assert.Equal(1, TerrainSurface.GetMainTexture(new Vector3(150, 0, 150)));
		Assert.Equal(2, TerrainSurface.GetMainTexture(new Vector3(700, 0, 400)));
	}
}
