namespace Ralsanex.Renderer.Canvas
{
    using System.Drawing;
    using System.Drawing.Imaging;

    using Ralsanex.Renderer.Layers;

    using ContentAlignment = Ralsanex.Renderer.ContentAlignment;

    /// <summary>
    /// A two-dimensional canvas. WorldCoordinate is its place and size in the parent layer, LocalCoordinate the part of
    /// its image that is shown (an image may hold several states side by side), TransformCoordinate the offset by
    /// which the layer is moved from where its parent laid it out.
    /// </summary>
    public class Canvas2D : Canvas
    {
        public Canvas2D(int width, int height)
        {
            this.WorldCoordinate = new Rectangle(0, 0, width, height);
            this.LocalCoordinate = new Rectangle(0, 0, width, height);
            this.TransformCoordinate = new Rectangle(0, 0, width, height);
            this.TransparencyColor = Color.Empty;
            this.Dirty = true;
        }

        public Rectangle WorldCoordinate { get; set; }

        public Rectangle LocalCoordinate { get; set; }

        public Rectangle TransformCoordinate { get; set; }

        /// <summary>
        /// Pixels of this colour are not drawn when the canvas is flattened; Color.Empty draws every pixel.
        /// </summary>
        public Color TransparencyColor { get; set; }

        public override bool HitTest(ref Point point)
        {
            return this.WorldCoordinate.Contains(point);
        }

        public override void Flatten(ref Canvas targetCanvas, Layer layer, Layer parentLayer, ContentAlignment contentAlignment, bool mustFlatten)
        {
            if (layer != null)
            {
                // The flattened canvas of a child: placed where the parent laid it out, moved by the child's
                // transform (scrolling and animations move a layer through it).
                Point location = parentLayer != null ? parentLayer.layoutCoordinates.Location : Point.Empty;
                var childCanvas = layer.Canvas as Canvas2D;
                if (childCanvas != null)
                {
                    location.Offset(childCanvas.TransformCoordinate.Location);
                    childCanvas.WorldCoordinate = new Rectangle(location, childCanvas.WorldCoordinate.Size);
                }

                this.WorldCoordinate = new Rectangle(location, this.WorldCoordinate.Size);

                if (!mustFlatten || targetCanvas == null || targetCanvas.Graphics == null)
                {
                    return;
                }

                if (this.Image != null)
                {
                    this.DrawImage(targetCanvas.Graphics, this.Image, new Rectangle(location, this.Image.Size), new Rectangle(Point.Empty, this.Image.Size));
                }

                foreach (Overlay overlay in layer.Overlays)
                {
                    if (overlay.Image == null)
                    {
                        continue;
                    }

                    // Overlays move with the layer (a scrolled element keeps its labels).
                    Point overlayLocation = new Point(location.X + overlay.RelativeLocation.X, location.Y + overlay.RelativeLocation.Y);
                    var relativeCanvas = overlay.RelativeToChildLayer != null ? overlay.RelativeToChildLayer.Canvas as Canvas2D : null;
                    if (relativeCanvas != null)
                    {
                        overlayLocation.Offset(relativeCanvas.WorldCoordinate.Location);
                    }

                    targetCanvas.Graphics.DrawImage(overlay.Image, new Rectangle(overlayLocation, overlay.Image.Size));
                }

                return;
            }

            // The own canvas of the layer: the shown part, aligned inside the flattened canvas.
            if (!mustFlatten || this.Image == null || targetCanvas == null || targetCanvas.Graphics == null || targetCanvas.Image == null)
            {
                return;
            }

            // The shown part starts at the local coordinate and is no larger than the canvas in the world.
            Rectangle source = this.LocalCoordinate.IsEmpty ? new Rectangle(Point.Empty, this.Image.Size) : this.LocalCoordinate;
            if (this.WorldCoordinate.Width > 0 && this.WorldCoordinate.Width < source.Width)
            {
                source.Width = this.WorldCoordinate.Width;
            }

            if (this.WorldCoordinate.Height > 0 && this.WorldCoordinate.Height < source.Height)
            {
                source.Height = this.WorldCoordinate.Height;
            }

            Size target = targetCanvas.Image.Size;
            int x = 0;
            int y = 0;
            if ((contentAlignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                x = (target.Width - source.Width) / 2;
            }
            else if ((contentAlignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                x = target.Width - source.Width;
            }

            if ((contentAlignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                y = (target.Height - source.Height) / 2;
            }
            else if ((contentAlignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y = target.Height - source.Height;
            }

            var destination = new Rectangle(x, y, source.Width, source.Height);
            this.DrawImage(targetCanvas.Graphics, this.Image, destination, source);
        }

        private void DrawImage(Graphics graphics, Image image, Rectangle destination, Rectangle source)
        {
            if (this.TransparencyColor.IsEmpty)
            {
                graphics.DrawImage(image, destination, source, GraphicsUnit.Pixel);
                return;
            }

            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorKey(this.TransparencyColor, this.TransparencyColor);
                graphics.DrawImage(image, destination, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }
}
