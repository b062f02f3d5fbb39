/*
 * Runs a wizard for loading, creating, editing or exporting an update configuration.
 * InitializeWizardView registers eight pages with the workspace controller, and
 * m_currentWizardView records which one is showing. NavigateView uses that index and the direction
 * to pick the next page, and it sets button states, captions and the heading as it goes. A
 * ProductWizardService is created and registered for each form; its ClickNext, UpdateCompletion,
 * NextButtonStatus and BackButtonStatus events are relayed to the buttons and heading. State
 * shared with the pages sits in ManageConfigurationDataModel, which OnClosing resets unless an
 * installation is in progress.
 */
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Services;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Platform.UpdateManager
{
	/// <summary>
	/// To create new configuration, edit existing configuration and load on an existing configuration
	/// </summary>
	public partial class ManageConfigWorkSpace : SingleWorkspaceForm
	{
		#region View Id's

		/// <summary>
		/// These ids are also indexes into m_listViewID, because InitializeWizardView adds the
		/// ViewIDs in this same order. Renumbering one without reordering that list would make
		/// LoadView show the wrong page.
		/// </summary>
		const int ActionSelection = 0;
		const int ConfigurationCreate = 1;
		const int ConfigurationSelection = 2;
		const int ConfigToolBoxBaselineSelection = 3;
		const int ConfigProductSelection = 4;
		const int ConfigConfirmation = 5;
		const int ConfigProgression = 6;
		const int ConfigFinishView = 7;

		#endregion View Id's

		#region Fields

		/// <summary>
		/// m_currentWizardView is the only record of the visible page and always holds one of the
		/// view id constants above. NavigateView branches on it, and OnClosing checks it to block
		/// closing during installation.
		/// </summary>
		WorkspaceBuilder m_workspaceBuilder;
		int m_currentWizardView;
		List<ViewID> m_listViewID;
		/// <summary>
		/// Created in the constructor and unregistered in OnClosing, so each wizard run has its own
		/// instance under the shared service name.
		/// </summary>
		private IProductWizardService productWizardService;

		#endregion Fields

		/// <summary>
		/// Create An instance of Update Products Work Space
		/// </summary>
		/// <param name="workContext">Application Work Context</param>
		/// <param name="formWorkspaceBuilder"></param>
		public ManageConfigWorkSpace(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
			: base(workContext, formWorkspaceBuilder)
		{
			// Must be assigned before InitializeWizardView, which adds every page through
			// m_workspaceBuilder.Controller.
			m_workspaceBuilder = formWorkspaceBuilder;
			InitializeComponent();
			// The page area starts at y 42, just below the 42-pixel heading label, and is 295
			// high. It therefore ends at y 337, above the button row at y 350.
			this.WorkspaceView.GetControl().Size = new System.Drawing.Size(508, 295);
			this.WorkspaceView.GetControl().Location = new System.Drawing.Point(2, 42);
			InitializeWizardView();

			// The designer leaves Next disabled; it is enabled here so the first page can always
			// advance.
			m_btnNext.Enabled = true;

			productWizardService = new ProductWizardService();
			// Registered under a name so the pages can find the same instance. It must happen
			// before IsImportConfiguration, because NavigateView touches productWizardService.
			workContext.Services.RegisterService(productWizardService, typeof(IProductWizardService), UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);

			// With a pending import, the wizard jumps past the first pages as soon as it is built.
			if (ManageConfigurationDataModel.ImportConfigStatus.IsImportConfigurationEnabled)
				IsImportConfiguration();

			// ClickNext lets a page advance the wizard exactly as if Next had been pressed.
			productWizardService.ClickNext += new EventHandler(ManageConfigurationDataModel_ClickNext);
			productWizardService.UpdateCompletion += new EventHandler<UpdateCompletionStatuseventArg>(ManageConfigurationDataModel_UpdateCompletion);
            // KeyPreview makes the form receive KeyUp for F1 even when a child control has focus.
            this.KeyPreview = true;
            KeyUp += new KeyEventHandler(ManageConfigWorkSpace_KeyUp);
		}

        void ManageConfigWorkSpace_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                if (WorkContext != null)
                {
                    // Help is shown only for F1 and only when a work context exists.
                    IHelpActivationService helpService = WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService);
                    helpService.ShowHelpPage();
                }
            }
        }
		/// <summary>
		/// Update the Completion status of Wizard
		/// </summary>
		/// <param name="sender">Service Provider</param>
		/// <param name="e">Completion Status presented in a String Format</param>
		void ManageConfigurationDataModel_UpdateCompletion(object sender, UpdateCompletionStatuseventArg e)
		{
			// The service sets the heading and the Cancel caption, so a page can, for example,
			// relabel Cancel as Finish.
			this.m_lblWizardStep.Text = e.HeadingStatus;
			this.m_btnCancel.Text = e.CancelCaption;
		}

		/// <summary>
		/// Specifies the action to be taken up on the click of next button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Argument</param>
		void ManageConfigurationDataModel_ClickNext(object sender, EventArgs e)
		{
			// Both ClickNext and the button go through NavigateView(true), so a page-raised
			// advance follows the same rules as a user click.
			m_btnNext_Click(sender, e);
		}

		/// <summary>
		/// Update the Wizard Navigation to point to the last workspace "Import Configuration"
		/// </summary>
		private void IsImportConfiguration()
		{
			// Sets up the model to load the imported file, then pretends the wizard is on
			// ConfigurationSelection. The NavigateView(true) call then takes the LoadConfiguration
			// branch, which loads the file and jumps straight to the confirmation page, or stays
			// put if authorisation fails.
			if (ManageConfigurationDataModel.ImportConfigStatus.IsImportConfigurationEnabled)
			{
				ManageConfigurationDataModel.ConfigurationType = ManageConfigurationType.LoadConfiguration;
				ManageConfigurationDataModel.ConfigurationSelected = ManageConfigurationDataModel.ImportConfigStatus.ConfigFileName;
				m_currentWizardView = ConfigurationSelection;
				m_btnBack.Enabled = false;
				m_btnNext.Enabled = true;
				NavigateView(true);
			}
		}

		/// <summary>
		/// Used to create the list of wizard views "Welcome", "Configuration selection", "Product Selection"
		/// </summary>
		private void InitializeWizardView()
		{
			// The wizard always starts on ActionSelection unless IsImportConfiguration later moves
			// it.
			m_currentWizardView = ActionSelection;
			// Entries are added in id order, so m_listViewID[id] returns the ViewID for that id.
			m_listViewID = new List<ViewID>();
			m_listViewID.Add(new ViewID(typeof(ActionSelectionView), ActionSelection));

			m_listViewID.Add(new ViewID(typeof(ConfigurationCreateView), ConfigurationCreate));
			m_listViewID.Add(new ViewID(typeof(ConfigurationSelectionView), ConfigurationSelection));
			m_listViewID.Add(new ViewID(typeof(ConfigToolBoxBaselineSelectionView), ConfigToolBoxBaselineSelection));
			m_listViewID.Add(new ViewID(typeof(ConfigProductSelectionView), ConfigProductSelection));
			m_listViewID.Add(new ViewID(typeof(ConfigConfirmationView), ConfigConfirmation));
			m_listViewID.Add(new ViewID(typeof(ConfigProgressionView), ConfigProgression));
			m_listViewID.Add(new ViewID(typeof(ConfigFinishView), ConfigFinishView));

			// Every page but ConfigurationSelection passes false as the third PageBuilder
			// argument; ConfigurationSelection uses the overload without it.
			m_workspaceBuilder.Controller.AddView(new PageBuilder<ActionSelectionView>(WorkContext, m_listViewID[ActionSelection], false), new ViewInfo("Action Selection", String.Empty));

			m_workspaceBuilder.Controller.AddView(new PageBuilder<ConfigurationCreateView>(WorkContext, m_listViewID[ConfigurationCreate], false), new ViewInfo("Config Edit", String.Empty));
			m_workspaceBuilder.Controller.AddView(new PageBuilder<ConfigurationSelectionView>(WorkContext, m_listViewID[ConfigurationSelection]), new ViewInfo("Configuration Selection", String.Empty));
			m_workspaceBuilder.Controller.AddView(new PageBuilder<ConfigToolBoxBaselineSelectionView>(WorkContext, m_listViewID[ConfigToolBoxBaselineSelection], false), new ViewInfo("Config ToolBox Baseline Selection", String.Empty));
			m_workspaceBuilder.Controller.AddView(new PageBuilder<ConfigProductSelectionView>(WorkContext, m_listViewID[ConfigProductSelection], false), new ViewInfo("Config Product Selection", String.Empty));
			m_workspaceBuilder.Controller.AddView(new PageBuilder<ConfigConfirmationView>(WorkContext, m_listViewID[ConfigConfirmation], false), new ViewInfo("Config Confirmation", String.Empty));
			m_workspaceBuilder.Controller.AddView(new PageBuilder<ConfigProgressionView>(WorkContext, m_listViewID[ConfigProgression], false), new ViewInfo("Config Progression", String.Empty));
			m_workspaceBuilder.Controller.AddView(new PageBuilder<ConfigFinishView>(WorkContext, m_listViewID[ConfigFinishView], false), new ViewInfo("Config Finish", String.Empty));
		}

		/// <summary>
		/// Raised When "Cancel" Button is clicked By User
		/// </summary>
		/// <param name="sender">Service Provider</param>
		/// <param name="e">Event Argument</param>
		private void m_btnCancel_Click(object sender, EventArgs e)
		{
			// Close raises OnClosing, which cancels the close while the progression page is
			// showing.
			this.Close();
		}

		/// <summary>
		/// Raised When Form is loaded
		/// </summary>
		/// <param name="e">Event Argument</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		/// <summary>
		/// Raised when the form is shown
		/// </summary>
		/// <param name="e">Event Argument</param>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			//Register Control
			this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
			this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnBack.ControlID, m_btnBack);
			this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnNext.ControlID, m_btnNext);
			this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnCancel.ControlID, m_btnCancel);
			this.WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
		}

		/// <summary>
		/// Raised When the Form is about to be closed
		/// </summary>
		/// <param name="e">Event Argument</param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Cleared even when the close is cancelled below.
			ManageConfigurationDataModel.IsNewConfiguration = 0;
			// While installation is in progress the close is refused, whether it came from the
			// Cancel button or the window frame. Model state, registrations and event handlers are
			// kept until the wizard leaves ConfigProgression.
			if (m_currentWizardView == ConfigProgression)
			{
				e.Cancel = true;
			}
			else
			{
				//reset
				ManageConfigurationDataModel.CurrentConfigSelected = false;
				// Returns the model to its default of LoadConfiguration before Reset, so the next
				// run starts from the same state.
				ManageConfigurationDataModel.ConfigurationType = ManageConfigurationType.LoadConfiguration;
				ManageConfigurationDataModel.Reset();

				this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
				this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnBack.ControlID);
				this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnNext.ControlID);
				this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnCancel.ControlID);

				this.WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();

				// Removing a newly created delegate detaches the earlier one because delegates
				// with the same target and method compare equal. Detaching a handler that was
				// never attached does nothing.
				productWizardService.ClickNext -= new EventHandler(ManageConfigurationDataModel_ClickNext);
				productWizardService.UpdateCompletion -= new EventHandler<UpdateCompletionStatuseventArg>(ManageConfigurationDataModel_UpdateCompletion);
				productWizardService.NextButtonStatus -= new EnableButtonDelegate(productWizardService_NextButtonStatus);
				productWizardService.BackButtonStatus -= new EnableButtonDelegate(productWizardService_BackButtonStatus);
				// Released as the constructor registered it, so that the next run can register its own.
				this.WorkContext.Services.UnregisterService(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);

				// base.OnClosing is reached only on the path that lets the form close.
				base.OnClosing(e);
			}
		}

		/// <summary>
		/// Raised When the "Back" button is clicked
		/// </summary>
		/// <param name="sender">Service Provider</param>
		/// <param name="e">Event Argument</param>
		private void m_btnBack_Click(object sender, EventArgs e)
		{
			NavigateView(false);
		}

		/// <summary>
		/// Raised When the "Next" button is Clicked
		/// </summary>
		/// <param name="sender">Service Provider</param>
		/// <param name="e">Event Argument</param>
		public void m_btnNext_Click(object sender, EventArgs e)
		{
			NavigateView(true);
		}

		/// <summary>
		/// Wizard Navigation through out the work Space
		/// </summary>
		/// <param name="isNextClicked">True-"Next" is clicked,False-"Back" is clicked</param>
		private void NavigateView(bool isNextClicked)
		{
			// Each case handles one page; isNextClicked chooses between the forward and backward
			// moves from that page. A case that returns early leaves the page, index and buttons
			// as they were.
			switch (m_currentWizardView)
			{
				case ActionSelection:

					// Create goes to the naming page. Every other type goes to
					// ConfigurationSelection with Cancel captioned Finish, since that page can end
					// the wizard.
					if (isNextClicked)
					{
						if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.CreateConfiguration)
						{
							m_btnNext.Enabled = false;
							m_btnCancel.Text = Resources.Button_Cancel;
							// Detaching before attaching keeps exactly one NextButtonStatus
							// subscription, however many times this page is entered.
							productWizardService.NextButtonStatus -= new EnableButtonDelegate(productWizardService_NextButtonStatus);
							productWizardService.NextButtonStatus += new EnableButtonDelegate(productWizardService_NextButtonStatus);
							m_btnBack.Enabled = true;
							m_currentWizardView = m_currentWizardView + 1;
							m_currentWizardView = ConfigurationCreate;
							m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigurationCreate]);
						}
						else
						{
							m_btnNext.Enabled = false;
							m_btnCancel.Text = Resources.FinishView_Finish;
							productWizardService.NextButtonStatus -= new EnableButtonDelegate(productWizardService_NextButtonStatus);
							productWizardService.NextButtonStatus += new EnableButtonDelegate(productWizardService_NextButtonStatus);
							m_btnBack.Enabled = true;
							m_currentWizardView = m_currentWizardView + 1;
							m_currentWizardView = ConfigurationSelection;
							m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigurationSelection]);
						}
					}
					else
					{
						// Back on the first page simply reloads it with Next enabled.
						m_currentWizardView = ActionSelection;
						m_btnNext.Enabled = true;
						m_workspaceBuilder.Controller.LoadView(m_listViewID[ActionSelection]);
					}
					break;

				case ConfigurationCreate:

					//Navigate to the next View when "Next" is clicked
					if (isNextClicked)
					{
						//Configuration Name is missing
						if (string.IsNullOrEmpty(ManageConfigurationDataModel.ConfigurationSelected))
							return;

						// The wizard stays on the naming page until a name is set and at least one
						// baseline exists.
						IManageConfiguration toolBoxMgtCfgService = ManageConfigurationWrapper.GetInstance();
						if (toolBoxMgtCfgService.GetAllBaseLine().Length < 1)
							return;

						m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigToolBoxBaselineSelection]);
						// The index must change before the call below, so that the nested
						// NavigateView runs the baseline case.
						m_currentWizardView = ConfigToolBoxBaselineSelection;
						m_lblWizardStep.Text = Resources.General_ToolboxBaselineSelection;

						// if it has only 1 baseline, we have to navigate to the next page
						if (toolBoxMgtCfgService.GetAllBaseLine().Length < 2)
							m_btnNext_Click(this, EventArgs.Empty);
					}

					//Navigate to the previous View when "Back" is clicked
					else
					{						
						m_btnBack.Enabled = false;
						m_btnNext.Enabled = true;
						m_currentWizardView = ActionSelection;
						m_workspaceBuilder.Controller.LoadView(m_listViewID[ActionSelection]);
					}
					break;

				case ConfigurationSelection:

					//Navigate to the next View when "Next" is clicked
					if (isNextClicked)
					{
						// From here Cancel is captioned Cancel again, until a later page changes
						// it.
						m_btnCancel.Text = Resources.Button_Cancel;
						switch (ManageConfigurationDataModel.ConfigurationType)
						{
                            case ManageConfigurationType.CreateConfiguration:

                                break;

							case ManageConfigurationType.LoadConfiguration:

								// Next reads Install because this branch leads to confirmation and
								// then installation. It is set back to Next whenever the branch
								// stays on this page.
								m_btnNext.Text = Resources.Button_Install;
								IManageConfiguration mcService = ManageConfigurationWrapper.GetInstance();
								ResultLoadConfiguration resConfig = mcService.LoadConfiguration(ManageConfigurationDataModel.ConfigurationSelected);
                                // An unauthorised configuration that has products shows a warning.
                                // An unauthorised empty one stays on this page silently. An
                                // authorised one proceeds even when it has no products.
                                if (resConfig.IsAuthorize == false && resConfig.ConfigurationProducts.Length > 0)
								{
									Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show("The Selected Configuration  is not Authorized on Current System.", "Configuration Not Authorized", Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);
									m_btnNext.Text = Resources.Button_Next;
									return;
								}
								else if (resConfig.IsAuthorize == false && resConfig.ConfigurationProducts.Length < 1)
								{
									m_btnNext.Text = Resources.Button_Next;
									return;
								}
								
                                foreach (var p in resConfig.ConfigurationProducts)
                                {
                                    p.isProductMarked = true;
                                }

								// The model's ProductInformationList is replaced with the products
								// from this second LoadConfiguration call, and the confirmation
								// page then uses that list.
								ResultLoadConfiguration resConfig2 = mcService.LoadConfiguration(ManageConfigurationDataModel.ConfigurationSelected);
								IProductInformation[] prodsSelected = resConfig2.ConfigurationProducts;

								ManageConfigurationDataModel.ProductInformationList.Clear();
								ManageConfigurationDataModel.ProductInformationList.AddRange(prodsSelected);

								m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigConfirmation]);
								m_currentWizardView = ConfigConfirmation;
								m_lblWizardStep.Text = Resources.General_Summary;
								// Both status events are attached so that the confirmation page
								// can enable or disable Next and Back.
								productWizardService.NextButtonStatus -= new EnableButtonDelegate(productWizardService_NextButtonStatus);
								productWizardService.NextButtonStatus += new EnableButtonDelegate(productWizardService_NextButtonStatus);
								productWizardService.BackButtonStatus -= new EnableButtonDelegate(productWizardService_BackButtonStatus);
								productWizardService.BackButtonStatus += new EnableButtonDelegate(productWizardService_BackButtonStatus);
								break;
							case ManageConfigurationType.EditConfiguration:
								IManageConfiguration configSevice = ManageConfigurationWrapper.GetInstance();
								ResultLoadConfiguration resConfigEdit = configSevice.LoadConfiguration(ManageConfigurationDataModel.ConfigurationSelected);
                                IProductInformation[] selectedProds = resConfigEdit.ConfigurationProducts;
								// An edit of a configuration with no products stays on this page.
								if (selectedProds.Length < 1)
									return;
								m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigProductSelection]);
								m_lblWizardStep.Text = Resources.General_ProductSelection;
								m_currentWizardView = ConfigProductSelection;
								break;
							case ManageConfigurationType.ExportConfiguration:
								// Export needs no product choice, so it goes straight to
								// confirmation.
								m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigConfirmation]);
								m_currentWizardView = ConfigConfirmation;
								m_lblWizardStep.Text = Resources.General_Summary;
								break;
							default:
								break;
						}
					}

					//Navigate to the previous View when "Back" is clicked
					else
					{
						m_btnBack.Enabled = false;
						m_btnNext.Enabled = true;
						m_currentWizardView = ActionSelection;
						m_workspaceBuilder.Controller.LoadView(m_listViewID[ActionSelection]);
					}
					break;

				case ConfigToolBoxBaselineSelection:

					if (isNextClicked)
					{
						// When the model marks a new configuration (value 1), products chosen
						// earlier are dropped before product selection.
						if (ManageConfigurationDataModel.IsNewConfiguration == 1)
							ManageConfigurationDataModel.ProductInformationList.Clear();

						m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigProductSelection]);
						m_lblWizardStep.Text = Resources.General_ProductSelection;
						m_currentWizardView = ConfigProductSelection;
					}
					else
					{
                        // Back from the baseline page returns to the naming page and reattaches
                        // NextButtonStatus, so that page controls Next again.
                        productWizardService.NextButtonStatus -= new EnableButtonDelegate(productWizardService_NextButtonStatus);
                        productWizardService.NextButtonStatus += new EnableButtonDelegate(productWizardService_NextButtonStatus);
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigurationCreate]);
                        m_currentWizardView = ConfigurationCreate;
					}
					break;

				case ConfigProductSelection:

					// Cancel is reset to Cancel on entry to this case, whichever way the user
					// moves.
					m_btnCancel.Text = Resources.Button_Cancel;

					//Navigate to the next View when "Next" is clicked
					if (isNextClicked)
					{
						// Next does nothing until the model reports at least one selected product.
						if (ManageConfigurationDataModel.IsItemSelected())
						{
							m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigConfirmation]);
							m_lblWizardStep.Text = Resources.General_Summary;
							m_currentWizardView = ConfigConfirmation;
						}
					}

					//Navigate to the previous View when "Back" is clicked
					else
					{
						if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.CreateConfiguration)
						{
							m_btnCancel.Text = Resources.Button_Cancel;
							IManageConfiguration mcService = ManageConfigurationWrapper.GetInstance();
							// This mirrors the forward skip. With fewer than two baselines the
							// baseline page was never shown, so Back returns to the naming page.
							// Otherwise Back clears the product list and shows the baseline page.
							if (mcService.GetAllBaseLine().Length < 2)
							{
                                m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigurationCreate]);
								m_currentWizardView = ConfigurationCreate;
							}
							else
							{
								ManageConfigurationDataModel.ProductInformationList.Clear();
								m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigToolBoxBaselineSelection]);
								m_lblWizardStep.Text = Resources.General_ToolboxBaselineSelection;
								m_currentWizardView = ConfigToolBoxBaselineSelection;
							}

							// Cleared on either Back route for a new configuration.
							ManageConfigurationDataModel.CurrentConfigSelected = false;
						}
						else
						{
							// Edit returns to ConfigurationSelection with Cancel captioned Finish,
							// as on the first entry to that page. Load and export do nothing here,
							// because their routes never pass through product selection.
							switch (ManageConfigurationDataModel.ConfigurationType)
							{
								case ManageConfigurationType.EditConfiguration:
									m_btnCancel.Text = Resources.FinishView_Finish;
									m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigurationSelection]);
									m_currentWizardView = ConfigurationSelection;
									break;
								default:
									break;
							}
						}
					}
					break;

				case ConfigConfirmation:
					if (isNextClicked)
					{
						// Export, edit and create finish here directly with only Cancel (captioned
						// Finish) active. Load instead moves on to the progression page to
						// install.
						if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.ExportConfiguration)
						{
							m_btnCancel.Text = Resources.FinishView_Finish;
							m_btnNext.Enabled = false;
							m_btnBack.Enabled = false;
							m_currentWizardView = ConfigFinishView;
							m_lblWizardStep.Text = Resources.ProgressionView_OperationCompleted;
							m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigFinishView]);
						}
						else if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.EditConfiguration)
						{
							m_btnNext.Text = Resources.Button_Next;
							m_btnCancel.Text = Resources.FinishView_Finish;
							m_btnNext.Enabled = false;
							m_btnBack.Enabled = false;
							m_lblWizardStep.Text = Resources.ProgressionView_OperationCompleted; 
							m_currentWizardView = ConfigFinishView;
							m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigFinishView]);
						}
						else if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.CreateConfiguration)
						{
							m_btnNext.Text = Resources.Button_Next;
							m_btnCancel.Text = Resources.FinishView_Finish;
							m_btnNext.Enabled = false;
							m_btnBack.Enabled = false;
							m_lblWizardStep.Text = Resources.ProgressionView_OperationCompleted;
							m_currentWizardView = ConfigFinishView;
							m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigFinishView]);
						}
						else
						{
							// If Toolbox or its related applications are running, then stop installation process
							DialogResult dresult;
							// The prompt repeats after each OK while IsToolBoxRunning reports
							// true. Cancel returns and leaves the wizard on confirmation. For
							// example, OK pressed while the toolbox still runs shows the prompt
							// again.
							do
							{
								dresult = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show("Please, Close Toolbox Shell and Toolbox Applications before proceeding with installation." + Environment.NewLine + "Press OK when applications are closed.", "Installation", Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OkCancel, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Asterisk);
								if (dresult == DialogResult.Cancel)
									return;
							} while (WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).IsToolBoxRunning());

							m_btnNext.Text = Resources.Button_Next;
							m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigProgression]);
							m_lblWizardStep.Text = Resources.ProgressionView_Installationinprogress;
							// From this point OnClosing refuses to close the form, so only a Next
							// that leaves ConfigProgression, such as one raised through ClickNext,
							// unblocks it.
							m_currentWizardView = ConfigProgression;
							m_btnNext.Enabled = false;
							m_btnBack.Enabled = false;
                        }
                        // Back is disabled after every Next from confirmation, including the
                        // branches above that already did so.
                        m_btnBack.Enabled = false;
					}
					else if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.EditConfiguration ||
						ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.CreateConfiguration)
					{
						// Back for edit or create returns to product selection with Next enabled.
						m_btnNext.Text = Resources.Button_Next;
                        m_lblWizardStep.Text = Resources.General_ProductSelection;
						m_currentWizardView = ConfigProductSelection;
                        m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigProductSelection]);
                        m_btnNext.Enabled = true;
					}
					else
					{
						// Back for load or export returns to ConfigurationSelection with Next
						// disabled. Next stays disabled until that page raises NextButtonStatus,
						// which is reattached here.
						m_btnNext.Text = Resources.Button_Next;
						m_btnNext.Enabled = false;
						m_currentWizardView = ConfigurationSelection;
						productWizardService.NextButtonStatus -= new EnableButtonDelegate(productWizardService_NextButtonStatus);
						productWizardService.NextButtonStatus += new EnableButtonDelegate(productWizardService_NextButtonStatus);
						m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigurationSelection]);
					}
					break;

				case ConfigProgression:

					// Both buttons are disabled on entering this page, so a move forward normally
					// arrives through the service's ClickNext.
					if (isNextClicked)
					{
						m_lblWizardStep.Text = Resources.ProgressionView_OperationCompleted;
						m_currentWizardView = ConfigFinishView;
						m_btnNext.Enabled = false;
						m_btnBack.Enabled = false;
						m_btnCancel.Text = Resources.FinishView_Finish;
						m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigFinishView]);
					}
					else
					{
						// For edit and export the page is not reloaded, but the index and heading
						// still change to confirmation.
						if (ManageConfigurationDataModel.ConfigurationType != ManageConfigurationType.EditConfiguration &&
							ManageConfigurationDataModel.ConfigurationType != ManageConfigurationType.ExportConfiguration)
							m_workspaceBuilder.Controller.LoadView(m_listViewID[ConfigConfirmation]);
						m_lblWizardStep.Text = Resources.General_Summary;
						m_currentWizardView = ConfigConfirmation;
						m_btnNext.Text = Resources.Button_Next;
					}
					break;

				case ConfigFinishView:
					// Next on the finish page only resets the heading and keeps Next disabled. The
					// wizard ends through Cancel, captioned Finish, which closes the form.
					if (isNextClicked)
					{
						m_lblWizardStep.Text = Resources.General_Summary;
						m_btnNext.Enabled = false;
					}
					break;

				default:
					break;
			}
		}

		void productWizardService_BackButtonStatus(EnableButtonEventArg arg)
		{
			// Lets the current page decide whether Back is available; it takes effect only while
			// this handler is attached.
			m_btnBack.Enabled = arg.EnableStatus;
		}

		void productWizardService_NextButtonStatus(EnableButtonEventArg arg)
		{
			// Lets the current page decide whether Next is available. NavigateView attaches this
			// handler each time it enters a page that needs it.
			m_btnNext.Enabled = arg.EnableStatus;
		}
	}
}
