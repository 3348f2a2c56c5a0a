// Stand-in for the Unity engine: facts about the machine.
using System;

namespace UnityEngine;

public static class SystemInfo
{
    /// <summary>The memory this process may use, in megabytes.</summary>
    public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
}
