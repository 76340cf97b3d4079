/*
 * Formats DateTime and DateOnly values with fixed day-first patterns. A null DateOnly gives an
 * empty string, so views can show it without first checking for a value.
 */
namespace OBRETIX.Framework.Extensions;

public static class DateDisplayExtensions
{
    public const string DateFormat = "dd.MM.yyyy";
    public const string DateTimeFormat = "dd.MM.yyyy HH:mm";

    public static string ToDisplayDate(this DateTime value)
        => value.ToString(DateFormat);

    public static string ToDisplayDateTime(this DateTime value)
        => value.ToString(DateTimeFormat);

    public static string ToDisplayDate(this DateOnly value)
        => value.ToString(DateFormat);

    public static string ToDisplayDate(this DateOnly? value)
        => value.HasValue ? value.Value.ToString(DateFormat) : string.Empty;
}
