/*
 * On top of the base picture-box painting, draws a group marker: a narrow strip filled with
 * GroupElementColor along the left edge, outlined on its top, bottom and right in the shared group
 * border colour. GroupImage, if set, is drawn near the foot of the strip. ElementDisplaySize sets
 * the geometry: 4x66 with the image at y 55 for LargerThanCable, and 2x42 with the image at y 28
 * otherwise. The properties only store values and do not trigger a repaint themselves, so a change
 * shows on the next paint.
 */
using Ralsanex.FastReporter.LinkViewData;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class PictureBoxGroup : PictureBoxCustom
    {
        /// <summary>
        /// This is the strip's fill colour. The default Color value has zero alpha, so the strip
        /// stays invisible until a colour is set.
        /// </summary>
        private Color groupElementColor;
        private Image mainImage;
        private FastReporter.LinkViewData.LinkViewData.ElementSize elementDisplaySize;

        public Color GroupElementColor
        {
            get
            {
                return groupElementColor;
            }
            set
            {
                groupElementColor = value;
            }
        }
        public Image GroupImage
        {
            get
            {
                return mainImage;
            }
            set
            {
                mainImage = value;
            }
        }
        public FastReporter.LinkViewData.LinkViewData.ElementSize ElementDisplaySize
        {
            get
            {
                return elementDisplaySize;
            }
            set
            {
                elementDisplaySize = value;
            }
        }
        /// <summary>
        /// The fill is height + 1 rows tall so it reaches the row of the bottom border line at y =
        /// height. No line is drawn on the left edge. The image is drawn at x = -1, one pixel left
        /// of the client area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var x = 0;
            var y = 0;
            int height;
            int width;
            if (elementDisplaySize == FastReporter.LinkViewData.LinkViewData.ElementSize.LargerThanCable)
            {
                height = 66;
                width = 4;
                using (System.Drawing.Brush brush = new SolidBrush(groupElementColor))
                {
                    System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(x, y, width, height + 1);
                    e.Graphics.FillRectangle(brush, rectangle);
                    System.Drawing.Pen pen = new Pen(Constant.Groupbordercolor, 1);
                    e.Graphics.DrawLine(pen, 0, 0, width, 0);
                    e.Graphics.DrawLine(pen, 0, height, width, height);
                    e.Graphics.DrawLine(pen, width, 0, width, height);
                    pen.Dispose();
                    if (mainImage != null)
                    {
                        e.Graphics.DrawImage(mainImage, -1, 55);
                    }
                }
            }
            else
            {
                height = 42;
                width = 2;
                using (System.Drawing.Brush brush = new SolidBrush(groupElementColor))
                {
                    System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(x, y, width, height + 1);
                    e.Graphics.FillRectangle(brush, rectangle);
                    System.Drawing.Pen pen = new Pen(Constant.Groupbordercolor, 1);
                    e.Graphics.DrawLine(pen, 0, 0, width, 0);
                    e.Graphics.DrawLine(pen, 0, height, width, height);
                    e.Graphics.DrawLine(pen, width, 0, width, height);
                    pen.Dispose();
                    if (mainImage != null)
                    {
                        e.Graphics.DrawImage(mainImage, -1, 28);
                    }
                }
            }
        }
    }
}
