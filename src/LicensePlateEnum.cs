/// <summary>
/// How a plate is obtained: owned from the start, by stars, in the shop, or by a like.
/// </summary>
public enum LicensePlateEnum { DEFAULT, STARS, SHOP, SOCIAL }
