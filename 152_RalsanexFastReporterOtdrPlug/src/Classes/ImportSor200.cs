/*
 * Imports a list of files as SOR 200 measurements while a modal ActivityBar shows progress.
 * ImportFiles stores the list and the launch-cable count in fields. The import itself runs in the
 * bar's Shown handler, which loads each file through FileConverter, sets spans from the
 * launch-cable count, and collects the resulting ITestFile objects in fileToOpen. The Cancel
 * button only clears continueFileOpening, which the loop checks before each file. After the dialog
 * closes, the collected files are handed to the files window in one call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.Otdr;
using System.IO;
using System.Linq;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Resource = Ralsanex.FastReporter.Otdr.Properties.Resource;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// Instance fields carry a run's state between ImportFiles and the dialog's event handlers.
    /// </summary>
    internal class ImportSor200
    {
        #region members
        private BindingList<FileDetails> list = new BindingList<FileDetails>();
        private readonly List<string> replacedFiles = new List<string>();
        private readonly List<ITestFile> fileToOpen = new List<ITestFile>();
        /// <summary>
        /// Number of leading physical events treated as launch cable; the event at this index
        /// becomes the span start.
        /// </summary>
        private int launchCables = 1;
        /// <summary>
        /// Set to true when the loop starts and to false by Cancel. The loop reads it after
        /// DoEvents, so a click takes effect before the next file.
        /// </summary>
        private bool continueFileOpening;
        #endregion

        #region methods

        /// <summary>
        /// imports the  SOR200 files.
        /// </summary>
        /// <param name="importList">BindingList of FileDetails.</param>
        /// <param name="launchCables">Number of launch cables</param>
        internal void ImportFiles(BindingList<FileDetails> importList, int launchCables)
        {
            this.launchCables = launchCables;
            list = importList;
            // The progress range is 0 to Count - 1, which matches the counter the loop writes
            // after each file.
            ActivityBar activityBar = new ActivityBar(Resource.Message_ImportInProgress, 0, list.Count - 1, ServiceRepository.MainFormService);
            activityBar.Shown += new EventHandler(activityBarProject_Shown);
            activityBar.IsCancelSupported = true;
            activityBar.CancelButtonClick += new EventHandler(activityBarProject_CancelButtonClick);
            activityBar.TopMost = false;
            // ShowDialog blocks until the Shown handler closes the bar, so all importing is
            // finished when it returns.
            activityBar.ShowDialog((IWin32Window)ServiceRepository.HaViewControllerService.MainForm);
            activityBar.Dispose();

            //if atleast one new file is imported then raise the event
            if (fileToOpen.Count > 0)
            {
                ServiceRepository.FilesWindowServices.UpdateFileWindowData(replacedFiles, fileToOpen, false, false);
            }
        }

        /// <summary>
        /// activityBarProject_s the cancel button click.
        /// </summary>
        /// <param name="sender">An Object connataining the data.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void activityBarProject_CancelButtonClick(object sender, EventArgs e)
        {
            continueFileOpening = false;
        }

        /// <summary>
        /// activityBarProject_s the shown.
        /// </summary>
        /// <param name="sender">An Object connataining the data.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void activityBarProject_Shown(object sender, EventArgs e)
        {
            ActivityBar activityBar = sender as ActivityBar;
            continueFileOpening = true;
            // Each kind of message keeps its own OK to All state. errorContinueOkToAll is shared
            // by the wrong-format message and the general error catch.
            string errorContinueOkToAll = string.Empty;
            string infoContinueOkToAll = string.Empty;
            string corruptedContinueOkToAll = string.Empty;
            string alreadyImportedOkToAll = string.Empty;
            string noFileFoundOkToAll = string.Empty;

            int counter = 0;
            foreach (FileDetails item in list)
            {
                // DoEvents lets a pending Cancel click run its handler before the flag is checked.
                System.Windows.Forms.Application.DoEvents();

                if (!continueFileOpening)
                {
                    break;
                }

                // Compares the full path against files that are already open. The message is only
                // informational; the file is still imported below.
                if (ServiceRepository.FilesWindowServices.OpenedFileList.Where(file => file.FileName == item.FullFileName).Any())
                {
                    string message = string.Format(Resource.Message_FileAllreadyImported, Path.GetFileName(item.FullFileName));
                    alreadyImportedOkToAll = DisplayMessage(alreadyImportedOkToAll, message);
                }

                activityBar.SetMessage = Resource.Message_ImportingFile + item.FileName;
                activityBar.Refresh();
                try
                {
                    if (File.Exists(item.FullFileName))
                    {
                        Ralsanex.Otdr.FileConverter converter = new Ralsanex.Otdr.FileConverter();
                        // The first Load is used only for its format output; the data is loaded
                        // again from the modified copy. Plain Bellcore200 and Bellcore200 combined
                        // with Competitor are accepted, and any other format gets the SOR import
                        // error.
                        FileFormat fileFormat;
                        //get the file format
                        converter.Load(item.FullFileName, out fileFormat);
                        //check if it's SOR200 file.
                        if (fileFormat == FileFormat.Bellcore200 || fileFormat == (FileFormat.Bellcore200 | FileFormat.Competitor))
                        {
                            // Failures while copying, loading or setting spans here are reported
                            // as the importing-error message from this inner catch rather than
                            // reaching the outer one.
                            try
                            {
                                string path = BinaryFileUpdate.ModifyBinaryFile(item.FullFileName);  //Btl has replaced by Bin to
                                                                                                     //avoid 0xomemory error Kernos.
                                OtdrData otdrInformation = converter.Load(path); //otdrInformation is not a timeconsumingpart

                                #region Remove temp file
                                // The copy made by ModifyBinaryFile is deleted right after
                                // loading; a failed delete is ignored so the import goes on.
                                try
                                {
                                    File.Delete(path);
                                }
                                catch (Exception)
                                {
                                }
                                #endregion

                                PlugServices.DisplayMessageForSor200(otdrInformation);
                                // Starts as Oneway, and each trace with fiber information
                                // overwrites it, so the last such trace decides: BToA gives Oneway
                                // and AToB gives Duplex.
                                MeasurementDirection direction = MeasurementDirection.Oneway;

                                foreach (Ralsanex.Otdr.SinglePulseTrace trace in otdrInformation.SinglePulseTraces)
                                {
                                    if (trace.FiberInformation != null)
                                    {
                                        if (trace.FiberInformation.LocationsDirection == Ralsanex.Kernos.Optical.LocationsDirection.BToA)
                                            direction = MeasurementDirection.Oneway;
                                        else if (trace.FiberInformation.LocationsDirection == Ralsanex.Kernos.Optical.LocationsDirection.AToB)
                                            direction = MeasurementDirection.Duplex;
                                    }

                                    // With launchCables set to 1, a trace needs at least two
                                    // physical events. A trace with 0 or 1 event gets the
                                    // span-start message, and its spans are not set here.
                                    if (launchCables >= trace.PhysicalEvents.Count)
                                    {
                                        string msg = string.Format(Resource.Message_SpanStartSor, Path.GetFileName(item.FullFileName));
                                        infoContinueOkToAll = DisplayMessage(infoContinueOkToAll, msg);
                                    }
                                    else
                                    {
                                        EventAnalysis eventAnalysis = new EventAnalysis();
                                        eventAnalysis.Trace = trace; // this operations are the time consuming operations.
                                        // The span end keeps the trace's existing span-end
                                        // position, or NaN when it has none.
                                        double position = double.NaN;
                                        if (trace.EventTable.SpanEndEvent != null)
                                            position = trace.EventTable.SpanEndEvent.Position;

                                        // The span start is the position of the physical event
                                        // just after the launch cables. For example, with
                                        // launchCables 1 and events at 0, 120 and 5000, the span
                                        // starts at 120.
                                        eventAnalysis.SetSpans(trace.PhysicalEvents[launchCables].Position, position);
                                    }
                                }

                                //create a OtdrPlugMeasurement Object
                                ITestFile destMeasurement;
                                // CheckFileType leaves destMeasurement null for an unsupported
                                // file, which is then not added to fileToOpen.
                                PlugServices.CheckFileType(out destMeasurement, otdrInformation, direction, item.FullFileName, fileFormat);
                                //check if the file is supported.
                                if (destMeasurement != null)
                                {
                                    //get the plug service from repository.
                                    PlugServices plugService = ServiceRepository.GetService<PlugServices>();
                                    //update the file services and the primary plug services
                                    destMeasurement.Service.Add(plugService);
                                    // The plug service is both added to the file's services and
                                    // made its primary service.
                                    destMeasurement.PrimaryPlugService = plugService;
                                    //since the object is not internally opened from here so we need to update this so that it does not evaluate in the Decorator pattern
                                    destMeasurement.IsModified = true;
                                    //add the file to the file communalty
                                    fileToOpen.Add(destMeasurement);
                                }
                            }
                            catch
                            {
                                string message = string.Format(Resource.Message_ImportingError, Path.GetFileName(item.FullFileName));
                                corruptedContinueOkToAll = DisplayMessage(corruptedContinueOkToAll, message);
                            }
                        }
                        else
                        {
                            // File is not SOR200
                            string message = string.Format(Resource.Message_SORImportError, Path.GetFileName(item.FullFileName));
                            errorContinueOkToAll = DisplayMessage(errorContinueOkToAll, message);
                        }
                    }
                    else
                    {
                        string message = string.Format(Resource.Message_NoFoundFile, Path.GetFileName(item.FullFileName));
                        noFileFoundOkToAll = DisplayMessage(noFileFoundOkToAll, message);
                    }
                }
                catch
                {
                    // Errors outside the SOR200 branch, such as those from File.Exists or the
                    // first Load, use the error category shared with the wrong-format message.
                    string message = string.Format(Resource.Message_ImportingError, Path.GetFileName(item.FullFileName));
                    errorContinueOkToAll = DisplayMessage(errorContinueOkToAll, message);
                }
                // The post-increment writes 0 after the first file, so the last of n files sets n
                // - 1, the bar's maximum.
                activityBar.Value = counter++;
                activityBar.Update();
            }

            //activityBarProject form close
            activityBar.Close();
        }

        /// <summary>
        /// Displays the info message.
        /// </summary>
        /// <param name="messageOkToAll">The message ok to all.</param>
        /// <param name="message">The message.</param>
        private string DisplayMessage(string messageOkToAll, string message)
        {
            // With a single file, the message box offers no OK to All and the state is returned
            // unchanged, so every message is shown.
            if (list.Count == 1)
            {
                MessageBox.Show(
                    ServiceRepository.MainFormService,
                    message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                // Once the user picks OK to All, the caller stores that text and later messages of
                // the same kind are skipped. Otherwise the chosen button text is returned and the
                // next message is shown again.
                if (messageOkToAll != Resource.OkToAll)
                {
                    MessageDialog messageDialog =
                    new MessageDialog(SystemIcons.Information, Application.ProductName, message, Resource.OK, new string[] { Resource.OK, Resource.OkToAll });
                    messageDialog.Owner = ServiceRepository.MainFormService;
                    messageDialog.ShowDialog();
                    messageOkToAll = messageDialog.SelectedButtonText;
                    messageDialog.Dispose();
                }
            }
            return messageOkToAll;
        }

        #endregion
    }
}
