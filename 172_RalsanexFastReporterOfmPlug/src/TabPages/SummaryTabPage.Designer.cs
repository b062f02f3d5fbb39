namespace Ralsanex.FastReporter.OfmPlug.TabPages
{
    internal sealed partial class SummaryTabPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryTabPage));
            this.lblOfm = new System.Windows.Forms.Label();
            this.grdResults = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
            this.grdTestParameter = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
            this.grdTestSetting = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
            this.btnFactorySettings = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOfm
            // 
            this.lblOfm.AutoSize = true;
            this.lblOfm.Location = new System.Drawing.Point(9, 5);
            this.lblOfm.Name = "lblOfm";
            this.lblOfm.Size = new System.Drawing.Size(35, 13);
            this.lblOfm.TabIndex = 0;
            this.lblOfm.Text = "label1";
            // 
            // grdResults
            // 
            this.grdResults.AllowedMeasurementEdit = 1;
            this.grdResults.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdResults.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdResults.GroupNumberFieldsTogether = false;
            this.grdResults.IsJobFileSelected = false;
            this.grdResults.Location = new System.Drawing.Point(13, 29);
            this.grdResults.Margin = new System.Windows.Forms.Padding(4);
            this.grdResults.Name = "grdResults";
            this.grdResults.OutOfRangeMessage = "";
            this.grdResults.PassColorStyle = default(Ralsanex.FastReporter.Common.UI.Controls.ColorStyle);
            this.grdResults.PrefixForValidationMessage = "";
            this.grdResults.ShowNotAllowedMessage = true;
            this.grdResults.Size = new System.Drawing.Size(247, 92);
            this.grdResults.TabIndex = 1;
            this.grdResults.TextBoxMaxCharacterLength = 0;
            this.grdResults.TextBoxMinCharacterLength = 0;
            // 
            // grdTestParameter
            // 
            this.grdTestParameter.AllowedMeasurementEdit = 1;
            this.grdTestParameter.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdTestParameter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdTestParameter.GroupNumberFieldsTogether = false;
            this.grdTestParameter.IsJobFileSelected = false;
            this.grdTestParameter.Location = new System.Drawing.Point(268, 29);
            this.grdTestParameter.Margin = new System.Windows.Forms.Padding(4);
            this.grdTestParameter.Name = "grdTestParameter";
            this.grdTestParameter.OutOfRangeMessage = "";
            this.grdTestParameter.PassColorStyle = default(Ralsanex.FastReporter.Common.UI.Controls.ColorStyle);
            this.grdTestParameter.PrefixForValidationMessage = "";
            this.grdTestParameter.ShowNotAllowedMessage = true;
            this.grdTestParameter.Size = new System.Drawing.Size(247, 92);
            this.grdTestParameter.TabIndex = 2;
            this.grdTestParameter.TextBoxMaxCharacterLength = 0;
            this.grdTestParameter.TextBoxMinCharacterLength = 0;
            // 
            // grdTestSetting
            // 
            this.grdTestSetting.AllowedMeasurementEdit = 1;
            this.grdTestSetting.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdTestSetting.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdTestSetting.GroupNumberFieldsTogether = false;
            this.grdTestSetting.IsJobFileSelected = false;
            this.grdTestSetting.Location = new System.Drawing.Point(523, 29);
            this.grdTestSetting.Margin = new System.Windows.Forms.Padding(4);
            this.grdTestSetting.Name = "grdTestSetting";
            this.grdTestSetting.OutOfRangeMessage = "";
            this.grdTestSetting.PassColorStyle = default(Ralsanex.FastReporter.Common.UI.Controls.ColorStyle);
            this.grdTestSetting.PrefixForValidationMessage = "";
            this.grdTestSetting.ShowNotAllowedMessage = true;
            this.grdTestSetting.Size = new System.Drawing.Size(247, 92);
            this.grdTestSetting.TabIndex = 3;
            this.grdTestSetting.TextBoxMaxCharacterLength = 0;
            this.grdTestSetting.TextBoxMinCharacterLength = 0;
            this.grdTestSetting.FieldEdited += new Ralsanex.FastReporter.Common.UI.Controls.UpdatedFieldsEventHandler(this.GrdTestSetting_FieldEdited);
            // 
            // btnFactorySettings
            // 
            this.btnFactorySettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFactorySettings.Name = "btnFactorySettings";
            resources.ApplyResources(this.btnFactorySettings, "btnFactorySettings");
            this.btnFactorySettings.TabIndex = 9;
            this.btnFactorySettings.Text = "Revert To Factory Settings";
            this.btnFactorySettings.UseVisualStyleBackColor = true;
            this.btnFactorySettings.Click += new System.EventHandler(this.btnFactorySettings_Click);
            // 
            // SummaryTabPage
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.btnFactorySettings);
            this.Controls.Add(this.grdTestSetting);
            this.Controls.Add(this.grdTestParameter);
            this.Controls.Add(this.grdResults);
            this.Controls.Add(this.lblOfm);
            this.Name = "Summary";
            this.Size = new System.Drawing.Size(808, 213);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblOfm;
        private Ralsanex.FastReporter.Common.UI.Controls.BaseGrid grdResults;
        private Ralsanex.FastReporter.Common.UI.Controls.BaseGrid grdTestParameter;
        private Ralsanex.FastReporter.Common.UI.Controls.BaseGrid grdTestSetting;
        private System.Windows.Forms.Button btnFactorySettings;
    }
}
