// Stand-in for the Unity engine: a scene object holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool activeSelfField = true;
    internal bool kept, destroying;

    public string tag = "Untagged";
    public int layer;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        Scene.objects.Add(this);
    }

    public Transform transform { get; }

    public bool activeSelf { get { return activeSelfField; } }

    public bool activeInHierarchy
    {
        get { return activeSelfField && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
    }

    /// <summary>Sends Awake (the first time), OnEnable or OnDisable down the hierarchy as it changes.</summary>
    public void SetActive(bool value)
    {
        activeSelfField = value;
        Scene.Refresh(this);
    }

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

    public Component AddComponent(Type componentType)
    {
        var c = (Component)Activator.CreateInstance(componentType, true);
        c.gameObject = this;
        components.Add(c);
        Scene.Refresh(this);
        return c;
    }

    /// <summary>The first component assignable to T (a class or an interface), else null.</summary>
    public T GetComponent<T>()
    {
        foreach (Component c in components)
            if (c is T t) return t;
        return default;
    }

    public Component GetComponent(Type type)
    {
        foreach (Component c in components)
            if (type.IsInstanceOfType(c)) return c;
        return null;
    }
}
