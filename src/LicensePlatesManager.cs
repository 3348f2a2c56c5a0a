/*
 * Holds the license plate table in static lists built once by the static constructor, then indexed
 * by id and grouped by type. The current plate is stored as an id in PlayerPrefs, and setting it
 * also changes the plate shown. Each Awake walks the stars plates and grants those the best star
 * score covers. Static events let other code react to ownership or plate changes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the plate table, built once on first use, and the current plate; its Awake unlocks the
/// plates the best star score has earned.
/// </summary>
public class LicensePlatesManager : SingletonBehaviour<LicensePlatesManager>
{
    /// <summary>
    /// Read by Get with the id as a list position.
    /// </summary>
    public static List<LicensePlateEntity> ListOfLicensePlates = new List<LicensePlateEntity>();
    /// <summary>
    /// Has one list per LicensePlateEnum value, created in the static constructor.
    /// </summary>
    public static Dictionary<LicensePlateEnum, List<LicensePlateEntity>> ListOfLicensePlate_SortedBy_Type = new Dictionary<LicensePlateEnum, List<LicensePlateEntity>>();
    public static List<LicensePlateEntity> NewLicensePlates = new List<LicensePlateEntity>();

    // Always has a subscriber, since SetPossesion invokes it unchecked.
    public static System.Action OnNewPlatesEvent = delegate { };
    public static System.Action<LicensePlateEntity> OnChangePossesionEvent;
    public static System.Action<LicensePlateEntity> OnChangePlateEvent;

    /// <summary>
    /// Runs once, before the class is first used, so the type lists exist before any plate entry is
    /// made.
    /// </summary>
    static LicensePlatesManager()
    {
        foreach (LicensePlateEnum type in System.Enum.GetValues(typeof(LicensePlateEnum)))
        {
            ListOfLicensePlate_SortedBy_Type.Add(type, new List<LicensePlateEntity>());
        }

        // Ids are list indexes; cells are column, row of the 4x8 atlas (3, 7 is the mystery plate).
        new LicensePlateEntity(LicensePlateEnum.DEFAULT, 0, 0, 0, "", true, 0, false, false);     // no plate
        new LicensePlateEntity(LicensePlateEnum.DEFAULT, 1, 0, 1, "", true, 0, false, false);
        new LicensePlateEntity(LicensePlateEnum.STARS, 2, 0, 2, "", false, 1, false, false);
        new LicensePlateEntity(LicensePlateEnum.STARS, 3, 0, 3, "", false, 2, false, false);
        new LicensePlateEntity(LicensePlateEnum.STARS, 0, 1, 4, "", false, 3, false, false);
        new LicensePlateEntity(LicensePlateEnum.STARS, 1, 1, 5, "", false, 4, false, false);
        new LicensePlateEntity(LicensePlateEnum.STARS, 2, 1, 6, "", false, 5, false, false);
        new LicensePlateEntity(LicensePlateEnum.SHOP, 3, 1, 7, "Get it in the shop", false, 0, false, false);
        new LicensePlateEntity(LicensePlateEnum.SHOP, 0, 2, 8, "Get it in the shop", false, 0, false, false);
        new LicensePlateEntity(LicensePlateEnum.SOCIAL, 1, 2, 9, "Like us to get it", false, 0, false, true);
        new LicensePlateEntity(LicensePlateEnum.SOCIAL, 2, 2, 10, "Like us to get it", false, 0, true, false);
    }

    public int numberOfAvailablePlates
    {
        get { return ListOfLicensePlates.Count; }
    }

    public static LicensePlateEntity currentPlate
    {
        // With no saved id, plate 0 is returned.
        get { return Get(PlayerPrefs.GetInt("licenppCurrent", 0)); }
        set
        {
            // The id is written first, then ChangePlate is called with the plate.
            PlayerPrefs.SetInt("licenppCurrent", value.id);
            LicensePlate.ChangePlate(value);
        }
    }

    public static LicensePlateEntity Get(int id)
    {
        // An id outside the list throws ArgumentOutOfRangeException.
        return ListOfLicensePlates[id];
    }

    void Awake()
    {
        // Only the STARS list is walked; other plates are left as they are.
        foreach (LicensePlateEntity plate in ListOfLicensePlate_SortedBy_Type[LicensePlateEnum.STARS])
        {
            // Example: with Stars_BestScore 3, every stars plate whose starsNeeded is 3 or less
            // gets SetPossesion, again on each Awake.
            if (plate.starsNeeded <= GameSettings.Stars_BestScore)
            {
                plate.SetPossesion();
            }
        }
    }
}
