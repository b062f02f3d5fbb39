/*
 * Wraps a ThresholdGrid to show thresholds that have no wavelength as extra rows in the grid's
 * DataTable. Whenever items or wavelengths change, the inner grid is updated first.
 * AddWavelengthIndependentItems then appends rows to its DataTable, and FormatGrid relabels the
 * columns, hides the Apply column and disables read-only fail and warning cells row by row.
 * FormatGrid reads back the field objects that AddDataRow stores in the "...Field" columns, so
 * both must use the same column names. Item-change events from the inner grid are re-raised to
 * this control's subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Common.UI.Controls.DynamicSpanLossThresholdGrid
{
    public partial class DynamicSpanLossThresholdGrid : UserControl
    {
        public DynamicSpanLossThresholdGrid()
        {
            this.InitializeComponent();
            // AddDataRow uses ThresholdTitle as the name of the description column, so the
            // localized title set here also names that column.
            thresholdGrid.ThresholdTitle = Common.Properties.Resources.Description;            
            thresholdGrid.ThresholdItemChanged += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventHandler(ThresholdGrid_ThresholdItemChanged);
        }

        public ThresholdItemCollection ThresholdItems
        {
            get { return thresholdGrid.ThresholdItems; }
            set 
            { 
                // The inner grid gets the items first, the wavelength-less items are then appended
                // to its table, and FormatGrid runs last so its row scan covers the appended rows.
                thresholdGrid.ThresholdItems = value;                 
                AddWavelengthIndependentItems(value);                
                FormatGrid();
            }
        }

        public string OutOfRangeMessage
        {
            get { return thresholdGrid.OutOfRangeMessage; }
            set { thresholdGrid.OutOfRangeMessage = value; }
        }
        public bool IsReadOnly
        {
            get { return thresholdGrid.IsReadOnly; }

            set
            {
                // Passes null to SetCellDisabled before changing the mode; FormatGrid then
                // computes fresh disabled ranges for the new state.
                thresholdGrid.SetCellDisabled(null);
                thresholdGrid.IsReadOnly = value;
                FormatGrid();
            }
        }
        
        public List<double> SelectedWavelengths
        {
            get
            {
                return thresholdGrid.SelectedWavelengths;
            }

            set
            {
                thresholdGrid.SelectedWavelengths = value;                                
            }
        }

        public event Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventHandler ThresholdItemChanged;

        public void HandleWavelengthChangedEvent(object sender, Ralsanex.FastReporter.Common.UI.Controls.WavelengthChangedEventArgs e)
        {
            // Follows the same order as the ThresholdItems setter, so wavelength-less rows and
            // disabled cells are reapplied after the inner grid handles the change.
            thresholdGrid.HandleWavelengthChangedEvent(sender, e);                        
            AddWavelengthIndependentItems(ThresholdItems);
            FormatGrid();
        }

        private void AddWavelengthIndependentItems(ThresholdItemCollection items)
        {
            // If the inner grid's source is not a DataTable, or is null, nothing is added;
            // otherwise items must not be null, since Where is called on it.
            DataTable dataTable = thresholdGrid.grdThreshold.DataSource as DataTable;

            if (dataTable != null)
            {
                // Only items without a wavelength are added here; items that have one are skipped.
                foreach (ThresholdItem item in items.Where(ti => !ti.WaveLength.HasValue))
                {
                    this.AddDataRow(dataTable, item);
                }
            }
        }

        private void AddDataRow(DataTable dataTable, ThresholdItem item)
        {
            if (item.DisplayInGrid)
            {
                DataRow row = dataTable.NewRow();
                // An empty DisplayName falls back to Name.
                row[thresholdGrid.ThresholdTitle] = item.DisplayName == string.Empty ? item.Name : item.DisplayName;
                row["Name"] = item.Name;
                bool isApply;
                // A missing IsApply, a missing Value or text that is not a boolean leaves isApply
                // false, because TryParse fails on null and on other strings.
                bool.TryParse(item.IsApply?.Value?.ToString(), out isApply);
                row[Common.Properties.Resources.Apply] = isApply;

                if (item.FailValue != null)
                {
                    double failValue;
                    // An empty-allowed fail value whose display text parses to infinity or NaN
                    // leaves the Fail cell unset; otherwise the cell shows "value unit", trimmed
                    // so an empty unit leaves no trailing space.
                    if (item.FailValue.AllowEmpty && double.TryParse(item.FailValue.DisplayValue,out failValue) && (double.IsInfinity(failValue) || double.IsNaN(failValue)))
                    {
                    }
                    else
                    {
                        row[Common.Properties.Resources.Fail] = this.GetFormattedString(item.FailValue.DisplayValue + " " + item.FailValue.Unit).Trim();
                    }
                    row["Unit"] = item.FailValue.Unit;
                }
                else
                {
                    row[Common.Properties.Resources.Fail] = DBNull.Value;
                }

                if (item.WarningValue != null)
                {
                    // Unlike the fail text, the warning text is not trimmed.
                    row[Common.Properties.Resources.Warning] = this.GetFormattedString(item.WarningValue.DisplayValue + " " + item.WarningValue.Unit);
                }
                else
                {
                    row[Common.Properties.Resources.Warning] = DBNull.Value;
                }              

                // Store the fields for further processing
                row[Common.Properties.Resources.Apply + "Field"] = item.IsApply;
                // These columns keep the original field objects; FormatGrid reads the Fail and
                // Warning ones back to find read-only cells.
                row[Common.Properties.Resources.Fail + "Field"] = item.FailValue;
                row[Common.Properties.Resources.Warning + "Field"] = item.WarningValue;
                row["UnitType"] = item.UnitType;
                row["IsApplySame"] = true;
                row["ThresholdsName"] = item.ThresholdsTypeLoss;
                // for min & max values required while checking the validation.
                if (item.FailValue != null)
                {
                    row["MinValue"] = item.FailValue.MinValue;
                    row["MaxValue"] = item.FailValue.MaxValue;
                }

                dataTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// 7396: Short and Long links' span lengths threshold
        /// </summary>
        private string GetFormattedString(string valueWithUnit)
        {
            string returnValue = valueWithUnit;

            // Collapses a placeholder with no digits to "---": "--- dB" becomes "---", while "12
            // dB" is returned unchanged because it has no "---", and "---5" because it has a
            // digit.
            if (Regex.IsMatch(valueWithUnit, "---") && !Regex.IsMatch(valueWithUnit, "[0-9]"))
            {
                returnValue = "---";
            }

            return returnValue;
        }

        private void FormatGrid()
        {
            // Captions shift by one column: the column named Fail is captioned NumberOfEvents and
            // autosized, and the column named Warning is captioned Fail; the column names stay the
            // same, so lookups by name still work.
            Column countColumn = thresholdGrid.grdThreshold.Cols.Cast<Column>().FirstOrDefault(c => c.Name == Common.Properties.Resources.Fail);

            if (countColumn != null)
            {
                countColumn.Caption = Common.Properties.Resources.NumberOfEvents;
                thresholdGrid.grdThreshold.AutoSizeCol(countColumn.Index);
            }

            Column failColumn = thresholdGrid.grdThreshold.Cols.Cast<Column>().FirstOrDefault(c => c.Name == Common.Properties.Resources.Warning);

            if (failColumn != null)
            {
                failColumn.Caption = Common.Properties.Resources.Fail;
            }

            // Disabling apply column...now we no need this column in this grid. But we need this for checkbox checking.
            Column applyColumn = thresholdGrid.grdThreshold.Cols.Cast<Column>().FirstOrDefault(c => c.Name == Common.Properties.Resources.Apply);

            if (applyColumn != null)
            {
                applyColumn.Visible = false ;
            }

            DataTable dataTable = thresholdGrid.grdThreshold.DataSource as DataTable;

            if (dataTable != null)
            {
                List<GridCellRange> cellRangeList = new List<GridCellRange>();

                // we have to check whether it is a range field or not
                for (int i = 1; i < thresholdGrid.grdThreshold.Rows.Count; i++)
                {
                    // Grid row 0 is skipped and grid row i maps to table row i - 1, which assumes
                    // one header row above the data; columns 2 and 3 are taken as the fail and
                    // warning columns.
                    int firstColumn = -1;
                    int lastColumn = -1;

                    Row row = thresholdGrid.grdThreshold.Rows[i];
                    RangeField failField = dataTable.Rows[row.Index-1][Common.Properties.Resources.Fail + "Field"] as RangeField;
                    // if the range is not set as readonly then there is no need to disable it here.
                    if (failField != null && failField.IsReadOnly)
                    {
                        firstColumn = lastColumn = 2;
                    }

                    RangeField warningField = dataTable.Rows[row.Index-1][Common.Properties.Resources.Warning + "Field"] as RangeField;
                    // if the range is not set as readonly then there is no need to disable it here.
                    if (warningField != null && warningField.IsReadOnly)
                    {
                        lastColumn = 3;

                        if (firstColumn == -1)
                        {
                            firstColumn = 3;
                        }
                    }

                    // Fail read-only alone gives columns 2 to 2, warning read-only alone gives 3
                    // to 3, and both give 2 to 3; if neither is read-only, no range is added.
                    if (firstColumn != -1 && lastColumn != -1)
                    {
                        cellRangeList.Add(new GridCellRange() { FirstRow = row.Index, LastRow = row.Index, FirstColumn = firstColumn, LastColumn = lastColumn });
                    }
                }

                // All disabled ranges for the current rows are passed in one call.
                thresholdGrid.SetCellDisabled(cellRangeList.ToArray());
            }
        }

        private void ThresholdGrid_ThresholdItemChanged(object sender, Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventArgs e)
        {
            // Re-raised with the inner grid's sender and arguments, and only when this control has
            // subscribers.
            if (this.ThresholdItemChanged != null)
            {
                this.ThresholdItemChanged(sender, e);
            }
        }
    }
}
