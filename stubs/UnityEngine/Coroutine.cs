// Stand-in for the Unity engine: yield instructions and a running coroutine of a MonoBehaviour.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class YieldInstruction { }

public sealed class Coroutine : YieldInstruction
{
    internal readonly MonoBehaviour owner;
    readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
    internal bool done, endOfFrame;
    object waitFor;
    int yieldFrame;
    float resumeAt;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine)
    {
        this.owner = owner;
        routines.Push(routine);
    }

    /// <summary>Whether what it waits for (not counting the end of frame) is over.</summary>
    internal bool Ready
    {
        get
        {
            if (endOfFrame) return false;
            if (waitFor is Coroutine c) return c.done;
            if (waitFor is WWW www) return www.isDone;
            return Scene.frame > yieldFrame && Time.time >= resumeAt;
        }
    }

    /// <summary>Runs on to the next yield; a nested routine runs in place until it ends.</summary>
    internal void Resume()
    {
        while (routines.Count > 0)
        {
            IEnumerator top = routines.Peek();
            bool more = top.MoveNext();
            if (done) return;
            if (!more)
            {
                routines.Pop();
                continue;
            }
            if (top.Current is IEnumerator nested)
            {
                routines.Push(nested);
                continue;
            }
            waitFor = top.Current;
            yieldFrame = Scene.frame;
            resumeAt = waitFor is WaitForSeconds w ? Time.time + w.seconds : 0f;
            endOfFrame = waitFor is WaitForEndOfFrame;
            return;
        }
        done = true;
        Scene.coroutines.Remove(this);
    }
}
