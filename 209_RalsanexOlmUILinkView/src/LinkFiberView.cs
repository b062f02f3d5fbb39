using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Olm.UI.LinkView.HelperClasses;
using System.Runtime.InteropServices;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Olm.UI.LinkView.Properties;

using Convert = System.Convert;
namespace Ralsanex.Olm.UI.LinkView
{
    #region LinkFiberView
    /// <summary>
    /// Two child views share one SelectionData object. linkView is the cable row, which is
    /// selection row Y 0. fibersView holds the fiber rows at Y 1 and up, so fiber i sits at Y = i +
    /// 1. This is why FiberRepresentationCollection is indexed with SelectedY - 1 or SelectedYIndex
    /// - 1 throughout.
    /// </summary>
    public class LinkFiberView : UserControl
    {
        #region Private Members
        /// <summary>
        /// The cable-level view is created once in InitializeLinkFiberView and added back to
        /// pnlLinkView on every layout pass in ResizeLinkViewAndFibers. Clear(false) clears it but
        /// never disposes it, so it lives as long as this control.
        /// </summary>
        private LinkView linkView;
        /// <summary>
        /// Pixel height of one fiber row. Rows are stacked at this pitch, a row's top is its
        /// zero-based index times 60, and GetMaxFibers divides the usable panel height by it. The
        /// vertical maximum of pnlFibers is also derived from it.
        /// </summary>
        private const int FIXEDHEIGHT = 60;
        /// <summary>
        /// Holds 10. It is used as the upward shift of the top-left labels when matching by number,
        /// and as the amount deducted per element when the report width is computed.
        /// </summary>
        private const int RIGHT_PADDING = 10;
        private Unit distanceUnit;
        private FibersView fibersView;
        /// <summary>
        /// When true, RedrawElements calls SetFocus after it lays out the rows again. Resize,
        /// scroll-bar and selection handlers set it, and the SetElements overloads copy it from
        /// their argument.
        /// </summary>
        private bool linkViewSelected = false;
        /// <summary>
        /// Range object handed to both linkView and fibersView. Each load replaces it with new
        /// VisibleRange(0, 4, 0), and Clear sets it to null.
        /// </summary>
        private VisibleRange visibleRange;
        /// <summary>
        /// Static, so every instance shares it, including the temporary snapshot and report views.
        /// Whichever ResizeLinkViewAndFibers call ran last decides whether
        /// SetIdentifiersPanelScrollData reserves a strip under the identifiers as tall as a
        /// horizontal scroll bar.
        /// </summary>
        private static bool fibersHorizontalScrolVisible;
        private bool showLinkOverView = false;
        /// <summary>
        /// These three fields hold the label and status-picture Top values captured from the
        /// designer layout in InitializeLinkFiberView. ResetCablePartHeight always offsets from
        /// them, so repeated calls never add their shifts together.
        /// </summary>
        private int labelPositionTop;
        private int labelFiberCountTop;
        private int picboxStatusTop;
        FormattingType displayType = FormattingType.Standard;
        #endregion

        #region Events

        /// <summary>
        /// Events raised on behalf of both child views. Each one is raised through a matching On...
        /// method, which does nothing when no handler is attached.
        /// </summary>
        public event EventHandler<LinkElementEventArgs> LinkedElementSelected;
        public event CableSummarySelectedHandler CableSummarySelected;
        public event EventHandler<FiberSectionSelectedEventArgs> FiberSectionSelected;
        public event EventHandler<FiberElementDroppedEventArgs> FiberElementDropped;
        public event EventHandler<LinkElementEventArgs> LinkedElementDeleted;
        public event LinkViewMouseClick LeftMouseClick;
        public event LinkViewEnterHandler LinkViewEnter;
        public event LinkViewSoundHandler LinkViewSoundRaised;
        public event LinkViewDeleteKeyPressHandler LinkViewDeleteKeyPressed;
        public event EventHandler LinkViewEscapeKeyPressed;
        public event EventHandler<MouseEventArgs> LinkElementControlMouseDown;
        public event EventHandler<MouseEventArgs> LinkElementControlMouseUp;
        public event EventHandler<MouseEventArgs> SelectedLinkElementMouseMove;
        public event EventHandler<MouseEventArgs> LinkElementSectionMouseDown;
        public event EventHandler<MouseEventArgs> LinkElementSectionMouseUp;
        public event EventHandler<MouseEventArgs> SelectedLinkElementSectionMouseMove;
        public event LinkViewScrollStartedEventHandler LinkViewScrollStarted;
        public event LinkViewKeyPressedHandler LinkViewKeyPressed;
        public event FiberSelectedHandler FiberSelected;

        #endregion

