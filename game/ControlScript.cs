/*
 * Copies inspector settings into static fields at Start so that other scripts, such as HUDScript
 * and TireMarkScript, can read them without holding a reference. It also refreshes the per-frame
 * timing values in Update and FixedUpdate. OnGUI spawns the vehicle prefab selected by the
 * "currentChosedCarID" player preference once, then hands it to the camera and the HUD. Update
 * puts that vehicle back at the spawn point if it drops below fallLimit. When noMenu is set,
 * nothing is spawned here, and Update instead turns the HUD on once the camera has a target.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlScript : MonoBehaviour
{
    [NonSerialized]
    public static float delta;

    [NonSerialized]
    public static float frameDelta;

    [NonSerialized]
    public static float fixedDelta;

    public bool noMenu;

    public bool noHud;

    /// <summary>
    /// Prefab chosen for spawning. Once it is set, OnGUI stops spawning, so only one vehicle is
    /// created even though OnGUI can run several times a frame.
    /// </summary>
    private GameObject vehicle;

    /// <summary>
    /// Stays -1 until Start sets it to 0, which keeps OnGUI from spawning before the static
    /// settings and component lookups are in place.
    /// </summary>
    private int vehicleIndex = -1;

    /// <summary>
    /// Spawned instance whose height Update watches for respawning.
    /// </summary>
    private GameObject newVehicle;

    private VehicleParent newVehicleScript;

    public GameObject[] vehicles;

    [NonSerialized]
    public static Vector3 spawnPoint;

    public Vector3 spawnPointSet = new Vector3(0f, 1f, 0f);

    [NonSerialized]
    public static Vector3 spawnRot;

    public Vector3 spawnRotation = Vector3.forward;

    public Transform mainCam;

    [NonSerialized]
    public static Transform cam;

    [NonSerialized]
    public static CameraScript camScript;

    public GameObject title;

    private bool automaticShift = true;

    private int boostType;

    public bool useMetricUnits;

    [NonSerialized]
    public static bool metricUnits;

    public Transform hud;

    private HUDScript hudScript;

    /// <summary>
    /// World height below which the spawned vehicle is returned to the spawn point.
    /// </summary>
    public float fallLimit = -300f;

    [NonSerialized]
    public static Transform tireMark;

    public Transform tireMarkObject;

    [NonSerialized]
    public static int tireMarkLength;

    public int tireMarkLengthSet = 100;

    [NonSerialized]
    public static int tireMarkQuality;

    public int tireMarkQualitySet = 10;

    [NonSerialized]
    public static int tireMarkTime;

    /// <summary>
    /// Milliseconds, because TireMarkScript counts it down with the millisecond-based delta. 10000
    /// keeps a mark for about 10 seconds before it fades.
    /// </summary>
    public int tireMarkTimeSet = 10000;

    [NonSerialized]
    public static string accelAxisStatic;

    [NonSerialized]
    public static string gasAxisStatic;

    [NonSerialized]
    public static string brakeAxisStatic;

    [NonSerialized]
    public static string steerAxisStatic;

    [NonSerialized]
    public static string ebrakeButtonStatic;

    [NonSerialized]
    public static string upShiftButtonStatic;

    [NonSerialized]
    public static string downShiftButtonStatic;

    [NonSerialized]
    public static string camAxisXStatic;

    [NonSerialized]
    public static string camAxisYStatic;

    [NonSerialized]
    public static string changeCamModeButtonStatic;

    [NonSerialized]
    public static string changeCamPosButtonStatic;

    public string accelAxis = "Accel";

    public string gasAxis = "Gas";

    public string brakeAxis = "Brake";

    public string steerAxis = "Horizontal";

    public string ebrakeButton = "EBrake";

    public string upShiftButton = "UpShift";

    public string downShiftButton = "DownShift";

    public string camAxisX = "CameraX";

    public string camAxisY = "CameraY";

    public string changeCamModeButton = "Camera Mode";

    public string changeCamPosButton = "Camera Pos";

    /// <summary>
    /// The static copies are taken only here, so later inspector changes on this component do not
    /// reach them.
    /// </summary>
    public virtual void Start()
    {
        accelAxisStatic = accelAxis;
        gasAxisStatic = gasAxis;
        brakeAxisStatic = brakeAxis;
        steerAxisStatic = steerAxis;
        ebrakeButtonStatic = ebrakeButton;
        upShiftButtonStatic = upShiftButton;
        downShiftButtonStatic = downShiftButton;
        camAxisXStatic = camAxisX;
        camAxisYStatic = camAxisY;
        changeCamModeButtonStatic = changeCamModeButton;
        changeCamPosButtonStatic = changeCamPosButton;
        spawnPoint = spawnPointSet;
        spawnRot = spawnRotation;
        cam = mainCam;
        metricUnits = useMetricUnits;
        tireMark = tireMarkObject;
        tireMarkLength = tireMarkLengthSet;
        tireMarkQuality = tireMarkQualitySet;
        tireMarkTime = tireMarkTimeSet;
        if (cam)
        {
            camScript = (CameraScript)cam.GetComponent(typeof(CameraScript));
        }
        if (hud)
        {
            hudScript = (HUDScript)hud.GetComponent(typeof(HUDScript));
        }
        vehicleIndex = 0;
    }

    public virtual void Update()
    {
        // Time.deltaTime is already scaled by timeScale, so timers built on delta slow down with slow
        // motion.
        delta = Time.deltaTime * 1000f;
        // Same value as delta; at 60 frames per second both are about 16.7 milliseconds.
        frameDelta = Time.deltaTime * 1000f;
        if (newVehicle)
        {
            // Moving the rigidbody and clearing both velocities leaves the car at rest at
            // spawnPoint facing spawnRot, instead of keeping its fall speed.
            if (newVehicle.transform.position.y < fallLimit)
            {
                newVehicle.rigidbody.MovePosition(spawnPoint);
                newVehicle.rigidbody.MoveRotation(Quaternion.LookRotation(spawnRot, Vector3.up));
                newVehicle.rigidbody.velocity = Vector3.zero;
                newVehicle.rigidbody.angularVelocity = Vector3.zero;
            }
        }
        // Only matters when noMenu is set, since then OnGUI spawns nothing and the camera target
        // comes from elsewhere. The activeSelf test makes this run once. camScript is dereferenced
        // here, so mainCam must carry a CameraScript.
        if (hud && noMenu && !noHud && !hud.gameObject.activeSelf && camScript.target)
        {
            hud.gameObject.SetActive(true);
            hudScript.target = camScript.target;
            hudScript.Start();
        }
    }

    public virtual void FixedUpdate()
    {
        // Scaled by 100 rather than 1000, so Unity's default fixed step of 0.02 s gives 2.
        fixedDelta = Time.fixedDeltaTime * 100f;
    }

    public virtual void OnGUI()
    {
        if (!vehicle && !noMenu && vehicleIndex != -1)
        {
            // Stored car ids 0, 1 and 2 select the matching entry of vehicles.
            if (PlayerPrefs.GetInt("currentChosedCarID") == 0)
            {
                vehicle = vehicles[0];
            }
            else if (PlayerPrefs.GetInt("currentChosedCarID") == 1)
            {
                vehicle = vehicles[1];
            }
            else if (PlayerPrefs.GetInt("currentChosedCarID") == 2)
            {
                vehicle = vehicles[2];
            }
            // Spawns at the inspector values, which after Start equal the static spawnPoint and
            // spawnRot used for respawning.
            newVehicle = (GameObject)Instantiate(vehicle, spawnPointSet, Quaternion.LookRotation(spawnRotation, Vector3.up));
            newVehicleScript = (VehicleParent)newVehicle.GetComponent(typeof(VehicleParent));
            newVehicleScript.autoShift = automaticShift;
            // Every spawned vehicle gets boost type 1.
            boostType = 1;
            newVehicleScript.boostType = boostType;
            camScript.target = newVehicle.transform;
            // Start is called again so the camera picks up the new target.
            camScript.Start();
            if (hud && !noHud)
            {
                hud.gameObject.SetActive(true);
                hudScript.target = newVehicle.transform;
                hudScript.Start();
            }
        }
    }

    public virtual void Main()
    {
    }
}
