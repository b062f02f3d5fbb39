/*
 * Shows the instrument's pass/fail criteria in a checkbox grid and lets the user upload a
 * criterion from a JSON file, download the checked criteria to files, or delete them, all through
 * RPC calls on one operations object. Loading fetches the list, sorts it by name and binds it to
 * the grid. That list is the shared state: each item's Selected flag, set from the grid, decides
 * what download and delete act on, and the header checkbox mirrors those flags. Each action
 * disables the buttons and grid, then either re-enables them itself or leaves that to a reload.
 * Bulk actions run item by item inside a modal ActivityBar, and RPC failures go through one
 * handler that maps status codes to messages.
 */
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar.Controls;
using Grpc.Core;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Instrument.Classes;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Instrument.UI
{
    internal sealed class PassFailCriteriaManagement : BaseForm
    {
        /// <summary>
        /// Created in the constructor and disposed in FormClosing, so every RPC call made through
        /// it must finish while the form is open.
        /// </summary>
        private readonly PassFailCriteriaOperations passFailCriteriaOperations;
        /// <summary>
        /// The list currently bound to the grid. Load and column sorting replace it with a new
        /// sorted list, but the items stay the same objects, so their Selected flags carry over a
        /// sort.
        /// </summary>
        private List<PassFailCriteria> passFailCriteriaList = new List<PassFailCriteria>();
        private readonly ITelemetryClient telemetryClient;

        private readonly AutomationHostWrapper automationHostWrapper;

        private IContainer components;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnDownload;
        private Button btnUpload;
        private ExtendedGrid grdStandardsList;
        private CircularProgress circularProgress1;

        #region Constructor

        /// <summary>
        /// The busy spinner is started here, and Load shows or hides it while the list is being
        /// fetched.
        /// </summary>
        public PassFailCriteriaManagement(AutomationHostWrapper host, ITelemetryClient telemetryClient)
        {
            InitializeComponent();
            // Mono closes a modal form as soon as a button sets its DialogResult, before the click handler resets it
            // (and FormClosing disposes the criteria client): the action buttons keep the dialog open themselves.
            this.btnUpload.DialogResult = this.btnDownload.DialogResult = this.btnDelete.DialogResult = DialogResult.None;
            this.AddCheckboxInHeader();
            this.circularProgress1.IsRunning = true;
            this.passFailCriteriaOperations = new PassFailCriteriaOperations(host);
            this.telemetryClient = telemetryClient;
            automationHostWrapper = host;
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Also called, without being awaited, after an upload, a single delete or a bulk delete to
        /// refresh the grid. It returns to its caller at the first await, and re-enables the
        /// controls once the fetch ends.
        /// </summary>
        private async void PassFailCriteria_Load(object sender, EventArgs e)
        {
            this.EnableDisableControls(false);
            this.circularProgress1.Visible = true;
            try
            {
                this.passFailCriteriaList = await this.passFailCriteriaOperations.GetPassFailCriteriaLis().ConfigureAwait(true);
                // Sorting by name here matches the ascending order that the column-1 sort in
                // BeforeSort applies.
                this.passFailCriteriaList = this.passFailCriteriaList.OrderBy(pfc => pfc.Name).ToList();
                this.grdStandardsList.DataSource = this.passFailCriteriaList;
                // Recomputes the header checkbox for the new list. A fresh list has all flags as
                // the server returned them.
                this.SetCheckboxHeaderValue();
                this.EnableDisableControls(true);
                this.circularProgress1.Visible = false;
            }
            catch (RpcException rpcException)
            {
                this.EnableDisableControls(true);
                this.circularProgress1.Visible = false;
                string message = rpcException.Status.Detail;
                // A cancelled call leaves the form open and shows nothing.
                if (rpcException.StatusCode == StatusCode.Cancelled)
                {
                    return;
                }

                if (rpcException.Status.StatusCode == StatusCode.Unavailable)
                {
                    message = Resources.Message_Disconnected;
                }

                // On any failure the message is shown and the dialog closes, because there is no
                // list to manage.
                MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
            catch (Exception exception)
            {
                this.EnableDisableControls(true);
                this.circularProgress1.Visible = false;
                MessageBox.Show(this, exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Disposing here means the operations object cannot be reused after the form closes.
        /// </summary>
        private void PassFailCriteriaManagement_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.passFailCriteriaOperations.Dispose();
        }

        private async void btnUpload_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;
            this.EnableDisableControls(false);
            OpenFileDialog uploadDialog = new OpenFileDialog
            {
                Title = Resources.UploadPassFailCriteriaHeader,
                Filter = Resources.JsonFilter
            };
            // Falls back to the user's Personal folder when no upload folder is remembered or it
            // was removed. The fallback is only written to disk if an upload later succeeds.
            if (string.IsNullOrEmpty(Settings1.Default.UploadFolderPath) || !Directory.Exists(Settings1.Default.UploadFolderPath))
            {
                uploadDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Settings1.Default.UploadFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                uploadDialog.InitialDirectory = Settings1.Default.UploadFolderPath;
            }
            if (uploadDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    var jsonInput = File.ReadAllText(uploadDialog.FileName);
                    var jsonObject = JObject.Parse(jsonInput);
                    // If the JSON has no Name property this yields null, and no existing item
                    // matches, so the file is sent as a new upload.
                    var passFailCriteriaName = jsonObject.Value<string>("Name");
                    // Matching is by exact, case-sensitive name. An existing name sends an update
                    // keyed on that name; any other name sends the text as a new criterion.
                    bool isStandardExists = this.passFailCriteriaList.Any(a => a.Name.Equals(passFailCriteriaName));
                    if (isStandardExists)
                    {
                        await this.passFailCriteriaOperations.UpdatePassFailCriteria(passFailCriteriaName, jsonInput).ConfigureAwait(true);
                    }
                    else
                    {
                        await this.passFailCriteriaOperations.UploadPassFailCriteria(jsonInput).ConfigureAwait(true);
                    }
                    LogTelemetryOperation("Upload");
                    // The reload is not awaited, so the folder setting below is saved while the
                    // list is still being fetched.
                    this.PassFailCriteria_Load(sender, e);
                    // The folder is remembered only after a successful upload. A failed upload
                    // keeps the previous setting.
                    Settings1.Default.UploadFolderPath = Path.GetDirectoryName(uploadDialog.FileName);
                    Settings1.Default.Save();
                    // The reload re-enables the controls once it has finished.
                    return;
                }
                catch (RpcException rpcException)
                {
                    this.EnableDisableControls(true);
                    this.HandleRpcException(rpcException);
                }
                catch (Exception exception)
                {
                    this.EnableDisableControls(true);
                    MessageBox.Show(this, exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Reached when the file dialog is cancelled or after an error was reported.
            this.EnableDisableControls(true);
        }

        private async void btnDownload_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;
            this.EnableDisableControls(false);
            try
            {
                // The grid edits Selected on the list items directly, so this picks up the current
                // checkbox state.
                List<PassFailCriteria> selectedPassFailCriteriaList = this.passFailCriteriaList.Where(pfc => pfc.Selected).ToList();
                switch (selectedPassFailCriteriaList.Count)
                {
                    case 0:
                        MessageBox.Show(this, Resources.Message_NoCriteriaSelectedDownload, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case 1:
                        // Proposes the criterion's name as the file name and the last save folder,
                        // or My Documents when that folder is unset or missing.
                        SaveFileDialog saveFileDialog = new SaveFileDialog
                        {
                            Title = Resources.DownloadPassFailCriteriaHeader,
                            DefaultExt = ".json",
                            FileName = selectedPassFailCriteriaList[0].Name,
                            Filter = Resources.JsonFilter,
                            InitialDirectory = string.IsNullOrEmpty(Settings1.Default.SaveFolderPath) ||
                                               !Directory.Exists(Settings1.Default.SaveFolderPath) ?
                                               Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : Settings1.Default.SaveFolderPath,
                        };
                        // Cancelling the save dialog re-enables the controls and sends no request.
                        if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                        {
                            this.EnableDisableControls(true);
                            return;
                        }
                        await this.passFailCriteriaOperations.DownloadPassFailCriteria(
                            selectedPassFailCriteriaList[0], saveFileDialog.FileName).ConfigureAwait(true);
                        LogTelemetryOperation("Download");
                        Settings1.Default.SaveFolderPath = Path.GetDirectoryName(saveFileDialog.FileName);
                        Settings1.Default.Save();
                        break;

                    default:
                        // This blocks until the modal progress dialog closes, so the controls are
                        // re-enabled below only after the bulk download ends.
                        this.DownloadMultiplePassFailCriteria(selectedPassFailCriteriaList);
                        break;
                }

                this.EnableDisableControls(true);
            }
            catch (RpcException rpcException)
            {
                this.EnableDisableControls(true);
                this.HandleRpcException(rpcException);
            }
            catch (Exception exception)
            {
                this.EnableDisableControls(true);
                this.HandleDownloadingException(exception);
            }
        }

        /// <summary>
        /// Asks for a target folder, remembers it, then runs the bulk download inside a modal
        /// ActivityBar. Cancelling the folder dialog returns without a download or telemetry.
        /// </summary>
        private void DownloadMultiplePassFailCriteria(List<PassFailCriteria> selectedCriteria)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog
            {
                Description = Resources.DownloadPassFailCriteriaDescription,
                SelectedPath = string.IsNullOrEmpty(Settings1.Default.SaveFolderPath) || !Directory.Exists(Settings1.Default.SaveFolderPath) ?
                               Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : Settings1.Default.SaveFolderPath
            };

            if (folderDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            Settings1.Default.SaveFolderPath = folderDialog.SelectedPath;
            Settings1.Default.Save();

            // The bar's range runs from 0 to the number of selected criteria, and each item sets
            // the next value.
            ActivityBar activityBar = new ActivityBar(Common.Properties.Resources.ActivityBarMessage, 0, selectedCriteria.Count, this)
            {
                Text = Resources.Message_Downloading,
                IsCancelSupported = true
            };

            // The work starts only once the bar is shown, so its progress updates appear in an
            // open dialog. The finally block closes the bar, which ends the ShowDialog call below.
            activityBar.Shown += async (_, _) =>
            {
                try
                {
                    await this.DownloadMultiplePassFailCriteria(selectedCriteria, folderDialog.SelectedPath, activityBar).ConfigureAwait(true);
                    // Logged once per bulk run, including a run the user stopped with Cancel,
                    // since that ends the loop normally.
                    LogTelemetryOperation("Download");
                }
                catch (RpcException rpcException)
                {
                    this.EnableDisableControls(true);
                    this.HandleRpcException(rpcException);
                }
                catch (Exception exception)
                {
                    this.EnableDisableControls(true);
                    this.HandleDownloadingException(exception);
                }
                finally
                {
                    activityBar.Close();
                    activityBar.Dispose();
                }
            };
            activityBar.ShowDialog(this);
        }

        /// <summary>
        /// Zero checked items reports an error, one item asks once and deletes it, and several
        /// items ask once and then delete each one under a progress bar.
        /// </summary>
        private async void btnDelete_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;
            this.EnableDisableControls(false);
            try
            {
                List<PassFailCriteria> selectedPassFailCriteriaList = this.passFailCriteriaList.Where(pfc => pfc.Selected).ToList();

                switch (selectedPassFailCriteriaList.Count)
                {
                    case 0:
                        MessageBox.Show(this, Resources.Message_NoCriteriaSelectedDelete, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case 1:
                        if (MessageBox.Show(Resources.DeletePassFailCriteriaMessage,
                            Resources.DeletePassFailCriteria, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        {
                            this.EnableDisableControls(true);
                            return;
                        }
                        // Deleted by name. After it succeeds the list is reloaded rather than
                        // edited locally, so the grid matches the server.
                        await this.passFailCriteriaOperations.DeleteSingleStandard(selectedPassFailCriteriaList[0].Name).ConfigureAwait(true);
                        this.PassFailCriteria_Load(sender, e);
                        LogTelemetryOperation("Delete");
                        // The reload re-enables the controls once it has finished.
                        return;

                    default:
                        if (MessageBox.Show(Resources.DeletePassFailCriteriaMessage,
                            Resources.DeletePassFailCriteria, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        {
                            this.EnableDisableControls(true);
                            return;
                        }
                        // Returns only when the progress dialog has closed. That method reloads
                        // the list itself, and the reload re-enables the controls.
                        this.DeleteMultiplePassFailCriteria(selectedPassFailCriteriaList, sender, e);
                        return;
                }

                this.EnableDisableControls(true);
            }
            catch (RpcException rpcException)
            {
                this.EnableDisableControls(true);
                this.HandleRpcException(rpcException);
            }
            catch (Exception exception)
            {
                this.EnableDisableControls(true);
                MessageBox.Show(this, exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the item-by-item delete inside a modal ActivityBar, then reloads the list whatever
        /// the outcome, so the grid shows which criteria are still on the server.
        /// </summary>
        private void DeleteMultiplePassFailCriteria(List<PassFailCriteria> filesToDelete, object sender, EventArgs e)
        {
            ActivityBar activityBar = new ActivityBar(Common.Properties.Resources.ActivityBarMessage, 0, filesToDelete.Count, this)
            {
                Text = Resources.Message_Deleting,
                IsCancelSupported = true
            };

            activityBar.Shown += async (_, _) =>
            {
                try
                {
                    // Telemetry below is logged after the loop returns, also when the user chose
                    // Cancel partway through.
                    await this.DeleteMultiplePassFailCriteria(filesToDelete, activityBar).ConfigureAwait(true);
                    LogTelemetryOperation("Delete");
                }
                catch (RpcException rpcException)
                {
                    this.EnableDisableControls(true);
                    this.HandleRpcException(rpcException);
                }
                catch (Exception exception)
                {
                    this.EnableDisableControls(true);
                    MessageBox.Show(this, exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    activityBar.Close();
                    activityBar.Dispose();
                }
            };
            activityBar.ShowDialog(this);

            // Runs after ShowDialog returns, which happens when the Shown handler's finally block
            // closes the bar.
            this.PassFailCriteria_Load(sender, e);
        }

        /// <summary>
        /// Deletes the criteria one by one. An Internal error on one item asks OK, OK to all or
        /// Cancel. Any other RPC error is reported and the loop goes on with the next item, unless
        /// the connection was lost.
        /// </summary>
        private async Task DeleteMultiplePassFailCriteria(List<PassFailCriteria> filesToDelete, ActivityBar activityBar)
        {
            // Once cleared by OK to all, later Internal errors are skipped without a prompt.
            bool showMessage = true;
            int activityBarValue = 1;
            foreach (PassFailCriteria file in filesToDelete)
            {
                // The bar value starts at 1 and advances once per item. With 3 items: item 1 sets
                // value 1 and shows "(1/3)", item 2 sets value 2 and shows "(2/3)", and item 3
                // sets value 3 and shows "(3/3)".
                if (activityBarValue <= filesToDelete.Count)
                {
                    activityBar.Value = activityBarValue;
                    activityBar.SetMessage = $"{Resources.Message_DeletingPassFailCriteria} {file.Name} ({activityBarValue}/{filesToDelete.Count})";
                    activityBar.Update();
                    activityBarValue++;
                }
                try
                {
                    await this.passFailCriteriaOperations.DeleteSingleStandard(file.Name).ConfigureAwait(true);
                }
                catch (RpcException ex)
                {
                    if (ex.StatusCode == StatusCode.Internal)
                    {
                        if (showMessage)
                        {
                            string messageSelection = string.Format(Resources.DeletePassFailCriteriaErrorMessage, file.Name);
                            MessageDialog messageDialog = new MessageDialog(SystemIcons.Warning, Resources.DeletePassFailCriteria,
                                    messageSelection, Common.Properties.Resources.Cancel, Common.Properties.Resources.Ok, Common.Properties.Resources.OkToAll,
                                    Common.Properties.Resources.Cancel);
                            // Choosing OK falls through to the next item. The loop also continues
                            // for any other button text that is neither OK to all nor Cancel.
                            _ = messageDialog.ShowDialog();
                            if (messageDialog.SelectedButtonText == Common.Properties.Resources.OkToAll)
                            {
                                showMessage = false;
                                continue;
                            }
                            else if (messageDialog.SelectedButtonText == Common.Properties.Resources.Cancel)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        this.EnableDisableControls(true);
                        // A Cancelled status is ignored here and the loop goes on. The handler has
                        // already closed the form for Unavailable and Unknown, so the loop stops
                        // for those.
                        this.HandleRpcException(ex);
                        if (ex.Status.StatusCode == StatusCode.Unavailable || ex.Status.StatusCode == StatusCode.Unknown)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lost connection (Unavailable or Unknown) closes the dialog. Cancelled is silent. Any
        /// other status shows the server's detail text, or a friendlier message for two known
        /// cases.
        /// </summary>
        private void HandleRpcException(RpcException ex)
        {
            if (ex.Status.StatusCode == StatusCode.Unavailable || ex.Status.StatusCode == StatusCode.Unknown)
            {
                MessageBox.Show(this, Resources.Message_Disconnected, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            string message = ex.Status.Detail;
            if (ex.StatusCode == StatusCode.Cancelled)
            {
                return;
            }
            else if (ex.Status.Detail == "cannot update a built-in standard")
            {
                message = Resources.Message_BuiltInStandardUpdate;
            }
            else if (ex.Status.StatusCode == StatusCode.InvalidArgument)
            {
                message = Resources.Message_InvalidJson;
            }
            MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Lets the shared I/O helper turn file errors into a message. When it classifies the error
        /// only as a general exception, the exception's own message is shown instead.
        /// </summary>
        private void HandleDownloadingException(Exception ex)
        {
            FileSaveStatus status = IoOperations.HandleIoException(ex, string.Empty, out string messageToDisplay);
            if (status == FileSaveStatus.Exception)
            {
                messageToDisplay = ex.Message;
            }
            MessageBox.Show(this, messageToDisplay, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Only the checkbox column is handled. Editing a data row recomputes the header box, and
        /// editing the header box (row 0) copies its state to every item.
        /// </summary>
        private void grdStandardsList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e.Col != 0)
            {
                return;
            }
            if (e.Row != 0)
            {
                this.SetCheckboxHeaderValue();
                return;
            }
            // Reads the header cell's check state. For example, checking it with 3 items sets all
            // 3 Selected flags to true, and clearing it sets them all to false.
            _ = grdStandardsList.GetDataDisplay(e.Row, e.Col, out var _, out var checkValue);
            this.passFailCriteriaList.ForEach(ji => { ji.Selected = checkValue == CheckEnum.Checked; });
            grdStandardsList.Refresh();
        }

        /// <summary>
        /// Handled is always set, so the grid never sorts by itself. Column 1 re-sorts the backing
        /// list by name; for other columns the data source is only rebound in its current order.
        /// </summary>
        private void grdStandardsList_BeforeSort(object sender, SortColEventArgs e)
        {
            if (e.Col == 1)
            {
                if (e.Order == SortFlags.Ascending)
                {
                    this.passFailCriteriaList = this.passFailCriteriaList.OrderBy(pfc => pfc.Name).ToList();
                }
                else if (e.Order == SortFlags.Descending)
                {
                    this.passFailCriteriaList = this.passFailCriteriaList.OrderByDescending(pfc => pfc.Name).ToList();
                }
            }

            // Rebinding the new list object keeps the grid and the field in sync, so later
            // selection reads see the displayed order.
            this.grdStandardsList.DataSource = this.passFailCriteriaList;
            e.Handled = true;
        }

        /// <summary>
        /// Disabling the grid as well stops checkbox edits from changing the selection while an
        /// operation is running.
        /// </summary>
        private void EnableDisableControls(bool enable)
        {
            this.btnUpload.Enabled = enable;
            this.btnDownload.Enabled = enable;
            this.btnDelete.Enabled = enable;
            this.grdStandardsList.Enabled = enable;
        }

        private void AddCheckboxInHeader()
        {
            // Create a Cell Style with Value as Boolean.
            CellStyle cs = this.grdStandardsList.Styles.Add("Boolean");
            // A Boolean data type makes the header cell show a checkbox that the user can edit.
            cs.DataType = typeof(bool);
            
            cs.ImageAlign = ImageAlignEnum.CenterCenter;

            // Set the Grid Cell, Row 0 Column 0. 0 is the header row index...
            grdStandardsList.SetCellStyle(0, 0, cs);
        }

        private void SetCheckboxHeaderValue()
        {
            // All returns true for an empty list, so the header box shows checked when there are
            // no criteria.
            grdStandardsList.SetData(0, 0, this.passFailCriteriaList.All(pfc => pfc.Selected));
        }

        /// <summary>
        /// Downloads each item to folder/Name.json and asks before overwriting an existing file.
        /// The last answer is kept in replaceMessageSelection: Yes to all overwrites without
        /// asking, No to all skips existing files, and Cancel stops the loop.
        /// </summary>
        private async Task DownloadMultiplePassFailCriteria(List<PassFailCriteria> selectedPassFailCriteriaList,
            string folderPath, ActivityBar activityBar)
        {
            string replaceMessageSelection = string.Empty;
            int activityBarValue = 1;
            foreach (PassFailCriteria passFailCriteria in selectedPassFailCriteriaList)
            {
                string savePath = Path.Combine(folderPath, passFailCriteria.Name + ".json");

                if (File.Exists(savePath))
                {
                    // Example with files A and C existing and B missing: answering No on A skips
                    // A; B is missing, so the No is reset and B is downloaded; C then prompts
                    // again.
                    if (replaceMessageSelection.Equals(Common.Properties.Resources.NoToAll))
                    {
                        continue;
                    }
                    else if (!replaceMessageSelection.Equals(Common.Properties.Resources.YesToAll))
                    {
                        // A plain Yes is not remembered as a blanket answer, so the next existing
                        // file prompts again.
                        replaceMessageSelection = this.ShowReplaceMessageDialog(passFailCriteria);
                    }
                }
                else if (replaceMessageSelection.Equals(Common.Properties.Resources.No))
                {
                    // Clearing a stale No lets a file with no name clash download.
                    replaceMessageSelection = string.Empty;
                }

                if (replaceMessageSelection.Equals(Common.Properties.Resources.Cancel))
                {
                    break;
                }
                else if (!replaceMessageSelection.Equals(Common.Properties.Resources.No))
                {
                    // The progress bar uses the same counter as the bulk delete. With 2 files, the
                    // first shows "(1/2)" and the second shows "(2/2)".
                    if (activityBarValue <= selectedPassFailCriteriaList.Count)
                    {
                        activityBar.Value = activityBarValue;
                        activityBar.SetMessage = $"{Resources.Message_DownloadingPassFailCriteria} {savePath} ({activityBarValue}/{selectedPassFailCriteriaList.Count})";
                        activityBar.Update();
                        activityBarValue++;
                    }
                    await this.passFailCriteriaOperations.DownloadPassFailCriteria(passFailCriteria, savePath).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Returns the caption of the clicked button, which the caller compares with the shared
        /// resource strings.
        /// </summary>
        private string ShowReplaceMessageDialog(PassFailCriteria passFailCriteria)
        {
            MessageDialog messageDialog = new MessageDialog(SystemIcons.Question, Resources.DownloadPassFailCriteriaHeader,
                string.Format(Resources.Message_ReplacePassFailCriteria, passFailCriteria.Name), Common.Properties.Resources.Cancel,
                Common.Properties.Resources.Yes, Common.Properties.Resources.YesToAll, Common.Properties.Resources.No,
                Common.Properties.Resources.NoToAll, Common.Properties.Resources.Cancel);
            _ = messageDialog.ShowDialog(this);
            return messageDialog.SelectedButtonText;
        }

        /// <summary>
        /// Sends one "Pass/Fail Criteria" event with the operation name. The device type is added
        /// only when the host and its Model are both non-null.
        /// </summary>
        private void LogTelemetryOperation(string operation)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            var Device_Type = automationHostWrapper?.Model?.ToString();
            if (Device_Type != null)
            {
                properties["Device Type"] = Device_Type;
            }
            properties["Operation"] = operation;
            telemetryClient.TrackEvent("Pass/Fail Criteria", properties);
        }
        #endregion Private Methods

        #region Designer

        /// <summary>
        /// Disposes designer components only on an explicit dispose. The operations object is
        /// disposed separately in FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Cancel DialogResult set on the action buttons here is reset to None in the
        /// constructor, while btnCancel keeps it and is also the form's Escape button. The grid
        /// starts with only its header row until Load binds the list, and columns come from the
        /// resources because AutoGenerateColumns is off.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PassFailCriteriaManagement));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.grdStandardsList = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            ((System.ComponentModel.ISupportInitialize)(this.grdStandardsList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnUpload
            // 
            resources.ApplyResources(this.btnUpload, "btnUpload");
            this.btnUpload.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // grdStandardsList
            // 
            this.grdStandardsList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            resources.ApplyResources(this.grdStandardsList, "grdStandardsList");
            this.grdStandardsList.AutoGenerateColumns = false;
            this.grdStandardsList.ExtendLastCol = true;
            this.grdStandardsList.Name = "grdStandardsList";
            this.grdStandardsList.Rows.Count = 1;
            this.grdStandardsList.Rows.DefaultSize = 17;
            this.grdStandardsList.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.grdStandardsList_BeforeSort);
            this.grdStandardsList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdStandardsList_AfterEdit);
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = System.Drawing.Color.DarkGray;
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.circularProgress1, "circularProgress1");
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Dot;
            this.circularProgress1.ProgressColor = System.Drawing.Color.FromArgb(0, 105, 170);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabStop = false;
            // 
            // PassFailCriteriaManagement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.grdStandardsList);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PassFailCriteriaManagement";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PassFailCriteriaManagement_FormClosing);
            this.Load += new System.EventHandler(this.PassFailCriteria_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdStandardsList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
