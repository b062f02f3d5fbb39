/*
 * A Windows Forms filter panel with three drop-down lists (parameter, operator, status) that marks
 * grid rows of FIP tests by comparing each measurement file's global status with the chosen
 * status. The constructor builds the lists and fills them with resource strings in the current UI
 * language. Saved settings are written as English strings through GetEnglishFromMultilingual and
 * turned back into resource strings by GetMultilingualFromEnglish, so ApplyFilterSetting can only
 * select an item after the lists are filled. Only the operator and status choices affect which
 * rows are marked; the parameter choice is only saved and restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    internal class FipFilter : BaseFilter
    {
        #region Private member
        bool txtMinMaxActivated;
        /// <summary>
        /// One tooltip for the parameters list; its text is reset on every hover and it is released
        /// in Dispose.
        /// </summary>
        private readonly ToolTip cmbParams = new ToolTip();
        #endregion

        public FipFilter()
        {
            // Must run first: it creates the three combo boxes that the hover hookup and the fill
            // calls below use.
            InitializeComponent();
            cmbParameters.MouseHover += cmbParameters_MouseHover;
            FillComboBoxFip();
        }

        private void cmbParameters_MouseHover(object sender, EventArgs e)
        {
            // For a DropDownList combo, Text is the selected item's text, or empty when nothing is
            // selected.
            cmbParams.SetToolTip(cmbParameters,
                cmbParameters.Text);
        }

        #region private methods
        private void FillComboBoxFip()
        {
            FillParametersCombo();
            FillStatusCombo();
            FillOperationsCombo();
        }
        #endregion

        #region protected and internal methods

        internal protected override void UpdateUI()
        {
            //NOP
        }
        internal protected override void SelectRecords(C1FlexGrid flexGrid)
        {
            // Selects nothing if no operator or status is selected, since SelectedItem is null until
            // ApplyFilterSetting or the user picks one.
            if (cmbOperator.SelectedItem == null || cmbStatus.SelectedItem == null)
                return;
            // Rows are only ever set, never cleared, so marks left by earlier selections stay in
            // place.
            SelectFipMeasurements(flexGrid, cmbOperator.SelectedItem.ToString(), cmbStatus.SelectedItem.ToString());
        }
        internal protected override void SaveFilterSetting()
        {
            // Each setting is overwritten only when its list has a selection; otherwise the
            // previously saved value is kept.
            if (cmbStatus.SelectedItem != null)
                Properties.Settings.Default.FIPStatus = GetEnglishFromMultilingual(cmbStatus.SelectedItem.ToString());
            if (cmbOperator.SelectedItem != null)
                Properties.Settings.Default.FIPOperator = GetEnglishFromMultilingual(cmbOperator.SelectedItem.ToString());
            if (cmbParameters.SelectedItem != null)
                Properties.Settings.Default.FIPParameter = GetEnglishFromMultilingual(cmbParameters.SelectedItem.ToString());
            Properties.Settings.Default.Save();
        }
        #endregion

        private void FillParametersCombo()
        {
            cmbParameters.Items.Clear();
            cmbParameters.Items.Add(Properties.Resources.GlobalPass_Fail);
        }
        private void FillOperationsCombo()
        {
            cmbOperator.Items.Clear();
            // SelectFipMeasurements compares the operator against these exact literals, so the two
            // places must change together.
            cmbOperator.Items.Add("=");
            cmbOperator.Items.Add("≠");
        }
        private void FillStatusCombo()
        {
            cmbStatus.Items.Clear();
            // These three items are the status values that GetEnglishFromMultilingual maps to
            // "Pass", "Fail" and "Unknown".
            cmbStatus.Items.Add(Properties.Resources.Pass);
            cmbStatus.Items.Add(Properties.Resources.StatusFail);
            cmbStatus.Items.Add(Properties.Resources.Unknown);

        }
        internal protected override void ApplyFilterSetting()
        {
            // If a saved value matches no combo item, the selection is left as it was, and
            // SelectRecords will then select nothing on a null item.
            cmbStatus.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.FIPStatus);
            cmbOperator.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.FIPOperator);
            cmbParameters.SelectedItem = GetMultilingualFromEnglish(Properties.Settings.Default.FIPParameter);
            // Places the panel at a fixed offset within its parent each time settings are applied.
            Location = new Point(0,4);
        }
        /// <summary>
        /// select test
        /// </summary>
        private void SelectFipMeasurements(C1FlexGrid flexGrid, string fipOperator, string status)
        {
            // Starts at Rows.Fixed so the fixed header rows are skipped.
            for (var i = flexGrid.Rows.Fixed; i < flexGrid.Rows.Count; i++)
            {
                var row = flexGrid.Rows[i];
                if (row["TestType"].ToString() == "FIP")
                {
                    // The pattern match skips rows whose FileObjects cell does not hold a
                    // List<MeasurementFile>.
                    if (row["FileObjects"] is List<MeasurementFile> fileObjects)
                        foreach (var fileObject in fileObjects)
                        {
                            // The row is marked if any one file qualifies. For example, with files
                            // whose statuses are Pass and Fail, status Pass and operator "≠" mark
                            // the row because the Fail file differs, and operator "=" marks it too
                            // because the Pass file matches. The status is turned into English
                            // first because global_status is compared by its ToString text.
                            if (fileObject.global_status != null)
                                if (fileObject.global_status.ToString() == GetEnglishFromMultilingual(status) && fipOperator == "=")
                                {
                                    // Sets the row's first column to true.
                                    row[0] = true;
                                }
                                else if (fileObject.global_status.ToString() != GetEnglishFromMultilingual(status) && fipOperator == "≠")
                                {
                                    row[0] = true;
                                }
                        }
                }
            }
        }

        /// <summary>
        /// Maps a saved English value to the resource string shown in the lists; for example,
        /// "Fail" becomes Properties.Resources.StatusFail. A value that matches no case, such as
        /// "=", is returned unchanged.
        /// </summary>
        private string GetMultilingualFromEnglish(string strValue)
        {
            var retVal = strValue;
            switch (strValue)
            {
                case "All":
                    retVal = Properties.Resources.ALL;
                    break;
                 
                case "None":
                    retVal = Properties.Resources.NONE;
                    break;

                case "Pass":
                    retVal = Properties.Resources.Pass;
                    break;
                 
                case "Fail":
                    retVal = Properties.Resources.StatusFail;
                    break;

                case "Global Pass/Fail":
                    retVal = Properties.Resources.GlobalPass_Fail;
                    break;

                case "Unknown":
                    retVal = Properties.Resources.Unknown;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Inverse of GetMultilingualFromEnglish, used so saved settings do not depend on the UI
        /// language.
        /// </summary>
        private string GetEnglishFromMultilingual(string strValue)
        {
            var retVal = strValue;
            // The checks run in this order and the first match wins; a value equal to no resource
            // string, such as an operator symbol, is returned as given.
            if (strValue.Equals(Properties.Resources.ALL))
            {
                retVal = "All";
            }
            else if (strValue.Equals(Properties.Resources.NONE))
            {
                retVal = "None";
            }
            else if (strValue.Equals(Properties.Resources.Pass))
            {
                retVal = "Pass";
            }
            else if (strValue.Equals(Properties.Resources.StatusFail))
            {
                retVal = "Fail";
            }
            else if (strValue.Equals(Properties.Resources.Unknown))
            {
                retVal = "Unknown";
            }
            else if (strValue.Equals(Properties.Resources.GlobalPass_Fail))
            {
                retVal = "Global Pass/Fail";
            }

            return retVal;
        }

        #region Designer generated methods & members
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // cmbParams is created outside the designer's components container, so it is disposed
            // separately.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                cmbParams.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FipFilter));
            this.cmbParameters = new System.Windows.Forms.ComboBox();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmbParameters
            // 
            resources.ApplyResources(this.cmbParameters, "cmbParameters");
            this.cmbParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParameters.FormattingEnabled = true;
            this.cmbParameters.Name = "cmbParameters";
            // 
            // cmbOperator
            // 
            resources.ApplyResources(this.cmbOperator, "cmbOperator");
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.FormattingEnabled = true;
            this.cmbOperator.Name = "cmbOperator";
            // 
            // cmbStatus
            // 
            resources.ApplyResources(this.cmbStatus, "cmbStatus");
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Name = "cmbStatus";
            // 
            // FipFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbStatus);
            this.Controls.Add(this.cmbOperator);
            this.Controls.Add(this.cmbParameters);
            this.Name = "FipFilter";
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Public fields, so code outside this class can reach the combo boxes directly.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbParameters;
        public System.Windows.Forms.ComboBox cmbOperator;
        public System.Windows.Forms.ComboBox cmbStatus;
        #endregion
    }
}
