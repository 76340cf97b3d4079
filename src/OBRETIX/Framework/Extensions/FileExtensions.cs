/*
 * Encodes a Bitmap as PNG into a memory stream and returns its bytes. The stream is disposed after
 * copying.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace OBRETIX.Framework.Extensions;

public static class FileExtensions
{
    public static byte[] BitmapToByteArray(this Bitmap bitmap)
    {
        using (var ms = new MemoryStream())
        {
            bitmap.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }
    }
}
