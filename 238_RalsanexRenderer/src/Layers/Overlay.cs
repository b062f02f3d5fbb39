namespace Ralsanex.Renderer.Layers
{
    using System;
    using System.Drawing;

    /// <summary>
    /// An image drawn over a layer, at a location relative to the layer (or to one of its child layers when
    /// RelativeToChildLayer is set); it may reach outside the layer's own bounds. The overlay owns its image.
    /// </summary>
    public class Overlay : IDisposable
    {
        public Overlay(Image image, Point relativeLocation)
        {
            this.Image = image;
            this.RelativeLocation = relativeLocation;
        }

        public string Name { get; set; }

        public Image Image { get; private set; }

        public Point RelativeLocation { get; set; }

        public Layer RelativeToChildLayer { get; set; }

        public void Dispose()
        {
            if (this.Image != null)
            {
                this.Image.Dispose();
                this.Image = null;
            }
        }
    }
}
