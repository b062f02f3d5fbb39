/*
 * Hosts the shared elements grid as a tab page with identifier "OfmElementsTable" at position 4.
 * The constructor makes the grid read-only, blocks resizing, sorting and dragging, and then fills
 * it from the given measurements. UpdateTabPage refills it when measurements are given and clears
 * IsUpdateRequired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Core;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable
{
    internal sealed class OfmElementsTabPage : TabPage, ITabPage
    {
        public string TabPageId { get; } = "OfmElementsTable";

        public int TabPagePosition { get; } = 4;

        private readonly ElementSectionManagementModel elementSectionManagementModel;

        // ReSharper disable once RedundantDefaultMemberInitializer
        private IContainer components = null;

        /// <summary>
        /// This is the singleton grid from OfmElementTable.GetInstance, so every tab page built
        /// holds the same control.
        /// </summary>
        private OfmElementTable grdOfmElementsTable;

        public OfmElementsTabPage(List<IMeasurement> measurements)
        {
            InitializeComponent();
            grdOfmElementsTable.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            grdOfmElementsTable.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            grdOfmElementsTable.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            grdOfmElementsTable.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            grdOfmElementsTable.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            grdOfmElementsTable.AllowEditing = false;
            elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            Text = Resources.TabName_ElementsTable;
            Name = "ElementsTabPage";
            // Gives the grid its own BindingContext instead of inheriting the parent's.
            grdOfmElementsTable.BindingContext = new BindingContext();
            InitElementsTable(measurements);
        }

        private void InitElementsTable(List<IMeasurement> measurements)
        {
            grdOfmElementsTable.UpdateGrid(measurements);
        }

        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // An empty list leaves the grid and IsUpdateRequired untouched.
            if (measurements.Count <= 0) return;

            Update();
            InitElementsTable(measurements);
            IsUpdateRequired = false;
        }

        /// <summary>
        /// Cleared only by UpdateTabPage after a non-empty refresh.
        /// </summary>
        public bool IsUpdateRequired { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls.Add takes the shared grid away from any earlier parent, and the Fill dock
        /// overrides the fixed Location and Width.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            grdOfmElementsTable = OfmElementTable.GetInstance();
            grdOfmElementsTable.Location = new System.Drawing.Point(21, 40);
            grdOfmElementsTable.Dock = DockStyle.Fill;
            grdOfmElementsTable.Width = 500;
            Controls.Add(grdOfmElementsTable);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
