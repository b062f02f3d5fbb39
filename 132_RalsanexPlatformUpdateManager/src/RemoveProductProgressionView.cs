/*
 * Runs the removal step of a remove-product wizard: it lists the products chosen earlier in a
 * grid, then removes them one by one and shows each result in that grid. OnLoad fills the grid and
 * the page's fields. A one-shot timer then starts UnInstallProducts. That method stops the
 * services first, removes each product on its own worker thread, and restarts the services at the
 * end or on failure. Worker threads write their results into shared fields (installResult,
 * serviceResult, serviceStopResult). The UI thread reads those fields only after polling the
 * thread to completion while pumping messages. Failure, timeout and a confirmed cancel all mark
 * the remaining rows through AbortUnInstallation and end in ExitView.
 */
namespace Ralsanex.Platform.UpdateManager
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.Remoting;
    using System.Threading;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Automation;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Platform.UpdateManager.Services;
    using global::UpdateManager.Definitions;

    /// <summary>
    /// RemoveProductProgressionView class
    /// </summary>
    public class RemoveProductProgressionView : Page
    {
        #region fields
        /// <summary>
        /// package removal thread.
        /// </summary>
        private Thread m_packageRemoveThread;

        /// <summary>
        /// SetupExecuter reference
        /// </summary>
        private SetupExecuter setupCaller;

        /// <summary>
        /// SetupExecutionResult result of removal
        /// </summary>
        private SetupExecutionResult installResult;

        /// <summary>
        /// Service Execution Result
        /// </summary>
        private ServiceExecutionResult serviceResult;

        /// <summary>
        /// Service Execution Stop Result
        /// </summary>
        private ServiceExecutionResult serviceStopResult;

        /// <summary>
        /// List of Selected product for removal
        /// </summary>
        private List<IProductSetupAction> removeProductList;

        /// <summary>
        /// Thread for Dorlerex Service
        /// </summary>
        private Thread m_startDorlerexService;

        /// <summary>
        /// Thread for Dorlerex Service
        /// </summary>
        private Thread m_stopDorlerexService;

        /// <summary>
        /// Product RemoveProductWizard Service
        /// </summary>
        private IProductWizardService productWizardService;

        /// <summary>
        /// List of Selected product for removal
        /// </summary>
        private List<IProductInformation> selectedProductList = new List<IProductInformation>();
        #endregion

        #region .ctor
        /// <summary>
        /// Builds the controls. The timer starts counting here, because the designer code enables
        /// it.
        /// </summary>
        public RemoveProductProgressionView()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// InitializeUI
        /// </summary>
        private void InitializeUI()
        {
            // Every later method uses this service, so InitializeUI must run before the first
            // timer tick.
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.RemoveProductService);
            removeProductList = new List<IProductSetupAction>();
            serviceResult = new ServiceExecutionResult();
            serviceStopResult = new ServiceExecutionResult();
            setupCaller = new SetupExecuter();
            installResult = new SetupExecutionResult();

            m_packageRemoveThread =
                new Thread(new ParameterizedThreadStart(this.UnInstallPackage));
            // Sorting is turned off, including for the status column that the designer made
            // sortable. Row i must stay paired with removeProductList[i], because
            // UnInstallProducts addresses rows by index.
            for (int i = 0; i < this.m_dataGridRemoveProgression.Columns.Count; i++)
            {
                this.m_dataGridRemoveProgression.Columns[i].SortMode =
                                                        DataGridViewColumnSortMode.NotSortable;
            }

            m_lblViewHeader.Text = Properties.Resources.RemoveWizard_RemoveProgressionText;
            // Copies the wizard's selection so this page iterates its own list. Rows are appended
            // in the same order, so row 0 is the first product removed.
            removeProductList.AddRange(productWizardService.SelectedProductList);
            foreach (IProductSetupAction product in removeProductList)
            {
                m_dataGridRemoveProgression
                    .Rows.Add(
                            product.ProductInformation.DisplaySPON(),
                            product.ProductInformation.ProductVersion.GetMajorMinorVersion(),
                            Properties.Resources.ProgressionView_ReadyToUninstall);
            }
            // Clears cancel flags left from earlier wizard pages, so the first between-products
            // check does not prompt because of a stale request.
            productWizardService.CancelRequested = false;
            productWizardService.CancelConfirmed = false;
        }

        /// <summary>
        /// On Load
        /// </summary>
        /// <param name="e">Event Args</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, then the grid and services are prepared before the timer
            // can start the removal.
            base.OnLoad(e);
            this.InitializeUI();
        }

        /// <summary>
        /// Removes the given package.
        /// </summary>
        /// <param name="productInformation">package info</param>
        private void UnInstallPackage(object productInformation)
        {
            // Runs on a worker thread. With a null argument, installResult keeps its previous
            // value and the caller reads that instead.
            if (productInformation != null)
            {
                IProductInformation info = productInformation as IProductInformation;
                installResult = setupCaller.RemovePackageSetup(info);
            }
        }

        /// <summary>
        /// DorlerexService
        /// </summary>
        private void DorlerexService()
        {
            // Looked up on the worker thread each time. The result goes into a field that the UI
            // thread reads after the thread ends.
            IAppGlobalSettingService service = WorkContext.Services
                .GetService<IAppGlobalSettingService>(
                UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            serviceResult = service.StartDorlerexServices();
        }

        /// <summary>
        /// Start Dorlerex Thread
        /// </summary>
        private void StartDorlerexService()
        {
            // Sets the wait cursor on the main form, so it covers the whole window and not just
            // this page.
            WorkContext.Services.GetService<IMainFormService>(
                    ApplicationServices.MainFormService).GetMainForm().Cursor =
                                                            Cursors.WaitCursor;

            m_startDorlerexService = new Thread(new ThreadStart(this.DorlerexService));
            // Marked as a background thread, so it cannot keep the process alive if the
            // application exits during the wait.
            m_startDorlerexService.IsBackground = true;
            m_startDorlerexService.Start();
            // Polls instead of calling Join, so the UI keeps painting. Because DoEvents dispatches
            // messages, other handlers can run during this wait.
            while (m_startDorlerexService.IsAlive)
            {
                Application.DoEvents();
            }

            WorkContext.Services.GetService<IMainFormService>(
                    ApplicationServices.MainFormService).GetMainForm().Cursor =
                                                            Cursors.Default;
        }

        /// <summary>
        /// Dorlerex Service Stop
        /// </summary>
        private void DorlerexServiceStop()
        {
            IAppGlobalSettingService service = WorkContext.Services
                .GetService<IAppGlobalSettingService>(
                UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            // Same pattern as DorlerexService; UnInstallProducts checks serviceStopResult directly
            // after StopDorlerexService returns.
            serviceStopResult = service.StopDorlerexServices();
        }

        /// <summary>
        /// Stop Dorlerex Thread
        /// </summary>
        private void StopDorlerexService()
        {
            WorkContext.Services.GetService<IMainFormService>(
                    ApplicationServices.MainFormService).GetMainForm().Cursor =
                                                            Cursors.WaitCursor;

            // A new Thread is created on every call. A Thread object cannot be started a second
            // time.
            m_stopDorlerexService = new Thread(new ThreadStart(this.DorlerexServiceStop));
            m_stopDorlerexService.IsBackground = true;
            m_stopDorlerexService.Start();
            while (m_stopDorlerexService.IsAlive)
            {
                Application.DoEvents();
            }

            WorkContext.Services.GetService<IMainFormService>(
                    ApplicationServices.MainFormService).GetMainForm().Cursor =
                                                            Cursors.Default;
        }

        /// <summary>
        /// Timer tick event fired when the timer is ticked.
        /// Removes the selected products and
        /// reports a failure to restart the services.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        private void m_timer_Tick(object sender, EventArgs e)
        {
            // Disabled first, so the tick runs the removal only once. DoEvents keeps dispatching
            // timer messages during the long waits, and an enabled timer would start a second run
            // from inside the first.
            this.m_timer.Enabled = false;
            UnInstallProducts();

            // Only the restart result is checked here; serviceResult starts as a new, presumably
            // not failed, object, so a run that never reached StartDorlerexService reads the
            // initial value.
            if (serviceResult.IsOperationFailed)
            {
                // Passes the name of the service that failed to restart to the wizard, then
                // enables Next and Finish so the user can leave the page.
                productWizardService.StartDorlerexServices.ServiceResultFail = true;
                productWizardService.StartDorlerexServices.OperationMessage = serviceResult.FailedServiceName;
                productWizardService.UpdateNextButton(true);
                productWizardService.UpdateFinishButton(true);
                productWizardService.FireUpdateCompletion(Properties.Resources.ProgressionView_UnInstallationFailedText,
                    Properties.Resources.FinishView_Finish);
                m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
                // An index of -1 makes AbortUnInstallation start at row 0, so every row in the
                // grid is marked.
                this.AbortUnInstallation(-1);
            }
        }

        /// <summary>
        /// Core Uninstall product logic
        /// </summary>
        private void UnInstallProducts()
        {
            StopDorlerexService();

            // If the services could not be stopped, no product is removed. All rows are marked,
            // and the restart is not attempted.
            if (serviceStopResult.IsOperationFailed)
            {
                productWizardService.StopDorlerexServices.ServiceResultFail = true;
                productWizardService.StopDorlerexServices.OperationMessage = serviceStopResult.FailedServiceName;
                productWizardService.FireUpdateCompletion(Properties.Resources.ProgressionView_UnInstallationFailedText, Properties.Resources.FinishView_Finish);
                m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
                this.AbortUnInstallation(-1);
                return;
            }

            // i is the grid row and counter is the list index. Both start at 0 and advance
            // together, so they are always equal.
            int i = 0;
            for (int counter = 0; counter < this.removeProductList.Count; counter++)
            {
                this.m_dataGridRemoveProgression.Refresh();
                WorkContext.Services.GetService<IMainFormService>(
                        ApplicationServices.MainFormService).GetMainForm().Cursor =
                                                            Cursors.WaitCursor;

                // A fresh thread per product, since a finished Thread cannot be restarted.
                m_packageRemoveThread =
                new Thread(new ParameterizedThreadStart(this.UnInstallPackage));
                // Column 2 holds the status text and column 3 the status image.
                this.m_dataGridRemoveProgression.Rows[i].Cells[2].Value =
                    Properties.Resources.ProgressionView_UnInstalling;
                // ProductInformation is passed as the object parameter that UnInstallPackage casts
                // back.
                m_packageRemoveThread.Start(removeProductList[counter].ProductInformation);
                while (m_packageRemoveThread.IsAlive)
                {
                    Application.DoEvents();
                }

                WorkContext.Services.GetService<IMainFormService>(
                        ApplicationServices.MainFormService).GetMainForm().Cursor =
                                                            Cursors.Default;

                // Services are restarted after the last product's removal, or after a failed or
                // timed-out removal, before its result is judged. A cancel in an earlier product
                // does not pass through here.
                if (i == removeProductList.Count - 1 ||
                    installResult.Result == SetupResult.Failed ||
                    installResult.Result == SetupResult.TimeOut)
                {
                    StartDorlerexService();
                }

                // On failure, row i is marked failed and the rows after it are marked cancelled.
                // InstallationStatus is set to OperationFailed before ExitView, which then enables
                // all workspace buttons.
                if (installResult.Result == SetupResult.Failed)
                {
                    productWizardService.SetProductFinishStatus(installResult.StatusMessage);
                    this.m_dataGridRemoveProgression.Rows[i].Cells[2].Value =
                    Properties.Resources.ProgressionView_UnInstallationFailedText;
                    this.m_dataGridRemoveProgression.Rows[i].Cells[3].Value = Properties.Resources.Failed;
                    this.m_dataGridRemoveProgression.Refresh();
                    this.AbortUnInstallation(i);
                    productWizardService.InstallationStatus = ActionStatus.OperationFailed;
                    productWizardService.FireUpdateCompletion(Properties.Resources.ProgressionView_UnInstallationFailedText,
                        Properties.Resources.FinishView_Finish);
                    this.m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
                    productWizardService.UpdateNextButton(true);
                    productWizardService.UpdateFinishButton(true);
                    this.ExitView();
                    return;
                }
                else if (installResult.Result == SetupResult.TimeOut)
                {
                    // The timeout branch does the same as the failure branch, and also shows an
                    // error box naming the product.
                    productWizardService.SetProductFinishStatus(installResult.StatusMessage);
                    this.m_dataGridRemoveProgression.Rows[i].Cells[2].Value =
                    Properties.Resources.ProgressionView_UnInstallationFailedText;
                    m_dataGridRemoveProgression.Rows[i].Cells[3].Value =
                        Properties.Resources.Failed;
                    this.m_dataGridRemoveProgression.Refresh();
                    this.AbortUnInstallation(i);
                    productWizardService.InstallationStatus = ActionStatus.OperationFailed;
                    productWizardService.FireUpdateCompletion(Properties.Resources.ProgressionView_UnInstallationFailedText,
                        Properties.Resources.FinishView_Finish);
                    this.m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
                    productWizardService.UpdateNextButton(true);
                    productWizardService.UpdateFinishButton(true);
                    // Built as SPON, version and status message separated by single spaces. For
                    // example, SPON "ABC", version "2.1" and status "Timed out" give "ABC 2.1
                    // Timed out".
                    String message = this.removeProductList[counter].ProductInformation.SPON + " " + this.removeProductList[counter].ProductInformation.ProductVersion.ToString() + " " + installResult.StatusMessage;
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(message, "Uninstallation failed", Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);

                    this.ExitView();
                    return;
                }
                else
                {
                    // Any result that is neither Failed nor TimeOut counts as a successful
                    // removal.
                    productWizardService.SetProductFinishStatus(Properties.Resources.ProgressionView_RemoveMessage);
                    this.m_dataGridRemoveProgression.Rows[i].Cells[2].Value =
                    Properties.Resources.ProgressionView_Removed;
                    this.m_dataGridRemoveProgression.Rows[i].Cells[3].Value = Properties.Resources.Pass;
                    this.m_dataGridRemoveProgression.Refresh();
                }

                // If cancel invoked restart the application
                if ((i != removeProductList.Count - 1) && (productWizardService.CancelRequested))
                {
                    DialogResult result = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Properties.Resources.RemoveWizard_RemoveProduct_Cancel_Uninstallation,
                        Properties.Resources.ProgressionView_DORLEREXUpdateManager,
                        Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo,
                        Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Question);
                    if (DialogResult.Yes == result)
                    {
                        // Rows after i are marked cancelled. The services are restarted here
                        // because the earlier restart condition covers only the last product, a
                        // failure or a timeout.
                        this.AbortUnInstallation(i);
                        productWizardService.FireUpdateCompletion(Properties.Resources.ProgressionView_UnInstallationAbortedText,
                            Properties.Resources.FinishView_Finish);
                        productWizardService.InstallationStatus = ActionStatus.OperationAborted;
                        this.m_lblViewHeader.Text = Properties.Resources.ProgressionView_ProgressionViewHeaderErrorText;
                        // Finish and Next stay disabled while the services restart, and are
                        // enabled again once StartDorlerexService returns.
                        productWizardService.UpdateFinishButton(false);
                        productWizardService.UpdateNextButton(false);
                        this.Cursor = Cursors.WaitCursor;
                        StartDorlerexService();
                        productWizardService.UpdateNextButton(true);
                        productWizardService.UpdateFinishButton(true);
                        this.Cursor = Cursors.Arrow;
                        this.ExitView();
                        return;
                    }
                    else
                    {
                        // If the user declines, both flags are reset so the next product's check
                        // does not prompt again. The loop then goes on to the next product.
                        productWizardService.FireUpdateCompletion(Properties.Resources.RemoveWizard_Uninstallationinprogress,
                            Properties.Resources.Button_Cancel);
                        productWizardService.UpdateFinishButton(true);
                        productWizardService.CancelRequested = false;
                        productWizardService.CancelConfirmed = false;
                    }
                }
                i++;
            }

            // Reached only when every product fell into the pass branch and no cancel was
            // confirmed.
            productWizardService.InstallationStatus = ActionStatus.OperationSuccessfull;
            if (productWizardService.InstallationStatus == ActionStatus.OperationSuccessfull)
            {
                productWizardService.FireUpdateCompletion(Properties.Resources.ProgressionView_UnInstallationHeaderText, Properties.Resources.FinishView_Finish);
                productWizardService.UpdateNextButton(false);
                m_lblViewHeader.Text = Properties.Resources.RemoveWizard_UnInstallationProgressionViewHeaderText;
            }

            // On success, ExitView leaves the workspace buttons as they are. It enables all of
            // them only after a failure or an abort.
            this.ExitView();
        }

        /// <summary>
        /// Exiting RemoveProductProgressionView.
        /// </summary>
        private void ExitView()
        {
            // Marks the cancel as confirmed, enables Finish and disables Back, whatever the
            // outcome.
            productWizardService.CancelConfirmed = true;
            productWizardService.UpdateFinishButton(true);
            productWizardService.UpdateBackButton(false);
            //// enabling all the buttons if the uninstallation fails or aborted in the middle of uninstallation
            if (productWizardService.InstallationStatus == ActionStatus.OperationFailed ||
                    productWizardService.InstallationStatus == ActionStatus.OperationAborted)
            {
                productWizardService.EnableAllWorkspaceButtons();
            }
        }

        /// <summary>
        /// Abort Uninstallation, if uninstallation is cancled by the user.
        /// </summary>
        /// <param name="gridRow">Integer value of the last successfully uninstalled package in the grid.</param>
        private void AbortUnInstallation(int gridRow)
        {
            // Starts after gridRow, which is the last row already handled. With three rows and a
            // failure at row 1, only row 2 is marked here, and the caller has already marked row 1
            // as failed. When gridRow is the last row, nothing is marked.
            for (int gridRowIndex = gridRow + 1; gridRowIndex < this.m_dataGridRemoveProgression.Rows.Count; gridRowIndex++)
            {
                this.m_dataGridRemoveProgression.Rows[gridRowIndex].Cells[2].Value = Properties.Resources.ProgressionView_CancelText;
                this.m_dataGridRemoveProgression.Rows[gridRowIndex].Cells[3].Value = Properties.Resources.Failed;
                // Called once per aborted row. The log line joins the name and version cells with
                // a space, followed by " is aborted."
                productWizardService.SetProductFinishStatus(Properties.Resources.ProgressionView_UnInstallationAbortertedMessage);
                LogEntry.LogInstance.WriteLogEntry(this.m_dataGridRemoveProgression.Rows[gridRowIndex].Cells[0].Value + " " + this.m_dataGridRemoveProgression.Rows[gridRowIndex].Cells[1].Value + " is aborted.");
            }

            productWizardService.UpdateNextButton(true);
            productWizardService.UpdateFinishButton(true);
            productWizardService.UpdateBackButton(false);
            productWizardService.CancelConfirmed = true;
        }

        #endregion

        #region Save
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the timer, so disposing it also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Four columns are added in this order: name, version, status text and status image. This
        /// gives the cell indices 0 to 3 used elsewhere. The timer is enabled with a 2500 ms
        /// interval, so the removal starts about 2.5 seconds after construction without any user
        /// action.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveProductProgressionView));
            this.m_lblUnInstallation = new XLabel();
            this.m_lblViewHeader = new XLabel();
            this.m_dataGridRemoveProgression = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_productName = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.m_productVersion = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.m_StatusText = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.m_Status = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridRemoveProgression)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblUnInstallation
            // 
            this.m_lblUnInstallation.AutoSize = true;
            this.m_lblUnInstallation.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblUnInstallation.Location = new System.Drawing.Point(149, 211);
            this.m_lblUnInstallation.Name = "m_lblUnInstallation";
            this.m_lblUnInstallation.Size = new System.Drawing.Size(139, 19);
            this.m_lblUnInstallation.TabIndex = 1;
            this.m_lblUnInstallation.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_ReadyToUninstall;
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(6, 7);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(74, 13);
            this.m_lblViewHeader.TabIndex = 9;
            this.m_lblViewHeader.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_Progression;
            // 
            // m_dataGridRemoveProgression
            // 
            this.m_dataGridRemoveProgression.AllowUserToAddRows = false;
            this.m_dataGridRemoveProgression.AllowUserToDeleteRows = false;
            this.m_dataGridRemoveProgression.AllowUserToResizeColumns = false;
            this.m_dataGridRemoveProgression.AllowUserToResizeRows = false;
            this.m_dataGridRemoveProgression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_dataGridRemoveProgression.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.m_dataGridRemoveProgression.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dataGridRemoveProgression.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGridRemoveProgression.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridRemoveProgression.Columns.AddRange(new UI.Controls.DataGridViewColumnEx[] {
            this.m_productName,
            this.m_productVersion,
            this.m_StatusText,
            this.m_Status});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGridRemoveProgression.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_dataGridRemoveProgression.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.m_dataGridRemoveProgression.Location = new System.Drawing.Point(10, 32);
            this.m_dataGridRemoveProgression.Name = "m_dataGridRemoveProgression";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dataGridRemoveProgression.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_dataGridRemoveProgression.RowHeadersVisible = false;
            this.m_dataGridRemoveProgression.RowHeadersWidth = 4;
            this.m_dataGridRemoveProgression.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.m_dataGridRemoveProgression.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.m_dataGridRemoveProgression.RowTemplate.ReadOnly = true;
            this.m_dataGridRemoveProgression.Size = new System.Drawing.Size(483, 248);
            this.m_dataGridRemoveProgression.TabIndex = 10;
            // 
            // m_timer
            // 
            this.m_timer.Enabled = true;
            this.m_timer.Interval = 2500;
            this.m_timer.Tick += new System.EventHandler(this.m_timer_Tick);
            // 
            // m_productName
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_productName.DefaultCellStyle = dataGridViewCellStyle4;
            this.m_productName.FillWeight = 127.1574F;
            this.m_productName.HeaderText = global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_ProductName;
            this.m_productName.Name = "m_productName";
            this.m_productName.Width = 218;
            // 
            // m_productVersion
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_productVersion.DefaultCellStyle = dataGridViewCellStyle5;
            this.m_productVersion.FillWeight = 127.1574F;
            this.m_productVersion.HeaderText = global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_Version;
            this.m_productVersion.Name = "m_productVersion";
            this.m_productVersion.Width = 55;
            // 
            // m_StatusText
            // 
            this.m_StatusText.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.FinishView_InstallationStatus;
            this.m_StatusText.Name = "StatusText";
            this.m_StatusText.ReadOnly = true;
            this.m_StatusText.Width = 130;
            // 
            // m_Status
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = null;
            this.m_Status.DefaultCellStyle = dataGridViewCellStyle6;
            this.m_Status.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_Status;
            this.m_Status.Name = "Status";
            this.m_Status.ReadOnly = true;
            this.m_Status.Width = 50;
            this.m_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.m_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.m_Status.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // RemoveProductProgressionView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_dataGridRemoveProgression);
            this.Controls.Add(this.m_lblViewHeader);
            this.Controls.Add(this.m_lblUnInstallation);
            this.Name = "RemoveProductProgression";
            this.Size = new System.Drawing.Size(503, 289);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridRemoveProgression)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Fields
        private System.ComponentModel.IContainer components;

        private System.ComponentModel.ComponentResourceManager resources;

        private XLabel m_lblUnInstallation;

        private XLabel m_lblViewHeader;

        private Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx m_dataGridRemoveProgression;

        /// <summary>
        /// A one-shot trigger that starts the removal. Its tick handler disables it on the first
        /// tick.
        /// </summary>
        private System.Windows.Forms.Timer m_timer;

        private UI.Controls.DataGridViewTextBoxColumnEx m_productName;

        private UI.Controls.DataGridViewTextBoxColumnEx m_productVersion;

        /// <summary>
        /// Grid column 2, which receives the per-row status text.
        /// </summary>
        private UI.Controls.DataGridViewTextBoxColumnEx m_StatusText;
        /// <summary>
        /// Grid column 3, which receives the Pass or Failed value.
        /// </summary>
        private UI.Controls.DataGridViewImageColumnEx m_Status;
        #endregion
    }
}
