/*
 * Tracks which front and rear spoiler variants a car owns and which one is shown. Ownership and
 * the active index are stored in PlayerPrefs under keys built from
 * CarPrefabsContainer.instance.prefabId, the item type and the index. load, run from Start, reads
 * them back and always grants index 0 of each list. The selection methods hide every spoiler in a
 * list, pick one index and activate only that object, and Buy.buyIt calls buyAndSave for spoiler
 * purchases.
 */
using UnityEngine;

public class AttachSpoiler : MonoBehaviour
{
    public GameObject[] rearSpoilers;
    public GameObject[] frontSpoilers;

    public int rearSpoiler = 0;
    public int frontSpoiler = 0;
    public int diffuser = 0;



    /// <summary>
    /// Marks spoiler i of the given list as owned and saves that, then stores the list's current
    /// selection index as active for this car prefab. Other item types change nothing here but
    /// still run the achievement check with id 16.
    /// </summary>
    public void buyAndSave(itemTypes type, int i)
    {
        if (type == itemTypes.FrontSpoiler)
        {
            frontSpoilers[i].GetComponent<itemsParamters>().possesion = true;
            // The enum prints as its name, so prefab 2, rear spoiler 1 gives the key
            // "SpoilerPossesion2 RearSpoiler 1".
            PlayerPrefs.SetInt("SpoilerPossesion" + CarPrefabsContainer.instance.prefabId + " " + type + " " + i, 1);
            PlayerPrefs.SetInt("SpoilerActive" + CarPrefabsContainer.instance.prefabId + " " + type, frontSpoiler);

        }
        if (type == itemTypes.RearSpoiler)
        {
            rearSpoilers[i].GetComponent<itemsParamters>().possesion = true;
            PlayerPrefs.SetInt("SpoilerPossesion" + CarPrefabsContainer.instance.prefabId + " " + type + " " + i, 1);
            PlayerPrefs.SetInt("SpoilerActive" + CarPrefabsContainer.instance.prefabId + " " + type, rearSpoiler);

        }
        Achievements.checkAndSet(16);
    }
    /// <summary>
    /// Missing keys read as 0, so spoilers that were never bought load as not owned, and both
    /// active indexes default to 0.
    /// </summary>
    public void load()
    {
        for (int i = 0; i < rearSpoilers.Length; i++)
        {
            rearSpoilers[i].GetComponent<itemsParamters>().possesion =
                PlayerPrefs.GetInt("SpoilerPossesion" + CarPrefabsContainer.instance.prefabId + " " + itemTypes.RearSpoiler + " " + i, 0) == 1
                    ? true
                    : false;
        }

        for (int i = 0; i < frontSpoilers.Length; i++)
        {
            frontSpoilers[i].GetComponent<itemsParamters>().possesion =
                PlayerPrefs.GetInt("SpoilerPossesion" + CarPrefabsContainer.instance.prefabId + " " + itemTypes.FrontSpoiler + " " + i, 0) == 1
                    ? true
                    : false;
        }
        // Only the fields are restored here; no spoiler object is activated.
        frontSpoiler = PlayerPrefs.GetInt("SpoilerActive" + CarPrefabsContainer.instance.prefabId + " " + itemTypes.FrontSpoiler, 0);
        rearSpoiler = PlayerPrefs.GetInt("SpoilerActive" + CarPrefabsContainer.instance.prefabId + " " + itemTypes.RearSpoiler, 0);
        // Index 0 of each list counts as owned whatever was saved, so every car has a default
        // spoiler; both lists must be non-empty.
        frontSpoilers[0].GetComponent<itemsParamters>().possesion = true;
        rearSpoilers[0].GetComponent<itemsParamters>().possesion = true;
    }
    void Start()
    {
        load();
    }



    public string nameRearSpoiler()
    {
        return rearSpoilers[rearSpoiler].GetComponent<itemsParamters>().name;
    }
    public string nameFrontSpoiler()
    {
        return frontSpoilers[frontSpoiler].GetComponent<itemsParamters>().name;
    }

    public int setNextRearSpoiler()
    {
        foreach (var spoiler in rearSpoilers)
        {
            spoiler.SetActive(false);
        }

        // Wraps after the last entry: with 3 rear spoilers, index 2 becomes 0.
        rearSpoiler = (rearSpoiler + 1) % rearSpoilers.Length;
        rearSpoilers[rearSpoiler].SetActive(true);
        return rearSpoiler;
    }

    public int setNextFrontSpoiler()
    {
        foreach (var spoiler in frontSpoilers)
        {
            spoiler.SetActive(false);
        }
        frontSpoiler = (frontSpoiler + 1) % frontSpoilers.Length;
        frontSpoilers[frontSpoiler].SetActive(true);
        return frontSpoiler;
    }

    public int setFromIndexFrontSpoiler(int index = 1)
    {
        foreach (var spoiler in frontSpoilers)
        {
            spoiler.SetActive(false);
        }

        // The index is reduced modulo the count, so 5 with 3 spoilers selects 2.
        frontSpoiler = index % frontSpoilers.Length;
        frontSpoilers[frontSpoiler].SetActive(true);
        return 0;
    }

    public int setFromIndexRearSpoiler(int index = 1)
    {
        foreach (var spoiler in rearSpoilers)
        {
            spoiler.SetActive(false);
        }

        rearSpoiler = index % rearSpoilers.Length;
        rearSpoilers[rearSpoiler].SetActive(true);

        return 0;
    }
    /// <summary>
    /// Hides all front spoilers, then walks the index downward until it reaches an owned one and
    /// shows it; because load marks index 0 as owned, a walk from a valid index stops at 0 at the
    /// latest.
    /// </summary>
    public int setValidFront()
    {
       
        foreach (var spoiler in frontSpoilers)
        {
            spoiler.SetActive(false);
        }
        while (!frontSpoilers[frontSpoiler].GetComponent<itemsParamters>().possesion)
        {
            frontSpoiler = (frontSpoiler - 1) % frontSpoilers.Length;
        }

        frontSpoilers[frontSpoiler].SetActive(true);
        return frontSpoiler;
    }
    public int setValidRear()
    {
       
        foreach (var spoiler in rearSpoilers)
        {
            spoiler.SetActive(false);
        }

        while (!rearSpoilers[rearSpoiler].GetComponent<itemsParamters>().possesion)
        {
            rearSpoiler = (rearSpoiler - 1) % rearSpoilers.Length;
        }
        rearSpoilers[rearSpoiler].SetActive(true);
        return rearSpoiler;
    }


    void Update()
    {
    }

}
