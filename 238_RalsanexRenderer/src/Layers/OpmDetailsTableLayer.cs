/*
 * Builds a three-column table of power-meter readings. It has a bold header row, then one row for
 * each measurement that has at least one reading, showing that reading's PON standard, wavelength
 * and power. The constructor scales every pixel size through the renderer before UpdateLayers
 * runs, because the row styles and label margins read those fields. Each power label carries a
 * state merged from the minimum and maximum threshold checks. RequiredHeight reports a height
 * built from the same row count and scaled sizes that UpdateLayers set up.
 */
namespace Ralsanex.Renderer.Layers
{
    using System.Drawing;
    using System.Reflection;

    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Layouts;
    using Ralsanex.Renderer.Layouts.LayoutParameters;
    using Ralsanex.Renderer.Layouts.TableLayout;
    using Ralsanex.Renderer.PowerValue;
    using Ralsanex.Renderer.Properties;

    using ContentAlignment = Ralsanex.Renderer.ContentAlignment;

    public class OpmDetailsTableLayer : TableLayer
    {
        /// <summary>
        /// Scaled pixel height given to every measurement row; the header row uses HeaderHeight
        /// from TableLayer instead.
        /// </summary>
        private readonly int ROW_HEIGHT;

        /// <summary>
        /// Top and bottom margins are applied to every label in a measurement row, inside the row's
        /// fixed height.
        /// </summary>
        private readonly int ROW_TOP_MARGIN;

        private readonly int ROW_BOTTOM_MARGIN;

        /// <summary>
        /// Horizontal insets for the power column; the description column uses twice the left
        /// value.
        /// </summary>
        private readonly int LOSS_COLUMN_LEFT_MARGIN;

        private readonly int LOSS_COLUMN_RIGHT_MARGIN;

        private readonly int HEADER_COLUMN_LEFT_MARGIN;

        /// <summary>
        /// May be null, in which case only the header row is built.
        /// </summary>
        private readonly PMMeasureCollection measureCollection;

        private readonly ILabelRenderer labelRenderer;

        public OpmDetailsTableLayer(ITableRenderer renderer, ILabelRenderer labelRenderer, PMMeasureCollection measureCollection)
            : base(renderer)
        {
            this.measureCollection = measureCollection;
            this.labelRenderer = labelRenderer;

            // Design sizes are converted to device pixels once, with ScaleY for vertical sizes and
            // ScaleX for horizontal ones. They must be assigned before UpdateLayers, which reads
            // them for row styles and margins.
            this.ROW_HEIGHT = this.Renderer.ScaleY(21);
            this.ROW_TOP_MARGIN = this.Renderer.ScaleY(2);
            this.ROW_BOTTOM_MARGIN = this.Renderer.ScaleY(3);
            this.LOSS_COLUMN_LEFT_MARGIN = this.Renderer.ScaleX(2);
            this.LOSS_COLUMN_RIGHT_MARGIN = this.Renderer.ScaleX(2);
            this.HEADER_COLUMN_LEFT_MARGIN = this.Renderer.ScaleX(4);

            // Rows and labels are built only here, from the collection's contents at construction
            // time.
            this.UpdateLayers();
        }

        public int RequiredHeight
        {
            get
            {
                // Adds the header, the border on top and bottom, one ROW_HEIGHT per measurement
                // row (RowCount less the header row) and a single pair of row margins. Example:
                // two shown measurements give RowCount 3, so HeaderHeight + 2 × BorderWidth + 2 ×
                // ROW_HEIGHT + ROW_TOP_MARGIN + ROW_BOTTOM_MARGIN. With no measurements only the
                // header, borders and margins remain.
                return this.HeaderHeight + (2 * this.BorderWidth) + ((this.RowCount - 1) * this.ROW_HEIGHT ) + this.ROW_TOP_MARGIN + this.ROW_BOTTOM_MARGIN;
            }
        }

