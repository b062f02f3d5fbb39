using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Umm;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// This is the Control than encapsulates both the LinkOverView and LinkCompositeView, 
    /// which displays throughout the gathered trace information in graphical representation.
    /// </summary>
    public class LinkView : UserControl
    {
        #region Events Registration

        /// <summary>
        /// Called when a Linked Element is selected
        /// </summary>
        public virtual event EventHandler<LinkElementEventArgs> LinkedElementSelected;

        /// <summary>
        /// Called when a Fiber Section is selected
        /// </summary>
        public virtual event EventHandler<FiberSectionSelectedEventArgs> FiberSectionSelected;

        /// <summary>
        /// Called when a Element is dropped from toolbox
        /// </summary>
        public virtual event EventHandler<EventArgs> FiberElementDropped;

        /// <summary>
        /// Called when a Linked Element is deleted
        /// </summary>
        public virtual event EventHandler<LinkElementEventArgs> LinkedElementDeleted;

        /// <summary>
        /// Called when mouse left click occurs on any LinkViewControl
        /// </summary>
        public virtual event LinkViewMouseClick  LeftMouseClick;

        /// <summary>
        /// Called when mouse the LinkViewControl is entered.
        /// </summary>
        public virtual event LinkViewEnterHandler LinkViewEnter;

        /// <summary>
        /// Called when a wave file should played depending on particular requirement.
        /// </summary>
        public virtual event LinkViewSoundHandler LinkViewSoundRaised;

        /// <summary>
        /// Called when delete key is pressed and the delete element key flag is set
        /// </summary>
        public virtual event LinkViewDeleteKeyPressHandler LinkViewDeleteKeyPressed;

        /// <summary>
        /// Called when escape key is pressed and the flag is set
        /// </summary>
        public virtual event EventHandler LinkViewEscapeKeyPressed;

        /// <summary>
        /// Called when mouse down event occurs on the LinkElement Control.
        /// </summary>
        public virtual event EventHandler<MouseEventArgs> LinkElementControlMouseDown;

        /// <summary>
        /// Called when mouse up event occurs on the LinkElement Control.
        /// </summary>
        public virtual event EventHandler<MouseEventArgs> LinkElementControlMouseUp;

        /// <summary>
        /// Called when mouse move event occurs on the LinkElement Control.
        /// </summary>
        public virtual event EventHandler<MouseEventArgs> SelectedLinkElementMouseMove;

        /// <summary>
        /// Called when mouse down event occurs on the LinkElementSection Control
        /// </summary>
        public virtual event EventHandler<MouseEventArgs> LinkElementSectionMouseDown;

        /// <summary>
        /// Called when mouse up event occurs on the LinkElementSection Control
        /// </summary>
        public virtual event EventHandler<MouseEventArgs> LinkElementSectionMouseUp;

        /// <summary>
        /// Called when mouse move event occurs on the LinkElementSection Contorl.
        /// </summary>
        public virtual event EventHandler<MouseEventArgs> SelectedLinkElementSectionMouseMove;

        /// <summary>
        /// Called when scrolling starts on the LinkView
        /// </summary>
        public virtual event LinkViewScrollStartedEventHandler LinkViewScrollStarted;

        /// <summary>
        /// Called when a key-up event on the LinkViewControl is occurred
        /// </summary>
        public virtual event LinkViewKeyPressedHandler LinkViewKeyPressed;

        /// <summary>
        /// Called when a link element is selected during acquisition
        /// </summary>
        public event EventHandler<LinkElementEventArgs> LinkElementSelectionStarted;

        /// <summary>
        /// Called when a fiber section is selected during acquisition
        /// </summary>
        public event EventHandler<FiberSectionSelectedEventArgs> FiberSectionSelectionStarted;

        #endregion

        private bool linkGlobalResultVisible = true;

        private bool linkOverViewVisible = true;

        private int focusBoarderThickness = 4;

        private Unit distanceUnit;

        private const int WmParentnotify = 0x0210;
        static IntPtr WmLbuttondown = new IntPtr(0x0201);
        private const int ImageHeight = 185;

        private bool linkViewSelected = false;

        private bool enableSoundFunctionalities = false;

        private Ralsanex.FastReporter.LinkViewData.LinkViewData.Selection selectionType;

        private Ralsanex.FastReporter.LinkViewData.LinkViewData.FormattingType displayType;

        private int? positionOrDistancePrecision = 2;

        #region Control Variables

        /// <summary>
        /// A control that displays the Link Overview.
        /// </summary>
        private LinkOverView linkOverView;

        /// <summary>
        /// A control that displays the overall Link.
        /// </summary>
        internal LinkCompositeView LinkCompositeView;

        /// <summary>
        /// A control that displays the link details.
        /// </summary>
        private LinkDetailView linkDetailView;

        /// <summary>
        /// to hold linkDetailView 
        /// </summary>
        private int linkDetailViewHeight;

        /// <summary>
        /// to hold linkOverView height
        /// </summary>
        private int linkOverViewHeight;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlOuterBoarder;
        private System.Windows.Forms.Panel pnlInnerBoarder;
        private System.Windows.Forms.Panel pnlLinkOverView;
        private System.Windows.Forms.Panel pnlLinkCompositeView;
        private System.Windows.Forms.Panel pnlLinkDetailView;

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LinkView()
        {
            this.InitializeComponent();
            this.InitializeLinkView();
        }

        #endregion

        #region Windows Message Handler Methods

        /// <summary>
        /// Processes the windows messages specially the windows messages fired by Child controls.
        /// </summary>
        /// <param name="m">windows message fired</param>
        protected override void WndProc(ref Message m)
        {
            // A left-button press on any child window reaches this control as a parent-notify
            // message rather than as its own click. It moves focus to the composite view and
            // raises LeftMouseClick, whichever child was pressed.
            if (m.Msg == WmParentnotify && (m.WParam == WmLbuttondown))
            {
                if (this.LinkCompositeView != null)
                {
                    this.LinkCompositeView.SetFocus();
                    this.OnLeftMouseClick();
                }
            }

            // The base handler still runs for every message, including the one handled above, so
            // default processing is never skipped.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Resize the LinkView control span and displays the LinkView contents accordingly.
        /// </summary>
        /// <param name="e">event arguments</param>
        protected override void OnResize(EventArgs e)
        {
            // The control stays hidden while the base class lays out the children, so they are not
            // painted at intermediate sizes. It returns to its previous visibility when OnResize returns.
            bool wasVisible = this.Visible;
            if (wasVisible)
            {
                this.Visible = false;
            }

            base.OnResize(e);

            if (wasVisible)
            {
                this.Visible = true;
            }
        }

        #endregion

        #region Image and Snap Shot Methods

        /// <summary>
        /// Converts Link View into Image
        /// </summary>
        /// <returns>Image</returns>
        private System.Drawing.Image GetReportImage()
        {
            // AdjustLinkViewForReport returns -1 when it has no rightmost point. In that case the
            // current width grows by 120. Otherwise the width becomes the rightmost point plus
            // 120; for example, a rightmost point of 830 gives a width of 950.
            int rightmostPoint = this.LinkCompositeView.AdjustLinkViewForReport();
            if (rightmostPoint == -1)
            {
                this.Width = this.Width + 120;
            }
            else
            {
                this.Width = rightmostPoint + 120;
            }

            // The report image always has height ImageHeight (185), whatever height the caller
            // gave.
            this.Height = ImageHeight;
            // The navigators are redrawn after the width and height change so that the bitmap
            // captures them at the new size.
            this.LinkCompositeView.ReDrawNavigators();

            return this.GetSnapImage();
        }

        /// <summary>
        /// Returns Image of LinkView
        /// </summary>
        /// <returns>Image</returns>
        private System.Drawing.Image GetSnapImage()
        {

            // Width and height are checked before the Bitmap is allocated, because a Bitmap with a
            // zero or negative size is rejected.
            if (this.Width <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid size of Bitmap");
            }
            else if (this.Height <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid size of Bitmap");
            }


            Bitmap returnImage = new Bitmap(this.Width, this.Height);

            try
            {
                
                // sending link view back to draw on back color
                this.LinkCompositeView.SendBack();

                this.DrawToBitmap(returnImage, this.ClientRectangle);

            }
            catch (ArgumentException argumentException)
            {
               
                throw new System.ArgumentException(argumentException.Message);
            }
            catch (System.OutOfMemoryException outOfMemoryException)
            {
              
                throw new System.OutOfMemoryException(outOfMemoryException.Message);
            }
            catch (System.Exception exception)
            {               
                throw new System.Exception(exception.Message);
            }

            finally
            {
                // sending link view resend to display as normal
                this.LinkCompositeView.BringFront();
            }
           
            return returnImage;
        }

        /// <summary>
        /// Returns Image of the LinkView
        /// </summary>
        /// <param name="showOverView">a flag specifies whether to show the overview</param>
        /// <returns>Image</returns>
        private System.Drawing.Image GetSnapImage(bool showOverView)
        {

            if (this.Width <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid size of Bitmap");
            }
            else if (this.Height <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid size of Bitmap");
            }


            Bitmap returnImage = new Bitmap(this.Width, this.Height);

            try
            {
                // sending link view back to draw on back color
                this.LinkCompositeView.SendBack();
                
                // With showOverView false, the overview strip is hidden only while the bitmap is
                // drawn.
                if (showOverView)
                {
                    this.DrawToBitmap(returnImage, this.ClientRectangle);
                }
                else
                {
                    this.linkOverView.Visible = false;
                    this.DrawToBitmap(returnImage, this.ClientRectangle);                   
                }
            }
            catch (ArgumentException argumentException)
            {                
                throw new System.ArgumentException(argumentException.Message);
            }
            catch (System.OutOfMemoryException outOfMemoryException)
            {                
                throw new System.OutOfMemoryException(outOfMemoryException.Message);
            }
            catch (System.Exception exception)
            {                
                throw new System.Exception(exception.Message);
            }

            finally
            {
                // sending link view resend to display as normal
                this.LinkCompositeView.BringFront();
                // The overview is always made visible here, so after this call it is visible even
                // if it was hidden before.
                this.linkOverView.Visible = true;
            }
            
            return returnImage;
        }

        /// <summary>
        /// Returns the LinkView report image. The returned image is fully enlarged which denotes that
        /// all elements in the link view will be fully expanded.
        /// </summary>
        /// <returns>Image</returns>
        public Image GetReportImage(bool showOverView)
        {
            // This follows the same width rule as the private overload: rightmost point + 120, or
            // the current width + 120 when AdjustLinkViewForReport returns -1.
            int rightmostPoint = this.LinkCompositeView.AdjustLinkViewForReport();
            if (rightmostPoint == -1)
            {
                this.Width = this.Width + 120;
            }
            else
            {
                this.Width = rightmostPoint + 120;
            }

            this.Height = ImageHeight;
            this.LinkCompositeView.ReDrawNavigators();

            return this.GetSnapImage(showOverView);
        }

        /// <summary>
        /// Builds a temporary LinkView, renders it and disposes it on every path. The result is
        /// null when data is not OlmData, when it has no OLM result, or when any step throws.
        /// </summary>
        public static Image GetEntireSnapShotImage(object data, Unit displayUnit)
        {
            LinkView linkView = new LinkView();

            try
            {
                OlmData olmData = data as OlmData;
                if (olmData != null && olmData.HasOlmResult)
                {
                    // The size passed is the new control's own size, so the image takes the
                    // designer's default dimensions.
                    InitLinkViewSettings(linkView, true, false, new Size(linkView.Width, linkView.Height), displayUnit);
                    ITargetMeasurement tm = null;
                    // Only one measurement is shown; see SetLinkViewData for which one.
                    tm = SetLinkViewData(linkView, olmData, tm);

                    return GetSnapImageOfLinkView(linkView);
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }

            finally
            {
                linkView.Dispose();
            }
        }

        /// <summary>
        /// Returned linkview with all elements expanded
        /// </summary>
        /// <param name="data">olm data</param>
        /// <returns>image</returns>
        public static Image GetEntireLinkViewReportImage(object data, Unit displayUnit)
        {
            Image returnImage = null;
            LinkView linkView = new LinkView();

            try
            {

                OlmData olmData = data as OlmData;
                if (olmData != null)
                {
                    // PM measures alone are not enough: at least one OLM or bidirectional measure
                    // is needed, otherwise the result is null.
                    if (olmData.OlmMeasures.Count > 0 || olmData.OlmBidirectionalMeasures.Count > 0)
                    {
                        InitLinkViewSettings(linkView, true, true, new Size(linkView.Width, linkView.Height), displayUnit);
                        ITargetMeasurement tm = null;
                        tm = SetLinkViewData(linkView, olmData, tm);

                        // This overload widens the view to fit all elements but keeps the height
                        // from InitLinkViewSettings.
                        returnImage = GetEntireLinkViewReportImage(linkView);

                    }
                }
                return returnImage;

            }
            catch (Exception)
            {
                // On any exception, returnImage is still null at this point, so the caller
                // receives null.
                return returnImage;
            }
            finally
            {
                linkView.Dispose();
            }
        }


        /// <summary>
        /// Returns the snapshot image of the Linkview displaying overall trace and selected element information
        /// </summary>
        /// <param name="data">olm data</param>
        /// <param name="imageWidth">Image width</param>
        /// <param name="displayUnit">display unit</param>
        /// <returns>Image</returns>
        public static Image GetReportImage(ITargetMeasurement data, int imageWidth, Unit displayUnit)
        {
            // SetElements(ITargetMeasurement) only takes the data when the width is over 350 and
            // the height over 120, so an imageWidth of 350 or less gives an empty view. The height
            // of 180 is replaced by ImageHeight before the bitmap is drawn.
            LinkView linkView = new LinkView { ShowElementNumber = true };

            try
            {
                // Global results and power meter results are both hidden for this image.
                InitLinkViewSettings(linkView, false, false, new Size(imageWidth, 180), displayUnit);
                linkView.SetElements(data);
                return linkView.GetReportImage();
            }
            catch (Exception)
            {
                return null;
            }

            finally
            {
                linkView.Dispose();
            }
        }

        /// <summary>
        /// Returns the snapshot image of the Linkview displaying overall trace and selected element information
        /// </summary>
        /// <param name="data">olm data</param>
        /// <param name="imageWidth">Image width</param>
        /// <param name="displayUnit">display unit</param>
        /// <param name="formattingType">Usable or Real formatting of element position or distance</param>
        /// <param name="positionOrDistancePrecision"> precision value of element position or distance</param>
        /// <returns>Image</returns>
        public static Image GetReportImage(ITargetMeasurement data, int imageWidth, Unit displayUnit, FastReporter.LinkViewData.LinkViewData.FormattingType formattingType, int? positionOrDistancePrecision)
        {
            LinkView linkView = new LinkView();

            try
            {
                // A height of 160 still passes the over-120 check in SetLinkViewDataSource.
                InitLinkViewSettings(linkView, false, false, new Size(imageWidth, 160), displayUnit);
                // The formatting type and precision are applied through ValueFormatter, and they
                // must be set before SetElements so that the elements are built with them.
                InitLinkViewFormattingSettings(linkView, formattingType, positionOrDistancePrecision);
                linkView.SetElements(data);
                return linkView.GetReportImage();
            }
            catch (Exception)
            {
                return null;
            }

            finally
            {
                linkView.Dispose();
            }
        }

        /// <summary>
        /// Returns the snapshot image of the Linkview displaying overall trace and selected element information
        /// </summary>
        /// <param name="data">olm data</param>
        /// <param name="imageWidth">Image width</param>
        /// <param name="displayUnit">display unit</param>
        /// <param name="selectionIndex">element or section index</param>
        /// <param name="selectionType">selection type</param>
        /// <returns>Image</returns>
        public static Image GetSnapShotImage(ITargtetMultiMeasurement data, Unit displayUnit, int width, int selectionIndex, Ralsanex.FastReporter.LinkViewData.LinkViewData.Selection selectionType)
        {
            LinkView linkView = null;

            try
            {

                // Null data or data with no measurement pairs gives null without creating a
                // control.
                if (data != null && data.MeasurementPairs.Count > 0)
                {
                    linkView = new LinkView
                    {
                        SameDistanceBetweenElements = false,
                        ScrollingSupported = true,
                        ShowElementNumber = true,
                        ShowElementOccurence = true,
                        LinkDetailsViewVisible = false,
                        FiberSectionEnabled = true,
                        ElementSelectionPixelRangeOverView = 3,
                        DisplayLinkElementSectionLength = data.MeasurementPairs.Count == 1,
                        DisplayScrollBar = true,
                        ShowLinkElementTooltip = true,
                        FocusColorRequired = false,
                        DistanceUnit = displayUnit,
                        LeftNavigationPanelWidth = 70,
                        RightNavigationPanelWidth = 50,
                        ShowNavigationButtons = false
                    };

                    // InitLinkViewSettings sets ShowNavigationButtons to true, so the next line
                    // sets it back to false after the call.
                    InitLinkViewSettings(linkView, false, false, new Size(width, 180), displayUnit);
                    linkView.ShowNavigationButtons = false;
                    // The multi-measurement SetElements has no size check, unlike the
                    // single-measurement one.
                    linkView.SetElements(data);
                    IBaseElement elementToBeSelected;
                    // selectionIndex indexes the created controls directly. An index out of range
                    // throws, and the catch turns that into null.
                    if (selectionType == FastReporter.LinkViewData.LinkViewData.Selection.LinkElement)
                    {
                        elementToBeSelected = linkView.LinkCompositeView.LinkElementControls[selectionIndex].Elements[0];
                        linkView.SelectElement(elementToBeSelected);
                    }
                    else
                    {
                        // A section is selected through the first element before it.
                        elementToBeSelected = linkView.LinkCompositeView.LinkElementSections[selectionIndex].PreviousElements[0];
                        linkView.SelectSection(elementToBeSelected);
                    }

                    return GetSnapImageOfLinkView(linkView);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }

            finally
            {
                if (linkView != null)
                {
                    linkView.Dispose();
                }

            }
        }


        /// <summary>
        /// OLM Data is set to Link View
        /// 
        /// </summary>
        /// <param name="linkView">LinkView instance</param>
        /// <param name="olmData">OLM Data</param>
        /// <param name="tm">Target Measurement</param>
        /// <returns>Target Measurement</returns>
        private static ITargetMeasurement SetLinkViewData(LinkView linkView, OlmData olmData, ITargetMeasurement tm)
        {
            // Priority order: PM measures, then bidirectional measures, then plain OLM measures.
            // When PM measures exist but there are no OLM measures, nothing is set and tm is
            // returned unchanged.
            if (olmData.PMMeasures.Count > 0)
            {
                List<IMeasure> measurements = new List<IMeasure>();
                foreach (Ralsanex.Kernos.Optical.PMMeasure pmMeasurement in olmData.PMMeasures)
                {
                    measurements.Add(pmMeasurement);
                }
                foreach (OlmMeasurement olmMeasurement in olmData.OlmMeasures)
                {
                    // The PM measurements are attached to the first OLM measurement only; the
                    // break leaves the loop after one pass.
                    tm = new OlmMeasurementDataBuilder(new FastReporter.LinkViewData.LinearViewData.MeasurementPair(olmMeasurement, measurements));
                    linkView.SetElements(tm);
                    break;
                }
            }
            else if (olmData.OlmBidirectionalMeasures.Count > 0)
            {
                // Only the first bidirectional measure is shown.
                tm = new OlmBiDirectionalMeasurementDataBuilder(new FastReporter.LinkViewData.LinearViewData.MeasurementPair(olmData.OlmBidirectionalMeasures[0]));
                linkView.SetElements(tm);
            }
            else if (olmData.OlmMeasures.Count > 0)
            {
                foreach (OlmMeasurement olmMeasurement in olmData.OlmMeasures)
                {
                    // Only the first OLM measure is used.
                    tm = new OlmMeasurementDataBuilder(new FastReporter.LinkViewData.LinearViewData.MeasurementPair(olmMeasurement));
                    linkView.SetElements(tm);
                    break;
                }
            }
            return tm;
        }

        /// <summary>
        /// OLM Data is set to Link View
        /// 
        /// </summary>
        /// <param name="linkView">LinkView instance</param>
        /// <param name="olmData">OLM Data</param>
        /// <param name="tm">Target Measurement</param>
        /// <returns>Target Measurement</returns>
        private static ITargetMeasurement SetLinkViewData(LinkView linkView, OlmData olmData, ITargetMeasurement tm, int selectionIndex, Ralsanex.FastReporter.LinkViewData.LinkViewData.Selection selectionType)
        {
            // This keeps the same priority and first-only rules as the overload above, and also
            // forwards the selection index and type.
            if (olmData.PMMeasures.Count > 0)
            {
                List<IMeasure> measurements = new List<IMeasure>();
                foreach (Ralsanex.Kernos.Optical.PMMeasure pmMeasurement in olmData.PMMeasures)
                {
                    measurements.Add(pmMeasurement);
                }
                foreach (OlmMeasurement olmMeasurement in olmData.OlmMeasures)
                {
                    tm = new OlmMeasurementDataBuilder(new FastReporter.LinkViewData.LinearViewData.MeasurementPair(olmMeasurement, measurements));
                    linkView.SetElements(tm, selectionIndex, selectionType);
                    break;
                }
            }
            else if (olmData.OlmBidirectionalMeasures.Count > 0)
            {
                tm = new OlmBiDirectionalMeasurementDataBuilder(new FastReporter.LinkViewData.LinearViewData.MeasurementPair(olmData.OlmBidirectionalMeasures[0]));
                linkView.SetElements(tm, selectionIndex, selectionType);
            }
            else if (olmData.OlmMeasures.Count > 0)
            {
                foreach (OlmMeasurement olmMeasurement in olmData.OlmMeasures)
                {
                    tm = new OlmMeasurementDataBuilder(new FastReporter.LinkViewData.LinearViewData.MeasurementPair(olmMeasurement));
                    linkView.SetElements(tm, selectionIndex, selectionType);
                    break;
                }
            }
            return tm;
        }

        private static Image GetEntireLinkViewReportImage(LinkView linkView)
        {
            // Widens the view to the rightmost element + 120 (or the current width + 120 on -1),
            // and unlike GetReportImage leaves the height unchanged.
            int rightmostPoint = linkView.LinkCompositeView.AdjustLinkViewForReport();
            if (rightmostPoint == -1)
            {
                linkView.Width = linkView.Width + 120;
            }
            else
            {
                linkView.Width = rightmostPoint + 120;
            }

            linkView.LinkCompositeView.ReDrawNavigators();

            return GetSnapImageOfLinkView(linkView);
        }

        /// <summary>
        /// Static counterpart of GetSnapImage. It has the same size checks, and the composite view
        /// is always brought to the front again in finally.
        /// </summary>
        private static Image GetSnapImageOfLinkView(LinkView linkView)
        {
            if (linkView.Width <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid size of Bitmap");
            }
            else if (linkView.Height <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid size of Bitmap");
            }

            Bitmap returnImage = new Bitmap(linkView.Width, linkView.Height);

            try
            {

                // sending link view back to draw on back color
                linkView.LinkCompositeView.SendBack();

                linkView.DrawToBitmap(returnImage, linkView.ClientRectangle);
            }
            catch (ArgumentException argumentException)
            {

                throw new System.ArgumentException(argumentException.Message);
            }
            catch (System.OutOfMemoryException outOfMemoryException)
            {

                throw new System.OutOfMemoryException(outOfMemoryException.Message);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception(exception.Message);
            }

            finally
            {
                // sending link view resend to display as normal
                linkView.LinkCompositeView.BringFront();
            }

            return returnImage;
        }

        /// <summary>
        /// Initial LinkView settings for report snapshot creation
        /// </summary>
        /// <param name="linkView">Link view instance</param>
        /// <param name="showGlobalResult">flag to show global results or not</param>
        /// <param name="showPowerMeterResult">flag to power meter results or not</param>
        /// <param name="linkViewSize">LinkView size</param>
        /// <param name="displayUnit">Display unit</param>
        private static void InitLinkViewSettings(LinkView linkView, bool showGlobalResult, bool showPowerMeterResult, Size linkViewSize, Unit displayUnit)
        {
            linkView.FiberSectionEnabled = true;
            linkView.ElementSelectionPixelRangeOverView = 3;
            linkView.Dock = DockStyle.Fill;
            linkView.FocusColorRequired = false;
            linkView.LinkOverViewVisisble = true;
            linkView.LinkDetailsViewVisible = showGlobalResult;
            linkView.PowerMeterResultVisible = showPowerMeterResult;
            linkView.Size = linkViewSize;
            linkView.DistanceUnit = displayUnit;
            linkView.ShowNavigationButtons = true;
        }

        /// <summary>
        /// Initial LinkView formatting settings for report snapshot creation
        /// </summary>
        /// <param name="linkView">Link view instance</param>
        /// <param name="formattingType">Usable or Real formatting</param>
        /// <param name="positionOrDistancePrecision">position and distance precision</param>
        private static void InitLinkViewFormattingSettings(LinkView linkView, FastReporter.LinkViewData.LinkViewData.FormattingType formattingType, int? positionOrDistancePrecision)
        {
            linkView.DisplayFormattingType = formattingType;
            linkView.PositionOrDistancePrecision = positionOrDistancePrecision;
        }


        /// <summary>
        /// Initial LinkView settings for report snapshot creation
        /// </summary>
        /// <param name="linkView">Link view instance</param>
        /// <param name="showGlobalResult">flag to show global results or not</param>
        /// <param name="showPowerMeterResult">flag to power meter results or not</param>
        /// <param name="linkViewSize">linkview size</param>
        /// <param name="minimumSize">minimum size</param>
        /// <param name="displayUnit">Display unit</param>
        private static void InitLinkViewSettings(LinkView linkView, bool showGlobalResult, bool showPowerMeterResult, Size linkViewSize, Size minimumSize, Unit displayUnit)
        {
            linkView.FiberSectionEnabled = true;
            linkView.ElementSelectionPixelRangeOverView = 3;
            linkView.Dock = DockStyle.Fill;
            linkView.FocusColorRequired = false;
            // Unlike the other overload, this one leaves the overview visibility and the
            // navigation buttons as they are.
            linkView.MinimumSize = minimumSize;
            linkView.LinkDetailsViewVisible = showGlobalResult;
            linkView.PowerMeterResultVisible = showPowerMeterResult;
            linkView.Size = linkViewSize;
            linkView.DistanceUnit = displayUnit;

        }

        /// <summary>
        /// Returns the snapshot image of the Linkview displaying overall trace and selected element information
        /// </summary>
        /// <param name="data">olm data</param>
        /// <param name="imageWidth">Image width</param>
        /// <param name="minimumWidth">minimum width</param>
        /// <param name="displayUnit">display unit</param>
        /// <returns>Image</returns>
        public static Image GetReportImage(object data, int imageWidth, int minimumWidth, Unit displayUnit)
        {
            LinkView linkView = new LinkView();

            try
            {
                OlmData olmData = data as OlmData;
                // The data is expected to be OlmData; anything else throws inside the try and the
                // result is null.
                if (olmData.HasOlmResult)
                {
                    InitLinkViewSettings(linkView, false, false, new Size(imageWidth, 160), new Size(minimumWidth, 160), displayUnit);
                    ITargetMeasurement tm = null;
                    tm = SetLinkViewData(linkView, olmData, tm);

                    return linkView.GetReportImage();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                linkView.Dispose();
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the last link element that was selected. It returns 0 if the LinkView doesn't have any element.
        /// </summary>
        public int LastLinkElementSelected
        {
            // Returns 0 when there are no elements, as the composite view reports it.
            get
            {
                return LinkCompositeView.LastLinkElementSelected;
            }
            set
            {
                // With elements present, a value from 0 to Count (inclusive) is accepted and any
                // other value is ignored. Without elements, only -1 is kept and everything else
                // becomes 0.
                if (this.TargetMeasurement != null && this.TargetMeasurement.LinkViewSpecific.ElementsLinkedList.Count > 0)
                {
                    if (value <= this.TargetMeasurement.LinkViewSpecific.ElementsLinkedList.Count && value >= 0)
                    {
                        this.LinkCompositeView.LastLinkElementSelected = value;
                    }
                }
                else
                {
                    if (value == -1)
                    {
                        this.LinkCompositeView.LastLinkElementSelected = value;
                    }
                    else
                    {
                        this.LinkCompositeView.LastLinkElementSelected = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a Boolean indicating wheter the last link element that was selected is required or not
        /// </summary>
        public bool RequiredlastLinkElementSelected
        {
            get
            {
                return LinkCompositeView.RequiredlastLinkElementSelected;
            }
            set
            {
                LinkCompositeView.RequiredlastLinkElementSelected = value;
            }
        }
        /// <summary>
        /// Gets or sets the Link View Focus Boarder Thickness.
        /// </summary>
        public int FocusBoarderThickness
        {
            get
            {
                return this.focusBoarderThickness;
            }
            set
            {
                // Only thicknesses from 3 to 9 are accepted; other values leave the thickness
                // unchanged.
                if ((value >= 3) & (value < 10))
                {
                   this.focusBoarderThickness = value;
                }               
            }
        }

        /// <summary>
        /// Get or Sets a Boolen that indicates whether LinkView selection color should be displayed or not.
        /// </summary>
        public bool FocusColorRequired { get; set; }
        
        /// <summary>
        /// Property that gets and sets the value of Focus Color.
        /// </summary>
        public Color FocusColor { get; set; } = Constant.SelectedHighlightColor;

        /// <summary>
        /// Gets or sets the distance unit
        /// </summary>
        public Unit DistanceUnit
        {
            get
            {
                return this.distanceUnit;
            }

            set
            {
                // The unit reaches the formatter through a static ValueFormatter call, then the
                // overview and the composite view. Setting the same unit again only updates the formatter.
                Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetDistanceUnit(value);
                if (this.distanceUnit != value)
                {
                    this.distanceUnit = value;
                    linkOverView.DistanceUnit = value;
                    this.LinkCompositeView.DistanceUnit = value;
                }

            }
        }

        /// <summary>
        /// Gets the percision of loss
        /// </summary>
        public int LossPrecision { get; set; } = 2;

        /// <summary>
        /// Gets the precision of Reflectance
        /// </summary>
        public int ReflectancePrecision { get; set; } = 2;

        /// <summary>
        /// Gets the precision of Attenuation
        /// </summary>
        public int AttenuationPrecision { get; set; } = 2;

        /// <summary>
        /// This property provides the interface to configure the selection range in the LinkOverview control
        /// </summary>
        public int ElementSelectionPixelRangeOverView
        {
            get
            {
                return this.linkOverView.ElementSelectionPixel;
            }

            set
            {
                // Only values from 1 to 9 are accepted; other values are ignored.
                if (value > 0 && value < 10)
                {
                    this.linkOverView.ElementSelectionPixel = value;
                }

            }
        } 

        /// <summary>
        /// This property has no effect.
        /// </summary>
        public bool PropagationDelayVisible
        {
            set
            {
            }
        }

        /// <summary>
        /// Gets and sets the Fiber Section Enabled property
        /// </summary>
        public bool FiberSectionEnabled
        {
            get
            {
                return LinkCompositeView.FiberSectionEnabled;
            }

            set
            {
                LinkCompositeView.FiberSectionEnabled = value;
            }
        }

        /// <summary>
        /// Gets and sets Target Measurement
        /// </summary>
        public ITargetMeasurement TargetMeasurement { get; internal set; }

        /// <summary>
        /// Sets and gets a Boolean value to enable or disable the power meter result
        /// </summary>
        public bool PowerMeterResultVisible
        {
            get
            {
                return linkDetailView.PowerMeterResultVisible;
            }

            set
            {
                linkDetailView.PowerMeterResultVisible = value;
            }
        }

        /// <summary>
        /// Sets and gets a Boolean value to enable or disable the Link Detail View i.e.
        /// the Link Length, OTDR meters and End Intrinsi Loss.
        /// </summary>
        public bool LinkDetailsViewVisible
        {
            get { return linkGlobalResultVisible; }

            set
            {
                // Hiding sets the panel height to 0. Showing restores the height captured in
                // InitializeLinkView, so a height changed elsewhere in between is not kept.
                if (linkGlobalResultVisible != value)
                {
                    linkGlobalResultVisible = value;
                    if (linkGlobalResultVisible)
                    {                        
                        pnlLinkDetailView.Height = linkDetailViewHeight;
                    }
                    else
                    {                       
                        pnlLinkDetailView.Height = 0;
                    }                
                }
            }
        }

        /// <summary>
        /// Sets and gets a Boolean value to enable or disable the Link Over View Details
        /// </summary>
        public bool LinkOverViewVisisble
        {
            get { return linkOverViewVisible; }

            set
            {                
                // Works the same way as LinkDetailsViewVisible, using the overview height captured
                // at start-up.
                if (linkOverViewVisible != value)
                {
                    linkOverViewVisible = value;
                    if (linkOverViewVisible)
                    {                        
                        pnlLinkOverView.Height = linkOverViewHeight;
                    }
                    else
                    {                      
                        pnlLinkOverView.Height = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sets and gets a Boolean value to enable or disable a link elemenet context menu.
        /// </summary>
        public bool LinkElementContextMenuRequired
        {
            get
            {
                return LinkCompositeView.ContextMenuRequired;
            }
            set
            {
                LinkCompositeView.ContextMenuRequired = value;
            }
        }

        /// <summary>
        /// Gets the link element count
        /// </summary>
        public int LinkElementsCount
        {
            get
            {
                int count = 0;
                // A single target measurement takes priority over a multi measurement. With
                // neither set, the count is 0.
                if (this.TargetMeasurement != null)
                {
                     count = this.TargetMeasurement.LinkViewSpecific.ElementsLinkedList.Count;
                }
                else if (this.TargtetMultiMeasurement != null)
                {
                    count = this.TargtetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Count;
                }

                return count;
            }
        }
    
        /// <summary>
        /// Returns a Boolean indicating wheteher any link element was selected during acquisition.
        /// </summary>
        public bool LinkElementSelectedDuringAcquisition
        {
            get
            {
                return this.LinkCompositeView.IsLinkElementAlreadySelectedDuringAcquisition;
            }
            set
            {
                this.LinkCompositeView.IsLinkElementAlreadySelectedDuringAcquisition = value;
            }
        }

        /// <summary>
        /// Returns a Boolean indicating wheteher any link element section was selected during acquisition.
        /// </summary>
        public bool LinkElementSectionSelectedDuringAcquisition
        {
            get
            {
                return this.LinkCompositeView.IsLinkElementSectionAlreadySelectedDuringAcquisition;
            }
            set
            {
                this.LinkCompositeView.IsLinkElementSectionAlreadySelectedDuringAcquisition = value;
            }
        }

        /// <summary>
        /// Attribute to fire the wave files when link elements are selected.
        /// </summary>
        public bool EnableSoundFunctionalities
        {
            get
            {
                return this.enableSoundFunctionalities;
            }
            set
            {
                // The flag is kept here and also pushed to the composite view, which is where the
                // sounds are raised.
                this.enableSoundFunctionalities = value;
                this.LinkCompositeView.EnableSoundFunctionalities = value;
            }
        }

        /// <summary>
        /// Gets and sets selection type
        /// </summary>
        public FastReporter.LinkViewData.LinkViewData.Selection SelectionType
        {
            get
            {
                return this.selectionType;
            }
            set
            {
                this.selectionType = value;
                this.LinkCompositeView.SelectionType = value;
            }
        }

        /// <summary>
        /// Gets the Previous selection type
        /// </summary>
        public FastReporter.LinkViewData.LinkViewData.Selection PreviousSelectionType
        {
            get
            {
                return this.LinkCompositeView.PreviousSelectionType;
            }
        }

        /// <summary>
        /// Gets the last selected link element position during acquistion
        /// </summary>
        public double LastSelectedLinkElementPositionDuringAcquistion
        {
            get
            {
                return this.LinkCompositeView.LastSelectedLinkElementPosition;
            }
            set
            {
                this.LinkCompositeView.LastSelectedLinkElementPosition = value;
            }
        }

        /// <summary>
        /// Gets and sets Show Link Element Tooltip flag
        /// </summary>
        public bool ShowLinkElementTooltip
        {
            get
            {
                return this.LinkCompositeView.ShowLinkElementTooltip;
            }
            set
            {
                this.LinkCompositeView.ShowLinkElementTooltip = value;
            }
        }

        /// <summary>
        /// Gets Target Multi Measurement
        /// </summary>
        public ITargtetMultiMeasurement TargtetMultiMeasurement { get; internal set; }

        /// <summary>
        /// Gets and set link Element control positions
        /// </summary>
        internal Dictionary<int, int> LinkElementControlPositions { get; private set; }

        /// <summary>
        /// Gets and sets SameDistanceBetweenElements used for Link View look
        /// </summary>
        public bool SameDistanceBetweenElements
        {
            get
            {
                return LinkCompositeView.SameDistanceBetweenElements;
            }
            set
            {
                LinkCompositeView.SameDistanceBetweenElements = value;
            }
        }

        /// <summary>
        /// Gets and sets ElementSize used for Link View look
        /// </summary>
        public FastReporter.LinkViewData.LinkViewData.ElementSize ElementSize
        {
            get
            {
                return LinkCompositeView.ElementDisplaySize;
            }
            set
            {
                LinkCompositeView.ElementDisplaySize = value;
            }
        }

        /// <summary>
        /// Gets and sets ShowNavigationButtons used for Link View look
        /// </summary>
        public bool ShowNavigationButtons
        {
            get
            {
                return LinkCompositeView.ShowNavigationButtons;
            }

            set
            {
                LinkCompositeView.ShowNavigationButtons = value;
            }
        }

        /// <summary>
        /// Gets and sets DisplayLinkElementSectionLength used for Link View look
        /// </summary>
        public bool DisplayLinkElementSectionLength
        {
            get
            {
                return LinkCompositeView.ShowLinkElementSectionLength;
            }

            set
            {
                LinkCompositeView.ShowLinkElementSectionLength = value;
            }
        }

        /// <summary>
        /// Gets and sets ScrollingSupported used for Link View look
        /// </summary>
        public bool ScrollingSupported
        {
            get
            {
                return LinkCompositeView.ScrollingSupported;
            }
            set
            {
                LinkCompositeView.ScrollingSupported = value;
            }
        }

        /// <summary>
        /// Gets and sets ShowElementNumber used for Link View look
        /// </summary>
        public bool ShowElementNumber
        {
            get
            {
                return LinkCompositeView.ShowElementNumber;
            }
            set
            {
                LinkCompositeView.ShowElementNumber = value;
            }
        }

        /// <summary>
        /// Gets and sets ShowElementOccurence used for Link View look
        /// </summary>
        public bool ShowElementOccurence
        {
            get
            {
                return LinkCompositeView.ShowElementOccurence;
            }
            set
            {
                LinkCompositeView.ShowElementOccurence = value;
            }
        }

        /// <summary>
        /// Gets and sets DisplayElementPosition used for Link View look
        /// </summary>
        public bool DisplayElementPosition
        {
            get
            {
                return LinkCompositeView.DisplayElementPosition;
            }

            set
            {
                LinkCompositeView.DisplayElementPosition = value;
            }
        }

        /// <summary>
        /// Gets and sets DisplayScrollBar used for Link View look
        /// </summary>
        public bool DisplayScrollBar
        {
            get
            {
                return LinkCompositeView.DisplayScrollBar;
            }
            set
            {
                LinkCompositeView.DisplayScrollBar = value;
            }
        }

        /// <summary>
        /// Gets and sets LeftNavigationPanelWidth used for Link View look
        /// </summary>
        public int LeftNavigationPanelWidth
        {
            get
            {
                return LinkCompositeView.LeftNavigationPanelWidth;
            }
            set
            {
                LinkCompositeView.LeftNavigationPanelWidth = value;
            }
        }

        /// <summary>
        /// Gets and sets RightNavigationPanelWidth used for Link View look
        /// </summary>
        public int RightNavigationPanelWidth
        {
            get
            {
                return LinkCompositeView.RightNavigationPanelWidth;
            }
            set
            {
                LinkCompositeView.RightNavigationPanelWidth = value;
            }
        }

        internal List<LinkElementControl> LinkElementControls
        {
            get
            {
                return LinkCompositeView.LinkElementControls;
            }
        }

        internal List<LinkElementSection> LinkElementSections
        {
            get
            {
                return LinkCompositeView.LinkElementSections;
            }
        }

        internal bool DisplayLinkLength
        {
            get
            {
                return LinkCompositeView.DisplayLinkLength;
            }
            set
            {
                LinkCompositeView.DisplayLinkLength = value;
            }
        }

        internal bool ElementExpansionRequired
        {
            get
            {
                return LinkCompositeView.ElementExpansionRequired;
            }
            set
            {
                LinkCompositeView.ElementExpansionRequired = value;
            }
        }

        /// <summary>
        /// Gets and Sets the back color
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                this.LinkCompositeView.BackColor = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Link View Display Formatting property
        /// </summary>
        /// <value>FastReporter.LinkViewData.LinkViewData.FormattingType</value>
        public Ralsanex.FastReporter.LinkViewData.LinkViewData.FormattingType DisplayFormattingType
        {
            get
            {
                return this.displayType;
            }
            set
            {
                // Like DistanceUnit, this setting reaches the formatter through a static
                // ValueFormatter call.
                this.displayType = value;
                Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetFormattingType(this.displayType);
            }
        }

        /// <summary>
        /// Gets or Sets the Link View position or Distance Precision property
        /// </summary>
        /// <value>int?</value>
        public int? PositionOrDistancePrecision
        {
            get
            {
                return this.positionOrDistancePrecision;
            }
            set
            {
                // A null precision is passed on to the formatter as it is.
                this.positionOrDistancePrecision = value;
                Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetDistancePrecision(this.positionOrDistancePrecision);
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Sets focus on the Link View
        /// </summary>
        public void SetFocus()
        {
            if (this.LinkCompositeView != null)
            {
                this.LinkCompositeView.SetFocus();
            }

        }

        /// <summary>
        /// This method will unselect any selcted link element or section
        /// </summary>
        internal void DoUnSelectPreviousSelection()
        {
            if (this.LinkCompositeView != null)
            {
                this.LinkCompositeView.DoUnSelectPreviousSelection();
            }
        }

        internal void SetSelectedElementIndex(int index)
        {
            if (this.LinkCompositeView != null)
            {
                this.LinkCompositeView.SetSelectedElementIndex(index);
            }
        }

        internal void SetSelectedSectionIndex(int index)
        {
            if (this.LinkCompositeView != null)
            {
                this.LinkCompositeView.SetSelectedSectionIndex(index);
            }
        }

        internal void SelectElement(FastReporter.LinkViewData.LinkViewData.ElementList list)
        {
            if (this.LinkCompositeView != null)
            {
                this.LinkCompositeView.SelectElement(list);
            }
        }

        internal void SelectSection(FastReporter.LinkViewData.LinkViewData.ElementList list)
        {
            if (this.LinkCompositeView != null)
            {
                this.LinkCompositeView.SelectSection(list);
            }
        }

        /// <summary>
        /// Resets the LinkView Display according to the size specified.
        /// </summary>
        /// <param name="compositeViewSize">New Link View Size</param>
        internal void ResetCompositeSize(Size compositeViewSize)
        {
            // With the overview hidden, the composite panel moves to the top and the whole control
            // takes the requested size.
            if (!this.linkOverViewVisible)
            {
                this.pnlLinkOverView.Height = 0;
                this.pnlLinkCompositeView.Location = new Point(0, 0);
                int width = compositeViewSize.Width;
                this.Size = new Size(width, compositeViewSize.Height);
                this.pnlLinkCompositeView.Size = new Size(width, compositeViewSize.Height);
                this.LinkCompositeView.ResetSize(compositeViewSize);
            }
            else
            {
                this.pnlLinkCompositeView.Size = compositeViewSize;
                this.LinkCompositeView.ResetSize(compositeViewSize);
            }

            // The detail panel always collapses here, whichever branch ran.
            this.pnlLinkDetailView.Height = 0;
        }

        internal void ScrollHorizontal(int position)
        {
            this.LinkCompositeView.ScrollHorizontal(position);
        }

        /// <summary>
        /// This method sends the Link View back, so that further it can be used to draw in image of Link View.
        /// </summary>
        internal void SendBack()
        {
            this.LinkCompositeView.SendBack();
        }

        /// <summary>
        /// This method brings back the Link View to the front
        /// </summary>
        internal void BringFront()
        {
            this.LinkCompositeView.BringFront();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the Target measurement data to the LinkView object.
        /// </summary>
        /// <param name="targetMultiMeasurement">Target Measurement Data</param>
        public void SetElements(ITargtetMultiMeasurement targetMultiMeasurement)
        {
            if (targetMultiMeasurement != null)
            {
                // Every multi-measurement entry point forces the ISTP_Analysis mode before the
                // data source is set.
                targetMultiMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = FastReporter.LinkViewData.LinkViewData.TargetMode.ISTP_Analysis;
                this.SetLinkViewDataSource(targetMultiMeasurement);              
            }            
        }

        /// <summary>
        /// Sets the target measurement to a Link View control
        /// </summary>
        /// <param name="targetMultiMeasurement">target multi measurement</param>
        /// <param name="visibleRange">Visible range</param>
        internal void SetElements(ITargtetMultiMeasurement targetMultiMeasurement, VisibleRange visibleRange)
        {
            if (targetMultiMeasurement != null)
            {
                targetMultiMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = FastReporter.LinkViewData.LinkViewData.TargetMode.ISTP_Analysis;
                this.SetLinkViewDataSource(targetMultiMeasurement, visibleRange);
            }
        }

        /// <summary>
        /// Sets the target measurement to a Link View control
        /// </summary>
        /// <param name="targetMultiMeasurement">target multi measurement</param>
        /// <param name="visibleRange">Visible range</param>
        /// <param name="list">element list</param>
        internal void SetElements(ITargtetMultiMeasurement targetMultiMeasurement, VisibleRange visibleRange, FastReporter.LinkViewData.LinkViewData.ElementList list)
        {
            if (targetMultiMeasurement != null)
            {
                targetMultiMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = FastReporter.LinkViewData.LinkViewData.TargetMode.ISTP_Analysis;
                this.SetLinkViewDataSource(targetMultiMeasurement, visibleRange, list);
            }
        }

        /// <summary>
        /// Sets the target measurement data to the Link View. The view focuses on the element to 
        /// be selected.
        /// </summary>
        /// <param name="targetMeasurement">target measurement</param>
        /// <param name="elementToBeSelected">element to be selected</param>
        public void SetElements(ITargtetMultiMeasurement targetMultiMeasurement, int elementToBeSelected)
        {
            if (targetMultiMeasurement != null)
            {
                targetMultiMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = FastReporter.LinkViewData.LinkViewData.TargetMode.ISTP_Analysis;
                this.SetLinkViewDataSource(targetMultiMeasurement, elementToBeSelected);
            }
        }

        /// <summary>
        /// Sets the Target measurement data to the LinkView object.
        /// </summary>
        /// <param name="targetMeasurement">Target measurement object</param>
        public void SetElements(ITargetMeasurement targetMeasurement)
        {
            if (targetMeasurement != null)
            {
                targetMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = FastReporter.LinkViewData.LinkViewData.TargetMode.ISTP_Analysis;                
                SetLinkViewDataSource(targetMeasurement);                
            }
        }

        /// <summary>
        /// Sets the target measurement and Target Mode to the Link View
        /// </summary>
        /// <param name="mode">Defines what kind of results it will make the Link View to show</param>
        /// <param name="targetMeasurement">Target measurement object</param>
        public void SetElements(FastReporter.LinkViewData.LinkViewData.TargetMode mode, ITargetMeasurement targetMeasurement)
        {
            if (targetMeasurement != null)
            {
                // These overloads set the caller's mode instead of ISTP_Analysis.
                targetMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = mode;
                this.SetLinkViewDataSource(targetMeasurement);
            }
        }

        /// <summary>
        /// Sets the target measurement and Target Mode to the Link View
        /// </summary>
        /// <param name="mode">Defines what kind of results it will make the Link View to show</param>
        /// <param name="targetMeasurement">Target measurement object</param>
        /// <param name="acquisitionCompleted">Denotes whether acquision is completed or not</param>
        public void SetElements(FastReporter.LinkViewData.LinkViewData.TargetMode mode, ITargetMeasurement targetMeasurement, bool acquisitionCompleted)
        {
            if (targetMeasurement != null)
            {
                targetMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = mode;
                // AcquisitionCompleted has to be set before the data source is set, because the
                // troubleshooting branch in SetLinkViewDataSource reads it.
                targetMeasurement.LinkViewSpecific.LinkInformation.AcquisitionCompleted = acquisitionCompleted;
                this.SetLinkViewDataSource(targetMeasurement);
            }
        }

        /// <summary>
        /// Sets the target measurement data to the Link View. The view focuses on the element to 
        /// be selected.
        /// </summary>
        /// <param name="targetMeasurement">target measurement</param>
        /// <param name="elementToBeSelected">element to be selected</param>
        public void SetElements(ITargetMeasurement targetMeasurement, int elementToBeSelected)
        {
            if (targetMeasurement != null)
            {
                targetMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = FastReporter.LinkViewData.LinkViewData.TargetMode.ISTP_Analysis;                
                this.SetLinkViewDataSource(targetMeasurement, elementToBeSelected);                
            }
        }

        /// <summary>
        /// Sets the target measurement and Target Mode to the Link View and selects the element to be set.
        /// </summary>
        /// <param name="mode">Defines what kind of results it will make the Link View to show</param>
        /// <param name="targetMeasurement">Target measurement object</param>
        /// <param name="elementToBeSelected">element to be selected</param>
        public void SetElements(ITargetMeasurement targetMeasurement, int elementToBeSelected, FastReporter.LinkViewData.LinkViewData.TargetMode mode)
        {
            if (targetMeasurement != null)
            {
                targetMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = mode;
                this.SetLinkViewDataSource(targetMeasurement, elementToBeSelected);
            }
        }

        /// <summary>
        /// Sets the target measurement data to the Link View. The view focuses on the 
        /// target Element list to select.
        /// </summary>
        /// <param name="targetMeasurement">target measurement</param>
        /// <param name="targetElementList">target element list</param>
        public void SetElements(ITargetMeasurement targetMeasurement, FastReporter.LinkViewData.LinkViewData.ElementList targetElementList)
        {
            // A null element list is ignored, the same as a null measurement.
            if (targetMeasurement != null && targetElementList != null)
            {
                targetMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = FastReporter.LinkViewData.LinkViewData.TargetMode.ISTP_Analysis;
                this.SetLinkViewDataSource(targetMeasurement, targetElementList);
            }
        }

        /// <summary>
        /// Sets the target measurement and Target Mode to the Link View. The view focuses on the 
        /// target Element list to select.
        /// </summary>
        /// <param name="targetMeasurement">target measurement</param>
        /// <param name="targetElementList">target element list</param>
        /// <param name="mode">Defines what kind of results it will make the Link View to show</param>
        public void SetElements(ITargetMeasurement targetMeasurement, FastReporter.LinkViewData.LinkViewData.ElementList targetElementList, FastReporter.LinkViewData.LinkViewData.TargetMode mode)
        {
            if (targetMeasurement != null && targetElementList != null)
            {
                targetMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = mode;
                this.SetLinkViewDataSource(targetMeasurement, targetElementList);
            }
        }

        /// <summary>
        /// Sets the target measurement to the Link View control and
        /// select the link element or link Section based on the slection index and selection type.
        /// </summary>
        /// <param name="targetMeasurement">target measurement</param>
        /// <param name="selectionIndex">selection index</param>
        /// <param name="selectionType">selection type</param>
        public void SetElements(ITargetMeasurement targetMeasurement, int selectionIndex, FastReporter.LinkViewData.LinkViewData.Selection selectionType)
        {
            if (targetMeasurement != null)
            {
                targetMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode = FastReporter.LinkViewData.LinkViewData.TargetMode.ISTP_Analysis;
                this.SetLinkViewDataSource(targetMeasurement, selectionIndex, selectionType);
            }
        }

        /// <summary>
        /// Allows the Host to add new link element to the target measurement data in run-time
        /// </summary>
        /// <param name="sourceElement">Link element to be added</param>
        /// <param name="previousElement">The element for which the new link elemen to be attached</param>
        public void AddLinkElement(FastReporter.LinkViewData.Interfaces.IElement sourceElement, FastReporter.LinkViewData.Interfaces.IElement previousElement)
        {

        }
        
        /// <summary>
        /// Allows the Host to add new sub-element to the target measurement data in run-time
        /// </summary>
        /// <param name="sourceSubelement">The sub-element to be added</param>
        /// <param name="targetElement">The target element for which the sub-element to be attached.</param>
        public void AddSubElement(ISubElement sourceSubelement, FastReporter.LinkViewData.Interfaces.IElement targetElement)
        {

        }

        /// <summary>
        /// Allows the host to add set of sub-elements on single shot
        /// </summary>
        /// <param name="sourceSubElement">The source sub-element to be added</param>
        /// <param name="targetElementList">The target element list for which the sub-element to be attached</param>
        public void AddSubElements(ISubElement sourceSubElement, FastReporter.LinkViewData.LinkViewData.ElementList targetElementList)
        {

        }

        /// <summary>
        /// Allows the host to remove elements
        /// </summary>
        /// <param name="targetElement">The target element to be removed</param>
        public void RemoveElement(FastReporter.LinkViewData.Interfaces.IElement targetElement)
        {

        }

        /// <summary>
        /// Allows the host to remove set of elements
        /// </summary>
        /// <param name="targetElements">The target elements to be removed</param>
        public void RemoveElements(FastReporter.LinkViewData.LinkViewData.ElementList targetElements)
        {

        }

        /// <summary>
        /// Refreshes a particular element data and update the elements in the LinkView
        /// </summary>
        /// <param name="element"></param>
        public void RefreshLinkElement(FastReporter.LinkViewData.Interfaces.IElement element)
        {
            // Does nothing when there is no element, no single target measurement, or the
            // measurement has no elements. Multi measurements are not refreshed here.
            if (element != null && this.TargetMeasurement != null && !this.TargetMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
            {

                if (element.IsSubElement)
                {
                    // When refreshing a sub-element changes its group status, the whole view is
                    // redrawn. Otherwise only that element is updated.
                    FastReporter.LinkViewData.LinkViewData.Status previousGroupStatus = element.GroupStatus;
                    this.TargetMeasurement.RefreshLinkElement(element);
                    if (previousGroupStatus != element.GroupStatus)
                    {
                        this.RefreshLinkView();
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

        /// <summary>
        /// Refreshes all the elements in the LinkView
        /// </summary>
        public void RefreshLinkView()
        {
            // Only one of the two measurement kinds is refreshed, and the single one takes
            // priority. The detail view is refreshed only for a single measurement whose global
            // results are shown.
            if (this.TargetMeasurement != null)
            {
                if (!this.TargetMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    this.TargetMeasurement.RefreshMeasurements();
                    this.LinkCompositeView.RefreshLinkElements();
                    this.linkOverView.RefreshLinkOverView();
                    if (this.linkGlobalResultVisible)
                    {
                        this.linkDetailView.RefreshLinkDetailView(this.TargetMeasurement.LinkViewSpecific.LinkInformation);
                    }
                }
            }
            else if (this.TargtetMultiMeasurement != null)
            {
                if (!this.TargtetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    this.TargtetMultiMeasurement.RefreshMeasurements();
                    this.LinkCompositeView.RefreshLinkElements();
                    this.linkOverView.RefreshLinkOverView();                
                }
            }
        }

        /// <summary>
        /// Sets the Link View Selection Color
        /// </summary>
        internal void SetFocusColor()
        {
            // With FocusColorRequired set but no elements, neither the border nor the selected
            // flag changes.
            if (this.FocusColorRequired)
            {
                if (this.TargetMeasurement != null && this.TargetMeasurement.LinkViewSpecific.ElementsLinkedList.Count > 0)
                {
                    this.linkViewSelected = true;
                    this.pnlOuterBoarder.BackColor = this.FocusColor;
                }
            }
            else
            {
                this.linkViewSelected = false;
                this.pnlOuterBoarder.BackColor = this.BackColor;
            }
        }

        /// <summary>
        /// Sets the Link View SelectionColor to BackColor.
        /// </summary>
        internal void KillFocusColor()
        {
            // The back color is taken back from the composite view, so the border returns to the
            // view's own color.
            this.BackColor = this.LinkCompositeView.BackColor;
            this.linkViewSelected = false;
            this.pnlOuterBoarder.BackColor = this.BackColor;
        }

        /// <summary>
        /// Releases the instance of target measurement object associated to the LinkView control
        /// </summary>
        public void Clear()
        {
            this.Clear(true);
        }

        /// <summary>
        /// Gets the link element control location based on element type and index
        /// </summary>
        /// <param name="selctionType">selection type</param>
        /// <param name="index">index</param>
        /// <returns>location</returns>
        public Point GetControlLocation(FastReporter.LinkViewData.LinkViewData.Selection selctionType, int index)
        {
            return this.LinkCompositeView.GetControlLocation(selctionType, index);
        }

        /// <summary>
        /// Selects a particular link element. 
        /// </summary>
        /// <param name="element">the element that gets selected</param>
        public void SelectElement(IBaseElement element)
        {
            // The previous selection is cleared first so that only one element or section stays
            // selected. The overview is refreshed afterwards to mirror the new selection.
            this.LinkCompositeView.DoUnSelectPreviousSelection();
            this.LinkCompositeView.SelectElement(element);
            if (this.linkOverView != null)
            {
                this.linkOverView.RefreshLinkOverView();
            }
        }

        /// <summary>
        /// Selects the element based on the position passed.
        /// </summary>
        /// <param name="position">position of the element</param>
        /// <returns>Selected element</returns>
        public IBaseElement SelectElement(double position)
        {
            this.LinkCompositeView.DoUnSelectPreviousSelection();
            // Returns whatever the composite view finds at that position.
            IBaseElement returnElement = this.LinkCompositeView.SelectElement(position);
            if (this.linkOverView != null)
            {
                this.linkOverView.RefreshLinkOverView();
            }

            return returnElement;
        }

        /// <summary>
        /// Selects the section element
        /// </summary>
        /// <param name="element">section link element</param>
        public void SelectSection(IBaseElement element)
        {
            this.LinkCompositeView.DoUnSelectPreviousSelection();
            this.LinkCompositeView.SelectSection(element);
            if (this.linkOverView != null)
            {
                this.linkOverView.RefreshLinkOverView();
            }
        }

        #endregion

        #region Event Raisers

        protected virtual void OnFiberSecionSelectionStarted(FiberSectionSelectedEventArgs e)
        {
            if (this.FiberSectionSelectionStarted != null)
            {
                this.FiberSectionSelectionStarted(this, e);
            }
        }

        protected virtual void OnLinkElementSelectionStarted(LinkElementEventArgs e)
        {
            if (this.LinkElementSelectionStarted != null)
            {
                this.LinkElementSelectionStarted(this, e);
            }
        }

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

        protected virtual void OnFiberElementDropped(EventArgs fiberSectionSelectedEventArgs)
        {
            if (this.FiberElementDropped != null)
            {
                this.FiberElementDropped(this, fiberSectionSelectedEventArgs);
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

        protected virtual void OnLinkElementControlMouseDown(object sender, MouseEventArgs e)
        {
            if (this.LinkElementControlMouseDown != null)
            {
                this.LinkElementControlMouseDown(sender, e);
            }
        }

        protected virtual void OnLinkElementControlMouseUp(object sender, MouseEventArgs e)
        {
            if (this.LinkElementControlMouseUp != null)
            {
                this.LinkElementControlMouseUp(sender, e);
            }
        }

        protected virtual void OnSelectedLinkElementMouseMove(object sender, MouseEventArgs e)
        {
            if (this.SelectedLinkElementMouseMove != null)
            {
                this.SelectedLinkElementMouseMove(sender, e);
            }
        }

        protected virtual void OnLinkElementSectionMouseDown(object sender, MouseEventArgs e)
        {
            if (this.LinkElementSectionMouseDown != null)
            {
                this.LinkElementSectionMouseDown(sender, e);
            }
        }
        protected virtual void OnLinkElementSectionMouseUp(object sender, MouseEventArgs e)
        {
            if (this.LinkElementSectionMouseUp != null)
            {
                this.LinkElementSectionMouseUp(sender, e);
            }
        }

        protected virtual void OnSelectedLinkElementSectionMouseMove(object sender, MouseEventArgs e)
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

        protected virtual void OnLinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            if (this.LinkViewKeyPressed != null)
            {
                this.LinkViewKeyPressed(e);
            }
        }

        #endregion

        #region Initialization and set data source methods

        /// <summary>
        /// Initializes the link view port    
        /// </summary>
        private void InitializeLinkView()
        {            
            // Each new LinkView resets ValueFormatter to feet and Usable formatting.
            this.distanceUnit = Unit.ft;
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetDistanceUnit(this.distanceUnit);
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ValueFormatter.SetFormattingType(Ralsanex.FastReporter.LinkViewData.LinkViewData.FormattingType.Usable);

            //Initializes the Overview and Composite View
            this.linkOverView = new LinkOverView();
            this.LinkCompositeView = new LinkCompositeView();
            this.linkDetailView = new LinkDetailView();
            this.linkOverView.Dock = DockStyle.Fill;
            this.LinkCompositeView.Dock = DockStyle.Fill;
            this.linkDetailView.Dock = DockStyle.Fill;
            // All three panels take the composite view's default back color so the layout shows no
            // seams.
            this.pnlLinkDetailView.BackColor = this.pnlLinkOverView.BackColor = this.pnlLinkCompositeView.BackColor = this.LinkCompositeView.BackColor;
            this.BackColor = this.LinkCompositeView.BackColor;

            // Interactive instances show the focus color by default; the report helpers turn it
            // off.
            this.FocusColorRequired = true;

            this.pnlLinkOverView.Controls.Add(this.linkOverView);
            this.pnlLinkCompositeView.Controls.Add(this.LinkCompositeView);
            this.pnlLinkDetailView.Controls.Add(this.linkDetailView);

            // These heights are captured after the designer has sized the panels (46 and 83). The
            // visibility setters restore these values.
            this.linkOverViewHeight = this.pnlLinkOverView.Height;
            this.linkDetailViewHeight = this.pnlLinkDetailView.Height;

            // Events from the composite view, the overview and the detail view are re-raised
            // through this control's own events.
            this.LinkCompositeView.LinkedElementSelected += new EventHandler<LinkElementEventArgs>(this.linkCompositeView_LinkedElementSelected);
            this.LinkCompositeView.FiberSectionSelected += new EventHandler<FiberSectionSelectedEventArgs>(this.linkCompositeView_FiberSectionSelected);
            this.LinkCompositeView.FiberElementDropped += new EventHandler<DragEventArgs>(this.linkCompositeView_FiberElementDropped);
            this.LinkCompositeView.LinkCompositeViewEnter += new LinkViewEnterHandler(this.linkCompositeView_LinkCompositeViewEnter);
            this.linkOverView.LinkElementSelected += new EventHandler<LinkElementEventArgs>(this.linkOverView_LinkElementSelected);
            this.LinkCompositeView.LinkViewSoundRaised += new LinkViewSoundHandler(this.linkCompositeView_LinkViewSoundRaised);
            // Sound events from the detail view use the same handler as those from the composite
            // view.
            this.linkDetailView.LinkViewSoundRaised += new LinkViewSoundHandler(this.linkCompositeView_LinkViewSoundRaised);
            this.pnlOuterBoarder.Resize += new EventHandler(this.pnlOuterBoarder_Resize);
            this.LinkCompositeView.LinkViewDeleteKeyPress += new LinkViewDeleteKeyPressHandler(this.linkCompositeView_LinkViewDeleteKeyPress);
            this.LinkCompositeView.LinkViewEscapeKeyPress += new EventHandler(this.linkCompositeView_LinkViewEscapeKeyPress);
            this.LinkCompositeView.LinkElementControlMouseDown += new EventHandler<MouseEventArgs>(this.linkCompositeView_LinkElementControlMouseDown);
            this.LinkCompositeView.LinkElementControlMouseUp += new EventHandler<MouseEventArgs>(this.linkCompositeView_LinkElementControlMouseUp);
            this.LinkCompositeView.SelectedLinkElementMouseMove += new EventHandler<MouseEventArgs>(this.linkCompositeView_SelectedLinkElementMouseMove);
            this.LinkCompositeView.LinkElementSectionMouseDown += new EventHandler<MouseEventArgs>(this.linkCompositeView_LinkElementSectionMouseDown);
            this.LinkCompositeView.LinkElementSectionMouseUp += new EventHandler<MouseEventArgs>(this.linkCompositeView_LinkElementSectionMouseUp);
            this.LinkCompositeView.SelectedLinkElementSectionMouseMove += new EventHandler<MouseEventArgs>(this.linkCompositeView_SelectedLinkElementSectionMouseMove);
            this.LinkCompositeView.LinkViewScrollStarted += new LinkViewScrollStartedEventHandler(this.linkCompositeView_LinkViewScrollStarted);
            this.LinkCompositeView.LinkViewKeyPressed += new LinkViewKeyPressedHandler(this.linkCompositeView_LinkViewKeyPressed);
            this.LinkCompositeView.LinkElementSelectionStarted += new EventHandler<LinkElementEventArgs>(this.linkCompositeView_LinkElementSelectionStarted);
            this.LinkCompositeView.FiberSectionSelectionStarted += new EventHandler<FiberSectionSelectedEventArgs>(this.linkCompositeView_FiberSectionSelectionStarted);
        }

        /// <summary>
        /// Sets an instance of Target Multimeasurement to Link View
        /// </summary>
        /// <param name="multiMeasurement">Target Multi Measurement instance</param>
        /// <param name="visibleRange">visible range</param>
        /// <param name="list">element list</param>
        private void SetLinkViewDataSource(ITargtetMultiMeasurement multiMeasurement, VisibleRange visibleRange, FastReporter.LinkViewData.LinkViewData.ElementList list)
        {
            this.ValidateTargetMeasurements(multiMeasurement);
            // This overload takes the data only when the width is over 350 and the height over 75.
            // Otherwise the call leaves the view unchanged.
            if ((this.Width > 350) & (this.Height > 75))
            {
                // The focus state is read before the old data is cleared, so focus can be restored
                // afterwards.
                bool focusRequired = this.linkViewSelected;               

                // Datasource in the sense it should invoke Dynamically added ISTP Elements
                if (multiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    multiMeasurement.SetElements();               
                }

                if (this.TargtetMultiMeasurement != null)
                {
                    // Clear(false) keeps the selected link element while the old data is replaced.
                    this.Clear(false);
                }

                this.TargtetMultiMeasurement = multiMeasurement;

                // setting the link view linked list data as datasource
                if (!multiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    // list must have at least one element. The target is found by exact position
                    // equality; when nothing matches, the first element list (index 0) is used.
                    double position = list[0].Position.Value;
                    int index = 0;                    
                    foreach (FastReporter.LinkViewData.LinkViewData.ElementList elementList in multiMeasurement.LinkViewSpecific.ElementsLinkedList)
                    {
                        if (elementList[0].Position.Value == position)
                        {
                            index = elementList.Index;                            
                            break;
                        }
                    }

                    this.LinkCompositeView.SetElements(multiMeasurement, visibleRange, index);                 

                    // assigning all the link view control positions to an instance variable.
                    this.LinkElementControlPositions = new Dictionary<int, int>();
                    foreach (var linkElControl in this.LinkCompositeView.LinkElementControls)
                    {
                        this.LinkElementControlPositions.Add(linkElControl.Elements.Index, linkElControl.Location.X);
                    }

                    this.linkOverView.SetElements(visibleRange, multiMeasurement);

                    if (focusRequired)
                    {
                        this.LinkCompositeView.SetFocus();
                    }
                }
                else
                {
                    this.ResetLinkView(this.TargetMeasurement);
                }
            }
        }

        /// <summary>
        /// Sets an instance of Target Multimeasurement to Link View
        /// </summary>
        /// <param name="multiMeasurement">Target Multi Measurement instance</param>
        /// <param name="visibleRange">visible range</param>
        private void SetLinkViewDataSource(ITargtetMultiMeasurement multiMeasurement, VisibleRange visibleRange)
        {
            // Element positions are displayed only when the measurements are matched by position.
            this.LinkCompositeView.DisplayElementPosition = multiMeasurement.MatchBy == FastReporter.LinkViewData.LinkViewData.MatchingType.ByPosition;
            this.ValidateTargetMeasurements(multiMeasurement);            
            
            bool focusRequired = this.linkViewSelected;

            // Datasource in the sense it should invoke Dynamically added ISTP Elements
            if (multiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
            {
                multiMeasurement.SetElements();
            }

            if (this.TargtetMultiMeasurement != null)
            {
                this.Clear(false);
            }

            this.TargtetMultiMeasurement = multiMeasurement;

            // setting the link view linked list data as datasource
            if (!multiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
            {
                this.UpdateView(multiMeasurement, visibleRange);

                if (focusRequired)
                {
                    this.LinkCompositeView.SetFocus();
                }
            }
            else
            {
                this.ResetLinkView(this.TargetMeasurement);
            }

        }

        /// <summary>
        /// Raises the key pressed event of the Link View
        /// </summary>
        /// <param name="e">linkview key pressed event args</param>
        private void linkCompositeView_LinkViewKeyPressed(LinkViewKeyPressedEventArgs e)
        {
            OnLinkViewKeyPressed(e);          
        }

        /// <summary>
        /// Updates the Link View display
        /// </summary>
        /// <param name="multiMeasurement">multi target measurement instance.</param>
        /// <param name="visibleRange">visible range</param>
        internal void UpdateView(ITargtetMultiMeasurement multiMeasurement, VisibleRange visibleRange)
        {
            this.LinkCompositeView.SetElements(multiMeasurement, visibleRange);

            // assigning all the link view control positions to an instance variable.
            this.LinkElementControlPositions = new Dictionary<int, int>();
            foreach (var linkElControl in this.LinkCompositeView.LinkElementControls)
            {
                this.LinkElementControlPositions.Add(linkElControl.Elements.Index, linkElControl.Location.X);
            }

            // The overview is always cleared, but it is filled again only when it is visible.
            this.linkOverView.Clear();
            if (this.linkOverViewVisible)
            {
                this.linkOverView.SetElements(visibleRange, multiMeasurement);
            }
        }

        /// <summary>
        /// Sets an instance of Target Multimeasurement to Link View
        /// </summary>
        /// <param name="multiMeasurement">Target Multi Measurement instance</param>
        private void SetLinkViewDataSource(ITargtetMultiMeasurement multiMeasurement)
        {
            this.ValidateTargetMeasurements(multiMeasurement);

            bool focusRequired = this.linkViewSelected;

            // Datasource in the sense it should invoke Dynamically added ISTP Elements
            if (multiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
            {
                multiMeasurement.SetElements();
            }

            if (this.TargtetMultiMeasurement != null)
            {
                this.Clear(false);
            }

            this.TargtetMultiMeasurement = multiMeasurement;

            // setting the link view linked list data as datasource
            VisibleRange visibleRange = new VisibleRange(0, 4, 0);
            if (!multiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
            {
                this.LinkCompositeView.DisplayElementPosition = multiMeasurement.MatchBy == FastReporter.LinkViewData.LinkViewData.MatchingType.ByPosition;
                this.LinkCompositeView.SetElements(multiMeasurement, visibleRange);

                // The width adjustment below runs only for more than one measurement pair.
                if (multiMeasurement.MeasurementPairs.Count > 1)
                {
                    if (this.DisplayScrollBar)
                    {
                        this.LinkCompositeView.UpdateWidthDuringNoScrolling();
                    }
                    else
                    {
                        // adjusting the link view windows width based on link element controls
                        this.LinkElementControlPositions = new Dictionary<int, int>();
                        foreach (var linkElControl in this.LinkCompositeView.LinkElementControls)
                        {
                            this.LinkElementControlPositions.Add(linkElControl.Elements.Index, linkElControl.Location.X);
                        }

                        if (!this.ScrollingSupported)
                        {
                            this.LinkCompositeView.UpdateWidthDuringNoScrolling();
                        }
                    }
                }

                this.linkOverView.SetElements(visibleRange, multiMeasurement);
                if (focusRequired)
                {
                    this.LinkCompositeView.SetFocus();
                }
            }
            else if (this.TargetMeasurement != null)
            {
                this.ResetLinkView(this.TargetMeasurement);
            }

        }

        /// <summary>
        /// Sets the target measurement to the Link View. The View focuses on the Link Element to be selected.
        /// </summary>
        /// <param name="multiMeasurement">target measurement</param>
        /// <param name="elementToBeSelected">element to be selected</param>
        private void SetLinkViewDataSource(ITargtetMultiMeasurement multiMeasurement, int elementToBeSelected)
        {
            this.ValidateTargetMeasurements(multiMeasurement);

            if ((this.Width > 350) & (this.Height > 120) & (elementToBeSelected >= 0))
            {
                bool focusRequired = this.linkViewSelected;

                // Datasource in the sense it should invoke Dynamically added ISTP Elements
                multiMeasurement.SetElements();

                // Unlike the other multi overloads, this one clears when either kind of
                // measurement is set.
                if (this.TargtetMultiMeasurement != null || this.TargetMeasurement != null)
                {
                    this.Clear(false);
                }

                this.TargtetMultiMeasurement = multiMeasurement;

                // setting the link view linked list data as datasource
                VisibleRange visibleRange = new VisibleRange(0, 4, 0);
                if (!multiMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    this.LinkCompositeView.SetElements(multiMeasurement, visibleRange, elementToBeSelected);
                    if (this.DisplayScrollBar)
                    {
                        this.LinkCompositeView.UpdateWidthDuringNoScrolling();
                    }

                    this.linkOverView.SetElements(visibleRange, multiMeasurement);
                    if (focusRequired)
                    {
                        this.LinkCompositeView.SetFocus();
                    }
                }
                else
                {
                    this.ResetLinkView(this.TargetMeasurement);
                }
            }
        }

        /// <summary>
        /// Sets an instance of Target Measurement to Link View
        /// </summary>
        /// <param name="targetMeasurement">Target Measurement instance</param>
        private void SetLinkViewDataSource(ITargetMeasurement targetMeasurement)
        {
            // Null input throws before any state changes.
            this.ValidateTargetMeasurements(targetMeasurement);

            // Below 351 × 121 pixels the data is ignored and the previous view stays.
            if ((this.Width > 350) & (this.Height > 120))
            {
                bool focusRequired = this.linkViewSelected;

                // Datasource in the sense it should invoke Dynamically added ISTP Elements
                targetMeasurement.SetElements();

                if (this.TargetMeasurement != null)
                {
                    this.Clear(false);
                }

                this.TargetMeasurement = targetMeasurement;

                // setting the link view linked list data as datasource
                VisibleRange visibleRange = new VisibleRange(0, 4, 0);
                if (!targetMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    this.LinkCompositeView.SetElements(targetMeasurement, visibleRange);
                    this.linkOverView.SetElements(visibleRange, targetMeasurement.LinkViewSpecific);
                    if (targetMeasurement.LinkViewSpecific.LinkInformation.TargetMeasurementMode == FastReporter.LinkViewData.LinkViewData.TargetMode.Troubleshooting)
                    {
                        // After a troubleshooting acquisition in which nothing was picked, the
                        // first element is marked as selected. This happens after the composite
                        // view and the overview have already been given the range.
                        if (targetMeasurement.LinkViewSpecific.LinkInformation.AcquisitionCompleted && (!this.LinkCompositeView.IsLinkElementAlreadySelectedDuringAcquisition && !this.LinkCompositeView.IsLinkElementSectionAlreadySelectedDuringAcquisition))
                        {
                            visibleRange.SelectedIndex = 0;
                        }
                    }

                    // displaying the link details like OTDR, compliances
                    this.linkDetailView.SetLinkData(targetMeasurement.LinkViewSpecific.LinkInformation);

                    if (focusRequired)
                    {
                        this.LinkCompositeView.SetFocus();
                    }
                }
                else
                {
                    this.ResetLinkView(targetMeasurement);
                }
            }

        }

        /// <summary>
        /// Sets the target measurement to the Link View. The View focuses on the Link Element to be selected.
        /// </summary>
        /// <param name="targetMeasurement">target measurement</param>
        /// <param name="elementToBeSelected">element to be selected</param>
        private void SetLinkViewDataSource(ITargetMeasurement targetMeasurement, int elementToBeSelected)
        {
            this.ValidateTargetMeasurements(targetMeasurement);

            // This overload has no size check, only a non-negative index.
            if (elementToBeSelected >= 0)
            {
                bool focusRequired = this.linkViewSelected;

                // Datasource in the sense it should invoke Dynamically added ISTP Elements
                targetMeasurement.SetElements();

                if (this.TargetMeasurement != null)
                {
                    this.Clear(false);
                }

                this.TargetMeasurement = targetMeasurement;

                // setting the link view linked list data as datasource
                VisibleRange visibleRange = new VisibleRange(0, 4, 0);
                if (!targetMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    this.LinkCompositeView.SetElements(targetMeasurement, visibleRange, elementToBeSelected);                    
                    this.linkOverView.SetElements(visibleRange, targetMeasurement.LinkViewSpecific);
                    // displaying the link details like OTDR, compliances
                    this.linkDetailView.SetLinkData(targetMeasurement.LinkViewSpecific.LinkInformation);

                    if (focusRequired)
                    {
                        this.LinkCompositeView.SetFocus();
                    }
                }
                else
                {
                    this.ResetLinkView(targetMeasurement);
                }
            }
        }

        /// <summary>
        /// Sets the target measurement to the Link View. The View focuses on the given element list to be selected.
        /// </summary>
        /// <param name="targetMeasurement">target measurement</param>
        /// <param name="targetElementList">target element list to be selected</param>
        private void SetLinkViewDataSource(ITargetMeasurement targetMeasurement, FastReporter.LinkViewData.LinkViewData.ElementList targetElementList)
        {
            this.ValidateTargetMeasurements(targetMeasurement);

            if ((this.Width > 350) & (this.Height > 120))
            {
                bool focusRequired = this.linkViewSelected;

                // Datasource in the sense it should invoke Dynamically added ISTP Elements
                targetMeasurement.SetElements();

                if (this.TargetMeasurement != null)
                {
                    this.Clear(false);
                }

                this.TargetMeasurement = targetMeasurement;

                // setting the link view linked list data as datasource
                VisibleRange visibleRange = new VisibleRange(0, 4, 0);
                if (!targetMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    int index = 0;
                    FastReporter.LinkViewData.LinkViewData.ElementLinkedList elementLinkedList = targetMeasurement.LinkViewSpecific.ElementsLinkedList;
                    // targetElementList must not be empty. A match is by exact position equality,
                    // and the first element list is used when nothing matches.
                    double position = targetElementList[0].Position.Value;
                    foreach (FastReporter.LinkViewData.LinkViewData.ElementList elementList in elementLinkedList)
                    {
                        if (elementList[0].Position.Value == position)
                        {
                            index = elementList.Index;                            
                            break;
                        }
                    }

                    this.LinkCompositeView.SetElements(targetMeasurement, visibleRange, index);                    
                    this.linkOverView.SetElements(visibleRange, targetMeasurement.LinkViewSpecific);
                    // giving element focus for length and loss compliance.
                    this.linkDetailView.SetLinkData(targetMeasurement.LinkViewSpecific.LinkInformation);

                    if (focusRequired)
                    {
                        this.LinkCompositeView.SetFocus();
                    }
                }
                else
                {
                    this.ResetLinkView(targetMeasurement);
                }
            }
        }

        /// <summary>
        /// Sets the target measurement to the Link View control and
        /// select the link element or link Section based on the slection index and selection type.
        /// </summary>
        /// <param name="targetMeasurement">target measurement</param>
        /// <param name="selectionIndex">selection index</param>
        /// <param name="selectionType">selection type</param>
        private void SetLinkViewDataSource(ITargetMeasurement targetMeasurement, int selectionIndex, FastReporter.LinkViewData.LinkViewData.Selection selectionType)
        {
            this.ValidateTargetMeasurements(targetMeasurement);

            if ((this.Width > 350) & (this.Height > 120) & (selectionIndex >= 0))
            {
                bool focusRequired = this.linkViewSelected;

                // Datasource in the sense it should invoke Dynamically added ISTP Elements
                targetMeasurement.SetElements();

                if (this.TargetMeasurement != null)
                {
                    // Clear(true) drops the previous selection; the other overloads keep it with
                    // Clear(false).
                    this.Clear(true);
                }

                this.TargetMeasurement = targetMeasurement;

                // setting the link view linked list data as datasource
                VisibleRange visibleRange = new VisibleRange(0, 4, -1);
                switch (selectionType)
                {
                    case FastReporter.LinkViewData.LinkViewData.Selection.LinkElement:
                        visibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                        selectionType = FastReporter.LinkViewData.LinkViewData.Selection.LinkElement;
                        break;

                    case FastReporter.LinkViewData.LinkViewData.Selection.ElementSection:
                        visibleRange.CurrentlySelectionType = typeof(LinkElementSection);
                        selectionType = FastReporter.LinkViewData.LinkViewData.Selection.ElementSection;
                        break;
                }

                if (!targetMeasurement.LinkViewSpecific.ElementsLinkedList.IsEmpty)
                {
                    this.LinkCompositeView.SetElements(targetMeasurement, visibleRange, selectionIndex);
                                      
                    this.linkOverView.SetElements(visibleRange, targetMeasurement.LinkViewSpecific);
                    this.linkDetailView.SetLinkData(targetMeasurement.LinkViewSpecific.LinkInformation);
                    if (focusRequired)
                    {
                        this.LinkCompositeView.SetFocus();
                    }
                }
                else
                {
                    this.ResetLinkView(targetMeasurement);
                }
            }
        }

        /// <summary>
        /// Resetting the Link View Display
        /// </summary>
        /// <param name="targetMeasurement">target measurement</param>
        private void ResetLinkView(ITargetMeasurement targetMeasurement)
        {
            // The display and the detail view are blanked. Link data is shown again only if some
            // pair has power meter measurements.
            this.LinkCompositeView.ResetLinkCompositeView(null);
            this.LinkCompositeView.LastLinkElementSelected = 0;
            this.linkDetailView.ResetLinkDetailView();
            if (this.ValidateTargetPmMeasurements(targetMeasurement))
            {
                this.linkDetailView.SetLinkData(targetMeasurement.LinkViewSpecific.LinkInformation);
            }
        }

        /// <summary>
        /// Updates a particular element's data and re-displays it.
        /// </summary>
        /// <param name="element">element whose link needs to be updated in the Link View</param>
        private void UpdateLinkElement(FastReporter.LinkViewData.Interfaces.IElement element)
        {
            this.TargetMeasurement.RefreshLinkElement(element);
            this.LinkCompositeView.RefreshLinkElement(element);
            this.linkOverView.RefreshLinkOverView();
            if (this.linkGlobalResultVisible)
            {
                this.linkDetailView.RefreshLinkDetailView(this.TargetMeasurement.LinkViewSpecific.LinkInformation);
            }
        }

        /// <summary>
        /// Releases the memory from all objects occupied by the Link View.
        /// </summary>
        /// <param name="disposing">Indicates whether to dispose the link elements data</param>
        private void Clear(bool disposing)
        {
            // Only one kind of measurement is released, and the single target measurement takes
            // priority.
            if (this.TargetMeasurement != null)
            {
                this.TargetMeasurement.LinkViewSpecific.ElementsLinkedList.RemoveAll();
                this.TargetMeasurement = null;
            }
            else if (this.TargtetMultiMeasurement != null)
            {
                this.TargtetMultiMeasurement.Clear();
                this.LinkElementControls.Clear();
                this.LinkElementSections.Clear();
                this.TargtetMultiMeasurement = null;
            }

            this.linkOverView.Clear();
            // With disposing false, the composite view keeps the selected link element for the
            // next data set.
            if (disposing)
            {
                this.LinkCompositeView.Clear();
            }
            else
            {
                this.LinkCompositeView.PreserveSelectLinkElement();
            }
        }

        /// <summary>
        /// Validate target measurements
        /// </summary>
        /// <param name="targetMeasurements">Target Measurement object</param>
        private void ValidateTargetMeasurements(ITargetMeasurement targetMeasurements)
        {
            if (targetMeasurements == null)
            {
                throw new ArgumentNullException("TargetMeasurements shouldn't be null");
            }

            // Every pair must be non-null and must have a primary measurement, otherwise
            // ArgumentNullException is thrown.
            targetMeasurements.MeasurementPairs.ForEach((FastReporter.LinkViewData.LinearViewData.MeasurementPair measurePair) =>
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

        private bool ValidateTargetPmMeasurements(ITargetMeasurement targetMeasurements)
        {
            bool targetPmMeasuresExist = false;
            if (targetMeasurements == null)
            {
                return targetPmMeasuresExist;
            }
          
            // Returns true when at least one pair has a non-empty secondary measurement.
            targetMeasurements.MeasurementPairs.ForEach((FastReporter.LinkViewData.LinearViewData.MeasurementPair measurePair) =>
            {
                if (measurePair.SecondaryMeasurement != null && measurePair.SecondaryMeasurement.Count > 0)
                {
                    targetPmMeasuresExist = true;
                }
            });

            return targetPmMeasuresExist;

        }

        #endregion

        #region LinkCompositeView Event Handlers

        private void linkCompositeView_LinkCompositeViewEnter()
        {
            this.OnLinkViewEnter();
        }

        #endregion

        #region LinkOverView Event Handlers

        private void linkOverView_LinkElementSelected(object sender, LinkElementEventArgs e)
        {
            this.OnLinkedElementSelected(e);
        }

        #endregion

        #region LinkDetailView Event Handlers

        private void linkCompositeView_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
        {
            // The overview is refreshed before the event is raised, so handlers see an overview
            // that already matches the selection.
            this.linkOverView.RefreshLinkOverView();
            this.OnFiberSectionSelected(e);        
        }

        private void linkCompositeView_FiberElementDropped(object sender, EventArgs e)
        {
            this.OnFiberElementDropped(e);
        }   

        #endregion

        #region LinkCompositeView related Events

        /// <summary>
        /// When LinkElement is selected in LinkCompositeView, OverView should also be updated accordingly.
        /// </summary>
        /// <param name="sender">Event Sender (LinkCompositeView)</param>
        /// <param name="e">LinkElement EventArgs</param>
        private void linkCompositeView_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            this.linkOverView.RefreshLinkOverView();
            // With null args the overview is still refreshed but no event is raised.
            if (e != null)
            {
                this.OnLinkedElementSelected(e);
            }
        }

        #endregion

        #region PictureBox Event Handlers

        /// <summary>
        /// Resizing the Border panel according to the Resize of Outer Panel
        /// </summary>
        /// <param name="sender">Event Sender (pnlOuterBoarder)</param>
        /// <param name="e">EventArgs</param>
        private void pnlOuterBoarder_Resize(object sender, EventArgs e)
        {
            // The inner panel sits 3 pixels in and shrinks by the border thickness + 3. For
            // example, a 454×147 outer panel with thickness 4 gives a 447×140 inner panel.
            this.pnlInnerBoarder.Location = new Point(3, 3);
            this.pnlInnerBoarder.Width = this.pnlOuterBoarder.Width - (this.focusBoarderThickness + 3);
            this.pnlInnerBoarder.Height = this.pnlOuterBoarder.Height - (this.focusBoarderThickness + 3);
        }

        #endregion

        #region IHandler event handler

        private void linkCompositeView_LinkViewSoundRaised(SoundEventArgs e)
        {
            this.OnSoundEventRaised(e);
        }

        private void linkCompositeView_LinkViewDeleteKeyPress()
        {
            this.OnLinkViewDeleteKeyPressed();
        }

        private void linkCompositeView_LinkViewEscapeKeyPress(object sender, EventArgs e)
        {
            this.OnLinkViewEscapeKeyPressed();
        }

        private void linkCompositeView_LinkElementControlMouseUp(object sender, MouseEventArgs e)
        {
            this.OnLinkElementControlMouseUp(sender, e);
        }

        private void linkCompositeView_LinkElementControlMouseDown(object sender, MouseEventArgs e)
        {
            this.OnLinkElementControlMouseDown(sender, e);
        }

        private void linkCompositeView_SelectedLinkElementMouseMove(object sender, MouseEventArgs e)
        {
            this.OnSelectedLinkElementMouseMove(sender, e);
        }

        private void linkCompositeView_SelectedLinkElementSectionMouseMove(object sender, MouseEventArgs e)
        {
            this.OnSelectedLinkElementSectionMouseMove(sender, e);
        }

        private void linkCompositeView_LinkElementSectionMouseUp(object sender, MouseEventArgs e)
        {
            this.OnLinkElementSectionMouseUp(sender, e);
        }

        private void linkCompositeView_LinkElementSectionMouseDown(object sender, MouseEventArgs e)
        {
            this.OnLinkElementSectionMouseDown(sender, e);
        }

        private void linkCompositeView_LinkViewScrollStarted()
        {
            this.OnLinkViewScrollingStarted();
        }

        private void linkCompositeView_LinkElementSelectionStarted(object sender, LinkElementEventArgs e)
        {
            this.OnLinkElementSelectionStarted(e);
        }

        private void linkCompositeView_FiberSectionSelectionStarted(object sender, FiberSectionSelectedEventArgs e)
        {
            this.OnFiberSecionSelectionStarted(e);
        }

        #endregion        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The measurement data and the composite view are cleared on both dispose paths,
            // before the base class disposes the child controls.
            this.Clear(true);
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlOuterBoarder = new System.Windows.Forms.Panel();
            this.pnlInnerBoarder = new System.Windows.Forms.Panel();
            this.pnlLinkCompositeView = new System.Windows.Forms.Panel();
            this.pnlLinkDetailView = new System.Windows.Forms.Panel();
            this.pnlLinkOverView = new System.Windows.Forms.Panel();
            this.pnlOuterBoarder.SuspendLayout();
            this.pnlInnerBoarder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOuterBoarder
            // 
            this.pnlOuterBoarder.Controls.Add(this.pnlInnerBoarder);
            this.pnlOuterBoarder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOuterBoarder.Location = new System.Drawing.Point(0, 0);
            this.pnlOuterBoarder.Name = "pnlOuterBoarder";
            this.pnlOuterBoarder.Size = new System.Drawing.Size(454, 147);
            this.pnlOuterBoarder.TabIndex = 0;
            // 
            // pnlInnerBoarder
            // 
            this.pnlInnerBoarder.Controls.Add(this.pnlLinkCompositeView);
            this.pnlInnerBoarder.Controls.Add(this.pnlLinkDetailView);
            this.pnlInnerBoarder.Controls.Add(this.pnlLinkOverView);
            this.pnlInnerBoarder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInnerBoarder.Location = new System.Drawing.Point(0, 0);
            this.pnlInnerBoarder.Name = "pnlInnerBoarder";
            this.pnlInnerBoarder.Size = new System.Drawing.Size(454, 147);
            this.pnlInnerBoarder.TabIndex = 0;
            // 
            // pnlLinkCompositeView
            // 
            this.pnlLinkCompositeView.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLinkCompositeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLinkCompositeView.Location = new System.Drawing.Point(2, 48);
            this.pnlLinkCompositeView.Name = "pnlLinkCompositeView";
            this.pnlLinkCompositeView.Size = new System.Drawing.Size(450, 14);
            this.pnlLinkCompositeView.TabIndex = 1;
            // 
            // pnlLinkDetailView
            // 
            this.pnlLinkDetailView.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLinkDetailView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLinkDetailView.Location = new System.Drawing.Point(2, 62);
            this.pnlLinkDetailView.Name = "pnlLinkDetailView";
            this.pnlLinkDetailView.Size = new System.Drawing.Size(450, 83);
            this.pnlLinkDetailView.TabIndex = 2;
            // 
            // pnlLinkOverView
            // 
            this.pnlLinkOverView.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLinkOverView.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLinkOverView.Location = new System.Drawing.Point(2, 2);
            this.pnlLinkOverView.Name = "pnlLinkOverView";
            this.pnlLinkOverView.Size = new System.Drawing.Size(450, 46);
            this.pnlLinkOverView.TabIndex = 0;
            // 
            // LinkView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlOuterBoarder);
            this.Name = "LinkView";
            this.Size = new System.Drawing.Size(454, 147);
            this.pnlOuterBoarder.ResumeLayout(false);
            this.pnlInnerBoarder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
