/*
 * Shows a magnifier cursor over a chart and moves it by keys, by vector or to a screen point. Its
 * position is kept in axis value units, and each move first turns a pixel step into a value step.
 * After every change ValidateAndRefreshPosition clamps the position to the visible axis range. On
 * keyboard moves with a non-zero border tolerance it clamps to the wider display range instead and
 * pans the graph near an edge. Draw then paints a zoom-in or zoom-out icon centred on the
 * position, plus overlays for the graph's zoom direction.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// Represents the dynamic magnifier
    /// </summary>
    public class MagnifyingGlass : IDisposable
    {
        /// <summary>
        /// Distance in pixels from an axis edge within which a keyboard move pans the graph; zero
        /// or less turns panning off and leaves plain clamping.
        /// </summary>
        int borderTolerance;
        /// <summary>
        /// Set by the first ChartResized call, so the magnifier is centred only once, when the axes
        /// first have a real range.
        /// </summary>
        bool firstResizeDone;
        readonly Graph graph;
        /// <summary>
        /// Icon for the current zoom mode; it is disposed and replaced whenever ZoomMode changes.
        /// </summary>
        Bitmap imageZoom;
        readonly Bitmap imageZoomHorizontal;
        readonly Bitmap imageZoomVertical;
        /// <summary>
        /// Current step in pixels per move; speed mode grows it by one per move, up to
        /// movingOffsetMaximum.
        /// </summary>
        int movingOffset;
        int movingOffsetMaximum;
        bool useSpeedMode;
        bool visible;
        /// <summary>
        /// Both positions are axis values, not pixels, so the magnifier keeps its place on the data
        /// when the chart is resized.
        /// </summary>
        double xValuePosition;
        double yValuePosition;
        ZoomMode zoomMode;

        /// <summary>
        /// Creates a new magnifier
        /// </summary>
        [CLSCompliant(false)]
        public MagnifyingGlass(Graph graph)
        {
            this.graph = graph;
            this.movingOffset = 1;
            this.movingOffsetMaximum = 1;
            imageZoom = Properties.Resources.ZoomIn;
            imageZoomHorizontal = Properties.Resources.ZoomHorizontal;
            imageZoomVertical = Properties.Resources.ZoomVertical;
        }

        /// <summary>
        ///  Pixel tolerance for movement outside the drawing area
        /// </summary>
        public int BorderTolerance
        {
            get { return borderTolerance; }
            set { borderTolerance = value; }
        }

        /// <summary>
        /// Number of pixel per key to advance the magnifier
        /// </summary>
        public int MovingOffset
        {
            get { return movingOffset; }
            // Only an upper clamp is applied, so zero or negative values are stored as given.
            // Lowering MovingOffsetMaximum later does not shrink a step that is already set.
            set { movingOffset = Math.Min(value, movingOffsetMaximum); }
        }

        /// <summary>
        /// Defines the maximum limit of the moving Offset
        /// </summary>
        public int MovingOffsetMaximum
        {
            get { return movingOffsetMaximum; }
            set { movingOffsetMaximum = value; }
        }

        /// <summary>
        /// When UseSpeedMode = True, the magnifier move offset will increase on each move
        /// </summary>
        public bool UseSpeedMode
        {
            get { return useSpeedMode; }
            set { useSpeedMode = value; }
        }

        /// <summary>
        /// Magnifier visibility
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                // Acts only on a real change. Showing the magnifier re-clamps its position, which
                // also repaints, while hiding it only repaints the layers.
                if (visible != value)
                {
                    visible = value;
                    if (visible)
                        ValidateAndRefreshPosition();
                    else
                        graph.InvalidateLayers();
                }
            }
        }

        /// <summary>
        /// Magnifier X position
        /// </summary>
        public double XPosition
        {
            get { return xValuePosition; }
            set
            {
                // An equal value skips validation and the repaint; any other value is clamped
                // straight away with scrolling disabled.
                if (xValuePosition != value)
                {
                    xValuePosition = value;
                    ValidateAndRefreshPosition();
                }
            }
        }

        /// <summary>
        /// Magnifier Y position
        /// </summary>
        public double YPosition
        {
            get { return yValuePosition; }
            set
            {
                // Same as XPosition: the value is clamped at once to the visible left-axis range
                // and the layers are repainted.
                if (yValuePosition != value)
                {
                    yValuePosition = value;
                    ValidateAndRefreshPosition();
                }
            }
        }

        /// <summary>
        /// Indicates the current zoom direction of the magnifier
        /// </summary>
        public ZoomMode ZoomMode
        {
            set
            {
                if (zoomMode != value)
                {
                    zoomMode = value;
                    // The old icon is released before its replacement is loaded. Only ZoomIn and
                    // ZoomOut have icons, and any other value throws.
                    if (imageZoom != null)
                        imageZoom.Dispose();
                    switch (value)
                    {
                        case ZoomMode.ZoomIn:
                            imageZoom = Properties.Resources.ZoomIn;
                            break;
                        case ZoomMode.ZoomOut:
                            imageZoom = Properties.Resources.ZoomOut;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("value");
                    }
                    graph.InvalidateLayers();
                }
            }
            get { return zoomMode; }
        }
        #region IDisposable Members

        /// <summary>
        /// Releases all chart resources
        /// </summary>
        public void Dispose()
        {
            // Disposes the three icons held by the magnifier.
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                imageZoom.Dispose();
                imageZoomHorizontal.Dispose();
                imageZoomVertical.Dispose();
            }
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Informs the magnifier that the chart has been resized
        /// </summary>
        public void ChartResized()
        {
            // The first resize centres the magnifier, and every resize then clamps it to the new
            // axis range.
            if (!firstResizeDone)
            {
                ResetPosition();
                firstResizeDone = true;
            }
            ValidateAndRefreshPosition();
        }

        protected void DoTheMovement()
        {
            // Keyboard moves are the only path that passes true, so only they can pan the graph.
            // The step grows after the move, so the next move goes further.
            ValidateAndRefreshPosition(true);
            if (useSpeedMode)
                IncraseMovingOffset();
        }

        /// <summary>
        /// Indicates the Magnifier must draw itself
        /// </summary>
        public void Draw(Graphics graphics)
        {
            if (visible && graph != null && graphics != null)
            {
                // The value is turned into pixels and shifted by half the icon size so the icon is
                // centred; a 32-pixel-wide icon starts 16 pixels left of the point.
                Point point = new Point(graph.Chart.Axes.Bottom.CalcPosValue(xValuePosition + 1E-10) - (imageZoom.Width >> 1),
                                        graph.Chart.Axes.Left.CalcPosValue(yValuePosition + 1E-10) - (imageZoom.Height >> 1));
                ImageAttributes imageAttributes = new ImageAttributes();
                // The colour of pixel (1,1) becomes transparent, so that background colour drops
                // out of the icon and both overlays.
                Color color = imageZoom.GetPixel(1, 1);
                imageAttributes.SetColorKey(color, color);
                graphics.DrawImage(imageZoom,
                                   new Rectangle(point.X, point.Y, imageZoom.Width, imageZoom.Height),
                                   0, 0, imageZoom.Width, imageZoom.Height, GraphicsUnit.Pixel,
                                   imageAttributes);

                // Direction Both draws the horizontal and the vertical overlay on top of the base
                // icon at the same spot.
                if ((graph.Zoom.Direction == Steema.TeeChart.ZoomDirections.Horizontal) || (graph.Zoom.Direction == Steema.TeeChart.ZoomDirections.Both))
                    graphics.DrawImage(imageZoomHorizontal,
                                       new Rectangle(point.X, point.Y, imageZoomHorizontal.Width,
                                                                       imageZoomHorizontal.Height),
                                       0, 0, imageZoomHorizontal.Width, imageZoomHorizontal.Height, GraphicsUnit.Pixel,
                                       imageAttributes);

                if ((graph.Zoom.Direction == Steema.TeeChart.ZoomDirections.Vertical) || (graph.Zoom.Direction == Steema.TeeChart.ZoomDirections.Both))
                    graphics.DrawImage(imageZoomVertical,
                                       new Rectangle(point.X, point.Y, imageZoomVertical.Width,
                                                                       imageZoomVertical.Height),
                                       0, 0, imageZoomVertical.Width, imageZoomVertical.Height, GraphicsUnit.Pixel,
                                       imageAttributes);

                imageAttributes.Dispose();
            }
        }

        void IncraseMovingOffset()
        {
            // With a maximum of 5, repeated moves use steps 1, 2, 3, 4, 5, 5… until
            // ResetMovingOffset sets it back to 1.
            if (movingOffset < movingOffsetMaximum)
                movingOffset++;
        }

        /// <summary>
        /// Moves the magnifier down
        /// </summary>
        public void MoveDown()
        {
            // The pixel step becomes a value step by taking the axis value at movingOffset pixels
            // minus the value at pixel 0.
            double offset = graph.Chart.Axes.Left.CalcPosPoint(movingOffset) - graph.Chart.Axes.Left.CalcPosPoint(0);
            yValuePosition += offset;
            DoTheMovement();
        }

        /// <summary>
        /// Moves the magnifier vector
        /// </summary>
        public void Move(bool moveLeft, bool moveRight, bool moveUp, bool moveDown)
        {
            // XOR ignores a direction whose opposite is also pressed, so left plus right moves
            // nowhere on that axis.
            if (moveLeft ^ moveRight)
            {
                if (moveLeft)
                {
                    double offset = graph.Chart.Axes.Bottom.CalcPosPoint(movingOffset) - graph.Chart.Axes.Bottom.CalcPosPoint(0);
                    xValuePosition -= offset;
                }
                else
                {
                    double offset = graph.Chart.Axes.Bottom.CalcPosPoint(movingOffset) - graph.Chart.Axes.Bottom.CalcPosPoint(0);
                    xValuePosition += offset;
                }
            }

            if (moveUp ^ moveDown)
            {
                if (moveUp)
                {
                    double offset = graph.Chart.Axes.Left.CalcPosPoint(movingOffset) - graph.Chart.Axes.Left.CalcPosPoint(0);
                    yValuePosition -= offset;
                }
                else
                {
                    double offset = graph.Chart.Axes.Left.CalcPosPoint(movingOffset) - graph.Chart.Axes.Left.CalcPosPoint(0);
                    yValuePosition += offset;
                }
            }
            // Runs even when no direction took effect, so speed mode still grows the step and the
            // position is still checked.
            DoTheMovement();
        }

        /// <summary>
        /// Moves the magnifier left
        /// </summary>
        public void MoveLeft()
        {
            // Same pixel-to-value step as the other moves, on the bottom axis, taken away from the
            // X value.
            double offset = graph.Chart.Axes.Bottom.CalcPosPoint(movingOffset) - graph.Chart.Axes.Bottom.CalcPosPoint(0);
            xValuePosition -= offset;
            DoTheMovement();
        }
        /// <summary>
        /// Moves the magnifier right
        /// </summary>
        public void MoveRight()
        {
            double offset = graph.Chart.Axes.Bottom.CalcPosPoint(movingOffset) - graph.Chart.Axes.Bottom.CalcPosPoint(0);
            xValuePosition += offset;
            DoTheMovement();
        }
        /// <summary>
        /// Moves the magnifier up
        /// </summary>
        public void MoveUp()
        {
            double offset = graph.Chart.Axes.Left.CalcPosPoint(movingOffset) - graph.Chart.Axes.Left.CalcPosPoint(0);
            yValuePosition -= offset;
            DoTheMovement();
        }

        /// <summary>
        /// Resets the magnifier speed to 1
        /// </summary>
        public void ResetMovingOffset()
        {
            movingOffset = 1;
        }

        /// <summary>
        /// Positions the magnifier in the center of the drawing area
        /// </summary>
        public void ResetPosition()
        {
            Steema.TeeChart.Axis axisBottom = graph.Axes.Bottom;
            Steema.TeeChart.Axis axisLeft = graph.Axes.Left;

            // Midpoint of each axis range; a bottom axis from 0 to 10 puts X at 5.
            xValuePosition = (axisBottom.Minimum + ((axisBottom.Maximum - axisBottom.Minimum) * 0.5));
            yValuePosition = (axisLeft.Minimum + ((axisLeft.Maximum - axisLeft.Minimum) * 0.5));
            graph.InvalidateLayers();
        }

        /// <summary>
        /// Positions the magnifier on a specific point
        /// </summary>
        public void SetScreenPosition(Point point)
        {
            // Pixel coordinates are turned into axis values, then clamped to the visible range
            // without panning.
            yValuePosition = graph.Axes.Left.CalcPosPoint(point.Y);
            xValuePosition = graph.Axes.Bottom.CalcPosPoint(point.X);
            ValidateAndRefreshPosition(false);
        }

        /// <summary>
        /// Validates the magnifier position and panning if allowed
        /// </summary>
        public void ValidateAndRefreshPosition()
        {
            // Public callers always get the clamp-only path with no panning.
            ValidateAndRefreshPosition(false);
        }

        protected void ValidateAndRefreshPosition(bool allowScroll)
        {
            Steema.TeeChart.Axis axisBottom = graph.Axes.Bottom;
            Steema.TeeChart.Axis axisLeft = graph.Axes.Left;

            // Panning happens only for keyboard moves with a positive tolerance; every other call
            // takes the clamp branch below.
            if (allowScroll && borderTolerance > 0)
            {
                // The clamp uses the full range the chart can be panned over, not only the visible
                // axes, so the magnifier may go past the visible edge.
                DisplayRange range = DisplayRange.CalculMaxDisplayRange(graph.AllowScrollOutside,
                                                                        graph.Chart.DisplayRange,
                                                                        graph.Chart.DisplayRangePanning);
                #region Validate position
                if (xValuePosition < range.MinBottom)
                    xValuePosition = range.MinBottom;

                if (xValuePosition > range.MaxBottom)
                    xValuePosition = range.MaxBottom;

                if (yValuePosition < range.MinLeft)
                    yValuePosition = range.MinLeft;

                if (yValuePosition > range.MaxLeft)
                    yValuePosition = range.MaxLeft;
                #endregion

                // Border tolerance offsets
                double offsetX = axisBottom.CalcPosPoint(borderTolerance) - axisBottom.CalcPosPoint(0);
                // Operands are swapped compared with offsetX, so that the tolerance comes out in
                // left-axis value units.
                double offsetY = axisLeft.CalcPosPoint(0) - axisLeft.CalcPosPoint(borderTolerance);

                int offsetLeft = 0, offsetBottom = 0;

                #region Checks the borders for  panning
                // Example: magnifier at pixel 100, axis minimum at pixel 95, tolerance 10:
                // offsetLeft = 95 − (100 − 20) = 15, and that amount goes to Pan.
                if (xValuePosition <= axisBottom.Minimum + offsetX)
                {
                    int position = axisBottom.CalcPosValue(xValuePosition);
                    offsetLeft = axisBottom.CalcPosValue(axisBottom.Minimum)
                               - (position - 2 * borderTolerance);
                }

                // This check comes after the minimum check, so on an axis narrower than twice the
                // tolerance its result replaces the one from the minimum check.
                if (xValuePosition >= axisBottom.Maximum - offsetX)
                {
                    int position = axisBottom.CalcPosValue(xValuePosition);
                    offsetLeft = axisBottom.CalcPosValue(axisBottom.Maximum)
                               - (position + 2 * borderTolerance);
                }

                if (yValuePosition >= axisLeft.Maximum - offsetY)
                {
                    int position = axisLeft.CalcPosValue(yValuePosition);
                    offsetBottom = axisLeft.CalcPosValue(axisLeft.Maximum)
                                 - (position - 2 * borderTolerance);
                }

                // Runs after the maximum check, so its offsetBottom wins when both vertical edges
                // are within tolerance.
                if (yValuePosition <= axisLeft.Minimum + offsetY)
                {
                    int position = axisLeft.CalcPosValue(yValuePosition);
                    offsetBottom = axisLeft.CalcPosValue(axisLeft.Minimum)
                                 - (position + 2 * borderTolerance);
                }

                #endregion
                // Pan is called only when an edge was reached; otherwise the graph stays put and
                // only the repaint below runs.
                if (offsetLeft != 0 || offsetBottom != 0)
                    graph.Pan(offsetLeft, offsetBottom);
            }
            else
            {
                #region Validate position
                // Plain clamp to the visible axis range, used when panning is off or the tolerance
                // is zero or less.
                if (xValuePosition < axisBottom.Minimum)
                    xValuePosition = axisBottom.Minimum;

                if (xValuePosition > axisBottom.Maximum)
                    xValuePosition = axisBottom.Maximum;

                if (yValuePosition < axisLeft.Minimum)
                    yValuePosition = axisLeft.Minimum;

                if (yValuePosition > axisLeft.Maximum)
                    yValuePosition = axisLeft.Maximum;
                #endregion
            }
            // Reached on every path, so each validation repaints the layers, including when
            // nothing changed.
            graph.InvalidateLayers();
        }
    }
}
