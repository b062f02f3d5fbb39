/*
 * Lays child layers out one after another along a horizontal or vertical main axis, and starts a
 * new line whenever a child carries the NewLine hint. The block of lines is placed near, centred
 * or far along the cross axis. Measure sizes the flattened canvas and then sets where the first
 * line starts on the cross axis. It sizes the canvas either from a dry run of ApplyLayout over the
 * children, when no container size is set, or directly from the container size. ResetLayout puts
 * the main-axis cursor at the padding edge, and Layout relies on that cursor as it places each
 * child in turn. The fields therefore carry state from one child to the next. For centred and far
 * alignment, FindLinesSize lists each line's thickness, and ApplyLayout removes the front entry as
 * lines are finished.
 */
namespace Ralsanex.Renderer.Layouts.LinearLayout
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Layers;
    using Ralsanex.Renderer.Layouts.LayoutParameters;

    public abstract class LinearLayout : Layer
    {
        /// <summary>
        /// Cross-axis thickness of each line, in order, filled by FindLinesSize. ApplyLayout treats
        /// the first entry as the current line and removes it when a new line starts.
        /// </summary>
        private readonly List<int> linesSize = new List<int>();
        /// <summary>
        /// Main-axis position for the next child during Layout; Measure's dry run uses its own
        /// local cursor instead.
        /// </summary>
        private int nextLayoutPosition;
        /// <summary>
        /// Cross-axis position of the current line, written both by the dry run in Measure and by
        /// Layout.
        /// </summary>
        private int otherAxisNextLayoutPosition;
        /// <summary>
        /// Thickness of the line being filled: the largest cross-axis size among its children so
        /// far.
        /// </summary>
        private int currentLineSize;
        /// <summary>
        /// Main-axis position where every new line restarts; ResetLayout sets it to the leading
        /// padding or 0.
        /// </summary>
        private int lineStartPosition;

        public LinearLayout(IRenderer renderer)
            : base(renderer)
        {
            this.Orientation = LinearLayoutOrientation.Horizontal;
            this.Alignment = LinearLayoutAlignment.Near;
        }

        public LinearLayoutOrientation Orientation { get; set; }

        public LinearLayoutAlignment Alignment { get; set; }

        /// <summary>
        /// Does nothing unless this layer's canvas is a Canvas2D, because every size read below
        /// casts it to one.
        /// </summary>
        protected internal override void Measure()
        {
            if (this.canvas is Canvas2D)
            {
                // FindLinesSize appends to this list, so it is emptied on every pass; otherwise
                // old line sizes would sit ahead of the new ones.
                this.linesSize.Clear();
                // No container size is set, so the layer is sized to fit its content.
                if (this.containerSize.IsEmpty)
                {
                    Rectangle bounds = Rectangle.Empty;
                    int layoutPosition = 0;

                    // The dry run starts at the origin with no padding; padding is added to the
                    // total afterwards.
                    this.otherAxisNextLayoutPosition = 0;
                    this.lineStartPosition = 0;
                    this.currentLineSize = 0;

                    // pritent forslag til stoerrelse for layout
                    foreach (Layer l in this.Layers)
                    {
                        // Each child is measured before its size is read, and only Canvas2D
                        // children take part. doAlignment is false here, so no line sizes are
                        // consumed.
                        l.Measure();
                        if (
                            l.Canvas is Canvas2D)
                        {
                            this.ApplyLayout(ref bounds, ref layoutPosition, l, false);
                        }
                    }

                    // Padding widens the content box on both sides, e.g. content 40 wide with left
                    // 5 and right 3 gives 48.
                    var padding = GetLayoutParameter<LayoutParameter<Padding>>(this);
                    if (padding != null)
                    {
                        bounds.Width += padding.Value.Left + padding.Value.Right;
                        bounds.Height += padding.Value.Top + padding.Value.Bottom;
                    }

                    // The canvas never ends up smaller than its current world size, the content
                    // box or MinimumSize, e.g. current 50, content 48 and minimum 60 give 60.
                    this.CreateFlattenedCanvas(
                        Math.Max(
                            Math.Max(((Canvas2D)this.canvas).WorldCoordinate.Width, bounds.Width),
                            this.MinimumSize.Width),
                        Math.Max(
                            Math.Max(((Canvas2D)this.canvas).WorldCoordinate.Height, bounds.Height),
                            this.MinimumSize.Height));

                    // Sets the cross-axis start of the first line, which also overwrites whatever
                    // the dry run left in otherAxisNextLayoutPosition.
                    switch (this.Alignment)
                    {
                        case LinearLayoutAlignment.Center:
                            this.CalculateCenteringPosition();
                            break;
                        // Far puts the lines against the far edge of this.canvas, e.g. a height of
                        // 100 with lines [30, 20] starts the first line at 50.
                        case LinearLayoutAlignment.Far:
                            this.FindLinesSize();
                            switch (this.Orientation)
                            {
                                case LinearLayoutOrientation.Horizontal:
                                    this.otherAxisNextLayoutPosition = ((Canvas2D)this.canvas).WorldCoordinate.Height - this.linesSize.Sum();
                                    break;
                                case LinearLayoutOrientation.Vertical:
                                    this.otherAxisNextLayoutPosition = ((Canvas2D)this.canvas).WorldCoordinate.Width - this.linesSize.Sum();
                                    break;
                            }

                            break;
                        default:
                            this.otherAxisNextLayoutPosition = 0;
                            break;
                    }
                }
                else
                {
                    // A container size is set, so the canvas takes that size exactly and the
                    // children are measured afterwards without a dry run.
                    this.CreateFlattenedCanvas(this.containerSize.Width, this.containerSize.Height);                    
                    foreach (Layer l in this.Layers)
                    {
                        l.Measure();
                    }

                    switch (this.Alignment)
                    {
                        case LinearLayoutAlignment.Center:
                            this.CalculateCenteringPosition();
                            break;
                        case LinearLayoutAlignment.Far:
                            this.otherAxisNextLayoutPosition = 0;
                            this.FindLinesSize();
                            switch (this.Orientation)
                            {
                                case LinearLayoutOrientation.Horizontal:
                                    this.otherAxisNextLayoutPosition = ((Canvas2D)this.canvas).WorldCoordinate.Height - this.linesSize.Sum();
                                    break;
                                case LinearLayoutOrientation.Vertical:
                                    this.otherAxisNextLayoutPosition = ((Canvas2D)this.canvas).WorldCoordinate.Width - this.linesSize.Sum();
                                    break;
                            }

                            break;
                        default:
                            this.otherAxisNextLayoutPosition = 0;
                            break;
                    }
                }
            }
        }

        protected override void Layout(Layer childLayer)
        {
            // doAlignment is true only when a container size is set, and that is the only case in
            // which Far alignment steps through linesSize.
            ApplyLayout(ref this.layoutCoordinates, ref this.nextLayoutPosition, childLayer, this.containerSize != Size.Empty);
            base.Layout(childLayer);
        }

        /// <summary>
        /// Places one child at the cursor and moves the cursor past it. The X and Y of
        /// layoutCoordinates receive the child's position, while Width and Height grow to cover all
        /// children placed so far. Measure and Layout pass different rectangles and cursors, but
        /// both share the line fields.
        /// </summary>
        private void ApplyLayout(ref Rectangle layoutCoordinates, ref int nextLayoutPosition, Layer childLayer, bool doAlignment)
        {
            // Children that are null, not layoutable or without a canvas are skipped, and every
            // cursor stays unchanged.
            if (childLayer == null ||
                childLayer.Layoutable == false ||
                childLayer.Canvas == null)
            {
                return;
            }

            if (childLayer.Canvas is Canvas2D)
            {                
                Rectangle bounds = ((Canvas2D)childLayer.Canvas).WorldCoordinate;
                LinearLayoutHint layoutHandle = LinearLayoutHint.None;

                // A child without a LinearLayoutHint parameter counts as None and stays on the
                // current line.
                LayoutParameter<LinearLayoutHint> layoutParam = GetLayoutParameter<LayoutParameter<LinearLayoutHint>>(childLayer);
                if (layoutParam != null)
                {
                    layoutHandle = layoutParam.Value;
                }

                switch (this.Orientation)
                {
                    case LinearLayoutOrientation.Horizontal:
                        layoutCoordinates.X = nextLayoutPosition;

                        int currentLinesSize = 0;
                        if (this.Alignment == LinearLayoutAlignment.Center && this.linesSize.Count > 0)
                        {
                            // Centre alignment centres each child on the current line's size, e.g. a
                            // line 30 high and a child 10 high gives an offset of 10.
                            currentLinesSize = (this.linesSize[0] - bounds.Height) / 2;
                        }

                        // With any alignment other than Center the offset stays 0, so the child
                        // sits at the line's top edge.
                        layoutCoordinates.Y = this.otherAxisNextLayoutPosition + (currentLinesSize);
                        // NewLine moves this child to the start of a fresh line below the current
                        // one.
                        if (layoutHandle == LinearLayoutHint.NewLine)
                        {
                            nextLayoutPosition = this.lineStartPosition + bounds.Width;
                            layoutCoordinates.X = this.lineStartPosition;
                            // With Far alignment during Layout, the finished line's size is
                            // removed and the new line is placed so the remaining lines end at the
                            // far edge, e.g. height 100 and lines [30, 20] move the position from
                            // 50 to 80.
                            if (doAlignment && this.Alignment == LinearLayoutAlignment.Far)
                            {
                                this.linesSize.RemoveAt(0);
                                this.otherAxisNextLayoutPosition = ((Canvas2D)this.canvas).WorldCoordinate.Height - this.linesSize.Sum();
                            }
                            else
                            {
                                // Without Far alignment the next line starts after the thickness
                                // of the line just finished.
                                this.otherAxisNextLayoutPosition += this.currentLineSize;
                                // Center also removes the finished line's size and recomputes the
                                // offset against the new line's thickness.
                                if (this.Alignment == LinearLayoutAlignment.Center && this.linesSize.Count > 0)
                                {
                                    this.linesSize.RemoveAt(0);
                                    currentLinesSize = this.linesSize.Count > 0 ? (this.linesSize[0] - bounds.Height) / 2 : 0;
                                }
                            }

                            // The new line's thickness starts from this child alone.
                            this.currentLineSize = bounds.Height;
                            layoutCoordinates.Y = this.otherAxisNextLayoutPosition + (currentLinesSize);
                            layoutCoordinates.Width = Math.Max(layoutCoordinates.Width, bounds.Width);
                            // Height grows by this child's height, not by the thickness of the
                            // finished line.
                            layoutCoordinates.Height += bounds.Height;
                        }
                        else
                        {
                            nextLayoutPosition = nextLayoutPosition + bounds.Width;
                            this.currentLineSize = Math.Max(this.currentLineSize, bounds.Height);
                            // Width tracks the right edge of the furthest child, and Height tracks
                            // the tallest child.
                            layoutCoordinates.Width = Math.Max(layoutCoordinates.X + bounds.Width, layoutCoordinates.Width);
                            layoutCoordinates.Height = Math.Max(layoutCoordinates.Height, bounds.Height);
                        }

                        break;
                    // Mirrors the horizontal case with X and Y, and width and height, swapped:
                    // lines are columns placed along X.
                    case LinearLayoutOrientation.Vertical:
                        currentLinesSize = 0;
                        if (this.Alignment == LinearLayoutAlignment.Center && this.linesSize.Count > 0)
                        {
                            currentLinesSize = (this.linesSize[0] - bounds.Width) / 2;
                        }

                        layoutCoordinates.X = this.otherAxisNextLayoutPosition + (currentLinesSize);
                        layoutCoordinates.Y = nextLayoutPosition;
                        if (layoutHandle == LinearLayoutHint.NewLine)
                        {
                            nextLayoutPosition = this.lineStartPosition + bounds.Height;
                            if (doAlignment && this.Alignment == LinearLayoutAlignment.Far)
                            {
                                this.linesSize.RemoveAt(0);
                                this.otherAxisNextLayoutPosition = ((Canvas2D)this.canvas).WorldCoordinate.Width - this.linesSize.Sum();
                            }
                            else
                            {
                                this.otherAxisNextLayoutPosition += this.currentLineSize;
                                if (this.Alignment == LinearLayoutAlignment.Center && this.linesSize.Count > 0)
                                {
                                    this.linesSize.RemoveAt(0);
                                    currentLinesSize = this.linesSize.Count > 0 ? (this.linesSize[0] - bounds.Width) / 2 : 0;
                                }
                            }

                            this.currentLineSize = bounds.Width;
                            layoutCoordinates.X = this.otherAxisNextLayoutPosition + (currentLinesSize);
                            // Y restarts at lineStartPosition for the new column.
                            layoutCoordinates.Y = this.lineStartPosition;
                            // Width grows by the child's width, as Height does in the horizontal
                            // case.
                            layoutCoordinates.Width += bounds.Width;
                            layoutCoordinates.Height = Math.Max(layoutCoordinates.Height, bounds.Height);
                        }
                        else
                        {
                            nextLayoutPosition = nextLayoutPosition + bounds.Height;
                            this.currentLineSize = Math.Max(this.currentLineSize, bounds.Width);
                            layoutCoordinates.Width = Math.Max(layoutCoordinates.Width, bounds.Width);
                            layoutCoordinates.Height = Math.Max(layoutCoordinates.Y + bounds.Height, layoutCoordinates.Height);
                        }

                        break;
                }
            }
        }
        
        /// <summary>
        /// Puts the main-axis cursor at the leading padding edge, Left when horizontal and Top when
        /// vertical, or at 0, and every later line restarts there. Only the main axis is set here;
        /// the cross-axis start comes from Measure's alignment step.
        /// </summary>
        protected override void ResetLayout()
        {
            base.ResetLayout();
            var padding = GetLayoutParameter<LayoutParameter<Padding>>(this);
            if (padding != null)
            {
                switch (this.Orientation)
                {
                    case LinearLayoutOrientation.Horizontal:
                        this.nextLayoutPosition = padding.Value.Left;
                        break;
                    case LinearLayoutOrientation.Vertical:
                        this.nextLayoutPosition = padding.Value.Top;
                        break;
                }
            }
            else
            {
                this.nextLayoutPosition = 0;
            }

            this.lineStartPosition = this.nextLayoutPosition;
            this.currentLineSize = 0;
        }

        /// <summary>
        /// Walks the layoutable children in order and records each line's thickness, the largest
        /// cross-axis size in it. A NewLine child closes the line before it, so the list holds one
        /// more entry than there are NewLine hints. For example, horizontal heights 10 and 30, then
        /// a NewLine child 20 high, give [30, 20]. A NewLine on the first child records an empty
        /// line of 0 first.
        /// </summary>
        private void FindLinesSize()
        {
            int size = 0;
            if (this.linesSize == null)
            {
                return;
            }

            foreach (Layer childLayer in this.Layers.Where(x => x.Layoutable))
            {
                LinearLayoutHint layoutHandle = LinearLayoutHint.None;

                LayoutParameter<LinearLayoutHint> layoutParam = GetLayoutParameter<LayoutParameter<LinearLayoutHint>>(childLayer);
                if (layoutParam != null)
                {
                    layoutHandle = layoutParam.Value;
                }

                if (layoutHandle == LinearLayoutHint.NewLine)
                {
                    this.linesSize.Add(size);
                    size = 0;
                }

                // A child without a canvas still counts for line breaks but adds no size.
                if (childLayer.Canvas != null)
                {
                    switch (this.Orientation)
                    {
                        case LinearLayoutOrientation.Horizontal:
                            size = Math.Max(size, ((Canvas2D)childLayer.Canvas).WorldCoordinate.Height);
                            break;
                        case LinearLayoutOrientation.Vertical:
                            size = Math.Max(size, ((Canvas2D)childLayer.Canvas).WorldCoordinate.Width);
                            break;
                    }
                }
            }

            this.linesSize.Add(size);
        }

        /// <summary>
        /// Centres the block of lines on the flattened canvas's cross axis, e.g. height 100 with
        /// lines [30, 20] gives (100 - 50) / 2 = 25. Integer division drops the half for an odd
        /// gap, and a block larger than the canvas gives a negative start.
        /// </summary>
        private void CalculateCenteringPosition()
        {
            this.FindLinesSize();

            int size = this.linesSize.Sum();
            switch (this.Orientation)
            {
                case LinearLayoutOrientation.Horizontal:
                    this.otherAxisNextLayoutPosition = (((Canvas2D)this.FlattenedCanvas).WorldCoordinate.Height - size) / 2;
                    break;
                case LinearLayoutOrientation.Vertical:
                    this.otherAxisNextLayoutPosition = (((Canvas2D)this.FlattenedCanvas).WorldCoordinate.Width - size) / 2;
                    break;
            }
        }
    }
}
