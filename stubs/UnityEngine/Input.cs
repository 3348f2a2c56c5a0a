// Stand-in for the Unity engine: the touches of this frame, as EngineDriver.SetTouches gave them.
namespace UnityEngine;

public static class Input
{
    public static Touch[] touches { get; internal set; } = new Touch[0];
}
