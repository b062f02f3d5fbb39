using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using XWF = Ralsanex.Kernos.Windows.Forms;
using WindowsForms = System.Windows.Forms;
using Ralsanex.Otdr.F200.UI.Properties;

namespace Ralsanex.Otdr.F200.UI
{
    public partial class CreateBidirectionalDialog
    {
        private System.ComponentModel.IContainer components;

        private XButton buttonOk = new XButton();
        private XButton buttonCancel = new XButton();

        private NavigableZone navigableZone = new NavigableZone();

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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = WindowsForms.AutoScaleMode.Dpi;
            this.Name = "CreateBidirectionalDialog";
            this.Text = Resources.CreateBidirectionalMeasurement;
            this.ResumeLayout(false);
        }

        private void InitializeDesigner()
        {
            // 
            // createBidirectionalDialog
            // 
            this.CancelButton = this.buttonCancel;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;

            base.ClientSize = new System.Drawing.Size(512 + 26, 140 + 32);
        }

        /// <summary>
        /// Calculates the bounds of the DeckWorkspaceView.
        /// </summary>
        /// <returns>The Bounds of the DeckWorkspaceView.</returns>
        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            Size formClientSize = this.ClientSize;
            Rectangle workspaceViewBounds = base.InitializeWorkspaceViewBounds();
            workspaceViewBounds.Size = new Size(formClientSize.Width, formClientSize.Height - 48);
            return workspaceViewBounds;
        }

        private void InitializeControl()
        {
            this.Icon = Resources.BidirectionalIcon;

            // 
            // buttonOk
            // 
            this.buttonOk.Text = Resources.ButtonOk;
            this.buttonOk.Enabled = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonOk.TabIndex = 0;

            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = WindowsForms.DialogResult.Cancel;
            this.buttonCancel.Text = Resources.ButtonCancel;
            this.buttonCancel.TabIndex = 1;

            // 
            // navigableZone
            // 
            this.Controls.Add(this.navigableZone);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Dock = DockStyle.Bottom;
            this.navigableZone.HighlightColor = Color.FromArgb(255, 211, 147);
            this.navigableZone.Left = 0;
            this.navigableZone.Height = 48;
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.TabIndex = 0;
            this.navigableZone.Controls.Add(this.buttonCancel);
            this.navigableZone.Controls.Add(this.buttonOk);
            this.navigableZone.ZoneActivationManager = this.WorkspaceRoot.ZoneActivationManager;
            this.buttonCancel.Bounds = new Rectangle(this.navigableZone.Width - 104, 8, 96, 32);
            this.buttonOk.Bounds = new Rectangle(this.navigableZone.Width - 208, 8, 96, 32);
        }
    }
}
