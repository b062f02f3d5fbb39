using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OltsPlug.Properties;

namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// The results table page of the OLTS, OPM, PX and PPM1 measurements (the result window finds it as "TablePage"):
    /// the rows of the result table each selected measurement builds (its first MeasurementResultData table), one
    /// after the other, in a read-only grid.
    /// </summary>
    internal sealed class OltsTablePage : TabPage, ITabPage
    {
        private readonly DataGridView grdOltsResultTable;
        private HashSet<string> helperColumns = new HashSet<string>();

        public OltsTablePage(List<IMeasurement> measurements)
        {
            Name = "TablePage";
            Text = Resource.Results;
            grdOltsResultTable = new DataGridView
            {
                Name = OltsConstants.OLTS_RESULT_GRID,
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
            };
            Controls.Add(grdOltsResultTable);
            // The grid makes its columns when the binding completes (under Mono only once the page has a binding
            // context), so the helper columns are hidden then.
            grdOltsResultTable.DataBindingComplete += (sender, e) =>
            {
                foreach (DataGridViewColumn column in grdOltsResultTable.Columns)
                {
                    column.Visible = !helperColumns.Contains(column.DataPropertyName);
                }
            };
            UpdateOltsTabPage(measurements);
        }

        public string TabPageId => "TablePage";

        public int TabPagePosition => 2;

        public bool IsUpdateRequired { get; set; } = true;

        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            UpdateOltsTabPage(measurements);
        }

        /// <summary>
        /// Shows the result rows of the measurements; columns a table has and another lacks stay empty for the other.
        /// Helper columns (flags, verdict codes) are not shown.
        /// </summary>
        public void UpdateOltsTabPage(List<IMeasurement> measurements)
        {
            var table = new DataTable(OltsConstants.OLTS_DATATABLE_NAME);
            helperColumns = new HashSet<string>();
            foreach (IMeasurement measurement in measurements ?? new List<IMeasurement>())
            {
                if (measurement?.MeasurementResultData != null && measurement.MeasurementResultData.Count > 0)
                {
                    DataTable resultTable = measurement.MeasurementResultData[0];
                    foreach (DataColumn column in resultTable.Columns)
                    {
                        // Int columns built with no significant digit and no unit hold flags and verdict codes, not
                        // display text.
                        if (column is ResultDataColumn resultColumn && resultColumn.SignificantDigit == 0 &&
                            column.DataType == typeof(int) && string.IsNullOrEmpty(resultColumn.Unit))
                        {
                            helperColumns.Add(column.ColumnName);
                        }
                    }
                    table.Merge(resultTable, false, MissingSchemaAction.Add);
                }
            }

            grdOltsResultTable.DataSource = table;
            IsUpdateRequired = false;
        }

        /// <summary>Names the page after the kind of the measurements it shows ("OLTS Results", "OPM Results").</summary>
        public void SetTabPageText(string measurementType)
        {
            Text = string.IsNullOrEmpty(measurementType) ? Resource.Results : measurementType + " " + Resource.Results;
        }
    }
}
