/*
 * Exercises the round's gameplay scripts inside a simulated engine host, advancing time with
 * Frame, Run and EngineHost.Frame and checking what the scripts leave visible. The scripts pass
 * state to each other mostly through stored preference values, which tests seed with Set and read
 * back with Pref, and through static ControlScript fields such as metricUnits. Builders inherited
 * from EngineTest assemble the camera, HUD, control, drift GUI, counter and touch controls, while
 * smaller scripts are added to bare objects from Obj. Tests that loop over levels or settings call
 * EngineHost.Reset at the start of each pass so one pass cannot leak objects or preferences into
 * the next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Program;
using Object = UnityEngine.Object;

public class RoundTests : EngineTest
{
	/// <summary>
	/// Reads the text HUDScript writes into the TextMesh on its stuntScore object, so the HUD tests
	/// can compare whole strings such as "Drift: 37 yds".
	/// </summary>
	private static string Stunt(HUDScript hud) => hud.stuntScore.GetComponent<TextMesh>().text;

	[Fact]
	public void ControlSpawnsTheChosenCarAndPutsAFallenCarBack()
	{
		// Car id 1 is chosen so the test can check that only Car1(Clone) appears; the check
		// against Car0 and Car2 confirms no other car was spawned.
		Set("currentChosedCarID", 1);
		CameraScript camera = BuildCamera().GetComponent<CameraScript>();
		HUDScript hud = BuildHud();
		BuildControl(camera.gameObject, hud);
		Run(0.2f);
		GameObject car = GameObject.Find("Car1(Clone)");
		Assert.Equal(new Vector3(0f, 1f, 0f), car.transform.position);
		Assert.True(car.GetComponent<VehicleParent>().autoShift);
		Assert.Equal(1, car.GetComponent<VehicleParent>().boostType);
		Assert.Same(car.transform, camera.target);
		Assert.Same(car.transform, hud.target);
		Assert.True(hud.gameObject.activeSelf);
		Assert.Equal("Horizontal", ControlScript.steerAxisStatic);
		Assert.Equal(100, ControlScript.tireMarkLength);
		Assert.Null(GameObject.Find("Car0(Clone)") ?? GameObject.Find("Car2(Clone)"));
		EngineHost.Frame(0.1f);
		Assert.Equal(100f, ControlScript.delta, 3);
		// Dropping the car to y = -301 with downward and spinning motion simulates a fall off the
		// map; one frame later it must be back at the spawn point with all motion cleared.
		car.transform.position = new Vector3(3f, -301f, 0f);
		car.rigidbody.velocity = new Vector3(0f, -40f, 0f);
		car.rigidbody.angularVelocity = Vector3.one;
		EngineHost.Frame(0.1f);
		Assert.Equal(new Vector3(0f, 1f, 0f), car.transform.position);
		Assert.Equal(Vector3.zero, car.rigidbody.velocity);
		Assert.Equal(Vector3.zero, car.rigidbody.angularVelocity);
		// The assertion expects Destroy to take effect at once in this host.
		Object.Destroy(car);
		Assert.Null(GameObject.Find("Car1(Clone)"));
	}

	[Fact]
	public void ControlWithoutMenuTurnsTheHudOnOnceTheCameraHasATarget()
	{
		CameraScript camera = BuildCamera().GetComponent<CameraScript>();
		HUDScript hud = BuildHud();
		ControlScript control = BuildControl(camera.gameObject, hud);
		// With noMenu set, no car is spawned and the HUD stays off until the camera is given a
		// grounded VehicleParent target, which the HUD then follows too.
		control.noMenu = true;
		Run(0.2f);
		Assert.False(hud.gameObject.activeSelf);
		camera.target = Obj("car").AddComponent<VehicleParent>().transform;
		camera.target.GetComponent<VehicleParent>().oneGrounded = true;
		Run(0.2f);
		Assert.True(hud.gameObject.activeSelf);
		Assert.Same(camera.target, hud.target);
		Assert.Null(GameObject.Find("Car0(Clone)"));
	}

	/// <summary>
	/// Seeds a grounded, drifting car with a drift distance of 33.7 and a score of 1234, stores the
	/// chosen car id that the HUD uses for its score multiplier, and points the HUD at the car.
	/// </summary>
	private static VehicleParent HudCar(HUDScript hud, int carId)
	{
		Set("currentChosedCarID", carId);
		VehicleParent car = Obj("car").AddComponent<VehicleParent>();
		car.oneGrounded = true;
		car.drifting = true;
		car.driftDist = 33.7f;
		car.score = 1234f;
		hud.target = car.transform;
		return car;
	}

	[Fact]
	public void HudShowsDriftThenJumpAndStoresPoints()
	{
		ControlScript.metricUnits = false;
		HUDScript hud = BuildHud();
		VehicleParent car = HudCar(hud, 1);
		// With imperial units 33.7 is shown as 37 yds (33.7 × 1.0936 ≈ 36.9), the stored drift
		// points are 74, and the stored score is 1234 × 4 = 4936 for car id 1.
		Frame();
		Assert.Equal("Drift: 37 yds", Stunt(hud));
		Assert.Equal(74, Pref("currentDriftPoint_"));
		Assert.Equal(1, Pref("currentDriftStatus"));
		Assert.Equal("Score: 1,234", hud.totalScore.GetComponent<TextMesh>().text);
		Assert.Equal(4936, Pref("currentScore_"));

		// Leaving the ground clears the drift status at once, but the jump text appears only on
		// the second airborne frame; 10 units of air distance show as 11 yds.
		car.drifting = false;
		car.oneGrounded = false;
		car.airDistance = 10f;
		car.airHeight = 4f;
		Frame();
		Assert.Equal(0, Pref("currentDriftStatus"));
		Assert.DoesNotContain("Jump", Stunt(hud));
		Frame();
		Assert.Equal("Jump: 11 yds", Stunt(hud));
		car.oneGrounded = true;
		Frame();
		Assert.Equal(0, Pref("currentDriftStatus"));
	}

	[Fact]
	public void HudScoreMultiplierFollowsTheCarAndMetricShowsMetres()
	{
		// Metric shows 33.7 rounded to 34 m; the stored score is 1234 × 2 for car 0 and 1234 × 8
		// for car 2, and stays 9872 when car 3 reports a score of 1.
		ControlScript.metricUnits = true;
		HUDScript hud = BuildHud();
		HudCar(hud, 0);
		Frame();
		Assert.Equal("Drift: 34 m", Stunt(hud));
		Assert.Equal(2468, Pref("currentScore_"));
		Set("currentChosedCarID", 2);
		Frame();
		Assert.Equal(9872, Pref("currentScore_"));
		Set("currentChosedCarID", 3);
		hud.target.GetComponent<VehicleParent>().score = 1f;
		Frame();
		Assert.Equal(9872, Pref("currentScore_"));
		// metricUnits is static, so it is put back to false for later tests.
		ControlScript.metricUnits = false;
	}

	/// <summary>
	/// Sets up the Free_Ride and Menu level names, then builds the drift GUI on a new camera.
	/// </summary>
	private static driftGUIScript Round()
	{
		EngineHost.SetLevels("Free_Ride", "Menu");
		return BuildDriftGui(BuildCamera());
	}

	/// <summary>
	/// Counts interstitial requests made by the ad script on the object named Main Camera.
	/// </summary>
	private static int Ads() => GameObject.Find("Main Camera").GetComponent<Admobadsscript2>().intersRequests;

	[Fact]
	public void RoundCountsDownAndAddsTheScoreToTheCashOnce()
	{
		driftGUIScript gui = Round();
		// These seeds match what the HUD stored in the drift test; the clock starting at 2:05
		// means a 125 s round.
		Set("currentCash_", 1000);
		Set("currentScore_", 4936);
		Set("currentDriftStatus", 1);
		Set("currentDriftPoint_", 74);
		Frame();
		Assert.Equal(1, Pref("canSteerStill_"));
		Assert.Equal(0, Pref("gameEndFlag"));
		Assert.Equal("TIME: 2:05", Text(gui.timerWidget));
		Assert.Equal("74 PTS.", Text(gui.driftCounter));
		Assert.Equal("GREAT DRIFT!", Text(gui.driftStatusLabel));
		// Clearing the drift status lets the rating label go blank later in the round.
		Set("currentDriftStatus", 0);
		// The timer label keeps its green channel at 1 through about 115 s and loses it within the
		// next 0.4 s.
		Run(114.9f, 0.1f);
		Assert.Equal(1f, gui.timerWidget.GetComponent<UILabel>().color.g);
		Run(0.4f, 0.1f);
		Assert.Equal(0f, gui.timerWidget.GetComponent<UILabel>().color.g);
		Assert.Equal(string.Empty, Text(gui.driftStatusLabel));
		// After 9.8 s more the round is still running: no interstitial has been requested and the
		// cash is untouched.
		Run(9.8f, 0.1f);
		Assert.Equal(0, Ads());
		Assert.Equal(1000, Pref("currentCash_"));

		// The next 0.1 s frame ends the round: time stops, one interstitial is requested,
		// gameEndFlag is set and the cash becomes 1000 + 4936 = 5936.
		EngineHost.Frame(0.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Ads());
		Assert.Equal(1, Pref("gameEndFlag"));
		Assert.Equal("DRIFT POINTS: 4936", Text(gui.totalDriftPoints));
		Assert.Equal(5936, Pref("currentCash_"));
		// Pausing and continuing after the end must leave time stopped, the pause menu at zero
		// scale and the cash paid only once.
		Run(1f);
		gui.inGamePauseButton();
		Run(0.2f);
		Assert.Equal(Vector3.zero, gui.menuWidget.transform.localScale);
		gui.inGameContiuneButton();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(5936, Pref("currentCash_"));
	}

	[Fact]
	public void DriftRatingFollowsThePointBands()
	{
		driftGUIScript gui = Round();
		Set("currentDriftStatus", 1);
		// Each value is checked against its expected rating in turn; the last pair, 50 after 900,
		// shows the top rating is kept once reached even when the points drop.
		int[] points = { 30, 74, 200, 300, 500, 700, 900, 50 };
		string[] ratings = { "DRIFT", "GREAT DRIFT!", "AWESOME!", "INCREDIBLE!!", "INSAE DRIFT!!", "DRIFT LEGEND!!!", "! DRIFT KING !", "! DRIFT KING !" };
		for (int i = 0; i < points.Length; i++)
		{
			Set("currentDriftPoint_", points[i]);
			Frame();
			Assert.Equal(ratings[i], Text(gui.driftStatusLabel));
		}
	}

	[Fact]
	public void PauseStopsTheClockAndTheButtonsRestartOrQuit()
	{
		driftGUIScript gui = Round();
		Frame();
		// Holding Escape for one frame pauses: time stops, 200 s of frames leave the clock text
		// and gameEndFlag unchanged, and the menu widget is scaled to 1.35.
		EngineHost.SetKey(KeyCode.Escape, true);
		Frame();
		EngineHost.SetKey(KeyCode.Escape, false);
		Assert.Equal(0f, Time.timeScale);
		string clock = Text(gui.timerWidget);
		Run(200f, 1f);
		Assert.Equal(clock, Text(gui.timerWidget));
		Assert.Equal(0, Pref("gameEndFlag"));
		Assert.Equal(1.35f, gui.menuWidget.transform.localScale.x);
		gui.inGameContiuneButton();
		Assert.Equal(1f, Time.timeScale);

		// Restarting from the pause menu resumes time at 1, disables the ad object's
		// AudioListener, requests one interstitial, loads Free_Ride and removes the old UI Root.
		gui.inGamePauseButton();
		gui.inGameRestartButton();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(gui.adsObj.GetComponent<AudioListener>().enabled);
		Assert.Equal(1, gui.adsObj.GetComponent<Admobadsscript2>().intersRequests);
		Assert.Equal("Free_Ride", Application.loadedLevelName);
		Assert.Null(GameObject.Find("UI Root"));

		// A fresh round is built because the restart removed the previous UI; quitting then
		// requests one interstitial on the new ad object and loads Menu.
		gui = Round();
		Frame();
		gui.inGameQuitToMenuButton();
		Assert.Equal(1, gui.adsObj.GetComponent<Admobadsscript2>().intersRequests);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CountdownTurnsSoundOnAndShowsTwoOneZeroThenGo()
	{
		// The camera's AudioSource starts enabled only for musicStatus 1 and must end enabled only
		// for musicStatus 0.
		for (int music = 0; music < 2; music++)
		{
			EngineHost.Reset();
			Set("musicStatus_", music);
			GameObject camera = BuildCamera();
			camera.GetComponent<AudioListener>().enabled = false;
			camera.GetComponent<AudioSource>().enabled = music == 1;
			gameStarterCounter counter = BuildCounter(camera);
			Frame();
			// The listener stays off through 1.2 s and is on by 1.25 s; by 1.7 s the loading
			// widget has faded out.
			Run(1.2f);
			Assert.False(camera.GetComponent<AudioListener>().enabled);
			Run(0.05f);
			Assert.True(camera.GetComponent<AudioListener>().enabled);
			Assert.Equal(music == 0, camera.GetComponent<AudioSource>().enabled);
			Run(0.45f);
			Assert.Equal(0f, Alpha(counter.loadingWidget));
			// Labels show in index order 2, 1, 0, 3, the first three for one second each; at every
			// step the label shown before it, order[(step + 3) % 4], must be hidden, so at step 0
			// that is label 3.
			int[] order = { 2, 1, 0, 3 };
			for (int step = 0; step < 4; step++)
			{
				Assert.Equal(1f, Alpha(counter.CounterLabels[order[step]]));
				Assert.Equal(0f, Alpha(counter.CounterLabels[order[(step + 3) % 4]]));
				Run(step < 3 ? 1f : 0.5f);
			}
			// After the sequence the labels' parent is hidden while label 3 still shows, and label
			// 3 fades out within 0.75 s more.
			Assert.Equal(0f, Alpha(counter.CounterLabels[0].transform.parent.gameObject));
			Assert.Equal(1f, Alpha(counter.CounterLabels[3]));
			Run(0.75f);
			Assert.Equal(0f, Alpha(counter.CounterLabels[3]));
		}
	}

	[Fact]
	public void RoundEndHidesTheObjectOutsideTheMenu()
	{
		// With gameEndFlag set, a gameEnd object stays active only in the Menu level.
		foreach (string level in new[] { "Free_Ride", "Menu" })
		{
			EngineHost.Reset();
			EngineHost.SetLevels(level);
			Set("gameEndFlag", 1);
			GameObject hidden = Obj("end");
			hidden.AddComponent<gameEnd>();
			Frame();
			Assert.Equal(level == "Menu", hidden.activeSelf);
		}
	}

	[Fact]
	public void TouchControlsSetTheCarFlags()
	{
		guiButtons_JS controls = BuildTouchControls();
		Frame();
		Assert.Equal(1, Pref("controlType_"));
		Assert.True(controls.gas_Button.activeSelf && controls.brake_Button.activeSelf && controls.rightAxis_Button.activeSelf && controls.leftAxis_Button.activeSelf);
		// Each pedal's _Press method, found by name through reflection, sets its stored flag to 1,
		// or -1 for the brake, which shares prefaccelSet with gas; its _Relaese method sets it
		// back to 0.
		string[] pedals = { "gasPedal", "brakePedal", "BoostPedal", "RightPedal", "LeftPedal" };
		string[] keys = { "prefaccelSet", "prefaccelSet", "prefBoostSet", "prefSteerRightSet", "prefSteerLeftSet" };
		for (int i = 0; i < pedals.Length; i++)
		{
			typeof(guiButtons_JS).GetMethod(pedals[i] + "_Press").Invoke(controls, null);
			Assert.Equal(i == 1 ? -1 : 1, Pref(keys[i]));
			typeof(guiButtons_JS).GetMethod(pedals[i] + "_Relaese").Invoke(controls, null);
			Assert.Equal(0, Pref(keys[i]));
		}
		// After the presses cuffSound reads 1, and the camera button sets yavdegistir to 1.
		Assert.Equal(1, Pref("cuffSound"));
		controls.CameraChangeButton();
		Assert.Equal(1, Pref("yavdegistir"));
	}

	[Fact]
	public void HandbrakeHoldsForOneShortWaitUntilReleased()
	{
		guiButtons_JS controls = BuildTouchControls();
		Frame();
		// A press sets both the sound request and prefEbrakeSet; one frame later the flag drops to
		// 0, a second press before release leaves it at 0, and only after EbrakePedal_Relaese does
		// a press raise it again.
		controls.EbrakePedal_Press();
		Assert.Equal(1, Pref("ehandbrakeSound"));
		Assert.Equal(1, Pref("prefEbrakeSet"));
		Frame();
		Assert.Equal(0, Pref("prefEbrakeSet"));
		controls.EbrakePedal_Press();
		Assert.Equal(0, Pref("prefEbrakeSet"));
		controls.EbrakePedal_Relaese();
		controls.EbrakePedal_Press();
		Assert.Equal(1, Pref("prefEbrakeSet"));
	}

	[Fact]
	public void PressFeedbackShrinksAndTintsEachControl()
	{
		buttonPressAnimations anims = Obj("anims").AddComponent<buttonPressAnimations>();
		List<GameObject> controls = new List<GameObject>();
		// Each public GameObject field gets its own label object, and in each phase every method
		// ending in _Press, then _Relaese, is called through reflection.
		foreach (System.Reflection.FieldInfo field in typeof(buttonPressAnimations).GetFields())
		{
			if (field.FieldType != typeof(GameObject))
			{
				continue;
			}
			controls.Add(Label(field.Name));
			field.SetValue(anims, controls[controls.Count - 1]);
		}
		string[] phases = { "_Press", "_Relaese" };
		for (int p = 0; p < 2; p++)
		{
			foreach (System.Reflection.MethodInfo method in typeof(buttonPressAnimations).GetMethods())
			{
				if (method.Name.EndsWith(phases[p]))
				{
					method.Invoke(anims, null);
				}
			}
			// After 0.2 s a press leaves each control at y scale 0.95 with color (1, 0, 0); a
			// release, with p = 1, returns scale 1 and white.
			Run(0.2f);
			foreach (GameObject control in controls)
			{
				Assert.Equal(p == 0 ? 0.95f : 1f, control.transform.localScale.y, 4);
				Assert.Equal(new Color(1f, p, p, 1f), control.GetComponent<UILabel>().color);
			}
		}
	}

	[Fact]
	public void SteeringWheelFollowsTheSteerFlags()
	{
		Animator anim = Obj("wheel").AddComponent<Animator>();
		anim.gameObject.AddComponent<steeringWhellAnims>();
		// Each row holds the right flag, the left flag and the expected right and left animator
		// values; with both flags set only the left direction is set, and leftWhellIdle stays 0
		// throughout.
		int[,] cases = { { 1, 0, 1, 0 }, { 0, 1, 0, 1 }, { 1, 1, 0, 1 }, { 0, 0, 0, 0 } };
		for (int i = 0; i < 4; i++)
		{
			Set("prefSteerRightSet", cases[i, 0]);
			Set("prefSteerLeftSet", cases[i, 1]);
			Frame();
			Assert.Equal(cases[i, 2], anim.GetInteger("leftWhellgoRightDir"));
			Assert.Equal(cases[i, 3], anim.GetInteger("leftWhellgoLeftDir"));
			Assert.Equal(0, anim.GetInteger("leftWhellIdle"));
		}
	}

	[Fact]
	public void HandbrakeSoundPlaysOncePerRequestAtTheMusicVolume()
	{
		AudioSource source = Obj("sound").AddComponent<AudioSource>();
		handbrakesoundscript sound = source.gameObject.AddComponent<handbrakesoundscript>();
		sound.handbrake = new AudioClip();
		// musicStatus 0 plays the clip at 0.09 and clears the request; status 1 plays again at
		// 0.03; status 2 plays nothing, leaves the request at 1 and keeps 0.03.
		float[] volumes = { 0.09f, 0.03f };
		for (int music = 0; music < 3; music++)
		{
			Set("musicStatus_", music);
			Set("ehandbrakeSound", 1);
			Run(0.1f);
			Assert.Equal(Math.Min(music + 1, 2), source.played.Count);
			Assert.Equal(music < 2 ? 0 : 1, Pref("ehandbrakeSound"));
			Assert.Equal(volumes[Math.Min(music, 1)], source.volume);
		}
	}

	[Fact]
	public void WheelSmokeFollowsTheDriftStatus()
	{
		ParticleEmitter smoke = Obj("smoke").AddComponent<ParticleEmitter>();
		smoke.gameObject.AddComponent<whellSlipScript>();
		// Status 1 turns emission on, 0 turns it off, and 2 leaves it as it was, so the first 2
		// gives no smoke but the second 2 keeps it.
		int[] status = { 0, 2, 1, 2, 0 };
		bool[] emit = { false, false, true, true, false };
		for (int i = 0; i < status.Length; i++)
		{
			Set("currentDriftStatus", status[i]);
			Frame();
			Assert.Equal(emit[i], smoke.emit);
		}
	}

	[Fact]
	public void BlowoffFlashesOnItsOwnTrigger()
	{
		for (int n = 1; n <= 6; n++)
		{
			EngineHost.Reset();
			// Each of blowoffScript1 to blowoffScript6 is fetched by name and given four flash
			// textures, an empty texture and two pit sounds.
			Type type = typeof(blowoffScript1).Assembly.GetType("blowoffScript" + n);
			GameObject flash = Obj("flash");
			flash.AddComponent<Renderer>();
			AudioSource sound = flash.AddComponent<AudioSource>();
			object script = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(flash, null);
			string[] names = { "blowoff1", "blowoff2", "blowoff3", "blowoff4", "empty", "pitpit", "pitpit2" };
			List<Object> assets = new List<Object>();
			foreach (string name in names)
			{
				assets.Add(name.StartsWith("pit") ? new AudioClip() : new Texture2D());
				type.GetField(name).SetValue(script, assets[assets.Count - 1]);
			}
			// This script's trigger must be cleared within one 5 ms frame, with no sound in the
			// next frame, whatever the neighbouring trigger (n % 6 + 1, so 6 pairs with 1) holds.
			Set("blowoffTrigger" + n, 1);
			Set("blowoffTrigger" + (n % 6 + 1), 1);
			EngineHost.Frame(0.005f);
			Assert.Equal(0, Pref("blowoffTrigger" + n));
			EngineHost.Frame(0.005f);
			Assert.Empty(sound.played);

			// A second trigger is sampled every 5 ms for 0.3 s, recording each texture change:
			// blowoff1 to blowoff4 and back down, then the empty texture, with the last change
			// near 0.2 s and exactly one pit sound played.
			Set("blowoffTrigger" + n, 1);
			List<Object> frames = new List<Object>();
			float landed = 0f;
			for (float t = 0f; t < 0.3f; t += 0.005f)
			{
				EngineHost.Frame(0.005f);
				Texture texture = flash.renderer.material.mainTexture;
				if (frames.Count == 0 || frames[frames.Count - 1] != texture)
				{
					frames.Add(texture);
					landed = t;
				}
			}
			Assert.Equal(0, Pref("blowoffTrigger" + n));
			Assert.Contains(Assert.Single(sound.played), assets.GetRange(5, 2));
			Assert.Equal(new[] { 0, 1, 2, 3, 2, 1, 0, 4 }, frames.ConvertAll(f => assets.IndexOf(f)));
			Assert.InRange(landed, 0.19f, 0.21f);
		}
	}

	[Fact]
	public void SkyTurnsCloudyOnlyInFreeRide()
	{
		foreach (string level in new[] { "Free_Ride", "Dock_Daylight" })
		{
			EngineHost.Reset();
			EngineHost.SetLevels(level);
			skyChanger sky = Obj("sky").AddComponent<skyChanger>();
			sky.gameObject.AddComponent<Renderer>();
			sky.clodly = new Texture();
			Frame();
			// Only Free_Ride swaps the renderer's texture for clodly.
			Assert.Equal(level == "Free_Ride", sky.renderer.material.mainTexture == sky.clodly);
		}
	}

	[Fact]
	public void CarIsLoweredAfterAFifthOfASecondForIdsZeroToFour()
	{
		// For ids 0 to 4 the car drops from y 1 to 0.81 between 0.15 s and 0.2 s after the first
		// frame; id 7 stays at 1.
		foreach (int id in new[] { 0, 1, 2, 3, 4, 7 })
		{
			Set("currentChosedCarID", id);
			GameObject car = Obj("car");
			car.transform.position = new Vector3(0f, 1f, 0f);
			car.AddComponent<startCarSettings>();
			Frame();
			Run(0.15f);
			Assert.Equal(1f, car.transform.position.y);
			Run(0.05f);
			Assert.Equal(id == 7 ? 1f : 0.81f, car.transform.position.y, 4);
		}
	}
}
