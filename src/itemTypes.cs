/// <summary>
/// The ten kinds of item, cars and car parts among them.
/// </summary>
public enum itemTypes
{
    Car,
    Carpaint,
    Neon,
    Rims,
    RearSpoiler,
    FrontSpoiler,
    Ability,
    Nitro,
    TimeShift,
    Health
}
