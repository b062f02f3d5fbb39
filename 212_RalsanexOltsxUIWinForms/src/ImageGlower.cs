namespace Ralsanex.Oltsx.UI.WinForms
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    /// <summary>
    /// Makes GlowImage pulse over an image its owner paints: Start gives the image and the place where
    /// the glow is drawn, a timer then draws GlowImage there with a rising and falling opacity and
    /// repaints the owner, until Stop.
    /// </summary>
    public sealed class ImageGlower : IDisposable
    {
        private const int Steps = 10;

        private readonly Control owner;
        private readonly Timer timer = new Timer { Interval = 80 };
        private Image target;
        private Image original;
        private Point location;
        private int step;

        public ImageGlower(Control owner)
        {
            this.owner = owner;
            timer.Tick += OnTick;
        }

        public Image GlowImage { get; set; }

        public void Start(Image backImage, Point location)
        {
            Stop();
            if (GlowImage == null || backImage == null)
                return;
            target = backImage;
            this.location = location;
            // What lies under the glow, so that each step draws on the plain background.
            original = new Bitmap(GlowImage.Width, GlowImage.Height);
            using (Graphics g = Graphics.FromImage(original))
                g.DrawImage(backImage, new Rectangle(0, 0, GlowImage.Width, GlowImage.Height),
                    new Rectangle(location, GlowImage.Size), GraphicsUnit.Pixel);
            step = 0;
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
            if (original != null)
            {
                Draw(0f);
                original.Dispose();
                original = null;
            }
            target = null;
        }

        private void OnTick(object sender, EventArgs e)
        {
            step = (step + 1) % (2 * Steps);
            Draw((step < Steps ? step : 2 * Steps - step) / (float)Steps);
            owner.Invalidate();
        }

        private void Draw(float opacity)
        {
            if (target == null || original == null)
                return;
            var rect = new Rectangle(location, GlowImage.Size);
            using (Graphics g = Graphics.FromImage(target))
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = opacity });
                g.DrawImage(original, rect);
                g.DrawImage(GlowImage, rect, 0, 0, GlowImage.Width, GlowImage.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        public void Dispose()
        {
            Stop();
            timer.Dispose();
        }
    }
}
