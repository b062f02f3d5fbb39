namespace Ralsanex.Renderer.Gdi
{
    using System;
    using System.Drawing;

    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Properties;

    /// <summary>
    /// Base of the GDI renderers: the scale of the display (ScaleFactor, 1 at 96 dpi) and the conversions that
    /// follow it, the shared font and the colours of measure states. Scaled values of derived renderers are set in
    /// InitScaledValues, which runs on construction and on every change of the scale.
    /// </summary>
    public class CommonRenderer : IRenderer, IDisposable
    {
        /// <summary>
        /// The dots per inch at a scale factor of one.
        /// </summary>
        private const float BaseDpi = 96f;

        public static readonly Font FONT = new Font(RenderingSettings.Default.FontFamily, RenderingSettings.Default.FontSize, FontStyle.Regular);

        private SizeF scaleFactor = new SizeF(1f, 1f);

        public CommonRenderer()
        {
            this.MeasureStateNoneForeColor = Color.Black;
            this.MeasureStatePassForeColor = Color.Green;
            this.InitScaledValues();
        }

        public Color MeasureStateNoneForeColor { get; set; }

        public Color MeasureStatePassForeColor { get; set; }

        public virtual SizeF ScaleFactor
        {
            get
            {
                return this.scaleFactor;
            }
            set
            {
                this.scaleFactor = value;
                this.InitScaledValues();
            }
        }

        public float PixelRatio
        {
            get { return this.scaleFactor.Width; }
        }

        public int PixelRatioPercentage
        {
            get { return (int)Math.Round(this.PixelRatio * 100f); }
        }

        public float DpiX
        {
            get { return BaseDpi * this.scaleFactor.Width; }
        }

        public float DpiY
        {
            get { return BaseDpi * this.scaleFactor.Height; }
        }

        public int ScaleX(int pixels)
        {
            return (int)Math.Round(pixels * this.scaleFactor.Width);
        }

        public int ScaleY(int pixels)
        {
            return (int)Math.Round(pixels * this.scaleFactor.Height);
        }

        public Size Scale(Size size)
        {
            return new Size(this.ScaleX(size.Width), this.ScaleY(size.Height));
        }

        public Point Scale(Point point)
        {
            return new Point(this.ScaleX(point.X), this.ScaleY(point.Y));
        }

        public SizeF Scale(SizeF sizeF)
        {
            return new SizeF(sizeF.Width * this.scaleFactor.Width, sizeF.Height * this.scaleFactor.Height);
        }

        public Rectangle Scale(Rectangle rect)
        {
            return new Rectangle(this.Scale(rect.Location), this.Scale(rect.Size));
        }

        public int DownscaleX(int pixels)
        {
            return (int)Math.Round(pixels / this.scaleFactor.Width);
        }

        public int DownscaleY(int pixels)
        {
            return (int)Math.Round(pixels / this.scaleFactor.Height);
        }

        public Rectangle Downscale(Rectangle rect)
        {
            return new Rectangle(this.DownscaleX(rect.X), this.DownscaleY(rect.Y), this.DownscaleX(rect.Width), this.DownscaleY(rect.Height));
        }

        public SizeF Downscale(SizeF sizeF)
        {
            return new SizeF(sizeF.Width / this.scaleFactor.Width, sizeF.Height / this.scaleFactor.Height);
        }

        /// <summary>
        /// A flattened canvas holds pixels of its own at this renderer's resolution, and keeps the transparency
        /// colour of the canvas it flattens.
        /// </summary>
        public virtual Canvas CreateFlattenedCanvas(int width, int height, Canvas originalCanvas)
        {
            var canvas = new GdiCanvas(width, height, this.DpiX, this.DpiY);
            var original2D = originalCanvas as Canvas2D;
            if (original2D != null)
            {
                canvas.TransparencyColor = original2D.TransparencyColor;
            }

            return canvas;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Sets the values that follow the scale factor.
        /// </summary>
        protected virtual void InitScaledValues()
        {
        }
    }
}
