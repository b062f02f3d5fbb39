/*
 * Gives TableLayout the look of a bordered table: default background and border colours, a scaled
 * header height, and a border width mirrored into the layer's own Padding layout parameter so the
 * cells are inset by the border. Measure draws the table through the table renderer only when the
 * container size changes, then lets TableLayout size and place the cells.
 */
namespace Ralsanex.Renderer.Layers
{
    using System.Drawing;

    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Layouts;
    using Ralsanex.Renderer.Layouts.LayoutParameters;
    using Ralsanex.Renderer.Layouts.TableLayout;
    using Ralsanex.Renderer.Properties;

    public class TableLayer : Layouts.TableLayout.TableLayout
    {
        private int borderWidth;

        /// <summary>
        /// Set to (-1, -1) so that the first Measure sees a change from an ordinary container size
        /// and renders.
        /// </summary>
        private Size previousContainerSize = new Size(-1, -1);

        public TableLayer(ITableRenderer renderer)
            : base(renderer)
        {
            this.BackgroundColor = RenderingSettings.Default.DefaultTableBackgroundColor;
            this.BorderColor = Color.FromArgb(41, 89, 140);
            this.BorderColor = Properties.RenderingSettings.Default.DefaultTableBorderColor;
            this.HeaderHeight = this.Renderer.ScaleY(Properties.RenderingSettings.Default.DefaultTableHeaderHeight);
            // Going through the property setter updates the padding only when the scaled width
            // differs from the field's initial zero.
            this.BorderWidth = this.Renderer.ScaleX(Properties.RenderingSettings.Default.DefaultTableBorderWidth);
            // Called again so the Padding parameter exists even when the scaled border width is
            // zero and the setter above skipped it.
            this.UpdatePaddingLayoutParameter();
        }

        public Color BackgroundColor { get; set; }

        public Color BorderColor { get; set; }

        public int HeaderHeight { get; set; }

        public int BorderWidth
        {
            get
            {
                return this.borderWidth;
            }

            set
            {
                // Padding is rewritten only on a real change, so setting the same width twice does
                // nothing.
                if (value != this.borderWidth)
                {
                    this.borderWidth = value;
                    this.UpdatePaddingLayoutParameter();
                }
            }
        }

        private ITableRenderer TableRenderer
        {
            get { return this.Renderer as ITableRenderer; }
        }

        protected internal override void Measure()
        {
            // The canvas is reset and redrawn only when the container size differs from the last
            // rendered one; otherwise the earlier drawing is kept.
            if (this.containerSize != this.previousContainerSize)
            {
                ResetCanvas();
                this.TableRenderer.Render(ref this.canvas, this);
                // Recorded after rendering so the next Measure at the same size skips the redraw.
                this.previousContainerSize = this.containerSize;
            }

            // Cell sizing and child measuring in TableLayout run on every call, after the canvas
            // is ready.
            base.Measure();
        }

        private void UpdatePaddingLayoutParameter()
        {
            // An existing Padding parameter is updated in place, so repeated calls never add a
            // second one.
            LayoutParameter<Padding> paddingLayoutParameter = GetLayoutParameter<LayoutParameter<Padding>>(this);
            if (paddingLayoutParameter == null)
            {
                this.LayoutParameters.Add(new LayoutParameter<Padding>(new Padding() { Top = this.borderWidth, Left = this.borderWidth, Bottom = this.borderWidth, Right = this.borderWidth }));
            }
            else
            {
                paddingLayoutParameter.Value.Top = paddingLayoutParameter.Value.Left = paddingLayoutParameter.Value.Bottom = paddingLayoutParameter.Value.Right = this.borderWidth;
            }
        }
    }
}
