namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    partial class LinkViewPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
        private Ralsanex.Kernos.Windows.Controls.XPanel xpanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xpanel = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.navigableZone.Location = new System.Drawing.Point(0, 0);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.Size = new System.Drawing.Size(150, 150);
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.TabIndex = 0;
            this.navigableZone.BackColor = System.Drawing.Color.White;
            // 
            // xpanel
            // 
            this.xpanel.Location = new System.Drawing.Point(5, 5);
            this.xpanel.Name = "xpanel";
            this.xpanel.Size = new System.Drawing.Size(661, 213);
            this.xpanel.TabIndex = 0;
            this.xpanel.BackColor = System.Drawing.Color.White;
            // 
            // LinkViewPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigableZone);
            this.Name = "LinkViewPage";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
