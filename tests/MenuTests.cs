using System;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    private static GameObject[] Objs(int count)
    {
        GameObject[] objs = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objs[i] = Obj("item" + i);
        }
        return objs;
    }

    private static GameObject Button(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<BoxCollider>();
        return go;
    }

    private static bool Clickable(GameObject button)
    {
        return button.GetComponent<BoxCollider>().enabled;
    }

    /// <summary>
    /// The menu scene: menuScript with its inspector fields and the objects it finds by name.
    /// </summary>
    private static menuScript Menu()
    {
        EngineHost.SetLevels("Menu", "Free_Ride", "Dock_Daylight", "Airport_Daylight");
        menuScript menu = Obj("MenuControl").AddComponent<menuScript>();
        menu.cars = Objs(3);
        menu.statsWidgets = Objs(3);
        menu.lockWidgets = Objs(2);
        menu.whichXComboLabel = Label("combo");
        menu.rightButton = Button("right");
        menu.leftButton = Button("left");
        menu.startGameButton = Button("start");
        menu.totalCashLabel = Label("cash");
        menu.mapChooseWidget = Obj("maps");
        menu.airportlock = Obj("airportlock");
        menu.airportplaySymbol = Obj("airportplay");
        menu.adsource = Obj("ads");
        menu.adsource.AddComponent<AudioSource>();
        menu.zort = new AudioClip();
        menu.succ = new AudioClip();
        menu.turnobj = Objs(1);
        menu.turntable = Obj("turntable");
        menu.ac1 = Obj("ac1");
        menu.kapa1 = Obj("kapa1");
        Label("musicstatus");
        foreach (string panel in new[] { "quitPanel", "ranksPanel", "cashPanel", "settingsPanel" })
        {
            Obj(panel);
        }
        return menu;
    }

    [Fact]
    public void SplashLoadsTheMenuAfterTwoSeconds()
    {
        EngineHost.SetLevels("Splash", "Menu", "Free_Ride");
        Obj("splash").AddComponent<splashSceneScript>();
        EngineHost.Frame(0.05f);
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
        EngineHost.Frame(0.05f);
        Assert.Equal("1X", Text(menu.whichXComboLabel));
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(menu.cars, c => c.activeSelf));
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(menu.statsWidgets, c => c.activeSelf));
        Assert.False(Clickable(menu.leftButton));
        Assert.False(menu.lockWidgets[0].activeSelf || menu.lockWidgets[1].activeSelf);
        Assert.True(Clickable(menu.startGameButton));

        menu.right_Button();
        EngineHost.Frame(0.05f);
        Assert.Equal("2X", Text(menu.whichXComboLabel));
        Assert.True(menu.lockWidgets[0].activeSelf);
        Assert.False(Clickable(menu.startGameButton));

        menu.right_Button();
        EngineHost.Frame(0.05f);
        Assert.Equal("4X", Text(menu.whichXComboLabel));
        Assert.False(Clickable(menu.rightButton));
        menu.right_Button();
        Assert.Equal(2, PlayerPrefs.GetInt("currentChosedCarID"));

        menu.left_Button();
        menu.left_Button();
        menu.left_Button();
        Assert.Equal(0, PlayerPrefs.GetInt("currentChosedCarID"));
    }

    [Fact]
    public void BoughtCarsCanStartAndCarTwoHasItsOwnLock()
    {
        menuScript menu = Menu();
        PlayerPrefs.SetInt("currentChosedCarID", 1);
        PlayerPrefs.SetInt("muscleCar1LockStatus", 1);
        EngineHost.Frame(0.05f);
        Assert.True(Clickable(menu.startGameButton));
        Assert.False(menu.lockWidgets[0].activeSelf);

        PlayerPrefs.SetInt("currentChosedCarID", 2);
        EngineHost.Frame(0.05f);
        Assert.True(menu.lockWidgets[1].activeSelf);
        Assert.False(menu.lockWidgets[0].activeSelf);
        Assert.False(Clickable(menu.startGameButton));
    }

    [Fact]
    public void ShopSpendsCashOnCarsAndTheAirport()
    {
        menuScript menu = Menu();
        AudioSource sound = menu.adsource.GetComponent<AudioSource>();
        PlayerPrefs.SetInt("currentCash_", 250000);
        menu.checkBuyMuscle1();
        Assert.Equal(150000, PlayerPrefs.GetInt("currentCash_"));
        Assert.Equal("150000", Text(menu.totalCashLabel));
        Assert.Equal(1, PlayerPrefs.GetInt("muscleCar1LockStatus"));
        Assert.Same(menu.succ, sound.played[0]);

        PlayerPrefs.SetInt("currentCash_", 300000);
        menu.checkBuyMuscle2();
        Assert.Equal(0, PlayerPrefs.GetInt("currentCash_"));
        Assert.Equal(1, PlayerPrefs.GetInt("muscleCar2LockStatus"));

        PlayerPrefs.SetInt("currentCash_", 200000);
        menu.aiportMapButton();
        Assert.Equal(50000, PlayerPrefs.GetInt("currentCash_"));
        Assert.Equal("Menu", Application.loadedLevelName);
        EngineHost.Frame(0.05f);
        Assert.False(menu.airportlock.activeSelf);
        Assert.True(menu.airportplaySymbol.activeSelf);
    }

    [Fact]
    public void ShopWithTooLittleCashChangesNothing()
    {
        menuScript menu = Menu();
        PlayerPrefs.SetInt("currentCash_", 50000);
        menu.checkBuyMuscle1();
        menu.checkBuyMuscle2();
        menu.aiportMapButton();
        Assert.Equal(50000, PlayerPrefs.GetInt("currentCash_"));
        Assert.Equal(0, PlayerPrefs.GetInt("muscleCar1LockStatus") + PlayerPrefs.GetInt("muscleCar2LockStatus") + PlayerPrefs.GetInt("airportLock"));
        Assert.Equal(new[] { menu.zort, menu.zort, menu.zort }, menu.adsource.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void GoDriftShowsTheMapChooserAndFreezesTheCarRedraw()
    {
        menuScript menu = Menu();
        EngineHost.Frame(0.05f);
        menu.goDrift();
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
        PlayerPrefs.SetInt("airportLock", 1);
        Action<menuScript>[] buttons = { m => m.freeRideMapButton(), m => m.dockMapButton(), m => m.aiportMapButton() };
        string[] levels = { "Free_Ride", "Dock_Daylight", "Airport_Daylight" };
        for (int i = 0; i < buttons.Length; i++)
        {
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
        PlayerPrefs.SetInt("currentCash_", 4200);
        menuScript menu = Menu();
        EngineHost.Frame(0.05f);
        GameObject music = GameObject.Find("musicstatus");
        Assert.Equal("4200", Text(menu.totalCashLabel));
        Assert.Equal("music: on", Text(music));
        menu.musicStatus();
        Assert.Equal("music: off", Text(music));
        Assert.Equal(1, PlayerPrefs.GetInt("musicStatus_"));
        menu.musicStatus();
        Assert.Equal("music: on", Text(music));
        Assert.Equal(0, PlayerPrefs.GetInt("musicStatus_"));

        GameObject quit = GameObject.Find("quitPanel");
        menu.quitGameBack();
        Run(0.2f);
        Assert.Equal(0f, Alpha(quit));
        EngineHost.SetKey(KeyCode.Escape, true);
        EngineHost.Frame(0.05f);
        EngineHost.SetKey(KeyCode.Escape, false);
        Run(0.2f);
        Assert.Equal(1f, Alpha(quit));
        Assert.False(EngineHost.quitAsked);
        menu.quitGameSure();
        Assert.True(EngineHost.quitAsked);

        Action[] releases = { menu.ranksRelease, menu.cashRelease, menu.settingsRelease };
        Action[] presses = { menu.ranksPress, menu.cashPress, menu.settingsPress };
        string[] panels = { "ranksPanel", "cashPanel", "settingsPanel" };
        for (int i = 0; i < panels.Length; i++)
        {
            releases[i]();
            Run(0.2f);
            Assert.Equal(0f, Alpha(GameObject.Find(panels[i])));
            presses[i]();
            Run(0.2f);
            Assert.Equal(1f, Alpha(GameObject.Find(panels[i])));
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
        EngineHost.Frame(0.05f);
        Assert.Equal(2750, bg.GetComponent<UISprite>().height);
        Assert.Equal(0.711f, entries[0].transform.localScale.x, 3);
        entries[2].transform.position = new Vector3(0f, 1f, 0f);
        EngineHost.Frame(0.05f);
        Assert.Equal(2900, bg.GetComponent<UISprite>().height);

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
        EngineHost.Frame(0.05f);
        Assert.Equal(new Vector3(400f, 400f, 400f), child.transform.localScale);
    }

    [Fact]
    public void MusicVolumeFollowsTheSetting()
    {
        GameObject music = Obj("music");
        AudioSource source = music.AddComponent<AudioSource>();
        music.AddComponent<musicChecker>();
        EngineHost.Frame(0.05f);
        Assert.Equal(0.1f, source.volume);
        PlayerPrefs.SetInt("musicStatus_", 1);
        EngineHost.Frame(0.05f);
        Assert.Equal(0f, source.volume);
    }
}
