// Stand-in for the Unity engine: the editor's attributes for fields and script classes.
using System;

namespace UnityEngine;

public sealed class HideInInspector : Attribute { }

/// <summary>A non-public field marked so is copied by Instantiate, as a public one is.</summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

[AttributeUsage(AttributeTargets.Class)]
public sealed class AddComponentMenu : Attribute
{
    public AddComponentMenu(string menuName) { }
}
