/*
 * Encodes a bitmap as PNG and reads it back.
 */
using System.Drawing;
using OBRETIX.Framework.Extensions;
using Xunit;

namespace OBRETIX.Tests;

public class FileTests
{
    [Fact]
    public void EncodesBitmapAsPng()
    {
        using var bitmap = new Bitmap(3, 2);
        // One coloured pixel lets the round trip check pixel data as well as size.
        bitmap.SetPixel(1, 1, Color.FromArgb(255, 200, 40, 10));

        var bytes = bitmap.BitmapToByteArray();

        // The output must start with the fixed eight-byte signature that every PNG file carries.
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, bytes[..8]);
        using var decoded = new Bitmap(new MemoryStream(bytes));
        Assert.Equal(bitmap.Size, decoded.Size);
        // PNG is lossless, so the decoded ARGB value must match exactly.
        Assert.Equal(bitmap.GetPixel(1, 1).ToArgb(), decoded.GetPixel(1, 1).ToArgb());
    }
}
