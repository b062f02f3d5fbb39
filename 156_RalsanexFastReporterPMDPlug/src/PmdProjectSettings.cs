/*
 * Keeps the PMD plug-in's project-wide threshold state in static members and moves it between
 * project settings XML, factory default templates and predefined threshold files. InitPmdSettings
 * reads a project's Pmd element and rebuilds Pmd and PmdCoeff from it. GetPmdProjectProperties
 * writes the current Pmd, PmdCoeff, ThresholdIdentifier and IsApplicationThresholdApplied back
 * out, in the element order that ParseProjectNode later reads by position.
 * GetPredefinedApplicationThresholds fills PredefinedThresholdsDictionary from threshold files,
 * and ReadThresholdData looks up collections in it. Raising ProjectPropertiesModified makes opened
 * PMD measurements re-evaluate their thresholds and refreshes the file, measurement and result
 * windows.
 */
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.CdPmd.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PMDPlug.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Xml;

namespace Ralsanex.FastReporter.PMDPlug
{
    /// <summary>
    /// Every member is static, so this state is shared by the whole process. The first access to
    /// any member runs the static constructor, which needs the service repository and its
    /// application setting service to be ready.
    /// </summary>
    internal static class PmdProjectSettings
    {
        /// <summary>
        /// Runs once, before first use. The handler attached here is therefore reached by every
        /// OnProjectPropertiesModified call. Building FactoryDefaultThresholdValues also resets
        /// ThresholdIdentifier to the Custom resource text. For a template whose root is a project
        /// element, it also replaces Pmd and PmdCoeff.
        /// </summary>
        static PmdProjectSettings()
        {
            ProjectPropertiesModified += new EventHandler(PMDProjectSettings_ProjectPropertiesModified);
            FastReporterHaServices = ServiceRepository.FastReporterHaService;
            FactoryDefaultThresholdValues = BuildItemsFromPredefinedThresholds(FastReporterHaServices.GetService<IApplicationSetting>().FactoryDefaultTemplate);             
        }

        /// <summary>
        /// Static event, so its subscribers stay attached for the life of the process; inside this
        /// class it is raised only through OnProjectPropertiesModified.
        /// </summary>
        public static event EventHandler ProjectPropertiesModified;

        /// <summary>
        /// Current PMD limit item, in ps with three decimals. ParseProjectNode and
        /// ProcessThresholdIdentifierNode replace it with a new instance rather than editing it.
        /// Its IsApply and FailValue default values seed the items that the other builders create,
        /// so it must be non-null before they run.
        /// </summary>
        public static ThresholdItem Pmd { get; set; }

        /// <summary>
        /// Holds the localized Custom or None text, or a predefined identifier such as G.652.D.
        /// Several methods overwrite it as a side effect, so its value depends on which of them ran
        /// last.
        /// </summary>
        public static string ThresholdIdentifier { get; set; } = string.Empty;

        /// <summary>
        /// Current PMD coefficient limit item, in ps/km^1/2 with four decimals; the same builders
        /// that replace Pmd replace this one.
        /// </summary>
        public static ThresholdItem PmdCoeff { get; set; }

        /// <summary>
        /// A backing field rather than an auto-property, so that ProcessThresholdIdentifierNode can
        /// pass it to bool.TryParse as an out argument.
        /// </summary>
        private static bool isApplicationThresholdApplied = false;

        public static bool IsApplicationThresholdApplied
        {
            get { return isApplicationThresholdApplied; }
            set { isApplicationThresholdApplied = value; }
        }

        /// <summary>
        /// Keys are threshold identifiers. GetPredefinedApplicationThresholds seeds four keys with
        /// null values, so a lookup can return null for an identifier that had no matching file.
        /// </summary>
        public static Dictionary<string, ThresholdItemCollection> PredefinedThresholdsDictionary { get; } = new Dictionary<string, ThresholdItemCollection>();

        /// <summary>
        /// Taken from a freshly built factory default collection by InitCustomThresholdItems; it
        /// keeps its previous value when that collection is empty.
        /// </summary>
        public static ThresholdItem PmdCustom { get; set; }

        public static ThresholdItem PmdCoeffCustom { get; set; }

        /// <summary>
        /// Built once in the static constructor from the factory default template.
        /// </summary>
        public static ThresholdItemCollection FactoryDefaultThresholdValues { get; set; }

        public static ThresholdItemCollection FinalCustomCollection { get; set; } = new ThresholdItemCollection();

        public static bool IsCustomMeasurementThresholdsModified { get; set; }

        /// <summary>
        /// Cached by the static constructor; other methods here fetch
        /// ServiceRepository.FastReporterHaService again instead of using this field.
        /// </summary>
        private static readonly IFastReporterServicesProvider FastReporterHaServices;

        /// <summary>
        /// It will initialize the factory default threshold values.
        /// </summary>
        private static void InitThresholdDefaultValues()
        {
            // The returned collection is discarded; the call is made for its side effects. It
            // resets ThresholdIdentifier to Custom and, for a project-rooted factory template,
            // recreates Pmd and PmdCoeff from it.
            BuildItemsFromPredefinedThresholds(ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().FactoryDefaultTemplate);
        }

