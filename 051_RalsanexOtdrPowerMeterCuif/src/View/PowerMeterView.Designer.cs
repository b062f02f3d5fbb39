namespace Ralsanex.Otdr.PowerMeter.Cuif.View
{
    using Ralsanex.Kernos.Windows.Controls;

    /// <summary>
    /// This class is used to handle the power meter view's UI.
    /// </summary>
    public partial class PowerMeterView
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
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                this.powerMeterTimer.Dispose();
                if (this.statusBarForFirstMeasure != null)
                {
                    this.statusBarForFirstMeasure.Dispose();
                }

                if (this.statusBarForSecondMeasure != null)
                {
                    this.statusBarForSecondMeasure.Dispose();
                }

                this.powermeterAdapter = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerMeterView));
            this.navigableZone = new NavigableZone();
            this.lblIdentifier = new XLabel();
            this.lblFirstWavelength = new XLabel();
            this.lblSecondWavelength = new XLabel();
            this.lblPowerValueForFirstWavelength = new XLabel();
            this.lblPowerValueForSecondWavelength = new XLabel();
            this.lblThresholdCaptionForFirstWavelength = new XLabel();
            this.lblThresholdCaptionForSecondWavelength = new XLabel();
            this.lblPowerCaption = new XLabel();
            this.lblPowerUnitForFirstWavelength = new XLabel();
            this.lblPowerUnitForSecondWavelength = new XLabel();
            this.btnQuickSave = new XButton();
            this.cmbWavelengths = new XComboBox();
            this.lblWavelengthCaption = new XLabel();
            this.lblMaximumPowerThresholdForFirstWavelength = new XLabel();
            this.lblMinimumPowerThresholdForFirstWavelength = new XLabel();
            this.lblMaximumPowerThresholdForSecondWavelength = new XLabel();
            this.lblMinimumPowerThresholdForSecondWavelength = new XLabel();
            this.pnlStatusForFirstMeasure = new System.Windows.Forms.Panel();
            this.pnlStatusForSecondMeasure = new System.Windows.Forms.Panel();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.BackColor = System.Drawing.Color.White;
            this.navigableZone.Controls.Add(this.lblIdentifier);
            this.navigableZone.Controls.Add(this.lblFirstWavelength);
            this.navigableZone.Controls.Add(this.lblSecondWavelength);
            this.navigableZone.Controls.Add(this.lblPowerValueForFirstWavelength);
            this.navigableZone.Controls.Add(this.lblPowerValueForSecondWavelength);
            this.navigableZone.Controls.Add(this.lblThresholdCaptionForFirstWavelength);
            this.navigableZone.Controls.Add(this.lblThresholdCaptionForSecondWavelength);
            this.navigableZone.Controls.Add(this.lblPowerCaption);
            this.navigableZone.Controls.Add(this.lblPowerUnitForFirstWavelength);
            this.navigableZone.Controls.Add(this.lblPowerUnitForSecondWavelength);
            this.navigableZone.Controls.Add(this.btnQuickSave);
            this.navigableZone.Controls.Add(this.cmbWavelengths);
            this.navigableZone.Controls.Add(this.lblWavelengthCaption);
            this.navigableZone.Controls.Add(this.lblMaximumPowerThresholdForFirstWavelength);
            this.navigableZone.Controls.Add(this.lblMinimumPowerThresholdForFirstWavelength);
            this.navigableZone.Controls.Add(this.lblMaximumPowerThresholdForSecondWavelength);
            this.navigableZone.Controls.Add(this.lblMinimumPowerThresholdForSecondWavelength);
            this.navigableZone.Controls.Add(this.pnlStatusForFirstMeasure);
            this.navigableZone.Controls.Add(this.pnlStatusForSecondMeasure);
            this.navigableZone.DisableProcessDialogKey = false;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            // 
            // lblIdentifier
            // 
            this.lblIdentifier.AutoEllipsis = true;
            this.lblIdentifier.AvsRegistrationName = null;
            this.lblIdentifier.BackColor = System.Drawing.Color.White;
            this.lblIdentifier.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            resources.ApplyResources(this.lblIdentifier, "lblIdentifier");
            this.lblIdentifier.MaximumSize = new System.Drawing.Size(590, 20);
            this.lblIdentifier.Name = "lblIdentifier";
            // 
            // lblFirstWavelength
            // 
            resources.ApplyResources(this.lblFirstWavelength, "lblFirstWavelength");
            this.lblFirstWavelength.AvsRegistrationName = null;
            this.lblFirstWavelength.BackColor = System.Drawing.Color.White;
            this.lblFirstWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblFirstWavelength.Name = "lblFirstWavelength";
            // 
            // lblSecondWavelength
            // 
            resources.ApplyResources(this.lblSecondWavelength, "lblSecondWavelength");
            this.lblSecondWavelength.AvsRegistrationName = null;
            this.lblSecondWavelength.BackColor = System.Drawing.Color.White;
            this.lblSecondWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblSecondWavelength.Name = "lblSecondWavelength";
            // 
            // lblPowerValueForFirstWavelength
            // 
            this.lblPowerValueForFirstWavelength.AvsRegistrationName = null;
            this.lblPowerValueForFirstWavelength.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblPowerValueForFirstWavelength, "lblPowerValueForFirstWavelength");
            this.lblPowerValueForFirstWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblPowerValueForFirstWavelength.Name = "lblPowerValueForFirstWavelength";
            // 
            // lblPowerValueForSecondWavelength
            // 
            this.lblPowerValueForSecondWavelength.AvsRegistrationName = null;
            this.lblPowerValueForSecondWavelength.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblPowerValueForSecondWavelength, "lblPowerValueForSecondWavelength");
            this.lblPowerValueForSecondWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblPowerValueForSecondWavelength.Name = "lblPowerValueForSecondWavelength";
            // 
            // lblThresholdCaptionForFirstWavelength
            // 
            resources.ApplyResources(this.lblThresholdCaptionForFirstWavelength, "lblThresholdCaptionForFirstWavelength");
            this.lblThresholdCaptionForFirstWavelength.AvsRegistrationName = null;
            this.lblThresholdCaptionForFirstWavelength.BackColor = System.Drawing.Color.White;
            this.lblThresholdCaptionForFirstWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblThresholdCaptionForFirstWavelength.Name = "lblThresholdCaptionForFirstWavelength";
            // 
            // lblThresholdCaptionForSecondWavelength
            // 
            resources.ApplyResources(this.lblThresholdCaptionForSecondWavelength, "lblThresholdCaptionForSecondWavelength");
            this.lblThresholdCaptionForSecondWavelength.AvsRegistrationName = null;
            this.lblThresholdCaptionForSecondWavelength.BackColor = System.Drawing.Color.White;
            this.lblThresholdCaptionForSecondWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblThresholdCaptionForSecondWavelength.Name = "lblThresholdCaptionForSecondWavelength";
            // 
            // lblPowerCaption
            // 
            resources.ApplyResources(this.lblPowerCaption, "lblPowerCaption");
            this.lblPowerCaption.AvsRegistrationName = null;
            this.lblPowerCaption.BackColor = System.Drawing.Color.White;
            this.lblPowerCaption.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblPowerCaption.Name = "lblPowerCaption";
            // 
            // lblPowerUnitForFirstWavelength
            // 
            this.lblPowerUnitForFirstWavelength.AvsRegistrationName = null;
            this.lblPowerUnitForFirstWavelength.BackColor = System.Drawing.Color.White;
            this.lblPowerUnitForFirstWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            resources.ApplyResources(this.lblPowerUnitForFirstWavelength, "lblPowerUnitForFirstWavelength");
            this.lblPowerUnitForFirstWavelength.Name = "lblPowerUnitForFirstWavelength";
            // 
            // lblPowerUnitForSecondWavelength
            // 
            this.lblPowerUnitForSecondWavelength.AvsRegistrationName = null;
            this.lblPowerUnitForSecondWavelength.BackColor = System.Drawing.Color.White;
            this.lblPowerUnitForSecondWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            resources.ApplyResources(this.lblPowerUnitForSecondWavelength, "lblPowerUnitForSecondWavelength");
            this.lblPowerUnitForSecondWavelength.Name = "lblPowerUnitForSecondWavelength";
            // 
            // btnQuickSave
            // 
            this.btnQuickSave.AvsRegistrationName = null;
            resources.ApplyResources(this.btnQuickSave, "btnQuickSave");
            this.btnQuickSave.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnQuickSave.Name = "btnQuickSave";
            this.btnQuickSave.RepeatKeyboardClick = false;
            this.btnQuickSave.RepeatMouseClick = false;
            this.btnQuickSave.Text = global::Ralsanex.Otdr.PowerMeter.Cuif.Properties.Resources.QuickSavePowerLevel;
            this.btnQuickSave.UseVisualStyleBackColor = true;
            this.btnQuickSave.Click += new System.EventHandler(this.btnQuickSave_Click);
            // 
            // cmbWavelengths
            // 
            this.cmbWavelengths.AvsRegistrationName = null;
            this.cmbWavelengths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWavelengths.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.cmbWavelengths.FormattingEnabled = true;
            resources.ApplyResources(this.cmbWavelengths, "cmbWavelengths");
            this.cmbWavelengths.Name = "cmbWavelengths";
            // 
            // lblWavelengthCaption
            // 
            resources.ApplyResources(this.lblWavelengthCaption, "lblWavelengthCaption");
            this.lblWavelengthCaption.AvsRegistrationName = null;
            this.lblWavelengthCaption.BackColor = System.Drawing.Color.White;
            this.lblWavelengthCaption.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblWavelengthCaption.Name = "lblWavelengthCaption";
            this.lblWavelengthCaption.Text = Ralsanex.Otdr.PowerMeter.Cuif.Properties.Resources.WavelengthWithColon;
            // 
            // lblMaximumPowerThresholdForFirstWavelength
            // 
            resources.ApplyResources(this.lblMaximumPowerThresholdForFirstWavelength, "lblMaximumPowerThresholdForFirstWavelength");
            this.lblMaximumPowerThresholdForFirstWavelength.AvsRegistrationName = null;
            this.lblMaximumPowerThresholdForFirstWavelength.BackColor = System.Drawing.Color.White;
            this.lblMaximumPowerThresholdForFirstWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblMaximumPowerThresholdForFirstWavelength.Name = "lblMaximumPowerThresholdForFirstWavelength";
            // 
            // lblMinimumPowerThresholdForFirstWavelength
            // 
            resources.ApplyResources(this.lblMinimumPowerThresholdForFirstWavelength, "lblMinimumPowerThresholdForFirstWavelength");
            this.lblMinimumPowerThresholdForFirstWavelength.AvsRegistrationName = null;
            this.lblMinimumPowerThresholdForFirstWavelength.BackColor = System.Drawing.Color.White;
            this.lblMinimumPowerThresholdForFirstWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblMinimumPowerThresholdForFirstWavelength.Name = "lblMinimumPowerThresholdForFirstWavelength";
            // 
            // lblMaximumPowerThresholdForSecondWavelength
            // 
            resources.ApplyResources(this.lblMaximumPowerThresholdForSecondWavelength, "lblMaximumPowerThresholdForSecondWavelength");
            this.lblMaximumPowerThresholdForSecondWavelength.AvsRegistrationName = null;
            this.lblMaximumPowerThresholdForSecondWavelength.BackColor = System.Drawing.Color.White;
            this.lblMaximumPowerThresholdForSecondWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblMaximumPowerThresholdForSecondWavelength.Name = "lblMaximumPowerThresholdForSecondWavelength";
            // 
            // lblMinimumPowerThresholdForSecondWavelength
            // 
            resources.ApplyResources(this.lblMinimumPowerThresholdForSecondWavelength, "lblMinimumPowerThresholdForSecondWavelength");
            this.lblMinimumPowerThresholdForSecondWavelength.AvsRegistrationName = null;
            this.lblMinimumPowerThresholdForSecondWavelength.BackColor = System.Drawing.Color.White;
            this.lblMinimumPowerThresholdForSecondWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblMinimumPowerThresholdForSecondWavelength.Name = "lblMinimumPowerThresholdForSecondWavelength";
            // 
            // pnlStatusForFirstMeasure
            // 
            resources.ApplyResources(this.pnlStatusForFirstMeasure, "pnlStatusForFirstMeasure");
            this.pnlStatusForFirstMeasure.Name = "pnlStatusForFirstMeasure";
            // 
            // pnlStatusForSecondMeasure
            // 
            resources.ApplyResources(this.pnlStatusForSecondMeasure, "pnlStatusForSecondMeasure");
            this.pnlStatusForSecondMeasure.Name = "pnlStatusForSecondMeasure";
            // 
            // PowerMeterView
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.navigableZone);
            this.Name = "PowerMeterView";
            this.navigableZone.ResumeLayout(false);
            this.navigableZone.PerformLayout();
            this.ResumeLayout(false);

        }

        private NavigableZone navigableZone;
        private XLabel lblIdentifier;
        private XLabel lblPowerValueForFirstWavelength;
        private XLabel lblThresholdCaptionForFirstWavelength;
        private XLabel lblMinimumPowerThresholdForFirstWavelength;
        private XLabel lblMaximumPowerThresholdForFirstWavelength;
        private XLabel lblMinimumPowerThresholdForSecondWavelength;
        private XLabel lblMaximumPowerThresholdForSecondWavelength;
        private XLabel lblFirstWavelength;
        private XLabel lblWavelengthCaption;
        private XLabel lblPowerUnitForFirstWavelength;
        private XButton btnQuickSave;
        private XComboBox cmbWavelengths;
        private XLabel lblPowerCaption;
        private XLabel lblThresholdCaptionForSecondWavelength;
        private XLabel lblSecondWavelength;
        private XLabel lblPowerValueForSecondWavelength;
        private System.Windows.Forms.Panel pnlStatusForSecondMeasure;
        private System.Windows.Forms.Panel pnlStatusForFirstMeasure;
        private XLabel lblPowerUnitForSecondWavelength;
    }
}
