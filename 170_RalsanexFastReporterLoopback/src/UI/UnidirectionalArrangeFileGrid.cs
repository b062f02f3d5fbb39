/*
 * Shows the measurements of a loopback process as rows of a C1FlexGrid so the user can reorder
 * them by dragging, then turns the final row order into measurement pairs. Initialize reads the
 * measurement dictionary from the shared ProcessCommonData and configures the grid. It then builds
 * one pair per measurement, renders the pairs through a DataTable and copies that table into the
 * grid. Dragging is handled by BeforeMouseDown, DragOver and DragDrop, which share the
 * dragFromGrid and dragDropCompleted flags and rewrite rows through MoveRow. BuildResult then
 * reads the grid rows top to bottom, matches each one by its hidden full file name and publishes
 * the pairs back to ProcessCommonData.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Loopback.UI
{
    public partial class UnidirectionalArrangeFileGrid : UserControl, IStep
    {
        #region CONSTANTS
        /// <summary>
        /// Column keys used both for DataTable columns and for grid column names; AssignDataTable
        /// copies a value only when the two names match, so a key must stay the same on both sides.
        /// </summary>
        private const string FULL_FILE_NAME_COLUMN = "FullFileName";
        private const string ORIGINAL_FILE_NAME_COLUMN = "OriginalFileName";
        private const string WAVELENGTHS_NAME_COLUMN = "Wavelength";
        private const string IDENTIFIER1_NAME_COLUMN = "Identifier1Name";
        private const string IDENTIFIER1_VALUE_COLUMN = "Identifier1Value";
        private const string IDENTIFIER2_NAME_COLUMN = "Identifier2Name";
        private const string IDENTIFIER2_VALUE_COLUMN = "Identifier2Value";
        #endregion

        #region FIELDS
        /// <summary>
        /// Shared step state: the source of the measurements and of the wavelength and identifier
        /// display switches, and the target that BuildResult writes to.
        /// </summary>
        private readonly ProcessCommonData commonData;
        /// <summary>
        /// Pair list that BuildLoopbackPairs fills for display and BuildResult refills in grid
        /// order; both clear it first.
        /// </summary>
        private readonly List<LoopbackMeasurementPair> measurementPairCollection = new List<LoopbackMeasurementPair>();
        /// <summary>
        /// Measurements with their wavelength strings, taken from commonData in Initialize;
        /// BuildResult looks rows up here by file name, so Initialize must run before BuildResult.
        /// </summary>
        private Dictionary<IMeasurement, List<string>> measurementCollection;
        /// <summary>
        /// Set by flexGrid_DragDrop when a drop lands on a data cell; read and reset to false by
        /// flexGrid_BeforeMouseDown once DoDragDrop returns.
        /// </summary>
        bool dragDropCompleted;
        /// <summary>
        /// True only while a DoDragDrop started by this grid is running, so DragOver accepts only
        /// drags that began here.
        /// </summary>
        bool dragFromGrid;
        #endregion

        #region PROPERTIES
        public bool NextSupported { get; set; } = true;
        public List<IStep> RequiredSteps { get; set; } = new List<IStep>();
        #endregion

        #region METHODS
        /// <summary>
        /// Keeps the shared data and replaces the designer's placeholder group box text with the
        /// step caption; the grid itself stays empty until Initialize.
        /// </summary>
        internal UnidirectionalArrangeFileGrid(ProcessCommonData commonData)
        {
            this.commonData = commonData;
            this.InitializeComponent();

            this.grpBoxPairing.Text = this.ControlCaption;
        }

        /// <summary>
        /// Creates one pair per measurement, in dictionary enumeration order, with PairIds starting
        /// at 1. It clears the list before filling it.
        /// </summary>
        private void BuildLoopbackPairs()
        {
            this.measurementPairCollection.Clear();
            int pairId = 1;
            for (int index = 0; index < this.measurementCollection.Count; index++)
            {
                KeyValuePair<IMeasurement, List<string>> measurementData = this.measurementCollection.ElementAt(index);
                // The constructor receives the measurement and a null second measurement, and the
                // initializer then sets Measurement1 to the same key again; no second measurement
                // exists at this stage.
                LoopbackMeasurementPair pair = new LoopbackMeasurementPair(measurementData.Key, null)
                {
                    Measurement1 = measurementData.Key,
                    PairId = pairId,
                    Measurement1Wavelength = measurementData.Value
                };
                this.measurementPairCollection.Add(pair);
                pairId++;
            }
        }

        /// <summary>
        /// Renders the current pairs as a string table with one row per pair whose Measurement1 is
        /// not null, in list order. The wavelength column exists only when DisplayWavelengthColumn
        /// is set, and identifier captions come from the data only in the non-custom layout.
        /// </summary>
        private DataTable BuildDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(FULL_FILE_NAME_COLUMN, typeof(string));
            dt.Columns.Add(ORIGINAL_FILE_NAME_COLUMN, typeof(string));

            if (this.commonData.DisplayWavelengthColumn)
            {
                dt.Columns.Add(WAVELENGTHS_NAME_COLUMN, typeof(string));
                // This caption is used only in the single-header layout, where AssignDataTable
                // copies table captions onto the grid columns.
                dt.Columns[WAVELENGTHS_NAME_COLUMN].Caption = Properties.Resources.Wavelengths + "\n\r\r(nm)";
            }

            dt.Columns[ORIGINAL_FILE_NAME_COLUMN].Caption = Properties.Resources.OriginalFilename;
            dt.Columns.Add(IDENTIFIER1_NAME_COLUMN, typeof(string));
            dt.Columns.Add(IDENTIFIER1_VALUE_COLUMN, typeof(string));
            dt.Columns.Add(IDENTIFIER2_NAME_COLUMN, typeof(string));
            dt.Columns.Add(IDENTIFIER2_VALUE_COLUMN, typeof(string));
            // Identifier column captions are taken from the first row's fields only; later rows do
            // not change them.
            bool isFirstRow = true;


            foreach (LoopbackMeasurementPair pair in this.measurementPairCollection)
            {
                if (pair.Measurement1 != null)
                {
                    var newRow = dt.NewRow();
                    newRow[FULL_FILE_NAME_COLUMN] = pair.Measurement1.TestFile.FileName;
                    // The full path goes to the hidden key column that BuildResult matches on,
                    // while only the bare name is shown; e.g. "C:\data\a.txt" is shown as "a.txt".
                    newRow[ORIGINAL_FILE_NAME_COLUMN] = Path.GetFileName(pair.Measurement1.TestFile.FileName);

                    if (this.commonData.DisplayWavelengthColumn)
                    {
                        String wavelengthValue = Utils.GetWavelengthToDisplay(pair.Measurement1Wavelength);
                        newRow[WAVELENGTHS_NAME_COLUMN] = wavelengthValue;
                    }

                    // Finds the identifiers group through localized section and group keys read
                    // from the common resource manager.
                    Group ordinatesGroup = pair.Measurement1.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")];
                    // Custom layout: each identifier shows its own caption and value, so fields 0
                    // and 1 must exist; the column headers come from MergeHeaders instead.
                    if (this.commonData.DisplayCustomIdentifiers)
                    {
                        newRow[IDENTIFIER1_NAME_COLUMN] = ordinatesGroup.Fields[0].Caption;
                        newRow[IDENTIFIER1_VALUE_COLUMN] = ordinatesGroup.Fields[0].DisplayValue;
                        newRow[IDENTIFIER2_NAME_COLUMN] = ordinatesGroup.Fields[1].Caption;
                        newRow[IDENTIFIER2_VALUE_COLUMN] = ordinatesGroup.Fields[1].DisplayValue;
                    }
                    else
                    {
                        // Standard layout: fields 0 to 3 fill four value columns and their
                        // captions become the headers, so the group needs at least four fields.
                        newRow[IDENTIFIER1_NAME_COLUMN] = ordinatesGroup.Fields[0].DisplayValue;
                        newRow[IDENTIFIER1_VALUE_COLUMN] = ordinatesGroup.Fields[1].DisplayValue;
                        newRow[IDENTIFIER2_NAME_COLUMN] = ordinatesGroup.Fields[2].DisplayValue;
                        newRow[IDENTIFIER2_VALUE_COLUMN] = ordinatesGroup.Fields[3].DisplayValue;

                        if (isFirstRow)
                        {
                            dt.Columns[IDENTIFIER1_NAME_COLUMN].Caption = ordinatesGroup.Fields[0].Caption;
                            dt.Columns[IDENTIFIER1_VALUE_COLUMN].Caption = ordinatesGroup.Fields[1].Caption;
                            dt.Columns[IDENTIFIER2_NAME_COLUMN].Caption = ordinatesGroup.Fields[2].Caption;
                            dt.Columns[IDENTIFIER2_VALUE_COLUMN].Caption = ordinatesGroup.Fields[3].Caption;
                            isFirstRow = false;
                        }
                    }
                    dt.Rows.Add(newRow);
                }
            }
            return dt;
        }

        /// <summary>
        /// Resets the grid before columns are added. Setting Rows.Count to the fixed count drops
        /// any earlier data rows, and Cols.Count = 0 removes all columns, so a repeated Initialize
        /// starts empty. Custom identifiers need two header rows, a group name above Name/Value;
        /// otherwise a single taller header row holds the captions.
        /// </summary>
        private void InitGridSettings()
        {
            if (this.commonData.DisplayCustomIdentifiers)
            {
                this.flexGrid.Rows.Fixed = this.flexGrid.Rows.Count = 2;
                this.flexGrid.Rows[0].AllowMerging = this.flexGrid.Rows[1].AllowMerging = true;
            }
            else
            {
                this.flexGrid.Rows.Fixed = this.flexGrid.Rows.Count = 1;
                this.flexGrid.Rows[0].AllowMerging = true;
                this.flexGrid.Rows[0].HeightDisplay = 40;
            }
            this.flexGrid.AllowEditing = false;
            this.flexGrid.AllowDragging = AllowDraggingEnum.None;
            this.flexGrid.DragMode = DragModeEnum.Manual;
            this.flexGrid.DropMode = DropModeEnum.Manual;
            this.flexGrid.ExtendLastCol = true;
            this.flexGrid.FocusRect = FocusRectEnum.None;
            this.flexGrid.Location = new Point(130, 20);
            this.flexGrid.SelectionMode = SelectionModeEnum.CellRange;
            this.flexGrid.ShowCellLabels = true;
            this.flexGrid.ShowThemedHeaders = ShowThemedHeadersEnum.Always;
            this.flexGrid.Cols.Count = 0;
            this.flexGrid.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.flexGrid.Styles.Fixed.Font = new System.Drawing.Font(this.flexGrid.Font, FontStyle.Bold);
            this.flexGrid.Styles.Fixed.BackColor = LoopbackHelper.HeaderColor;
            this.flexGrid.Styles.Fixed.TextAlign = TextAlignEnum.CenterCenter;
            this.flexGrid.AutoResize = false;
            // Merging is limited to fixed cells, so equal neighbouring header texts join into one
            // cell while equal values in data rows stay separate.
            this.flexGrid.AllowMerging = AllowMergingEnum.FixedOnly;
            this.flexGrid.AutoGenerateColumns = false;
            // Each handler is removed before it is added, so repeated Initialize calls leave
            // exactly one subscription per event.
            this.flexGrid.BeforeMouseDown -= new BeforeMouseDownEventHandler(this.flexGrid_BeforeMouseDown);
            this.flexGrid.DragDrop -= new DragEventHandler(this.flexGrid_DragDrop);
            this.flexGrid.DragOver -= new DragEventHandler(this.flexGrid_DragOver);
            this.flexGrid.BeforeMouseDown += new BeforeMouseDownEventHandler(this.flexGrid_BeforeMouseDown);
            this.flexGrid.DragDrop += new DragEventHandler(this.flexGrid_DragDrop);
            this.flexGrid.DragOver += new DragEventHandler(this.flexGrid_DragOver);
            this.flexGrid.AllowResizing = AllowResizingEnum.Columns;

            this.flexGrid.Styles.Normal.BackColor = LoopbackHelper.AlternateRowColor;
            this.flexGrid.Styles.Alternate.BackColor = LoopbackHelper.FirstRowColor;
        }

        /// <summary>
        /// Builds a fixed seven-column layout in index order: file name, wavelength, identifier 1
        /// name and value, identifier 2 name and value, and the hidden full path used as the row
        /// key. The wavelength column always exists and is only hidden when wavelengths are off, so
        /// the indices stay the same in both modes and MergeHeaders can address them by number.
        /// </summary>
        private void AddColumnsToGrid()
        {
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols[0].Name = ORIGINAL_FILE_NAME_COLUMN;
            this.flexGrid.Cols[1].Name = WAVELENGTHS_NAME_COLUMN;
            this.flexGrid.Cols[1].Caption = Properties.Resources.Wavelengths + "\n\r\r(nm)";
            if (!this.commonData.DisplayWavelengthColumn)
            {
                this.flexGrid.Cols[1].Visible = false;
            }
            this.flexGrid.Cols[2].Name = IDENTIFIER1_NAME_COLUMN;
            this.flexGrid.Cols[3].Name = IDENTIFIER1_VALUE_COLUMN;
            this.flexGrid.Cols[4].Name = IDENTIFIER2_NAME_COLUMN;
            this.flexGrid.Cols[5].Name = IDENTIFIER2_VALUE_COLUMN;
            this.flexGrid.Cols[6].Name = FULL_FILE_NAME_COLUMN;
            this.flexGrid.Cols[6].DataType = typeof(string);
            this.flexGrid.Cols[6].Visible = false;
            this.flexGrid.Cols[0].Width = 180;
            this.flexGrid.Cols[1].Width = 90;

            this.flexGrid.Cols[2].Width = 120;
            this.flexGrid.Cols[3].Width = 120;
            this.flexGrid.Cols[4].Width = 100;
            this.flexGrid.Cols[5].Width = 120;
            this.flexGrid.Cols[6].Width = 100;

            this.flexGrid.Cols[0].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[1].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[2].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[3].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[4].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[5].TextAlign = TextAlignEnum.LeftCenter;

            // The chained assignment sets columns 4 and 5 to true and stores true in allowMerging,
            // which then enables merging on columns 0 to 3; column 6 is left unchanged.
            bool allowMerging = this.flexGrid.Cols[4].AllowMerging = this.flexGrid.Cols[5].AllowMerging = true;
            this.flexGrid.Cols[3].AllowMerging = allowMerging;
            this.flexGrid.Cols[2].AllowMerging = allowMerging;
            this.flexGrid.Cols[1].AllowMerging = allowMerging;
            this.flexGrid.Cols[0].AllowMerging = allowMerging;
        }

        /// <summary>
        /// Appends one grid row per table row and copies cells by column name. Table columns with
        /// no grid column of that name are skipped, and grid columns the table lacks, such as
        /// Wavelength when it is off, stay empty.
        /// </summary>
        private void AssignDataTable(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                {
                    Row newRow = this.flexGrid.Rows.Add();
                    foreach (DataColumn column in dt.Columns)
                    {
                        if (this.flexGrid.Cols.Contains(column.ColumnName))
                        {
                            newRow[column.ColumnName] = row[column];
                        }
                    }
                }
            }

            // Only the single-header layout takes its headers from table captions; the two-row
            // layout keeps the texts written by MergeHeaders.
            if (!this.commonData.DisplayCustomIdentifiers)
            {
                foreach (DataColumn column in dt.Columns)
                {
                    if (this.flexGrid.Cols.Contains(column.ColumnName))
                    {
                        this.flexGrid.Cols[column.ColumnName].Caption = column.Caption;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the two fixed rows of the custom-identifier layout. Row 1 gets Name and Value
        /// under each identifier. Row 0 gets the same identifier text across columns 2-3 and 4-5,
        /// so with fixed-only merging each pair joins into one header. The file name text fills
        /// column 0 in both rows so it merges vertically, and row 1 of the wavelength column
        /// repeats the column caption text so that header can merge in the same way. This must run
        /// after AddColumnsToGrid.
        /// </summary>
        private void MergeHeaders()
        {
            this.flexGrid.Cols[2].AllowMerging = true;
            this.flexGrid.Cols[3].AllowMerging = true;
            this.flexGrid.Rows[1][IDENTIFIER1_NAME_COLUMN] = Properties.Resources.Name;
            this.flexGrid.Rows[1][IDENTIFIER1_VALUE_COLUMN] = Properties.Resources.Value;
            this.flexGrid.Rows[1][WAVELENGTHS_NAME_COLUMN] = Properties.Resources.Wavelengths + "\n\r\r(nm)";
            this.flexGrid.Rows[0].AllowMerging = this.flexGrid.Rows[1].AllowMerging = true;
            this.flexGrid.Rows[1][IDENTIFIER2_NAME_COLUMN] = Properties.Resources.Name;
            this.flexGrid.Rows[1][IDENTIFIER2_VALUE_COLUMN] = Properties.Resources.Value;
            CellRange mergeRange = this.flexGrid.GetCellRange(0, 2, 0, 3);
            mergeRange.Data = ServiceRepository.CommonResourceManager.GetString(@"Identifier1");
            CellRange mergeRange2 = this.flexGrid.GetCellRange(0, 4, 0, 5);
            mergeRange2.Data = ServiceRepository.CommonResourceManager.GetString(@"Identifier2");
            CellRange mergeRange3 = this.flexGrid.GetCellRange(0, 0, 1, 0);
            mergeRange3.Data = Properties.Resources.OriginalFilename;
        }

        /// <summary>
        /// Moves the selected row (RowSel) to the target index. It removes that row, inserts a
        /// blank row at the target and pastes the data string into it through Clip. It then inserts
        /// a blank row back at the old index, so the grid ends with one more row than before and
        /// the caller must delete that blank.
        /// </summary>
        private void MoveRow(int newRow, string data)
        {
            int row = newRow;
            int sel = this.flexGrid.RowSel;

            // fix row index
            if (row < 0)
            {
                // A negative target means the end of the grid; e.g. with 5 rows, -1 becomes 5.
                row = this.flexGrid.Rows.Count;
            }

            if (row < 1)
            {
                row = 1;
            }

            // move
            this.flexGrid.Rows.Remove(sel);

            // Count is read after the removal, so a target past the last row is inserted at row -
            // 1. E.g. with rows 0 to 4 and RowSel 2, a target of 5 sees Count 4 and inserts at 4,
            // which makes it the last row.
            if (row > this.flexGrid.Rows.Count)
            {
                this.flexGrid.Rows.Insert(row - 1);

                this.flexGrid.Select(row - 1,
                    0,
                    row - 1,
                    this.flexGrid.Cols.Count - 1,
                    false);

                // Setting Clip writes the tab-separated row text into the cells just selected in
                // the new row.
                this.flexGrid.Clip = data;
            }
            else
            {
                this.flexGrid.Rows.Insert(row);

                this.flexGrid.Select(row, 0,
                    row,
                    this.flexGrid.Cols.Count - 1,
                    false);
                this.flexGrid.Clip = data;
            }

            // Puts a blank row back at the removed position; flexGrid_BeforeMouseDown deletes it
            // after the drop.
            this.flexGrid.Rows.Insert(sel);
        }

        #region EVENTS

        private void flexGrid_BeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {
            // A press on a cell selects that whole row and starts DoDragDrop with the row's Clip
            // text. DoDragDrop blocks until the drop ends and flexGrid_DragDrop runs inside it, so
            // dragDropCompleted is already set when the call returns.
            HitTestInfo hti = this.flexGrid.HitTest(e.X, e.Y);

            // start dragging a row
            if (hti.Type == HitTestTypeEnum.Cell)
            {
                int selectRow = hti.Row;
                this.flexGrid.Select(selectRow, 0,
                    selectRow,
                    this.flexGrid.Cols.Count - 1,
                    false);
                this.dragFromGrid = true;
                DragDropEffects dde =
                    this.flexGrid.DoDragDrop
                    (this.flexGrid.Clip,
                    DragDropEffects.Move);
                this.dragFromGrid = false;

                if (dde == DragDropEffects.Move)
                {
                    if (this.dragDropCompleted)
                    {
                        // A completed drop has left a blank at the source index; removing it turns
                        // header, blank, B, C, A from the DragDrop example into header, B, C, A.
                        this.flexGrid.Rows.Remove(selectRow);
                        // The following steps take the row next to the current selection, shifted
                        // one step toward the source index. They move its text to the source index
                        // with MoveRow, delete the leftover row at r and select rowSel again.
                        int rowSel = this.flexGrid.RowSel;
                        int r = rowSel;
                        if (selectRow > r)
                        {
                            r++;
                        }
                        else if (selectRow < r)
                        {
                            r--;
                        }
                        string clip =
                            this.flexGrid.GetCellRange(r, 0, r,
                            this.flexGrid.Cols.Count - 1).Clip;

                        this.flexGrid.Select(r, 0,
                            r,
                            this.flexGrid.Cols.Count - 1);
                        this.MoveRow(selectRow, clip);
                        this.flexGrid.Rows.Remove(r);
                        this.flexGrid.Select(rowSel, 0,
                            rowSel,
                            this.flexGrid.Cols.Count - 1);
                    }
                }
                // Reset whatever the outcome, so a later drag that is cancelled or dropped outside
                // data cells is not taken as completed.
                this.dragDropCompleted = false;
            }
        }

        private void flexGrid_DragOver(object sender, DragEventArgs e)
        {
            // Offers a move only for string data dragged out of this same grid; other drags keep
            // the default effect, so no drop is offered.
            if (this.dragFromGrid && e.Data.GetDataPresent(typeof(String)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void flexGrid_DragDrop(object sender, DragEventArgs e)
        {
            // Drop coordinates arrive in screen space and are converted to client coordinates
            // before hit testing. E.g. with one header row and rows A, B, C at 1 to 3, dropping
            // the selected A on row 3 gives header, blank, B, C, A.
            Point pt = flexGrid.PointToClient(new Point(e.X, e.Y));
            HitTestInfo hti = flexGrid.HitTest(pt.X, pt.Y);

            if ((hti.Row >= this.flexGrid.Rows.Fixed) && (hti.Column >= 0))
            {
                MoveRow(hti.Row, Convert.ToString(e.Data.GetData(typeof(String))));
                this.dragDropCompleted = true;
            }
            else
            {
                // Drops on header rows or outside any column count as not completed, and the grid
                // is left as it was.
                this.dragDropCompleted = false;
            }
        }

        private void flexGrid_AfterSort(object sender, SortColEventArgs e)
        {
        }

        #endregion
        #endregion

        #region IStep Members

        /// <summary>
        /// Step caption and control caption read the same localized resource.
        /// </summary>
        public String StepCaption { get { return ServiceRepository.CommonResourceManager.GetString(@"ArrangeFileStepCaption"); } }
        public String ControlCaption { get { return ServiceRepository.CommonResourceManager.GetString(@"ArrangeFileStepCaption"); } }
        /// <summary>
        /// Initialize reads this to decide whether the grid must be rebuilt.
        /// </summary>
        public StepStatus StepStatus { get; set; }
        public bool PreviousSupported { get; set; }

        /// <summary>
        /// Rebuilds the pairs from the grid's current row order. Data rows start at Rows.Fixed and
        /// each one is matched to a measurement by the hidden full path. PairIds run 1, 2, 3 from
        /// top to bottom, each pair holds the same measurement on both sides, and the list is then
        /// handed to commonData.
        /// </summary>
        public void BuildResult()
        {
            this.measurementPairCollection.Clear();
            int pairId = 1;
            for (int index = this.flexGrid.Rows.Fixed; index < this.flexGrid.Rows.Count; index++)
            {
                Row row = this.flexGrid.Rows[index];
                String fileName = Convert.ToString(row[FULL_FILE_NAME_COLUMN]);

                // First returns the earliest dictionary entry with that file name and throws
                // InvalidOperationException if none matches; the same lookup runs again for the
                // wavelengths.
                IMeasurement firstMeasurement = this.measurementCollection.First(m => m.Key.TestFile.FileName == fileName).Key;
                List<string> wavelengthValue = this.measurementCollection.First(m => m.Key.TestFile.FileName == fileName).Value;

                if (firstMeasurement != null)
                {
                    LoopbackMeasurementPair pair = new LoopbackMeasurementPair(firstMeasurement, firstMeasurement) { PairId = pairId };
                    // Wavelengths are attached only when the wavelength column is shown.
                    if (this.commonData.DisplayWavelengthColumn)
                    {
                        pair.Measurement1Wavelength = wavelengthValue;
                    }
                    this.measurementPairCollection.Add(pair);

                    pairId++;
                }
            }
            this.commonData.MeasurementPairCollection = this.measurementPairCollection;
        }

        public void Initialize()
        {
            // Skipped once the step is Completed, so an arranged grid is not rebuilt. The order
            // matters: InitGridSettings clears rows and columns before AddColumnsToGrid builds
            // them, MergeHeaders needs the columns and the second fixed row, and
            // BuildLoopbackPairs must fill the pair list before BuildDataTable reads it.
            if (this.StepStatus != StepStatus.Completed)
            {
                this.measurementCollection = this.commonData.MeasurementCollection;
                this.InitGridSettings();
                this.AddColumnsToGrid();
                if (this.commonData.DisplayCustomIdentifiers)
                {
                    this.MergeHeaders();
                }
                this.BuildLoopbackPairs();
                this.AssignDataTable(this.BuildDataTable());
            }
        }

        public bool IsUserInputRequiredToComplete { get; set; }

        public bool IsActiveStep
        {
            get;
            set;
        }

        public event System.EventHandler NextSupportedChanged;

        public bool ResetNextSupportedIfPreviousStepSelected
        {
            get;
            set;
        }

        public bool DisplayKeepOriginalFilesInCurrentProject { get; set; }

        public void ReleaseResources()
        {
        }

        public bool DisplayLabelForLink2Selection { get; set; }

        public event System.EventHandler DisplayLabelForLink2SelectionSelectionChanged;

        string IStep.Name
        {
            // IStep.Name returns the control's Name, which InitializeComponent sets.
            get { return this.Name; }
        }
        #endregion
    }
}
