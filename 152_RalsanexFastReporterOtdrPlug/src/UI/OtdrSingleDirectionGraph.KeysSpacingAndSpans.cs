/*
 * Handles user input on the OTDR trace chart: ribbon zoom buttons, key releases for zoom, panning,
 * marker navigation and trace offsets, and entering or leaving event-marker repositioning. It also
 * builds the chart, tears it down, exports it as an image and sets span ends. The handlers share
 * state through ZoomType, markerRepositionInProgress, the key flags and the persisted
 * OtdrFileProcessing.OtdrPlugSettings.ZoomOption. Zoom and key handling call
 * DeactivateMakerModification and ActivateMarkerModification so that repositioning steps aside
 * while a zoom mode is active. When zoom is cancelled by key release, repositioning is resumed.
 */
using Ralsanex.FastReporter.ProductManagement;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Windows.Forms.Graph;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Olm;
using Ralsanex.Otdr.Module;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms;
using Ralsanex.Otdr.Windows.Forms.Classes;
using Ralsanex.Report.Module.Otdr;
using Ralsanex.Kernos.UI.Plugins;
using Ralsanex.Controls.Library.Window.FormAndPanel;
using Ralsanex.Otdr.Windows.Forms.Actions;
using Ralsanex.Otdr.Windows.Forms.Actions.Markers;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.UI;
using Ralsanex.FastReporter.Otdr.FileProcessing;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr.UI.Utilits;
using Ralsanex.FastReporter.Otdr.Action;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Mxp.Module.Otdr.Plugins;
using Ralsanex.FastReporter.Otdr.Utilities;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph: UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph, IGraph
    {
        #region Event Handler

        /// <summary>
        /// Zooms the ribbon.
        /// </summary>
        /// <param name="zoomType">Type of the zoom.</param>
        /// <param name="sender">The sender.</param>
        /// <remarks></remarks>
        public void Zoom_Ribbon(string zoomType, object sender)
        {
            // Zoom started from the ribbon is not keyboard zoom; graph_KeyUp reads this flag
            // before it resumes marker repositioning.
            isZoomActivatedByKeyBoard = false;
            bool zoomOptionChanged = false;

            // Only a ButtonItem sender changes zoom settings. For any other sender
            // zoomOptionChanged stays false, so the call only saves the settings.
            if (sender is ButtonItem)
            {
                ButtonItem buttonItem = sender as ButtonItem;
                //Check if marker repositioning is in progress, then deactivate marker modification
                if (buttonItem.Tag.ToString() == "ButtonA1" || buttonItem.Tag.ToString() == "ButtonA2" || buttonItem.Tag.ToString() == "Button4Markers" || buttonItem.Tag.ToString() == "ButtonFromFile")
                {
                    DeactivateMakerModification();
                    // The four tagged buttons are toggles. Only a toggle that is now checked
                    // counts as a change, so unchecking one clears the stored option below but
                    // does not call ZoomOptionChanged.
                    if (buttonItem.Checked)
                    {
                        zoomOptionChanged = true;
                    }
                }
                else
                {
                    // Every other tag, including undo and the three drag-zoom modes, always leads
                    // to ZoomOptionChanged at the end.
                    zoomOptionChanged = true;
                }
                if (buttonItem.Tag.ToString() == "ButtonA1" || buttonItem.Tag.ToString() == "ButtonA2" || buttonItem.Tag.ToString() == "Button4Markers" || buttonItem.Tag.ToString() == "ButtonFromFile")
                {
                    // An unchecked toggle clears the stored option and a checked one stores its
                    // own tag. Both cases then leave any drag-zoom mode through SetZoomNone.
                    if (!((DevComponents.DotNetBar.ButtonItem)(buttonItem)).Checked)
                    {
                        OtdrFileProcessing.OtdrPlugSettings.ZoomOption = "";
                        SetZoomNone();
                    }
                    else
                    {
                        OtdrFileProcessing.OtdrPlugSettings.ZoomOption = buttonItem.Tag.ToString();
                        SetZoomNone();
                    }
                }
                else if (buttonItem.Tag.ToString() == "ButtonHorizontalZoom")
                {
                    ZoomType = OtdrEnums.ZoomType.Horizontal;
                    // Entering horizontal drag zoom keeps a stored marker-based option such as
                    // "ButtonA1" but clears any other value, so a stored
                    // "ButtonSelectEventFromFile" becomes "".
                    if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonA1" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonA2" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "Button4Markers" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonFromFile")
                    {
                        OtdrFileProcessing.OtdrPlugSettings.ZoomOption = "";
                    }
                }
                else if (buttonItem.Tag.ToString() == "ButtonVerticalZoom")
                {
                    ZoomType = OtdrEnums.ZoomType.Vertical;
                    if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonA1" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonA2" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "Button4Markers" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonFromFile")
                    {
                        OtdrFileProcessing.OtdrPlugSettings.ZoomOption = "";
                    }
                }
                else if (buttonItem.Tag.ToString() == "ButtonHorizontalVerticalZoom")
                {
                    ZoomType = OtdrEnums.ZoomType.HorizontalAndVertical;
                    if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonA1" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonA2" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "Button4Markers" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonFromFile")
                    {
                        OtdrFileProcessing.OtdrPlugSettings.ZoomOption = "";
                    }

                }
                else if (buttonItem.Tag.ToString() == "ButtonUndoZoom")
                {
                    // Undo only reverts the last zoom step and does not touch the stored option.
                    UndoZoomOperation();
                }
                else
                {
                    // Any tag not matched above cancels the current zoom mode.
                    SetZoomNone();
                }
            }

            // Settings are saved on every call, whether or not anything changed.
            OtdrFileProcessing.OtdrPlugSettings.Save();

            if (zoomOptionChanged)
            {
                // When the stored option is event selection from file, the current event selection
                // is cleared before the zoom option is applied.
                if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption.Trim() == "ButtonSelectEventFromFile")
                {
                    measurementManagement.SetSelectedEvents(null, EventTableSelectionType.Cell);
                }
                //activate zoom for selected option
                ZoomOptionChanged(true, zoomType);
            }
        }

        /// <summary>
        /// Nesting counter over Win32 WM_SETREDRAW. Each true increments paintFrozen and disables
        /// redraw only on the first one. Each false decrements it and re-enables redraw only when
        /// it reaches zero. For example, true, true, false, false disables redraw once and
        /// re-enables it at the last false. A true is ignored while the handle is missing or the
        /// control is hidden. A false at zero returns early, so the counter never goes negative.
        /// </summary>
        private bool FreezePainting
        {
            get
            {
                return paintFrozen > 0;
            }
            set
            {
                if (value && this.IsHandleCreated == true && this.Visible)
                {
                    // Post-increment: the comparison sees the value before this call, so only the
                    // outermost freeze sends the message.
                    if (paintFrozen++ == 0)
                    {
                        SendMessage(this.Handle, WM_SETREDRAW, 0, 0);
                    }
                }
                if (value == false)
                {
                    if (paintFrozen == 0)
                    {
                        return;
                    }
                    if (--paintFrozen == 0)
                    {
                        SendMessage(this.Handle, WM_SETREDRAW, 1, 0);
                        // Invalidate(true) also repaints child controls, because their drawing was
                        // suppressed too.
                        this.Invalidate(true);
                    }
                }
            }
        }

        /// <summary>
        /// Acts on the released key. Arrow keys end keyboard marker dragging. Enter commits a
        /// reposition. With no modifiers, Escape or Control cancels zoom, repositioning or Y
        /// spacing, Alt stops panning and Shift ends spacing. With Control held, Tab cycles the
        /// selected marker and other keys may drop the zoom mode. Shift or Alt stop panning and
        /// hide tooltips. The controlKeyDown and isShiftKeyPressed flags are always cleared at the
        /// end, whatever branch ran.
        /// </summary>
        private void graph_KeyUp(object sender, KeyEventArgs e)
        {
            #region KeyUp Events
            if (e.KeyCode == Keys.Left)
            {
                isMarkerDraggingUsingKeyBoard = false;
                // Once the arrow key is released, the final marker position is pushed to the
                // Markers tab instead of on every step.
                UpdateMarkerPositionAndValueInMarkersTab(true);
            }
            else if (e.KeyCode == Keys.Right)
            {
                isMarkerDraggingUsingKeyBoard = false;
                UpdateMarkerPositionAndValueInMarkersTab(true);
            }
            else if (e.KeyCode == Keys.Return) //Activate marker position modification process
            {
                // Both conditions are required. The position is saved before repositioning ends,
                // and the Enter flag is reset in every case so the next Enter needs a fresh
                // key-down.
                if (this.markerRepositionInProgress && isEnterKeyPressed)
                {
                    SaveEventMarkerPosition();
                    DeactivateMakerModification();
                }

                isEnterKeyPressed = false;
            }
            else if (e.Modifiers == Keys.None)
            {
                if (e.KeyCode == Keys.Escape || e.KeyData == Keys.ControlKey)
                {
                    // A zoom mode, or one of the zoom cursors left showing, is cancelled first. An
                    // interrupted marker reposition is then re-entered.
                    if (ZoomType != OtdrEnums.ZoomType.None || (this.Cursor == horizontalCursor || this.Cursor == verticalCursor || this.Cursor == horizontalAndVerticalCursor))
                    {
                        SetZoomNone();
                        if (this.markerRepositionInProgress)
                        {
                            ActivateMarkerModification();
                        }
                    }
                    else if (this.markerRepositionInProgress && e.KeyCode == Keys.Escape)
                    {
                        // Escape leaves repositioning without SaveEventMarkerPosition, unlike the
                        // Enter path, so the moved position is not stored.
                        DeactivateMakerModification();
                    }
                    else if (isYSpacingInProgress && e.KeyCode == Keys.Escape)
                    {
                        // Escape during Y spacing restores each series' offset from the snapshot
                        // in fastLineAndYOffset before leaving spacing mode.
                        foreach (KeyValuePair<FastLineCustom, double> kv in fastLineAndYOffset)
                        {
                            kv.Key.YOffset = kv.Value;
                        }

                        SetYSpacingForFastLines(false);
                    }

                }
                // Releasing Alt ends panning.
                if (e.KeyCode == Keys.Menu)
                {
                    SetPanning(false);
                }
                if (e.KeyCode == Keys.ShiftKey)
                {
                    // Releasing Shift ends spacing mode but keeps the current offsets, unlike
                    // Escape.
                    isShiftKeyPressed = false;
                    SetYSpacingForFastLines(false);
                }
            }
            else if (e.KeyCode == Keys.ControlKey || e.Control == true)
            {
                if (e.KeyCode == Keys.ControlKey || e.Control == true) //Added for direct focus on markers
                {
                    if (e.KeyCode == Keys.Tab)
                    {
                        // Ctrl+Tab moves the selection between markers A, B and their sub-markers.
                        // It only acts when markers are shown and not all locked.
                        if (OtdrFileProcessing.OtdrPlugSettings.LockAll == false && OtdrFileProcessing.OtdrPlugSettings.Markers == true && OtdrFileProcessing.DisplayMarker() == true)
                        {
                            // From A the selection goes to B. In four-point mode, when LockBb is
                            // set, sub-marker B is selected with it.
                            if (graph.Markers.MarkerA.Selected == true)
                            {
                                if (OtdrFileProcessing.OtdrPlugSettings.Fourpt == true)
                                {
                                    if (OtdrFileProcessing.OtdrPlugSettings.LockaA == true && OtdrFileProcessing.OtdrPlugSettings.LockBb == true)
                                    {
                                        graph.Markers.MarkerB.Selected = true;
                                        graph.Markers.SubMarkerB.Selected = true;
                                        graph.Markers.MarkerA.Selected = false;
                                        graph.Markers.SubMarkerA.Selected = false;
                                    }
                                    else if (OtdrFileProcessing.OtdrPlugSettings.LockBb == true && OtdrFileProcessing.OtdrPlugSettings.LockaA == false && OtdrFileProcessing.OtdrPlugSettings.LockAll == false)
                                    {
                                        graph.Markers.MarkerB.Selected = true;
                                        graph.Markers.SubMarkerB.Selected = true;
                                        graph.Markers.MarkerA.Selected = false;
                                        graph.Markers.SubMarkerA.Selected = false;
                                    }
                                    else
                                    {
                                        graph.Markers.MarkerB.Selected = true;
                                        graph.Markers.SubMarkerB.Selected = false;
                                        graph.Markers.MarkerA.Selected = false;
                                        graph.Markers.SubMarkerA.Selected = false;
                                    }
                                }
                                else
                                {
                                    // Outside four-point mode, only A is moved to B, and
                                    // sub-marker B's selection is left unchanged.
                                    graph.Markers.MarkerA.Selected = false;
                                    graph.Markers.MarkerB.Selected = true;
                                    graph.Markers.SubMarkerA.Selected = false;
                                }
                            }
                            else if (graph.Markers.SubMarkerA.Selected == true)
                            {
                                // From sub-marker A the selection goes back to A.
                                graph.Markers.SubMarkerA.Selected = false;
                                graph.Markers.MarkerA.Selected = true;
                            }
                            else if (graph.Markers.MarkerB.Selected == true)
                            {
                                // From B the target depends on the active measurement. For
                                // three-point reflectance in four-point mode: with both locks it
                                // goes to A and sub-marker A, with LockBb only to sub-marker A,
                                // and otherwise to sub-marker B. Without four-point mode it goes
                                // to sub-marker A, plus A when LockaA is set.
                                if (OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl == true || OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl == true)
                                {
                                    if (OtdrFileProcessing.OtdrPlugSettings.Fourpt == true)
                                    {
                                        if (OtdrFileProcessing.OtdrPlugSettings.LockBb == true)
                                        {
                                            if (OtdrFileProcessing.OtdrPlugSettings.LockaA == true)
                                            {
                                                graph.Markers.MarkerA.Selected = true;
                                                graph.Markers.SubMarkerA.Selected = true;
                                                graph.Markers.MarkerB.Selected = false;
                                                graph.Markers.SubMarkerB.Selected = false;
                                            }
                                            else
                                            {
                                                graph.Markers.MarkerB.Selected = false;
                                                graph.Markers.SubMarkerB.Selected = false;
                                                graph.Markers.SubMarkerA.Selected = true;
                                            }
                                        }
                                        else
                                        {
                                            graph.Markers.MarkerB.Selected = false;
                                            graph.Markers.SubMarkerB.Selected = true;
                                        }
                                    }
                                    else
                                    {
                                        graph.Markers.MarkerB.Selected = false;
                                        if (OtdrFileProcessing.OtdrPlugSettings.LockaA == true)
                                        {
                                            graph.Markers.MarkerA.Selected = true;
                                        }
                                        else
                                        {
                                            graph.Markers.MarkerA.Selected = false;
                                        }
                                        graph.Markers.SubMarkerA.Selected = true;
                                    }
                                }
                                else if (OtdrFileProcessing.OtdrPlugSettings.ABlsaloss == true || OtdrFileProcessing.OtdrPlugSettings.ABlsaAtt == true
                                    || OtdrFileProcessing.OtdrPlugSettings.ABOrl == true || OtdrFileProcessing.OtdrPlugSettings.TwoptSectAtt == true)
                                {
                                    // For loss, attenuation, ORL and two-point section
                                    // measurements in four-point mode, the selection goes to
                                    // sub-marker B unless LockBb is set. If it is set, it goes to
                                    // sub-marker A, with A too when LockaA is set. Outside
                                    // four-point mode it goes straight to A.
                                    if (OtdrFileProcessing.OtdrPlugSettings.Fourpt == true)
                                    {
                                        if (OtdrFileProcessing.OtdrPlugSettings.LockBb == false)
                                        {
                                            graph.Markers.MarkerB.Selected = false;
                                            graph.Markers.SubMarkerB.Selected = true;
                                        }
                                        else
                                        {
                                            graph.Markers.MarkerB.Selected = false;
                                            graph.Markers.SubMarkerB.Selected = false;
                                            if (OtdrFileProcessing.OtdrPlugSettings.LockaA == false)
                                            {
                                                graph.Markers.MarkerA.Selected = false;
                                                graph.Markers.SubMarkerA.Selected = true;
                                            }
                                            else
                                            {
                                                graph.Markers.MarkerA.Selected = true;
                                                graph.Markers.SubMarkerA.Selected = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        graph.Markers.MarkerB.Selected = false;
                                        graph.Markers.MarkerA.Selected = true;
                                    }
                                }
                                else
                                {
                                    // For every other measurement type, B passes to sub-marker B.
                                    graph.Markers.MarkerB.Selected = false;
                                    graph.Markers.SubMarkerB.Selected = true;
                                }
                            }
                            else if (graph.Markers.SubMarkerB.Selected == true)
                            {
                                // From sub-marker B the cycle returns to sub-marker A, selecting A
                                // with it when LockaA is set.
                                graph.Markers.SubMarkerB.Selected = false;
                                if (OtdrFileProcessing.OtdrPlugSettings.LockaA == false)
                                {
                                    graph.Markers.MarkerA.Selected = false;
                                    graph.Markers.SubMarkerA.Selected = true;
                                }
                                else
                                {
                                    graph.Markers.MarkerA.Selected = true;
                                    graph.Markers.SubMarkerA.Selected = true;
                                }
                            }
                        }
                    }
                    else if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Menu)
                    {
                        // Releasing Shift or Alt while Control is still held turns an active zoom
                        // mode into combined horizontal and vertical zoom.
                        if (ZoomType != OtdrEnums.ZoomType.None)
                        {
                            if (e.Modifiers.ToString().IndexOf("Control") >= 0)
                            {
                                SetZoomType(OtdrEnums.ZoomType.HorizontalAndVertical, false);
                            }
                        }
                    }
                    else
                    {
                        //Set Scroll property of the graph to none to abort the scroll operation
                        switch (ZoomType)
                        {
                            // A zoom mode survives only while its key combination is still held:
                            // Control with Alt for horizontal, Control with Shift for vertical,
                            // Control alone for combined. Otherwise it is cancelled. With no zoom
                            // type, a leftover zoom cursor is cleared.
                            case OtdrEnums.ZoomType.Horizontal:
                                if (e.Modifiers.ToString().IndexOf("Control") >= 0 && e.Modifiers.ToString().IndexOf("Alt") >= 0)
                                {
                                    break;
                                }
                                SetZoomNone();
                                break;
                            case OtdrEnums.ZoomType.Vertical:
                                if (e.Modifiers.ToString().IndexOf("Control") >= 0 && e.Modifiers.ToString().IndexOf("Shift") >= 0)
                                {
                                    break;
                                }
                                SetZoomNone();
                                break;
                            case OtdrEnums.ZoomType.HorizontalAndVertical:
                                if (e.Control == false)
                                {
                                    SetZoomNone();
                                }
                                break;
                            default:
                                if ((this.Cursor == horizontalCursor || this.Cursor == verticalCursor || this.Cursor == horizontalAndVerticalCursor))
                                {
                                    SetZoomNone();
                                }
                                break;
                        }

                        // Zoom started from the keyboard does not bring repositioning back here;
                        // ribbon zoom does.
                        if (markerRepositionInProgress && !isZoomActivatedByKeyBoard)
                        {
                            ActivateMarkerModification();
                        }
                    }
                }

            }
            else if (e.Shift == true || e.KeyCode == Keys.Menu || e.KeyCode == Keys.ShiftKey)
            {
                // Releasing Shift or Alt stops panning and trace selection and hides both
                // tooltips. Alt additionally cancels zoom.
                SetPanning(false);
                DeActivateTraceSelection();
                this.toolTipForEventMarkerModification.Hide(graph);
                HideMarkersToolTip();
                if (e.KeyCode == Keys.Menu)
                {
                    SetZoomNone();
                    SetPanning(false);
                }
            }

            if (e.KeyCode == Keys.ControlKey)
            {
                // Cleared after all branches, so a branch that returns early is the only way these
                // flags could stay set.
                controlKeyDown = false;
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                isShiftKeyPressed = false;
            }
            #endregion
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Drag offsets are enabled on every series before spacing. The first non-black series gets
        /// ySpacingStep × (Count − 1) more offset, and each next one gets a step less. For example,
        /// with step 2 and three non-black series the offsets grow by 4, 2 and 0. Black series are
        /// skipped and use up no step. Each series must be a FastLineCustom, or the foreach cast
        /// throws.
        /// </summary>
        internal void IncreaseYSpacing()
        {
            foreach (FastLineCustom series in graph.Series)
            {
                series.AllowYOffsetOnMouseDrag = true;
            }
            double yOffset = ySpacingStep * (graph.Series.Count - 1);
            foreach (FastLineCustom series in graph.Series)
            {
                if (series.Color != Color.Black)
                {
                    series.YOffset = series.YOffset + yOffset;
                    yOffset = yOffset - ySpacingStep;
                }
            }
        }

        /// <summary>
        /// Only series with a nonzero offset take part. Their count times ySpacingStep gives the
        /// first reduction, and each processed series lowers it by one step. For example, with step
        /// 1 and offsets +4 and +2, total starts at 2: the first becomes 2 and the second becomes
        /// 1.
        /// </summary>
        internal void DecreaseYSpacing()
        {
            List<FastLineCustom> listOfFastLines = new List<FastLineCustom>();
            double total = 0;
            foreach (FastLineCustom series in graph.Series)
            {
                if (series.YOffset != 0)
                {
                    listOfFastLines.Add(series);
                    series.AllowYOffsetOnMouseDrag = true;
                    total++;
                }
            }
            if (total != 0)
            {
                total = ySpacingStep * total;
            }
            foreach (FastLineCustom series in listOfFastLines)
            {
                if (series.YOffset != 0)
                {
                    // Offsets are rounded to one decimal first, so a value that rounds to 0 is
                    // snapped to exactly 0 and does not use up a step.
                    double yoff = Math.Round(series.YOffset, 1);
                    if (yoff == 0)
                    {
                        series.YOffset = 0;
                    }
                    else if (series.YOffset > 0)
                    {
                        // When subtracting the whole remaining total would go below zero, only one
                        // step is removed instead.
                        if ((yoff - total) < 0)
                        {
                            series.YOffset = yoff - ySpacingStep;
                        }
                        else
                        {
                            series.YOffset = yoff - total;
                        }
                        total = total - ySpacingStep;
                    }
                    else if (series.YOffset < 0)
                    {
                        // Negative offsets mirror the positive case, moving up toward zero by the
                        // total or by a single step.
                        if (yoff + total > 0)
                        {
                            series.YOffset = yoff + ySpacingStep;
                        }
                        else
                        {
                            series.YOffset = yoff + total;
                        }
                        total = total - ySpacingStep;
                    }
                }
            }
        }

        /// <summary>
        /// Resets every trace offset to zero without touching AllowYOffsetOnMouseDrag.
        /// </summary>
        internal void RemoveYSpacing()
        {
            foreach (FastLineCustom series in graph.Series)
            {
                if (series.YOffset != 0)
                {
                    series.YOffset = 0;
                }
            }
        }

        /// <summary>
        /// Enters interactive spacing mode. graph_KeyUp leaves it on Shift release and restores the
        /// saved offsets on Escape.
        /// </summary>
        internal void ActivateYSpacing()
        {
            SetYSpacingForFastLines(true);
        }

        /// <summary>
        /// After this the chart control is disposed and must not be used again.
        /// </summary>
        internal void ClearGraph()
        {
            this.graph.Dispose();
        }

        /// <summary>
        /// Tears the view down in order. Selected measurements are dropped from
        /// measurementsWithLine, the chart is disposed, the series and event dictionaries are
        /// emptied, and both measurementManagement handlers are unsubscribed so they no longer call
        /// into this control.
        /// </summary>
        public void Clear()
        {
            if (OtdrBaseFileProcessing.SelectedMeasurements != null)
            {
                //for each measurements, clear the model from measurementWithLine
                foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
                {
                    measurementsWithLine.Remove(measurement);
                }
            }
            //graph dispose
            ClearGraph();
            SeriesCollection.Clear();
            otdrSingleDirectionGraph = null;

            if (eventsDictionary != null)
            {
                //Clears the events collection
                eventsDictionary.Clear();
            }

            if (subEventsDictionary != null)
            {
                subEventsDictionary.Clear();
            }

            if (outSideSpanEventsDictionary != null)
            {
                outSideSpanEventsDictionary.Clear();
            }

            measurementManagement.SelectedEventChanged -= OtdrSingleDirectionGraph_SelectedEventChanged;
            measurementManagement.MainMeasurementChanged -= OtdrSingleDirectionGraph_MainMeasurementChanged;
        }

        /// <summary>
        /// Markers are drawn onto the chart bitmap with a temporary Graphics, so the returned image
        /// contains them. The Graphics object is disposed while the bitmap is returned.
        /// </summary>
        public Image GetImage()
        {
            Bitmap bitMap = graph.Bitmap;
            using (Graphics g = Graphics.FromImage(bitMap))
            {
                graph.Markers.Draw(g);
            }
            return bitMap;
        }

        public void SelectEventOrSectionFromGraph(List<Event> events, bool selectEvent)
        {

        }

        public void SelectEventOrSection()
        {

        }

        /// <summary>
        /// In trial mode with more than one selected measurement, the activation dialog is shown
        /// and no span start is set. Otherwise the call is handed to measurementManagement.
        /// </summary>
        public void SetSpanStart()
        {
            if (ServiceRepository.FeatureController.Mode == FeatureController.Trial &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            measurementManagement.SetSpanStart(false);
        }

        /// <summary>
        /// Same trial check as SetSpanStart before the span end is handed to measurementManagement.
        /// </summary>
        public void SetSpanEnd()
        {
            if (ServiceRepository.FeatureController.Mode == FeatureController.Trial &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            measurementManagement.SetSpanEnd(false);
        }

        public void Close()
        {
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal. Base disposal then
            // handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Initialization
        /// <summary>
        /// Builds the chart: a flat 2D view with zero margins, hidden legend and header, and light
        /// gray solid grids. The bottom and left axes are set to manual with a 0–0 range, so their
        /// ranges must be set before traces are visible. Panning starts disabled with the left
        /// mouse button assigned, and the chart fills the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.graph = new ExtendedGraph();
            this.SuspendLayout();
            //
            // graph
            //
            this.graph.AllowScrollOutside = true;
            this.graph.AllowZoomSmallerThanFullScale = false;
            this.graph.Aspect.Chart3DPercent = 0;
            this.graph.Aspect.TextRenderingHint = TextRenderingHint.AntiAlias;
            this.graph.Aspect.View3D = false;
            this.graph.Aspect.ZOffset = 0D;
            this.graph.Axes.Bottom.Automatic = false;
            this.graph.Axes.Bottom.AutomaticMaximum = false;
            this.graph.Axes.Bottom.AutomaticMinimum = false;
            this.graph.Axes.Bottom.AxisPen.Visible = false;
            this.graph.Axes.Bottom.Grid.Color = Color.FromArgb(((Byte)(224)), ((Byte)(224)), ((Byte)(224)));
            this.graph.Axes.Bottom.Grid.Style = DashStyle.Solid;
            this.graph.Axes.Bottom.Labels.ValueFormat = "#,##0.##########";
            this.graph.Axes.Bottom.Maximum = 0;
            this.graph.Axes.Bottom.Minimum = 0;
            this.graph.Axes.Bottom.MinorTicks.Visible = false;
            this.graph.Axes.Bottom.Ticks.Color = Color.FromArgb(((Byte)(224)), ((Byte)(224)), ((Byte)(224)));
            this.graph.Axes.DepthTop.Labels.OnAxis = false;
            this.graph.Axes.Left.Automatic = false;
            this.graph.Axes.Left.AutomaticMaximum = false;
            this.graph.Axes.Left.AutomaticMinimum = false;
            this.graph.Axes.Left.Grid.Color = Color.FromArgb(((Byte)(224)), ((Byte)(224)), ((Byte)(224)));
            this.graph.Axes.Left.Grid.Style = DashStyle.Solid;
            this.graph.Axes.Left.Labels.Font.Shadow.Brush.Color = Color.FromArgb(0, 0, 0);
            this.graph.Axes.Left.Labels.ValueFormat = "#,##0.##########";
            this.graph.Axes.Left.Maximum = 0;
            this.graph.Axes.Left.Minimum = 0;
            this.graph.Axes.Left.MinorTicks.Visible = false;
            this.graph.Axes.Left.Ticks.Color = Color.FromArgb(((Byte)(224)), ((Byte)(224)), ((Byte)(224)));
            this.graph.Axes.Left.TicksInner.Color = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
            this.graph.Axes.Left.TicksInner.Visible = true;
            this.graph.Axes.Right.AxisPen.Visible = false;
            this.graph.Axes.Right.Grid.Style = DashStyle.Solid;
            this.graph.Axes.Right.Visible = false;
            this.graph.Axes.Top.Visible = false;
            this.graph.BackColor = Color.Transparent;
            this.graph.Cursor = Cursors.Default;
            this.graph.Cursor = null;
            this.graph.Dock = DockStyle.Fill;
            this.graph.Header.Visible = false;
            this.graph.Legend.Brush.Gradient.EndColor = Color.FromArgb(((Byte)(255)), ((Byte)(255)), ((Byte)(0)));
            this.graph.Legend.Brush.Gradient.MiddleColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
            this.graph.Legend.Brush.Gradient.SigmaFocus = 0f;
            this.graph.Legend.Brush.Gradient.SigmaScale = 0f;
            this.graph.Legend.Brush.Gradient.StartColor = Color.FromArgb(((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
            this.graph.Legend.Font.Name = "Arial";
            this.graph.Legend.Font.Shadow.Brush.Color = Color.FromArgb(((Byte)(0)), ((Byte)(169)), ((Byte)(169)), ((Byte)(169)));
            this.graph.Legend.Font.Shadow.Brush.Gradient.Transparency = 100;
            this.graph.Legend.HorizMargin = 2;
            this.graph.Legend.ResizeChart = false;
            this.graph.Legend.TopLeftPos = 0;
            this.graph.Legend.Visible = false;
            this.graph.Location = new Point(0, 0);
            this.graph.MarkerMoving = false;
            this.graph.Name = "graph";
            this.graph.Panel.Bevel.Outer = BevelStyles.None;
            this.graph.Panel.Brush.Color = Color.White;
            this.graph.Panel.Brush.Gradient.Visible = false;
            this.graph.Panel.MarginBottom = 0.0D;
            this.graph.Panel.MarginLeft = 0.0D;
            this.graph.Panel.MarginRight = 0.0D;
            this.graph.Panel.MarginTop = 0.0D;
            this.graph.Panning.Allow = ScrollModes.None;
            this.graph.Panning.MouseButton = MouseButtons.Left;
            this.graph.RefreshDisplayRangeOnSeriesEvents = true;
            this.graph.Size = new Size(800, 600);
            this.graph.TabIndex = 2;
            this.graph.Walls.Back.Brush.Visible = false;
            this.graph.Walls.Back.Transparent = true;

            //
            // OtdrSingleDirectionGraph
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.graph);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.Name = "OtdrSingleDirectionGraph";
            this.Size = new System.Drawing.Size(800, 600);
            this.ResumeLayout(false);
        }
        #endregion

        #region methods added to start and stop event modification process

        /// <summary>
        /// Activates the marker modification.
        /// </summary>
        internal void ActivateMarkerModification()
        {
            // Does nothing while any zoom mode is active. The event marker position is read only
            // on first entry, so re-entering after a zoom keeps the position being edited. The
            // control then switches to the red split cursor, shows the tooltip when the pointer is
            // over the plot, sets the status text, and stops reacting to selected-event changes
            // until DeactivateMakerModification.
            if (ZoomType == OtdrEnums.ZoomType.None)
            {
                if (!this.markerRepositionInProgress)
                {
                    GetEventMarkerPosition();
                }
                this.markerRepositionInProgress = true;
                this.graph.Cursor = splitVerticalRedCursor;
                if (IsCursorWithinGraphAxis())
                {
                    // Converts the screen cursor position to graph-relative pixels. For example, a
                    // cursor at (500, 300) with the graph's screen origin at (100, 50) gives (400,
                    // 250).
                    Point mousePositionNow = new Point(Cursor.Position.X - this.PointToScreen(graph.Location).X, Cursor.Position.Y - this.PointToScreen(graph.Location).Y);
                    mousePositionForModifyEventMarker.X = mousePositionForModifyEventMarker.X - 5;
                    ShowTooltipForModifyEventMarker(mousePositionNow);
                }
                ServiceRepository.HaViewControllerService.StatusLabel.Text = Ralsanex.FastReporter.Otdr.Properties.Resource.Status_ModifyEventMarker;
                measurementManagement.SelectedEventChanged -= OtdrSingleDirectionGraph_SelectedEventChanged;

                this.setFocusOnGraphControl();
            }
        }

        /// <summary>
        /// Deactivates the maker modification.
        /// </summary>
        internal void DeactivateMakerModification()
        {
            // No-op unless repositioning is active. The handler is removed before being added back
            // because C# ignores removing a handler that is not attached but would attach a
            // duplicate on +=.
            if (this.markerRepositionInProgress)
            {
                this.measurementManagement.SelectedEventChanged -=
                    OtdrSingleDirectionGraph_SelectedEventChanged;

                this.markerRepositionInProgress = false;

                SetCursorToArrow();
                ServiceRepository.HaViewControllerService.StatusLabel.Text = string.Empty;
                // The marker position is re-read after the flag is cleared, so the graph reflects
                // the stored position again.
                GetEventMarkerPosition();

                measurementManagement.SelectedEventChanged +=
                    OtdrSingleDirectionGraph_SelectedEventChanged;

                mousePositionForMarker.X = mousePositionForMarker.X - 5;
                toolTipForEventMarkerModification.Hide(graph);

                // Both the modification tooltip and the markers tooltip are hidden so none stays
                // on screen after the mode ends.
                HideMarkersToolTip();
            }
        }

        #endregion
    }
}
