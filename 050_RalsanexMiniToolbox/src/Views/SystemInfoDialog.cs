/*
 * Shows system information as a modal workspace form with About, platform and modules pages. The
 * constructor registers the three pages, ties the button zone to the workspace's zone activation
 * manager and localizes the texts; OnLoad then activates the first zone. Escape and the window's
 * close command both go through DoCancelButton. Device-change messages make the platform page
 * rebuild its information when that page is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

using Ralsanex.Cfw;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.NotificationServices;
using Ralsanex.Kernos.Framework.Core.NotificationServices.NotificationData;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.MiniToolbox.Presenter;
using ptc = Ralsanex.MiniToolbox.ToolBoxApplication;

namespace Ralsanex.MiniToolbox.Views
{
    /// <summary>
    /// Summary description for SystemInfoDialog.
    /// </summary>
    public class SystemInfoDialog : WorkspaceForm
    {
        /// <summary>
        /// Designer container, disposed together with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private XButton btnOK;
        private XPanel panelViewExtents;
        private NavigableZone navigableZone1;

        private SystemInfoPresenter presenter;
        /// <summary>
        /// Internal so other code can set it; WndProc skips the refresh while it is null.
        /// </summary>
        internal InfoPlatformPage platformPage;
        private IWorkContext workContext;

        public event EventHandler OkClicked;

        //Constructor
        public SystemInfoDialog(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            //Required for Windows Form Designer support
            InitializeComponent();

            // Kept for later use; the base class also receives the same context.
            this.workContext = workContext;
            // The presenter gets this dialog and the context as IContext, so the work context has
            // to implement IContext.
            this.presenter = new SystemInfoPresenter(this, (IContext)workContext);

            // Register the views.
            this.WorkspaceRoot.ViewRegistration.Add(
                new NavigableZonePageBuilder<InfoAboutPage>(
                workContext, ViewIds.AboutView,
                this.WorkspaceRoot.ZoneActivationManager, 2, true),
                    new TabViewInfo(Properties.Resources.SystemInfoMenuAbout,
                     string.Empty, 0), ViewIds.SystemInfoMainView);

            // All three pages register under ViewIds.SystemInfoMainView with tab index 0, each
            // using the workspace's own zone activation manager.
            this.WorkspaceRoot.ViewRegistration.Add(
                new NavigableZonePageBuilder<InfoPlatformPage>(
                workContext, ViewIds.PlatformView,
                this.WorkspaceRoot.ZoneActivationManager, 2, true),
                    new TabViewInfo(Properties.Resources.SystemInfoMenuFTB150,
                     string.Empty, 0), ViewIds.SystemInfoMainView);

            this.WorkspaceRoot.ViewRegistration.Add(
                new NavigableZonePageBuilder<InfoModulesPage>(
                workContext, ViewIds.ModulesInfoView,
                this.WorkspaceRoot.ZoneActivationManager, 2, true),
                    new TabViewInfo(Properties.Resources.SystemInfoMenuModules,
                     string.Empty, 0), ViewIds.SystemInfoMainView);

            //workspace navigable zones
            this.navigableZone1.ZoneActivationManager = this.WorkspaceRoot.ZoneActivationManager;

            //get texts corresponding to the current language
            AdaptTextForLanguage();

            //SCALE
            this.AutoScaleMode = AutoScaleMode.Dpi;

            //added for Simplified look
            this.BackColor = RalsanexColors.WindowBackground;
            // Runs after AdaptTextForLanguage, so this last assignment wins and the button reads
            // Resources.Close.
            btnOK.Text = Properties.Resources.Close;
        }

        /// <summary>
        /// The workspace pages are laid out inside the designer panel's rectangle.
        /// </summary>
        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            return panelViewExtents.Bounds;
        }

        private void AdaptTextForLanguage()
        {
            // Sets the caption and an OK button text from the current UI culture's resources.
            this.Text = global::Ralsanex.MiniToolbox.Properties.Resources.SystemInfoFormText;
            this.btnOK.Text = global::Ralsanex.MiniToolbox.Properties.Resources.SystemInfoButtonOKText;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Enable the acivation manager.
            this.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            // Enabled only after base.OnLoad, then the first zone is activated so keyboard
            // navigation starts there.
            this.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        public SystemInfoPresenter Presenter
        {
            get { return this.presenter; }
        }

        /// <summary>
        /// Override ProcessDialogKey method to handle Escape key.
        /// Escape key is equivalent to cancel operation.
        /// </summary>
        /// <param name="keyData"></param>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool result = false;

            // Escape is never passed to the base: it returns true only when a CancelButton is set,
            // and false otherwise.
            if (keyData == (Keys.Escape))
            {
                result = DoCancelButton();
            }
            else
            {
                result = base.ProcessDialogKey(keyData);
            }

            return result;
        }

        protected override void WndProc(ref Message msg)
        {

            // For message 0x0112 with WParam 0xF060 the cancel button is pressed; the message
            // still reaches base.WndProc below.
            if (msg.Msg == 0x0112)
            {
                IntPtr command = msg.WParam;
                if (command.ToInt32() == 0xF060)
                {
                    DoCancelButton();
                }
            }

            // refresh the platform information on the device change codes 7, 0x8000 and 32772
            IntPtr lParam = msg.WParam;
            // The switch is the body of this if, so the listed codes are checked only for 0x0219;
            // the code is read from WParam.
            if (msg.Msg == 0x0219) // WM_DEVICECHANGE
            switch (lParam.ToInt32())
            {
                case 7:
                case 0x00008000:
                case 32772:
                    // event code
                    if (this.platformPage != null)
                    {
                        // Rebuilds the platform information with a null sender, the same way an
                        // event call would.
                        this.platformPage.BuildFtbInfo(null, EventArgs.Empty);
                    }
                    break;
            }

            // Every message, handled or not, still goes to the base window procedure.
            base.WndProc(ref msg);
        }

        /// <summary>
        /// Press the "Close" button when the user presses the Esc key
        /// </summary>
        /// <returns></returns>
        private bool DoCancelButton()
        {
            bool result = false;
            if (this.CancelButton != null)
            {
                // Validation is turned off first so a failing control cannot block the cancel
                // click.
                this.AutoValidate = AutoValidate.Disable;
                this.CancelButton.PerformClick();
                result = true;
            }
            return result;
        }

        private void buttonSetupOK_Click(object sender, EventArgs e)
        {
            // Subscribers hear OkClicked before the dialog closes, and nothing is raised when
            // there are none.
            if (OkClicked != null)
                OkClicked(this, EventArgs.Empty);

            this.Close();
        }

        #region Windows Form Designer generated code


        /// <summary>
        /// Only the designer container is released here; the base form disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemInfoDialog));
            this.btnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.panelViewExtents = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.navigableZone1 = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.navigableZone1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.AvsRegistrationName = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.buttonSetupOK_Click);
            // 
            // panelViewExtents
            // 
            resources.ApplyResources(this.panelViewExtents, "panelViewExtents");
            this.panelViewExtents.Name = "panelViewExtents";
            // 
            // navigableZone1
            // 
            this.navigableZone1.Controls.Add(this.btnOK);
            this.navigableZone1.DisableProcessDialogKey = false;
            this.navigableZone1.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            resources.ApplyResources(this.navigableZone1, "navigableZone1");
            this.navigableZone1.Name = "navigableZone1";
            this.navigableZone1.SupportDownKeyNavigation = true;
            this.navigableZone1.SupportLeftKeyNavigation = true;
            this.navigableZone1.SupportRightKeyNavigation = true;
            this.navigableZone1.SupportUpKeyNavigation = true;
            // 
            // SystemInfoDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.navigableZone1);
            this.Controls.Add(this.panelViewExtents);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemInfoDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.navigableZone1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
