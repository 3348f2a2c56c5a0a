/*
 * Keeps a shadow object under the car each frame. The X/Z local offset comes from Awake, the world
 * height is forced to shadowY, only yaw is copied, and the scale is the car's height plus
 * shadowScale. AttachNeon.OnEnable writes shadowY.
 */
using UnityEngine;

public class AttachShadow : MonoBehaviour
{
    public Transform shadow;
    private Vector3 _shadowLocalPosition;
    public float shadowScale = 5;

    public float shadowY = 0.05f;

    // Use this for initialization
    void Awake()
    {
        _shadowLocalPosition = shadow.localPosition;
    }


    void Update()
    {
        shadow.localPosition = _shadowLocalPosition.x * Vector3.right + _shadowLocalPosition.z * Vector3.forward;
        // Subtracting the current world Y and adding shadowY pins the shadow at a fixed world
        // height instead of following the car up and down.
        shadow.position = shadow.position - shadow.position.y * Vector3.up + Vector3.up * shadowY;
        shadow.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
        shadow.localScale = (transform.position.y + shadowScale) * Vector3.one;
    }
}
