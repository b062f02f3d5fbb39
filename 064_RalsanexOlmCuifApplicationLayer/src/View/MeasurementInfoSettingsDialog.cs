/*
 * Runs a modal-style workspace form whose tabs edit measurement information settings, with link
 * definition and link, element and power meter thresholds. The constructor records which OLM and
 * PM tab groups are wanted and registers a presenter/page builder for each one. It then takes the
 * workspace controller for the form. OnLoad loads the registered views and brings forward the view
 * that was active when a dialog was last closed. That view is saved into ApplicationInfoServices
 * from the FormClosing handler. Escape and the close button both close the form, and Space on a
 * focused close button is consumed by the dialog.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using System;
using System.Drawing;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// MeasurementInfoSeetingsDialogView UI class.
    /// </summary>
    public partial class MeasurementInfoSettingsDialog : WorkspaceForm
    {
        #region Field

        // Workspace Root
        public static IWorkspaceRoot MeasurementInfoSettingsDialogWorkspaceRoot = null;
        
        // Workcontext
        private IWorkContext workContext;

        // Form WorkSpace builder for initialization of Measurement Information
        private WorkspaceBuilder formWorkspaceBuilder;

        // View pages and mvp view
        private PresenterAndPageBuilder<MeasurementInfoLinkDefinitionMvpPresenter, MeasurementInfoSettingsLinkDefinitionView> linkDefinition;
        private PresenterAndPageBuilder<MeasurementInfoLinkThresholdMvpPresenter, MeasurementInfoSettingsLinkThresholdView> linkThresholds;
        private PresenterAndPageBuilder<MeasurementInfoElementThresholdMvpPresenter, MeasurementInfoSettingsElementThresholdView> elementThreshold;
        /// <summary>
        /// The three link-related builders are created only when the OLM flag is set, and this one
        /// only when the PM flag is set; otherwise they stay null.
        /// </summary>
        private PresenterAndPageBuilder<MeasurementInfoPMThresholdMvpPresenter, MeasurementInfoSettingsPMThresholdView> pmThreshold;

        // Tab view ID
        private ViewID linkDefinitionViewID;
        private ViewID linkThresholdsViewID;
        private ViewID elementThresholdViewID;
        /// <summary>
        /// Each ID is built with instance number 1, and only for the tab group its flag enables.
        /// </summary>
        private ViewID pmThresholdViewID;

        // Workspace controller
        private IWorkspaceController controller;

        // Service declaration
        private ApplicationInfoServices applicationInfoServices;

        // Determine product specification flag
        private bool activateOLMMeasurementViews;
        /// <summary>
        /// Both flags are copied from the constructor arguments and read in initializeTabView and
        /// OnLoad.
        /// </summary>
        private bool activatePMMeasurementViews;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="formWorkspaceBuilder"></param>
        /// <param name="isOLMMeasurementViewActivate"></param>
        /// <param name="isPMMeasurementViewActivate"></param>
        public MeasurementInfoSettingsDialog(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder, bool isOLMMeasurementViewActivate, bool isPMMeasurementViewActivate)
            : base(workContext,formWorkspaceBuilder)
        {
            // The static field is overwritten by every new dialog, so it refers to the root of the
            // most recently constructed one.
            MeasurementInfoSettingsDialogWorkspaceRoot = base.WorkspaceRoot;

            // Initialize member variables
            this.workContext = workContext;
            this.formWorkspaceBuilder = formWorkspaceBuilder;
            // The flags must be stored before initializeTabView runs, because it reads them to
            // decide which tabs to register.
            this.activateOLMMeasurementViews = isOLMMeasurementViewActivate;
            this.activatePMMeasurementViews = isPMMeasurementViewActivate;

            // Initialize component
            InitializeComponent();

            // Initialize tab views
            initializeTabView();

            // Set after InitializeComponent, which creates xbtnClose and applies its resources.
            xbtnClose.Text = Properties.Resources.TC_CLOSE;         

            // Locate dialog center of parent window
            base.StartPosition = FormStartPosition.CenterParent;
            base.ShowInTaskbar = false;

            // Initialize service
            applicationInfoServices = workContext.Services.GetService<ApplicationInfoServices>();

            // Event handler registration
            this.FormClosing += new FormClosingEventHandler(MeasurementInfoSettingsDialogView_FormClosing);

        }

        /// <summary>
        /// initializeTabView
        /// </summary>
        private void initializeTabView()
        {
            // Registers each tab with its resource title, and takes the controller only after
            // registration. The controller comes from the form builder's ViewID.
            if (activateOLMMeasurementViews)
            {
                linkDefinitionViewID = new ViewID(typeof(MeasurementInfoSettingsLinkDefinitionView), 1);
                elementThresholdViewID = new ViewID(typeof(MeasurementInfoSettingsElementThresholdView), 1);
                linkThresholdsViewID = new ViewID(typeof(MeasurementInfoSettingsLinkThresholdView), 1);

                linkDefinition = new PresenterAndPageBuilder<MeasurementInfoLinkDefinitionMvpPresenter, MeasurementInfoSettingsLinkDefinitionView>(workContext, linkDefinitionViewID, true);
                WorkspaceRoot.ViewRegistration.Add(linkDefinition, new TabViewInfo(Properties.Resources.TC_LINK_DEFINITION, string.Empty, 1));

                linkThresholds = new PresenterAndPageBuilder<MeasurementInfoLinkThresholdMvpPresenter, MeasurementInfoSettingsLinkThresholdView>(workContext, linkThresholdsViewID, true);
                WorkspaceRoot.ViewRegistration.Add(linkThresholds, new TabViewInfo(Properties.Resources.TC_TEST_POINT_THRESHOLDS, string.Empty, 1));

                elementThreshold = new PresenterAndPageBuilder<MeasurementInfoElementThresholdMvpPresenter, MeasurementInfoSettingsElementThresholdView>(workContext, elementThresholdViewID, true);
                WorkspaceRoot.ViewRegistration.Add(elementThreshold, new TabViewInfo(Properties.Resources.TC_ELEMENT_THRESHOLDS, string.Empty, 1));
            }

            if (activatePMMeasurementViews)
            {
                pmThresholdViewID = new ViewID(typeof(MeasurementInfoSettingsPMThresholdView), 1);
                pmThreshold = new PresenterAndPageBuilder<MeasurementInfoPMThresholdMvpPresenter, MeasurementInfoSettingsPMThresholdView>(workContext, pmThresholdViewID, true);
                WorkspaceRoot.ViewRegistration.Add(pmThreshold, new TabViewInfo(Properties.Resources.TC_POWER_METER_THRESHOLDS, string.Empty, 1));
            }

            controller = base.WorkspaceRoot.RegisteredWorkspaceProvider.GetController(formWorkspaceBuilder.ViewID);
        }

        /// <summary>
        /// Workspace view bounds.
        /// </summary>
        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            // The width and height are read from resource strings with Convert.ToInt32, so those
            // resources must hold integer text.
            return new Rectangle(4, 0, System.Convert.ToInt32(Properties.Resources.TestConfigurationTabViewWidth), System.Convert.ToInt32(Properties.Resources.TestConfigurationTabViewHeight));
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Loading the power meter offset view, will draw the power meter bounds.
            if (activatePMMeasurementViews)
            {
                // Loads the PM view first, then the element threshold, link threshold and link
                // definition views.
                controller.LoadView(pmThresholdViewID);
            }
            if (activateOLMMeasurementViews)
            {
                controller.LoadView(elementThresholdViewID);
                controller.LoadView(linkThresholdsViewID);
                // A view saved from an earlier dialog is reloaded only if this controller has it
                // registered. This matters when the new dialog was built with different flags.
                controller.LoadView(linkDefinitionViewID);
            }
            // Loaded last activated view to be on front.
            if (applicationInfoServices.LastActivatedMesurementInfoView != null && controller.GetRegisteredViews().Contains(applicationInfoServices.LastActivatedMesurementInfoView))
                base.WorkspaceRoot.ViewActivation.LoadView(applicationInfoServices.LastActivatedMesurementInfoView);
        }


        /// <summary>
        /// <see cref="Form.OnActivated"/>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Each time the form is activated, zone navigation is enabled and the first zone
            // becomes active.
            this.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            this.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }


        /// <summary>
        /// <see cref="Control.OnCreateControl"/>
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The zone gets priority 3 and uses this form's own workspace zone activation manager.
            this.navigableZone.ZonePriority = 3;
            this.navigableZone.ZoneActivationManager = this.WorkspaceRoot.ZoneActivationManager;
        }



        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Space)
            {
                // If the close button has focus, do not re-route the Spacebar to MainMenu.
                // MainMenu will treat this as a shortcut; but this does not apply to buttons.
                if (this.ActiveControl == xbtnClose)
                    return true; // Do not call base, we do not want it to propagate the space to MainMenu's shortcut.
            }
            else if (keyData == Keys.Escape)
            {
                // Escape closes the form and is then still passed on to the base key processing.
                Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void xbtnClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which records the selected tab.
            this.Close();
        }

        private void MeasurementInfoSettingsDialogView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the controller's selected view so the next OnLoad can bring it forward again.
            applicationInfoServices.LastActivatedMesurementInfoView = controller.SelectedView;
        }
    }
}
