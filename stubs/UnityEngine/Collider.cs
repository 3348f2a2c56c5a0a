// Stand-in for the Unity engine: the base of colliders, which raycasts can hit while enabled.
namespace UnityEngine;

public class Collider : Component
{
    public bool enabled { get; set; } = true;
}
