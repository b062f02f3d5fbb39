using System.Drawing;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Gdi;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Layouts.TableLayout;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// The layered renderer (238): tables lay out their cells and flatten their children into one image.
    /// </summary>
    public class RendererTests
    {
        /// <summary>
        /// Fixed columns keep their width, a 0 percent column takes the space left, and a child that adopts its cell
        /// is drawn there (after the table's border): a 300 px table with 100 and 50 px columns gives the middle column 150 px.
        /// </summary>
        [Fact]
        public void TableLaysOutFixedAndRemainingColumnsAndDrawsItsLabels()
        {
            var table = new TableLayer(new TableRenderer()) { ContainerSize = new Size(300, 40), RowCount = 1, ColumnCount = 3 };
            table.ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, 100));
            table.ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Percent, 0));
            table.ColumnStyles.Add(2, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, 50));
            var label = new LabelLayer(new LabelRenderer()) { Text = "Loss", BackColor = Color.White, ForeColor = Color.Black };
            label.LayoutParameters.Add(new TableLayoutParameters(0, 1) { AdoptCellSize = true });
            table.Layers.Add(label);

            table.Render(true);
            var image = (Bitmap)table.Image;

            Assert.Equal(new Size(300, 40), image.Size);
            var labelCanvas = (Canvas2D)label.FlattenedCanvas;
            Assert.Equal(100 + table.BorderWidth, labelCanvas.WorldCoordinate.X);
            Assert.Equal(150, labelCanvas.WorldCoordinate.Width);
            Assert.True(HasDarkPixel(image, new Rectangle(labelCanvas.WorldCoordinate.X, 0, 150, 40)), "the label's text is drawn in its cell");
        }

        /// <summary>
        /// A self-sizing table whose only child spans both columns shares the child's width between them, though
        /// neither column has a width of its own (the share divided by that zero width).
        /// </summary>
        [Fact]
        public void ASelfSizingTableSharesASpanningChildsWidthBetweenEmptyColumns()
        {
            var table = new TableLayer(new TableRenderer()) { RowCount = 1, ColumnCount = 2 };
            var label = new LabelLayer(new LabelRenderer()) { Text = "Loss", BackColor = Color.White, ForeColor = Color.Black };
            label.LayoutParameters.Add(new TableLayoutParameters(0, 0, 1, 2));
            table.Layers.Add(label);

            table.Render(true);
            var image = table.Image;

            Assert.True(image.Width >= ((Canvas2D)label.Canvas).WorldCoordinate.Width, "the table holds the spanning label");
        }

        /// <summary>
        /// A self-sizing layer with padding keeps its size when it is drawn again: a 20x10 layer with 5 px on every
        /// side stays 30x20 (each redraw added the padding once more).
        /// </summary>
        [Fact]
        public void APaddedLayerKeepsItsSizeWhenDrawnAgain()
        {
            var layer = new BlankLayer(new BlankRenderer(), 20, 10);
            layer.LayoutParameters.Add(new LayoutParameter<Padding>(new Padding { Left = 5, Top = 5, Right = 5, Bottom = 5 }));

            layer.Render(true);
            Assert.Equal(new Size(30, 20), layer.Image.Size);
            layer.Render(true);
            Assert.Equal(new Size(30, 20), layer.Image.Size);
        }

        internal static bool HasDarkPixel(Bitmap image, Rectangle area)
        {
            for (int x = area.Left; x < area.Right && x < image.Width; x++)
            {
                for (int y = area.Top; y < area.Bottom && y < image.Height; y++)
                {
                    Color pixel = image.GetPixel(x, y);
                    if (pixel.A > 0 && pixel.R < 128 && pixel.G < 128 && pixel.B < 128)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
