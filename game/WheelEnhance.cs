/*
 * Gives a wheel's capsule collider its own physics material and keeps it in step with the parent
 * wheel. Main fetches the parent's CarWheelColScript and WheelCollider and builds the material, so
 * it must run before Start or FixedUpdate use them. Each physics step the wheel object copies the
 * steer angle and camber, and the material's primary friction is then set from e-brake and brake
 * input.
 */
using System;
using UnityEngine;

[System.Serializable]
public class WheelEnhance : MonoBehaviour
{
	[NonSerialized]
	public VehicleParent carScript;
	[NonSerialized]
	public PhysicMaterial mat;
	[NonSerialized]
	public float poppedRadius;
	[NonSerialized]
	public float poppedHeight;
	CarWheelColScript wheelColScript;
	WheelCollider wheelCol;

	public void Start()
	{
		// Secondary friction is half of grip times wideFric; for example, grip 1.2 and wideFric 2
		// give 1.2.
		mat.dynamicFriction2 = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
		mat.staticFriction2 = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
	}

	public void FixedUpdate()
	{
		float steerAngle = wheelCol.steerAngle;
		Vector3 angles = transform.localEulerAngles;
		angles.y = steerAngle;
		transform.localEulerAngles = angles;
		float camber = wheelColScript.camber;
		Vector3 camberAngles = transform.localEulerAngles;
		camberAngles.z = camber;
		transform.localEulerAngles = camberAngles;
		// In the Menu and test6 scenes this block is skipped, so the material keeps whatever
		// friction it last had.
		if (Application.loadedLevelName != "Menu" && Application.loadedLevelName != "test6")
		{
			if (wheelColScript.ebrake && Input.GetButton(ControlScript.ebrakeButtonStatic))
			{
				mat.dynamicFriction = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
				mat.staticFriction = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
				mat.frictionCombine = PhysicMaterialCombine.Average;
			}
			else if (!carScript.autoShift && !(Input.GetAxis(ControlScript.brakeAxisStatic) <= 0))
			{
				// This branch applies only with manual shifting: friction scales with the brake
				// axis, so grip 1, wideFric 2 and an axis value of 0.5 give 0.3.
				mat.dynamicFriction = wheelColScript.grip * wheelColScript.wideFric * 0.3f * Input.GetAxis(ControlScript.brakeAxisStatic);
				mat.staticFriction = wheelColScript.grip * wheelColScript.wideFric * 0.3f * Input.GetAxis(ControlScript.brakeAxisStatic);
				mat.frictionCombine = PhysicMaterialCombine.Average;
			}
			else
			{
				mat.dynamicFriction = 0f;
				mat.staticFriction = 0f;
				// Zero friction with Minimum combine keeps primary friction at zero whatever the
				// other surface's value.
				mat.frictionCombine = PhysicMaterialCombine.Minimum;
			}
		}
	}

	public void Main()
	{
		wheelColScript = (CarWheelColScript) transform.parent.GetComponent(typeof(CarWheelColScript));
		wheelCol = (WheelCollider) transform.parent.GetComponent(typeof(WheelCollider));
		mat = new PhysicMaterial();
		// Secondary friction acts along local right, so it is set apart from the primary friction
		// that FixedUpdate changes.
		mat.frictionDirection2 = Vector3.right;
		mat.dynamicFriction2 = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
		mat.staticFriction2 = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
		mat.bounciness = 0.5f;
		mat.bounceCombine = PhysicMaterialCombine.Average;
		((CapsuleCollider) GetComponent(typeof(CapsuleCollider))).material = mat;
	}

}
