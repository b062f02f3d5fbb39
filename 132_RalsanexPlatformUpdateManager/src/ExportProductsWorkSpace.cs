/*
 * Wizard form that leads the user through three pages, package selection, target destination and
 * copying the export file, with Back, Next and Cancel buttons. It creates its own product wizard
 * service and registers it under the name the pages look up, so they share the product list and
 * marks through it, and it removes the service again on closing. NavigateView loads the page for
 * the new step and ExportProductsWizardControls then sets the buttons for it. While the form is
 * open, main view refresh is disabled and the wizard count is raised.
 */
namespace Ralsanex.Platform.UpdateManager
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Ralsanex.Platform.UpdateManager.Services;
	using Ralsanex.Kernos.UI.Automation;
	using global::UpdateManager.Definitions;


	#region Export Products Wizard Form Class Definition
	public class ExportProductsWorkSpace : SingleWorkspaceForm
	{
		#region Data Members

		#region ExportProducts Wizard Sequence Views
		/// <summary>
		/// Step numbers, which also serve as the ViewID numbers and as indices into m_listViewID,
		/// so they must match the order in which the views are added. In typeof and generic
		/// arguments these names resolve to the page classes, not to these constants.
		/// </summary>
		private const int ExportPackageSelectionView = 0;
		private const int ExportTargetDestinationSelectionView = 1;
		private const int CopyExportFileView = 2;
		#endregion

		private WorkspaceBuilder m_workspaceBuilder;
		/// <summary>
		/// Step currently shown, from 0 to m_listViewID.Count - 1; NavigateView changes it and
		/// ExportProductsWizardControls reads it.
		/// </summary>
		private int m_currentWizardView = 0;
		private List<ViewID> m_listViewID;
		private readonly IAppGlobalSettingService appGlobalSettingService;
		private IProductWizardService productWizardService;
		private IContainer components;
		private XButton m_btnCancel;
		private XButton m_btnNext;
		private XButton m_btnBack;
		private XLabel m_lblWizardStep;

		#endregion

		public ExportProductsWorkSpace(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder) : base  (workContext, formWorkspaceBuilder) 
		{
			m_workspaceBuilder = formWorkspaceBuilder;
		
			InitializeComponent();

			// Setup the workspace view
			base.WorkspaceView.GetControl().Size = new System.Drawing.Size(508, 295);
			base.WorkspaceView.GetControl().Location = new Point(2, 46); 

			//Registering  manageConfigurationService
			appGlobalSettingService = workContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
			
			// Each form creates its own service instance; the pages fetch it by this name, and
			// OnClosing unregisters it.
			productWizardService = new ProductWizardService();
			workContext.Services.RegisterService(productWizardService, typeof(IProductWizardService), UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);
			
			InitializeWizardView();
			ExportProductsWizardControls();						

			// Main view refresh stays off while the wizard is open; OnClosing fires one refresh
			// and turns it back on.
			appGlobalSettingService.DisableRefreshView();			
			
            // Add event handler for F1
            this.KeyPreview = true;
            // With KeyPreview set, the form receives F1 before the focused child control, so help
            // opens from any page.
            this.KeyUp += ExportProductsWorkSpace_KeyUp;           			
		}
        #region KeyUp event handler

        /// <summary>
        /// Launches help when F1 is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportProductsWorkSpace_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                if (WorkContext != null)
                {
                    WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
                }
            }
        }

        #endregion

		#region Initialize Wizard View and Controls
		
		/// <summary>
		/// Initializing the Wizard View
		/// </summary>
		private void InitializeWizardView()
		{
			m_currentWizardView = 0;
			m_listViewID = new List<ViewID>();
			m_listViewID.Add(new ViewID(typeof(ExportPackageSelectionView), ExportPackageSelectionView));
			m_listViewID.Add(new ViewID(typeof(ExportTargetDestinationSelectionView), ExportTargetDestinationSelectionView));			
			m_listViewID.Add(new ViewID(typeof(CopyExportFileView), CopyExportFileView));
		
			m_workspaceBuilder.Controller.AddView(new PageBuilder<ExportPackageSelectionView>(WorkContext, m_listViewID[ExportPackageSelectionView], false), new ViewInfo("Export Package Selection", string.Empty));
			m_workspaceBuilder.Controller.AddView(new PageBuilder<ExportTargetDestinationSelectionView>(WorkContext, m_listViewID[ExportTargetDestinationSelectionView], false), new ViewInfo("Export Target Destination Selection", string.Empty));
			m_workspaceBuilder.Controller.AddView(new PageBuilder<CopyExportFileView>(WorkContext, m_listViewID[CopyExportFileView], false), new ViewInfo("Copy Export File", string.Empty));			
		}

		#region Register Form Controls For AVS

		/// <summary>
		/// The buttons are registered once the form has been shown; OnClosing unregisters the same
		/// three IDs.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			//register dialog controls for AVS
			WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
			WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnBack.ControlID, m_btnBack);
			WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnNext.ControlID, m_btnNext);
			WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnCancel.ControlID, m_btnCancel);
			WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			//Incrementing the wizard count
			appGlobalSettingService.IncrementWizardCount();
			base.OnLoad(e);
		}

		/// <summary>
		/// Undoes the setup in order: controls are unregistered, the main view refreshed, the
		/// wizard count lowered, refresh re-enabled and the shared service removed, all before the
		/// base handler runs.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			#region Unregister controls
			WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
			WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnBack.ControlID);
			WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnNext.ControlID);
			WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnCancel.ControlID);
			WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
			#endregion

			appGlobalSettingService.Fire_RefreshMainView();
			//decrementing the wizard count
			appGlobalSettingService.DecrementWizardCount();
			appGlobalSettingService.EnableRefreshView();
			WorkContext.Services.UnregisterService(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);
			base.OnClosing(e);
		}

		#endregion

		#region Action on Controls

		private void ExportProductsWizardControls()
		{
			productWizardService.NextButtonStatus +=new EnableButtonDelegate(productWizardService_NextButtonStatus);
			if (m_currentWizardView == ExportPackageSelectionView)
			{
				m_btnBack.Enabled = false;
			}
			else
			{
				m_btnBack.Enabled = true;
			}

			// Only the last step has at most one view ahead: with three views, step 2 gives 3 - 2
			// = 1, so Next and Back are disabled and Cancel becomes Finish; steps 0 and 1 give 3
			// and 2.
			if ((m_listViewID.Count - m_currentWizardView) <= 1)
			{
				m_btnNext.Enabled = false;
				m_btnCancel.Text = Properties.Resources.FinishView_Finish;
				m_btnBack.Enabled = false;
			}
			else
			{
				m_btnNext.Enabled = false;

				if (m_currentWizardView == ExportPackageSelectionView)
				{
					// On the first step, if a product is already marked, as when coming back from
					// a later step, the service is asked to enable the workspace buttons.
					IProductInformation[] productList = (IProductInformation[])productWizardService.AvailableProductList;
					if (productList == null)
					{
						return;
					}
					for (int loop = 0; loop < productList.Length; loop++)
					{
						if (productList[loop].isProductMarked)
						{							
							productWizardService.EnableAllWorkspaceButtons();							
						}
					}
				}
			}
		}

		#endregion

		#region EventHandlers

		private void productWizardService_NextButtonStatus(EnableButtonEventArg arg)
		{
			// Besides ExportProductsWizardControls, this is where Next is set; the value comes
			// from the service's event.
			m_btnNext.Enabled = arg.EnableStatus;
		}
				
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Also serves as Finish on the last step, where its text is changed; closing runs the
			// cleanup in OnClosing.
			base.Close();
		}

		private void m_btnNext_Click(object sender, System.EventArgs e)
		{
			NavigateView(true);
		}		

		private void m_btnBack_Click(object sender, System.EventArgs e)
		{
			NavigateView(false);
		}

		#region Navigate View On Onbutton Next/Back.

		/// <summary>
		/// On Click of Back/Next Button rediret to Prvious or Next view
		/// </summary>
		/// <param name="isNextClicked"></param>
		private void NavigateView(bool isNextClicked)
		{
			// Back lowers the step before the switch and Next raises it after, so for Next the
			// case is the step being left and for Back the step being entered. Example: on step 1,
			// Back makes it 0 and case 0 reloads the selection page; Next runs case 1, loads the
			// copy page and then sets the step to 2.
			if (!isNextClicked)
			{
				m_currentWizardView--;
			}

			switch (m_currentWizardView)
			{
				case ExportPackageSelectionView:

					if (isNextClicked)
					{
						m_workspaceBuilder.Controller.LoadView(m_listViewID[ExportTargetDestinationSelectionView]);
					}
					else
					{
						m_workspaceBuilder.Controller.LoadView(m_listViewID[ExportPackageSelectionView]);
					}

					break;

				case ExportTargetDestinationSelectionView:

					if (isNextClicked)
					{
						// The copy page builds the export package when it loads, so the wait
						// cursor is shown and restored in finally even if loading throws.
						m_lblWizardStep.Text = Properties.Resources.ProgressionView_OperationCompleted;
						WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
						try
						{
							m_workspaceBuilder.Controller.LoadView(m_listViewID[CopyExportFileView]);
						}
						finally
						{
							WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;
						}
					}
					else
					{
						productWizardService.NextButtonStatus += new EnableButtonDelegate(productWizardService_NextButtonStatus);
						m_workspaceBuilder.Controller.LoadView(m_listViewID[ExportTargetDestinationSelectionView]);
					}

					break;

				case CopyExportFileView:
					if (!isNextClicked)
					{
						m_workspaceBuilder.Controller.LoadView(m_listViewID[ExportTargetDestinationSelectionView]);
					}
					break;
			}

			if (isNextClicked)
			{
				m_currentWizardView++;
			}
			ExportProductsWizardControls();
		}
		#endregion
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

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
			this.m_btnCancel.ControlID = new AvsControlID("ExportProductsWizard.CancelButton");
			this.m_btnCancel.Location = new System.Drawing.Point(407, 350);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(100, 35);
			this.m_btnCancel.TabIndex = 3;
			this.m_btnCancel.Text = Properties.Resources.Button_Cancel;
			this.m_btnCancel.UseVisualStyleBackColor = true;
			this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// m_btnNext
			// 
			this.m_btnNext.ControlID = new AvsControlID("ExportProductsWizard.NextButton");
			this.m_btnNext.Location = new System.Drawing.Point(305, 350);
			this.m_btnNext.Name = "m_btnNext";
			this.m_btnNext.Size = new System.Drawing.Size(100, 35);
			this.m_btnNext.TabIndex = 0;
			this.m_btnNext.Text = Properties.Resources.Button_Next;
			this.m_btnNext.UseVisualStyleBackColor = true;
			this.m_btnNext.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.m_btnNext.Click += new System.EventHandler(this.m_btnNext_Click);
			// 
			// m_btnBack
			// 
			this.m_btnBack.ControlID = new AvsControlID("ExportProductsWizard.BackButton");
			this.m_btnBack.Location = new System.Drawing.Point(203, 350);
			this.m_btnBack.Name = "m_btnBack";
			this.m_btnBack.Size = new System.Drawing.Size(100, 35);
			this.m_btnBack.TabIndex = 2;
			this.m_btnBack.Text = Properties.Resources.Button_Back;
			this.m_btnBack.Visible = true;
			this.m_btnBack.UseVisualStyleBackColor = true;
			this.m_btnBack.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.m_btnBack.Click += new System.EventHandler(this.m_btnBack_Click);
			// 
			// m_lblWizardStep
			// 
			this.m_lblWizardStep.Location = new System.Drawing.Point(2, 5);
			this.m_lblWizardStep.Size = new System.Drawing.Size(300, 42);
			this.m_lblWizardStep.ForeColor = System.Drawing.Color.White;
			this.m_lblWizardStep.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
			this.m_lblWizardStep.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.m_lblWizardStep.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// ExportProductsWorkSpace
			// 
			this.ClientSize = new System.Drawing.Size(512, 400);
			this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_btnNext);
			this.Controls.Add(this.m_btnBack);
			this.Controls.Add(this.m_lblWizardStep);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "Export Products Wizard";
			this.Text = Properties.Resources.General_RemoveProductWizard;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
	}
		#endregion
}
