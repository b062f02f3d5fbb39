namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    partial class MeasurementInfoSettingsElementThresholdView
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementInfoSettingsElementThresholdView));
            this.cntMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xchkApplyPassFail = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.groupBoxElementThreshold = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.xlblWavelengthUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblSelectedWavelength = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xcmbSplitterRatio = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.xlblSplitLossUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xtxtSpliceLoss = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xlblConnectorReflectanceUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xtxtConnectorLoss = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xlblConnectorLossUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xtxtConnectorReflectance = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xlblSpliceUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xtxtSplitterLoss = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xlblWavelength = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblSpliceLoss = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblSplitterLoss = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblConnectorLoss = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblSplitterRatio = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblConnectorReflectance = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xcmbWavelength = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.navigableZone.SuspendLayout();
            this.groupBoxElementThreshold.SuspendLayout();
            this.SuspendLayout();
            // 
            // cntMenu
            // 
            this.cntMenu.AccessibleDescription = null;
            this.cntMenu.AccessibleName = null;
            resources.ApplyResources(this.cntMenu, "cntMenu");
            this.cntMenu.BackgroundImage = null;
            this.cntMenu.Font = null;
            this.cntMenu.Name = "cntMenu";
            // 
            // navigableZone
            // 
            this.navigableZone.AccessibleDescription = null;
            this.navigableZone.AccessibleName = null;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.BackgroundImage = null;
            this.navigableZone.ContextMenuStrip = this.cntMenu;
            this.navigableZone.Controls.Add(this.xchkApplyPassFail);
            this.navigableZone.Controls.Add(this.groupBoxElementThreshold);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Font = null;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.ZoneNavigationEnabled = true;
            // 
            // xchkApplyPassFail
            // 
            this.xchkApplyPassFail.AccessibleDescription = null;
            this.xchkApplyPassFail.AccessibleName = null;
            resources.ApplyResources(this.xchkApplyPassFail, "xchkApplyPassFail");
            this.xchkApplyPassFail.AvsRegistrationName = null;
            this.xchkApplyPassFail.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xchkApplyPassFail.BackgroundImage = null;
            this.xchkApplyPassFail.Checked = true;
            this.xchkApplyPassFail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.xchkApplyPassFail.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xchkApplyPassFail.Name = "xchkApplyPassFail";
            this.xchkApplyPassFail.PaintSelection = false;
            this.xchkApplyPassFail.UseVisualStyleBackColor = true;
            // 
            // groupBoxElementThreshold
            // 
            this.groupBoxElementThreshold.AccessibleDescription = null;
            this.groupBoxElementThreshold.AccessibleName = null;
            resources.ApplyResources(this.groupBoxElementThreshold, "groupBoxElementThreshold");
            this.groupBoxElementThreshold.AvsRegistrationName = null;
            this.groupBoxElementThreshold.BackgroundImage = null;
            this.groupBoxElementThreshold.Controls.Add(this.xlblWavelengthUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSelectedWavelength);
            this.groupBoxElementThreshold.Controls.Add(this.xcmbSplitterRatio);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSplitLossUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xtxtSpliceLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblConnectorReflectanceUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xtxtConnectorLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblConnectorLossUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xtxtConnectorReflectance);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSpliceUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xtxtSplitterLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblWavelength);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSpliceLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSplitterLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblConnectorLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSplitterRatio);
            this.groupBoxElementThreshold.Controls.Add(this.xlblConnectorReflectance);
            this.groupBoxElementThreshold.Controls.Add(this.xcmbWavelength);
            this.groupBoxElementThreshold.Font = null;
            this.groupBoxElementThreshold.Name = "groupBoxElementThreshold";
            this.groupBoxElementThreshold.TabStop = false;
            // 
            // xlblWavelengthUnit
            // 
            this.xlblWavelengthUnit.AccessibleDescription = null;
            this.xlblWavelengthUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblWavelengthUnit, "xlblWavelengthUnit");
            this.xlblWavelengthUnit.AvsRegistrationName = null;
            this.xlblWavelengthUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblWavelengthUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblWavelengthUnit.Name = "xlblWavelengthUnit";
            // 
            // xlblSelectedWavelength
            // 
            this.xlblSelectedWavelength.AccessibleDescription = null;
            this.xlblSelectedWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblSelectedWavelength, "xlblSelectedWavelength");
            this.xlblSelectedWavelength.AvsRegistrationName = null;
            this.xlblSelectedWavelength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblSelectedWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblSelectedWavelength.Name = "xlblSelectedWavelength";
            // 
            // xcmbSplitterRatio
            // 
            this.xcmbSplitterRatio.AccessibleDescription = null;
            this.xcmbSplitterRatio.AccessibleName = null;
            resources.ApplyResources(this.xcmbSplitterRatio, "xcmbSplitterRatio");
            this.xcmbSplitterRatio.AvsRegistrationName = null;
            this.xcmbSplitterRatio.BackColor = System.Drawing.Color.White;
            this.xcmbSplitterRatio.BackgroundImage = null;
            this.xcmbSplitterRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcmbSplitterRatio.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xcmbSplitterRatio.FormattingEnabled = true;
            this.xcmbSplitterRatio.Name = "xcmbSplitterRatio";
            // 
            // xlblSplitLossUnit
            // 
            this.xlblSplitLossUnit.AccessibleDescription = null;
            this.xlblSplitLossUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblSplitLossUnit, "xlblSplitLossUnit");
            this.xlblSplitLossUnit.AvsRegistrationName = null;
            this.xlblSplitLossUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblSplitLossUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblSplitLossUnit.Name = "xlblSplitLossUnit";
            // 
            // xtxtSpliceLoss
            // 
            this.xtxtSpliceLoss.AccessibleDescription = null;
            this.xtxtSpliceLoss.AccessibleName = null;
            resources.ApplyResources(this.xtxtSpliceLoss, "xtxtSpliceLoss");
            this.xtxtSpliceLoss.AvsRegistrationName = null;
            this.xtxtSpliceLoss.BackgroundImage = null;
            this.xtxtSpliceLoss.ContextMenuStrip = this.cntMenu;
            this.xtxtSpliceLoss.IsNumberOnly = false;
            this.xtxtSpliceLoss.IsSetPositionManual = false;
            this.xtxtSpliceLoss.Name = "xtxtSpliceLoss";
            this.xtxtSpliceLoss.TextInputManager = null;
            this.xtxtSpliceLoss.XKeyboardPosition = 0;
            this.xtxtSpliceLoss.YKeyboardPosition = 0;
            // 
            // xlblConnectorReflectanceUnit
            // 
            this.xlblConnectorReflectanceUnit.AccessibleDescription = null;
            this.xlblConnectorReflectanceUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblConnectorReflectanceUnit, "xlblConnectorReflectanceUnit");
            this.xlblConnectorReflectanceUnit.AvsRegistrationName = null;
            this.xlblConnectorReflectanceUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblConnectorReflectanceUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblConnectorReflectanceUnit.Name = "xlblConnectorReflectanceUnit";
            // 
            // xtxtConnectorLoss
            // 
            this.xtxtConnectorLoss.AccessibleDescription = null;
            this.xtxtConnectorLoss.AccessibleName = null;
            resources.ApplyResources(this.xtxtConnectorLoss, "xtxtConnectorLoss");
            this.xtxtConnectorLoss.AvsRegistrationName = null;
            this.xtxtConnectorLoss.BackgroundImage = null;
            this.xtxtConnectorLoss.ContextMenuStrip = this.cntMenu;
            this.xtxtConnectorLoss.IsNumberOnly = false;
            this.xtxtConnectorLoss.IsSetPositionManual = false;
            this.xtxtConnectorLoss.Name = "xtxtConnectorLoss";
            this.xtxtConnectorLoss.TextInputManager = null;
            this.xtxtConnectorLoss.XKeyboardPosition = 0;
            this.xtxtConnectorLoss.YKeyboardPosition = 0;
            // 
            // xlblConnectorLossUnit
            // 
            this.xlblConnectorLossUnit.AccessibleDescription = null;
            this.xlblConnectorLossUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblConnectorLossUnit, "xlblConnectorLossUnit");
            this.xlblConnectorLossUnit.AvsRegistrationName = null;
            this.xlblConnectorLossUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblConnectorLossUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblConnectorLossUnit.Name = "xlblConnectorLossUnit";
            // 
            // xtxtConnectorReflectance
            // 
            this.xtxtConnectorReflectance.AccessibleDescription = null;
            this.xtxtConnectorReflectance.AccessibleName = null;
            resources.ApplyResources(this.xtxtConnectorReflectance, "xtxtConnectorReflectance");
            this.xtxtConnectorReflectance.AvsRegistrationName = null;
            this.xtxtConnectorReflectance.BackgroundImage = null;
            this.xtxtConnectorReflectance.ContextMenuStrip = this.cntMenu;
            this.xtxtConnectorReflectance.IsNumberOnly = false;
            this.xtxtConnectorReflectance.IsSetPositionManual = false;
            this.xtxtConnectorReflectance.Name = "xtxtConnectorReflectance";
            this.xtxtConnectorReflectance.TextInputManager = null;
            this.xtxtConnectorReflectance.XKeyboardPosition = 0;
            this.xtxtConnectorReflectance.YKeyboardPosition = 0;
            // 
            // xlblSpliceUnit
            // 
            this.xlblSpliceUnit.AccessibleDescription = null;
            this.xlblSpliceUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblSpliceUnit, "xlblSpliceUnit");
            this.xlblSpliceUnit.AvsRegistrationName = null;
            this.xlblSpliceUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblSpliceUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblSpliceUnit.Name = "xlblSpliceUnit";
            // 
            // xtxtSplitterLoss
            // 
            this.xtxtSplitterLoss.AccessibleDescription = null;
            this.xtxtSplitterLoss.AccessibleName = null;
            resources.ApplyResources(this.xtxtSplitterLoss, "xtxtSplitterLoss");
            this.xtxtSplitterLoss.AvsRegistrationName = null;
            this.xtxtSplitterLoss.BackgroundImage = null;
            this.xtxtSplitterLoss.ContextMenuStrip = this.cntMenu;
            this.xtxtSplitterLoss.IsNumberOnly = false;
            this.xtxtSplitterLoss.IsSetPositionManual = false;
            this.xtxtSplitterLoss.Name = "xtxtSplitterLoss";
            this.xtxtSplitterLoss.TextInputManager = null;
            this.xtxtSplitterLoss.XKeyboardPosition = 0;
            this.xtxtSplitterLoss.YKeyboardPosition = 0;
            // 
            // xlblWavelength
            // 
            this.xlblWavelength.AccessibleDescription = null;
            this.xlblWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblWavelength, "xlblWavelength");
            this.xlblWavelength.AvsRegistrationName = null;
            this.xlblWavelength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblWavelength.Name = "xlblWavelength";
            // 
            // xlblSpliceLoss
            // 
            this.xlblSpliceLoss.AccessibleDescription = null;
            this.xlblSpliceLoss.AccessibleName = null;
            resources.ApplyResources(this.xlblSpliceLoss, "xlblSpliceLoss");
            this.xlblSpliceLoss.AvsRegistrationName = null;
            this.xlblSpliceLoss.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblSpliceLoss.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblSpliceLoss.Name = "xlblSpliceLoss";
            // 
            // xlblSplitterLoss
            // 
            this.xlblSplitterLoss.AccessibleDescription = null;
            this.xlblSplitterLoss.AccessibleName = null;
            resources.ApplyResources(this.xlblSplitterLoss, "xlblSplitterLoss");
            this.xlblSplitterLoss.AvsRegistrationName = null;
            this.xlblSplitterLoss.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblSplitterLoss.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblSplitterLoss.Name = "xlblSplitterLoss";
            // 
            // xlblConnectorLoss
            // 
            this.xlblConnectorLoss.AccessibleDescription = null;
            this.xlblConnectorLoss.AccessibleName = null;
            resources.ApplyResources(this.xlblConnectorLoss, "xlblConnectorLoss");
            this.xlblConnectorLoss.AvsRegistrationName = null;
            this.xlblConnectorLoss.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblConnectorLoss.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblConnectorLoss.Name = "xlblConnectorLoss";
            // 
            // xlblSplitterRatio
            // 
            this.xlblSplitterRatio.AccessibleDescription = null;
            this.xlblSplitterRatio.AccessibleName = null;
            resources.ApplyResources(this.xlblSplitterRatio, "xlblSplitterRatio");
            this.xlblSplitterRatio.AvsRegistrationName = null;
            this.xlblSplitterRatio.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblSplitterRatio.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblSplitterRatio.Name = "xlblSplitterRatio";
            // 
            // xlblConnectorReflectance
            // 
            this.xlblConnectorReflectance.AccessibleDescription = null;
            this.xlblConnectorReflectance.AccessibleName = null;
            resources.ApplyResources(this.xlblConnectorReflectance, "xlblConnectorReflectance");
            this.xlblConnectorReflectance.AvsRegistrationName = null;
            this.xlblConnectorReflectance.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblConnectorReflectance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblConnectorReflectance.Name = "xlblConnectorReflectance";
            // 
            // xcmbWavelength
            // 
            this.xcmbWavelength.AccessibleDescription = null;
            this.xcmbWavelength.AccessibleName = null;
            resources.ApplyResources(this.xcmbWavelength, "xcmbWavelength");
            this.xcmbWavelength.AvsRegistrationName = null;
            this.xcmbWavelength.BackColor = System.Drawing.Color.White;
            this.xcmbWavelength.BackgroundImage = null;
            this.xcmbWavelength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcmbWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xcmbWavelength.FormattingEnabled = true;
            this.xcmbWavelength.Name = "xcmbWavelength";
            // 
            // MeasurementInfoSettingsElementThresholdView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Name = "MeasurementInfoSettingsElementThresholdView";
            this.navigableZone.ResumeLayout(false);
            this.groupBoxElementThreshold.ResumeLayout(false);
            this.groupBoxElementThreshold.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
        private System.Windows.Forms.ContextMenuStrip cntMenu;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox xchkApplyPassFail;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox groupBoxElementThreshold;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblWavelengthUnit;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblSelectedWavelength;
        private Ralsanex.Kernos.Windows.Controls.XComboBox xcmbSplitterRatio;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblSplitLossUnit;
        private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtSpliceLoss;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblConnectorReflectanceUnit;
        private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtConnectorLoss;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblConnectorLossUnit;
        private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtConnectorReflectance;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblSpliceUnit;
        private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtSplitterLoss;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblWavelength;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblSpliceLoss;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblSplitterLoss;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblConnectorLoss;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblSplitterRatio;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblConnectorReflectance;
        private Ralsanex.Kernos.Windows.Controls.XComboBox xcmbWavelength;
    }
}
