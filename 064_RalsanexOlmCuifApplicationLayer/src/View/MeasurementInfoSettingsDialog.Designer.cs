namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    partial class MeasurementInfoSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnClose;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementInfoSettingsDialog));
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xbtnClose = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.AccessibleDescription = null;
            this.navigableZone.AccessibleName = null;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.navigableZone.BackgroundImage = null;
            this.navigableZone.CausesValidation = false;
            this.navigableZone.Controls.Add(this.xbtnClose);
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
            // xbtnClose
            // 
            this.xbtnClose.AccessibleDescription = null;
            this.xbtnClose.AccessibleName = null;
            resources.ApplyResources(this.xbtnClose, "xbtnClose");
            this.xbtnClose.AvsRegistrationName = null;
            this.xbtnClose.BackgroundImage = null;
            this.xbtnClose.CausesValidation = false;
            this.xbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xbtnClose.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnClose.Name = "xbtnClose";
            this.xbtnClose.RepeatKeyboardClick = false;
            this.xbtnClose.RepeatMouseClick = false;
            this.xbtnClose.UseVisualStyleBackColor = true;
            this.xbtnClose.Click += new System.EventHandler(this.xbtnClose_Click);
            // 
            // MeasurementInfoSettingsDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.BackgroundImage = null;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Icon = null;
            this.Name = "MeasurementInfoSettingsDialog";
            this.navigableZone.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
