using Grpc.Core;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ProductManagement;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Instrument.Classes;
using Ralsanex.FastReporter.Instrument.Properties;
using Image = System.Drawing.Image;

namespace Ralsanex.FastReporter.Instrument.UI
{
    /// <summary>
    /// This class is used to provide selection of job to download.
    /// </summary>
    internal sealed partial class InstrumentResultManagement : Common.UI.Controls.BaseForm
    {
        #region Private Variables
        private readonly IApplicationSetting applicationSetting;
        private readonly FeatureController featureController;
        private readonly ResultOperations resultOperations;
        private readonly AutomationHostWrapper automationHostWrapper;
        private readonly ITelemetryClient telemetryClient;
        private List<LocalJobInformation> localJobInformationList = new List<LocalJobInformation> ( );
        #endregion

        #region Constructor

        /// <summary>
        /// This is a constructor for the class
        /// </summary>
        /// <param name="host">Wrapper of the automation host of the instrument</param>
        /// <param name="featureController">Controls the available features</param>
        /// <param name="applicationSetting">Application settings</param>
        /// <param name="telemetryClient">Client used to track events</param>
        internal InstrumentResultManagement(AutomationHostWrapper host, FeatureController featureController, IApplicationSetting applicationSetting,ITelemetryClient telemetryClient)
        {
            InitializeComponent ( );
            // Mono closes a modal form as soon as a button sets its DialogResult, before the click handler runs (and
            // FormClosing disposes resultOperations): the download sets OK itself once it is done.
            btnDownload.DialogResult = DialogResult.None;
            AddCheckboxInHeader ( );
            circularProgress1.IsRunning = true;
            resultOperations = new ResultOperations ( host );
            this.featureController = featureController;
            this.applicationSetting = applicationSetting;
            this.telemetryClient = telemetryClient;
            automationHostWrapper = host;
        }

        #endregion Constructor

        #region Form events

