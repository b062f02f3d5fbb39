using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Dialog that lets the user choose one or more wavelengths in nm from a sorted list.
    /// </summary>
    public class SortedListDialog : BaseForm
    {
        private SortedList sortedList1;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Constructor is parameterised as to the list of wavelenths to show by default.
        /// </summary>
        /// <param name="selectedWavelengths"></param>
        public SortedListDialog(string title, List<double> selectedWavelengths, List<string> defaultWavelengths, List<double> fixedWavelengths) :
            this(title, selectedWavelengths, false, defaultWavelengths, fixedWavelengths)
        {
        }
        List<double> selectedWavelengths = new List<double>();
        /// <summary>
        /// Shows the wavelength strings as a sorted list. Added and removed entries are written
        /// back into wavelengthsList, which is the caller's list, so the caller sees the edits even
        /// after Cancel.
        /// </summary>
        public SortedListDialog(string title,
            List<double> selectedWavelength,
            bool isButtonsRequired,
            List<string> wavelengthsList,
            List<double> fixedWavelengths) : base("AAA")
        {
            Text = title;
            InitializeComponent();
            // Set after InitializeComponent because the designer code sets Title to null. The
            // later assignments to FixedWavelengths and the button flags override the designer
            // defaults in the same way.
            sortedList1.Title = "Wavelength";
            WavelengthsList = wavelengthsList;
            selectedWavelengths = selectedWavelength;
            WavelengthDataTable dtb = new WavelengthDataTable();
            foreach (string str in wavelengthsList)
            {
                // Parsed with the current culture and throws FormatException on text that is not a
                // number. The original text is kept as the display item, so "650.0" is shown as
                // typed.
                dtb.AddWavelength(double.Parse(str), str);
            }
            sortedList1.DataSource = dtb;
            sortedList1.FixedWavelengths = fixedWavelengths;

            sortedList1.ShowAddButton = isButtonsRequired;
            sortedList1.ShowRemoveButton = isButtonsRequired;
            sortedList1.WavelengthAdded += new WavelengthAddedEventHandler(SortedList1_WavelengthAdded);
            sortedList1.WavelengthRemoved += new WavelengthRemovedEventHandler(SortedList1_WavelengthRemoved);
            Shown += new EventHandler(SortedListDialog_Shown);
        }

        private void SortedListDialog_Shown(object sender, EventArgs e)
        {
            // The stored selection is applied only when the form is first shown, after the data
            // source is bound.
            sortedList1.SelectedItems = selectedWavelengths;
        }

        private void SortedList1_WavelengthRemoved(object sender, WavelengthRemovedEventArgs e)
        {
            foreach (double wl in e.Wavelengths)
            {
                // Entries are matched by value, parsed as in the constructor, so every entry of
                // the removed wavelength goes. For example, 650 matches both "650" and "650.0".
                WavelengthsList.RemoveAll(s => double.Parse(s) == wl);
            }
        }

        private void SortedList1_WavelengthAdded(object sender, Controls.WavelengthAddedEventArgs e)
        {
            WavelengthsList.Add(e.Wavelength.ToString());
            // The selection is replaced, not extended, so after an add only the new wavelength is
            // selected.
            sortedList1.SelectedItems = new List<double> { e.Wavelength };
        }

        /// <summary>
        /// Get / Set a lsit of wavelengths.
        /// </summary>
        public List<string> WavelengthsList
        { get; set; }
        /// <summary>
        /// Return the list of wavelengths selected
        /// </summary>
        public List<double> SelectedWavelengths
        {
            get
            {
                // Read live from the list control, so the result reflects the selection at the
                // moment of the call.
                return sortedList1.SelectedItems;
            }
        }

        /// <summary>
        /// Get / Set Max allowed selection from underlying Sorted List.
        /// Valid values are 0, 1 or greater.
        /// If 0 is set for this property, there will be no limit for number of selections from Sorted List.
        /// </summary>
        public int MaxAllowedSelection
        {
            get
            {
                return sortedList1.MaxAllowedSelection;

            }
            set
            {
                sortedList1.MaxAllowedSelection = value;
            }
        }

        public bool AllowDeletingAllRows
        {
            get { return sortedList1.AllowDeletingAllRows; }
            set { sortedList1.AllowDeletingAllRows = value; }
        }

        public bool AllowSingleModeMultiModeWavelengthDeletion
        {
            get { return sortedList1.AllowSingleModeMultiModeSelection; }
            set { sortedList1.AllowSingleModeMultiModeSelection = value; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is also the form's CancelButton and has its own DialogResult, so pressing Esc
            // gives the same result.
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SortedListDialog));
            this.sortedList1 = new SortedList();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // sortedList1
            // 
            this.sortedList1.AllowDeletingAllRows = true;
            this.sortedList1.AllowSingleModeMultiModeSelection = true;
            this.sortedList1.EnableAddButton = true;
            this.sortedList1.EnableRemoveButton = true;
            this.sortedList1.FixedWavelengths = (List<double>)resources.GetObject("sortedList1.FixedWavelengths");
            this.sortedList1.Location = new Point(1, 3);
            this.sortedList1.Margin = new Padding(4);
            this.sortedList1.MaxAllowedSelection = 100;
            this.sortedList1.MaximumWavelength = 2000D;
            this.sortedList1.MinimumSize = new Size(100, 100);
            this.sortedList1.MinimumWavelength = 600D;
            this.sortedList1.Name = "sortedList1";
            this.sortedList1.SelectedItems = (List<double>)resources.GetObject("sortedList1.SelectedItems");
            this.sortedList1.ShowAddButton = true;
            this.sortedList1.ShowRemoveButton = true;
            this.sortedList1.Size = new Size(163, 262);
            this.sortedList1.TabIndex = 0;
            this.sortedList1.ThresholdWaveLengthUnit = "nm";
            this.sortedList1.Title = null;
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(1, 266);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(82, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // SortedListDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(166, 295);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.sortedList1);
            this.Name = "SortedListDialog";
            this.ResumeLayout(false);
        }
    }

    public class WavelengthChangedEventArgs
    {
        public List<double> Wavelengths { get; }
        internal string WavelengthPrefix { get; }

        internal WavelengthChangedEventArgs(List<double> waveLengths, string wavelengthPrefix)
        {
            Wavelengths = waveLengths;
            WavelengthPrefix = wavelengthPrefix;
        }
    }

    public class WavelengthAddedEventArgs
    {
        public double Wavelength { get; }
        internal WavelengthAddedEventArgs(double wavelength)
        {
            Wavelength = wavelength;
        }
    }

    public class WavelengthRemovedEventArgs
    {
        public List<double> Wavelengths { get; }
        internal WavelengthRemovedEventArgs(List<double> wavelengths)
        {
            Wavelengths = wavelengths;
        }
    }

    public class WavelengthDataTable : DataTable
    {
        public WavelengthDataTable() : base()
        {
            // AddWavelength writes row[0] and row[1], so these two columns must stay first and in
            // this order.
            Columns.Add("List", typeof(double));
            Columns.Add("DisplayItem", typeof(string));
            // The primary key makes Rows.Find work and allows one row per wavelength value.
            PrimaryKey = new DataColumn[] { Columns["List"] };
        }

        public void AddWavelength(double wavelength, string wavelengthSuffix)
        {
            // Rows.Add would throw ConstraintException on a duplicate key, so duplicates are
            // skipped silently and the first display text is kept.
            if (!WavelengthAlreadyExists(wavelength))
            {
                DataRow row = NewRow();
                row[0] = wavelength;
                row[1] = wavelengthSuffix;
                Rows.Add(row);
            }
        }

        internal bool WavelengthAlreadyExists(double wavelength)
        {
            return GetDataRow(wavelength) != null;
        }

        private DataRow GetDataRow(double wavelength)
        {
            return Rows.Find(wavelength);
        }

        /// <summary>
        /// Returns an empty string when the wavelength is not in the table.
        /// </summary>
        internal string GetPrefix(double wavelength)
        {
            string wavelengthPrefix = string.Empty;

            DataRow dr = GetDataRow(wavelength);

            if (dr != null)
            {
                wavelengthPrefix = (string)dr["DisplayItem"];
            }

            return wavelengthPrefix;
        }

        /// <summary>
        /// Does nothing if the wavelength is absent.
        /// </summary>
        internal void RemoveWavelength(double wavelength)
        {
            DataRow row = GetDataRow(wavelength);

            if (row != null)
            {
                Rows.Remove(row);
            }
        }
    }

    /// <summary>
    /// This is a helper structure that keeps one or more selected cells of an
    /// Excel-like grid.This includes the rows and columns numbers marking the range of
    /// the selected cells. Unlike a proper range, this one includes the case where the
    /// selected cells are defined as whole rows or columns.
    /// </summary>
    public struct GridCellRange
    {
        /// <summary>
        /// Row number for the start of the range (rows are numbered from 0 to n)
        /// </summary>
        public int FirstRow { get; set; }
        /// <summary>
        /// Column number for the start of the range (columns are numbered from 
        /// 0 to n)
        /// </summary>
        public int FirstColumn { get; set; }
        /// <summary>
        /// Row number for the end of the range (rows are numbered from 0 to n)
        /// </summary>
        public int LastRow { get; set; }
        /// <summary>
        /// Column number for the end of the range (columns are numbered from 
        /// 0 to n)
        /// </summary>
        public int LastColumn { get; set; }

        /// <summary>
        /// Does the current range spans an area containing only one cell?
        /// </summary>
        public bool IsSingleCell
        {
            get { return GetIsSingleCell(); }
        }
        /// <summary>
        /// Does the current range contains the cell(s) of the given row?
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool ContainsRow(int row)
        {
            bool functionReturnValue = false;
            // Equivalent to FirstRow <= row <= LastRow. The range is not normalised, so if
            // FirstRow > LastRow it contains no rows.
            for (int i = FirstRow; i <= LastRow; i++)
            {
                if (i == row)
                {
                    functionReturnValue = true;
                    break;
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Does the current range contains the cell(s) of the given column?
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public bool ContainsCol(int col)
        {
            bool functionReturnValue = false;
            for (int i = FirstColumn; i <= LastColumn; i++)
            {
                if (i == col)
                {
                    functionReturnValue = true;
                    break;
                }
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Does the given cell coordinates fall into the current range?
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public bool Contains(int row, int col)
        {
            bool functionReturnValue = false;
            bool rowFound = false;

            for (int i = FirstRow; i <= LastRow; i++)
            {
                if (i == row)
                {
                    rowFound = true;
                    break;
                }
            }
            bool colFound = false;

            for (int i = FirstColumn; i <= LastColumn; i++)
            {
                if (i == col)
                {
                    colFound = true;
                    break;
                }
            }
            // The cell counts only if both its row and its column fall inside the bounds. For
            // example, the range (1,1)-(3,3) contains (2,3) but not (4,2).
            functionReturnValue = rowFound && colFound;
            return functionReturnValue;
        }

        /// <summary>
        /// Return a true:false value indicating if the current range has one cell
        /// </summary>
        /// <returns></returns>
        private bool GetIsSingleCell()
        {
            bool functionReturnValue = false;
            // Needs both pairs equal, so a reversed range is never a single cell.
            if (FirstColumn == LastColumn && FirstRow == LastRow)
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// The arguments are first row, first column, last row, last column, in that order.
        /// </summary>
        public GridCellRange(int r1, int c1, int r2, int c2)
        {
            this.FirstColumn = c1;
            this.FirstRow = r1;
            this.LastColumn = c2;
            this.LastRow = r2;
        }
    }
}
