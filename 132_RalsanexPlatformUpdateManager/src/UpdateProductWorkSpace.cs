/*
 * Hosts a six-step update wizard in a form: baseline selection, product selection, confirmation,
 * EULA, progress and finish. Each step is a page registered with the workspace controller and
 * loaded by ViewID. Construction registers a new ProductWizardService under a fixed name, builds
 * the pages, and may skip the baseline step on its own when only one baseline applies. Next and
 * Back clicks, and ClickNext events raised by the service, all go through NavigateView, which
 * loads a page, moves the step counter and then calls UpdateWizardControls to set button state.
 * FormClosing undoes the registrations, subscriptions and counters set up by the constructor,
 * OnLoad and OnShown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Form class to implemeting the  Update Manager wizard.
    /// </summary>
    public class UpdateProductWorkSpace : SingleWorkspaceForm
    {
        #region--Variables--

        /// <summary>
        /// Step indices used as switch labels in NavigateView. They match the positions of the
        /// ViewIDs added to m_listViewID in InitializeWizardView.
        /// </summary>
        private const int UpdateToolBoxBaselineSelectionView = 0, UpdateSelectionView = 1, UpdateConfirmationView = 2, EULAView = 3, UpdateProgressionView = 4, UpdateFinishView = 5;
        private readonly WorkspaceBuilder m_workspaceBuilder = null;
        private readonly IAppGlobalSettingService globalSettingService;
        private IProductWizardService productWizardService = null;
        /// <summary>
        /// Step counter, not always the index of the loaded page. When no product pack is selected,
        /// confirmation jumps straight to the progression page while this counter only rises to 3.
        /// As a result, every later step is one lower than the page shown.
        /// </summary>
        private int m_currentWizardView;
        /// <summary>
        /// ViewIDs in step order, so m_listViewID[n] is the page for step n when passed to
        /// Controller.LoadView.
        /// </summary>
        List<ViewID> m_listViewID = null;
        /// <summary>
        /// .Net container of all controls.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private XButton m_btnCancel;
        private XButton m_btnNext;
        private XButton m_btnBack;
        /// <summary>
        /// Set before an automatic advance from the baseline step, but m_btnNext_Click clears it
        /// straight away. Only m_back then decides the Back state on the product step.
        /// </summary>
        private bool m_directSelectionWindow;
        /// <summary>
        /// Once true, UpdateWizardControls keeps Back disabled on the product selection step while
        /// m_directSelectionWindow is false.
        /// </summary>
        private bool m_back;
        private XLabel m_lblWizardStep;
        /// <summary>
        /// Mirrors the latest NextButtonStatus request from the service. While set,
        /// UpdateWizardControls keeps Next disabled whatever its other rules say. NavigateView
        /// clears it on every move.
        /// </summary>
        private bool m_msiNotAvailableDependancy;
        private bool m_isBaseLineView;
        private bool m_isProductSelectionView;
        private bool m_isSingleVersion;
        /// <summary>
        /// Set true when any selected product is a product pack, which routes confirmation through
        /// the EULA page. Nothing in this form sets it back to false.
        /// </summary>
        private bool isProductPackPresent;
        /// <summary>
        /// Result of SingleBaseLine: 0 for no baselines, 1 when the baseline step was skipped, 2
        /// when the user must choose.
        /// </summary>
        private int m_NoofBaselines;
        

        #endregion

        #region --Constructor--

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="formWorkspaceBuilder"></param>
        public UpdateProductWorkSpace(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            // Must run before InitializeWizardView and SingleBaseLine, which both use
            // productWizardService.
            RegisterWizardService();
            m_workspaceBuilder = formWorkspaceBuilder;
            IsBaselineView = false;
            // Creates the buttons and step label. It must run before InitializeWizardView writes
            // the label and before any automatic navigation.
            InitializeComponent();
            // Sizes and places the hosted page area of the base workspace above the button row at
            // y 352.
            WorkspaceView.GetControl().Size = new System.Drawing.Size(508, 295);
            WorkspaceView.GetControl().Location = new System.Drawing.Point(2, 42);
            // Must be resolved before SingleBaseLine, which compares baselines against
            // CurrentBaseLineVersion.
            globalSettingService = base.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService) as IAppGlobalSettingService;
            InitializeWizardView();
            // Only informs the user; the wizard still opens.
            if (globalSettingService.IsInCompatibleProductPresent)
            {
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Properties.Resources.General_NewUM1 + System.Environment.NewLine + Properties.Resources.General_NewUM2, Properties.Resources.ConfirmationView_InCompatibleVersionMessage, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
            }
            // May already navigate to the product selection step, so the pages, label and service
            // must be ready by this point.
            m_NoofBaselines = SingleBaseLine();

            // Sets button state for whichever step is current after any automatic advance.
            UpdateWizardControls();

            // Paired with EnableRefreshView in FormClosing. View refresh stays off for as long as
            // this wizard is open.
            globalSettingService.DisableRefreshView();

            // These handlers are attached only after SingleBaseLine. Events raised during an
            // automatic advance in construction therefore do not reach them.
            this.productWizardService.ClickNext += new EventHandler(ManageConfigurationDataModel_ClickNext);
            this.productWizardService.UpdateCompletion += new EventHandler<UpdateCompletionStatuseventArg>(ManageConfigurationDataModel_UpdateCompletion);
            // Lets the form see key presses before the focused child control, so F1 works from
            // anywhere in the wizard.
            this.KeyPreview = true;
            this.KeyUp += new KeyEventHandler(UpdateProductWorkSpace_KeyUp);
            productWizardService.NextButtonStatus += new EnableButtonDelegate(productWizardService_NextButtonStatus);
            productWizardService.BackButtonStatus += new EnableButtonDelegate(productWizardService_BackButtonStatus);
            FormClosing += new FormClosingEventHandler(UpdateProductWorkSpace_FormClosing);
        }

        #endregion

        #region-- Private Methods---

        /// <summary>
        /// Method to handle cancel click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UpdateProductWorkSpace_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during the progression step does not close the form. It sets CancelRequested
            // on the service, keeps the form open and disables Cancel. The form closes only once
            // the service reports CancelConfirmed.
            if (m_currentWizardView == 4 && productWizardService.CancelConfirmed == false)
            {
                this.productWizardService.CancelRequested = true;
                e.Cancel = true;
                m_btnCancel.Enabled = false;
                m_btnCancel.Text = Properties.Resources.btnCancel;
                return;
            }
            //adding condition for disabling cancel button in eulaView
            if (m_currentWizardView == EULAView && productWizardService.CancelConfirmed == false && !isProductPackPresent)
            {
                this.productWizardService.CancelRequested = true;
                e.Cancel = true;
                m_btnCancel.Enabled = false;
                m_btnCancel.Text = Properties.Resources.btnCancel;
                return;
            }
            // Detaches itself so the teardown below runs only once, even if closing is triggered
            // again.
            this.FormClosing -= new FormClosingEventHandler(UpdateProductWorkSpace_FormClosing);
            m_btnCancel.Text = Properties.Resources.FinishView_Finish;
            m_btnNext.Enabled = false;
            // Resets the cancel handshake flags on the service before it is unregistered.
            this.productWizardService.CancelRequested = false;
            this.productWizardService.CancelConfirmed = false;
            globalSettingService.Fire_RefreshMainView();
            // Balances IncrementWizardCount in OnLoad.
            globalSettingService.DecrementWizardCount();
            // Removes the same three button IDs that OnShown registered, between
            // BeginUnregistration and EndUnregistration.
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnBack.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnNext.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnCancel.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
            // Removes one subscription of each handler added in the constructor.
            this.productWizardService.ClickNext -= new EventHandler(ManageConfigurationDataModel_ClickNext);
            this.productWizardService.UpdateCompletion -= new EventHandler<UpdateCompletionStatuseventArg>(ManageConfigurationDataModel_UpdateCompletion);
            productWizardService.NextButtonStatus -= new EnableButtonDelegate(productWizardService_NextButtonStatus);
            productWizardService.BackButtonStatus -= new EnableButtonDelegate(productWizardService_BackButtonStatus);
            globalSettingService.EnableRefreshView();
            // Removes the service registered by the constructor under UpdateProductService, so a
            // later wizard can register a new one.
            UnRegisterWizardService();
            // Passes the same event arguments on to the base closing handling once teardown is
            // done.
            base.OnClosing(e);
        }

        /// <summary>
        /// Lets the hosted pages, through the service, enable or disable Back directly.
        /// </summary>
        void productWizardService_BackButtonStatus(EnableButtonEventArg arg)
        {
            m_btnBack.Enabled = arg.EnableStatus;
        }

        /// <summary>
        /// Besides setting Next, it records a disable request so later UpdateWizardControls calls
        /// do not re-enable Next.
        /// </summary>
        void productWizardService_NextButtonStatus(EnableButtonEventArg arg)
        {
            m_btnNext.Enabled = arg.EnableStatus;
            m_msiNotAvailableDependancy = !arg.EnableStatus;
        }

        /// <summary>
        /// Method to register the wizard service.
        /// </summary>
        private void RegisterWizardService()
        {
            // A new service per wizard instance. Pages can resolve it from the work context by the
            // UpdateProductService name.
            productWizardService = new ProductWizardService();
            WorkContext.Services.RegisterService(productWizardService, typeof(IProductWizardService), UpdateManagerUIConstants.ServiceNames.UpdateProductService);
        }

        /// <summary>
        /// Method to register the wizard service.
        /// </summary>
        private void UnRegisterWizardService()
        {
            WorkContext.Services.UnregisterService(UpdateManagerUIConstants.ServiceNames.UpdateProductService);
        }

        /// <summary>
        /// Method to check how many baselines are there, this method will work only if we do not have service pack deliveries
        /// </summary>
        /// <returns></returns>
        private int SingleBaseLine()
        {
            // Chooses the starting step. With no baselines it returns 0 and stays on the baseline
            // step with Next disabled. When exactly one baseline is returned and it equals the
            // current version, or no version is installed yet (0), that baseline is selected and
            // the wizard advances at once. Otherwise the remaining case counts the baselines that
            // have product updates.
            IUpdateProducts updateProducts = UpdateProductsWrapper.GetInstance();
            IBaseLineInformation[] baseLines = updateProducts.GetBaseLinesForUpdates();


            if (baseLines != null && baseLines.Length > 0)
            {
                if (baseLines.Length == 1 && baseLines[0].BaseLineVersion == globalSettingService.CurrentBaseLineVersion)
                {
                    productWizardService.SelectedBaseLineInfo.BaseLineVersion = baseLines[0].BaseLineVersion;
                    isSingleVersion = true;
                    this.m_directSelectionWindow = true;
                    this.m_back = true;
                    // Advances to product selection as if Next were clicked. This goes through
                    // NavigateView and updates the buttons.
                    m_btnNext_Click(this, EventArgs.Empty);
                    return 1;
                }
                else if (globalSettingService.CurrentBaseLineVersion == 0 && baseLines.Length == 1)
                {
                    productWizardService.SelectedBaseLineInfo.BaseLineVersion = baseLines[0].BaseLineVersion;
                    this.m_directSelectionWindow = true;
                    isSingleVersion = true;
                    this.m_back = true;
                    m_btnNext_Click(this, EventArgs.Empty);
                    return 1;
                }
                else
                {
                    // Counts the baselines that have at least one product update.
                    // SelectedBaseLineInfo keeps the last such baseline. For example, with three
                    // baselines where only the second has updates, count is 1, the second is
                    // selected and the step is skipped.
                    int count = 0;
                    IsBaselineView = true;
                    isSingleVersion = false;
                    foreach (IBaseLineInformation baseline in baseLines)
                    {
                        IProductInformation[] products = updateProducts.GetAllSoftwareProductUpdates(globalSettingService.ShowRecentProducts, baseline.BaseLineVersion, false);
                        if (products.Length > 0)
                        {
                            count++;
                            productWizardService.SelectedBaseLineInfo.BaseLineVersion = baseline.BaseLineVersion;
                        }
                    }

                    // With zero or one baseline having updates there is nothing to choose, so the
                    // wizard advances automatically. With two or more it returns 2 and the user
                    // picks on the baseline step.
                    if (count <= 1)
                    {
                        this.m_directSelectionWindow = true;
                        isSingleVersion = true;
                        this.m_back = true;
                        m_btnNext_Click(this, EventArgs.Empty);
                        return 1;
                    }
                    return 2;
                }
            }
            else
            {
                return 0;
            }
        }


        void UpdateProductWorkSpace_KeyUp(object sender, KeyEventArgs e)
        {
            // F1 opens the help page through the help activation service, provided the work
            // context is still set.
            if (e.KeyCode == Keys.F1 && WorkContext != null)
            {
                WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        /// <summary>
        /// Method to handle update completion.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ManageConfigurationDataModel_UpdateCompletion(object sender, UpdateCompletionStatuseventArg e)
        {
            // Displays the installation status.
            m_lblWizardStep.Text = e.HeadingStatus;
            // The service supplies both texts, so the heading and the Cancel/Finish caption
            // reflect the installation result.
            m_btnCancel.Text = e.CancelCaption;
        }

        /// <summary>
        /// Method to handle next click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ManageConfigurationDataModel_ClickNext(object sender, EventArgs e)
        {
            // Detaches itself while it navigates, so a ClickNext raised by a page during that
            // navigation is not handled again within it. The finally block re-attaches it even if
            // navigation throws.
            this.productWizardService.ClickNext -= new EventHandler(ManageConfigurationDataModel_ClickNext);
            try
            {
                m_btnNext_Click(sender, e);
            }
            finally
            {
                this.productWizardService.ClickNext += new EventHandler(ManageConfigurationDataModel_ClickNext);
            }
        }

        /// <summary>
        /// Method to intioalize the wizard view.
        /// </summary>
        private void InitializeWizardView()
        {
            // Starts at the baseline selection step. The pages are only registered here; none is
            // loaded.
            m_currentWizardView = 0;
            m_listViewID = new List<ViewID>();
            m_listViewID.Add(new ViewID(typeof(UpdateToolBoxBaselineSelectionView), 0));
            m_listViewID.Add(new ViewID(typeof(UpdateSelectionView), 1));
            m_listViewID.Add(new ViewID(typeof(UpdateConfirmationView), 2));
            m_listViewID.Add(new ViewID(typeof(UpdateEULAViews), 3));
            m_listViewID.Add(new ViewID(typeof(UpdateProgressionView), 4));
            m_listViewID.Add(new ViewID(typeof(UpdateFinishView), 5));

            // Registers each page type with the controller under its ViewID. NavigateView later
            // loads pages by these IDs.
            m_workspaceBuilder.Controller.AddView(new PageBuilder<UpdateToolBoxBaselineSelectionView>(WorkContext, m_listViewID[0]), new ViewInfo(" ToolBox Baseline Selection", String.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<UpdateSelectionView>(WorkContext, m_listViewID[1]), new ViewInfo("Update Selection", String.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<UpdateConfirmationView>(WorkContext, m_listViewID[2]), new ViewInfo("Update Confirmation", String.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<UpdateEULAViews>(WorkContext, m_listViewID[3]), new ViewInfo("EulaViews", String.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<UpdateProgressionView>(WorkContext, m_listViewID[4]), new ViewInfo("Update Progression", String.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<UpdateFinishView>(WorkContext, m_listViewID[5]), new ViewInfo("Update Finish", String.Empty));

            m_lblWizardStep.Text = Properties.Resources.General_ToolboxBaselineSelection;


            // Finish status from the service controls the Cancel button, which turns into the
            // Finish button on the last steps.
            productWizardService.FinishButtonStatus += new EnableButtonDelegate(productWizardService_FinishButtonStatus);
        }

        void productWizardService_FinishButtonStatus(EnableButtonEventArg arg)
        {
            // Enables or disables the Cancel/Finish button at the service's request.
            m_btnCancel.Enabled = arg.EnableStatus;
        }

        /// <summary>
        /// Queries the update products each time it is called. A null result counts as zero
        /// baselines.
        /// </summary>
        private int NoOfBaselineVersions()
        {
            IUpdateProducts updateProducts = UpdateProductsWrapper.GetInstance();
            IBaseLineInformation[] baseLines = updateProducts.GetBaseLinesForUpdates();
            return baseLines != null ? baseLines.Length : 0;
        }

        /// <summary>
        /// Method to set the state of the buttons based on the steps.
        /// </summary>
        private void UpdateWizardControls()
        {
            // Builds button state from the step counter in a fixed order, with later checks
            // overriding earlier ones. For example, on step 2 with one baseline, Back is first
            // disabled because only one baseline exists, then enabled again by the step-2 rule
            // further down.
            if (m_currentWizardView == 0 && NoOfBaselineVersions() < 1)
            {
                // No baselines on the first step leaves only Cancel usable. The remaining rules
                // are skipped.
                m_btnNext.Enabled = false;
                m_btnBack.Enabled = false;
                m_btnCancel.Enabled = true;
                return;
            }

            // Back is off on the first step. It is also off when only one baseline exists, since
            // the baseline step was skipped and there is nothing to return to.
            if (m_currentWizardView == 0)
                m_btnBack.Enabled = false;
            else if (NoOfBaselineVersions() == 1)
                m_btnBack.Enabled = false;
            else
                m_btnBack.Enabled = true;

            // With six steps, this is true from step 5 on. Next and Back go off and Cancel is
            // relabelled Finish.
            if ((m_listViewID.Count - m_currentWizardView) <= 1)
            {
                m_btnNext.Enabled = false;
                m_btnCancel.Text = Properties.Resources.FinishView_Finish;
                m_btnBack.Enabled = false;
            }
            else if (NoOfBaselineVersions() > 0)
                m_btnNext.Enabled = true;

            // A disable request from the service wins over the enable above.
            if (m_msiNotAvailableDependancy)
            {
                m_btnNext.Enabled = false;
            }

            // The product-pack check further down resets Next's text on every step except the
            // confirmation step, so the Install caption set here is kept.
            if (m_currentWizardView == 2)
                m_btnNext.Text = Properties.Resources.Button_Install;
            else
                m_btnNext.Text = Properties.Resources.Button_Next;
            // During installation neither Next nor Back is allowed.
            if (m_currentWizardView == 4)
            {
                m_btnNext.Enabled = false;
                m_btnBack.Enabled = false;
            }
            // After an automatic skip of the baseline step, Back on the product step stays
            // disabled.
            if (m_currentWizardView == 1 && !m_directSelectionWindow && m_back == true)
                m_btnBack.Enabled = false;
            if (m_currentWizardView == 2)
                m_btnBack.Enabled = true;
            // Next waits for the page to enable it through the service. Back is hidden, and
            // nothing in this form shows it again.
            if (m_currentWizardView == 3)
            {
                m_btnNext.Enabled = false;
                m_btnBack.Hide();
            }
            // The EULA page labels Next as Continue. On every step other than confirmation, the
            // caption is set back to Next.
            if (isProductPackPresent && m_currentWizardView == 3)
                m_btnNext.Text = Properties.Resources.Eula_btnContinue;
            else if (m_currentWizardView != 2)
                m_btnNext.Text = Properties.Resources.Button_Next;
            if (m_currentWizardView == 5)
                m_btnNext.Enabled = false;
        }

        /// <summary>
        /// Method to handle cancel button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnCancel_Click(object sender, EventArgs e)
        {            
            // Goes through FormClosing, so during installation this becomes a cancel request
            // rather than a close.
            this.Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Registers the three buttons under the ControlIDs set in InitializeComponent, so
            // automation can address them. FormClosing unregisters the same IDs.
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnBack.ControlID, m_btnBack);
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnNext.ControlID, m_btnNext );
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnCancel.ControlID, m_btnCancel );
            WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }


        protected override void OnLoad(EventArgs e)
        {
            // Counts open wizards; FormClosing decrements it.
            globalSettingService.IncrementWizardCount();
            base.OnLoad(e);
        }
        /// <summary>
        /// Method to handle next button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnNext_Click(object sender, EventArgs e)
        {
            // A user or service-driven Next always clears the direct-selection flag before
            // navigating.
            m_directSelectionWindow = false;
            NavigateView(true);
        }

        /// <summary>
        /// Method to handle back button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnBack_Click(object sender, EventArgs e)
        {
            NavigateView(false);
        }

        /// <summary>
        /// Method to view others form based on next and back clicks.
        /// </summary>
        /// <param name="isNextClicked"></param>
        private void NavigateView(bool isNextClicked)
        {
            // Clears the per-view flags; the case taken below sets the one that applies.
            this.IsBaselineView = false;
            this.IsProductSelectionView = false;
            m_msiNotAvailableDependancy = false;

            // Back lowers the counter first, so the switch sees the target step. Next leaves it
            // unchanged, so the switch sees the current step, loads the following page, and the
            // counter rises at the end. For example, Next on step 1 loads page 2 and ends on step
            // 2, while Back from step 2 makes the counter 1 and reloads page 1.
            if (!isNextClicked)
            {
                m_lblWizardStep.Text = Properties.Resources.General_ToolboxBaselineSelection;
                m_currentWizardView--;
            }
            switch (m_currentWizardView)
            {
                // Next from the baseline step, or Back into it, clears the product selection so
                // choices do not carry across baselines.
                case UpdateToolBoxBaselineSelectionView:
                    if (isNextClicked)
                    {
                        this.IsProductSelectionView = true;
                        this.productWizardService.ResetProductSelection();
                        m_lblWizardStep.Text = Properties.Resources.General_ProductSelection;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[1]);
                    }
                    else
                    {
                        this.IsBaselineView = true;
                        this.productWizardService.ResetProductSelection();
                        m_lblWizardStep.Text = Properties.Resources.General_ToolboxBaselineSelection;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[0]);
                    }
                    break;
                case UpdateSelectionView:

                    if (isNextClicked)
                    {
                        // Without a selected product, the user is warned and the decrement below
                        // cancels the increment at the end. The wizard therefore stays on the
                        // product step.
                        if (productWizardService.IsProductSelected())
                        {

                            this.IsBaselineView = false;
                            this.IsProductSelectionView = false;
                            // Attaches the button status handlers while the confirmation page is
                            // loaded, so it can drive Next and Back.
                            productWizardService.NextButtonStatus += new EnableButtonDelegate(productWizardService_NextButtonStatus);
                            m_lblWizardStep.Text = Properties.Resources.General_Summary;
                            m_workspaceBuilder.Controller.LoadView(m_listViewID[2]);
                            productWizardService.BackButtonStatus += new EnableButtonDelegate(productWizardService_BackButtonStatus);
                        }
                        else
                        {
                            Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Properties.Resources.ConfirmationView_NoProductSelected + System.Environment.NewLine + Properties.Resources.SelectionView_SelectProductWizard, Properties.Resources.General_ProductSelection, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);
                            m_currentWizardView--;
                        }
                    }
                    else
                    {
                        this.IsProductSelectionView = true;
                        m_lblWizardStep.Text = Properties.Resources.General_ProductSelection;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[1]);
                    }

                    break;

                case UpdateConfirmationView:
                    if (isNextClicked)
                    {
                        this.IsBaselineView = false;
                        this.IsProductSelectionView = false;
                        // Before installing, it waits until the running toolbox is closed, except
                        // during automation. Retry checks again. Cancel returns at once, leaving
                        // the counter and buttons as they were.
                        if (!globalSettingService.IsAutomationInProgress)
                        {
                            while (WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).IsToolBoxRunning())
                            {
                                System.Windows.Forms.DialogResult id = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Properties.Resources.General_CloseShellMsg1 + System.Environment.NewLine + Properties.Resources.General_CloseShellMsg2, Properties.Resources.General_InstallationHeader, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.RetryCancel, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Exclamation);
                                if (id == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    return;
                                }

                            }
                        }
                        // Checks whether product pack is present or not.
                        foreach (IProductSetupAction productInformation in productWizardService.SelectedProductList)
                        {
                            if (productInformation.ProductInformation.SPPackageType == PackageType.ProductPack )
                            {
                                isProductPackPresent = true;
                                break;
                            }
                        }
                        if (isProductPackPresent)
                        {
                                m_workspaceBuilder.Controller.LoadView(m_listViewID[3]);
                                m_lblWizardStep.Text = Properties.Resources.EULA_AgreementIndication;
                        }
                        else
                        {
                            m_lblWizardStep.Text = Properties.Resources.ProgressionView_Installationinprogress;
                            m_workspaceBuilder.Controller.LoadView(m_listViewID[4]);
                        }
                    }
                    else
                    {
                        this.IsBaselineView = false;
                        this.IsProductSelectionView = false;
                        m_lblWizardStep.Text = Properties.Resources.General_Summary;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[2]);
                    }
                    break;

                // On this step the page shown is the EULA if a product pack was selected, and
                // otherwise the progression page. Next therefore leads to progression or to
                // finish. Back is hidden on this step, so only Next is handled.
                case EULAView:
                    if (isNextClicked)
                    {
                        if (isProductPackPresent)
                        {
                            m_lblWizardStep.Text = Properties.Resources.ProgressionView_Installationinprogress;
                            m_workspaceBuilder.Controller.LoadView(m_listViewID[4]);
                        }
                        else
                        {
                            this.IsBaselineView = false;
                            this.IsProductSelectionView = false;
                            m_lblWizardStep.Text = Properties.Resources.ProgressionView_OperationCompleted;
                            // Asks the service to disable Next before the finish page loads.
                            productWizardService.UpdateNextButton(false);
                            m_workspaceBuilder.Controller.LoadView(m_listViewID[5]);
                        }
                    }
                    break;

                // Next moves from progression to the finish page. Back reloads the progression
                // page.
                case UpdateProgressionView:
                    if (isNextClicked)
                    {
                        this.IsBaselineView = false;
                        this.IsProductSelectionView = false;
                        m_lblWizardStep.Text = Properties.Resources.ProgressionView_OperationCompleted;
                        productWizardService.UpdateNextButton(false);
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[5]);
                    }
                    else
                    {
                        this.IsBaselineView = false;
                        this.IsProductSelectionView = false;
                        m_lblWizardStep.Text = Properties.Resources.ProgressionView_Installationinprogress;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[4]);
                    }
                    break;

                // Only Back is handled here; it returns to the progression page.
                case UpdateFinishView:
                    if (!isNextClicked)
                    {
                        this.IsBaselineView = false;
                        this.IsProductSelectionView = false;
                        m_lblWizardStep.Text = Properties.Resources.ProgressionView_Installationinprogress;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[4]);
                    }
                    break;
            }
            if (isNextClicked)
                m_currentWizardView++;

            // Recomputes button state for the new counter on every path that does not return
            // early.
            UpdateWizardControls();
        }

        /// <summary>
        /// Reports whether the baseline selection page was the last one NavigateView loaded.
        /// SingleBaseLine also sets it when the user must choose a baseline.
        /// </summary>
        public bool IsBaselineView
        {
            get { return this.m_isBaseLineView; }
            set { this.m_isBaseLineView = value; }
        }

        /// <summary>
        /// True while the product selection page is the current page loaded by NavigateView.
        /// </summary>
        public bool IsProductSelectionView
        {
            get { return this.m_isProductSelectionView; }
            set { this.m_isProductSelectionView = value; }
        }

        /// <summary>
        /// Set by SingleBaseLine: true when only one baseline applies and the baseline step was
        /// skipped.
        /// </summary>
        public bool isSingleVersion
        {
            get { return this.m_isSingleVersion; }
            set { this.m_isSingleVersion = value; }
        }



        #endregion

        #region--Components Generated Code--

        /// <summary>
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container when disposing from code, then lets the
            // base form dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Method to initialize the components
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new XButton();
            this.m_btnNext = new XButton();
            this.m_btnBack = new XButton();
            this.m_lblWizardStep = new XLabel();
            this.SuspendLayout();
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(407, 352);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 35);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = Properties.Resources.Button_Cancel;
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma",10, FontStyle.Regular);
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            this.m_btnCancel.ControlID = new AvsControlID("UpdateWizard.CancelButton");
            // 
            // m_btnNext
            // 
            this.m_btnNext.Location = new System.Drawing.Point(305, 352);
            this.m_btnNext.Name = "m_btnNext";
            this.m_btnNext.Size = new System.Drawing.Size(100, 35);
            this.m_btnNext.TabIndex = 0;
            this.m_btnNext.Text = Properties.Resources.Button_Next;
            this.m_btnNext.UseVisualStyleBackColor = true;
            this.m_btnNext.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Regular);
            this.m_btnNext.Click += new System.EventHandler(this.m_btnNext_Click);
            this.m_btnNext.ControlID = new AvsControlID("UpdateWizard.NextButton");
            // 
            // m_btnBack
            // 
            this.m_btnBack.Location = new System.Drawing.Point(203, 352);
            this.m_btnBack.Name = "m_btnBack";
            this.m_btnBack.Size = new System.Drawing.Size(100, 35);
            this.m_btnBack.TabIndex = 0;
            this.m_btnBack.Text = Properties.Resources.Button_Back;
            this.m_btnBack.UseVisualStyleBackColor = true;
            this.m_btnBack.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Regular);
            this.m_btnBack.Click += new System.EventHandler(this.m_btnBack_Click);
            this.m_btnBack.ControlID = new AvsControlID("UpdateWizard.BackButton");
            // 
            // m_lblWizardStep
            // 
            this.m_lblWizardStep.Location = new System.Drawing.Point(2, 12);
            this.m_lblWizardStep.Size = new System.Drawing.Size(500, 42);
            this.m_lblWizardStep.ForeColor = System.Drawing.Color.White;
            this.m_lblWizardStep.BackColor = Ralsanex.Kernos.UI.Framework.Controls.RalsanexColorsFrameworkControls.PanelBackColor;
            this.m_lblWizardStep.Font = new System.Drawing.Font("Tahoma", 12, FontStyle.Bold);
            this.m_lblWizardStep.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Update Wizard
            // 
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.BackColor = Ralsanex.Kernos.UI.Framework.Controls.RalsanexColorsFrameworkControls.PanelBackColor;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnNext);
            this.Controls.Add(this.m_btnBack);
            this.Controls.Add(this.m_lblWizardStep);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "Update Wizard";
            this.Text = Properties.Resources.UpdateWizard_UpdateWizard;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion


    }

}
