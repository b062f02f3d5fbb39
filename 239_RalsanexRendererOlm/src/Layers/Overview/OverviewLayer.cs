/*
 * Builds a two-cell table layer for an optical link measurement: a percent-sized left cell with
 * the measurement overview chart and a fixed-width right cell with a bold label showing the link
 * length, coloured by its threshold state. The constructor sets up the columns and then calls
 * UpdateLayers, which creates both child layers from the first available measure. Selection,
 * navigation and scroll-indicator calls are forwarded to the chart layer, and element hits from
 * the chart are raised again as this layer's own event. A forced render rebuilds the label text
 * and state before the base class renders the children.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Renderer.EventArgs;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layouts;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Models;
using Ralsanex.Otdr;

namespace Ralsanex.Renderer.Olm.Layers.Overview
{
    public class OverviewLayer : TableLayout
    {
        #region Events

        /// <summary>
        /// Raised with the same argument the chart layer passed, so subscribers see this layer as
        /// the sender of the element hit in the chart.
        /// </summary>
        internal event EventHandler<Ralsanex.Renderer.EventArgs.EventArgs<IElement>> LinkElementHit;

        #endregion
        #region Constructor

        public OverviewLayer(IOlmRenderer renderer, OlmData olmData, bool applyRightMarginToLinkLength, ThresholdsValidator thresholdsValidator)
            : base(renderer)
        {
            this.olmData = olmData;
            this.thresholdsValidator = thresholdsValidator;
            this.applyRightMarginToLinkLength = applyRightMarginToLinkLength;
            // Enable auto format for distance and fnd point. (Otherwise the layout get confused)
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            ColumnCount = 2;
            RowCount = 1;
            ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Percent, 0));
            // The label column has a fixed width of 90 units passed through ScaleX, so its width
            // follows the renderer's scaling. The chart column takes the remaining width.
            ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(90)));

            // Must run after the three fields above are assigned, because UpdateLayers reads
            // olmData, thresholdsValidator and applyRightMarginToLinkLength while it builds the
            // children.
            UpdateLayers();
        }

        #endregion
        #region Properties

        /// <summary>
        /// The backing field is a cache that stays valid without a chart layer. The getter
        /// refreshes it from the child, and the setter stores it first so UpdateLayers can apply it
        /// to a newly built child.
        /// </summary>
        public bool ShowScrollIndicator
        {
            get
            {
                if (overviewMeasurementLayer != null)
                {
                    showScrollIndicator = overviewMeasurementLayer.ShowScrollIndicator;
                }
                return showScrollIndicator;
            }
            set
            {
                showScrollIndicator = value;
                if (overviewMeasurementLayer != null)
                {
                    overviewMeasurementLayer.ShowScrollIndicator = showScrollIndicator;
                }
            }
        }

        #endregion
        #region Private Properties

        private IOlmRenderer OlmRenderer
        {
            get
            {
                return Renderer as IOlmRenderer;
            }
        }

        #endregion

        #region Internal Methods

        internal void OnLinkElementHit(Ralsanex.Renderer.EventArgs.EventArgs<IElement> e)
        {
            if (LinkElementHit != null)
            {
                LinkElementHit(this, e);
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// These forwarding methods dereference the chart layer directly, so they expect
        /// UpdateLayers to have run and Dispose not to have cleared it.
        /// </summary>
        public bool SelectElement(BaseLinkElement element)
        {
            return overviewMeasurementLayer.SelectElement(element);
        }

        public bool SelectFiberSection(OlmFiberSection fiberSection)
        {
            return overviewMeasurementLayer.SelectFiberSection(fiberSection);
        }

        public object FindNextSelectable(bool reverse, bool skipSections)
        {
            return overviewMeasurementLayer.FindNextSelectableObject(reverse, skipSections);
        }

        public BaseLinkElement FindFirstElement(bool reverse)
        {
            return overviewMeasurementLayer.FindFirstElement(reverse);
        }

        /// <summary>
        /// Unlike the methods above, this one does nothing once Dispose has cleared the chart
        /// layer.
        /// </summary>
        public void PositionScrollIndicator(MeasurementViewport viewport)
        {
            if (overviewMeasurementLayer != null)
            {
                overviewMeasurementLayer.PositionScrollIndicator(viewport);
            }
        }

        #endregion
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (overviewMeasurementLayer != null)
                    {
                        // Removing the handler before dropping the reference means the child's
                        // event no longer holds a delegate pointing back to this layer.
                        overviewMeasurementLayer.LinkElementHit -= overviewMeasurementLayer_LinkElementHit;
                        overviewMeasurementLayer = null;
                    }
                    linkLengthLayer = null;
                    base.Dispose(true);
                }
            }
        }

        #endregion
        #region Public Override Methods

        public override void Render(bool force)
        {
            if (force)
            {
                // The label is recomputed before base.Render draws the children, so a forced
                // render shows the current olmData and formatter output.
                ForceRenderLinkLength();
            }
            base.Render(force);
        }

        #endregion
        #region Private Methods

        private void UpdateLayers()
        {
            ClearLayers();

            Measure measure = null;
            // Unidirectional results take precedence over bidirectional ones. If both lists are
            // empty, measure stays null and the chart layer is built without a measure.
            if (olmData.OlmMeasures.Count > 0)
            {
                measure = olmData.OlmMeasures[0];
            }
            else if (olmData.OlmBidirectionalMeasures.Count > 0)
            {
                measure = olmData.OlmBidirectionalMeasures[0];
            }

            overviewMeasurementLayer = new OverviewMeasurementLayer(OlmRenderer, measure, thresholdsValidator)
            {
                ShowScrollIndicator = showScrollIndicator
            };
            // The chart is placed in cell (0, 0) with a scaled top margin of 15.
            overviewMeasurementLayer.LayoutParameters.Add(new TableLayoutParameters(0, 0)
            {
                Margin = new Margin()
                {
                    Top = Renderer.ScaleY(15)
                }
            });
            overviewMeasurementLayer.LinkElementHit += overviewMeasurementLayer_LinkElementHit;
            Layers.Add(overviewMeasurementLayer);

            linkLengthLayer = new MeasureStateLabelLayer(OlmRenderer.LabelRenderer)
            {
                BackColorSetClearColor = false,
                ContentAlignment = ContentAlignment.MiddleCenter,
                FontStyle = System.Drawing.FontStyle.Bold,
                Padding = new Padding()
                {
                    Left = Renderer.ScaleX(5),
                    Top = Renderer.ScaleY(1),
                    Right = Renderer.ScaleX(5),
                    Bottom = Renderer.ScaleY(1)
                }
            };
            // The label's top margin of 19 is 4 units more than the chart's 15. A right margin is
            // added only when the constructor flag requests it.
            Margin m = new Margin()
                {
                    Left = Renderer.ScaleX(3),
                    Top = Renderer.ScaleY(19),
                };
            if (applyRightMarginToLinkLength)
            {
                m.Right = Renderer.ScaleX(3);
            }
            linkLengthLayer.LayoutParameters.Add(new TableLayoutParameters(0, 1)
            {
                Margin = m
            });
            // The label gets its text and state before it is added to Layers, so its first render
            // already shows the link length.
            SetLinkLengthData();
            Layers.Add(linkLengthLayer);
        }

        private void ForceRenderLinkLength()
        {
            // The canvas is reset so the next draw uses the new text instead of the old cached
            // image.
            linkLengthLayer.ResetCanvas();
            SetLinkLengthData();
        }

        /// <summary>
        /// Unidirectional results are formatted from length plus accuracy with the "U" format.
        /// Bidirectional results use only the length. If olmData has neither result, the label
        /// keeps its previous text and state. If olmData is null, the state becomes NotTested and
        /// the text is left untouched.
        /// </summary>
        private void SetLinkLengthData()
        {
            if (olmData != null)
            {
                if (olmData.HasOlmResult)
                {
                    linkLengthLayer.Text = new Otdr.Value.Distance(olmData.OlmMeasures[0].LinkLength, olmData.OlmMeasures[0].LinkLengthAccuracy).ToString("U", OtdrFormatter.CurrentFormatter.Distance);
                    linkLengthLayer.MeasureState = thresholdsValidator.ValidateLinkLength(olmData.OlmMeasures[0]);
                }
                else if (olmData.HasBidirResult)
                {
                    linkLengthLayer.Text = OtdrFormatter.CurrentFormatter.FormatDistance(olmData.OlmBidirectionalMeasures[0].LinkLength, true);
                    linkLengthLayer.MeasureState = thresholdsValidator.ValidateLinkLength(olmData.OlmBidirectionalMeasures[0]);
                }
            }
            else
            {
                linkLengthLayer.MeasureState = MeasureState.NotTested;
            }
        }

        #endregion
        #region Event Handlers

        private void overviewMeasurementLayer_LinkElementHit(object sender, Ralsanex.Renderer.EventArgs.EventArgs<IElement> e)
        {
            OnLinkElementHit(e);
        }

        #endregion
        #region Private Members

        private readonly OlmData olmData;
        private readonly ThresholdsValidator thresholdsValidator;
        private MeasureStateLabelLayer linkLengthLayer;
        private readonly bool applyRightMarginToLinkLength;
        private OverviewMeasurementLayer overviewMeasurementLayer;
        private bool showScrollIndicator;

        #endregion
    }
}
