/*
 * Paints one link element's status tile. DesignStatus asks PaintHelper.FindElementType for the
 * element's type bitmap, which may also rewrite the label text through its ref parameter, then
 * passes both to DesignStatusWithType. That method draws in layers: a background picked by status
 * from GetLinkElementStatusBitmap, then the type icon, then the label, and last a pass or fail
 * badge in the lower-right corner. Each layer is drawn over the ones before it, so changing the
 * order changes what stays visible.
 */
using Ralsanex.FastReporter.LinkViewData;
using System.Drawing;
using System.Drawing.Imaging;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Verdict Design
    /// </summary>
    internal sealed class VerdictPainter : IVerdict
    {
        /// <summary>
        /// Design status (e.g. Pass (or) Fail) of the link element type.
        /// </summary>
        /// <param name="graphics">the graphics object which helps to draw the link element.</param>
        /// <param name="type">type</param>
        /// <param name="clientSize">the clientSize of the link element.</param>
        /// <param name="elementLocation">location of the element</param>
        /// <param name="textToDraw">text to draw</param>
        /// <param name="direction">direction</param>
        /// <param name="twoByNSplitter">is twoByNSplitter</param>
        /// <param name="differentType">is differentType</param>
        /// <param name="allElementReverted">true if allElementReverted</param>
        /// <param name="isCustomElement">true if isCustomElement</param>
        /// <param name="customElementData">customElementData</param>
        /// <param name="isUnbalancedSplitterPassThru">true if isUnbalancedSplitterPassThru</param>
        /// <param name="linkElementStatus">linkElementStatus</param>
        public void DesignStatus(Graphics graphics,
            ElementType type,
            System.Drawing.Rectangle clientSize,
            ElementLocation elementLocation,
            string textToDraw,
            Direction direction,
            bool twoByNSplitter,
            bool differentType,
            bool allElementReverted,
            bool isCustomElement,
            byte[] customElementData,
            bool isUnbalancedSplitterPassThru,
            Status linkElementStatus)
        {
            // textToDraw is passed by ref, so the label drawn later is whatever FindElementType
            // leaves in it, not necessarily the caller's value. A null bitmap result skips both
            // the icon and the label.
            Bitmap typeBitmap = PaintHelper.FindElementType(
                elementLocation,
                type,
                direction,
                ref textToDraw,
                twoByNSplitter,
                differentType,
                allElementReverted,
                isCustomElement,
                customElementData,
                isUnbalancedSplitterPassThru);

            DesignStatusWithType(
                graphics,
                typeBitmap,
                clientSize,
                textToDraw,
                direction,
                differentType,
                type,
                linkElementStatus);
        }

        private static void DesignStatusWithType(Graphics graphics,
            Bitmap typeBitmap,
            Rectangle clientSize,
            string textToDraw,
            Direction direction,
            bool differentType,
            ElementType type,
            Status linkElementStatus)
        {
            using (Bitmap status = GetLinkElementStatusBitmap(linkElementStatus))
            {
                // Insets the background by 4 pixels on every side and scales the image to fill
                // that area; for example, a 60x50 client gives the rectangle (4, 4, 52, 42).
                Rectangle rect = new Rectangle(4, 4, clientSize.Width - 8, clientSize.Height - 8);
                using (ImageAttributes imageAttributes = new ImageAttributes())
                {
                    // Uses the background's top-left pixel colour as both ends of the colour-key
                    // range, so every pixel of exactly that colour is drawn transparent.
                    imageAttributes.SetColorKey(status.GetPixel(0, 0), status.GetPixel(0, 0));
                    graphics.DrawImage(status, rect, 0, 0, status.Width, status.Height, GraphicsUnit.Pixel, imageAttributes);
                    if (typeBitmap != null)
                    {
                        // WL and Only elements shift the icon 4 pixels to the right, and every
                        // other direction draws it at the left edge; in both cases it is drawn 8
                        // pixels down at its own size.
                        int xCoord = direction == Direction.WL || direction == Direction.Only ? 4 : 0;
                        graphics.DrawImage(typeBitmap, xCoord, 8, typeBitmap.Width, typeBitmap.Height);

                        // No label is drawn for null or empty text, or when differentType is set,
                        // even though the icon was already drawn.
                        if (!string.IsNullOrEmpty(textToDraw) && !differentType)
                        {
                            // The default label box is 25 by 20 pixels, with the text placed at
                            // (24, 11); N2 widens the box to 35 and moves the text to (19, 9).
                            int smallBoxWidth = 25;
                            float xAdjustedFromCalc = 24.0f;
                            float yAdjustedFromCalc = 11.0f;

                            if ((ElementType.N2) == type)
                            {
                                smallBoxWidth = 35;
                                xAdjustedFromCalc = 19;
                                yAdjustedFromCalc = 9;
                            }

                            using (Brush drawColor = new SolidBrush(Constant.LettersColor))
                            {
                                // Starts from 7-point bold Arial and lets
                                // Utils.GetFontToFitInGivenArea derive the font for the chosen box
                                // width and a height of 20. Both fonts are disposed after drawing.
                                using (Font originalFont = new Font("Arial", 7, FontStyle.Bold))
                                using (Font drawFont = Ralsanex.Olm.UI.LinkView.HelperClasses.Utils.GetFontToFitInGivenArea(graphics, textToDraw, smallBoxWidth, 20, originalFont))
                                {
                                    graphics.DrawString(textToDraw, drawFont, drawColor, xAdjustedFromCalc, yAdjustedFromCalc);
                                }
                            }
                        }
                    }
                }

                // The badge is drawn last so it sits on top of everything else. Its 21-pixel
                // offset from the right and bottom edges places it at (39, 29) on a 60x50 tile.
                // Statuses other than Pass and Fail get no badge.
                switch (linkElementStatus)
                {
                    case Status.Pass:
                        using (Bitmap badge = Properties.Resources.Success)
                            graphics.DrawImage(badge, clientSize.Width - 21, clientSize.Height - 21);
                        break;
                    case Status.Fail:
                        using (Bitmap badge = Properties.Resources.Fail)
                            graphics.DrawImage(badge, clientSize.Width - 21, clientSize.Height - 21);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a status to its background image. NotCalculated and any value not listed here share
        /// BACKGROUND_UNKNOWN. The caller disposes the returned bitmap.
        /// </summary>
        private static Bitmap GetLinkElementStatusBitmap(Status linkElementStatus)
        {
            Bitmap status;
            switch (linkElementStatus)
            {
                case Status.Pass:
                    status = Properties.Resources.BACKGROUND_PASS;
                    break;
                case Status.Fail:
                    status = Properties.Resources.BACKGROUND_FAIL;
                    break;
                case Status.NotCalculated:
                    status = Properties.Resources.BACKGROUND_UNKNOWN;
                    break;
                case Status.Warning:
                    status = Properties.Resources.BACKGROUND_Warning_Fiber;
                    break;
                case Status.NotSpecified:
                    status = Properties.Resources.BACKGROUND_NOT_SPECIFIED;
                    break;
                default:
                    status = Properties.Resources.BACKGROUND_UNKNOWN;
                    break;
            }

            return status;
        }
    }
}
