// Stand-in for the Unity engine: coroutine waits for a span of game time or for the end of the frame.
namespace UnityEngine;

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public sealed class WaitForEndOfFrame : YieldInstruction { }
