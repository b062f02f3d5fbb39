/*
 * A form that fills its client area with a NavigableZone that supports arrow-key navigation and
 * zone activation. It seals each ApplicationForm hook it overrides and passes it on through a
 * matching OnNavigable virtual. Because of this, a subclass cannot skip the load step, which
 * activates the first zone before OnNavigableAppFormLoad runs. The showing and hiding hooks are
 * not overridden, so subclasses still override them directly.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    public class NavigableApplicationForm :  Ralsanex.Protocol.Application.UI.ApplicationForm
    {
        private System.ComponentModel.IContainer components;

        protected NavigableZone NavigableControls;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            NavigableControls = new NavigableZone();
            SuspendLayout();
            // 
            // NavigableControls
            // 
            NavigableControls.DisableProcessDialogKey = false;
            NavigableControls.Dock = System.Windows.Forms.DockStyle.Fill;
            NavigableControls.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            NavigableControls.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            NavigableControls.Location = new System.Drawing.Point(0, 0);
            NavigableControls.Name = "NavigableControls";
            NavigableControls.Size = new System.Drawing.Size(495, 355);
            NavigableControls.SupportDownKeyNavigation = true;
            NavigableControls.SupportLeftKeyNavigation = true;
            NavigableControls.SupportRightKeyNavigation = true;
            NavigableControls.SupportUpKeyNavigation = true;
            NavigableControls.TabIndex = 0;
            NavigableControls.ZoneNavigationEnabled = true;
            NavigableControls.ZoneActivationManager = new ZoneActivationManager(this);
            NavigableControls.ZoneActivationManager.Enabled = true;
            NavigableControls.ZonePriority = 1;
            // 
            // NavigableWorkspaceForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(495, 355);
            Controls.Add(NavigableControls);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            ShowInTaskbar = false;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NavigableWorkspaceForm";
            ShowIcon = false;
            Text = "NavigableForm";
            ResumeLayout(false);
        }

        public NavigableApplicationForm()
        {
            InitializeComponent();
        }

        protected sealed override void OnBackColorChanged(System.EventArgs e)
        {
            // Copies the form's back color onto the zone, which fills the whole client area and
            // would otherwise hide the form's color.
            NavigableControls.BackColor = this.BackColor;
        }

        protected sealed override void OnAppFormLoad(EventArgs e)
        {
            // The first zone is already active when the subclass load hook runs.
            NavigableControls.ZoneActivationManager.ActivateFirstZone();

            OnNavigableAppFormLoad(e);
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            OnNavigableWrapControlsInViewItems(factory);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            OnNavigableUnwrapControlsFromViewItems();
        }

        protected sealed override void OnAppFormClosing(System.ComponentModel.CancelEventArgs e)
        {
            OnNavigableAppFormClosing(e);
        }

        protected sealed override void OnAppFormClosed(EventArgs e)
        {
            OnNavigableAppFormClosed(e);
        }

        // Protected virtual methods
        protected virtual void OnNavigableWrapControlsInViewItems(IApplicationUIFactory factory)
        { }

        protected virtual void OnNavigableUnwrapControlsFromViewItems()
        { }

        protected virtual void OnNavigableAppFormClosing(System.ComponentModel.CancelEventArgs e)
        { }

        protected virtual void OnNavigableAppFormLoad(EventArgs e)
        { }

        protected virtual void OnNavigableAppFormClosed(EventArgs e)
        { }
    }
}
