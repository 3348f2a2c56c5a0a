/// <summary>
/// An object kept across scenes by KeepLiveLevelThings: awake in a level, asleep in the menu and
/// the loading scene.
/// </summary>
public interface IWakeUp
{
    void WakeUp();
    void Sleep();
}
