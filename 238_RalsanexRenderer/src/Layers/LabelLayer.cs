/*
 * Text label layer that holds font, colours, padding and text, and passes itself to an
 * ILabelRenderer. The renderer reads these properties to draw into the layer's canvas. BackColor
 * can also update the layer's ClearColor, depending on BackColorSetClearColor.
 */
using System.Drawing;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layouts;
using Ralsanex.Renderer.Properties;
using System;

namespace Ralsanex.Renderer.Layers
{
    public class LabelLayer : Layer
    {
        private Color backColor;

        public LabelLayer(ILabelRenderer renderer)
            : base(renderer)
        {
            // Font and colour defaults come from the application's RenderingSettings.
            this.FontFamily = RenderingSettings.Default.FontFamily;
            this.FontSize = RenderingSettings.Default.FontSize;
            this.FontStyle = FontStyle.Regular;

            this.BackColor = RenderingSettings.Default.DefaultLabelBackColor;
            this.ForeColor = RenderingSettings.Default.DefaultLabelForeColor;

            this.Padding = new Padding();

            // The flag is still false when BackColor is assigned above, so the constructor leaves
            // ClearColor unchanged. Only BackColor assignments made after construction copy into
            // ClearColor.
            this.BackColorSetClearColor = true;
        }

        #region Properties

        public String FontFamily { get; set; }
        public float FontSize { get; set; }
        public FontStyle FontStyle { get; set; }

        public Color BackColor
        {
            get { return this.backColor; }
            set
            {
                // The value is stored first, and then copied into ClearColor only while the flag
                // is true.
                this.backColor = value;

                if (this.BackColorSetClearColor)
                {
                    this.ClearColor = value;
                }
            }
        }

        public Color ForeColor { get; set; }

        public Padding Padding { get; set; }

        public String Text { get; set; }

        /// <summary>
        /// if true, changing the BackColor will also change the ClearColor automatically
        /// </summary>
        public bool BackColorSetClearColor { get; set; }

        private ILabelRenderer LabelRenderer
        {
            get { return this.Renderer as ILabelRenderer; }
        }

        #endregion

        /// <summary>
        /// The whole layer is passed to the renderer, which reads the font, colour, padding and
        /// text properties from it.
        /// </summary>
        public override void Render(bool force)
        {
            this.LabelRenderer.Render(ref this.canvas, this, force);

            base.Render(force);
        }
    }
}
