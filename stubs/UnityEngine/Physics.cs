// Stand-in for the Unity engine: raycasts against the boxes of BoxColliders, taken axis-aligned.
using System;

namespace UnityEngine;

public static class Physics
{
    /// <summary>
    /// The nearest enabled BoxCollider on an active object whose layer is in layerMask and whose box
    /// the ray enters within maxDistance.
    /// </summary>
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = new RaycastHit();
        bool found = false;
        foreach (GameObject go in Scene.objects)
        {
            if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
            foreach (Component c in go.components)
                if (c is BoxCollider box && box.enabled && Enter(ray, box, out float d) && d <= maxDistance && (!found || d < hitInfo.distance))
                {
                    found = true;
                    hitInfo = new RaycastHit { collider = box, distance = d };
                }
        }
        return found;
    }

    static bool Enter(Ray ray, BoxCollider box, out float distance)
    {
        Vector3 center = box.transform.TransformPoint(box.center);
        Vector3 half = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f;
        float near = 0f, far = float.PositiveInfinity;
        for (int i = 0; i < 3; i++)
        {
            float o = ray.origin[i], d = ray.direction[i], min = center[i] - MathF.Abs(half[i]), max = center[i] + MathF.Abs(half[i]);
            if (d == 0f)
            {
                if (o < min || o > max) { distance = 0f; return false; }
                continue;
            }
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = MathF.Max(near, MathF.Min(t1, t2));
            far = MathF.Min(far, MathF.Max(t1, t2));
        }
        distance = near;
        return near <= far;
    }
}
