/*
 * A WinForms user control that draws OLTS and loss measurements as a fiber link diagram. It puts a
 * link-length strip under the diagram, in rows 1 and 2 of the designer's single-column table.
 * Instance methods build a FiberLinkView from one or two measurements and dock it into the table.
 * Static methods render a LinkViewer into a 180-pixel-high bitmap without needing the control.
 * Every path copies connector, splice and reference settings onto the view and runs the shared
 * OltsValidator.CurrentValidator on the duplex measure. It then fills fiber 1 or fiber 2 results,
 * chosen by direction and filtered by row groups. A static field caches one control, and GetImage
 * and Copy capture the inner panel as a picture.
 */
using System;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Oltsx.UI.WinForms;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    public sealed partial class LinearView : UserControl,IEditFeatures
    {
        /// <summary>
        /// Menu helper taken once per control. Each Opened event of the service's graph context
        /// menu is forwarded to it through GraphContextMenu_Opened.
        /// </summary>
        private readonly OltsLinearViewContextMenu contextMenu = OltsLinearViewContextMenu.GetOltsGraphInstance();
        /// <summary>
        /// Cached control handed out by GetOltsGraphInstance. CreateGraphInstance overwrites it
        /// without touching the previous instance.
        /// </summary>
        private static LinearView oltsGraphobj;

        /// <summary>
        /// Tells IEditFeatures consumers that this page is edited as an image, which matches Copy
        /// placing a bitmap on the clipboard.
        /// </summary>
        public EditableFeatureType EditableType { get; } = EditableFeatureType.Image;

        public LinearView()
        {
            // The handler is attached before InitializeComponent. Every constructed LinearView
            // adds its own handler, so with several instances alive each one forwards the same
            // Opened event.
            ServiceRepository.HaViewControllerService.GraphContextMenu.Opened += GraphContextMenu_Opened;
            InitializeComponent();
            AutoScroll = true;
            // The 550 x 455 minimum scroll size is larger than the designed 543 x 398. At the
            // designed size both scrollbars therefore appear, and the 420-pixel diagram row stays
            // reachable.
            var x = 550;
            var y = 455;
            double scrollWidth = x, scrollHeight = y;
            AutoScrollMinSize = new Size(Convert.ToInt32(scrollWidth), Convert.ToInt32(scrollHeight));
        }

        /// <summary>
        /// Lazily creates the cached control and replaces it when the old one has been disposed, so
        /// callers never get a disposed control back from here.
        /// </summary>
        internal static LinearView GetOltsGraphInstance()
        {
            if (oltsGraphobj == null || oltsGraphobj.IsDisposed)
            {
                oltsGraphobj = new LinearView();
            }
            return oltsGraphobj;
        }

        /// <summary>
        /// Unconditionally replaces the cached control with a fresh one, whatever state the old one
        /// is in.
        /// </summary>
        internal static void CreateGraphInstance()
        {
            oltsGraphobj = new LinearView();
        }

        /// <summary>
        /// A single measurement always draws and returns true, using the non-duplex display
        /// mapping. For two or more, the four flags record whether the first two form a loss AB/BA
        /// pair in either order. IsGraphGenerated then decides whether anything is drawn.
        /// </summary>
        internal bool UpdateGraph(List<IMeasurement> measurements) 
        {
            if (measurements.Count == 1)
            {
                GenerateGraphAsPerMeasurementCount(measurements, GetLinkViewDisplay(measurements[0] as OltsxMeasurement, false)); 
                return true;
            }
            // Example: [Loss AB, Loss BA] sets isFirstMeasurement and isSecondMeasurement; [Loss
            // BA, Loss AB] sets the two Y/X flags instead. The null-conditional reads make a null
            // second entry yield false rather than throw.
            var isFirstMeasurement = measurements[0].MeasurementType == Resource.Loss && measurements[0].Direction == MeasurementDirection.AB;
            var isSecondMeasurement = measurements[1]?.MeasurementType == Resource.Loss && measurements[1]?.Direction == MeasurementDirection.BA;
            var isFirstMeasurementY = measurements[0].MeasurementType == Resource.Loss && measurements[0].Direction == MeasurementDirection.BA;
            var isSecondMeasurementX = measurements[1]?.MeasurementType == Resource.Loss && measurements[1]?.Direction == MeasurementDirection.AB;

            return IsGraphGenerated(measurements, (isFirstMeasurement, isFirstMeasurementY), (isSecondMeasurement, isSecondMeasurementX));
        }

        /// <summary>
        /// Draws only for exactly two measurements. Two OLTS bidirectional entries sharing one
        /// duplex measure get LinkViewDisplay.All. A loss AB/BA pair sharing one duplex measure
        /// gets DuplexUnidir. Every other case returns false and leaves the table as it was.
        /// </summary>
        private bool IsGraphGenerated(List<IMeasurement> measurements,(bool isFirstMeasurement,bool isFirstMeasurementY) isFirstMeasurement, (bool isSecondMeasurement,bool isSecondMeasurementX) isSecondMeasurement) 
        {
            if (measurements.Count == 2)
            {
                if (measurements[0].MeasurementType == "OLTS" && measurements[0].Direction == MeasurementDirection.Bidir 
                    && measurements[1].MeasurementType == "OLTS" && measurements[1].Direction == MeasurementDirection.Bidir)
                {
                    // Both entries must refer to an equal DuplexMeasurement, because
                    // CreateLinkView validates only the first entry's duplex measure and shows
                    // both fibers from it.
                    if (((OltsxMeasurement)measurements[0]).DuplexMeasurement.Equals(((OltsxMeasurement)measurements[1]).DuplexMeasurement))
                    {
                        GenerateGraphAsPerMeasurementCount(measurements, LinkViewDisplay.All);
                        return true;
                    }
                }
                else if ((isFirstMeasurement.isFirstMeasurement && isSecondMeasurement.isSecondMeasurement) || (isFirstMeasurement.isFirstMeasurementY && isSecondMeasurement.isSecondMeasurementX))
                {
                    if (((OltsxMeasurement)measurements[0]).DuplexMeasurement.Equals(((OltsxMeasurement)measurements[1]).DuplexMeasurement))
                    {
                        GenerateGraphAsPerMeasurementCount(measurements, LinkViewDisplay.DuplexUnidir);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A new FiberLinkView is built for every call. CreateLinkView disposes the previous one
        /// when it clears the table.
        /// </summary>
        private void GenerateGraphAsPerMeasurementCount(List<IMeasurement> measurements, LinkViewDisplay linkViewDisplay)
        {
            FiberLinkView lv = new FiberLinkView();
            lv.Display = linkViewDisplay;
            CreateLinkView(measurements, lv);
        }

        /// <summary>
        /// Maps a measurement to a display mode. In duplex mode: OLTS gives Simplex when the duplex
        /// direction is None and All otherwise. A non-OLTS entry with a duplex measure gives
        /// DuplexUnidir, and loss AB/BA gives DuplexUnidirAB/BA. Otherwise: OLTS with a duplex
        /// measure gives DuplexBidirAB for MainToRemote and DuplexBidirBA for RemoteToMain, and
        /// loss AB/BA again gives DuplexUnidirAB/BA. Any case not matched stays Simplex.
        /// </summary>
        private static LinkViewDisplay GetLinkViewDisplay(OltsxMeasurement measurement, bool isDuplex)
        {
            var display = LinkViewDisplay.Simplex;
            if (isDuplex)
            {
                if (measurement.MeasurementType == "OLTS")
                {
                    if (measurement is OltsxMeasurement)
                    {
                        // Example: a duplex OLTS measurement with direction MainToRemote becomes
                        // All here. Without the duplex flag it becomes DuplexBidirAB.
                        display = measurement.DuplexMeasurementDirection == DuplexDirection.None ? LinkViewDisplay.Simplex : LinkViewDisplay.All;
                    }
                }
                else if (measurement.DuplexMeasurement != null)
                {
                    display = LinkViewDisplay.DuplexUnidir;
                }
                else if (measurement.MeasurementType == Resource.Loss && measurement.Direction == MeasurementDirection.AB)
                {
                    display = LinkViewDisplay.DuplexUnidirAB;
                }
                else if (measurement.MeasurementType == Resource.Loss && measurement.Direction == MeasurementDirection.BA)
                {
                    display = LinkViewDisplay.DuplexUnidirBA;
                }
            }
            else
            {
                if (measurement.MeasurementType == "OLTS")
                {
                    var otdrMeasurment = measurement as OltsxMeasurement;
                    // An OLTS measurement without a duplex measure falls back to Simplex, as does
                    // one whose duplex direction is neither MainToRemote nor RemoteToMain.
                    if (otdrMeasurment.DuplexMeasurement != null)
                    {
                        if (otdrMeasurment.DuplexMeasurementDirection == DuplexDirection.MainToRemote)
                        {
                            display = LinkViewDisplay.DuplexBidirAB;
                        }
                        else if (otdrMeasurment.DuplexMeasurementDirection == DuplexDirection.RemoteToMain)
                        {
                            display = LinkViewDisplay.DuplexBidirBA;
                        }
                        else
                        {
                            display = LinkViewDisplay.Simplex;
                        }
                    }
                    else
                    {
                        display = LinkViewDisplay.Simplex;
                    }
                }
                else if (measurement.MeasurementType == Resource.Loss && measurement.Direction == MeasurementDirection.AB)
                {
                    // Loss measurements map to the same unidirectional modes whether or not duplex
                    // display was requested.
                    display = LinkViewDisplay.DuplexUnidirAB;
                }
                else if (measurement.MeasurementType == Resource.Loss && measurement.Direction == MeasurementDirection.BA)
                {
                    display = LinkViewDisplay.DuplexUnidirBA;
                }
            }

            return display;
        }

        /// <summary>
        /// Draws only OLTS or loss measurements and reports true once the view is placed. Other
        /// types return false and leave the table untouched.
        /// </summary>
        internal bool DisplayGraph(IMeasurement measurement)
        {
            var graphGenerated = false;
            if (measurement.MeasurementType == "OLTS" || measurement.MeasurementType == Resource.Loss)
            {
               // Adds a new view and length strip to rows 1 and 2. Clearing old controls happens
               // only in CreateLinkView, not on this path.
               graphGenerated = DrawImageWithDetails(measurement, graphGenerated);
            }
                 return graphGenerated;
        }

        /// <summary>
        /// Same gate as DisplayGraph, but the display mode comes from the duplex mapping and the
        /// results are filled by DrawDuplexLinkDetails.
        /// </summary>
        internal bool DisplayDuplexGraph(IMeasurement measurement)
        {
            var graphGenerated = false;
            if (measurement.MeasurementType == "OLTS" || measurement.MeasurementType == Resource.Loss)
            {
                  graphGenerated = DrawDuplexImageWithDetails(measurement, graphGenerated);
            }
            return graphGenerated;
        }

        private bool DrawDuplexImageWithDetails(IMeasurement measurement, bool graphGenerated)
        {
            FiberLinkView lv = new FiberLinkView();
            // The `as` cast yields null for an IMeasurement that is not an OltsxMeasurement, and
            // GetLinkViewDisplay reads members of it straight away.
            lv.Display = GetLinkViewDisplay(measurement as OltsxMeasurement, true);
            DrawDuplexLinkDetails(measurement, lv);
            return true;
        }

        private bool DrawImageWithDetails(IMeasurement measurement, bool graphGenerated)
        {
            FiberLinkView lv = new FiberLinkView();
            lv.Display = GetLinkViewDisplay(measurement as OltsxMeasurement, false);
            DrawLinkViewFull(measurement, lv);
            return true;
        }

        /// <summary>
        /// Renders one measurement off-screen. The bitmap is a separate object filled by
        /// DrawToBitmap, so it outlives the disposed LinkViewer. Types other than loss and OLTS
        /// return null.
        /// </summary>
        internal static Image DisplayLink(IMeasurement measurement)
        {
            using (LinkViewer lv = new LinkViewer())
            {
                return DrawLinkView(measurement, lv);
            }
        }

        /// <summary>
        /// Duplex counterpart of DisplayLink. DrawDuplexLinkView applies no type filter, so it
        /// always returns a bitmap.
        /// </summary>
        internal static Image DisplayDuplexLink(IMeasurement measurement)
        {
            using (LinkViewer lv = new LinkViewer())
            {
                return DrawDuplexLinkView(measurement, lv);
            }

        }

        private void GraphContextMenu_Opened(object sender, EventArgs e)
        {
            // The sender, the opened menu, is passed on so the helper can work on that menu
            // instance.
            contextMenu.OpenLinearViewContextMenu(sender);
        }

        /// <summary>
        /// After getOnlyLink has validated the measure, the direction decides which fibers are
        /// shown. Bidirectional RemoteToMain shows fiber 2 only, MainToRemote fiber 1 only, and any
        /// other direction every fiber whose results exist. A non-bidirectional measurement shows
        /// fiber 2 or fiber 1 for those two directions and leaves both result slots unset
        /// otherwise.
        /// </summary>
        private void DrawLinkViewFull(IMeasurement measurement, FiberLinkView lv)
        {
            MeasureResults measureResultsMain;
            RowGroup[] groupInfo;
            getOnlyLink(measurement, lv, out measureResultsMain, out groupInfo);
            if (measurement.Direction == MeasurementDirection.Bidir)
            {
                if ((measurement as OltsxMeasurement).DuplexMeasurementDirection == DuplexDirection.RemoteToMain)
                {
                    FiberResults filteredResults2 = measureResultsMain.Fiber2Results.FilterByGroups(groupInfo);
                    lv.Results2 = filteredResults2;
                }
                else if ((measurement as OltsxMeasurement).DuplexMeasurementDirection == DuplexDirection.MainToRemote)
                {
                    FiberResults filteredResults1 = measureResultsMain.Fiber1Results.FilterByGroups(groupInfo);
                    lv.Results1 = filteredResults1;
                }
                else
                {
                    if (measureResultsMain.Fiber2Results != null)
                    {
                        FiberResults filteredResults2 = measureResultsMain.Fiber2Results.FilterByGroups(groupInfo);
                        lv.Results2 = filteredResults2;
                    }
                    if ((measureResultsMain.Fiber1Results != null))
                    {
                        FiberResults filteredResults1 = measureResultsMain.Fiber1Results.FilterByGroups(groupInfo);
                        lv.Results1 = filteredResults1;
                    }
                }
                    
            }
            else
            {
                if ((measurement as OltsxMeasurement).DuplexMeasurementDirection == DuplexDirection.RemoteToMain)
                {
                    FiberResults filteredResults2 = measureResultsMain.Fiber2Results.FilterByGroups(groupInfo);
                    lv.Results2 = filteredResults2;
                }
                else if ((measurement as OltsxMeasurement).DuplexMeasurementDirection == DuplexDirection.MainToRemote)
                {
                    FiberResults filteredResults1 = measureResultsMain.Fiber1Results.FilterByGroups(groupInfo);
                    lv.Results1 = filteredResults1;
                }
            }

            // The length strip is built from the validated measure's length info. It goes in the
            // 40-pixel row 2, under the diagram in the 420-pixel row 1.
            var lengthInfo = measureResultsMain.LengthInfo;
            LinkLength linkLength = new LinkLength
            {
                MeterInfo = lengthInfo
            };
            // Docking fills the table cell, so the diagram stretches to the single column's full
            // width.
            lv.Dock = DockStyle.Fill;

            tableLayoutPanel1.Controls.Add(lv, 0, 1);
            tableLayoutPanel1.Controls.Add(linkLength, 0, 2);
            linkLength.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Bidirectional measurements fill whichever fiber results are present. Any other direction
        /// fills both fibers and needs both result sets to exist, since FilterByGroups is called on
        /// each without a null check.
        /// </summary>
        private void DrawDuplexLinkDetails(IMeasurement measurement, FiberLinkView lv)
        {
            MeasureResults measureResultsMain;
            RowGroup[] groupInfo;
            getOnlyLink(measurement, lv, out measureResultsMain, out groupInfo);

            if (measurement.Direction == MeasurementDirection.Bidir)
            {
                if (measureResultsMain.Fiber2Results != null)
                {
                    FiberResults filteredResults2 = measureResultsMain.Fiber2Results.FilterByGroups(groupInfo);
                    lv.Results2 = filteredResults2;
                }
                if (measureResultsMain.Fiber1Results != null)
                {
                    FiberResults filteredResults1 = measureResultsMain.Fiber1Results.FilterByGroups(groupInfo);
                    lv.Results1 = filteredResults1;
                }
            }
            else
            {
                FiberResults filteredResults2 = measureResultsMain.Fiber2Results.FilterByGroups(groupInfo);
                lv.Results2 = filteredResults2;

                FiberResults filteredResults1 = measureResultsMain.Fiber1Results.FilterByGroups(groupInfo);
                lv.Results1 = filteredResults1;
            }

            var lengthInfo = measureResultsMain.LengthInfo;
            LinkLength linkLength = new LinkLength
            {
                MeterInfo = lengthInfo
            };
            lv.Dock = DockStyle.Fill;

            tableLayoutPanel1.Controls.Add(lv, 0, 1);
            tableLayoutPanel1.Controls.Add(linkLength, 0, 2);
            linkLength.Dock = DockStyle.Fill;

        }

        /// <summary>
        /// Shared setup for a FiberLinkView. The casts to OltsMeasurement throw
        /// InvalidCastException when the reader object is another type. The duplex measure is
        /// validated in the Main unit role, and the loss formula is read from fiber 2 for
        /// RemoteToMain and from fiber 1 otherwise. OLTS then gets the LinkLoss and OTDRLength
        /// groups whatever the formula, and every other type gets ManualLoss.
        /// </summary>
        private void getOnlyLink(IMeasurement measurement, FiberLinkView lv, out MeasureResults measureResultsMain, out RowGroup[] groupInfo)
        {
            lv.UnitRole = UnitRole.Main;
            lv.NbConnectors = ((OltsMeasurement)measurement.MeasurementReaderObject).TestConfiguration.NbConnectors;
            lv.NbSplices = ((OltsMeasurement)measurement.MeasurementReaderObject).TestConfiguration.NbSplices;
            lv.ReferenceMethod = ((OltsMeasurement)measurement.MeasurementReaderObject).TestConfiguration.ReferenceMethod;
            // These settings are written on the process-wide current validator, so they remain in
            // effect for every later validation, including ones started elsewhere.
            OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
            OltsValidator validator = OltsValidator.CurrentValidator;
            validator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            Measure oltsMeasurement = (measurement as OltsxMeasurement).DuplexMeasurement;
            measureResultsMain = validator.ValidateMeasure(oltsMeasurement, true, UnitRole.Main);

            FiberResults fiber = null;
            if ((measurement as OltsxMeasurement).DuplexMeasurementDirection == DuplexDirection.RemoteToMain)
            {
                fiber = measureResultsMain.Fiber2Results;
            }
            else
            {
                fiber = measureResultsMain.Fiber1Results;
            }

            ValueFormula lossFormula = fiber.LossFormula;
            groupInfo = null;
            if (measurement.MeasurementType == "OLTS")
            {
                if (lossFormula == ValueFormula.E2E)
                    groupInfo = new RowGroup[] { RowGroup.LinkLoss, RowGroup.OTDRLength };
                else
                    groupInfo = new RowGroup[] { RowGroup.LinkLoss, RowGroup.OTDRLength };
            }
            else
            {
                groupInfo = new RowGroup[] { RowGroup.ManualLoss };
            }
        }

     
        /// <summary>
        /// Same configuration and validation as getOnlyLink, for the static LinkViewer path. The
        /// fiber for the loss formula is chosen with one conditional instead of an if/else.
        /// </summary>
        private static void getOnlyLinkOnly(IMeasurement measurement, LinkViewer lv, out MeasureResults measureResultsMain, out RowGroup[] groupInfo)
        {
            lv.UnitRole = UnitRole.Main;
            lv.NbConnectors = ((OltsMeasurement)measurement.MeasurementReaderObject).TestConfiguration.NbConnectors;
            lv.NbSplices = ((OltsMeasurement)measurement.MeasurementReaderObject).TestConfiguration.NbSplices;
            lv.ReferenceMethod = ((OltsMeasurement)measurement.MeasurementReaderObject).TestConfiguration.ReferenceMethod;
            OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
            OltsValidator validator = OltsValidator.CurrentValidator;
            validator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            Measure oltsMeasurement = (measurement as OltsxMeasurement).DuplexMeasurement;
            measureResultsMain = validator.ValidateMeasure(oltsMeasurement, true, UnitRole.Main);

            groupInfo = null;
            FiberResults fiber = (measurement as OltsxMeasurement).DuplexMeasurementDirection == DuplexDirection.RemoteToMain ? measureResultsMain.Fiber2Results : measureResultsMain.Fiber1Results;
            ValueFormula lossFormula = fiber.LossFormula;
            if (measurement.MeasurementType == "OLTS")
            {
                if (lossFormula == ValueFormula.E2E)
                    groupInfo = new RowGroup[] { RowGroup.LinkLoss, RowGroup.OTDRLength };
                else
                    groupInfo = new RowGroup[] { RowGroup.LinkLoss, RowGroup.OTDRLength };
            }
            else
            {
                groupInfo = new RowGroup[] { RowGroup.ManualLoss };
            }
        }

        /// <summary>
        /// Keeps the viewer's width, fixes its height at 180 and captures its client area into a
        /// bitmap of that size. Measurements other than loss and OLTS return null without drawing.
        /// </summary>
        internal static Image DrawLinkView(IMeasurement measurement, LinkViewer lv)
        {
            Bitmap bp = null;
            lv.Size = new Size(lv.Width, 180);
            if (measurement.MeasurementType == Resource.Loss || measurement.MeasurementType == "OLTS")
            {
                lv.Display = GetLinkViewDisplay(measurement as OltsxMeasurement, false);
                DrawlinkViewForOltSorLoss(measurement, lv);
                bp = new Bitmap(lv.Width, 180);
                lv.DrawToBitmap(bp, lv.ClientRectangle);
            }
            return bp;
        }

        /// <summary>
        /// Unlike DrawLinkView this has no type check and captures DisplayRectangle rather than
        /// ClientRectangle into the 180-pixel-high bitmap.
        /// </summary>
        internal static Image DrawDuplexLinkView(IMeasurement measurement, LinkViewer lv)
        {
            Bitmap bp = null;
            lv.Size = new Size(lv.Width, 180);
            lv.Display = GetLinkViewDisplay(measurement as OltsxMeasurement, true);
            DrawlinkViewForOltSorLoss(measurement, lv);
            bp = new Bitmap(lv.Width, 180);
            lv.DrawToBitmap(bp, lv.DisplayRectangle);
            return bp;
        }

        /// <summary>
        /// Runs the shared viewer configuration and validation. The validated results and row
        /// groups are kept only in the local variables here.
        /// </summary>
        private static void DrawlinkViewForOltSorLoss(IMeasurement measurement, LinkViewer lv)
        {
            MeasureResults measureResultsMain;
            RowGroup[] groupInfo;
            getOnlyLinkOnly(measurement, lv, out measureResultsMain, out groupInfo);
        }

        /// <summary>
        /// The table is cleared first so repeated updates do not stack views. The old views are
        /// disposed after they are removed.
        /// </summary>
        private void CreateLinkView(List<IMeasurement> measurements, FiberLinkView lv)
        {
            // The controls are copied into an array before Clear so that the loop disposes a fixed
            // list. Disposing a control that is still in the collection would remove it and change
            // the collection while it is being iterated.
            if (tableLayoutPanel1.Controls.Count > 0)
            {
                var oldControls = new Control[tableLayoutPanel1.Controls.Count];
                tableLayoutPanel1.Controls.CopyTo(oldControls, 0);
                tableLayoutPanel1.Controls.Clear();
                foreach (var oldControl in oldControls)
                {
                    oldControl.Dispose();
                }
            }

            // Settings come from the first measurement's TestConfiguration on the OltsxMeasurement
            // itself, not from MeasurementReaderObject as in getOnlyLink. In a pair, the second
            // entry shares the same duplex measure, as IsGraphGenerated checks.
            lv.UnitRole = UnitRole.Main;
            var oltsMeasurement = measurements[0] as OltsxMeasurement;
            lv.NbConnectors = oltsMeasurement.TestConfiguration.NbConnectors;
            lv.NbSplices = oltsMeasurement.TestConfiguration.NbSplices;
            lv.ReferenceMethod = oltsMeasurement.TestConfiguration.ReferenceMethod;
            OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
            OltsValidator validator = OltsValidator.CurrentValidator;
            validator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            Measure oltsMeasure = oltsMeasurement.DuplexMeasurement;
            MeasureResults measureResultsMain = validator.ValidateMeasure(oltsMeasure, true, UnitRole.Main);

            // Here the fiber is chosen by the measurement's Direction (BA means fiber 2), not by
            // its duplex direction as in getOnlyLink.
            FiberResults fiber = measurements[0].Direction == MeasurementDirection.BA ? measureResultsMain.Fiber2Results : measureResultsMain.Fiber1Results;

            ValueFormula lossFormula = fiber.LossFormula;
            RowGroup[] groupInfo;
            if (measurements[0].MeasurementType == "OLTS")
            {
                if (lossFormula == ValueFormula.E2E)
                    groupInfo = new RowGroup[] { RowGroup.LinkLoss, RowGroup.OTDRLength };
                else
                    groupInfo = new RowGroup[] { RowGroup.LinkLoss, RowGroup.OTDRLength };
            }
            else
            {
                groupInfo = new RowGroup[] { RowGroup.ManualLoss };
            }

            // A pair shows both fibers, so both result sets must exist. A single OLTS entry picks
            // its fiber by duplex direction, and a single loss entry picks by Direction, with BA
            // going to fiber 2.
            if (measurements.Count > 1)
            {
                FiberResults filteredResults2 = measureResultsMain.Fiber2Results.FilterByGroups(groupInfo);
                lv.Results2 = filteredResults2;

                FiberResults filteredResults1 = measureResultsMain.Fiber1Results.FilterByGroups(groupInfo);
                lv.Results1 = filteredResults1;
            }
            else
            {
                if (measurements[0].MeasurementType == "OLTS")
                {
                    if ((measurements[0] as OltsxMeasurement).DuplexMeasurementDirection == DuplexDirection.RemoteToMain)
                    {
                        FiberResults filteredResults2 = measureResultsMain.Fiber2Results.FilterByGroups(groupInfo);
                        lv.Results2 = filteredResults2;
                    }
                    else
                    {
                        FiberResults filteredResults1 = measureResultsMain.Fiber1Results.FilterByGroups(groupInfo);
                        lv.Results1 = filteredResults1;
                    }
                }
                else
                {
                    if (measurements[0].Direction == MeasurementDirection.BA)
                    {
                        FiberResults filteredResults2 = measureResultsMain.Fiber2Results.FilterByGroups(groupInfo);
                        lv.Results2 = filteredResults2;
                    }
                    else
                    {
                        FiberResults filteredResults1 = measureResultsMain.Fiber1Results.FilterByGroups(groupInfo);
                        lv.Results1 = filteredResults1;
                    }

                }
               
            }

            // The view and length strip fill rows 1 and 2. Rows 0 and 3 are percentage rows that
            // split the remaining height about evenly, which keeps the pair vertically centred.
            var lengthInfo = measureResultsMain.LengthInfo;
            LinkLength linkLength = new LinkLength
            {
                MeterInfo = lengthInfo
            };
            lv.Dock = DockStyle.Fill;

            tableLayoutPanel1.Controls.Add(lv, 0, 1);
            tableLayoutPanel1.Controls.Add(linkLength, 0, 2);
            linkLength.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Captures the inner panel, border area excluded, at its current client size. The bitmap
        /// shows whatever controls the table holds at that moment.
        /// </summary>
        internal Image GetImage()
        {
            Bitmap graphImage = new Bitmap(pnlInner.ClientRectangle.Width, pnlInner.ClientRectangle.Height);
            pnlInner.DrawToBitmap(graphImage, pnlInner.ClientRectangle);
            return graphImage;
        }

        #region IEditFeatures Members

        public void Copy()
        {
            // Places the captured panel image on the clipboard. Clipboard calls require the
            // calling thread to be a single-threaded apartment thread, as WinForms UI threads are.
            Clipboard.SetImage(GetImage());
        }

        public void Cut()
        {
            
        }

        public void Delete()
        {
           
        }

        public void Paste()
        {
            
        }

        #endregion

    }
}
