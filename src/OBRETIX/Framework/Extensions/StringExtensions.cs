/*
 * Cleans, trims and reshapes text for display and keys. It also compares Turkish text loosely:
 * NormalizeForComparison folds case, dotless and dotted i, and accents before IsTextEquivalent
 * compares.
 */
using Microsoft.AspNetCore.Html;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace OBRETIX.Framework.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Maps the twelve Turkish-specific letters one by one and leaves every other character
    /// unchanged.
    /// </summary>
    public static string TurkishCharacterToEnglish(this string text)
    {
        char[] turkish = { 'ı', 'ğ', 'İ', 'Ğ', 'ç', 'Ç', 'ş', 'Ş', 'ö', 'Ö', 'ü', 'Ü' };
        char[] english = { 'i', 'g', 'I', 'G', 'c', 'C', 's', 'S', 'o', 'O', 'u', 'U' };
        for (int i = 0; i < turkish.Length; i++)
            text = text.Replace(turkish[i], english[i]);
        return text;
    }

    /// <summary>
    /// The pattern removes hyphens as well as digits, so "A-12b" becomes "Ab".
    /// </summary>
    public static string RemoveDigitFromString(this string text) => Regex.Replace(text, @"[\d-]", string.Empty);

    /// <summary>
    /// The lazy match removes each tag on its own, from "&lt;" to the next "&gt;", and keeps the
    /// text between tags. Null or empty input gives "".
    /// </summary>
    public static string RemoveHtmlCharactersFromString(this string input) => string.IsNullOrEmpty(input) ? "" : Regex.Replace(input, "<.*?>", String.Empty);

    /// <summary>
    /// Only ASCII letters, digits, "." and "_" are kept, so Turkish letters and spaces are removed.
    /// </summary>
    public static string RemoveSpecialCharactersFromString(this string text)
    {
        var builder = new StringBuilder();
        foreach (char c in text)
        {
            if ((c >= '0' && c <= '9') ||
                (c >= 'A' && c <= 'Z') ||
                (c >= 'a' && c <= 'z') ||
                c == '.' ||
                c == '_')
                builder.Append(c);
        }

        return builder.ToString();
    }
    /// <summary>
    /// A length at or beyond the string's length returns the whole string.
    /// </summary>
    public static string SubstringSafe(this string value, int length)
    {
        if (value.Length < length)
            return value;
        return value.Substring(0, length);
    }

    public static string FirstCharToUpper(this string input)
    {
        if (input is null)
            throw new ArgumentNullException(nameof(input));
        if (input == string.Empty)
            throw new ArgumentException($"{nameof(input)} cannot be empty", nameof(input));
        // The first character is uppercased by the current culture, so under tr-TR "i" becomes
        // "İ".
        return string.Concat(input[0].ToString().ToUpper().AsSpan(), input.AsSpan(1));
    }

    public static HtmlString ToHtmlString(this string value) => new(value);

    public static string GetLastCharacters(this string source, int tail_length)
    {
        if (tail_length >= source.Length)
            return source;

        return source.Substring(source.Length - tail_length);
    }

    /// <summary>
    /// Returns the text after the first startTag, up to the first endTag that follows it. For
    /// example, "a[x]b" with "[" and "]" gives "x". Null comes back when either tag is absent or no
    /// endTag follows the startTag.
    /// </summary>
    public static string? GetStrBetweenTags(this string value, string startTag, string endTag)
    {
        if (value.Contains(startTag) && value.Contains(endTag))
        {
            int start = value.IndexOf(startTag) + startTag.Length;
            int end = value.IndexOf(endTag, start);
            return end < 0 ? null : value.Substring(start, end - start);
        }
        return null;
    }

    public static string NormalizeStr(this string input)
        => input.ToLowerInvariant()
            .Replace("ı", "i")
            .Replace("ğ", "g")
            .Replace("ü", "u")
            .Replace("ş", "s")
            .Replace("ö", "o")
            .Replace("ç", "c");

    public static string NormalizeKey(this string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return string.Empty;

        // char.IsLetterOrDigit is Unicode-aware, so "Address.City" becomes "AddressCity" and
        // Turkish letters are kept.
        return new string(value.Where(char.IsLetterOrDigit).ToArray());
    }

    public static string ToPascalCase(this string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return string.Empty;

        var textInfo = CultureInfo.InvariantCulture.TextInfo;
        // Underscores and hyphens act as word breaks. Each part is lowercased and then
        // title-cased, so "first_NAME-x" becomes "FirstNameX".
        var parts = value
            .Replace('_', ' ')
            .Replace('-', ' ')
            .Split(' ', StringSplitOptions.RemoveEmptyEntries);

        return string.Concat(parts.Select(p =>
        {
            var lower = p.ToLowerInvariant();
            return textInfo.ToTitleCase(lower);
        }));
    }

    public static string NormalizeForComparison(string value)
    {
        // 'ı' → 'i', 'İ' → 'I': folds Turkish spelling variants; the lowercasing below makes both 'i'.
        var normalizedI = value.Replace('ı', 'i').Replace('İ', 'I');
        // FormD splits accented letters into a base letter plus non-spacing marks. The loop drops
        // those marks, along with punctuation and spaces, so "Şule Öz" becomes "suleoz".
        var normalized = normalizedI.Normalize(NormalizationForm.FormD);
        var sb = new StringBuilder(normalized.Length);

        foreach (var c in normalized)
        {
            var cat = CharUnicodeInfo.GetUnicodeCategory(c);
            if (cat is not UnicodeCategory.NonSpacingMark && char.IsLetterOrDigit(c))
                sb.Append(char.ToLowerInvariant(c));
        }

        return sb.ToString();
    }

    public static bool IsTextEquivalent(string? left, string? right)
    {
        // Blank or null input on either side gives false, even when both sides are null.
        if (string.IsNullOrWhiteSpace(left) || string.IsNullOrWhiteSpace(right))
            return false;

        return NormalizeForComparison(left) == NormalizeForComparison(right);
    }
}
