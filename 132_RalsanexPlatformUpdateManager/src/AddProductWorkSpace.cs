using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Framework ;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.RemotingWrappers ;
using Ralsanex.Platform.UpdateManager.Properties ;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Automation;
using UpdateManager.Definitions;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;


namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// this is a multiview Wizard Control which is mainly composed of five views ToolBoxBaselineSelection,ProductSelection,
    /// ProductConfirmation,EULA,ProductProgression and ProductFinish.
    /// </summary>
    public class AddProductWorkSpace : SingleWorkspaceForm
    {
        #region A - Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AddProductWorkSpace"/> class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="formWorkspaceBuilder">The form workspace builder.</param>
        public AddProductWorkSpace(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            // The wizard service must be registered before InitializeComponent and
            // InitializeWizardView. The views are built with this WorkContext and use the service
            // under AddProductService, and InitializeWizardView attaches FinishButtonStatus to it.
            RegisterWizardService();
            this.m_workspaceBuilder = formWorkspaceBuilder;
            InitializeComponent();
            
            // The view area sits below the heading label, which runs from y 12 to 54, and above
            // the buttons at y 352. Its size of 508 by 295 fits inside the 512 by 400 client area.
            base.WorkspaceView.GetControl().Size = new Size(508, 295);
            base.WorkspaceView.GetControl().Location = new Point(2, 46);
            globalSettingService = base.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);

            //Disable refreshview when performing new install
            globalSettingService.DisableRefreshView();

            InitializeWizardView();

            #region Baseline Compatibility Checker
            // This only warns. The wizard keeps going and shows the products that are compatible.
            if (globalSettingService.IsInCompatibleProductPresent)
            {
                MessageBox.Show("In order to install the newest products present in your deployment package directory,a new Update Manager version is required.\n\r " +
                                "Update Manager will continue to work properly with all displayed products.",
                                Properties.Resources.ConfirmationView_InCompatibleVersionMessage, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
            #endregion
            // This must run after InitializeWizardView, because it may call m_btnNext_Click, which
            // loads views from m_listViewID.
            SingleBaseLine();
            this.UpdateWizardControls();
            productWizardService.ClickNext += new EventHandler(ManageConfigurationDataModel_ClickNext);
            productWizardService.UpdateCompletion += new EventHandler<UpdateCompletionStatuseventArg>(ManageConfigurationDataModel_UpdateCompletion);
            // KeyPreview lets the form see F1 even when a child control has focus.
            this.KeyPreview = true;
            this.KeyUp += new KeyEventHandler(AddProductWorkSpace_KeyUp);
            FormClosing += new FormClosingEventHandler(AddProductWorkSpace_FormClosing);

            productWizardService.NextButtonStatus += new EnableButtonDelegate(productWizardService_NextButtonStatus);
            productWizardService.BackButtonStatus += new EnableButtonDelegate(productWizardService_BackButtonStatus);
        }
        #endregion Constructor

         #region A1 - Form Event
        /// <summary>
        /// Occurs on closing the formAddProductWorkSpace
        /// </summary>
        /// <param name="sender">object of type contol</param>
        /// <param name="e">Event argument of type formclosingargs which contain close reason details</param>
        private void AddProductWorkSpace_FormClosing(object sender, FormClosingEventArgs e)
        {


            // While installation is running, the first close only sets CancelRequested and keeps
            // the form open. The form closes only once the service has set CancelConfirmed, so a
            // cancel can never tear down the form in the middle of an install.
            if ((m_currentWizardView == ProductProgressionView)&& (!productWizardService.CancelConfirmed))
            {
                productWizardService.CancelRequested = true;
              m_btnCancel.Enabled = false; 
              m_btnCancel.Text = Properties.Resources.btnCancel;
              
               // Setting e.Cancel to true keeps the window open. The return skips all of the
               // teardown below, so the service stays registered and the handlers stay attached
               // until the real close.
               e.Cancel = true;
            base.OnClosing(e);
                return;
            }
            

            this.UnRegisterWizardService();
            this.Cursor = Cursors.WaitCursor;

            // The handler unsubscribes itself first, so a Close raised again during teardown does
            // not run the unregistration and the counter decrement a second time.
            FormClosing -= new FormClosingEventHandler(AddProductWorkSpace_FormClosing);                     

            e.Cancel = false;
            m_btnCancel.Text = Properties.Resources.FinishView_Finish;
            m_btnNext.Enabled = false;
            

            //Remove the event handler for the next button click
            this.productWizardService.ClickNext -= new EventHandler(ManageConfigurationDataModel_ClickNext);
            this.productWizardService.UpdateCompletion -= new EventHandler<UpdateCompletionStatuseventArg>(ManageConfigurationDataModel_UpdateCompletion);
            productWizardService.BackButtonStatus -= new EnableButtonDelegate(productWizardService_BackButtonStatus);
            productWizardService.NextButtonStatus -= new EnableButtonDelegate(productWizardService_NextButtonStatus);

            //Enable refresh view when requires
            globalSettingService.Fire_RefreshMainView();

            //Decrement the counter
            globalSettingService.DecrementWizardCount();

            globalSettingService.EnableRefreshView();
            unregisterContorls();

            productWizardService.AllProductsSelected = false;
            
            
            base.OnClosing(e);

            // The cancel flags are cleared only after base.OnClosing. The service keeps them for
            // the whole close, and a later wizard that shares the service does not inherit a
            // pending cancel.
            productWizardService.CancelRequested = false;
            productWizardService.CancelConfirmed = false;
        }
        /// <summary>
        /// Fires when Back button status changes
        /// </summary>
        /// <param name="arg">contains enable status of Back button</param>
        private void productWizardService_BackButtonStatus(EnableButtonEventArg arg)
        {
            m_btnBack.Enabled = arg.EnableStatus;
        }

        private void productWizardService_NextButtonStatus(EnableButtonEventArg arg)
        {


            // A disabled Next is treated as a missing dependency, so UpdateWizardControls keeps
            // Next disabled even on views where it would normally enable it.
            m_msiNotAvailableDependancy = !arg.EnableStatus;

            m_btnNext.Enabled = arg.EnableStatus;

        }
        #endregion


        #region A2 - Service Registration 

        /// <summary>
        /// Registers Wizard Service
        /// </summary>
        private void RegisterWizardService()
        {
            productWizardService = new ProductWizardService();

            base.WorkContext.Services.RegisterService(productWizardService, typeof(IProductWizardService), UpdateManagerUIConstants.ServiceNames.AddProductService);
        }

        /// <summary>
        /// Unregisteres Wizard Service
        /// </summary>
        private void UnRegisterWizardService()
        {
            base.WorkContext.Services.UnregisterService(UpdateManagerUIConstants.ServiceNames.AddProductService);
        }

        #endregion A2 - Service Registration 
        
        #region A3 - Event Handler 


        /// <summary>
        /// Invoked when F1 key is pressed
        /// </summary>
        /// <param name="sender">Parameter of type object</param>
        /// <param name="e">Parameter of type KeuEventArgs</param>
        private void AddProductWorkSpace_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && base.WorkContext != null)
            {
                base.WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        /// <summary>
        /// Event handler for UpdateCompletion event. Invoked on requirement of change of Heading Text.
        /// </summary>
        /// <param name="sender">parameter of type object</param>
        /// <param name="e">Parameter of type UpdateCompletionStatuseventArg</param>
        private void ManageConfigurationDataModel_UpdateCompletion(object sender, UpdateCompletionStatuseventArg e)
        {
            m_lblWizardStep.Text = e.HeadingStatus;
            m_btnCancel.Text = e.CancelCaption;
        }

        /// <summary>
        /// Invoked when the Next Button is clicked.
        /// </summary>
        /// <param name="sender">Parameter of type object</param>
        /// <param name="e">Parameter of type EventArgs</param>
        private void ManageConfigurationDataModel_ClickNext(object sender, EventArgs e)
        {
            //Suppress the next click events from the subsequent views.
            productWizardService.ClickNext -= new EventHandler(ManageConfigurationDataModel_ClickNext);

            try
            {
                m_btnNext_Click(sender, e);
            }
            finally
            {
                productWizardService.ClickNext += new EventHandler(ManageConfigurationDataModel_ClickNext);
            }
        }


        #endregion A3 - Event Handler 
        
        #region A4  Support Method

        /// <summary>
        /// Move to Next Wizard if BaseLine is only one 
        /// </summary>
        private int SingleBaseLine()
        {
            INewProducts newProduct = NewProductsWrapper.GetInstance();

            // Retrieved the Available Baseline 
            IBaseLineInformation[] ibaseLines = newProduct.GetBaseLinesNewProducts();

            // Baseline information is available then evaluate Baseline vesions 
            if (ibaseLines != null && ibaseLines.Length != 0)
            {
                // There is only one Base Line Compatible with the Current Toolbox installed
                if (ibaseLines.Length == 1 && ibaseLines[0].BaseLineVersion == globalSettingService.CurrentBaseLineVersion)
                {
                    // move to next wizard instead of Balesection
                    productWizardService.SelectedBaseLineInfo.BaseLineVersion = ibaseLines[0].BaseLineVersion;
                    productWizardService.SelectedBaseLineInfo.BaseLineSPON = ibaseLines[0].BaseLineSPON;
                    // Advancing from here, inside the constructor, moves the wizard past the
                    // baseline view before the form is shown. UpdateWizardControls is then called
                    // again by the constructor afterwards.
                    m_btnNext_Click(this, EventArgs.Empty);
                    return 1;
                }
                else if (globalSettingService.CurrentBaseLineVersion == 0 && ibaseLines.Length == 1)
                {
                    // move to next wizard instead of Balesection
                    productWizardService.SelectedBaseLineInfo.BaseLineVersion = ibaseLines[0].BaseLineVersion;
                    productWizardService.SelectedBaseLineInfo.BaseLineSPON = ibaseLines[0].BaseLineSPON;
                    m_btnNext_Click(this, EventArgs.Empty);
                    return 1;
                }
                else
                {
                    // Here there are several baselines, or one that does not match the current
                    // version. Count how many of them actually offer products. If at most one
                    // does, the baseline that offers products (or the first baseline when none
                    // does) is chosen and selection is skipped.
                    int count = 0;
                    IBaseLineInformation productBaseLine = ibaseLines[0];

                    // verify whether there is a single (or) two Base Line or More
                    foreach (IBaseLineInformation iBaseLine in ibaseLines)
                    {
                        // This is set on every iteration. The m_btnNext_Click below calls
                        // NavigateView, which resets it to false. So it stays true only when the
                        // method returns 2 and the baseline view remains shown.
                        isBaselineView = true;
                        IProductInformation[] ProductInfo = newProduct.GetAllSoftwareProductNew(globalSettingService.ShowRecentProducts, iBaseLine.BaseLineVersion, false);

                        if (ProductInfo.Length > 0)
                        {
                            count++;
                            productBaseLine = iBaseLine;
                        }
                    }

                    // single Baseline is frequestly used 
                    if (count <= 1)
                    {
                        productWizardService.SelectedBaseLineInfo.BaseLineVersion = productBaseLine.BaseLineVersion;
                        productWizardService.SelectedBaseLineInfo.BaseLineSPON = productBaseLine.BaseLineSPON;
                        m_btnNext_Click(this, EventArgs.Empty);
                        return 1;
                    }

                    return 2;
                }
            }
            // The return values are 0 for no baselines, 1 when a baseline was auto-selected and
            // the wizard advanced, and 2 when the user must choose. The constructor ignores the
            // value.
            return 0;
        }

        /// <summary>
        /// Returns the NoOf Baseline Versions that exists in the Package Directory 
        /// </summary>
        private int NoOfBaselineVersions()
        {
            INewProducts newProduct = NewProductsWrapper.GetInstance();
            // Retrieved the Available Baseline 
            IBaseLineInformation[] ibaseLines = newProduct.GetBaseLinesNewProducts();
            // This throws if GetBaseLinesNewProducts returns null. SingleBaseLine guards against
            // null, but this method does not.
            return ibaseLines.Length;
        }

        /// <summary>
        /// initialize the wizard 
        /// </summary>
        private void InitializeWizardView()
        {
            // m_currentWizardView is an index into m_listViewID, so the view constants must match
            // the order of the Add calls below, from 0 to 5.
            m_currentWizardView = ToolBoxBaselineSelectionView;

            m_listViewID = new List<ViewID>();
            m_listViewID.Add(new ViewID(typeof(AddToolBoxBaselineSelectionView), ToolBoxBaselineSelectionView));
            m_listViewID.Add(new ViewID(typeof(AddProductSelectionView), ProductSelectionView));
            m_listViewID.Add(new ViewID(typeof(AddProductConfirmationView), ProductConfirmationView));
            m_listViewID.Add(new ViewID(typeof(AddEULAViews), EULAView));
            m_listViewID.Add(new ViewID(typeof(AddProductProgressionView), ProductProgressionView));
            m_listViewID.Add(new ViewID(typeof(AddProductFinishView), ProductFinishView));
            
            
                       
            m_workspaceBuilder.Controller.AddView(new PageBuilder<AddToolBoxBaselineSelectionView>(base.WorkContext, m_listViewID[ToolBoxBaselineSelectionView]), new ViewInfo("ToolBox Baseline Selection",string.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<AddProductSelectionView>(base.WorkContext, m_listViewID[ProductSelectionView]), new ViewInfo("Product Selection", string.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<AddProductConfirmationView>(base.WorkContext, m_listViewID[ProductConfirmationView]), new ViewInfo("Product Confirmation", string.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<AddEULAViews>(base.WorkContext, m_listViewID[EULAView]), new ViewInfo("EulaViews", string.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<AddProductProgressionView>(base.WorkContext, m_listViewID[ProductProgressionView]), new ViewInfo("Product Progression", string.Empty));
            m_workspaceBuilder.Controller.AddView(new PageBuilder<AddProductFinishView>(base.WorkContext, m_listViewID[ProductFinishView]), new ViewInfo("Product Finish", string.Empty));

            m_lblWizardStep.Text = Properties.Resources.General_ToolboxBaselineSelection;
            productWizardService.FinishButtonStatus += new EnableButtonDelegate(productWizardService_FinishButtonStatus);
        }

        /// <summary>
        /// Fires when Finish button status changes
        /// </summary>
        /// <param name="arg">contains enable status of finish button</param>
        private void productWizardService_FinishButtonStatus(EnableButtonEventArg arg)
        {
            m_btnCancel.Enabled = arg.EnableStatus;
        }

        /// <summary>
        ///UpdateWizardControls button states
        /// </summary>
        private void UpdateWizardControls()
        {
            // If only one baseline is included in the update.directory, m_btnback is not disabled in this case because
            //In this WorkSpace's ctor the function SingleBaseLine() has been called

            //First View ( In Kernos you are first forced to instalate a server and then it is possible to 
            //install products.So this fct has been added to disable the next an back buttons otherwise 
            //there can be an error because their will not be any baseline versions
            if ((m_currentWizardView == 0) && (NoOfBaselineVersions() < 1))
            {
                m_btnNext.Enabled = false;
                m_btnBack.Enabled = false;

                m_btnCancel.Enabled = true;
                return;
            }
            else
            {

                // Disable next/back buttions depedending on various views

                //cases 1: user is on the first view hence back button should be disabled.
                if (m_currentWizardView == ToolBoxBaselineSelectionView)
                {
                    m_btnBack.Enabled = false;
                }
                    //cases 2: If only one baseline is included in the update.directory, m_btnback is not disabled in this case because
                    //In this WorkSpace's ctor the function SingleBaseLine() has been called
                else if (NoOfBaselineVersions() == 1)
                {
                    m_btnBack.Enabled = false;
                }
                //cases 3: user back pressed / not in first view hence need to enable back button.
                else
                {
                    m_btnBack.Enabled = true;
                }

                //cases 4: user next pressed / not in the last page
                if (m_listViewID.Count - m_currentWizardView <= 1)
                {
                    m_btnNext.Enabled = false;
                    m_btnCancel.Text = Properties.Resources.FinishView_Finish;
                    m_btnBack.Enabled = false;
                }
                else if (NoOfBaselineVersions() > 0)
                {
                    m_btnNext.Enabled = true;
                }

                // The dependency flag is set by NextButtonStatus and cleared at the start of each
                // NavigateView. It overrides the Next enabling above until the next navigation.
                if (m_msiNotAvailableDependancy)
                {
                    m_btnNext.Enabled = false;
                }
            }
            if (m_currentWizardView == ProductConfirmationView) 
            {
                m_btnNext.Text = Properties.Resources.Button_Install; 
            }
            else
            {
                m_btnNext.Text = Properties.Resources.Button_Next;
            }
            if (m_currentWizardView == EULAView) {
                m_btnNext.Text = Properties.Resources.Eula_btnContinue; 
                m_btnNext.Enabled = false;

                // Back is hidden here and never shown again in this method, so it stays hidden on
                // the progression and finish views.
                m_btnBack.Hide();
        
             }
            else if (m_currentWizardView == ProductProgressionView)
            {
                m_btnNext.Text = Properties.Resources.Button_Next; 
            }
            if (m_currentWizardView == ProductProgressionView) {
                m_btnNext.Enabled = false;
                m_btnBack.Enabled = false;
             }

            // This forces Back on for the summary view, overriding the single-baseline rule above.
            if (m_currentWizardView == ProductConfirmationView)
            {
                m_btnBack.Enabled = true;
            }
            if (m_currentWizardView == ProductFinishView)
            {
                m_btnNext.Enabled = false;
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Automation controls are registered once the form is shown. unregisterContorls
            // releases them during the non-cancelled close.
            registerControls();
        }

        private void registerControls()
        {
            base.WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            base.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnBack.ControlID, m_btnBack);
            base.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnNext.ControlID, m_btnNext);
            base.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnCancel.ControlID, m_btnCancel);
            base.WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The wizard count goes up when the form loads and goes down only in the FormClosing
            // path that is not cancelled.
            globalSettingService.IncrementWizardCount();
            base.OnLoad(e);
        }

        private void unregisterContorls()
        {
            base.WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            base.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnBack.ControlID);
            base.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnNext.ControlID);
            base.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnCancel.ControlID);
            base.WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }

        private void m_btnNext_Click(object sender, EventArgs e)
        {
            NavigateView(true);
            
        }

        private void m_btnBack_Click(object sender, EventArgs e)
        {
            NavigateView(false);

        }
        /// <summary>
        /// to navigate to next or previous view depending on the next/back button click.
        /// </summary>
        /// <param name="isNextClicked">to know whether next clicked or not.</param>
        private void NavigateView(bool isNextClicked)
        {
            isBaselineView = false;
            isProductSelectionView = false;
            m_msiNotAvailableDependancy = false;

            // Going back decrements first, so the switch sees the index of the target view. Going
            // forward, the switch sees the current view, and the index is incremented after the
            // switch.
            if (!isNextClicked)
            {
                m_lblWizardStep.Text = Properties.Resources.General_ToolboxBaselineSelection;
                m_currentWizardView--;
            }

            switch (m_currentWizardView)
            {
                // Case 0 going back means the user returned from product selection to the baseline
                // view. The product selection is reset on both paths so stale picks are not
                // carried over.
                case 0:
                    if (isNextClicked)
                    {
                        isProductSelectionView = true;
                        productWizardService.ResetProductSelection();
                        m_lblWizardStep.Text = Properties.Resources.General_ProductSelection;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ProductSelectionView]);
                    }
                    else
                    {
                        isBaselineView = true;
                        productWizardService.ResetProductSelection();
                        m_lblWizardStep.Text = Properties.Resources.General_ToolboxBaselineSelection;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ToolBoxBaselineSelectionView]);
                    }
                    break;
                case 1:
                    if (isNextClicked)
                    {

                        if (productWizardService.IsProductSelected())
                        {
                            isBaselineView = false;
                            isProductSelectionView = false;
                            m_lblWizardStep.Text = Properties.Resources.General_Summary;
                            m_workspaceBuilder.Controller.LoadView(m_listViewID[ProductConfirmationView]);
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.ConfirmationView_NoProductSelected + Environment.NewLine + Properties.Resources.SelectionView_SelectProductWizard,
                               Properties.Resources.General_ProductSelection, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Navigation is refused when no product is selected. The decrement
                            // cancels the increment at the end of this method, so the index stays
                            // on the selection view.
                            m_currentWizardView--;
                        }
                    }
                    else
                    {
                        isProductSelectionView = true;
                        m_lblWizardStep.Text = Properties.Resources.General_ProductSelection;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ProductSelectionView]);
                    }
                    break;
                case 2:
                    if (isNextClicked)
                    {
                        if (!(globalSettingService.IsAutomationInProgress))
                        {
                            isBaselineView = false;
                            isProductSelectionView = false;

                            // The EULA view is not entered while the tool host is running. Retry
                            // checks again. Cancel returns before the index is incremented, so the
                            // wizard stays on the summary. The check is skipped while automation
                            // is in progress.
                            while (base.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).IsToolBoxRunning())
                            {

                                DialogResult dr = MessageBox.Show(Properties.Resources.General_CloseShellMsg1 + Environment.NewLine + Properties.Resources.General_CloseShellMsg2,
                                                                 Properties.Resources.General_InstallationHeader, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
                                if (dr == DialogResult.Cancel)
                                {
                                    return;
                                }
                            }
                        }

                        m_workspaceBuilder.Controller.LoadView(m_listViewID[EULAView]);
                        m_lblWizardStep.Text = Properties.Resources.EULA_AgreementIndication;
                    }
                    else
                    {
                        isBaselineView = false;
                        isProductSelectionView = false;
                        m_lblWizardStep.Text = Properties.Resources.General_Summary;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ProductConfirmationView]);
                    }
                    break;
                case 3:
                    if (isNextClicked)
                    {
                        m_lblWizardStep.Text = Properties.Resources.ProgressionView_Installationinprogress;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ProductProgressionView]);
                    }
                    break;
                case 4:
                    if (isNextClicked)
                    {
                        m_lblWizardStep.Text = Properties.Resources.ProgressionView_OperationCompleted;
                        // Before the finish view is loaded, the service is told to disable Next,
                        // which reaches productWizardService_NextButtonStatus through
                        // NextButtonStatus.
                        productWizardService.UpdateNextButton(false);
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ProductFinishView]);
                    }
                    else
                    {
                        m_lblWizardStep.Text = Properties.Resources.ProgressionView_Installationinprogress;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ProductProgressionView]);
                    }
                    break;
                case 5:
                    if (!isNextClicked)
                    {
                        m_lblWizardStep.Text = Properties.Resources.ProgressionView_Installationinprogress;

                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ProductProgressionView]);
                    }
                    break;

            }
            if (isNextClicked)
            {
                // The index is advanced even when the case did not load a view, for example case 5
                // going forward.
                m_currentWizardView++;
            }
            UpdateWizardControls();
        }
        #endregion A4 - Event Handler    

        #region isBaseLineView Property

        /// <summary>
        /// indicates whether it is Baseline Selection View
        /// </summary>
        public bool isBaselineView
        {
            get { return m_isBaseLineView; }
            set { m_isBaseLineView = value; }

        }

        #endregion isBaseLineView Property
        #region isProductSelectionView Property

        /// <summary>
        /// indicates whether it is Product Selection View
        /// </summary>
        public bool isProductSelectionView
        {
            get { return m_isProductSelectionView; }
            set { m_isProductSelectionView = value; }

        }

        #endregion isProductSelectionView Property

        #region C - Dispose method 
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                // This restores the arrow cursor, because the close path sets WaitCursor.
                this.Cursor = Cursors.Arrow;
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose method
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnNext = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnBack = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblWizardStep = new Ralsanex.Kernos.Windows.Controls.XLabel();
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
            this.m_btnCancel.Font = new Font("Tahoma", 10, FontStyle.Regular);
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            this.m_btnCancel.ControlID = new AvsControlID("AddProductWizard.CancelButton");
            // 
            // m_btnNext
            // 
            this.m_btnNext.Location = new System.Drawing.Point(305, 352);
            this.m_btnNext.Name = "m_btnNext";
            this.m_btnNext.Size = new System.Drawing.Size(100, 35);
            this.m_btnNext.TabIndex = 0;
            this.m_btnNext.Text = Properties.Resources.Button_Next;
            this.m_btnNext.UseVisualStyleBackColor = true;
            this.m_btnNext.Font = new Font("Tahoma", 10, FontStyle.Regular);
            this.m_btnNext.Click += new System.EventHandler(this.m_btnNext_Click);
            this.m_btnNext.ControlID = new AvsControlID("AddProductWizard.NextButton");
            // 
            // m_btnBack

            this.m_btnBack.ControlID = new AvsControlID("AddProductWizard.BackButton");

            this.m_btnBack.Location = new System.Drawing.Point(203, 352);
            this.m_btnBack.Name = "m_btnBack";
            this.m_btnBack.Size = new System.Drawing.Size(100, 35);
            this.m_btnBack.TabIndex = 0;
            this.m_btnBack.Text = Properties.Resources.Button_Back;
            this.m_btnBack.UseVisualStyleBackColor = true;
            this.m_btnBack.Font = new Font("Tahoma", 10, FontStyle.Regular);
            this.m_btnBack.Click += new System.EventHandler(this.m_btnBack_Click);
            // 
            // m_lblWizardStep
         
            this.m_lblWizardStep.Location = new System.Drawing.Point(2, 12);
            this.m_lblWizardStep.Size = new System.Drawing.Size(500, 42);
            // 
            this.m_lblWizardStep.ForeColor = Color.White;
            this.m_lblWizardStep.BackColor = Ralsanex.Kernos.UI.Framework.Controls.RalsanexColorsFrameworkControls.PanelBackColor;
            // 
            this.m_lblWizardStep.Font = new Font("Tahoma", 12, FontStyle.Bold);

            this.m_lblWizardStep.TextAlign = ContentAlignment.TopLeft;

            // 
            // AddProductWorkSpace
            // 
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.BackColor = Ralsanex.Kernos.UI.Framework.Controls.RalsanexColorsFrameworkControls.PanelBackColor;
            
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnNext);
            this.Controls.Add(this.m_btnBack);
            this.Controls.Add(this.m_lblWizardStep);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "Add Product Wizard";
            this.Text = Properties.Resources.AddWizard_AddProduct;
             this.ShowInTaskbar = false;
            
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        #region Fields
        //Baseline control
        const int ToolBoxBaselineSelectionView = 0;

        //Productselection control
        const int ProductSelectionView = 1;

        //Product confirmation control
        const int ProductConfirmationView = 2;

        //EULA view control
        const int EULAView = 3;

        //Product progress control
        const int ProductProgressionView = 4;

        //product finish control
        const int ProductFinishView = 5;

        //integer to store which user interface control is going to be displayed
        private int m_currentWizardView;

        //bool member variable to know whether the installation process hasm to shop or not if the msi files
        // required msi files are not installed
        private bool m_msiNotAvailableDependancy;



        //WorkspaceBuilder object to build the workspaces
        private Ralsanex.Kernos.UI.Framework.WorkspaceBuilder m_workspaceBuilder;

        //List to store the common Identifiers of userinterface controls and its types
        private List<Ralsanex.Kernos.UI.Framework.ViewID> m_listViewID;

        //Variables
        private bool m_isBaseLineView;
        private bool m_isProductSelectionView;

        //IAppGlobalSettinfService to access various member functions defined under this interface 
        private readonly IAppGlobalSettingService globalSettingService;

        //To store Product Wizard Service
        private IProductWizardService productWizardService;

        //IContainer variable
        private System.ComponentModel.IContainer components;

        //Controls in this form
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnCancel;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnNext;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnBack;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblWizardStep;


        #endregion Fields

    }
}
