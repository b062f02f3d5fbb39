using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using Xunit;

namespace Xslfo.Tests
{
    /// <summary>The PDF drawing operators PdfGraphicsRenderer writes for SVG paths.</summary>
    public class PdfGraphicsRendererTests
    {
        private static string Fill(Color color, FillMode fillMode)
        {
            var renderer = new PdfGraphicsRenderer(null);
            renderer.InitializeStream();
            renderer.SetViewport(new RectangleF(0, 0, 100, 100));
            var path = new GraphicsPath(fillMode);
            path.AddRectangle(new RectangleF(10, 10, 50, 50));
            renderer.FillPath(null, new SolidBrush(color), path);
            return Encoding.ASCII.GetString(renderer.GetContentStream().ToArray());
        }

        [Fact]
        public void FullChannel_IsWrittenAsOne()
        {
            Assert.Contains(" 1 1 1 rg ", Fill(Color.White, FillMode.Winding));
        }

        [Fact]
        public void SvgFillRule_ChoosesEvenOddOrNonzeroFill()
        {
            string svg = "<svg xmlns='http://www.w3.org/2000/svg' width='100' height='100'>"
                + "<path d='M0 0 H90 V90 H0 Z M30 30 H60 V60 H30 Z' fill-rule='evenodd'/>"
                + "<path d='M0 0 H90 V90 H0 Z M30 30 H60 V60 H30 Z'/></svg>";
            string content = Encoding.ASCII.GetString(new SvgDocumentReader(null).Render(svg).ToArray());
            Assert.Contains(" f* ", content);
            Assert.Matches(" f $", content);
        }
    }
}
