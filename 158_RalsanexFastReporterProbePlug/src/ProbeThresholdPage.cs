/*
 * Shows probe threshold data in a read-only grid on a tab page. UpdateTabPage rebuilds an empty
 * diameter list for each of four zones and cuts the grid back to its fixed header rows. It then
 * hands the first measurement that has an analysis setup, with the zone dictionary, to
 * FipZoneProcessing to fill the grid. When the grid paints, the owner-draw handler replaces each
 * cell whose text names a zone with that zone's diameter. IsUpdateRequired starts true and is
 * cleared after each update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using UiControlsFastReporter = Ralsanex.FastReporter.Common.UI.Controls;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.UI.Pages;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Fip.Models;

namespace Ralsanex.FastReporter.ProbePlug
{
    public sealed class ProbeThresholdPage : TabPage, ITabPage
    {
        #region Member Variable
        private IContainer components;
        private UiControlsFastReporter.ExtendedGrid grdProbeThresholdTable;
        /// <summary>
        /// Number of fixed header rows; the grid is set up with it and cut back to it before each
        /// refill.
        /// </summary>
        private readonly int grdFixedRow = 4;
        /// <summary>
        /// Keys are "Zone1" to "Zone4", rebuilt with empty lists on every update.
        /// </summary>
        private readonly Dictionary<string, List<string>> zoneDiameter = new Dictionary<string, List<string>>();
        #endregion

        #region Properties
        public bool IsUpdateRequired { get; set; } = true;
        #endregion

        #region Constructor/Destructor
        public ProbeThresholdPage()
        {
            InitializeComponent();
            InitializeContextMenu();
            FipZoneProcessing.InitializeThresholdGrid(grdProbeThresholdTable, grdFixedRow, Font);
            Name = "Thresholds";
        }

        private void InitializeContextMenu()
        {
            ContextMenuStrip = ManageContextMenuAndColumns.ContextMenu;
            grdProbeThresholdTable.MouseEnter += grdProbeThresholdTable_MouseEnter;
        }

        /// <summary>
        /// Reassigns the shared context menu when the page's current menu has no items.
        /// </summary>
        private void grdProbeThresholdTable_MouseEnter(object sender, EventArgs e)
        {
            if (ContextMenuStrip is not null && ContextMenuStrip.Items.Count == 0)
            {
                ContextMenuStrip = ManageContextMenuAndColumns.ContextMenu;
            }
        }

        public ProbeThresholdPage(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            InitializeContextMenu();
            FipZoneProcessing.InitializeThresholdGrid(grdProbeThresholdTable, grdFixedRow, Font);
            Name = "Thresholds";
        }

        #endregion

        #region ITabPage implementation
        public string TabPageId => "ProbeThresholdsPage";

        public int TabPagePosition => 2;
        #endregion

        #region Public Methods
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            InitializeFipZoneDiameter();

            // Setting the count to 4 keeps rows 0 to 3 and drops every data row from the previous
            // update.
            grdProbeThresholdTable.Rows.Count = grdFixedRow;
            foreach (var measurement in measurements)
            {
                AnalysisSetup? analysisSetup = null;
                // Only these two reader types carry an analysis setup; measurements of any other
                // type are skipped.
                if (measurement.MeasurementReaderObject is CmaxV2Measure cmaxV2Measure)
                {
                    analysisSetup = cmaxV2Measure.AnalysisSetup;
                }
                else if (measurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images cmaxV2MultiMeasures3Images)
                {
                    analysisSetup = cmaxV2MultiMeasures3Images.AnalysisSetup;
                }

                if (analysisSetup != null)
                {
                    FipZoneProcessing.AddFipMeasurementDataInResultGrid(grdProbeThresholdTable, analysisSetup, zoneDiameter);
                    // Only the first measurement with a setup is shown, even if later ones have
                    // setups.
                    break;
                }
            }
            IsUpdateRequired = false;
        }

        private void InitializeFipZoneDiameter()
        {
            zoneDiameter.Clear();

            int maxZoneCount = 4;

            for (int zoneIndex = 1; zoneIndex <= maxZoneCount; zoneIndex++)
            {
                zoneDiameter.Add("Zone" + zoneIndex, new List<string>());
            }
        }

        private void grdProbeThresholdTable_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Text.Contains("Zone"))
            {
                // A zone with exactly one diameter shows it; "Zone2" holding one value draws that
                // value, while two values or none draw a blank cell.
                if (zoneDiameter[e.Text].Count > 0)
                {
                    e.Text = (zoneDiameter[e.Text].Count > 1) ? string.Empty : zoneDiameter[e.Text][0];
                }
                else
                {
                    e.Text = string.Empty;
                }
            }
        }

        #endregion

        #region IDisposable implementation
        protected override void Dispose(bool disposing)
        {
            // The grid and the other designer components are released only on explicit disposal.
            if (disposing && components is not null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds a docked, read-only, owner-drawn grid with no sorting, resizing or dragging, and
        /// wires its cell painting to the zone handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Text = Properties.Resources.Thresholds;
            grdProbeThresholdTable = new UiControlsFastReporter.ExtendedGrid();
            grdProbeThresholdTable.AllowDragging = AllowDraggingEnum.None;
            grdProbeThresholdTable.AllowEditing = false;
            grdProbeThresholdTable.AllowResizing = AllowResizingEnum.None;
            grdProbeThresholdTable.AllowSorting = AllowSortingEnum.None;
            grdProbeThresholdTable.Dock = DockStyle.Fill;
            grdProbeThresholdTable.Cursor = Cursors.Default;
            grdProbeThresholdTable.DrawMode = DrawModeEnum.OwnerDraw;
            grdProbeThresholdTable.EditOptions = EditFlags.None;
            grdProbeThresholdTable.ExtendLastCol = false;
            grdProbeThresholdTable.FocusRect = FocusRectEnum.None;
            grdProbeThresholdTable.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            grdProbeThresholdTable.Styles.Fixed.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            grdProbeThresholdTable.HighLight = HighLightEnum.Never;
            grdProbeThresholdTable.Location = new Point(3, 3);
            grdProbeThresholdTable.Name = "grdProbeThresholdTable";
            grdProbeThresholdTable.Rows.DefaultSize = 20;
            grdProbeThresholdTable.DrawMode = DrawModeEnum.OwnerDraw;
            grdProbeThresholdTable.Size = new Size(914, 283);
            grdProbeThresholdTable.OwnerDrawCell += grdProbeThresholdTable_OwnerDrawCell;
            grdProbeThresholdTable.TabIndex = 0;
            Controls.Add(grdProbeThresholdTable);
        }
        #endregion
    }
}
