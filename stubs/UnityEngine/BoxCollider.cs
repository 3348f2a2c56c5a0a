// Stand-in for the Unity engine: a box collider, center and size in the object's local space.
namespace UnityEngine;

public class BoxCollider : Collider
{
    public Vector3 center { get; set; }
    public Vector3 size { get; set; } = Vector3.one;
}
