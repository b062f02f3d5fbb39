/*
 * Maintains a tree of layers, each owning a content canvas, a flattened output canvas, child
 * layers, overlays, animations and layout parameters. Render walks the tree, creating a content
 * canvas where missing and, when forced, marking every canvas dirty. Reading Image checks dirty
 * and animation state; on a redraw it runs Measure to size the flattened canvas, then Flatten
 * clears it, draws this layer's content and composites each child's flattened result into it after
 * the Layout hook. Animate steps animations recursively and dirties a layer whenever one of its
 * animations ends. HitTest moves a point into local coordinates for the children, and a layer
 * raises LayerHit only when none of its direct children reported a hit.
 */
namespace Ralsanex.Renderer.Layers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Ralsanex.Renderer;
    using Ralsanex.Renderer.Animation;
    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.EventArgs;
    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Layouts;
    using Ralsanex.Renderer.Layouts.LayoutParameters;

    using ContentAlignment = Ralsanex.Renderer.ContentAlignment;

    /// <summary>
    /// Base layer, all different layer types implement this class so they integrate well into the Renderer.
    /// </summary>
    public abstract class Layer : IDisposable
    {
        /// <summary>
        /// Holds the LayerHit event
        /// </summary>
        public event EventHandler<EventArgs<Point>> LayerHit;

        /// <summary>
        /// Content canvas of this layer; Render creates an empty Canvas2D when it is null, and its
        /// Dirty flag drives redraws through IsDirty.
        /// </summary>
        protected Ralsanex.Renderer.Canvas.Canvas canvas;

        /// <summary>
        /// Composited output that the content and the children are drawn into; replaced only
        /// through CreateFlattenedCanvas and passed by reference to the canvas Flatten calls.
        /// </summary>
        private Ralsanex.Renderer.Canvas.Canvas flattenedCanvas;

        /// <summary>
        /// Holds all animations registered for this instance.
        /// </summary>
        private readonly List<Ralsanex.Renderer.Animation.Animation> animations = new List<Ralsanex.Renderer.Animation.Animation>();

        /// <summary>
        /// Lock object for operations on animations
        /// </summary>
        private readonly object animationsLockObject = new object();

        /// <summary>
        /// Lock object for operations on layers
        /// </summary>
        private readonly object layersLockObject = new object();

        /// <summary>
        /// Lock object for operations on flattenedCanvas
        /// </summary>
        private readonly object flattenedCanvasLockObject = new object();

        /// <summary>
        /// Lock object for flattenedCanvas creation, removal and flattening operations
        /// </summary>
        private readonly object flattenedCanvasManipulationLockObject = new object();

        /// <summary>
        /// Child layers, set once in the constructor and iterated by Render, Measure, Flatten,
        /// Animate and HitTest.
        /// </summary>
        private List<Layer> layers;

        /// <summary>
        /// Used to control whether this instance was disposed.
        /// </summary>
        protected bool disposed;

        /// <summary>
        /// When Empty, Measure sizes the flattened canvas from the content, the children and the
        /// padding; otherwise the flattened canvas takes exactly this size.
        /// </summary>
        protected Size containerSize = Size.Empty;

        /// <summary>
        /// Owned overlays; ClearOverlays disposes each one before emptying the list.
        /// </summary>
        protected readonly List<Overlay> overlays = new List<Overlay>();

        private bool visible = true;

        /// <summary>
        /// Reset to Empty at the start of every Flatten pass through ResetLayout.
        /// </summary>
        internal Rectangle layoutCoordinates = Rectangle.Empty;

        /// <summary>
        /// Padding added by the last content-sized Measure, and the size it produced.
        /// </summary>
        private Size measuredPadding = Size.Empty;

        /// <summary>
        /// Compared with the content canvas size in Measure to tell whether that size already
        /// includes the padding added by the previous pass.
        /// </summary>
        private Size measuredSize = Size.Empty;

        /// <summary>
        /// Layers start as an empty list, so the recursive walks have something to iterate; new
        /// layers are visible, take part in layout, can be hit, and clear to white.
        /// </summary>
        protected Layer(IRenderer renderer)
        {
            this.Layers = new List<Layer>();
            this.Renderer = renderer;
            this.LayoutParameters = new List<LayoutParameter>();
            this.ClearColor = Color.White;
            this.Layoutable = true;
            this.Hitable = true;
        }

        /// <summary>
        /// Gets the animations of this instance.
        /// </summary>
        public List<Ralsanex.Renderer.Animation.Animation> Animations
        {
            get
            {
                // The caller receives the live list, so animations added through it are picked up
                // by the next AnimateLayer.
                lock (this.animationsLockObject)
                {
                    return this.animations;
                }
            }
        }

        public List<Layer> Layers
        {
            get
            {
                lock (this.layersLockObject)
                {
                    return this.layers;
                }
            }

            // Only the constructor assigns the list.
            private set
            {
                this.layers = value;
            }
        }

        public List<LayoutParameter> LayoutParameters { get; private set; }

        /// <summary>
        /// Changing visibility marks the content canvas dirty so the next Image read redraws;
        /// assigning the current value does nothing.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                if (value != this.visible)
                {
                    this.visible = value;

                    if (this.canvas != null)
                    {
                        this.canvas.Dirty = true;
                    }
                }
            }
        }

        public Size MinimumSize { get; set; }

        /// <summary>
        /// Gets the alignment of the content in this layer's rectangle.
        /// </summary>
        public ContentAlignment ContentAlignment { private get; set; }

        /// <summary>
        /// Clear color of this layer instance.
        /// </summary>
        public virtual Color ClearColor { protected get; set; }

        /// <summary>
        /// A Canvas2D representation of the content of this layer.
        /// </summary>
        public Ralsanex.Renderer.Canvas.Canvas Canvas
        {
            get
            {
                return this.canvas;
            }
        }

        /// <summary>
        /// Returns the live list that ClearOverlays later disposes and empties.
        /// </summary>
        public List<Overlay> Overlays
        {
            get
            {
                return this.overlays;
            }
        }

        /// <summary>
        /// Gets or sets the container size of this layer instance.
        /// </summary>
        public virtual Size ContainerSize
        {
            get
            {
                return this.containerSize;
            }
            // A changed size resizes the flattened canvas at once; setting Empty asks for a 0 by 0
            // canvas until the next Measure sizes it from content.
            set
            {
                if (value != this.containerSize)
                {
                    this.containerSize = value;

                    this.CreateFlattenedCanvas(this.containerSize.Width, this.containerSize.Height);
                }
            }
        }

        /// <summary>
        /// Indicates whether this instance or any of it's childs have running animation
        /// </summary>
        private bool HasAnimations
        {
            // Recursive, so one animation anywhere in the subtree forces this layer to redraw on
            // every Image read.
            get { return this.Animations.Count > 0 || (this.Layers != null && this.Layers.Any(subLayer => subLayer.HasAnimations)); }
        }

        /// <summary>
        /// Resulting image of this layer instance.
        /// </summary>
        public virtual Image Image
        {
            // Returns the cached image only when nothing in the subtree is dirty, nothing animates
            // and a clean flattened canvas exists; otherwise it measures and flattens again and
            // sets ImageWasRedrawn.
            get
            {
                if (this.IsDirty || this.FlattenedCanvas == null || (this.FlattenedCanvas != null && this.FlattenedCanvas.Dirty) || this.HasAnimations)
                {
                    this.ImageWasRedrawn = true;

                    this.Measure();

                    return this.Flatten();
                }

                this.ImageWasRedrawn = false;

                // Reached only when FlattenedCanvas is non-null, so this returns the image from
                // the previous flatten.
                return this.FlattenedCanvas != null ? this.FlattenedCanvas.Image : null;
            }
        }

        /// <summary>
        /// Lets callers tell a freshly drawn image from the cached one returned by the last Image
        /// read.
        /// </summary>
        public bool ImageWasRedrawn { get; private set; }

        /// <summary>
        /// Indicates whether this layer instance and all of it's childs should be included during layouting.
        /// </summary>
        public bool Layoutable { get; set; }

        /// <summary>
        /// When false, hits still reach the children but this layer never raises LayerHit itself.
        /// </summary>
        public bool Hitable { private get; set; }

        /// <summary>
        /// Gets the flattened canvas for this instance.
        /// </summary>
        public Ralsanex.Renderer.Canvas.Canvas FlattenedCanvas
        {
            get
            {
                lock (this.flattenedCanvasLockObject)
                {
                    return this.flattenedCanvas;
                }
            }
        }

        protected IRenderer Renderer { get; private set; }

        /// <summary>
        /// Indicates whether this instance is dirty and needs a new image to be rendered
        /// </summary>
        private bool IsDirty
        {
            // Recursive: a dirty content canvas in any descendant makes every ancestor dirty.
            get { return this.canvas != null && this.canvas.Dirty || (this.Layers != null && this.Layers.Any(subLayer => subLayer.IsDirty)); }
        }

        /// <summary>
        /// Flags the instance and all it's children to signal them, that the image is uptodate.
        /// </summary>
        private void ClearDirty()
        {
            if (this.canvas != null)
            {
                this.canvas.Dirty = false;
            }

            // Children are cleared recursively, so the whole subtree counts as up to date
            // afterwards.
            foreach (Layer childLayer in this.Layers)
            {
                childLayer.ClearDirty();
            }
        }

        /// <summary>
        /// Indicates whether the specified point is inside the flattened canvas representation of this instance.
        /// </summary>
        /// <param name="point">A Point indicating the position that should be tested.</param>
        protected bool HitTest(Point point)
        {
            // Overload that parents use for their children, so child tests always recurse further
            // down.
            return this.HitTest(point, true);
        }

        /// <summary>
        /// Indicates whether the specified point is inside the flattened canvas representation of this instance.
        /// </summary>
        /// <param name="point">A Point indicating the position that should be tested.</param>
        public bool HitTest(Point point, bool testChilds)
        {
            if (!Visible)
            {
                return false;
            }

            // Only a Canvas2D carries the world offset needed to translate the point for the
            // children.
            var flattenedCanvas2D = this.FlattenedCanvas as Canvas2D;

            if (flattenedCanvas2D == null)
            {
                return false;
            }

            // The canvas test takes the point by reference, so it may adjust the point before the
            // translation below.
            if (this.canvas == null || !this.FlattenedCanvas.HitTest(ref point))
            {
                return false;
            }

            var subLayerRecievedHit = false;
            // Subtracting this layer's world position gives the point relative to its flattened
            // canvas, the coordinate space its children are positioned in.
            point.X -= flattenedCanvas2D.WorldCoordinate.X;
            point.Y -= flattenedCanvas2D.WorldCoordinate.Y;

            // Any stops at the first child that reports a hit, so later children are not tested.
            if (testChilds && this.Layers != null && this.Layers.Any(layer => layer.HitTest(point)))
            {
                //// If a child (e.g. a button within a grid) recieved the click, the grid shouldn't as well. 
                subLayerRecievedHit = true;
            }

            if (subLayerRecievedHit || !this.Hitable)
            {
                return false;
            }

            // The event carries the translated, local point rather than the one the caller passed
            // in.
            this.OnLayerHit(new EventArgs<Point>(point));

            return true;
        }

        public void Animate()
        {
            if (this.Layers == null)
            {
                return;
            }

            // Own animations step before the children's, under separate locks.
            this.AnimateLayer();

            lock (this.layersLockObject)
            {
                foreach (Layer childLayer in this.Layers)
                {
                    childLayer.Animate();
                }
            }
        }

        /// <summary>
        /// Standard dispose pattern; finalization is suppressed because the managed cleanup has
        /// already run.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void ClearLayers()
        {
            if (this.Layers != null)
            {
                // Children are disposed before the list is emptied, so their canvases, overlays
                // and grandchildren are released too.
                foreach (Layer childLayer in this.Layers)
                {
                    childLayer.Dispose();
                }

                this.Layers.Clear();
            }
        }

        /// <summary>
        /// After this, Image returns null until Render creates a new content canvas, because
        /// Measure and Flatten both need one.
        /// </summary>
        public void ResetCanvas()
        {
            if (this.canvas != null)
            {
                this.canvas.Dispose();
                this.canvas = null;
            }

            if (this.FlattenedCanvas == null)
            {
                return;
            }

            this.FlattenedCanvas.Dispose();
            this.flattenedCanvas = null;
        }

        protected void ClearOverlays()
        {
            if (this.overlays == null)
            {
                return;
            }

            foreach (Overlay overlay in this.overlays)
            {
                overlay.Dispose();
            }

            this.overlays.Clear();
        }

        /// <summary>
        /// The force flag is passed down through RenderChildLayers, so a forced render marks every
        /// content canvas in the subtree dirty.
        /// </summary>
        public virtual void Render(bool force)
        {
            if (this.canvas == null)
            {
                this.canvas = new Canvas2D(0, 0);
            }

            if (force)
            {
                this.canvas.Dirty = true;
            }

            this.RenderChildLayers(force);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls harmless.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Canvases, overlays and children are released in that order; the two field
                    // assignments below leave both canvas references null.
                    this.ResetCanvas();
                    this.ClearOverlays();
                    this.ClearLayers();

                    this.canvas = null;
                    this.flattenedCanvas = null;
                }

                this.disposed = true;
            }
        }

        protected virtual void OnLayerHit(EventArgs<Point> e)
        {
            // Raises the event with this layer as sender when a handler is attached.
            if (this.LayerHit != null)
            {
                this.LayerHit(this, e);
            }
        }

        /// <summary>
        /// Measures children first, so their world sizes are current before this layer takes the
        /// maximum of them.
        /// </summary>
        protected internal virtual void Measure()
        {
            var canvas = this.canvas as Canvas2D;

            if (canvas == null)
            {
                return;
            }

            if (this.containerSize.IsEmpty)
            {
                var width = canvas.WorldCoordinate.Width;
                var height = canvas.WorldCoordinate.Height;

                // A size produced by the previous pass already holds its padding, so that padding
                // is taken off before measuring again.
                if (canvas.WorldCoordinate.Size == this.measuredSize)
                {
                    width -= this.measuredPadding.Width;
                    height -= this.measuredPadding.Height;
                }

                if (this.Layers != null)
                {
                    foreach (Layer childLayer in this.Layers)
                    {
                        childLayer.Measure();

                        var childCanvas = childLayer.Canvas as Canvas2D;
                        if (childCanvas != null)
                        {
                            width = Math.Max(width, childCanvas.WorldCoordinate.Width);
                            height = Math.Max(height, childCanvas.WorldCoordinate.Height);
                        }
                    }
                }

                // Finds only a parameter whose type is exactly LayoutParameter<Padding>; with
                // none, no padding is added and the stored padding is reset.
                var padding = GetLayoutParameter<LayoutParameter<Padding>>(this);
                this.measuredPadding = Size.Empty;
                if (padding != null)
                {
                    this.measuredPadding = new Size(padding.Value.Left + padding.Value.Right, padding.Value.Top + padding.Value.Bottom);
                    width += padding.Value.Left + padding.Value.Right;
                    height += padding.Value.Top + padding.Value.Bottom;
                }

                this.CreateFlattenedCanvas(width, height);
                // Stored after CreateFlattenedCanvas has set the content canvas to the same size,
                // which is what the comparison above relies on.
                this.measuredSize = new Size(width, height);
            }
            else
            {
                this.measuredPadding = Size.Empty;
                // A fixed container size ignores content and padding, so no padding is remembered
                // for the next content-sized pass.
                this.CreateFlattenedCanvas(this.containerSize.Width, this.containerSize.Height);
            }
        }

        /// <summary>
        /// Hook that Flatten calls for each child just before flattening it; the base class
        /// positions nothing.
        /// </summary>
        protected virtual void Layout(Layer childLayer)
        {
        }

        protected void RenderChildLayers(bool force)
        {
            if (this.Layers != null)
            {
                foreach (Layer childLayer in this.Layers)
                {
                    childLayer.Render(force);
                }
            }
        }

        /// <summary>
        /// Called at the start of every Flatten so each pass lays children out from scratch.
        /// </summary>
        protected virtual void ResetLayout()
        {
            this.layoutCoordinates = Rectangle.Empty;
        }

        /// <summary>
        /// Builds a new flattened canvas only when none exists, it has no image, or the size
        /// differs; the content canvas always gets the new width and height while keeping its X and
        /// Y position.
        /// </summary>
        protected void CreateFlattenedCanvas(int width, int height)
        {
            lock (this.flattenedCanvasManipulationLockObject)
            {
                if (this.FlattenedCanvas == null || this.FlattenedCanvas.Image == null || this.FlattenedCanvas.Image.Width != width || this.FlattenedCanvas.Image.Height != height)
                {
                    if (this.FlattenedCanvas != null)
                    {
                        this.FlattenedCanvas.Dispose();
                        this.flattenedCanvas = null;
                    }

                    // The renderer receives the content canvas along with the size to build the
                    // output canvas from.
                    this.flattenedCanvas = this.Renderer.CreateFlattenedCanvas(width, height, this.canvas);
                }

                var canvas2D = this.canvas as Canvas2D;
                if (canvas2D != null)
                {
                    canvas2D.WorldCoordinate = new Rectangle(canvas2D.WorldCoordinate.X, canvas2D.WorldCoordinate.Y, width, height);
                }
            }
        }

        protected virtual Image Flatten()
        {
            // This lock is per instance; children flatten under their own locks.
            lock (this.flattenedCanvasManipulationLockObject)
            {
                if (this.FlattenedCanvas != null)
                {
                    var mustFlatten = false;

                    // mustFlatten is set only when something changed, and is passed to every
                    // canvas Flatten call in this pass.
                    if (this.FlattenedCanvas.Dirty || this.IsDirty || this.HasAnimations)
                    {
                        this.FlattenedCanvas.Clear(this.ClearColor);
                        this.FlattenedCanvas.Dirty = false;

                        mustFlatten = true;
                    }

                    // Layout state is cleared on every pass, including ones where nothing is
                    // redrawn.
                    this.ResetLayout();

                    if (this.canvas != null)
                    {
                        if (this.Visible)
                        {
                            // Own content is drawn with this layer's ContentAlignment; an
                            // invisible layer skips drawing but still has its dirty flag cleared.
                            this.canvas.Flatten(ref this.flattenedCanvas, null, this, this.ContentAlignment, mustFlatten);
                        }

                        this.canvas.Dirty = false;
                    }

                    if (this.Layers == null)
                    {
                        return this.FlattenedCanvas == null ? null : this.FlattenedCanvas.Image;
                    }

                    foreach (Layer childLayer in this.Layers)
                    {
                        if (childLayer != null)
                        {
                            //// Layout
                            this.Layout(childLayer);
                            // Children are flattened recursively before being composited, so each
                            // child's output is current for this pass.
                            childLayer.Flatten();

                            if (childLayer.Visible && childLayer.FlattenedCanvas != null)
                            {
                                // Child output is drawn with TopLeft alignment, leaving placement
                                // to the child layer and the Layout hook.
                                childLayer.FlattenedCanvas.Flatten(ref this.flattenedCanvas, childLayer, this, ContentAlignment.TopLeft, mustFlatten);
                            }
                        }
                    }

                    return this.FlattenedCanvas == null ? null : this.FlattenedCanvas.Image;
                }

                // Without a flattened canvas, an invisible layer clears the dirty flags of its
                // whole subtree so it stops requesting redraws.
                if (!this.Visible)
                {
                    this.ClearDirty();
                }

                return null;
            }
        }

        /// <summary>
        /// Matches on exact type equality, so subclasses of T are not found; returns null when no
        /// parameter matches.
        /// </summary>
        protected static T GetLayoutParameter<T>(Layer layer) where T : LayoutParameter
        {
            return layer.LayoutParameters.Where(item => item.GetType() == typeof(T)).Select(param => param as T).FirstOrDefault();
        }

        private void AnimateLayer()
        {
            lock (this.animationsLockObject)
            {
                // The index advances only when nothing was removed. Example: with [a, b], if a
                // finishes it is removed and b moves to index 0, which is checked next instead of
                // being skipped.
                for (int i = 0; i < this.animations.Count; )
                {
                    // A null entry, or an Animate call returning true, removes the animation and
                    // marks the content canvas dirty so the final state gets drawn.
                    if (this.animations[i] == null || this.animations[i].Animate())
                    {
                        this.animations.RemoveAt(i);

                        if (this.canvas != null)
                        {
                            this.canvas.Dirty = true;
                        }
                    }
                    else
                    {
                        ++i;
                    }
                }
            }
        }
    }
}
