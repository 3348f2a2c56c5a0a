using System.Collections.Generic;

namespace Shop
{
    public static class ShopDictionaries
    {
        /// <summary>
        /// Shop entries by the store's remote product name, one for each ShopItem.Products.
        /// </summary>
        public static Dictionary<string, ShopEntry> shopDictionary_ForCurrentVersion = new Dictionary<string, ShopEntry>
        {
            { "save_me", new ShopEntry() },
            { "gold", new ShopEntry { promotion = new ShopEntry.Promotion { promotionIntervals = new[] { 7 }, promotionDay = 1 } } },
            { "secret", new ShopEntry() },
            { "double", new ShopEntry() },
            { "health_pack", new ShopEntry() }
        };
    }
}
