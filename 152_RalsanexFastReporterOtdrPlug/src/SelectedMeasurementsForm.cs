/*
 * Shows a modal dialog that lists measurements in a grid so the user can pick one, either as the
 * main measurement or as the reference measurement, depending on the type given to the
 * constructor. On load the grid is rebuilt with one visible label column and two hidden columns
 * that hold each row's file name and measurement id. OK or a double-click on the grid reads the
 * selected row and matches those hidden values against the same source list to set MainMeasurement
 * or ReferenceMeasurement. DialogResult is then OK. A caller reads the property after the dialog
 * closes, and the property is left unchanged when no measurement matches.
 */
using Ralsanex.Compliance.OTDR;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using C1.Win.C1FlexGrid;
using System.Text;
using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal class SelectedMeasurementsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fixed at construction; it chooses both the source list that fills the grid and the list
        /// searched when the selection is resolved.
        /// </summary>
        private readonly EnumSelectedMeasurementType formType;

        /// <summary>
        /// Written only by ButtonOK_Click from the grid's RowSel; SetMainMeasurement ignores any
        /// value outside the current row range.
        /// </summary>
        private int index;

        private System.ComponentModel.IContainer components;

        private C1.Win.C1FlexGrid.C1FlexGrid Grd_MeasurementsList;

        private System.Windows.Forms.Button btn_OK;

        private System.Windows.Forms.Button btn_Cancel;

        /// <summary>
        /// Gets or sets the reference measurement.
        /// </summary>
        /// <value>
        /// The reference measurement.
        /// </value>
        internal IMeasurement ReferenceMeasurement { get; set; }

        /// <summary>
        /// Gets or sets the main measurement.
        /// </summary>
        /// <value>
        /// The main measurement.
        /// </value>
        internal IMeasurement MainMeasurement { get; set; }

        /// <summary>
        /// SelectedMeasurementsForm.
        /// </summary>
        ///  <param name="type">
        /// type.
        /// </param>        
        internal SelectedMeasurementsForm(EnumSelectedMeasurementType type)
        {
            formType = type;
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// SelectedMeasurementsForm_KeyDown.
        /// </summary>
        ///  <param name="sender">
        ///  object type.
        ///  </param>
        /// <param name="e">
        /// KeyEventArgs type.
        /// </param>
        private void SelectedMeasurementsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is enabled in InitializeComponent, so Escape reaches this handler even
            // while the grid has focus.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// SelectedMeasurementsForm_Load.
        /// </summary>
        ///  <param name="sender">
        ///  object type.
        ///  </param>
        /// <param name="e">
        ///  EventArgs type.
        ///  </param>
        private void SelectedMeasurementsForm_Load(object sender, System.EventArgs e)
        {
            // Removes the five rows and the columns set up by the designer, so that only the rows
            // added by FillData remain.
            Grd_MeasurementsList.Clear();
            Grd_MeasurementsList.Cols.Count = 0;
            Grd_MeasurementsList.Rows.Count = 0;

            // none of measurements are selected
            if (((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements.Count == 0)
            {
                // The grid is left with no rows, so a later OK fails the index guard in
                // SetMainMeasurement and sets nothing.
                return;
            }

            // Column 0 shows the label, column 1 holds the file name and column 2 holds the
            // measurement id; columns 1 and 2 together form the lookup key.
            Grd_MeasurementsList.Cols.Add();
            Grd_MeasurementsList.Cols.Add();
            Grd_MeasurementsList.Cols.Add();

            Grd_MeasurementsList.Cols[1].Visible = false;
            Grd_MeasurementsList.Cols[2].Visible = false;

            // There is no default branch, so any other enum value leaves the columns in place with
            // no rows.
            switch (formType)
            {
                case EnumSelectedMeasurementType.Main:
                    {
                        Text = Resource.MainMeasurementSelection;
                        if (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 0)
                        {
                            // Rows follow the sorted order, but SetMainMeasurement matches by key
                            // rather than by position, so the order does not affect which
                            // measurement is returned.
                            var sortedMeasurements = OtdrBaseFileProcessing.GetSortedMeasurements(OtdrBaseFileProcessing.SelectedMeasurements);
                            if (sortedMeasurements != null)
                            {
                                foreach (IMeasurement measurement in sortedMeasurements)
                                {
                                    FillData(measurement);
                                }
                            }
                        }

                        break;
                    }

                case EnumSelectedMeasurementType.Reference:
                    {
                        Text = Resource.ReferenceMeasurementSelection;
                        var refrenceFile = ((IFilesSelectionService)ServiceRepository.FilesWindowServices).RefrenceFile;

                        // SetMainMeasurement repeats this "OTDR" check and resolves reference rows
                        // only in this branch.
                        if (refrenceFile.FileType == "OTDR")
                        {
                            foreach (var refrence in refrenceFile.Measurements)
                            {
                                FillData(refrence);
                            }
                            break;
                        }
                        else
                        {
                            // For a reference file that is not OTDR, the grid gets a single row
                            // built from the model's reference measurement.
                            FillData(MeasurementManagementModel.CreateInstance().ReferenceMeasurement);
                            break;
                        }
                    }
            }
        }

        /// <summary>
        /// The label is the "Identifiers1" display value from the localized
        /// Identification/Identifiers group, then a space, then the window type. For example, a
        /// value of "F12" with type T gives "F12 T". Only the type's ToString is null-guarded.
        /// </summary>
        private void FillData(IMeasurement measurement)
        {
            string identifier = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue + " " + ((object)((DockWindowInfo)measurement.MeasurementWindowInfo).Type.Value)?.ToString();
            // The file name and the id are both stored, so two measurements from the same file
            // stay distinct when they are matched back.
            var row = Grd_MeasurementsList.Rows.Add();
            row[0] = identifier;
            row[1] = measurement.TestFile.FileName;
            row[2] = measurement.MeasurementWindowInfo.MeasurementId.Value.ToString();
        }

        /// <summary>
        /// Handles the Click event of the buttonOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // The grid's DoubleClick is also wired here, so double-clicking a row acts like OK.
            this.index = Grd_MeasurementsList.RowSel;
            SetMainMeasurement();
            // Set even when SetMainMeasurement found no match, so the caller has to check the
            // property as well as the result.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sets the main measurement.
        /// </summary>
        private void SetMainMeasurement()
        {
            if (index < 0 || index >= Grd_MeasurementsList.Rows.Count)
            {
                return;
            }

            switch (formType)
            {
                case EnumSelectedMeasurementType.Main:
                    foreach (var measurement in OtdrBaseFileProcessing.SelectedMeasurements)
                    {
                        // The grid cells and the measurement's values are compared as strings,
                        // because FillData stored them with ToString.
                        if (measurement.TestFile.FileName == Grd_MeasurementsList.Rows[index][1].ToString() && measurement.MeasurementWindowInfo.MeasurementId.Value.ToString() == Grd_MeasurementsList.Rows[index][2].ToString())
                        {
                            MainMeasurement = measurement;
                            return;
                        }

                    }
                    break;
                case EnumSelectedMeasurementType.Reference:
                    var refrenceFile = ((IFilesSelectionService)ServiceRepository.FilesWindowServices).RefrenceFile;

                    if (refrenceFile.FileType == "OTDR")
                    {
                        foreach (var refrence in refrenceFile.Measurements)
                        {
                            if (refrence.TestFile.FileName == Grd_MeasurementsList.Rows[index][1].ToString() && refrence.MeasurementWindowInfo.MeasurementId.Value.ToString() == Grd_MeasurementsList.Rows[index][2].ToString())
                            {
                                ReferenceMeasurement = refrence;
                                return;
                            }
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;
        /// <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Ralsanex.FastReporter.OtdrPlug.SelectedMeasurementsForm));
            this.Grd_MeasurementsList = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Grd_MeasurementsList)).BeginInit();
            this.SuspendLayout();
            // 
            // Grd_MeasurementsList
            // 
            this.Grd_MeasurementsList.AllowEditing = false;
            this.Grd_MeasurementsList.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.Grd_MeasurementsList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.Grd_MeasurementsList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            resources.ApplyResources(this.Grd_MeasurementsList, "Grd_MeasurementsList");
            this.Grd_MeasurementsList.Cursor = System.Windows.Forms.Cursors.Default;
            this.Grd_MeasurementsList.ExtendLastCol = true;
            this.Grd_MeasurementsList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.Grd_MeasurementsList.Name = "Grd_MeasurementsList";
            this.Grd_MeasurementsList.Rows.Count = 5;
            this.Grd_MeasurementsList.Rows.DefaultSize = 18;
            this.Grd_MeasurementsList.Rows.Fixed = 0;
            this.Grd_MeasurementsList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.Grd_MeasurementsList.StyleInfo = resources.GetString("Grd_MeasurementsList.StyleInfo");
            this.Grd_MeasurementsList.DoubleClick += new System.EventHandler(this.ButtonOK_Click);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // SelectedMeasurementsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.Grd_MeasurementsList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectedMeasurementsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SelectedMeasurementsForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectedMeasurementsForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.Grd_MeasurementsList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
