// Stand-in for the Unity engine: random numbers and rotations.
using System;

namespace UnityEngine;

public static class Random
{
    static readonly System.Random random = new System.Random();

    /// <summary>From min up to but not including max.</summary>
    public static int Range(int min, int max) { return random.Next(min, max); }

    public static float value { get { return (float)random.NextDouble(); } }

    /// <summary>A rotation picked evenly among all rotations.</summary>
    public static Quaternion rotation
    {
        get
        {
            float u1 = value, u2 = value * 2f * MathF.PI, u3 = value * 2f * MathF.PI;
            float a = MathF.Sqrt(1f - u1), b = MathF.Sqrt(u1);
            return new Quaternion(a * MathF.Sin(u2), a * MathF.Cos(u2), b * MathF.Sin(u3), b * MathF.Cos(u3));
        }
    }
}
