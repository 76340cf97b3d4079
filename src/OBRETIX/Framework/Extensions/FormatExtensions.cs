/*
 * Wraps Convert for bool, int, decimal and double conversions, and formats nullable decimals and
 * prices by currency code.
 */
namespace OBRETIX.Framework.Extensions;

public static class FormatExtensions
{
    public static bool ToBoolen(this int value) => Convert.ToBoolean(value);

    /// <summary>
    /// A null string gives false. Other input is accepted only as "True" or "False" in any case;
    /// anything else throws FormatException.
    /// </summary>
    public static bool ToBoolen(this string value)
    {
        if (value is null)
            return default;
        return Convert.ToBoolean(value);
    }

    public static int ToInt32(this bool value) => Convert.ToInt32(value);

    public static int ToInt32(this string value) => Convert.ToInt32(value);

    public static decimal ToDecimal(this double value) => Convert.ToDecimal(value);

    public static decimal ToDecimal(this string value) => Convert.ToDecimal(value);

    public static double ToDouble(this decimal value) => Convert.ToDouble(value);

    /// <summary>
    /// The number is formatted in the current culture, then commas become dots, so 12,5 becomes
    /// "12.5". A null value gives "".
    /// </summary>
    public static string ToFormatDecimal(this decimal? value) => value.HasValue ? value.Value.ToString().Replace(",", ".") : "";

    public static string ToFormatPrice(this decimal value, string? currencyCode = null)
    {
        // A null code returns "Undefined." with a period. An unknown code falls through to
        // "Undefined" without one.
        if (currencyCode is null)
            return "Undefined.";

        if (currencyCode == "TRY")
            return value.ToString("C", new System.Globalization.CultureInfo("tr-TR"));

        if (currencyCode == "USD")
            return value.ToString("C", new System.Globalization.CultureInfo("en-US"));

        if (currencyCode == "GPB")
            return value.ToString("C", new System.Globalization.CultureInfo("en-GB"));

        // fr-FR gives something like "1 234,56 €". The regex turns every space into a dot, which
        // gives "1.234,56.€". The slice then drops ".€" and adds the symbol back, which gives
        // "1.234,56€".
        if (currencyCode == "EUR")
        {
            var price = value.ToString("C", new System.Globalization.CultureInfo("fr-FR"));
            var symbol = price.Last();
            price = System.Text.RegularExpressions.Regex.Replace(price, @"[\s\0]+", ".");
            price = $"{price[0..^2]}{symbol}";
            return price;
        }

        return "Undefined";
    }

    /// <summary>
    /// This truncates toward zero, so -2.7 becomes -2.
    /// </summary>
    public static decimal TruncateDecimals(this decimal value) => Math.Truncate(value);
}
