/*
 * Hosts a settings dialog whose tabs (link definition, test point thresholds, element thresholds
 * and, when a power meter plug exists, a power meter threshold page) are registered as view
 * builders in this form's workspace. The constructor registers the builders and picks the button
 * set, OnLoad loads the pages through the workspace controller and reopens the tab remembered from
 * the last close, and FormClosing stores the selected tab again. OK saves the three built-in tabs
 * in a fixed order, stops at the first failure and brings that tab to the front. Only when every
 * save succeeds is the preference model copied into the measure model and the dialog closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public class AnalysisSetupDialogView : WorkspaceForm
    {
        /// <summary>
        /// Static, so each new dialog overwrites it with its own workspace root; initializeTabView
        /// reads it, so it must be assigned before that call.
        /// </summary>
        public static IWorkspaceRoot analysisSetupDialogWorkspaceRoot;
        private IWorkContext workContext;
        private WorkspaceBuilder formWorkspaceBuilder;
        private PresenterAndPageBuilder<SettingsLinkDefinitionMvpPresenter, AnalysisSetupLinkDefinitionView> linkDefinition;
        private PresenterAndPageBuilder<SettingsElementThresholdMvpPresenter, AnalysisSetupElementThresholdView> elementThreshold;
        private PresenterAndPageBuilder<SettingsLinkThresholdsMvpPresenter, AnalysisSetupLinkThresholdView> linkThresholds;

        private ViewID linkDefinitionViewID;
        private ViewID elementThresholdViewID;
        private ViewID linkThresholdsViewID;
        private IWorkspaceController controller;
        private ApplicationInfoServices applicationInfoServices;
        /// <summary>
        /// Stays null when no power meter plug was found during initializeTabView; OnLoad reads it
        /// only when the plug is present.
        /// </summary>
        private TabViewObject powermeterThresholdObject;

        public AnalysisSetupDialogView(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder, Boolean closeBtnVisible)
            : base(workContext, formWorkspaceBuilder)
        {
            // Must precede initializeTabView, which passes this static root's
            // ZoneActivationManager to the power meter plug.
            analysisSetupDialogWorkspaceRoot = this.WorkspaceRoot;
            this.workContext = workContext;
            this.formWorkspaceBuilder = formWorkspaceBuilder;
            // Creates the buttons and zone, so it must run before setButtonVisibility and the text
            // assignments below.
            InitializeComponent();
            initializeTabView();
            setButtonVisibility(closeBtnVisible);
            xbtnOK.Text = Properties.Resources.ABOUT_OK;
            xbtnCancel.Text = Properties.Resources.BTN_CANCEL;
            xbtnClose.Text = Properties.Resources.TC_CLOSE;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            applicationInfoServices = workContext.Services.GetService<ApplicationInfoServices>();
            this.FormClosing += new FormClosingEventHandler(AnalysisSetupDialogView_FormClosing);
            // The designer sets xbtnCancel as the form's cancel button; in Close-only mode that
            // button is hidden, so the visible Close button takes its place.
            if (closeBtnVisible)
            {
                this.CancelButton = xbtnClose;
            }
            navigableZone.CausesValidation = true;
        }

        /// <summary>
        /// Two exclusive modes: a lone Close button, or the OK and Cancel pair.
        /// </summary>
        private void setButtonVisibility(Boolean closeBtnVisible)
        {
            if (closeBtnVisible)
            {
                xbtnOK.Visible = false;
                xbtnCancel.Visible = false;
                xbtnClose.Visible = true;
            }
            else
            {
                xbtnOK.Visible = true;
                xbtnCancel.Visible = true;
                xbtnClose.Visible = false;
            }
        }

        private void initializeTabView()
        {
            // The IDs are kept in fields because saveSetup and OnLoad load the same pages again
            // through the controller.
            linkDefinitionViewID = new ViewID(typeof(AnalysisSetupLinkDefinitionView), 1);
            elementThresholdViewID = new ViewID(typeof(AnalysisSetupElementThresholdView), 1);
            linkThresholdsViewID = new ViewID(typeof(AnalysisSetupLinkThresholdView), 1);

            // Tabs are registered in this order; each TabViewInfo carries the resource title shown
            // for the tab.
            linkDefinition = new PresenterAndPageBuilder<SettingsLinkDefinitionMvpPresenter, AnalysisSetupLinkDefinitionView>(workContext, linkDefinitionViewID, true);
            WorkspaceRoot.ViewRegistration.Add(linkDefinition, new TabViewInfo(Properties.Resources.TC_LINK_DEFINITION, string.Empty, 1));

            linkThresholds = new PresenterAndPageBuilder<SettingsLinkThresholdsMvpPresenter, AnalysisSetupLinkThresholdView>(workContext, linkThresholdsViewID, true);
            WorkspaceRoot.ViewRegistration.Add(linkThresholds, new TabViewInfo(Properties.Resources.TC_TEST_POINT_THRESHOLDS, string.Empty, 1));

            elementThreshold = new PresenterAndPageBuilder<SettingsElementThresholdMvpPresenter, AnalysisSetupElementThresholdView>(workContext, elementThresholdViewID, true);
            WorkspaceRoot.ViewRegistration.Add(elementThreshold, new TabViewInfo(Properties.Resources.TC_ELEMENT_THRESHOLDS, string.Empty, 3));

            // The power meter page is optional; without the plug the dialog shows only the three
            // built-in tabs.
            IPlugService thresholdPlug = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
            if (thresholdPlug != null)
            {
                powermeterThresholdObject = thresholdPlug.GetPowerMeterThresholdTabPage(analysisSetupDialogWorkspaceRoot.ZoneActivationManager);
                this.WorkspaceRoot.ViewRegistration.Add(powermeterThresholdObject.ViewBuilder, powermeterThresholdObject.TabViewInfo);
                ((IThresholdService)thresholdPlug).CloseButton = this.xbtnCancel;
            }

            // Fetched after every builder is registered; loadView, OnLoad and FormClosing all rely
            // on this controller.
            this.controller = this.WorkspaceRoot.RegisteredWorkspaceProvider.GetController(formWorkspaceBuilder.ViewID);

        }

        /// <summary>
        /// Returns false without saving when presenter is null, because allDone starts false. An
        /// error message is shown whenever Save returns one, even if Save also reported success. On
        /// failure the tab is loaded and its presenter focused so the user lands on the faulty
        /// input.
        /// </summary>
        private Boolean saveDataOfTab(IMvpPresenter presenter, ViewID viewID)
        {
            Boolean allDone = false;
            String errorMessage = string.Empty;
            if (presenter != null)
            {                
                DialogResult dr;
                allDone = presenter.Save(out errorMessage, out dr);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
                }
                if (!allDone)
                {
                    loadView(viewID);
                    presenter.SetFocus();
                }
            }

            return allDone;
        }

        /// <summary>
        /// Saves link definition, then link thresholds, then element thresholds; each later tab is
        /// skipped once valid is false. A tab whose presenter was never created is loaded first so
        /// it has one to save; the power meter page is not saved here.
        /// </summary>
        private Boolean saveSetup()
        {
            Boolean valid = true;

            if (this.linkDefinition.Presenter == null)
            {
                loadView(linkDefinition.ViewID);
            }
            valid = saveDataOfTab(this.linkDefinition.Presenter, this.linkDefinition.ViewID);

            if (valid)
            {
                if (this.linkThresholds.Presenter == null)
                {
                    loadView(linkThresholds.ViewID);
                }

                valid = saveDataOfTab(this.linkThresholds.Presenter, this.linkThresholds.ViewID);
            }

            if (valid)
            {
                if (this.elementThreshold.Presenter == null)
                {
                    loadView(elementThreshold.ViewID);
                }

                valid = saveDataOfTab(this.elementThreshold.Presenter, this.elementThreshold.ViewID);
            }

            return valid;
        }

        private void loadView(ViewID viewID)
        {
            this.controller.LoadView(viewID);
        }

        /// <summary>
        /// Closes the dialog only when Cancel holds focus, and returns that same focus state to the
        /// caller.
        /// </summary>
        public Boolean CloseForCancelValidation()
        {
            if (xbtnCancel.Focused)
            {
                Close();
            }
            return xbtnCancel.Focused;
        }


        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            // The width and height come from resource strings; Convert.ToInt32 throws if they are
            // not numeric.
            return new Rectangle(4, 0, Convert.ToInt32(Properties.Resources.TestConfigurationTabViewWidth), Convert.ToInt32(Properties.Resources.TestConfigurationTabViewHeight));
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Pages are loaded last to first, so link definition ends up selected unless a
            // remembered tab follows.
            if (workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug != null)
            {
                controller.LoadView(this.powermeterThresholdObject.PageViewID);
            }
            controller.LoadView(elementThresholdViewID);
            controller.LoadView(linkThresholdsViewID);
            controller.LoadView(linkDefinitionViewID);

            // show the last activated tab when AnalysisSetupDialog gets opened
            if (this.applicationInfoServices.LastActivatedAnalysisSetupView != null)
            {
                // Restores the tab saved by AnalysisSetupDialogView_FormClosing on the previous
                // close.
                this.WorkspaceRoot.ViewActivation.LoadView(this.applicationInfoServices.LastActivatedAnalysisSetupView);
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Runs on every activation, so keyboard zone navigation restarts at the first zone
            // each time the dialog regains focus.
            this.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            this.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Set priority of navigable zone at 3
            navigableZone.ZonePriority = 3;
            // Joins the button zone to this workspace's activation manager so arrow key navigation
            // can reach the buttons.
            navigableZone.ZoneActivationManager = this.WorkspaceRoot.ZoneActivationManager;
        }


        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Space on any of the three buttons is consumed by returning true, so it never clicks
            // them.
            if (keyData == Keys.Space)
            {
                if (ActiveControl == xbtnOK || ActiveControl == xbtnCancel || ActiveControl == xbtnClose)
                {
                    return true;
                }
            }
            else if (keyData == Keys.Escape)
            {
                // Escape on a button closes the form, and the key is still passed to the base
                // handler afterwards.
                if (ActiveControl == xbtnOK || ActiveControl == xbtnCancel || ActiveControl == xbtnClose)
                {
                    Close();
                }

            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #region Controls events handling

        private void xbtnOK_Click(object sender, EventArgs e)
        {
            MeasurementSettingsModel measurementSettingsModel = MeasurementSettingsModel.GetInstance(workContext);

            // The presenter registration with null is paired with the UnRegisterMvpPresenter call
            // after saveSetup, with a wait cursor shown in between.
            measurementSettingsModel.RegisterMvpPresenter(null);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            bool isAllDataSaved = saveSetup();
            measurementSettingsModel.UnRegisterMvpPresenter(null);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (isAllDataSaved)
            {
                // Copies the current preference model into the measure model only after all tabs
                // saved.
                workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().Preference.Value = workContext.Services.GetService<IAppPreferenceModel>();
                Close();
            }

        }

        private void xbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void xbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AnalysisSetupDialogView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Records the selected tab for OnLoad to restore the next time the dialog opens.
            applicationInfoServices.LastActivatedAnalysisSetupView = this.controller.SelectedView;
        }

        #endregion

        #region CreateControl

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Any exception raised while disposing is caught and ignored.
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AnalysisSetupDialogView));
            this.navigableZone = new NavigableZone();
            this.xbtnCancel = new XButton();
            this.xbtnClose = new XButton();
            this.xbtnOK = new XButton();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.AccessibleDescription = null;
            this.navigableZone.AccessibleName = null;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.navigableZone.BackgroundImage = null;
            this.navigableZone.Controls.Add(this.xbtnCancel);
            this.navigableZone.Controls.Add(this.xbtnClose);
            this.navigableZone.Controls.Add(this.xbtnOK);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Font = null;
            this.navigableZone.HighlightColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.ZoneNavigationEnabled = true;
            // 
            // xbtnCancel
            // 
            this.xbtnCancel.AccessibleDescription = null;
            this.xbtnCancel.AccessibleName = null;
            resources.ApplyResources(this.xbtnCancel, "xbtnCancel");
            this.xbtnCancel.AvsRegistrationName = null;
            this.xbtnCancel.BackgroundImage = null;
            this.xbtnCancel.CausesValidation = false;
            this.xbtnCancel.DialogResult = DialogResult.Cancel;
            this.xbtnCancel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnCancel.Name = "xbtnCancel";
            this.xbtnCancel.RepeatKeyboardClick = false;
            this.xbtnCancel.RepeatMouseClick = false;
            this.xbtnCancel.UseVisualStyleBackColor = true;
            this.xbtnCancel.Click += new EventHandler(this.xbtnCancel_Click);
            // 
            // xbtnClose
            // 
            this.xbtnClose.AccessibleDescription = null;
            this.xbtnClose.AccessibleName = null;
            resources.ApplyResources(this.xbtnClose, "xbtnClose");
            this.xbtnClose.AvsRegistrationName = null;
            this.xbtnClose.BackgroundImage = null;
            this.xbtnClose.CausesValidation = false;
            this.xbtnClose.DialogResult = DialogResult.Cancel;
            this.xbtnClose.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnClose.Name = "xbtnClose";
            this.xbtnClose.RepeatKeyboardClick = false;
            this.xbtnClose.RepeatMouseClick = false;
            this.xbtnClose.UseVisualStyleBackColor = true;
            this.xbtnClose.Click += new EventHandler(this.xbtnClose_Click);
            // 
            // xbtnOK
            // 
            this.xbtnOK.AccessibleDescription = null;
            this.xbtnOK.AccessibleName = null;
            resources.ApplyResources(this.xbtnOK, "xbtnOK");
            this.xbtnOK.AvsRegistrationName = null;
            this.xbtnOK.BackgroundImage = null;
            this.xbtnOK.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnOK.Name = "xbtnOK";
            this.xbtnOK.RepeatKeyboardClick = false;
            this.xbtnOK.RepeatMouseClick = false;
            this.xbtnOK.UseVisualStyleBackColor = true;
            this.xbtnOK.Click += new EventHandler(this.xbtnOK_Click);
            // 
            // AnalysisSetupDialogView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BackgroundImage = null;
            this.CancelButton = this.xbtnCancel;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Icon = null;
            this.Name = "AnalysisSetupDialogView";
            this.navigableZone.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private NavigableZone navigableZone;
        private XButton xbtnOK;
        /// <summary>
        /// Public so the power meter threshold service can be handed this button in
        /// initializeTabView.
        /// </summary>
        public XButton xbtnCancel;
        private XButton xbtnClose;
        private IContainer components;


        #endregion
    }
}
