using System;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Data;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Service;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.Model;
using Ralsanex.Kernos.UI.Language;
using Ralsanex.Kernos.UI.UiLanguage;
using ListViewItem = System.Windows.Forms.ListViewItem;
using System.Drawing;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// Implements the test Configuration select Dialog.
    /// </summary>
    public class TestConfigSelectionDialog : WorkspaceForm
    {
        /// <summary>
        /// Field of TestConfigSelectionDialog
        /// </summary>
        private IWorkContext workContext;

        /// <summary>
        /// Field of TestConfigSelectionDialog
        /// </summary>
        private WorkspaceBuilder formWorkspaceBuilder;

        /// <summary>
        /// Field of TestConfigSelectionDialog
        /// </summary>
        public static IWorkspaceRoot TestConfigSelectDialogWorkspaceRoot;

        /// <summary>
        /// Field of TestConfigSelectionDialog
        /// </summary>
        PresenterAndPageBuilder<TestConfigSelectMvpPresenter, TestConfigSelectionView> testConfigSelection;

        /// <summary>
        /// Field of TestConfigSelectionDialog
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the TestConfigSelectionDialog class
        /// </summary>
        /// <param name="workContext">Ralsanex.Kernos.Framework.core.IWorkContext</param>
        /// <param name="formWorkspaceBuilder">Ralsanex.Kernos.UI.Framework.WorkspaceBuilder</param>
        public TestConfigSelectionDialog(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            // Published statically so that TestConfigSelectionView.OnCreateView can reach this
            // dialog's zone activation manager; each new dialog overwrites it, so only the most
            // recent instance is reachable.
            TestConfigSelectDialogWorkspaceRoot = this.WorkspaceRoot;

            KeyPreview = true;

            this.workContext = workContext;
            this.formWorkspaceBuilder = formWorkspaceBuilder;
            InitializeComponent();
            FormClosing += TestConfigSelectionDialog_FormClosing;
            // The tab view is registered before setSize and loadDialogSettings, so the minimum
            // size is taken from the form's designer size rather than from a restored one.
            this.initializeTabView();

            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.Sizable;

            this.setSize();
            this.loadDialogSettings();
        }

        /// <summary>
        /// When the form is closed, current form size and form location is saved.
        /// </summary>
        /// <param name="sender">The object of which raise the event being invoked.</param>
        /// <param name="e">Event arguments.</param>
        private void TestConfigSelectionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Size and location are written on every close, whether by OK, Cancel or Escape, and
            // are read back by loadDialogSettings next time.
            Properties.Settings.Default.TestConfigSelectionDialogSize =
                new Size(this.Width, this.Height);
            Properties.Settings.Default.TestConfigSelectionDialogLocation =
                new Point(this.Location.X, this.Location.Y);

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// TestConfigSelectionView-Tab initialization.
        /// </summary>
        private void initializeTabView()
        {
            testConfigSelection = new PresenterAndPageBuilder<TestConfigSelectMvpPresenter, TestConfigSelectionView>(workContext,
                new ViewID(typeof(TestConfigSelectionView), 1), true);
            WorkspaceRoot.ViewRegistration.Add(testConfigSelection,
                new TabViewInfo("Test Configuration Selection", string.Empty, 1));

            IWorkspaceController registeredFormController =
            WorkspaceRoot.RegisteredWorkspaceProvider.GetController(this.formWorkspaceBuilder.ViewID);
            // The controller is looked up by the builder's view ID; the selected ViewID must use
            // the same type and index 1 as the registration above, or no tab is shown.
            registeredFormController.SelectedView = new ViewID(typeof(TestConfigSelectionView), 1);
        }

        /// <summary>
        /// Sets minimum window size.
        /// </summary>
        private void setSize()
        {
            // Fixes the size the form has at this point as the smallest allowed, so a restored or
            // user-chosen size can never shrink below the designer layout.
            MinimumSize = new Size(this.Width, this.Height);
        }

        /// <summary>
        /// Saved settings are loaded.
        /// </summary>
        private void loadDialogSettings()
        {
            // Only the size is restored, even though the location is also checked and saved; the
            // form still opens centred on its parent.
            if (Properties.Settings.Default["TestConfigSelectionDialogSize"] != null
                 && Properties.Settings.Default["TestConfigSelectionDialogLocation"] != null)
            {
                this.Size = Properties.Settings.Default.TestConfigSelectionDialogSize;
            }
        }

        /// <summary>
        /// Sets layout of current window.
        /// </summary>
        private void setDockFill()
        {
            foreach (Control control in this.Controls)
            {
                // Matched by type name rather than by type, so renaming the workspace control's
                // class silently stops the fill docking.
                if (control.GetType().Name == "DeckWorkspace")
                {
                    control.Dock = DockStyle.Fill;
                    // Only the first matching control is docked.
                    break;
                }
            }
        }

        /// <summary>
        /// Initializes the test Configuration select dialog view.
        /// </summary>
        /// <returns>Rectangle Size.</returns>
        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            // Fixed workspace bounds of 496 by 366, independent of the saved dialog size.
            return new Rectangle(0, 0, 496, 366);
        }

        /// <summary>
        /// Called when the form is loaded. Docks the workspace to fill the form.[implementation]
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Docking runs after base.OnLoad, which is where the workspace controls exist to be
            // found.
            setDockFill();
        }

        /// <summary>
        /// Called when the form is set as an active window.[implementation]
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Zone activation is re-enabled on every activation, so focus returns to the first
            // zone whenever the dialog regains focus.
            this.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            this.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        /// <summary>
        /// Used to dispose of resources.
        /// </summary>
        /// <param name="disposing">Whether the caller needs to dispose the object implicitly, true if explicit else false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes component of Test Configuration Selection Dialog.
        /// </summary>    
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // TestConfigSelectionDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(517, 361);
            this.Name = "TestConfigSelectionDialog";
            this.Text = "Test Configuration Selection";
            this.ResumeLayout(false);
        }
    }
}