        private void UpdateLayers()
        {
            // Starts with the header row alone; each shown measurement adds one row below it.
            this.RowCount = 1;
            this.ColumnCount = 3;

            // All three columns are fixed width, so TableLayout never sizes them from content.
            this.ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, this.Renderer.ScaleX(80)));
            this.ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, this.Renderer.ScaleX(66)));
            this.ColumnStyles.Add(2, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, this.Renderer.ScaleX(79)));

            // Row 0 is the header row and takes the table's scaled header height.
            this.RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Fixed, this.HeaderHeight));

            // PowerMeter header
            LabelLayer powerMeterHeader = new LabelLayer(this.labelRenderer)
                                              {
                                                  ContentAlignment = ContentAlignment.MiddleLeft,
                                                  FontStyle = FontStyle.Bold,
                                                  BackColor = this.BorderColor,
                                                  ForeColor = Color.White,
                                                  Text = Resources.PowerMeter
                                              };
            // Placed at row 0, column 0 with spans 1 and 3, and given a left margin so the text is
            // not flush against the border.
            powerMeterHeader.LayoutParameters.Add(new TableLayoutParameters(0, 0, 1, 3) { Margin = new Margin() { Left = this.HEADER_COLUMN_LEFT_MARGIN } });
            this.Layers.Add(powerMeterHeader);

            if (this.measureCollection != null)
            {
                foreach (PMMeasure measure in this.measureCollection)
                {
                    // A measure with no readings produces no row; for the rest only the first
                    // reading is shown.
                    if (measure.Measures != null && measure.Measures.Count > 0)
                    {
                        var measureData = measure.Measures[0];

                        // RowCount is raised first, so RowCount - 1 is the new row's index: the
                        // first shown measure goes to row 1, the next to row 2.
                        this.RowCount++;

                        this.RowStyles.Add(this.RowCount - 1, new TableLayoutRowStyle(LayoutSizeMode.Fixed, this.ROW_HEIGHT));
                        // The PonStandard property is looked up on the reading's runtime type by
                        // reflection. When that type has no such property, the row shows the text
                        // for PonStandard.None.
                        PropertyInfo propPonStandard = measureData.GetType().GetProperty("PonStandard");
                        PonStandard ponStandard = (propPonStandard == null ? PonStandard.None : (PonStandard)propPonStandard.GetValue(measureData, null));

                        // PonStandard
                        var ponStandardLabel = new LabelLayer(this.labelRenderer) { ContentAlignment = ContentAlignment.MiddleLeft, BackColor = this.BackgroundColor, Text = ponStandard.GetPonStandardText() };
                        ponStandardLabel.LayoutParameters.Add(new TableLayoutParameters(this.RowCount - 1, 0) { Margin = new Margin() { Left = this.HEADER_COLUMN_LEFT_MARGIN, Top = this.ROW_TOP_MARGIN, Bottom = this.ROW_BOTTOM_MARGIN } });
                        this.Layers.Add(ponStandardLabel);
                        
                        // Measure description
                        LabelLayer descriptionLabel = new LabelLayer(this.labelRenderer) { ContentAlignment = ContentAlignment.MiddleLeft, BackColor = this.BackgroundColor, Text = string.Format("{0}:", PMFormatter.CurrentFormatter.FormatWavelength(measureData.Wavelength, true)) };
                        // The wavelength label sits in column 1 with twice the loss-column left
                        // margin, followed by a colon.
                        descriptionLabel.LayoutParameters.Add(new TableLayoutParameters(this.RowCount - 1, 1) { Margin = new Margin() { Left = this.LOSS_COLUMN_LEFT_MARGIN * 2, Top = this.ROW_TOP_MARGIN, Bottom = this.ROW_BOTTOM_MARGIN } });
                        this.Layers.Add(descriptionLabel);

                        // Power value
                        PMThresholdsValidator thresholdsValidator = new PMThresholdsValidator(measure.Thresholds.Elements, measureData.Wavelength, measure.DetectorType);
                        // Both bounds are checked against the same power value, using a validator
                        // built from this measure's thresholds, the reading's wavelength and the
                        // detector type.
                        MeasureState maximumPowerMeasureState = thresholdsValidator.ValidateMaximumPower(measureData.Power);
                        MeasureState minimumPowerMeasureState = thresholdsValidator.ValidateMinimumPower(measureData.Power);
                        MeasureState mergedMeasureState = MeasureState.None;
                        // Fail on either bound wins over Warning; if neither bound flags, the
                        // state stays None.
                        if (minimumPowerMeasureState == MeasureState.Fail || maximumPowerMeasureState == MeasureState.Fail)
                        {
                            mergedMeasureState = MeasureState.Fail;
                        }
                        else if (minimumPowerMeasureState == MeasureState.Warning || maximumPowerMeasureState == MeasureState.Warning)
                        {
                            mergedMeasureState = MeasureState.Warning;
                        }

                        // Right-aligned in column 2 so power values line up on their right edge;
                        // the merged state is passed to the label together with the formatted
                        // power.
                        MeasureStateLabelLayer powerLabel = new MeasureStateLabelLayer(this.labelRenderer) { ContentAlignment = ContentAlignment.MiddleRight, BackColor = this.BackgroundColor, MeasureState = mergedMeasureState, Text = PMFormatter.CurrentFormatter.FormatPower(measureData.Power, measure.DetectorType, true) };
                        powerLabel.LayoutParameters.Add(new TableLayoutParameters(this.RowCount - 1, 2) { Margin = new Margin() { Left = this.LOSS_COLUMN_LEFT_MARGIN, Top = this.ROW_TOP_MARGIN, Bottom = this.ROW_BOTTOM_MARGIN, Right = this.LOSS_COLUMN_RIGHT_MARGIN } });
                        this.Layers.Add(powerLabel);
                    }
                }
            }
        }
    }
}
