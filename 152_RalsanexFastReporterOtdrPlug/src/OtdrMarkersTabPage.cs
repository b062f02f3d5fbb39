/*
 * Builds the OTDR Markers tab page, which has a grid of marker positions and values and a grid of
 * manual-measurement results, plus a shared context menu on the manual-measurement grid. Data
 * flows from a measurement through InitTabPage, which builds the marker summary, then
 * BuildMarkerGroups and FillMarkersGroups pick the marker fields and the manual-measurement fields
 * enabled in OtdrPlugSettings, and SetDataSource binds them to the grids. The grids are static
 * fields assigned by each constructor, so the static build methods always work on the grids of the
 * most recently constructed page. Menu handlers write flags to OtdrPlugSettings and forward marker
 * actions to the single-direction graph, and edits in the marker grid move the matching marker on
 * that graph.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Group = Ralsanex.FastReporter.ContractLayer.Group;
using Ralsanex.FastReporter.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Tab page registered through ITabPage; the host reads TabPageId and TabPagePosition and calls
    /// UpdateTabPage when IsUpdateRequired is set.
    /// </summary>
    internal class OtdrMarkersTabPage : TabPage, ITabPage
    {
        #region Private variables

        /// <summary>
        /// Static so that the static BuildMarkerGroups and SetDataSource can reach it;
        /// InitializeComponent replaces it each time a page is constructed.
        /// </summary>
        private static ExtendedBaseGrid grdMarkerPositionValue;
        /// <summary>
        /// Holds the context menu built in InitializeComponent; exposed through
        /// GrdManualMeasurement and also static, so the last constructed page owns it.
        /// </summary>
        private static BaseGrid grdManualMeasurement;
        private System.Windows.Forms.Label lblOtdr;
        private static System.Windows.Forms.TableLayoutPanel tabLayoutPanel;
        private readonly System.ComponentModel.IContainer components;
        private static List<string> strPosition = new List<string>();
        private static List<string> strValue = new List<string>();
        /// <summary>
        /// Counter used by ShowManualzone_Click to keep at least one item checked; it is never set
        /// below 1 when a toggle would leave nothing checked.
        /// </summary>
        private int numberOfChekedColumn;
        /// <summary>
        /// Singleton context-menu handler of the graph view, which owns the lock logic that the
        /// lock items forward to.
        /// </summary>
        private readonly OtdrGraphicViewContextMenu graph;
        /// <summary>
        /// Gives access to the main measurement; the Opening and click handlers read its
        /// MainMeasurement, so it must be set before the menu is first shown.
        /// </summary>
        private MeasurementManagementModel measurementManagementModel;

        private readonly System.Windows.Forms.ToolStripMenuItem showManualzone = new System.Windows.Forms.ToolStripMenuItem(Properties.Resources.ShowManualZone);
        private readonly ToolStripMenuItem addEventWithMarkerA = new ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_AddEventwithMarkerA);
        private readonly ToolStripMenuItem addEventWithAllMarker = new ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_AddEventwithAllMarker);
        private readonly ToolStripMenuItem bringAllMarker = new ToolStripMenuItem(Otdr.Properties.Resource.BringAllMarkersInCurrentView);
        private readonly ToolStripMenuItem lockAll = new ToolStripMenuItem(Otdr.Properties.Resource.Lock_All);
        private readonly ToolStripMenuItem lockAa = new ToolStripMenuItem(Otdr.Properties.Resource.Lock_aA);
        private readonly ToolStripMenuItem lockBb = new ToolStripMenuItem(Otdr.Properties.Resource.Lock_Bb);
        private readonly ToolStripMenuItem fourPointEventLoss = new ToolStripMenuItem(Otdr.Properties.Resource.Four_Point_Event_Loss);
        private readonly ToolStripMenuItem aBLsaLoss = new ToolStripMenuItem(Otdr.Properties.Resource.A_B_LSA_Loss);
        private readonly ToolStripMenuItem twoPointSectionAttenuation = new ToolStripMenuItem(Otdr.Properties.Resource.Two_Point_Section_Attenuation);
        private readonly ToolStripMenuItem aBLsaAttenuation = new ToolStripMenuItem(Otdr.Properties.Resource.A_B_LSA_Attenuation);
        private readonly ToolStripMenuItem threePointReflectance = new ToolStripMenuItem(Otdr.Properties.Resource.Three_Point_Reflectance);
        private readonly ToolStripMenuItem threePointMaximumReflectance = new ToolStripMenuItem(Otdr.Properties.Resource.Three_Point_Maximum_Reflectance);
        private readonly ToolStripMenuItem aBOrl = new ToolStripMenuItem(Otdr.Properties.Resource.A_B_ORL);
        /// <summary>
        /// Fourth item added to the strip, so it sits at index 3; ContextMenuStrip_Opening shows
        /// and hides it by that index, together with the three items before it.
        /// </summary>
        private readonly System.Windows.Forms.ToolStripSeparator toolstripseperator = new System.Windows.Forms.ToolStripSeparator();
        private readonly ToolStripMenuItem markersFromFile = new ToolStripMenuItem(Properties.Resources.Menu_Text_MarkersFromFile);
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="measurement"></param>
        public OtdrMarkersTabPage(IMeasurement measurement)
        {
            // Must run first, because it creates the static grids and the context menu that the
            // next lines subscribe to.
            InitializeComponent();

            graph = OtdrGraphicViewContextMenu.GetInstance();
            // The string indexer of ToolStripItemCollection looks items up by Name, so these names
            // must equal the keys that ContextMenuStrip_Opening uses to show or hide the items.
            markersFromFile.Name = Properties.Resources.Menu_Text_MarkersFromFile;
            this.addEventWithMarkerA.Name = Otdr.Properties.Resource.Menu_Text_AddEventwithMarkerA;
            this.addEventWithAllMarker.Name = Otdr.Properties.Resource.Menu_Text_AddEventwithAllMarker;
            this.showManualzone.Click += ShowManualzone_Click;
            // Subscribed after the Opening handler added in InitializeComponent, so on each
            // opening the enable pass runs first and this visibility pass runs second.
            grdManualMeasurement.ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);

            this.toolstripseperator.Name = "ContextSeperator";

            // Loading markers from a file is handled entirely by the graph's context-menu
            // singleton; this page only hosts the item.
            this.markersFromFile.Click += OtdrGraphicViewContextMenu.GetInstance().MarkersFromFile_Click;

            this.addEventWithMarkerA.Click += Add_Event_With_MarkerA_Click;

            this.addEventWithAllMarker.Click += Add_Event_With_AllMarker_Click;

            this.bringAllMarker.Click += Bring_All_Marker_Click;
            this.lockAll.CheckedChanged += Lock_All_CheckedChanged;
            this.lockAll.MouseDown += Lock_All_MouseDown;

            this.lockAa.CheckedChanged += Lock_aA_CheckedChanged;
            this.lockAa.MouseDown += Lock_aA_MouseDown;

            this.lockBb.CheckedChanged += Lock_Bb_CheckedChanged;
            this.lockBb.MouseDown += Lock_Bb_MouseDown;

            this.aBLsaLoss.Name = "A_B_LSA_Loss";
            // All seven manual-measurement items share one click handler, which tells them apart
            // by sender, and each has its own MouseDown handler that records the pressed button.
            this.aBLsaLoss.Click += Marker_Manual_Measurement_Click;
            this.aBLsaLoss.MouseDown += A_B_LSA_Loss_MouseDown;

            this.twoPointSectionAttenuation.Name = "Two_Point_Section_Attenuation";
            this.twoPointSectionAttenuation.Click += Marker_Manual_Measurement_Click;
            this.twoPointSectionAttenuation.MouseDown += Two_Point_Section_Attenuation_MouseDown;

            this.aBLsaAttenuation.Name = "A_B_LSA_Attenuation";
            this.aBLsaAttenuation.Click += Marker_Manual_Measurement_Click;
            this.aBLsaAttenuation.MouseDown += A_B_LSA_Attenuation_MouseDown;

            this.threePointReflectance.Name = "Three_Point_Reflectance";
            this.threePointReflectance.Click += Marker_Manual_Measurement_Click;
            this.threePointReflectance.MouseDown += Three_Point_Reflectance_MouseDown;

            this.threePointMaximumReflectance.Name = "Three_Point_Maximum_Reflectance";
            this.threePointMaximumReflectance.Click += Marker_Manual_Measurement_Click;
            this.threePointMaximumReflectance.MouseDown += Three_Point_Maximum_Reflectance_MouseDown;

            this.fourPointEventLoss.Name = "Four_Point_Event_Loss";
            this.fourPointEventLoss.Click += Marker_Manual_Measurement_Click;
            this.fourPointEventLoss.MouseDown += Four_Point_Event_Loss_MouseDown;

            this.aBOrl.Name = "A_B_ORL";
            this.aBOrl.Click += Marker_Manual_Measurement_Click;
            this.aBOrl.MouseDown += A_B_ORL_MouseDown;

            // Refreshed on each Add_Event_With_AllMarker_Click as well;
            // Add_Event_With_MarkerA_Click uses this instance as is.
            this.measurementManagementModel = MeasurementManagementModel.CreateInstance();
            DpiSettings dpiSettings = new DpiSettings();
            // Applies DPI scaling to the page before the grids get their own scaled size and
            // location.
            dpiSettings.GetControlSettings(this);
            DpiSetter.SetSizeAndLocation(grdMarkerPositionValue);
            DpiSetter.SetLocation(grdManualMeasurement);
        }

        /// <summary>
        /// Acts only in graph view, and only when the factory's current graph is a single-direction
        /// graph; otherwise the click does nothing.
        /// </summary>
        private void Bring_All_Marker_Click(object sender, EventArgs e)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrSingleDirectionGraph otdrSingleDirectionGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                if (otdrSingleDirectionGraph != null)
                {
                    otdrSingleDirectionGraph.BringAllMarkersInCurrentView();
                }
            }
        }

        private void Add_Event_With_AllMarker_Click(object sender, EventArgs e)
        {
            // The second argument is true when more than one measurement is selected; the
            // operation is abandoned when the basic-mode check refuses it.
            if(!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
            {
                return;
            }

            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrSingleDirectionGraph otdrSingleDirectionGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                if (otdrSingleDirectionGraph != null)
                {
                    // Marker positions are read from the graph in the application's distance unit
                    // and converted to meters before they reach the model.
                    double highestPosition = OtdrBaseFileProcessing.TransformValueToMeters(otdrSingleDirectionGraph.MarkerAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double lowestPosition = OtdrBaseFileProcessing.TransformValueToMeters(otdrSingleDirectionGraph.MarkerBposition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double subMarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(otdrSingleDirectionGraph.SubMarkerAposition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double subMarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(otdrSingleDirectionGraph.SubMarkerBposition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    measurementManagementModel = MeasurementManagementModel.CreateInstance();
                    // The argument order is marker A, sub-marker A, marker B, sub-marker B; marker
                    // A goes in as highestPosition and marker B as lowestPosition.
                    measurementManagementModel.AddEventWithAllMarkers(highestPosition, subMarkerAPosition, lowestPosition, subMarkerBPosition);
                }
            }
        }

        /// <summary>
        /// Same basic-mode and graph-view checks as the all-marker handler, but only marker A's
        /// position is used to add the event.
        /// </summary>
        private void Add_Event_With_MarkerA_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
            {
                return;
            }

            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                OtdrSingleDirectionGraph otdrSingleDirectionGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
                if (otdrSingleDirectionGraph != null)
                {
                    double position = OtdrBaseFileProcessing.TransformValueToMeters(otdrSingleDirectionGraph.MarkerAPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                    measurementManagementModel.AddEventWithOneMarker(position);
                }
            }
        }

        /// <summary>
        /// Records in OtdrPlugSettings whether the last press on a menu item was the left button
        /// and saves it at once; the nine MouseDown handlers below do the same, and the lock
        /// CheckedChanged handlers act only when isLeft is true.
        /// </summary>
        private void A_B_ORL_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }
        private void Three_Point_Reflectance_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }
        private void A_B_LSA_Attenuation_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }
        private void Three_Point_Maximum_Reflectance_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }
        private void Two_Point_Section_Attenuation_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }
        private void A_B_LSA_Loss_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }
        private void Lock_Bb_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }
        private void Lock_aA_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }
        private void Lock_All_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }
        private void Four_Point_Event_Loss_MouseDown(object sender, MouseEventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.isLeft = false;
            if (e.Button == MouseButtons.Left)
            {
                OtdrFileProcessing.OtdrPlugSettings.isLeft = true;
            }
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }

        /// <summary>
        /// Forwards the new check state to the graph only when the last mouse-down recorded a
        /// left-button press, so check changes made without such a press are not passed on.
        /// </summary>
        private void Lock_Bb_CheckedChanged(object sender, EventArgs e)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.isLeft)
            {
                graph.LockBbCheckedChanged(sender);
            }
        }

        private void Lock_aA_CheckedChanged(object sender, EventArgs e)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.isLeft)
            {
                OtdrGraphicViewContextMenu.GetInstance().LockAaCheckedChanged(sender);
            }
        }

        /// <summary>
        /// Same left-button gate as the other lock handlers; the lock state itself is kept by the
        /// graph's context-menu handler, and the Opening handler copies it back from the settings.
        /// </summary>
        private void Lock_All_CheckedChanged(object sender, EventArgs e)
        {
            if (OtdrFileProcessing.OtdrPlugSettings.isLeft)
            {
                graph.LockAllCheckedChanged(sender);
            }
        }

        /// <summary>
        /// Decides which of the first four strip items are visible from the marker-selection flags
        /// in OtdrFileProcessing, then syncs every check mark with OtdrPlugSettings.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (OtdrFileProcessing.IsMarkerASelected)
            {
                // For bidirectional traces the load-markers and add-event items and the separator
                // at index 3 are hidden; this branch reads MainMeasurement.TraceDirection, while
                // the all-marker branch reads TraceMeasurement.Direction.
                if (measurementManagementModel.MainMeasurement.TraceDirection == ((MeasurementDirection)MeasurementDirection.Bidir))
                {
                    grdManualMeasurement.ContextMenuStrip.Items[Properties.Resources.Menu_Text_MarkersFromFile].Visible = false;
                    grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithMarkerA].Visible = false;
                    grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithAllMarker].Visible = false;
                    grdManualMeasurement.ContextMenuStrip.Items[3].Visible = false;
                }
                else
                {
                    // Markers-from-file is offered only when the trace's measurement type is the
                    // exact string "OTDR".
                    if (measurementManagementModel.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR")
                    {
                        grdManualMeasurement.ContextMenuStrip.Items[Properties.Resources.Menu_Text_MarkersFromFile].Visible = true;
                    }
                    else
                    {
                        grdManualMeasurement.ContextMenuStrip.Items[Properties.Resources.Menu_Text_MarkersFromFile].Visible = false;
                    }
                    grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithMarkerA].Visible = true;
                    grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithAllMarker].Visible = true;
                    grdManualMeasurement.ContextMenuStrip.Items[3].Visible = true;
                }
                // Both flags are cleared here, so when marker A and all markers were selected
                // together the all-marker block below is skipped for this opening.
                OtdrFileProcessing.IsMarkerASelected = false;
                OtdrFileProcessing.IsAllMarkerSelected = false;
            }
            else
            {
                // With no marker A selection the first four items are hidden; the all-marker block
                // below can still show some of them again.
                grdManualMeasurement.ContextMenuStrip.Items[Properties.Resources.Menu_Text_MarkersFromFile].Visible = false;
                grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithMarkerA].Visible = false;
                grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithAllMarker].Visible = false;
                grdManualMeasurement.ContextMenuStrip.Items[3].Visible = false;
            }
            // Reached with the flag set only when IsMarkerASelected was false: it shows
            // markers-from-file, add-with-all-markers and the separator, keeps add-with-marker-A
            // hidden, and hides all of them for bidirectional traces.
            if (OtdrFileProcessing.IsAllMarkerSelected)
            {
                if (measurementManagementModel.MainMeasurement.TraceMeasurement.Direction == (MeasurementDirection)MeasurementDirection.Bidir)
                {
                    grdManualMeasurement.ContextMenuStrip.Items[Properties.Resources.Menu_Text_MarkersFromFile].Visible = false;
                    grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithMarkerA].Visible = false;
                    grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithAllMarker].Visible = false;
                    grdManualMeasurement.ContextMenuStrip.Items[3].Visible = false;
                }
                else
                {
                    grdManualMeasurement.ContextMenuStrip.Items[Properties.Resources.Menu_Text_MarkersFromFile].Visible = true;
                    grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithMarkerA].Visible = false;
                    grdManualMeasurement.ContextMenuStrip.Items[Otdr.Properties.Resource.Menu_Text_AddEventwithAllMarker].Visible = true;
                    grdManualMeasurement.ContextMenuStrip.Items[3].Visible = true;
                }
                OtdrFileProcessing.IsAllMarkerSelected = false;
            }

            // Assigning Checked raises CheckedChanged when the value differs, so the lock handlers
            // above may run here, still gated by the saved isLeft flag.
            this.lockAll.Checked =OtdrFileProcessing.OtdrPlugSettings.LockAll;
            this.lockAa.Checked = OtdrFileProcessing.OtdrPlugSettings.LockaA;
            this.lockBb.Checked = OtdrFileProcessing.OtdrPlugSettings.LockBb;

            // The manual-measurement items do not check on click, so their check marks come only
            // from these settings, which PlugServices updates on click.
            this.fourPointEventLoss.Checked = OtdrFileProcessing.OtdrPlugSettings.Fourpt;

            this.twoPointSectionAttenuation.Checked = OtdrFileProcessing.OtdrPlugSettings.TwoptSectAtt;

            this.threePointReflectance.Checked = OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl;

            this.threePointMaximumReflectance.Checked = OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl;

            this.aBOrl.Checked = OtdrFileProcessing.OtdrPlugSettings.ABOrl;

            this.aBLsaLoss.Checked = OtdrFileProcessing.OtdrPlugSettings.ABlsaloss;

            this.aBLsaAttenuation.Checked = OtdrFileProcessing.OtdrPlugSettings.ABlsaAtt;

            // Resets the cursor on each opening of the menu.
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Manual measurement link Button_Click event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Marker_Manual_Measurement_Click(object sender, EventArgs e)
        {
            // PlugServices handles the selection change for the clicked item, then the page is
            // rebuilt from the main measurement's trace so that the manual grid shows the new set
            // of enabled fields.
            PlugServices.Marker_Manual_Measurement_SelectionChanged(sender);
            UpdateTabPage(measurementManagementModel.MainMeasurement.TraceMeasurement);
        }

        /// <summary>
        /// Flips the item between Checked and Unchecked when the sender is lockBb; an Indeterminate
        /// state matches neither case and stays as it is, and the two Click handlers below follow
        /// the same pattern for lockAa and lockAll.
        /// </summary>
        private void Lock_Bb_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolstripMenuitem = (ToolStripMenuItem)sender;
            if (toolstripMenuitem.Equals(this.lockBb))
            {
                switch (toolstripMenuitem.CheckState)
                {
                    case CheckState.Unchecked:
                        toolstripMenuitem.CheckState = System.Windows.Forms.CheckState.Checked;
                        toolstripMenuitem.Checked = true;
                        break;
                    case CheckState.Checked:
                        toolstripMenuitem.CheckState = System.Windows.Forms.CheckState.Unchecked;
                        toolstripMenuitem.Checked = false;
                        break;
                }
            }
        }

        private void Lock_aA_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolstripMenuitem = (ToolStripMenuItem)sender;
            if (toolstripMenuitem.Equals(this.lockAa))
            {
                switch (toolstripMenuitem.CheckState)
                {
                    case CheckState.Unchecked:
                        toolstripMenuitem.CheckState = System.Windows.Forms.CheckState.Checked;
                        toolstripMenuitem.Checked = true;
                        break;
                    case CheckState.Checked:
                        toolstripMenuitem.CheckState = System.Windows.Forms.CheckState.Unchecked;
                        toolstripMenuitem.Checked = false;
                        break;
                }
            }
        }

        private void Lock_All_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolstripMenuitem = (ToolStripMenuItem)sender;
            if (toolstripMenuitem.Equals(this.lockAll))
            {
                switch (toolstripMenuitem.CheckState)
                {
                    case CheckState.Unchecked:
                        toolstripMenuitem.CheckState = System.Windows.Forms.CheckState.Checked;
                        toolstripMenuitem.Checked = true;
                        break;
                    case CheckState.Checked:
                        toolstripMenuitem.CheckState = System.Windows.Forms.CheckState.Unchecked;
                        toolstripMenuitem.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the show-manual-zone item is subscribed to this handler, so the counter step is
        /// skipped for it and the item always toggles.
        /// </summary>
        private void ShowManualzone_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolstripMenuitem = (ToolStripMenuItem)sender;
            if (!toolstripMenuitem.Equals(showManualzone))
            {
                // Any other sender counts up when it goes from unchecked to checked and down the
                // other way.
                numberOfChekedColumn += toolstripMenuitem.CheckState == CheckState.Unchecked ? 1 : -1;
            }
            // For example, with the counter at 1 and the last checked item being unchecked, the
            // counter drops to 0, the toggle is skipped so the item stays checked, and the else
            // branch sets the counter back to 1.
            if (numberOfChekedColumn > 0 || toolstripMenuitem.Equals(showManualzone))
            {
                switch (toolstripMenuitem.CheckState)
                {
                    case CheckState.Unchecked:
                        toolstripMenuitem.CheckState = System.Windows.Forms.CheckState.Checked;
                        toolstripMenuitem.Checked = true;
                        break;
                    case CheckState.Checked:
                        toolstripMenuitem.CheckState = System.Windows.Forms.CheckState.Unchecked;
                        toolstripMenuitem.Checked = false;
                        break;
                }
            }
            else
            {
                numberOfChekedColumn = 1;
            }
            // The resulting check state of the sender is saved as the grid state in the plug
            // settings.
            OtdrFileProcessing.OtdrPlugSettings.GridState = ((ToolStripMenuItem)sender).Checked;
            OtdrFileProcessing.OtdrPlugSettings.Save();
        }

        #endregion

        //When adding the control into the container any control can get the focus in reference to those the window or container is scrolled to 
        //a certain extent. 
        //To avoid this behavior the ScrollToControl method should override in container class
        protected override System.Drawing.Point ScrollToControl(Control activeControl)
        {
            // Returning the current location prevents the panel from
            // scrolling to the active control when the panel loses and regains focus
            return DisplayRectangle.Location;
        }

        /// <summary>
        /// Releases the components container when disposing; the grids, label and panel added to
        /// Controls are released by the base control's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two grids, the label, the layout panel and the context menu; the order of
        /// strip.Items.Add fixes the indices, putting markersFromFile at 0, the two add-event items
        /// at 1 and 2 and the separator at 3. Lock items check on click and start from the saved
        /// lock settings. The manual grid width depends on the length of the three-point maximum
        /// reflectance caption: 32 characters gives 32*3+355 = 451 pixels, 31 gives 31*3+250 = 343.
        /// </summary>
        private void InitializeComponent()
        {
            grdMarkerPositionValue = new ExtendedBaseGrid();
            grdManualMeasurement = new BaseGrid();

            this.lblOtdr = new System.Windows.Forms.Label();

            tabLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            // lblOtdr
            // 
            this.lblOtdr.Text = "OTDR";
            this.lblOtdr.Location = new System.Drawing.Point(9, 5);

            this.lblOtdr.Font = new System.Drawing.Font("Tahoma",8.0F,System.Drawing.FontStyle.Bold);

            this.AutoScroll = true;

            this.SuspendLayout();
            // 
            // grdMarkerPositionValue
            // 
            grdMarkerPositionValue.Name = "grdMarkerPositionValue";
            grdMarkerPositionValue.Location = new System.Drawing.Point(11, 35);
            grdMarkerPositionValue.Size = new System.Drawing.Size(300, 132);
            grdMarkerPositionValue.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
            grdMarkerPositionValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            grdMarkerPositionValue.FieldEdited += new UpdatedFieldsEventHandler(grdMarkerPositionValue_FieldEdited);
            // 
            // grdManualMeasurement
            // 
            grdManualMeasurement.Name = "grdManualMeasurement";
            grdManualMeasurement.Location = new System.Drawing.Point(321, 35);
            int CheckBoxColumnLength = Otdr.Properties.Resource.Three_Point_Maximum_Reflectance.Length;
            grdManualMeasurement.Size = (CheckBoxColumnLength > 31) ? new System.Drawing.Size(CheckBoxColumnLength * 3 + 355, 128) : new System.Drawing.Size(CheckBoxColumnLength * 3 + 250, 128);
            grdManualMeasurement.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            grdManualMeasurement.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            System.Windows.Forms.ContextMenuStrip strip = new ContextMenuStrip();
            strip.Opening += objmanualmeasuremnt_Opening;
            strip.Items.Add(markersFromFile);
            strip.Items.Add(addEventWithMarkerA);
            grdManualMeasurement.ContextMenuStrip = strip;
            strip.Items.Add(addEventWithAllMarker);
            strip.Items.Add(toolstripseperator);
            grdManualMeasurement.ContextMenuStrip = strip;
            strip.Items.Add(bringAllMarker);
            lockAll.CheckOnClick = true;
            lockAll.Checked =OtdrFileProcessing.OtdrPlugSettings.LockAll;
            strip.Items.Add(lockAll);
            grdManualMeasurement.ContextMenuStrip = strip;
            lockAa.CheckOnClick = true;
            lockAa.Checked =OtdrFileProcessing.OtdrPlugSettings.LockaA;
            strip.Items.Add(lockAa);
            grdManualMeasurement.ContextMenuStrip = strip;
            lockBb.CheckOnClick = true;
            lockBb.Checked = OtdrFileProcessing.OtdrPlugSettings.LockBb;
            strip.Items.Add(lockBb);
            grdManualMeasurement.ContextMenuStrip = strip;
            strip.Items.Add(new ToolStripSeparator());
            strip.Items.Add(fourPointEventLoss);
            grdManualMeasurement.ContextMenuStrip = strip;
            strip.Items.Add(aBLsaLoss);
            grdManualMeasurement.ContextMenuStrip = strip;
            strip.Items.Add(twoPointSectionAttenuation);
            grdManualMeasurement.ContextMenuStrip = strip;
            strip.Items.Add(aBLsaAttenuation);
            grdManualMeasurement.ContextMenuStrip = strip;
            strip.Items.Add(threePointReflectance);
            grdManualMeasurement.ContextMenuStrip = strip;
            strip.Items.Add(threePointMaximumReflectance);
            grdManualMeasurement.ContextMenuStrip = strip;
            strip.Items.Add(aBOrl);
            grdManualMeasurement.ContextMenuStrip = strip;


            // 
            // lblOtdr
            // 
            this.lblOtdr.Name = "lblOtdr";
            this.lblOtdr.Margin = new System.Windows.Forms.Padding(-1, 3, 0, 3);

            // 
            // tabLayoutPanel
            // 
            tabLayoutPanel.AccessibleDescription = null;
            tabLayoutPanel.AccessibleName = null;
            tabLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tabLayoutPanel.BackgroundImage = null;
            tabLayoutPanel.Font = null;
            tabLayoutPanel.TabIndex = 0;
            tabLayoutPanel.Name = "tabLayoutPanel";
            this.UseVisualStyleBackColor = true;


            this.Controls.Add(this.lblOtdr);
            this.Controls.Add(grdMarkerPositionValue);
            this.Controls.Add(grdManualMeasurement);
            this.Controls.Add(tabLayoutPanel);
            this.Name = Otdr.Properties.Resource.Markers;
            this.Text = Otdr.Properties.Resource.MarkersTabText;
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs before ContextMenuStrip_Opening on each opening of the strip and enables or
        /// disables every item in one pass.
        /// </summary>
        private void objmanualmeasuremnt_Opening(object sender, CancelEventArgs e)
        {
            // True only when the factory's current graph is a single-direction graph; any other
            // graph, or none, disables every item on the menu.
            bool isOpened = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph != null;
            foreach (object item in ((System.Windows.Forms.ContextMenuStrip)sender).Items)
            {
                ((ToolStripItem)item).Enabled = isOpened;
            }
        }

        /// <summary>
        /// Only the first edited field is used: its name picks the marker and its value, unboxed as
        /// a double, is the new position.
        /// </summary>
        private void grdMarkerPositionValue_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            // When any of the three lock settings is on, the lock-aware move is used so that
            // locked markers are handled together; otherwise the single marker moves.
            if (OtdrFileProcessing.OtdrPlugSettings.LockaA || OtdrFileProcessing.OtdrPlugSettings.LockAll ||OtdrFileProcessing.OtdrPlugSettings.LockBb)
            {
                OtdrSingleDirectionGraph.CreateInstance().MoveMarkerToNewPositionForLock(e.Fields[0].Name, (Double)e.Fields[0].Value);
            }
            else
            {
                OtdrSingleDirectionGraph.CreateInstance().MoveMarkerToNewPosition(e.Fields[0].Name, (Double)e.Fields[0].Value);
            }
        }

        #region Public static methods

        /// <summary>
        /// Builds the markers group.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        public static void BuildMarkerGroups(IMeasurement measurement)
        {
            // Only OTDR and BDR measurements get marker groups, and only while the Markers setting
            // is on; otherwise the grids keep their previous data.
            if (measurement.MeasurementType == "OTDR" || measurement.MeasurementType == "BDR")
            {
                if (OtdrFileProcessing.OtdrPlugSettings.Markers)
                {
                    #region Markers
                    // Two collections are filled in one pass by FillMarkersGroups: the marker
                    // position and value groups, and the manual-measurement groups.
                    GroupCollection markerPositionValueGrpCol = new GroupCollection();
                    Groups manualMeasurementGroup;
                    GroupCollection manualMeasurementGroupCollection = new GroupCollection();
                    FillMarkersGroups(measurement, markerPositionValueGrpCol, manualMeasurementGroupCollection);
                    Groups markerPositionValueGroup = new Groups(Otdr.Properties.Resource.MarkersTabText, markerPositionValueGrpCol);
                    manualMeasurementGroup = new Groups(Otdr.Properties.Resource.Manual_Measurement, manualMeasurementGroupCollection);
                    SetDataSource(markerPositionValueGroup, manualMeasurementGroup);

                    // Guards against grids that have not been created because no page has been
                    // constructed yet.
                    if (grdManualMeasurement != null)
                    {
                        grdMarkerPositionValue.Refresh();
                        grdManualMeasurement.Refresh();
                    }

                    #endregion
                }
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="markerPositionValueGroup">The marker position and value groups.</param>
        /// <param name="manualMeasurementGroup">The manual measurement groups.</param>
        private static void SetDataSource(Groups markerPositionValueGroup, Groups manualMeasurementGroup)
        {
            // Both grids are created together in InitializeComponent, so this one check covers
            // both of them.
            if (grdMarkerPositionValue != null)
            {
                // The value column shows losses in dB with the precision taken from the OTDR loss
                // precision setting.
                grdMarkerPositionValue.ThirdColumnSignificantDigit = OtdrProperties.CreateInstance().LossPrecisionValue;
                grdMarkerPositionValue.ThirdColumnUnit = "dB";

                //Overrode the message details to "Marker" for all field name instead of "Marker to be same like OTDRplug.
                grdMarkerPositionValue.PrefixForValidationMessage = Properties.Resources.Marker;
                // Binds the markers group; the column captions and widths set below are applied
                // after the data is bound.
                grdMarkerPositionValue.SetData(markerPositionValueGroup, 5, true, false);
                grdMarkerPositionValue.SetColumnCaptions(Properties.Resources.Marker, Otdr.Properties.Resource.Position, Otdr.Properties.Resource.Value);
                // Each of the three columns gets a third of the width less 5 pixels, using integer
                // division: a 300 pixel grid gives 295, so each column is 98 pixels and 1 pixel is
                // left over.
                int columnWidth = grdMarkerPositionValue.Width - 5;
                grdMarkerPositionValue.SetColumnWidth(0, columnWidth / 3);
                grdMarkerPositionValue.SetColumnWidth(1, columnWidth / 3);
                grdMarkerPositionValue.SetColumnWidth(2, columnWidth / 3);

                #region Manual Measurement
                // The count of checked manual measurements is passed as the second argument and
                // also sets the grid height below.
                grdManualMeasurement.SetData(manualMeasurementGroup, OtdrFileProcessing.GetCheckedItemCount(), false, false);
                // One 18 pixel row per checked measurement plus one extra row, scaled by the DPI
                // factor, plus 2 pixels: three checked items at factor 1.25 give 4*18*1.25 = 90,
                // so 92.
                grdManualMeasurement.Height = Convert.ToInt32((OtdrFileProcessing.GetCheckedItemCount() + 1) * 18 * DpiSetter.DpiFactor) + 2;
                #endregion
            }
        }

        /// <summary>
        /// Determines whether the current cell value contains the specified value.
        /// </summary>
        /// <param name="existingValue">The existing value.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>
        ///   <c>true</c> if [is new value contained] [the specified existing value]; otherwise, <c>false</c>.
        /// </returns>
        private static bool CellContainsValue(string existingValue, string newValue)
        {
            // Splits on semicolons and compares each trimmed part to newValue with an exact,
            // case-sensitive match: "A; B" contains "B", but "a;b" does not contain "B".
            string[] existingValues = existingValue.Split(new char[] { ';' });
            // Split returns at least one element, so an empty existingValue yields one empty part,
            // which matches only an empty newValue.
            if (existingValues.Length > 0)
            {
                foreach (string strExistingValue in existingValues)
                {
                    if (strExistingValue.Trim().Equals(newValue))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Fills the markers groups.
        /// </summary>
        /// <param name="markerMeasurement">The marker measurement.</param>
        /// <param name="markerPositionValueGroupCollection">The marker position and value group collection.</param>
        /// <param name="manualMeasurementCollection">The manual measurement group collection.</param>
        private static void FillMarkersGroups(IMeasurement markerMeasurement, GroupCollection markerPositionValueGroupCollection, GroupCollection manualMeasurementCollection)
        {
            // The group name comes from OtdrFileProcessing and keys both the marker group and the
            // manual-measurement group inside the measurement data.
            string markerGroupName = OtdrFileProcessing.GetMarkerGroupName();
            GetMarkersInformation(markerMeasurement, markerPositionValueGroupCollection, manualMeasurementCollection, markerGroupName);
            // Outside graph view all four cursor and sub-cursor fields become read-only,
            // overriding the editability just set by GetMarkersInformation.
            if(!OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                foreach(Field field in markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.MarkersTabText].Fields)
                {
                    if (field.Caption == Otdr.Properties.Resource.Marker_Table_Subcursor_A || field.Caption == Otdr.Properties.Resource.Marker_Table_Subcursor_B
                        || field.Caption == Otdr.Properties.Resource.Marker_Table_Cursor_A || field.Caption == Otdr.Properties.Resource.Marker_Table_Cursor_B)
                    {
                        field.IsReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets which marker fields are editable, adds the markers group, then picks the
        /// manual-measurement fields by fixed index 0 to 6, each taken only if its caption matches
        /// the expected measurement and its setting is on.
        /// </summary>
        private static void GetMarkersInformation(IMeasurement markerMeasurement, GroupCollection markerPositionValueGroupCollection, GroupCollection manualMeasurementCollection, string markerGroupName)
        {
            try
            {
                if (markerMeasurement.MeasurementData != null)
                {
                    if (markerMeasurement.MeasurementData[markerGroupName] != null)
                    {
                        foreach (Field fld in markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.MarkersTabText].Fields)
                        {
                            // Sub-cursor A is editable for four-point loss and both three-point
                            // reflectance measurements.
                            if (fld.Caption == Otdr.Properties.Resource.Marker_Table_Subcursor_A)
                            {
                                if (OtdrFileProcessing.OtdrPlugSettings.Fourpt || OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl || OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl)
                                {
                                    fld.IsReadOnly = false;
                                }
                                else
                                {
                                    fld.IsReadOnly = true;
                                }
                            }
                            else if (fld.Caption == Otdr.Properties.Resource.Marker_Table_Subcursor_B)
                            {
                                // Sub-cursor B is editable only for the four-point event loss.
                                if (OtdrFileProcessing.OtdrPlugSettings.Fourpt)
                                {
                                    fld.IsReadOnly = false;
                                }
                                else
                                {
                                    fld.IsReadOnly = true;
                                }
                            }
                            else if (fld.Caption == Otdr.Properties.Resource.Marker_Table_Cursor_A || fld.Caption == Otdr.Properties.Resource.Marker_Table_Cursor_B)
                            {
                                // The main cursors A and B are always editable here;
                                // FillMarkersGroups locks them again outside graph view.
                                fld.IsReadOnly = false;
                            }
                        }
                        // The whole markers group is passed through unchanged, with only the
                        // read-only flags updated above.
                        markerPositionValueGroupCollection.Add(markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.MarkersTabText]);

                        // manualGroupCollection is created but not filled; the selected fields go
                        // into manualFieldCollection and the groups into the caller's
                        // manualMeasurementCollection.
                        GroupCollection manualGroupCollection = new GroupCollection();
                        FieldCollection manualFieldCollection = new FieldCollection();
                        // Each index is tied to one measurement, 0 being four-point event loss; a
                        // field is added only if its caption at that index matches and the
                        // matching setting is enabled.
                        if (markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[0].Caption == Otdr.Properties.Resource.Four_Point_Event_Loss && OtdrFileProcessing.OtdrPlugSettings.Fourpt)
                        {
                            manualFieldCollection.Add(markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[0]);
                            // Each match builds a new Group from the same manualFieldCollection,
                            // which by then holds every field selected so far, so the number of
                            // groups equals the number of selected fields.
                            Group manualGroup = new Group(markerGroupName, manualFieldCollection);
                            manualMeasurementCollection.Add(manualGroup);
                        }
                        // Index 1 is the A-B LSA loss, gated by the ABlsaloss setting; indices 2
                        // to 6 follow in the order of the context menu items.
                        if (markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[1].Caption == Otdr.Properties.Resource.A_B_LSA_Loss && OtdrFileProcessing.OtdrPlugSettings.ABlsaloss)
                        {
                            manualFieldCollection.Add(markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[1]);
                            Group manualGroup = new Group(markerGroupName, manualFieldCollection);
                            manualMeasurementCollection.Add(manualGroup);
                        }

                        if (markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[2].Caption == Otdr.Properties.Resource.Two_Point_Section_Attenuation && OtdrFileProcessing.OtdrPlugSettings.TwoptSectAtt)
                        {
                            manualFieldCollection.Add(markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[2]);
                            Group manualGroup = new Group(markerGroupName, manualFieldCollection);
                            manualMeasurementCollection.Add(manualGroup);
                        }
                        if (markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[3].Caption == Otdr.Properties.Resource.A_B_LSA_Attenuation && OtdrFileProcessing.OtdrPlugSettings.ABlsaAtt)
                        {
                            manualFieldCollection.Add(markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[3]);
                            Group manualGroup = new Group(markerGroupName, manualFieldCollection);
                            manualMeasurementCollection.Add(manualGroup);
                        }

                        if (markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[4].Caption == Otdr.Properties.Resource.Three_Point_Reflectance && OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl)
                        {
                            manualFieldCollection.Add(markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[4]);
                            Group manualGroup = new Group(markerGroupName, manualFieldCollection);
                            manualMeasurementCollection.Add(manualGroup);
                        }

                        if (markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[5].Caption == Otdr.Properties.Resource.Three_Point_Maximum_Reflectance && OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl)
                        {
                            manualFieldCollection.Add(markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[5]);
                            Group manualGroup = new Group(markerGroupName, manualFieldCollection);
                            manualMeasurementCollection.Add(manualGroup);
                        }

                        if (markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[6].Caption == Otdr.Properties.Resource.A_B_ORL && OtdrFileProcessing.OtdrPlugSettings.ABOrl)
                        {
                            manualFieldCollection.Add(markerMeasurement.MeasurementData[markerGroupName].GroupsList[Otdr.Properties.Resource.Manual_Measurement].Fields[6]);
                            Group manualGroup = new Group(markerGroupName, manualFieldCollection);
                            manualMeasurementCollection.Add(manualGroup);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading the groups is shown to the user in a message box
                // owned by the main form, and the collections keep whatever was added before it.
                MessageBox.Show((IWin32Window)ServiceRepository.MainFormService, ex.Message);
            }
        }

        /// <summary>
        /// Only OTDR and bidirectional measurements build a marker summary; for any other
        /// measurement the grids are left unchanged.
        /// </summary>
        private static void InitTabPage(IMeasurement measurement)
        {
            bool markerTabInit = false;
            // A bidirectional measurement builds its summary for the trace direction of the main
            // measurement, so the direction chosen there decides which markers are shown.
            if (measurement as OtdrMeasurement != null)
            {
                (measurement as OtdrMeasurement).BuildMarkerSummaryInformation();
                markerTabInit = true;
            }
            else if (measurement as BidirectionalMeasurement != null)
            {
                (measurement as BidirectionalMeasurement).BuildMarkerSummaryInformation(MeasurementManagementModel.CreateInstance().MainMeasurement.TraceDirection);
                markerTabInit = true;
            }

            if (markerTabInit)
            {
                // Both grids get the string form of the trial-expired flag as their
                // edit-not-allowed message.
                grdMarkerPositionValue.EditNotAllowedMessage = ServiceRepository.FeatureController.IstrialExpired.ToString();
                grdManualMeasurement.EditNotAllowedMessage = ServiceRepository.FeatureController.IstrialExpired.ToString();
                // Stored statically, so it holds the measurement last shown on any marker page.
                SelectedMeasurements = measurement;
                BuildMarkerGroups(measurement);
            }
        }

        #endregion

        #region ITabPage implementation
        /// <summary>
        /// Rebuilds the page for one measurement through InitTabPage;
        /// Marker_Manual_Measurement_Click also calls it after a measurement toggle.
        /// </summary>
        public void UpdateTabPage(IMeasurement measurement)
        {
            InitTabPage(measurement);
        }

        /// <summary>
        /// The list argument is not read; the page always rebuilds from the main measurement's
        /// trace taken from the model.
        /// </summary>
        public void UpdateTabPage(List<IMeasurement> measurents)
        {
            // Scrolling is turned off while the grids are rebuilt and turned back on after
            // IsUpdateRequired is cleared.
            AutoScroll = false;
            Update();
            UpdateTabPage(measurementManagementModel.MainMeasurement.TraceMeasurement);
            // Cleared after a full rebuild so that the host knows the page is current.
            this.IsUpdateRequired = false;
            AutoScroll = true;

        }

        /// <summary>
        /// Gets TabPage's unique identifier
        /// </summary>
        public string TabPageId
        {
            // Fixed identifier the host uses to find this page.
            get { return "Otdr MarkersTabPage"; }
        }

        public int TabPagePosition
        {
            // Fixed slot, 4, in the host's tab order.
            get { return 4; }
        }
        #endregion

        /// <summary>
        /// Starts true so that the first update through the list overload rebuilds the page.
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;

        #region Properties selectedmeasurement

        /// <summary>
        /// Gets or sets the selected measurements.
        /// </summary>
        /// <value>The selected measurements.</value>
        public static IMeasurement SelectedMeasurements { get; set; }



        /// <summary>
        /// Gets the GRD manual measurement.
        /// </summary>
        /// <value>The GRD manual measurement.</value>
        public static BaseGrid GrdManualMeasurement
        {
            // Returns the static grid, which is null until the first page has been constructed.
            get { return grdManualMeasurement; }
            
        }
        #endregion
    }
}