        #region Constructor
        /// <summary>
        /// The order of these calls matters. InitializeComponent creates the panels and labels that
        /// InitializeLinkFiberView reads, and SelectionDetails must exist before
        /// InitializeLinkFiberView hands it to the new FibersView.
        /// </summary>
        public LinkFiberView()
        {
            InitializeComponent();
            // Reserves a column above the custom vertical scroll bar so the cable row's width
            // matches the fiber area below it. ShowHideVerticalScroll later keeps this column or
            // collapses it.
            pnlTopRight.Width = SystemInformation.VerticalScrollBarWidth - 1;
            SelectionDetails = new SelectionData();
            InitializeLinkFiberView();
            HorizintalScrollPosition = 0;
            VerticalScrollPosition = 0;
            // The identifier and link panels are only ever scrolled from code, following
            // pnlFibers, so their own scroll bars are hidden from the start.
            UpdateIdentifiersPanelScrollSettings(this);
            UpdateLinkViewPanelScrollSettings(this);
            pnlFibers.AutoScrollHPos = 0;
            pnlFibers.AutoScrollVPos = 0;
            pnlIdentifiers.HorizontalScroll.Value = 0;
            pnlIdentifiers.VerticalScroll.Value = 0;
            // User painting with optimized double buffering, together with WS_EX_COMPOSITED from
            // CreateParams, keeps repaints of many child rows from being drawn piecemeal.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion
        #region Private Methods


        /// <summary>
        /// Sizes the top cable band for the matching mode and loopback state. With the cable view
        /// shown, match-by-number uses a 64-pixel band and lifts the labels and status picture by
        /// 10 pixels, or by 12 for loopback. Other modes use 80 pixels and the original positions.
        /// Loopback hides the status picture and brings the fiber count label to the front. With
        /// the cable view hidden the band height becomes 0. The FTTx label is shown only when
        /// AllLinkElementReverted is true.
        /// </summary>
        private void ResetCablePartHeight(ITargtetMultiMeasurement multiMeasurement)
        {
            if (showCableView)
            {

                if (multiMeasurement.MatchBy == MatchingType.ByNumber)
                {
                    pnlTop.Height = 64;
                    this.linkView.ResetCompositeSize(new Size(linkView.Width, 64));

                    if (multiMeasurement.IsLoopbackMeasurement)
                    {
                        lblPosition.Top = labelPositionTop - 12;
                        lblFiberCount.Top = labelFiberCountTop - 12;
                        picBoxStatus.Top = picboxStatusTop - 12;
                        picBoxStatus.Hide();
                        lblFiberCount.BringToFront();
                    }
                    else
                    {
                        lblPosition.Top = labelPositionTop - RIGHT_PADDING;
                        lblFiberCount.Top = labelFiberCountTop - RIGHT_PADDING;
                        picBoxStatus.Top = picboxStatusTop - RIGHT_PADDING;
                    }

                }
                else
                {
                    pnlTop.Height = 80;
                    this.linkView.ResetCompositeSize(new Size(linkView.Width, 80));
                    lblPosition.Top = labelPositionTop;
                    lblFiberCount.Top = labelFiberCountTop;
                    picBoxStatus.Top = picboxStatusTop;
                    if (multiMeasurement.IsLoopbackMeasurement)
                    {
                        picBoxStatus.Hide();
                        lblFiberCount.BringToFront();
                    }
                }

            }
            else
            {
                pnlTop.Height = 0;
            }
            if (multiMeasurement.AllLinkElementReverted)
            {
                lblFTTx.Visible = true;
                // Placed just above the status picture, so the label follows whatever Top the
                // branches above chose for the picture.
                lblFTTx.Location = new Point(lblFTTx.Location.X, picBoxStatus.Location.Y - lblFTTx.Height);
            }
            else
            {
                lblFTTx.Visible = false;
            }

        }

        /// <summary>
        /// A mouse-wheel scroll over the link panel drives the fibers panel:
        /// SetFibersViewPanelScrollData copies the horizontal position of pnlLinkView into
        /// pnlFibers. The link panel's scroll bars are hidden before and after the copy.
        /// </summary>
        void pnlLinkView_ScrollMouseWheel(object sender, MouseEventArgs e)
        {
            UpdateLinkViewPanelScrollSettings(this);
            SetFibersViewPanelScrollData();
            UpdateLinkViewPanelScrollSettings(this);
        }

        /// <summary>
        /// Adds WS_EX_COMPOSITED to the window style. Windows then paints this control's child
        /// windows bottom to top into one double-buffered surface, which avoids partial redraws of
        /// rows while scrolling.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | 0x02000000;    // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Rebuilds the layout after a size change while keeping the loaded data. It saves the
        /// horizontal offset, rebuilds the element list if it was emptied, and calls UpdateView
        /// without a reset. It then selects MainElement again as an element or a section, according
        /// to SelectionDetails.SelectionType, and restores the offset.
        /// RequiredlastLinkElementSelected is off during the rebuild and back on at the end.
        /// SetLinkViewDataSource detaches this handler while it loads, so the handler runs only on
        /// resizes between loads.
        /// </summary>
        private void LinkFiberViewResize(Object sender, EventArgs e)
        {
            if (TargetMultiMeasurement != null)
            {
                linkViewSelected = true;
                int oldHpos = pnlFibers.AutoScrollHPos;
				// Carries the selected row into visibleRange before UpdateView, which passes
				// visibleRange on when it rebuilds the cable row.
				this.visibleRange.SelectedYIndex = SelectionDetails.SelectedY;
                linkView.RequiredlastLinkElementSelected = false;

                if (this.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    this.TargetMultiMeasurement.SetElements();
                }

                UpdateView(this.TargetMultiMeasurement, false);

                // A fiber row held the selection, so any selection left in the cable row is
                // cleared before MainElement is selected again.
                if (this.SelectionDetails.SelectedY != 0)
                {
                    linkView.DoUnSelectPreviousSelection();
                }

                if (SelectionDetails.SelectionType == Selection.LinkElement)
                {
					if (this.MainElement != null)
						SelectElement(this.MainElement);
                }
				else
				{
					if( this.MainElement != null)
						SelectSection(this.MainElement);
				}

                SetHorizontalScrollPositionForFibersView(oldHpos);
                UpdateIdentifiersPanelScrollSettings(this);
                UpdateLinkViewPanelScrollSettings(this);
                linkView.RequiredlastLinkElementSelected = true;
            }
        }

        /// <summary>
        /// Applies a saved horizontal offset to pnlFibers and stores it in
        /// HorizintalScrollPosition. OnPaint writes that value back on every paint. The horizontal
        /// scroll handler is then called directly so the link panel follows the new offset.
        /// </summary>
        private void SetHorizontalScrollPositionForFibersView(int hPosition)
        {
            pnlFibers.HorizontalScroll.Value = hPosition;
            HorizintalScrollPosition = pnlFibers.AutoScrollHPos = hPosition;
            pnlFibers_ScrollHorizontal(this, new ScrollEventArgs(ScrollEventType.First, 0));
        }

        #endregion

        #region Public Properties
        public Color FocusColor { get; set; } = Constant.SelectedHighlightColor;

        public bool FocusColorRequired { get; set; }

        /// <summary>
        /// The setter always passes the unit to ValueFormatter, even when it is unchanged. It
        /// forwards the unit to fibersView only when the value actually differs.
        /// </summary>
        public Unit DistanceUnit
        {
            get { return this.distanceUnit; }
            set
            {
                Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetDistanceUnit(value);
                if (this.distanceUnit != value)
                {
                    this.distanceUnit = value;
                    fibersView.DistanceUnit = value;
                }
            }
        }

        public bool FiberSectionEnabled
        {
            get { return fibersView.FiberSectionEnabled; }
            set { fibersView.FiberSectionEnabled = value; }
        }

        /// <summary>
        /// Returns 0 when no measurement is loaded. Otherwise it is the number of element lists in
        /// the cable row's linked list.
        /// </summary>
        public int LinkElementsCount
        {
            get
            {
                int count = 0;

                if (TargetMultiMeasurement != null)
                {
                    count = TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Count;
                }
                return count;
            }
        }

        public bool ShowLinkElementTooltip
        {
            get { return fibersView.ShowLinkElementTooltip; }
            set { fibersView.ShowLinkElementTooltip = value; }
        }

        public bool ShowFiberElementPosition
        {
            get { return fibersView.ShowFiberElementPosition; }
            set { fibersView.ShowFiberElementPosition = value; }
        }

        /// <summary>
        /// Created once in the constructor and shared by reference with fibersView. It holds the
        /// selected column index (SelectedX), the selected row (SelectedY, where 0 is the cable
        /// row) and the selection type. The handlers in this class and in fibersView both write to
        /// it.
        /// </summary>
        public SelectionData SelectionDetails { get; }

        /// <summary>
        /// UpdateView reads this flag. When the overview is shown, the cable composite spans the
        /// whole control. When it is hidden, the overview is forced off and the composite spans
        /// only the fibers panel width.
        /// </summary>
        public bool ShowLinkOverView
        {
            get { return this.showLinkOverView; }
            set
            {
                this.showLinkOverView = value;
                this.linkView.LinkOverViewVisisble = value;
            }
        }

        /// <summary>
        /// When false, ResetCablePartHeight and ResizeLinkViewAndFibers collapse pnlTop to zero
        /// height. The static snapshot and report factories set this field directly on their
        /// temporary view.
        /// </summary>
        private bool showCableView = true;
        /// <summary>
        /// Last known scroll offsets of pnlFibers. OnPaint writes both back into pnlFibers on every
        /// paint, so code that moves pnlFibers must also update these, or the next paint restores
        /// the old offset.
        /// </summary>
        public int HorizintalScrollPosition { get;  set; }
        public int VerticalScrollPosition { get; set; }

        private Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize elementDisplaySize = Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize.Default;
        /// <summary>
        /// A change is passed to both child views. UpdateView then gives the Large size a taller
        /// cable composite: 120 or 90 pixels instead of 90 or 60, depending on the overview.
        /// </summary>
        public Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize ElementDisplaySize
        {
            get
            {
                return this.elementDisplaySize;
            }
            set
            {
                if (this.elementDisplaySize != value)
                {
                    this.elementDisplaySize = value;
                    this.linkView.ElementSize = value;
                    this.fibersView.ElementDisplaySize = value;
                }
            }
        }
        public bool ShowSectionLength
        {
            get { return fibersView.ShowSectionLength; }
            set { fibersView.ShowSectionLength = value; }
        }

        /// <summary>
        /// The value is stored, forwarded to fibersView when it exists, and always handed to
        /// ValueFormatter.
        /// </summary>
        public FormattingType DisplayFormattingType
        {
            get { return this.displayType; }
            set { this.displayType = value; if(this.fibersView != null) fibersView.DisplayFormattingType = this.displayType; Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetFormattingType(this.displayType); }
        }

        /// <summary>
        /// The default precision of 2 is copied into the new FibersView by InitializeLinkFiberView.
        /// Later changes are forwarded by the setter below, and the reflectance and attenuation
        /// precisions work the same way.
        /// </summary>
        int lossPrecision = 2;
        public int LossPrecision
        {
            get { return this.lossPrecision; }
            set { this.lossPrecision = value; if (this.fibersView != null) fibersView.LossPrecision = this.lossPrecision; }
        }

        int reflectancePrecision = 2;
        public int ReflectancePrecision
        {
            get { return this.reflectancePrecision; }
            set { this.reflectancePrecision = value; if (this.fibersView != null) fibersView.ReflectancePrecision = this.reflectancePrecision; }
        }

        int attenuationPrecision = 2;
        public int AttenuationPrecision
        {
            get { return this.attenuationPrecision; }
            set { this.attenuationPrecision = value; if (this.fibersView != null) fibersView.AttenuationPrecision = this.attenuationPrecision; }
        }

        /// <summary>
        /// Nullable, unlike the other precisions. Besides going to fibersView, the value is also
        /// handed to ValueFormatter, which handles distance formatting.
        /// </summary>
        private int? positionOrDistancePrecision = 2;
        public int? PositionOrDistancePrecision
        {
            get { return this.positionOrDistancePrecision; }
            set
            {
                this.positionOrDistancePrecision = value;
                if (this.fibersView != null)
                    this.fibersView.PositionOrDistancePrecision = this.positionOrDistancePrecision;
                Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetDistancePrecision(this.positionOrDistancePrecision);
            }
        }
        #endregion

        #region Link Views Events Handler

        /// <summary>
        /// A single handler serves both LinkViewEnter from the cable row and LinkCompositeViewEnter
        /// from the fiber rows.
        /// </summary>
        private void FibersViewLinkCompositeViewEnter()
        {
            this.OnLinkViewEnter();
        }

        /// <summary>
        /// Handles a section chosen in the cable row. The area to reveal starts one element width
        /// to the left of the section and spans the section plus one element on each side. For
        /// example, with elements 40 wide and a section at X 300 that is 120 wide, the area is X
        /// 260 and 200 wide. Its height is taken from the first laid-out fiber row (firstIndex),
        /// whose elements are drawn first if it has none. The fiber index for scrolling comes from
        /// the selected element's measurement pair, or is 0 when the event carries no element.
        /// </summary>
        void linkView_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
        {
            this.linkViewSelected = true;
            e.VisibleRange.CurrentlySelectionType = typeof(LinkElementSection);
            // A section in the cable row is always recorded as row 0.
            SelectionDetails.Assign(e.VisibleRange.SelectedIndex, 0, Selection.LinkSection);
            int width = linkView.LinkElementControls[0].Width;
            if (e.SectionLocation != Point.Empty)
            {
                // The current vertical offset is used as Y because the section lies in the cable
                // row rather than in a fiber row.
                Point location = new Point(e.SectionLocation.X - width, pnlFibers.AutoScrollVPos);
                if (fibersView.FiberViewManager.FiberRepresentationCollection[firstIndex].CompositeView.LinkElementControls.Count <= 0)
                    fibersView.FiberViewManager.FiberRepresentationCollection[firstIndex].CompositeView.DrawElements();
                Size size = new Size((e.SectionSize.Width + (2 * width)), fibersView.FiberViewManager.FiberRepresentationCollection[firstIndex].CompositeView.LinkElementControls[0].Height);
                if (e.CommonCurrentElement != null)
                {
                    RedrawForElementOrSectionSelection(e.CommonCurrentElement);
                    this.SetScrollPosition(location, size, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(e.CommonCurrentElement.MeasurementPair));
                }
                else if (e.CommonCurrentElements != null && e.CommonCurrentElements.Count > 0)
                {
                    RedrawForElementOrSectionSelection(e.CommonCurrentElements[0]);
                    this.SetScrollPosition(location, size, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(e.CommonCurrentElements[0].MeasurementPair));
                }
                else
                {
                    this.SetScrollPosition(location, size, 0);
                }
            }
            // SelectionZone is set before the event is raised, so subscribers that read it already
            // see the cable zone.
            this.SelectionZone = SelectionZone.CableSection;
            this.OnFiberSectionSelected(e);
            this.MainElement = e.CommonCurrentElements[0];
        }

        /// <summary>
        /// Handles a section chosen inside a fiber row. The row number counts the cable row as 0,
        /// hence the -1 when indexing FiberRepresentationCollection. The vertical target is the
        /// row's top, (SelectedY - 1) * 60; for example, SelectedY 3 gives Y 120. SelectedY is read
        /// here but not assigned. As in the cable-row handler, the area is padded by one element
        /// width on each side.
        /// </summary>
        private void FibersViewFiberSectionSelected(Object sender, FiberSectionSelectedEventArgs e)
        {
            SelectionDetails.SelectionType = Selection.LinkSection;
            e.VisibleRange.CurrentlySelectionType = typeof(LinkElementSection);
            SelectionDetails.SelectedX = e.VisibleRange.SelectedIndex;
            SelectionDetails.SelectionType = Selection.LinkSection;
            int width = this.fibersView.FiberViewManager.FiberRepresentationCollection[visibleRange.SelectedYIndex-1].CompositeView.LinkElementControls[0].Width;

            if (e.SectionLocation != Point.Empty)
            {
                int top = (SelectionDetails.SelectedY - 1) * FIXEDHEIGHT;
                Point location = new Point(e.SectionLocation.X - width, top);
                Size size = new Size((e.SectionSize.Width + (2 * width)), fibersView.FiberViewManager.FiberRepresentationCollection[visibleRange.SelectedYIndex-1].CompositeView.LinkElementControls[0].Height);
                this.SetScrollPosition(location, size, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(e.CommonCurrentElement.MeasurementPair));
            }

            this.SelectionZone = SelectionZone.FiberSection;
            this.OnFiberSectionSelected(e);
            this.MainElement = e.CommonCurrentElement;
        }

        /// <summary>
        /// Finds the first cable-row element control whose span from Location.X to Location.X +
        /// Width contains the drop's X. It raises FiberElementDropped with that control's node in
        /// the element list. A drop outside every control shows a message instead and raises
        /// nothing. Only X is compared.
        /// </summary>
        private void FibersViewFiberElementDropped(Object sender, DragEventArgs e)
        {
            bool isInsideAnyControl = false;
            ElementNode droppedPoint = null;
            foreach (LinkElementControl control in linkView.LinkElementControls)
            {
                if (e.X >= control.Location.X)
                {
                    if (e.X <= (control.Location.X + control.Width))
                    {
                        droppedPoint = this.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Find(control.Elements);
                        isInsideAnyControl = true;
                        break;
                    }
                }
            }
            if (isInsideAnyControl == true)
            {
                FiberElementDroppedEventArgs elementDroppedEventArgs = new FiberElementDroppedEventArgs();
                elementDroppedEventArgs.ElementNode = droppedPoint;
                this.OnFiberElementDropped(elementDroppedEventArgs);
            }
            else
            {
                MessageBox.Show(Resources.ElementCannotBeMovedMessage);
            }
        }

        /// <summary>
        /// Runs when the cable row starts an element selection. It clears the previous selection in
        /// whichever view held it: the cable row when the row index is 0, otherwise the fibers
        /// view. It then forces the row to 0, records an element selection and tells linkView which
        /// index is selected.
        /// </summary>
        private void LinkViewLinkElementSelectionStarted(Object sender, LinkElementEventArgs e)
        {
            if (e.VisibleRange.SelectedYIndex == 0)
            {
                linkView.DoUnSelectPreviousSelection();
            }
            else
            {

                fibersView.DeSelectFiber();
            }
            e.VisibleRange.SelectedYIndex = 0;
            SelectionDetails.Assign(e.VisibleRange.SelectedIndex, e.VisibleRange.SelectedYIndex, Selection.LinkElement);
            this.linkView.SetSelectedElementIndex(e.VisibleRange.SelectedIndex);
        }

        /// <summary>
        /// Same as the element case, but for a section. It also makes the first common element the
        /// MainElement and sets the zone to CableSection.
        /// </summary>
        private void LinkViewFiberSectionSelectionStarted(Object sender, FiberSectionSelectedEventArgs e)
        {
            if (e.VisibleRange.SelectedYIndex == 0)
            {
                linkView.DoUnSelectPreviousSelection();
            }
            else
            {
                fibersView.DeSelectFiber();
            }
            e.VisibleRange.SelectedYIndex = 0;
            SelectionDetails.Assign(e.VisibleRange.SelectedIndex, e.VisibleRange.SelectedYIndex, Selection.LinkSection);
            linkView.SetSelectedSectionIndex(e.VisibleRange.SelectedIndex);
            MainElement = e.CommonCurrentElements[0];
            SelectionZone = SelectionZone.CableSection;
        }

        /// <summary>
        /// Subscribers of LinkedElementSelected see the new SelectionType and SelectionZone, but
        /// SelectedX and SelectedY are assigned only after the event returns. The row window is
        /// then moved to the element's fiber and the element's column is scrolled into view.
        /// </summary>
        private void LinkViewLinkedElementSelected(Object sender, LinkElementEventArgs e)
        {
            linkViewSelected = true;
            SelectionDetails.SelectionType = Selection.LinkElement;
            e.VisibleRange.CurrentlySelectionType = typeof(LinkElementControl);
            SelectionZone = SelectionZone.CableSection;
            OnLinkedElementSelected(e);
            SelectionDetails.Assign(e.VisibleRange.SelectedIndex, 0, Selection.LinkElement);
            RedrawForElementOrSectionSelection(e.CurrentElements[0]);
            // The current value of the native vertical bar of pnlFibers is used as Y, so the
            // vertical target is where the panel already is.
            Point location = new Point(e.ElementLocation.X, pnlFibers.VerticalScroll.Value);
            SetScrollPosition(location, e.ElementSize, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(e.CurrentElements[0].MeasurementPair));
            MainElement = e.CurrentElements[0];
        }

        /// <summary>
        /// Null arguments are ignored. The target Y is the top of the selected fiber row.
        /// MainElement is set before scrolling because the fiber index passed to SetScrollPosition
        /// is taken from MainElement's measurement pair.
        /// </summary>
        void FibersViewLinkedElementSelected(Object sender, LinkElementEventArgs e)
        {
            if (e != null)
            {
                int top = (SelectionDetails.SelectedY - 1) * FIXEDHEIGHT;
                Point location = new Point(e.ElementLocation.X, top);
                this.MainElement = e.CurrentElement;
                SelectionZone = SelectionZone.FiberSection;
                this.SetScrollPosition(location, e.ElementSize, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(this.MainElement.MeasurementPair));
                OnLinkedElementSelected(e);
            }
        }
        /// <summary>
        /// Returns the current display offset of pnlFibers in place of the position the base class
        /// would compute to reveal the newly focused child.
        /// </summary>
        protected override System.Drawing.Point  ScrollToControl(Control activeControl)
        {
            return pnlFibers.DisplayRectangle.Location;
        }

        #region Scoll Settings
        /// <summary>
        /// Moves pnlFibers only as far as needed to reveal the rectangle. If its left edge lies
        /// left of the current offset, it scrolls to that edge. If its right edge passes the
        /// visible width (less the vertical bar width when that bar shows), it scrolls so the right
        /// edge lands at the visible edge. For example, with offset 0, panel width 900, bar width
        /// 17 and a rectangle at X 850 that is 100 wide: 950 &gt; 883, so the new offset is 950 -
        /// 900 + 17 = 67. The vertical direction works the same way, except that the bottom case
        /// adds twice the horizontal bar height.
        /// </summary>
        private void SetScrollPosition(Point location, Size size)
        {
            int heightOfScrollbar = 0;
            int widthOfScrollbar = 0;

            bool needHorizontalScrolling = false;
            bool needVerticalScrolling = false;

            if (pnlFibers.HorizontalScroll.Visible)
            {
                heightOfScrollbar = SystemInformation.HorizontalScrollBarHeight;
            }
            if (verticalScroll.Visible)
            {
                widthOfScrollbar = SystemInformation.VerticalScrollBarWidth;
            }

            Point pnlFibersAutoScroll = new Point(pnlFibers.AutoScrollHPos, pnlFibers.AutoScrollVPos);

            if (location.X < pnlFibers.AutoScrollHPos)
            {
                pnlFibersAutoScroll.X = pnlFibers.AutoScrollHPos = location.X;
                needHorizontalScrolling = true;
            }
            else if ((location.X + size.Width) > ((pnlFibers.AutoScrollHPos + pnlFibers.Width) - widthOfScrollbar))
            {
                pnlFibersAutoScroll.X = pnlFibers.AutoScrollHPos = (location.X + size.Width) - pnlFibers.Width + widthOfScrollbar;
                needHorizontalScrolling = true;
            }

            if (location.Y < pnlFibers.AutoScrollVPos)
            {
                pnlFibersAutoScroll.Y = pnlFibers.AutoScrollVPos = location.Y;
                needVerticalScrolling = true;
            }
            else if ((location.Y + size.Height) >= ((pnlFibers.AutoScrollVPos + pnlFibers.Height) - heightOfScrollbar))
            {
                pnlFibersAutoScroll.Y = pnlFibers.AutoScrollVPos = (location.Y + size.Height) - pnlFibers.Height + (2 * heightOfScrollbar);
                needVerticalScrolling = true;
            }

            if (needHorizontalScrolling || needVerticalScrolling)
            {
                // AutoScrollPosition reads back as negative offsets. An old Y greater than the new
                // Y therefore means the view moved down, and the custom bar steps +1; the opposite
                // steps -1. The step is dropped if it would leave the bar's range.
                Point newAutoScrollPosition = pnlFibers.AutoScrollPosition;

                pnlFibers.AutoScrollPosition = pnlFibersAutoScroll;

                int scrollbarChange = -1;
                if (newAutoScrollPosition.Y > pnlFibers.AutoScrollPosition.Y)
                {
                    scrollbarChange = verticalScroll.Value + 1;
                }
                else if (newAutoScrollPosition.Y < pnlFibers.AutoScrollPosition.Y)
                {
                    scrollbarChange = verticalScroll.Value - 1;
                }
                if (scrollbarChange >= verticalScroll.Minimum && scrollbarChange <= verticalScroll.Maximum)
                {
                    verticalScroll.Value = scrollbarChange;
                }

                // Passes the new offsets on to the identifier and link panels, so all three panels
                // stay aligned.
                SetIdentifiersPanelScrollData(this);
                UpdateLinkViewPanelScrollSettings(this);
                SetLinkViewPanelScrollData(this);
                pnlFibers.PerformLayout();
                pnlFibers.Invalidate();
            }
        }

        /// <summary>
        /// Like the two-argument version, but the vertical decision also checks the fiber index
        /// against the laid-out window. A fiber before firstIndex forces a scroll up to location.Y,
        /// and one after lastIndex forces a scroll down. The downward test compares against
        /// verticalScroll.Value * size.Height, a row-based figure, rather than the panel's own
        /// pixel offset. After a vertical move, the custom bar's value is worked out again from the
        /// target row.
        /// </summary>
        private void SetScrollPosition(Point location, Size size, int fiberIndex)
        {
            int heightOfScrollbar = 0;
            int widthOfScrollbar = 0;
            bool needHorizontalScrolling = false;
            bool needVerticalScrolling = false;
            bool movedDown = false;
            if (pnlFibers.HorizontalScroll.Visible)
            {
                heightOfScrollbar = SystemInformation.HorizontalScrollBarHeight;
            }
            if (verticalScroll.Visible)
            {
                widthOfScrollbar = SystemInformation.VerticalScrollBarWidth;
            }

            Point pnlFibersAutoScroll = new Point(pnlFibers.AutoScrollHPos, pnlFibers.AutoScrollVPos);

            if (location.X < pnlFibers.AutoScrollHPos)
            {
                pnlFibersAutoScroll.X = pnlFibers.AutoScrollHPos = location.X;
                needHorizontalScrolling = true;
            }
            else if ((location.X + size.Width) > (pnlFibers.AutoScrollHPos + pnlFibers.Width - widthOfScrollbar))
            {
                pnlFibersAutoScroll.X = pnlFibers.AutoScrollHPos = (location.X + size.Width) - pnlFibers.Width + widthOfScrollbar;
                needHorizontalScrolling = true;
            }

            if (location.Y < pnlFibers.AutoScrollVPos || fiberIndex < firstIndex)
            {
                pnlFibersAutoScroll.Y = location.Y;
                pnlFibers.AutoScrollVPos = location.Y;
                needVerticalScrolling = true;
            }
            else if ((location.Y + size.Height) >= (verticalScroll.Value * size.Height + pnlFibers.Height - heightOfScrollbar) || fiberIndex > lastIndex)
            {
                pnlFibersAutoScroll.Y = (location.Y + size.Height) - pnlFibers.Height + (2 * heightOfScrollbar);
                pnlFibers.AutoScrollVPos = (location.Y + size.Height) - pnlFibers.Height + (2 * heightOfScrollbar);
                needVerticalScrolling = true;
                movedDown = true;
            }

            if (needHorizontalScrolling || needVerticalScrolling)
            {
                pnlFibers.AutoScrollPosition = pnlFibersAutoScroll;
                if (needVerticalScrolling)
                {
                    int newScrollbarPosition = -1;
                    if (size.Height != 0)
                    {
                        // Turns the target Y into a row number. With rows 60 high, Y 300 gives row
                        // 5, which becomes 6 after a move down or 4 after a move up, as long as
                        // the result stays within the bar's range.
                        newScrollbarPosition = (location.Y) / size.Height;

                        if (movedDown)
                        {
                            if (newScrollbarPosition < verticalScroll.Maximum)
                                newScrollbarPosition++;
                        }
                        else
                        {
                            if (newScrollbarPosition > verticalScroll.Minimum)
                                newScrollbarPosition--;
                        }

                        // A row number at or beyond the number of rows that fit is reduced by that
                        // number. For example, with 8 rows fitting, row 11 becomes 3. It goes up
                        // by one more when the target is the last measurement pair.
                        if (newScrollbarPosition >= this.GetMaxFibers())
                        {
                            newScrollbarPosition = newScrollbarPosition - this.GetMaxFibers();
                            if (fiberIndex == this.TargetMultiMeasurement.MeasurementPairs.Count-1)
                                newScrollbarPosition++;
                        }
                        if (newScrollbarPosition >= verticalScroll.Minimum && newScrollbarPosition <= verticalScroll.Maximum)
                        {
                            verticalScroll.Value = newScrollbarPosition;
                            // VerticalScrollPosition is updated together with the bar, so the next
                            // OnPaint keeps the new offset instead of restoring the old one.
                            VerticalScrollPosition = pnlFibers.AutoScrollVPos;
                        }
                    }
                }
                SetIdentifiersPanelScrollData(this);
                UpdateLinkViewPanelScrollSettings(this);
                SetLinkViewPanelScrollData(this);
                pnlFibers.PerformLayout();
                pnlFibers.Invalidate();
            }
        }

        /// <summary>
        /// Returns true only when no bound is exceeded in either direction. Both flags below are
        /// set when a bound is exceeded. Vertically, fiber 0, a fiber before firstIndex, and a
        /// fiber at or beyond lastIndex all count as exceeding, whatever their Y.
        /// </summary>
        private bool ElementInVisibleArea(Point location, Size size, int fiberIndex)
        {
            bool inVisibleArea = false;
            bool elementInsideHorizontalScrollingArea = false;
            bool elementInsideverticalScrollingArea = false;
            int heightOfScrollbar = 0;
            int widthOfScrollbar = 0;
            if (pnlFibers.HorizontalScroll.Visible)
            {
                heightOfScrollbar = SystemInformation.HorizontalScrollBarHeight;
            }
            if (verticalScroll.Visible)
            {
                widthOfScrollbar = SystemInformation.VerticalScrollBarWidth;
            }

            if (location.X < pnlFibers.AutoScrollHPos)
            {
                elementInsideHorizontalScrollingArea = true;
            }
            else if ((location.X + size.Width) > (pnlFibers.AutoScrollHPos + pnlFibers.Width - widthOfScrollbar))
            {
                elementInsideHorizontalScrollingArea = true;
            }

            if (location.Y < pnlFibers.AutoScrollVPos || fiberIndex < firstIndex || fiberIndex == 0)
            {

                elementInsideverticalScrollingArea = true;
            }
            else if ((location.Y + size.Height) >= (pnlFibers.AutoScrollVPos + pnlFibers.Height - heightOfScrollbar) || fiberIndex >= lastIndex)
            {

                elementInsideverticalScrollingArea = true;
            }
            if (elementInsideHorizontalScrollingArea || elementInsideverticalScrollingArea)
            {
                inVisibleArea = false;
            }
            else
            {
                inVisibleArea = true;
            }

            return inVisibleArea;
        }
        #endregion

        void FibersViewLinkViewDeleteKeyPress()
        {
            this.OnLinkViewDeleteKeyPressed();
        }

        void FibersViewLinkViewEscapeKeyPress(Object sender, EventArgs e)
        {
            this.OnLinkViewEscapeKeyPressed();
        }

        /// <summary>
        /// Passes key events from the cable row on unchanged. Unlike the fiber-row handler, it does
        /// no horizontal scrolling of its own.
        /// </summary>
        void LinkViewLinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            _ = e.KeyData;
            this.OnLinkViewKeyPressed(e);
        }

