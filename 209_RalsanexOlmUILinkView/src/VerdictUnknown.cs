/*
 * Paints a link view cell for an element with an unknown verdict, as one IVerdict implementation.
 * DesignStatus gets the element's icon from PaintHelper.FindElementType, which may also rewrite
 * the label through its ref argument, and passes both on to DesignStatusWithType. That method
 * draws the unknown background, then the icon and label over it; unlike the pass painter it adds
 * no corner badge.
 */
using System;
using System.Drawing;
using Ralsanex.Olm.UI.LinkView.Properties;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// The cell is painted with unknown GUI
    /// </summary>
    class VerdictUnknown : IVerdict
    {

        #region IVerdict Members
        /// <summary>
        /// Design status unknown
        /// </summary>
        public void DesignStatus(Graphics graphics,
                                ElementType type,
                                Rectangle clientSize,
                                ElementLocation elementLocation,
                                string textToDraw,
                                Direction direction)
        {
            Bitmap Image = PaintHelper.FindElementType(elementLocation, type, direction, ref textToDraw);
            DesignStatusWithType(graphics, Image, clientSize, textToDraw, direction);
        }
        #endregion

        /// <summary>
        /// Design link element if has verdict status Unknown
        /// </summary>
        private void DesignStatusWithType(Graphics graphics, Bitmap typeBitmap,
                                            Rectangle clientSize, string textToDraw,
                                            Direction direction)
        {
            Bitmap p_Bitmap = Resources.BACKGROUND_UNKNOWN;
            // The background is inset 4 pixels on each side, e.g. (4, 4, 92, 52) for a 100x60
            // cell.
            Rectangle rectDest = new Rectangle(4, 4, clientSize.Width - 8, clientSize.Height - 8);
            System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();
            // The top-left pixel's colour becomes transparent wherever it appears in the
            // background bitmap.
            imgAttributes.SetColorKey(p_Bitmap.GetPixel(0, 0), p_Bitmap.GetPixel(0, 0));
            graphics.DrawImage(p_Bitmap, rectDest, 0, 0, p_Bitmap.Width, p_Bitmap.Height, GraphicsUnit.Pixel, imgAttributes);
            imgAttributes.Dispose();
            p_Bitmap.Dispose();

            // Without an icon nothing but the background is drawn, even if text was given.
            if (typeBitmap!=null)
            {
                // Only Left and None leave a 4-pixel margin before the icon.
                if (direction == Direction.None || direction == Direction.Left)
                {
                    graphics.DrawImage(typeBitmap, 4, 8);
                }
                else
                {
                    graphics.DrawImage(typeBitmap, 0, 8);
                }

                if (!String.IsNullOrEmpty(textToDraw))
                {
                    Brush FontBrush = new SolidBrush(Ralsanex.Olm.UI.LinkView.Constant.LETTERS_COLOR);
                    Font LabelFont = new Font("Arial", 7, FontStyle.Bold);
                    // The label position (32, 20) does not depend on direction; the font and brush
                    // are disposed right after drawing.
                    graphics.DrawString(textToDraw, LabelFont, FontBrush, 32, 20);
                    LabelFont.Dispose();
                    FontBrush.Dispose();
                }
                
            }

        }
    }
}
