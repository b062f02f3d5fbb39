namespace Ralsanex.Renderer.Canvas
{
    using System;
    using System.Drawing;

    using Ralsanex.Renderer.Layers;

    using ContentAlignment = Ralsanex.Renderer.ContentAlignment;

    /// <summary>
    /// A drawing surface of a layer. Dirty marks that the layer's image must be drawn again; Flatten draws this
    /// surface onto the flattened canvas of a layer.
    /// </summary>
    public abstract class Canvas : IDisposable
    {
        protected bool disposed;

        public bool Dirty { get; set; }

        /// <summary>
        /// The image drawn on this canvas, or null when the canvas holds no pixels of its own.
        /// </summary>
        public virtual Image Image
        {
            get { return null; }
        }

        /// <summary>
        /// The graphics drawing on <see cref="Image"/>, or null when there is no image.
        /// </summary>
        public virtual Graphics Graphics
        {
            get { return null; }
        }

        public virtual void Clear(Color color)
        {
            if (this.Graphics != null)
            {
                this.Graphics.Clear(color);
            }
        }

        /// <summary>
        /// Indicates whether the point, given in the parent's coordinates, falls on this canvas.
        /// </summary>
        public abstract bool HitTest(ref Point point);

        /// <summary>
        /// Draws this canvas onto the target canvas. With a null layer this is the own canvas of parentLayer, drawn
        /// inside its flattened canvas at the given alignment; otherwise this is the flattened canvas of the child
        /// layer, drawn where parentLayer laid it out, with the child's overlays on top.
        /// </summary>
        public abstract void Flatten(ref Canvas targetCanvas, Layer layer, Layer parentLayer, ContentAlignment contentAlignment, bool mustFlatten);

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            this.disposed = true;
        }
    }
}
