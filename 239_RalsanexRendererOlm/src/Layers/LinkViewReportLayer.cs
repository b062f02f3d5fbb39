/*
 * Builds the link view report as a table layout. The constructor chooses column and row sizes from
 * two flags: whether labels are hidden and whether an overview is shown. Assigning Measurement
 * then rebuilds the child layers and renders. UpdateLayers places an optional overview at the top
 * and the OLM measurement layer below it. When labels are shown, it also adds a column of row
 * captions on the left and a column of distance units on the right. The rebuild reads the fields
 * set in the constructor, so they must be assigned before Measurement is set.
 */
using System;
using System.Drawing;

using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Okt;
using Ralsanex.Renderer.Effect;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Layers.Overview;

using Olm = Ralsanex.Olm;
using Res = Ralsanex.Otdr.Globalization.Properties.Resources; 
using Kernos = Ralsanex.Kernos;
using Otdr = Ralsanex.Otdr;
using System.Windows.Forms;

namespace Ralsanex.Renderer.Olm.Layers
{
    /// <summary>
    /// The report layer for link view.
    /// </summary>
    public class LinkViewReportLayer : TableLayout
    {
        /// <summary>
        /// The OLM data.
        /// </summary>
        private OlmData olmData;

        private readonly bool displayOverview;

