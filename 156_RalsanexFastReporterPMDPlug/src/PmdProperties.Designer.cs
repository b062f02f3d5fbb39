namespace Ralsanex.FastReporter.PMDPlug
{
    internal sealed partial class PmdProperties
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PmdProperties));
            Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection thresholdItemCollection1 = new Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabPmdProperties = new System.Windows.Forms.TabControl();
            this.ThresholdsPage = new System.Windows.Forms.TabPage();
            this.ThresholdsInfo = new System.Windows.Forms.GroupBox();
            this.btnThresholdsDefault = new System.Windows.Forms.Button();
            this.grdThresholdsGrid = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid();
            this.rdbtnApplicationThresholds = new System.Windows.Forms.RadioButton();
            this.rdbtnMeasurementThresholds = new System.Windows.Forms.RadioButton();
            this.cmbPredefinedThresholds = new System.Windows.Forms.ComboBox();
            this.lblPredefinedThresholds = new System.Windows.Forms.Label();
            this.lblThresholdsUpdated = new System.Windows.Forms.Label();
            this.tabPmdProperties.SuspendLayout();
            this.ThresholdsPage.SuspendLayout();
            this.ThresholdsInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.AccessibleDescription = null;
            this.btnApply.AccessibleName = null;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.BackgroundImage = null;
            this.btnApply.Font = null;
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabPmdProperties
            // 
            this.tabPmdProperties.AccessibleDescription = null;
            this.tabPmdProperties.AccessibleName = null;
            resources.ApplyResources(this.tabPmdProperties, "tabPmdProperties");
            this.tabPmdProperties.BackgroundImage = null;
            this.tabPmdProperties.Controls.Add(this.ThresholdsPage);
            this.tabPmdProperties.Font = null;
            this.tabPmdProperties.Name = "tabPmdProperties";
            this.tabPmdProperties.SelectedIndex = 0;
            // 
            // ThresholdsPage
            // 
            this.ThresholdsPage.AccessibleDescription = null;
            this.ThresholdsPage.AccessibleName = null;
            resources.ApplyResources(this.ThresholdsPage, "ThresholdsPage");
            this.ThresholdsPage.BackgroundImage = null;
            this.ThresholdsPage.Controls.Add(this.ThresholdsInfo);
            this.ThresholdsPage.Font = null;
            this.ThresholdsPage.Name = "ThresholdsPage";
            this.ThresholdsPage.UseVisualStyleBackColor = true;
            // 
            // ThresholdsInfo
            // 
            this.ThresholdsInfo.AccessibleDescription = null;
            this.ThresholdsInfo.AccessibleName = null;
            resources.ApplyResources(this.ThresholdsInfo, "ThresholdsInfo");
            this.ThresholdsInfo.BackgroundImage = null;
            this.ThresholdsInfo.Controls.Add(this.btnThresholdsDefault);
            this.ThresholdsInfo.Controls.Add(this.grdThresholdsGrid);
            this.ThresholdsInfo.Controls.Add(this.rdbtnApplicationThresholds);
            this.ThresholdsInfo.Controls.Add(this.rdbtnMeasurementThresholds);
            this.ThresholdsInfo.Controls.Add(this.cmbPredefinedThresholds);
            this.ThresholdsInfo.Controls.Add(this.lblPredefinedThresholds);
            this.ThresholdsInfo.Controls.Add(this.lblThresholdsUpdated);
            this.ThresholdsInfo.Font = null;
            this.ThresholdsInfo.Name = "ThresholdsInfo";
            this.ThresholdsInfo.TabStop = false;
            // 
            // btnThresholdsDefault
            // 
            this.btnThresholdsDefault.AccessibleDescription = null;
            this.btnThresholdsDefault.AccessibleName = null;
            resources.ApplyResources(this.btnThresholdsDefault, "btnThresholdsDefault");
            this.btnThresholdsDefault.BackgroundImage = null;
            this.btnThresholdsDefault.Font = null;
            this.btnThresholdsDefault.Name = "btnThresholdsDefault";
            this.btnThresholdsDefault.UseVisualStyleBackColor = true;
            this.btnThresholdsDefault.Click += new System.EventHandler(this.btnThresholdsDefault_Click);
            // 
            // grdThresholdsGrid
            // 
            this.grdThresholdsGrid.AccessibleDescription = null;
            this.grdThresholdsGrid.AccessibleName = null;
            this.grdThresholdsGrid.AllowEdit = true;
            resources.ApplyResources(this.grdThresholdsGrid, "grdThresholdsGrid");
            this.grdThresholdsGrid.BackgroundImage = null;
            this.grdThresholdsGrid.DefaultWavelengthThresholdCollection = thresholdItemCollection1;
            this.grdThresholdsGrid.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdThresholdsGrid.EnableAddButton = false;
            this.grdThresholdsGrid.EnableRemoveButton = false;
            this.grdThresholdsGrid.IsReadOnly = false;
            this.grdThresholdsGrid.MaximumWavelength = 0D;
            this.grdThresholdsGrid.MinimumSize = new System.Drawing.Size(170, 44);
            this.grdThresholdsGrid.MinimumWavelength = 0D;
            this.grdThresholdsGrid.Name = "grdThresholdsGrid";
            this.grdThresholdsGrid.OutOfRangeMessage = "Out of Range";
            this.grdThresholdsGrid.ShowAddButton = false;
            this.grdThresholdsGrid.ShouldShowDefaultSettingButton = false;
            this.grdThresholdsGrid.ShowRemoveButton = false;
            this.grdThresholdsGrid.ShowSortedList = false;
            this.grdThresholdsGrid.ShowWarningColumn = false;
            this.grdThresholdsGrid.SortedListWidth = 0;
            this.grdThresholdsGrid.ThresholdGridGroupBoxTitle = "Threshold for                          ";
            this.grdThresholdsGrid.ThresholdItems = null;
            // 
            // rdbtnApplicationThresholds
            // 
            this.rdbtnApplicationThresholds.AccessibleDescription = null;
            this.rdbtnApplicationThresholds.AccessibleName = null;
            resources.ApplyResources(this.rdbtnApplicationThresholds, "rdbtnApplicationThresholds");
            this.rdbtnApplicationThresholds.BackgroundImage = null;
            this.rdbtnApplicationThresholds.Font = null;
            this.rdbtnApplicationThresholds.Name = "rdbtnApplicationThresholds";
            this.rdbtnApplicationThresholds.UseVisualStyleBackColor = true;
            this.rdbtnApplicationThresholds.CheckedChanged += new System.EventHandler(this.rdBtnApplicationThresholds_CheckedChanged);
            // 
            // rdbtnMeasurementThresholds
            // 
            this.rdbtnMeasurementThresholds.AccessibleDescription = null;
            this.rdbtnMeasurementThresholds.AccessibleName = null;
            resources.ApplyResources(this.rdbtnMeasurementThresholds, "rdbtnMeasurementThresholds");
            this.rdbtnMeasurementThresholds.BackgroundImage = null;
            this.rdbtnMeasurementThresholds.Font = null;
            this.rdbtnMeasurementThresholds.Name = "rdbtnMeasurementThresholds";
            this.rdbtnMeasurementThresholds.UseCompatibleTextRendering = true;
            this.rdbtnMeasurementThresholds.UseVisualStyleBackColor = true;
            this.rdbtnMeasurementThresholds.CheckedChanged += new System.EventHandler(this.rdBtnMeasurementThresholds_CheckedChanged);
            // 
            // cmbPredefinedThresholds
            // 
            this.cmbPredefinedThresholds.AccessibleDescription = null;
            this.cmbPredefinedThresholds.AccessibleName = null;
            resources.ApplyResources(this.cmbPredefinedThresholds, "cmbPredefinedThresholds");
            this.cmbPredefinedThresholds.BackgroundImage = null;
            this.cmbPredefinedThresholds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPredefinedThresholds.Font = null;
            this.cmbPredefinedThresholds.FormattingEnabled = true;
            this.cmbPredefinedThresholds.Name = "cmbPredefinedThresholds";
            this.cmbPredefinedThresholds.SelectedIndexChanged += new System.EventHandler(this.cmbPredefinedThresholds_SelectedIndexChanged);
            // 
            // lblPredefinedThresholds
            // 
            this.lblPredefinedThresholds.AccessibleDescription = null;
            this.lblPredefinedThresholds.AccessibleName = null;
            resources.ApplyResources(this.lblPredefinedThresholds, "lblPredefinedThresholds");
            this.lblPredefinedThresholds.Font = null;
            this.lblPredefinedThresholds.Name = "lblPredefinedThresholds";
            // 
            // lblThresholdsUpdated
            // 
            this.lblThresholdsUpdated.AccessibleDescription = null;
            this.lblThresholdsUpdated.AccessibleName = null;
            resources.ApplyResources(this.lblThresholdsUpdated, "lblThresholdsUpdated");
            this.lblThresholdsUpdated.Font = null;
            this.lblThresholdsUpdated.Name = "lblThresholdsUpdated";
            // 
            // PmdProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tabPmdProperties);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Icon = null;
            this.KeyPreview = true;
            this.Name = "PmdProperties";
            this.Load += new System.EventHandler(this.PMDTestForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PMDProperties_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PMDProperties_KeyDown);
            this.tabPmdProperties.ResumeLayout(false);
            this.ThresholdsPage.ResumeLayout(false);
            this.ThresholdsInfo.ResumeLayout(false);
            this.ThresholdsInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabPmdProperties;
        private System.Windows.Forms.TabPage ThresholdsPage;
        private System.Windows.Forms.GroupBox ThresholdsInfo;
        private System.Windows.Forms.RadioButton rdbtnApplicationThresholds;
        private System.Windows.Forms.RadioButton rdbtnMeasurementThresholds;
        private System.Windows.Forms.ComboBox cmbPredefinedThresholds;
        private System.Windows.Forms.Label lblPredefinedThresholds;
        private System.Windows.Forms.Label lblThresholdsUpdated;
        private Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid grdThresholdsGrid;
        private System.Windows.Forms.Button btnThresholdsDefault;
    }
}
