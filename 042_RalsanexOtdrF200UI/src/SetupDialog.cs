/*
 * A modal setup dialog that hosts three tabbed pages (general, event and threshold setup) in the
 * workspace above a 48-pixel bottom bar holding keyboard, OK, Cancel and Apply buttons. The pages
 * are registered with the workspace in the constructor, and the dialog itself implements the
 * dirty-observer callback that enables Apply. The presenter factory is fetched in OnLoad, and both
 * OK and Apply depend on it. They fetch the three presenters and call ApplyConfiguration on each
 * in the order general, threshold, event, behind a wait dialog. Any exception is shown in an
 * exception dialog, where choosing Abort closes this form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;



using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Otdr.Windows.Forms;
using Ralsanex.Otdr.F200.UI.Presenter;
using System.Runtime.CompilerServices;
using ServiceName = Ralsanex.Otdr.F200.UI.Service.Name;
using PresenterName = Ralsanex.Otdr.F200.UI.Presenter.Name;


namespace Ralsanex.Otdr.F200.UI
{
    [CLSCompliant(false)]
    public class SetupDialog : WorkspaceForm, IDirtyObserver
    {
        #region INCLUDED UIControl

        IWorkContext mainContext;
        Factory presenterFactory;
        private System.ComponentModel.IContainer components;

        private NavigableZone navigableZone = new NavigableZone();
        private XButton buttonOk = new XButton();
        private XButton buttonCancel = new XButton();
        private XButton buttonApply = new XButton();
        private XButton buttonKeyboard = new XButton();

        bool Dirty
        {
            get { return buttonApply.Enabled; }
            set { buttonApply.Enabled = value; }
        }

        #endregion

        #region INITIALIZATION

        public SetupDialog(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
            : base(workContext, workspaceBuilder)
        {
            // Kept so that OnLoad and the click handlers can reach the service container.
            mainContext = workContext;
            
            // InitializeControl positions the buttons from navigableZone.Width and reads
            // WorkspaceRoot.ZoneActivationManager, so it runs after the form's size has been set
            // in InitializeDesigner.
            InitializeComponent();
            InitializeDesigner();
            InitializeControl();

            // View Registration
            ViewID generalSetupID = new ViewID(typeof(GeneralSetupPage), new ViewContext("generalSetupViewId"));
            // Each page gets a view ID built from its page type and its own context key; all three
            // builders receive the same activation manager, color role and this dialog.
            ViewID eventSetupID = new ViewID(typeof(EventSetupPage), new ViewContext("eventSetupViewId"));
            ViewID thresholdsID = new ViewID(typeof(ThresholdSetupPage), new ViewContext("thresholdSetupViewId"));
            DialogPageBuilder<GeneralSetupPage> generalPageBuilder = new DialogPageBuilder<GeneralSetupPage>(WorkContext, generalSetupID, WorkspaceRoot.ZoneActivationManager, ColorRole.SecondaryForm, this);
            DialogPageBuilder<EventSetupPage> eventPageBuilder = new DialogPageBuilder<EventSetupPage>(WorkContext, eventSetupID, WorkspaceRoot.ZoneActivationManager, ColorRole.SecondaryForm, this);
            DialogPageBuilder<ThresholdSetupPage> thresholdPageBuilder = new DialogPageBuilder<ThresholdSetupPage>(WorkContext, thresholdsID, WorkspaceRoot.ZoneActivationManager, ColorRole.SecondaryForm, this);

            // Registers one tab per page builder, with its title taken from the resources.
            WorkspaceRoot.ViewRegistration.Add(generalPageBuilder, new TabViewInfo(Properties.Resources.TabGeneral, string.Empty, true, 1));
            WorkspaceRoot.ViewRegistration.Add(eventPageBuilder, new TabViewInfo(Properties.Resources.TabEvent, string.Empty, true, 2));
            WorkspaceRoot.ViewRegistration.Add(thresholdPageBuilder, new TabViewInfo(Properties.Resources.TabThreshold, string.Empty, true, 3));
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Dpi;
            Name = "SetupDialog";
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on the explicit-dispose path; the base
            // class handles the rest either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region DESIGNER

        private void InitializeDesigner()
        {
            CancelButton = buttonCancel;

            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            // The bottom 48 pixels are reserved for the button bar; see
            // InitializeWorkspaceViewBounds.
            ClientSize = new Size(620, 410);
        }

        #endregion

        #region CONTROL
        
        private void InitializeControl()
        {
            Text = Properties.Resources.Setup;
            buttonKeyboard.Image = Properties.Resources.KeyboardEnabled;
            buttonKeyboard.TabIndex = 1;
            buttonKeyboard.Visible = true;
            buttonKeyboard.Click +=new EventHandler(buttonKeyboard_Click);

            buttonOk.TabIndex = 2;
            buttonOk.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonOk;
            buttonOk.Click +=new EventHandler(buttonOk_Click);

            // Cancel has no click handler; the dialog closes through its DialogResult alone.
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonCancel;

            // Disabled means "no unsaved changes" (see Dirty).
            buttonApply.Enabled = false;
            buttonApply.TabIndex = 4;
            buttonApply.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonApply;
            buttonApply.Click +=new EventHandler(buttonApply_Click);

            Controls.Add(navigableZone);

            navigableZone.DisableProcessDialogKey = false;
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
            // The button bar joins the same activation manager as the pages, so it takes part in
            // the same zone activation.
            navigableZone.ZoneActivationManager = WorkspaceRoot.ZoneActivationManager;

            // Three 96-pixel buttons are right-aligned with 8-pixel gaps. For example, a zone 620
            // pixels wide gives Apply x=516, Cancel x=412 and OK x=308, each at y=8 and 32 pixels
            // high.
            buttonApply.Bounds = new Rectangle(navigableZone.Width - 104, 8, 96, 32);
            buttonCancel.Bounds = new Rectangle(navigableZone.Width - 208, 8, 96, 32);
            buttonOk.Bounds = new Rectangle(navigableZone.Width - 312, 8, 96, 32);

            buttonKeyboard.Bounds = new Rectangle(8, 8, 32, 32);
        }


        void buttonKeyboard_Click(object sender, EventArgs e)
        {
            KeyboardHelper.OpenVirtualKeyboard();
        }

        /// <summary>
        /// Keeps the base location but shrinks the height so the pages end above the button bar. A
        /// 620×410 client area gives 620×362.
        /// </summary>
        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            Size clientSize = ClientSize;
            Rectangle viewBounds = base.InitializeWorkspaceViewBounds();
            viewBounds.Size = new Size(clientSize.Width, clientSize.Height - 48);
            return viewBounds;
        }

        #endregion

        #region FORM_EVENTS

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Both click handlers use presenterFactory, which stays null until this line has run.
            presenterFactory = mainContext.Services.GetService<Factory>(ServiceName.PresenterFactory);

            WorkspaceRoot.ZoneActivationManager.Enabled = true;
            // Enables zone activation and gives the first zone the initial activation once the
            // form has loaded.
            WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        #endregion

        #region IDirtyObserver Members

        /// <summary>
        /// senderID is ignored. A page reporting false never clears the flag, so once any page
        /// reports a change, Apply stays enabled until OK or Apply succeeds.
        /// </summary>
        public void SetDirtyFlag(ViewID senderID, bool dirty)
        {
            if (dirty)
            {
                Dirty = true;
            }
        }

        #endregion

        #region EVENTS

        private void buttonOk_Click(Object sender, EventArgs e)
        {
            IMainFormService mainFormService = mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService);
            mainFormService.GetMainForm();
            try
            {
                // The finally block restores the default cursor on every exit path, including both
                // returns.
                Cursor.Current = Cursors.WaitCursor;

                using (WaitDialog applyDialog = new WaitDialog())
                {

                    // The wait dialog appears only when there are unsaved changes, but all three
                    // presenters are still asked to apply either way.
                    if (Dirty)
                    {
                        applyDialog.Owner = this;
                        applyDialog.Message = Properties.Resources.MessageApplyConfiguration;
                        applyDialog.Show();
                        applyDialog.Refresh();
                    }

                    // Presenters are looked up by name. The "as" cast turns a missing or
                    // differently typed presenter into null, and that presenter is then skipped.
                    IGeneralSetupPresenter generalSetupPresenter = presenterFactory.GetPresenter(PresenterName.GeneralSetup) as IGeneralSetupPresenter;
                    if (generalSetupPresenter != null)
                    {
                        generalSetupPresenter.ApplyConfiguration();
                    }

                    IThresholdSetupPresenter thresholdsetupPresenter = presenterFactory.GetPresenter(PresenterName.ThresholdSetup) as IThresholdSetupPresenter;
                    if (thresholdsetupPresenter != null)
                    {
                        thresholdsetupPresenter.ApplyConfiguration();
                    }

                    IEventSetupPresenter eventSetupPresenter = presenterFactory.GetPresenter(PresenterName.EventSetup) as IEventSetupPresenter;
                    if (eventSetupPresenter != null)
                    {
                        eventSetupPresenter.ApplyConfiguration();
                    }
                    applyDialog.Close();
                }
                // This is reached only if every ApplyConfiguration call returned normally. Setting
                // DialogResult to OK closes the modal dialog.
                Dirty = false;
                DialogResult = DialogResult.OK;
                return;
            }
            catch (Exception ex)
            {
                // If a presenter throws, any presenters called before it have already applied
                // their settings. Unless the user picks Abort, the dialog stays open with Dirty
                // unchanged, so OK or Apply can be tried again.
                using (ThreadExceptionDialog errorDialog = new ThreadExceptionDialog(mainContext, ex))
                {
                    errorDialog.Owner = this;
                    if (errorDialog.ShowDialog() == DialogResult.Abort)
                    {
                        // Copies Abort into this form's result, which closes it.
                        DialogResult = errorDialog.DialogResult;
                        return;
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;

            }
        }

        /// <summary>
        /// This runs the same sequence as OK, but it always shows the wait dialog and never sets
        /// DialogResult, so the dialog stays open. On success it only clears Dirty, which disables
        /// this button again.
        /// </summary>
        private void buttonApply_Click(Object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                using (WaitDialog applyDialog = new WaitDialog())
                {
                    applyDialog.Owner = this;
                    applyDialog.Message = Properties.Resources.MessageApplyConfiguration;
                    applyDialog.Show();
                    applyDialog.Refresh();
                    IGeneralSetupPresenter generalSetupPresenter = presenterFactory.GetPresenter(PresenterName.GeneralSetup) as IGeneralSetupPresenter;
                    if (generalSetupPresenter != null)
                    {
                        generalSetupPresenter.ApplyConfiguration();
                    }

                    IThresholdSetupPresenter thresholdsetupPresenter = presenterFactory.GetPresenter(PresenterName.ThresholdSetup) as IThresholdSetupPresenter;
                    if (thresholdsetupPresenter != null)
                    {
                        thresholdsetupPresenter.ApplyConfiguration();
                    }

                    IEventSetupPresenter eventSetupPresenter = presenterFactory.GetPresenter(PresenterName.EventSetup) as IEventSetupPresenter;
                    if (eventSetupPresenter != null)
                    {
                        eventSetupPresenter.ApplyConfiguration();
                    }
                    applyDialog.Close();
                }
                // Cleared only after all three presenters have applied; an exception skips this
                // line and keeps Apply enabled.
                Dirty = false;
            }
            catch (Exception ex)
            {
                using (ThreadExceptionDialog errorDialog = new ThreadExceptionDialog(mainContext, ex))
                {
                    errorDialog.Owner = this;
                    // As with OK, only Abort closes the form; any other choice leaves it open for
                    // another attempt.
                    if (errorDialog.ShowDialog() == DialogResult.Abort)
                    {
                        DialogResult = errorDialog.DialogResult;
                        return;
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;

            }
        }
        #endregion
    }
}
