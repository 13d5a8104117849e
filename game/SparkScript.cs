/*
 * Keeps a spark object on the spark position and rotation reported by its target's CarWheelScript.
 */
using System;
using UnityEngine;

[Serializable]
public class SparkScript : MonoBehaviour
{
    [NonSerialized]
    public Transform target;

    private CarWheelScript wheelScript;

    public virtual void Update()
    {
        if ((bool)target)
        {
            // The first frame with a target only caches the wheel script and returns, so the spark
            // starts moving from the next frame.
            if (!wheelScript)
            {
                wheelScript = (CarWheelScript)target.GetComponent(typeof(CarWheelScript));
                return;
            }
            transform.position = ((CarWheelScript)target.GetComponent(typeof(CarWheelScript))).sparkPos;
            transform.rotation = ((CarWheelScript)target.GetComponent(typeof(CarWheelScript))).sparkRot;
        }
    }

    public virtual void Main()
    {
    }
}