        /// <summary>
        /// This method run the Build PMD data in Measurement Data Window if PMD measurement selected 
        /// in MDW or Selected from File window. This method is called from OnProjectPropertiesModified
        /// method on PropertiesModified.
        /// </summary>
        private static void PMDProjectSettings_ProjectPropertiesModified(object sender, EventArgs e)
        {
            // Re-applies thresholds after project properties change. It updates the Threshold
            // field of each opened PMD measurement, then recomputes file status and refreshes both
            // windows. The result tabs are rebuilt only when the whole selection is PMD.
            ActivityBar activityBar = null;
            IMeasurementWindowServices measurementWindowService = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            List<IMeasurement> openedMeasurements = measurementWindowService.OpenedMeasurements;
            // A progress bar is created only for more than 30 opened measurements. The finally
            // block closes it even when an update throws.
            activityBar = InitializeActivityBar(openedMeasurements);    
            try
            {
                // Only measurements of type PMD are asked to update this Threshold field; other
                // measurement types are left untouched.
                Field threshold = new Field("Threshold", "Threshold");

                foreach (IMeasurement openedMeasurement in openedMeasurements)
                {
                    if (openedMeasurement.MeasurementType == "PMD")
                    {
                        openedMeasurement.UpdateMeasurements(threshold);
                    }
                }

                // Runs after the measurement loop, so the file status is set from measurements
                // that already carry the updated threshold field.
                CdPmdStatusCalculation.SetFileStatus(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().OpenedFileList);

                RefreshMeasurementAndFileWindow(measurementWindowService, openedMeasurements);

                // Starts as false, because CheckSelectedMeasurementsType only assigns it while
                // iterating. With an empty selection the flag stays false and no tab is rebuilt.
                bool isAllMeasurementsPmd = false;
                int pmdCount = CheckSelectedMeasurementsType(ref isAllMeasurementsPmd);
                BuildPmdData(isAllMeasurementsPmd, pmdCount);
            }
            finally
            {
                if (activityBar != null)
                {
                    CloseActivityBar(activityBar);
                }
            }
        }

        /// <summary>
        /// Closes the specified activity bar.
        /// </summary>
        private static void CloseActivityBar(ActivityBar activityBar)
        {
            // Closes the bar first and then releases it. Clearing the parameter does not affect
            // the caller's variable.
            activityBar.Close();
            activityBar.Dispose();
            activityBar = null;
        }

        /// <summary>
        /// This method build the PMD data if PMD measurement selected.
        /// </summary>
        private static void BuildPmdData(bool isAllMeasurementsPmd, int pmdCount)
        {
            // Mixed or empty selections do nothing here. Each tab is looked up by its registered
            // key, and a null result means the tab is not open, so it is skipped. Only the tab
            // currently selected is rebuilt at once with the selected measurements. The others
            // just get IsUpdateRequired set instead.
            if (isAllMeasurementsPmd)
            {
                IResultWindowServices resultWindowService = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();

                PmdStatisticsTabPage pmdStatisticsTab = (PmdStatisticsTabPage)resultWindowService.GetTabPage("PMD StatasticTabPage");
                if (pmdStatisticsTab != null)
                {
                    if (resultWindowService.SelectedTabPage is PmdStatisticsTabPage)
                    {
                        pmdStatisticsTab.UpdateTabPage(CdPmdFileProcessing.GetSelectedMeasurements());
                    }
                    else
                    {
                        pmdStatisticsTab.IsUpdateRequired = true;
                    }
                }

                // Same selected-or-flag rule as the statistics tab, applied to the summary tab.
                PmdSummaryTabPage summaryTab = (PmdSummaryTabPage)resultWindowService.GetTabPage("PMD SummaryTabPage");
                if (summaryTab != null)
                {
                    if (resultWindowService.SelectedTabPage is PmdSummaryTabPage)
                    {
                        summaryTab.UpdateTabPage(CdPmdFileProcessing.GetSelectedMeasurements());
                    }
                    else
                    {
                        summaryTab.IsUpdateRequired = true;
                    }
                }

                // Same selected-or-flag rule again, for the thresholds tab.
                PmdThresholdsTabPage thresholdTab = (PmdThresholdsTabPage)resultWindowService.GetTabPage("PMD ThresholdTabPage");
                if (thresholdTab != null)
                {
                    if (resultWindowService.SelectedTabPage is PmdThresholdsTabPage)
                    {
                        thresholdTab.UpdateTabPage(CdPmdFileProcessing.GetSelectedMeasurements());
                    }
                    else
                    {
                        thresholdTab.IsUpdateRequired = true;
                    }
                }
            }
        }

        /// <summary>
        /// This method check selected/opened measurements is PMD.
        /// </summary>
        private static int CheckSelectedMeasurementsType(ref bool isAllMeasurementsPmd)
        {
            // Counts PMD measurements from the start of the selection up to the first non-PMD one.
            // The flag ends true only if every selected measurement is PMD and there is at least
            // one. Example: PMD, PMD, OTDR gives a count of 2 and a flag of false. PMD, PMD gives
            // 2 and true.
            int pmdCount = 0;
            foreach (IMeasurement selectedMeasurement in CdPmdFileProcessing.GetSelectedMeasurements())
            {
                if (selectedMeasurement.MeasurementType != "PMD")
                {
                    isAllMeasurementsPmd = false;
                    // Stopping here leaves the count at the number of PMD measurements seen before
                    // the first other type.
                    break;
                }
                else
                {
                    isAllMeasurementsPmd = true;
                    pmdCount++;
                }
            }

            return pmdCount;
        }

        /// <summary>
        /// This method refresh the File window and measurement window.
        /// </summary>
        private static void RefreshMeasurementAndFileWindow(IMeasurementWindowServices measurementWindowService, List<IMeasurement> measurements)
        {
            // Refreshes only the Status column of the given measurements, then the file window for
            // every opened file.
            IFileWindowServices fileWindowService = FastReporterHaServices.GetService<IFileWindowServices>();

            // The column heading is the localized text for the key Status, while the field
            // identifier stays the plain Status.
            string statusHeading = FastReporterHaServices.GetService<ResourceManager>().GetString("Status");

            Field measurementField = new Field("Status", statusHeading);
            List<Field> fileds = new List<Field>();
            fileds.Add(measurementField);
            measurementWindowService.UpdateMeasurementWindowInfo(measurements, fileds);

            fileWindowService.UpdateFileWindowInfo(fileWindowService.OpenedFileList);
        }

        /// <summary>
        /// This create the new instance for activity bar.
        /// </summary>
        private static ActivityBar InitializeActivityBar(List<IMeasurement> measurements)
        {
            // Strictly greater than 30: 31 measurements get a bar and 30 do not. Null is returned
            // otherwise, and the caller checks for it before closing.
            ActivityBar activityBar = null;
            if (measurements.Count > 30)
            {
                activityBar = new ActivityBar(Resource.ActivityBarMessage);
            }

            return activityBar;
        }

