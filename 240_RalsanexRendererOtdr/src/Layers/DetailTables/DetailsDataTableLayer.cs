/*
 * Builds a grid of measure-state labels from a DetailData array indexed [column, row], with one
 * label for each non-null cell, and lets the owning table change its column widths or scroll its
 * labels. Measure renders the canvas through the OTDR renderer's details table renderer only when
 * the container size has changed, then runs the base table measure. Width changes mark an existing
 * canvas dirty instead.
 */
using System;
using System.Drawing;

using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Otdr.Interfaces;
using Ralsanex.Renderer.Otdr.Models;

namespace Ralsanex.Renderer.Otdr.Layers.DetailTables
{
    public class DetailsDataTableLayer : TableLayout
    {
        /// <summary>
        /// Starts at (-1, -1) so the first Measure treats the real container size as a change and
        /// renders once.
        /// </summary>
        private Size previousContainerSize = new Size(-1, -1);

        public DetailsDataTableLayer(IOtdrRenderer renderer, DetailData[,] data) : base(renderer)
        {
            UpdateLayers(data);
        }

        private IOtdrRenderer OtdrRenderer
        {
            get { return Renderer as IOtdrRenderer; }
        }

        /// <summary>
        /// Widths alternate by column position: even indexes get columnWidth, odd ones get
        /// alternateColumnWidth, and column 0 also adds firstColumnOffset. For example, (60, 40,
        /// 10) over three columns gives 70, 40 and 60.
        /// </summary>
        public void SetDataColumnsWidth(int columnWidth, int alternateColumnWidth, int firstColumnOffset)
        {
            Boolean useAlternateWidth = false;

            for(Int32 i = 0; i < ColumnStyles.Count; ++i)
            {
                Int32 width = useAlternateWidth ? alternateColumnWidth : columnWidth;

                if(i == 0)
                {
                    width += firstColumnOffset;
                }

                // Only a width that actually differs marks the canvas dirty, so repeated calls
                // with the same values cause no redraw.
                if(width != ColumnStyles[i].Width)
                {
                    ColumnStyles[i].Width = width;

                    // The canvas may not exist yet before the first render.
                    if(canvas != null)
                    {
                        canvas.Dirty = true;
                    }
                }

                useAlternateWidth = !useAlternateWidth;
            }
        }

        public void Scroll(Vector direction, int duration)
        {
            // The animation is given the collection of child layers, not this layer itself.
            Animations.Add(new Transform2DAnimation(Layers, direction, duration));
        }

        protected override void Measure()
        {
            // The canvas is reset and re-rendered only on a size change; other measures reuse it.
            if(containerSize != previousContainerSize)
            {
                ResetCanvas();

                // Rebuild the details table
                OtdrRenderer.DetailsTableRenderer.Render(ref canvas, this);

                previousContainerSize = containerSize;
            }

            base.Measure();
        }

        /// <summary>
        /// The first dimension gives the column count and the second gives the row count. Each
        /// column starts at 50 and each row at 20 scaled units, the same row height the header
        /// table uses. Null data leaves the table empty.
        /// </summary>
        private void UpdateLayers(DetailData[,] data)
        {
            if(data == null)
            {
                return;
            }

            ColumnCount = data.GetLength(0);

            for(Int32 columnIndex = 0; columnIndex < data.GetLength(0); ++columnIndex)
            {
                ColumnStyles.Add(columnIndex, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(50)));
            }

            RowCount = data.GetLength(1);

            for(Int32 rowIndex = 0; rowIndex < RowCount; ++rowIndex)
            {
                RowStyles.Add(rowIndex, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(20)));
            }

            for(Int32 columnIndex = 0; columnIndex < data.GetLength(0); ++columnIndex)
            {
                for(Int32 rowIndex = 0; rowIndex < data.GetLength(1); ++rowIndex)
                {
                    // A null cell gets no label, so that cell stays blank.
                    if(data[columnIndex, rowIndex] == null)
                    {
                        continue;
                    }

                    // Create text control
                    MeasureStateLabelLayer labelLayer = new MeasureStateLabelLayer(OtdrRenderer.LabelRenderer) { ContentAlignment = ContentAlignment.MiddleCenter, Text = data[columnIndex, rowIndex].FormattedValue, MeasureState = data[columnIndex, rowIndex].State, Enable = data[columnIndex, rowIndex].SpanIncluded };

                    // Every label has a 1-unit top margin, so only the last row also gets a bottom
                    // one. TableLayoutParameters takes the row before the column.
                    if(rowIndex == data.GetLength(1) - 1)
                    {
                        labelLayer.LayoutParameters.Add(new TableLayoutParameters(rowIndex, columnIndex) { Margin = new Margin { Left = Renderer.ScaleX(1), Right = Renderer.ScaleX(1), Top = Renderer.ScaleY(1), Bottom = Renderer.ScaleY(1) } });
                    }
                    else
                    {
                        labelLayer.LayoutParameters.Add(new TableLayoutParameters(rowIndex, columnIndex) { Margin = new Margin { Left = Renderer.ScaleX(1), Right = Renderer.ScaleX(1), Top = Renderer.ScaleY(1) } });
                    }

                    Layers.Add(labelLayer);
                }
            }
        }
    }
}
