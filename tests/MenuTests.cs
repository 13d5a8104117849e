/*
 * Drives the splash and menu scripts through the stubbed engine and checks what they write to
 * PlayerPrefs, which level loads and when, which objects are active or clickable, panel alphas
 * after their tweens, and the sizes set by the scroller and scale keeper. Most tests build the
 * menu through Menu, which registers four levels with Menu at index 0, then call button handlers
 * directly and run frames so redraws and tweens catch up. Cash, chosen car, locks and music state
 * all live in PlayerPrefs, so a Set before the first frame picks the state the menu starts from.
 */
using System;
using UnityEngine;
using Xunit;
using static Program;

public class MenuTests : EngineTest
{
	/// <summary>
	/// A button counts as clickable when its BoxCollider is enabled.
	/// </summary>
	private static bool Clickable(GameObject button) => button.GetComponent<BoxCollider>().enabled;

	private static menuScript Menu()
	{
		EngineHost.SetLevels("Menu", "Free_Ride", "Dock_Daylight", "Airport_Daylight");
		return BuildMenu();
	}

	[Fact]
	public void SplashLoadsTheMenuAfterTwoSeconds()
	{
		EngineHost.SetLevels("Splash", "Menu", "Free_Ride");
		Obj("splash").AddComponent<splashSceneScript>();
		// The first frame starts the splash; the 39 frames of Run(1.95f) leave level 0 loaded, and
		// one more loads index 1.
		Frame();
		Run(1.95f);
		Assert.Equal(0, Application.loadedLevel);
		Run(0.05f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CarChoiceStepsThroughTheThreeCarsAndStopsAtTheEnds()
	{
		menuScript menu = Menu();
		// Car IDs run 0 to 2 with labels 1X, 2X and 4X; at ID 0 the left button is not clickable,
		// no lock widget shows and start is clickable.
		Frame();
		Assert.Equal("1X", Text(menu.whichXComboLabel));
		Assert.Equal(new[] { true, false, false }, Array.ConvertAll(menu.cars, c => c.activeSelf));
		Assert.Equal(new[] { true, false, false }, Array.ConvertAll(menu.statsWidgets, c => c.activeSelf));
		Assert.False(Clickable(menu.leftButton));
		Assert.False(menu.lockWidgets[0].activeSelf || menu.lockWidgets[1].activeSelf);
		Assert.True(Clickable(menu.startGameButton));

		// With car 1 not bought, its lock widget shows and start stops being clickable.
		menu.right_Button();
		Frame();
		Assert.Equal("2X", Text(menu.whichXComboLabel));
		Assert.True(menu.lockWidgets[0].activeSelf);
		Assert.False(Clickable(menu.startGameButton));

		menu.right_Button();
		Frame();
		Assert.Equal("4X", Text(menu.whichXComboLabel));
		Assert.False(Clickable(menu.rightButton));
		Assert.True(menu.lockWidgets[1].activeSelf && !menu.lockWidgets[0].activeSelf);
		// A right press at ID 2 keeps the chosen ID at 2, and three left presses from there end at
		// 0, not below.
		menu.right_Button();
		Assert.Equal(2, Pref("currentChosedCarID"));

		menu.left_Button();
		menu.left_Button();
		menu.left_Button();
		Assert.Equal(0, Pref("currentChosedCarID"));
	}

	[Fact]
	public void ShopSpendsCashOnCarsAndTheAirport()
	{
		menuScript menu = Menu();
		AudioSource sound = menu.adsource.GetComponent<AudioSource>();
		Set("currentCash_", 250000);
		Set("currentChosedCarID", 1);
		// Car 1 costs 100000 by the cash difference, 250000 to 150000; the cash label updates at
		// once, succ plays, and after the next frame the lock is gone and start is clickable.
		Frame();
		menu.checkBuyMuscle1();
		Assert.Equal(150000, Pref("currentCash_"));
		Assert.Equal("150000", Text(menu.totalCashLabel));
		Assert.Equal(1, Pref("muscleCar1LockStatus"));
		Assert.Same(menu.succ, sound.played[0]);
		Frame();
		Assert.True(Clickable(menu.startGameButton));
		Assert.False(menu.lockWidgets[0].activeSelf);

		Set("currentCash_", 300000);
		// Car 2 takes the whole 300000.
		menu.checkBuyMuscle2();
		Assert.Equal(0, Pref("currentCash_"));
		Assert.Equal(1, Pref("muscleCar2LockStatus"));
		Set("currentChosedCarID", 2);
		Frame();
		Assert.True(Clickable(menu.startGameButton));

		Set("currentCash_", 200000);
		// With airportLock unset, the airport button buys the map for 150000, 200000 to 50000,
		// instead of loading it; the next frame hides the lock and shows the play symbol.
		menu.aiportMapButton();
		Assert.Equal(50000, Pref("currentCash_"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Frame();
		Assert.False(menu.airportlock.activeSelf);
		Assert.True(menu.airportplaySymbol.activeSelf);
	}

	[Fact]
	public void ShopWithTooLittleCashChangesNothing()
	{
		menuScript menu = Menu();
		Set("currentCash_", 50000);
		// At 50000 none of the three purchases goes through: cash and every lock pref stay
		// unchanged and zort plays once per try.
		menu.checkBuyMuscle1();
		menu.checkBuyMuscle2();
		menu.aiportMapButton();
		Assert.Equal(50000, Pref("currentCash_"));
		Assert.Equal(0, Pref("muscleCar1LockStatus") + Pref("muscleCar2LockStatus") + Pref("airportLock"));
		Assert.Equal(new[] { menu.zort, menu.zort, menu.zort }, menu.adsource.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void GoDriftShowsTheMapChooserAndFreezesTheCarRedraw()
	{
		menuScript menu = Menu();
		Frame();
		menu.goDrift();
		// A single 0.2 second frame is enough for the map chooser to reach alpha 1.
		EngineHost.Frame(0.2f);
		Assert.Equal(1f, Alpha(menu.mapChooseWidget));
		Assert.DoesNotContain(true, Array.ConvertAll(menu.cars, c => c.activeSelf));
		Assert.DoesNotContain(true, Array.ConvertAll(menu.statsWidgets, c => c.activeSelf));
		Assert.False(menu.rightButton.activeSelf || menu.leftButton.activeSelf);
		Assert.False(Clickable(menu.startGameButton));
	}

	[Fact]
	public void MapButtonsLoadTheirLevelAfterPointEightSeconds()
	{
		// airportLock 1 marks the airport as bought, so its button loads the map rather than
		// buying it.
		Set("airportLock", 1);
		Action<menuScript>[] buttons = { m => m.freeRideMapButton(), m => m.dockMapButton(), m => m.aiportMapButton() };
		string[] levels = { "Free_Ride", "Dock_Daylight", "Airport_Daylight" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// The menu is rebuilt for each button; kapa1 is hidden at once, 15 frames leave Menu
			// loaded and the 16th, at 0.8 seconds, loads the map.
			menuScript menu = Menu();
			buttons[i](menu);
			Assert.False(menu.kapa1.activeSelf);
			Run(0.75f);
			Assert.Equal("Menu", Application.loadedLevelName);
			Run(0.05f);
			Assert.Equal(levels[i], Application.loadedLevelName);
		}
	}

	[Fact]
	public void SettingsShowCashMusicAndPanels()
	{
		Set("currentCash_", 4200);
		menuScript menu = Menu();
		Frame();
		GameObject music = GameObject.Find("musicstatus");
		Assert.Equal("4200", Text(menu.totalCashLabel));
		// musicStatus_ 0 means on and 1 off, and each musicStatus call flips both the pref and the
		// label.
		Assert.Equal("music: on", Text(music));
		menu.musicStatus();
		Assert.Equal("music: off", Text(music));
		Assert.Equal(1, Pref("musicStatus_"));
		menu.musicStatus();
		Assert.Equal("music: on", Text(music));
		Assert.Equal(0, Pref("musicStatus_"));

		GameObject quit = GameObject.Find("quitPanel");
		// quitGameBack fades the quit panel to 0 within four frames; one frame with Escape held
		// brings it back to 1, and only quitGameSure asks the application to quit.
		menu.quitGameBack();
		Run(0.2f);
		Assert.Equal(0f, Alpha(quit));
		EngineHost.SetKey(KeyCode.Escape, true);
		Frame();
		EngineHost.SetKey(KeyCode.Escape, false);
		Run(0.2f);
		Assert.Equal(1f, Alpha(quit));
		Assert.False(EngineHost.quitAsked);
		menu.quitGameSure();
		Assert.True(EngineHost.quitAsked);

		foreach (string panel in new[] { "ranks", "cash", "settings" })
		{
			// Each panel has a Release and a Press handler found by name; Release fades it to 0
			// and Press back to 1, each checked after four frames.
			typeof(menuScript).GetMethod(panel + "Release").Invoke(menu, null);
			Run(0.2f);
			Assert.Equal(0f, Alpha(GameObject.Find(panel + "Panel")));
			typeof(menuScript).GetMethod(panel + "Press").Invoke(menu, null);
			Run(0.2f);
			Assert.Equal(1f, Alpha(GameObject.Find(panel + "Panel")));
		}
	}

	[Fact]
	public void MenuScrollerSizesScalesAndSelects()
	{
		GameObject bg = Obj("ScroolBg");
		bg.AddComponent<UISprite>();
		GameObject[] entries = { Obj("Menu1"), Obj("Menu2"), Obj("Settings") };
		foreach (GameObject entry in entries)
		{
			entry.AddComponent<UISprite>();
		}
		entries[0].transform.position = new Vector3(0f, 0.5f, 0f);
		MainMenuScript scroller = Obj("scroller").AddComponent<MainMenuScript>();
		// With Menu1 at y 0.5 the background is expected 2750 high and Menu1 scaled to about
		// 0.711; raising Settings to y 1 grows the background to 2900 on the next frame.
		Frame();
		Assert.Equal(2750, bg.GetComponent<UISprite>().height);
		Assert.Equal(0.711f, entries[0].transform.localScale.x, 3);
		entries[2].transform.position = new Vector3(0f, 1f, 0f);
		Frame();
		Assert.Equal(2900, bg.GetComponent<UISprite>().height);

		// An object that is none of the entries leaves Menu1 selected and sets no sprite; choosing
		// Menu2 selects it and gives each entry its normal or selected sprite.
		scroller.MenuChange(Obj("Other"));
		Assert.Equal(MainMenuScript.Menu.Menu1, scroller.CurrentMenu);
		Assert.Null(entries[1].GetComponent<UISprite>().spriteName);
		scroller.MenuChange(entries[1]);
		Assert.Equal(MainMenuScript.Menu.Menu2, scroller.CurrentMenu);
		Assert.Equal(new[] { "Cup1_normal", "ShieldSelected", "Settings_normal" }, Array.ConvertAll(entries, e => e.GetComponent<UISprite>().spriteName));
	}

	[Fact]
	public void ScaleKeeperFollowsItsParentWidgetWidth()
	{
		GameObject parent = Obj("parent");
		parent.AddComponent<UIWidget>().width = 500;
		GameObject child = Obj("child", parent);
		child.AddComponent<ScaleKeeper>();
		// A parent widget 500 wide gives the child a uniform scale of 400.
		Frame();
		Assert.Equal(new Vector3(400f, 400f, 400f), child.transform.localScale);
	}

	[Fact]
	public void MusicVolumeFollowsTheSetting()
	{
		GameObject music = Obj("music");
		AudioSource source = music.AddComponent<AudioSource>();
		music.AddComponent<musicChecker>();
		// With musicStatus_ unset, GetInt gives 0 and the volume is 0.1; setting it to 1 silences
		// the music on the next frame.
		Frame();
		Assert.Equal(0.1f, source.volume);
		Set("musicStatus_", 1);
		Frame();
		Assert.Equal(0f, source.volume);
	}
}
