/*
 * Converts between dates, times and strings, and does day-of-week and date-span arithmetic. Some
 * of it feeds booking logic: child ages at an end date, the next matching weekday, and deadline
 * checks against the current clock.
 */
namespace OBRETIX.Framework.Extensions;

public static class DateExtentions
{
    public static DateTime ToDateTime(this DateOnly dateOnly)
        => new DateTime(dateOnly.Year, dateOnly.Month, dateOnly.Day);

    /// <summary>
    /// This parses with the current culture. Text that cannot be parsed throws FormatException, and
    /// a null string gives DateTime.MinValue. The two string formatters below depend on this.
    /// </summary>
    public static DateTime ToDateTime(this string dateTime)
        => Convert.ToDateTime(dateTime);

    public static string ToFormatDateTimeGlobal(this string dateTime)
        => ToDateTime(dateTime).ToString("yyyy-MM-dd HH:mm:ss");

    public static DateOnly ToDateOnly(this DateTime dateTime)
        => DateOnly.FromDateTime(dateTime);

    public static TimeOnly ToTimeOnly(this DateTime dateTime)
        => TimeOnly.FromDateTime(dateTime);

    public static DateTime ToClearTime(this DateTime dateTime)
        => new(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0);

    public static string ToDateFormatYearMonthDay(this string datetime)
        => ToDateTime(datetime).ToString("yyyy-MM-dd");

    /// <summary>
    /// The cast accepts any int, with 0 as Sunday. Values outside 0–6 make GetDayName throw. The
    /// name is in the current culture's language.
    /// </summary>
    public static string GetDayOfWeekNameByValue(int dayOfWeekValue)
    {
        DayOfWeek dayOfWeek = (DayOfWeek)dayOfWeekValue;
        return System.Globalization.DateTimeFormatInfo.CurrentInfo.GetDayName(dayOfWeek);
    }

    public static bool IsExistInDayOfWeek(List<DayOfWeek> dayOfWeeks, DayOfWeek dayOfWeek)
    {
        foreach (var day in dayOfWeeks)
        {
            if (day == dayOfWeek)
                return true;
        }
        return false;
    }

    public static bool IsExistInDayOfWeek(DayOfWeek dayOfWeeks, DayOfWeek dayOfWeek)
    {
        if (dayOfWeeks == dayOfWeek)
            return true;
        return false;
    }

    /// <summary>
    /// The casts cut off fractional minutes and fractional days. Both results are negative when
    /// endDate comes before startDate.
    /// </summary>
    public static int GetMinutesBeetweenTwoDates(DateTime startDate, DateTime endDate)
        => (int)(endDate - startDate).TotalMinutes;

    public static int GetDaysBeetweenTwoDates(DateTime startDate, DateTime endDate)
        => (endDate - startDate).Days;

    /// <summary>
    /// If startDate already falls on endDay, the result is a week later. Otherwise the loop tries
    /// offsets 0–6, one for each DayOfWeek value. For example, a Monday start with Wednesday as
    /// endDay gives start plus 2 days.
    /// </summary>
    public static DateTime? FindDayInDateRange(DateTime startDate, DayOfWeek endDay)
    {
        if (startDate.DayOfWeek == endDay)
            return startDate.AddDays(7);

        var days = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>();
        int i = 0;
        foreach (DayOfWeek day in days)
        {
            var date = startDate.AddDays(i);
            if (date.DayOfWeek == endDay)
            {
                return startDate.AddDays(i);
            }

            i++;
        }

        return null;
    }

    /// <summary>
    /// This divides by 365 with no leap-year correction. For example, 3652 days gives about 10.005.
    /// </summary>
    public static decimal CalculateChildAge(this DateTime childBirthDate, DateTime endDate)
        => Convert.ToDecimal((endDate - childBirthDate).TotalDays / 365);

    public static List<decimal> CalculateChildAges(this List<DateTime> childAges, DateTime endDate)
    {
        var currentAges = new List<decimal>();
        foreach (var childAge in childAges)
        {
            currentAges.Add(childAge.CalculateChildAge(endDate));
        }

        return currentAges;
    }

    /// <summary>
    /// TimeOnly subtraction wraps around midnight, so a 22:00 start and a 02:00 end give a 4-hour
    /// span and the next day. The time part is dropped from the result.
    /// </summary>
    public static DateTime CalculateEndDate(DateTime startDate, TimeOnly startTime, TimeOnly endTime)
    {
        var newDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startTime.Hour, startTime.Minute, 0);
        var diff = endTime - startTime;
        DateTime endDate = newDate.AddHours(diff.Hours);
        endDate = endDate.AddMinutes(diff.Minutes);
        return endDate.Date;
    }

    /// <summary>
    /// A null deadline makes both comparisons false, so the result is false. The result is true
    /// when check-in is within the deadline's days from now. For example, a deadline of 3 with
    /// check-in 2.5 days away gives true, and a check-in already past also gives true.
    /// </summary>
    public static bool IsDeadline(this int? deadline, DateTime checkInDate)
    {
        if (deadline < 0)
            return false;

        var total = checkInDate - DateTime.Now;
        if (deadline >= total.TotalDays)
            return true;
        return false;
    }
}
