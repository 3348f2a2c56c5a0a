/*
 * Drives a purchase panel. Buttons fill in itemType, price and the ids, then checkAndSet shows
 * either the confirmation view or the too-expensive view. buyIt checks cash against price again,
 * hands the purchase to the container or component that matches itemType, deducts the price, saves
 * the settings and hides the panel. When cash is short it instead asks MainMenu_CarControler to
 * fall back to the last valid selections. The static Hide action hides every enabled Buy panel at
 * once.
 */
using System;
using UnityEngine;

public class Buy : MonoBehaviour
{
    public GameObject tooExpensive;
    public GameObject acceptation;
    public GameObject priceEX_textmesh;
    public GameObject priceACC_textmesh;
    public GameObject panel;
    public int price;
    public bool locked;

    public itemTypes itemType;
    /// <summary>
    /// Item index: the car prefab index for cars, and the paint, neon or wheel index for those
    /// types.
    /// </summary>
    public int materialId;
    public int currentCarId;
    /// <summary>
    /// Used instead of materialId for spoilers and abilities.
    /// </summary>
    public int itemId;
    private void Start()
    {
        OnHide();
        updateTextPrice();
    }

    /// <summary>
    /// Returns 1 when the purchase went through and 0 when cash was short; both paths hide the
    /// panel.
    /// </summary>
    public int buyIt()
    {
        string name = string.Empty;
        if (itemType == itemTypes.Car)
        {
            name = "car_" + CarPrefabsContainer.instance[materialId].name;
        }

        Debug.Log(name);


        // Cash equal to the price is enough: a price of 500 with 500 cash buys and leaves 0.
        if (price > GameSettings.Cash)
        {
            MainMenuControler.instance.NeedMoreCash(string.Empty);
            MainMenu_CarControler.instance.lastValidCar();
            MainMenu_CarControler.instance.lastValidCarpaint();
            MainMenu_CarControler.instance.LastValidFrontSpoiler();
            MainMenu_CarControler.instance.LastValidRearSpoiler();
            MainMenu_CarControler.instance.lastValidRims();
            OnHide();
            return 0;
        }

        if (itemType == itemTypes.Carpaint)
        {
            CarpaintsContainers.instance.buyAndSave(currentCarId, materialId);
        }
        if (itemType == itemTypes.Neon)
        {
            NeonsContainer.instance.buyAndSave(materialId);
        }
        if (itemType == itemTypes.Rims)
        {
            WheelsContainer.instance.buyAndSave(materialId);
        }
        if (itemType == itemTypes.RearSpoiler)
        {
            MainMenu_CarControler.instance.currentCarObject.GetComponent<AttachSpoiler>().buyAndSave(itemType, itemId);
        }
        if (itemType == itemTypes.FrontSpoiler)
        {
            MainMenu_CarControler.instance.currentCarObject.GetComponent<AttachSpoiler>().buyAndSave(itemType, itemId);
        }
        if (itemType == itemTypes.Car)
        {

            CarPrefabsContainer.instance.buyAndSave();
        }
        if (itemType == itemTypes.Ability)
        {
            GameSettings.abilities[itemId].getNext();
        }
        if (itemType == itemTypes.Nitro)
        {
            FullNitroAdd.instance.addFullNitro();
        }
        if (itemType == itemTypes.TimeShift)
        {
            TimeShiftPackAdd.instance.addTimeShiftPack();
        }
        if (itemType == itemTypes.Health)
        {
            FullHealthPackAdd.instance.addFullHealthPack();
        }

        MainMenu_CarControler.instance.lastValidCarpaint();
        MainMenuControler.instance.checkAchievements();
        // Cash is deducted only after the item was granted, and GameSettings.Save then stores the
        // new balance.
        GameSettings.Cash -= price;
        GameSettings.Save();
        OnHide();
        return 1;

    }

    public void updateTextPrice()
    {
        priceEX_textmesh.GetComponent<TextMesh>().text = price.ToString();
        priceACC_textmesh.GetComponent<TextMesh>().text = price.ToString();
    }

    /// <summary>
    /// Hides the visuals only; OnHide also clears locked.
    /// </summary>
    public void OnHideGFX()
    {
        panel.SetActive(false);
        tooExpensive.SetActive(false);
        acceptation.SetActive(false);
    }
    public void OnHide()
    {
        OnHideGFX();
        locked = false;
    }
    public void setTooExpensive()
    {
        updateTextPrice();
        OnHideGFX();
        panel.SetActive(true);
        tooExpensive.SetActive(true);

    }
    public void setAcceptatione()
    {

        updateTextPrice();
        OnHideGFX();

        panel.SetActive(true);
        acceptation.SetActive(true);
    }
    public void checkAndSet()
    {
        if (GameSettings.Cash >= price)
        {
            setAcceptatione();
        }
        else
        {
            setTooExpensive();
        }

    }

    /// <summary>
    /// Each enabled Buy adds its OnHide, so invoking Hide closes all of them; it is null while no
    /// Buy is enabled.
    /// </summary>
    public static Action Hide;

    private void OnEnable()
    {
        // Added on enable and removed on disable, so disabled panels are not called.
        Hide += OnHide;
    }

    private void OnDisable()
    {
        Hide -= OnHide;
    }

}
