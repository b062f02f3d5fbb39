/*
 * Extends the base grid with a read-only "Original Value" column that shows each row's range-field
 * default values next to the current value. SetData first reserves two fixed rows, lets the base
 * grid bind the data, and then fills the new column and styles the header rows. Row 0 holds the
 * merged group name and row 1 holds the column captions.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class ExtendedBaseGrid : BaseGrid
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Appended after one space to each non-empty "Original Value" text; when left empty,
        /// nothing is appended.
        /// </summary>
        public string ThirdColumnUnit { get; set; } = string.Empty;

        public ExtendedBaseGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fixed rows must be set before the base binding, so that row 0 and row 1 exist for
        /// the header and caption writes at the end.
        /// </summary>
        public override void SetData(Groups groups, int minimumRows, bool allowEdit, bool applyThreshold)
        {
            SetFixedRows(2);
            base.SetData(groups, minimumRows, allowEdit, applyThreshold);

            // Assumes the base grid is bound to a DataView; the new column goes on its underlying
            // table, so every row gets the cell.
            DataTable dt = ((DataView)grdBase.DataSource).Table;
            dt.Columns.Add("Original Value", typeof(object));
            foreach (DataRow row in dt.Rows)
            {
                List<Field> fieldList = (List<Field>)row["Field"];
                string defaultvalues = string.Empty;
                foreach (Field f in fieldList)
                {
                    if (f is RangeField)
                    {
                        string defaultvalue;
                        // A positive grid-wide digit count overrides each field's own
                        // SignificantDigit. For example, with 2 digits, a default of 1.5 becomes
                        // "1.50".
                        if (ThirdColumnSignificantDigit > 0)
                        {
                            double db = ((RangeField)f).DefaultValue;
                            defaultvalue = db.ToString("F" + ThirdColumnSignificantDigit.ToString());
                        }
                        else
                        {
                            double db = ((RangeField)f).DefaultValue;
                            defaultvalue = db.ToString("F" + f.SignificantDigit.ToString());
                        }
                        // Repeated defaults appear once. For example, fields with defaults 1.5,
                        // 1.5 and 2 at 2 digits give "1.50; 2.00", or "1.50; 2.00 mm" with unit
                        // "mm".
                        if (!CellContainsValue(defaultvalues, defaultvalue))
                        {
                            if (defaultvalues.Equals(string.Empty))
                                defaultvalues = defaultvalue;
                            else
                                defaultvalues += "; " + defaultvalue;
                        }
                    }
                }
                if (string.IsNullOrEmpty(ThirdColumnUnit))
                    row["Original Value"] = defaultvalues;
                else
                    row["Original Value"] = defaultvalues + " " + ThirdColumnUnit;
            }
            SetColumnVisible("Original Value", true);
            SetColumnCaption();
        }

        /// <summary>
        /// Overrides the resource captions in row 1. The first column is widened to the measured
        /// caption text plus 25 pixels so the caption fits.
        /// </summary>
        public void SetColumnCaptions(string column1Caption, string column2Caption, string column3Caption)
        {
            grdBase.Rows[1]["FieldCaption"] = column1Caption;
            using (Graphics g = this.CreateGraphics())
                grdBase.Cols["FieldCaption"].Width = (int)(g.MeasureString(column1Caption, this.Font).Width) + 25;
            grdBase.Rows[1]["FieldValue"] = column2Caption;
            grdBase.Rows[1]["Original Value"] = column3Caption;
            grdBase.Rows[1].AllowEditing = false;
        }

        public int ThirdColumnSignificantDigit { get; set; }

        /// <summary>
        /// Splits on ';' and trims each part, then compares exact strings, so "1.5" and "1.50"
        /// count as different values.
        /// </summary>
        private bool CellContainsValue(string existingValue, string newValue)
        {
            string[] allValues = existingValue.Split(';');
            foreach (string val in allValues)
            {
                if (val.Trim().Equals(newValue))
                    return true;
            }
            return false;
        }

        public override int GetRowId(string name)
        {
            return base.GetRowId(name);
        }

        /// <summary>
        /// Besides showing the column, this fills every cell of row 0 from column 2 onward with
        /// Groups.Name, which merging turns into one header cell.
        /// </summary>
        internal void SetColumnVisible(string columnName, bool isVisible)
        {
            grdBase.Cols[columnName].Visible = isVisible;

            grdBase.Rows[0].AllowMerging = true;

            for (int c = 2; c < grdBase.Cols.Count; c++)
                grdBase.Rows[0][c] = Groups.Name;
        }

        /// <summary>
        /// Uses localized resource texts for row 1 and locks the "Original Value" column against
        /// editing.
        /// </summary>
        internal void SetColumnCaption ()
        {
            grdBase.Rows[1]["FieldCaption"] = Resources.Description;
            grdBase.Rows[1]["FieldValue"] = Resources.Summary_CorrectionfactorCurrentValue;
            grdBase.Rows[1]["Original Value"] = Resources.Summary_CorrectionfactorOriginalValue;
            grdBase.Rows[1].Style = GridStyles.BoldReadOnlyStyle;
            grdBase.Cols["Original Value"].Style = GridStyles.ReadOnlyStyle;
            grdBase.Cols["Original Value"].Format = "0.00";
            grdBase.Cols["Original Value"].TextAlign = TextAlignEnum.LeftCenter;
            grdBase.Cols["Original Value"].AllowEditing = false;
            grdBase.Rows[1].Height = 22;
        }

        internal void SetFixedRows(int rows)
        {
            this.grdBase.Rows.Fixed = rows;
            this.grdBase.Rows[0].AllowMerging = true;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then hands off to the base
        /// grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
