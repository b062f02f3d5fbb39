// Stand-in for the Steema TeeChart library (not served): export of a chart to an image file (the chart drawn
// at the format's size into a bitmap and saved with GDI+; to a file through a FileStream, so that the file's path is
// found as by the program's other file calls).
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Steema.TeeChart.Export
{
    public class ImageExportFormat
    {
        private readonly Chart chart;
        private readonly ImageFormat format;
        internal ImageExportFormat(Chart chart, ImageFormat format) { this.chart = chart; this.format = format; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool GrayScale { get; set; }

        /// <summary>Draws the chart into a bitmap of Width x Height (the control's size when unset).</summary>
        public Bitmap Bitmap()
        {
            int w = Width > 0 ? Width : (chart.Parent?.Width ?? 400), h = Height > 0 ? Height : (chart.Parent?.Height ?? 300);
            var bmp = new Bitmap(w, h);
            using (var g = Graphics.FromImage(bmp)) chart.Draw(g, new Rectangle(0, 0, w, h));
            if (GrayScale)
                for (int y = 0; y < h; y++) for (int x = 0; x < w; x++)
                { var c = bmp.GetPixel(x, y); int l = (c.R * 30 + c.G * 59 + c.B * 11) / 100; bmp.SetPixel(x, y, Color.FromArgb(l, l, l)); }
            return bmp;
        }
        public virtual void Save(string fileName) { using (var stream = File.Create(fileName)) Save(stream); }
        public virtual void Save(Stream stream) { using (var bmp = Bitmap()) bmp.Save(stream, format); }
    }

    public class JPEGFormat : ImageExportFormat
    {
        internal JPEGFormat(Chart chart) : base(chart, ImageFormat.Jpeg) { }
        /// <summary>JPEG quality, 0 to 100 (larger values are taken as 100).</summary>
        public int Quality { get; set; } = 95;
        private void SaveJpeg(Bitmap bmp, System.Action<ImageCodecInfo, EncoderParameters> save)
        {
            var codec = System.Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (var p = new EncoderParameters(1)) { p.Param[0] = new EncoderParameter(Encoder.Quality, (long)System.Math.Max(0, System.Math.Min(100, Quality))); save(codec, p); }
        }
        public override void Save(Stream stream) { using (var bmp = Bitmap()) SaveJpeg(bmp, (c, p) => bmp.Save(stream, c, p)); }
    }

    public class ImageExport
    {
        internal ImageExport(Chart chart) { JPEG = new JPEGFormat(chart); }
        public JPEGFormat JPEG { get; }
    }

    public class Exports
    {
        internal Exports(Chart chart) { Image = new ImageExport(chart); }
        public ImageExport Image { get; }
    }
}
