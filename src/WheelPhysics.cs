using UnityEngine;

/// <summary>
/// Suspension of one wheel; AttachWheels sets it per axle.
/// </summary>
public class WheelPhysics : MonoBehaviour {
    public float wheelRadius;
    public float springStrength;
    public float damping;
}
