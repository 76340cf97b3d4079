/*
 * Date display, date and time conversions, weekdays and booking arithmetic, called as an
 * application calls them; tr-TR is set wherever the current culture is read.
 */
using System.Globalization;
using OBRETIX.Framework.Extensions;
using Xunit;

namespace OBRETIX.Tests;

public class DateTests
{
    [Fact]
    public void DisplaysDatesDayFirst()
    {
        // The expected strings assume tr-TR, so the current culture is set before any formatting
        // call.
        CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
        var value = new DateTime(2026, 12, 18, 9, 5, 0);

        Assert.Equal("18.12.2026", value.ToDisplayDate());
        Assert.Equal("18.12.2026 09:05", value.ToDisplayDateTime());
        Assert.Equal("18.12.2026", new DateOnly(2026, 12, 18).ToDisplayDate());
        Assert.Equal("18.12.2026", ((DateOnly?)new DateOnly(2026, 12, 18)).ToDisplayDate());
        // A null DateOnly? formats as an empty string instead of throwing.
        Assert.Equal("", ((DateOnly?)null).ToDisplayDate());
    }

    [Fact]
    public void ConvertsBetweenTextDatesAndTimes()
    {
        CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
        var value = new DateTime(2026, 12, 18, 14, 30, 15);

        // Day.month.year text parses back to the same value, down to the seconds.
        Assert.Equal(value, "18.12.2026 14:30:15".ToDateTime());
        // The global form is year-month-day with a 24-hour time, even though the input is day
        // first.
        Assert.Equal("2026-12-18 14:30:15", "18.12.2026 14:30:15".ToFormatDateTimeGlobal());
        Assert.Equal("2026-12-18", "18.12.2026 14:30:15".ToDateFormatYearMonthDay());
        Assert.Equal(new DateOnly(2026, 12, 18), value.ToDateOnly());
        Assert.Equal(new TimeOnly(14, 30, 15), value.ToTimeOnly());
        // ToClearTime drops the time of day, so 14:30:15 on the 18th becomes midnight on the 18th.
        Assert.Equal(value.Date, value.ToClearTime());
        Assert.Equal(value.Date, new DateOnly(2026, 12, 18).ToDateTime());
    }

    [Fact]
    public void NamesAndFindsWeekdays()
    {
        CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
        var monday = new DateTime(2026, 12, 14);

        // Value 1 is Monday, as in DayOfWeek where Sunday is 0, and the name comes back in
        // Turkish.
        Assert.Equal("Pazartesi", DateExtentions.GetDayOfWeekNameByValue(1));
        Assert.True(DateExtentions.IsExistInDayOfWeek([DayOfWeek.Friday, DayOfWeek.Sunday], DayOfWeek.Sunday));
        Assert.False(DateExtentions.IsExistInDayOfWeek([DayOfWeek.Friday], DayOfWeek.Sunday));
        Assert.True(DateExtentions.IsExistInDayOfWeek(DayOfWeek.Friday, DayOfWeek.Friday));
        Assert.False(DateExtentions.IsExistInDayOfWeek(DayOfWeek.Friday, DayOfWeek.Monday));
        // 14 December 2026 is a Monday, so the next Wednesday is two days later, the 16th.
        Assert.Equal(monday.AddDays(2), DateExtentions.FindDayInDateRange(monday, DayOfWeek.Wednesday));
    }

    [Fact]
    public void FindDayInDateRangeGivesAWeekLaterWhenStartIsOnTheDay()
    {
        var monday = new DateTime(2026, 12, 14);
        // The start day itself is never counted, so asking for the start's own weekday gives the
        // same day a week later.
        Assert.Equal(monday.AddDays(7), DateExtentions.FindDayInDateRange(monday, DayOfWeek.Monday));
    }

    [Fact]
    public void DoesBookingArithmetic()
    {
        var start = new DateTime(2026, 12, 18, 10, 0, 0);
        // Used only as the reference date for the ages; it is never compared with start.
        var end = new DateTime(2026, 1, 1);

        // 90.5 minutes counts as 90, because only whole minutes are kept.
        Assert.Equal(90, DateExtentions.GetMinutesBeetweenTwoDates(start, start.AddMinutes(90.5)));
        Assert.Equal(2, DateExtentions.GetDaysBeetweenTwoDates(start, start.AddDays(2.5)));
        // 3653 and 731 days, each divided by 365.
        var ages = new List<DateTime> { new(2016, 1, 1), new(2024, 1, 1) }.CalculateChildAges(end);
        // The quotients do not terminate, so they are rounded to four places, e.g. 3653 / 365 =
        // 10.00821… gives 10.0082.
        Assert.Equal([10.0082m, 2.0027m], ages.Select(a => Math.Round(a, 4)));
        // The second time, 02:00, is earlier than 22:00, and the expected end falls on the next
        // date, 19 December, with no time part.
        Assert.Equal(new DateTime(2026, 12, 19), DateExtentions.CalculateEndDate(start, new TimeOnly(22, 0), new TimeOnly(2, 0)));
        // A check-in 2.5 days away lies inside a 3-day deadline; the half-day margin keeps the
        // result stable while the clock moves during the test.
        Assert.True(((int?)3).IsDeadline(DateTime.Now.AddDays(2.5)));
    }

    [Fact]
    public void IsDeadlineIsFalseForNullNegativeOrLaterCheckIn()
    {
        var past = DateTime.Now.AddDays(-1);

        // A null deadline, a negative deadline, and a check-in 3.5 days away, beyond the 3-day
        // window, all give false.
        Assert.False(((int?)null).IsDeadline(past));
        Assert.False(((int?)-1).IsDeadline(past));
        Assert.False(((int?)3).IsDeadline(DateTime.Now.AddDays(3.5)));
    }
}
