/*
 * Draws the verdict view of one fiber link element onto a Graphics surface. The public entry asks
 * PaintHelper for a type icon and a possibly adjusted label, then passes both to a private
 * routine. That routine layers, in order, a status background with its corner colour keyed out,
 * the type icon, an optional label, and a pass or fail badge in the bottom-right corner.
 */
#region
using System.Drawing;
using System.Drawing.Imaging;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Olm.UI.LinkView.HelperClasses;
using Ralsanex.Olm.UI.LinkView.Painters;
using LVElementType = Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementType;
using Status = Ralsanex.FastReporter.LinkViewData.LinkViewData.Status;
#endregion

namespace Ralsanex.Olm.UI.LinkView
{
    internal sealed class FiberVerdictPainter : IVerdict
    {
        public void DesignStatus(Graphics graphics, LVElementType type,
                                         Rectangle clientSize,
                                         FastReporter.LinkViewData.LinkViewData.ElementLocation elementLocation,
                                         string textToDraw, FastReporter.LinkViewData.LinkViewData.Direction direction,
                                         bool twoByNSplitter, bool differentType, bool allElementReverted,
                                         bool isCustomElement, byte[] customElementData, bool isUnbalancedSplitterPassThru,
            Status linkElementStatus)
        {
            // textToDraw is passed by ref, so whatever label the helper leaves in it is the one
            // drawn below, not necessarily the caller's original text.
            Bitmap typeBitmap = PaintHelper.FindElementTypeForFiber(elementLocation, type,
                                                                    direction, ref textToDraw, twoByNSplitter, differentType
                                                                    , allElementReverted, isCustomElement, customElementData, isUnbalancedSplitterPassThru);

            DesignStatusWithType(graphics, typeBitmap, clientSize, textToDraw,
                direction, differentType, type, linkElementStatus);
        }

        private static void DesignStatusWithType(Graphics graphics, Bitmap typeBitmap,
                                                 Rectangle clientSize, string textToDraw,
                                                 FastReporter.LinkViewData.LinkViewData.Direction direction,
                                                 bool differentType, LVElementType type, Status linkElementStatus)
        {
            using Bitmap linkElementStatusBitmap = GetLinkElementStatusBitmap(linkElementStatus);
            
            // Insets the background by 4 pixels on every side; for example, a 40x30 client area
            // gives a 32x22 rectangle starting at (4,4).
            var backgroundRectangle = new Rectangle(4, 4, clientSize.Width - 8, clientSize.Height - 8);
            
            using (var imageAttr = new ImageAttributes())
            {
                // The top-left pixel's colour is used as both the low and high bound of the key,
                // so every pixel of exactly that colour is skipped and whatever is already on the
                // surface shows through.
                imageAttr.SetColorKey(linkElementStatusBitmap.GetPixel(0, 0), linkElementStatusBitmap.GetPixel(0, 0));
                // The whole status bitmap is scaled to fill the inset rectangle rather than drawn
                // at its native size.
                graphics.DrawImage(linkElementStatusBitmap, backgroundRectangle, 0, 0,
                    linkElementStatusBitmap.Width, linkElementStatusBitmap.Height,
                    GraphicsUnit.Pixel, imageAttr);
                // With no type icon, neither the icon nor the label is drawn; only the background
                // and any badge appear.
                if (typeBitmap != null)
                {
                    // The icon starts 4 pixels in for Upstream or BidirectionalSynthetic and 2
                    // pixels in for any other direction, and is drawn at its own size at y=3.
                    int x = direction == FastReporter.LinkViewData.LinkViewData.Direction.Upstream
                        || direction == FastReporter.LinkViewData.LinkViewData.Direction.BidirectionalSynthetic ? 4 : 2;
                    graphics.DrawImage(typeBitmap, x , 3, typeBitmap.Width, typeBitmap.Height);
                    if (!string.IsNullOrEmpty(textToDraw) && !differentType)
                    {
                        int maxWidth = 20;
                        float defaultFontSize = 6f;
                        // A GenericGainModule label gets a 24-pixel width at 5pt instead of 20
                        // pixels at 6pt.
                        if (type == LVElementType.GenericGainModule)
                        {
                            maxWidth = 24;
                            defaultFontSize = 5f;
                        }
                        using (Brush brush = new SolidBrush(Constant.LettersColor))
                        {
                            Font font = new Font("Tahoma", defaultFontSize, FontStyle.Regular);
                            Font fittedFont = Utils.GetFontToFitInGivenArea(graphics, textToDraw, maxWidth, 20, font);
                            // The fitting helper may hand back the same Font it was given; the
                            // original is disposed here only when a different one came back, so
                            // each Font is disposed exactly once.
                            if (!ReferenceEquals(fittedFont, font))
                            {
                                font.Dispose();
                            }
                            using (fittedFont)
                            {
                                // The label is placed at a fixed (14,4), to the right of the icon.
                                graphics.DrawString(textToDraw, fittedFont, brush, 14f,
                                                    4f);
                            }
                        }
                    }
                }
            }
            // Only Pass and Fail get a corner badge, placed 16 pixels in from the right and bottom
            // edges; Warning, NotSpecified and any other status get none.
            switch (linkElementStatus)
            {
                case Status.Pass:
                    using (Bitmap badge = Properties.Resources.Success___Fiber)
                        graphics.DrawImage(badge, clientSize.Width - 16,
                            clientSize.Height - 16);
                    break;
                case Status.Fail:
                    using (Bitmap badge = Properties.Resources.Fail___Fiber)
                        graphics.DrawImage(badge, clientSize.Width - 16,
                            clientSize.Height - 16);
                    break;
            }
        }

        /// <summary>
        /// Maps the status to its background resource; any value not listed falls through to the
        /// unknown-status background. The caller disposes the returned bitmap.
        /// </summary>
        private static Bitmap GetLinkElementStatusBitmap(Status linkElementStatus)
        {
            return linkElementStatus switch
                   {
                       Status.Pass => Properties.Resources.BACKGROUND_PASS_Fiber,
                       Status.Fail => Properties.Resources.BACKGROUND_FAIL_Fiber,
                       Status.Warning => Properties.Resources.BACKGROUND_Warning_Fiber,
                       Status.NotSpecified => Properties.Resources.BACKGROUND_NOT_SPECIFIED_Fiber,
                       _ => Properties.Resources.BACKGROUND_UNKNOWN_Fiber,
                   };
        }
    }
}