        /// <summary>
        /// Left and Right arrows scroll the fiber rows horizontally by three small steps before the
        /// key event is raised to subscribers.
        /// </summary>
        private void FibersViewLinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            if (e.KeyData == Keys.Left)
            {
                this.ScrollLeft();
            }
            else if (e.KeyData == Keys.Right)
            {
                this.ScrollRight();
            }
            this.OnLinkViewKeyPressed(e);
        }

        /// <summary>
        /// When the fibers view reports that its selection was removed, the cable row's selection
        /// is cleared too.
        /// </summary>
        private void FibersViewLinkViewSelectionRemoved()
        {
            if (this.linkView != null)
            {
                this.linkView.DoUnSelectPreviousSelection();
            }
        }

        #region Protected Methods

        /// <summary>
        /// Each On... method below raises its event only when at least one handler is attached. The
        /// virtual ones let derived controls add behaviour around the raise.
        /// </summary>
        protected virtual void OnLinkedElementSelected(LinkElementEventArgs linkElementEventArgs)
        {
            if (this.LinkedElementSelected != null)
            {
                this.LinkedElementSelected(this, linkElementEventArgs);
            }
        }

        protected virtual void OnLinkedElementDeleted(LinkElementEventArgs linkElementEventArgs)
        {
            if (this.LinkedElementDeleted != null)
            {
                this.LinkedElementDeleted(this, linkElementEventArgs);
            }
        }

        protected virtual void OnFiberSectionSelected(FiberSectionSelectedEventArgs fiberSectionSelectedEventArgs)
        {
            if (this.FiberSectionSelected != null)
            {
                this.FiberSectionSelected(this, fiberSectionSelectedEventArgs);
            }
        }

        protected virtual void OnFiberElementDropped(FiberElementDroppedEventArgs elementDroppedEventArgs)
        {
            if (this.FiberElementDropped != null)
            {
                this.FiberElementDropped(this, elementDroppedEventArgs);
            }
        }

        protected virtual void OnLeftMouseClick()
        {
            if (this.LeftMouseClick != null)
            {
                this.LeftMouseClick();
            }
        }

        protected virtual void OnLinkViewEnter()
        {
            if (this.LinkViewEnter != null)
            {
                this.LinkViewEnter();
            }
        }

        protected virtual void OnSoundEventRaised(SoundEventArgs soundEventArgs)
        {
            if (this.LinkViewSoundRaised != null)
            {
                this.LinkViewSoundRaised(soundEventArgs);
            }
        }

        protected virtual void OnLinkViewDeleteKeyPressed()
        {
            if (this.LinkViewDeleteKeyPressed != null)
            {
                this.LinkViewDeleteKeyPressed();
            }
        }

        protected virtual void OnLinkViewEscapeKeyPressed()
        {
            if (this.LinkViewEscapeKeyPressed != null)
            {
                this.LinkViewEscapeKeyPressed(this, EventArgs.Empty);
            }
        }

        protected virtual void OnLinkElementControlMouseDown(Object sender, MouseEventArgs e)
        {
            if (this.LinkElementControlMouseDown != null)
            {
                this.LinkElementControlMouseDown(sender, e);
            }
        }

        protected virtual void OnLinkElementControlMouseUp(Object sender, MouseEventArgs e)
        {
            if (this.LinkElementControlMouseUp != null)
            {
                this.LinkElementControlMouseUp(sender, e);
            }
        }

        protected virtual void OnSelectedLinkElementMouseMove(Object sender, MouseEventArgs e)
        {
            if (this.SelectedLinkElementMouseMove != null)
            {
                this.SelectedLinkElementMouseMove(sender, e);
            }
        }

        protected virtual void OnLinkElementSectionMouseDown(Object sender, MouseEventArgs e)
        {
            if (this.LinkElementSectionMouseDown != null)
            {
                this.LinkElementSectionMouseDown(sender, e);
            }
        }

        protected virtual void OnLinkElementSectionMouseUp(Object sender, MouseEventArgs e)
        {
            if (this.LinkElementSectionMouseUp != null)
            {
                this.LinkElementSectionMouseUp(sender, e);
            }
        }

        protected virtual void OnSelectedLinkElementSectionMouseMove(Object sender, MouseEventArgs e)
        {
            if (this.SelectedLinkElementSectionMouseMove != null)
            {
                this.SelectedLinkElementSectionMouseMove(sender, e);
            }
        }

        protected virtual void OnLinkViewScrollingStarted()
        {
            if (this.LinkViewScrollStarted != null)
            {
                this.LinkViewScrollStarted();
            }
        }
        protected void OnLinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {

            if (this.LinkViewKeyPressed != null)
            {
                this.LinkViewKeyPressed(e);
            }
        }

        protected virtual void OnFiberSelected(FiberSelectedEventArgs eventArgs)
        {
            if (this.FiberSelected != null)
            {
                this.FiberSelected(eventArgs);
            }
        }

        /// <summary>
        /// Raised from Handle_MouseDown, which is wired in InitializeComponent to the top-left
        /// panel, the position and fiber-count labels, and the status picture.
        /// </summary>
        protected virtual void OnCableSummarySelected(EventArgs eventArgs)
        {
            if (this.CableSummarySelected != null)
            {
                this.CableSummarySelected(eventArgs);
            }
        }
        #endregion

