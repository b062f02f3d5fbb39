namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    partial class PreferencesReportView
    {
        #region Designer generated code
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

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesReportView));
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xchkOTDRGraphic = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.xbtnRestoreDefault = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.contextmenuReport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.navigableZone.Controls.Add(this.xchkOTDRGraphic);
            this.navigableZone.Controls.Add(this.xbtnRestoreDefault);
            this.navigableZone.DisableProcessDialogKey = false;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.ZoneNavigationEnabled = true;
            // 
            // xchkOTDRGraphic
            // 
            this.xchkOTDRGraphic.AvsRegistrationName = null;            
            this.xchkOTDRGraphic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            resources.ApplyResources(this.xchkOTDRGraphic, "xchkOTDRGraphic");
            this.xchkOTDRGraphic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xchkOTDRGraphic.Name = "xchkOTDRGraphic";
            this.xchkOTDRGraphic.PaintSelection = false;
            this.xchkOTDRGraphic.UseVisualStyleBackColor = true;
            // 
            // xbtnRestoreDefault
            // 
            this.xbtnRestoreDefault.AvsRegistrationName = null;            
            this.xbtnRestoreDefault.CausesValidation = false;
            resources.ApplyResources(this.xbtnRestoreDefault, "xbtnRestoreDefault");
            this.xbtnRestoreDefault.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnRestoreDefault.Name = "xbtnRestoreDefault";
            this.xbtnRestoreDefault.RepeatKeyboardClick = false;
            this.xbtnRestoreDefault.RepeatMouseClick = false;
            this.xbtnRestoreDefault.UseVisualStyleBackColor = true;           
            // 
            // contextmenuReport
            // 
            this.contextmenuReport.Name = "contextmenuReport";            
            resources.ApplyResources(this.contextmenuReport, "contextmenuReport");                     
            // 
            // PreferencesReportView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigableZone);
            this.Name = "PreferencesReportView";            
            this.navigableZone.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnRestoreDefault;        
        private System.Windows.Forms.ContextMenuStrip contextmenuReport;
        private Kernos.Windows.Controls.XCheckBox xchkOTDRGraphic;
    }
}
