/*
 * Runs a four-page product-removal wizard (selection, confirmation, progress, finish), whose pages
 * are added to the workspace builder's controller and loaded by index as the user clicks Next and
 * Back. The form creates its own ProductWizardService and registers it in the work context under
 * the remove-product name. It listens to that service's events for button states, heading text and
 * programmatic Next clicks. m_currentWizardView is the shared state: NavigateView moves it, and
 * UpdateWizardControls derives button enablement and captions from it. Opening increments the
 * global wizard count and registers the buttons for automation; closing undoes both, except while
 * removal is in progress, when a close only requests cancellation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Automation;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Platform.UpdateManager
{
   public partial class RemoveProductWorkSpace : SingleWorkspaceForm
   {

      #region Fields

      /// <summary>
      /// These four constants are both view ids and indexes into m_listViewID, so
      /// InitializeWizardView must add the views in this same order.
      /// </summary>
      private const int ProductRemovalSelectionView = 0;
      private const int RemoveProductConfirmationView = 1;
      private const int RemoveProductProgressionView = 2;
      private const int RemoveProductFinishView = 3;

      private WorkspaceBuilder m_workspaceBuilder;
      /// <summary>
      /// Index of the page currently shown; it changes only in NavigateView.
      /// </summary>
      private int m_currentWizardView;
      /// <summary>
      /// Set when a NextButtonStatus report turns Next off, so that later UpdateWizardControls
      /// calls keep Next disabled.
      /// </summary>
      private bool m_msiNotAvailableDependancy;

      private List<ViewID> m_listViewID;
      private IProductWizardService productWizardService;
      private readonly IAppGlobalSettingService appGlobalSettingService;

      #endregion Fields

      #region Constructor
      public RemoveProductWorkSpace(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
         : base(workContext, formWorkspaceBuilder)
      {
         m_workspaceBuilder = formWorkspaceBuilder;
         RegisterWizardService();
         InitializeComponent();
         // Sizes the page host so it ends at y 341 (46 + 295), above the button row at y 350.
         WorkspaceView.GetControl().Size = new System.Drawing.Size(508, 295);
         WorkspaceView.GetControl().Location = new System.Drawing.Point(2, 46);
         appGlobalSettingService = workContext.Services.GetService<IAppGlobalSettingService>
            (UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
         // Needs both the service from RegisterWizardService and the header label from
         // InitializeComponent; UpdateWizardControls afterwards needs the view list built here.
         InitializeWizardView();
         UpdateWizardControls();
         appGlobalSettingService.DisableRefreshView();
         // KeyPreview lets the form see F1 even when a child control has focus.
         KeyPreview = true;
         KeyUp += new KeyEventHandler(RemoveProductWorkSpace_KeyUp);
         FormClosing += new FormClosingEventHandler(RemoveProductWorkSpace_FormClosing);
      }

      private void RemoveProductWorkSpace_FormClosing(object sender, FormClosingEventArgs e)
      {
         // While the progress page is running and the service has not confirmed cancellation, the
         // close is refused and only a cancel request is handed to the service. Cancel stays
         // disabled until the service re-enables it through FinishButtonStatus.
         if (m_currentWizardView == RemoveProductProgressionView && productWizardService.CancelConfirmed == false)
         {
            productWizardService.CancelRequested = true;
            e.Cancel = true;
            m_btnCancel.Enabled = false;
            m_btnCancel.Text = Resources.btnCancel;
         }
         else
         {
            // Any other close tears down: handlers are detached, service flags and selection are
            // reset, the wizard count is decremented to balance OnLoad, and the main view is asked
            // to refresh. The OnShown automation registrations are then removed and the service is
            // unregistered.
            m_btnNext.Enabled = false;
            // A newly created delegate still removes the handler, because delegates compare by
            // target and method.
            FormClosing -= new FormClosingEventHandler(RemoveProductWorkSpace_FormClosing);
            productWizardService.ClickNext -= ManageConfigurationDataModel_ClickNext;
            productWizardService.UpdateCompletion -= ManageConfigurationDataModel_UpdateCompletion;
            m_btnCancel.Text = Resources.FinishView_Finish;
            productWizardService.CancelRequested = false;
            productWizardService.CancelConfirmed = false;
            productWizardService.ResetProductSelection();
            appGlobalSettingService.DecrementWizardCount();
            appGlobalSettingService.Fire_RefreshMainView();
            productWizardService.AllProductsSelected = false;

            WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnBack.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnNext.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnCancel.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
            UnRegisterWizardService();
            base.OnClosing(e);
         }
      }

      void RemoveProductWorkSpace_KeyUp(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.F1)
         {
            // Without a work context, F1 does nothing.
            if (WorkContext != null)
            {
               WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).
               ShowHelpPage();
            }
         }
      }

      private void RegisterWizardService()
      {
         productWizardService = new ProductWizardService();
         // Registered by name, so code that resolves the remove-product service from the work
         // context gets this form's instance until UnRegisterWizardService runs on close.
         WorkContext.Services.RegisterService
            (productWizardService, typeof(IProductWizardService), UpdateManagerUIConstants.ServiceNames.RemoveProductService);
      }

      private void UnRegisterWizardService()
      {
         WorkContext.Services.UnregisterService(UpdateManagerUIConstants.ServiceNames.RemoveProductService);
      }

      private void InitializeWizardView()
      {
         m_currentWizardView = ProductRemovalSelectionView;

         //create list of wizard views & add pages to workspacebuilder with view and viewinfo
         m_listViewID = new List<ViewID>();
         m_listViewID.Add(new ViewID(typeof(ProductRemovalSelectionView), ProductRemovalSelectionView));
         m_listViewID.Add(new ViewID(typeof(RemoveProductConfirmationView), RemoveProductConfirmationView));
         m_listViewID.Add(new ViewID(typeof(RemoveProductProgressionView), RemoveProductProgressionView));
         m_listViewID.Add(new ViewID(typeof(RemoveProductFinishView), RemoveProductFinishView));

         // Each page builder receives its ViewID from the list, and NavigateView later passes the
         // same entry to LoadView to show that page.
         m_workspaceBuilder.Controller.AddView(new PageBuilder<ProductRemovalSelectionView>(WorkContext, m_listViewID[ProductRemovalSelectionView], false),
              new ViewInfo("Product Removal Selection", string.Empty));
         m_workspaceBuilder.Controller.AddView(new PageBuilder<RemoveProductConfirmationView>(WorkContext, m_listViewID[RemoveProductConfirmationView], false),
             new ViewInfo("Remove Product Confirmation", string.Empty));
         m_workspaceBuilder.Controller.AddView(new PageBuilder<RemoveProductProgressionView>(WorkContext, m_listViewID[RemoveProductProgressionView], false),
             new ViewInfo("Remove Product Progression", string.Empty));
         m_workspaceBuilder.Controller.AddView(new PageBuilder<RemoveProductFinishView>(WorkContext, m_listViewID[RemoveProductFinishView], false),
             new ViewInfo("Remove Product Finish", string.Empty));
         m_lblWizardStep.Text = Resources.RemoveWizard_RemovalWindowHeader;
         productWizardService.ClickNext += ManageConfigurationDataModel_ClickNext;
         productWizardService.UpdateCompletion += ManageConfigurationDataModel_UpdateCompletion;
         // Lets the service enable or disable the Cancel/Finish button, which FormClosing disables
         // after a cancel request.
         productWizardService.FinishButtonStatus += productWizardService_FinishButtonStatus;
      }

      void productWizardService_FinishButtonStatus(EnableButtonEventArg arg)
      {
         m_btnCancel.Enabled = arg.EnableStatus;
      }

      /// <summary>
      /// The service supplies both the heading and the Cancel caption.
      /// </summary>
      private void ManageConfigurationDataModel_UpdateCompletion(object sender, UpdateCompletionStatuseventArg e)
      {
         m_lblWizardStep.Text = e.HeadingStatus;
         m_btnCancel.Text = e.CancelCaption;
      }

      /// <summary>
      /// The handler detaches itself while Next runs and reattaches in finally. A ClickNext raised
      /// during the navigation therefore cannot re-enter it, and an exception still leaves it
      /// attached.
      /// </summary>
      private void ManageConfigurationDataModel_ClickNext(object sender, EventArgs e)
      {
         productWizardService.ClickNext -= ManageConfigurationDataModel_ClickNext;
         try
         {
            m_btnNext_Click(sender, e);
         }
         finally
         {
            productWizardService.ClickNext += ManageConfigurationDataModel_ClickNext;
         }
      }


      #endregion Constructor

      #region Public Methods

      protected override void OnShown(EventArgs e)
      {
         base.OnShown(e);

         // Uses the ControlIDs set in InitializeComponent; FormClosing unregisters the same three
         // buttons.
         WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
         WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnBack.ControlID, m_btnBack);
         WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnNext.ControlID, m_btnNext);
         WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnCancel.ControlID, m_btnCancel);
         WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
      }

      protected override void OnLoad(EventArgs e)
      {
         // Balanced by DecrementWizardCount in FormClosing.
         appGlobalSettingService.IncrementWizardCount();
         base.OnLoad(e);
      }

      #endregion Public Methods

      #region Private Methods

      /// <summary>
      /// Derives button state from the index, with four views: on 0, Back is off; on 1, Next shows
      /// the uninstall caption; on 2, both are off during removal; on 3, Count − 3 = 1, so Next and
      /// Back are off and Cancel reads Finish. The literals 0, 1 and 2 below match the view
      /// constants.
      /// </summary>
      private void UpdateWizardControls()
      {
         if (m_currentWizardView == 0)
         {
            m_btnBack.Enabled = false;
         }
         else
         {
            m_btnBack.Enabled = true;
         }

         if (m_listViewID.Count - m_currentWizardView <= 1)
         {
            m_btnNext.Enabled = false;
            m_btnCancel.Text = Resources.FinishView_Finish;
            m_btnBack.Enabled = false;
         }
         else
         {
            m_btnNext.Enabled = true;
         }

         // Overrides the enabled Next set just above once a page has reported it off.
         if (m_msiNotAvailableDependancy == true)
         {
            m_btnNext.Enabled = false;
         }

         if (m_currentWizardView == 1)
         {
            m_btnNext.Text = Resources.RemoveWizard_UninstallButtonText;
         }
         else
         {
            m_btnNext.Text = Resources.Button_Next;
         }
         if (m_currentWizardView == 2) //to disable next back button during the process of updation/installation
         {
             m_btnNext.Enabled = false;
             m_btnBack.Enabled = false;
         }
      }

      private void m_btnCancel_Click(object sender, EventArgs e)
      {
         Close();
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
      /// Back decrements the index before the switch, so the switch sees the page being returned
      /// to. Next leaves it unchanged, so the switch sees the page being left, loads the following
      /// one and increments afterwards. Example: Back from confirmation (1) gives 0 and reloads
      /// selection; Next from selection (0) loads confirmation and the index becomes 1.
      /// </summary>
      private void NavigateView(Boolean isNextClicked)
      {
         if (isNextClicked == false)
         {
            m_currentWizardView--;
         }

         switch (m_currentWizardView)
         {
            case ProductRemovalSelectionView:
               if (isNextClicked)
               {
                  // Without a selected product, no page is loaded, and the check at the end of the
                  // method also leaves the index unchanged.
                  if (productWizardService.IsProductSelected())
                  {
                     m_lblWizardStep.Text = Resources.General_Summary;
                     productWizardService.NextButtonStatus += productWizardService_NextButtonStatus;
                     m_workspaceBuilder.Controller.LoadView(m_listViewID[RemoveProductConfirmationView]);
                  }
                  else
                  {
                     MessageBox.Show(Resources.ConfirmationView_NoProductSelected + Environment.NewLine + Resources.SelectionView_SelectProductWizard,
                        Resources.General_ProductSelection, MessageBoxButtons.OK, MessageBoxIcon.Information);
                  }
               }
               else
               {
                  m_lblWizardStep.Text = Resources.RemoveWizard_RemovalWindowHeader;
                  m_workspaceBuilder.Controller.LoadView(m_listViewID[ProductRemovalSelectionView]);
               }
               break;
            case RemoveProductConfirmationView:
               if (isNextClicked)
               {
                  // Outside automation, removal waits while IsToolBoxRunning reports true: Retry
                  // checks again, and Cancel returns with no page load, no index change and no
                  // control update.
                  if (!appGlobalSettingService.IsAutomationInProgress)
                  {
                     while (WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).IsToolBoxRunning())
                     {
                        DialogResult result = MessageBox.Show(Resources.Remove_CloseShellMsg1 + Environment.NewLine + Resources.General_CloseShellMsg2, 
                        Resources.General_UninstallationHeader, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
                     
                        if (result == DialogResult.Cancel)
                        {
                           return;
                        }
                     }
                  }
                  m_lblWizardStep.Text = Resources.RemoveWizard_Uninstallationinprogress;
                  m_workspaceBuilder.Controller.LoadView(m_listViewID[RemoveProductProgressionView]);
                  productWizardService.NextButtonStatus += productWizardService_NextButtonStatus;
                  productWizardService.BackButtonStatus += productWizardService_BackButtonStatus;
               }
               else
               {
                  m_lblWizardStep.Text = Resources.General_Summary;
                  m_workspaceBuilder.Controller.LoadView(m_listViewID[RemoveProductConfirmationView]);
               }
               break;
            case RemoveProductProgressionView:
               if (isNextClicked)
               {
                  m_lblWizardStep.Text = Resources.ProgressionView_OperationCompleted;
                  m_workspaceBuilder.Controller.LoadView(m_listViewID[RemoveProductFinishView]);
               }
               else
               {
                  m_lblWizardStep.Text = Resources.RemoveWizard_Uninstallationinprogress;
                  m_workspaceBuilder.Controller.LoadView(m_listViewID[RemoveProductProgressionView]);
               }
               break;
            case RemoveProductFinishView:
               if (!isNextClicked)
               {
                  m_lblWizardStep.Text = Resources.RemoveWizard_Uninstallationinprogress;
                  m_workspaceBuilder.Controller.LoadView(m_listViewID[RemoveProductProgressionView]);
               }
               break;
            default:
               break;
         }
         // The index advances only on Next with a product selected, so a refused move from the
         // selection page stays on page 0.
         if ((isNextClicked == true) && (productWizardService.IsProductSelected()))
         {
            m_currentWizardView++;
         }
         UpdateWizardControls();
      }

      private void productWizardService_BackButtonStatus(EnableButtonEventArg arg)
      {
         // One-shot: the handler detaches after the first report.
         productWizardService.BackButtonStatus -= new EnableButtonDelegate(productWizardService_BackButtonStatus);
         m_btnBack.Enabled = arg.EnableStatus;
      }

      private void productWizardService_NextButtonStatus(EnableButtonEventArg arg)
      {
         // Detaching and reattaching leaves the subscription count as it was; the flag records
         // whether Next must stay off.
         productWizardService.NextButtonStatus -= new EnableButtonDelegate(productWizardService_NextButtonStatus);
         m_msiNotAvailableDependancy = !arg.EnableStatus;
         m_btnNext.Enabled = arg.EnableStatus;
         productWizardService.NextButtonStatus += productWizardService_NextButtonStatus;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private IContainer components = null;

      #endregion Private Methods

      #region Windows Form Designer generated code
      private XButton m_btnCancel;
      private XButton m_btnNext;
      private XButton m_btnBack;
      private XLabel m_lblWizardStep;

      #endregion

      /// <summary>
      /// Lays out three 100×35 buttons on one row at y 350 (Back at x 203, Next at 305, Cancel at
      /// 407) under a 42-pixel header. The ControlID strings are the ids OnShown registers for
      /// automation.
      /// </summary>
      private void InitializeComponent()
      {
         this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
         this.m_btnNext = new Ralsanex.Kernos.Windows.Controls.XButton();
         this.m_btnBack = new Ralsanex.Kernos.Windows.Controls.XButton();
         this.m_lblWizardStep = new Ralsanex.Kernos.Windows.Controls.XLabel();
         this.SuspendLayout();
         // m_btnCancel
         this.m_btnCancel.Location = new System.Drawing.Point(407, 350);
         this.m_btnCancel.Name = "m_btnCancel";
         this.m_btnCancel.Size = new System.Drawing.Size(100, 35);
         this.m_btnCancel.TabIndex = 3;
         this.m_btnCancel.Text = Resources.Button_Cancel;
         this.m_btnCancel.UseVisualStyleBackColor = true;
         this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
         this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
         this.m_btnCancel.ControlID = new AvsControlID("RemoveProductWizard.CancelButton");
         // m_btnNext
         this.m_btnNext.Location = new System.Drawing.Point(305, 350);
         this.m_btnNext.Name = "m_btnNext";
         this.m_btnNext.Size = new System.Drawing.Size(100, 35);
         this.m_btnNext.TabIndex = 0;
         this.m_btnNext.Text = Resources.Button_Next;
         this.m_btnNext.UseVisualStyleBackColor = true;
         this.m_btnNext.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
         this.m_btnNext.Click += new System.EventHandler(this.m_btnNext_Click);
         this.m_btnNext.ControlID = new AvsControlID("RemoveProductWizard.NextButton");
         // m_btnBack
         this.m_btnBack.Location = new System.Drawing.Point(203, 350);
         this.m_btnBack.Name = "m_btnBack";
         this.m_btnBack.Size = new System.Drawing.Size(100, 35);
         this.m_btnBack.TabIndex = 2;
         this.m_btnBack.Text = Resources.Button_Back;
         this.m_btnBack.Visible = true;
         this.m_btnBack.UseVisualStyleBackColor = true;
         this.m_btnBack.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
         this.m_btnBack.Click += new System.EventHandler(this.m_btnBack_Click);
         this.m_btnBack.ControlID = new AvsControlID("RemoveProductWizard.BackButton");
         // m_lblWizardStep
         this.m_lblWizardStep.Location = new System.Drawing.Point(2, 12);
         this.m_lblWizardStep.Size = new System.Drawing.Size(600, 42);
         this.m_lblWizardStep.ForeColor = System.Drawing.Color.White;
         this.m_lblWizardStep.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
         this.m_lblWizardStep.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.m_lblWizardStep.TextAlign = System.Drawing.ContentAlignment.TopLeft;
         // RemoveProductWorkSpace
         this.ClientSize = new System.Drawing.Size(512, 400);
         this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
         this.Controls.Add(this.m_btnCancel);
         this.Controls.Add(this.m_btnNext);
         this.Controls.Add(this.m_btnBack);
         this.Controls.Add(this.m_lblWizardStep);
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Name = "Remove Product Wizard";
         this.Text = Resources.General_RemoveProductWizard;
         this.ShowInTaskbar = false;
         this.ResumeLayout(false);

      }
   }
}
