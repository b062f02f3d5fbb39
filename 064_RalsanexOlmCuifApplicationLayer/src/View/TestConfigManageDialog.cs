/*
 * Hosts the test configuration management view in a resizable, workspace-based dialog that opens
 * centred on its parent. The constructor builds the designer layout and hooks the closing handler.
 * It then registers and selects a single TestConfigManageView tab, fixes the minimum size and
 * restores the saved size. When the form loads, zone activation is enabled and the DeckWorkspace
 * control is docked to fill the form. On closing, the size and location are written to application
 * settings and saved.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Kernos.Trial;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;

    /// <summary>
    /// Dialog for managing test configurations.
    /// </summary>
    /// <remarks> 
    /// Inherits from:
    ///     <para><see cref="Kernos.UI.Framework.WorkspaceForm">WorkspaceForm</see></para>
    /// </remarks>
    /// -----------------------------------------------------------------------------
    /// <preliminary>
    /// No
    /// </preliminary>
    public class TestConfigManageDialog : WorkspaceForm
    {
        #region Private Member Variables
        /// <summary>
        /// These fields are kept because initializeTabView and setSize run after the base
        /// constructor and need the same context and builder.
        /// </summary>
        private IWorkContext workContext;
        private WorkspaceBuilder formWorkspaceBuilder;

        /// <summary>
        /// The main workspace controlling the dialog.
        /// </summary>
        public static IWorkspaceRoot TestConfigManageDialogWorkspaceRoot;

        /// <summary>
        /// The main testConfigManage.
        /// </summary>
        private PresenterAndPageBuilder<
            TestConfigManageMvpPresenter, TestConfigManageView> testConfigManage;

        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the dialog.
        /// </summary>
        /// <param name="workContext">
        /// The work context.
        /// </param>
        /// <param name="formWorkspaceBuilder">
        /// The workspace builder.
        /// </param>
        public TestConfigManageDialog(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            // This static field is overwritten by every new dialog, so it always points at the
            // workspace root of the most recently constructed instance.
            TestConfigManageDialogWorkspaceRoot = base.WorkspaceRoot;
            this.workContext = workContext;
            this.formWorkspaceBuilder = formWorkspaceBuilder;
            // InitializeComponent must run before setSize. It sets ClientSize to 592x323, and
            // setSize reads the resulting Width and Height.
            this.InitializeComponent();

            this.FormClosing += new FormClosingEventHandler(TestConfigManageDialog_FormClosing);
            // Tab registration needs workContext and formWorkspaceBuilder, so it must come after
            // they are assigned.
            this.initializeTabView();

            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.Sizable;

            // The minimum size is fixed before the saved size is applied. Because of that, the
            // minimum is the designer size, and a saved size smaller than it is clamped up to the
            // minimum.
            this.setSize();
            this.loadDialogSettings();
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Writes the outer Width and Height and the screen location on every FormClosing, so the
        /// next dialog can reopen at the last size.
        /// </summary>
        private void TestConfigManageDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.TestConfigManagementDialogSize = new Size(this.Width, this.Height);
            Settings.Default.TestConfigManagementDialogLocation = new Point(this.Location.X, 
                this.Location.Y);
            // Without Save, the values would only change in memory and would be lost when the
            // application exits.
            Settings.Default.Save();
        }

        private void setSize()
        {
            IMainFormService mainFormService = workContext.Services.GetService<IMainFormService>(
                ApplicationServices.MainFormService);
            Form mainForm = mainFormService.GetMainForm();

            // MinimumSize becomes the current outer size, which comes from the designer client
            // area plus borders. This stops the user from shrinking the dialog below its initial
            // layout.
            this.MinimumSize = new Size(Width, Height);
        }

        private void loadDialogSettings()
        {
            // Both keys must be present before anything is applied, but only the size is restored.
            // The position comes from CenterParent.
            if (Settings.Default["TestConfigManagementDialogSize"] != null)
            {
                if (Settings.Default["TestConfigManagementDialogLocation"] != null)
                {
                    this.Size = Settings.Default.TestConfigManagementDialogSize;
                }
            }
        }

        /// <summary>
        /// Initialize the tab view.
        /// </summary>
        private void initializeTabView()
        {
            // The view ID pairs the view type with instance 1. The same pair is used to select the
            // tab below, so the two must match.
            this.testConfigManage = new PresenterAndPageBuilder<
                TestConfigManageMvpPresenter, TestConfigManageView>(
                this.workContext, new ViewID(typeof(TestConfigManageView), 1), true);

            // Registers the page as a tab titled "Test Configuration" with index 1.
            this.WorkspaceRoot.ViewRegistration.Add(this.testConfigManage, 
                new TabViewInfo("Test Configuration", string.Empty, 1));

            // The controller is looked up by the builder's own ViewID, which ties the selection to
            // this dialog's workspace.
            IWorkspaceController pageController = this.WorkspaceRoot.RegisteredWorkspaceProvider.GetController(
                this.formWorkspaceBuilder.ViewID);

            pageController.SelectedView = new ViewID(typeof(TestConfigManageView), 1);
        }

        /// <summary>
        /// Finds the first direct child whose runtime type name is exactly "DeckWorkspace" and
        /// docks it to fill the form. Only the simple type name is compared. If no child matches,
        /// nothing changes.
        /// </summary>
        private void setDockFill()
        {
            foreach (Control control in this.Controls)
            {
                if (control.GetType().Name == "DeckWorkspace")
                {
                    control.Dock = DockStyle.Fill;
                    break;
                }
            }
        }
        #endregion

        #region Protected functions
        /// <summary>
        /// Sets the initial on screen size.
        /// </summary>
        /// <returns>
        /// The size.
        /// </returns>
        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            // This gives the workspace an initial area of 562x350 at the origin.
            return new Rectangle(0, 0, 562, 350);
        }

        /// <summary>
        /// Called when the form has been loaded.
        /// </summary>
        /// <param name="e">
        /// The arguments.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // KeyPreview lets the form see key events before the focused control does.
            this.KeyPreview = true;
            // The manager is enabled first because activating the first zone relies on it being
            // enabled.
            this.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            this.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
            // This runs after base.OnLoad, when the workspace controls have been added to the
            // form.
            this.setDockFill();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <code>true</code> if managed resources should be disposed; otherwise, <code>false
        /// </code>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check is what keeps
            // Dispose from failing.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TestConfigManageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(592, 323);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TestConfigManageDialog";
            this.Text = "Test Configuration Management";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
