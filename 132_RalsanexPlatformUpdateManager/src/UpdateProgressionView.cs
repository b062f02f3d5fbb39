/*
 * Runs the update wizard's progress page. On load it fills a grid with one row for each selected
 * product to install, reinstall, remove or replace. The first timer tick then runs the whole job
 * once. That run stops the platform services and installs or removes each product on a background
 * thread while the UI thread pumps messages. It writes each outcome into the product's row and
 * into the wizard service, and restarts the services at the end or on failure. Failures, confirmed
 * cancels and a failed service stop mark the remaining rows as cancelled and end the run. After
 * the run, licenses are applied for the products that installed successfully.
 */
namespace Ralsanex.Platform.UpdateManager;

using global::UpdateManager.Definitions;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Kernos.Licensing;

using Kernos.UI.Framework;
using Kernos.UI.Framework.Controls;
using Ralsanex.Platform.UpdateManager.Services;

/// <summary>
/// Contains source code for the view of Update Manager
/// </summary>
public partial class UpdateProgressionView : Page
{
    #region Variables declaration

    /// <summary>
    /// Outcome of the latest install or removal. A worker thread writes it, and the UI thread reads
    /// it only after that thread has ended.
    /// </summary>
    private SetupExecutionResult? installResult;
    /// <summary>
    /// Result of the last service start. DorlerexService replaces it on each restart, and
    /// m_timer_Tick checks it after ProductAction returns.
    /// </summary>
    private ServiceExecutionResult? serviceResult;
    /// <summary>
    /// Result of the service stop at the start of ProductAction. A failure here cancels every row
    /// before any product is touched.
    /// </summary>
    private ServiceExecutionResult? serviceStopResult;
    /// <summary>
    /// Copy of the wizard's selected actions. Its order sets the processing order and, leaving out
    /// actions that add no grid row, the row order.
    /// </summary>
    private List<IProductSetupAction> newProductList;
    private SetupExecuter? setupCaller;
    /// <summary>
    /// Worker threads for one install, one removal, a service start and a service stop. Each is
    /// started and then waited on by a DoEvents loop on the UI thread, so at most one of them runs
    /// at a time.
    /// </summary>
    private Thread? m_packageInstallThread, m_packageRemoveThread, m_startDorlerexService, m_stopDorlerexService;
    /// <summary>
    /// Products installed successfully in this run. The tick handler passes them to
    /// XMLProductInformation.LicenseApply.
    /// </summary>
    private List<IProductInformation> m_installedProductInfo = new();
    private IProductWizardService? productWizardService;
    private Kernos.Licensing.Package? m_packagesInfo;
    /// <summary>
    /// Gets one Package entry added for each successful install.
    /// </summary>
    private List<Kernos.Licensing.Package?>? packagesList;
    private DeckWorkspaceBuilder? m_builder;
    private IAppGlobalSettingService? globalSettingService;
    
    #endregion

