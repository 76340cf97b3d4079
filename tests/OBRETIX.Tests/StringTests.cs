/*
 * Text cleaning and reshaping, and the loose comparison of Turkish text; tr-TR is set where the
 * current culture is read.
 */
using System.Globalization;
using OBRETIX.Framework.Extensions;
using Xunit;

namespace OBRETIX.Tests;

public class StringTests
{
    [Fact]
    public void CleansAndReshapesText()
    {
        CultureInfo.CurrentCulture = new CultureInfo("tr-TR");

        // Each Turkish letter maps to its nearest ASCII letter and keeps its case, so Ğ becomes G
        // and ı becomes i.
        Assert.Equal("Isik Guzel cos", "Işık Ğüzel çöş".TurkishCharacterToEnglish());
        Assert.Equal("Ab", "A-12b".RemoveDigitFromString());
        Assert.Equal("Merhaba dünya", "<p>Merhaba <b>dünya</b></p>".RemoveHtmlCharactersFromString());
        // Spaces and punctuation go, while ASCII letters, digits, underscores and dots stay; "Ç"
        // is dropped rather than transliterated.
        Assert.Equal("aysaati_1.0", "Çay saati_1.0!".RemoveSpecialCharactersFromString());
        Assert.Equal("Mer", "Merhaba".SubstringSafe(3));
        // A length past the end gives the whole string instead of throwing.
        Assert.Equal("Merhaba", "Merhaba".SubstringSafe(10));
        // Under tr-TR the capital of "i" is the dotted "İ", so the result depends on the current
        // culture.
        Assert.Equal("İstanbul", "istanbul".FirstCharToUpper());
        Assert.Equal("<b>x</b>", "<b>x</b>".ToHtmlString().Value);
        Assert.Equal("45", "12345".GetLastCharacters(2));
        Assert.Equal("12345", "12345".GetLastCharacters(9));
        Assert.Equal("x", "a[x]b".GetStrBetweenTags("[", "]"));
        // The end tag is looked for only after the start tag, so a "]" in front of the "[" is
        // ignored.
        Assert.Equal("x", "]a[x]b".GetStrBetweenTags("[", "]"));
        // Text is lowercased and transliterated, and the spaces between words stay.
        Assert.Equal("isik cigdem unlu", "IŞIK Çiğdem ÜNLÜ".NormalizeStr());
        Assert.Equal("AddressCity", "Address.City".NormalizeKey());
        // Underscores and hyphens split the words; each word gets a capital first letter and the
        // rest lowercase.
        Assert.Equal("FirstNameX", "first_NAME-x".ToPascalCase());
    }

    [Fact]
    public void MissingInputThrowsOrGivesNull()
    {
        Assert.Throws<ArgumentNullException>(() => ((string?)null)!.FirstCharToUpper());
        // Assert.Throws matches the exact type, so empty input throws ArgumentException itself,
        // unlike null input.
        Assert.Throws<ArgumentException>(() => "".FirstCharToUpper());
        // With no end tag after the start tag the result is null.
        Assert.Null("a[x".GetStrBetweenTags("[", "]"));
        Assert.Null("]a[x".GetStrBetweenTags("[", "]"));
    }

    [Fact]
    public void ComparesTurkishTextLoosely()
    {
        // Comparison form: lowercased, Turkish letters in ASCII, and whitespace removed.
        Assert.Equal("suleoz", StringExtensions.NormalizeForComparison("Şule Öz"));
        Assert.True(StringExtensions.IsTextEquivalent("Şule Öz", "sule oz"));
        Assert.False(StringExtensions.IsTextEquivalent("Şule Öz", "Sule Ak"));
        // Null or blank text never counts as equivalent, not even to itself.
        Assert.False(StringExtensions.IsTextEquivalent(null, null));
        Assert.False(StringExtensions.IsTextEquivalent("Şule", " "));
    }
}
