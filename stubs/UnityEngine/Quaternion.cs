// Stand-in for the Unity engine: a rotation, with Unity's Euler angle order (z, then x, then y) in degrees.
using System;

namespace UnityEngine;

public struct Quaternion
{
    const float Deg = 180f / MathF.PI;
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

    public static Quaternion Euler(float x, float y, float z)
    {
        return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
    }

    public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

    /// <summary>
    /// AngleAxis is public in Unity but internal here, so game code cannot call it through this
    /// stub.
    /// </summary>
    internal static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        Vector3 n = axis.normalized * MathF.Sin(angle / Deg / 2f);
        return new Quaternion(n.x, n.y, n.z, MathF.Cos(angle / Deg / 2f));
    }

    internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

    /// <summary>From a to b by t (clamped to [0, 1]) along the shorter way, normalized.</summary>
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp01(t);
        float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
        var q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
        float m = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
    }

    /// <summary>Angles in [0, 360) that Euler turns back into this rotation.</summary>
    public Vector3 eulerAngles
    {
        get
        {
            float sx = 2f * (w * x - y * z), ex, ey, ez;
            if (MathF.Abs(sx) > 0.99999f)
            {
                ex = MathF.CopySign(90f, sx);
                ey = MathF.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z)) * Deg;
                ez = 0f;
            }
            else
            {
                ex = MathF.Asin(sx) * Deg;
                ey = MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y)) * Deg;
                ez = MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z)) * Deg;
            }
            return new Vector3((ex + 360f) % 360f, (ey + 360f) % 360f, (ez + 360f) % 360f);
        }
    }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
        return new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        Vector3 t = 2f * Cross(u, v);
        return v + q.w * t + Cross(u, t);
    }

    static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
}
