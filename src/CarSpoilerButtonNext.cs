/*
 * Menu button that moves the current car to its next rear or front spoiler, as picked by `rear`,
 * and writes that spoiler's name on the label. If the newly selected spoiler is not owned, it
 * fills the buy panel with car id, item id and price and then calls `checkAndSet`. `updateName`
 * does not advance; it returns to the last valid spoiler and shows that name.
 */
using UnityEngine;

public class CarSpoilerButtonNext: ItemMenuButton
{
    public bool rear = true;

    private void Awake()
    {
    }

    public void Start()
    {

    }

    public override void updateName()
    {
        // `rear` chooses the spoiler list for both the controller call and the name lookup: `true`
        // uses rear spoilers, `false` uses front ones.
        if(rear)
        {
            MainMenu_CarControler.instance.LastValidRearSpoiler();
            name.GetComponent<TextMesh>().text = MainMenu_CarControler.instance.nameRearSpoiler();
        }
        else
        {
            MainMenu_CarControler.instance.LastValidFrontSpoiler();
            name.GetComponent<TextMesh>().text = MainMenu_CarControler.instance.nameFrontSpoiler();
        }
    }
    
    public override void OnTouch()
    {
        // The buy panel is hidden before the next spoiler is chosen. It is filled again below only
        // when that spoiler is not owned.
        buyPanel.GetComponent<Buy>().OnHide();

        if(rear)
        {
            buyPanel.GetComponent<Buy>().itemType = itemTypes.RearSpoiler;
            
            int id = MainMenu_CarControler.instance.nextRearSpoiler();
            // The index comes from the controller, but the name is read from the `AttachSpoiler`
            // component on the current car object.
            name.GetComponent<TextMesh>().text = MainMenu_CarControler.instance.currentCarObject.GetComponent<AttachSpoiler>().nameRearSpoiler();

            // `id` indexes `rearSpoilers` on the current car. Ownership is read from that
            // spoiler's `itemsParamters.possesion`.
            if (!MainMenu_CarControler.instance.currentCarObject.GetComponent<AttachSpoiler>().rearSpoilers[id].GetComponent<itemsParamters>().possesion)
            {
                buyPanel.GetComponent<Buy>().currentCarId = MainMenu_CarControler.instance.currentCar;
                buyPanel.GetComponent<Buy>().itemId = id;
                buyPanel.GetComponent<Buy>().price = MainMenu_CarControler.instance.currentCarObject.GetComponent<AttachSpoiler>().rearSpoilers[id].GetComponent<itemsParamters>().price;
                // `checkAndSet` runs only after car id, item id, price and item type are all set.
                buyPanel.GetComponent<Buy>().checkAndSet();
            }
        }
        else
        {
            buyPanel.GetComponent<Buy>().itemType = itemTypes.FrontSpoiler;
            
            int id = MainMenu_CarControler.instance.nextFrontSpoiler();
            name.GetComponent<TextMesh>().text = MainMenu_CarControler.instance.currentCarObject.GetComponent<AttachSpoiler>().nameFrontSpoiler();

            if (!MainMenu_CarControler.instance.currentCarObject.GetComponent<AttachSpoiler>().frontSpoilers[id].GetComponent<itemsParamters>().possesion)
            {
                buyPanel.GetComponent<Buy>().currentCarId = MainMenu_CarControler.instance.currentCar;
                buyPanel.GetComponent<Buy>().itemId = id;
                buyPanel.GetComponent<Buy>().price = MainMenu_CarControler.instance.currentCarObject.GetComponent<AttachSpoiler>().frontSpoilers[id].GetComponent<itemsParamters>().price;
                buyPanel.GetComponent<Buy>().checkAndSet();
            }
        }
    }
}
