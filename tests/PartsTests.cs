/*
 * Single components go on bare objects made by Game.Make, which keeps each object inactive while
 * the test sets its fields and then activates it. The test then runs frames or seconds and checks
 * the resulting line points, particles, transforms, materials, audio clips, console output and
 * screen orientation. Several objects are often built in one test and advanced together, so each
 * assert reads the state all of them reached after the same number of frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The components that need no prefab, put on objects of the stand-in's scene (J15-J18).
public class PartsTests : System.IDisposable
{
	public PartsTests() { Game.Reset(); }
	public void Dispose() { Assert.Empty(Driver.Errors); }

	/// <summary>
	/// Passes only when the two vectors are strictly closer than the tolerance (default 0.01), and
	/// the message shows both.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
	}

	[Fact]
	public void J15_bolts_lay_line_points_with_a_glow_particle_on_each()
	{
		Lightning bolt = Game.Make<Lightning>("Lightning", l => { l.dis = 10; l.jump = 2; l.speed = 2; l.width = 1; l.gameObject.AddComponent<LineRenderer>(); l.gameObject.AddComponent<ParticleEmitter>(); });
		SubLightning spark = Game.Make<SubLightning>("Spark", s => s.gameObject.AddComponent<ParticleEmitter>());
		// Parenting after activation puts the spark under the bolt, so the broadcast reaches it
		// and the check by the path "Lightning/Spark" means something.
		spark.transform.parent = bolt.transform;
		// Kept in locals because the spark is destroyed before the asserts and could no longer be
		// found by name.
		LineRenderer sparkLine = spark.GetComponent<LineRenderer>();
		ParticleEmitter sparkGlow = spark.particleEmitter;
		ThunderBolt thunder = Game.Make<ThunderBolt>("ThunderBolt", t => { t.sparks = false; t.thunderSound = new GameObject("ThunderSound").transform; t.gameObject.AddComponent<LineRenderer>(); t.gameObject.AddComponent<ParticleEmitter>(); });
		LineRenderer thunderLine = thunder.GetComponent<LineRenderer>();
		Driver.Run(5);

		LineRenderer line = bolt.GetComponent<LineRenderer>();
		Particle[] glow = bolt.particleEmitter.particles;
		Assert.Equal(10, line.positionCount);
		Assert.Equal(10, glow.Length);
		Near(Vector3.zero, line.GetPosition(0));
		// With dis 10 the bolt ends with ten points from the origin to (0, 0, 9), and each point
		// has one glow particle of size 8.
		Near(new Vector3(0, 0, 9), line.GetPosition(9));
		for (int i = 0; i < 10; i++) { Near(line.GetPosition(i), glow[i].position); Assert.Equal(8, glow[i].size); }

		// The spark reached its length, glowed on its points, and the bolt's broadcast destroyed it.
		Assert.True(sparkLine.GetPosition(sparkLine.positionCount - 1).z >= 3);
		Particle[] sparkParticles = sparkGlow.particles;
		// The spark has one particle fewer than line points: particle i sits on point i + 1, so
		// the first point carries no glow.
		Assert.Equal(sparkLine.positionCount - 1, sparkParticles.Length);
		for (int i = 0; i < sparkParticles.Length; i++) Near(sparkLine.GetPosition(i + 1), sparkParticles[i].position);
		Assert.False(GameObject.Find("Lightning/Spark"));

		// The thunderbolt strikes downwards to one step past its maximum distance, glows, and is gone after its time out.
		Particle[] thunderGlow = thunder.particleEmitter.particles;
		Assert.Equal(thunderLine.positionCount, thunderGlow.Length);
		for (int i = 1; i < thunderLine.positionCount; i++) Assert.True(thunderLine.GetPosition(i).y < thunderLine.GetPosition(i - 1).y);
		Assert.InRange(thunderLine.GetPosition(thunderLine.positionCount - 1).y, -123.5f, -120);
		Near(thunderLine.GetPosition(3), thunderGlow[3].position);
		Driver.Seconds(0.5f);
		Assert.False(GameObject.Find("ThunderBolt"));
	}

	[Fact]
	public void J16_timed_parts_destroy_stop_fly_scroll_and_blow()
	{
		AudioClip bow = new AudioClip(), gust = new AudioClip();
		// The door lives for 1 second, the smoke stops at 0.5 and the bullet lives 0.5. That makes
		// 0.4 seconds a moment when all three are still active and 1.0 a moment when all have
		// acted.
		Destroy door = Game.Make<Destroy>("Door", d => { d.LifeTime = 1; d.BowInDoor = bow; d.gameObject.AddComponent<AudioSource>(); });
		StopParticle smoke = Game.Make<StopParticle>("Smoke", s => { s.TimeToStop = 0.5f; s.gameObject.AddComponent<ParticleEmitter>(); });
		BullerControl bullet = Game.Make<BullerControl>("Bullet", b => b.lifeTime = 0.5f);
		UVControl water = Game.Make<UVControl>("Water", u => { u.uvAnimationTileX = 4; u.framesPerSecond = 2; u.gameObject.AddComponent<Renderer>(); });
		Driver.Seconds(0.4f);
		Assert.Same(bow, door.audio.clip);
		// The bullet is at z 4 after 0.4 seconds, a straight flight of 10 units per second along
		// z.
		Near(new Vector3(0, 0, 4), bullet.transform.position);
		Assert.True(smoke.particleEmitter.emit);
		Driver.Seconds(0.6f);
		Assert.False(GameObject.Find("Bullet"));
		Assert.False(smoke.particleEmitter.emit);
		Assert.False(GameObject.Find("Door"));
		Material m = water.renderer.material;
		Assert.Equal(-0.5f, m.GetTextureOffset("_MainTex").x, 3);
		Assert.Equal(0.5f, m.GetTextureOffset("_MainTex").y, 3);
		// A scale of 0.25 is one tile of the four set in uvAnimationTileX.
		Assert.Equal(0.25f, m.GetTextureScale("_MainTex").x, 3);
		Assert.Equal(0.5f, m.GetTextureOffset("_BumpMap").x, 3);

		// Wind blows now and then, but not while paused.
		WindSound wind = Game.Make<WindSound>("Wind", w => { w.Wind = new[] { gust }; w.gameObject.AddComponent<AudioSource>(); });
		// Ten paused seconds leave no clip assigned; ten unpaused ones pick the only clip in the
		// list.
		GetHit.Pause = true;
		Driver.Seconds(10);
		Assert.Null(wind.audio.clip);
		GetHit.Pause = false;
		Driver.Seconds(10);
		Assert.Same(gust, wind.audio.clip);
	}

	[Fact]
	public void J17_motion_helpers_orbit_stay_upright_shake_face_and_report()
	{
		GameObject a = new GameObject("A"), b = new GameObject("B");
		a.transform.position = new Vector3(5, 0, 0);
		b.transform.position = new Vector3(0, 0, 3);
		PlutoMove pluto = Game.Make<PlutoMove>("Pluto", p => { p.AOrbit = a.transform; p.BOrbit = b.transform; p.Distance = 1; p.Speed = 90; });
		GameObject turned = new GameObject("Turned");
		turned.transform.eulerAngles = new Vector3(0, 90, 30);
		RotationControl upright = Game.Make<RotationControl>("Upright");
		upright.transform.parent = turned.transform;
		GameObject centre = new GameObject("Centre");
		Shocking shaker = Game.Make<Shocking>("Shaker", s => { s.centerRotate = centre.transform; s.bRandom = true; });
		Driver.Run(1);
		// With A at (5, 0, 0) and B at (0, 0, 3), the first frame puts the object at twice B and
		// the next at twice A.
		Near(new Vector3(0, 0, 6), pluto.transform.position);
		// The parent is turned to (0, 90, 30), yet after one frame the child's world angles are
		// zero.
		Near(Vector3.zero, upright.transform.eulerAngles);
		shaker.SetStart();
		Driver.Run(1);
		Near(new Vector3(10, 0, 0), pluto.transform.position);
		Assert.False(shaker.bStart);
		Assert.NotEqual(Quaternion.identity, shaker.transform.rotation);
		Assert.NotEqual(Vector3.zero, shaker.vSelect);

		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(10, 0, 0);
		Test orbiter = Game.Make<Test>("Orbiter", t => { t.Target = target.transform; t.Lookat = true; t.RotateAround = true; t.Speed = 9; });
		orbiter.gameObject.AddComponent<BoxCollider>();
		Driver.Seconds(1);
		// After one second at speed 9 the orbiter sits at (10, 0, 10) and faces (0, 0, -1), toward
		// the target at (10, 0, 0).
		Near(new Vector3(10, 0, 10), orbiter.transform.position);
		Near(new Vector3(0, 0, -1), orbiter.transform.forward, 0.05f);

		StreetLine street = Game.Make<StreetLine>("Street", s => { s.Pos0 = Point("P0", -250, -25, 70); s.Pos1 = Point("P1", 50, 5, 70); s.Pos2 = Point("P2", 50, 35, 370); });
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		camera.tag = "MainCamera";
		Game.Make<RayCastHit>("Clicker");
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
		wall.transform.position = new Vector3(0, 0, 50);
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured for the three steps below, and the finally restores the real
		// writer even when a step throws.
		Console.SetOut(output);
		try
		{
			Driver.Tap(10, 10);
			Driver.Tap(512, 384);
			wall.transform.position = orbiter.transform.position;
			Driver.Run(1);
		}
		finally { Console.SetOut(console); }
		// Carriage returns are dropped so the check holds whatever line ending the platform
		// writes; exactly two lines are printed.
		Assert.Equal("a\nWall\n", output.ToString().Replace("\r", ""));

		// The corner's centre lies where the perpendiculars from the two points 100 along each leg meet.
		Vector3 d = StreetLine.PointD, inLeg = new Vector3(-300, -30, 0).normalized, outLeg = new Vector3(0, 30, 300).normalized;
		// P1 at (50, 5, 70) is the corner; ta and tc are the points 100 along the legs toward P0
		// and P2.
		Vector3 corner = new Vector3(50, 5, 70), ta = corner + inLeg * 100, tc = corner + outLeg * 100;
		Assert.Equal(0, Vector3.Dot(d - ta, inLeg), 0.01f);
		Assert.Equal(0, Vector3.Dot(d - tc, outLeg), 0.01f);
		Assert.Equal(Vector3.Distance(d, ta), Vector3.Distance(d, tc), 0.01f);
	}

	static GameObject Point(string name, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Turns the device, runs one frame so the component can react, then checks the screen
	/// orientation it chose.
	/// </summary>
	static void Turn(iPhoneOrientation device, iPhoneScreenOrientation screen)
	{
		Driver.Turn(device);
		Driver.Run(1);
		Assert.Equal(screen, iPhoneSettings.screenOrientation);
	}

	[Fact]
	public void J18_the_screen_follows_the_device()
	{
		RotateIpad2 landscape = Game.Make<RotateIpad2>("Ipad2");
		Turn(iPhoneOrientation.LandscapeRight, iPhoneScreenOrientation.LandscapeRight);
		// Under Ipad2 a turn to portrait leaves the screen in landscape right.
		Turn(iPhoneOrientation.Portrait, iPhoneScreenOrientation.LandscapeRight);

		UnityEngine.Object.Destroy(landscape.gameObject);
		Game.Make<RotateIpad4>("Ipad4");
		// Unity destroys objects at the end of a frame, so this run removes Ipad2 before Ipad4 is
		// tested alone.
		Driver.Run(1);
		Turn(iPhoneOrientation.Portrait, iPhoneScreenOrientation.Portrait);
		Turn(iPhoneOrientation.PortraitUpsideDown, iPhoneScreenOrientation.PortraitUpsideDown);
		Turn(iPhoneOrientation.LandscapeLeft, iPhoneScreenOrientation.LandscapeLeft);
	}
}
