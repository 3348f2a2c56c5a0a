// Stand-in for the Unity engine: position, rotation and scale of an object, relative to its parent.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    internal Transform parentField;
    internal readonly List<Transform> children = new List<Transform>();

    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = Vector3.one;

    /// <summary>Setting it keeps the world position, rotation and scale, as Unity does by default.</summary>
    public Transform parent
    {
        get { return parentField; }
        set
        {
            if (ReferenceEquals(value, parentField)) return;
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            parentField?.children.Remove(this);
            parentField = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
            Vector3 ps = value is null ? Vector3.one : value.lossyScale;
            localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            Scene.Refresh(gameObject);
        }
    }

    public Vector3 position
    {
        get { return parentField is null ? localPosition : parentField.TransformPoint(localPosition); }
        set { localPosition = parentField is null ? value : parentField.InverseTransformPoint(value); }
    }

    public Quaternion rotation
    {
        get { return parentField is null ? localRotation : parentField.rotation * localRotation; }
        set { localRotation = parentField is null ? value : Quaternion.Inverse(parentField.rotation) * value; }
    }

    internal Vector3 lossyScale
    {
        get { return parentField is null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); }
    }

    internal Vector3 TransformPoint(Vector3 p)
    {
        Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
        return parentField is null ? local : parentField.TransformPoint(local);
    }

    internal Vector3 InverseTransformPoint(Vector3 p)
    {
        if (parentField is not null) p = parentField.InverseTransformPoint(p);
        Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
        return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
    }

    public int childCount { get { return children.Count; } }

    public Transform GetChild(int index) { return children[index]; }

    /// <summary>Goes over a copy of the children, so a loop may destroy or move them.</summary>
    public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

    /// <summary>Turns by angle degrees around axis in local space.</summary>
    public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
}
