/*
 * Draws an element's sequence number inside a badge at the top-left of its tile. The badge image
 * is chosen by two tests: whether the number lies in 1–99, and whether it equals
 * totalMeasurementsCount. When the number matches, the text also turns from black to white. The
 * number is then centred over the badge using a font fitted to the badge's size.
 */
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Z order design
    /// </summary>
    internal class ZOrder : IZOrder
    {
        private readonly int numberOfElement;

        /// <summary>
        /// Stays 0 when the one-argument constructor is used, so in that case the matching images
        /// and white text apply only when numberOfElement is also 0.
        /// </summary>
        private readonly int totalMeasurementsCount;

        /// <summary>
        /// Initializes a new instance of ZOrder
        /// </summary>
        /// <param name="numberOfElement">numberOfElement</param>
        public ZOrder(int numberOfElement)
        {
            this.numberOfElement = numberOfElement;
        }

        /// <summary>
        /// Initializes a new instance of ZOrder
        /// </summary>
        /// <param name="numberOfElement">numberOfElement</param>
        /// <param name="totalMeasurementsCount">totalMeasurementsCount</param>
        public ZOrder(int numberOfElement, int totalMeasurementsCount)
            : this(numberOfElement)
        {
            this.totalMeasurementsCount = totalMeasurementsCount;
        }

        /// <summary>
        /// Design Z-Order of the link element.
        /// </summary>
        /// <param name="graphics">the graphics object which helps to draw the z-order.</param>
        /// <param name="clientSize">the clientSize of the link element containing the z-order</param>
        public void DesignZOrder(Graphics graphics, Rectangle clientSize)
        {
            Color textColor = Color.Black;
            // The white text goes with the images chosen for the matching case below.
            if (numberOfElement == this.totalMeasurementsCount)
            {
                textColor = Color.White;
            }

            string textToDraw = numberOfElement.ToString();
            int margin = 5;

            Image zorderImage = null;
            // Numbers from 1 to 99 use the small images; 0, negative numbers and numbers of 100 or
            // more use the larger ones.
            if (numberOfElement >= 1 && numberOfElement < 100)
            {
                if (numberOfElement == this.totalMeasurementsCount)
                {
                    zorderImage = Properties.Resources.ZORDER;
                    graphics.DrawImage(zorderImage, margin, margin,
                        zorderImage.Width, zorderImage.Height);
                }
                else
                {
                    zorderImage = Properties.Resources.ZORDER_LessThan10_Missing;
                    graphics.DrawImage(zorderImage, margin, margin,
                        zorderImage.Width,
                        zorderImage.Height);
                }
            }
            else
            {
                if (numberOfElement == this.totalMeasurementsCount)
                {
                    zorderImage = Properties.Resources.ZORDER_GreaterThan10;
                    graphics.DrawImage(zorderImage, margin, margin,
                        zorderImage.Width,
                        zorderImage.Height);
                }
                else
                {
                    zorderImage = Properties.Resources.ZORDER_GreaterThan10_Missing;
                    graphics.DrawImage(zorderImage, margin, margin,
                        zorderImage.Width,
                        zorderImage.Height);
                }
            }

            // zorderImage is disposed at the end of the inner block, after its size has been used
            // to fit and centre the text.
            using (Brush drawColor = new SolidBrush(textColor))
            {
                using (zorderImage)
                {
                    // Starts from 8-point bold Arial and lets Utils.GetFontToFitInGivenArea derive
                    // the font from the badge's own width and height.
                    using (Font initialFont = new Font("Arial", 8, FontStyle.Bold))
                    using (Font drawFont = Ralsanex.Olm.UI.LinkView.HelperClasses.Utils.GetFontToFitInGivenArea(graphics, textToDraw, zorderImage.Width, zorderImage.Height, initialFont))
                    {
                        var font = graphics.MeasureString(textToDraw, drawFont);
                        // Centres the measured text on the badge, then adds the margin; for
                        // example, a 20x16 image with 10x12 text gives x = 5 and y = 2, so the
                        // text is drawn at (10, 7).
                        float y = (zorderImage.Height - font.Height) / 2;
                        float x = (zorderImage.Width - font.Width) / 2;
                        graphics.DrawString(textToDraw, drawFont, drawColor, (x + margin), (y + margin));
                    }
                }
            }
        }
    }
}
