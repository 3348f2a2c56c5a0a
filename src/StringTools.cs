/// <summary>
/// Splits a store price string, such as "$1.99" or "1,99 €", into its number and currency.
/// </summary>
public static class StringTools
{
    static readonly char[] digits = "0123456789".ToCharArray();

    public static string AdjustStringPrice(string price)
    {
        return price.Trim();
    }

    /// <summary>
    /// From the first digit to the last, e.g. "1.99" of "$1.99".
    /// </summary>
    public static string ParsePricePart(string price)
    {
        int start = price.IndexOfAny(digits);
        return price.Substring(start, price.LastIndexOfAny(digits) - start + 1);
    }

    /// <summary>
    /// What is left around the number, e.g. "€" of "1,99 €".
    /// </summary>
    public static string ParseCurrencyPart(string price)
    {
        return price.Replace(ParsePricePart(price), string.Empty).Trim();
    }
}
