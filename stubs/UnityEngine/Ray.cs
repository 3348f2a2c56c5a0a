// Stand-in for the Unity engine: a ray and what a raycast hit.
namespace UnityEngine;

public struct Ray
{
    public Vector3 origin;
    public Vector3 direction;

    public Ray(Vector3 origin, Vector3 direction)
    {
        this.origin = origin;
        this.direction = direction.normalized;
    }
}

public struct RaycastHit
{
    public Collider collider { get; internal set; }
    public Transform transform { get { return collider?.transform; } }
    public float distance { get; internal set; }
}
