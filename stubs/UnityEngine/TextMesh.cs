// Stand-in for the Unity engine: a 3D text label; here it holds its text.
namespace UnityEngine;

public class TextMesh : Component
{
    public string text { get; set; } = "";
}