        /// <summary>
        /// Tells the selection methods which view owns the selection. CableSection routes the work
        /// to linkView, and any other value routes it to fibersView. SelectElement, SelectSection,
        /// GetElement and SelectFirstElement all branch on it.
        /// </summary>
        public Ralsanex.FastReporter.LinkViewData.LinkViewData.SelectionZone SelectionZone { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Null until a SetElements call loads a measurement. Clear resets it to null, and the
        /// snapshot factories assign it directly.
        /// </summary>
        public ITargtetMultiMeasurement TargetMultiMeasurement { get; private set; }

		/// <summary>
		/// The element selected last. LinkFiberViewResize and ScrollUsingMouseWheelOrScrollbar use
		/// it to restore the selection after the rows are laid out again, and ScrolFiberIntoView
		/// takes its column from it.
		/// </summary>
		public IBaseElement MainElement { get; private set; }


        /// <summary>
        /// Forces the OM target mode and loads the measurement. For a null measurement nothing is
        /// loaded, but isLinkViewSelected is still stored.
        /// </summary>
        public void SetElements(ITargtetMultiMeasurement multiMeasurement, bool isLinkViewSelected)
        {
            this.linkViewSelected = isLinkViewSelected;
            if (multiMeasurement != null)
            {
                multiMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = TargetMode.OM;
                this.SetLinkViewDataSource(multiMeasurement);
            }

        }

        /// <summary>
        /// A null measurement changes nothing. Otherwise the cable-view flag is stored and the top
        /// band sized before the load, so the first layout already uses the right band height.
        /// </summary>
        public void SetElements(ITargtetMultiMeasurement multiMeasurement, bool displayCableSection, bool isLinkViewSelected)
        {
            if (multiMeasurement != null)
            {
                showCableView = displayCableSection;
                ResetCablePartHeight(multiMeasurement);
                SetElements(multiMeasurement, isLinkViewSelected);
            }
        }

        /// <summary>
        /// Loads the measurement and selects the element given by pair index and element index,
        /// then draws the status picture again from the pair statuses.
        /// </summary>
        public void SetElements(ITargtetMultiMeasurement multiMeasurement, int measurementPairIndex, int selectedElementIndex, bool isLinkViewSelected)
        {
            this.linkViewSelected = isLinkViewSelected;
            if (multiMeasurement != null)
            {
                multiMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = TargetMode.OM;
                this.SetLinkViewDataSource(multiMeasurement, measurementPairIndex, selectedElementIndex);
                this.GetStatus();
            }
        }

        /// <summary>
        /// Applies the cable-view flag and sizes the top band before passing on to the
        /// four-argument overload.
        /// </summary>
        public void SetElements(ITargtetMultiMeasurement multiMeasurement, int measurementPairIndex, int selectedElementIndex, bool displayCableSection, bool isLinkViewSelected)
        {
            this.showCableView = displayCableSection;
            this.ResetCablePartHeight(multiMeasurement);
            this.SetElements(multiMeasurement, measurementPairIndex, selectedElementIndex, isLinkViewSelected);
        }

        /// <summary>
        /// Does nothing unless an element is given and a non-empty measurement is loaded. For a
        /// sub-element, the group status is compared before and after the measurement refreshes it.
        /// A change triggers a full RefreshLinkFiberView; otherwise only that element is updated in
        /// the fibers view. Top-level elements always take the single-element path.
        /// </summary>
        public void RefreshLinkElement(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element)
        {
            if (element != null && this.TargetMultiMeasurement != null && !this.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
            {
                if (element.IsSubElement)
                {
                    Status struStatus = element.GroupStatus;
                    this.TargetMultiMeasurement.RefreshLinkElement(element);
                    if (struStatus != element.GroupStatus)
                    {
                        this.RefreshLinkFiberView();
                    }
                    else
                    {
                        this.UpdateLinkElement(element);
                    }
                }
                else
                {
                    this.UpdateLinkElement(element);
                }
            }
        }

        public void RefreshElementList(Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList elementList)
        {

        }

        /// <summary>
        /// Does nothing when nothing is loaded or the element list is empty. The measurement data
        /// are refreshed first, then the cable row, then the fiber rows.
        /// </summary>
        public void RefreshLinkFiberView()
        {
            if (this.TargetMultiMeasurement != null && !this.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
            {
                this.TargetMultiMeasurement.RefreshMeasurements();
                linkView.RefreshLinkView();
                fibersView.RefreshFibersView();
            }
        }

        /// <summary>
        /// Public clear. Passing true also clears both child views, and MainElement is dropped
        /// afterwards.
        /// </summary>
        public void Clear()
        {
            this.Clear(true);
            this.MainElement = null;
        }

        /// <summary>
        /// Clears the previous selection in whichever view held it, moves the row window so
        /// fiberIndex is laid out, then selects by position in the view named by SelectionZone. In
        /// the cable zone the row becomes 0. The result is then scrolled into view and becomes
        /// MainElement.
        /// </summary>
        public void SelectElement(int fiberIndex, double position)
        {

            if (SelectionDetails.SelectedY == 0)
            {
                linkView.DoUnSelectPreviousSelection();
            }
            else
            {
                fibersView.DeSelectFiber();
            }
            RedrawForElementOrSectionSelection(fiberIndex);
            IBaseElement element;
            if (SelectionZone == SelectionZone.CableSection)
            {
                element = linkView.SelectElement(position);
                visibleRange.SelectedYIndex = SelectionDetails.SelectedY = 0;
            }
            else
            {
                element = fibersView.SelectElement(fiberIndex, position);
            }
            BringElementInView(element);
        }

        /// <summary>
        /// In the cable zone the row window is not moved, because the selection lies in the cable
        /// row. In the fiber zone the window is moved to the element's fiber before fibersView
        /// selects it.
        /// </summary>
        public void SelectElement(IBaseElement element)
        {
            if (SelectionDetails.SelectedY == 0)
            {
                linkView.DoUnSelectPreviousSelection();
            }
            else
            {
                fibersView.DeSelectFiber();
            }
            if (SelectionZone == SelectionZone.CableSection)
            {
                linkView.SelectElement(element);
                visibleRange.SelectedYIndex = SelectionDetails.SelectedY = 0;
            }
            else
            {
                RedrawForElementOrSectionSelection(element);
                fibersView.SelectElement(element);
            }
            BringElementInView(element);
        }
        /// <summary>
        /// The horizontal target is the cable-row control at the element's list index, since
        /// UpdateView lays out the fiber rows from linkView.LinkElementControlPositions. The
        /// vertical target is the top of the selected row, kept from going below 0: a cable-row
        /// selection with SelectedY 0 gives -60, which becomes 0.
        /// </summary>
        private void BringElementInView(IBaseElement element)
        {
            int indexInLinkView = element.CableElementDetails.Node.Value.Index;
            int top = (SelectionDetails.SelectedY - 1) * FIXEDHEIGHT;

            if (top < 0)
            {
                top = 0;
            }

            Point location = new Point(linkView.LinkElementControls[indexInLinkView].Location.X, top);
            Size size = new Size(linkView.LinkElementControls[indexInLinkView].Size.Width, element.Size.Height);
            this.SetScrollPosition(location, size, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(element.MeasurementPair));
            MainElement = element;
        }

        /// <summary>
        /// Counts the whole rows that fit. The usable height is pnlFibers.Height, minus the
        /// horizontal bar height when the panel shows that bar, or 0 when the panel is no taller
        /// than a bar. That height is divided by 60 and rounded down. For example, a height of 535
        /// with a 17-pixel bar showing gives 518 / 60 = 8.6, so 8 rows.
        /// </summary>
        private int GetMaxFibers()
        {
            return Convert.ToInt32(Math.Floor((pnlFibers.Height > SystemInformation.HorizontalScrollBarHeight ? pnlFibers.Height - (pnlFibers.VisibleAutoScrollHorizontal ? SystemInformation.HorizontalScrollBarHeight : 0) : 0) / ((double)FIXEDHEIGHT)));
        }

        /// <summary>
        /// Selects a whole element list in the cable row and scrolls to its control with fiber
        /// index 0. The first element of the list becomes MainElement, and the zone becomes
        /// CableSection.
        /// </summary>
        public void SelectElementList(ElementList elementList)
        {
            if (SelectionDetails.SelectedY == 0)
            {
                linkView.DoUnSelectPreviousSelection();
            }
            else
            {
                fibersView.DeSelectFiber();
            }
            linkView.SelectElement(elementList);
            visibleRange.SelectedYIndex = SelectionDetails.SelectedY = 0;
            SelectionDetails.Assign(visibleRange.SelectedIndex, 0, Selection.LinkElement );
            int indexInLinkView = elementList.Index;
            int top = (SelectionDetails.SelectedY - 1) * FIXEDHEIGHT;
            Point location = new Point(linkView.LinkElementControls[indexInLinkView].Location.X, top);
            Size size = linkView.LinkElementControls[indexInLinkView].Size;
            this.SetScrollPosition(location, size, 0);
            MainElement = elementList[0];
            SelectionZone = SelectionZone.CableSection;

        }
        /// <summary>
        /// In the cable zone it reveals the cable-row section that comes before the element, at
        /// list index - 1; for the first element there is no such section, so nothing scrolls. In
        /// the fiber zone it reveals the section at SelectedX in row SelectedY - 1, if that row has
        /// that many sections. In both cases the section is padded by one element width on each
        /// side, and the height comes from the element's own fiber row. MainElement is updated in
        /// every case.
        /// </summary>
        public void SelectSection(IBaseElement element)
        {
            if (SelectionDetails.SelectedY == 0)
            {
                linkView.DoUnSelectPreviousSelection();
            }
            else
            {
                fibersView.DeSelectFiber();
            }
            RedrawForElementOrSectionSelection(element);
            int width = linkView.LinkElementControls[0].Width;
            int measurementPairIndex = TargetMultiMeasurement.MeasurementPairs.IndexOf(element.MeasurementPair);
            if (SelectionZone == SelectionZone.CableSection)
            {
                linkView.SelectSection(element);
                int indexInLinkView = element.CableElementDetails.Node.Value.Index - 1;
                if (indexInLinkView >= 0)
                {
                    int height = linkView.LinkElementSections[indexInLinkView].Width;
                    Point location = new Point(linkView.LinkElementSections[indexInLinkView].Location.X - width, pnlFibers.AutoScrollVPos);
                    Size size = new Size((height + (2 * width)), fibersView.FiberViewManager.FiberRepresentationCollection[measurementPairIndex].CompositeView.LinkElementControls[0].Height);
                    this.SetScrollPosition(location, size, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(element.MeasurementPair));
                }


            }
            else
            {
                fibersView.SelectSection(element);
                int top = (SelectionDetails.SelectedY - 1) * FIXEDHEIGHT;
                if (fibersView.FiberViewManager.FiberRepresentationCollection[SelectionDetails.SelectedY - 1].CompositeView.LinkElementSections.Count > SelectionDetails.SelectedX)
                {
                    LinkElementSection pnl = fibersView.FiberViewManager.FiberRepresentationCollection[SelectionDetails.SelectedY - 1].CompositeView.LinkElementSections[SelectionDetails.SelectedX];
                    Point pnlLocation = pnl.Location;
                    Size pnlSize = pnl.Size;
                    Point location = new Point(pnlLocation.X - width, top);
                    Size size = new Size((pnlSize.Width + (2 * width)), fibersView.FiberViewManager.FiberRepresentationCollection[measurementPairIndex].CompositeView.LinkElementControls[0].Height);
                    this.SetScrollPosition(location, size, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(element.MeasurementPair));
                }
            }
			MainElement = element;
        }

		/// <summary>
		/// Same steps as SelectSection(IBaseElement), but the zone comes from the argument, and
		/// SelectionZone itself is left unchanged.
		/// </summary>
		public void SelectSection(IBaseElement element, SelectionZone selZone)
		{
			if (SelectionDetails.SelectedY == 0)
			{
				linkView.DoUnSelectPreviousSelection();
			}
			else
			{
				fibersView.DeSelectFiber();
			}
			RedrawForElementOrSectionSelection(element);
			int width = linkView.LinkElementControls[0].Width;
			int measurementPairIndex = TargetMultiMeasurement.MeasurementPairs.IndexOf(element.MeasurementPair);
			if (selZone == SelectionZone.CableSection)
			{
				linkView.SelectSection(element);
				int indexInLinkView = element.CableElementDetails.Node.Value.Index - 1;
				if (indexInLinkView >= 0)
				{
					int height = linkView.LinkElementSections[indexInLinkView].Width;
					Point location = new Point(linkView.LinkElementSections[indexInLinkView].Location.X - width, pnlFibers.AutoScrollVPos);
					Size size = new Size((height + (2 * width)), fibersView.FiberViewManager.FiberRepresentationCollection[measurementPairIndex].CompositeView.LinkElementControls[0].Height);
					this.SetScrollPosition(location, size, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(element.MeasurementPair));
				}


			}
			else
			{
				fibersView.SelectSection(element);
				int top = (SelectionDetails.SelectedY - 1) * FIXEDHEIGHT;
				if (fibersView.FiberViewManager.FiberRepresentationCollection[SelectionDetails.SelectedY - 1].CompositeView.LinkElementSections.Count > SelectionDetails.SelectedX)
				{
					LinkElementSection pnl = fibersView.FiberViewManager.FiberRepresentationCollection[SelectionDetails.SelectedY - 1].CompositeView.LinkElementSections[SelectionDetails.SelectedX];
					Point pnlLocation = pnl.Location;
					Size pnlSize = pnl.Size;
					Point location = new Point(pnlLocation.X - width, top);
					Size size = new Size((pnlSize.Width + (2 * width)), fibersView.FiberViewManager.FiberRepresentationCollection[measurementPairIndex].CompositeView.LinkElementControls[0].Height);
					this.SetScrollPosition(location, size, this.TargetMultiMeasurement.MeasurementPairs.IndexOf(element.MeasurementPair));
				}
			}
			MainElement = element;
		}


		private void RedrawForElementOrSectionSelection(IBaseElement element)
        {
            int fibersIndex = TargetMultiMeasurement.MeasurementPairs.IndexOf(element.MeasurementPair);
            RedrawForElementOrSectionSelection(fibersIndex);
        }

        /// <summary>
        /// Leaves the window alone when the fiber lies strictly between firstIndex and lastIndex; a
        /// fiber on either boundary also lays the rows out again. Otherwise it picks the first row
        /// to lay out. Near the end the start is limited so the last page fills the panel: with 20
        /// rows, 8 fitting and fiber 15, the start becomes 12. A fiber equal to firstIndex +
        /// lastIndex - 1 starts at firstIndex + 1. Any other fiber becomes the start itself.
        /// </summary>
        private void RedrawForElementOrSectionSelection(int fiberIndex)
        {
            List<FiberRepresentation> fiberRepresentations = fibersView.FiberViewManager.FiberRepresentationCollection;

            int visibleFibers = GetMaxFibers();
            if (fiberIndex > firstIndex && fiberIndex < lastIndex)
            {
                return;
                //No need to change visible set of fibers
            }
            else
            {
                if (fiberRepresentations.Count > visibleFibers && fiberIndex > fiberRepresentations.Count - visibleFibers)
                {
                    fiberIndex = fiberRepresentations.Count - visibleFibers;

                }
                else if (fiberIndex == firstIndex + lastIndex - 1)
                {
                    fiberIndex = firstIndex + 1;
                }
            }
            this.RedrawElements(fiberIndex);
        }

        /// <summary>
        /// Does nothing when no element matches the pair index and element index.
        /// </summary>
        public void SelectSection(int measurementPairIndex, int selectedElementIndex)
        {
            IBaseElement element = this.GetElement(measurementPairIndex, selectedElementIndex);
            if (element != null)
            {
                this.SelectSection(element);
            }
        }

        /// <summary>
        /// Selects a whole element list's section in the cable row, records it as a section at row
        /// 0, and scrolls to the list's control with fiber index 0.
        /// </summary>
        public void SelectSection(ElementList elementList)
        {
            if (SelectionDetails.SelectedY == 0)
            {
                linkView.DoUnSelectPreviousSelection();
            }
            else
            {
                fibersView.DeSelectFiber();
            }

            linkView.SelectSection(elementList);
            visibleRange.SelectedYIndex = SelectionDetails.SelectedY = 0;
            SelectionDetails.SelectedX = visibleRange.SelectedIndex;
            SelectionDetails.SelectionType = Selection.LinkSection;
            int indexInLinkView = elementList.Index;
            int top = (SelectionDetails.SelectedY - 1) * FIXEDHEIGHT;
            Point location = new Point(linkView.LinkElementControls[indexInLinkView].Location.X, top);
            Size size = linkView.LinkElementControls[indexInLinkView].Size;

            this.SetScrollPosition(location, size, 0);
            this.MainElement = elementList[0];
            SelectionZone = SelectionZone.CableSection;

        }
        #region HighLight on Direction change

        /// <summary>
        /// Each pair's primary measurement direction is updated before the fibers view updates its
        /// display.
        /// </summary>
        public void UpdateDirection()
        {
            this.TargetMultiMeasurement.MeasurementPairs.ForEach(delegate (MeasurementPair pair)
            {
                pair.PrimaryMeasurementBuilder.UpdateMeasurementDirection(pair.PrimaryMeasurement);
            });
            fibersView.UpdateDirection();
        }
        #endregion

        /// <summary>
        /// Updates identifiers only for rows from firstIndex - 1 to lastIndex, the rows
        /// ResizeLinkViewAndFibers keeps laid out. All other rows are skipped.
        /// </summary>
        public void UpdateIdentifiers()
        {
            List<FiberRepresentation> fiberRepresentations = fibersView.FiberViewManager.FiberRepresentationCollection;
            for (int i = 0; i < fiberRepresentations.Count; i++)
            {
                if (i >= (firstIndex - 1) && i <= lastIndex)
                {
                    fiberRepresentations[i].PrimaryMeasurementDetails.UpdateIdentifiers();
                }
            }
        }

        /// <summary>
        /// Focuses the cable row when SelectedY is 0 or points past the last fiber row, and
        /// otherwise the selected row's composite view. Focusing a child can change the vertical
        /// offset of pnlFibers, so the identifiers panel is brought back in step when the offset
        /// changed.
        /// </summary>
        public void SetFocus()
        {
            int oldScrollVPos = pnlFibers.AutoScrollVPos;
            if (SelectionDetails.SelectedY == 0 || SelectionDetails.SelectedY - 1 >= fibersView.FiberViewManager.FiberRepresentationCollection.Count)
            {
                linkView.SetFocus();
            }
            else
            {
                fibersView.FiberViewManager.FiberRepresentationCollection[SelectionDetails.SelectedY - 1].CompositeView.SetFocus();
            }

            int newScrollVPos = pnlFibers.AutoScrollVPos;

            if (oldScrollVPos != newScrollVPos)
            {
                SetIdentifiersPanelScrollData(this);
            }
        }

        /// <summary>
        /// The pair index is zero-based here, so the row top is index * 60 with no -1. The column
        /// comes from MainElement's position in the cable row.
        /// </summary>
        public void ScrolFiberIntoView(MeasurementPair pair)
        {
            int fiberIndex = TargetMultiMeasurement.MeasurementPairs.IndexOf(pair);
            int top = fiberIndex * FIXEDHEIGHT;
            int elementIndex = MainElement.CableElementDetails.Node.Value.Index;

            Point location = new Point(linkView.LinkElementControls[elementIndex].Location.X, top);
            Size size = linkView.LinkElementControls[elementIndex].Size;

            this.SetScrollPosition(location, size, fiberIndex);
        }
        /// <summary>
        /// SendBack and BringFront are called around DrawToBitmap in both image methods.
        /// </summary>
        internal void SendBack()
        {
            this.linkView.SendBack();
            this.fibersView.SendBack();
        }

        internal void BringFront()
        {
            this.linkView.BringFront();
            this.fibersView.BringFront();
        }

        private void UpdateLinkElement(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element)
        {
            this.TargetMultiMeasurement.RefreshLinkElement(element);
            this.fibersView.RefreshLinkElement(element);
        }

        /// <summary>
        /// In the cable zone it picks the first element of the head list and sets the row to 0.
        /// Otherwise it picks the first element control of fiber row 0, if that row has any. When
        /// nothing is found, it only scrolls to the origin with an empty size.
        /// </summary>
        private void SelectFirstElement(ITargtetMultiMeasurement multiMeasurement)
        {
            IBaseElement element = null;
            if (SelectionZone == SelectionZone.CableSection)
            {
                element = multiMeasurement.LinkViewSpecific.ElementsLinkedList.Head.Value[0];
                visibleRange.SelectedYIndex = SelectionDetails.SelectedY = 0;

            }
            else if (fibersView.FiberViewManager.FiberRepresentationCollection[0].CompositeView.LinkElementControls.Count > 0)
            {
                element = fibersView.FiberViewManager.FiberRepresentationCollection[0].CompositeView.LinkElementControls[0].Element;

            }
            if (element != null)
            {
                this.SelectElement(element);
                this.MainElement = element;
            }
            else
            {
                Point location = new Point(0, 0);
                Size size = new Size(location);
                this.SetScrollPosition(location, size, 0);
            }
        }
        /// <summary>
        /// The Resize handler is detached for the whole load, so size changes made while loading do
        /// not run LinkFiberViewResize, and it is attached again at the end.
        /// ValidateTargetMeasurements throws before anything changes. When a measurement was loaded
        /// before, the Clear(false) inside BuildTargetMeasurement has already unregistered the
        /// handlers, so the registration here does not add a second copy. An empty element list
        /// unregisters the handlers and resets the fibers view instead.
        /// </summary>
        private void SetLinkViewDataSource(ITargtetMultiMeasurement multiMeasurement)
        {
            this.Resize -= new EventHandler(this.LinkFiberViewResize);
            this.ValidateTargetMeasurements(multiMeasurement);

            this.BuildTargetMeasurement(multiMeasurement);

            if (this.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty == false)
            {
                this.RegisterEvents();
                this.SetControlsSizeWhenLoopback(multiMeasurement);
                linkView.Clear();
                UpdateView(multiMeasurement, true);
                linkView.DoUnSelectPreviousSelection();
                ResetSelectionDetails();
                SelectFirstElement(multiMeasurement);
                UpdateLinkViewPanelScrollSettings(this);
            }
            else
            {
                this.UnRegisterEvents();
                this.ResetLinkView();
            }
            this.Resize += new EventHandler(this.LinkFiberViewResize);
        }

        /// <summary>
        /// Loopback narrows the left column panels and moves the position label left when its right
        /// edge would pass the narrower panel.
        /// </summary>
        private void SetControlsSizeWhenLoopback(ITargtetMultiMeasurement multiMeasurement)
        {
            if (multiMeasurement.IsLoopbackMeasurement)
            {
                pnlTopLeft.Width = 105;
                if ((lblPosition.Location.X + lblPosition.Width) > pnlTopLeft.Width)
                {
                    lblPosition.Location = new Point(pnlTopLeft.Width - lblPosition.Width, lblPosition.Location.Y);
                }
                pnlMeasurementDetails.Width = 106;
                pnlHiddenBottom.Width = 105;
                pnlIdentifiers.Width = 105;
            }
        }

        /// <summary>
        /// Rebuilds both child views and the row window at the current size. With reset true it
        /// starts from row 0 and calls linkView.SetElements; with false it keeps the selected row
        /// and calls linkView.UpdateView. Existing row controls are taken out of the panels first,
        /// and ResizeLinkViewAndFibers adds the window back starting at the custom bar's current
        /// value. The bar is shown only when there are more rows than fit. For example, 20 rows
        /// with a 535-pixel panel give Maximum 19 and a vertical maximum for pnlFibers of 19 * 60 +
        /// 535 = 1675.
        /// </summary>
        private void UpdateView(ITargtetMultiMeasurement multiMeasurement, bool reset)
        {
            int oldHPos = pnlFibers.AutoScrollHPos;
            if (reset)
            {
                this.visibleRange.SelectedYIndex = 0;
            }

            if (pnlFibers.Controls.Count > 0)
                pnlFibers.Controls.Clear();
            if (pnlIdentifiers.Controls.Count > 0)
                pnlIdentifiers.Controls.Clear();

            ResetCablePartHeight(multiMeasurement);
            // Cable composite height: Large is 120 with the overview or 90 without; other sizes
            // are 90 or 60.
            if (this.elementDisplaySize == Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize.Large)
            {
                if (this.showLinkOverView)
                {
                    this.linkView.ResetCompositeSize(new Size(this.Width, 120));
                }
                else
                {
                    this.linkView.LinkOverViewVisisble = false;
                    this.linkView.ResetCompositeSize(new Size(pnlFibers.Width, 90));
                }
            }
            else
            {
                if (this.showLinkOverView)
                {
                    this.linkView.ResetCompositeSize(new Size(this.Width, 90));
                }
                else
                {
                    this.linkView.LinkOverViewVisisble = false;
                    this.linkView.ResetCompositeSize(new Size(pnlFibers.Width, 60));
                }
            }

            if (reset)
            {
                this.linkView.SetElements(multiMeasurement, visibleRange);
            }
            else
            {
                this.linkView.UpdateView(multiMeasurement, visibleRange);
            }

            GetStatus();
            int maxwidth = GetMaximumWidth(linkView);
            fibersView.SetElements(multiMeasurement, visibleRange, linkView.LinkElementControlPositions, linkView.LinkElementControls, maxwidth, this.Width);

            ResizeLinkViewAndFibers(maxwidth, this, verticalScroll.Value);

            int visibleFibers = GetMaxFibers();

            if (fibersView.FiberViewManager.FiberRepresentationCollection.Count > visibleFibers)
            {
                ShowHideVerticalScroll(true);

                if (visibleFibers > 0)
                {
                    verticalScroll.LargeChange = visibleFibers;
                }
                else
                {
                    verticalScroll.LargeChange = 0;
                }

                verticalScroll.Maximum = fibersView.FiberViewManager.FiberRepresentationCollection.Count - 1;
                pnlFibers.AutoScrollVerticalMaximum = (verticalScroll.Maximum * FIXEDHEIGHT) + pnlFibers.Height;
            }
            else
            {
                ShowHideVerticalScroll(false);
            }

            // ResizeLinkViewAndFibers resets pnlFibers to the origin, so the horizontal offset
            // captured at the start is put back here.
            SetHorizontalScrollPositionForFibersView(oldHPos);

        }

        /// <summary>
        /// Takes the last cable-row control, indexed by the count of positions minus one, looks up
        /// its position by the control's element list index, and adds 15. With no controls the
        /// result is 0. With a missing key, TryGetValue leaves 0, so the result is 15.
        /// </summary>
        private static int GetMaximumWidth(LinkView view)
        {
            int maxwidth = 0;
            if (view.LinkElementControls.Count > 0)
            {
                int key = view.LinkElementControls[view.LinkElementControlPositions.Count - 1].Elements.Index;
                view.LinkElementControlPositions.TryGetValue(key, out maxwidth);
                maxwidth += 15;
            }
            return maxwidth;
        }

        /// <summary>
        /// Adds the widths of all element controls and all sections. A total under 2700 also gets
        /// 270 added, less 10 per element. For example, a total of 1500 with 12 elements gives 1500
        /// + 270 - 120 = 1650.
        /// </summary>
        private static int GetMaximumWidthForReport(LinkView view)
        {
            int maxwidth = 0;
            int width = 0;
            if (view.LinkElementControls.Count > 0)
            {
                width += view.LinkElementControls.Sum(item => item.Width);
            }

            int sectionWidth = 0;
            if (view.LinkElementSections.Count > 0)
            {
                sectionWidth += view.LinkElementSections.Sum(item => item.Width);
            }

            maxwidth = width + sectionWidth;
            if (maxwidth < 2700)
            {
                maxwidth += 270 - (view.LinkElementsCount * RIGHT_PADDING);
            }
            return maxwidth;
        }

        /// <summary>
        /// The measurement builds its element list before it is stored, because
        /// UpdateTargetMultiMeasurement and the callers read that list at once.
        /// </summary>
        private void BuildTargetMeasurement(ITargtetMultiMeasurement multiMeasurement)
        {
            multiMeasurement.SetElements();
            this.UpdateTargetMultiMeasurement(multiMeasurement);
        }

        /// <summary>
        /// Releases any previous measurement with Clear(false), which keeps the child views and
        /// linkView for reuse. It then stores the new measurement and shows element positions only
        /// when matching by position. It also sets the fiber count text, for example "3 " followed
        /// by the source type, and shrinks the label font until the text fits the label.
        /// </summary>
        private void UpdateTargetMultiMeasurement(ITargtetMultiMeasurement multiMeasurement)
        {
            if (this.TargetMultiMeasurement != null)
            {
                this.Clear(false);
            }

            this.TargetMultiMeasurement = multiMeasurement;
            this.linkView.DisplayElementPosition = (this.TargetMultiMeasurement.MatchBy == MatchingType.ByPosition);
            this.visibleRange = new VisibleRange(0, 4, 0);

            if (this.TargetMultiMeasurement != null)
            {
                string text = this.TargetMultiMeasurement.MeasurementPairs.Count.ToString() + " " + HelperClasses.Utils.GetSourceType(multiMeasurement);

                lblFiberCount.Text = text;
                using (Graphics gs = lblFiberCount.CreateGraphics())
                {
                    Font font = lblFiberCount.Font;
                    font = Utils.GetFontToFitInGivenArea(gs, text, lblFiberCount.Width, lblFiberCount.Height, font);
                    lblFiberCount.Font = font;
                }
                SetLabel(multiMeasurement, this.lblPosition);
            }
        }

        /// <summary>
        /// Chooses the position heading for match-by-position and the match-by-number heading
        /// otherwise.
        /// </summary>
        private static void SetLabel(ITargtetMultiMeasurement multiMeasurement, Label lbl)
        {
            if (multiMeasurement.MatchBy == MatchingType.ByPosition)
                lbl.Text = Resources.Position;
            else
                lbl.Text = Resources.MatchByNumber;
        }
        /// <summary>
        /// Hides the scroll bars of pnlIdentifiers both through the WinForms properties and
        /// directly with ShowScrollBar on the panel's handle. Reading Handle creates the window
        /// handle if it does not exist yet.
        /// </summary>
        private static void UpdateIdentifiersPanelScrollSettings(LinkFiberView linkFiberView)
        {
            linkFiberView.pnlIdentifiers.HorizontalScroll.Visible = false;
            linkFiberView.pnlIdentifiers.VerticalScroll.Visible = false;
            ShowScrollBar(linkFiberView.pnlIdentifiers.Handle, SB_HORZ, false);
            ShowScrollBar(linkFiberView.pnlIdentifiers.Handle, SB_VERT, false);
        }

        /// <summary>
        /// Besides the standard and native hiding, the ScrollablePanel's own visible flags for
        /// auto-scroll are turned off too.
        /// </summary>
        private static void UpdateLinkViewPanelScrollSettings(LinkFiberView linkFiberView)
        {
            linkFiberView.pnlLinkView.HorizontalScroll.Visible = false;
            linkFiberView.pnlLinkView.VerticalScroll.Visible = false;
            ShowScrollBar(linkFiberView.pnlLinkView.Handle, SB_HORZ, false);
            ShowScrollBar(linkFiberView.pnlLinkView.Handle, SB_VERT, false);

            linkFiberView.pnlLinkView.VisibleAutoScrollHorizontal = false;
            linkFiberView.pnlLinkView.VisibleAutoScrollVertical = false;
        }


        /// <summary>
        /// Applied at the end of each layout pass and taken back to None by Clear(false).
        /// </summary>
        private static void SetBoderStyle(LinkFiberView linkFiberView)
        {
            linkFiberView.pnlTopLeft.BorderStyle = linkFiberView.pnlTop.BorderStyle = linkFiberView.pnlHiddenBottomRight.BorderStyle = BorderStyle.FixedSingle;
        }

        private void ClearBoderStyle(LinkFiberView linkFiberView)
        {
            linkFiberView.pnlTopLeft.BorderStyle = linkFiberView.pnlTop.BorderStyle = linkFiberView.pnlHiddenBottomRight.BorderStyle = BorderStyle.None;
        }

        private void ResetLinkView()
        {
            fibersView.ResetFibersView();
        }

        /// <summary>
        /// Throws if the measurement is null, if any pair is null, or if any pair has no primary
        /// measurement. The whole list is checked before the load changes anything.
        /// </summary>
        private void ValidateTargetMeasurements(ITargtetMultiMeasurement targetMeasurements)
        {
            if (targetMeasurements == null)
            {
                throw new ArgumentNullException("TargetMeasurements shouldn't be null");
            }

            targetMeasurements.MeasurementPairs.ForEach(delegate (MeasurementPair measurePair)
            {
                if (measurePair == null)
                {
                    throw new ArgumentNullException("MeasurePair shouldn't be null");
                }
                if (measurePair.PrimaryMeasurement == null)
                {
                    throw new ArgumentNullException("Primary measurement should be of type OLM");
                }
            });
        }

        /// <summary>
        /// With disposing true (the public Clear and Dispose), the data and both child views are
        /// cleared. With false, used when one measurement replaces another, the per-row controls
        /// held by the panels are disposed and extra LinkView instances released, but linkView
        /// itself is only cleared, because ResizeLinkViewAndFibers adds it back. In both cases the
        /// handlers are unregistered and the range dropped. The custom bar's range is reset to 0
        /// even when nothing was loaded.
        /// </summary>
        private void Clear(bool disposing)
        {
            if (this.TargetMultiMeasurement != null)
            {
                this.TargetMultiMeasurement.Clear();
                if (disposing)
                {
                    linkView.Clear();
                    fibersView.Clear();
                }
                this.TargetMultiMeasurement = null;
                this.visibleRange = null;
                UnRegisterEvents();
                if (!disposing)
                {
                    // Disposing a child control removes it from its parent's Controls collection,
                    // so the loops walk from the end to keep the remaining indexes valid.
                    for (int i = pnlFibers.Controls.Count - 1; i >= 0; --i)
                    {
                        Control control = pnlFibers.Controls[i];
                        if (control is LinkCompositeView)
                        {
                            (control as LinkCompositeView).Clear();
                            (control as LinkCompositeView).Dispose();
                        }
                    }
                    pnlFibers.Controls.Clear();
                    for (int i = pnlIdentifiers.Controls.Count - 1; i >= 0; --i)
                    {
                        Control control = pnlIdentifiers.Controls[i];
                        if (control is PrimaryMeasurementDetailsView)
                        {
                            (control as PrimaryMeasurementDetailsView).Clear();
                            (control as PrimaryMeasurementDetailsView).Dispose();
                        }
                    }
                    pnlIdentifiers.Controls.Clear();


                    for (int i = pnlLinkView.Controls.Count - 1; i >= 0; --i)
                    {
                        Control control = pnlLinkView.Controls[i];
                        if (control is LinkView)
                        {
                            (control as LinkView).Clear();
                            if (control != linkView)
                                (control as LinkView).Dispose();
                        }
                    }
                    pnlLinkView.Controls.Clear();
                    ClearBoderStyle(this);
                    pnlTopLeft.BackColor = pnlTop.BackColor = Constant.BackColor;
                }
            }
            verticalScroll.Minimum = verticalScroll.Maximum = 0;
        }
        #endregion
        /// <summary>
        /// Sets the formatter defaults to feet and standard formatting, and builds linkView with
        /// its own navigation and scrolling turned off, since pnlLinkView scrolls it from outside.
        /// It records the original label and picture Top values and positions the labels against
        /// the right edge of the left panel. It then creates fibersView with the shared
        /// SelectionDetails and the current precisions. linkView is not added to any panel here;
        /// ResizeLinkViewAndFibers adds it.
        /// </summary>
        private void InitializeLinkFiberView()
        {
            distanceUnit = Unit.ft;
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetDistanceUnit(this.distanceUnit);
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetFormattingType(FormattingType.Standard);
            linkView = new LinkView()
            {
                ElementSize = Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize.Default,
                LinkOverViewVisisble = false,
                SameDistanceBetweenElements = true,
                LeftNavigationPanelWidth = 0,
                RightNavigationPanelWidth = 100,
                ShowNavigationButtons = false,
                ScrollingSupported = false,
                ShowElementNumber = true,
                ShowElementOccurence = true,
                DisplayElementPosition = true,
                LinkCompositeView = { VisibleRangeUpdateByItself = false },
                Width = pnlLinkView.Width,
                Height = pnlLinkView.Height,
                DisplayLinkElementSectionLength = false,
                DisplayLinkLength = true,
                ElementExpansionRequired = true,
                RequiredlastLinkElementSelected = true,
                BackColor = CableSectionBackColor,
                ShowLinkElementTooltip = true,
                LinkDetailsViewVisible = false

            };
            labelPositionTop = lblPosition.Top;
            labelFiberCountTop = lblFiberCount.Top;
            picboxStatusTop = picBoxStatus.Top;
            lblPosition.Width = pnlTopLeft.Width;
            lblPosition.Location = new Point(pnlTopLeft.Width - lblPosition.Width - 9, lblPosition.Location.Y);
            this.lblFiberCount.Location = new Point(pnlTopLeft.Width - lblFiberCount.Width - 9, lblFiberCount.Location.Y);
            fibersView = new FibersView() { SelectionDetails = this.SelectionDetails ,
                DisplayFormattingType=this.displayType, PositionOrDistancePrecision=this.positionOrDistancePrecision, ReflectancePrecision = this.reflectancePrecision,
                AttenuationPrecision = this.attenuationPrecision,LossPrecision=this.lossPrecision
            };
            pnlBottom.BackColor = Constant.BackColor;
            FocusColorRequired = true;
        }

        #region RegisterEvents
        /// <summary>
        /// Subscribes to both child views and to the panels' scroll events. UnRegisterEvents
        /// removes the same set using equal delegates, since delegate removal matches on target and
        /// method, so every subscription added here needs a matching line there.
        /// </summary>
        private void RegisterEvents()
        {
            this.linkView.LinkedElementSelected += new EventHandler<LinkElementEventArgs>(this.LinkViewLinkedElementSelected);
            this.linkView.FiberSectionSelected += new EventHandler<FiberSectionSelectedEventArgs>(this.linkView_FiberSectionSelected);
            this.linkView.LinkViewEnter += new LinkViewEnterHandler(this.FibersViewLinkCompositeViewEnter);
            this.linkView.LinkViewDeleteKeyPressed += new LinkViewDeleteKeyPressHandler(this.FibersViewLinkViewDeleteKeyPress);
            this.linkView.LinkViewEscapeKeyPressed += new EventHandler(this.FibersViewLinkViewEscapeKeyPress);
            this.linkView.LinkViewKeyPressed += new LinkViewKeyPressedHandler(this.LinkViewLinkViewKeyPressed);
            this.linkView.LinkElementSelectionStarted += new EventHandler<LinkElementEventArgs>(this.LinkViewLinkElementSelectionStarted);
            this.linkView.FiberSectionSelectionStarted += new EventHandler<FiberSectionSelectedEventArgs>(this.LinkViewFiberSectionSelectionStarted);

            this.fibersView.LinkedElementSelected += new EventHandler<LinkElementEventArgs>(this.FibersViewLinkedElementSelected);
            this.fibersView.FiberSectionSelected += new EventHandler<FiberSectionSelectedEventArgs>(this.FibersViewFiberSectionSelected);
            this.fibersView.FiberEventDropped += new EventHandler<DragEventArgs>(this.FibersViewFiberElementDropped);
            this.fibersView.LinkCompositeViewEnter += new LinkViewEnterHandler(this.FibersViewLinkCompositeViewEnter);
            this.fibersView.LinkViewDeleteKeyPress += new LinkViewDeleteKeyPressHandler(this.FibersViewLinkViewDeleteKeyPress);
            this.fibersView.LinkViewEscapeKeyPress += new EventHandler(this.FibersViewLinkViewEscapeKeyPress);
            this.fibersView.LinkViewKeyPressed += new LinkViewKeyPressedHandler(this.FibersViewLinkViewKeyPressed);
            this.fibersView.LinkViewBeforeKeyPressed += new LinkViewBeforeKeyPressedHandler(this.fibersView_LinkViewBeforeKeyPressed);
            this.fibersView.LinkViewSelectionRemoved += new LinkViewSelectionRemovedHandler(this.FibersViewLinkViewSelectionRemoved);
            this.fibersView.FiberSelected += new FiberSelectedHandler(this.OnFiberSelected);

            this.pnlFibers.ScrollMouseWheel += new MouseEventHandler(this.PnlFibersScrollMouseWheel);
            this.pnlFibers.ScrollVertical += new ScrollEventHandler(pnlFibers_ScrollVertical);
            this.pnlFibers.ScrollHorizontal += new ScrollEventHandler(pnlFibers_ScrollHorizontal);
            this.pnlLinkView.ScrollMouseWheel += new MouseEventHandler(pnlLinkView_ScrollMouseWheel);
        }

        /// <summary>
        /// Handles the fibers view's notice that a key is about to move between rows. Down or
        /// PageDown (Keys.Next) on a row past lastIndex lays the rows out again so that row is the
        /// last in the window, starting at index - fit + 1; for example, with 8 rows fitting and
        /// index 9, the start is 2. Up or PageUp (Keys.Prior) on a row at or before firstIndex lays
        /// the rows out starting at that row. The horizontal offset is saved and restored because
        /// the layout resets it.
        /// </summary>
        private void fibersView_LinkViewBeforeKeyPressed(LinkViewBeforeKeyPressedEventArgs e)
        {

            List<FiberRepresentation> fiberRepresentations = fibersView.FiberViewManager.FiberRepresentationCollection;
            int visibleFibers = GetMaxFibers();
            if (e.KeyData == Keys.Down || e.KeyData == Keys.Next)
            {
                if (e.CurrentCompositeViewIndex > lastIndex)
                {

                    int oldHpos = pnlFibers.AutoScrollHPos;
                    this.RedrawElements(e.CurrentCompositeViewIndex - visibleFibers + 1);
                    this.SetHorizontalScrollPositionForFibersView(oldHpos);

                }
            }
            else if (e.KeyData == Keys.Up || e.KeyData == Keys.Prior)
            {
                if (e.CurrentCompositeViewIndex <= firstIndex)
                {
                    int oldHpos = pnlFibers.AutoScrollHPos;
                    this.RedrawElements(e.CurrentCompositeViewIndex);
                    this.SetHorizontalScrollPositionForFibersView(oldHpos);
                }
            }
        }

        /// <summary>
        /// Resets the window markers to -1 and 0 so ResizeLinkViewAndFibers can fill them in, then
        /// lays out the rows from currentElementId. It gives focus back when linkViewSelected is
        /// set and sets the custom bar to firstIndex when the bar is shown. Drop targets are
        /// assigned again when drag and drop is on.
        /// </summary>
        private void RedrawElements(int currentElementId)
        {
            firstIndex = -1;
            lastIndex = 0;

            int maxwidth = GetMaximumWidth(linkView);
            ResizeLinkViewAndFibers(maxwidth, this, currentElementId);
            if (this.linkViewSelected)
            {
                SetFocus();
            }
            int visibleFibers = GetMaxFibers();

            if (fibersView.FiberViewManager.FiberRepresentationCollection.Count > visibleFibers)
            {
                ShowHideVerticalScroll(true);

                if (firstIndex >= verticalScroll.Minimum && firstIndex <= verticalScroll.Maximum)
                {
                    verticalScroll.Value = firstIndex;
                }

            }
            else
            {
                ShowHideVerticalScroll(false);

            }

            if (this.fibersView.DragDropElements)
            {
                this.SetDragDropProperties();
            }
        }

        /// <summary>
        /// A section accepts drops only when the node of its element has a previous node in the
        /// element list and that node is different from the element's own node.
        /// </summary>
        private void SetDragDropProperties()
        {
            foreach (FiberRepresentation fiberRep in this.fibersView.FiberViewManager.FiberRepresentationCollection)
            {
                foreach (LinkElementSection linkElementSection in fiberRep.CompositeView.LinkElementSections)
                {
                    ElementNode leftNode = linkElementSection.CurrentElement.CableElementDetails.Node.Previous;
                    ElementNode rightNode = linkElementSection.CurrentElement.CableElementDetails.Node;

                    if (leftNode != null && rightNode != null && leftNode != rightNode)
                    {
                        linkElementSection.AllowDrop = true;
                    }
                    else
                    {
                        linkElementSection.AllowDrop = false;
                    }
                }
            }
        }

        private void RemoveControls()
        {
            while (pnlFibers.Controls.Count >= 1)
            {
                if (pnlFibers.Controls[0] is LinkCompositeView)
                {
                    (pnlFibers.Controls[0] as LinkCompositeView).Clear();
                    pnlFibers.Controls.RemoveAt(0);
                }
            }
            while (pnlIdentifiers.Controls.Count >= 1)
            {
                if (pnlIdentifiers.Controls[0] is PrimaryMeasurementDetailsView)
                {
                    (pnlIdentifiers.Controls[0] as PrimaryMeasurementDetailsView).RemoveControls();
                    pnlIdentifiers.Controls.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Must mirror RegisterEvents line for line; a handler left out here would stay attached
        /// after Clear.
        /// </summary>
        private void UnRegisterEvents()
        {
            this.linkView.LinkedElementSelected -= new EventHandler<LinkElementEventArgs>(this.LinkViewLinkedElementSelected);
            this.linkView.FiberSectionSelected -= new EventHandler<FiberSectionSelectedEventArgs>(this.linkView_FiberSectionSelected);
            this.linkView.LinkViewEnter -= new LinkViewEnterHandler(this.FibersViewLinkCompositeViewEnter);
            this.linkView.LinkViewDeleteKeyPressed -= new LinkViewDeleteKeyPressHandler(this.FibersViewLinkViewDeleteKeyPress);
            this.linkView.LinkViewEscapeKeyPressed -= new EventHandler(this.FibersViewLinkViewEscapeKeyPress);
            this.linkView.LinkViewKeyPressed -= new LinkViewKeyPressedHandler(this.LinkViewLinkViewKeyPressed);
            this.linkView.LinkElementSelectionStarted -= new EventHandler<LinkElementEventArgs>(this.LinkViewLinkElementSelectionStarted);
            this.linkView.FiberSectionSelectionStarted -= new EventHandler<FiberSectionSelectedEventArgs>(this.LinkViewFiberSectionSelectionStarted);

            this.fibersView.LinkedElementSelected -= new EventHandler<LinkElementEventArgs>(this.FibersViewLinkedElementSelected);
            this.fibersView.FiberSectionSelected -= new EventHandler<FiberSectionSelectedEventArgs>(this.FibersViewFiberSectionSelected);
            this.fibersView.FiberEventDropped -= new EventHandler<DragEventArgs>(this.FibersViewFiberElementDropped);
            this.fibersView.LinkCompositeViewEnter -= new LinkViewEnterHandler(this.FibersViewLinkCompositeViewEnter);
            this.fibersView.LinkViewDeleteKeyPress -= new LinkViewDeleteKeyPressHandler(this.FibersViewLinkViewDeleteKeyPress);
            this.fibersView.LinkViewEscapeKeyPress -= new EventHandler(this.FibersViewLinkViewEscapeKeyPress);
            this.fibersView.LinkViewKeyPressed -= new LinkViewKeyPressedHandler(this.FibersViewLinkViewKeyPressed);
            this.fibersView.LinkViewBeforeKeyPressed -= new LinkViewBeforeKeyPressedHandler(this.fibersView_LinkViewBeforeKeyPressed);
            this.fibersView.LinkViewSelectionRemoved -= new LinkViewSelectionRemovedHandler(this.FibersViewLinkViewSelectionRemoved);
            this.fibersView.FiberSelected -= new FiberSelectedHandler(this.OnFiberSelected);
            this.pnlFibers.ScrollMouseWheel -= new MouseEventHandler(this.PnlFibersScrollMouseWheel);
            this.pnlFibers.ScrollVertical -= new ScrollEventHandler(pnlFibers_ScrollVertical);
            this.pnlFibers.ScrollHorizontal -= new ScrollEventHandler(pnlFibers_ScrollHorizontal);
            this.pnlLinkView.ScrollMouseWheel -= new MouseEventHandler(pnlLinkView_ScrollMouseWheel);
        }
        #endregion

        #region Scroll
        /// <summary>
        /// Moves three small steps at a time; for example, a small step of 10 moves 30 pixels.
        /// Within range only HorizintalScrollPosition changes, and OnPaint applies it to pnlFibers.
        /// Otherwise the panel is set straight to the minimum.
        /// </summary>
        private void ScrollLeft()
        {
            int distance = pnlFibers.HorizontalScroll.SmallChange * 3;
            if ((this.HorizintalScrollPosition - distance) > pnlFibers.HorizontalScroll.Minimum)
            {
                HorizintalScrollPosition -= distance;
            }
            else
            {
                pnlFibers.AutoScrollHPos = pnlFibers.HorizontalScroll.Minimum;
            }

            pnlFibers.PerformLayout();
        }

        /// <summary>
        /// Mirrors ScrollLeft toward the maximum, and also shifts the cable composite by the same
        /// distance.
        /// </summary>
        private void ScrollRight()
        {
            int distance = pnlFibers.HorizontalScroll.SmallChange * 3;
            if ((this.HorizintalScrollPosition + distance) < pnlFibers.HorizontalScroll.Maximum)
            {
                HorizintalScrollPosition += distance;
            }
            else
            {
                pnlFibers.AutoScrollHPos = pnlFibers.HorizontalScroll.Maximum;
            }
            linkView.LinkCompositeView.SetHorizontalScroll(distance);
            pnlFibers.PerformLayout();
        }

        /// <summary>
        /// Differs from the one-argument loader in that it uses a fixed cable composite height of
        /// 90, always lays out from row 0, and finishes by selecting the requested element. If that
        /// element is not found, element 0 of the same pair is selected instead. The Resize handler
        /// is detached during the load in the same way.
        /// </summary>
        private void SetLinkViewDataSource(ITargtetMultiMeasurement multiMeasurement, int measurementPairIndex, int selectedElementIndex)
        {
            this.Resize -= new EventHandler(this.LinkFiberViewResize);
            this.ValidateTargetMeasurements(multiMeasurement);

            this.BuildTargetMeasurement(multiMeasurement);

            if (this.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty == false)
            {
                this.RegisterEvents();
                this.SetControlsSizeWhenLoopback(multiMeasurement);
                ResetSelectionDetails();
                linkView.Clear();

                int maxwidthForLinkView = pnlFibers.Width;
                linkView.ResetCompositeSize(new Size(maxwidthForLinkView, 90));
                linkView.SetElements(multiMeasurement, visibleRange);
                linkView.DoUnSelectPreviousSelection();

                int maxwidth = GetMaximumWidth(linkView);

                fibersView.SetElements(multiMeasurement, visibleRange, linkView.LinkElementControlPositions, linkView.LinkElementControls, maxwidth, this.Width);
                ResizeLinkViewAndFibers(maxwidth, this, 0);

                int visibleFibers = GetMaxFibers();

                if (fibersView.FiberViewManager.FiberRepresentationCollection.Count > visibleFibers)
                {
                    ShowHideVerticalScroll(true);
                    verticalScroll.LargeChange = visibleFibers;
                    verticalScroll.Maximum = fibersView.FiberViewManager.FiberRepresentationCollection.Count - 1;
                    pnlFibers.AutoScrollVerticalMaximum = (verticalScroll.Maximum * FIXEDHEIGHT) + pnlFibers.Height;
                }
                else
                {
                    ShowHideVerticalScroll(false);
                }
                SelectElement(measurementPairIndex, selectedElementIndex);
                UpdateLinkViewPanelScrollSettings(this);
            }
            else
            {
                this.ResetLinkView();
                UnRegisterEvents();
            }
            this.Resize += new EventHandler(this.LinkFiberViewResize);
        }

        /// <summary>
        /// Shows the custom bar, or hides it. The top-right spacer keeps the width of a scroll bar
        /// whenever either the custom bar or the native vertical bar of pnlFibers is visible, and
        /// is 0 otherwise.
        /// </summary>
        private void ShowHideVerticalScroll(bool isShow)
        {
            if (isShow)
            {
                verticalScroll.Visible = true;
                pnlTopRight.Width = SystemInformation.VerticalScrollBarWidth - 1;
            }
            else
            {
                verticalScroll.Visible = false;
                if (pnlFibers.VerticalScroll.Visible)
                {
                    pnlTopRight.Width = SystemInformation.VerticalScrollBarWidth - 1;
                }
                else
                {
                    pnlTopRight.Width = 0;
                }
            }
        }

        private void ResetSelectionDetails()
        {
            SelectionDetails.AssignDefault();
        }

        /// <summary>
        /// Falls back to element 0 of the same pair when the requested element index is not found;
        /// if that is missing too, nothing is selected.
        /// </summary>
        private void SelectElement(int measurementPairIndex, int selectedElementIndex)
        {
            IBaseElement element = this.GetElement(measurementPairIndex, selectedElementIndex);
            if (element != null)
            {
                this.SelectElement(element);
            }
            else
            {
                element = this.GetElement(measurementPairIndex, 0);
                if (element != null)
                {
                    this.SelectElement(element);
                }
            }
        }

        /// <summary>
        /// In the cable zone it walks the list until a node's list index equals
        /// selectedElementIndex and returns that node's first element. In the fiber zone, the first
        /// element in each node that belongs to the requested pair decides the node: if its fiber
        /// index matches, that element is returned, and otherwise the walk moves on to the next
        /// node. Returns null when nothing matches.
        /// </summary>
        private IBaseElement GetElement(int measurementPairIndex, int selectedElementIndex)
        {
            IBaseElement selectedElement = null;
            ElementNode currentElements = this.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Head;
            if (SelectionZone == SelectionZone.CableSection)
            {
                do
                {
                    if (currentElements.Value.Index == selectedElementIndex)
                    {
                        selectedElement = currentElements.Value[0];
                        break;
                    }
                    currentElements = currentElements.Next;
                } while (currentElements != null);
            }
            else
            {
                do
                {
                    foreach (IBaseElement element in currentElements.Value)
                    {
                        if (TargetMultiMeasurement.MeasurementPairs.IndexOf(element.MeasurementPair) == measurementPairIndex)
                        {
                            if (element.FiberElementDetails.Index == selectedElementIndex)
                            {
                                selectedElement = element;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    if (selectedElement != null) break;
                    currentElements = currentElements.Next;
                } while (currentElements != null);
            }
            return selectedElement;
        }
       
        #endregion

        #region Scroll Events Handler
        /// <summary>
        /// Records both offsets so OnPaint keeps them, then copies the horizontal offset into the
        /// link panel with its bars hidden.
        /// </summary>
        void pnlFibers_ScrollHorizontal(object sender, ScrollEventArgs e)
        {
            UpdateIdentifiersPanelScrollSettings(this);
            HorizintalScrollPosition = pnlFibers.AutoScrollHPos;
            VerticalScrollPosition = pnlFibers.AutoScrollVPos;
            UpdateLinkViewPanelScrollSettings(this);
            SetLinkViewPanelScrollData(this);
        }

        /// <summary>
        /// Records both offsets. The identifiers panel is brought into step here only when the
        /// event reports horizontal orientation; vertical changes of pnlFibers reach it through the
        /// YChanged handler.
        /// </summary>
        void pnlFibers_ScrollVertical(object sender, ScrollEventArgs e)
        {
            this.HorizintalScrollPosition = pnlFibers.AutoScrollHPos;
            this.VerticalScrollPosition = pnlFibers.AutoScrollVPos;
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                SetIdentifiersPanelScrollData(this);
            }
        }

        /// <summary>
        /// A negative wheel delta means the wheel rolled toward the user, which moves the window
        /// down one row; a positive delta moves it up one row.
        /// </summary>
        private void PnlFibersScrollMouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                ScrollUsingMouseWheelOrScrollbar(true, verticalScroll.Value + 1);
            }
            else
            {
                ScrollUsingMouseWheelOrScrollbar(false, verticalScroll.Value - 1);
            }
        }

        /// <summary>
        /// Lays the rows out again starting at displayStartsFrom when a move is possible. Down
        /// requires the bar value to be below the row count minus the rows that fit, and up
        /// requires a value above 0. For example, with 20 rows, 8 fitting and value 12, a move down
        /// does nothing. After a new layout, when MainElement's row is in the window and the zone
        /// is a fiber zone, the selection is drawn again in the rebuilt row. When MainElement's row
        /// is in the window, focus is restored; otherwise the row at displayStartsFrom takes focus.
        /// </summary>
        private bool ScrollUsingMouseWheelOrScrollbar(bool moveDown, int displayStartsFrom)
        {
            int hpos = pnlFibers.AutoScrollHPos;
            bool refresh = false;
            var compositeViews = fibersView.FiberViewManager.FiberRepresentationCollection;
            int visibleFibers = GetMaxFibers();

            if (moveDown)
            {
                if (verticalScroll.Value < compositeViews.Count - visibleFibers)
                {
                    RedrawElements(displayStartsFrom);
                    refresh = true;
                }
            }
            else
            {
                if (verticalScroll.Value > 0)
                {
                    RedrawElements(displayStartsFrom);
                    refresh = true;
                }
            }
            if (refresh)
            {
                int measurIndex = TargetMultiMeasurement.MeasurementPairs.IndexOf(MainElement.MeasurementPair);
                if (measurIndex >= firstIndex && measurIndex <= lastIndex)
                {
                    LinkCompositeView linkCompositeView = compositeViews[measurIndex].CompositeView;
                   
                        if (SelectionZone == SelectionZone.FiberSection)
                        {
                            if (SelectionDetails.SelectionType == Selection.LinkElement)
                            {
                                linkCompositeView.SelectElement(MainElement);
                            }
                            else
                            {
                                linkCompositeView.SelectSection(MainElement);
                            }
                        }
                        
                    SetFocus();
                }
                else
                {
                    compositeViews[displayStartsFrom].CompositeView.SetFocus();
                }
                SetHorizontalScrollPositionForFibersView(hpos);
            }
            else
            {
                SetLinkViewPanelScrollData(this);
            }
            return refresh;
        }

        /// <summary>
        /// Copies the vertical range, page size and value of pnlFibers into pnlIdentifiers and
        /// scrolls it to the same vertical offset, keeping its own X. The panel is disabled during
        /// the copy, and its bars are hidden before and after. The strip under the identifiers gets
        /// the horizontal bar height when the shared static flag is set, and 0 otherwise.
        /// </summary>
        private static void SetIdentifiersPanelScrollData(LinkFiberView linkFiberView)
        {
            {
                UpdateIdentifiersPanelScrollSettings(linkFiberView);
                linkFiberView.pnlIdentifiers.VerticalScroll.Maximum = linkFiberView.pnlFibers.VerticalScroll.Maximum;
                linkFiberView.pnlIdentifiers.VerticalScroll.LargeChange = linkFiberView.pnlFibers.VerticalScroll.LargeChange;
                linkFiberView.pnlIdentifiers.Enabled = false;
                linkFiberView.pnlIdentifiers.VerticalScroll.Value = linkFiberView.pnlFibers.VerticalScroll.Value;
                linkFiberView.pnlIdentifiers.AutoScrollPosition = new Point(linkFiberView.pnlIdentifiers.AutoScrollPosition.X, linkFiberView.pnlFibers.AutoScrollVPos);
                UpdateIdentifiersPanelScrollSettings(linkFiberView);
                linkFiberView.pnlIdentifiers.Enabled = true;
                if (fibersHorizontalScrolVisible)
                {
                    linkFiberView.pnlHiddenBottom.Size = new Size(linkFiberView.pnlMeasurementDetails.Width, SystemInformation.HorizontalScrollBarHeight);
                }
                else
                {
                    linkFiberView.pnlHiddenBottom.Size = new Size(linkFiberView.pnlMeasurementDetails.Width, 0);
                }
            }
        }

        /// <summary>
        /// The horizontal counterpart of the identifiers update: the link panel takes the range,
        /// page size and offset of pnlFibers.
        /// </summary>
        private static void SetLinkViewPanelScrollData(LinkFiberView linkFiberView)
        {
            {
                UpdateLinkViewPanelScrollSettings(linkFiberView);
                linkFiberView.pnlLinkView.HorizontalScroll.Maximum = linkFiberView.pnlFibers.HorizontalScroll.Maximum;
                linkFiberView.pnlLinkView.HorizontalScroll.LargeChange = linkFiberView.pnlFibers.HorizontalScroll.LargeChange;
                linkFiberView.pnlLinkView.HorizontalScroll.Value = linkFiberView.pnlFibers.AutoScrollHPos;
                linkFiberView.pnlLinkView.AutoScrollPosition = new Point(linkFiberView.pnlFibers.AutoScrollHPos, linkFiberView.pnlLinkView.AutoScrollPosition.Y);
                UpdateLinkViewPanelScrollSettings(linkFiberView);
            }
        }

        /// <summary>
        /// Works in the opposite direction to SetLinkViewPanelScrollData: after the range is copied
        /// into pnlLinkView, the horizontal offset of pnlLinkView drives pnlFibers.
        /// </summary>
        private void SetFibersViewPanelScrollData()
        {
            {
                pnlLinkView.HorizontalScroll.Maximum = pnlFibers.HorizontalScroll.Maximum;
                pnlLinkView.HorizontalScroll.LargeChange = pnlFibers.HorizontalScroll.LargeChange;
                pnlFibers.HorizontalScroll.Value = pnlLinkView.AutoScrollHPos;
                pnlFibers.AutoScrollPosition = new Point(pnlLinkView.AutoScrollHPos, pnlFibers.AutoScrollPosition.Y);
            }
        }

        /// <summary>
        /// The direction comes from comparing the new and old values, and the new value becomes the
        /// first row requested. RedrawElements then sets the bar's value to the firstIndex that was
        /// actually chosen.
        /// </summary>
        private void verticalScroll_Scroll(object sender, ScrollEventArgs e)
        {
            this.linkViewSelected = true;
            if (e.NewValue != e.OldValue)
            {
                if (e.NewValue > e.OldValue)
                {
                    ScrollUsingMouseWheelOrScrollbar(true, e.NewValue);
                }
                else
                {
                    ScrollUsingMouseWheelOrScrollbar(false, e.NewValue);
                }
            }
        }

        private void pnlFibers_YChanged(object sender, EventArgs e)
        {
            SetIdentifiersPanelScrollData(this);
        }

        /// <summary>
        /// Skipped entirely for loopback measurements. Pairs are scanned in order. A Loss or
        /// NearEndReflectance stops the scan and leaves the picture empty, even after an earlier
        /// Fail; for example, [Fail, Loss] gives an empty picture. Otherwise any Fail gives the
        /// fail image, any DynLooplevel without a Fail gives the warning image, and all other cases
        /// give the success image. The image is drawn at (2, 0) onto a new bitmap the size of the
        /// picture box, and the previous image is disposed only after the new one is assigned.
        /// </summary>
        private void GetStatus()
        {
            Image image = null;
            bool hasFail = false;
            bool hasLoss = false;
            bool hasNearEndReflectance = false;
            bool hasLoglevel = false;
            if (!TargetMultiMeasurement.IsLoopbackMeasurement)
            {
                foreach (MeasurementPair pair in this.TargetMultiMeasurement.MeasurementPairs)
                {
                    if (pair.PrimaryMeasureDetails.Status == Status.Fail)
                    {
                        hasFail = true;
                    }
                    else if (pair.PrimaryMeasureDetails.Status == Status.Loss)
                    {
                        hasLoss = true;
                        break;
                    }
                    else if (pair.PrimaryMeasureDetails.Status == Status.NearEndReflectance)
                    {
                        hasNearEndReflectance = true;
                        break;
                    }
                    else if (pair.PrimaryMeasureDetails.Status == Status.DynLooplevel)
                    {
                        hasLoglevel = true;
                    }
                }

                if (!hasLoss && !hasNearEndReflectance)
                {
                    if (hasFail)
                    {
                        image = Resources.Fail___Fiber;
                    }
                    else if (hasLoglevel)
                    {
                        image = Resources.Warning___Fiber;
                    }
                    else
                    {
                        image = Resources.Success___Fiber;
                    }
                }
                Bitmap statusImg = new Bitmap(picBoxStatus.Width, picBoxStatus.Height);
                using (Graphics g = Graphics.FromImage(statusImg))
                {
                    if (image != null)
                        g.DrawImage(image,2, 0);

                }
                if (picBoxStatus != null)
                {
                    Image oldStatusImg = picBoxStatus.Image;
                    picBoxStatus.Image = statusImg;
                    if (oldStatusImg != null)
                        oldStatusImg.Dispose();
                }
            }
        }

        #endregion

        #region ReportRegion
        /// <summary>
        /// Goes through the public Clear, so data and child views are released on dispose. The
        /// snapshot and report factories dispose their temporary views, which takes this path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.Clear();
            base.Dispose(disposing);
        }



        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Lays out a top band (pnlTop) holding the left label column, the link panel and a right
        /// spacer, above a bottom band holding the identifiers column, the fibers panel and the
        /// custom vertical bar docked on the right. It also wires the bar's Scroll event, the
        /// fibers panel's YChanged event, and the mouse-down handlers of the top-left panel, labels
        /// and status picture.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new Ralsanex.Olm.UI.LinkView.ScrollablePanel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.verticalScroll = new System.Windows.Forms.VScrollBar();
            this.pnlFibers = new Ralsanex.Olm.UI.LinkView.ScrollablePanel();
            this.pnlMeasurementDetails = new System.Windows.Forms.Panel();
            this.pnlIdentifiers = new System.Windows.Forms.Panel();
            this.pnlHiddenBottomRight = new System.Windows.Forms.Panel();
            this.pnlHiddenBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLinkView = new Ralsanex.Olm.UI.LinkView.ScrollablePanel();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.pnlTopLeft = new System.Windows.Forms.Panel();
            this.lblFTTx = new System.Windows.Forms.Label();
            this.picBoxStatus = new System.Windows.Forms.PictureBox();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblFiberCount = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMeasurementDetails.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTopLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;

            this.pnlMain.AutoScrollHorizontalMaximum = 100;
            this.pnlMain.AutoScrollHorizontalMinimum = 0;
            this.pnlMain.AutoScrollHPos = 0;
            this.pnlMain.AutoScrollVerticalMaximum = 100;
            this.pnlMain.AutoScrollVerticalMinimum = 0;
            this.pnlMain.AutoScrollVPos = 0;
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.EnableAutoScrollHorizontal = false;
            this.pnlMain.EnableAutoScrollVertical = false;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1084, 615);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.VisibleAutoScrollHorizontal = false;
            this.pnlMain.VisibleAutoScrollVertical = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.verticalScroll);
            this.pnlBottom.Controls.Add(this.pnlFibers);
            this.pnlBottom.Controls.Add(this.pnlMeasurementDetails);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 80);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1084, 535);
            this.pnlBottom.TabIndex = 1;
            // 
            // verticalScroll
            // 
            this.verticalScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.verticalScroll.Location = new System.Drawing.Point(1067, 0);
            this.verticalScroll.Name = "verticalScroll";
            this.verticalScroll.Size = new System.Drawing.Size(17, 535);
            this.verticalScroll.TabIndex = 0;
            this.verticalScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.verticalScroll_Scroll);
            // 
            // pnlFibers
            // 
            this.pnlFibers.AutoScroll = true;
            this.pnlFibers.AutoScrollHorizontalMaximum = 100;
            this.pnlFibers.AutoScrollHorizontalMinimum = 0;
            this.pnlFibers.AutoScrollHPos = 0;
            this.pnlFibers.AutoScrollVerticalMaximum = 100;
            this.pnlFibers.AutoScrollVerticalMinimum = 0;
            this.pnlFibers.AutoScrollVPos = 0;
            this.pnlFibers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFibers.EnableAutoScrollHorizontal = true;
            this.pnlFibers.EnableAutoScrollVertical = true;
            this.pnlFibers.Location = new System.Drawing.Point(151, 0);
            this.pnlFibers.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlFibers.Name = "pnlFibers";
            this.pnlFibers.Size = new System.Drawing.Size(933, 535);
            this.pnlFibers.TabIndex = 1;
            this.pnlFibers.VisibleAutoScrollHorizontal = false;
            this.pnlFibers.VisibleAutoScrollVertical = false;
            this.pnlFibers.YChanged += new System.EventHandler(this.pnlFibers_YChanged);
            // 
            // pnlMeasurementDetails
            // 
            this.pnlMeasurementDetails.Controls.Add(this.pnlIdentifiers);
            this.pnlMeasurementDetails.Controls.Add(this.pnlHiddenBottomRight);
            this.pnlMeasurementDetails.Controls.Add(this.pnlHiddenBottom);
            this.pnlMeasurementDetails.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMeasurementDetails.Location = new System.Drawing.Point(0, 0);
            this.pnlMeasurementDetails.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlMeasurementDetails.Name = "pnlMeasurementDetails";
            this.pnlMeasurementDetails.Size = new System.Drawing.Size(151, 535);
            this.pnlMeasurementDetails.TabIndex = 0;
            // 
            // pnlIdentifiers
            // 
            this.pnlIdentifiers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIdentifiers.Location = new System.Drawing.Point(0, 0);
            this.pnlIdentifiers.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlIdentifiers.Name = "pnlIdentifiers";
            this.pnlIdentifiers.Size = new System.Drawing.Size(150, 535);
            this.pnlIdentifiers.TabIndex = 2;
            // 
            // pnlHiddenBottomRight
            // 
            this.pnlHiddenBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHiddenBottomRight.Location = new System.Drawing.Point(150, 0);
            this.pnlHiddenBottomRight.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlHiddenBottomRight.Name = "pnlHiddenBottomRight";
            this.pnlHiddenBottomRight.Size = new System.Drawing.Size(1, 535);
            this.pnlHiddenBottomRight.TabIndex = 1;
            // 
            // pnlHiddenBottom
            // 
            this.pnlHiddenBottom.Location = new System.Drawing.Point(0, 471);
            this.pnlHiddenBottom.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlHiddenBottom.Name = "pnlHiddenBottom";
            this.pnlHiddenBottom.Size = new System.Drawing.Size(199, 21);
            this.pnlHiddenBottom.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlLinkView);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.pnlTopLeft);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1084, 80);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlLinkView
            // 
            this.pnlLinkView.AutoScroll = true;
            this.pnlLinkView.AutoScrollHorizontalMaximum = 100;
            this.pnlLinkView.AutoScrollHorizontalMinimum = 0;
            this.pnlLinkView.AutoScrollHPos = 0;
            this.pnlLinkView.AutoScrollVerticalMaximum = 100;
            this.pnlLinkView.AutoScrollVerticalMinimum = 0;
            this.pnlLinkView.AutoScrollVPos = 0;
            this.pnlLinkView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLinkView.EnableAutoScrollHorizontal = true;
            this.pnlLinkView.EnableAutoScrollVertical = true;
            this.pnlLinkView.Location = new System.Drawing.Point(150, 0);
            this.pnlLinkView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlLinkView.Name = "pnlLinkView";
            this.pnlLinkView.Size = new System.Drawing.Size(934, 80);
            this.pnlLinkView.TabIndex = 2;
            this.pnlLinkView.VisibleAutoScrollHorizontal = false;
            this.pnlLinkView.VisibleAutoScrollVertical = false;
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopRight.Location = new System.Drawing.Point(1084, 0);
            this.pnlTopRight.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(0, 80);
            this.pnlTopRight.TabIndex = 3;
            // 
            // pnlTopLeft
            // 
            this.pnlTopLeft.Controls.Add(this.lblFTTx);
            this.pnlTopLeft.Controls.Add(this.picBoxStatus);
            this.pnlTopLeft.Controls.Add(this.lblPosition);
            this.pnlTopLeft.Controls.Add(this.lblFiberCount);
            this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTopLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlTopLeft.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlTopLeft.Name = "pnlTopLeft";
            this.pnlTopLeft.Size = new System.Drawing.Size(150, 80);
            this.pnlTopLeft.TabIndex = 0;
            this.pnlTopLeft.MouseDown += new MouseEventHandler(Handle_MouseDown);
            this.lblFiberCount.MouseDown += new MouseEventHandler(Handle_MouseDown);
            this.picBoxStatus.MouseDown += new MouseEventHandler(Handle_MouseDown);
            // 
            // lblFTTx
            // 
            this.lblFTTx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFTTx.Location = new System.Drawing.Point(0, 24);
            this.lblFTTx.Name = "lblFTTx";
            this.lblFTTx.Size = new System.Drawing.Size(50, 15);
            this.lblFTTx.TabIndex = 5;
            this.lblFTTx.Text = "FTTx";
            // 
            // picBoxStatus
            // 
            this.picBoxStatus.Location = new System.Drawing.Point(0, 41);
            this.picBoxStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.picBoxStatus.MinimumSize = new System.Drawing.Size(17, 23);
            this.picBoxStatus.Name = "picBoxStatus";
            this.picBoxStatus.Size = new System.Drawing.Size(17, 23);
            this.picBoxStatus.TabIndex = 4;
            this.picBoxStatus.TabStop = false;
            // 
            // lblPosition
            // 
            this.lblPosition.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblPosition.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblPosition.Location = new System.Drawing.Point(16, 10);
            this.lblPosition.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPosition.MinimumSize = new System.Drawing.Size(60, 17);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(133, 17);
            this.lblPosition.TabIndex = 1;
            this.lblPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblPosition.MouseDown += new MouseEventHandler(Handle_MouseDown);
            // 
            // lblFiberCount
            // 
            this.lblFiberCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFiberCount.Location = new System.Drawing.Point(17, 41);
            this.lblFiberCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFiberCount.MinimumSize = new System.Drawing.Size(67, 0);
            this.lblFiberCount.Name = "lblFiberCount";
            this.lblFiberCount.Size = new System.Drawing.Size(133, 32);
            this.lblFiberCount.TabIndex = 0;
            this.lblFiberCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LinkFiberView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "LinkFiberView";
            this.Size = new System.Drawing.Size(1084, 615);
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlMeasurementDetails.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTopLeft.ResumeLayout(false);
            this.pnlTopLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxStatus)).EndInit();
            this.ResumeLayout(false);

        }

       
        /// <summary>
        /// Extra pixels added below the cable view when ResizeLinkViewAndFibers sets the height of
        /// the top band.
        /// </summary>
        private const int VERTICAL_OFFSET = 5;
        /// <summary>
        /// Native call used to hide a panel's scroll bars, after the WinForms visibility flags, in
        /// the Update... scroll-settings helpers.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);
        private const int SB_HORZ = 0x1;

        private const int SB_VERT = 0x0;
        private const int WM_PARENTNOTIFY = 0x0210;
        
        ScrollablePanel pnlMain;
        Panel pnlBottom;
        Panel pnlTop;
        Panel pnlTopLeft;
        Label lblFiberCount;
        Label lblPosition;
        ScrollablePanel pnlLinkView;
        Panel pnlTopRight;
        ScrollablePanel pnlFibers;
        Panel pnlMeasurementDetails;
        Panel pnlIdentifiers;
        Panel pnlHiddenBottomRight;
        Panel pnlHiddenBottom;
        /// <summary>
        /// The custom bar's Value is a row index from 0 to the row count minus 1, not a pixel
        /// offset. The native vertical offset of pnlFibers, by contrast, is in pixels.
        /// </summary>
        protected VScrollBar verticalScroll;
        PictureBox picBoxStatus;
        Label lblFTTx;

        /// <summary>
        /// Used as the background of odd-indexed identifier rows, which gives alternating row
        /// colours, and, through CableSectionBackColor, for the cable row and the top band.
        /// </summary>
        private static readonly Color PrimaryDetailsBackColor = Color.FromArgb(220, 220, 220);
        private static readonly Color CableSectionBackColor = LinkFiberView.PrimaryDetailsBackColor;
        /// <summary>
        /// Each LinkFiberView instance keeps its own first and last laid-out fiber indexes, so the
        /// temporary views built for snapshots and reports do not change those of a live view.
        /// Scrolling, key and selection logic all compare fiber indexes against them.
        /// </summary>
        private int firstIndex = -1;
        /// <summary>
        /// RedrawElements resets both before each layout. A firstIndex of -1 means it is not set
        /// yet, and ResizeLinkViewAndFibers then takes the first row it lays out. lastIndex is
        /// inclusive: the index of the last row laid out.
        /// </summary>
        private int lastIndex = 0;

        #region EventHandler
        /// <summary>
        /// Any mouse-down on the cable summary area raises CableSummarySelected.
        /// </summary>
        void Handle_MouseDown(object sender, MouseEventArgs e)
        {
            OnCableSummarySelected(new EventArgs());
        }
        #endregion

        #region LinkViewDataGeneration
        /// <summary>
        /// Applies the stored offsets to pnlFibers after every paint, so scroll state is kept
        /// across repaints and layout changes.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            base.OnPaint(e);
            pnlFibers.AutoScrollHPos = HorizintalScrollPosition;
            pnlFibers.AutoScrollVPos = VerticalScrollPosition;

        }

        /// <summary>
        /// Builds a throwaway view of the given size, applies formatting, precision and the cable
        /// flag, and renders the data with the given selection and scroll offsets.
        /// </summary>
        public static Image GetSnapShotImage(ITargtetMultiMeasurement data, Unit displayUnit, Size size, SelectionData selectionInfo, int horizontalScrolPosition, int verticalScrolPoition, bool showCablePart, Ralsanex.FastReporter.LinkViewData.LinkViewData.FormattingType formattingType, int? positionOrDistancePrecision)
        {
            LinkFiberView linkFiberViewSnap = new LinkFiberView();
            linkFiberViewSnap.Size = size;
            linkFiberViewSnap.DisplayFormattingType = formattingType;
            linkFiberViewSnap.PositionOrDistancePrecision = positionOrDistancePrecision;
            linkFiberViewSnap.showCableView = showCablePart;
            return LinkFiberView.GetImage(data, selectionInfo, horizontalScrolPosition, verticalScrolPoition, linkFiberViewSnap);
        }
        /// <summary>
        /// Same as the overload above, but it applies the distance unit instead of formatting and
        /// precision.
        /// </summary>
        public static Image GetSnapShotImage(ITargtetMultiMeasurement data, Unit displayUnit, Size size, SelectionData selectionInfo, int horizontalScrolPosition, int verticalScrolPoition, bool showCablePart)
        {
            LinkFiberView linkFiberViewSnap = new LinkFiberView();
            linkFiberViewSnap.Size = size;
            linkFiberViewSnap.DistanceUnit = displayUnit;
            linkFiberViewSnap.showCableView = showCablePart;
            return LinkFiberView.GetImage(data, selectionInfo, horizontalScrolPosition, verticalScrolPoition, linkFiberViewSnap);
        }

        /// <summary>
        /// Any exception during setup or rendering returns null, and the temporary view is disposed
        /// in every case. TargetMultiMeasurement is assigned directly, without the SetElements
        /// path, so the snapshot view registers no child events.
        /// </summary>
        private static Image GetImage(ITargtetMultiMeasurement data, SelectionData selectionInfo, int horizontalScrolPosition, int verticalScrolPoition, LinkFiberView linkFiberViewSnap)
        {
            try
            {
                data.SetElements();

                linkFiberViewSnap.TargetMultiMeasurement = data;
                SetLinkViewDataSourceForSnap(linkFiberViewSnap, selectionInfo, horizontalScrolPosition, verticalScrolPoition);
                // The fiber count label is placed at twice the picture width minus 9 and stretched
                // to the panel edge; for example, a 17-pixel picture gives X 25 and, in a
                // 150-pixel panel, a width of 125.
                linkFiberViewSnap.lblFiberCount.Location = new Point(linkFiberViewSnap.picBoxStatus.Width + linkFiberViewSnap.picBoxStatus.Width - 9, linkFiberViewSnap.lblFiberCount.Location.Y);
                linkFiberViewSnap.lblFiberCount.Width = linkFiberViewSnap.pnlTopLeft.Width - linkFiberViewSnap.lblFiberCount.Location.X;
                linkFiberViewSnap.lblFiberCount.Text = data.MeasurementPairs.Count.ToString() + " " + HelperClasses.Utils.GetSourceType(data);
                SetLabel(data, linkFiberViewSnap.lblPosition);
                return GetSnapImageOfLinkFiberView(linkFiberViewSnap);

            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                linkFiberViewSnap.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the cable row and fiber rows for the snapshot, then selects again what the live
        /// view had selected. Row 0 selects by control index SelectedX in the cable row, and any
        /// other row selects inside fiber row SelectedY. For a fiber section, the element control
        /// after SelectedX in that row (SelectedX + 1) is used. Finally it applies the given
        /// offsets to pnlFibers, both as AutoScrollPosition and as the panel's own positions, and
        /// brings the other panels into step.
        /// </summary>
        private static void SetLinkViewDataSourceForSnap(LinkFiberView linkFiberViewSnap, SelectionData selectionInfo, int horizontalScrolPosition, int verticalScrolPoition)
        {
            if (linkFiberViewSnap.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty == false)
            {
                VisibleRange visibleRange = new VisibleRange();
                linkFiberViewSnap.linkView.Clear();

                if (linkFiberViewSnap.TargetMultiMeasurement.MatchBy == MatchingType.ByNumber)
                {
                    linkFiberViewSnap.linkView.ResetCompositeSize(new Size(linkFiberViewSnap.pnlFibers.Width, 76));
                }
                else
                {
                    linkFiberViewSnap.linkView.ResetCompositeSize(new Size(linkFiberViewSnap.pnlFibers.Width, 90));
                }
                if (selectionInfo.SelectedY == 0)
                {
                    visibleRange.SelectedYIndex = 0;
                }
                linkFiberViewSnap.GetStatus();
                linkFiberViewSnap.linkView.SetElements(linkFiberViewSnap.TargetMultiMeasurement, visibleRange);
                linkFiberViewSnap.linkView.DoUnSelectPreviousSelection();
                if (linkFiberViewSnap.fibersView != null)
                {
                    int maxwidth = GetMaximumWidth(linkFiberViewSnap.linkView);
                    linkFiberViewSnap.fibersView.SetElements(linkFiberViewSnap.TargetMultiMeasurement, visibleRange, linkFiberViewSnap.linkView.LinkElementControlPositions, linkFiberViewSnap.linkView.LinkElementControls, maxwidth, linkFiberViewSnap.Width);
                    LinkFiberView.ResizeLinkViewAndFibers(maxwidth, linkFiberViewSnap, 0);
                }
                if (selectionInfo.SelectionType == Selection.LinkElement)
                {
                    if (selectionInfo.SelectedY == 0)
                    {
                        ElementList elemList = linkFiberViewSnap.linkView.LinkElementControls[selectionInfo.SelectedX].Elements;
                        linkFiberViewSnap.linkView.SelectElement(elemList);
                    }
                    else
                    {
                        linkFiberViewSnap.fibersView.SelectElementInFiber(selectionInfo.SelectedY, selectionInfo.SelectedX);
                    }
                }
                else
                {
                    if (selectionInfo.SelectedY == 0)
                    {
                        ElementList elemList = linkFiberViewSnap.linkView.LinkElementControls[selectionInfo.SelectedX].Elements;
                        linkFiberViewSnap.linkView.SelectSection(elemList);
                    }
                    else
                    {
                        IBaseElement currentElement = linkFiberViewSnap.fibersView.FiberViewManager.FiberRepresentationCollection[selectionInfo.SelectedY - 1].CompositeView.LinkElementControls[selectionInfo.SelectedX + 1].Element;
                        linkFiberViewSnap.fibersView.SelectSection(currentElement);
                    }
                }
            }
            linkFiberViewSnap.pnlFibers.AutoScrollPosition = new Point(horizontalScrolPosition, verticalScrolPoition);
            linkFiberViewSnap.pnlFibers.AutoScrollVPos = verticalScrolPoition;
            linkFiberViewSnap.pnlFibers.AutoScrollHPos = horizontalScrolPosition;
            SetIdentifiersPanelScrollData(linkFiberViewSnap);
            UpdateLinkViewPanelScrollSettings(linkFiberViewSnap);
            SetLinkViewPanelScrollData(linkFiberViewSnap);
            linkFiberViewSnap.pnlFibers.PerformLayout();
            linkFiberViewSnap.pnlFibers.Invalidate();
        }


        /// <summary>
        /// Lays out the window of fiber rows. All panel offsets are first reset to the origin. When
        /// the start plus the rows that fit would pass the end, the start is pulled back, or set to
        /// 0 when there are too few rows. When there are more rows than fit, one extra row is laid
        /// out: firstIndex records the requested start and layout begins one row before it. For
        /// example, 20 rows, 8 fitting and start 5 give firstIndex 5, lay out rows 4 to 12 stacked
        /// from Y 0, and set lastIndex to 12. At the end this sizes the top band and sets the
        /// border styles.
        /// </summary>
        private static void ResizeLinkViewAndFibers(int maxwidth, LinkFiberView linkFiberView, int currentSelection)
        {
            int visibleFibers = linkFiberView.GetMaxFibers();
            linkFiberView.pnlIdentifiers.Visible = false;
            linkFiberView.pnlIdentifiers.AutoScrollPosition = new Point(0, 0);
            linkFiberView.pnlIdentifiers.Visible = true;
            linkFiberView.pnlLinkView.AutoScrollPosition = new Point(0, 0);
            linkFiberView.pnlFibers.AutoScrollPosition = new Point(0, 0);
            linkFiberView.pnlLinkView.AutoScrollVPos = 0;
            UpdateLinkViewPanelScrollSettings(linkFiberView);
            List<FiberRepresentation> fiberRepresentations = linkFiberView.fibersView.FiberViewManager.FiberRepresentationCollection;
            int topOfLinkView = 0;
            if (currentSelection + visibleFibers > fiberRepresentations.Count)
            {
                visibleFibers++;
                if (fiberRepresentations.Count >= visibleFibers)
                {
                    linkFiberView.firstIndex = currentSelection = fiberRepresentations.Count - visibleFibers + 1;
                }
                else
                {
                    linkFiberView.firstIndex = currentSelection = 0;
                }
            }
            if (fiberRepresentations.Count > visibleFibers)
            {
                visibleFibers++;
                linkFiberView.firstIndex = currentSelection;

                if (currentSelection > 0)
                    currentSelection--;
            }
            else
            {
                currentSelection = 0;
            }

            UpdateLinkViewPanelScrollSettings(linkFiberView);
            linkFiberView.linkView.Location = new Point(0, topOfLinkView);
            linkFiberView.pnlLinkView.Controls.Add(linkFiberView.linkView);
            UpdateLinkViewPanelScrollSettings(linkFiberView);

            linkFiberView.pnlIdentifiers.Height = linkFiberView.pnlFibers.Height;
            int top = 0;

            int count = 0;
            List<Control> topmostControls = new List<Control>();
            List<Control> topmostControlsIdentifier = new List<Control>();

            List<Control> bottomMostControls = new List<Control>();
            List<Control> bottomMostControlsIdentifier = new List<Control>();

            int j;
            foreach (Control control in linkFiberView.pnlFibers.Controls)
            {
                topmostControls.Add(control);
            }
            foreach (Control control in linkFiberView.pnlIdentifiers.Controls)
            {
                topmostControlsIdentifier.Add(control);
            }

            foreach (FiberRepresentation fiberRepresentation in fiberRepresentations)
            {
                PrimaryMeasurementDetailsView primaryMeasureDetails = fiberRepresentation.PrimaryMeasurementDetails;
                LinkCompositeView tempCompositeView = fiberRepresentation.CompositeView;
                if (top >= currentSelection && top < (currentSelection + visibleFibers))
                {
                    if (linkFiberView.firstIndex == -1)
                        linkFiberView.firstIndex = top;

                    // A row already present in pnlFibers stays where it is and is taken off the
                    // removal lists; only new rows are added. Rows with an odd pair index get the
                    // alternate identifier colour.
                    if (!topmostControls.Contains(tempCompositeView))
                    {
                        linkFiberView.pnlIdentifiers.Controls.Add(primaryMeasureDetails);
                        if (fiberRepresentations.IndexOf(fiberRepresentation) % 2 != 0)
                        {
                            primaryMeasureDetails.BackColor = LinkFiberView.PrimaryDetailsBackColor;
                        }
                        primaryMeasureDetails.Anchor = AnchorStyles.Top;
                        fiberRepresentation.Refresh();
                        linkFiberView.pnlFibers.Controls.Add(tempCompositeView);
                    }
                    else
                    {
                        topmostControls.Remove(tempCompositeView);
                        topmostControlsIdentifier.Remove(primaryMeasureDetails);
                    }

                    bottomMostControls.Add(tempCompositeView);
                    bottomMostControlsIdentifier.Add(primaryMeasureDetails);
                    count++;
                    linkFiberView.lastIndex = top;
                }
                else
                {
                    // Rows outside the window are cleared so only the laid-out rows hold content.
                    tempCompositeView.Clear();
                    primaryMeasureDetails.RemoveControls();
                }

                top = top + 1;
            }
            foreach (Control compositeView in topmostControls)
            {
                linkFiberView.pnlFibers.Controls.Remove(compositeView);
            }

            foreach (Control identifierView in topmostControlsIdentifier)
            {
                linkFiberView.pnlIdentifiers.Controls.Remove(identifierView);
            }

            for (j = 0; j < bottomMostControlsIdentifier.Count; j++)
            {
                // Positions follow window order, 60 pixels apart, so the first row laid out is at
                // Y 0 in both panels.
                linkFiberView.pnlIdentifiers.Controls[linkFiberView.pnlIdentifiers.Controls.IndexOf(bottomMostControlsIdentifier[j])].Location = new Point(0, topOfLinkView);
                linkFiberView.pnlFibers.Controls[linkFiberView.pnlFibers.Controls.IndexOf(bottomMostControls[j])].Location = new Point(0, topOfLinkView);
                topOfLinkView += FIXEDHEIGHT;
            }

            // The cable composite is made 150 pixels wider than the content width worked out for
            // the fiber rows.
            maxwidth = maxwidth + 100;
            int width = maxwidth + 50;
            linkFiberView.linkView.ResetCompositeSize(new Size(width, linkFiberView.pnlLinkView.Height));



            // With the cable view shown, the top band is the link view height plus VERTICAL_OFFSET
            // plus a horizontal bar height, and the fiber count label is stretched to the band's
            // bottom.
            linkFiberView.ResetCablePartHeight(linkFiberView.TargetMultiMeasurement);
            if (linkFiberView.showCableView)
            {
                UpdateLinkViewPanelScrollSettings(linkFiberView);
                linkFiberView.pnlTop.Height = (linkFiberView.linkView.Height + VERTICAL_OFFSET + SystemInformation.HorizontalScrollBarHeight);
                UpdateLinkViewPanelScrollSettings(linkFiberView);
                linkFiberView.lblFiberCount.Height = linkFiberView.pnlTop.Height - linkFiberView.lblFiberCount.Location.Y;

            }
            else
            {
                linkFiberView.pnlTop.Height = 0;
            }

            // The native vertical bar of pnlFibers only covers the rows laid out, so it goes to
            // its minimum when the window starts at row 0 and to its maximum otherwise.
            if (linkFiberView.firstIndex == 0)
            {
                linkFiberView.pnlFibers.VerticalScroll.Value = linkFiberView.pnlFibers.VerticalScroll.Minimum;
                linkFiberView.pnlIdentifiers.VerticalScroll.Value = linkFiberView.pnlIdentifiers.VerticalScroll.Minimum;
            }
            else
            {
                linkFiberView.pnlFibers.VerticalScroll.Value = linkFiberView.pnlFibers.VerticalScroll.Maximum;
                linkFiberView.pnlIdentifiers.VerticalScroll.Value = linkFiberView.pnlIdentifiers.VerticalScroll.Maximum;
            }

            // When the horizontal range of the fibers exceeds the panel width, a strip as tall as
            // the bar is docked at the bottom of the identifiers column, and the shared static
            // flag records this for SetIdentifiersPanelScrollData.
            if (linkFiberView.pnlFibers.HorizontalScroll.Maximum > linkFiberView.pnlFibers.Width)
            {
                linkFiberView.pnlHiddenBottom.Height = SystemInformation.HorizontalScrollBarHeight;
                linkFiberView.pnlHiddenBottom.Dock = DockStyle.Bottom;
                LinkFiberView.fibersHorizontalScrolVisible = true;
            }
            else
            {
                linkFiberView.pnlHiddenBottom.Height = (0);
                linkFiberView.pnlHiddenBottom.Dock = DockStyle.None;
                LinkFiberView.fibersHorizontalScrolVisible = false;
            }
            linkFiberView.pnlHiddenBottomRight.Height = linkFiberView.pnlFibers.Height;
            linkFiberView.pnlTop.BackColor = linkFiberView.pnlTopLeft.BackColor = linkFiberView.pnlTopRight.BackColor = LinkFiberView.CableSectionBackColor;

            SetBoderStyle(linkFiberView);
        }
        #endregion

        #region Image Processing
        private static Image GetSnapImageOfLinkFiberView(LinkFiberView linkFiberView)
        {
            return GetImage(linkFiberView);

        }

        /// <summary>
        /// Throws for a zero or negative size before any bitmap is allocated. SendBack and
        /// BringFront are called around DrawToBitmap, with BringFront in finally so it runs even
        /// when drawing fails. Exceptions are thrown again as new exceptions of the same type
        /// carrying the same message.
        /// </summary>
        private static Image GetImage(LinkFiberView linkFiberView)
        {
            if (linkFiberView.Width <= 0)
            {
                throw new System.ArgumentOutOfRangeException("Invalid size of Bitmap");
            }

            if (linkFiberView.Height <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid size of Bitmap");
            }

            Bitmap bmp = new Bitmap(linkFiberView.Width, linkFiberView.Height);

            try
            {
                linkFiberView.SendBack();
                linkFiberView.DrawToBitmap(bmp, linkFiberView.ClientRectangle);
            }
            catch (ArgumentException ae)
            {
                throw new ArgumentException(ae.Message);
            }
            catch (OutOfMemoryException ose)
            {
                throw new OutOfMemoryException(ose.Message);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                linkFiberView.BringFront();
            }

            return bmp;
        }

        /// <summary>
        /// Does the same capture as the static GetImage, but on this live instance at its current
        /// size and scroll state.
        /// </summary>
        public Image GetSnapImage()
        {
            if (this.Width <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid size of Bitmap");
            }

            if (this.Height <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid size of Bitmap");
            }

            Bitmap bmp = new Bitmap(this.Width, this.Height);

            try
            {
                this.SendBack();
                this.DrawToBitmap(bmp, this.ClientRectangle);
            }
            catch (ArgumentException ae)
            {
                throw new ArgumentException(ae.Message);
            }
            catch (OutOfMemoryException ose)
            {
                throw new OutOfMemoryException(ose.Message);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                this.BringFront();
            }
            return bmp;
        }
        #endregion


        /// <summary>
        /// The temporary view is disposed once the image is taken.
        /// </summary>
        public static Image GetReportImage(ITargtetMultiMeasurement data, Unit displayUnit)
        {
            // The object initializer runs after the constructor, so DistanceUnit replaces the feet
            // default the constructor gave ValueFormatter. The view's size is set later by
            // GetImage.
            using (LinkFiberView linkFiberviewSnap = new LinkFiberView() { Location = new Point(0, 0), DistanceUnit = displayUnit })
            {
                return GetImage(linkFiberviewSnap, data);
            }
        }

        public static Image GetReportImage(ITargtetMultiMeasurement data, Unit displayUnit, bool displayCableView)
        {
            // Sets showCableView in the initializer, so the top band is sized according to
            // displayCableView during the load.
            using (LinkFiberView linkFiberviewSnap = new LinkFiberView() { Location = new Point(0, 0), DistanceUnit = displayUnit, showCableView = displayCableView })
            {
                return GetImage(linkFiberviewSnap, data);
            }
        }

        public static Image GetReportImage(ITargtetMultiMeasurement data, Unit displayUnit, bool displayCableView, Ralsanex.FastReporter.LinkViewData.LinkViewData.FormattingType formattingType, int? positionOrDistancePrecision)
        {
            // DisplayFormattingType is set before DistanceUnit in the initializer, and both reach
            // ValueFormatter before the data is loaded.
            using (LinkFiberView linkFiberviewSnap = new LinkFiberView() { Location = new Point(0, 0), DisplayFormattingType = formattingType, DistanceUnit = displayUnit, showCableView = displayCableView, PositionOrDistancePrecision = positionOrDistancePrecision })
            {
                return GetImage(linkFiberviewSnap, data);
            }
        }

        /// <summary>
        /// Loads the data through the normal SetElements path, which includes validation, event
        /// registration and selecting the first element. It then sizes the view to show every row.
        /// The width comes from GetMaximumWidthForReport, and the height is 5 plus 65 per pair plus
        /// the top band plus 50; for example, 4 pairs with an 80-pixel band give 5 + 260 + 80 + 50
        /// = 395. Before the capture, MainElement is cleared, the cable selection removed and
        /// horizontal scroll bars suppressed.
        /// </summary>
        private static Image GetImage(LinkFiberView linkFiberView, ITargtetMultiMeasurement data)
        {
            VisibleRange visibleRange = new VisibleRange();
            linkFiberView.visibleRange = visibleRange;
            linkFiberView.SetElements(data, false);
            int maxwidth = GetMaximumWidthForReport(linkFiberView.linkView);
            int height = data.MeasurementPairs.Aggregate(5, (current, pair) => current + LinkFiberView.FIXEDHEIGHT + 5) + linkFiberView.pnlTop.Height + 50;
            linkFiberView.MainElement = null;
            linkFiberView.Size = new Size(maxwidth, height);
            linkFiberView.pnlFibers.HorizontalScroll.Visible = false;
            linkFiberView.linkView.DoUnSelectPreviousSelection();
            linkFiberView.lblFiberCount.Text = data.MeasurementPairs.Count.ToString() + " " + HelperClasses.Utils.GetSourceType(data);
            SetLabel(data, linkFiberView.lblPosition);
            linkFiberView.pnlFibers.VisibleAutoScrollHorizontal = false;
            linkFiberView.lblFiberCount.Location = new Point(linkFiberView.picBoxStatus.Width + linkFiberView.picBoxStatus.Width - 9, linkFiberView.lblFiberCount.Location.Y);
            linkFiberView.lblFiberCount.Width = linkFiberView.pnlTopLeft.Width - linkFiberView.lblFiberCount.Location.X;
            return linkFiberView.GetSnapImage();
        }
        #endregion
    }
    #endregion
}
