namespace Ralsanex.Fip.SignalProcessing
{
    /// <summary>
    /// A grayscale image as the analysis steps see it: the pixel buffer (one byte a pixel, row after row), its size, and
    /// the bounds (inclusive first, exclusive last) of the part of the image that is analysed.
    /// </summary>
    public class ImageProperties
    {
        public ImageProperties()
        {
        }

        /// <summary>A blank image of the given size; the analysis bounds cover all of it.</summary>
        public ImageProperties(int width, int height)
            : this(new byte[width * height], width, height)
        {
        }

        /// <summary>An image over the given buffer (not copied); the analysis bounds cover all of it.</summary>
        public ImageProperties(byte[] grayscaleMatrix, int width, int height)
        {
            pGrayscaleMatrix = grayscaleMatrix;
            ImageWidth = width;
            ImageHeight = height;
            setAnalysisBounds(0, width, 0, height);
        }

        public byte[] pGrayscaleMatrix { get; private set; }

        public int ImageWidth { get; private set; }

        public int ImageHeight { get; private set; }

        public int TotalPixels
        {
            get { return ImageWidth * ImageHeight; }
        }

        public int MinXCenter { get; private set; }

        public int MaxXCenter { get; private set; }

        public int MinYCenter { get; private set; }

        public int MaxYCenter { get; private set; }

        /// <summary>Limits the analysis to columns minX..maxX and rows minY..maxY.</summary>
        public void setAnalysisBounds(int minX, int maxX, int minY, int maxY)
        {
            MinXCenter = minX;
            MaxXCenter = maxX;
            MinYCenter = minY;
            MaxYCenter = maxY;
        }
    }
}