        /// <summary>
        /// This method initializes the PMD data basedd on the project settings file.
        /// </summary>
        public static void InitPmdSettings(XmlDocument projectSettings)
        {
            // The custom items are refreshed from the factory defaults first, even when the
            // project has no Pmd element.
            InitCustomThresholdItems();

            // Without a Pmd element, Pmd, PmdCoeff, ThresholdIdentifier and
            // IsApplicationThresholdApplied keep whatever values they already had.
            XmlNode pmdNode = projectSettings.DocumentElement.SelectSingleNode("Pmd");

            if (pmdNode != null)
            {
                // Each value has an Updated flag. Once its element has been seen, later child
                // nodes no longer reset the value to its default.
                bool isApplyPmd = false;
                bool isApplyPmdUpdated = false;
                bool applyPmdCoefficient = false;
                bool isApplyPmdCoefficientUpdated = false;
                double pmdCoefficient = 0;
                bool ispmdCoefficientUpdated = false;
                double pmdValue = 0;
                bool isPmdUpdated = false;

                string pmdNodeName = string.Empty;
                string pmdCoeffNodeName = string.Empty;

                // Example: children ApplyPMD False and then PMD 2.5. The first child sets
                // isApplyPmd to false and gives pmdValue its default of 10. The second child
                // overwrites pmdValue with 2.5. With no children the loop never runs, so the
                // values stay false, 0 and an empty name.
                foreach (XmlNode childnode in pmdNode.ChildNodes)
                {                        
                    ProcessPmdChildNode(ref isApplyPmd, ref isApplyPmdUpdated, ref applyPmdCoefficient, ref isApplyPmdCoefficientUpdated, 
                                        ref pmdCoefficient, ref ispmdCoefficientUpdated, ref pmdValue, ref isPmdUpdated, 
                                        ref pmdNodeName, ref pmdCoeffNodeName, childnode);
                }

                // Must come before ProcessThresholdIdentifierNode. That method reads the IsApply
                // and FailValue defaults of the Pmd and PmdCoeff rebuilt here. It also stamps the
                // new items with ThresholdIdentifier, which this call has just reset to Custom.
                InitThresholdDefaultValues();
                ProcessThresholdIdentifierNode(pmdNode, isApplyPmd, ref isApplyPmdUpdated, applyPmdCoefficient, ref isApplyPmdCoefficientUpdated, pmdCoefficient, 
                                               ref ispmdCoefficientUpdated, pmdValue, ref isPmdUpdated, pmdNodeName);
            }
        }

        /// <summary>
        /// This method processes the Pmd node.
        /// </summary>
        private static void ProcessPmdChildNode(ref bool isApplyPmd, ref bool isApplyPmdUpdated, ref bool applyPmdCoefficient,
                                                ref bool isApplyPmdCoefficientUpdated, ref double pmdCoefficient, ref bool ispmdCoefficientUpdated,
                                                ref double pmdValue, ref bool isPmdUpdated, ref string pmdNodeName,
                                                ref string pmdCoeffNodeName, XmlNode childnode)
        {
            // Element names are compared in lower case, so ApplyPMD, applypmd and APPLYPMD all
            // match. Each child is offered to every setting in turn.
            string nodename = childnode.Name.ToLower();

            ParsePmdNode(ref isApplyPmd, ref isApplyPmdUpdated, ref applyPmdCoefficient, ref isApplyPmdCoefficientUpdated,
               ref pmdCoefficient, ref ispmdCoefficientUpdated, ref pmdCoeffNodeName, childnode, nodename);

            if (nodename == "PMD".ToLower())
            {
                // A value that does not parse gives 0, because TryParse writes zero on failure; an
                // empty PMD element therefore yields a limit of 0, not 10.
                double.TryParse(childnode.InnerText, out pmdValue);
                pmdNodeName = Resource.PMDName;                
                isPmdUpdated = true;
            }
            else if (!isPmdUpdated)
            {
                // Default limit of 10, reapplied on each child until a PMD element has been seen.
                double.TryParse("10", out pmdValue);
                pmdNodeName = Resource.PMDName;
            }
        }

