namespace Ralsanex.Oltsx.UI.WinForms
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The information bubble of the OLTS controls: a borderless modal window beside the clicked point that
    /// shows the bitmaps of BubbleCreation one under the other, and closes on a click or a key.
    /// </summary>
    public class BubbleMarginMeter : Form
    {
        private const int BubblePadding = 6;

        private readonly List<Bitmap> bitmaps;

        /// <summary>One picture on the info background (the OLTS plug-in's margin bubbles, 153).</summary>
        public BubbleMarginMeter(Form owner, Point screenPoint, Bitmap bitmap)
            : this(owner, screenPoint, bitmap, 0, SystemColors.Info)
        {
        }

        public BubbleMarginMeter(Form owner, Point screenPoint, Bitmap bitmap, int selected, Color backColor)
            : this(owner, screenPoint, new List<Bitmap> { bitmap }, selected, backColor)
        {
        }

        public BubbleMarginMeter(Form owner, Point screenPoint, List<Bitmap> bitmaps, int selected, Color backColor)
        {
            this.bitmaps = bitmaps;
            Owner = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = backColor;
            KeyPreview = true;

            int width = 0, height = 0;
            foreach (Bitmap bmp in bitmaps)
            {
                width = System.Math.Max(width, bmp.Width);
                height += bmp.Height;
            }
            ClientSize = new Size(width + 2 * BubblePadding, height + 2 * BubblePadding);

            // Right of the point, moved left or up to stay on the owner's screen.
            Rectangle area = Screen.FromPoint(screenPoint).WorkingArea;
            int x = screenPoint.X + BubblePadding;
            if (x + Width > area.Right)
                x = screenPoint.X - BubblePadding - Width;
            int y = System.Math.Max(area.Top, System.Math.Min(screenPoint.Y - Height / 2, area.Bottom - Height));
            Location = new Point(System.Math.Max(area.Left, x), y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int y = BubblePadding;
            for (int i = 0; i < bitmaps.Count; i++)
            {
                e.Graphics.DrawImage(bitmaps[i], BubblePadding, y, bitmaps[i].Width, bitmaps[i].Height);
                y += bitmaps[i].Height;
            }
            using (var pen = new Pen(Color.Gray))
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Close();
        }

        protected override void OnDeactivate(System.EventArgs e)
        {
            Close();
        }
    }
}