        /// <summary>
        /// This method is used to the populate the job information while
        /// rendering the form
        /// </summary>
        /// <param name="sender">It contains event generator</param>
        /// <param name="e">Contains information about the event</param>
        private async void InstrumentResultManagement_Load ( object sender, EventArgs e )
        {
            EnableDisableControls ( false );
            circularProgress1.Visible = true;

            try
            {
                localJobInformationList = await resultOperations.GetJobInformationAsync ( applicationSetting.ShowTimeDifference, applicationSetting.TimeFormat );
                // Sorting by name first means basic mode preselects the alphabetically first job.
                localJobInformationList = localJobInformationList.OrderBy ( j => j.JobName ).ToList ( );

                // In basic mode exactly one job starts selected, and an empty list is left
                // untouched.
                if ( localJobInformationList.Count > 0 && featureController.Mode == AppMode.BasicMode )
                {
                    localJobInformationList.ForEach ( j => j.Selected = false );
                    localJobInformationList.First ( ).Selected = true;
                }

                grdJobList.DataSource = localJobInformationList;
                SetCheckboxHeaderValue ( );
                EnableDisableControls ( true );
                circularProgress1.Visible = false;
            }
            catch (RpcException exc)
            {
                EnableDisableControls(true);
                circularProgress1.Visible = false;
                string errormsg = exc.Status.Detail;
                // A cancelled call returns quietly and leaves the form open. Other RPC errors show
                // a message and close the form.
                if (exc.StatusCode == StatusCode.Cancelled)
                {
                    return;
                }
                else if (exc.Status.StatusCode == StatusCode.Unavailable)
                {
                    // An unavailable instrument is reported with the disconnection message instead
                    // of the raw status detail.
                    errormsg = Resources.Message_Disconnected;
                }
                MessageBox.Show(this, errormsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
            catch ( Exception exe)
            {
                EnableDisableControls ( true );
                circularProgress1.Visible = false;
                MessageBox.Show (this, exe.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
                Close ( );
            }
        }
        #endregion
        /// <summary>
        /// This method is used to download result job from Instrument.
        /// </summary> 
        private void btnDownload_Click ( object sender, EventArgs e )
        {
            // Basic mode allows one job per download. Picking more shows the feature activation
            // message instead of downloading.
            if ( localJobInformationList.Count ( ji => ji.Selected ) > 1 && featureController.Mode == AppMode.BasicMode )
            {
                new ActivateFeaturesMessageDialog ( featureController.IstrialExpired, Resources.Message_BasicMode ).ShowMessage ( );
                // btnDownload carries DialogResult.OK, so resetting it to None keeps the form open
                // after the click.
                DialogResult = DialogResult.None;
                return;
            }

            EnableDisableControls ( false );
            var jobsToDownload = localJobInformationList.Where ( j => j.Selected ).ToList ( );

            if ( jobsToDownload.Count == 0 )
            {
                MessageBox.Show ( this, Resources.Message_NoJobSelected, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
                DialogResult = DialogResult.None;
                EnableDisableControls ( true );
                return;
            }

            List<string> downloadedFiles = new List<string> ( );
            // The progress maximum is the total test point count across all selected jobs. For
            // example, jobs with 3 and 5 points give a range of 0 to 8.
            var activityBar = new Common.UI.Controls.ActivityBar ( Common.Properties.Resources.ActivityBarMessage, 0, jobsToDownload.SelectMany ( job => job.TestPoints ).Count ( ), this );
            activityBar.Text = Resources.Message_Downloading;
            activityBar.IsCancelSupported = true;
            var tokenSource = new CancellationTokenSource ( );
            bool errorHandled = false;
            bool anyResultDownloadFailed = false;

            // When activity bar will be opened, download the selected job.
            activityBar.Shown += async ( _, _ ) =>
            {
                try
                {
                    (downloadedFiles, anyResultDownloadFailed) = await resultOperations.DownloadAllResultsAsync(jobsToDownload, activityBar, tokenSource.Token);
                    // The device type is added to the telemetry properties only when the host
                    // reports a model.
                    var deviceType = automationHostWrapper?.Model;

                    Dictionary<string, string> properties = new Dictionary<string, string>();
                    if (deviceType != null)
                        properties.Add("Device Type", deviceType);

                    telemetryClient.TrackEvent("Result Download", properties);
                }
                catch ( RpcException exc )
                {
                    // Only StatusCode.Unknown gets a specific message. Other RPC errors leave
                    // errorHandled false and fall through to the downloaded file count checks.
                    if ( exc.StatusCode == StatusCode.Unknown )
                    {
                        MessageBox.Show ( this, Resources.Message_Sleep, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
                        errorHandled = true;
                    }
                }
                catch ( Exception exe )
                {
                    // The error is recognised by its message text, so this depends on that exact
                    // wording.
                    if(exe.Message.Contains("The data present in the response point buffer is invalid"))
                    {
                        MessageBox.Show(this, Resources.Message_DownloadOneDriveFailure, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        errorHandled = true;
                    }
                }
                finally
                {
                    activityBar.Close ( );
                    // Called from the bar's own Shown: a bar still in ShowDialog is left to it (Mono reads its handle after Shown).
                    if ( !activityBar.Modal ) activityBar.Dispose ( );
                }
            };
            activityBar.CancelButtonClick += ( _, args ) =>
            {
                // Closing the bar from the finally block also raises this event with
                // FormClosingEventArgs. Only a real cancel click should request cancellation.
                if ( args is FormClosingEventArgs == false )
                {
                    tokenSource.Cancel ( );
                }
            };
            activityBar.ShowDialog ( this );

            EnableDisableControls ( true );

            // No need to process further if job is cancelled or any exception had occurred.
            if (resultOperations.IsOperationCancelled || tokenSource.IsCancellationRequested || errorHandled)
            {
                DialogResult = DialogResult.None;
                return;
            }
            else if ( downloadedFiles.Count == 0 )
            {
                MessageBox.Show ( this, Resources.Message_DownloadResultFail, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            else if ( anyResultDownloadFailed == false && downloadedFiles.Count == localJobInformationList?.Count ( j => j.Selected ) )
            {
                // Each path is wrapped in quotes so paths with spaces stay single arguments. For
                // example, files a and b become "a" "b".
                Process.Start ( Application.ExecutablePath, $"\"{string.Join ( "\" \"", downloadedFiles )}\"" );
            }
            else
            {
                MessageBox.Show ( this, Resources.Message_DownloadResultPartialFail, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

            // The form is closed and disposed here after all messages or file launching are done.
            DialogResult = DialogResult.OK;
            Close ( );
            Dispose ( );
        }

        private void grdJobList_AfterEdit ( object sender, RowColEventArgs e )
        {
            // Sync up checkboxes to make sure that "All" checkbox will be checked or unchecked accordingly.
            if ( e.Col != 0 )
                return;
           
            // Row 0 is the header "All" checkbox, and toggling it applies its state to every job.
            if ( e.Row == 0 )
            {
                grdJobList.GetDataDisplay ( e.Row, e.Col, out var img, out var checkValue );
                localJobInformationList.ForEach ( ji => ji.Selected = checkValue == CheckEnum.Checked );
                grdJobList.Refresh ( );
            }
            else
            {
                // Editing a job row recomputes the header checkbox.
                SetCheckboxHeaderValue ( );
            }
        }

        /// <summary>
        /// This function is used to close the dialog box
        /// </summary>
        /// <param name="sender">contains the event generator</param>
        /// <param name="e">contains the information about the event</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close ( );
        }

        private void InstrumentResultManagement_FormClosing ( object sender, FormClosingEventArgs e )
        {
            // resultOperations is disposed on any form close, including after a download or on
            // Cancel.
            resultOperations.Dispose ( );
        }

        /// <summary>
        ///     It will sort the rows of the table according to the
        ///     select header.
        /// </summary>
        /// <param name="sender"> contains the event generator</param>
        /// <param name="e"> contents information about the event</param>
        private void grdJobList_BeforeSort(object sender, SortColEventArgs e)
        {
            switch ( e.Col )
            {
                // To Sort As Per JobName
                case 1 when e.Order == SortFlags.Ascending:
                    // The grid's sort is replaced by reordering the bound list, which keeps the
                    // Selected flags attached to their jobs.
                    localJobInformationList = localJobInformationList.OrderBy(j => j.JobName).ToList ( );
                    break;
                case 1 when e.Order == SortFlags.Descending:
                    localJobInformationList = localJobInformationList.OrderByDescending(j => j.JobName).ToList ( );
                    break;

                // To Sort As Per ResultCount
                case 2 when e.Order == SortFlags.Ascending:
                    localJobInformationList = localJobInformationList.OrderBy(j => j.ResultCount).ToList ( );
                    break;
                case 2 when e.Order == SortFlags.Descending:
                    localJobInformationList = localJobInformationList.OrderByDescending(j => j.ResultCount).ToList ( );
                    break;

                // To Sort As Per datemodified
                case 3 when e.Order == SortFlags.Ascending:
                    localJobInformationList = localJobInformationList.OrderBy(j => j.DateModified).ToList ( );
                    break;
                case 3 when e.Order == SortFlags.Descending:
                    localJobInformationList = localJobInformationList.OrderByDescending(j => j.DateModified).ToList ( );
                    break;
            }

            // Column widths are captured before rebinding so they can be put back afterwards.
            var colWidths = new List<int>(grdJobList.Cols.Cast<Column>().Select(c => c.Width));
            grdJobList.DataSource = localJobInformationList;

            for ( var i = 0; i < colWidths.Count; i++ )
            {
                grdJobList.Cols[i].Width = colWidths[i];
            }

            // Marking the event handled stops the grid from sorting again on top of the reordered
            // list.
            e.Handled = true;
        }

        /// <summary>
        /// This function is enable/disable the controls on the forms
        /// </summary>
        /// <param name="enable">contains the flag Enable/Disable</param>
        private void EnableDisableControls(bool enable)
        {
            btnDownload.Enabled = enable;
            grdJobList.Enabled = enable;
        }

        /// <summary>
        /// This function is used to add the checkbox column in the header in flexgrid
        /// </summary>
        private void AddCheckboxInHeader ( )
        {
            // A bool data type on the header cell makes it render as a checkbox.
            CellStyle cs2 = grdJobList.Styles.Add("Boolean");
            cs2.DataType = typeof(bool);
            cs2.ImageAlign = ImageAlignEnum.CenterCenter;
            grdJobList.SetCellStyle ( 0, 0, cs2 );
        }

        /// <summary>
        /// This function is used to enable the checkbox depending on the row values
        /// is all checked or not
        /// </summary>
        private void SetCheckboxHeaderValue()
        {
            // The header is checked only when every job is selected. An empty list also gives
            // true, because All returns true for no items.
            grdJobList.SetData(0, 0, localJobInformationList.All(ji => ji.Selected));
        }        
    }
}
