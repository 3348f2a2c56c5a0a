/*
 * `LicensePlate` shows a set of plate objects on a car and follows
 * `LicensePlatesManager.OnChangePlateEvent` while enabled. Each change sets the plates' visibility
 * from `showPlate` and moves their texture offset to the entity's atlas cell. `LicensePlateEntity`
 * describes one plate, adds any saved ownership from PlayerPrefs, and registers itself in the
 * manager's global and per-type lists. `SetPossesion` saves ownership, raises events, and makes a
 * newly owned plate current.
 */
using UnityEngine;

public class LicensePlate : MonoBehaviour
{
    public GameObject[] licensePlates;

    void OnChangePlate(LicensePlateEntity obj)
    {
        foreach (GameObject licensePlate in licensePlates)
        {
            licensePlate.SetActive(obj.showPlate);
            obj.ChangeTexture(licensePlate);
        }
    }

	public static void ChangePlate(LicensePlateEntity obj)
	{
		if (LicensePlatesManager.OnChangePlateEvent != null)
		{
			// Invoked only when the event has a subscriber, since invoking a null delegate throws.
			LicensePlatesManager.OnChangePlateEvent(obj);
		}
	}

    void OnEnable()
    {
        LicensePlatesManager.OnChangePlateEvent += OnChangePlate;
        // Subscribes, then applies the current plate at once, so a newly enabled car shows it
        // without waiting for the next change.
        OnChangePlate(LicensePlatesManager.currentPlate);
    }

    void OnDisable()
    {
        LicensePlatesManager.OnChangePlateEvent -= OnChangePlate;
    }

    void Start()
    {
        foreach (GameObject licensePlate in licensePlates)
        {
            // Start runs after OnEnable, so it keeps the current plate's visibility: id 0 stays hidden.
            licensePlate.SetActive(LicensePlatesManager.currentPlate.showPlate);
        }
    }
}

public class LicensePlateEntity
{
    public float column;
    public float row;

    public int id;
    public bool acces;
    public bool showPlate;

    public string info;
    public int starsNeeded;
    public bool likeFo;
    public bool likeAf;

    public LicensePlateEnum type;

    public LicensePlateEntity(LicensePlateEnum type, int column, int row, int id, string toUnlockInfo, bool defaultItem, int starsNeeded, bool likeAf, bool likeFo)
    {
        // Column and row become texture offsets in steps of 0.25 and -0.125. For example, column
        // 2, row 3 gives (0.5, -0.375).
        this.column = 0.25f * column;
        this.row = -0.125f * row;
        this.id = id;
        this.info = toUnlockInfo;
        this.type = type;
        this.starsNeeded = starsNeeded;
        this.likeFo = likeFo;
        this.likeAf = likeAf;

        // `defaultItem` grants access regardless of saved state. `Load` can only add access, never
        // remove it.
        acces = defaultItem;
        Load();
        // The plate with id 0 is never shown.
        showPlate = id == 0 ? false : true;

        // Add to the global list
		LicensePlatesManager.ListOfLicensePlates.Add(this);

        // Sort by type
        LicensePlatesManager.ListOfLicensePlate_SortedBy_Type[type].Add(this);
    }

    public void ChangeTexture(GameObject obj)
    {
        obj.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(column, row));
    }

    public void ChangeTextureToMystery(GameObject obj)
    {
        obj.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.75f, -0.875f));
    }

    public void Load()
    {
        acces |= PlayerPrefs.GetInt("licenpp" + id, 0) == 1;
    }

    public void SetPossesion(bool acces = true)
    {
        bool newlyOwned = false;

        // newlyOwned is true only on a transition from not owned to owned.
        if (this.acces != acces)
        {
            if (acces)
            {
                newlyOwned = true;
            }
        }

        if (newlyOwned && acces)
        {
            LicensePlatesManager.NewLicensePlates.Add(this);
            LicensePlatesManager.OnNewPlatesEvent();
        }

        this.acces = acces;
        // Id 0 is always saved as owned, whatever `acces` is.
        PlayerPrefs.SetInt("licenpp" + id, (acces || id == 0) ? 1 : 0);

        if (LicensePlatesManager.OnChangePossesionEvent != null)
            LicensePlatesManager.OnChangePossesionEvent(this);

        if (newlyOwned)
        {
            // Only a plate that just became owned is made current; granting a plate that is
            // already owned leaves the current plate unchanged.
            LicensePlatesManager.currentPlate = this;
        }
    }
}
