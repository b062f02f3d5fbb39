/*
 * Lays out a header table of fixed-width row titles, a thin separator and an auto-width column
 * that hosts a nested DetailsDataTableLayer holding the values. Column width and scroll requests
 * are passed through to that nested table. While Dragging is set, pointer hits become horizontal
 * RequestDrag events once the movement exceeds a start tolerance, and Dragged reports whether drag
 * movement happened. The canvas is re-rendered only when the container size changes.
 */
using System;
using System.Drawing;

using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.EventArgs;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Otdr.EventArgs;
using Ralsanex.Renderer.Otdr.Interfaces;
using Ralsanex.Renderer.Otdr.Models;
using Ralsanex.Renderer.Otdr.Properties;

namespace Ralsanex.Renderer.Otdr.Layers.DetailTables
{
    public class DetailsTableLayer : TableLayout
    {
        private DetailsDataTableLayer dataTableLayer;
        private Boolean dragging;
        private Point lastDragPoint;
        /// <summary>
        /// True while small moves below the start tolerance are being absorbed; during that time
        /// lastDragPoint stays at the anchor set by the first such move.
        /// </summary>
        private Boolean dragToleranceWait;
        /// <summary>
        /// (-1, -1) makes the first Measure see a size change and render.
        /// </summary>
        private Size previousContainerSize = new Size(-1, -1);

        public DetailsTableLayer(IOtdrRenderer renderer, String[] rowHeaders, DetailData[,] data) : base(renderer)
        {
            UpdateLayers(rowHeaders, data);
        }

        public event EventHandler<DragEventArgs> RequestDrag;

        public Boolean Dragging
        {
            get { return dragging; }

            // Any change of the flag, on or off, clears Dragged, the tracked point and the
            // tolerance wait, so each drag session starts fresh; setting the same value keeps the
            // current state.
            set
            {
                if(value != dragging)
                {
                    dragging = value;
                    Dragged = false;
                    lastDragPoint = Point.Empty;
                    dragToleranceWait = false;
                }
            }
        }

        /// <summary>
        /// Set once a move passes the start tolerance or a drag event is raised, and cleared
        /// whenever Dragging changes.
        /// </summary>
        public Boolean Dragged
        {
            get;
            private set;
        }

        private IOtdrRenderer OtdrRenderer
        {
            get { return Renderer as IOtdrRenderer; }
        }

        public void SetDataColumnsWidth(int columnWidth, int alternateColumnWidth, int firstColumnOffset)
        {
            if(dataTableLayer != null)
            {
                dataTableLayer.SetDataColumnsWidth(columnWidth, alternateColumnWidth, firstColumnOffset);
            }
        }

        public void Scroll(Vector direction, int duration)
        {
            if(dataTableLayer != null)
            {
                dataTableLayer.Scroll(direction, duration);
            }
        }

        protected override void Measure()
        {
            if(containerSize != previousContainerSize)
            {
                ResetCanvas();

                // Rebuild the details table
                OtdrRenderer.DetailsTableRenderer.Render(ref canvas, this);

                previousContainerSize = containerSize;
            }

            base.Measure();
        }

