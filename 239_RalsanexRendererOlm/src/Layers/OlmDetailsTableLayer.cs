/*
 * Builds a table of link results out of label layers: a first column of row titles, then one
 * column per wavelength in ascending order, holding the formatted link loss and ORL with their
 * threshold states. A propagation delay row is added when an OLM result has a wavelength that is
 * not single-mode. The constructor scales all sizes through the renderer's DPI scaling and then
 * calls UpdateLayers. UpdateLayers fills both the layers and the public lists that mirror the
 * cells, reading from the first OLM measure or, when there is none, the first bidirectional
 * measure. With the post-it option on, an extra column shows the formatted link length, and a
 * forced Render rewrites that label from the current data before the base table draws.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Otdr.Helper;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Olm;
using Ralsanex.Renderer.Layouts;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Kernos;

namespace Ralsanex.Renderer.Olm.Layers
{
    /// <summary>
    /// Cell grid: row 0 is the dark header row, row 1 holds link loss, row 2 holds ORL and the
    /// optional row 3 holds propagation delay. Column 0 carries the row titles.
    /// </summary>
    public class OlmDetailsTableLayer : TableLayer
    {
        #region Members

        /// <summary>
        /// Height of every data row. RequiredHeight multiplies it by the number of data rows.
        /// </summary>
        private readonly int rowHeight;
        /// <summary>
        /// Top and bottom padding of each data cell. RequiredHeight also adds them once.
        /// </summary>
        private readonly int rowTopMargin;
        private readonly int rowBottomMargin;
        /// <summary>
        /// Left margin of value cells. The wavelength header cells above them use twice this value.
        /// </summary>
        private readonly int wavelengthColumnLeftMargin;
        /// <summary>
        /// Left margin of every cell in the title column, the header included.
        /// </summary>
        private readonly int headerColumnLeftMargin;
        private readonly IOlmRenderer olmRenderer;
        private readonly OlmData olmData;
        /// <summary>
        /// Validators for each wavelength come from GetValidator on this object, while link length
        /// is validated on it directly.
        /// </summary>
        private readonly ThresholdsValidator thresholdsValidator;
        /// <summary>
        /// This single instance is handed to the post-it label's layout parameters.
        /// </summary>
        private Margin marginForPostItLabel;
        #endregion

        #region Constructors

        public OlmDetailsTableLayer(IOlmRenderer renderer, OlmData olmData, bool isPostItActivated, ThresholdsValidator thresholdsValidator)
            : base(renderer.TableRenderer)
        {
            // UpdateLayers clears these lists before filling them, so each build starts from empty
            // lists.
            Wavelengths = new List<string>();
            LinkLossValues = new List<string>();
            LinkLossStates = new List<MeasureState>();
            LinkOrlValues = new List<string>();
            LinkOrlStates = new List<MeasureState>();

            this.olmRenderer = renderer;
            this.olmData = olmData;
            this.thresholdsValidator = thresholdsValidator;
            IsPostItActivated = isPostItActivated;

            // These sizes must be set before UpdateLayers runs, because it reads all of them when
            // placing cells.
            rowHeight = ((IDpiScaling)Renderer).ScaleY(21);
            rowTopMargin = ((IDpiScaling)Renderer).ScaleY(2);
            rowBottomMargin = ((IDpiScaling)Renderer).ScaleY(3);
            wavelengthColumnLeftMargin = ((IDpiScaling)Renderer).ScaleX(2);
            headerColumnLeftMargin = ((IDpiScaling)Renderer).ScaleX(4);

            // Built from Left/Right/Bottom = 5 and Top = rowTopMargin, after the scaled margins
            // above have been assigned.
            marginForPostItLabel = new Margin { Left = 5, Right = 5, Top = rowTopMargin, Bottom = 5 };

            UpdateLayers();
        }

        #endregion

        #region Properties

        public int RequiredHeight
        {
            get
            {
                // Counts the header row plus RowCount − 1 data rows, one border above and one
                // below, and a single row's top and bottom padding. With the delay row present
                // (RowCount 4), this is HeaderHeight + 2·BorderWidth + 3·rowHeight + rowTopMargin
                // + rowBottomMargin.
                return (HeaderHeight + (2 * BorderWidth) + ((RowCount - 1) * rowHeight) + rowTopMargin + rowBottomMargin);
            }
        }

        public bool IsPostItActivated { get; set; }

        public string MeasurementType
        {
            get
            {
                // Data with a bidirectional result gets the bidirectional title even when an OLM
                // result is also present and supplies the table values.
                if (!olmData.HasBidirResult)
                {
                    return Resources.INVARIANT_IOLM;
                }
                return Resources.OLM_BIDIRECTIONAL;
            }
        }

        /// <summary>
        /// Set only by AddSpanLengthPostIt or SetLinkLengthData, so it stays null while the post-it
        /// option has never been used.
        /// </summary>
        public string LinkLengthValue { get; private set; }

        public MeasureState LinkLengthState { get; private set; }

        /// <summary>
        /// These five lists run in parallel: index i describes the i-th wavelength in ascending
        /// order, which is table column i + 1.
        /// </summary>
        public List<string> Wavelengths { get; private set; }

        public List<string> LinkLossValues { get; private set; }

        public List<MeasureState> LinkLossStates { get; private set; }

        public List<string> LinkOrlValues { get; private set; }

        public List<MeasureState> LinkOrlStates { get; private set; }

        #endregion

        public override void Render(bool force)
        {
            // The span length text is refreshed only on a forced render with the post-it on. It
            // happens before base.Render so the new text is drawn in this same pass.
            if (force && IsPostItActivated)
            {
                ForceRenderLinkLength();
            }
            base.Render(force);
        }

        private void UpdateLayers()
        {
            Wavelengths.Clear();
            LinkLossValues.Clear();
            LinkLossStates.Clear();
            LinkOrlValues.Clear();
            LinkOrlStates.Clear();

            // Starts with three rows (header, loss, ORL) and only the title column. Value columns
            // and the delay row are added further down. Styles are added rather than cleared, so
            // this runs once per layer, from the constructor.
            RowCount = 3;
            ColumnCount = 1;

            ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, ((IDpiScaling)Renderer).ScaleX(117)));
            RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Fixed, HeaderHeight));
            RowStyles.Add(1, new TableLayoutRowStyle(LayoutSizeMode.Fixed, rowHeight));
            // Row 2 reuses row 1's style object, and only when an OLM result exists.
            if (olmData.HasOlmResult)
            {
                RowStyles.Add(2, RowStyles[1]);
            }

            var headerLayer = new LabelLayer(olmRenderer.LabelRenderer)
            {
                ContentAlignment = ContentAlignment.MiddleLeft,
                FontStyle = FontStyle.Bold,
                BackColor = BorderColor,
                ForeColor = Color.White,
                Text = MeasurementType
            };
            // Header title goes in row 0, column 0, using the header's background color.
            headerLayer.LayoutParameters.Add(new TableLayoutParameters(0, 0) { Margin = new Margin { Left = headerColumnLeftMargin } });
            Layers.Add(headerLayer);

            if (olmData != null)
            {
                // Set only in the OLM branch, when a wavelength fails Wavelength.IsSingleMode.
                // After the branches, it adds row 3.
                bool IsBidirectional = false;
                var headerLinkLossLayer = new LabelLayer(olmRenderer.LabelRenderer)
                {
                    ContentAlignment = ContentAlignment.MiddleLeft,
                    BackColor = BackgroundColor,
                    Text = Resources.LINK_LOSS_COLON
                };
                headerLinkLossLayer.LayoutParameters.Add(new TableLayoutParameters(1, 0) { Margin = new Margin { Left = headerColumnLeftMargin, Top = rowTopMargin, Bottom = rowBottomMargin } });
                Layers.Add(headerLinkLossLayer);

                var headerLinkOrlLayer = new LabelLayer(olmRenderer.LabelRenderer)
                {
                    ContentAlignment = ContentAlignment.MiddleLeft,
                    BackColor = BackgroundColor,
                    Text = Resources.LINK_ORL_COLON
                };
                headerLinkOrlLayer.LayoutParameters.Add(new TableLayoutParameters(2, 0) { Margin = new Margin { Left = headerColumnLeftMargin, Top = rowTopMargin, Bottom = rowBottomMargin } });
                Layers.Add(headerLinkOrlLayer);

                // Value columns are 79 scaled units wide, or 220 when the first OLM measure has
                // trace type Otdr3. Value cells get a right margin equal to the width difference,
                // so right-aligned text keeps the position it has in a narrow column. Unscaled, a
                // wide column leaves a 141 right margin and 79 for text; a narrow one leaves 0.
                var columnStyleMin = new TableLayoutColumnStyle(LayoutSizeMode.Fixed, ((IDpiScaling)Renderer).ScaleX(79));
                var columnStyleMax = new TableLayoutColumnStyle(LayoutSizeMode.Fixed, ((IDpiScaling)Renderer).ScaleX(220));

                TableLayoutColumnStyle currentColumnStyle = columnStyleMin;
                    // The width choice looks only at OlmMeasures, even when the bidirectional
                    // branch below fills the columns.
                    if (olmData.OlmMeasures.Count > 0)
                    {
                        if (olmData.OlmMeasures[0].OtdrTraceType == OtdrTraceType.Otdr3)
                        {
                            currentColumnStyle = columnStyleMax;
                        }
                    }

                if (olmData.HasOlmResult)
                {
                    // Each link result of the first OLM measure gets one column. ColumnCount is
                    // raised first, so ColumnCount − 1 is the new column's index; two results fill
                    // columns 1 and 2.
                    foreach (LinkResult linkResult in olmData.OlmMeasures[0].LinkResults.OrderBy(linkResult => linkResult.Wavelength))
                    {
                        ColumnCount++;
                        ColumnStyles.Add(ColumnCount - 1, currentColumnStyle);
                        // Otdr3 traces show the link frequency in GHz. Other traces pass a
                        // frequency of 0 and show the wavelength in nm.
                        string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(string.Empty, olmData.OlmMeasures[0].ChannelName, olmData.OlmMeasures[0].OtdrTraceType == OtdrTraceType.Otdr3 ? (double)linkResult.Frequency : 0d, linkResult.Wavelength, (olmData.OlmMeasures[0].OtdrTraceType == OtdrTraceType.Otdr3 ? OtdrFormatter.WavelengthFormat.GHz : OtdrFormatter.WavelengthFormat.nm), FiberCode.Unknown, true);
                        Wavelengths.Add(wavelength);
                        var wavelengthLayer = new LabelLayer(olmRenderer.LabelRenderer)
                        {
                            ContentAlignment = ContentAlignment.MiddleRight,
                            FontStyle = FontStyle.Bold,
                            BackColor = BorderColor,
                            ForeColor = Color.White,
                            Text = wavelength
                        };
                        wavelengthLayer.LayoutParameters.Add(new TableLayoutParameters(0, ColumnCount - 1) { Margin = new Margin() { Left = 2 * wavelengthColumnLeftMargin } });
                        Layers.Add(wavelengthLayer);

                        // This local shadows the field and holds the validator for this wavelength
                        // only, used for both loss and ORL.
                        ThresholdsValidator thresholdsValidator = this.thresholdsValidator.GetValidator(linkResult.Wavelength);

                        // The loss gets the UnderEstimatedLoss status when the result flags it,
                        // and EventStatus.None otherwise.
                        string lossValue = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, linkResult.UnderEstimatedLoss ? EventStatus.UnderEstimatedLoss : EventStatus.None, true);
                        MeasureState lossState = thresholdsValidator.ValidateLinkLoss(olmData.OlmMeasures[0], linkResult.Wavelength);
                        LinkLossValues.Add(lossValue);
                        LinkLossStates.Add(lossState);
                        var lossLayer = new MeasureStateLabelLayer(olmRenderer.LabelRenderer)
                        {
                            ContentAlignment = ContentAlignment.MiddleRight,
                            BackColor = BackgroundColor,
                            MeasureState = lossState,
                            Text = lossValue
                        };
                        lossLayer.LayoutParameters.Add(new TableLayoutParameters(1, ColumnCount - 1) { Margin = new Margin { Left = wavelengthColumnLeftMargin, Top = rowTopMargin, Bottom = rowBottomMargin, Right = currentColumnStyle.Width - columnStyleMin.Width } });
                        Layers.Add(lossLayer);

                        string orlValue = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl, true);
                        MeasureState orlState = thresholdsValidator.ValidateLinkOrl(linkResult.Orl);
                        LinkOrlValues.Add(orlValue);
                        LinkOrlStates.Add(orlState);
                        var orlLayer = new MeasureStateLabelLayer(olmRenderer.LabelRenderer)
                        {
                            ContentAlignment = ContentAlignment.MiddleRight,
                            BackColor = BackgroundColor,
                            MeasureState = orlState,
                            Text = orlValue
                        };
                        orlLayer.LayoutParameters.Add(new TableLayoutParameters(2, ColumnCount - 1) { Margin = new Margin { Left = wavelengthColumnLeftMargin, Top = rowTopMargin, Bottom = rowBottomMargin, Right = currentColumnStyle.Width - columnStyleMin.Width } });
                        Layers.Add(orlLayer);

                        // A delay cell goes in row 3 for each such wavelength. The row's style and
                        // title are added after the loop, once IsBidirectional is true. The unit
                        // returned by the formatter is not used.
                        if (!Wavelength.IsSingleMode(linkResult.Wavelength))
                        {
                            IsBidirectional = true;

                            Unit propDelayUnit;
                            var propagationDelayLayer = new MeasureStateLabelLayer(olmRenderer.LabelRenderer)
                            {
                                ContentAlignment = ContentAlignment.MiddleRight,
                                BackColor = BackgroundColor,
                                MeasureState = MeasureState.Default,
                                Text = OtdrFormatter.CurrentFormatter.FormatPropagationDelay(linkResult.PropagationDelay, true, out propDelayUnit)
                            };
                            propagationDelayLayer.LayoutParameters.Add(new TableLayoutParameters(3, ColumnCount - 1) { Margin = new Margin { Left = wavelengthColumnLeftMargin, Top = rowTopMargin, Bottom = rowBottomMargin, Right = currentColumnStyle.Width - columnStyleMin.Width } });
                            Layers.Add(propagationDelayLayer);
                        }
                    }

                    // Added after all wavelength columns, so the post-it is always the last
                    // column.
                    if (IsPostItActivated)
                    {
                        AddSpanLengthPostIt();
                    }
                }
                else if (olmData.HasBidirResult)
                {
                    // Columns come from the first bidirectional measure, with the plain wavelength
                    // format. No delay cells are made here, so IsBidirectional stays false in this
                    // branch.
                    foreach (BidirectionalResult bidirectionalResults in olmData.OlmBidirectionalMeasures[0].BidirectionalResults.OrderBy(bidirectionalResults => bidirectionalResults.Wavelength))
                    {
                        ColumnCount++;
                        ColumnStyles.Add(ColumnCount - 1, currentColumnStyle);
                        string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(bidirectionalResults.Wavelength, true);
                        Wavelengths.Add(wavelength);
                        var wavelengthLayer = new LabelLayer(olmRenderer.LabelRenderer)
                        {
                            ContentAlignment = ContentAlignment.MiddleRight,
                            FontStyle = FontStyle.Bold,
                            BackColor = BorderColor,
                            ForeColor = Color.White,
                            Text = wavelength
                        };
                        wavelengthLayer.LayoutParameters.Add(new TableLayoutParameters(0, ColumnCount - 1) { Margin = new Margin() { Left = 2 * wavelengthColumnLeftMargin } });
                        Layers.Add(wavelengthLayer);

                        ThresholdsValidator thresholdsValidator = this.thresholdsValidator.GetValidator(bidirectionalResults.Wavelength);

                        // LossAccuracy is truncated to int, and a value of −1 marks the loss as
                        // underestimated.
                        string lossValue = OtdrFormatter.CurrentFormatter.FormatLoss(bidirectionalResults.Loss, (int)bidirectionalResults.LossAccuracy == -1 ? EventStatus.UnderEstimatedLoss : EventStatus.None, true);
                        MeasureState lossState = thresholdsValidator.ValidateLinkLoss(olmData.OlmBidirectionalMeasures[0], bidirectionalResults.Wavelength);
                        LinkLossValues.Add(lossValue);
                        LinkLossStates.Add(lossState);
                        var lossLayer = new MeasureStateLabelLayer(olmRenderer.LabelRenderer)
                        {
                            ContentAlignment = ContentAlignment.MiddleRight,
                            BackColor = BackgroundColor,
                            MeasureState = lossState,
                            Text = lossValue
                        };
                        lossLayer.LayoutParameters.Add(new TableLayoutParameters(1, ColumnCount - 1) { Margin = new Margin { Left = wavelengthColumnLeftMargin, Top = rowTopMargin, Bottom = rowBottomMargin, Right = currentColumnStyle.Width - columnStyleMin.Width } });
                        Layers.Add(lossLayer);

                        string orlValue = OtdrFormatter.CurrentFormatter.FormatOrl(bidirectionalResults.Orl, true);
                        MeasureState orlState = thresholdsValidator.ValidateLinkOrl(bidirectionalResults.Orl);
                        LinkOrlValues.Add(orlValue);
                        LinkOrlStates.Add(orlState);
                        var orlLayer = new MeasureStateLabelLayer(olmRenderer.LabelRenderer)
                        {
                            ContentAlignment = ContentAlignment.MiddleRight,
                            BackColor = BackgroundColor,
                            MeasureState = orlState,
                            Text = orlValue
                        };
                        orlLayer.LayoutParameters.Add(new TableLayoutParameters(2, ColumnCount - 1) { Margin = new Margin { Left = wavelengthColumnLeftMargin, Top = rowTopMargin, Bottom = rowBottomMargin, Right = currentColumnStyle.Width - columnStyleMin.Width } });
                        Layers.Add(orlLayer);
                    }
                    if (IsPostItActivated)
                    {
                        AddSpanLengthPostIt();
                    }
                }
                // RowStyles[2] exists here because IsBidirectional is only set in the OLM branch,
                // which added that style. The title's bottom margin includes BorderWidth since row
                // 3 is the last row.
                if (IsBidirectional)
                {
                    RowCount++;
                    RowStyles.Add(3, RowStyles[2]);
                    var headerPropagationDelayLayer = new LabelLayer(olmRenderer.LabelRenderer)
                    {
                        ContentAlignment = ContentAlignment.MiddleLeft,
                        BackColor = BackgroundColor,
                        Text = Resources.PROPAGATION_DELAY_COLON_ABB_18
                    };
                    headerPropagationDelayLayer.LayoutParameters.Add(new TableLayoutParameters(3, 0) { Margin = new Margin { Left = headerColumnLeftMargin, Top = rowTopMargin, Bottom = BorderWidth + rowBottomMargin, Right = currentColumnStyle.Width - columnStyleMin.Width } });
                    Layers.Add(headerPropagationDelayLayer);
                }
            }
        }

        /// <summary>
        /// Appends an auto-sized column holding a bold yellow label, built from the span length
        /// prefix plus the formatted link length, and sets LinkLengthValue and LinkLengthState.
        /// </summary>
        private void AddSpanLengthPostIt()
        {
            ColumnCount++;
            ColumnStyles.Add(ColumnCount - 1, new TableLayoutColumnStyle(LayoutSizeMode.Auto, 0));

            // Takes the length from the first OLM measure when there is one, else from the first
            // bidirectional measure. It is called only from branches where one of them exists.
            double linkLength = olmData.HasOlmResult ? olmData.OlmMeasures[0].LinkLength : olmData.OlmBidirectionalMeasures[0].LinkLength;
            LinkLengthValue = OtdrFormatter.CurrentFormatter.FormatDistance(linkLength, true);
            // The threshold state is computed from the formatted text, not the raw distance.
            LinkLengthState = thresholdsValidator.ValidateLinkLength(LinkLengthValue);

            var postItLayer = new LabelLayer(olmRenderer.LabelRenderer)
            {
                ContentAlignment = ContentAlignment.MiddleCenter,
                FontSize = 16,
                FontStyle = FontStyle.Bold,
                BackColor = Color.Yellow,
                Text = Resources.SPAN_LENGTH_COLON_CAP + LinkLengthValue
            };
            // Placed at row 1 of the new last column, with 2 and 1 as the remaining span
            // arguments. It shares the marginForPostItLabel instance and adopts the cell size.
            postItLayer.LayoutParameters.Add(new TableLayoutParameters(1, ColumnCount - 1, 2, 1) { Margin = marginForPostItLabel, AdoptCellSize = true });
            Layers.Add(postItLayer);
        }

        /// <summary>
        /// Called only from a forced Render with the post-it on.
        /// </summary>
        private void ForceRenderLinkLength()
        {
            SetLinkLengthData();
        }

        private void SetLinkLengthData()
        {
            if (olmData != null)
            {
                // With neither kind of result there is no length to read.
                if (!(olmData.HasOlmResult || olmData.HasBidirResult))
                {
                    // Stops in debug builds. Otherwise it returns and leaves the previous length
                    // value, state and label text unchanged.
                    Debug.Assert(false);
                    return;
                }
                // Same order as AddSpanLengthPostIt: an OLM result wins over a bidirectional one.
                double linkLength = olmData.HasOlmResult ? olmData.OlmMeasures[0].LinkLength : olmData.OlmBidirectionalMeasures[0].LinkLength;
                LinkLengthValue = OtdrFormatter.CurrentFormatter.FormatDistance(linkLength, true);
                LinkLengthState = thresholdsValidator.ValidateLinkLength(LinkLengthValue);

                // The post-it is found by its text prefix rather than by reference, so every label
                // containing that prefix gets the new prefix-plus-length text.
                foreach (Layer layer in Layers)
                {
                    if (layer is LabelLayer && (layer as LabelLayer).Text.Contains(Resources.SPAN_LENGTH_COLON_CAP))
                    {
                        (layer as LabelLayer).Text = Resources.SPAN_LENGTH_COLON_CAP + LinkLengthValue;
                    }
                }
            }
        }
    }
}
