/// <summary>
/// Five kinds of watch-video button, named by what each gives.
/// </summary>
public enum WatchVideoButton
{
    HEALTH,
    FUEL_UP,
    CASH,
    NITRO,
    SHIELD
}
