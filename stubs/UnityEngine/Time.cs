// Stand-in for the Unity engine: game time, moved on by EngineDriver.RunFrame.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime { get; private set; }
    public static float unscaledDeltaTime { get; private set; }
    public static float time { get; private set; }
    public static float timeSinceLevelLoad { get; internal set; }
    public static float timeScale { get; set; } = 1f;

    internal static void Advance(float unscaledDelta)
    {
        unscaledDeltaTime = unscaledDelta;
        // deltaTime is not capped here, unlike Unity, which limits it by Time.maximumDeltaTime.
        deltaTime = unscaledDelta * timeScale;
        time += deltaTime;
        timeSinceLevelLoad += deltaTime;
    }

    internal static void Reset()
    {
        unscaledDeltaTime = deltaTime = time = timeSinceLevelLoad = 0f;
        timeScale = 1f;
    }
}
