/*
 * Displays an OLM measurement as a grid of child layers: an overview strip, a scrolling
 * measurement view, left and right arrow controls, header and distance-unit labels, and a detail
 * table. Setting Measurement rebuilds these children and places them in a 3-column, 8-row table.
 * Mouse input is passed down to the children, and their hit events come back as selection calls. A
 * selection runs through the overview first, then the measurement layer, then raises
 * LinkElementSelected or FiberSectionSelected. The hitTestToolTip and gotToolTip flags, set around
 * the overview hit test in MouseMove, decide whether an overview hit shows a tooltip or makes a
 * selection. After each flatten, arrow visibility and the overview scroll indicator are updated
 * from the measurement viewport.
 */
using System;
using System.Drawing;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.EventArgs;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Olm.EventArgs;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Layers.Overview;
using Ralsanex.Renderer.Olm.Models;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Renderer.Olm.Layers
{
    /// <summary>
    /// In every TableLayoutParameters call below, the first argument is the row and the second the
    /// column. Only this reading fits row indices up to 7 and column indices up to 2. Any third and
    /// fourth arguments are the row and column spans.
    /// </summary>
    public class LinkViewLayer : Layouts.TableLayout.TableLayout
    {
        #region constant(s)

        /// <summary>
        /// Stands in for the ratio in the 1-by-N splitter tooltip when SplitterRatio is 0.
        /// </summary>
        private const char SPECIAL_SPLITTER = '?';

        #endregion constant(s)

        #region field(s)

        /// <summary>
        /// While this is null, Image returns null and Render draws nothing.
        /// </summary>
        private OlmData olmData;
        private OverviewLayer overviewLayer;
        private DetailTableLayer detailTableLayer;
        private ControlLayer leftControlLayer;
        private ControlLayer rightControlLayer;
        /// <summary>
        /// Both unit labels are kept as fields so the DistanceUnit setter can change their text
        /// without rebuilding the layers.
        /// </summary>
        private LabelLayer topRightUnitLabelLayer;
        private LabelLayer bottomRightUnitLabelLayer;
        /// <summary>
        /// The DistanceUnit setter compares against this value to skip unchanged assignments.
        /// </summary>
        private Unit currentDistanceUnit;
        /// <summary>
        /// True only while MouseMove runs the overview hit test. It makes
        /// overviewLayer_LinkElementHit raise a tooltip instead of selecting the element.
        /// </summary>
        private bool hitTestToolTip;
        /// <summary>
        /// Set by overviewLayer_LinkElementHit when a tooltip was raised. If it is still false
        /// after the hit test, MouseMove raises an empty tooltip to clear the old one.
        /// </summary>
        private bool gotToolTip;

        #endregion field(s)

        #region event(s)

        public event EventHandler<EventArgs<BaseLinkElement>> LinkElementSelected;
        public event EventHandler<EventArgs<OlmFiberSection>> FiberSectionSelected;
        /// <summary>
        /// Raised when keyboard-style navigation finds nothing to select.
        /// </summary>
        public event EventHandler<SoundEventArgs> PlaySound;
        public event EventHandler<ToolTipEventArgs> ToolTipTextTriggered;
        /// <summary>
        /// Raised for both scroll starts and drag starts of the measurement layer.
        /// </summary>
        public event EventHandler ScrollStarted;

        #endregion event(s)

        #region constructor

        /// <summary>
        /// Only this overload reads currentDistanceUnit from the current formatter. The
        /// two-argument constructor it chains to leaves the field at its enum default.
        /// </summary>
        public LinkViewLayer(IOlmRenderer renderer)
            : this(renderer, Size.Empty)
        {
            currentDistanceUnit = OtdrFormatter.CurrentFormatter.DistanceUnit;
        }

        #region field(s)

        /// <summary>
        /// Holds the last MouseMove position. The overview hit handler places tooltips here because
        /// it receives no point of its own.
        /// </summary>
        private Point lastMouseMovePoint = Point.Empty;

        #endregion field(s)

        

        /// <summary>
        /// Builds the empty grid; child layers are created later, when Measurement is set. Fiber
        /// sections start out enabled.
        /// </summary>
        public LinkViewLayer(IOlmRenderer renderer, Size containerSize)
            : base(renderer)
        {
            ContainerSize = containerSize;

            FiberSectionsEnabled = true;
            IsPostItActivated = false;

            // Columns 0 and 2 are fixed side columns of 30 scaled units, holding labels and
            // arrows; column 1 takes the remaining width.
            ColumnCount = 3;
            ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(30)));
            ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Auto, 0));
            ColumnStyles.Add(2, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(30)));

            // Row 0 holds the overview and rows 2 to 5 the measurement view beside labels and
            // arrows. Row 7 holds the detail table, and its height is replaced by the table's
            // RequiredHeight. The auto-sized rows 1 and 6 receive no layer.
            RowCount = 8;
            RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(57)));
            RowStyles.Add(1, new TableLayoutRowStyle(LayoutSizeMode.Auto, 0));
            RowStyles.Add(2, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(17)));
            RowStyles.Add(3, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(17)));
            RowStyles.Add(4, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(68)));
            RowStyles.Add(5, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(17)));
            RowStyles.Add(6, new TableLayoutRowStyle(LayoutSizeMode.Auto, 0));
            RowStyles.Add(7, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(106)));
        }

        #endregion constructor

        #region propert(y/ies)

        /// <summary>
        /// Stays null unless the data has an OLM or bidirectional result, so every use is
        /// null-checked except the arrow handler.
        /// </summary>
        public OlmMeasurementLayer MeasurementLayer { get; private set; }
        public bool IsPostItActivated { get; set; }

        /// <summary>
        /// Each assignment rebuilds all child layers from the new data and renders without forcing.
        /// Assigning null clears the layers, and Render then does nothing.
        /// </summary>
        public OlmData Measurement
        {
            get
            {
                return olmData;
            }
            set
            {
                olmData = value;
                UpdateLayers();
                Render(false);
            }
        }

        /// <summary>
        /// Returns null while no measurement is set, even if the base class still holds an image.
        /// </summary>
        public override Image Image
        {
            get
            {
                if (olmData != null)
                {
                    return base.Image;
                }

                return null;
            }
        }

        /// <summary>
        /// Acts only when the value changes. It updates the shared ValueFormatter, relabels both
        /// unit labels and forces a render. The label text is read back through DistanceUnitText
        /// from OtdrFormatter.CurrentFormatter, not taken from value.
        /// </summary>
        public Unit DistanceUnit
        {
            get
            {
                return currentDistanceUnit;
            }
            set
            {
                if (value != currentDistanceUnit)
                {
                    currentDistanceUnit = value;

                    ValueFormatter.SetDistanceUnit(value);

                    if (topRightUnitLabelLayer != null)
                    {
                        topRightUnitLabelLayer.Text = DistanceUnitText;
                    }

                    if (bottomRightUnitLabelLayer != null)
                    {
                        bottomRightUnitLabelLayer.Text = DistanceUnitText;
                    }

                    Render(true);
                }
            }
        }

        /// <summary>
        /// When false, SelectFiberSection ignores every call and SelectNextObject asks the overview
        /// to skip fiber sections.
        /// </summary>
        public bool FiberSectionsEnabled { get; set; }

        /// <summary>
        /// Passed to the overview, measurement and detail layers when they are built. Each layer
        /// gets the value that is current at rebuild time, so set this before assigning
        /// Measurement.
        /// </summary>
        internal ThresholdsValidator ThresholdsValidator { get; set; }

        #endregion propert(y/ies)

        #region method(s)

        /// <summary>
        /// Selects without single-frame animation and without centering.
        /// </summary>
        public void SelectElement(BaseLinkElement element)
        {
            SelectElement(element, false, false);
        }

        /// <summary>
        /// The overview acts as gatekeeper. Only when it reports the selection as accepted does the
        /// measurement layer follow and LinkElementSelected fire. Without an overview layer, which
        /// means without data, nothing happens.
        /// </summary>
        public void SelectElement(BaseLinkElement element, bool singleFrameAnimation, bool centerElement)
        {
            if (overviewLayer != null)
            {
                if (overviewLayer.SelectElement(element))
                {
                    if (MeasurementLayer != null)
                    {
                        MeasurementLayer.SelectElement(element, singleFrameAnimation, centerElement);
                    }

                    OnLinkElementSelected(new EventArgs<BaseLinkElement>(element));
                }
            }
        }

        /// <summary>
        /// Selects without single-frame animation and without centering.
        /// </summary>
        public void SelectFiberSection(OlmFiberSection fiberSection)
        {
            SelectFiberSection(fiberSection, false, false);
        }

        /// <summary>
        /// Follows the same gatekeeper order as SelectElement, but also requires
        /// FiberSectionsEnabled.
        /// </summary>
        public void SelectFiberSection(OlmFiberSection fiberSection, bool singleFrameAnimation, bool centerFiberSection)
        {
            if (FiberSectionsEnabled && (overviewLayer != null))
            {
                if (overviewLayer.SelectFiberSection(fiberSection))
                {
                    if (MeasurementLayer != null)
                    {
                        MeasurementLayer.SelectFiberSection(fiberSection, singleFrameAnimation, centerFiberSection);
                    }

                    OnFiberSectionSelected(new EventArgs<OlmFiberSection>(fiberSection));
                }
            }
        }

        /// <summary>
        /// Returns at once while any measurement animation is running. Otherwise it asks the
        /// overview for the next selectable item and dispatches on its runtime type.
        /// </summary>
        public void SelectNextObject(bool reverse)
        {
            if ((MeasurementLayer != null) && (MeasurementLayer.Animations.Count > 0))
            {
                return;
            }

            bool selectSoundEnabled = false;

            if (overviewLayer != null)
            {
                object selectable = overviewLayer.FindNextSelectable(reverse, !FiberSectionsEnabled);

                if (selectable is BaseLinkElement)
                {
                    SelectElement((BaseLinkElement)selectable);
                }
                else if (selectable is OlmFiberSection)
                {
                    SelectFiberSection((OlmFiberSection)selectable);
                }
                else
                {
                    // Reached when the search returns neither type, for example null at the end of
                    // the link. That case only plays a sound.
                    selectSoundEnabled = true;
                }
            }

            if (selectSoundEnabled)
            {
                // Forward navigation plays SelectEvent and reverse plays SelectEventInverse. No
                // sound plays when there is no overview layer.
                OnPlaySound(new SoundEventArgs(reverse ? SoundMode.SelectEventInverse : SoundMode.SelectEvent));
            }
        }

        /// <summary>
        /// The sound mapping here is the reverse of SelectNextObject: reverse plays SelectEvent and
        /// forward plays SelectEventInverse.
        /// </summary>
        public void SelectFirstElement(bool reverse)
        {
            bool selectSoundEnabled = false;

            if (overviewLayer != null)
            {
                BaseLinkElement element = overviewLayer.FindFirstElement(reverse);

                if (element != null)
                {
                    SelectElement(element);
                }
                else
                {
                    selectSoundEnabled = true;
                }
            }

            if (selectSoundEnabled)
            {
                OnPlaySound(new SoundEventArgs(reverse ? SoundMode.SelectEvent : SoundMode.SelectEventInverse));
            }
        }

        /// <summary>
        /// Dragging is cleared first, so a press that misses the measurement view never continues
        /// an earlier drag.
        /// </summary>
        public void MouseDown(Point point)
        {
            if (MeasurementLayer != null)
            {
                MeasurementLayer.Dragging = false;
            }

            Canvas2D canvas2d = FlattenedCanvas as Canvas2D;
            if (canvas2d != null)
            {
                // The arrow controls work in flattened-canvas coordinates, so the world offset is
                // subtracted. For example, a press at (100, 50) with world coordinate (20, 10)
                // reaches them as (80, 40).
                Point p = new Point(point.X - canvas2d.WorldCoordinate.X, point.Y - canvas2d.WorldCoordinate.Y);

                if (leftControlLayer != null)
                {
                    leftControlLayer.MouseDown(p);
                }

                if (rightControlLayer != null)
                {
                    rightControlLayer.MouseDown(p);
                }
            }

            if (MeasurementLayer != null)
            {
                // The measurement layer and the full layout hit test use the untranslated point.
                // Dragging starts only when the press lands on the measurement layer.
                MeasurementLayer.Dragging = MeasurementLayer.HitTest(point, false);
                HitTest(point);
            }
        }

        /// <summary>
        /// Runs the overview hit test in tooltip mode through the shared flags, then extends any
        /// active drag on the measurement layer.
        /// </summary>
        public void MouseMove(Point point)
        {
            lastMouseMovePoint = point;

            if (overviewLayer != null)
            {
                // Setting hitTestToolTip before the hit test and clearing it after limits tooltip
                // mode to this call. Outside it, overview hits select elements.
                hitTestToolTip = true;
                gotToolTip = false;
                overviewLayer.HitTest(point, true);
                if (!gotToolTip)
                {
                    OnToolTipTextTriggered(new ToolTipEventArgs(string.Empty, point.X, point.Y));
                }
                hitTestToolTip = false;
            }

            if ((MeasurementLayer != null) && MeasurementLayer.Dragging)
            {
                MeasurementLayer.HitTest(point, false);
            }
        }

        /// <summary>
        /// The arrows receive Point.Empty, not the mouse position, so their release does not depend
        /// on where the button was let go.
        /// </summary>
        public void MouseUp(Point point)
        {
            if (leftControlLayer != null)
            {
                leftControlLayer.MouseUp(Point.Empty);
            }

            if (rightControlLayer != null)
            {
                rightControlLayer.MouseUp(Point.Empty);
            }

            if (MeasurementLayer != null)
            {
                MeasurementLayer.Dragging = false;
            }
        }

        /// <summary>
        /// A negative delta drags toward the right and any other delta toward the left; the raw
        /// delta is passed through unchanged.
        /// </summary>
        public void MouseWheel(int delta)
        {
            if (MeasurementLayer != null)
            {
                MeasurementLayer.Drag(delta < 0 ? ControlDirection.Right : ControlDirection.Left, delta);
            }
        }

        /// <summary>
        /// The OLM renderer draws the data into the canvas, passed by ref, before the base class
        /// renders the child layers.
        /// </summary>
        public override void Render(bool force)
        {
            if (olmData != null)
            {
                OlmRenderer.Render(ref canvas, olmData);
                base.Render(force);
            }
        }

        public void EnsureSelectionVisible()
        {
            if (MeasurementLayer != null)
            {
                MeasurementLayer.EnsureSelectionVisible(true, true);
            }
        }

        /// <summary>
        /// Each handler is detached before its reference is dropped, so discarded layers no longer
        /// call back into this instance. The base clear runs last.
        /// </summary>
        protected override void ClearLayers()
        {
            // Measurements
            if (MeasurementLayer != null)
            {
                MeasurementLayer.LinkElementHit -= measurementLayer_LinkElementHit;
                MeasurementLayer.FiberSectionHit -= measurementLayer_FiberSectionHit;
                MeasurementLayer.ScrollStarted -= MeasurementLayer_ScrollStarted;
                MeasurementLayer.DragStarted -= MeasurementLayer_DragStarted;
                MeasurementLayer = null;
            }

            // Arrows Left & Right
            if (leftControlLayer != null)
            {
                leftControlLayer.LayerHit -= controlLayer_LayerHit;
                leftControlLayer = null;
            }

            if (rightControlLayer != null)
            {
                rightControlLayer.LayerHit -= controlLayer_LayerHit;
                rightControlLayer = null;
            }

            if (overviewLayer != null)
            {
                overviewLayer.LinkElementHit -= overviewLayer_LinkElementHit;
                overviewLayer = null;
            }

            detailTableLayer = null;

            base.ClearLayers();
        }

        /// <summary>
        /// After the base flatten, the arrows are shown or hidden from the scroll position and the
        /// overview's scroll indicator is moved to the measurement viewport.
        /// </summary>
        protected override Image Flatten()
        {
            Image result = base.Flatten();

            ShowControlLayers();

            if ((overviewLayer != null) && (MeasurementLayer != null))
            {
                overviewLayer.PositionScrollIndicator(MeasurementLayer.MeasurementViewport);
            }

            return result;
        }

        /// <summary>
        /// This and the other On* helpers raise their event only when at least one handler is
        /// attached.
        /// </summary>
        protected void OnLinkElementSelected(EventArgs<BaseLinkElement> e)
        {
            if (LinkElementSelected != null)
            {
                LinkElementSelected(this, e);
            }
        }

        protected void OnFiberSectionSelected(EventArgs<OlmFiberSection> e)
        {
            if (FiberSectionSelected != null)
            {
                FiberSectionSelected(this, e);
            }
        }

        protected void OnPlaySound(SoundEventArgs e)
        {
            if (PlaySound != null)
            {
                PlaySound(this, e);
            }
        }

        protected void OnToolTipTextTriggered(ToolTipEventArgs e)
        {
            if (ToolTipTextTriggered != null)
            {
                ToolTipTextTriggered(this, e);
            }
        }

        protected void OnScrollStarted()
        {
            if (ScrollStarted != null)
            {
                ScrollStarted(this, System.EventArgs.Empty);
            }
        }

        #endregion method(s)

        #region helper(s)

        /// <summary>
        /// Is null if the renderer passed to the constructor does not implement IOlmRenderer.
        /// </summary>
        private IOlmRenderer OlmRenderer
        {
            get
            {
                return Renderer as IOlmRenderer;
            }
        }

        /// <summary>
        /// Always reflects the global formatter's unit, which the DistanceUnit setter updates
        /// through ValueFormatter.
        /// </summary>
        private string DistanceUnitText
        {
            get
            {
                return Convert.UnitToString((int)OtdrFormatter.CurrentFormatter.DistanceUnit);
            }
        }

        /// <summary>
        /// The canvas is reset and old layers cleared before any new layer is built. The overview,
        /// measurement, arrow and label layers exist only for data with an OLM or bidirectional
        /// result. The detail table is built for any non-null data.
        /// </summary>
        private void UpdateLayers()
        {
            ResetCanvas();
            ClearLayers();

            if (olmData != null)
            {
                if (olmData.HasOlmResult || olmData.HasBidirResult)
                {
                    UpdateOverviewLayer();
                    UpdateOlmMeasurementLayer();
                    UpdateArrowsLayer();
                    UpdateLabelsLayer();
                    UpdateUnitsLayer();
                }

                UpdateResultTableLayer();
            }
        }

        /// <summary>
        /// Sits in row 0 across all three columns, with its scroll indicator shown so Flatten can
        /// track the viewport.
        /// </summary>
        private void UpdateOverviewLayer()
        {
            overviewLayer = new OverviewLayer(OlmRenderer, olmData, true, ThresholdsValidator) { ShowScrollIndicator = true };
            overviewLayer.LayoutParameters.Add(new TableLayoutParameters(0, 0, 1, 3));
            overviewLayer.LinkElementHit += overviewLayer_LinkElementHit;

            Layers.Add(overviewLayer);
        }

        /// <summary>
        /// Spans rows 2 to 5 in the middle column, between the label column and the unit column.
        /// </summary>
        private void UpdateOlmMeasurementLayer()
        {
            MeasurementLayer = new OlmMeasurementLayer(olmData, OlmRenderer, ThresholdsValidator);
            MeasurementLayer.LayoutParameters.Add(new TableLayoutParameters(2, 1, 4, 1));
            MeasurementLayer.LinkElementHit += measurementLayer_LinkElementHit;
            MeasurementLayer.FiberSectionHit += measurementLayer_FiberSectionHit;
            MeasurementLayer.ScrollStarted += MeasurementLayer_ScrollStarted;
            MeasurementLayer.DragStarted += MeasurementLayer_DragStarted;

            Layers.Add(MeasurementLayer);
        }

        /// <summary>
        /// Both unit labels sit in column 2, at rows 3 and 5, beside the position and length labels
        /// in column 0.
        /// </summary>
        private void UpdateUnitsLayer()
        {
            const ContentAlignment contentAlignment = ContentAlignment.TopLeft;

            topRightUnitLabelLayer = new LabelLayer(OlmRenderer.LabelRenderer) { ContentAlignment = contentAlignment, Text = DistanceUnitText };
            topRightUnitLabelLayer.LayoutParameters.Add(new TableLayoutParameters(3, 2));
            Layers.Add(topRightUnitLabelLayer);

            bottomRightUnitLabelLayer = new LabelLayer(OlmRenderer.LabelRenderer) { ContentAlignment = contentAlignment, Text = DistanceUnitText };
            bottomRightUnitLabelLayer.LayoutParameters.Add(new TableLayoutParameters(5, 2));
            Layers.Add(bottomRightUnitLabelLayer);
        }

        /// <summary>
        /// Both arrows sit in row 4, the right arrow in column 2 and the left in column 0, and both
        /// align bottom-right in their cell. They exist exactly when MeasurementLayer exists.
        /// </summary>
        private void UpdateArrowsLayer()
        {
            rightControlLayer = new ControlLayer(ControlDirection.Right, OlmRenderer.ControlRenderer);
            rightControlLayer.LayoutParameters.Add(new TableLayoutParameters(4, 2));
            rightControlLayer.ContentAlignment = ContentAlignment.BottomRight;
            rightControlLayer.LayerHit += controlLayer_LayerHit;
            Layers.Add(rightControlLayer);

            leftControlLayer = new ControlLayer(ControlDirection.Left, OlmRenderer.ControlRenderer);
            leftControlLayer.LayoutParameters.Add(new TableLayoutParameters(4, 0));
            leftControlLayer.ContentAlignment = ContentAlignment.BottomRight;
            leftControlLayer.LayerHit += controlLayer_LayerHit;
            Layers.Add(leftControlLayer);
        }

        /// <summary>
        /// These header labels fill column 0 at rows 2, 3 and 5; the row 2 label is created with
        /// empty text.
        /// </summary>
        private void UpdateLabelsLayer()
        {
            const ContentAlignment contentAlignment = ContentAlignment.TopLeft;

            var type = new LabelLayer(OlmRenderer.LabelRenderer) { ContentAlignment = contentAlignment, Text = string.Empty };
            type.LayoutParameters.Add(new TableLayoutParameters(2, 0));
            Layers.Add(type);

            var position = new LabelLayer(OlmRenderer.LabelRenderer) { ContentAlignment = contentAlignment, Text = Resources.POSITION_ABB_5 };
            position.LayoutParameters.Add(new TableLayoutParameters(3, 0));
            Layers.Add(position);

            var length = new LabelLayer(OlmRenderer.LabelRenderer) { ContentAlignment = contentAlignment, Text = Resources.LENGTH_ABB_4 };
            length.LayoutParameters.Add(new TableLayoutParameters(5, 0));
            Layers.Add(length);
        }

        /// <summary>
        /// Spans row 7 across all columns with a 4-unit scaled margin. The row height is then
        /// replaced by the table's RequiredHeight, overriding the 106 set in the constructor.
        /// </summary>
        private void UpdateResultTableLayer()
        {
            detailTableLayer = new DetailTableLayer(OlmRenderer, olmData, IsPostItActivated, ThresholdsValidator);
            detailTableLayer.LayoutParameters.Add(new TableLayoutParameters(7, 0, 1, 3) { Margin = new Margin { Left = Renderer.ScaleX(4), Top = Renderer.ScaleY(4), Right = Renderer.ScaleX(4), Bottom = Renderer.ScaleY(4) } });
            Layers.Add(detailTableLayer);
            RowStyles[7].Height = detailTableLayer.RequiredHeight;
        }

        /// <summary>
        /// Uses the Position flags of the measurement scroll position. Middle shows both arrows.
        /// First and Last together hide both, meaning everything fits. First alone shows only the
        /// right arrow and Last alone only the left. If none of these flags is set, visibility is
        /// left as it was.
        /// </summary>
        private void ShowControlLayers()
        {
            if ((MeasurementLayer == null) || (leftControlLayer == null) || (rightControlLayer == null))
            {
                return;
            }

            Position relativeScrollPosition = MeasurementLayer.RelativeScrollPosition;

            if ((relativeScrollPosition & Position.Middle) == Position.Middle)
            {
                leftControlLayer.Visible = true;
                rightControlLayer.Visible = true;
            }
            else if (((relativeScrollPosition & Position.First) == Position.First) &&
                     ((relativeScrollPosition & Position.Last) == Position.Last))
            {
                leftControlLayer.Visible = false;
                rightControlLayer.Visible = false;
            }
            else if ((relativeScrollPosition & Position.First) == Position.First)
            {
                leftControlLayer.Visible = false;
                rightControlLayer.Visible = true;
            }
            else if ((relativeScrollPosition & Position.Last) == Position.Last)
            {
                leftControlLayer.Visible = true;
                rightControlLayer.Visible = false;
            }
        }

        /// <summary>
        /// Returns an empty string for a null element or an unlisted type.
        /// </summary>
        private string GetToolTipText(BaseLinkElement element, LinkElementPosition position)
        {
            string result = string.Empty;
            string additionalText = string.Empty;

            if (element != null)
            {
                // For connectors, loop start wins over loop end, which wins over first position,
                // which wins over last. A first connector replaces the main text, while the other
                // cases add a suffix. For example, a last connector gives the CONNECTOR text
                // followed by the END_OF_FIBER text in parentheses.
                switch (element.Type)
                {
                    case LinkElementType.Connector:
                        result = Resources.CONNECTOR;
                        if ((element.Status & LinkElementStatus.LoopStart) == LinkElementStatus.LoopStart)
                        {
                            additionalText = Resources.LOOP_START;
                        }
                        else if ((element.Status & LinkElementStatus.LoopEnd) == LinkElementStatus.LoopEnd)
                        {
                            additionalText = Resources.LOOP_END;
                        }
                        else if (position.RelativePosition == Position.First)
                        {
                            result = Resources.FIRST_CONNECTOR;
                        }
                        else if (position.RelativePosition == Position.Last)
                        {
                            additionalText = Resources.END_OF_FIBER;
                        }
                        break;
                    case LinkElementType.Launch:
                        result = Resources.OUT_OF_RANGE;
                        break;
                    case LinkElementType.Splice:
                        result = Resources.SPLICE;
                        break;
                    case LinkElementType.Splitter:
                        if (element.TwoByNSplitter)
                        {
                            result = string.Format(Resources.SPLITTER_2_BY_N, element.SplitterRatio);
                        }
                        else
                        {
                            // A ratio of 0 prints SPECIAL_SPLITTER in place of a number; any other
                            // ratio is printed as is.
                            result = element.SplitterRatio == 0 ?
                                         string.Format(Resources.SPLITTER_1_BY_N, SPECIAL_SPLITTER) :
                                         string.Format(Resources.SPLITTER_1_BY_N, element.SplitterRatio);
                        }
                        break;
                    case LinkElementType.Macrobend:
                        result = Resources.MACROBEND;
                        break;
                    case LinkElementType.Fault:
                        result = Resources.FAULT;
                        break;
                    case LinkElementType.Switch:
                        result = Resources.SWITCH;
                        break;
                }

                if (!string.IsNullOrEmpty(additionalText))
                {
                    result = string.Format("{0} ({1})", result, additionalText);
                }
            }

            return result;
        }

        #endregion helper(s)

        #region event handler

        #region controlLayer_

        /// <summary>
        /// MeasurementLayer is not null-checked here, because the arrows are only built alongside
        /// it in UpdateLayers and are cleared with it in ClearLayers.
        /// </summary>
        private void controlLayer_LayerHit(object sender, EventArgs<Point> e)
        {
            var controlLayer = sender as ControlLayer;
            if (controlLayer != null)
            {
                MeasurementLayer.ScrollOneElement(controlLayer.ControlDirection);
            }
        }

        #endregion controlLayer_

        #region overviewLayer_

        /// <summary>
        /// Element wrappers of any other kind are ignored. The hitTestToolTip flag set by MouseMove
        /// decides between raising a tooltip and selecting the element.
        /// </summary>
        private void overviewLayer_LinkElementHit(object sender, EventArgs<IElement> e)
        {
            BaseLinkElement result = null;

            if (e.Value is IElement<LinkElement>)
            {
                result = ((IElement<LinkElement>)e.Value).Element;
            }
            else if (e.Value is IElement<SubLinkElement>)
            {
                result = ((IElement<SubLinkElement>)e.Value).Element;
            }

            if (result != null)
            {
                if (hitTestToolTip)
                {
                    OnToolTipTextTriggered(new ToolTipEventArgs(GetToolTipText(result, e.Value.Position), lastMouseMovePoint.X, lastMouseMovePoint.Y));
                    gotToolTip = true;
                }
                else
                {
                    SelectElement(result);
                }
            }
        }

        #endregion overviewLayer_

        #region measurementLayer_

        /// <summary>
        /// Measurement-view clicks go through the same gatekeeper path as API calls, so the
        /// overview stays in step.
        /// </summary>
        private void measurementLayer_LinkElementHit(object sender, EventArgs<BaseLinkElement> e)
        {
            SelectElement(e.Value);
        }

        private void measurementLayer_FiberSectionHit(object sender, EventArgs<OlmFiberSection> e)
        {
            SelectFiberSection(e.Value);
        }

        /// <summary>
        /// Both a scroll start and a drag start are reported outward as ScrollStarted.
        /// </summary>
        private void MeasurementLayer_ScrollStarted(object sender, System.EventArgs e)
        {
            OnScrollStarted();
        }

        private void MeasurementLayer_DragStarted(object sender, System.EventArgs e)
        {
            OnScrollStarted();
        }

        #endregion measurementLayer_

        #endregion event handler
    }
}
