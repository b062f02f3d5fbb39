/*
 * Paints a link view cell for an element with a pass verdict, as one IVerdict implementation.
 * DesignStatus gets the element's icon from PaintHelper.FindElementType and hands it to
 * DesignStatusWithType. That method draws the pass background, then the icon with its label, then
 * a success badge, so each later layer covers the earlier ones.
 */
using System;
using System.Drawing;
using Ralsanex.Olm.UI.LinkView.Properties;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// The cell is painted with passed GUI
    /// </summary>
    class VerdictPass : IVerdict
    {

        #region IVerdict Members
        /// <summary>
        /// Design status passed
        /// </summary>
        public void DesignStatus(Graphics graphics,
                                ElementType type,
                                Rectangle clientSize,
                                ElementLocation elementLocation,
                                string textToDraw,
                                Direction direction)
        {
            // The text goes by ref, so the label drawn later is whatever FindElementType leaves in
            // it, not necessarily the caller's string.
            Bitmap Image = PaintHelper.FindElementType(elementLocation, type, direction, ref textToDraw);
            DesignStatusWithType(graphics, Image, clientSize, textToDraw, direction);
        }
        #endregion

        /// <summary>
        /// Design link element if has verdict status passed
        /// </summary>
        private void DesignStatusWithType(Graphics graphics, Bitmap typeBitmap, 
                                            Rectangle clientSize, string textToDraw,
                                            Direction direction)
        {
            Bitmap p_Bitmap = Resources.BACKGROUND_PASS;
            // The background is inset 4 pixels on every side; a 100x60 cell gives the rectangle
            // (4, 4, 92, 52).
            Rectangle rectDest = new Rectangle(4, 4, clientSize.Width - 8,  clientSize.Height - 8);
            System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();
            // Using the top-left pixel as both ends of the colour key makes every pixel of that
            // exact colour transparent, so the bitmap's corner colour does not cover the cell.
            imgAttributes.SetColorKey(p_Bitmap.GetPixel(0, 0), p_Bitmap.GetPixel(0, 0));
            graphics.DrawImage(p_Bitmap, rectDest, 0, 0, p_Bitmap.Width, p_Bitmap.Height, GraphicsUnit.Pixel, imgAttributes);
            imgAttributes.Dispose();
            p_Bitmap.Dispose();

            // With no icon the label is skipped as well, leaving only the background and the
            // badge.
            if (typeBitmap!=null)
            {
                // Left and None get a 4-pixel left margin; Right and Center start the icon at x 0.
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
                    Font TextFont = new Font("Arial", 7, FontStyle.Bold);
                    // The label sits at the fixed point (32, 20) whatever the direction, so only
                    // the icon shifts.
                    graphics.DrawString(textToDraw, TextFont, FontBrush, 32, 20);
                    TextFont.Dispose();
                    FontBrush.Dispose();
                }
                
            }
            //Image on bottom right
            Bitmap successBitmap = Resources.Success;
            // The badge's top-left corner is 21 pixels in from the right and bottom edges, e.g.
            // (79, 39) in a 100x60 cell.
            graphics.DrawImage(successBitmap, clientSize.Width-21, clientSize.Height-21);
            successBitmap.Dispose();
        }
    }
}
