/*
 * Keeps the form's view check boxes and the matching visibility settings in step with docked
 * windows as they are closed or hidden, and enables the main and reference measurement combo boxes
 * from the current file selection and from the plug that supports the selected measurement type.
 * Every service is fetched on demand from fastReporterHaService rather than held in fields.
 * Right-bar tabs are matched by their item Name, while floating bars and generic dock tab closes
 * are matched by their upper-cased caption. The same check box and setting pairs are updated from
 * several handlers, so a new window needs a case in each of them.
 */
using DevComponents.DotNetBar;
using FastReporter.BL.PlugOperations;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Properties;
using System;

namespace Ralsanex.FastReporter.HostApplication
{
    internal partial class MainForm : RibbonForm
    {
        // Enable/disable main and reference measurement combo boxes
        private void EnableDisableReference()
        {
            // The file window service is cast straight to IFilesSelectionService, so the
            // registered object must implement both interfaces or the cast throws
            // InvalidCastException.
            var fileWindowServices = fastReporterHaService.GetService<IFileWindowServices>();
            var filesSelectionService = (IFilesSelectionService)fileWindowServices;

            // With no files selected, neither measurement can be chosen, so both combo boxes are
            // disabled before any plug lookup.
            if (filesSelectionService.SelectedFiles.Count == 0)
            {
                cmbMainMeasurement.Enabled = false;
                cmbReferenceMeasurement.Enabled = false;
            }
            else
            {
                var pluginManager = fastReporterHaService.GetService<PluginManager>();
                var measurementWindowServices = fastReporterHaService.GetService<IMeasurementWindowServices>();
                var selectionService = (ISelectionService)measurementWindowServices;

                // The plug is found from the selected measurement type. The as-cast and ?. turn a
                // missing plug, or one that is not an IUiPlugService, into a null controller, and
                // that disables both combo boxes.
                var plug = PlugOperationServices.GetPlugBySupportedMeasurementCombination(selectionService.SelectedType);
                var viewControllerServices = (plug as IUiPlugService)?.ViewControllerServices;

                if (viewControllerServices == null)
                {
                    cmbMainMeasurement.Enabled = false;
                    cmbReferenceMeasurement.Enabled = false;
                }
                else
                {
                    //Enabling disabling main measurement combobox
                    cmbMainMeasurement.Enabled = viewControllerServices.IsMainMeasurementSupported;

                    // The reference combo box needs three things: a reference file, a plug that
                    // supports reference measurements, and the reference file being the first
                    // selected file.
                    if (filesSelectionService.RefrenceFile == null)
                    {
                        cmbReferenceMeasurement.Enabled = false;
                    }
                    else
                    {
                        if (!viewControllerServices.IsReferenceMeasurementSupported)
                        {
                            cmbReferenceMeasurement.Enabled = false;
                        }
                        else
                        {
                            // Only SelectedFiles[0] is compared, with a case-sensitive string
                            // equality on FileName. For example, with selected files [A.dat,
                            // B.dat], reference A.dat enables the box and reference B.dat disables
                            // it.
                            cmbReferenceMeasurement.Enabled =
                            filesSelectionService.RefrenceFile.FileName == filesSelectionService.SelectedFiles[0].FileName;
                        }
                    }
                }
            }
        }

