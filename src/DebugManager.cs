/*
 * Holds an instance debug flag and a static flag that starts true.
 */
using UnityEngine;

public class DebugManager : SingletonBehaviour<DebugManager>
{
    public bool debug_mode;
    public static bool SWRVE_ON = true;
}
