using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Ralsanex.Mxp.Module.Common.Artifacts
{
    /// <summary>
    /// The image artifacts of a data file, each indexed in the order it was added.
    /// </summary>
    public class MeasureImages : List<MeasureImage>
    {
        public void AddImage(byte[] content, string fileName)
        {
            Add(new MeasureImage(content, fileName, Count));
        }

        /// <summary>
        /// The image as PNG bytes.
        /// </summary>
        public static byte[] ConvertImageToByteArray(Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
