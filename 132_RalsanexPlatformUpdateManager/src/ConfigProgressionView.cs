/*
 * Shows a wizard page that first removes and then installs the products marked in
 * ManageConfigurationDataModel, one at a time, and reports each step in a four-column grid. The
 * constructor captures the marked lists, and OnLoad resolves the wizard service and fills the
 * grid. A one-second timer, enabled in InitializeComponent, fires once and runs ProductActions.
 * ProductActions stops the Dorlerex services, runs each removal and then each install on a worker
 * thread while the UI thread pumps messages, and restarts the services after the last product or
 * on abort. Worker results come back through the shared fields serviceStopResult, installResult
 * and serviceResult, and the outcome is pushed to IProductWizardService.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.UI;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.Services;
using System.Threading;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Platform.UpdateManager.UI.Controls;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Product progression view for manage configuration.
    /// </summary>
    public class ConfigProgressionView : Page
    {
        /// <summary>
        /// Gets the products to be removed.
        /// </summary>
        private readonly IProductInformation[] removeProducts;

        /// <summary>
        /// Gets the products to be installed.
        /// </summary>
        private readonly IProductInformation[] installProducts;

        /// <summary>
        /// Specifies the service result.
        /// </summary>
        private ServiceExecutionResult serviceResult;

        /// <summary>
        /// Specifies the service result.
        /// </summary>
        private ServiceExecutionResult serviceStopResult;

        /// <summary>
        /// Reference to SetupExecuter object.
        /// </summary>
        private readonly SetupExecuter setupCaller;

        /// <summary>
        /// Specifies the installation result.
        /// </summary>
        private SetupExecutionResult installResult;

        /// <summary>
        /// Specifies the Package install thread.
        /// </summary>
        private Thread m_packageInstallThread = null;

        /// <summary>
        /// Specifies the package uninstallation thread.
        /// </summary>
        private Thread m_packageRemoveThread = null;

        /// <summary>
        /// Thread to start the dorlerex services.
        /// </summary>
        private Thread m_startDorlerexService;

        /// <summary>
        /// Thread to stop the dorlerex services.
        /// </summary>
        private Thread m_stopDorlerexService;        
        
        /// <summary>
        /// Reference to Product Wizard service.
        /// </summary>
        private IProductWizardService productWizardService;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Resource manager of the view.
        /// </summary>
        private ComponentResourceManager resources;

        /// <summary>
        /// Grid showing the products and their status.
        /// </summary>
        private DataGridViewEx m_dataGridClientArea;

        /// <summary>
        /// Product name column.
        /// </summary>
        private DataGridViewTextBoxColumnEx m_productName;

        /// <summary>
        /// Product version column.
        /// </summary>
        private DataGridViewTextBoxColumnEx m_productVersion;

        /// <summary>
        /// Status text column.
        /// </summary>
        private DataGridViewTextBoxColumnEx m_StatusText;

        /// <summary>
        /// Status image column.
        /// </summary>
        private DataGridViewImageColumnEx m_Status;

        /// <summary>
        /// View header label.
        /// </summary>
        private XLabel m_lblViewHeader;

        /// <summary>
        /// Timer that starts the product actions.
        /// </summary>
        private System.Windows.Forms.Timer m_timer;

        /// <summary>
        /// Installation label.
        /// </summary>
        private System.Windows.Forms.Label m_labelInstallation;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigProgressionView"/> class.
        /// </summary>
        public ConfigProgressionView()
        {
            // The grid columns exist only after InitializeComponent, so this call must come before
            // the column loop below.
            this.InitializeComponent();

            // The marked products are captured once, here. Removals are listed before installs, so
            // install i sits at row removeProducts.Length + i: with 2 removals and 3 installs,
            // rows 0–1 are removals and rows 2–4 are installs.
            this.removeProducts = this.GetUinstallMarkedProduct();
            this.installProducts = this.GetInstallMarkedProduct();
            this.setupCaller = new SetupExecuter();
            // Sorting is switched off so that row order keeps matching array order, because
            // ProductActions and AbortInstallation find products by row index.
            for (int index = 0; index < this.m_dataGridClientArea.Columns.Count; index++)
            {
                this.m_dataGridClientArea.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Initialize UI controls.
        /// </summary>
        private void InitializeUI()
        {
            // FillTheGrid and ProductActions both use productWizardService, so it has to be
            // resolved before either of them runs.
            this.productWizardService = this.WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);
            this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionText;
            // This replaces the "StatusText" placeholder header set in InitializeComponent.
            this.m_StatusText.HeaderText = Resources.FinishView_InstallationStatus;
            // Each worker thread overwrites installResult, and the loops in ProductActions read it
            // after every step.
            this.installResult = new SetupExecutionResult();

            this.FillTheGrid();
        }

        /// <summary>
        /// Triggers when view is loaded.
        /// </summary>
        /// <param name="e">Event information to send to registered event handlers.</param>
        protected override void OnLoad(EventArgs e)
        {
            this.m_labelInstallation.Text = Resources.ProgressionView_ReadytoInstall;
            this.InitializeUI();
        }

        /// <summary>
        /// Gets the product list marked for removal.
        /// </summary>
        /// <returns>Returns product information.</returns>
        private IProductInformation[] GetUinstallMarkedProduct()
        {
            // Only items whose isProductMarked flag is set are kept, in list order. If none are
            // marked, the result is an empty array, not null.
            List<IProductInformation> iProductInformationList = new List<IProductInformation>();
            foreach (IProductInformation iProductInformation in ManageConfigurationDataModel.ProductUninstallList.ToArray())
            {
                if (iProductInformation.isProductMarked)
                {
                    iProductInformationList.Add(iProductInformation);
                }
            }

            return iProductInformationList.ToArray();
        }

        /// <summary>
        /// Gets the product list marked for installation.
        /// </summary>
        /// <returns>Returns product information.</returns>
        private IProductInformation[] GetInstallMarkedProduct()
        {
            // Same filter as GetUinstallMarkedProduct, applied to the install list. Its order sets
            // both the install order and the row order after the removal rows.
            List<IProductInformation> iProductInformationList = new List<IProductInformation>();
            foreach (IProductInformation iProductInformation in ManageConfigurationDataModel.ProductInformationList.ToArray())
            {
                if (iProductInformation.isProductMarked)
                {
                    iProductInformationList.Add(iProductInformation);
                }
            }

            return iProductInformationList.ToArray();
        }

        /// <summary>
        /// Install clients packages.
        /// </summary>
        /// <param name="productInformation">Product information.</param>
        private void InstallPackage(object productInformation)
        {
            // Runs on a worker thread. The argument arrives as object because it is passed through
            // Thread.Start(object). The result lands in installResult, which ProductActions reads
            // only after the thread has ended.
            if (productInformation != null)
            {
                IProductInformation iProductInfo = productInformation as IProductInformation;
                this.installResult = this.setupCaller.ExecutePackageSetup(iProductInfo);
            }
        }

        /// <summary>
        /// Uninstalls the client package.
        /// </summary>
        /// <param name="productInformation">Product information.</param>
        private void UnInstallPackage(object productInformation)
        {
            // Shares installResult with InstallPackage, so the removal loop's failure check reads
            // the result of the most recent removal.
            if (productInformation != null)
            {
                IProductInformation iProductInfo = productInformation as IProductInformation;
                this.installResult = this.setupCaller.RemovePackageSetup(iProductInfo);
            }
        }

        /// <summary>
        /// Dorlerex Service starting.
        /// </summary>
        private void DorlerexService()
        {
            // Runs on a worker thread. The stored serviceResult is read by m_timer_Tick after
            // ProductActions returns, and each later restart overwrites it.
            this.serviceResult = this.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).StartDorlerexServices();
        }

        /// <summary>
        /// Start the Dorlerex services while launching the executables.
        /// </summary>
        private void StartDorlerexService()
        {
            // Sets the wait cursor, starts the worker, and spins with Application.DoEvents until
            // the worker ends. The window keeps repainting, but the method does not return before
            // the services call finishes, so callers can treat it as a blocking call.
            this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
            this.m_startDorlerexService = new Thread(this.DorlerexService);
            this.m_startDorlerexService.IsBackground = true;
            this.m_startDorlerexService.Start();
            while (this.m_startDorlerexService.IsAlive)
            {
                Application.DoEvents();
            }

            // Restored only after the thread has ended. The same cursor pattern surrounds every
            // worker in this class.
            this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;
        }

        /// <summary>
        /// Dorlerex Service Stopping.
        /// </summary>
        private void DorlerexServiceStop()
        {
            // Stores the result that ProductActions checks right after StopDorlerexService
            // returns. It must be set before the thread ends.
            this.serviceStopResult = this.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).StopDorlerexServices();            
        }

        /// <summary>
        /// Stop the Dorlerex services while launching the executables.
        /// </summary>
        private void StopDorlerexService()
        {
            // Same flow as StartDorlerexService. The caller reads serviceStopResult as soon as
            // this method returns.
            this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
            this.m_stopDorlerexService = new Thread(this.DorlerexServiceStop);
            this.m_stopDorlerexService.IsBackground = true;
            this.m_stopDorlerexService.Start();
            // Same pumping wait as in StartDorlerexService. Products are never touched until the
            // stop has finished.
            while (this.m_stopDorlerexService.IsAlive)
            {
                Application.DoEvents();
            }

            this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fills the grid view with product information.
        /// </summary>
        private void FillTheGrid()
        {
            // Clearing first keeps rows from being doubled if the grid is filled again. Cells are
            // 0 name, 1 version, 2 status text, and 3 status image; the image stays empty until
            // the product has been processed.
            this.m_dataGridClientArea.Rows.Clear();

            foreach (IProductInformation productSelected in this.removeProducts)
            {
                this.m_dataGridClientArea.Rows.Add(new object[] 
                {
                    productSelected.DisplaySPON(),
                    productSelected.ProductVersion,                    
                    Resources.ProgressionView_ReadyToUninstall                    
                });
            }

            foreach (IProductInformation productSelected in this.installProducts)
            {
                this.m_dataGridClientArea.Rows.Add(new object[] 
                {
                    productSelected.DisplaySPON(),
                    productSelected.ProductVersion,                    
                    Resources.ProgressionView_ReadytoInstall                    
                });
            }

            // When nothing is marked, cancel is preset as both requested and confirmed, and
            // ProductActions returns at once because the grid has no rows. Otherwise both flags
            // are cleared, so the cancel checks between products start out false.
            if (this.removeProducts.Length == 0 && this.installProducts.Length == 0)
            {
                this.productWizardService.CancelRequested = true;
                this.productWizardService.CancelConfirmed = true;
            }
            else
            {
                this.productWizardService.CancelRequested = false;
                this.productWizardService.CancelConfirmed = false;
            }
        }

        /// <summary>
        /// Invokes the removal or addition of products.
        /// </summary>
        private void ProductActions()
        {
            // An empty grid means nothing is marked. In that case the services are never stopped
            // and serviceResult stays null.
            if (this.m_dataGridClientArea.Rows.Count < 1)
            {
                return;
            }

            // The services are stopped before any product is touched. If the stop fails, no
            // product is processed.
            this.StopDorlerexService();

            // AbortInstallation(-1) starts its loop at row 0, so every row is marked cancelled. It
            // also tries to restart the services.
            if (this.serviceStopResult.IsOperationFailed)
            {
                this.productWizardService.StopDorlerexServices.ServiceResultFail = true;
                this.productWizardService.StopDorlerexServices.OperationMessage = serviceStopResult.FailedServiceName;
                this.AbortInstallation(-1);
                this.productWizardService.FireUpdateCompletion(Resources.FinishView_InstallationAbortedText, Resources.FinishView_Finish);
                this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
                return;
            }

            // currentGrid is reused by both loops. In the removal loop it equals the row index,
            // and in the install loop it is offset by iIndexValue.
            int currentGrid = 0;
            if (this.removeProducts != null && this.removeProducts.Length > 0)
            {
                for (currentGrid = 0; currentGrid < this.removeProducts.Length; currentGrid++)
                {
                    // Cell 2 shows the step text, and cell 3 later gets the Pass or Failed
                    // resource. Refresh repaints at once because the UI thread is about to spin in
                    // the wait loop.
                    this.m_dataGridClientArea.Rows[currentGrid].Cells[2].Value = Resources.ProgressionView_UnInstalling;
                    this.m_dataGridClientArea.Refresh();
                    this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
                    // The product is handed to the thread through Start, and the loop below blocks
                    // the rest of this method until the removal has finished.
                    this.m_packageRemoveThread = new Thread(this.UnInstallPackage);
                    this.m_packageRemoveThread.Start(this.removeProducts[currentGrid]);
                    while (this.m_packageRemoveThread.IsAlive)
                    {
                        Application.DoEvents();
                    }

                    this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;

                    // After the last removal, the services are restarted here only when no
                    // installs follow; otherwise the install loop restarts them after its last
                    // product. The restart comes before the result check, so it happens even when
                    // this removal failed.
                    if (currentGrid == this.removeProducts.Length - 1 && this.installProducts.Length < 1)
                    {
                        this.StartDorlerexService();
                    }

                    // installResult was just written by UnInstallPackage on the worker thread that
                    // has now ended.
                    if (this.installResult.Result == SetupResult.Failed)
                    {
                        this.m_dataGridClientArea.Rows[currentGrid].Cells[2].Value = Resources.ManageConfig_Progression_ErrorOccurred;
                        this.m_dataGridClientArea.Rows[currentGrid].Cells[3].Value = Resources.Failed;                      
                        this.productWizardService.SetProductFinishStatus(Resources.ProgressionView_RemoveFailMessage);
                        ManageConfigurationDataModel.SetFinishConfigStatus(Resources.ManageConfig_Progression_ErrorOccurred);
                        this.m_dataGridClientArea.Refresh();
                        this.productWizardService.InstallationStatus = ActionStatus.OperationFailed;
                        this.productWizardService.FireUpdateCompletion(Resources.ProgressionView_UnInstallationFailedText, Resources.FinishView_Finish);
                        this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
                        LogEntry.LogInstance.WriteLogEntry(ManageConfigurationDataModel.ConfigurationSelected + " " + Resources.ManageConfig_InstallationFailedText);
                        this.productWizardService.EnableAllWorkspaceButtons();
                        // All rows after the failed removal are cancelled, including every install
                        // row.
                        this.AbortInstallation(currentGrid);
                        this.ExitView();
                        return;
                    }
                    else
                    {
                        this.m_dataGridClientArea.Rows[currentGrid].Cells[2].Value = Resources.General_Uninstalled;
                        this.m_dataGridClientArea.Rows[currentGrid].Cells[3].Value = Resources.Pass;
                        this.productWizardService.SetProductFinishStatus(Resources.ProgressionView_RemoveMessage);
                        ManageConfigurationDataModel.SetFinishConfigStatus(Resources.ProgressionView_RemoveMessage);
                        this.m_dataGridClientArea.Refresh();
                        // The cancel prompt is offered between removals. After the last removal,
                        // the else branch offers it only when installs follow.
                        if (currentGrid != this.removeProducts.Length - 1)
                        {
                            // Because of short-circuiting, the Yes/No dialog appears only when a
                            // cancel has been requested. On Yes, UserAbortInstallation has already
                            // aborted the remaining rows and exited, so this branch only reports
                            // and logs.
                            if (this.productWizardService.CancelRequested && this.UserAbortInstallation(currentGrid))
                            {
                                this.productWizardService.InstallationStatus = ActionStatus.OperationAborted;
                                this.productWizardService.FireUpdateCompletion(Resources.ProgressionView_UnInstallationAbortedText, Resources.FinishView_Finish);
                                this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
                                LogEntry.LogInstance.WriteLogEntry(ManageConfigurationDataModel.ConfigurationSelected + " " + Resources.FinishView_AbortedMessage);
                                this.productWizardService.EnableAllWorkspaceButtons();
                                this.ExitView();
                                return;
                            }
                        }
                        else
                        {
                            // Here currentGrid is removeProducts.Length - 1, so the first test
                            // holds exactly when installs exist. With 2 removals and 3 installs, 1
                            // differs from 4; with no installs, 1 equals 1.
                            if (currentGrid != this.removeProducts.Length + this.installProducts.Length - 1 && this.installProducts.Length > 0)
                            {
                                if (this.productWizardService.CancelRequested && this.UserAbortInstallation(currentGrid))
                                {
                                    this.productWizardService.FireUpdateCompletion(Resources.FinishView_InstallationAbortedText, Resources.FinishView_Finish);
                                    LogEntry.LogInstance.WriteLogEntry(ManageConfigurationDataModel.ConfigurationSelected + " " + Resources.FinishView_AbortedMessage);
                                    this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
                                    this.productWizardService.EnableAllWorkspaceButtons();
                                    this.ExitView();
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // This is the row offset of the first install. With 2 removals, install 0 is written
            // to row 2.
            int iIndexValue = this.removeProducts != null ? this.removeProducts.Length : 0;

            if (this.installProducts != null && this.installProducts.Length > 0)
            {
                for (currentGrid = 0; currentGrid < this.installProducts.Length; currentGrid++)
                {
                    this.m_dataGridClientArea.Rows[currentGrid + iIndexValue].Cells[2].Value = Resources.ProgressionView_Installing;
                    this.m_dataGridClientArea.Refresh();
                    this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.WaitCursor;
                    // A background thread does not keep the process alive if the application exits
                    // while an install is running.
                    this.m_packageInstallThread = new Thread(this.InstallPackage);
                    this.m_packageInstallThread.IsBackground = true;
                    // Messages are pumped before and after Start so the "Installing" text and the
                    // cursor change are painted before the wait loop.
                    Application.DoEvents();
                    this.m_packageInstallThread.Start(this.installProducts[currentGrid]);
                    Application.DoEvents();
                    while (this.m_packageInstallThread.IsAlive)
                    {
                        Application.DoEvents();
                    }

                    this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Cursor = Cursors.Default;

                    // After the last install, the services are restarted before the result is
                    // checked, so they come back whether that install passed or failed.
                    if (currentGrid == this.installProducts.Length - 1)
                    {
                        this.StartDorlerexService();
                    }

                    // On failure, the failed row shows the error, every later row is cancelled,
                    // and the view exits without going to the next product.
                    if (this.installResult.Result == SetupResult.Failed)
                    {
                        this.m_dataGridClientArea.Rows[currentGrid + iIndexValue].Cells[2].Value = Resources.ManageConfig_Progression_ErrorOccurred;
                        this.m_dataGridClientArea.Rows[currentGrid + iIndexValue].Cells[3].Value = Resources.Failed;
                        this.m_dataGridClientArea.Refresh();
                        ManageConfigurationDataModel.SetFinishConfigStatus(Resources.ManageConfig_Progression_ErrorOccurred);
                        this.productWizardService.SetProductFinishStatus(Resources.ManageConfig_Progression_ErrorOccurred);
                        this.productWizardService.InstallationStatus = ActionStatus.OperationFailed;
                        this.AbortInstallation(currentGrid + iIndexValue);
                        this.productWizardService.FireUpdateCompletion(Resources.ManageConfig_InstallationFailedText, Resources.FinishView_Finish);
                        this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
                        LogEntry.LogInstance.WriteLogEntry(ManageConfigurationDataModel.ConfigurationSelected + " " + Resources.ManageConfig_InstallationFailedText);
                        this.productWizardService.EnableAllWorkspaceButtons();
                        this.ExitView();
                        return;
                    }
                    else
                    {
                        // On success only the image cell changes. Cell 2 keeps the "Installing"
                        // text set before the thread started.
                        this.m_dataGridClientArea.Rows[currentGrid + iIndexValue].Cells[3].Value = Resources.Pass;

                        this.m_dataGridClientArea.Refresh();
                        this.productWizardService.SetProductFinishStatus(Resources.ProgressionView_SuccessMessage);
                        // No cancel prompt is offered after the last install, because nothing
                        // remains to cancel.
                        if (currentGrid != this.installProducts.Length - 1)
                        {
                            if (this.productWizardService.CancelRequested && this.UserAbortInstallation(currentGrid + iIndexValue))
                            {
                                this.productWizardService.FireUpdateCompletion(Resources.FinishView_InstallationAbortedText, Resources.FinishView_Finish);
                                LogEntry.LogInstance.WriteLogEntry(ManageConfigurationDataModel.ConfigurationSelected + " " + Resources.FinishView_AbortedMessage);
                                this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
                                this.productWizardService.EnableAllWorkspaceButtons();
                                this.ExitView();
                                return;
                            }
                        }
                    }
                }
            }

            // This point is reached only when every removal and install passed and no abort
            // happened. The failure, abort and stop-failure paths all return earlier.
            this.productWizardService.InstallationStatus = ActionStatus.OperationSuccessfull;
            this.productWizardService.FireUpdateCompletion(Resources.ProgressionView_InstallationHeaderText, Resources.FinishView_Finish);
            this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderText;
            // Next stays disabled. m_timer_Tick reads this status and advances the wizard with
            // FireClickNext.
            this.productWizardService.UpdateNextButton(false);
            this.ExitView();
        }

        /// <summary>
        /// Disable all buttons and exits the view.
        /// </summary>
        private void ExitView()
        {   
            // Every path out of ProductActions calls this method. It confirms the cancel state and
            // disables Back. Workspace buttons are re-enabled only for failed or aborted runs.
            productWizardService.CancelConfirmed = true;            
            this.productWizardService.UpdateBackButton(false);           
            if (this.productWizardService.InstallationStatus == ActionStatus.OperationFailed || this.productWizardService.InstallationStatus == ActionStatus.OperationAborted)
            {
                this.productWizardService.EnableAllWorkspaceButtons();
            }
        }

        /// <summary>
        /// Cancels the further installation products in workflow.
        /// </summary>
        /// <param name="currentGrid">An Integer value as represent value as current grid.</param>
        private void AbortInstallation(int currentGrid)
        {
            // The services are restarted first, so they come back on every abort path, including a
            // stop failure. The loop covers only rows after currentGrid; earlier rows keep their
            // result.
            this.StartDorlerexService();
            for (int iIndex = currentGrid + 1; iIndex < this.m_dataGridClientArea.Rows.Count; iIndex++)
            {
                // A row's pending kind is read from its status text, compared case-insensitively
                // with the two "ready" texts. For example, after a failure at row 1 with 2
                // removals and 3 installs, rows 2–4 still read ReadytoInstall and each gets
                // FinishView_AbortedMessage.
                if (this.m_dataGridClientArea.Rows[iIndex].Cells[2].Value.ToString().ToLower() == Resources.ProgressionView_ReadyToUninstall.ToLower())
                {
                    this.productWizardService.SetProductFinishStatus(Resources.ProgressionView_UnInstallationAbortertedMessage);
                }
                else if (this.m_dataGridClientArea.Rows[iIndex].Cells[2].Value.ToString().ToLower() == Resources.ProgressionView_ReadytoInstall.ToLower())
                {
                    this.productWizardService.SetProductFinishStatus(Resources.FinishView_AbortedMessage);
                }

                // Every remaining row is marked cancelled and failed, whatever its text was,
                // including rows that matched neither ready text.
                this.m_dataGridClientArea.Rows[iIndex].Cells[2].Value = Resources.ProgressionView_CancelText;
                this.m_dataGridClientArea.Rows[iIndex].Cells[3].Value = Resources.Failed;
                ManageConfigurationDataModel.SetFinishConfigStatus(Resources.FinishView_AbortedMessage);
                // The log line is built from the name and version cells of the row.
                LogEntry.LogInstance.WriteLogEntry(this.m_dataGridClientArea.Rows[iIndex].Cells[0].Value + " " + this.m_dataGridClientArea.Rows[iIndex].Cells[1].Value + " is aborted.");
            }

            this.productWizardService.EnableAllWorkspaceButtons();
            this.productWizardService.CancelConfirmed = true;
        }

        /// <summary>
        /// Call when to Cancel Installation.
        /// </summary>
        /// <param name="currentGrid">An Integer value represent the current grid count.</param>
        /// <returns>Returns bool value true or false.</returns>
        private bool UserAbortInstallation(int currentGrid)
        {
            // The modal dialog runs on the UI thread between products. No worker thread is active
            // at this point.
            DialogResult result = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Resources.ProgressionView__Cancel_Installation, Resources.ProgressionView_DORLEREXUpdateManager, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Rows after currentGrid are aborted and the view exits here, so callers that get
                // true only report the outcome.
                this.AbortInstallation(currentGrid);
                this.ExitView();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles the Tick event of the M_timer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_timer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so that it ticks only once. Otherwise, the DoEvents
            // loops inside ProductActions could deliver further ticks and run the product actions
            // again.
            this.m_timer.Enabled = false;
            // This call blocks until every product has been processed or the run stops early. The
            // serviceResult and InstallationStatus it leaves behind decide the branches below.
            this.ProductActions();

            // serviceResult comes from the last StartDorlerexService call, whether that was the
            // normal restart or the one in AbortInstallation. A failed restart is reported on top
            // of the product outcome.
            if (this.serviceResult != null && this.serviceResult.IsOperationFailed)
            {
                // This reports which service failed to restart to the wizard service. The header
                // and completion text are overwritten even when every product passed.
                this.productWizardService.StartDorlerexServices.ServiceResultFail = true;
                this.productWizardService.StartDorlerexServices.OperationMessage = this.serviceResult.FailedServiceName;
                this.productWizardService.EnableAllWorkspaceButtons();
                this.productWizardService.FireUpdateCompletion(Resources.ManageConfig_InstallationFailedText, Resources.FinishView_Finish);
                this.m_lblViewHeader.Text = Resources.ProgressionView_ProgressionViewHeaderErrorText;
            }
            // A run that ended well leaves Next disabled: the wizard moves on to the finish page through ClickNext.
            else if (this.productWizardService.InstallationStatus == ActionStatus.OperationSuccessfull)
            {
                this.productWizardService.FireClickNext();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns m_timer, because the timer was created with this container, so
            // disposing it also releases the timer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle statusCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle productNameCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle productVersionCellStyle = new DataGridViewCellStyle();
            this.resources = new ComponentResourceManager(typeof(ConfigProgressionView));
            this.m_dataGridClientArea = new DataGridViewEx();
            this.m_productName = new DataGridViewTextBoxColumnEx();
            this.m_productVersion = new DataGridViewTextBoxColumnEx();
            this.m_StatusText = new DataGridViewTextBoxColumnEx();
            this.m_Status = new DataGridViewImageColumnEx();
            this.m_lblViewHeader = new XLabel();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_labelInstallation = new System.Windows.Forms.Label();
            ((ISupportInitialize)this.m_dataGridClientArea).BeginInit();
            this.SuspendLayout();

            // m_dataGridClientArea
            this.m_dataGridClientArea.AllowUserToAddRows = false;
            this.m_dataGridClientArea.AllowUserToDeleteRows = false;
            this.m_dataGridClientArea.AllowUserToResizeColumns = false;
            this.m_dataGridClientArea.AllowUserToResizeRows = false;
            this.m_dataGridClientArea.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_dataGridClientArea.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.m_dataGridClientArea.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = Color.FromArgb(191, 191, 191);
            columnHeadersCellStyle.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.m_dataGridClientArea.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.m_dataGridClientArea.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridClientArea.Columns.AddRange(new DataGridViewColumn[] { this.m_productName, this.m_productVersion, this.m_StatusText, this.m_Status });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.Padding = new Padding(2);
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.m_dataGridClientArea.DefaultCellStyle = defaultCellStyle;
            this.m_dataGridClientArea.ImeMode = ImeMode.Off;
            this.m_dataGridClientArea.Location = new Point(9, 51);
            this.m_dataGridClientArea.Name = "m_dataGridClientArea";
            rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = SystemColors.Control;
            rowHeadersCellStyle.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            rowHeadersCellStyle.ForeColor = SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.m_dataGridClientArea.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.m_dataGridClientArea.RowHeadersVisible = false;
            this.m_dataGridClientArea.RowHeadersWidth = 4;
            this.m_dataGridClientArea.RowTemplate.ReadOnly = true;
            this.m_dataGridClientArea.Size = new Size(483, 235);
            this.m_dataGridClientArea.TabIndex = 14;

            // m_productName
            productNameCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.m_productName.DefaultCellStyle = productNameCellStyle;
            this.m_productName.FillWeight = 127.1574f;
            this.m_productName.HeaderText = Resources.General_ProductName;
            this.m_productName.Name = "m_productName";
            this.m_productName.Width = 218;

            // m_productVersion
            productVersionCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.m_productVersion.DefaultCellStyle = productVersionCellStyle;
            this.m_productVersion.FillWeight = 127.1574f;
            this.m_productVersion.HeaderText = Resources.General_Version;
            this.m_productVersion.Name = "m_productVersion";
            this.m_productVersion.Width = 62;

            // m_StatusText
            this.m_StatusText.HeaderText = "StatusText";
            this.m_StatusText.ReadOnly = true;
            this.m_StatusText.Width = 140;

            // m_Status
            statusCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            statusCellStyle.NullValue = null;
            this.m_Status.DefaultCellStyle = statusCellStyle;
            this.m_Status.HeaderText = Resources.ProgressionView_Status;
            this.m_Status.Name = "Status";
            this.m_Status.ReadOnly = true;
            this.m_Status.Width = 50;
            this.m_Status.Resizable = DataGridViewTriState.True;
            this.m_Status.SortMode = DataGridViewColumnSortMode.Automatic;
            this.m_Status.Resizable = DataGridViewTriState.False;

            // m_lblViewHeader
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblViewHeader.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.m_lblViewHeader.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblViewHeader.Location = new Point(9, 28);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new Size(74, 13);
            this.m_lblViewHeader.TabIndex = 13;
            this.m_lblViewHeader.Text = Resources.ProgressionView_Progression;

            // m_timer
            this.m_timer.Enabled = true;
            this.m_timer.Interval = 1000;
            this.m_timer.Tick += new EventHandler(this.m_timer_Tick);

            // m_labelInstallation
            this.m_labelInstallation.AutoSize = true;
            this.m_labelInstallation.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.m_labelInstallation.Location = new Point(156, 220);
            this.m_labelInstallation.Name = "m_labelInstallation";
            this.m_labelInstallation.Size = new Size(139, 19);
            this.m_labelInstallation.TabIndex = 15;
            this.m_labelInstallation.Text = Resources.ProgressionView_ReadytoInstall;

            // ConfigProgressionView
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_dataGridClientArea);
            this.Controls.Add(this.m_lblViewHeader);
            this.Controls.Add(this.m_labelInstallation);
            this.Name = "ConfigProgressionView";
            this.Size = new Size(500, 295);
            ((ISupportInitialize)this.m_dataGridClientArea).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
