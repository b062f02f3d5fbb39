/*
 * Holds process-wide OLTS threshold and project settings in one static class and computes
 * pass/fail verdicts for loss and ORL readings. The static constructor fills the supported
 * measurement list, creates the shared OltsProperties instance, builds the fixed placeholder and
 * default threshold sets, and records the starting threshold choice. Reading
 * PredefinedThresholdsDictionary or calling InitCustomThresholds rebuilds the custom threshold set
 * each time from the per-wavelength lists held in OltsProperties. The class subscribes its own
 * handler to ProjectPropertiesApplied. When OnProjectPropertiesApplied raises the event, that
 * handler re-evaluates every open OLTS measurement, recomputes OLTS and job file statuses, and
 * refreshes the table, threshold and window views for the current selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts.Classes;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.Oltsx;
using Ralsanex.Kernos;
using Ralsanex.Umm;
using Ralsanex.FastReporter.Olts;
using Ralsanex.Olts.Cidm;
using Ralsanex.Oltsx.OltsCore;
using Ralsanex.Oltsx.OltsCore.Enums;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// OLTS Project Properties setting
    /// </summary>
    internal static class OltsProjectPropertiesSetting
    {
        /// <summary>
        /// List of supported measurements
        /// </summary>
        public static List<MeasureType> OltsSupportedMeasurement { get; } = new List<MeasureType>();
        /// <summary>
        /// Three placeholder items for max loss, max loss per km and ORL, built once in the static
        /// constructor. The same instance is returned under the NoneThreshold key and, when the
        /// custom set is empty, under the Custom key as well.
        /// </summary>
        public static ThresholdItemCollection NoneThresholdsItems { get; } = new ThresholdItemCollection();
        /// <summary>
        /// The same collection instance is cleared and refilled with clones on every rebuild, so a
        /// caller holding a reference to it sees its contents change.
        /// </summary>
        public static ThresholdItemCollection CustomPredefinedThresholds { get; } = new ThresholdItemCollection();
        /// <summary>
        /// Keyed by threshold identifier. Each rebuild leaves exactly two entries in it, Custom and
        /// NoneThreshold.
        /// </summary>
        private static Dictionary<string, ThresholdItemCollection> predefinedThresholdsDictionary = new Dictionary<string, ThresholdItemCollection>();
        /// <summary>
        /// Built once in the static constructor and never rebuilt by this class.
        /// </summary>
        public static ThresholdItemCollection DefaultThresholds { get; } = new ThresholdItemCollection();

        /// <summary>
        /// Captured from OltsProperties in the static constructor. The live value is read and
        /// written through PredefinedThresholdName.
        /// </summary>
        public static string OriginalPredefinedThreshold { get; set; }

        /// <summary>
        /// Captured in the static constructor. The live flag is read and written through
        /// IsApplicationThresholdApplied.
        /// </summary>
        public static bool OriginalAppliedThreshold { get; set; }

        /// <summary>
        /// OLTS Project Properties location
        /// </summary>
        public static Point OltsPropertiesLocation = new Point();

        /// <summary>
        /// A single instance from CreateInstance. Every threshold getter and setter in this class
        /// reads and writes through it.
        /// </summary>
        private static readonly OltsProperties OltsProperties;
        public static ResourceManager CommonResourceManager { get; }


        /// <summary>
        /// OLTS Properties Applied Event
        /// </summary>
        public static event EventHandler ProjectPropertiesApplied;

        /// <summary>
        /// Static constructor
        /// </summary>
        static OltsProjectPropertiesSetting()
        {
            // The supported list is filled before anything else. OltsProperties must exist before
            // the threshold identifier and application flag are copied below.
            InitSupportedMeasurementTypes();
            // The static constructor runs before any outside code can subscribe to this event, so
            // this handler is always the first subscriber.
            ProjectPropertiesApplied += OltsProjectPropertiesSetting_ProjectPropertiesApplied;
            OltsProperties = OltsProperties.CreateInstance();
            CommonResourceManager = ServiceRepository.FastReporterHaService.GetService<ResourceManager>();
            BuildNonePredefinedThresholdItem();
            BuildDefaultThreshold();
            OriginalAppliedThreshold = OltsProperties.UseApplicationThreshold;
            OriginalPredefinedThreshold = OltsProperties.ThresholdIdentifier;

            // IsProjectSupported is get-only, so this constructor is the only place it can be set.
            // It stays false unless the feature controller reports project support.
            if (ServiceRepository.FastReporterHaService.GetService<FeatureController>().SupportProject == true)
                IsProjectSupported = true;
        }

        private static void InitSupportedMeasurementTypes()
        {
            // Entries are added in a fixed order: insertion loss, PM, ORL, connector, upstream
            // loss, downstream loss.
            OltsSupportedMeasurement.Add(MeasureType.InsertionLoss);
            // Power meter readings (195's PMMeasure) are of type PM; InitMeasurements lists those in dB.
            OltsSupportedMeasurement.Add(MeasureType.PM);
            OltsSupportedMeasurement.Add(MeasureType.ORL);

            OltsSupportedMeasurement.Add(MeasureType.Connector);

            OltsSupportedMeasurement.Add(MeasureType.UpstreamLoss);
            OltsSupportedMeasurement.Add(MeasureType.DownstreamLoss);
        }

        public static string PredefinedThresholdName
        {
            // Reads and writes the identifier directly on the shared OltsProperties.
            // GetPredefinedThresholds compares this same identifier against Resource.Custom.
            get { return OltsProperties.ThresholdIdentifier; }
            set { OltsProperties.ThresholdIdentifier = value; }
        }

        /// <summary>
        /// Runs the same rebuild as the PredefinedThresholdsDictionary getter but does not return
        /// the dictionary.
        /// </summary>
        public static void InitCustomThresholds()
        {
            GetPredefinedThresholds(OltsProperties.ThresholdsList);
        }

        public static Dictionary<string, ThresholdItemCollection> PredefinedThresholdsDictionary
        {
            get
            {
                // Each read clears and rebuilds both the dictionary and CustomPredefinedThresholds
                // from the current OltsProperties lists.
                GetPredefinedThresholds(OltsProperties.ThresholdsList);
                return predefinedThresholdsDictionary;
            }
        }

        private static void GetPredefinedThresholds(Dictionary<double, ThresholdItemCollection> waveLengthPredefinedThresholds)
        {
            // Clearing first lets the two Add calls below run on every rebuild without throwing
            // for duplicate keys.
            predefinedThresholdsDictionary.Clear();
            CustomPredefinedThresholds.Clear();

            // Items from every wavelength are flattened into one collection, in dictionary
            // enumeration order. Each item is cloned, so later edits to the custom set do not
            // change the lists held by OltsProperties.
            foreach (double wavelength in waveLengthPredefinedThresholds.Keys)
            {
                foreach (ThresholdItem thresholditem in waveLengthPredefinedThresholds[wavelength])
                {
                    CustomPredefinedThresholds.Add(thresholditem.Clone());
                }
            }

            // When Custom is selected but no custom items exist, the Custom key points to the same
            // placeholder set as the NoneThreshold key.
            if ((OltsProperties.ThresholdIdentifier == Resource.Custom)
                && (CustomPredefinedThresholds.Count == 0))
            {
                predefinedThresholdsDictionary.Add(Resource.Custom, NoneThresholdsItems);
            }
            else
            {
                predefinedThresholdsDictionary.Add(Resource.Custom, CustomPredefinedThresholds);
            }
            predefinedThresholdsDictionary.Add(Resource.NoneThreshold, NoneThresholdsItems);
        }

        /// <summary>
        /// Builds a custom item from XML attribute text parsed with the current culture. A fail
        /// value that does not parse leaves dFailValue at 0, because TryParse writes 0 on failure.
        /// An apply flag that does not parse gives false.
        /// </summary>
        private static ThresholdItem BuildPredefinedThresholdItem(double waveLength, string rangeName, XmlAttribute isApply, XmlAttribute failValue, string powerUnit, double minValue, string predefinedThresholdName, ThresholdComparator thresholdComparator)
        {
            double dFailValue = double.NaN; 
            double.TryParse(failValue.Value, out dFailValue);
            bool bIsApply = false;
            bool.TryParse(isApply.Value, out bIsApply);
            // The parsed fail value fills the value argument and both trailing arguments. The
            // precision is 3 and minValue is passed between them.
            RangeField thresholdFailValue = new RangeField(rangeName, dFailValue, powerUnit, 3, minValue, dFailValue, dFailValue); 
            Field isApplyField = new Field("IsApply", bIsApply, bIsApply);

            return new ThresholdItem(rangeName, Resource.Custom, isApplyField, thresholdFailValue, null,
                waveLength, thresholdComparator, default(ThresholdType), false);
        }

        private static void BuildNonePredefinedThresholdItem()
        {
            // Each placeholder has empty names, NaN numbers and an apply flag of false. The three
            // placeholders differ only in their label and comparator.
            Field isApplyField = new Field(String.Empty, false, false);
            RangeField thresholdFailValue = new RangeField(String.Empty, String.Empty, null, String.Empty, 0, double.NaN, double.NaN, double.NaN);
            ThresholdItem thresholdItem = new ThresholdItem(Resource.MaxLoss, (Resource.NoneThreshold), isApplyField, thresholdFailValue, null,
                                              null, default(ThresholdComparator), default(ThresholdType), false);
            NoneThresholdsItems.Add(thresholdItem);

            isApplyField = new Field(String.Empty, false, false);
            thresholdFailValue = new RangeField(String.Empty, String.Empty, null, String.Empty, 0, double.NaN, double.NaN, double.NaN);
            thresholdItem = new ThresholdItem(Resource.MaxLossKm, Resource.NoneThreshold, isApplyField, thresholdFailValue, null,
                                              null, default(ThresholdComparator), default(ThresholdType), false);
            NoneThresholdsItems.Add(thresholdItem);

            isApplyField = new Field(String.Empty, false, false);
            thresholdFailValue = new RangeField(String.Empty, String.Empty, null, String.Empty, 0, double.NaN, double.NaN, double.NaN);
            // Only this ORL placeholder uses the LessThen comparator, matching the ORL default
            // item below.
            thresholdItem = new ThresholdItem(Resource.ORL, Resource.NoneThreshold, isApplyField, thresholdFailValue, null, 
                                              null, ThresholdComparator.LessThen, default(ThresholdType), false);
            NoneThresholdsItems.Add(thresholdItem);
        }

        private static void BuildDefaultThreshold()
        {
            // Max loss defaults to 60 dB, with -5 and 60 as the range arguments. It is applied,
            // has no wavelength (NaN) and uses the default comparator.
            RangeField thresholdFailValue = new RangeField(Resource.MaxLoss, 60, "dB", 3, -5, 60, 60);
            Field isApplyField = new Field("IsApply", true, true);
            ThresholdItem thresholditem = new ThresholdItem(Resource.MaxLoss, Resource.Custom, isApplyField, thresholdFailValue,
                                              null, double.NaN, default(ThresholdComparator), default(ThresholdType), false);
            DefaultThresholds.Add(thresholditem);

            // Loss per km uses the same 60 limit and range but in dB/km.
            thresholdFailValue = new RangeField(Resource.MaxLossKm, 60, "dB/km", 3, -5, 60, 60);
            isApplyField = new Field("IsApply", true, true);
            thresholditem = new ThresholdItem(Resource.MaxLossKm, Resource.Custom, isApplyField, thresholdFailValue,
                                              null, double.NaN, default(ThresholdComparator), default(ThresholdType), false);
            DefaultThresholds.Add(thresholditem);

            // ORL defaults to 50 dB within 0 to 60 and is compared with LessThen, unlike the two
            // loss items.
            thresholdFailValue = new RangeField(Resource.ORL, 50, "dB", 3, 0, 60, 50);
            isApplyField = new Field("IsApply", true, true);
            thresholditem = new ThresholdItem(Resource.ORL, Resource.Custom, isApplyField, thresholdFailValue,
                                              null, double.NaN, ThresholdComparator.LessThen, default(ThresholdType), false);
            DefaultThresholds.Add(thresholditem);
        }

        public static bool IsApplicationThresholdApplied
        {
            get { return OltsProperties.UseApplicationThreshold; }
            set { OltsProperties.UseApplicationThreshold = value; }
        }

        public static bool IsProjectSupported { get; }

        /// <summary>
        /// Set the job status based on the measurement status
        /// </summary>
        /// <param name="measurements">Source file informations</param>
        /// <returns>File Status</returns>
        public static Verdict SetFileStatus(List<IMeasurement> measurements)
        {
            // The loop starts at Unknown and the first Fail stops it at once. An Unknown entry
            // never changes the current value, because both branches below assign the value that
            // is already held. For example, [Unknown, Pass, Unknown] gives Pass, [Pass, Fail,
            // Pass] gives Fail, and an empty list gives Unknown.
            Verdict fileStatus = Verdict.Unknown;

            for (int measurementIndex = 0; measurementIndex < measurements.Count; measurementIndex++)
            {
                if (measurements[measurementIndex].Status == Verdict.Unknown)
                {
                    if (fileStatus == Verdict.Pass)
                    {
                        fileStatus = Verdict.Pass;
                    }
                    else
                    {
                        fileStatus = Verdict.Unknown;
                    }
                }
                else if (measurements[measurementIndex].Status == Verdict.Fail)
                {
                    fileStatus = Verdict.Fail;
                    break;
                }
                else if (measurements[measurementIndex].Status == Verdict.Pass)
                {
                    fileStatus = Verdict.Pass;
                }
            }
            return fileStatus;
        }

        internal static string GetDirectionString(string direction)
        {
            // Only an empty string maps to the Unknown direction name. Any other value, including
            // null, is returned unchanged.
            if (direction != string.Empty)
                return direction;
            return MeasurementDirection.Unknown.ToString();
        }

        /// <summary>
        /// Get Status
        /// </summary>
        /// <param name="status">Status</param>
        /// <returns>Pass/Fail String</returns>
        public static string GetStatus(Verdict status)
        {
            // Any verdict other than Fail or Pass maps to the Unknown resource text.
            switch (status)
            {
                case Verdict.Fail:
                    return Resource.StatusFail;

                case Verdict.Pass:
                    return Resource.StatusPass;

                default:
                    return Resource.Unknown;
            }
        }

        public static bool IsBatchProcessingSupported()
        {
            bool isSupported = true;
            // The check only runs when more than one measurement is selected. A single selection,
            // or a selected file type absent from the BatchProcessing map, leaves the result true.
            if (ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count > 1)
            {
                FeatureController fc = ServiceRepository.FastReporterHaService.GetService<FeatureController>();

                if (fc.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                    isSupported = fc.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
            }

            return isSupported;
        }

        public static Verdict CalculateOrlVerdict(double orlData, ThresholdItem orlThresholdItem)
        {
            Verdict orlVerdict = Verdict.Unknown;

            // The reading is rounded to two decimals, and the item's SignificantDigit is switched
            // to 2 for the comparison. Both sides are therefore compared at the same precision,
            // after which the digit is set back to 3.
            orlData = Math.Round(orlData, 2);

            // A null item, or a limit that does not parse or is NaN or infinite, leaves the
            // verdict Unknown.
            if (orlThresholdItem != null && IsValidThresholdValue(orlThresholdItem))
            {
                orlThresholdItem.FailValue.SignificantDigit = 2;

                orlVerdict = orlThresholdItem.GetVerdict(orlData);

                orlThresholdItem.FailValue.SignificantDigit = 3;
            }

            return orlVerdict;
        }

        public static Verdict CalculateLossVerdict(double lossData, double fiberLength, ThresholdItem lossThresholditem, ThresholdItem lossKmThresholditem)
        {
            Verdict lossVerdict = Verdict.Unknown;
            Verdict lossVerdictValue = Verdict.Unknown;
            Verdict lossVerdictKmValue = Verdict.Unknown;

            // Both checks use the reading rounded to two decimals. For example, 12.347 becomes
            // 12.35.
            lossData = Math.Round(lossData, 2);

            // The absolute-loss check. A Fail result here immediately sets the combined verdict to
            // Fail.
            if ((lossThresholditem != null) && IsValidThresholdValue(lossThresholditem))
            {
                lossThresholditem.FailValue.SignificantDigit = 2;
     
                lossVerdictValue = lossThresholditem.GetVerdict(lossData);

                lossThresholditem.FailValue.SignificantDigit = 3;

                if (lossVerdictValue == Verdict.Fail)
                {
                    lossVerdict = Verdict.Fail;
                }
            }

            // The per-km check runs only when the length is finite and nonzero after rounding,
            // and the item has a parseable limit.
            if (!double.IsNaN(fiberLength) && !double.IsInfinity(fiberLength) && (Math.Round(fiberLength, 3) != 0) && (lossKmThresholditem != null) && IsValidThresholdValue(lossKmThresholditem))
            {
                // The length is rounded to three decimals, as in the test above, so a length such
                // as 0.0004 km is skipped before any division by zero. For example, 12.35 over 2.5
                // km gives 4.94 per km, which is then compared against the per-km limit.
                fiberLength = Math.Round(fiberLength, 3);
                double loss = Math.Round((lossData / fiberLength), 2);

                lossKmThresholditem.FailValue.SignificantDigit = 2;

                lossVerdictKmValue = lossKmThresholditem.GetVerdict(loss);

                lossKmThresholditem.FailValue.SignificantDigit = 3;

                if (lossVerdictKmValue == Verdict.Fail)
                {
                    lossVerdict = Verdict.Fail;
                }
            }
            // Pass needs at least one Pass and no Fail. Pass with Unknown in either order gives
            // Pass. If either check failed, lossVerdict is already Fail and none of these branches
            // changes it. If both are Unknown, the result stays Unknown.
            if ((lossVerdictValue == Verdict.Pass) && (lossVerdictKmValue == Verdict.Pass))
            {
                lossVerdict = Verdict.Pass;
            }
            else if ((lossVerdictValue == Verdict.Pass) && (lossVerdictKmValue == Verdict.Unknown))
            {
                lossVerdict = Verdict.Pass;
            }
            else if ((lossVerdictValue == Verdict.Unknown) && (lossVerdictKmValue == Verdict.Pass))
            {
                lossVerdict = Verdict.Pass;
            }
            return lossVerdict;
        }

        private static bool IsValidThresholdValue(ThresholdItem thresholditem)
        {
            bool isValid = true;

            double threshold = double.NaN;
            // The limit is parsed from its text form using the current culture. A failed parse, or
            // a parsed NaN or infinity, makes the item invalid, so callers then skip the check.
            if (!double.TryParse(thresholditem.FailValue.Value.ToString(), out threshold))
            {
                threshold = double.NaN;
            }
            if (double.IsNaN(threshold) || double.IsInfinity(threshold))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Raise when Project properties applied event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        internal static void OnProjectPropertiesApplied(object sender, EventArgs eventArgs)
        {
            // Because the static constructor subscribes the class's own handler, the event is
            // non-null once the class is initialized, unless that handler is removed.
            if (null != ProjectPropertiesApplied)
            {
                ProjectPropertiesApplied(sender, eventArgs);
            }
        }

        private static void OltsProjectPropertiesSetting_ProjectPropertiesApplied(object sender, EventArgs eventArgs)
        {
            IMeasurementWindowServices measurementWindowService = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            List<IMeasurement> allopenedMeasurements = measurementWindowService.OpenedMeasurements;

            // Passed to UpdateMeasurements on each OLTS measurement, so that measurement
            // recomputes its results against the newly applied threshold.
            Field appliedThresholdNameField = new Field("ApplicationThreshold", "Threshold");

            List<IMeasurement> oltsMeasurements = new List<IMeasurement>();

            bool oltsOpened = false;

            IFileWindowServices fileWindowService = ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>();
            List<ITestFile> allopenFiles = fileWindowService.OpenedFileList;
            List<ITestFile> oltsFiles = new List<ITestFile>();

            // This scan only decides whether the activity bar may be shown. It stops at the first
            // file whose type contains "OLTS".
            foreach (ITestFile file in allopenFiles)
            {
                if (file.FileType.Contains("OLTS"))
                {
                    oltsOpened = true;
                    break;
                }
            }

            ActivityBar bar = null;
            // The bar appears only when an OLTS file is open and more than 50 measurements are
            // open in total. The finally block closes it even if an update throws.
            if (oltsOpened && allopenedMeasurements.Count > 50)
            {

                bar = new ActivityBar(Resource.ActivityBarMsg);
            }
            try
            {

                // Update all the olts type measurements
                foreach (IMeasurement measurement in allopenedMeasurements)
                {
                    // Measurements whose TestFile is a BaseOltsFile are not re-evaluated here and
                    // are not added to oltsMeasurements, which later drives the measurement window
                    // update.
                    if (measurement.MeasurementType == "OLTS" && !(measurement.TestFile is Ralsanex.FastReporter.Olts.BaseOltsFile))
                    {
                        oltsMeasurements.Add(measurement);
                        measurement.UpdateMeasurements(appliedThresholdNameField);
                    }
                }

                //Update status for olts file and job file only
                foreach (ITestFile file in allopenFiles)
                {
                    // File statuses are recomputed after the measurements have been updated, so
                    // they reflect the new thresholds. The "OLTS" match is a case-sensitive
                    // substring test, while "JOB" is compared case-insensitively.
                    if (file.FileType.Contains("OLTS") || file.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
                    {
                        oltsFiles.Add(file);
                        file.Status = SetFileStatus(file.Measurements);

                        file.FileWindowInfo.Status.Value = GetStatus(file.Status);
                    }
                }

                var iResultWindowServices = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();

                List<IMeasurement> selectedOltsMeasurements = new List<IMeasurement>();
                bool selectedOltsMeasurementsOpened = false;
                bool isFile = false;

                // Selected measurements of type OLTS, Loss or ORL are collected. isFile becomes
                // true if any of them belongs to a BaseOltsFile.
                foreach (IMeasurement selectedMeasurement in measurementWindowService.SelectedMeasurements)
                {
                    switch (selectedMeasurement.MeasurementType)
                    {
                        case "OLTS":
                        case "Loss":
                        case "ORL":
                            selectedOltsMeasurements.Add(selectedMeasurement);

                            if (selectedMeasurement.TestFile is BaseOltsFile)
                            {
                                isFile = true;
                            }

                            selectedOltsMeasurementsOpened = true;
                            break;

                        default:
                            break;
                    }
                }

                // Update Threshold Tab Page if OLTS Measurements are selected
                if (OltsFileProcessing.GetSelectedMeasurementsType(measurementWindowService.SelectedMeasurements) == SelectedMeasurementsType.OLTS)
                {
                    // The table page is only refreshed when the selection is classified as OLTS
                    // and holds at least one OLTS, Loss or ORL measurement.
                    if (selectedOltsMeasurementsOpened)
                    {
                        OltsTablePage oltsTablePage = (OltsTablePage)iResultWindowServices.GetTabPage("TablePage");
                        if (oltsTablePage != null)
                        {
                            oltsTablePage.UpdateOltsTabPage(selectedOltsMeasurements);
                        }
                    }
                    OltsThresholdTabPage thresholdPage = (OltsThresholdTabPage)iResultWindowServices.GetTabPage("OltsThresholdTabPage");
                    // The threshold page is skipped when any selected OLTS measurement belongs to
                    // a BaseOltsFile.
                    if (thresholdPage != null && !isFile && selectedOltsMeasurementsOpened)
                    {
                        thresholdPage.UpdateTabPage(measurementWindowService.SelectedMeasurements);
                        thresholdPage.Refresh();
                    }
                }

                // Update Measurement/File Window If Olts Measurements selected
                if (selectedOltsMeasurementsOpened)
                {
                    Field statusField = new Field("Status", CommonResourceManager.GetString("Status"));

                    List<Field> measurementFields = new List<Field>();
                    measurementFields.Add(statusField);

                    // All re-evaluated OLTS measurements and all OLTS and job files are pushed to
                    // the windows, not only the selected ones. This happens only when the
                    // selection contains an OLTS-type measurement.
                    measurementWindowService.UpdateMeasurementWindowInfo(oltsMeasurements, null);

                    fileWindowService.UpdateFileWindowInfo(oltsFiles);
                }
            }
            finally
            {
                // bar is non-null only when it was created above. It is closed and disposed here
                // whether or not the updates succeeded.
                if (bar != null)
                {
                    bar.Close();
                    bar.Dispose();
                }
            }
        }
    }
}
