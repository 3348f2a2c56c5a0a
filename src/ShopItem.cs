/*
 * Inspector data for one shop product: its text meshes and promotion settings. Init turns
 * promotionOn on when, for any configured interval, the promotion day plus the day of the year
 * divides evenly, or when ShopController forces all promotions; otherwise it hides the promotion
 * price group. remoteProduct then names the discounted product by appending "_sp50".
 */
using System;
using UnityEngine;


[Serializable]
public class ShopItem {
    public Products product;
    public string remoteName;
    public Shop.ShopEntry.Promotion promotion;
    public ShopItemAddon[] addons;
    public TextMesh valueText;
    public TextMesh priceText;
    public TextMesh promotionPriceText;
    public TextMesh promotionTimer;
    public TextMesh title;
    public string price;
    public float price_float;
    public string currency;
    public bool checkValueTextNull = true;
    public bool checkTimerTextNull = true;
    [HideInInspector]
    public bool promotionOn;

    public enum Products{
        SaveMe = 0,
        Gold = 1,
        Secret = 2,
        Double = 3,
        HealthPack =4
    }

    public string remoteProduct {
        
        get {
            if (promotionOn) {
                return remoteName + "_sp50";
            }
            else
            {
                return remoteName;
            }
        }
    }

    public bool CheckIntegrity(string objectName) {
        if (promotion != null) {
            // A promotion with no intervals could never turn on, so it fails the check.
            if (promotion.promotionIntervals.Length == 0) {
                Debug.LogError ("Promotion intervals are not set: " + objectName);
                return false;
            }

            // A promotion also needs a positive day, a promotion price text and, when
            // checkTimerTextNull is set, a timer text.
            if (promotion.promotionDay <= 0 || promotionPriceText == null || (checkTimerTextNull && promotionTimer == null)) {
                Debug.LogError ("Check shop item promotion settings: " + objectName);
                return false;
            } 
        }

        return true;
    }

    public void Init() {
        if (promotion != null) {
            int currentDay = DateTime.Now.DayOfYear;
            foreach (int interval in promotion.promotionIntervals) {
                // For example, promotionDay 3, day of year 97 and interval 5 give 100 % 5 == 0, so
                // the promotion runs; day 98 gives 101, so it does not.
                if (((promotion.promotionDay + currentDay) % interval == 0)  || SingletonBehaviour<ShopController>.instance.forcePromotionAll) {
                    promotionOn = true;
                }
            }
        }

        if (promotionOn == false && promotionPriceText != null) {
            // Hides the parent of the promotion price text, so the whole promotion group
            // disappears.
            promotionPriceText.transform.parent.gameObject.SetActive(false);
        }
    }
}
