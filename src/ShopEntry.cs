using System;

namespace Shop
{
    /// <summary>
    /// Remote settings of one store product; a null promotion means the product is never promoted.
    /// </summary>
    public class ShopEntry
    {
        public Promotion promotion;

        /// <summary>
        /// The promotion runs on a day of year where (promotionDay + day) divides by an interval.
        /// </summary>
        [Serializable]
        public class Promotion
        {
            public int[] promotionIntervals;
            public int promotionDay;
        }
    }
}
