/*
 * Shows a modal dialog that hosts the job information settings page inside a deck workspace, with
 * a bottom strip holding keyboard, OK, Cancel and Apply buttons. The constructor builds the
 * workspace, lays out the buttons and registers a page builder for the settings page, passing the
 * dialog itself along. OnLoad fetches the presenter factory and trace manager services, sets the
 * title from the view direction and active wavelength, and activates the first zone. Dirty reports
 * through SetDirtyFlag enable Apply. OK and Apply both ask the job info presenter to apply its
 * configuration, and any exception is shown in an exception dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.View;

using PresenterFactory = Ralsanex.Otdr.F200.UI.Service.Factory;
using PresenterName = Ralsanex.Otdr.F200.UI.Presenter.Name;
using ServiceName = Ralsanex.Otdr.F200.UI.Service.Name;
using TraceManager = Ralsanex.Otdr.F200.UI.Service.TraceManager;

namespace Ralsanex.Otdr.F200.UI
{
    using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
    /// <summary>
    /// Dialog used to edit the job information settings.
    /// </summary>
    [System.CLSCompliant(false)]
    public class JobInfoSettingsDialog : WorkspaceForm, IDirtyObserver
    {
        /// <summary>
        /// Kept from the constructor; OnLoad resolves services from it and the click handlers pass
        /// it to the exception dialog.
        /// </summary>
        private IWorkContext mainContext;
        /// <summary>
        /// Assigned only in OnLoad, so both click handlers depend on the form having loaded before
        /// they run.
        /// </summary>
        private PresenterFactory presenterFactory;
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        #region Designer Code
        /// <summary>
        /// These controls are built by field initializers, before the constructor body, so
        /// InitializeDesigner can already reference buttonCancel.
        /// </summary>
        NavigableZone navigableZone = new NavigableZone();
        XButton buttonOk = new XButton();
        XButton buttonCancel = new XButton();
        XButton buttonApply = new XButton();
        XButton buttonKeyboard = new XButton();

        private void InitializeDesigner()
        {
            // Escape triggers buttonCancel, whose DialogResult of Cancel closes the modal dialog
            // without applying anything.
            this.CancelButton = buttonCancel;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // The bottom 48 pixels of this client area go to the navigable zone, and the workspace
            // view gets the rest.
            this.ClientSize = new Size(620, 410);
        }

        private void buttonKeyboard_Click(object sender, EventArgs e)
        {
            Ralsanex.Otdr.F200.UI.KeyboardHelper.OpenVirtualKeyboard();
        }

        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            // The view height subtracts the 48 pixel button zone, so a 410 pixel high client area
            // leaves 362 pixels for the settings page.
            Size controlSize = ClientSize;
            Rectangle rect = base.InitializeWorkspaceViewBounds();
            rect.Size = new Size(controlSize.Width, controlSize.Height-48);
            return rect;
        }

        private void InitializeControl()
        {
            // Controls for the navigable zone
            buttonApply.TabIndex = 3;
            buttonApply.Text = Resources.ButtonApply;
            // Apply starts disabled; only SetDirty enables it, and a successful apply disables it
            // again.
            buttonApply.Enabled = false;
            buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // Cancel has no click handler; its DialogResult alone closes the dialog.
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = Resources.ButtonCancel;
            buttonOk.TabIndex = 1;
            buttonOk.Text = Resources.ButtonOk;
            buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            buttonKeyboard.Image = Resources.KeyboardEnabled;
            buttonKeyboard.TabIndex = 0;
            buttonKeyboard.Visible = true;
            buttonKeyboard.Click += new System.EventHandler(this.buttonKeyboard_Click);
            Controls.Add(navigableZone);

            // Define the navigation attributes of the zone
            navigableZone.DisableProcessDialogKey = false;
            // Docking to the bottom at height 48 matches the 48 pixels removed in
            // InitializeWorkspaceViewBounds, so the zone and the view do not overlap.
            navigableZone.Dock = DockStyle.Bottom;
            navigableZone.HighlightColor = Color.FromArgb(255, 211, 147);
            navigableZone.Left = 0;
            navigableZone.Height = 48;
            navigableZone.SupportDownKeyNavigation = true;
            navigableZone.SupportLeftKeyNavigation = true;
            navigableZone.SupportRightKeyNavigation = true;
            navigableZone.SupportUpKeyNavigation = true;
            navigableZone.TabIndex = 0;
            navigableZone.Controls.Add(buttonKeyboard);
            navigableZone.Controls.Add(buttonOk);
            navigableZone.Controls.Add(buttonCancel);
            navigableZone.Controls.Add(buttonApply);
            // Uses the workspace root's activation manager, so this button zone takes part in the
            // same zone activation as the hosted page.
            navigableZone.ZoneActivationManager = this.WorkspaceRoot.ZoneActivationManager;

            // Override the Width & Height with the required values. This needs to be done because they might have
            // been set to some other values when the form was constructed
            buttonApply.Bounds = new Rectangle(navigableZone.Width - 104, 8, 96, 32);
            // Buttons are 96 wide with 8 pixel gaps, placed leftward from the zone's right edge;
            // for a 620 wide zone, Apply starts at 516, Cancel at 412 and OK at 308.
            buttonCancel.Bounds = new Rectangle(navigableZone.Width - 208, 8, 96, 32);
            buttonOk.Bounds = new Rectangle(navigableZone.Width - 312, 8, 96, 32);
            // The keyboard button sits alone at the left edge, 8 pixels in.
            buttonKeyboard.Bounds = new Rectangle(8, 8, 32, 32);
        }

        #endregion

        /// <summary>
        /// Static because the base constructor call needs the workspace builder before any instance
        /// state exists.
        /// </summary>
        private static WorkspaceBuilder CreateWorkspace()
        {
            // Create the DeckWorkspace for the job info settings dialog
            ViewID DeckWorkspaceDescriptor =
                new ViewID(typeof(DeckWorkspace),
                new ViewContext("jobInfoSettingsDialog"));

            return new DeckWorkspaceBuilder(DeckWorkspaceDescriptor, false, false);
        }

        /// <summary>
        /// InitializeControl reads WorkspaceRoot, which the base constructor has set up from
        /// CreateWorkspace. The page is registered only after the button zone exists.
        /// </summary>
        public JobInfoSettingsDialog(IWorkContext workContext)
            : base(workContext, CreateWorkspace())
        {
            this.mainContext = workContext;

            //
            // Required for Windows Forms designer support
            //
            InitializeComponent();
            InitializeDesigner();
            InitializeControl();

            //
            // Register the job info settings page with the deck work space
            //

            // Create the job info settings page builder descriptor
            ViewID jobInfoDescriptor =
                new ViewID(typeof(JobInfoSettingsPage),
                new ViewContext("jobInfoSettingsViewId"));
            
            // Register the view
            base.WorkspaceRoot.ViewRegistration.Add(
                new DialogPageBuilder<JobInfoSettingsPage>(
                workContext, jobInfoDescriptor, base.WorkspaceRoot.ZoneActivationManager,
                1, this),
                    new ViewInfo());
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base OnLoad runs first, before services are read and zones are activated.
            base.OnLoad(e);

            // Retrieve service reference
            presenterFactory = mainContext.Services.GetService<PresenterFactory>(ServiceName.PresenterFactory);
            // The trace manager is only used here for the title, while the presenter factory is
            // kept in a field for the button handlers.
            TraceManager traceManager = 
                mainContext.Services.GetService<TraceManager>(ServiceName.TraceManager);

            string viewDirection = string.Empty;

            // Any view other than the two unidirectional ones, including Bidirectional, falls
            // through to the bidirectional label.
            switch(traceManager.ApplicationView)
            {
                case ApplicationView.UnidirectionalA:
                    viewDirection = Resources.LabelUnidirectionalA;
                    break;
                case ApplicationView.UnidirectionalB:
                    viewDirection = Resources.LabelUnidirectionalB;
                    break;
                case ApplicationView.Bidirectional:
                default:
                    viewDirection = Resources.TraceSettingsDirectionBidir;
                    break;
            }

            // Set dialog window text as: "<Job information> :: <direction><wavelength>nm"
            this.Text = string.Format(Resources.JobInformationTitle, viewDirection, 
                Ralsanex.Otdr.F200.UI.Format.OtdrFormatter.FormatWavelength(
                traceManager.ActiveTraceFile.ActiveWavelength, true));

            // Zone activation is turned on before the first zone is activated, so the keyboard
            // arrow navigation starts in a known zone.
            base.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            base.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        #region IDirtyObserver Members

        /// <summary>
        /// A report of dirty = false is ignored, so once enabled Apply stays on until an apply
        /// succeeds.
        /// </summary>
        public void SetDirtyFlag(ViewID senderID, bool dirty)
        {
            if(dirty == true)
            {
                SetDirty();
            }
        }

        #endregion

        #region Ok Button
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The as cast yields null if the factory returns a presenter of another type.
                IJobInfoSettingsPresenter dialogPresenter =
                    presenterFactory.GetPresenter(PresenterName.JobInfoSettings) as IJobInfoSettingsPresenter;

                // Without a matching presenter nothing is applied, yet the dialog still closes
                // with OK.
                if(dialogPresenter != null)
                {
                    dialogPresenter.ApplyConfiguration();
                }

                // Reached only if ApplyConfiguration did not throw; setting DialogResult closes
                // the modal dialog.
                this.DialogResult = DialogResult.OK;
            }
            catch(Exception exception)
            {
                using (ThreadExceptionDialog dialog =
                    new ThreadExceptionDialog(mainContext, exception))
                {
                    // Only an Abort answer closes this form. Any other answer leaves it open so
                    // the user can retry or cancel.
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        this.DialogResult = dialog.DialogResult;
                    }
                }
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor never stays after the click.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Apply Button
        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                IJobInfoSettingsPresenter dialogPresenter =
                    presenterFactory.GetPresenter(PresenterName.JobInfoSettings) as IJobInfoSettingsPresenter;

                if(dialogPresenter != null)
                {
                    dialogPresenter.ApplyConfiguration();
                }

                // Skipped when ApplyConfiguration throws, so Apply stays enabled for another
                // attempt.
                buttonApply.Enabled = false;
            }
            catch(Exception exception)
            {
                using (ThreadExceptionDialog dialog =
                    new ThreadExceptionDialog(mainContext, exception))
                {
                    if (dialog.ShowDialog() == DialogResult.Abort)
                    {
                        // Copying the Abort result closes this dialog as well.
                        this.DialogResult = dialog.DialogResult;
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        private void SetDirty()
        {
            // Called only from SetDirtyFlag when the page reports a change.
            buttonApply.Enabled = true;
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Managed components are disposed only on an explicit Dispose, not from a
                // finalizer.
                if(components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Text = "JobInfoSettingsDialog";
        }
        #endregion
    }
}
