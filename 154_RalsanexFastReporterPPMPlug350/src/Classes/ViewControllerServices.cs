namespace Ralsanex.FastReporter.PPMPlug350.Classes
{
    using DevComponents.DotNetBar;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Contracts.Interfaces;
    using Ralsanex.FastReporter.Olts.Olm;
    using Ralsanex.FastReporter.Olts.OPM;
    using Ralsanex.FastReporter.PPMPlug350.OPM;
    using Ralsanex.FastReporter.PPMPlug350.Px;
    using Ralsanex.FastReporter.PPMPlug350.PPM1;
    using Ralsanex.FastReporter.PPMPlug350.Properties;
    using Ralsanex.FastReporter.PPMPlug350.UI;
    using Ralsanex.Kernos.Optical;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// ViewControllerServices
    /// </summary>
    internal sealed class ViewControllerServices : IViewControllerServices
    {     
        /// <summary>
        /// Used for speedup since we should not create a new page around all the time
        /// Once page is created, it can be stored here and reused indefinitely
        /// </summary>
        private readonly List<TabPage> pages = new List<TabPage>();

        /// <summary>
        /// The ppm summary tab page
        /// </summary>
        private PpmSummaryTabPage ppmSummaryTabPage;

        /// <summary>
        /// The PPM dual pm tab page
        /// </summary>
        private OlmPpmThresholdTabPage ppmOlmThresholdTabPage;

        /// <summary>
        /// The PPM ribbon tab
        /// </summary>
        private readonly RibbonTabPpm ppmRibbonTab = new RibbonTabPpm();

        /// <summary>
        /// The apply configuraton context menu
        /// </summary>
        private ToolStripMenuItem applyConfigurationContextmenuItem;

        /// <summary>
        /// OpmResultTabPageAll
        /// </summary>
        private OpmResultTabPageAll opmResultTabPage;

        /// <summary>
        /// PpmResultTabPageAll
        /// </summary>
        private PpmResultTabPageAll ppmResultTabPage;

        /// <summary>
        /// PpmThresholdTabPage
        /// </summary>
        private PpmThresholdTabPage opmThresholdsTabPage;

        /// <summary>
        /// OlmPpmThresholdTabPage
        /// </summary>
        private OlmPpmThresholdTabPage opmOlmThresholdsTabPage;

        /// <summary>
        /// Builds the pages.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        public List<TabPage> BuildPages(List<IMeasurement> measurements, ITabPage currentSelectedTabPage)
        {
            bool isAllMeasurementsArePmMeasurements = true;
            // An empty list returns the cached pages from the previous call unchanged. The list is
            // not cleared here, so the caller gets the earlier set of tabs back.
            if (measurements.Count <= 0)
            {
                return this.pages;
            }

            bool hasPmMeasurement = false;
            // The same list instance is cleared and refilled on every call. Any caller still
            // holding the list returned last time will see its contents change.
            this.pages.Clear();

            foreach (IMeasurement measurement in measurements)
            {
                // BuildMeasurementData is called lazily, only when data, results or thresholds are
                // missing. After this loop, every measurement is assumed to have all three
                // populated.
                if (measurement.MeasurementData.Count == 0
                    || measurement.MeasurementResultData == null
                    || measurement.MeasurementThresholds == null)
                {
                    measurement.BuildMeasurementData();
                }

                var measurementReaderObject = measurement.MeasurementReaderObject;

                // The reader object is checked for the PMMeasure types, while the measurement
                // itself is checked for the other types. Adding a new power measurement class
                // requires updating this list and the matching list in UpdatePages, otherwise the
                // two methods will classify it differently.
                if (measurementReaderObject is PMMeasure
                    || measurementReaderObject is PMMeasureCollection
                    || measurement is PmOltsMeasurement
                     || measurement is PxOpmMeasurement || measurement is OpmPowerMeasurement || measurement is Ppm1Measurement)
                {
                    hasPmMeasurement = true;
                }
                else
                {
                    // A single measurement that is not a PM measurement makes this flag false for
                    // the whole selection. hasPmMeasurement can still be true, so the two flags
                    // are independent and a mixed selection sets both.
                    isAllMeasurementsArePmMeasurements = false;
                }
            }

            // The summary page is added only when the file window selection type is one of the
            // four OPM/PPM labels and none of the measurements is a PM-style measurement. The two
            // combined labels are checked in both orders because either spelling may be reported.
            if ((((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "PPM"
                            || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "OPM"
                            || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "OPM, PPM"
                            || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "PPM, OPM")
                        && (!hasPmMeasurement))
            {
                this.pages.Add(this.ppmSummaryTabPage = (PpmSummaryTabPage)GetTabPage<PpmSummaryTabPage>(measurements, currentSelectedTabPage, this.ppmSummaryTabPage));
            }

            // GetSelectedMeasurementsType is called again for each branch, and the branches are
            // exclusive. If the type matches none of them, only the summary page, if any, is
            // returned.
            if (Resource.MeasurementTypePM_Config == OpmPpmFileProcessing.GetSelectedMeasurementsType())
            {
                this.BuildConfigPages(measurements, currentSelectedTabPage);
            }
            else if ("OPM" == OpmPpmFileProcessing.GetSelectedMeasurementsType()
                || Resources.Power_MF == OpmPpmFileProcessing.GetSelectedMeasurementsType())
            {
                this.BuildOpmPages(measurements, currentSelectedTabPage, isAllMeasurementsArePmMeasurements, hasPmMeasurement);
            }
            else if (Resources.Power == OpmPpmFileProcessing.GetSelectedMeasurementsType())
            {
                this.BuildPpm1Pages(measurements, currentSelectedTabPage);
            }
            else if ("PPM" == OpmPpmFileProcessing.GetSelectedMeasurementsType())
            {
                this.BuildPpmPages(measurements, currentSelectedTabPage, isAllMeasurementsArePmMeasurements, hasPmMeasurement);
            }

            return this.pages;
        }

        /// <summary>
        /// GetMeasurementWindowContextMenu
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <returns>
        /// The list.
        /// </returns>
        public List<ContextMenuStrip> GetMeasurementWindowContextMenu(List<IMeasurement> measurements)
        {
            return null;
        }

        /// <summary>
        /// GetFileWindowContextMenu
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <returns>
        /// The list.
        /// </returns>
        public List<ToolStripMenuItem> GetFileWindowContextMenu(List<IMeasurement> measurements)
        {
            // The menu entry is offered only when FeatureController.Mode is 1. In any other mode,
            // null is returned rather than an empty list.
            if (ServiceRepository.FeatureController.Mode != 1)
            {
                return null;
            }
            List<ToolStripMenuItem> fileContextMenu = new System.Collections.Generic.List<ToolStripMenuItem>();
            // The item's Name is the key used to detect that it was already added to the dock
            // window menu. It prevents a duplicate entry on every call, so Name must stay equal to
            // this string.
            if (ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("Create 24 fiber power file"))
            {
                return fileContextMenu;
            }

            var showCreateFiberModeItem = new ToolStripMenuItem { Text = Resources.Create24FiberFile, Name = "Create 24 fiber power file" };
            showCreateFiberModeItem.Click += ShowCreateFiberModeItem_Click;
            // The item starts hidden and disabled. It is presumably shown through
            // EnableCreateOpm24FiberFileMenu, which DockContentMenuItemsEnableDisable drives from
            // the current selection.
            showCreateFiberModeItem.Enabled = false;
            showCreateFiberModeItem.Visible = false;
            fileContextMenu.Add(showCreateFiberModeItem);
            return fileContextMenu;
        }

        private static void ShowCreateFiberModeItem_Click(object sender, EventArgs e)
        {
            OpmMfUnidirCreator.Check24FiberFilesCreation();
        }

        /// <summary>
        /// GetImage
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <param name="keepZooming">
        /// The keep zooming.
        /// </param>
        /// <returns>
        /// The <see cref="Control"/>.
        /// </returns>
        public Control GetImage(List<IMeasurement> measurements, bool keepZooming)
        {
            return null;
        }

        /// <summary>
        /// ActivateMeasurementTab
        /// </summary>
        public void ActivateMeasurementTab()
        {
            this.ppmRibbonTab.GetRibbonTab().Checked = true;
        }

        /// <summary>
        /// GetToolStrips
        /// </summary>
        /// <param name="applicationLaunchesForFirstTime">
        /// The application launches for first time.
        /// </param>
        /// <returns>
        /// The tool strip list.
        /// </returns>
        public List<ToolStrip> GetToolStrips(bool applicationLaunchesForFirstTime)
        {
            return new System.Collections.Generic.List<ToolStrip>();
        }

        /// <summary>
        /// GlobalSettingChange
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> event arguments.
        /// </param>
        public void GlobalSettingChange(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// UpdateGraphWindowContextMenu
        /// </summary>
        public void UpdateGraphWindowContextMenu()
        {
        }

        /// <summary>
        /// Updates the main form ribbon controls.
        /// </summary>
        /// <param name="toolStripToUpdate">The tool strip to update.</param>
        /// <param name="measurements">List of measurements.</param>
        public void UpdateMainFormRibbonControls(ArrayList toolStripToUpdate, List<IMeasurement> measurements)
        {
            this.ppmRibbonTab.ShowHideOptions();
            DockContentMenuItemsEnableDisable();
        }

        /// <summary>
        /// DockcontentMenus the items Enable Disable.
        /// </summary>
        private static void DockContentMenuItemsEnableDisable()
        {
            // The entry exists only where GetFileWindowContextMenu added it (full mode); the host asks every plug-in.
            if (!ServiceRepository.FilesWindowServices.DockWindowContextMenu.Items.ContainsKey("Create 24 fiber power file"))
            {
                return;
            }
            List<IMeasurement> selectedMeasurements = ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements;
            // The 24-fibre entry is enabled only for two or more selected measurements that are
            // all of type Power_MF. A single file, or a mix containing other types, disables it.
            OpmPpmFileProcessing.EnableCreateOpm24FiberFileMenu(selectedMeasurements.Count > 1 && selectedMeasurements.All(m => m.MeasurementType.Equals(Resources.Power_MF)));
        }

        /// <summary>
        /// AddNewConfigFileEventHandler
        /// </summary>
        /// <param name="configButton">
        /// The configuration button.
        /// </param>
        public void AddNewConfigFileEventHandler(ButtonItem configButton)
        {
            configButton.Click += this.ConfigButton_Click;
            configButton.Visible = true;
        }

        /// <summary>
        /// Sets the save as dialog settings.
        /// </summary>
        /// <param name="saveAsFileDialog">
        /// The save as file dialog.
        /// </param>
        private void SetSaveAsDialogSettings(SaveFileDialog saveAsFileDialog)
        {
            saveAsFileDialog.DefaultExt = Path.GetExtension(".iolmcfg");
            // The folder is a sibling named "Configuration Files" next to the parent of the
            // default project template path. It is created if it is missing, so the dialog always
            // opens in an existing folder.
            string folderPath = Directory.GetParent(ServiceRepository.ApplicationSetting.DefaultProjectTemplatePath)?.ToString() + "\\Configuration Files";
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            saveAsFileDialog.InitialDirectory = folderPath;
            saveAsFileDialog.FilterIndex = 0;
            saveAsFileDialog.ValidateNames = false;
            saveAsFileDialog.OverwritePrompt = false;
            // A new FileOk handler is attached to each dialog instance. Because the dialog is
            // created fresh in ConfigButton_Click, the handler does not pile up across clicks.
            saveAsFileDialog.FileOk += this.SaveAsFileDialog_FileOk;
            saveAsFileDialog.Tag = ".iolmcfg";

            bool configurationFileCreatonSuccess = false;
            string filePath = string.Empty;
            if (saveAsFileDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
            {
                //// From MSDN site, When we click Save(without Entering extension) or SaveAs dialog box the file save with default extension after closing the dialog box.
                //// So i have added below code not possible to give any other extension with the same file name insted of default we give.

                if (saveAsFileDialog.FileName.Contains(".iolmcfg"))
                {
                    filePath = saveAsFileDialog.FileName;

                }
                else
                {
                    filePath = saveAsFileDialog.FileName + ".iolmcfg";
                }
                configurationFileCreatonSuccess = CreateConfigurationFile(filePath);
            }

            // The new file is loaded into the files window only after it has been written. A
            // cancelled dialog or a failed write simply returns.
            if (!configurationFileCreatonSuccess)
            {
                return;
            }
            else
            {
                List<string> fileNames = new List<string> { filePath };
                ServiceRepository.FilesWindowServices.LoadFiles(fileNames.ToArray(), MeasurementDirection.SameEnd);            
            }
        }

        /// <summary>
        /// Saves the as file dialog file ok.
        /// </summary>
        /// <param name="sender">
        /// The OK button sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="CancelEventArgs"/> instance containing the event data.
        /// </param>
        private void SaveAsFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            SaveFileDialog saveAsFileDialog = (SaveFileDialog)sender;
            try
            {
                string fileName = saveAsFileDialog.FileName;
                string fileExtension = saveAsFileDialog.Tag.ToString();

                // Check whether entered file name is correct/valid or not.
                if (IsFileNameValid(Path.GetFileName(fileName)))
                {
                    // The extension is appended before the existence check, so typing "site1"
                    // checks for "site1.iolmcfg". This matches the name the file will actually be
                    // saved under.
                    if (!fileName.EndsWith(fileExtension, StringComparison.Ordinal))
                    {
                        fileName += fileExtension;
                    }

                    // Returning without setting Cancel lets the dialog close for a new file.
                    // Overwrite confirmation is done here because OverwritePrompt is turned off.
                    if (!File.Exists(fileName))
                    {
                        return;                         
                    }
                    else
                    {
                        DialogResult dialogResult = MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, string.Format(Resource.Message_SaveAsFileExist, Path.GetFileName(saveAsFileDialog.FileName)), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dialogResult == DialogResult.Yes)
                        {
                            var currentFileinfo = new FileInfo(fileName);
                            // To Check Whether Given File is Read-Only or Not
                            if ((currentFileinfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resource.Message_readonlyFile, Application.ProductName, MessageBoxButtons.OK);
                                e.Cancel = true;
                            }
                            else
                            {
                                e.Cancel = false;                                 
                            }
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            e.Cancel = true;                            
                        }
                    }
                }
                else
                {
                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resource.Message_FileNameIsNotValid, Application.ProductName);
                    e.Cancel = true;
                }
            }
            catch
            {
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resource.Message_FileNameIsNotValid, Application.ProductName);
                e.Cancel = true;
            }
        }

        /// <summary> 
        /// This method returns false if given InputFileName contains any special character which
        /// is not valid to give it as an file name   
        /// </summary>
        /// <param name="inputFileName">
        /// The input file name.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool IsFileNameValid(string inputFileName)
        {
            // Returns false when the bare file name contains any of \ / : * ? " < > |.
            // Convert.ToChar(34) supplies the double quote, which cannot be written inside a
            // verbatim string literal. Callers pass Path.GetFileName(...), so a drive or folder
            // part never reaches this check.
            return !Regex.Match(inputFileName, @"[\\\/\:\*\?\" + Convert.ToChar(34) + @"\<\>\|]").Success;
        }

        /// <summary>
        /// Create xml configuratin file and Save
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>True, if successfully saved. False on exception.</returns>
        private static bool CreateConfigurationFile(string filePath)
        {
            try
            {
                // XmlResolver is set to null so that external entities and DTDs referenced by the
                // template are not fetched while it is read.
                XmlTextReader reader = new XmlTextReader(ServiceRepository.ApplicationSetting.DefaultProjectTemplate)
                {
                    WhitespaceHandling = WhitespaceHandling.None,
                    XmlResolver = null
                };
                XmlDocument doc = new XmlDocument();
                XmlTextWriter tw = null;
                try
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // Only the first OlmData element, matched case-insensitively, is
                            // copied into the new file. If the template has no OlmData element, no
                            // file is written but the method still returns true.
                            if (string.Equals(reader.Name, "OlmData", StringComparison.CurrentCultureIgnoreCase))
                            {
                                XmlReader testReader = reader.ReadSubtree();
                                // The output file is opened only once the element is found. This
                                // avoids creating an empty file when the template lacks OlmData.
                                tw = new XmlTextWriter(filePath, null)
                                {
                                    Formatting = Formatting.Indented
                                };
                                doc.Load(testReader);
                                doc.Save(tw);
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    // Both the writer and the reader are closed even if loading or saving throws.
                    // The exception then reaches the catch blocks below and the method returns
                    // false.
                    if (tw != null)
                    {
                        tw.Close();
                    }
                    reader.Close();
                }

                return true;
            }
            catch (FileNotFoundException fnfe)
            {
                MessageBox.Show(fnfe.Message);
            }
            catch (IOException ioe)
            {
                MessageBox.Show(ioe.Message);
            }
            catch (UnauthorizedAccessException)
            {
                string dirName = string.Format(Resource.Message_FailToAccessFile, (Path.GetDirectoryName(filePath)));
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resource.Message_FailSaveConfigurationFile + Environment.NewLine + dirName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch
            {
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resource.Message_FailSaveConfigurationFile, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return false;
        }

        /// <summary>
        /// Handler for Configuration File(OLMData) creation with Default values.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ConfigButton_Click(object sender, EventArgs e)
        {
            // Configuration creation requires FeatureController.Mode 1. Any other mode shows the
            // feature activation or trial message instead.
            if (ServiceRepository.FeatureController.Mode == 1)
            {
                SaveFileDialog saveAsFileDialog = new SaveFileDialog
                {
                    RestoreDirectory = false,
                    CheckFileExists = false,
                    Filter = Resource.OLMConfigurationFile + "(*.iolmcfg)|*.iolmcfg",
                    CheckPathExists = false,
                    OverwritePrompt = false,
                    ValidateNames = false,
                    AddExtension = true,
                    Title = Resources.SaveAs
                };

                SetSaveAsDialogSettings(saveAsFileDialog);
            }
            else
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
            }
        }

        /// <summary>
        /// Update the result data.
        /// </summary>
        /// <param name="modifiedField">
        /// The modified field.
        /// </param>
        /// <returns>
        /// The control.
        /// </returns>
        public List<TabPage> UpdateResultData(Field modifiedField)
        {
            return this.UpdatePages(OpmPpmFileProcessing.GetSelectedMeasurements());
        }

        /// <summary>
        /// Updates the OPM pages.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        private List<TabPage> UpdatePages(List<IMeasurement> measurements)
        {
            bool hasPmMeasurement = false;
            bool isAllMeasurementsArePmMeasurements = true;
            this.pages.Clear();

            if (measurements.Count > 0)
            {
                foreach (IMeasurement measurement in measurements)
                {
                    // Unlike BuildPages, this checks MeasurementData for null rather than for an
                    // empty count, and does not check thresholds. A measurement with an empty data
                    // list is therefore not rebuilt here.
                    if (measurement.MeasurementData == null || measurement.MeasurementResultData == null)
                    {
                        measurement.BuildMeasurementData();
                    }

                    var measurementReaderObject = measurement.MeasurementReaderObject;
                    if (measurementReaderObject is PMMeasure || measurementReaderObject is PMMeasureCollection || measurement is PmOltsMeasurement || measurement is PxOpmMeasurement || measurement is OpmPowerMeasurement || measurement is Ppm1Measurement)
                    {
                        hasPmMeasurement = true;
                    }
                    else
                    {
                        isAllMeasurementsArePmMeasurements = false;
                    }
                }
            }

            // The current selected page is passed as null here. As a result, GetTabPage never
            // refreshes an existing page in place and returns the cached instance or a new one.
            if ((((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "PPM" || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "OPM" || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "OPM, PPM" || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "PPM, OPM") && (!hasPmMeasurement))
            {
                this.pages.Add(this.ppmSummaryTabPage = (PpmSummaryTabPage)GetTabPage<PpmSummaryTabPage>(measurements, null, this.ppmSummaryTabPage));
            }

            string selectedType = OpmPpmFileProcessing.GetSelectedMeasurementsType();

            // Threshold pages are added only when both the file window type and the selected
            // measurement type are among the power types. Power_MF is accepted here, although it
            // is not accepted in the summary check above.
            if (((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "PPM" || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "OPM" || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "OPM, PPM" || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == "PPM, OPM" || ((ISelectionService)ServiceRepository.FilesWindowServices).SelectedType == Resources.Power_MF)
            {
                if (selectedType == "OPM" || selectedType == "PPM" || selectedType == Resources.Power_MF)
                {
                    // When every measurement is a PM measurement, the OLM threshold page is used;
                    // otherwise the plain threshold page is used. Both are fetched from the result
                    // window by name first, so any existing page is reused.
                    if (isAllMeasurementsArePmMeasurements)
                    {
                        this.UpdateOlmThresholdTabPage(ServiceRepository.ResultWindowServices);
                    }
                    else
                    {
                        this.UpdateThresholdTabPage(ServiceRepository.ResultWindowServices);
                    }
                }
            }

            if (selectedType == "OPM" || selectedType == Resources.Power_MF)
            {
                // The matched bidirectional result is discarded. The call is kept only for
                // whatever it does to the selection state.
                OpmPpmFileProcessing.GetSelectedMeasurementsForOpmPowerMf(((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements, out Dictionary<MeasurementInfo, List<MeasurementInfo>> matchedBidirectionalMeasurements);
                // The OPM result page is added once, after it is updated. The PPM branch below does
                // the same.
                this.opmResultTabPage = (OpmResultTabPageAll)GetTabPage<OpmResultTabPageAll>(measurements, null, this.opmResultTabPage);
                this.opmResultTabPage.UpdateTabPage(measurements);
                this.opmResultTabPage.IsUpdateRequired = true;
                this.pages.Add(this.opmResultTabPage);
            }
            else if (selectedType == "PPM")
            {
                this.ppmResultTabPage = (PpmResultTabPageAll)GetTabPage<PpmResultTabPageAll>(measurements, null, this.ppmResultTabPage);
                this.ppmResultTabPage.UpdateTabPage(measurements);
                this.ppmResultTabPage.IsUpdateRequired = true;
                this.pages.Add(this.ppmResultTabPage);
            }
            else if (selectedType == Resources.Power)
            {
                // The Power branch only swaps or creates the pages and does not call
                // UpdateTabPage, unlike the OPM and PPM branches.
                this.pages.Add(this.opmOlmThresholdsTabPage = (OlmPpmThresholdTabPage)GetTabPage<OlmPpmThresholdTabPage>(measurements, null, this.opmOlmThresholdsTabPage));
                this.pages.Add(this.opmResultTabPage = (OpmResultTabPageAll)GetTabPage<OpmResultTabPageAll>(measurements, null, this.opmResultTabPage));
            }

            return this.pages;
        }

        private void UpdateThresholdTabPage(IResultWindowServices resultWindowServices)
        {
            // This is a direct cast, so a page registered under this name with a different type
            // throws InvalidCastException. The OLM variant below uses "as" and falls back to a new
            // page instead.
            var thresholdPage = (PpmThresholdTabPage)resultWindowServices.GetTabPage("PPMThresholds");
            if (thresholdPage == null)
            {
                thresholdPage = new PpmThresholdTabPage();
            }

            this.pages.Add(thresholdPage);
        }

        private void UpdateOlmThresholdTabPage(IResultWindowServices resultWindowServices)
        {
            var olmthresholdPage = resultWindowServices.GetTabPage("OLMPPMThresholds") as OlmPpmThresholdTabPage;
            if (olmthresholdPage == null)
            {
                olmthresholdPage = new OlmPpmThresholdTabPage();
            }

            this.pages.Add(olmthresholdPage);
        }

        /// <summary>
        /// SaveToolStripData
        /// </summary>
        public void SaveToolStripData()
        {
        }

        /// <summary>
        /// ReStoreToolStripData
        /// </summary>
        public void ReStoreToolStripData()
        {
        }

        /// <summary>
        /// DockFormSizeAndLocation
        /// </summary>
        public Rectangle DockFormSizeAndLocation
        {
            get
            {
                return default(Rectangle);
            }

            set
            {
            }
        }

        /// <summary>
        /// RefreshAfterIdentifiersUpdated
        /// </summary>
        public void RefreshAfterIdentifiersUpdated()
        {
        }

        /// <summary>
        /// ClearAfterSelectionChanged
        /// </summary>
        public void ClearAfterSelectionChanged()
        {
        }

        /// <summary>
        /// Get whether or not the View Controller supports Main Measurement Settings feature.
        /// </summary>
        public bool IsMainMeasurementSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Get whether or not the View Controller supports Reference Measurement Settings feature.
        /// </summary>
        public bool IsReferenceMeasurementSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Shows the dialog to configure Main Measurement Settings, only if the IsMainMeasurementSupported property is set to false.
        /// </summary>
        public void ShowMainMeasurementDialog()
        {
        }

        /// <summary>
        /// Shows the dialog to configure Reference Measurement Settings, only if the IsReferenceMeasurementSupported property is set to false.
        /// </summary>
        public void ShowReferenceMeasurementDialog()
        {
        }

        /// <summary>
        /// Gets a value indicating whether a Ribbon/Flyout menu is requested from the plug.
        /// </summary>
        /// <value>
        /// <c>true</c> if ribbon/flyout is requested from the plug. Otherwise, <c>false</c>.
        /// </value>
        public bool HandleActivityBarByPlug
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets RibbonTabInfo object which contains ribbon tab, panel and index.
        /// </summary>
        /// <returns>
        /// RibbonTabInfo object.
        /// </returns>
        public RibbonTabInfo GetRibbonTab()
        {
            // The ribbon tab is registered at index 7 and uses the panel from the shared
            // RibbonTabPpm instance, so every call returns the same tab objects.
            return new RibbonTabInfo { RibbonIndex = 7, RibbonPanel = this.ppmRibbonTab.ribbonPanel1, RibbonTabItem = this.ppmRibbonTab.GetRibbonTab() };
        }

        /// <summary>
        /// Gets SuperTabInfo object which contains super tab item, control and index.
        /// </summary>
        /// <returns>
        /// SuperTabInfo object.
        /// </returns>
        public SuperTabInfo GetSuperTab()
        {
            return null;
        }

        /// <summary>
        /// Gets the tab page.
        /// </summary>
        /// <typeparam name="T">
        /// The tab page.
        /// </typeparam>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <param name="currentPage">
        /// The current page.
        /// </param>
        /// <param name="requiredPage">
        /// The required page.
        /// </param>
        /// <returns>
        /// The <see cref="TabPage"/>.
        /// </returns>
        private static TabPage GetTabPage<T>(List<IMeasurement> measurements, ITabPage currentPage, TabPage requiredPage) where T : TabPage, new()
        {
         
            // When the currently selected page already has type T, it is refreshed in place with
            // the new measurements and returned, so the user keeps the same page instance and
            // view. A cached page passed as requiredPage is returned without UpdateTabPage being
            // called on it.
            if (currentPage is T page)
            {
                currentPage.UpdateTabPage(measurements);
                return page;
            }

            // A new T is created only when nothing has been cached for that slot yet. Callers
            // assign the result back to their field, so each page type is built at most once per
            // service instance. Another page is shown: this one is built once chosen (the result
            // window's IsUpdateRequired).
            TabPage tabPage = requiredPage ?? new T();
            ((ITabPage)tabPage).IsUpdateRequired = true;
            return tabPage;
        }

        /// <summary>
        /// Build PPM OLM pages
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <param name="currentSelectedTabPage">
        /// The current selected tab page.
        /// </param>
        private void BuildConfigPages(List<IMeasurement> measurements, ITabPage currentSelectedTabPage)
        {
            if (measurements.Count > 0)
            {               
                this.pages.Add(this.ppmOlmThresholdTabPage = (OlmPpmThresholdTabPage)GetTabPage<OlmPpmThresholdTabPage>(measurements, currentSelectedTabPage, this.ppmOlmThresholdTabPage));
            }
        }

        /// <summary>
        /// Build OPM power pages
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <param name="currentSelectedTabPage">
        /// The current selected tab page.
        /// </param>
        /// <param name="isAllMeasurementsArePmMeasurements">
        /// The is all measurements are pm measurements.
        /// </param>
        /// <param name="hasPmMeasurement">
        /// The has pm measurement.
        /// </param>
        private void BuildOpmPages(List<IMeasurement> measurements, ITabPage currentSelectedTabPage, bool isAllMeasurementsArePmMeasurements, bool hasPmMeasurement)
        {
            // to adjust the speed up
            Application.DoEvents();
            // In fibre mode, the selection is reduced to the matched unidirectional files before
            // the pages are built. Otherwise, the whole current selection is copied.
            if (Properties.Settings.Default.OpmMfFiberMode)
            {
                var pwr = new OpmPowerUnidirMeasurement();
                var selectedMeasurements = new List<IMeasurement>(((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements);
                OpmFileProcessing.SelectedOpmMeasurements = pwr.GetMatchedFiles(ServiceRepository.FastReporterHaService.GetService<IMatchedWindow>().MatchedMeasurements, selectedMeasurements, out Dictionary<MeasurementInfo, List<MeasurementInfo>> matchedBidirectionalMeasurements);
            }
            else
            {
                OpmFileProcessing.SelectedOpmMeasurements = new List<IMeasurement>(((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements);
            }

            // to adjust the speed up
            Application.DoEvents();
            if (measurements.Count > 0)
            {                
                // When the selection mixes PM and non-PM measurements, no threshold page is added
                // at all. The plain threshold page is used only when none of the measurements is
                // PM.
                if (!isAllMeasurementsArePmMeasurements)
                {
                    if (!hasPmMeasurement)
                    {
                        this.pages.Add(this.opmThresholdsTabPage = (PpmThresholdTabPage)GetTabPage<PpmThresholdTabPage>(measurements, currentSelectedTabPage, this.opmThresholdsTabPage));
                    }
                }
                else
                {
                    this.pages.Add(this.opmOlmThresholdsTabPage = (OlmPpmThresholdTabPage)GetTabPage<OlmPpmThresholdTabPage>(measurements, currentSelectedTabPage, this.opmOlmThresholdsTabPage));
                }

                // SetTabPageName runs on every build, because a reused page may need a different
                // caption for the new selection.
                this.pages.Add(this.opmResultTabPage = (OpmResultTabPageAll)GetTabPage<OpmResultTabPageAll>(measurements, currentSelectedTabPage, this.opmResultTabPage));
                this.opmResultTabPage.SetTabPageName();
            }
        }

        /// <summary>
        /// Builds the PPM1 pages.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <param name="currentSelectedTabPage">
        /// The current selected tab page.
        /// </param>
        private void BuildPpm1Pages(List<IMeasurement> measurements, ITabPage currentSelectedTabPage)
        {
            if (measurements.Count > 0)
            {                
                this.pages.Add(this.opmOlmThresholdsTabPage = (OlmPpmThresholdTabPage)GetTabPage<OlmPpmThresholdTabPage>(measurements, currentSelectedTabPage, this.opmOlmThresholdsTabPage));                
                this.pages.Add(this.opmResultTabPage = (OpmResultTabPageAll)GetTabPage<OpmResultTabPageAll>(measurements, currentSelectedTabPage, this.opmResultTabPage));
                this.opmResultTabPage.SetTabPageName();
            }
        }

        /// <summary>
        /// Builds the PPM pages.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <param name="currentSelectedTabPage">
        /// The current selected tab page.
        /// </param>
        /// <param name="isAllMeasurementsArePmMeasurements">
        /// The is all measurements are pm measurements.
        /// </param>
        /// <param name="hasPmMeasurement">
        /// The has pm measurement.
        /// </param>
        private void BuildPpmPages(List<IMeasurement> measurements, ITabPage currentSelectedTabPage, bool isAllMeasurementsArePmMeasurements, bool hasPmMeasurement)
        {
            if (measurements.Count > 0)
            {                
                if (!isAllMeasurementsArePmMeasurements)
                {
                    if (!hasPmMeasurement)
                    {
                        this.pages.Add(this.opmThresholdsTabPage = (PpmThresholdTabPage)GetTabPage<PpmThresholdTabPage>(measurements, currentSelectedTabPage, this.opmThresholdsTabPage));
                    }
                }
                else
                {
                    this.pages.Add(this.opmOlmThresholdsTabPage = (OlmPpmThresholdTabPage)GetTabPage<OlmPpmThresholdTabPage>(measurements, currentSelectedTabPage, this.opmOlmThresholdsTabPage));
                }

                this.pages.Add(this.ppmResultTabPage = (PpmResultTabPageAll)GetTabPage<PpmResultTabPageAll>(measurements, currentSelectedTabPage, this.ppmResultTabPage));               
            }
        }

        public void ShowFileInternalStructure()
        {
        }
    }
}
