namespace Ralsanex.Renderer.Canvas
{
    using System;
    using System.Drawing;

    /// <summary>
    /// A two-dimensional canvas holding a bitmap of its own, drawn with GDI+.
    /// </summary>
    public class GdiCanvas : Canvas2D
    {
        private Bitmap bitmap;

        private Graphics graphics;

        /// <summary>
        /// A size below one pixel gives a one-pixel bitmap, so the canvas always has an image.
        /// </summary>
        public GdiCanvas(int width, int height, float dpiX, float dpiY)
            : base(width, height)
        {
            this.bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            this.bitmap.SetResolution(dpiX, dpiY);
            this.graphics = Graphics.FromImage(this.bitmap);
        }

        public override Image Image
        {
            get { return this.bitmap; }
        }

        public override Graphics Graphics
        {
            get { return this.graphics; }
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                if (this.graphics != null)
                {
                    this.graphics.Dispose();
                    this.graphics = null;
                }

                if (this.bitmap != null)
                {
                    this.bitmap.Dispose();
                    this.bitmap = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
