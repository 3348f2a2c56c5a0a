// Stand-in for the Unity engine: yield instructions and a running coroutine of a MonoBehaviour.
using System.Collections;

namespace UnityEngine;

public class YieldInstruction { }

public sealed class Coroutine : YieldInstruction
{
    internal readonly MonoBehaviour owner;
    readonly IEnumerator routine;
    internal bool done, endOfFrame;
    object waitFor;
    int yieldFrame;
    float resumeAt;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine)
    {
        this.owner = owner;
        this.routine = routine;
    }

    /// <summary>Whether what it waits for (not counting the end of frame) is over.</summary>
    internal bool Ready
    {
        get
        {
            if (endOfFrame) return false;
            if (waitFor is WWW www) return www.isDone;
            return Scene.frame > yieldFrame && Time.time >= resumeAt;
        }
    }

    /// <summary>Runs on to the next yield.</summary>
    internal void Resume()
    {
        bool more = routine.MoveNext();
        if (done) return;
        if (!more)
        {
            done = true;
            Scene.coroutines.Remove(this);
            return;
        }
        waitFor = routine.Current;
        yieldFrame = Scene.frame;
        resumeAt = waitFor is WaitForSeconds w ? Time.time + w.seconds : 0f;
        endOfFrame = waitFor is WaitForEndOfFrame;
    }
}
