/*
 * Shows one car on the garage turntable and lets menu buttons step through cars, paints, rims,
 * neons and spoilers. GetSettingsForCar replaces the shown copy with a fresh instance of the
 * chosen prefab and applies that car's saved parts. next and previous steps only change what is
 * shown. The lastValid methods commit a choice: they keep and save it per car, or fall back to the
 * saved choice. Update spins the shown car at the speed slowCar or fastCar picked.
 */
using UnityEngine;

/// <summary>
/// The garage's car on its turntable: steps through cars and their parts and keeps the chosen owned
/// ones per car in PlayerPrefs. Every step returns the index the calling button shows.
/// </summary>
public class MainMenu_CarControler : MonoBehaviour {
    /// <summary>
    /// Set in Awake; the latest instance wins.
    /// </summary>
    public static MainMenu_CarControler instance;
    public int currentCar;
    public GameObject currentCarObject;
    /// <summary>
    /// Turntable speeds in degrees a second; slowCar picks the slow one while a part is chosen.
    /// </summary>
    public float fastSpeed = 20;
    public float slowSpeed = 5;
    /// <summary>
    /// The current turntable speed; it starts at fastSpeed.
    /// </summary>
    float speed;

    void Awake()
    {
        instance = this;
        speed = fastSpeed;
    }

    void Start()
    {
        // The active car defaults to 0, which the container always marks as owned.
        GetSettingsForCar(PlayerPrefs.GetInt("CarActive", 0));
    }

    void Update()
    {
        if (currentCarObject != null)
        {
            // The car turns about its own up axis; at 20 degrees a second and a 0.05 s frame, that
            // is 1 degree.
            currentCarObject.transform.Rotate(Vector3.up, speed * Time.deltaTime);
        }
    }

    public void slowCar()
    {
        speed = slowSpeed;
    }

    public void fastCar()
    {
        speed = fastSpeed;
    }

    /// <summary>
    /// Shows car i with the paint, rims, neon and spoilers saved for it.
    /// </summary>
    public void GetSettingsForCar(int i)
    {
        if (currentCarObject != null)
        {
            // The old copy is destroyed so only one car is ever shown.
            Destroy(currentCarObject);
        }
        currentCar = i;
        // prefabId follows the shown car, so buying and the spoiler keys apply to it.
        CarPrefabsContainer.instance.prefabId = i;
        currentCarObject = Instantiate(CarPrefabsContainer.instance.cars[i], transform.position, transform.rotation) as GameObject;
        currentCarObject.transform.parent = transform;
        // The prefab may be inactive, so the copy is activated here; its components wake at this
        // point.
        currentCarObject.SetActive(true);

        AttachSpoiler spoiler = currentCarObject.GetComponent<AttachSpoiler>();
        // load runs first because it fills rearSpoiler and frontSpoiler, which the next two calls
        // apply.
        spoiler.load();
        spoiler.setFromIndexRearSpoiler(spoiler.rearSpoiler);
        spoiler.setFromIndexFrontSpoiler(spoiler.frontSpoiler);
        // Each part is restored from a key ending in the car index, defaulting to entry 0.
        currentCarObject.GetComponent<CarPaintChange>().setFromIndex(PlayerPrefs.GetInt("CarpaintActive" + i, 0));
        currentCarObject.GetComponent<AttachWheels>().setFromIndex(PlayerPrefs.GetInt("RimsActive" + i, 0));
        currentCarObject.GetComponent<AttachNeon>().setFromIndex(PlayerPrefs.GetInt("NeonActive" + i, 0));
        // CarStats is optional; when there is none, the panel update is skipped.
        CarStats stats = FindObjectOfType<CarStats>();
        if (stats != null)
        {
            stats.UpdatePanel(i);
        }
    }

    public int nextLoopCar()
    {
        // Wraps past the end: with 3 cars, stepping from 2 goes to 0.
        GetSettingsForCar((currentCar + 1) % CarPrefabsContainer.instance.cars.Count);
        return currentCar;
    }

