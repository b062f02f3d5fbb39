/*
 * Shows a modal list of measurements and turns the user's pick back into an IMeasurement object.
 * The constructor's type picks the source. Main lists the measurements selected in
 * MainMeasurementManagement. Reference lists every measurement of the reference file when its type
 * is "FIP" or "MF FIP", and otherwise only the reference measurement from HaViewControllerService.
 * Load fills the grid, then OK or a double-click matches the chosen row against the same source to
 * set MainMeasurement or ReferenceMeasurement, which callers read after the dialog closes.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.ProbePlug
{
    internal class SelectedMeasurementsForm : Form
    {
        /// <summary>
        /// Set once in the constructor; Load and the OK path both switch on it, so they read the
        /// same source.
        /// </summary>
        private readonly EnumSelectedMeasurementType formType;
        internal IMeasurement ReferenceMeasurement { get; set; }
        internal IMeasurement MainMeasurement { get; set; }

        /// <summary>
        /// Row index taken from RowSel when OK is pressed; both Try methods read it, so it must be
        /// set before SetMainMeasurement runs.
        /// </summary>
        private int index;

        private IContainer components;
        private C1.Win.C1FlexGrid.C1FlexGrid Grd_MeasurementsList;
        private Button btn_OK;
        private Button btn_Cancel;

        internal SelectedMeasurementsForm( EnumSelectedMeasurementType type)
        {
            formType = type;
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Closes with Cancel on Escape; KeyPreview, set in InitializeComponent, lets the form get
        /// the key even while the grid has focus.
        /// </summary>
        private void SelectedMeasurementsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void SelectedMeasurementsForm_Load(object sender, EventArgs e)
        {
            // Clearing rows and columns first drops the five rows the designer creates, so when no
            // measurements are selected the grid stays empty, in Reference mode as well.
            Grd_MeasurementsList.Clear();
            Grd_MeasurementsList.Cols.Count = 0;
            Grd_MeasurementsList.Rows.Count = 0;

            if (MainMeasurementManagement.GetInstance().SelectedMeasurements.Count == 0)
            {
                return;
            }
            // Column 0 shows the first identifier; hidden columns 1 and 2 hold file name and
            // measurement id for matching on OK. With Rows.Fixed at 0, RowSel equals the data row
            // position.
            Grd_MeasurementsList.Cols.Add();
            Grd_MeasurementsList.Cols.Add();
            Grd_MeasurementsList.Cols.Add();
            Grd_MeasurementsList.Cols[1].Visible = false;
            Grd_MeasurementsList.Cols[2].Visible = false;

            switch (formType)
            {
                case EnumSelectedMeasurementType.Main:
                    Text = Resources.MainMeasurementSelection;
                    if (MainMeasurementManagement.GetInstance().SelectedMeasurements != null && MainMeasurementManagement.GetInstance().SelectedMeasurements.Count > 0)
                    {
                        foreach (IMeasurement measurement in MainMeasurementManagement.GetInstance().SelectedMeasurements)
                        {
                            FillData(measurement);
                        }
                    }
                    break;
                case EnumSelectedMeasurementType.Reference:
                {
                    Text = Resources.ReferenceMeasurementSelection;
                    var refTestFile = ServiceRepository.FilesWindowServices.RefrenceFile;
                    if (refTestFile.FileType == "FIP" || refTestFile.FileType == "MF FIP")
                    {
                        foreach (var measurement in refTestFile.Measurements)
                        {
                            FillData(measurement);
                        }
                    }
                    else
                    {
                        // The assignment inside the argument both stores the single reference
                        // measurement and adds it as the only row.
                        FillData(ReferenceMeasurement = ServiceRepository.HaViewControllerService.ReferenceMeasurement);
                    }
                }
                    break;
            }
        }

        private void FillData(IMeasurement measurement)
        {
            var identifyingString = measurement.GetIdentifiersForMainMeasurement()[0];
            Row newRow = Grd_MeasurementsList.Rows.Add();
            newRow[0] = identifyingString;
            newRow[1] = measurement.TestFile.FileName;
            newRow[2] = measurement.MeasurementWindowInfo.MeasurementId.Value.ToString();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set to OK after the lookup whether or not a row matched; if none
            // did, the measurement properties keep their earlier values.
            index = Grd_MeasurementsList.RowSel;
            SetMainMeasurement();
            DialogResult = DialogResult.OK;
        }

        private void SetMainMeasurement()
        {
            switch (formType)
            {
                case EnumSelectedMeasurementType.Main:
                    if (!TrySetMainMeasurement())
                        return;
                    break;
                case EnumSelectedMeasurementType.Reference:
                {
                    var refTestFile = ServiceRepository.FilesWindowServices.RefrenceFile;
                    // For other file types the grid held just the service's reference measurement,
                    // so it is taken again without reading the grid.
                    if (refTestFile.FileType != "FIP" && refTestFile.FileType != "MF FIP")
                        ReferenceMeasurement = ServiceRepository.HaViewControllerService.ReferenceMeasurement;
                    else if (!TrySetReferenceMeasurement(refTestFile))
                        return;
                }
                    break;
            }
        }

        private bool TrySetMainMeasurement()
        {
            foreach (var mainMeasurement in MainMeasurementManagement.GetInstance().SelectedMeasurements)
            {
                // A measurement matches only when both its file name and its id string equal the
                // hidden cells of the chosen row, and the first match wins; two files that each
                // hold id 3 are told apart by file name.
                if (mainMeasurement.TestFile.FileName != Grd_MeasurementsList.Rows[index][1].ToString() ||
                    mainMeasurement.MeasurementWindowInfo.MeasurementId.Value.ToString() !=
                    Grd_MeasurementsList.Rows[index][2].ToString()) continue;
                MainMeasurement = mainMeasurement;
                return true;
            }

            return false;
        }

        private bool TrySetReferenceMeasurement(ITestFile refTestFile)
        {
            // A negative index means no row to read, so the lookup returns false before touching
            // the grid.
            if (index < 0)
                return false;
            foreach (var measurement in refTestFile.Measurements)
            {
                if (measurement.TestFile.FileName != Grd_MeasurementsList.Rows[index][1].ToString() ||
                    measurement.MeasurementWindowInfo.MeasurementId.Value.ToString() !=
                    Grd_MeasurementsList.Rows[index][2].ToString()) continue;
                ReferenceMeasurement = measurement;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up row-only selection with editing, sorting and resizing off; a double-click on the
        /// grid runs the same handler as OK, and the Cancel button returns DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SelectedMeasurementsForm));
            Grd_MeasurementsList = new ExtendedGrid();
            btn_OK = new Button();
            btn_Cancel = new Button();
            ((ISupportInitialize)Grd_MeasurementsList).BeginInit();
            SuspendLayout();
            // 
            // Grd_MeasurementsList
            // 
            Grd_MeasurementsList.AllowEditing = false;
            Grd_MeasurementsList.AllowResizing = AllowResizingEnum.None;
            Grd_MeasurementsList.AllowSorting = AllowSortingEnum.None;
            Grd_MeasurementsList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            resources.ApplyResources(Grd_MeasurementsList, "Grd_MeasurementsList");
            Grd_MeasurementsList.Cursor = Cursors.Default;
            Grd_MeasurementsList.ExtendLastCol = true;
            Grd_MeasurementsList.FocusRect = FocusRectEnum.None;
            Grd_MeasurementsList.Name = "Grd_MeasurementsList";
            Grd_MeasurementsList.Rows.Count = 5;
            Grd_MeasurementsList.Rows.DefaultSize = 18;
            Grd_MeasurementsList.Rows.Fixed = 0;
            Grd_MeasurementsList.SelectionMode = SelectionModeEnum.Row;
            Grd_MeasurementsList.StyleInfo = resources.GetString("Grd_MeasurementsList.StyleInfo");
            Grd_MeasurementsList.DoubleClick += ButtonOK_Click;
            // 
            // btn_OK
            // 
            resources.ApplyResources(btn_OK, "btn_OK");
            btn_OK.Name = "btn_OK";
            btn_OK.UseVisualStyleBackColor = true;
            btn_OK.Click += ButtonOK_Click;
            // 
            // btn_Cancel
            // 
            btn_Cancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btn_Cancel, "btn_Cancel");
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // SelectedMeasurementsForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_Cancel;
            Controls.Add(btn_Cancel);
            Controls.Add(btn_OK);
            Controls.Add(Grd_MeasurementsList);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectedMeasurementsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += SelectedMeasurementsForm_Load;
            KeyDown += SelectedMeasurementsForm_KeyDown;
            ((ISupportInitialize)Grd_MeasurementsList).EndInit();
            ResumeLayout(false);
        }
    }
}
