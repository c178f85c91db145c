/*
 * Exercises the combat scripts on a scene built from the SceneTest helpers: turret bullets and the
 * car's damage counter, the level fail that follows, bullet holes, the ragdoll joint release, and
 * the truck-mounted cannon with its button and key. Fx, Shot and Damage register prefabs with
 * Host.Prefab so the scripts can spawn them. Tests then find the spawned copies by tag or by their
 * "(Clone)" name. Every assertion comes after Host.Run or Host.Step, because triggers and
 * collisions only arrive during simulated frames.
 */
using UnityEngine;
using Xunit;

public class CombatTests : SceneTest
{
	/// <summary>
	/// Names the object after its tag and registers it as a prefab, so FindGameObjectsWithTag can
	/// count the copies the scripts spawn.
	/// </summary>
	static GameObject Fx(string tag)
	{
		GameObject g = Obj(tag, null, tag);
		Host.Prefab(g);
		return g;
	}

	static GameObject Shot()
	{
		GameObject b = Obj("Bullet");
		b.AddComponent<Rigidbody>();
		b.AddComponent<BoxCollider>();
		var s = b.AddComponent<Bullet>();
		s.Force = 125000;
		// The three hole prefabs carry distinct tags so a test can tell which hole a hit produced:
		// H0 is expected on the truck, and H1 or H2 on anything else.
		s.Holes = new[] { Fx("H0"), Fx("H1"), Fx("H2") };
		Host.Prefab(b);
		return b;
	}

	static CarDamage Damage(float hp)
	{
		// The tests expect the counter to shrink its own x scale to remaining/initial. With 3 hp
		// that is 2/3 after one hit and 1/3 after two.
		var d = Add<CarDamage>("CarDamage");
		d.gameObject.AddComponent<AudioSource>();
		d.CarDamages = hp;
		d.Expor = Fx("Boom");
		d.Fire = Fx("Flames");
		return d;
	}

