// Stand-ins for the car physics' components, which are not rebuilt: the vehicle simulation that
// fills these in is not here. They hold the state that the game's scripts read, and whatever drives
// the car (the example, the tests) sets it.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
    public bool autoShift;

    public int boostType;

    public bool drifting;

    public float driftDist;

    public bool oneGrounded;

    public bool crashing;

    public float airDistance;

    public float airHeight;

    public float score;

    public float density;
}

public class CameraScript : MonoBehaviour
{
    public Transform target;

    public void Start()
    {
    }
}

public class CarWheelScript : MonoBehaviour
{
    public Vector3 sparkPos;

    public Quaternion sparkRot;
}

public class CarWheelColScript : MonoBehaviour
{
    public float grip;

    public float wideFric;

    public float camber;

    public bool ebrake;
}
