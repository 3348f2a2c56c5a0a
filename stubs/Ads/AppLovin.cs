// Stand-in for the AppLovin plugin: key, then initialisation, then a preloaded interstitial.
public static class AppLovin
{
    public static string sdkKey { get; private set; }
    public static bool initialized { get; private set; }
    public static bool interstitialLoaded { get; private set; }

    public static void SetSdkKey(string key)
    {
        sdkKey = key;
    }

    public static void InitializeSdk()
    {
        initialized = sdkKey != null;
    }

    public static void PreloadInterstitial()
    {
        interstitialLoaded = initialized;
    }
}