        /// <summary>
        /// This method processes the identifier node.
        /// </summary>
        private static void ProcessThresholdIdentifierNode(XmlNode pmdNode, bool isApplyPmd, ref bool isApplyPmdUpdated,
                                                            bool applyPmdCoefficient, ref bool isApplyPmdCoefficientUpdated,
                                                            double pmdCoefficient, ref bool ispmdCoefficientUpdated,double pmdValue,
                                                            ref bool isPmdUpdated, string pmdNodeName)
        {
            // Builds the new Pmd item from the parsed values: ps with three decimals, the
            // ValueRange.Pmd limits and the GreaterThen comparator. The IsApply and FailValue
            // defaults come from the Pmd being replaced, so the previous instance must exist.
            string pmdCoefficientNameCustom = pmdNodeName;
            string thresholdIdentifierCustom = ThresholdIdentifier;
            Field pmdIsApplyCustom = new Field(string.Empty, isApplyPmd, Pmd.IsApply.DefaultValue);
            string pmdTestMeasurementNodeCustom = string.Empty;
            string pmdRefMeasurementNodeCustom = string.Empty;
            object pmdTestMeasurementNodeValueCustom = pmdValue;
            string pmdTestMeasurementValueUnitCustom = "ps";
            int pmdTestMeasurementValuePrecisionCustom = 3;
            double pmdTestMeasurementValueMinAllowedCustom = ValueRange.Pmd.MinAllowedValue;
            double pmdTestMeasurementValueMaxAllowedCustom = ValueRange.Pmd.MaxAllowedValue;
            RangeField pmdValueValues = new RangeField(pmdTestMeasurementNodeCustom, pmdRefMeasurementNodeCustom,
                                                        pmdTestMeasurementNodeValueCustom, pmdTestMeasurementValueUnitCustom,
                                                        (ushort)pmdTestMeasurementValuePrecisionCustom,
                                                        pmdTestMeasurementValueMinAllowedCustom,
                                                        pmdTestMeasurementValueMaxAllowedCustom,
                                                        Pmd.FailValue.DefaultValue);
            Pmd = new ThresholdItem(
                                        pmdCoefficientNameCustom,
                                        thresholdIdentifierCustom,
                                        pmdIsApplyCustom,
                                        pmdValueValues,
                                        null,
                                        null,
                                        ThresholdComparator.GreaterThen,
                                        ThresholdType.Basic);
           
            // The coefficient item is always named from Resource.pmdCoefficient; the element name
            // collected during parsing is not used here.
            string pmdCoeffCoefficientNameCustom = Resource.pmdCoefficient;
            string pmdCoeffThresholdIdentifierCustom = ThresholdIdentifier;
            // The default is read from the PmdCoeff that is about to be replaced, which is why
            // that instance must exist before this method runs.
            Field pmdCoeffIsApplyCustom = new Field(string.Empty, applyPmdCoefficient, PmdCoeff.IsApply.DefaultValue);
            string pmdCoeffTestMeasurementNodeCustom = string.Empty;
            string pmdCoeffRefMeasurementNodeCustom = string.Empty;
            object pmdCoeffTestMeasurementNodeValueCustom = pmdCoefficient;
            string pmdCoeffTestMeasurementValueUnitCustom = "ps/km^1/2";
            int pmdCoeffTestMeasurementValuePrecisionCustom = 4;
            double pmdCoeffTestMeasurementValueMinAllowedCustom = ValueRange.PmdCoefficient.MinAllowedValue;
            double pmdCoeffTestMeasurementValueMaxAllowedCustom = ValueRange.PmdCoefficient.MaxAllowedValue;
            RangeField pmdCoeffValueValues = new RangeField(pmdCoeffTestMeasurementNodeCustom, pmdCoeffRefMeasurementNodeCustom,
                                                        pmdCoeffTestMeasurementNodeValueCustom, pmdCoeffTestMeasurementValueUnitCustom,
                                                        (ushort)pmdCoeffTestMeasurementValuePrecisionCustom,
                                                        pmdCoeffTestMeasurementValueMinAllowedCustom,
                                                        pmdCoeffTestMeasurementValueMaxAllowedCustom,
                                                        PmdCoeff.FailValue.DefaultValue);
            PmdCoeff = new ThresholdItem(
                                        pmdCoeffCoefficientNameCustom,
                                        pmdCoeffThresholdIdentifierCustom,
                                        pmdCoeffIsApplyCustom,
                                        pmdCoeffValueValues,
                                        null,
                                        null,
                                        ThresholdComparator.GreaterThen,
                                        ThresholdType.Basic);

            isPmdUpdated = false;
            ispmdCoefficientUpdated = false;
            isApplyPmdCoefficientUpdated = false;
            isApplyPmdUpdated = false;

            // GetPmdProjectProperties writes UseApplicationThreshold as the first child and
            // ThresholdIdentifier as the second, and they are read back here by position.
            XmlNode applicationThresholdNode = pmdNode.SelectSingleNode("ApplicationThreshold");
            if (applicationThresholdNode == null)
            {
                // A project without this element falls back to not applied and the Custom
                // identifier.
                IsApplicationThresholdApplied = false;
                ThresholdIdentifier = Resources.Custom;
                return;
            }
            else if (applicationThresholdNode.ChildNodes[0].InnerText == "")
            {
                // An empty first child leaves both IsApplicationThresholdApplied and
                // ThresholdIdentifier as they are; the identifier is then still Custom from
                // InitThresholdDefaultValues.
                return;
            }
            else
            {
                // Text that is not a valid boolean sets the flag to false.
                bool.TryParse(applicationThresholdNode.ChildNodes[0].InnerText, out isApplicationThresholdApplied);

                string predefinedFile = applicationThresholdNode.ChildNodes[1].InnerText;

                // The file stores the invariant words Custom and None, which are mapped here to
                // the resource texts. This is the reverse of the mapping in
                // GetPmdProjectProperties. Any other text is taken as a predefined identifier.
                switch (predefinedFile)
                {
                    case "Custom":
                        ThresholdIdentifier = Resources.Custom;
                        break;
                    case "None":
                        ThresholdIdentifier = Resources.None;
                        break;
                    default:
                        ThresholdIdentifier = predefinedFile;
                        break;
                }
            }
            
        }

        /// <summary>
        /// This method parses the node.
        /// </summary>
        private static void ParsePmdNode(ref bool isApplyPmd, ref bool isApplyPmdUpdated, ref bool applyPmdCoefficient,
                                        ref bool isApplyPmdCoefficientUpdated, ref double pmdCoefficient, ref bool ispmdCoefficientUpdated, 
                                        ref string pmdCoeffNodeName, XmlNode childnode, string nodename)
        {
            // For each of the three settings, a matching element is parsed. Otherwise a default is
            // applied, but only while that element has not yet been seen. The defaults are True
            // for ApplyPMD, False for ApplyPMDCoefficient and 0 for PMDCoefficient. Unparsable
            // text gives false or 0.
            if (nodename == "ApplyPMD".ToLower())
            {
                bool.TryParse(childnode.InnerText, out isApplyPmd);
                isApplyPmdUpdated = true;
            }
            else if (!isApplyPmdUpdated)
            {
                bool.TryParse("True", out isApplyPmd);
            }

            if (nodename == "ApplyPMDCoefficient".ToLower())
            {
                bool.TryParse(childnode.InnerText, out applyPmdCoefficient);
                isApplyPmdCoefficientUpdated = true;
            }
            else if (!isApplyPmdCoefficientUpdated)
            {
                bool.TryParse("False", out applyPmdCoefficient);
            }

            if (nodename == "PMDCoefficient".ToLower())
            {
                double.TryParse(childnode.InnerText, out pmdCoefficient);
                // Keeps the element name with the casing used in the file.
                pmdCoeffNodeName = childnode.Name;
                ispmdCoefficientUpdated = true;
            }
            else if (!ispmdCoefficientUpdated)
            {
                double.TryParse("0", out pmdCoefficient);
                pmdCoeffNodeName = "PMDCoefficient";
            }         
        }

