// The start: it plays the engine's part for one play-through, frame by frame, with the game's own
// scripts and the stand-ins in stubs/. The scenes are not written out; it builds only the objects
// that the scripts look up or are given, and it plays the car physics' part for the spawned car.
using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Length in seconds of every frame the example runs, so 20 frames make one second at timeScale
    /// 1; PlayRound also turns frame counts into its own clock with it, e.g. frame 200 gives time
    /// 10.
    /// </summary>
    private const float Step = 0.05f;

    /// <summary>
    /// Name of the level that Frame last saw loaded; it starts null, so the first Frame always
    /// reports a level, and RunUntil waits on it.
    /// </summary>
    private static string level;

    public static int Main()
    {
        EngineHost.Reset();
        // SetLevels makes the first name, Splash, the loaded level, so the splash object is built
        // into that level.
        EngineHost.SetLevels("Splash", "Menu", "Free_Ride");
        Obj("Splash").AddComponent<splashSceneScript>();
        // No frame limit: frames keep running until Frame has seen Menu loaded.
        RunUntil("Menu");

        menuScript menu = BuildMenu();
        // One frame after building, so the new behaviours get Main and Start from the host before
        // any of their methods are called below.
        Frame();
        ShowMenu(menu);
        menu.right_Button();
        Frame();
        ShowMenu(menu);
        menu.checkBuyMuscle1();
        bool bought = menu.adsource.GetComponent<AudioSource>().played[0] == menu.succ;
        Console.WriteLine("Buy car " + Text(menu.whichXComboLabel) + ": " + (bought ? "bought" : "not enough cash"));
        menu.left_Button();
        Frame();
        ShowMenu(menu);
        menu.goDrift();
        Frame();
        menu.freeRideMapButton();
        RunUntil("Free_Ride");

        PlayRound();

        // The menu objects are built anew for the visit after the round, then one frame starts
        // them before the cash label is read.
        menu = BuildMenu();
        Frame();
        Console.WriteLine("Menu after the round: cash " + Text(menu.totalCashLabel));
        return 0;
    }

    /// <summary>
    /// The menu scene: menuScript with its inspector fields, the objects it finds by name, and the
    /// menu music.
    /// </summary>
    public static menuScript BuildMenu()
    {
        menuScript menu = Obj("MenuControl").AddComponent<menuScript>();
        menu.cars = new[] { Obj("Car0"), Obj("Car1"), Obj("Car2") };
        menu.statsWidgets = new[] { Obj("Stats0"), Obj("Stats1"), Obj("Stats2") };
        menu.lockWidgets = new[] { Obj("Lock1"), Obj("Lock2") };
        menu.whichXComboLabel = Label("Combo");
        menu.totalCashLabel = Label("Cash");
        menu.rightButton = Obj("Right");
        menu.leftButton = Obj("Left");
        menu.startGameButton = Obj("Start");
        foreach (GameObject button in new[] { menu.rightButton, menu.leftButton, menu.startGameButton })
        {
            button.AddComponent<BoxCollider>();
        }
        menu.mapChooseWidget = Obj("MapChooser");
        menu.airportlock = Obj("AirportLock");
        menu.airportplaySymbol = Obj("AirportPlay");
        menu.adsource = Obj("ShopSound");
        menu.adsource.AddComponent<AudioSource>();
        menu.zort = new AudioClip();
        menu.succ = new AudioClip();
        menu.turnobj = new[] { Obj("ShowroomCar") };
        menu.turntable = Obj("Turntable");
        menu.ac1 = Obj("Fade");
        menu.kapa1 = Obj("Cover");
        Label("musicstatus");
        foreach (string panel in new[] { "quitPanel", "ranksPanel", "cashPanel", "settingsPanel" })
        {
            Obj(panel);
        }
        GameObject music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<musicChecker>();
        return menu;
    }

    /// <summary>
    /// The round's camera: tagged MainCamera, with the camera script, the ads and the sound.
    /// </summary>
    public static GameObject BuildCamera()
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<CameraScript>();
        camera.AddComponent<Admobadsscript2>();
        camera.AddComponent<AudioListener>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    public static HUDScript BuildHud()
    {
        HUDScript hud = Obj("HUD").AddComponent<HUDScript>();
        // Each score is a TextMesh child of the HUD; PlayRound reads the total score text through
        // the stored transform.
        hud.stuntScore = Obj("StuntScore", hud.gameObject).AddComponent<TextMesh>().transform;
        hud.totalScore = Obj("TotalScore", hud.gameObject).AddComponent<TextMesh>().transform;
        return hud;
    }

    /// <summary>
    /// ControlScript with the three car prefabs; the HUD waits, inactive, for the spawned car.
    /// </summary>
    public static ControlScript BuildControl(GameObject camera, HUDScript hud)
    {
        ControlScript control = Obj("GlobalControl").AddComponent<ControlScript>();
        control.mainCam = camera.transform;
        control.hud = hud.transform;
        // The host skips behaviours on inactive objects, so HUDScript gets no Start or Update
        // until something activates the HUD.
        hud.gameObject.SetActive(false);
        control.vehicles = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            control.vehicles[i] = Obj("Car" + i);
            control.vehicles[i].AddComponent<VehicleParent>();
            control.vehicles[i].AddComponent<Rigidbody>();
            // MakePrefab takes each car and its children out of the scene, so the originals get no
            // frames; only copies made from them play.
            EngineHost.MakePrefab(control.vehicles[i]);
        }
        return control;
    }

    public static driftGUIScript BuildDriftGui(GameObject camera)
    {
        driftGUIScript gui = Obj("UI Root").AddComponent<driftGUIScript>();
        gui.adsObj = camera;
        gui.driftGUIWidget = Obj("DriftWidget");
        gui.driftCounter = Label("DriftCounter");
        gui.driftStatusLabel = Label("DriftStatus");
        gui.scoreLabel = Label("ScoreLabel");
        gui.timerWidget = Label("Timer");
        gui.menuWidget = Obj("PauseMenu");
        gui.totalDriftPoints = Label("TotalDriftPoints");
        gui.gameEndStatusWidget = Obj("GameEndStatus");
        return gui;
    }

    /// <summary>
    /// The countdown, with its four labels under one parent, hidden until it shows them.
    /// </summary>
    public static gameStarterCounter BuildCounter(GameObject camera)
    {
        gameStarterCounter counter = Obj("Counter").AddComponent<gameStarterCounter>();
        counter.cam = camera;
        counter.loadingWidget = Label("Loading");
        GameObject numbers = Label("Numbers");
        counter.CounterLabels = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            counter.CounterLabels[i] = Label("Count" + i, numbers);
            // Alpha is the widget colour's alpha, so all four count labels start invisible.
            counter.CounterLabels[i].GetComponent<UILabel>().alpha = 0f;
        }
        return counter;
    }

    /// <summary>
    /// The touch controls, whose buttons stay hidden until guiButtons_JS shows them.
    /// </summary>
    public static guiButtons_JS BuildTouchControls()
    {
        guiButtons_JS buttons = Obj("Controls").AddComponent<guiButtons_JS>();
        buttons.gas_Button = Obj("Gas");
        buttons.brake_Button = Obj("Brake");
        buttons.rightAxis_Button = Obj("SteerRight");
        buttons.leftAxis_Button = Obj("SteerLeft");
        foreach (GameObject button in new[] { buttons.gas_Button, buttons.brake_Button, buttons.rightAxis_Button, buttons.leftAxis_Button })
        {
            button.SetActive(false);
        }
        return buttons;
    }

    /// <summary>
    /// The Free_Ride round, played until its clock runs out, then back to the menu.
    /// </summary>
    private static void PlayRound()
    {
        GameObject camera = BuildCamera();
        HUDScript hud = BuildHud();
        BuildControl(camera, hud);
        driftGUIScript gui = BuildDriftGui(camera);
        BuildCounter(camera);
        guiButtons_JS buttons = BuildTouchControls();
        // This frame starts every script built above; after it the chosen car is looked up by its
        // copy's name, e.g. id 1 gives "Car1(Clone)".
        Frame();
        VehicleParent car = GameObject.Find("Car" + PlayerPrefs.GetInt("currentChosedCarID") + "(Clone)").GetComponent<VehicleParent>();
        // Set by hand in place of the physics, and kept true for the whole round.
        car.oneGrounded = true;
        buttons.gasPedal_Press();
        // Frames run until the game sets gameEndFlag to a nonzero value; frame counts from 1, so
        // the scripted clock starts one step in.
        for (int frame = 1; PlayerPrefs.GetInt("gameEndFlag") == 0; frame++)
        {
            // The car physics' part: in every 20 s, a 6 s drift to the right, then straight driving.
            float time = frame * Step;
            // Time inside each 20 s period must lie strictly between 8 and 14: time 10 drifts,
            // time 15 and time 25 do not.
            bool drifting = time % 20f > 8f && time % 20f < 14f;
            // car.drifting still holds the last frame's state here, so the pedal is pressed only
            // on the frame a drift starts and released only on the frame it ends.
            if (drifting && !car.drifting)
            {
                buttons.RightPedal_Press();
            }
            else if (!drifting && car.drifting)
            {
                buttons.RightPedal_Relaese();
            }
            // The car's fields are updated before Frame, so the scripts see this frame's drift
            // during it.
            car.drifting = drifting;
            // While drifting the distance grows 6 per second, 0.3 per frame, and it drops to 0 on
            // the first frame out of a drift.
            car.driftDist = drifting ? car.driftDist + 6f * Step : 0f;
            // The score grows 30 per second of drift, 1.5 per frame, and keeps its value between
            // drifts.
            car.score += drifting ? 30f * Step : 0f;
            Frame();
            // 260 frames are 13 s of the scripted clock, so a status line is printed every 13 s of
            // play.
            if (frame % 260 == 0)
            {
                Console.WriteLine(Text(gui.timerWidget) + " | " + Text(gui.driftCounter) + " " + Text(gui.driftStatusLabel) + " | " + hud.totalScore.GetComponent<TextMesh>().text + " | " + Text(gui.scoreLabel));
            }
        }
        // After the loop the gas is let go, the total is printed, and the round's quit button is
        // used; the last frame lets the game act on it.
        buttons.gasPedal_Relaese();
        Console.WriteLine(Text(gui.totalDriftPoints));
        gui.inGameQuitToMenuButton();
        Frame();
    }

    private static void Frame()
    {
        EngineHost.Frame(Step);
        // Only a change of level name is printed, so staying in one level prints nothing.
        if (Application.loadedLevelName != level)
        {
            level = Application.loadedLevelName;
            Console.WriteLine("Level loaded: " + level);
        }
    }

    private static void RunUntil(string levelName)
    {
        // Compares with the level Frame last recorded, so at least one frame must pass before a
        // new level is noticed.
        while (level != levelName)
        {
            Frame();
        }
    }

    public static GameObject Obj(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // A missing parent leaves the object at the root.
        go.transform.parent = parent ? parent.transform : null;
        return go;
    }

    public static GameObject Label(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<UILabel>();
        return go;
    }

    public static string Text(GameObject label)
    {
        // The object must carry a UILabel, as objects made by Label do.
        return label.GetComponent<UILabel>().text;
    }

    private static void ShowMenu(menuScript menu)
    {
        // The first lock widget being active marks the shown car as locked.
        Console.WriteLine("Menu: car " + Text(menu.whichXComboLabel) + ", cash " + Text(menu.totalCashLabel) + (menu.lockWidgets[0].activeSelf ? ", locked" : string.Empty));
    }
}
