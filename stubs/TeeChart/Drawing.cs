// Stand-in for the Steema TeeChart library (not served): the drawing settings (pens, brushes, fonts, shapes)
// and Graphics3D, a thin wrapper over a GDI+ Graphics, with the members the tree calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
    /// <summary>How the panel draws its background image (the stand-in draws none).</summary>
    public enum ImageMode { Normal, Stretch, Tile, Center }

    public enum BevelStyles { None, Lowered, Raised }

    /// <summary>The bevels of a panel's border (drawn flat: the chart draws no bevel).</summary>
    public class Bevel
    {
        public BevelStyles Inner { get; set; }
        public BevelStyles Outer { get; set; }
        public Color ColorOne { get; set; } = Color.White;
    }
    public enum BufferStyle { None, Buffer, DoubleBuffer, OptimizedBuffer }

    public class ChartPen
    {
        public ChartPen() { }
        public ChartPen(Color color) { Color = color; }
        public Color Color { get; set; } = Color.Black;
        public int Width { get; set; } = 1;
        public bool Visible { get; set; } = true;
        public DashStyle Style { get; set; } = DashStyle.Solid;
        public int Transparency { get; set; }
        public double ZPosition { get; set; }
        internal Pen ToPen() { var p = new Pen(Alpha(Color, Transparency), Width); p.DashStyle = Style; return p; }
        internal static Color Alpha(Color c, int transparency) => transparency <= 0 ? c : Color.FromArgb(Math.Max(0, 255 * (100 - transparency) / 100), c);
    }

    public class Gradient
    {
        public bool Visible { get; set; }
        public Color StartColor { get; set; } = Color.White;
        public Color MiddleColor { get; set; } = Color.White;
        public Color EndColor { get; set; } = Color.White;
        public bool UseMiddle { get; set; }
        public int Transparency { get; set; }
        public double SigmaFocus { get; set; }
        public double SigmaScale { get; set; }
        public LinearGradientMode Direction { get; set; }
    }

    public class ChartBrush
    {
        public Color Color { get; set; } = Color.White;
        public Color ForegroundColor { get; set; } = Color.Black;
        public bool Visible { get; set; } = true;
        public bool Solid { get; set; } = true;
        public int Transparency { get; set; }
        public Gradient Gradient { get; } = new Gradient();
        internal Brush ToBrush() => new SolidBrush(ChartPen.Alpha(Color, Transparency));
    }

    public class Shadow
    {
        public bool Visible { get; set; }
        public int Width { get; set; } = 3;
        public int Height { get; set; } = 3;
        public ChartBrush Brush { get; } = new ChartBrush();
    }

    public struct PointDouble
    {
        public PointDouble(double x, double y) { X = x; Y = y; }
        public double X;
        public double Y;
    }

    public class ChartFont
    {
        private Font font = new Font("Tahoma", 8F);
        public ChartFont() { }
        public Font DrawingFont { get => font; set => font = value ?? font; }
        public int Size { get => (int)Math.Round(font.Size); set => SizeFloat = value; }
        public bool Bold { get => font.Bold; set => font = new Font(font, value ? (font.Style | FontStyle.Bold) : (font.Style & ~FontStyle.Bold)); }
        public GraphicsUnit Unit { get => font.Unit; set => font = new Font(font.FontFamily, font.Size, font.Style, value); }
        public string Name { get => font.Name; set => font = new Font(value, font.Size, font.Style, font.Unit); }
        public float SizeFloat { get => font.Size; set => font = new Font(font.FontFamily, value, font.Style, font.Unit); }
        public Color Color { get => Brush.Color; set => Brush.Color = value; }
        public ChartBrush Brush { get; } = new ChartBrush { Color = Color.Black };
        public Shadow Shadow { get; } = new Shadow();
    }

    /// <summary>A framed box: pen, brush and visibility.</summary>
    public class Shape
    {
        public bool Visible { get; set; } = true;
        public bool Transparent { get; set; }
        public int Transparency { get; set; }
        public ChartPen Pen { get; set; } = new ChartPen();
        public ChartBrush Brush { get; set; } = new ChartBrush();
        public Gradient Gradient => Brush.Gradient;
        public Shadow Shadow { get; } = new Shadow();
        public Color Color { get => Brush.Color; set => Brush.Color = value; }
        public Rectangle ShapeBounds { get; set; }
        public void Dispose() { }
    }

    /// <summary>A shape holding text lines.</summary>
    public class TextShape : Shape
    {
        private string[] lines = new string[0];
        public ChartFont Font { get; set; } = new ChartFont();
        public string[] Lines { get => lines; set => lines = value ?? new string[0]; }
        public string Text { get => string.Join(Environment.NewLine, lines); set => lines = string.IsNullOrEmpty(value) ? new string[0] : value.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None); }
        public bool CustomPosition { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public StringAlignment TextAlign { get; set; } = StringAlignment.Center;
    }

    /// <summary>The canvas the chart draws on: a GDI+ Graphics with the current pen, brush and font.</summary>
    public class Graphics3D
    {
        public Graphics3D() { }
        public Graphics3D(Graphics g) { Graphics = g; }
        public Graphics Graphics { get; set; }
        public ChartFont Font { get; set; } = new ChartFont();
        public ChartPen Pen { get; set; } = new ChartPen();
        public ChartBrush Brush { get; set; } = new ChartBrush();
        public BufferStyle BufferStyle { get; set; }
        public SmoothingMode SmoothingMode { get; set; }

        public void Line(int x0, int y0, int x1, int y1) { if (Pen.Visible) using (var p = Pen.ToPen()) Graphics.DrawLine(p, x0, y0, x1, y1); }
        public void Line(Point a, Point b) => Line(a.X, a.Y, b.X, b.Y);
        public void Rectangle(Rectangle r)
        {
            if (Brush.Visible) using (var b = Brush.ToBrush()) Graphics.FillRectangle(b, r);
            if (Pen.Visible) using (var p = Pen.ToPen()) Graphics.DrawRectangle(p, r);
        }
        public void Rectangle(int left, int top, int right, int bottom) => Rectangle(System.Drawing.Rectangle.FromLTRB(left, top, right, bottom));
        /// <summary>Draws an image with its top-left corner at (x, y).</summary>
        public void Draw(int x, int y, Image image) { if (image != null) Graphics.DrawImage(image, x, y, image.Width, image.Height); }
        /// <summary>2D charts: a point's screen position does not depend on its depth.</summary>
        public void Calculate2DPosition(ref int x, ref int y, int z) { }

        /// <summary>True when p lies within tolerance pixels of the segment (x0,y0)-(x1,y1).</summary>
        public static bool PointInLineTolerance(Point p, int x0, int y0, int x1, int y1, int tolerance)
        {
            double dx = x1 - x0, dy = y1 - y0, len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - x0) * dx + (p.Y - y0) * dy) / len2));
            double ex = x0 + t * dx - p.X, ey = y0 + t * dy - p.Y;
            return ex * ex + ey * ey <= (double)tolerance * tolerance;
        }
    }

    /// <summary>The GDI+ canvas, the one a chart draws on.</summary>
    public class Graphics3DGdiPlus : Graphics3D { }
}
