/*
 * Drives the game's effect and helper scripts through the stubbed engine and checks the values
 * they leave behind: a tire mark's colours and lifetime, a spark's pose, body velocities after
 * water contact, a wheel's physic material, viewport mapping, outline sort order, the FPS example
 * and the debug panel's GUI buttons. Time moves by Frame, one 0.05 second step, or Run, which
 * repeats a step until the given seconds are covered. Some handlers, such as OnTriggerStay, are
 * called directly, with no frame at all.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Program;

public class EffectTests : EngineTest
{
	/// <summary>
	/// Both fields are set before any frame runs, and the tire mark and wheel tests build on this
	/// object.
	/// </summary>
	private static ControlScript Control()
	{
		ControlScript control = Obj("control").AddComponent<ControlScript>();
		control.noMenu = true;
		control.tireMarkTimeSet = 100;
		return control;
	}

	[Fact]
	public void TireMarkFadesOnceDoneAndIsDestroyedAtZero()
	{
		Control();
		TireMarkScript mark = Obj("mark").AddComponent<TireMarkScript>();
		mark.gameObject.AddComponent<Renderer>();
		Mesh mesh = mark.gameObject.AddComponent<MeshFilter>().mesh;
		mesh.colors = new[] { new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0.5f) };
		mark.isSmooth = true;
		mark.smoothTexture = new Texture2D();
		// Ten frames of 0.05 seconds; by then the smooth texture is expected on the material and
		// the mesh is still fully opaque.
		Run(0.5f);
		Assert.Same(mark.smoothTexture, mark.renderer.material.mainTexture);
		Assert.Equal(1f, mesh.colors[0].a);
		// After done is set, the first frame leaves alpha at 1 and the second lowers each vertex
		// alpha by 0.05, so 1 and 0.5 become 0.95 and 0.45; rounding to four places absorbs float
		// error.
		mark.done = true;
		Frame();
		Assert.Equal(1f, mesh.colors[0].a);
		Frame();
		Assert.Equal(new[] { 0.95f, 0.45f }, System.Array.ConvertAll(mesh.colors, c => (float)System.Math.Round(c.a, 4)));
		// Eighteen more frames take the first alpha from 0.95 to about 0.05 with the object alive;
		// two more pass zero and the object is destroyed, which the implicit bool reports as
		// false.
		Run(0.9f);
		Assert.True(mark.gameObject);
		Run(0.1f);
		Assert.False(mark.gameObject);
	}

	[Fact]
	public void SparkFindsItsWheelThenFollowsIt()
	{
		CarWheelScript wheel = Obj("wheel").AddComponent<CarWheelScript>();
		wheel.sparkPos = new Vector3(1f, 2f, 3f);
		wheel.sparkRot = Quaternion.LookRotation(Vector3.right, Vector3.up);
		SparkScript spark = Obj("spark").AddComponent<SparkScript>();
		spark.target = wheel.transform;
		// The first frame leaves the spark at the origin; only from the second does it copy the
		// wheel's sparkPos and sparkRot.
		Frame();
		Assert.Equal(Vector3.zero, spark.transform.position);
		Frame();
		Assert.Equal(wheel.sparkPos, spark.transform.position);
		Assert.Equal(wheel.sparkRot, spark.transform.rotation);
	}

	private static Rigidbody Body(string name, Vector3 velocity)
	{
		Rigidbody body = Obj(name).AddComponent<Rigidbody>();
		body.velocity = velocity;
		return body;
	}

	[Fact]
	public void WaterDragsPushesAndLiftsABody()
	{
		WaterScript water = Obj("water").AddComponent<WaterScript>();
		water.flow = new Vector3(1f, 0f, 0f);
		Rigidbody body = Body("car", new Vector3(-2f, 0f, 0f));
		body.gameObject.AddComponent<VehicleParent>().density = 1f;
		// OnTriggerStay is called once by hand, so both expected velocities come from that single
		// call on a body of density 1 moving against the flow.
		water.OnTriggerStay(body.gameObject.AddComponent<BoxCollider>());
		Assert.Equal(0.008f, body.velocity.x, 4);
		Assert.Equal(0.0392f, body.velocity.y, 4);
	}

	[Fact]
	public void WaterIgnoringWheelCollidersSkipsWheelsAndTriplesTheRest()
	{
		WaterScript water = Obj("water").AddComponent<WaterScript>();
		water.flow = new Vector3(1f, 0f, 0f);
		water.ignoreWheelColliders = true;
		Rigidbody wheel = Body("wheel", Vector3.zero);
		// The WheelCollider is skipped and the body stays still; the box collider sits on an
		// object made with the box's object as second argument, and the box's own body is expected
		// to reach an x velocity of 6.
		water.OnTriggerStay(wheel.gameObject.AddComponent<WheelCollider>());
		Assert.Equal(Vector3.zero, wheel.velocity);
		Rigidbody box = Body("box", Vector3.zero);
		water.OnTriggerStay(Obj("part", box.gameObject).AddComponent<BoxCollider>());
		Assert.Equal(6f, box.velocity.x, 4);
	}

	private static WheelEnhance Wheel(string level)
	{
		EngineHost.SetLevels(level);
		Control();
		GameObject wheel = Obj("wheel");
		CarWheelColScript settings = wheel.AddComponent<CarWheelColScript>();
		settings.grip = 1f;
		settings.wideFric = 2f;
		settings.camber = 5f;
		settings.ebrake = true;
		wheel.AddComponent<WheelCollider>().steerAngle = 30f;
		GameObject capsule = Obj("capsule", wheel);
		capsule.AddComponent<CapsuleCollider>();
		WheelEnhance enhance = capsule.AddComponent<WheelEnhance>();
		enhance.carScript = Obj("car").AddComponent<VehicleParent>();
		// The handbrake is held during the one frame, so the returned wheel has already run with
		// EBrake down.
		EngineHost.SetButton("EBrake", true);
		Frame();
		return enhance;
	}

	[Fact]
	public void WheelFrictionFollowsHandbrakeAndBrake()
	{
		WheelEnhance wheel = Wheel("Free_Ride");
		// With EBrake held on Free_Ride, the material is the capsule collider's, its second static
		// friction equals the grip of 1, steer angle 30 and camber 5 become the local angles,
		// dynamic friction is 1 and friction combines by average.
		Assert.Same(wheel.mat, wheel.GetComponent<CapsuleCollider>().material);
		Assert.Equal(1f, wheel.mat.staticFriction2);
		Assert.Equal(0.5f, wheel.mat.bounciness);
		Assert.Equal(new Vector3(0f, 30f, 5f), wheel.transform.localEulerAngles);
		Assert.Equal(1f, wheel.mat.dynamicFriction);
		Assert.Equal(PhysicMaterialCombine.Average, wheel.mat.frictionCombine);
		// Releasing the handbrake and pressing Brake to 0.5 brings dynamic friction to 0.3;
		// turning on autoShift then zeroes static friction and switches to the minimum combine.
		EngineHost.SetButton("EBrake", false);
		EngineHost.SetAxis("Brake", 0.5f);
		Frame();
		Assert.Equal(0.3f, wheel.mat.dynamicFriction, 5);
		wheel.carScript.autoShift = true;
		Frame();
		Assert.Equal(0f, wheel.mat.staticFriction);
		Assert.Equal(PhysicMaterialCombine.Minimum, wheel.mat.frictionCombine);
	}

	[Fact]
	public void WheelFrictionIsLeftAloneInTheMenu()
	{
		// On the Menu level friction stays at 0, yet the 30 degree steer angle still reaches the
		// capsule's y angle.
		WheelEnhance wheel = Wheel("Menu");
		Assert.Equal(0f, wheel.mat.dynamicFriction);
		Assert.Equal(30f, wheel.transform.localEulerAngles.y);
	}

	[Fact]
	public void ViewportMapsToScreenPixels()
	{
		EngineHost.SetScreen(1920, 1080);
		// Half of 1920 by 1080 is 960 by 540, so viewport coordinates are scaled by the screen
		// size the host set.
		Assert.Equal(new Vector2(960f, 540f), ViewportHelper.NormalViewPos(new Vector2(0.5f, 0.5f)));
	}

	[Fact]
	public void OutlineSortPutsFartherRenderersFirst()
	{
		// The camera stays at the origin; near is 5 units from it and far 10, so sorting puts far
		// first; moving far to (0, 0, 5) makes both 5 away and Compare gives 0.
		EngineHost.SetCamera(Obj("cam").AddComponent<Camera>());
		OutlineGlowRenderer near = Obj("near").AddComponent<OutlineGlowRenderer>();
		OutlineGlowRenderer far = Obj("far").AddComponent<OutlineGlowRenderer>();
		near.transform.position = new Vector3(0f, 5f, 0f);
		far.transform.position = new Vector3(10f, 0f, 0f);
		List<OutlineGlowRenderer> list = new List<OutlineGlowRenderer> { near, far };
		list.Sort(new OutlineGlowRendererSort());
		Assert.Same(far, list[0]);
		far.transform.position = new Vector3(0f, 0f, 5f);
		Assert.Equal(0, new OutlineGlowRendererSort().Compare(near, far));
	}

	[Fact]
	public void OutlineSortWithoutACameraLogsAndKeepsOrder()
	{
		StringWriter log = new StringWriter();
		// Debug.Log writes to the console in these stubs, so swapping Console's output captures
		// the message; standard output is restored before the assert so a failing check leaves no
		// redirect behind.
		System.Console.SetOut(log);
		OutlineGlowRenderer one = Obj("one").AddComponent<OutlineGlowRenderer>();
		Assert.Equal(0, new OutlineGlowRendererSort().Compare(one, one));
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Equal("Couldn't find current camera!", log.ToString().Trim());
	}

	[Fact]
	public void FpsExampleMakesItsCubesAndAsksForTheBreakdown()
	{
		GameObject go = Obj("fps");
		FPSGraphC graph = go.AddComponent<FPSGraphC>();
		go.AddComponent<FPSExamplePerformanceBreakdown>();
		// One frame makes the example's cubes: cube5831 is expected at (51, 51, 51) without a
		// BoxCollider, and no cube5832 exists.
		Frame();
		GameObject last = GameObject.Find("cube5831");
		Assert.Equal(new Vector3(51f, 51f, 51f), last.transform.position);
		Assert.Null(last.GetComponent<BoxCollider>());
		Assert.Null(GameObject.Find("cube5832"));
		// Thirteen frames of 0.3 seconds, 3.9 in all, leave the breakdown unshown; the next 0.05
		// second frame shows it.
		Run(3.9f, 0.3f);
		Assert.False(graph.performanceShown);
		Frame();
		Assert.True(graph.performanceShown);
	}

	[Fact]
	public void DebugPanelHidesObjectsAndReloads()
	{
		EngineHost.SetLevels("Free_Ride");
		scripttest debug = Obj("debug").AddComponent<scripttest>();
		debug.envirolist = new[] { Obj("tree"), Obj("rock") };
		GameObject hud = Obj("HUD");
		GameObject car = Obj("Car0(Clone)");
		// Captions clicked before a frame are what GUI.Button returns true for in that frame's
		// OnGUI; this frame hides the HUD, the object named Car0(Clone) and both envirolist
		// objects.
		foreach (string caption in new[] { "HUD", "Hersey", "aracKomple" })
		{
			EngineHost.Click(caption);
		}
		Frame();
		Assert.False(hud.activeSelf || car.activeSelf || debug.envirolist[0].activeSelf || debug.envirolist[1].activeSelf);
		// Clicking HUD and aracKomple again brings those two back; refresh reloads the level,
		// which ends the scene, so the panel's own object is destroyed and Free_Ride stays loaded.
		EngineHost.Click("HUD");
		EngineHost.Click("aracKomple");
		Frame();
		Assert.True(hud.activeSelf && car.activeSelf);
		EngineHost.Click("refresh");
		Frame();
		Assert.False(debug.gameObject);
		Assert.Equal("Free_Ride", Application.loadedLevelName);
	}
}
