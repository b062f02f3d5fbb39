using System.Drawing;
using Ralsanex.Olm.UI.LinkView.HelperClasses;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Draws the numbered fiber-order badge; the number equal to the total measurement count gets
    /// its own image and white text.
    /// </summary>
    internal class FiberZOrder : IZOrder
    {
        private readonly int numberOfElement;
        private readonly int totalMeasurementsCount;

        public FiberZOrder(int numberOfElement)
        {
            this.numberOfElement = numberOfElement;
        }

        public FiberZOrder(int numberOfElement, int totalMeasurementsCount) : this(numberOfElement)
        {
            this.totalMeasurementsCount = totalMeasurementsCount;
        }

        public void DesignZOrder(Graphics graphics, Rectangle clientSize)
        {
            var text = numberOfElement.ToString();
            Image zOrderImage;

            // Numbers of 100 or more use the wider image, drawn 3 pixels lower and 1 to the right.
            int yOffset = numberOfElement < 100 ? 1 : 3;
            if (numberOfElement == totalMeasurementsCount)
            {
                if (numberOfElement < 100)
                {
                    graphics.DrawImage(Resources.ZORDER, 0, yOffset, Resources.ZORDER.Width, Resources.ZORDER.Height);
                    zOrderImage = Resources.ZORDER;
                }
                else
                {
                    graphics.DrawImage(Resources.ZORDER_GreaterThan10_Fiber, 1, yOffset, Resources.ZORDER_GreaterThan10_Fiber.Width,
                        Resources.ZORDER_GreaterThan10_Fiber.Height);
                    zOrderImage = Resources.ZORDER_GreaterThan10_Fiber;
                }
            }

            else if (numberOfElement < 100)
            {
                graphics.DrawImage(Resources.ZORDER_LessThan10_Missing, 0, yOffset, Resources.ZORDER_LessThan10_Missing.Width,
                    Resources.ZORDER_LessThan10_Missing.Height);
                zOrderImage = Resources.ZORDER_LessThan10_Missing;
            }
            else
            {
                graphics.DrawImage(Resources.ZORDER_GreaterThan10_Missing_Fiber, 1, yOffset, Resources.ZORDER_GreaterThan10_Missing_Fiber.Width,
                    Resources.ZORDER_GreaterThan10_Missing_Fiber.Height);
                zOrderImage = Resources.ZORDER_GreaterThan10_Missing_Fiber;
            }

            var brushColor = Color.Black;
            if (numberOfElement == totalMeasurementsCount) brushColor = Color.White;

            using (Brush brush = new SolidBrush(brushColor))
            using (zOrderImage)
            {
                var font = new Font("Arial", 7, FontStyle.Bold);
                // Shrinks the font until the number fits the badge image, then centers it.
                font = Utils.GetFontToFitInGivenArea(graphics, text, zOrderImage.Width, zOrderImage.Height, font);
                SizeF stringSize = graphics.MeasureString(text, font);
                float y = (zOrderImage.Height - stringSize.Height) / 2;
                float x = (zOrderImage.Width - stringSize.Width) / 2;
                graphics.DrawString(text, font, brush, x, y + yOffset);
            }
        }
    }
}
