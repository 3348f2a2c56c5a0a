// Replacement for the Swrve SDK's IAP rewards: the currencies and items one purchase gives.
using System.Collections.Generic;

public class IapRewards
{
    public readonly Dictionary<string, long> Currencies = new Dictionary<string, long>();
    public readonly Dictionary<string, long> Items = new Dictionary<string, long>();

    public IapRewards(string currency, long amount)
    {
        AddCurrency(currency, amount);
    }

    public void AddCurrency(string currency, long amount)
    {
        Currencies[currency] = Currencies.GetValueOrDefault(currency) + amount;
    }

    public void AddItem(string item, long amount)
    {
        Items[item] = Items.GetValueOrDefault(item) + amount;
    }
}
