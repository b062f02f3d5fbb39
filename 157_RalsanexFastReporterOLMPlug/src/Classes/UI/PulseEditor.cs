/*
 * Shows the custom pulse settings (maximum length, pulse width and acquisition time) read from the
 * selected OLM measurements in a grid, and lets the user replace them with one new pulse. On load,
 * pulses from all selected measurements are gathered into one collection, sorted by maximum length
 * and merged into grid rows that share the same formatted length. The Add button opens
 * AddCustomPulseForm. An accepted pulse empties the collection and leaves a single data row. OK
 * then writes that one pulse back into each selected measurement's table, but only after Add has
 * been accepted at least once. Cancel just closes the form.
 */
#region Using Directives

using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.EventArgsClasses;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.UIContracts.Contracts;
using Ralsanex.FastReporter.OlmPlug.UI.ControlController.MeasurementDataGrid;
using Ralsanex.FastReporter.OlmPlug.UI.ControlController.MeasurementListView;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.Catalog.Fiber;
using Ralsanex.FastReporter.Contracts;

#endregion

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    public class PulseEditor : BaseForm
    {
        /// <summary>
        /// Pulses gathered from the selected measurements. It stays null until at least one pulse
        /// is found or Add is accepted, which is why the load and add paths check for null.
        /// </summary>
        private   CustomSorPulseCollection customSorPulseCollection = null;
        /// <summary>
        /// The pulse returned by the last accepted Add dialog; SetCustomSorPulseValue writes it
        /// back to the measurements.
        /// </summary>
        private CustomSorPulse customSorPulse = null;
        /// <summary>
        /// Set only when Add is accepted. It gates the write-back in btnOK_Click, so pressing OK
        /// without an accepted add changes no measurement.
        /// </summary>
        private   bool isModifiedFiles = false;
        private IContainer components = null;
        private Panel panel2;
        private C1FlexGrid c1FlexGrid1;
        private Panel panel1;
        private Button btnOK;
        private Button btnCancel;
        private Button btnAdd;

        #region Construction and Destruction

        /// <summary>
        /// Column 0's designer caption holds a format placeholder that is filled with the
        /// configured distance unit, so the header names the unit that GetMaxLength converts into.
        /// </summary>
        public PulseEditor()
        {
            this.InitializeComponent();
            this.c1FlexGrid1.Cols[0].Caption = string.Format(
                                  this.c1FlexGrid1.Cols[0].Caption,
                                  ServiceRepository.ApplicationSetting.DistanceUnit.ToString());
            this.SetDpi(this);
        }

        /// <summary>
        /// Called from the constructor. After the base form scaling, the grid's size and location
        /// are adjusted on their own.
        /// </summary>
        public override sealed void SetDpi(Form form)
        {
            base.SetDpi(form);
           
            DpiSetter.SetSizeAndLocation(this.c1FlexGrid1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Rows are loaded in ascending MaxLength order, so new rows appear sorted by length. A
        /// failure on one pulse is shown and the remaining pulses still load.
        /// </summary>
        private void PulseEditor_Load(object sender, EventArgs e)
        {          
            this.FillCustomSorPulseTable();
            // Null here means no selected measurement had an OLM pulse table with entries, so the
            // grid stays with its header only.
            if (this.customSorPulseCollection == null)
            {
                return;
            }

            foreach (CustomSorPulse item in this.customSorPulseCollection.OrderBy(x => x.MaxLength))
            {
                try
                {
                    LoadCustomSorPulse(item);
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Methods

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.isModifiedFiles)
            {
                this.SetCustomSorPulseValue();
            }
        }

        /// <summary>
        /// With no pulses loaded, the dialog is opened with nothing but an empty string. Otherwise
        /// it also receives the current collection. Either way, the shared handler shows it and the
        /// using block disposes it afterwards.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (this.customSorPulseCollection == null || this.customSorPulseCollection.Count == 0)
            {
                using (AddCustomPulseForm addCustomPulseForm = new AddCustomPulseForm(""))
                {
                    this.AfterCustomPulseFormOperation(addCustomPulseForm);
                }
            }
            else
            {
                using (AddCustomPulseForm addCustomPulseForm = new AddCustomPulseForm(this.customSorPulseCollection, ""))
                {
                    this.AfterCustomPulseFormOperation(addCustomPulseForm);
                }
            }
            
        }

        /// <summary>
        /// Only an OK result with a non-null pulse changes state. The collection is emptied, the
        /// pulse is kept as the single replacement, and the grid is cut down to that one row.
        /// </summary>
        private void AfterCustomPulseFormOperation(AddCustomPulseForm addCustomPulseForm)
        {
            if (addCustomPulseForm.ShowDialog() == DialogResult.OK)
            {
                if (addCustomPulseForm.CustomSorPulse != null)
                {
                    this.isModifiedFiles = true;

                    if (this.customSorPulseCollection == null)
                    {
                        this.customSorPulseCollection = new CustomSorPulseCollection();
                    }

                    this.customSorPulseCollection.Clear();
                    this.customSorPulse = addCustomPulseForm.CustomSorPulse;
                    this.FillCustomSorPulseTableAfterUpdate();

                }
            }
        }

        /// <summary>
        /// Row 0 is the header, so Rows.Count == 1 means there is no data yet and a row is simply
        /// appended. Otherwise the pulse merges into the first row whose length text matches.
        /// Differing pulse and time texts are appended with "; ", and identical ones are left
        /// alone. Example: a row holding "10 µs" and "30 s" that receives the same length with 10
        /// µs and 60 s ends up with "10 µs" and "30 s; 60 s". The check is against the whole cell
        /// text, so after a join a new value is compared with the joined string.
        /// </summary>
        private void LoadCustomSorPulse(CustomSorPulse customSorPulse)
        {
            if (this.c1FlexGrid1.Rows.Count == 1)
            {
                this.c1FlexGrid1.Rows.Count  = this.c1FlexGrid1.Rows.Count + 1;
                this.FillC1FlexGrid(customSorPulse);
            }
            else
            {
                bool addRow = true;
                for (int i = 1; i < this.c1FlexGrid1.Rows.Count; i++)
                {
                    // The match is on text: the stored cell text is compared with the newly
                    // formatted length.
                    if (Convert.ToString(this.c1FlexGrid1[i, this.c1FlexGrid1.Cols[0].Name]) == this.GetMaxLength(customSorPulse.MaxLength))
                    {
                        this.c1FlexGrid1[i, 0] = this.GetMaxLength(customSorPulse.MaxLength);
                        string newPulseValue = this.GetPulseValue(customSorPulse.Pulse);
                        if (this.c1FlexGrid1[i, 1].ToString() != newPulseValue)
                        {
                            this.c1FlexGrid1[i, 1] = this.c1FlexGrid1[i, 1] + "; " + newPulseValue;
                        }
                        // Built in the same "N s" form as GetAcquisitionTime, so the text
                        // comparison below can match cells written by FillC1FlexGrid.
                        string newAcquisitionTime = customSorPulse.AcquisitionTime.Seconds.ToString() + " s";
                        if (this.c1FlexGrid1[i, 2].ToString() != newAcquisitionTime)
                        {
                            this.c1FlexGrid1[i, 2] = this.c1FlexGrid1[i, 2] + "; " + newAcquisitionTime;
                        }
                        addRow = false;
                        break;
                    }
                }

                if (addRow)
                {
                    this.c1FlexGrid1.Rows.Count = this.c1FlexGrid1.Rows.Count + 1;
                    this.FillC1FlexGrid(customSorPulse);
                }
            }        
        }

        /// <summary>
        /// Writes into the last row, so the caller must first grow Rows.Count to make room for the
        /// new values.
        /// </summary>
        private void FillC1FlexGrid(CustomSorPulse customSorPulse)
        {
            this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 1, 0] = this.GetMaxLength(customSorPulse.MaxLength);
            this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 1, 1] = this.GetPulseValue(customSorPulse.Pulse);
            this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 1, 2] = this.GetAcquisitionTime(customSorPulse.AcquisitionTime.Seconds);
        }

        /// <summary>
        /// Converts a length in meters to the configured distance unit. For units other than feet,
        /// it prints the value with a fixed number of decimals taken from the current distance
        /// formatter. For feet, it uses the default double text. Both the grid cells and the row
        /// matching in LoadCustomSorPulse depend on this exact text.
        /// </summary>
        private string GetMaxLength(double length)
        {
            length = OlmFileProcessing.TransformValueByMeters(length, ServiceRepository.ApplicationSetting.DistanceUnit);

            if (ServiceRepository.ApplicationSetting.DistanceUnit != Ralsanex.Kernos.Unit.ft)
            {
                return length.ToString("F" + OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance));
            }

            return length.ToString();
        }

        /// <summary>
        /// Produces the seconds followed by " s"; for example, 30 gives "30 s".
        /// </summary>
        private string GetAcquisitionTime(int seconds)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            try
            {
                sb.Append(seconds.ToString());
                sb.Append(" ");
                sb.Append("s");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Appends every pulse from each selected measurement that is an OLM measurement with a
        /// non-empty table. The same pulse can be added more than once when several measurements
        /// carry it, and LoadCustomSorPulse then folds matching lengths into one row. A measurement
        /// that throws is reported and skipped.
        /// </summary>
        private void FillCustomSorPulseTable()
        {
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements != null && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 0)
            {
                foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                {
                    try
                    {
                        OlmMeasurement measurementReaderObject = measurement.MeasurementReaderObject as OlmMeasurement;
                        if (measurementReaderObject != null && measurementReaderObject.CustomSorPulseTable != null && measurementReaderObject.CustomSorPulseTable.Count > 0)
                        {
                            foreach (CustomSorPulse item in measurementReaderObject.CustomSorPulseTable)
                            {
                                if (this.customSorPulseCollection == null)
                                {
                                    this.customSorPulseCollection = new CustomSorPulseCollection();
                                }
                                this.customSorPulseCollection.Add(item);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
        }

        /// <summary>
        /// Values below 0.000001 are scaled by 1e9 and labelled ns; all others are scaled by 1e6
        /// and labelled µs. For example, 1e-8 takes the ns branch and reads about 10 ns, while
        /// 0.00001 takes the µs branch and reads about 10 µs.
        /// </summary>
        private string GetPulseValue(double pulse)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            try
            {
                double pulseValue = pulse < 0.000001 ? pulse * 1000000000 : pulse * 1000000;
                
                sb.Append(pulseValue.ToString());
                sb.Append(" ");
                sb.Append(pulse < 0.000001 ? "ns" : "µs");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Setting Rows.Count to 2 keeps the header and one data row and drops any merged rows, so
        /// the grid shows only the replacement pulse.
        /// </summary>
        private void FillCustomSorPulseTableAfterUpdate()
        {
            try
            {
                this.c1FlexGrid1.Rows.Count = 2;
                this.FillC1FlexGrid(this.customSorPulse);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each selected OLM measurement whose table exists has its table emptied and refilled with
        /// the one pulse from the Add dialog, and its test file is flagged as modified. Errors are
        /// shown per measurement and the loop goes on.
        /// </summary>
        private void SetCustomSorPulseValue()
        {
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements != null && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 0)
            {
                foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                {
                    try
                    {
                        OlmMeasurement measurementReaderObject = measurement.MeasurementReaderObject as OlmMeasurement;
                        if (measurementReaderObject != null && measurementReaderObject.CustomSorPulseTable != null)
                        {
                            measurementReaderObject.CustomSorPulseTable.Clear();
                            measurementReaderObject.CustomSorPulseTable.Add(this.customSorPulse);
                            measurement.TestFile.IsModified = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The grid starts with Rows.Count = 1, leaving only the header row, which
        /// LoadCustomSorPulse relies on to detect an empty grid.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PulseEditor));
            this.panel1 = new Panel();
            this.btnAdd = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.panel2 = new Panel();
            this.c1FlexGrid1 = new ExtendedGrid();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(0, 145);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(304, 36);
            this.panel1.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.None;
            this.btnAdd.Image = Ralsanex.FastReporter.OlmPlug.Properties.Resources.add;
            this.btnAdd.ImeMode = ImeMode.NoControl;
            this.btnAdd.Location = new System.Drawing.Point(7, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(27, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.None;
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.ImeMode = ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(143, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.None;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(223, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.c1FlexGrid1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(304, 140);
            this.panel2.TabIndex = 2;
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AllowDragging = AllowDraggingEnum.None;
            this.c1FlexGrid1.AllowEditing = false;
            this.c1FlexGrid1.ColumnInfo = resources.GetString("c1FlexGrid1.ColumnInfo");
            this.c1FlexGrid1.FocusRect = FocusRectEnum.None;
            this.c1FlexGrid1.Location = new System.Drawing.Point(9, 14);
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.Rows.DefaultSize = 18;
            this.c1FlexGrid1.ScrollBars = ScrollBars.Vertical;
            this.c1FlexGrid1.ScrollTips = true;
            this.c1FlexGrid1.SelectionMode = SelectionModeEnum.ListBox;
            this.c1FlexGrid1.ShowCellLabels = true;
            this.c1FlexGrid1.Size = new System.Drawing.Size(290, 120);
            this.c1FlexGrid1.StyleInfo = resources.GetString("c1FlexGrid1.StyleInfo");
            this.c1FlexGrid1.TabIndex = 0;
            // 
            // PulseEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 182);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "PulseEditor";
            this.Text = "Pulse Editor";
            this.Load += new EventHandler(this.PulseEditor_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
