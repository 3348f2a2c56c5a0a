// Stand-in for the Unity engine: immediate-mode GUI buttons, clicked by a began touch of finger 0.
namespace UnityEngine;

public static class GUI
{
    /// <summary>True in the OnGUI of a frame whose began touch of finger 0 falls inside position.</summary>
    public static bool Button(Rect position, string text)
    {
        foreach (Touch t in Input.touches)
            if (t.fingerId == 0 && t.phase == TouchPhase.Began && position.Contains(t.position))
                return true;
        return false;
    }
}
