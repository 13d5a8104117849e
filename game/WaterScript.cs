/*
 * Applies water forces to each rigidbody-backed collider staying in this trigger: drag that fades
 * when moving along the flow, a push toward the flow until it is matched, and lift for vehicles
 * that depends on their density.
 */
using UnityEngine;

[System.Serializable]
public class WaterScript : MonoBehaviour
{
	public Vector3 flow;
	public bool ignoreWheelColliders;
	float forceFactor = 1f;

	public void OnTriggerStay(Collider trig)
	{
		forceFactor = (!ignoreWheelColliders) ? 1f : 3f;
		if (trig.attachedRigidbody)
		{
			// With ignoreWheelColliders set, WheelColliders and colliders carrying WheelEnhance
			// are skipped, and forces on the rest are tripled.
			if (!ignoreWheelColliders || (ignoreWheelColliders && trig.GetType() != typeof(WheelCollider) && !(WheelEnhance) trig.GetComponent(typeof(WheelEnhance))))
			{
				// The drag factor is 0.1 minus 0.1 times the flow/velocity alignment, so moving
				// with the flow gives 0 and moving against it gives 0.2.
				trig.attachedRigidbody.AddForceAtPosition(-trig.attachedRigidbody.GetPointVelocity(trig.bounds.center) * (0.1f - 0.1f * Vector3.Dot(flow.normalized, trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).normalized)) * forceFactor, trig.bounds.center, ForceMode.Acceleration);
				if (trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).sqrMagnitude < flow.sqrMagnitude || Vector3.Dot(flow.normalized, trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).normalized) < 0.9f)
				{
					trig.attachedRigidbody.AddForceAtPosition(flow * 100f * forceFactor, trig.bounds.center);
				}
				if ((VehicleParent) trig.attachedRigidbody.GetComponent(typeof(VehicleParent)) && !(flow.y < 0))
				{
					// Lift is 0.2 g times clamp(2 − density, 0, 2): density 1 gives 0.2 g, and
					// density 2 or more gives none.
					trig.attachedRigidbody.AddForceAtPosition(-Physics.gravity * 0.2f * Mathf.Clamp(2 - ((VehicleParent) trig.attachedRigidbody.GetComponent(typeof(VehicleParent))).density, 0f, 2f) * forceFactor, trig.bounds.center, ForceMode.Acceleration);
				}
			}
		}
	}

	public void Main()
	{
	}

}
