/*
 * Builds a preferences dialog from tab pages, saves each tab through its presenter, and passes the
 * saved preferences on to the measure model. The constructor registers the tabs. When opened from
 * measure info, only the identification tab is registered. Otherwise it registers the general tab,
 * adds the identification, file name and report tabs when file functionality is on, and adds a tab
 * supplied by the power-meter plug. OK and Apply both run applyPreferences, which calls saveSetup;
 * saveSetup validates first and then calls saveDataOfTab for each tab. Handlers hooked up in the
 * constructor are unhooked in FormClosing, which also clears the measure-info flag. isApplied
 * records a successful Apply with no later change, so OK can close without saving again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.View.UserControl;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
using Label = Ralsanex.Kernos.Windows.Controls.XLabel;
using Ralsanex.Kernos.UI.Plugin;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// Form that hosts the preference tabs in its workspace above a strip of OK, Cancel and Apply
    /// buttons.
    /// </summary>
    public class PreferencesDialogView : WorkspaceForm
    {
//-----------------------
//constructor
        public PreferencesDialogView(IWorkContext workContext,
            WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {

            // Must be set before initializeTabView, which reads this static root's
            // ZoneActivationManager when it builds the power-meter tab; each new dialog overwrites
            // it.
            PreferenceDialogWorkspaceRoot = this.WorkspaceRoot;
            // Both fields are read inside initializeTabView, so they are assigned before it runs.
            this.workContext = workContext;
            this.formWorkspaceBuilder = formWorkspaceBuilder;

            // Runs before initializeTabView because measure-info mode moves and hides the buttons
            // created here.
            InitializeComponent();

            initializeTabView();

            setControlText();

            this.StartPosition = FormStartPosition.CenterParent;

            // Apply stays disabled until SetApplyButton(true) is called after a change.
            xbtnApply.Enabled = false;

            // Cached for FormClosing and OnLoad, which read and store the last active tab through
            // it.
            applicationInfoServices = workContext.Services.GetService<ApplicationInfoServices>();
            this.FormClosing += new FormClosingEventHandler(PreferencesDialogView_FormClosing);

            // Registered here with a null presenter and unregistered in FormClosing; the handler
            // adds or removes the file-related tabs while the dialog is open.
            preferenceModel = PreferenceModel.GetInstance(workContext);
            preferenceModel.RegisterMvpPresenter(null);
            preferenceModel.EnableFileFunctionality.DataElementUpdated += new EventHandler(this.EnableFileFunctionality_DataElementUpdated);

            // Subscribes only when the plug exists; FormClosing repeats the same null check before
            // unsubscribing.
            if(workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug != null)
                (workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug).PrefrencesModified += new PowerMeterPrefrencesHandler(PowerMeterPlug_PrefrencesModified);

         }
//-----------------------
//-----------------------
//Methods
        private void initializeTabView()
        {
            // Measure-info mode shows only the identification tab, at tab position 2, and keeps
            // its ViewID for OnLoad.
            if (base.WorkContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo)
            {
                this.preferenceIdentificationViewID = new ViewID(typeof(PreferenceIdentificationView), 1);
                this.preferenceIdentification = new PresenterAndPageBuilder<PreferenceIdentificationMvpPresenter, PreferenceIdentificationView>(workContext, new ViewID(typeof(PreferenceIdentificationView), 1), true);
                base.WorkspaceRoot.ViewRegistration.Add(this.preferenceIdentification, new TabViewInfo(Properties.Resources.TC_IDENTIFICATION, string.Empty, 2));

                // Shifts the buttons right to fill Apply's slot: OK moves from x 251 to Cancel's
                // 330 and Cancel from 330 to Apply's 409, then Apply is hidden.
                this.xbtnOK.Location = new Point(this.xbtnCancel.Location.X, this.xbtnCancel.Location.Y);
                this.xbtnCancel.Location = new Point(this.xbtnApply.Location.X, this.xbtnApply.Location.Y);
                this.xbtnApply.Visible = false;
            }
            else
            {
                // The general ViewID is kept so OnLoad can load this tab.
                this.preferenceGeneralViewID = new ViewID(typeof(GeneralView), 1);
                this.general = new PresenterAndPageBuilder<GeneralMvpPresenter, GeneralView>(workContext, new ViewID(typeof(GeneralView), 1), true);
                base.WorkspaceRoot.ViewRegistration.Add(this.general, new TabViewInfo(Properties.Resources.TC_GENERAL, string.Empty, 1));

                // EnableFile is read once here; later changes are handled by
                // EnableFileFunctionality_DataElementUpdated.
                if (workContext.Services.GetService<IAppPreferenceModel>().EnableFile)
                {
                    this.preferenceIdentificationViewID = new ViewID(typeof(PreferenceIdentificationView), 1);
                    this.preferenceIdentification = new PresenterAndPageBuilder<PreferenceIdentificationMvpPresenter, PreferenceIdentificationView>(workContext, new ViewID(typeof(PreferenceIdentificationView), 1), true);
                    base.WorkspaceRoot.ViewRegistration.Add(this.preferenceIdentification, new TabViewInfo(Properties.Resources.TC_IDENTIFICATION, string.Empty, 2));

                    this.preferenceFileNameViewID = new ViewID(typeof(PreferencesFileNameView), 1);
                    this.fileNameView = new PresenterAndPageBuilder<PreferencesFileNameMvpPresenter, PreferencesFileNameView>(workContext, new ViewID(typeof(PreferencesFileNameView), 1), true);
                    base.WorkspaceRoot.ViewRegistration.Add(this.fileNameView, new TabViewInfo(Properties.Resources.TC_FILE_NAME, string.Empty, 3));

                    this.preferenceReportViewID = new ViewID(typeof(PreferencesReportView), 1);
                    this.reportView = new PresenterAndPageBuilder<PreferencesReportMvpPresenter, PreferencesReportView>(workContext, new ViewID(typeof(PreferencesReportView), 1), true);
                    base.WorkspaceRoot.ViewRegistration.Add(this.reportView, new TabViewInfo(Properties.Resources.TC_REPORT, string.Empty, 4));

                }

                // The power-meter tab is added only when a plug exists and asks for it; otherwise
                // powermeterPreferencesObject stays null, which OnLoad checks.
                IPlugService powerMeterPlugService = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;

                if (powerMeterPlugService != null && powerMeterPlugService.ThresholdViewTobeLoaded)
                {
                    powermeterPreferencesObject = powerMeterPlugService.GetPowerMeterPreferenceTabPage(PreferenceDialogWorkspaceRoot.ZoneActivationManager);
                    base.WorkspaceRoot.ViewRegistration.Add(powermeterPreferencesObject.ViewBuilder, powermeterPreferencesObject.TabViewInfo);
                }
            }

            // Fetched after every tab is registered; OnLoad uses it to load views and FormClosing
            // reads its selected view.
            this.controller = base.WorkspaceRoot.RegisteredWorkspaceProvider.GetController(this.formWorkspaceBuilder.ViewID);
        }
//-----------------------
        private void setControlText()
        {
            this.xbtnApply.Text = Properties.Resources.BTN_APPLY;
            this.xbtnCancel.Text = Properties.Resources.BTN_CANCEL;
            this.xbtnOK.Text = Properties.Resources.ABOUT_OK;
        }
//-----------------------
        private bool saveDataOfTab(IMvpPresenter presenter)
        {
            bool isSaveOperationSucceded = false;

            string errorMessage = string.Empty;
            DialogResult DlgResult;
            

            // Save reports success and fills the message; the dialog result it returns is not used
            // here.
            isSaveOperationSucceded = presenter.Save(out errorMessage, out DlgResult);

            // On failure this also puts focus back on the failing tab's presenter.
            displayErrorMessage(presenter, isSaveOperationSucceded, errorMessage);

            // Power-meter preferences are saved only outside measure-info mode, and only after
            // the general tab saved. Their result then replaces the tab's result.
            if (!workContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo)
            {
                if (isSaveOperationSucceded && general != null && presenter == general.Presenter && workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug != null)
                    if (workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug.ThresholdViewTobeLoaded)
                    {
                        // Overwrites both the tab's result and its message, so a failed
                        // power-meter save makes the general tab count as failed.
                        isSaveOperationSucceded = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug.UpdatePowerMeterPreferencesTabPageData(
                            powermeterPreferencesObject, out errorMessage, out DlgResult);

                        // Passes a null presenter, so a failure shows the message without moving
                        // focus.
                        displayErrorMessage(null, isSaveOperationSucceded, errorMessage);
                    }
            }

            return isSaveOperationSucceded;
        }
//-----------------------
        private static void displayErrorMessage(IMvpPresenter presenter, bool isSaveOperationSucceded, string message)
        {
            // A non-empty message is shown as a warning even when the save succeeded, so a
            // presenter can report a notice without failing.
            if (isSaveOperationSucceded && !string.IsNullOrEmpty(message))
            {
                MessageBox.ShowWithKeypadNavigation(message, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Focus goes back to the tab only on failure and only when a presenter is passed in.
            if (!isSaveOperationSucceded)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    MessageBox.ShowWithKeypadNavigation(message, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (presenter != null)
                {
                    presenter.SetFocus();
                }
            }
        }
//-----------------------
        private bool saveSetup()
        {
            bool isSaveOperationSucceded = false;
            bool anyTabFailed = false;

            // If validation fails, nothing is saved and the method returns false.
            if (secondLevelValidationSucceeded())
            {
                // Tabs are saved in the order identification, file name, general. Tabs whose
                // builder or presenter is null are skipped. The value returned is false if any
                // tab saved failed.
                if ((preferenceIdentification != null) && (preferenceIdentification.Presenter != null))
                {
                    isSaveOperationSucceded = saveDataOfTab(preferenceIdentification.Presenter);
                    anyTabFailed |= !isSaveOperationSucceded;
                }

                if ((fileNameView != null) && (fileNameView.Presenter != null))
                {
                    isSaveOperationSucceded = saveDataOfTab(fileNameView.Presenter);
                    anyTabFailed |= !isSaveOperationSucceded;
                }

                if ((general != null) && (general.Presenter != null))
                {
                    isSaveOperationSucceded = saveDataOfTab(general.Presenter);
                    anyTabFailed |= !isSaveOperationSucceded;
                }
            }

            // Returns false when no tab was saved at all. For example, if only identification
            // exists and saves true, the result is true; if it saves false, anyTabFailed makes it
            // false.
            return isSaveOperationSucceded && !anyTabFailed;
        }
//-----------------------
        private bool secondLevelValidationSucceeded()
        {
            bool result = true;

            string errorMessage = string.Empty;
            IMvpPresenterGeneral presenter = null;

            // When there is no general tab, as in measure-info mode, validation passes.
            if ((general != null) && (general.Presenter != null))
            {
                presenter = general.Presenter as IMvpPresenterGeneral;

                // On a bad directory path the dialog shows the message, brings the general tab to
                // the front and focuses it, so the user lands on the field to fix.
                if (!presenter.ValidateDirectoryPath(out errorMessage))
                {
                    result = false;
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    this.formWorkspaceBuilder.Controller.LoadView(general.ViewID);
                    general.Presenter.SetFocus();
                }
            }
            return result;
        }
//-----------------------
        private bool applyPreferences()
        {
            bool isApplied = false;
            // Shows the wait cursor while every tab is saved; it is reset below on both success
            // and failure.
            Cursor.Current = Cursors.WaitCursor;
            bool saveSuccess = this.saveSetup();
            if (saveSuccess)
            {
                if (!workContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo)
                {
                    // Outside measure-info mode, the application preference model is assigned to
                    // the measure model's Preference value.
                    workContext.Services.GetService<MeasureModel>().Preference.Value = workContext.Services.GetService<IAppPreferenceModel>();
                }
                isApplied = true;
             }
            Cursor.Current = Cursors.Default;
            return isApplied;
        }
//-----------------------
        private void xbtnOK_Click(object sender, EventArgs e)
        {
            bool isOK = false;
            // After a successful Apply with no later change, OK closes without saving again and
            // skips the flag reset below, because Apply already cleared IsModified.
            if (this.isApplied)
            {
                this.Close();
            }
            else 
            {
                // isOK becomes true only when every tab saved; on failure the dialog stays open.
                if (this.applyPreferences())
                {
                    isOK = true;
                }
            }
            if(isOK)
            {
                
                PreferenceModel preferenceModel;

                // Registers, clears IsModified, marks the measure as changed in measure-info mode,
                // then unregisters before closing.
                preferenceModel = PreferenceModel.GetInstance(workContext);
                preferenceModel.RegisterMvpPresenter(null);
                preferenceModel.IsModified.Value = false;
                setChangedModifiedFlag();
                preferenceModel.UnRegisterMvpPresenter(null);

                this.Close();
            }
            
        }
//-----------------------
        private void setChangedModifiedFlag()
        {
            // Only in measure-info mode is the measure model's modified flag set to true.
            if (workContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo)
            {
                MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
               
                measureModel.ChangeModifiedFlag(true); 
            }
        }
//-----------------------
//-----------------------
        private void xbtnCancel_Click(object sender, EventArgs e)
        {
            // SuppressValidation is set on a new identification view only while Close runs, then
            // reset; the Cancel button itself has CausesValidation false.
            PreferenceIdentificationView identificationView = new PreferenceIdentificationView();
            identificationView.SuppressValidation = true;
            this.Close();
            identificationView.SuppressValidation = false;
        }
//-----------------------
        private void xbtnApply_Click(object sender, EventArgs e)
        {
            // Registers a null presenter here; the unregister happens in FormClosing.
            PreferenceModel preferenceModel = PreferenceModel.GetInstance(workContext);
            preferenceModel.RegisterMvpPresenter(null);
            if (this.applyPreferences())
            {
                // isApplied lets a later OK close without saving again, and Apply stays disabled
                // until SetApplyButton(true) runs after another change.
                isApplied = true;
                this.xbtnApply.Enabled = false;
                preferenceModel.IsModified.Value = false;
                preferenceModel.IsDirty.Value = false;

            }
        }
//-----------------------
        private void PreferencesDialogView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The selected tab is remembered only in normal mode, because measure-info mode has a
            // different set of tabs.
            if (!workContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo)
            {
                this.applicationInfoServices.LastActivatedPreferenceView = this.controller.SelectedView;
            }

            // Cleared on every close, so the next open is in normal mode unless the caller sets
            // the flag again.
            workContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo = false;
            this.preferenceModel.UnRegisterMvpPresenter(null);
            // Mirrors the subscriptions made in the constructor.
            this.preferenceModel.EnableFileFunctionality.DataElementUpdated -= new EventHandler(this.EnableFileFunctionality_DataElementUpdated);
            if (workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug != null)
                (workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug).PrefrencesModified -= new PowerMeterPrefrencesHandler(PowerMeterPlug_PrefrencesModified);
        }
//-----------------------
//-----------------------
        private void EnableFileFunctionality_DataElementUpdated(object sender, EventArgs e)
        {
            // The sender is the file-functionality element; its Value chooses whether tabs are
            // added or removed.
            VariableDataElement<bool> fileFunctionalityElement = sender as VariableDataElement<bool>;

            // Adds each missing tab at positions 2, 3 and 4; the null checks stop a tab from being
            // registered twice.
            if (fileFunctionalityElement.Value)
            {
                if (preferenceIdentification == null)
                {
                    preferenceIdentification = new PresenterAndPageBuilder<PreferenceIdentificationMvpPresenter, PreferenceIdentificationView>(workContext, new ViewID(typeof(PreferenceIdentificationView), 1), true);
                    base.WorkspaceRoot.ViewRegistration.Add(this.preferenceIdentification, new TabViewInfo(Properties.Resources.TC_IDENTIFICATION, string.Empty, 2));
                }

                if (fileNameView == null)
                {
                    fileNameView = new PresenterAndPageBuilder<PreferencesFileNameMvpPresenter, PreferencesFileNameView>(workContext, new ViewID(typeof(PreferencesFileNameView), 1), true);
                    base.WorkspaceRoot.ViewRegistration.Add(this.fileNameView, new TabViewInfo(Properties.Resources.TC_FILE_NAME, string.Empty, 3));
                }
                if (reportView == null)
                {
                    reportView = new PresenterAndPageBuilder<PreferencesReportMvpPresenter, PreferencesReportView>(workContext, new ViewID(typeof(PreferencesReportView), 1), true);
                    base.WorkspaceRoot.ViewRegistration.Add(this.reportView, new TabViewInfo(Properties.Resources.TC_REPORT, string.Empty, 4));
                }
            }
            else
            {
                // Each tab is removed from the workspace and its field set to null, so saveSetup
                // skips it and a later true value builds it again.
                if (preferenceIdentification != null)
                {
                    this.WorkspaceRoot.ViewRegistration.Remove(preferenceIdentification.ViewID);
                    this.preferenceIdentification = null;
                }
                if (fileNameView != null)
                {
                    this.WorkspaceRoot.ViewRegistration.Remove(fileNameView.ViewID);
                    this.fileNameView = null;
                }
                if (reportView != null)
                {
                    this.WorkspaceRoot.ViewRegistration.Remove(reportView.ViewID);
                    this.reportView = null;
                }
            }
        }
//-----------------------
        private void PowerMeterPlug_PrefrencesModified(object sender, PowerMeterPreferenceEventArgs e)
        {
            // The preferences are marked dirty through SilentValueSet, and Apply is enabled;
            // SetApplyButton also clears isApplied.
            this.preferenceModel.IsDirty.SilentValueSet(true);
            this.SetApplyButton(true);
        }
//-----------------------
//-----------------------
//Overridden Event Handler
        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            // The workspace area is 480 by 346 at (4, 0), which ends above the button strip; that
            // strip starts at y 349 and is 37 high in a client area 386 high.
            return new Rectangle(4,0,480,346);
        }
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, so the registered views exist before they are loaded.
            base.OnLoad(e);

            if (base.WorkContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo)
            {
                this.controller.LoadView(this.preferenceIdentificationViewID);
            }
            else
            {
                // In normal mode the power-meter page is loaded first, then identification and
                // file name if EnableFile is on, then general.
                if (workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug != null)
                    if (powermeterPreferencesObject != null)
                        if (powermeterPreferencesObject.PageViewID != null)
                        {
                            this.controller.LoadView(powermeterPreferencesObject.PageViewID);
                        }

                // EnableFile is read again here, at load time.
                if (workContext.Services.GetService<IAppPreferenceModel>().EnableFile)
                {
                    this.controller.LoadView(this.preferenceIdentificationViewID);
                    this.controller.LoadView(this.preferenceFileNameViewID);
                }

                this.controller.LoadView(this.preferenceGeneralViewID);

                // The previously active tab is reloaded only if it is still registered, since the
                // file tabs may have been removed since then.
                if (applicationInfoServices.LastActivatedPreferenceView != null && this.controller.GetRegisteredViews().Contains(applicationInfoServices.LastActivatedPreferenceView))
                {
                    WorkspaceRoot.ViewActivation.LoadView(applicationInfoServices.LastActivatedPreferenceView);
                }
            }

            // Attaches the empty click handler below to the form's second control.
            this.Controls[1].Click += new EventHandler(this.PreferencesDialogView_Click);
        }

        private void PreferencesDialogView_Click(object sender, EventArgs e)
        {
            
        }
//-----------------------
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // The first zone is activated every time the form becomes active.
            WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }
//-----------------------
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Puts the button strip in the workspace's zone activation manager with priority 2.
            this.navigableZone.ZonePriority = 2;
            this.navigableZone.ZoneActivationManager = WorkspaceRoot.ZoneActivationManager;
        }
//-----------------------
        protected override Boolean ProcessCmdKey(ref Message msg, System.Windows.Forms.Keys keyData)
        {
            // Space is swallowed while one of the three buttons has focus, so it does not click
            // that button.
            if (keyData == Keys.Space)
            {
                if ((this.ActiveControl == this.xbtnOK) || (this.ActiveControl == this.xbtnCancel) || (this.ActiveControl == this.xbtnApply))
                {
                    return true;
                }
            }
            else if (keyData == Keys.Escape)
            {
                // Escape closes the dialog when a button has focus and still passes on to the base
                // handler.
                if ((this.ActiveControl == this.xbtnOK) || (this.ActiveControl == this.xbtnCancel) || (this.ActiveControl == this.xbtnApply))
                {
                    this.Close();
                   
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
//-----------------------
        public void SetApplyButton(bool isEnable)
        {
            // Enabling Apply clears isApplied, so the next OK saves again instead of just closing.
            this.xbtnApply.Enabled = isEnable;

            if (isEnable)
                isApplied = false;

            
        }
        /// <summary>
        /// The dialog closes only if Cancel has focus; the method then reports whether Cancel is
        /// focused after that.
        /// </summary>
        public bool CloseForCancelValidation()
        {
            if (this.xbtnCancel.Focused)
                this.Close();

            return this.xbtnCancel.Focused;


        }
//-----------------------
//-----------------------
//Declaration/Definition

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, before the base form
            // is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
         
        private IContainer components;
        /// <summary>
        /// Bottom strip that holds the three buttons and handles arrow-key navigation between them.
        /// </summary>
        private Kernos.Windows.Controls.NavigableZone navigableZone;
        private Kernos.Windows.Controls.XButton xbtnApply;
        private Kernos.Windows.Controls.XButton xbtnCancel;
        private Kernos.Windows.Controls.XButton xbtnOK;

        /// <summary>
        /// The buttons are 75 wide, at x 251, 330 and 409 with 4 pixels between them; Cancel is the
        /// form's CancelButton and returns DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.navigableZone = new Kernos.Windows.Controls.NavigableZone();
            this.xbtnApply = new Kernos.Windows.Controls.XButton();
            this.xbtnCancel = new Kernos.Windows.Controls.XButton();
            this.xbtnOK = new Kernos.Windows.Controls.XButton();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.BackColor = Color.FromArgb(224, 224, 224);
            this.navigableZone.CausesValidation = true;
            this.navigableZone.Controls.Add(this.xbtnApply);
            this.navigableZone.Controls.Add(this.xbtnCancel);
            this.navigableZone.Controls.Add(this.xbtnOK);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navigableZone.HighlightColor = Color.FromArgb(255, 211, 147);
            this.navigableZone.Location = new System.Drawing.Point(0, 349);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.Size = new System.Drawing.Size(488, 37);
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.TabIndex = 0;
            // 
            // xbtnApply
            // 
            this.xbtnApply.AvsRegistrationName = null;
            this.xbtnApply.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnApply.ForeColor = Color.FromArgb(0,0,0);
            this.xbtnApply.Location = new System.Drawing.Point(409, 1);
            this.xbtnApply.Name = "xbtnApply";
            this.xbtnApply.RepeatKeyboardClick = false;
            this.xbtnApply.RepeatMouseClick = false;
            this.xbtnApply.Size = new System.Drawing.Size(75, 32);
            this.xbtnApply.TabIndex = 3;
            this.xbtnApply.Text = Properties.Resources.BTN_APPLY;
            this.xbtnApply.UseVisualStyleBackColor = true;
            this.xbtnApply.Click += new System.EventHandler(this.xbtnApply_Click);
            // 
            // xbtnCancel
            // 
            this.xbtnCancel.AvsRegistrationName = null;
            this.xbtnCancel.CausesValidation = false;
            this.xbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xbtnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnCancel.ForeColor = Color.FromArgb(0,0,0);
            this.xbtnCancel.Location = new System.Drawing.Point(330, 1);
            this.xbtnCancel.Name = "xbtnCancel";
            this.xbtnCancel.RepeatKeyboardClick = false;
            this.xbtnCancel.RepeatMouseClick = false;
            this.xbtnCancel.Size = new System.Drawing.Size(75, 32);
            this.xbtnCancel.TabIndex = 2;
            this.xbtnCancel.Text = Properties.Resources.BTN_CANCEL;
            this.xbtnCancel.UseVisualStyleBackColor = true;
            this.xbtnCancel.Click += new System.EventHandler(this.xbtnCancel_Click);
            // 
            // xbtnOK
            // 
            this.xbtnOK.AvsRegistrationName = null;
            this.xbtnOK.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnOK.ForeColor = Color.FromArgb(0,0,0);
            this.xbtnOK.Location = new System.Drawing.Point(251, 1);
            this.xbtnOK.Name = "xbtnOK";
            this.xbtnOK.RepeatKeyboardClick = false;
            this.xbtnOK.RepeatMouseClick = false;
            this.xbtnOK.Size = new System.Drawing.Size(75, 32);
            this.xbtnOK.TabIndex = 1;
            this.xbtnOK.Text = Properties.Resources.ABOUT_OK;
            this.xbtnOK.UseVisualStyleBackColor = true;
            this.xbtnOK.Click += new System.EventHandler(this.xbtnOK_Click);
            // 
            // PreferencesDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(224, 224, 224);
            this.CancelButton = this.xbtnCancel;
            this.ClientSize = new System.Drawing.Size(488, 386);
            this.Controls.Add(this.navigableZone);
            this.Name = "PreferencesDialogView";
            this.Text = "PreferencesDialogView";
            this.navigableZone.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
//-----------------------


        //membervariables
//-----------------------
        private IWorkContext workContext;
        /// <summary>
        /// Its ViewID is the one used to fetch the controller in initializeTabView.
        /// </summary>
        private WorkspaceBuilder formWorkspaceBuilder;

        /// <summary>
        /// Static, so it is shared by all instances and points at the most recently built dialog's
        /// workspace root.
        /// </summary>
        public static IWorkspaceRoot PreferenceDialogWorkspaceRoot;
        private PresenterAndPageBuilder<PreferenceIdentificationMvpPresenter, PreferenceIdentificationView> preferenceIdentification;
        private PresenterAndPageBuilder<GeneralMvpPresenter, GeneralView> general;
        private PresenterAndPageBuilder<PreferencesFileNameMvpPresenter, PreferencesFileNameView> fileNameView;
        /// <summary>
        /// Loads and selects tab views; it is set at the end of initializeTabView.
        /// </summary>
        private IWorkspaceController controller;
        private ViewID preferenceGeneralViewID;
        private ViewID preferenceIdentificationViewID;
        private ViewID preferenceFileNameViewID;
        /// <summary>
        /// Null unless the power-meter plug supplied a tab.
        /// </summary>
        private TabViewObject powermeterPreferencesObject;
        private PreferenceModel preferenceModel;
        private ApplicationInfoServices applicationInfoServices;
        /// <summary>
        /// True after a successful Apply; cleared when SetApplyButton enables Apply.
        /// </summary>
        private bool isApplied;
        private PresenterAndPageBuilder<PreferencesReportMvpPresenter, PreferencesReportView> reportView;
        private ViewID preferenceReportViewID;
//-----------------------
    }
}
