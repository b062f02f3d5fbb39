namespace Ralsanex.Platform.UpdateManager
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using global::UpdateManager.Definitions;
  using System.Threading;
  using Ralsanex.Platform.UpdateManager.Services;
  using Ralsanex.Platform.UpdateManager.Inventory;
  using Ralsanex.Platform.UpdateManager.Properties;
  using Ralsanex.Kernos.Licensing;
  using Ralsanex.Kernos.Licensing.Inventory;
  using Ralsanex.Kernos.UI.Framework;
  using Ralsanex.Kernos.UI.Framework.Controls;
  using Ralsanex.Kernos.UI.Automation;
  using Ralsanex.Kernos.Windows.Controls;

  /// <summary>
  /// This class shows the progression view of the product.
  /// Will perform installation, un-installation tasks.
  /// </summary>
  public partial class AddProductProgressionView : Page
  {
    /// <summary>
    /// Member variable for storing the result value of the setup.
    /// </summary>
    private SetupExecutionResult installResult;

    /// <summary>
    /// Member variable that will store the result of the service start operation.
    /// </summary>
    private ServiceExecutionResult serviceStartResult;

    /// <summary>
    /// Member variable that will store the result of the service stop opertion.
    /// </summary>
    private ServiceExecutionResult serviceStopResult;

    /// <summary>
    /// List of products that needs to be installed.
    /// </summary>
    private List<IProductSetupAction> newProductList;

    /// <summary>
    /// Will store the list of installed features
    /// </summary>
    private List<IProductInformation> m_installedProductInfo = new List<IProductInformation>();

    #region "Private members"
    /// <summary>
    /// Setup profduct caller class.
    /// </summary>
    private SetupExecuter setupCaller;

    /// <summary>
    /// Class that provides functionalities from Global setting service
    /// </summary>
    private IAppGlobalSettingService globalSettingService;

    /// <summary>
    /// Private member of Product Wizard service that will maintain the information regarding Product Wizard
    /// like selected variant, product list, service names.
    /// </summary>
    private IProductWizardService productWizardService;

    /// <summary>
    /// Private member to store the reference to the Thread instance if the Install operation is being monitored on a Thread.
    /// </summary>
    private Thread m_packageInstallThread;

    /// <summary>
    /// Private member to store the reference to the Thread instance if the Remove operation is being monitored on a Thread.
    /// </summary>
    private Thread m_packageRemoveThread;

    /// <summary>
    /// Private member to store the reference to the Thread instance for starting services operation.
    /// </summary>
    private Thread m_startDorlerexService;

    /// <summary>
    /// Private member to store the reference to the Thread instance for stopping services operation.
    /// </summary>
    private Thread m_stopDorlerexService;

    /// <summary>
    /// private Package entity to store package in format:-
    /// symbolic product name, variant name, list of features.
    /// </summary>
    private Package m_packagesInfo;

    /// <summary>
    /// List of packages to hold list of Package entities to insert in package table.
    /// </summary>
    private List<Package> packagesList;

    /// <summary>
    /// Workspace builder for the wizard popup region.
    /// </summary>
    private DeckWorkspaceBuilder m_builder;
    #endregion

    /// <summary>
    /// Initializes a new instance of the AddProductProgressionView class.
    /// </summary>
    public AddProductProgressionView()
    {
      this.InitializeComponent();

      this.serviceStartResult = new ServiceExecutionResult();
      this.serviceStopResult = new ServiceExecutionResult();
      this.newProductList = new List<IProductSetupAction>();
      this.setupCaller = new SetupExecuter();
      this.installResult = new SetupExecutionResult();

      //// Updating the strings.
      this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionText;
      this.StatusText.HeaderText = Resources.FinishView_InstallationStatus;

      this.packagesList = new List<Package>();
      this.m_packagesInfo = new Package();

      // Sorting is turned off because the progress code addresses rows by position; a user sort
      // would send status updates to the wrong products.
      for (int count = 0; count < this.m_dataGridAddProgression.Columns.Count; count++)
      {
        this.m_dataGridAddProgression.Columns[count].SortMode = DataGridViewColumnSortMode.NotSortable;
      }
    }

    #region Base class overrides.
    /// <summary>
    /// Overriden OnLoad method.
    /// </summary>
    /// <param name="e">Events args.</param>
    protected override void OnLoad(EventArgs e)
    {
      this.m_labelInstallation.Text = Resources.ProgressionView_ReadytoInstall;
      // The services are fetched on each load and not in the constructor, because WorkContext is
      // read from the page; FillTheGrid depends on productWizardService.
      this.productWizardService = this.WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.AddProductService);
      this.globalSettingService = this.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);

      // The builder is created only once, so a page loaded again keeps its first builder.
      if (null == this.m_builder)
      {
        // Creating the workspace builder for the wizard popup.
        this.m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
      }

      this.FillTheGrid();
    }
    #endregion

    #region Private events.
    /// <summary>
    /// Will fill the data grid with product status.
    /// </summary>
    private void FillTheGrid()
    {
      // newProductList and the grid are both rebuilt from scratch each time the page is loaded.
      this.m_dataGridAddProgression.Rows.Clear();
      this.newProductList.Clear();
      this.newProductList.AddRange(this.productWizardService.SelectedProductList);

      foreach (IProductSetupAction singleProduct in this.newProductList)
      {
        // Uninstall rows show the major.minor version and install rows the full version. Entries
        // with any other action get no row, which would shift row indexes against list indexes.
        if (singleProduct.ProductAction == ProductActionStatus.Uninstall || singleProduct.ProductAction == ProductActionStatus.UnInstallVariant)
        {
          this.m_dataGridAddProgression.Rows.Add(singleProduct.ProductInformation.DisplaySPON(), singleProduct.ProductInformation.ProductVersion.GetMajorMinorVersion(), Resources.ProgressionView_ReadyToUninstall);
        }
        else if (singleProduct.ProductAction == ProductActionStatus.Install || singleProduct.ProductAction == ProductActionStatus.InstallVariant)
        {
          this.m_dataGridAddProgression.Rows.Add(singleProduct.ProductInformation.DisplaySPON(), singleProduct.ProductInformation.ProductVersion, Resources.ProgressionView_ReadytoInstall);
        }
      }

      //// Setting the flags to defualt values. As page was loaded again the flags should be set back to false
      //// in order to avoid the already set flag statuses from previous execution.
      this.productWizardService.CancelRequested = false;
      // Both flags must be reset before the timer first fires, otherwise a cancel left over from
      // an earlier run would stop the new run after its first product.
      this.productWizardService.CancelConfirmed = false;
    }

    /// <summary>
    /// Will start the actual process of installation un-installation and patch.
    /// </summary>
    private void ProductActions()
    {
      //// Stopping the services, which will be same for all operations as we are installing the multiple products at a time.
      this.StopDorlerexService();

      // Services are stopped once for the whole batch; if that fails, no product is touched and
      // every row from index 0 is marked cancelled.
      if (this.serviceStopResult.IsOperationFailed == true)
      {
        this.productWizardService.StopDorlerexServices.OperationMessage = this.serviceStopResult.FailedServiceName;
        this.productWizardService.StopDorlerexServices.ServiceResultFail = true;

        // Passing -1 makes AbortInstallation start at row 0, so every row in the grid is marked as
        // cancelled.
        this.AbortInstallation(-1);
        this.productWizardService.FireUpdateCompletion(Resources.FinishView_FailedInstallation, Resources.FinishView_Finish);
        this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;

        return;
      }
      else
      {
        // count tracks the grid row of the current product. Rows were added in the same order as
        // newProductList and skipped the same action types, so count stays equal to index as long
        // as every entry is an install or an uninstall.
        int count = 0;

        //// Performing the Product actions for the products to be added.
        for (int index = 0; index < this.newProductList.Count; index++)
        {
          if (this.newProductList[index].ProductAction == ProductActionStatus.Uninstall || this.newProductList[index].ProductAction == ProductActionStatus.UnInstallVariant)
          {   
            //// Show the product Uninstallation in progress message.
            this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
            this.m_dataGridAddProgression.Rows[count].Cells[2].Value = Resources.ProgressionView_UnInstalling;

            //// Calling the package removal on Thread
            this.m_packageRemoveThread = new Thread(new ParameterizedThreadStart(this.UnInstallPackage));
            this.m_packageRemoveThread.Start(this.newProductList[index].ProductInformation);
            // This busy-waits on the UI thread. DoEvents keeps the form repainting and lets the
            // Cancel button set CancelRequested while the worker thread runs. Any event handler
            // can re-enter this page during the wait.
            while (this.m_packageRemoveThread.IsAlive)
            {
              Application.DoEvents();
            }

            this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;
            this.m_dataGridAddProgression.Refresh();

            //// In case the product uninstalling is failed.
            if (this.installResult.Result == SetupResult.Failed)
            {
              //// Abort and cancel the operation.
              this.m_dataGridAddProgression.Rows[count].Cells[2].Value = Resources.ProgressionView_UninstallationFailMessage;
              this.productWizardService.SetProductFinishStatus(Resources.ProgressionView_RemoveFailMessage + " " + Resources.ProgressionView_UnknownError);
              this.productWizardService.InstallationStatus = ActionStatus.OperationFailed;

              this.AbortInstallation(count);
              this.productWizardService.FireUpdateCompletion(Resources.ManageConfig_InstallationFailedText, Resources.FinishView_Finish);
              this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
              this.productWizardService.UpdateNextButton(true);
              this.productWizardService.UpdateFinishButton(true);
              this.productWizardService.UpdateBackButton(false);
              this.ExitView();
              return;
            }
            else if (this.installResult.Result == SetupResult.PartialError)
            {
              //// Abort and cancel the operation.
              this.productWizardService.SetProductFinishStatus(this.installResult.StatusMessage);
              this.m_dataGridAddProgression.Rows[count].Cells[2].Value = Resources.ProgressionView_UninstallationFailMessage;
              this.m_dataGridAddProgression.Rows[count].Cells[3].Value = Resources.Failed;
              this.m_dataGridAddProgression.Refresh();

              this.AbortInstallation(count);
              this.productWizardService.InstallationStatus = ActionStatus.OperationFailed;
              this.productWizardService.FireUpdateCompletion(Resources.ProgressionView_UnInstallationFailedText, Resources.FinishView_Finish);
              this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
              this.productWizardService.UpdateNextButton(true);
              this.productWizardService.UpdateFinishButton(true);
              this.productWizardService.UpdateBackButton(false);
              Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(this.newProductList[index].ProductInformation.SPON + " " + this.newProductList[index].ProductInformation.ProductVersion.ToString()
                + " " + this.installResult.StatusMessage, "Uninstallation failed", Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
              this.ExitView();
              return;
            }

            this.m_dataGridAddProgression.Rows[count].Cells[2].Value = Resources.ProgressionView_Removed;
            this.m_dataGridAddProgression.Rows[count].Cells[3].Value = Resources.Pass;
            this.productWizardService.SetProductFinishStatus(Resources.ProgressionView_RemoveMessage);
            this.productWizardService.InstallationStatus = ActionStatus.OperationSuccessfull;

            // A cancel request is checked only between products, never during one. Declining the
            // prompt clears the request and the loop continues.
            if (this.productWizardService.CancelRequested == true && this.UserAbortInstallation(count))
            {
              this.productWizardService.FireUpdateCompletion(Resources.FinishView_InstallationAbortedText, Resources.FinishView_Finish);
              this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
              this.productWizardService.UpdateNextButton(true);
              this.productWizardService.UpdateFinishButton(true);
              this.productWizardService.UpdateBackButton(false);
              // Services were stopped at the start, so they are restarted before leaving on a user
              // abort.
              this.StartDorlerexService();
              this.ExitView();
              return;
            }

            count++;
          }
          else if (this.newProductList[index].ProductAction == ProductActionStatus.Install || this.newProductList[index].ProductAction == ProductActionStatus.InstallVariant)
          {
            //// Calling setup installation of thread class
            this.m_dataGridAddProgression.Rows[count].Cells[2].Value = Resources.ProgressionView_Installing;
            this.m_dataGridAddProgression.Refresh();

            this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
            this.m_packageInstallThread = new Thread(new ParameterizedThreadStart(this.InstallPackage));
            // As a background thread it won't keep the process alive if the window closes during
            // setup. The remove thread is not marked this way.
            this.m_packageInstallThread.IsBackground = true;

            // The DoEvents calls on each side of Start let the "Installing" cell text and the wait
            // cursor paint before the setup run begins.
            Application.DoEvents();
            this.m_packageInstallThread.Start(this.newProductList[index].ProductInformation);
            Application.DoEvents();

            while (this.m_packageInstallThread.IsAlive)
            {
              Application.DoEvents();
            }

            this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;

            /////// starting the services as we are installing multiple products
            if (count == this.newProductList.Count - 1)
            {
              this.StartDorlerexService();
            }

            /////// In case the product installation is failed.
            if (this.installResult.Result == SetupResult.Failed)
            {
              /////// Abort and cancel the operation.
              this.m_dataGridAddProgression.Rows[count].Cells[2].Value = Resources.FinishView_FailedInstallation;
              this.m_dataGridAddProgression.Rows[count].Cells[3].Value = Resources.Failed;
              this.productWizardService.SetProductFinishStatus(Resources.ManageConfig_Progression_ErrorOccurred);
              this.productWizardService.InstallationStatus = ActionStatus.OperationFailed;

              this.AbortInstallation(count);
              this.productWizardService.FireUpdateCompletion(Resources.ManageConfig_InstallationFailedText, Resources.FinishView_Finish);
              this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
              this.productWizardService.UpdateNextButton(true);
              this.productWizardService.UpdateFinishButton(true);
              this.productWizardService.UpdateBackButton(false);
              this.ExitView();
              return;
            }

            this.m_dataGridAddProgression.Rows[count].Cells[2].Value = Resources.ProgressionView_CompleteInstallation;
            this.m_dataGridAddProgression.Rows[count].Cells[3].Value = Resources.Pass;
            this.productWizardService.SetProductFinishStatus(Resources.ProgressionView_SuccessMessage);
            this.productWizardService.InstallationStatus = ActionStatus.OperationSuccessfull;

            m_installedProductInfo.Add(this.newProductList[index].ProductInformation); 

            // No cancel prompt is shown after the last product, because there is nothing left to
            // abort.
            if (count != this.newProductList.Count - 1)
            {
              if (this.productWizardService.CancelRequested == true && this.UserAbortInstallation(count))
              {
                // UserAbortInstallation sets OperationAborted when it returns true, so this check
                // only repeats a condition that already holds.
                if (this.productWizardService.InstallationStatus == ActionStatus.OperationAborted)
                {
                  this.productWizardService.UpdateFinishButton(false);
                  this.productWizardService.UpdateNextButton(false);
                  this.StartDorlerexService();

                  //// Calling the event to change the button text from cancel to finish with reset picture.
                  this.productWizardService.FireUpdateCompletion(Resources.FinishView_InstallationAbortedText, Resources.FinishView_Finish);

                  //// After exiting from the service locked operation few controls are getting disabled so need to bring back to use.
                  this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
                  this.productWizardService.UpdateNextButton(true);
                  this.productWizardService.UpdateFinishButton(true);
                  this.productWizardService.UpdateBackButton(false);
                  this.ExitView();
                  return;
                }
              }
            }

            count++;
            this.productWizardService.UpdateFinishButton(true);
            this.productWizardService.UpdateBackButton(false);
          }
        }

        // CancelConfirmed is set once the whole loop ends, so later cancel requests end the wizard
        // instead of prompting.
        this.productWizardService.CancelConfirmed = true;
        this.productWizardService.UpdateBackButton(false);

        // InstallationStatus holds the result of the last product only. An empty list leaves it
        // unchanged, so this header update may be skipped.
        if(this.productWizardService.InstallationStatus == ActionStatus.OperationSuccessfull)
        {
          this.productWizardService.FireUpdateCompletion(Resources.ProgressionView_InstallationHeaderText, Resources.FinishView_Finish);
          this.productWizardService.UpdateNextButton(false);
          this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderText;
        }
      }
    }

    /// <summary>
    /// This function will process the technical installation operation of a product.
    /// </summary>
    /// <param name="productInformation">The setup action information of a product.</param>
    private void InstallPackage(object productInformation)
    {
      if (productInformation != null)
      {
        // If the argument isn't an IProductInformation, package is null and the setup call
        // receives null.
        IProductInformation package = productInformation as IProductInformation;

        ////Run package
        this.installResult = this.setupCaller.ExecutePackageSetup(package);

        //// Add services to GSL
        if (this.installResult.Result == SetupResult.Success)
        {
          // A product's Windows services are added to the global settings list only after a
          // successful setup, so a failed install adds nothing.
          SettingsManager.Instance.AddServiceListToGSL(package.WindowsServices);
        }
      }
    }

    /// <summary>
    /// This function will process the technical un-installation operation of a product.
    /// </summary>
    /// <param name="productInformation">The setup action information of a product.</param>
    private void UnInstallPackage(object productInformation)
    {
      if (productInformation != null)
      {
        IProductInformation package = productInformation as IProductInformation;

        ////Remove product
        this.installResult = this.setupCaller.RemovePackageSetup(package);         
      }
    }

    /// <summary>
    /// Will start the services
    /// </summary>
    private void DorlerexServiceStart()
    {
      this.serviceStartResult = this.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).StartDorlerexServices();
    }

    /// <summary>
    /// Asynchronous method for starting the services.
    /// </summary>
    private void StartDorlerexService()
    {
      // These start and stop helpers block the caller until the service call finishes, pumping
      // messages meanwhile, so the page stays responsive while the code still runs in order.
      this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
      this.m_startDorlerexService = new Thread(new ThreadStart(this.DorlerexServiceStart));
      this.m_startDorlerexService.IsBackground = true;
      this.m_startDorlerexService.Start();
      while (this.m_startDorlerexService.IsAlive)
      {
        Application.DoEvents();
      }

      this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;
    }

    /// <summary>
    /// Will stop the services
    /// </summary>
    private void DorlerexServiceStop()
    { 
      this.serviceStopResult = this.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).StopDorlerexServices();
    }

    /// <summary>
    /// Asynchronous method for stopping the services.
    /// </summary>
    private void StopDorlerexService()
    {
      this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
      this.m_stopDorlerexService = new Thread(new ThreadStart(this.DorlerexServiceStop));
      this.m_stopDorlerexService.IsBackground = true;
      this.m_stopDorlerexService.Start();
      while (this.m_stopDorlerexService.IsAlive)
      {
        Application.DoEvents();
      }

      this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;
    }

    /// <summary>
    /// If any abort operation is called, then the rest of the products should be cancelled.
    /// </summary>
    /// <param name="currentGrid">Will provide current grid index for which the product is added.</param>
    private void AbortInstallation(int currentGrid)
    {
      // Only rows after currentGrid are changed; the current row keeps the status set by the
      // caller. With -1 every row is changed.
      for (int i = currentGrid + 1; i < this.m_dataGridAddProgression.Rows.Count; i++)
      {
        // Cell 2 is compared case-insensitively with the "ready" texts, so only rows still waiting
        // get the specific abort message. A null cell value would throw here.
        if (this.m_dataGridAddProgression.Rows[i].Cells[2].Value.ToString().ToLower() == Resources.ProgressionView_ReadyToUninstall.ToLower())
        {
          this.productWizardService.SetProductFinishStatus(Resources.ProgressionView_UnInstallationAbortertedMessage);
        }
        else if (this.m_dataGridAddProgression.Rows[i].Cells[2].Value.ToString().ToLower() == Resources.ProgressionView_ReadytoInstall.ToLower())
        {
          this.productWizardService.SetProductFinishStatus(Resources.FinishView_AbortedMessage);
        }

        this.m_dataGridAddProgression.Rows[i].Cells[2].Value = Resources.ProgressionView_CancelText;
        this.m_dataGridAddProgression.Rows[i].Cells[3].Value = Resources.Failed;

        // This message is recorded for every cancelled row, whatever its pending action, and
        // follows any specific message added above.
        this.productWizardService.SetProductFinishStatus(Resources.FinishView_AbortedMessage);
        LogEntry.LogInstance.WriteLogEntry(this.m_dataGridAddProgression.Rows[i].Cells[0].Value + " " + this.m_dataGridAddProgression.Rows[i].Cells[1].Value + " " + Resources.Message_Abort);
      }

      this.productWizardService.CancelConfirmed = true;
      this.productWizardService.UpdateNextButton(true);
      this.productWizardService.UpdateFinishButton(true);
      this.productWizardService.UpdateBackButton(false);
    }

    /// <summary>
    /// If user clicks cancel meanwhile in progress, the confirmation should be asked before continuing.
    /// </summary>
    /// <param name="currentGrid">Will provide current grid index for which the product is added</param>
    /// <returns>Will provide whether the user has confirmed to exit.</returns>
    private bool UserAbortInstallation(int currentGrid)
    {
      // The prompt is modal. If the user answers No, the cancel flags are reset and the Cancel
      // button caption is restored, so a later click can ask again.
      DialogResult result = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Resources.AddWizard_Progression_CancelInstallation, Resources.ProgressionView_DORLEREXUpdateManager, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Question);
      if (result == DialogResult.Yes)
      {
        this.AbortInstallation(currentGrid);
        this.productWizardService.InstallationStatus = ActionStatus.OperationAborted;
      
        return true;
      }
      else
      {
        this.productWizardService.FireUpdateCompletion(Resources.ProgressionView_Installationinprogress, Resources.Button_Cancel);
        this.productWizardService.UpdateFinishButton(true);
        this.productWizardService.CancelRequested = false;
        this.productWizardService.CancelConfirmed = false;

        return false;
      }
    }

    /// <summary>
    /// Will exit update manager view. Depending upon the user choice at front end. either full cancellation or finish operation will
    /// be performed to exit the wizard.
    /// </summary>
    private void ExitView()
    {
      //// Abort operation is over. Some stuffs are left which could be freely throw away.
      this.productWizardService.CancelConfirmed = true;
      this.productWizardService.UpdateFinishButton(true);
      this.productWizardService.UpdateBackButton(false);
    }

    #endregion

    /// <summary>
    /// Runs the whole add/remove sequence once. The timer is disabled first because the sequence
    /// pumps messages with Application.DoEvents; a timer still enabled could raise Tick again
    /// during that pumping and start a second run on top of the first.
    /// </summary>
    private void m_timer_Tick(object sender, EventArgs e)
    {
      this.m_timer.Enabled = false;
      this.serviceStartResult = null;
      
      // ProductActions returns early on failure or on a confirmed cancel, so the service-start and
      // licence steps below still run after an aborted or failed run.
      this.ProductActions();

      // serviceStartResult is cleared before the run and set only by DorlerexServiceStart, so the
      // else branch runs when the services were not started during the run.
      if (this.serviceStartResult != null)
      {
        if (this.serviceStartResult.IsOperationFailed == true)
        {
          this.productWizardService.StartDorlerexServices.ServiceResultFail = true;
          this.productWizardService.StartDorlerexServices.OperationMessage = this.serviceStartResult.FailedServiceName;
          this.productWizardService.UpdateNextButton(true);
          this.productWizardService.UpdateFinishButton(true);
          this.productWizardService.UpdateBackButton(false);
          this.productWizardService.FireUpdateCompletion(Resources.FinishView_FailedInstallation, Resources.FinishView_Finish);
          this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
        }
      }
      else
      {
        //// Starting the services back.
        this.StartDorlerexService();
      }

      // This list is created at field initialisation and never set to null here, so licences are
      // always applied, and with an empty array if nothing was installed.
      if (this.m_installedProductInfo != null)
      {
        ////Apply license
        this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
        // Only products whose install reached the success branch were added to
        // m_installedProductInfo, so removed products and failed installs are never passed here.
        XMLProductInformation.ApplyLicense(this.m_installedProductInfo.ToArray());
        this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;
      }
    }
    /// <summary>
    /// Protected clean-up method.
    /// </summary>
    /// <param name="disposing">True if disposing, false if not.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }
  }
}
