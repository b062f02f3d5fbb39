namespace Ralsanex.Otdr.PowerMeter.Cuif.View.UI
{
    public partial class PowerMeterThresholdView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
        private Ralsanex.Kernos.Windows.Controls.XComboBox xcmbPowerMeterWavelength;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblPowerMeterWavelength;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblPowerMin;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblPowerMax;
        private Ralsanex.Kernos.Windows.Controls.XComboBox xcmbPowerMeterThreshold;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblPowerUnit;
        private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtMaxPower;
        private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtMinPower;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblWavelengthUnit;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblPower;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnRestoreDefault;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblSelectedWavelength;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerMeterThresholdView));
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xlblSelectedWavelength = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xbtnRestoreDefault = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xlblWavelengthUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblPower = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xtxtMaxPower = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xtxtMinPower = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xcmbPowerMeterWavelength = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.xlblPowerMeterWavelength = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblPowerMin = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblPowerMax = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xcmbPowerMeterThreshold = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.xlblPowerUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.AccessibleDescription = null;
            this.navigableZone.AccessibleName = null;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.BackgroundImage = null;
            this.navigableZone.Controls.Add(this.xlblSelectedWavelength);
            this.navigableZone.Controls.Add(this.xbtnRestoreDefault);
            this.navigableZone.Controls.Add(this.xlblWavelengthUnit);
            this.navigableZone.Controls.Add(this.xlblPower);
            this.navigableZone.Controls.Add(this.xtxtMaxPower);
            this.navigableZone.Controls.Add(this.xtxtMinPower);
            this.navigableZone.Controls.Add(this.xcmbPowerMeterWavelength);
            this.navigableZone.Controls.Add(this.xlblPowerMeterWavelength);
            this.navigableZone.Controls.Add(this.xlblPowerMin);
            this.navigableZone.Controls.Add(this.xlblPowerMax);
            this.navigableZone.Controls.Add(this.xcmbPowerMeterThreshold);
            this.navigableZone.Controls.Add(this.xlblPowerUnit);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.ZoneNavigationEnabled = true;
            // 
            // xlblSelectedWavelength
            // 
            this.xlblSelectedWavelength.AccessibleDescription = null;
            this.xlblSelectedWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblSelectedWavelength, "xlblSelectedWavelength");
            this.xlblSelectedWavelength.AvsRegistrationName = null;
            this.xlblSelectedWavelength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblSelectedWavelength.Font = null;
            this.xlblSelectedWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblSelectedWavelength.Name = "xlblSelectedWavelength";
            // 
            // xbtnRestoreDefault
            // 
            this.xbtnRestoreDefault.AccessibleDescription = null;
            this.xbtnRestoreDefault.AccessibleName = null;
            resources.ApplyResources(this.xbtnRestoreDefault, "xbtnRestoreDefault");
            this.xbtnRestoreDefault.AvsRegistrationName = null;
            this.xbtnRestoreDefault.BackgroundImage = null;
            this.xbtnRestoreDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnRestoreDefault.Name = "xbtnRestoreDefault";
            this.xbtnRestoreDefault.RepeatKeyboardClick = false;
            this.xbtnRestoreDefault.RepeatMouseClick = false;
            this.xbtnRestoreDefault.UseVisualStyleBackColor = true;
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
            // xlblPower
            // 
            this.xlblPower.AccessibleDescription = null;
            this.xlblPower.AccessibleName = null;
            resources.ApplyResources(this.xlblPower, "xlblPower");
            this.xlblPower.AvsRegistrationName = null;
            this.xlblPower.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPower.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPower.Name = "xlblPower";
            // 
            // xtxtMaxPower
            // 
            this.xtxtMaxPower.AccessibleDescription = null;
            this.xtxtMaxPower.AccessibleName = null;
            resources.ApplyResources(this.xtxtMaxPower, "xtxtMaxPower");
            this.xtxtMaxPower.AvsRegistrationName = null;
            this.xtxtMaxPower.BackgroundImage = null;
            this.xtxtMaxPower.Font = null;
            this.xtxtMaxPower.IsNumberOnly = false;
            this.xtxtMaxPower.IsSetPositionManual = false;
            this.xtxtMaxPower.Name = "xtxtMaxPower";
            this.xtxtMaxPower.TextInputManager = null;
            this.xtxtMaxPower.XKeyboardPosition = 0;
            this.xtxtMaxPower.YKeyboardPosition = 0;
            // 
            // xtxtMinPower
            // 
            this.xtxtMinPower.AccessibleDescription = null;
            this.xtxtMinPower.AccessibleName = null;
            resources.ApplyResources(this.xtxtMinPower, "xtxtMinPower");
            this.xtxtMinPower.AvsRegistrationName = null;
            this.xtxtMinPower.BackgroundImage = null;
            this.xtxtMinPower.Font = null;
            this.xtxtMinPower.IsNumberOnly = false;
            this.xtxtMinPower.IsSetPositionManual = false;
            this.xtxtMinPower.Name = "xtxtMinPower";
            this.xtxtMinPower.TextInputManager = null;
            this.xtxtMinPower.XKeyboardPosition = 0;
            this.xtxtMinPower.YKeyboardPosition = 0;
            // 
            // xcmbPowerMeterWavelength
            // 
            this.xcmbPowerMeterWavelength.AccessibleDescription = null;
            this.xcmbPowerMeterWavelength.AccessibleName = null;
            resources.ApplyResources(this.xcmbPowerMeterWavelength, "xcmbPowerMeterWavelength");
            this.xcmbPowerMeterWavelength.AvsRegistrationName = null;
            this.xcmbPowerMeterWavelength.BackColor = System.Drawing.Color.White;
            this.xcmbPowerMeterWavelength.BackgroundImage = null;
            this.xcmbPowerMeterWavelength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcmbPowerMeterWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xcmbPowerMeterWavelength.FormattingEnabled = true;
            this.xcmbPowerMeterWavelength.Name = "xcmbPowerMeterWavelength";
            // 
            // xlblPowerMeterWavelength
            // 
            this.xlblPowerMeterWavelength.AccessibleDescription = null;
            this.xlblPowerMeterWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblPowerMeterWavelength, "xlblPowerMeterWavelength");
            this.xlblPowerMeterWavelength.AvsRegistrationName = null;
            this.xlblPowerMeterWavelength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPowerMeterWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPowerMeterWavelength.Name = "xlblPowerMeterWavelength";
            // 
            // xlblPowerMin
            // 
            this.xlblPowerMin.AccessibleDescription = null;
            this.xlblPowerMin.AccessibleName = null;
            resources.ApplyResources(this.xlblPowerMin, "xlblPowerMin");
            this.xlblPowerMin.AvsRegistrationName = null;
            this.xlblPowerMin.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPowerMin.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPowerMin.Name = "xlblPowerMin";
            // 
            // xlblPowerMax
            // 
            this.xlblPowerMax.AccessibleDescription = null;
            this.xlblPowerMax.AccessibleName = null;
            resources.ApplyResources(this.xlblPowerMax, "xlblPowerMax");
            this.xlblPowerMax.AvsRegistrationName = null;
            this.xlblPowerMax.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPowerMax.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPowerMax.Name = "xlblPowerMax";
            // 
            // xcmbPowerMeterThreshold
            // 
            this.xcmbPowerMeterThreshold.AccessibleDescription = null;
            this.xcmbPowerMeterThreshold.AccessibleName = null;
            resources.ApplyResources(this.xcmbPowerMeterThreshold, "xcmbPowerMeterThreshold");
            this.xcmbPowerMeterThreshold.AvsRegistrationName = null;
            this.xcmbPowerMeterThreshold.BackColor = System.Drawing.Color.White;
            this.xcmbPowerMeterThreshold.BackgroundImage = null;
            this.xcmbPowerMeterThreshold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcmbPowerMeterThreshold.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xcmbPowerMeterThreshold.FormattingEnabled = true;
            this.xcmbPowerMeterThreshold.Name = "xcmbPowerMeterThreshold";
            // 
            // xlblPowerUnit
            // 
            this.xlblPowerUnit.AccessibleDescription = null;
            this.xlblPowerUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblPowerUnit, "xlblPowerUnit");
            this.xlblPowerUnit.AvsRegistrationName = null;
            this.xlblPowerUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPowerUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPowerUnit.Name = "xlblPowerUnit";
            // 
            // PowerMeterThresholdView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Name = "PowerMeterThresholdView";
            this.navigableZone.ResumeLayout(false);
            this.navigableZone.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