        /// <summary>
        /// This method init custom PMD items.
        /// </summary>
        private static void InitCustomThresholdItems()
        {
            // Builds a separate collection from the factory template. This also resets
            // ThresholdIdentifier and, for a project-rooted template, replaces Pmd and PmdCoeff.
            ThresholdItemCollection factoryDefaultCollection = BuildItemsFromPredefinedThresholds(ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().FactoryDefaultTemplate);

            // With an empty collection, the custom items keep their previous values.
            if (factoryDefaultCollection.Count > 0)
            {
                PmdCustom = factoryDefaultCollection[Resource.pmd];
                PmdCoeffCustom = factoryDefaultCollection[Resource.pmdCoefficient];
            }
        }

        /// <summary>
        /// Serializes the current state into a new document rooted at Project. The factory default
        /// template is loaded only to check that it has a root. When it has none, an empty document
        /// without a root element is returned.
        /// </summary>
        public static XmlDocument GetPmdProjectProperties()
        {
            XmlDocument pmdPlugdoc = new XmlDocument();
            {
                XmlDocument projectSettings = new XmlDocument();
                {
                    IApplicationSetting frHaApp = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
                    string projectTemplateName = frHaApp.FactoryDefaultTemplate;
                    projectSettings = frHaApp.GetProjectTemplate(projectTemplateName);
                }

                if (projectSettings.DocumentElement != null)
                {
                    XmlNode pmdNode1 = projectSettings.DocumentElement.SelectSingleNode("Pmd");
                    // Element order matters. ParseProjectNode reads ApplyPMD at index 0, PMD at 1,
                    // ApplyPMDCoefficient at 2 and PMDCoefficient at 4, so pmdDelayCoeffList must
                    // stay at index 3.
                    pmdPlugdoc.LoadXml("<Project></Project>");
                    XmlNode rootNode = pmdPlugdoc.DocumentElement;

                    {
                        //<Pmd>...</Pmd>
                        XmlNode pmdNode2 = pmdPlugdoc.CreateNode(XmlNodeType.Element, "Pmd", "");
                        rootNode.AppendChild(pmdNode2);
                        {
                            #region creating Applypmd,pmd nodes for XML

                            // <ApplyPMD></ApplyPMD>
                            XmlNode applyPmdNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "ApplyPMD", "");
                            pmdNode2.AppendChild(applyPmdNode);
                            // Convert.ToString of a boolean gives True or False, which
                            // bool.TryParse accepts when the file is read back.
                            applyPmdNode.InnerText = Convert.ToString(Pmd.IsApply.Value);

                            // <PMD></PMD>
                            XmlNode pmdLimitNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "PMD", "");
                            pmdNode2.AppendChild(pmdLimitNode);
                            // A null fail value is written as empty text. On reading, empty text
                            // fails to parse and becomes 0.
                            string value = Pmd.FailValue.Value == null ? string.Empty : Pmd.FailValue.Value.ToString();

                            pmdLimitNode.InnerText = value;

                            #endregion

                            #region create  ApplyPmdCoefficient,pmd nodes for XML

                            // <ApplyPMDCoefficient></ApplyPMDCoefficient>
                            XmlNode CoeffNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "ApplyPMDCoefficient", "");
                            pmdNode2.AppendChild(CoeffNode);
                            CoeffNode.InnerText = Convert.ToString(PmdCoeff.IsApply.Value);

                            // Always written empty; it keeps PMDCoefficient at index 4 for the
                            // positional reader.
                            XmlNode delayCoffNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "pmdDelayCoeffList", "");
                            pmdNode2.AppendChild(delayCoffNode);
                            delayCoffNode.InnerText = "";

                            // <PMDCoefficient></PMDCoefficient>
                            XmlNode pmdCoeffNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "PMDCoefficient", "");
                            pmdNode2.AppendChild(pmdCoeffNode);
                            string coefficient = PmdCoeff.FailValue.Value == null ? string.Empty : PmdCoeff.FailValue.Value.ToString();

                            pmdCoeffNode.InnerText = coefficient;

                            #endregion
                        }

                        #region creating ApplicationThreshold for XML

