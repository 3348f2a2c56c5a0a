/*
 * Shop entry button. Start looks up its remote shop entry, copies its promotion into the ShopItem,
 * initializes the item if the settings pass the integrity check, flags a promotion on the main
 * menu and registers with ShopController. Each frame it shows a countdown to midnight while a
 * promotion runs and advances the visibility tracker. A touch records a purchase start and then
 * sends the analytics events of MenuButtonSWRVE. The price setters copy a store price string into
 * the item's text, price and currency.
 */
using System;
using Shop;
using UnityEngine;

public class ShopButton : MenuButtonSWRVE 
{
	public ShopItem shopItem;
	private DateTime timeSpan;
	public bool PureOffer;
    public bool priceSet;
	public VisibilityCheck visibilityCheck;

    public ShopEntry shopEntry;

	//---------------------------------------------- 
	// MonoBehaviour:	
	//---------------------------------------------- 

    void Start() {
		
        // The dictionary indexer throws if remoteName has no entry for the current version.
        shopEntry = ShopDictionaries.shopDictionary_ForCurrentVersion[shopItem.remoteName];

        // Must happen before CheckIntegrity and Init, because both read promotion.
        shopItem.promotion = shopEntry.promotion;

        if (shopItem.CheckIntegrity (transform.name)) {
			shopItem.Init ();
		}

		if (shopItem.promotionOn && MainMenuControler.instance) {
			MainMenuControler.promotion = true;
			MainMenuControler.instance.specialOfferNotify.SetActive (true);
		}

		SingletonBehaviour<ShopController>.instance.shopButtons.Add (this);

		// Created last because the tracker picks the first active renderer at construction, after
		// Init may have hidden the promotion price group.
		visibilityCheck = new VisibilityCheck (this);
	}

    public override void OnTouch()    
	{
		if (SingletonBehaviour<ShopController>.instance.debugMode) {
			// Debug mode consumes the item directly but still goes on with normal click tracking.
			SingletonBehaviour<ShopController>.instance.DebugConsume (shopItem.remoteName);
		}

        visibilityCheck.OnClick();

        // The base call sends the named and extra analytics events after the click is counted.
        base.OnTouch();
    }

    //---------------------------------------------- 
    // MonoBehaviour:
    //---------------------------------------------- 

    // Update is called once per frame
    void Update () {
		if (shopItem != null && shopItem.promotionOn) {
			timeSpan = DateTime.Now;
			if (shopItem.checkTimerTextNull) {
				// Countdown to midnight, e.g. 22:15:20 shows "1h 44m 40s".
				int left = 86400 - (int)timeSpan.TimeOfDay.TotalSeconds;
				shopItem.promotionTimer.text = (left / 3600).ToString () + "h " + (left / 60 % 60).ToString() + "m " + (left % 60).ToString() + "s " ;
			}
		}
        
        if (visibilityCheck != null)visibilityCheck.Update ();

    }

	void OnDisable() {
		if (visibilityCheck == null) {
			return;
		} 
		// One more step when disabled lets a visible item move on to the not-visible state.
		visibilityCheck.Update ();
	}

    //---------------------------------------------- 
    // Currency:
    //---------------------------------------------- 

    public void ChangePrice(string price)
    {
        if (PureOffer) return;

        shopItem.priceText.text = StringTools.AdjustStringPrice(price);
        shopItem.price = StringTools.ParsePricePart(price);
        shopItem.currency = StringTools.ParseCurrencyPart(price);

        // Only this setter marks priceSet; the initial variants fill the same fields without it.
        priceSet = true;
    }

    public void InitialChangePrice(string price)
    {
        if (PureOffer) return;

        shopItem.priceText.text = StringTools.AdjustStringPrice(price);
        shopItem.price = StringTools.ParsePricePart(price);
        shopItem.currency = StringTools.ParseCurrencyPart(price);
    }

    //---------------------------------------------- 
    // Promotion:
    //---------------------------------------------- 

    public void InitialChangePromotionPrice(string price)
    {
        if (PureOffer) return;

        shopItem.promotionPriceText.text = StringTools.AdjustStringPrice(price);
        // The promotion price overwrites the same price and currency fields as the regular price;
        // only the text it writes to differs.
        shopItem.price = StringTools.ParsePricePart(price);
        shopItem.currency = StringTools.ParseCurrencyPart(price);
    }
}