    #region Private methods

    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateProgressionView"/> class.
    /// </summary>
    public UpdateProgressionView()
        : base()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Sets up the view's user interface.
    /// </summary>
    private void InitializeUI()
    {         
        // The wizard service supplies the selected products and receives every status, button and
        // completion update from this page.
        productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.UpdateProductService);
        globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
        // The builder is created only when none exists yet, so a repeated load keeps the first
        // one.
        if(m_builder is null) { m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false); }
        #region Object initialization

        // Fresh result objects let ProductAction and the tick handler read IsOperationFailed
        // before any service call has stored a real result.
        serviceResult = new ServiceExecutionResult();
        serviceStopResult = new ServiceExecutionResult();
        setupCaller = new SetupExecuter();
        installResult = new SetupExecutionResult();
        
        newProductList = new List<IProductSetupAction>();
        packagesList = new List<Kernos.Licensing.Package?>();
        m_packagesInfo = new Kernos.Licensing.Package();

        // Sorting is disabled because ProductAction addresses rows by position. A user sort would
        // make Rows[index] point at a different product.
        for (int i = 0; i < m_dataGridUpdateProgression.Columns.Count; i++)
        {
            m_dataGridUpdateProgression.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
        }


        #endregion

        #region Localized string initialization

        m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionText;              
        m_StatusText.HeaderText = Properties.Resources.FinishView_InstallationStatus;

        #endregion

        // Clearing first keeps a repeated load from appending a second set of rows.
        m_dataGridUpdateProgression.Rows.Clear();

        #region Set Products to perform Install or Uninstall

        newProductList.AddRange(productWizardService.SelectedProductList);

        // Each handled action adds exactly one row, so the row order follows the list order.
        // Actions of any other kind get no row, and ProductAction skips them as well.
        foreach (IProductSetupAction action in newProductList)
        {
            // Rows for removal-type actions show only the major.minor version, while install rows
            // show the full ProductVersion.
            if (action.ProductAction == (ProductActionStatus.DegradeViaUninstallInstall))
            {
                m_dataGridUpdateProgression.Rows.Add(new object[]{
                action.ProductInformation.DisplaySPON(),
                action.ProductInformation.ProductVersion.GetMajorMinorVersion(),
                "Ready to Uninstall"});

            }

            if (action.ProductAction == (ProductActionStatus.AddOrUpdate))
            {
                m_dataGridUpdateProgression.Rows.Add(new object[]{
                action.ProductInformation.DisplaySPON(),
                action.ProductInformation.ProductVersion.GetMajorMinorVersion(),
                "Ready to Uninstall"});
            }

            else if (action.ProductAction == (ProductActionStatus.Install) || action.ProductAction == ProductActionStatus.Reinstall)
            {
                m_dataGridUpdateProgression.Rows.Add(new object[]{
                action.ProductInformation.DisplaySPON(),
                action.ProductInformation.ProductVersion,
                "Ready to install"});
            }
        }


        #endregion
    }

    /// <summary>
    /// Un install the package
    /// </summary>
    /// <param name="productInformation"></param>
    private void UnInstallPackage(Object? productInformation)
    {
        // A null argument leaves installResult as it was, so ProductAction then reads the previous
        // result.
        if (productInformation != null)
        {
            IProductInformation? param = productInformation as IProductInformation;
            // The removal result goes into the shared installResult, which the removal branch of
            // ProductAction reads once this thread has ended.
            installResult = setupCaller!.RemovePackageSetup(param);
        }
    }

    /// <summary>
    /// Installs the selected packages
    /// </summary>
    /// <param name="productInformation"></param>
    private void InstallPackage(Object? productInformation)
    {

        if (productInformation != null)
        {
            IProductInformation? prodInfo = productInformation as IProductInformation;
            // Runs the package setup on the worker thread. The result is stored for ProductAction
            // to read after the thread ends.
            installResult = setupCaller!.ExecutePackageSetup(prodInfo);
            if (installResult.Result == SetupResult.Success)
            {
                // The product's Windows services are registered through AddServiceListToGSL only
                // when the install succeeds.
                global::UpdateManager.Definitions.SettingsManager.Instance.AddServiceListToGSL(prodInfo.WindowsServices);
            }
        }
    }   



    /// <summary>
    /// Start dorlerex services
    /// </summary>
    private void DorlerexService()
    {
        // Runs on m_startDorlerexService and stores the start result in serviceResult.
        serviceResult = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).StartDorlerexServices();         
        
    }

    /// <summary>
    /// Start Dorlerex service
    /// </summary>
    private void StartDorlerexService()
    {
        // Change cursor while the services are starting.
        WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
        // Because the thread is a background thread, it does not keep the process alive if the
        // application exits during the wait.
        m_startDorlerexService = new Thread(new ThreadStart(DorlerexService)){IsBackground = true};
        m_startDorlerexService.Start();

        // Waits on the UI thread while pumping messages so the window keeps painting. Input events
        // are dispatched inside this loop, so wizard handlers can run before this method returns.
        while (m_startDorlerexService.IsAlive)
        {
            Application.DoEvents();
        }
        // Change cursor 
        WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;
    }


    /// <summary>
    /// Stop services
    /// </summary>
    private void DorlerexServiceStop()
    {
        // Runs on m_stopDorlerexService. ProductAction checks serviceStopResult right after
        // StopDorlerexService returns.
        serviceStopResult = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).StopDorlerexServices();
    }
    /// <summary>
    /// Stop Dorlerex service
    /// </summary>
    private void StopDorlerexService()
    {

        WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
        // Same pattern as StartDorlerexService: a background worker thread while the UI thread
        // pumps messages.
        m_stopDorlerexService = new Thread(new ThreadStart(DorlerexServiceStop)){IsBackground = true};
        m_stopDorlerexService.Start();

        // The loop ends only once serviceStopResult holds this stop's result.
        while (m_stopDorlerexService.IsAlive)
        {
            Application.DoEvents();
        }
        
        WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;
    }


    #endregion


    #region Overridden methods


    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.Form.Load"></see> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
    protected override void OnLoad(System.EventArgs e)
    {
        m_labelInstallation.Text = Properties.Resources.ProgressionView_ReadytoInstall;    
        // The grid and newProductList must be filled before the first timer tick, because
        // ProductAction reads both.
        InitializeUI();
    }
    #endregion


    /// <summary>
    /// All the installer action are handled in this event handler. 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_timer_Tick(object sender, System.EventArgs e)
    {
        // Unhooking and disabling the timer makes the run happen exactly once. Without this, the
        // DoEvents loops inside the run would dispatch further ticks and start it again.
        m_timer.Tick -= m_timer_Tick;
        m_timer.Enabled = false;

        ProductAction();

        // serviceResult is set in InitializeUI; it reflects a failure only if StartDorlerexService
        // ran during ProductAction.
        if (serviceResult.IsOperationFailed)
        {
            // A failed restart marks the wizard's start-service status as failed and names the
            // failing service. It then leaves Next and Finish enabled and Back disabled.
            productWizardService!.StartDorlerexServices.ServiceResultFail = true;
            productWizardService!.StartDorlerexServices.OperationMessage = serviceResult.FailedServiceName;
            productWizardService.UpdateNextButton(true);
            productWizardService.UpdateFinishButton(true);
            productWizardService.UpdateBackButton(false);
            productWizardService.FireUpdateCompletion(Properties.Resources.ManageConfig_InstallationFailedText, Properties.Resources.FinishView_Finish);
            m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
        }  
        if (m_installedProductInfo != null)
        {
            // Applies licenses for every product recorded as installed, including when a later
            // product failed or the user cancelled.
            XMLProductInformation.LicenseApply(m_installedProductInfo.ToArray()); 
                  
        }       
    }
    /// <summary>
    /// Invokes the correspding methods, based on Actions.
    /// </summary>
    private void ProductAction()
    {
        // Services are stopped before any package is touched. If the stop fails,
        // AbortInstallation(-1) marks every row as cancelled, starting from row 0, and nothing is
        // installed or removed.
        StopDorlerexService();
        if(serviceStopResult.IsOperationFailed)
        {
            productWizardService!.StopDorlerexServices.ServiceResultFail = true;
            productWizardService!.StopDorlerexServices.OperationMessage = serviceStopResult.FailedServiceName; 
            productWizardService.FireUpdateCompletion(Properties.Resources.FinishView_InstallationAbortedText, Properties.Resources.FinishView_Finish);
            m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
            AbortInstallation(-1);
            return;
        }

        m_dataGridUpdateProgression.Refresh();
        // index is the grid row of the current product and i is its position in the list. index
        // advances only after a product succeeds, and products whose action adds no row leave it
        // unchanged. Example: for the list Install, another kind of action, AddOrUpdate, i = 0
        // uses row 0, i = 1 is skipped, and i = 2 uses row 1.
        int index = 0;
        for (int i = 0; i < newProductList.Count; i++)
        {
            if(newProductList[i].ProductAction==ProductActionStatus.Install || newProductList[i].ProductAction == ProductActionStatus.Reinstall)
            {
                m_dataGridUpdateProgression.Rows[index].Cells[2].Value = Properties.Resources.ProgressionView_Installing;
                m_dataGridUpdateProgression.Refresh();
                WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;              
                // The install runs on a background thread while the loop below pumps messages, so
                // the Installing text stays visible and the window stays responsive.
                m_packageInstallThread = new Thread(new ParameterizedThreadStart(InstallPackage)){IsBackground = true};
                m_packageInstallThread.Start(newProductList[i].ProductInformation);

                while (m_packageInstallThread.IsAlive)
                {
                    Application.DoEvents();
                }
                WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;

                // After the last package, or after any failed install, services are restarted before
                // the result is checked, so they come back even if that install failed.
                if (i == newProductList.Count - 1 || installResult!.Result == SetupResult.Failed)
                {
                    // A successful install that is not the last one leaves services stopped for
                    // the next product.
                    StartDorlerexService();
                }

                // installResult now holds this product's install result, because the worker thread
                // has finished.
                if (installResult!.Result == SetupResult.Failed)
                {
                    m_dataGridUpdateProgression.Rows[index].Cells[2].Value = Properties.Resources.FinishView_FailedInstallation;
                    m_dataGridUpdateProgression.Rows[index].Cells[3].Value = Properties.Resources.Failed;                                       
                    productWizardService!.SetProductFinishStatus(Properties.Resources.ManageConfig_Progression_ErrorOccurred);     
                    // Rows after the failed one are marked cancelled, and the failed row keeps its
                    // failure text.
                    AbortInstallation(index);
                    productWizardService.InstallationStatus = ActionStatus.OperationFailed;              
                    productWizardService.FireUpdateCompletion(Properties.Resources.ManageConfig_InstallationFailedText, Properties.Resources.FinishView_Finish);
                    m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
                    productWizardService.UpdateNextButton(true);
                    productWizardService.UpdateFinishButton(true);
                    productWizardService.UpdateBackButton(false);
                    ExitView();                           
                    return;
                }

                m_dataGridUpdateProgression.Rows[index].Cells[2].Value = Properties.Resources.ProgressionView_CompleteInstallation;
                m_dataGridUpdateProgression.Rows[index].Cells[3].Value = Properties.Resources.Pass;
                productWizardService!.SetProductFinishStatus(Properties.Resources.ProgressionView_SuccessMessage);
                productWizardService.InstallationStatus = ActionStatus.OperationSuccessfull;
                // Records this product's release data in packagesList, and the product itself for
                // license application in the tick handler.
                m_packagesInfo!.LicensingSystemVersion = newProductList[i].ProductInformation.RequiredLicensingSystemVersion;
                m_packagesInfo.ReleaseDate = newProductList[i].ProductInformation.ProductReleaseDate;
                m_packagesInfo.SoftwareProductShortName = newProductList[i].ProductInformation.SPSN;
                packagesList!.Add(m_packagesInfo);  
                m_installedProductInfo!.Add(newProductList[i].ProductInformation); 
                // A cancel request is acted on only between installs. After the last install
                // nothing remains to cancel, so the check is skipped.
                if ((i != newProductList.Count - 1) && productWizardService.CancelRequested)
                {                   
                    // If the user confirms, the remaining rows are cancelled and services are
                    // restarted here. Otherwise only the last install or a failure restarts them.
                    if (UserAbortInstallation(index))
                    {
                        productWizardService.UpdateNextButton(false);
                        productWizardService.UpdateFinishButton(false);
                        this.Cursor = Cursors.WaitCursor;
                        // Call the Dorlerex Service
                        StartDorlerexService();
                        this.Cursor = Cursors.Arrow;
                        productWizardService.InstallationStatus = ActionStatus.OperationAborted;
                        productWizardService.FireUpdateCompletion(Properties.Resources.FinishView_InstallationAbortedText, Properties.Resources.FinishView_Finish);
                        m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
                        productWizardService.UpdateNextButton(true);
                        productWizardService.UpdateFinishButton(true);
                        productWizardService.UpdateBackButton(false);
                        ExitView();
                        return;
                    }                    
                }
                // Moves to the next grid row only after a finished install, because failures and
                // confirmed cancels return before this line.
                index++;
                productWizardService.UpdateFinishButton(true);
                productWizardService.UpdateBackButton(false);
            }

            else if (newProductList[i].ProductAction == ProductActionStatus.DegradeViaUninstallInstall || newProductList[i].ProductAction == ProductActionStatus.AddOrUpdate)
            {
                m_dataGridUpdateProgression.Rows[index].Cells[2].Value = Properties.Resources.ProgressionView_UnInstalling;
                WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;             
                m_packageRemoveThread = new Thread(new ParameterizedThreadStart(UnInstallPackage));
                m_packageRemoveThread.Start(newProductList[i].ProductInformation);

                while (m_packageRemoveThread.IsAlive)
                {
                    Application.DoEvents();
                }

                m_dataGridUpdateProgression.Refresh();
                WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;               

                // Removal failures restart the stopped services before ending the run.
                if (installResult!.Result == SetupResult.Failed)
                {
                    m_dataGridUpdateProgression.Rows[index].Cells[2].Value = Properties.Resources.ProgressionView_UninstallationFailMessage;
                    productWizardService!.SetProductFinishStatus(Properties.Resources.ProgressionView_RemoveFailMessage+" "+Properties.Resources.ProgressionView_UnknownError);
                    StartDorlerexService();
                    // Services are restarted before the remaining rows are cancelled and the run
                    // ends.
                    AbortInstallation(index);                    
                    productWizardService.InstallationStatus = ActionStatus.OperationFailed;
                    productWizardService.FireUpdateCompletion(Properties.Resources.ManageConfig_InstallationFailedText, Properties.Resources.FinishView_Finish);
                    m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
                    productWizardService.UpdateNextButton(true);
                    productWizardService.UpdateFinishButton(true);
                    productWizardService.UpdateBackButton(false);
                    ExitView();
                    return;
                }

                // unsuccessful uninstallation
                else if (installResult.Result == SetupResult.RestartRequired)
                {   
                // A removal that needs a restart is treated as a failure. Services restart, later
                // rows are cancelled, and a message box shows the product name, the version and
                // the setup's status message.
                productWizardService!.SetProductFinishStatus(installResult.StatusMessage);
                    StartDorlerexService();
                    m_dataGridUpdateProgression.Rows[index].Cells[2].Value = Properties.Resources.ProgressionView_UninstallationFailMessage;
                    m_dataGridUpdateProgression.Rows[index].Cells[3].Value = Properties.Resources.Failed;            
                    m_dataGridUpdateProgression.Refresh();
                    AbortInstallation(index);                    
                    productWizardService.InstallationStatus = ActionStatus.OperationFailed;
                    productWizardService.FireUpdateCompletion(Properties.Resources.ProgressionView_UnInstallationFailedText, Properties.Resources.FinishView_Finish);
                    m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;                    
                    productWizardService.UpdateNextButton(true);
                    productWizardService.UpdateFinishButton(true);
                    productWizardService.UpdateBackButton(false);
                    Kernos.UI.Framework.Controls.MessageBox.Show(
                (newProductList[i].ProductInformation.SPON) + " " + (newProductList[i].ProductInformation.ProductVersion) + " " + installResult.StatusMessage,
                "Uninstallation failed",
                Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
                    ExitView();
                    return;
                }

                else
                {
                    // A removal that neither failed nor needs a restart counts as a success.
                    m_dataGridUpdateProgression.Rows[index].Cells[2].Value = Properties.Resources.ProgressionView_Removed;
                    m_dataGridUpdateProgression.Rows[index].Cells[3].Value = Properties.Resources.Pass;
                    productWizardService!.SetProductFinishStatus(Properties.Resources.ProgressionView_RemoveMessage);
                    productWizardService.InstallationStatus = ActionStatus.OperationSuccessfull;

                    // Unlike an install, a removal honours a cancel request even when it is the
                    // last product.
                    if (productWizardService.CancelRequested)
                    {
                        if (UserAbortInstallation(index))
                        {
                            productWizardService.InstallationStatus = ActionStatus.OperationAborted;
                            productWizardService.FireUpdateCompletion(Properties.Resources.FinishView_InstallationAbortedText, Properties.Resources.FinishView_Finish);
                            m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;                            
                            productWizardService.UpdateNextButton(true);
                            productWizardService.UpdateFinishButton(true);
                            productWizardService.UpdateBackButton(false);
                            // Services are restarted here because the removal branch never
                            // restarts them inside the loop.
                            StartDorlerexService();
                            ExitView();
                            return;
                        }                       
                    }
                    index++;
                }
                
            }
        }
        
        // Services are restarted unless the last product was an install or reinstall, whose branch
        // already restarted them at i == Count - 1. An empty list restarts them too, because they
        // were stopped at the start.
        if (newProductList.Count == 0 || (newProductList[newProductList.Count - 1].ProductAction != ProductActionStatus.Install && newProductList[newProductList.Count - 1].ProductAction != ProductActionStatus.Reinstall))
        {
            StartDorlerexService();
        }
        // Reaching this line means every product was processed without a failure or a confirmed
        // cancel.
        productWizardService!.CancelConfirmed = true;
        productWizardService.UpdateBackButton(false);
        // The success texts appear only if InstallationStatus is OperationSuccessfull. Each
        // successful product sets that value, so with an empty list the status keeps whatever
        // value it already had.
        if (productWizardService.InstallationStatus == ActionStatus.OperationSuccessfull)
        {
            productWizardService.FireUpdateCompletion(Properties.Resources.ProgressionView_InstallationHeaderText, Properties.Resources.FinishView_Finish);
            productWizardService.UpdateNextButton(false);
            m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderText;
        }
    }

    /// <summary>
    /// Exits the view, Makes Cancel button visibility to false.
    /// </summary>
    private void ExitView()
    {
        // Disables the timer and confirms cancellation so the wizard can finish, with Finish
        // enabled and Back disabled.
        m_timer.Enabled = false;
        productWizardService!.CancelConfirmed = true;
        productWizardService.UpdateFinishButton(true);
        productWizardService.UpdateBackButton(false);
    }

    #region Abort installation

    /// <summary>
    /// Performs the Abort functionality of the installation.
    /// </summary>
    /// <param name="currentGrid"></param>
    private void AbortInstallation(int currentGrid)
    {
        // The loop starts at the row after currentGrid, so -1 cancels every row and the last row's
        // index cancels none. Example: with 4 rows and currentGrid 1, rows 2 and 3 are marked.
        for (int i = currentGrid + 1; i < m_dataGridUpdateProgression.Rows.Count; i++)
        {
            // The row's status text, compared without regard to case, decides which aborted
            // message is reported to the wizard.
            if (m_dataGridUpdateProgression.Rows[i].Cells[2].Value.ToString()!.ToLower() == Properties.Resources.ProgressionView_ReadyToUninstall.ToLower())
            {
                productWizardService!.SetProductFinishStatus(Properties.Resources.ProgressionView_UnInstallationAbortertedMessage);
            }
            else if (m_dataGridUpdateProgression.Rows[i].Cells[2].Value.ToString()!.ToLower() == Properties.Resources.ProgressionView_ReadytoInstall.ToLower())
            {
                productWizardService!.SetProductFinishStatus(Properties.Resources.FinishView_AbortedMessage);
            }
            m_dataGridUpdateProgression.Rows[i].Cells[2].Value = Properties.Resources.ProgressionView_CancelText;
            m_dataGridUpdateProgression.Rows[i].Cells[3].Value = Properties.Resources.Failed;
            // Each cancelled row is logged as its name and version followed by "is aborted.".
            LogEntry.LogInstance.WriteLogEntry(
                m_dataGridUpdateProgression.Rows[i].Cells[0].Value + " " 
                + m_dataGridUpdateProgression.Rows[i].Cells[1].Value + " is aborted.");
        }
        productWizardService!.UpdateNextButton(true);
        productWizardService.UpdateFinishButton(true);
        productWizardService.UpdateBackButton(false);
        productWizardService.CancelConfirmed = true;
    }

    /// <summary>
    /// If the user decides to abort an Installation, end user action is requested.
    /// </summary>
    /// <returns></returns>
    private bool UserAbortInstallation(int currentGrid)
    {
        // Asks the user with a Yes/No box whether to cancel the run.
        DialogResult dr = Kernos.UI.Framework.Controls.MessageBox.Show(Properties.Resources.ProgressionView__Cancel_Installation, Properties.Resources.ProgressionView_DORLEREXUpdateManager,
            Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo, Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
        if (dr == DialogResult.Yes)
        {
            // Yes cancels the rows after currentGrid, and the true result tells the caller to end
            // the run.
            AbortInstallation(currentGrid);
            return true;
        }
        else
        {
            // No resumes the run. The wizard shows the in-progress text with a Cancel button
            // again, and both cancel flags are cleared so a later cancel request asks again.
            productWizardService!.FireUpdateCompletion(Properties.Resources.ProgressionView_Installationinprogress, Properties.Resources.Button_Cancel);
            productWizardService.UpdateFinishButton(true);
            productWizardService.CancelRequested = false;
            productWizardService.CancelConfirmed = false;
        }
        return false;
    }

    #endregion
}
