// Stand-in for the Unity engine: the base of every engine object, with Unity's null semantics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    string _name = "";

    public string name
    {
        get { return this is Component c && c.gameObject is not null ? c.gameObject._name : _name; }
        set { if (this is Component c && c.gameObject is not null) c.gameObject._name = value; else _name = value; }
    }

    /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
    public static bool operator ==(Object a, Object b)
    {
        bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
        return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) { return !(a == b); }

    public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

    public override bool Equals(object other) { return other is Object o ? this == o : other is null && destroyed; }

    public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

    /// <summary>
    /// Unity's Destroy also takes components and waits until the end of the current frame before
    /// removing anything. This stub takes only GameObjects and destroys them at once, so OnDisable
    /// and OnDestroy run during the call.
    /// </summary>
    public static void Destroy(GameObject obj) { Scene.Destroy(obj); }

    public static void DestroyImmediate(GameObject obj) { Scene.Destroy(obj); }

    public static void DontDestroyOnLoad(Object target)
    {
        GameObject go = target as GameObject ?? (target as Component)?.gameObject;
        Transform root = go.transform;
        while (root.parent is not null) root = root.parent;
        root.gameObject.kept = true;
    }

    public static Object FindObjectOfType(Type type)
    {
        foreach (GameObject go in Scene.objects.ToArray())
            if (go.activeInHierarchy)
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) return c;
        return null;
    }

    public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

    public static Object Instantiate(Object original) { return Clone(original, null, null); }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

    /// <summary>
    /// Copies the original's object and its children with new component instances whose serialized
    /// fields are copied, references into the copied hierarchy pointing at the copies.
    /// </summary>
    static Object Clone(Object original, Vector3? position, Quaternion? rotation)
    {
        GameObject source = original as GameObject ?? ((Component)original).gameObject;
        var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
        GameObject root = CloneTree(source, null, map);
        root.name = source.name + "(Clone)";
        root.transform.localPosition = position ?? source.transform.position;
        root.transform.localRotation = rotation ?? source.transform.rotation;
        foreach (var pair in map)
            if (pair.Key is Component c && c is not Transform)
                CopyFields(c, (Component)pair.Value, map);
        Scene.Refresh(root);
        return map[original];
    }

    static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
    {
        var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
        go.activeSelfField = source.activeSelf;
        Transform t = go.transform, s = source.transform;
        map[source] = go;
        map[s] = t;
        t.localPosition = s.localPosition;
        t.localRotation = s.localRotation;
        t.localScale = s.localScale;
        if (parent is not null)
        {
            t.parentField = parent;
            parent.children.Add(t);
        }
        foreach (Component c in source.components)
        {
            if (c is Transform) continue;
            var copy = (Component)Activator.CreateInstance(c.GetType(), true);
            copy.gameObject = go;
            go.components.Add(copy);
            map[c] = copy;
        }
        foreach (Transform child in s.children)
            CloneTree(child.gameObject, t, map);
        return go;
    }

    static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
    {
        // Only fields holding engine objects, or arrays and List<T> of them, are remapped into the
        // copy. Any other reference-typed field ends up shared between original and copy. Unity
        // serializes such fields and gives the copy its own instances.
        for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly
                    && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || type.Namespace == "UnityEngine"))
                    f.SetValue(to, Remap(f.GetValue(from), map));
    }

    static object Remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
        if (value is Array a)
        {
            var n = (Array)a.Clone();
            for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
            return n;
        }
        if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
        {
            var n = (IList)Activator.CreateInstance(value.GetType());
            foreach (object e in list) n.Add(Remap(e, map));
            return n;
        }
        return value;
    }
}
