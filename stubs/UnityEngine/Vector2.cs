// Stand-in for the Unity engine: a 2D vector (screen points, texture offsets), convertible to and from Vector3.
namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

    public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
}
