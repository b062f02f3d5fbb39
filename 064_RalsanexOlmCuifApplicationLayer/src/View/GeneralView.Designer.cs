namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    partial class GeneralView
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextmenuGeneral;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblDistanceUnit;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnRestoreDefault;
        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
        private Ralsanex.Kernos.Windows.Controls.XComboBox xcmbDistanceUnit;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox groupBoxGeneral;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox xchkFileFunctionality;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox xchkSoundNotifications;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox xchkSaveReport;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblFileSavePath;
        private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtFileSavePath;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnBrowserDialog;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox xchkExportSOR;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralView));
            this.contextmenuGeneral = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.xlblDistanceUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xbtnRestoreDefault = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xchkFileFunctionality = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.xchkSoundNotifications = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.groupBoxGeneral = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.xchkSaveReport = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.xlblFileSavePath = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xtxtFileSavePath = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xbtnBrowserDialog = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xcmbDistanceUnit = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.xchkExportSOR = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.navigableZone.SuspendLayout();
            this.groupBoxGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextmenuGeneral
            // 
            this.contextmenuGeneral.Name = "contextmenuIdentifier";
            resources.ApplyResources(this.contextmenuGeneral, "contextmenuGeneral");
            // 
            // xlblDistanceUnit
            // 
            this.xlblDistanceUnit.AvsRegistrationName = null;
            this.xlblDistanceUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            resources.ApplyResources(this.xlblDistanceUnit, "xlblDistanceUnit");
            this.xlblDistanceUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblDistanceUnit.Name = "xlblDistanceUnit";
            // 
            // xbtnRestoreDefault
            // 
            this.xbtnRestoreDefault.AvsRegistrationName = null;
            this.xbtnRestoreDefault.CausesValidation = false;
            resources.ApplyResources(this.xbtnRestoreDefault, "xbtnRestoreDefault");
            this.xbtnRestoreDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnRestoreDefault.Name = "xbtnRestoreDefault";
            this.xbtnRestoreDefault.RepeatKeyboardClick = false;
            this.xbtnRestoreDefault.RepeatMouseClick = false;
            this.xbtnRestoreDefault.UseVisualStyleBackColor = true;
            // 
            // navigableZone
            // 
            this.navigableZone.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.navigableZone.Controls.Add(this.xchkFileFunctionality);
            this.navigableZone.Controls.Add(this.xchkSoundNotifications);
            this.navigableZone.Controls.Add(this.groupBoxGeneral);
            this.navigableZone.Controls.Add(this.xcmbDistanceUnit);
            this.navigableZone.Controls.Add(this.xlblDistanceUnit);
            this.navigableZone.Controls.Add(this.xbtnRestoreDefault);
            this.navigableZone.DisableProcessDialogKey = false;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.ZoneNavigationEnabled = true;
            // 
            // xchkFileFunctionality
            // 
            resources.ApplyResources(this.xchkFileFunctionality, "xchkFileFunctionality");
            this.xchkFileFunctionality.AvsRegistrationName = null;
            this.xchkFileFunctionality.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xchkFileFunctionality.Checked = true;
            this.xchkFileFunctionality.CheckState = System.Windows.Forms.CheckState.Checked;
            this.xchkFileFunctionality.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xchkFileFunctionality.Name = "xchkFileFunctionality";
            this.xchkFileFunctionality.PaintSelection = false;
            this.xchkFileFunctionality.UseVisualStyleBackColor = true;
            // 
            // xchkSoundNotifications
            // 
            resources.ApplyResources(this.xchkSoundNotifications, "xchkSoundNotifications");
            this.xchkSoundNotifications.AvsRegistrationName = null;
            this.xchkSoundNotifications.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xchkSoundNotifications.Checked = true;
            this.xchkSoundNotifications.CheckState = System.Windows.Forms.CheckState.Checked;
            this.xchkSoundNotifications.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xchkSoundNotifications.Name = "xchkSoundNotifications";
            this.xchkSoundNotifications.PaintSelection = false;
            this.xchkSoundNotifications.UseVisualStyleBackColor = true;
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.AvsRegistrationName = null;
            this.groupBoxGeneral.Controls.Add(this.xchkExportSOR);
            this.groupBoxGeneral.Controls.Add(this.xchkSaveReport);
            this.groupBoxGeneral.Controls.Add(this.xlblFileSavePath);
            this.groupBoxGeneral.Controls.Add(this.xtxtFileSavePath);
            this.groupBoxGeneral.Controls.Add(this.xbtnBrowserDialog);
            resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.TabStop = false;
            // 
            // xchkSaveReport
            // 
            resources.ApplyResources(this.xchkSaveReport, "xchkSaveReport");
            this.xchkSaveReport.AvsRegistrationName = null;
            this.xchkSaveReport.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xchkSaveReport.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xchkSaveReport.Name = "xchkSaveReport";
            this.xchkSaveReport.PaintSelection = false;
            this.xchkSaveReport.UseVisualStyleBackColor = true;
            // 
            // xlblFileSavePath
            // 
            resources.ApplyResources(this.xlblFileSavePath, "xlblFileSavePath");
            this.xlblFileSavePath.AvsRegistrationName = null;
            this.xlblFileSavePath.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblFileSavePath.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblFileSavePath.Name = "xlblFileSavePath";
            // 
            // xtxtFileSavePath
            // 
            this.xtxtFileSavePath.AvsRegistrationName = null;
            this.xtxtFileSavePath.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.xtxtFileSavePath, "xtxtFileSavePath");
            this.xtxtFileSavePath.IsNumberOnly = false;
            this.xtxtFileSavePath.IsSetPositionManual = false;
            this.xtxtFileSavePath.Name = "xtxtFileSavePath";
            this.xtxtFileSavePath.TextInputManager = null;
            this.xtxtFileSavePath.XKeyboardPosition = 0;
            this.xtxtFileSavePath.YKeyboardPosition = 0;
            // 
            // xbtnBrowserDialog
            // 
            this.xbtnBrowserDialog.AvsRegistrationName = null;
            resources.ApplyResources(this.xbtnBrowserDialog, "xbtnBrowserDialog");
            this.xbtnBrowserDialog.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnBrowserDialog.Name = "xbtnBrowserDialog";
            this.xbtnBrowserDialog.RepeatKeyboardClick = false;
            this.xbtnBrowserDialog.RepeatMouseClick = false;
            this.xbtnBrowserDialog.UseVisualStyleBackColor = true;
            // 
            // xcmbDistanceUnit
            // 
            this.xcmbDistanceUnit.AvsRegistrationName = null;
            this.xcmbDistanceUnit.BackColor = System.Drawing.Color.White;
            this.xcmbDistanceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.xcmbDistanceUnit, "xcmbDistanceUnit");
            this.xcmbDistanceUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xcmbDistanceUnit.FormattingEnabled = true;
            this.xcmbDistanceUnit.Name = "xcmbDistanceUnit";
            // 
            // xchkExportSOR
            // 
            resources.ApplyResources(this.xchkExportSOR, "xchkExportSOR");
            this.xchkExportSOR.AvsRegistrationName = null;
            this.xchkExportSOR.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xchkExportSOR.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xchkExportSOR.Name = "xchkExportSOR";
            this.xchkExportSOR.PaintSelection = false;
            this.xchkExportSOR.UseVisualStyleBackColor = true;
            // 
            // GeneralView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigableZone);
            this.Name = "GeneralView";
            this.navigableZone.ResumeLayout(false);
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