        protected override void OnLayerHit(EventArgs<Point> e)
        {
            base.OnLayerHit(e);

            // Hits outside a drag session, or at the same point as the previous hit, are ignored.
            if(!Dragging || e.Value == lastDragPoint)
            {
                return;
            }

            // The first hit of a session only records the start point.
            if(lastDragPoint != Point.Empty)
            {
                Int32 xOffset = e.Value.X - lastDragPoint.X;

                // Before the drag has started, moves smaller than the scaled tolerance are
                // swallowed. The first such move re-anchors at that point, and later ones keep the
                // anchor, so offsets accumulate until they reach the tolerance. With tolerance 5
                // and hits at x 100, 102, 104, 110 and 113: 100 is recorded, 102 becomes the
                // anchor, 104 is absorbed, 110 crosses the tolerance, and 113 raises Right with
                // offset 3.
                if(!Dragged && Math.Abs(xOffset) < Renderer.ScaleX(RenderingSettings.Default.DragStartTolerance))
                {
                    if(!dragToleranceWait)
                    {
                        lastDragPoint = e.Value;
                    }

                    dragToleranceWait = true;

                    return;
                }
                else
                {
                    // Crossing the tolerance after absorbed moves only re-anchors and marks the
                    // drag as started, so that jump itself produces no event.
                    if(dragToleranceWait)
                    {
                        lastDragPoint = e.Value;
                        Dragged = true;
                        dragToleranceWait = false;

                        return;
                    }
                    else
                    {
                        // The sign of the offset picks the direction, and the raw offset travels
                        // with it. Because the anchor then moves to this hit, each event carries
                        // the change since the previous hit.
                        OnRequestDrag(new DragEventArgs(xOffset < 0 ? ControlDirection.Left : ControlDirection.Right, xOffset));
                        Dragged = true;
                    }
                }
            }

            lastDragPoint = e.Value;
        }

        private void OnRequestDrag(DragEventArgs e)
        {
            if(RequestDrag != null)
            {
                RequestDrag(this, e);
            }
        }

        /// <summary>
        /// Row headers are handled first because their count sets RowCount, which the separator and
        /// the nested data table use as their row span.
        /// </summary>
        private void UpdateLayers(String[] rowHeaders, DetailData[,] data)
        {
            // Details titles (row headers)
            if(rowHeaders != null && rowHeaders.Length > 0)
            {
                ColumnCount = 2; // Do not forget to add a column for the data table!
                ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(100)));
                // Separator
                ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(2)));

                RowCount = rowHeaders.Length;

                for(Int32 i = 0; i < RowCount; ++i)
                {
                    RowStyles.Add(i, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(20)));
                }

                for(Int32 i = 0; i < rowHeaders.Length; ++i)
                {
                    LabelLayer rowHeaderLabelLayer = new LabelLayer(OtdrRenderer.LabelRenderer) { ContentAlignment = ContentAlignment.MiddleLeft, Padding = new Padding { Left = Renderer.ScaleX(6) }, Text = rowHeaders[i] };

                    if(i == rowHeaders.Length - 1)
                    {
                        rowHeaderLabelLayer.LayoutParameters.Add(new TableLayoutParameters(i, 0) { Margin = new Margin { Left = Renderer.ScaleX(1), Right = Renderer.ScaleX(1), Top = Renderer.ScaleY(1), Bottom = Renderer.ScaleY(1) } });
                    }
                    else
                    {
                        rowHeaderLabelLayer.LayoutParameters.Add(new TableLayoutParameters(i, 0) { Margin = new Margin { Left = Renderer.ScaleX(1), Right = Renderer.ScaleX(1), Top = Renderer.ScaleY(1) } });
                    }

                    Layers.Add(rowHeaderLabelLayer);
                }

                LabelLayer headerSeparatorLayer = new LabelLayer(OtdrRenderer.LabelRenderer) { BackColor = RenderingSettings.Default.DetailsTableHeaderSeparatorColor };
                // The separator occupies column 1, starting at row 0 and spanning RowCount rows.
                headerSeparatorLayer.LayoutParameters.Add(new TableLayoutParameters(0, 1, RowCount, 0));
                Layers.Add(headerSeparatorLayer);
            }

            // Details data
            if(data != null)
            {
                // Column 2 is auto-sized, so its width comes from the nested data table's content.
                ColumnCount = 3; // Do not forget to add a column for the row headers!
                ColumnStyles.Add(2, new TableLayoutColumnStyle(LayoutSizeMode.Auto, 0));

                // Render the data table
                dataTableLayer = new DetailsDataTableLayer(OtdrRenderer, data);
                dataTableLayer.LayoutParameters.Add(new TableLayoutParameters(0, 2, RowCount, 1));
                Layers.Add(dataTableLayer);
            }
        }
    }
}