                        //<ApplicationThreshold>
                        XmlNode applicationNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "ApplicationThreshold", "");
                        pmdNode2.AppendChild(applicationNode);

                        //<UseApplicationThreshold></UseApplicationThreshold>
                        XmlNode useNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "UseApplicationThreshold", "");
                        applicationNode.AppendChild(useNode);
                        // Read back by ProcessThresholdIdentifierNode as the first child of
                        // ApplicationThreshold.
                        useNode.InnerText = IsApplicationThresholdApplied.ToString();

                        //<ThresholdIdentifier></ThresholdIdentifier>
                        XmlNode thresholdIdentifierNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "ThresholdIdentifier", "");
                        applicationNode.AppendChild(thresholdIdentifierNode);
                        // The Custom and None resource texts are saved as the fixed words Custom
                        // and None, so the stored value does not depend on the resource text.
                        // Predefined identifiers are written unchanged.
                        if (ThresholdIdentifier == Resources.Custom)
                        {
                            thresholdIdentifierNode.InnerText = "Custom";
                        }
                        else if(ThresholdIdentifier == Resources.None)
                        {
                            thresholdIdentifierNode.InnerText = "None";
                        }
                        else
                        {
                            thresholdIdentifierNode.InnerText = ThresholdIdentifier;
                        }
                        #endregion

                    }
                }
            }
            return pmdPlugdoc;
        }

        /// <summary>
        /// Create  and appends xml  node for pmd coefficient value
        /// </summary>
        private static void CreatePmdCoeffNode(XmlDocument pmdPlugdoc, XmlNode pmdNode)
        {
            // <ApplyPMDCoefficient></ApplyPMDCoefficient>
            XmlNode CoeffNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "ApplyPMDCoefficient", "");
            // Appends ApplyPMDCoefficient, an empty pmdDelayCoeffList and PMDCoefficient in the
            // same order that GetPmdProjectProperties uses. The texts come from Convert.ToString
            // of the IsApply and FailValue fields themselves.
            pmdNode.AppendChild(CoeffNode);
            CoeffNode.InnerText = Convert.ToString(PmdCoeff.IsApply);

            XmlNode delayCoffNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "pmdDelayCoeffList", "");
            pmdNode.AppendChild(delayCoffNode);
            delayCoffNode.InnerText = "";

            // <PMDCoefficient></PMDCoefficient>
            XmlNode pmdCoeffNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "PMDCoefficient", "");
            pmdNode.AppendChild(pmdCoeffNode);
            pmdCoeffNode.InnerText = Convert.ToString(PmdCoeff.FailValue);
        }

        /// <summary>
        /// Create Pmd Node
        /// </summary>
        private static XmlNode CreatePmdNode(XmlDocument pmdPlugdoc, XmlNode rootNode)
        {
            //<Pmd>...</Pmd>
            XmlNode pmdNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "Pmd", "");
            // Appends a Pmd element holding ApplyPMD and PMD and returns it, so further children
            // can follow in order.
            rootNode.AppendChild(pmdNode);

            #region creating Applypmd,pmd nodes for XML

            // <ApplyPMD></ApplyPMD>
            XmlNode applyPmdNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "ApplyPMD", "");
            pmdNode.AppendChild(applyPmdNode);
            applyPmdNode.InnerText = Convert.ToString(Pmd.IsApply);

            // <PMD></PMD>
            XmlNode pmdLimitNode = pmdPlugdoc.CreateNode(XmlNodeType.Element, "PMD", "");
            pmdNode.AppendChild(pmdLimitNode);
            pmdLimitNode.InnerText = Convert.ToString(Pmd.FailValue);
            #endregion
            return pmdNode;
        }

        /// <summary>
        /// Get the threshold files from the given folder.
        /// </summary>
        public static string[] GetThresholdFilesFromFolder(string folderPath, string searchPattern)
        {
            // Returns null when the folder does not exist. Otherwise it returns every entry
            // matching the pattern; GetFileSystemEntries includes subdirectories as well as files.
            string[] files = null;
            if (Directory.Exists(folderPath))
            {
                files = Directory.GetFileSystemEntries(folderPath, searchPattern);
            }
            return files;
        }

        public static void GetPredefinedApplicationThresholds(string folderPath, string searchPattern)
        {
            double failValue = 0;
            bool defaultIsApply = false;
            // Dictionary.Add throws on an existing key, so this method can be called only once per
            // process. Each seeded identifier starts with a null collection until a file fills it.
            PredefinedThresholdsDictionary.Add("G.652.D", null);
            PredefinedThresholdsDictionary.Add("G.654.C", null);
            PredefinedThresholdsDictionary.Add("G.655.D", null);
            PredefinedThresholdsDictionary.Add("G.657.A", null);
            if (Directory.Exists(folderPath))
            {
                // The fail value and apply flag are shared across files through ref. A file's
                // items therefore start from the values left by the previous file until its own
                // Apply and Fail elements overwrite them.
                string[] predefinedThresholdFiles = Directory.GetFileSystemEntries(folderPath, searchPattern);
                if (predefinedThresholdFiles != null && predefinedThresholdFiles.Length >= 1)
                {
                    foreach (string predefinedThresholdFile in predefinedThresholdFiles)
                    {
                        ParsePredefinedThresholdFiles(ref failValue, ref defaultIsApply, predefinedThresholdFile);
                    }
                }
            }            
        }

        private static void ParsePredefinedThresholdFiles(ref double failValue, ref bool defaultIsApply, string predefinedThresholds)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                // A load failure is swallowed. The document then has no root, and the method
                // returns at the next check.
                document.Load(predefinedThresholds);
            }
            catch
            {

            }
            XmlNode root = document.DocumentElement;
            ThresholdItemCollection thresholdPredefinedCollection = new ThresholdItemCollection();
            if (root == null)
            {
                return;
            }

            XmlNode identifierNode = root.SelectSingleNode("Identification");

            if (identifierNode == null || string.IsNullOrEmpty(identifierNode.InnerText))
                return;

            // Assigned before the key check, so even an ignored file leaves its identification in
            // ThresholdIdentifier. The items built below are also stamped with it.
            ThresholdIdentifier = identifierNode.InnerText;

            // Only the four seeded identifiers are accepted. When two files share an
            // identification, the later one replaces the earlier collection.
            if (!PredefinedThresholdsDictionary.ContainsKey(ThresholdIdentifier))
            {
                return;
            }

            // Creates both items with the current fail value and flag. Their defaults come from
            // Pmd and PmdCoeff, which must already exist.
            InitDefaultThresholdItems(failValue, defaultIsApply, out ThresholdItem pmd, out ThresholdItem pmdCoefficient);

            XmlNode pmdNode = root.SelectSingleNode("PMD");

            // Without a PMD element nothing is stored, and the key keeps null or an earlier
            // collection.
            if (pmdNode == null)
            {
                return;
            }

            XmlNodeList pmdChildNodes = pmdNode.ChildNodes;

            ParsePmdNode(ref failValue, ref defaultIsApply, pmd, pmdCoefficient, pmdChildNodes);

            thresholdPredefinedCollection.Add(pmd);
            thresholdPredefinedCollection.Add(pmdCoefficient);

            // Stored as a two-item collection: PMD first, then the coefficient.
            PredefinedThresholdsDictionary[ThresholdIdentifier] = thresholdPredefinedCollection;
        }

        private static void ParsePmdNode(ref double failValue, ref bool defaultIsApply, ThresholdItem pmd,
                                         ThresholdItem pmdCoefficient, XmlNodeList pmdChildNodeList)
        {
            foreach (XmlNode childNode in pmdChildNodeList)
            {
                // Names are matched case-sensitively here, unlike the lower-cased match when
                // reading project settings. Example:
                // <PMD><Apply>true</Apply><Fail>0.5</Fail></PMD> sets the PMD item to applied with
                // a fail value of 0.5.
                switch (childNode.Name)
                {
                    case "PMD":
                        GetSubNodeValues(childNode, out defaultIsApply, out failValue);
                        pmd.IsApply.Value = defaultIsApply;
                        pmd.FailValue.Value = failValue;
                        break;

                    case "PMDCoefficient":
                        GetSubNodeValues(childNode, out defaultIsApply, out failValue);
                        pmdCoefficient.IsApply.Value = defaultIsApply;
                        pmdCoefficient.FailValue.Value = failValue;
                        break;
                }
            }
        }

        /// <summary>
        /// This method initializes the PMD and PMD coefficient.
        /// </summary>
        private static void InitDefaultThresholdItems(double failValue, bool defaultIsApply, out ThresholdItem pmd, out ThresholdItem pmdCoefficient)
        {
            // Both items start with the same fail value and apply flag. ParsePmdNode overwrites
            // each of them only when its element is present.
            pmd = new ThresholdItem(Resource.PMDName, ThresholdIdentifier, new Field(string.Empty, defaultIsApply, Pmd.IsApply.DefaultValue), 
                                           new RangeField(string.Empty, string.Empty, failValue, "ps", 3, 
                                                        ValueRange.Pmd.MinAllowedValue,
                                                        ValueRange.Pmd.MaxAllowedValue,
                                                        Pmd.FailValue.DefaultValue),
                                           null, null, ThresholdComparator.GreaterThen, ThresholdType.Basic);
            pmdCoefficient = new ThresholdItem(Resource.pmdCoefficient, ThresholdIdentifier, new Field(string.Empty, defaultIsApply, PmdCoeff.IsApply.DefaultValue),
                                                  new RangeField(string.Empty, string.Empty, failValue, "ps/km^1/2", 4,
                                                               ValueRange.PmdCoefficient.MinAllowedValue,
                                                               ValueRange.PmdCoefficient.MaxAllowedValue,
                                                               PmdCoeff.FailValue.DefaultValue),
                                                  null, null, ThresholdComparator.GreaterThen, ThresholdType.Basic);
        }

        /// <summary>
        /// This method returns the sub node values.
        /// </summary>
        private static void GetSubNodeValues(XmlNode parentNode, out bool defaultIsApply, out double defaultfailValue)
        {
            // Temporarily makes the decimal separator a dot, so that a Fail text such as 0.5
            // parses under cultures that use a comma. The previous separator is restored after the
            // loop. A missing Apply or Fail element leaves false or 0.
            string currentLocale = System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";

            XmlNodeList childNodes = parentNode.ChildNodes;
            defaultIsApply = false;
            defaultfailValue = 0;

            foreach (XmlNode childNode in childNodes)
            {
                switch (childNode.Name)
                {
                    case "Apply":
                        bool.TryParse(childNode.InnerText, out defaultIsApply);
                        break;

                    case "Fail":
                        double.TryParse(childNode.InnerText, out defaultfailValue);
                        break;
                }
            }
            System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = currentLocale;

        }


        #region Read ThresholdData

        /// <summary>
        /// To read good test minimum and maximum limit
        /// from the Threshold file.
        /// </summary>
        public static ThresholdItemCollection ReadThresholdData(string thresholdFileName)
        {
            // Keys are compared exactly and case-sensitively. It returns the stored collection,
            // which is null for a seeded identifier that had no file, or a new empty collection
            // when no key matches. Example: G.652.D without a file gives null, and an unknown name
            // gives an empty collection.
            ThresholdItemCollection tempThresholdCollection = new ThresholdItemCollection();
            foreach (string keyStr in PredefinedThresholdsDictionary.Keys)
            {
                if (keyStr == thresholdFileName)
                {
                    PredefinedThresholdsDictionary.TryGetValue(keyStr, out tempThresholdCollection);
                }
            }
            return tempThresholdCollection;
        }
        #endregion

        #region Factory Default
        /// <summary>
        /// The argument is passed to GetProjectTemplate. A root named project, in any casing, goes
        /// to ParseProjectNode, which also replaces the static Pmd and PmdCoeff. Any other root
        /// goes to ParseNonProjectNode. The returned list holds the PMD item first and then the
        /// coefficient.
        /// </summary>
        public static ThresholdItemCollection BuildItemsFromPredefinedThresholds(string preDefinedThresholdPath)
        {
            ThresholdItemCollection thresholdList = new ThresholdItemCollection();

            string pmdName = string.Empty;
            bool isApplyPmd = false;
            double pmdFailValue = 0;

            string pmdCoeffName = string.Empty;
            bool isApplyPmdCoeff = false;
            double pmdCoeffFailValue = 0;

            XmlDocument thresholddoc = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().GetProjectTemplate(preDefinedThresholdPath);
            XmlNode rootchildnode = thresholddoc.DocumentElement;
            // Reset before parsing, so every item built below carries the Custom identifier.
            ThresholdIdentifier = Resources.Custom;
            if (rootchildnode != null && rootchildnode.Name.ToLower() == "project")
            {
                ParseProjectNode(thresholdList, ref pmdName, ref isApplyPmd, ref pmdFailValue, ref pmdCoeffName, ref isApplyPmdCoeff, ref pmdCoeffFailValue, thresholddoc);
            }
            else
            {
                ParseNonProjectNode(thresholdList, ref pmdName, ref isApplyPmd, ref pmdFailValue, ref pmdCoeffName, ref isApplyPmdCoeff, ref pmdCoeffFailValue, thresholddoc);
            }
            
            return thresholdList;
        }

        /// <summary>
        /// This method parse the predefined Non Project node.
        /// </summary>
        private static void ParseNonProjectNode(ThresholdItemCollection thresholdList, ref string pmdName, 
                                                ref bool isApplyPmd, ref double pmdFailValue, ref string pmdCoeffName, 
                                                ref bool isApplyPmdCoeff, ref double pmdCoeffFailValue, XmlDocument thresholddoc)
        {
            // Expects a PMD element whose first child is the PMD limit and whose second child is
            // the coefficient. In each, the apply value is at sub-index 0 and the fail value at
            // sub-index 1, all read by position rather than by name. The defaults come from the
            // existing Pmd and PmdCoeff, and the statics are not changed.
            XmlNode pmdPlugNode = thresholddoc.DocumentElement.SelectSingleNode("PMD");
            pmdName = pmdPlugNode.ChildNodes[0].Name;
            bool.TryParse(pmdPlugNode.ChildNodes[0].ChildNodes[0].InnerText, out isApplyPmd);
            if (pmdPlugNode.ChildNodes[0].ChildNodes[1].InnerText != null)
            {
                double.TryParse(pmdPlugNode.ChildNodes[0].ChildNodes[1].InnerText, out pmdFailValue);
            }

            ThresholdItem pmd = new ThresholdItem(Resource.PMDName, ThresholdIdentifier, new Field(string.Empty, isApplyPmd, Pmd.IsApply.DefaultValue),
                                           new RangeField(string.Empty, string.Empty, pmdFailValue, "ps", 3,
                                                          ValueRange.Pmd.MinAllowedValue,
                                                          ValueRange.Pmd.MaxAllowedValue,
                                                          Pmd.FailValue.DefaultValue),
                                                null, null, ThresholdComparator.GreaterThen, ThresholdType.Basic);

            thresholdList.Add(pmd);

            pmdCoeffName = pmdPlugNode.ChildNodes[1].Name;
            bool.TryParse(pmdPlugNode.ChildNodes[1].ChildNodes[0].InnerText, out isApplyPmdCoeff);
            double.TryParse(pmdPlugNode.ChildNodes[1].ChildNodes[1].InnerText, out pmdCoeffFailValue);

            ThresholdItem pmdCoefficient = new ThresholdItem(Resource.pmdCoefficient, ThresholdIdentifier,new Field(string.Empty, isApplyPmdCoeff, PmdCoeff.IsApply.DefaultValue),
                                                  new RangeField(string.Empty, string.Empty, pmdCoeffFailValue, "ps/km^1/2", 4,
                                                                 ValueRange.PmdCoefficient.MinAllowedValue,
                                                                 ValueRange.PmdCoefficient.MaxAllowedValue,
                                                                 PmdCoeff.FailValue.DefaultValue),
                                              null, null, ThresholdComparator.GreaterThen, ThresholdType.Basic);
            thresholdList.Add(pmdCoefficient);
        }

        /// <summary>
        /// This method parse the predefined project node.
        /// </summary>
        private static void ParseProjectNode(ThresholdItemCollection thresholdList, ref string pmdName, ref bool isApplyPmd,
                                        ref double pmdFailValue, ref string pmdCoeffName, ref bool isApplyPmdCoeff,
                                        ref double pmdCoeffFailValue, XmlDocument thresholddoc)
        {
            // Reads the layout that GetPmdProjectProperties writes, by position. Unlike the other
            // builders, it uses the parsed values as the defaults too. Example: ApplyPMD True and
            // PMD 0.5 give IsApply true with default true, and FailValue 0.5 with default 0.5.
            XmlNode pmdPlugNode = thresholddoc.DocumentElement.SelectSingleNode("Pmd");

            pmdName = pmdPlugNode.ChildNodes[1].Name;
            bool.TryParse(pmdPlugNode.ChildNodes[0].InnerText, out isApplyPmd);
            if (pmdPlugNode.ChildNodes[1].InnerText != null)
            {
                double.TryParse(pmdPlugNode.ChildNodes[1].InnerText, out pmdFailValue);
            }

            Pmd = new ThresholdItem(Resource.PMDName, ThresholdIdentifier, new Field(string.Empty, isApplyPmd, isApplyPmd),
                                           new RangeField(string.Empty, string.Empty, pmdFailValue, "ps", 3,
                                                          ValueRange.Pmd.MinAllowedValue,
                                                          ValueRange.Pmd.MaxAllowedValue,
                                                          pmdFailValue),
                                                null, null, ThresholdComparator.GreaterThen, ThresholdType.Basic);

            // The same instance becomes both the static Pmd and the first list entry.
            thresholdList.Add(Pmd);
            
            pmdCoeffName = pmdPlugNode.ChildNodes[4].Name;
            // Index 3 holds pmdDelayCoeffList and is skipped; the coefficient's apply flag and
            // value are at indexes 2 and 4.
            bool.TryParse(pmdPlugNode.ChildNodes[2].InnerText, out isApplyPmdCoeff);
            double.TryParse(pmdPlugNode.ChildNodes[4].InnerText, out pmdCoeffFailValue);

            PmdCoeff = new ThresholdItem(Resource.pmdCoefficient, ThresholdIdentifier, new Field(string.Empty, isApplyPmdCoeff, isApplyPmdCoeff),
                                                  new RangeField(string.Empty, string.Empty, pmdCoeffFailValue, "ps/km^1/2", 4,
                                                                 ValueRange.PmdCoefficient.MinAllowedValue,
                                                                 ValueRange.PmdCoefficient.MaxAllowedValue,
                                                                 pmdCoeffFailValue),
                                              null, null, ThresholdComparator.GreaterThen, ThresholdType.Basic);
            thresholdList.Add(PmdCoeff);
        }
        #endregion

        internal static void OnProjectPropertiesModified(object sender, EventArgs eventArgs)
        {
            // The handler attached in the static constructor runs along with any other
            // subscribers. The null-conditional call is harmless when there are none.
            ProjectPropertiesModified?.Invoke(sender, eventArgs);
        }
    }
}