    public int previousLoopCar()
    {
        // Count is added before the modulo so the result never goes negative: with 3 cars,
        // stepping back from 0 gives (3 + 0 - 1) % 3 = 2.
        GetSettingsForCar((CarPrefabsContainer.instance.cars.Count + currentCar - 1) % CarPrefabsContainer.instance.cars.Count);
        return currentCar;
    }

    /// <summary>
    /// Keeps the shown car as the chosen one when it is owned, else shows the chosen one again.
    /// </summary>
    public int lastValidCar()
    {
        if (CarPrefabsContainer.instance[currentCar].possesion)
        {
            PlayerPrefs.SetInt("CarActive", currentCar);
        }
        else
        {
            // Reloads the saved active car, so currentCar and the shown model both fall back to
            // it.
            GetSettingsForCar(PlayerPrefs.GetInt("CarActive", 0));
        }
        return currentCar;
    }

    public int nextLoopCarPaint()
    {
        return currentCarObject.GetComponent<CarPaintChange>().setLoop();
    }

    public int previousLoopCarPaint()
    {
        return currentCarObject.GetComponent<CarPaintChange>().setPreviousLoop();
    }

    public int lastValidCarpaint()
    {
        // setValid returns the index it settles on; that index is saved for this car and returned
        // to the button.
        int i = currentCarObject.GetComponent<CarPaintChange>().setValid();
        PlayerPrefs.SetInt("CarpaintActive" + currentCar, i);
        return i;
    }

    public int nextLoopRim()
    {
        return currentCarObject.GetComponent<AttachWheels>().setLoop();
    }

    public int previousLoopRim()
    {
        return currentCarObject.GetComponent<AttachWheels>().setPreviousLoop();
    }

    public int lastValidRims()
    {
        int i = currentCarObject.GetComponent<AttachWheels>().setValid();
        PlayerPrefs.SetInt("RimsActive" + currentCar, i);
        return i;
    }

    public int nextLoopNeon()
    {
        return currentCarObject.GetComponent<AttachNeon>().setLoop();
    }

    public int previousLoopNeon()
    {
        return currentCarObject.GetComponent<AttachNeon>().setPrevious();
    }

    public int lastValidNeon()
    {
        int i = currentCarObject.GetComponent<AttachNeon>().setValid();
        PlayerPrefs.SetInt("NeonActive" + currentCar, i);
        return i;
    }

    public int nextRearSpoiler()
    {
        return currentCarObject.GetComponent<AttachSpoiler>().setNextRearSpoiler();
    }

    public int nextFrontSpoiler()
    {
        return currentCarObject.GetComponent<AttachSpoiler>().setNextFrontSpoiler();
    }

    /// <summary>
    /// Saved under AttachSpoiler's own key, which its load reads back.
    /// </summary>
    public int LastValidRearSpoiler()
    {
        int i = currentCarObject.GetComponent<AttachSpoiler>().setValidRear();
        // The key is built from prefabId, the shown car set by GetSettingsForCar, plus the spoiler
        // type's name.
        PlayerPrefs.SetInt("SpoilerActive" + CarPrefabsContainer.instance.prefabId + " " + itemTypes.RearSpoiler, i);
        return i;
    }

    public int LastValidFrontSpoiler()
    {
        int i = currentCarObject.GetComponent<AttachSpoiler>().setValidFront();
        PlayerPrefs.SetInt("SpoilerActive" + CarPrefabsContainer.instance.prefabId + " " + itemTypes.FrontSpoiler, i);
        return i;
    }

    public string nameRearSpoiler()
    {
        return currentCarObject.GetComponent<AttachSpoiler>().nameRearSpoiler();
    }

    public string nameFrontSpoiler()
    {
        return currentCarObject.GetComponent<AttachSpoiler>().nameFrontSpoiler();
    }
}
