// Stand-in for the Unity engine: a material's texture offsets, held as set; colours are not drawn nor kept.
using System.Collections.Generic;

namespace UnityEngine;

public class Material : Object
{
    readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

    public int renderQueue { get; set; } = 2000;

    public void SetColor(string name, Color value) { }

    public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }

    public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : default; }
}
