/*
 * Reports virtual currency grants to Swrve through CurrencyGiven, with one public method per
 * currency name; MysteryBox always reports an amount of 1.
 */
using UnityEngine;

public class SWRVE_Currencies : SingletonBehaviour<SWRVE_Currencies>
{
    public bool Inicialized = false;

    void VirtualCurrencyGiving(string givenCurrency, double givenAmount)
    {
        // Gated only by DebugManager.SWRVE_ON; the int amounts from the public methods arrive here
        // widened to double.
        if (DebugManager.SWRVE_ON)
        {
            SwrveComponent.Instance.SDK.CurrencyGiven(givenCurrency, givenAmount);
        }
    }

    public void Gold(int amount)
    {
        VirtualCurrencyGiving("gold", amount);
    }
    public void Health(int amount)
    {
        VirtualCurrencyGiving("health", amount);
    }
    public void Nitro(int amount)
    {
        VirtualCurrencyGiving("nitro", amount);
    }
    public void Shield(int amount)
    {
        VirtualCurrencyGiving("shield", amount);
    }
    public void MysteryBox()
    {
        VirtualCurrencyGiving("mystery box", 1);
    }

    void Update()
    {
        // Sets Inicialized once the SDK reports Initialised.
        if (!Inicialized)
        {
            if (SwrveComponent.Instance.SDK.Initialised)
            {
                Inicialized = true;
            }
        }
    }
}
