/*
 * Keeps the current project's CD thresholds in static state. It loads them from project and
 * template XML, writes them back as XML, and pushes changes to the open CD measurements. Each
 * threshold set has eight items: dispersion, dispersion and its coefficient at 1550 and at the
 * secondary wavelength, lambda zero, slope, and slope coefficient. ParseCDNode reads them,
 * CdThresholdsInformation.BuildCdThresholds turns them into ThresholdItemMinMax objects, and
 * AssignThresholdsProperties stores them. The static constructor loads the factory-default
 * template first, so the current properties are filled before any other member reads them.
 * ThresholdIdentifier is shared state that several loaders overwrite and that is handed to
 * BuildCdThresholds, so it must be settled before thresholds are assigned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Linq;
using Ralsanex.FastReporter.CdPlug.Classes;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.CdPlug;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.CdPmd.Properties;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.CDPlug
{
    /// <summary>
    /// A helper class for assigning project's setting as Project properties
    /// Also for collecting project's Properties as Xml document for writing to file
    /// </summary>
    internal static class CDProjectSettings
    {
        /// <summary>
        /// Predefined threshold dictionary build from predefined threshold files
        /// </summary>
        public static Dictionary<string, ThresholdItemCollection>
          PredefinedThresholdsDictionary { get; } = new Dictionary<string, ThresholdItemCollection>();

        /// <summary>
        /// custom threshold collection
        /// </summary>
        public static ThresholdItemCollection FinalCustomDispersionCollection { get; set; } =
                                                                  new ThresholdItemCollection();

        /// <summary>
        /// custom threshold collection
        /// </summary>
        public static ThresholdItemCollection FinalCustomSlopeCollection { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Name of Threshold file
        /// </summary>
        public static string ThresholdIdentifier { get; set; } = string.Empty;
        /// <summary>
        /// Kept as a plain field so InitCdSettings can pass it as an out argument to bool.TryParse,
        /// which a property cannot be. A text that fails to parse therefore leaves it false.
        /// </summary>
        private static bool isApplicationThresholdApplied;
        /// <summary>
        /// The static constructor subscribes the internal refresh handler before any other code can
        /// reach the class, so that handler is always first in the invocation list. The event is
        /// raised only through OnProjectPropertiesModified.
        /// </summary>
        public static event EventHandler ProjectPropertiesModified;

        /// <summary>
        /// Checks if the Application thresholds are used
        /// </summary>
        public static bool IsApplicationThresholdApplied
        {
            get { return isApplicationThresholdApplied; }
            set { isApplicationThresholdApplied = value; }
        }

        /// <summary>
        /// Threshold for Dispersion coefficient
        /// </summary>
        public static ThresholdItemMinMax Dispersion { get; set; }

        /// <summary>
        /// threshold for Dispersion at 1550 nm
        /// </summary>
        public static ThresholdItemMinMax DispersionAt1550 { get; set; }

        /// <summary>
        /// Threshold for Dispersion Coefficient at 1550 nm
        /// </summary>
        public static ThresholdItemMinMax DispersionCoefficientAt1550 { get; set; }

        /// <summary>
        /// threshold for dispersion at Secondary  Wavelength
        /// </summary>
        public static ThresholdItemMinMax DispersionAtSecondaryWavelength { get; set; }

        /// <summary>
        /// threshold for Dispersion Coefficient  at Secondary  Wavelength
        /// </summary>
        public static ThresholdItemMinMax DispersionCoefficientAtSecondaryWavelength { get; set; }

        /// <summary>
        /// Threshold value for LambdaZero
        /// </summary>
        public static ThresholdItemMinMax LambdaZero { get; set; }

        /// <summary>
        /// Threshold  value for Slope
        /// </summary>
        public static ThresholdItemMinMax Slope { get; set; }

        /// <summary>
        /// Threshold  value for Slope 
        /// </summary>
        public static ThresholdItemMinMax SlopeCoefficient { get; set; }

        /// <summary>
        /// Custom Threshold for Dispersion 
        /// </summary>
        public static ThresholdItemMinMax DispersionCustom { get; set; }

        /// <summary>
        /// Custom Threshold for Dispersion  at 1550nm
        /// </summary>
        public static ThresholdItemMinMax DispersionAt1550Custom { get; set; }

        /// <summary>
        /// Custom Threshold for Dispersion Coefficient  at 1550nm
        /// </summary>
        public static ThresholdItemMinMax DispersionCoefficientAt1550Custom { get; set; }

        /// <summary>
        /// Custom Threshold for Dispersion at secondary wavelength
        /// </summary>
        public static ThresholdItemMinMax DispersionAtSecWavelengthCustom { get; set; }

        /// <summary>
        /// Custom Threshold for  Dispersion Coefficient at secondary wavelength
        /// </summary>
        public static ThresholdItemMinMax DispersionCoefficientSecWavelengthCustom { get; set; }

        /// <summary>
        /// Custom Threshold for LambdaZero
        /// </summary>
        public static ThresholdItemMinMax LambdaZeroCustom { get; set; }

        /// <summary>
        /// Custom Threshold for Slope 
        /// </summary>
        public static ThresholdItemMinMax SlopeCustom { get; set; }

        /// <summary>
        /// Custom Threshold for Slope 
        /// </summary>
        public static ThresholdItemMinMax SlopeCoefficientCustom { get; set; }

        /// <summary>
        /// Application factory default  threshold
        /// </summary>
        public static ThresholdItemCollection FactoryDefaultThresholdValues { get; }

        public static bool IsCustomMeasurementThresholdsModified { get; set; }

        /// <summary>
        /// Runs once, before the first use of any member, so the service repository must already
        /// supply IApplicationSetting at that point. A failure here surfaces as a
        /// TypeInitializationException, and the class stays unusable for the rest of the process.
        /// </summary>
        static CDProjectSettings()
        {
            ProjectPropertiesModified += CDProjectSettings_ProjectPropertiesModified;

            // This call also sets ThresholdIdentifier and the eight current threshold properties
            // from the factory template. GetDefaultThresholdData and InitCustomThresholdItems rely
            // on those values being present.
            FactoryDefaultThresholdValues = BuildItemsFromPredefinedThresholds(
                                            ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().
                                            FactoryDefaultTemplate);
        }

        /// <summary>
        /// Pushes changed thresholds into the UI in a fixed order. It recomputes the open CD
        /// measurements, recalculates CD and CDPMD file statuses, then redraws or flags the CD
        /// result and summary tabs. After that it rebuilds the selected views, and finally
        /// refreshes the measurement and file windows.
        /// </summary>
        private static void CDProjectSettings_ProjectPropertiesModified(object sender, EventArgs e)
        {
            IFastReporterServicesProvider servicesProvider = ServiceRepository.FastReporterHaService;
            IMeasurementWindowServices measurementWindowServices =
                   servicesProvider.GetService<IMeasurementWindowServices>();
            IResultWindowServices resultWindowServices = servicesProvider.GetService<IResultWindowServices>();
            IFileWindowServices fileWindowServices = servicesProvider.GetService<IFileWindowServices>();
            // Both lists come from the same selection service: openedMeasurements drives the
            // recompute, and selectedMeasurements feeds the tab pages that are on screen.
            List<IMeasurement> openedMeasurements = (measurementWindowServices as IMeasurementSelectionService).OpenedMeasurements;
            List<IMeasurement> updatedMeasurements = new List<IMeasurement>();
            List<IMeasurement> selectedMeasurements = (measurementWindowServices as IMeasurementSelectionService).
                                            SelectedMeasurements;

            // The Threshold field tells each measurement what changed. statusField is the only
            // column refreshed in the measurement window afterwards.
            Field modifiedThresholdField = new Field("Threshold", "Threshold");
            Field statusField = new Field("Status", Ralsanex.FastReporter.Common.Properties.Resources.Status);

            // Shown for the whole refresh and closed in the finally block below.
            ActivityBar activityBar = new ActivityBar(Resource.ActivityBarMessage);

            try
            {
                foreach (IMeasurement measurement in openedMeasurements)
                {
                    // Only measurements whose type is exactly "CD" are recomputed. Only those are
                    // later passed to UpdateMeasurementWindowInfo, so other rows keep their
                    // displayed status.
                    if (measurement.MeasurementType == "CD")
                    {
                        measurement.UpdateMeasurements(modifiedThresholdField);
                        updatedMeasurements.Add(measurement);

                    }
                }

                // Update Files Widget
                CdPmdStatusCalculation.SetFileStatus(
                    (ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>() as IFilesSelectionService).OpenedFileList
                                                     .Where(testFile => testFile.FileType == "CD"
                                                                     || testFile.FileType == "CDPMD").ToList());

                // A tab page that is currently selected is redrawn at once. A tab page that exists
                // but is not selected is only marked IsUpdateRequired. If the tab page does not
                // exist, nothing happens.
                if (resultWindowServices.GetTabPage("CD ResultTabPage") is CDResultTabPage cdResultTabPage)
                {
                    if (resultWindowServices.SelectedTabPage is CDResultTabPage)
                    {
                        // The result tab is fed from the first selected measurement's result data
                        // only.
                        cdResultTabPage.UpdateTabPage(selectedMeasurements[0].MeasurementResultData);
                    }
                    else
                    {
                        cdResultTabPage.IsUpdateRequired = true;
                    }
                }

                // Same pattern as the result tab, but the summary receives the whole list of
                // selected measurements.
                if (resultWindowServices.GetTabPage("CD SummaryTabPage") is CDSummaryTabPage summaryTabPage)
                {
                    if (resultWindowServices.SelectedTabPage is CDSummaryTabPage)
                    {
                        summaryTabPage.UpdateTabPage(selectedMeasurements);
                    }
                    else
                    {
                        summaryTabPage.IsUpdateRequired = true;
                    }
                }

                RefreshSelectedMeasurements();

                // Only the Status column is refreshed, and only for the measurements recomputed
                // above.
                List<Field> vmsFields = new List<Field>
                                        {
                                            statusField
                                        };

                (measurementWindowServices as IMeasurementSelectionService).UpdateMeasurementWindowInfo(
                       updatedMeasurements, vmsFields);

                // Every opened file is refreshed in the file window, not only the CD and CDPMD
                // files whose status SetFileStatus just recalculated.
                fileWindowServices.UpdateFileWindowInfo((fileWindowServices as IFilesSelectionService).OpenedFileList);
            }
            finally
            {
                // Being in finally, the bar is closed and disposed even when a refresh step
                // throws; the exception still reaches whoever raised the event.
                activityBar.Close();
                activityBar.Dispose();
            }
        }
        /// <summary>
        /// Refresh the active view of selected circuits
        /// </summary>
        private static void RefreshSelectedMeasurements()
        {
         
            // Returns early unless the current selection type is "CD". Otherwise it rebuilds the
            // threshold tab groups and the summary groups from the selected measurements. The
            // direct cast requires the page registered as "CD ThresholdTabPage" to be a
            // CDThresholdsTabPage.
            IMeasurementWindowServices measurementWindowServices =
                ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();

            if ((measurementWindowServices as ISelectionService).SelectedType != "CD")
            {
                return;
            }
            CDThresholdsTabPage thresholdsPage = (CDThresholdsTabPage)ServiceRepository.
          FastReporterHaService.GetService<IResultWindowServices>().GetTabPage("CD ThresholdTabPage");
            thresholdsPage.BuildThresholdsGroups(CdPmdFileProcessing.GetSelectedMeasurements());
            CDSummaryTabPage.UpdateSummaryGroups(CdPmdFileProcessing.GetSelectedMeasurements());
        }

        /// <summary>
        /// Initializes the CD settings from the Xml document.
        /// </summary>
        /// <param name="projectSettings">The project settings.</param>
        public static void InitCdSettings(XmlDocument projectSettings)
        {
            // Custom items are reset to the factory values first, even when the project has no CD
            // node. In that case nothing else changes, and the current thresholds and identifier
            // keep whatever the previous load or the factory template set.
            try
            {
                //Init Custom Items
                InitCustomThresholdItems();

                //CD settings

                //Embed threshold File in the CD template itself
                XmlNode cdNode = projectSettings?.DocumentElement?.SelectSingleNode("CD");

                if (cdNode == null)
                {
                    return;
                }

                //UserApplication Threshold
                XmlNode userAppThresholdNode = cdNode.SelectSingleNode("ApplicationThreshold");

                // The flag and identifier are settled before the thresholds are built at the end,
                // because AssignCdThresholds hands the current ThresholdIdentifier to
                // BuildCdThresholds.
                if (userAppThresholdNode != null)
                {
                    // The children are read by position, matching the UseApplicationThreshold then
                    // ThresholdIdentifier order that GetCDProjectProperties writes. When the first
                    // child's text is empty, both the flag and the identifier keep their previous
                    // values.
                    if (userAppThresholdNode.ChildNodes[0].InnerText != string.Empty)
                    {
                        bool.TryParse(userAppThresholdNode.ChildNodes[0].InnerText, out isApplicationThresholdApplied);
                        ThresholdIdentifier = userAppThresholdNode.ChildNodes[1].InnerText;
                        // The file holds the invariant words "Custom" and "None", which are mapped
                        // to the localized resource strings used in memory; GetCDProjectProperties
                        // maps them back. For example, "Custom" becomes Resources.Custom, while
                        // "G.652.D" is kept as written.
                        if (ThresholdIdentifier == "Custom")
                        {
                            ThresholdIdentifier = Ralsanex.FastReporter.CdPmd.Properties.Resources.Custom;
                        }
                        else if (ThresholdIdentifier ==
                               "None")
                        {
                            ThresholdIdentifier = Ralsanex.FastReporter.CdPmd.Properties.Resources.None;
                        }
                    }
                }
                else
                {
                    // A project without an ApplicationThreshold node is treated as using custom
                    // thresholds with the application threshold flag off.
                    IsApplicationThresholdApplied = false;
                    ThresholdIdentifier = Ralsanex.FastReporter.CdPmd.Properties.Resources.Custom;
                }

                // Read Thresholds from the project file
                AssignCdThresholds(ParseCDNode(cdNode));
            }
            catch
            {
                // Any failure is replaced by this exception with a fixed message. This includes a
                // missing second child under ApplicationThreshold and errors from the threshold
                // build.
                throw new Exception("CD Project Setting Init failed");
            }
        }

        /// <summary>
        /// Initialize the Custom  items
        /// </summary>
        private static void InitCustomThresholdItems()
        {
            // Each item is looked up in the factory-default collection by its localized resource
            // name; the 1550 name is formatted with the wavelength. The cast requires every found
            // item to be a ThresholdItemMinMax.
            DispersionCustom = (ThresholdItemMinMax)FactoryDefaultThresholdValues[Resource.DispersionThresholdName];
            DispersionAt1550Custom = (ThresholdItemMinMax)FactoryDefaultThresholdValues[
                                     string.Format(Resource.DispersionAtWavelength, 1550)];
            DispersionCoefficientAt1550Custom = (ThresholdItemMinMax)FactoryDefaultThresholdValues[
                                                 Resource.DispersionCoeffat1550Name];
            DispersionAtSecWavelengthCustom = (ThresholdItemMinMax)FactoryDefaultThresholdValues[
                                              Resource.DispersionAtSecondaryWavelength];
            DispersionCoefficientSecWavelengthCustom =
                        (ThresholdItemMinMax)FactoryDefaultThresholdValues[
                        Resource.DispersionCoeffatSecondaryWavelengthName];
            LambdaZeroCustom = (ThresholdItemMinMax)FactoryDefaultThresholdValues[Resource.LambdaZero];
            SlopeCustom = (ThresholdItemMinMax)FactoryDefaultThresholdValues[Resource.SlopeAtLambdaZero];
            SlopeCoefficientCustom =
                (ThresholdItemMinMax)FactoryDefaultThresholdValues[Resource.SlopeCoefficientAtLambdaZero];
        }

        /// <summary>
        /// Get the project properties as an Xml document.
        /// This is called from Project Manager, who get it from the corresponding service of every plug-in, and
        /// write to Project file.
        /// </summary>
        /// <returns></returns>
        public static XmlDocument GetCDProjectProperties()
        {
            // Produces a Project root holding one CD element, whose element names are the ones
            // ParseCDNode and InitCdSettings read, so the output can be loaded again.
            XmlDocument cdData = new XmlDocument();
            cdData.LoadXml("<Project></Project>");
            var cdPlugNode = cdData.DocumentElement;

            if (cdPlugNode == null)
            {
                return cdData;
            }
            XmlElement cdElement = cdData.CreateElement("CD");
            cdPlugNode.AppendChild(cdElement);

            // The order of the eight threshold elements does not matter when reading, because
            // ParseCDNode looks each one up by name.
            AppendThresholdNode(cdData, cdElement, "Dispersion", Dispersion);
            AppendThresholdNode(cdData, cdElement, "Dispersion1550", DispersionAt1550);
            AppendThresholdNode(cdData, cdElement, "DispersionCoeff1550", DispersionCoefficientAt1550);
            AppendThresholdNode(cdData, cdElement, "DispersionSecWavelength", DispersionAtSecondaryWavelength);
            AppendThresholdNode(cdData, cdElement, "DispersionCoeffSecWavelength",
                                DispersionCoefficientAtSecondaryWavelength);
            AppendThresholdNode(cdData, cdElement, "LambdaZero", LambdaZero);
            AppendThresholdNode(cdData, cdElement, "Slope", Slope);
            AppendThresholdNode(cdData, cdElement, "SlopeCoeff", SlopeCoefficient);

            // The order of the two children appended here does matter, because InitCdSettings
            // reads them by index.
            XmlNode cdApplicationThreshold = cdData.CreateNode(XmlNodeType.Element, "ApplicationThreshold", "");
            cdElement.AppendChild(cdApplicationThreshold);

            XmlNode cdUsingApplicationThreshold = cdData.CreateNode(XmlNodeType.Element,
                                                       "UseApplicationThreshold", "");
            cdApplicationThreshold.AppendChild(cdUsingApplicationThreshold);
            // bool.ToString writes "True" or "False", which bool.TryParse accepts on reading.
            cdUsingApplicationThreshold.InnerText = IsApplicationThresholdApplied.ToString();

            XmlNode cdThresholdIdentifier = cdData.CreateNode(XmlNodeType.Element, "ThresholdIdentifier", "");
            cdApplicationThreshold.AppendChild(cdThresholdIdentifier);

            // The localized Custom and None strings are written back as the invariant words. Any
            // other identifier, for example "G.655.D", is written unchanged.
            if (ThresholdIdentifier == Ralsanex.FastReporter.CdPmd.Properties.Resources.Custom)
            {
                cdThresholdIdentifier.InnerText = "Custom";
            }
            else if (ThresholdIdentifier ==
                   Ralsanex.FastReporter.CdPmd.Properties.Resources.None)
            {
                cdThresholdIdentifier.InnerText = "None";
            }
            else
            {
                cdThresholdIdentifier.InnerText = ThresholdIdentifier;
            }

            return cdData;
        }

        /// <summary>
        /// Writes the four values as attributes. Numbers use the invariant culture, so a limit of
        /// 2.5 is stored as "2.5" under any UI locale, matching the invariant parsing in
        /// ParseThresholdItem. The threshold item is dereferenced directly, so it must not be null.
        /// </summary>
        private static void AppendThresholdNode(XmlDocument cdPlugDoc, XmlElement cdElement, string thresholdNodeName, ThresholdItemMinMax thresholdItemMinMax)
        {
            var thresholdDispersion = cdPlugDoc.CreateElement(thresholdNodeName);
            thresholdDispersion.SetAttribute("ApplyMin", thresholdItemMinMax.IsApplyMin.Value.ToString());
            thresholdDispersion.SetAttribute("FailMin", Convert.ToString(thresholdItemMinMax.FailValueMin.Value, System.Globalization.CultureInfo.InvariantCulture));
            thresholdDispersion.SetAttribute("ApplyMax", thresholdItemMinMax.IsApplyMax.Value.ToString());
            thresholdDispersion.SetAttribute("FailMax", Convert.ToString(thresholdItemMinMax.FailValueMax.Value, System.Globalization.CultureInfo.InvariantCulture));
            cdElement.AppendChild(thresholdDispersion);
        }

        /// <summary>
        ///Predefined threshold files get loaded and stored globally thresholdsDictionary
        /// </summary>
        public static void GetPredefinedApplicationThresholds(string folderPath, string searchPattern)
        {
            // Seeds the four accepted identifications with null entries; only files whose
            // Identification equals one of these keys are stored. Add throws on an existing key,
            // so this method can only run once per process.
            PredefinedThresholdsDictionary.Add("G.652.D", null);
            PredefinedThresholdsDictionary.Add("G.654.C", null);
            PredefinedThresholdsDictionary.Add("G.655.D", null);
            PredefinedThresholdsDictionary.Add("G.657.A", null);

            // A missing folder leaves all four keys mapped to null.
            if (!Directory.Exists(folderPath))
            {
                return;
            }
            // GetFileSystemEntries returns directories as well as files that match the pattern. A
            // directory entry fails to load in ParsePredefinedFiles and is skipped there.
            string[] prefinedThreshldfiles = Directory.GetFileSystemEntries(folderPath, searchPattern);
            if (prefinedThreshldfiles == null ||
                prefinedThreshldfiles.Length < 1)
            {
                return;
            }


            foreach (var predefinedThresholdFile in prefinedThreshldfiles)
            {
                ParsePredefinedFiles(predefinedThresholdFile);
            }
        }

        private static void ParsePredefinedFiles(string predefinedThresholdFile)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load fetches no external DTDs or entities.
            doc.XmlResolver = null;
            try
            {
                doc.Load(predefinedThresholdFile);
            }
            catch { }
            // A failed Load leaves the document empty, so DocumentElement is null and the file is
            // skipped without an error.
            var endCollectionNode = doc.DocumentElement;
            var thresholdCollection = new ThresholdItemCollection();

            if (endCollectionNode == null)
            {
                return;
            }
            //Read the identification node 
            XmlNode identificationNode =
                endCollectionNode.SelectSingleNode("Identification");
            // Files without an Identification element, or with an empty one, are ignored.
            if (identificationNode == null || string.IsNullOrEmpty(identificationNode.InnerText))
            {
                return;
            }
            else
            {
                // ThresholdIdentifier is overwritten before the key check. After loading, it
                // therefore holds the Identification of the last file read that had one, whether
                // or not that identification was accepted.
                ThresholdIdentifier = identificationNode.InnerText;
                if (!PredefinedThresholdsDictionary.ContainsKey(ThresholdIdentifier))
                {
                    return;
                }
                // The second argument comes from GetDefaultThresholdData, which reads DefaultValue
                // from the current properties. AssignCdThresholds, by contrast, passes the parsed
                // data twice.
                CdThresholds cdThreshold = CdThresholdsInformation.BuildCdThresholds(
                                          ParseCDNode(endCollectionNode.SelectSingleNode("CD")), GetDefaultThresholdData(),
                                          ThresholdIdentifier);
                // Items are added in this order: over-range, both dispersions, both dispersion
                // coefficients, lambda zero, slope, slope coefficient. This order differs from the
                // collection built in BuildItemsFromPredefinedThresholds.
                thresholdCollection.Add(cdThreshold.DispersionOverRange);
                thresholdCollection.Add(cdThreshold.DispersionAt1550);
                thresholdCollection.Add(cdThreshold.DispersionAtSecondaryWavelength);
                thresholdCollection.Add(cdThreshold.DispersionCoefficientAt1550);
                thresholdCollection.Add(cdThreshold.DispersionCoefficientAtSecondaryWavelength);
                thresholdCollection.Add(cdThreshold.LambdaZero);
                thresholdCollection.Add(cdThreshold.SlopeAtLambdaZero);
                thresholdCollection.Add(cdThreshold.CoefficientAtLambdaZero);
                // A later file with the same identification replaces the collection stored by an
                // earlier one.
                PredefinedThresholdsDictionary[ThresholdIdentifier] = thresholdCollection;
            }
        }

        /// <summary>
        /// Gets the default threshold data for when the project does not have thresholds set (old CDs)
        /// </summary>
        /// <returns></returns>
        internal static CdThresholdsData GetDefaultThresholdDataForOldCd()
        {
            // For some of the CD C2 products, the modules suported OTDR at different wavelengths (1310 and 1550) and as such
            // the CD threshold coud not be transformed into a minimum threshold for Dispersion at 1550. 
            // As the old module was defined for the wavelength of 1550
            CdThresholdsData thresholds = GetDefaultThresholdData();
            // Five items lose their minimum check and minimum limit. Dispersion and dispersion
            // coefficient at the secondary wavelength, and lambda zero, keep their default minimum
            // settings.
            thresholds.DispersionOverRange.IsApplyMin = false;
            thresholds.DispersionAt1550.IsApplyMin = false;
            thresholds.DispersionCoefficientAt1550.IsApplyMin = false;
            thresholds.SlopeAtLambdaZero.IsApplyMin = false;
            thresholds.SlopeCoefficientAtLambdaZero.IsApplyMin = false;

            thresholds.DispersionOverRange.FailMinValue = null;
            thresholds.DispersionAt1550.FailMinValue = null;
            thresholds.DispersionCoefficientAt1550.FailMinValue = null;
            thresholds.SlopeAtLambdaZero.FailMinValue = null;
            thresholds.SlopeCoefficientAtLambdaZero.FailMinValue = null;

            return thresholds;
        }

        internal static CdThresholdsData GetDefaultThresholdData()
        {
            // Built from each current threshold's DefaultValue, so the current properties must
            // already be assigned; the static constructor does this. The bool casts throw if a
            // default apply flag is null.
            return new CdThresholdsData
            {
                DispersionOverRange = new CdThresholdItemData
                {
                    IsApplyMin = (bool)Dispersion.IsApplyMin.DefaultValue,
                    FailMinValue = Dispersion.FailValueMin.DefaultValue,
                    IsApplyMax = (bool)Dispersion.IsApplyMax.DefaultValue,
                    FailMaxValue = Dispersion.FailValueMax.DefaultValue
                },
                DispersionAt1550 = new CdThresholdItemData
                {
                    IsApplyMin = (bool)DispersionAt1550.IsApplyMin.DefaultValue,
                    FailMinValue = DispersionAt1550.FailValueMin.DefaultValue,
                    IsApplyMax = (bool)DispersionAt1550.IsApplyMax.DefaultValue,
                    FailMaxValue = DispersionAt1550.FailValueMax.DefaultValue
                },
                DispersionCoefficientAt1550 = new CdThresholdItemData
                {
                    IsApplyMin = (bool)
                DispersionCoefficientAt1550.IsApplyMin.DefaultValue,
                    FailMinValue = DispersionCoefficientAt1550.FailValueMin.DefaultValue,
                    IsApplyMax = (bool)
                DispersionCoefficientAt1550.IsApplyMax.DefaultValue,
                    FailMaxValue = DispersionCoefficientAt1550.FailValueMax.DefaultValue
                },
                DispersionAtSecondaryWavelength = new CdThresholdItemData
                {
                    IsApplyMin = (bool)DispersionAtSecondaryWavelength.
                IsApplyMin.DefaultValue,
                    FailMinValue = DispersionAtSecondaryWavelength.FailValueMin.
                   DefaultValue,
                    IsApplyMax = (bool)DispersionAtSecondaryWavelength.
                IsApplyMax.DefaultValue,
                    FailMaxValue = DispersionAtSecondaryWavelength.FailValueMax.
                   DefaultValue
                },
                DispersionCoefficientAtSecondaryWavelength = new CdThresholdItemData
                {
                    IsApplyMin = (bool)DispersionCoefficientAtSecondaryWavelength.
                IsApplyMin.
                           DefaultValue,
                    FailMinValue = DispersionCoefficientAtSecondaryWavelength.FailValueMin.
                   DefaultValue,
                    IsApplyMax = (bool)DispersionCoefficientAtSecondaryWavelength.
                IsApplyMax.
                           DefaultValue,
                    FailMaxValue = DispersionCoefficientAtSecondaryWavelength.FailValueMax.
                   DefaultValue
                },
                LambdaZero = new CdThresholdItemData
                {
                    IsApplyMin = (bool)LambdaZero.IsApplyMin.
                DefaultValue,
                    FailMinValue = LambdaZero.FailValueMin.
                   DefaultValue,
                    IsApplyMax = (bool)LambdaZero.IsApplyMax.
                DefaultValue,
                    FailMaxValue = LambdaZero.FailValueMax.
                   DefaultValue
                },
                SlopeAtLambdaZero = new CdThresholdItemData
                {
                    IsApplyMin = (bool)Slope.IsApplyMin.
                DefaultValue,
                    FailMinValue = Slope.FailValueMin.
                   DefaultValue,
                    IsApplyMax = (bool)Slope.IsApplyMax.
                DefaultValue,
                    FailMaxValue = Slope.FailValueMax.
                   DefaultValue
                },
                SlopeCoefficientAtLambdaZero = new CdThresholdItemData
                {
                    IsApplyMin = (bool)SlopeCoefficient.IsApplyMin.
                DefaultValue,
                    FailMinValue = SlopeCoefficient.FailValueMin.
                   DefaultValue,
                    IsApplyMax = (bool)SlopeCoefficient.IsApplyMax.
                DefaultValue,
                    FailMaxValue = SlopeCoefficient.FailValueMax.
                   DefaultValue,
                }
            };
        }

        /// <summary>
        /// Reads the threshold data.
        /// If file name is empty read properties from the plug-in node.
        /// </summary>
        /// <param name="thresholdFileName">Name of the threshold file.</param>
        /// <returns></returns>
        public static ThresholdItemCollection ReadThresholdData(string thresholdFileName)
        {
            // Returns the stored collection for an accepted identification, and a new empty
            // collection for any unknown name, including an empty string. A seeded name whose file
            // was never loaded returns null, because TryGetValue finds its null entry. A null name
            // throws ArgumentNullException.
            ThresholdItemCollection thresholdItemCollection;
            if (!PredefinedThresholdsDictionary.TryGetValue(thresholdFileName, out thresholdItemCollection))
            {
                thresholdItemCollection = new ThresholdItemCollection();
            }

            return thresholdItemCollection;
        }

        #region Summary XML nodes get
        /// <summary>
        /// Each element is looked up by name. A null cdNode or a missing element yields a
        /// CdThresholdItemData with nothing read, leaving the resulting values to
        /// BuildCdThresholds.
        /// </summary>
        private static CdThresholdsData ParseCDNode(XmlNode cdNode)
        {
            return new CdThresholdsData
            {
                DispersionOverRange = ParseThresholdItem(cdNode?.SelectSingleNode("Dispersion")),
                DispersionAt1550 = ParseThresholdItem(cdNode?.SelectSingleNode("Dispersion1550")),
                DispersionCoefficientAt1550 = ParseThresholdItem(cdNode?.SelectSingleNode("DispersionCoeff1550")),
                DispersionAtSecondaryWavelength = ParseThresholdItem(cdNode?.SelectSingleNode("DispersionSecWavelength")),
                DispersionCoefficientAtSecondaryWavelength = ParseThresholdItem(cdNode?.SelectSingleNode("DispersionCoeffSecWavelength")),
                LambdaZero = ParseThresholdItem(cdNode?.SelectSingleNode("LambdaZero")),
                SlopeAtLambdaZero = ParseThresholdItem(cdNode?.SelectSingleNode("Slope")),
                SlopeCoefficientAtLambdaZero = ParseThresholdItem(cdNode?.SelectSingleNode("SlopeCoeff"))
            };
        }

        private static CdThresholdItemData ParseThresholdItem(XmlNode thresholdItemNode)
        {
            // Each of the four values is set only when its attribute exists and parses; otherwise
            // it keeps the value of a new CdThresholdItemData. For example, ApplyMin="True"
            // FailMin="-0.5" gives IsApplyMin true and FailMinValue -0.5, while FailMin="abc"
            // leaves FailMinValue untouched.
            var result = new CdThresholdItemData();

            // read the apply flags
            if (bool.TryParse(thresholdItemNode?.Attributes?["ApplyMin"]?.Value,
                              out var isApplyMin))
            {
                result.IsApplyMin = isApplyMin;
            }

            // read the fail-pass values
            var thtFile = thresholdItemNode?.Attributes?["FailMin"]?.Value;

            if (!string.IsNullOrEmpty(thtFile) &&
                double.TryParse(thtFile, System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.InvariantCulture,
                                out double failValueReadMin))
            {
                result.FailMinValue = failValueReadMin;
            }

            // read the apply flags
            

            var attr = thresholdItemNode?.Attributes?["ApplyMax"] ?? 
                       thresholdItemNode?.Attributes?["Apply"];

            // When ApplyMax is absent, the single "Apply" attribute serves as the max flag; "Fail"
            // stands in for FailMax in the same way. So Apply="true" Fail="18" turns on the
            // maximum check at 18 and leaves the minimum untouched.
            if (bool.TryParse(attr?.Value,
                              out var isApplyMax))
            {
                result.IsApplyMax = isApplyMax;
            }

            // read the fail-pass values
            var attr2 = thresholdItemNode?.Attributes?["FailMax"] ??
                       thresholdItemNode?.Attributes?["Fail"];
            var thtFileValMax = attr2?.Value;

            // Parsed with NumberStyles.Any and the invariant culture, the same culture
            // AppendThresholdNode writes with.
            if (!string.IsNullOrEmpty(thtFileValMax) &&
                double.TryParse(thtFileValMax, System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.InvariantCulture,
                                out double failValueRead))
            {
                result.FailMaxValue = failValueRead;
            }

            return result;
        }

        /// <summary>
        /// Falls back to the localized Custom string when the CD node, ApplicationThreshold or
        /// ThresholdIdentifier element is missing. Unlike InitCdSettings, it does not map a stored
        /// "Custom" or "None" to the resource strings.
        /// </summary>
        private static string ReadThresholdIdentifier(XmlNode cdNode)
        {
            return cdNode?.SelectSingleNode("ApplicationThreshold")?
                          .SelectSingleNode("ThresholdIdentifier")?.InnerText ??
                   Ralsanex.FastReporter.CdPmd.Properties.Resources.Custom;
        }

        /// <summary>
        /// Builds the items from predefined thresholds.
        /// </summary>     
        /// <returns></returns>
        public static ThresholdItemCollection BuildItemsFromPredefinedThresholds(string predefinedThresholdPath)
        {
            // Besides returning a collection, this replaces ThresholdIdentifier and all eight
            // current threshold properties with the template's values, so calling it changes the
            // project's current thresholds. Without a document element, the identifier stays as it
            // was and an unfilled CdThresholdsData is assigned.
            CdThresholdsData thresholds = new CdThresholdsData();

            var templateNode = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>()
                                              .GetProjectTemplate(predefinedThresholdPath).DocumentElement;

            if (templateNode != null)
            {
                XmlNode cdNode = templateNode.SelectSingleNode("CD");
                ThresholdIdentifier = ReadThresholdIdentifier(cdNode);
                thresholds = ParseCDNode(cdNode);
            }

            AssignCdThresholds(thresholds);

            // Filled from the current properties that AssignCdThresholds has just set, in this
            // order.
            var collection = new ThresholdItemCollection
            {
                Dispersion,
                DispersionAt1550,
                DispersionCoefficientAt1550,
                DispersionAtSecondaryWavelength,
                DispersionCoefficientAtSecondaryWavelength,
                LambdaZero,
                Slope,
                SlopeCoefficient
            };

            return collection;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The parsed data is passed as both arguments together with the current
        /// ThresholdIdentifier, so callers must set the identifier first, as InitCdSettings and
        /// BuildItemsFromPredefinedThresholds do.
        /// </summary>
        private static void AssignCdThresholds(CdThresholdsData cdThresholdsData)
        {
            // Compute the threshold value including defaults and not computed values
            var cdThresholds = CdThresholdsInformation.BuildCdThresholds(cdThresholdsData ,cdThresholdsData, 
                ThresholdIdentifier);

            AssignThresholdsProperties(cdThresholds);
        }

        /// <summary>
        /// Replaces all eight current thresholds at once and leaves the custom properties
        /// untouched. Note the name mapping: SlopeAtLambdaZero goes to Slope, and
        /// CoefficientAtLambdaZero goes to SlopeCoefficient.
        /// </summary>
        internal static void AssignThresholdsProperties(CdThresholds cdThresholds)
        {
            Dispersion = cdThresholds.DispersionOverRange;
            DispersionAt1550 = cdThresholds.DispersionAt1550;
            DispersionCoefficientAt1550 = cdThresholds.DispersionCoefficientAt1550;
            DispersionAtSecondaryWavelength = cdThresholds.DispersionAtSecondaryWavelength;
            DispersionCoefficientAtSecondaryWavelength = cdThresholds.DispersionCoefficientAtSecondaryWavelength;
            LambdaZero = cdThresholds.LambdaZero;
            Slope = cdThresholds.SlopeAtLambdaZero;
            SlopeCoefficient = cdThresholds.CoefficientAtLambdaZero;
        }

        internal static void OnProjectPropertiesModified(object sender, EventArgs eventArgs)
        {
            // Handlers run synchronously on the caller's thread, with the internal refresh handler
            // first. An exception in one handler stops the handlers after it and reaches this
            // caller.
            ProjectPropertiesModified?.Invoke(sender, eventArgs);
        }
        #endregion Private Methods
    }
}
