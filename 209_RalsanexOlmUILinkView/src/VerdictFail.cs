/*
 * Draws the fail verdict for one element in three layers: an inset background with its corner
 * colour made transparent, then the element's type icon and label, then a fail badge in the
 * bottom-right corner.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
    class VerdictFail : IVerdict
    {
        public void DesignStatus(Graphics graphics, ElementType type, Rectangle clientSize, 
                                 ElementLocation elementLocation, String textToDraw, Direction direction )
        {
            // PaintHelper.FindElementType chooses the icon and may rewrite the label through its
            // ref argument before drawing.
            DesignStatusWithType(graphics, PaintHelper.FindElementType(elementLocation, type, direction,ref textToDraw), clientSize, textToDraw, direction);
        }

        private void DesignStatusWithType(Graphics graphics, Bitmap typeBitmap, Rectangle clientSize, String textToDraw, Direction direction)
        {
            using (Bitmap pass = Resources.BACKGROUND_FAIL)
            {
                // The background is inset by 4 pixels on every side, so a 100×40 client area draws
                // into a 92×32 rectangle starting at (4, 4).
                Rectangle r1 = new Rectangle(4, 4, clientSize.Width - 8, clientSize.Height - 8);

                using (ImageAttributes ia = new ImageAttributes())
                {
                    // Using the top-left pixel as both ends of the colour key makes exactly that
                    // one colour transparent.
                    ia.SetColorKey(pass.GetPixel(0, 0), pass.GetPixel(0, 0));
                    graphics.DrawImage(pass, r1, 0, 0, pass.Width, pass.Height, GraphicsUnit.Pixel, ia);
                }
            }
            
            if (typeBitmap != null)
            {
                // The icon sits 4 pixels in from the left for None or Left, and flush at 0 for any
                // other direction.
                if (direction == Direction.None || direction == Direction.Left)
                    graphics.DrawImage(typeBitmap, 4, 8);
                else
                    graphics.DrawImage(typeBitmap, 0, 8);

                // The label is drawn only when there is an icon, at the fixed offset (32, 20).
                if (!String.IsNullOrEmpty(textToDraw))
                {
                    using (Brush brush = new SolidBrush(Constant.BACK_COLOR))
                    using (Font font = new Font("Arial", 7f, FontStyle.Bold))
                    {
                        graphics.DrawString(textToDraw, font, brush, 32f, 20f);
                    }
                }
            }
           
            // The badge's top-left corner sits 21 pixels in from the right and bottom edges.
            graphics.DrawImage(Resources.Fail, clientSize.Width - 21, clientSize.Height - 21);
        }
    
    }
}