        #region mnuChkIn_Click
        /// <summary>
        /// Checkin event for File Explorer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkIn1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each File Explorer menu handler only passes a single-item operation format; the
            // ElvoNix service decides which item is acted on.
            fastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.CheckInSingle);
        }
        #endregion

        #region mnuDownload_Click
        /// <summary>
        /// Download event for File Explorer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void download1FileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.DownloadSingle);           
        }
        #endregion

        #region mnuCheckOut_Click
        /// <summary>
        /// Checkout event for File Explorer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkOut1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.CheckOutSingle);
        }
        #endregion

        #region mnuMakeACopy_Click
        /// <summary>
        /// Copy event for files which are downladed from ElvoNix
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void makeACopy1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<IElvoNixServices>().ECAdvancedOperation(ECOperationsFormat.ExportSingle);
        }
        #endregion             

        #region SetRightBarTabVisibleStatus
        /// <summary>
        /// Updates the view check box and the saved visibility setting of a right bar tab.
        /// </summary>
        /// <param name="tabName">Name of the Tab.</param>
        /// <param name="visibleStatus">Visibility status to apply and save.</param>
        private void SetRightBarTabVisibleStatus(string tabName, bool visibleStatus)
        {
            // Names must match the designer's dock container item names exactly. An unknown name
            // falls through and changes neither a check box nor a setting.
            switch (tabName)
            {
                case "dockContainerItemFileWindow":
                    chkBoxFilesWindow.Checked = visibleStatus;
                    // The check box and its setting are always written together, so the view menu
                    // and the stored preference agree.
                    Settings.Default.ViewFilesWindow = visibleStatus;
                    break;
                case "dockContainerItemMeasurement":
                    chkBoxMeasurements.Checked = visibleStatus;
                    Settings.Default.ViewMeasurementWindow = visibleStatus;
                    break;
                case "dockContainerItemIdentifier":
                    chkBoxIdentifiersWindow.Checked = visibleStatus;
                    Settings.Default.ViewIdentifierWindow = visibleStatus;
                    break;
                case "dockContainerItemMatchedFile":
                    chkBoxMatchedFilesWindow.Checked = visibleStatus;
                    Settings.Default.ViewMatchedFilesWindow = visibleStatus;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// This method closes the Right-Docking Window of Dock container bar(Files, Measurement, Identifier, M.Files)
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barRight_DockTabClosed(object sender, DockTabClosingEventArgs e)
        {
            // The tab is identified by its item Name, not its caption, so renaming the designer
            // item silently stops the check box and setting from updating.
            string tabName = e.DockContainerItem.Name;
            SetRightBarTabVisibleStatus(tabName, false);
        }

        /// <summary>
        /// This method closes the Result Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barResult_DockTabClosed(object sender, DockTabClosingEventArgs e)
        {
            // The result bar holds a single window, so no tab lookup is needed and its check box
            // and setting are cleared directly.
            chkBoxResultWindow.Checked = false;
            Settings.Default.ViewResultWindow = false;
        }

        /// <summary>
        /// This method closes the Left-Docking bar. (Dorlerex Connect Browser)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barLeft_DockTabClosed(object sender, DockTabClosingEventArgs e)
        {
            // The left bar also holds a single window, which is handled the same way as the result
            // bar.
            chkBoxElvoNixBrowser.Checked = false;
            Settings.Default.ViewECBrowserWindow1 = false;
        }


        /// <summary>
        /// This method refreshes the selection of the clicked Dock tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barRight_DockTabChange(object sender, DockTabChangeEventArgs e)
        {
            // Delete stays enabled only while the files tab is active. The files and measurements
            // tabs also move keyboard focus into their window, while identifiers and matched files
            // only disable Delete.
            switch (e.NewTab.Name)
            {
                case "dockContainerItemFileWindow":
                    EnableDisableMenu("Delete", true, "");
                    fastReporterHaService.GetService<FilesWindow>().SetFocus();
                    break;
                case "dockContainerItemMeasurement":
                    EnableDisableMenu("Delete", false, "");
                    fastReporterHaService.GetService<MeasurementsWindow>().SetFocus();
                    break;
                case "dockContainerItemIdentifier":
                    EnableDisableMenu("Delete", false, "");
                    break;
                case "dockContainerItemMatchedFile":
                    EnableDisableMenu("Delete", false, "");
                    break;
            }

            // Cut, Copy and Paste are disabled after every tab change, including for tab names
            // that match no case.
            EnableDisableMenu("Cut", false, "");
            EnableDisableMenu("Copy", false, "");
            EnableDisableMenu("Paste", false, "");
        }

        ///<summary>
        /// Event to save corresponding toggle values in settings file realtime(without restart)
        ///</summary> 
        private void dotNetBarManager1_BarClosing(object sender, BarClosingEventArgs e)
        {
            Bar bar = sender as Bar;
            // Closing events from senders that are not Bars are ignored.
            if (bar == null) return;
            // The three main docking bars close normally. For any other bar the close is always
            // cancelled, and known windows are hidden instead, so their check boxes can show them
            // again.
            if (bar.Name != "barResult" && bar.Name != "barLeft" && bar.Name != "barRight")
            {
                // don't close the window.
                e.Cancel = true;
                // The caption is upper-cased so "Files" and "FILES" both match. A bar whose
                // caption matches no case has its close cancelled and stays visible.
                string caption = bar.Text.ToUpper();
                switch (caption)
                {
                    case "FILES":
                        bar.Hide();
                        chkBoxFilesWindow.Checked = false;
                        Settings.Default.ViewFilesWindow = false;
                        break;
                    case "MEASUREMENTS":
                        bar.Hide();
                        chkBoxMeasurements.Checked = false;
                        Settings.Default.ViewMeasurementWindow = false;
                        break;
                    case "IDENTIFIERS":
                        bar.Hide();
                        chkBoxIdentifiersWindow.Checked = false;
                        Settings.Default.ViewIdentifierWindow = false;
                        break;
                    case "MATCHED FILES":
                        bar.Hide();
                        chkBoxMatchedFilesWindow.Checked = false;
                        Settings.Default.ViewMatchedFilesWindow = false;
                        break;
                }
            }
        }

        private void dotNetBarManager1_DockTabClosed(object sender, DockTabClosingEventArgs e)
        {
            // Unlike barRight_DockTabClosed, this handler matches on the tab's caption text,
            // upper-cased, so a caption change breaks the mapping while a Name change does not.
            string caption = e.DockContainerItem.Text.ToUpper();
            switch (caption)
            {
                case "FILES":
                    chkBoxFilesWindow.Checked = false;
                    Settings.Default.ViewFilesWindow = false;
                    break;
                case "MEASUREMENTS":
                    chkBoxMeasurements.Checked = false;
                    Settings.Default.ViewMeasurementWindow = false;
                    break;
                case "IDENTIFIERS":
                    chkBoxIdentifiersWindow.Checked = false;
                    Settings.Default.ViewIdentifierWindow = false;
                    break;
                case "MATCHED FILES":
                    chkBoxMatchedFilesWindow.Checked = false;
                    Settings.Default.ViewMatchedFilesWindow = false;
                    break;
            }
        }

        #region overrides
        protected override void Dispose(bool disposing)
        {
            // components is the designer's container and is null when the form has no
            // designer-managed components. It is released only on explicit disposal, and
            // base.Dispose still runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