	[Fact]
	public void TurretShootsTruckTillItExplodesLevelFails()
	{
		// The truck starts at (20,20,20), outside the 10-unit zone at the origin, so the turret
		// only engages once Drive moves it in.
		var t = Truck(Vector3.one * 20);
		var body = t.GetComponent<Rigidbody>();
		// The turret sits at x=6 and the truck at the origin, so bullets travel along -x. A mass
		// of 100 lets the 125000 force show up as negative velocity.x.
		body.mass = 100;
		var m = Canvas();
		var d = Damage(3);
		var tu = Add<Turret>("Turret");
		tu.transform.position = new Vector3(6, 0, 0);
		tu.gameObject.AddComponent<AudioSource>();
		tu.Bullet = Shot();
		Zone("Area", Vector3.zero, 10).AddComponent<TurretArea>().myTurret = tu;
		Drive(t, Vector3.zero);
		Host.Run(0.2f);
		Assert.Equal(2f / 3, d.transform.localScale.x, 3);
		Assert.Equal(t.transform, GameObject.FindGameObjectWithTag("H0").transform.parent);
		Assert.True(body.velocity.x < 0);
		Host.Run(0.15f);
		Assert.Equal(1f / 3, d.transform.localScale.x, 3);
		// With one hit left, flames are spawned and the truck loses control. The 2 s run that
		// follows lets the failed panel, Elementals child 0, come up.
		Assert.True(GameObject.Find("Flames(Clone)") && !t.canControl);
		Host.Run(2f);
		Assert.True(m.Elementals.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void TurretReentryKeepsOneFiringChain()
	{
		var t = Truck(Vector3.one * 20);
		var tu = Add<Turret>("Turret");
		tu.gameObject.AddComponent<AudioSource>();
		tu.Bullet = Fx("Shell");
		Zone("Area", Vector3.zero, 10).AddComponent<TurretArea>().myTurret = tu;
		Drive(t, Vector3.zero);
		// Leaving and re-entering the zone must not start a second firing loop. The upper bound of
		// 9 shells in one second is what catches a doubled chain.
		Drive(t, Vector3.one * 20);
		Drive(t, Vector3.zero);
		Host.Run(1f);
		Assert.InRange(GameObject.FindGameObjectsWithTag("Shell").Length, 6, 9);
	}

	[Fact]
	public void DamageStopsAtOneAndExplodesOnce()
	{
		Truck();
		var d = Damage(2);
		// Three hits on 2 hp leave the scale at 0.5 (one of two left) and exactly one Boom. The
		// third hit neither shrinks the counter further nor explodes it again.
		for (int i = 0; i < 3; i++)
		{
			Host.Step(0.02f);
			d.SendMessage("BulletTime");
		}
		Host.Step(0.02f);
		Assert.Equal(0.5f, d.transform.localScale.x);
		Assert.Single(GameObject.FindGameObjectsWithTag("Boom"));
	}

	[Fact]
	public void BulletHittingAnythingElseLeavesHole1Or2()
	{
		// The 20-unit wall spans z -10..10, so each bullet fired from z=-15 hits it within its 0.3
		// s window.
		Obj("Wall").AddComponent<BoxCollider>().size = Vector3.one * 20;
		var b = Shot();
		for (int i = 0; i < 12; i++)
		{
			Object.Instantiate(b, new Vector3(0, 0, -15), Quaternion.identity);
			Host.Run(0.3f);
		}
		int h1 = GameObject.FindGameObjectsWithTag("H1").Length;
		// Each of the 12 shots must leave exactly one H1 or H2 hole, at least one of them H1. No
		// H0 may appear, because nothing here is the truck.
		Assert.True(h1 > 0 && h1 + GameObject.FindGameObjectsWithTag("H2").Length == 12);
		Assert.Empty(GameObject.FindGameObjectsWithTag("H0"));
	}

	[Fact]
	public void BulletInDriverFreesRagdollFailsLevel()
	{
		var t = Truck();
		var m = Canvas();
		Damage(10);
		// The ragdoll parts use the "mixamorig:" names the scripts look up. The spine box is
		// raised to y=3 to sit in line with the bullet fired from (0,3,-6).
		var j = Add<JointCleaner>("mixamorig:Hips", t.transform);
		var sp = Obj("mixamorig:Spine", j.transform);
		sp.transform.position = new Vector3(0, 3, 0);
		sp.AddComponent<BoxCollider>().size = Vector3.one * 3;
		sp.AddComponent<HingeJoint>();
		Object.Instantiate(Shot(), new Vector3(0, 3, -6), Quaternion.identity);
		Host.Run(0.3f);
		Assert.Null(sp.GetComponent<HingeJoint>());
		Host.Run(3f);
		Assert.True(m.Elementals.GetChild(0).gameObject.activeSelf);
	}

	static BigCannon Cannon(out Rigidbody body)
	{
		body = Truck().GetComponent<Rigidbody>();
		// Even at 4500 mass, the recoil must push velocity.z below -10 in the frame after firing.
		body.mass = 4500;
		Add<Camera>("Cam", null, "MainCamera");
		var c = Add<BigCannon>("Cannon", body.transform, "Weapon");
		c.gameObject.AddComponent<AudioSource>();
		c.myParts = c.gameObject.AddComponent<ParticleSystem>();
		c.Namlu = Obj("Barrel", c.transform).transform;
		c.FireSound = new AudioClip();
		return c;
	}

	[Fact]
	public void FireButtonFiresCannonAndExplodesTarget()
	{
		var c = Cannon(out Rigidbody body);
		var x = Add<Explosive>("Target");
		x.transform.position = Vector3.one * 9;
		x.Expor = Fx("Boom");
		var f = Add<FireWeapon>("FireButton");
		f.Destroys = x.gameObject;
		Host.Step(0.02f);
		f.Fires();
		Host.Step(0.02f);
		Assert.True(c.myParts.isPlaying && c.Namlu.localPosition.z < -0.01f && body.velocity.z < -10);
		Assert.True(Camera.main.transform.position != Vector3.zero && !x);
		Assert.Equal(c.FireSound, c.GetComponent<AudioSource>().lastOneShot);
		// The explosion is spawned where the target stood, (9,9,9), and the target itself is
		// destroyed.
		Assert.Equal(Vector3.one * 9, GameObject.FindGameObjectWithTag("Boom").transform.position);
	}

	[Fact]
	public void CannonCannotRefireFor4Seconds()
	{
		var c = Cannon(out Rigidbody body);
		Host.PressKey("f");
		Host.Step(0.02f);
		float v = body.velocity.z;
		Host.Run(1f);
		// A second press 1 s later must leave velocity unchanged. After 4 s in total the particles
		// have stopped, and a third press doubles the recoil velocity.
		Host.PressKey("f");
		Host.Step(0.02f);
		Assert.Equal(v, body.velocity.z);
		Host.Run(3f);
		Assert.False(c.myParts.isPlaying);
		Host.PressKey("f");
		Host.Step(0.02f);
		Assert.Equal(2 * v, body.velocity.z, 1);
	}
}
