/*
 * Value conversions and prices by currency code, called as an application calls them; tr-TR is
 * set wherever the current culture is read.
 */
using System.Globalization;
using OBRETIX.Framework.Extensions;
using Xunit;

namespace OBRETIX.Tests;

public class FormatTests
{
    [Fact]
    public void ConvertsValues()
    {
        CultureInfo.CurrentCulture = new CultureInfo("tr-TR");

        Assert.True(1.ToBoolen());
        Assert.True("true".ToBoolen());
        Assert.Equal(1, true.ToInt32());
        Assert.Equal(42, "42".ToInt32());
        Assert.Equal(2.5m, 2.5d.ToDecimal());
        // Under tr-TR the comma is the decimal separator, so "12,5" reads as 12.5.
        Assert.Equal(12.5m, "12,5".ToDecimal());
        Assert.Equal(2.5d, 2.5m.ToDouble());
        // The output uses a dot even under tr-TR, so it does not follow the current culture's
        // separator.
        Assert.Equal("12.5", ((decimal?)12.5m).ToFormatDecimal());
        Assert.Equal("", ((decimal?)null).ToFormatDecimal());
        // Truncation goes toward zero: -2.7 becomes -2, not -3.
        Assert.Equal(-2m, (-2.7m).TruncateDecimals());
    }

    [Fact]
    public void ToBoolenGivesFalseForNullAndThrowsOnOtherText()
    {
        // The null-forgiving operator only silences the compiler; a null string gives false.
        Assert.False(((string?)null)!.ToBoolen());
        // Text other than a boolean literal such as "true" is rejected rather than read as false.
        Assert.Throws<FormatException>(() => "evet".ToBoolen());
    }

    [Fact]
    public void FormatsPricesByCurrencyCode()
    {
        Assert.Equal("₺1.234,56", 1234.56m.ToFormatPrice("TRY"));
        Assert.Equal("$1,234.56", 1234.56m.ToFormatPrice("USD"));
        // The pound sign is chosen by the code "GPB".
        Assert.Equal("£1,234.56", 1234.56m.ToFormatPrice("GPB"));
        Assert.Equal("1.234,56€", 1234.56m.ToFormatPrice("EUR"));
        // With no code the result is "Undefined." with a full stop; an unknown code gives
        // "Undefined" without one.
        Assert.Equal("Undefined.", 1234.56m.ToFormatPrice());
        Assert.Equal("Undefined", 1234.56m.ToFormatPrice("JPY"));
    }
}
