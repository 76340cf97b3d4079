/*
 * Deep-copies an object through JSON.
 */
using OBRETIX.Framework.Extensions;
using Xunit;

namespace OBRETIX.Tests;

public class ObjectTests
{
    public class Booking
    {
        public string Guest { get; set; } = "";
        /// <summary>
        /// The default list differs from the source's, so a copy that skipped Rooms would fail the
        /// value check.
        /// </summary>
        public List<int> Rooms { get; set; } = [1];
    }

    [Fact]
    public void CloneJsonMakesANewObjectWithEqualValues()
    {
        var source = new Booking { Guest = "Ayşe", Rooms = [2, 3] };

        var copy = source.CloneJson();

        Assert.NotSame(source, copy);
        // A separate list shows that nested objects are copied too, not shared.
        Assert.NotSame(source.Rooms, copy!.Rooms);
        Assert.Equal("Ayşe", copy.Guest);
        Assert.Equal([2, 3], copy.Rooms);
        // A null source gives null instead of throwing.
        Assert.Null(((Booking?)null).CloneJson());
    }
}