        private readonly bool hideLabels;
        private readonly ThresholdsValidator thresholdsValidator;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkViewReportLayer"/> class.
        /// </summary>
        /// <param name="renderer">The renderer.</param>
        /// <param name="minimumSize">The minimum size.</param>
        public LinkViewReportLayer(IOlmRenderer renderer, OlmData olmData, ThresholdsValidator thresholdsValidator, Size minimumSize, bool ignoreScaleFactor, bool displayOverview, bool displayOnlyMeasurement)
            : base(renderer)
        {
            // Setting the scale factor to 1 here, before any ScaleX or ScaleY call below, leaves
            // every fixed row and column size unscaled. The change is made on the renderer itself
            // rather than on this layer.
            if (ignoreScaleFactor)
            {
                Renderer.ScaleFactor = new SizeF(1, 1); 
            }

            
            this.displayOverview = displayOverview;

            hideLabels = displayOnlyMeasurement;
            // With labels hidden there is one full-width column. The overview, if any, gets a
            // 57-unit top row followed by a zero-height row, and the measurement gets a 119-unit
            // row.
            if (hideLabels)
            {
                ColumnCount = 1;
                ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Percent, 100));
                if(this.displayOverview)
                {
                    RowCount = 3;
                    RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(57)));
                    RowStyles.Add(1, new TableLayoutRowStyle(LayoutSizeMode.Fixed, 0));
                    RowStyles.Add(2, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(119)));
                }
                else
                {
                    RowCount = 2;
                    RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Fixed, 0));
                    RowStyles.Add(1, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(119)));
                    
                }
            }
            else
            {
                // With labels shown, two fixed 30-unit side columns hold the captions and units,
                // and the middle column takes the remaining width.
                ColumnCount = 3;
                ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(30)));
                ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Percent, 100));
                ColumnStyles.Add(2, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(30)));
               
                if (this.displayOverview)
                {
                    // Rows here are a 57-unit overview row, a zero-height row, then rows of 18,
                    // 18, 69 and 18 starting at row 2. UpdateLayers uses row 2 as the first label
                    // and measurement row.
                    RowCount = 6;
                    RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(57)));
                    RowStyles.Add(1, new TableLayoutRowStyle(LayoutSizeMode.Fixed, 0));
                    RowStyles.Add(2, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(18)));
                    RowStyles.Add(3, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(18)));
                    RowStyles.Add(4, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(69)));
                    RowStyles.Add(5, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(18)));
                }
                else
                {
                    // Without the overview, the zero-height row comes first and the 18, 18, 69 and
                    // 18 rows start at row 1. This matches the offsetRow of 1 in UpdateLayers.
                    RowCount = 6;
                    RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Fixed, 0));
                    RowStyles.Add(1, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(18)));
                    RowStyles.Add(2, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(18)));
                    RowStyles.Add(3, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(69)));
                    RowStyles.Add(4, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(18))); 
                }
            }

			MinimumSize = minimumSize; 

			this.thresholdsValidator = thresholdsValidator;
            // Assigning through the Measurement property, not only the field, runs UpdateLayers
            // and Render(false). It comes last because the rebuild reads the validator, hideLabels
            // and displayOverview set above.
            Measurement = this.olmData = olmData;
        }
        /// <summary>
        /// The clear color
        /// </summary>
        public override Color ClearColor
        {
            // Only derived classes can read the color. Setting it pushes the value only to the
            // child layers present at that moment; layers created later get it only where their
            // creation copies it, as the measurement layer does.
            protected get { return base.ClearColor; }
            set
            {
                base.ClearColor = value;
                foreach (Layer l in Layers)
                    l.ClearColor = base.ClearColor;
            }
        }

        public override Image Image
        {
            get
            {
                // Without measurement data there is no image, even if the base layer holds one.
                if (olmData == null)
                    return null;
                else
                    return base.Image;
            }
        }

        /// <summary>
        /// Set by UpdateOlmMeasurementLayer on each rebuild that has OLM or bidirectional results.
        /// A rebuild without such results leaves the property unchanged.
        /// </summary>
        public OlmMeasurementLayer MeasurementLayer
        {
            get;
            private set;
        }

        public OlmData Measurement
        {
            get { return olmData; }
            set
            {
                // Every assignment, null included, clears and rebuilds the child layers and
                // re-renders without forcing.
                olmData = value;

                UpdateLayers();
                Render(false);
            }
        }

        private IOlmRenderer OlmRenderer
        {
            // The renderer given to the constructor is an IOlmRenderer, so this cast returns that
            // same renderer typed for the OLM calls.
            get { return Renderer as IOlmRenderer; }
        }
        /// <summary>
        /// Renders the layer.
        /// </summary>
        /// <param name="force">if set to <c>true</c> [force].</param>
        public sealed override void Render(bool force)
        {
            // The OLM renderer draws this layer's own canvas from the data before the base
            // rendering runs. The canvas is passed by reference, so the renderer may replace it.
            OlmRenderer.Render(ref canvas, olmData); 
            base.Render(force);
        }
        private void UpdateLayers()
        {
            // The canvas and all child layers are dropped first. Data without an OLM or
            // bidirectional result therefore leaves the report empty.
            ResetCanvas();
            ClearLayers();

            if(olmData != null)
            {
                if(olmData.HasOlmResult || olmData.HasBidirResult)
                {
                    if (displayOverview)
                    {
                        UpdateOverviewLayer();
                    }
                    // Row 2 skips the overview row and the zero-height row below it. Without the
                    // overview, row 1 skips only the zero-height row.
                    int offsetRow = displayOverview ? 2 : 1;
                    UpdateOlmMeasurementLayer(offsetRow);
                    if (!hideLabels)
                    {
                        UpdateLabelsLayer(offsetRow);
                        UpdateUnitsLayer(offsetRow);
                    }
                }
                
            }
                

        }
        private void UpdateOverviewLayer()
        {
			// The span value is 3 when labels are shown and 1 when they are hidden, the same as
			// ColumnCount in each case.
			int rowSpan = hideLabels ? 1 : 3;
			Layer layer = new OverviewLayer(OlmRenderer, olmData, false, thresholdsValidator) { ShowScrollIndicator = false };
            layer.LayoutParameters.Add(new TableLayoutParameters(0, 0, 1, rowSpan) { AdoptCellSize = true });
            Layers.Add(layer);
        }
		private void UpdateOlmMeasurementLayer(int row)
		{
            // With labels shown, the measurement starts in column 1, between the caption column
            // and the unit column.
            int offsetColumn = hideLabels ? 0 : 1;
			int columnSpan = hideLabels ? 1 : 4;
            MeasurementLayer = new OlmMeasurementLayer(olmData, OlmRenderer, thresholdsValidator)
			{
                ClearColor = ClearColor,
				MinimumSize = MinimumSize,
                LayoutParameters =
						{new TableLayoutParameters(row, offsetColumn, columnSpan, 1){AdoptCellSize = true}}
			};
			Layers.Add(MeasurementLayer);
		}
        private void UpdateLabelsLayer(int row)
        {           
            // Captions go in column 0, aligned right toward the measurement. Rows row to row+3
            // hold, in order, a blank, the position caption, a blank and the length caption.
            int offsetColumn = 0;
            ContentAlignment align = ContentAlignment.MiddleRight;
            Layer layer0 = new LabelLayer(OlmRenderer.LabelRenderer){ContentAlignment = align, Text = " "};
            layer0.LayoutParameters.Add(new TableLayoutParameters(row + 0, offsetColumn){AdoptCellSize = true});
            Layers.Add(layer0);

            string positionLabel = Res.POSITION_ABB_5;
            Layer layer1 = new LabelLayer(OlmRenderer.LabelRenderer){ContentAlignment = align, Text = positionLabel};
            layer1.LayoutParameters.Add(new TableLayoutParameters(row + 1, offsetColumn){AdoptCellSize = true});
            Layers.Add(layer1);

			Layer layer2 = new LabelLayer(OlmRenderer.LabelRenderer){ContentAlignment = align, Text = " "};
			layer2.LayoutParameters.Add(new TableLayoutParameters(row + 2, offsetColumn){AdoptCellSize = true});
			Layers.Add(layer2);

            string lengthLabel = Res.LENGTH_ABB_4;
            Layer layer3 = new LabelLayer(OlmRenderer.LabelRenderer){ContentAlignment = align, Text = lengthLabel};
            layer3.LayoutParameters.Add(new TableLayoutParameters(row + 3, offsetColumn){AdoptCellSize = true});
            Layers.Add(layer3);
        }

        private void UpdateUnitsLayer(int row)
        {
            // Units go in column 2 on the same four rows as the captions. Both units come from the
            // current formatter's distance unit, read at rebuild time, so a unit change shows only
            // after Measurement is assigned again.
            int offsetColumn = 2;
            ContentAlignment align = ContentAlignment.MiddleRight;
            Layer layer0 = new LabelLayer(OlmRenderer.LabelRenderer){ContentAlignment = align, Text = " "};
            layer0.LayoutParameters.Add(new TableLayoutParameters(row + 0, offsetColumn){AdoptCellSize = true});
            Layers.Add(layer0);

			string positionUnit = Kernos.Convert.UnitToString((int)Otdr.OtdrFormatter.CurrentFormatter.DistanceUnit);
			Layer layer1 = new LabelLayer(OlmRenderer.LabelRenderer){ContentAlignment = align, Text = positionUnit};
            layer1.LayoutParameters.Add(new TableLayoutParameters(row + 1, offsetColumn){AdoptCellSize = true});
            Layers.Add(layer1);

			Layer layer2 = new LabelLayer(OlmRenderer.LabelRenderer){ContentAlignment = align, Text = " "};
			layer2.LayoutParameters.Add(new TableLayoutParameters(row + 2, offsetColumn){AdoptCellSize = true});
			Layers.Add(layer2);

            string lengthUnit = Kernos.Convert.UnitToString((int)Otdr.OtdrFormatter.CurrentFormatter.DistanceUnit);
            Layer layer3 = new LabelLayer(OlmRenderer.LabelRenderer){ContentAlignment = align, Text = lengthUnit};
            layer3.LayoutParameters.Add(new TableLayoutParameters(row + 3, offsetColumn){AdoptCellSize = true});
            Layers.Add(layer3);
        }
    }
}
