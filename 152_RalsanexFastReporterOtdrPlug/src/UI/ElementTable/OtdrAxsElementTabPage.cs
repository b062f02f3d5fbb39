/*
 * Provides the element-table tab for AXS traces: a single TabPage that hosts the shared AXS
 * element grid and exposes the ITabPage members used to refresh it. UpdateTabPage rebinds the grid
 * to the given measurements and restores the first selected element. When binding throws, it marks
 * the page for a later update instead. The page also follows main-measurement changes: when the
 * new main trace is an AXS measurement that the current selection does not belong to, it selects
 * the first non-group element in that measurement's row.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.Properties;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Umm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.UI.ElementTable
{
    /// <summary>
    /// class for axs element table tab page.
    /// </summary>
    internal sealed class OtdrAxsElementTabPage : TabPage, ITabPage
    {
        #region Variable

        private readonly ElementSectionManagementModel elementSectionManagementModel;

        private readonly MeasurementManagementModel measurementsModel;

        private readonly OtdrAxsElementGrid elementAndSectionGrid = OtdrAxsElementGrid.GetInstance();

        public string TabPageId { get; } = nameof(OtdrAxsElementTabPage);
        public int TabPagePosition { get; } = 4;

        /// <summary>
        /// Created on first use of the type; the constructor subscribes to the measurement model,
        /// so the page reacts to main-measurement changes from then on.
        /// </summary>
        public static OtdrAxsElementTabPage GetInstance { get; } = new OtdrAxsElementTabPage();

        #endregion Variable

        #region Constructors

        private OtdrAxsElementTabPage()
        {
            this.Text = Resources.ElementTable;
            this.Name = "ElementsTabPage";
            this.elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();

            this.measurementsModel = MeasurementManagementModel.CreateInstance();
            this.measurementsModel.MainMeasurementChanged += OtdrAxsElementTabPage_MainMeasurementChanged;
        }

        #endregion Constructors

        #region Public Methods

        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // Control.Update repaints any invalidated area of the page before the grid is rebound.
            this.Update();
            try
            {
                this.elementAndSectionGrid.SetDataSource(measurements, ServiceRepository.FilesWindowServices?.RefrenceFile);
                this.Controls.Add(this.elementAndSectionGrid);
            }
            catch (Exception)
            {
                // Any exception from binding is swallowed; the flag tells the caller the page
                // still needs an update, and the selection is not restored.
                this.IsUpdateRequired = true;
                return;
            }

            if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null && this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
            {
                // Only the first selected element is reselected, even when several were selected.
                this.elementAndSectionGrid.SelectElementCellInGrid(this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0], OLMPlug.Enums.SelectionType.Element);
            }

            // The flag is cleared only when setting the data source succeeded.
            this.IsUpdateRequired = false;
        }

        public bool IsUpdateRequired { get; set; }

        public void SelectElementFromGraph()
        {
            // After the grid follows the graph selection, the ribbon buttons are refreshed from
            // the new selection.
            this.elementAndSectionGrid.SelectCellFromGraph();
            OtdrAxsElementGridMenuItems.GetInstance().EnableDisableRibbonItems();
        }

        #endregion

        #region Private method
        private void OtdrAxsElementTabPage_MainMeasurementChanged(object sender, MainMeasurementChangedEventArgs e)
        {
            IMeasurement currentMeasurement = measurementsModel.MainMeasurement.TraceMeasurement;
            if (!(currentMeasurement is AxsMeasurement))
            {
                return;
            }

            IMeasure selectedMeasure = null;
            SelectionDetails selectionDetails = elementSectionManagementModel.SelectionDetails;

            // The first selected element or section supplies the measurement the selection belongs
            // to, so the list for the current selection type must be non-empty; for any other
            // selection type selectedMeasure stays null.
            switch (selectionDetails.SelectionType)
            {
                case ElementTableSelectionType.Element:
                    selectedMeasure = selectionDetails.SelectedElementList[0].MeasurementPair.PrimaryMeasurement;
                    break;
                case ElementTableSelectionType.Section:
                    selectedMeasure = selectionDetails.SelectedSectionList[0].MeasurementPair.PrimaryMeasurement;
                    break;
            }

            // Reference comparison: if the selection already belongs to the new main trace, the
            // existing selection is kept.
            if (selectedMeasure == currentMeasurement.MeasurementReaderObject)
            {
                return;
            }

            // Assumes the grid's data source is a DataTable holding a row for the current
            // measurement.
            DataTable dataTable = (DataTable)elementAndSectionGrid.DataSource as DataTable;
            DataRow dataRow = dataTable.GetMeasurementRow(currentMeasurement);
            foreach (DataColumn dc in dataTable.Columns)
            {
                // Columns are scanned in table order, and the first Element column holding a
                // non-group element wins; if none qualifies, the selection is left unchanged.
                if (dc.ColumnName.Contains("Element")) //Element Column under grid
                {
                    ElementDetails ele = dataRow[dc] as ElementDetails;
                    if (ele != null && !ele.IsGroupElement)
                    {
                        //this will select elementgrid
                        elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, new List<IElement>() { ele.Element }, null);
                        elementAndSectionGrid.SelectElementCellInGrid(ele.Element, OLMPlug.Enums.SelectionType.Element);
                        return;
                    }
                }
            }
        }
        #endregion
    }
}
