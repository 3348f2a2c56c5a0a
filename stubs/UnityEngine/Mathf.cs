// Stand-in for the Unity engine: float maths.
using System;

namespace UnityEngine;

public static class Mathf
{
    public const float PI = MathF.PI;

    public static float Abs(float f) { return Math.Abs(f); }

    public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

    public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

    public static float Sin(float f) { return MathF.Sin(f); }

    public static float Pow(float f, float p) { return MathF.Pow(f, p); }

    /// <summary>From a to b by t, t clamped to [0, 1].</summary>
    public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
}
