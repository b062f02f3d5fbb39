/*
 * Draws a Z-order badge: a resource image with the number printed centered on it. The image
 * depends on two things. One is whether the number equals the total measurement count, which picks
 * the plain image with white text or a "Missing" image with black text. The other is whether the
 * number is below 100, which picks the image and sets y offset 1 and x 0, or else offset 3 and x
 * 1.
 */
using System.Drawing;
using Ralsanex.Olm.UI.LinkView.HelperClasses;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class FiberZOrder : IZOrder
    {
        private readonly int numberOfElement;
        private readonly int totalMeasurementsCount;

        public FiberZOrder(int numberOfElement)
        {
            this.numberOfElement = numberOfElement;
        }

        /// <summary>
        /// Without this count, totalMeasurementsCount is 0, so any positive number draws the
        /// "Missing" image.
        /// </summary>
        public FiberZOrder(int numberOfElement, int totalMeasurementsCount) : this(numberOfElement)
        {
            this.totalMeasurementsCount = totalMeasurementsCount;
        }

        public void DesignZOrder(Graphics graphics, Rectangle clientSize)
        {
            var text = numberOfElement.ToString();
            Image zOrderImage;

            // Example: 5 of 5 draws ZORDER at (0, 1) with white text; 5 of 8 draws the Missing
            // image with black text; 120 of 120 draws at (1, 3).
            int yOffset = numberOfElement < 100 ? 1 : 3;
            if (numberOfElement == totalMeasurementsCount)
            {
                if (numberOfElement < 100)
                {
                    zOrderImage = Resources.ZORDER;
                    graphics.DrawImage(zOrderImage, 0, yOffset, zOrderImage.Width, zOrderImage.Height);
                }
                else
                {
                    zOrderImage = Resources.ZORDER_GreaterThan10_Fiber;
                    graphics.DrawImage(zOrderImage, 1, yOffset, zOrderImage.Width,
                        zOrderImage.Height);
                }
            }

            else if (numberOfElement < 100)
            {
                zOrderImage = Resources.ZORDER_LessThan10_Missing;
                graphics.DrawImage(zOrderImage, 0, yOffset, zOrderImage.Width,
                    zOrderImage.Height);
            }
            else
            {
                zOrderImage = Resources.ZORDER_GreaterThan10_Missing_Fiber;
                graphics.DrawImage(zOrderImage, 1, yOffset, zOrderImage.Width,
                    zOrderImage.Height);
            }

            var brushColor = Color.Black;
            if (numberOfElement == totalMeasurementsCount) brushColor = Color.White;

            using (Brush brush = new SolidBrush(brushColor))
            using (zOrderImage)
            using (var baseFont = new Font("Arial", 7, FontStyle.Bold))
            using (var font = Utils.GetFontToFitInGivenArea(graphics, text, zOrderImage.Width, zOrderImage.Height, baseFont))
            {
                // The text is centered in the image: height 14 with text height 10 gives y 2, then
                // it is drawn at 2 plus the y offset.
                SizeF stringSize = graphics.MeasureString(text, font);
                float y = (zOrderImage.Height - stringSize.Height) / 2;
                float x = (zOrderImage.Width - stringSize.Width) / 2;
                graphics.DrawString(text, font, brush, x, y + yOffset);
            }
        }
    }
}
