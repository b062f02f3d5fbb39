/*
 * Loads predefined FTTx power thresholds from XML files in a folder into two shared static stores.
 * One store is a dictionary keyed by each file's Identification text, and the other is a list of
 * those keys in load order. It also refreshes open measurements when project properties change.
 * GetPredefinedApplicationThresholds lists matching entries and parses each file, and every ONT,
 * OLT or Video child of the FTTx node becomes a maximum and a minimum power ThresholdItem.
 * GetSubNodeValues reads the Apply, Pass, Warning and Fail values for each category, and
 * GetWavelengthSuffix picks the resource suffix. The stores are public, static and settable, so
 * loading further folders adds to what earlier calls stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.PPM350C.DataStorageReader;
using Ralsanex.FastReporter.Products.ProductManagement;
using Ralsanex.FastReporter.Products.ProductManagement.ProductFeatures;
using Ralsanex.FastReporter.Ha.ProductServicesRepository;
using Ralsanex.FastReporter.Probe.ReportLogic.Probe.Default;


namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// All state is static, and both stores start empty; the loading code here only adds to them
    /// and never removes entries.
    /// </summary>
    internal static class PpmProjectSettings
    {
        static PpmProjectSettings()
        {
            // The static constructor runs before any outside code can subscribe, so this handler
            // is first in the invocation list and runs ahead of handlers added later.
            ProjectPropertiesModified += PpmProjectSettings_ProjectPropertiesModified;
        }

        public static event EventHandler ProjectPropertiesModified;
        public static Dictionary<string, ThresholdItemCollection> PredefinedThresholdsDictionary { get; set; } = new Dictionary<string, ThresholdItemCollection>();
        public static List<string> PredefinedThresholdNames { get; set; } = new List<string>();

        private static void PpmProjectSettings_ProjectPropertiesModified(object sender, EventArgs e)
        {
            // The service returned for IMeasurementWindowServices is cast to
            // IMeasurementSelectionService; if it does not implement that interface the cast
            // throws InvalidCastException and no measurement is refreshed.
            var openedMeasurements = ((ContractLayer.Interfaces.IMeasurementSelectionService)ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>())
                .OpenedMeasurements;
            // One Field tagged Threshold, with the tag text as both arguments, is built once and
            // the same instance is passed to every opened measurement's UpdateMeasurements.
            var field = new Field(ReportFieldTag.Threshold.ToString(), ReportFieldTag.Threshold.ToString());
            foreach (var measurement in openedMeasurements)
            {
                measurement.UpdateMeasurements(field);
            }
        }

        public static void GetPredefinedApplicationThresholds(string folderPath, string searchPattern)
        {
            // These locals are only scratch storage passed by ref down the call chain;
            // GetSubNodeValues overwrites them for each category before any ThresholdItem is
            // built, so their starting zeros never reach an item.
            double failValue = 0;
            bool defaultIsApply = false;
            double warningValue = 0;
            double passValue = 0;
            string[] listOfFiles = null;

            // A missing folder leaves listOfFiles null, and the method returns without touching
            // either store.
            if (Directory.Exists(folderPath))
            {
                // GetFileSystemEntries matches directories as well as files; a matching directory
                // makes XmlDocument.Load throw, and the loader's empty catch absorbs that.
                listOfFiles = Directory.GetFileSystemEntries(folderPath, searchPattern);
            }

            if (listOfFiles != null)
            {
                CreateThresholdItemCollectionFromPredefinedFttxThresholdFiles(ref failValue, ref defaultIsApply, ref warningValue,
                    ref passValue, listOfFiles);
            }
        }

        private static void CreateThresholdItemCollectionFromPredefinedFttxThresholdFiles(ref double failValue, ref bool defaultIsApply,
            ref double warningValue, ref double passValue, string[] listOfFiles)
        {
            // Each file gets a fresh XmlDocument and a fresh collection, so thresholds from one
            // file never mix into another file's entry.
            foreach (var file in listOfFiles)
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Load failures such as malformed XML or access errors are swallowed so that one
                // bad entry does not stop the loop over the remaining files.
                try
                {
                    xmlDoc.Load(file);
                }
                catch
                {
                }
                ThresholdItemCollection tresholdCollection = new ThresholdItemCollection();
                XmlNode xmlRootNode = xmlDoc.DocumentElement;
                if (xmlRootNode != null)
                {
                    // Only a direct child of the root named FTTx is read, and SelectSingleNode
                    // returns the first match, so a file with several FTTx nodes contributes only
                    // the first one; a file without one adds nothing.
                    XmlNode xmlFttxNode = xmlRootNode.SelectSingleNode(@"FTTx");
                    if (xmlFttxNode != null)
                    {

                        CreateThresholdItemCollectionFromPredefinedThresholdFile(ref failValue, ref defaultIsApply, ref warningValue,
                            ref passValue, tresholdCollection, xmlFttxNode);
                    }
                }
            }
        }

        /// <summary>
        ///   Reads the ONT, OLT and video power thresholds of an FTTx node and registers them under its identification
        /// </summary>
        private static void CreateThresholdItemCollectionFromPredefinedThresholdFile(ref double failValue, ref bool defaultIsApply,
         ref double warningValue, ref double passValue, ThresholdItemCollection thresholdCollection, XmlNode fttxNode)
        {
            // Children are matched by exact, case-sensitive element name; unknown names and
            // non-element nodes such as comments fall through the switch. A category that appears
            // twice adds another pair of items. For example, an FTTx node with ONT then Video
            // children yields four items in this order: ONT max, ONT min, Video max, Video min.
            XmlNodeList categoryList = fttxNode.ChildNodes;

            if (categoryList.Count > 0)
            {
                foreach (XmlNode category in categoryList)
                {
                    string categoryName = category.Name;
                    switch (categoryName)
                    {
                        case "ONT":

                            GetSubNodeValues(category, out defaultIsApply, out passValue, out warningValue, out failValue);
                            ThresholdItem maximumThresholdItem = createOntMaximumPowerThresholdItem(defaultIsApply, passValue);
                            ThresholdItem minimumThresholdItem = createOntMinimumPowerThresholdItem(failValue, defaultIsApply, warningValue);

                            thresholdCollection.Add(maximumThresholdItem);
                            thresholdCollection.Add(minimumThresholdItem);

                            break;
                        case "OLT":
                            GetSubNodeValues(category, out defaultIsApply, out passValue, out warningValue, out failValue);
                            ThresholdItem oltMaximumThresholdItem = CreateOltMaximumPowerThresholdItem(defaultIsApply, passValue);
                            ThresholdItem oltMinimumThresholdItem = CreateOltMinimumPowerThresholdItem(failValue, defaultIsApply, warningValue);

                            thresholdCollection.Add(oltMaximumThresholdItem);
                            thresholdCollection.Add(oltMinimumThresholdItem);
                            break;
                        case "Video":
                            GetSubNodeValues(category, out defaultIsApply, out passValue, out warningValue, out failValue);
                            ThresholdItem videoMaximumThresholdItem = CreateVideoMaximumPowerThresholdItem(defaultIsApply, passValue);
                            ThresholdItem videoMinimumThresholdItem = CreateVideoMinimumPowerThresholdItem(failValue, defaultIsApply, warningValue);

                            thresholdCollection.Add(videoMaximumThresholdItem);
                            thresholdCollection.Add(videoMinimumThresholdItem);
                            break;
                    }
                }
            }
            // The identification is read after the categories, so a file without it still has its
            // collection built, but nothing is stored. The first file loaded with a given text
            // wins and later duplicates are dropped, which keeps the names list in step with the
            // dictionary keys. InnerText is used verbatim with no trimming, so "A " and "A" are
            // distinct keys.
            XmlNode identificationNode = fttxNode.SelectSingleNode(@"Identification");
            if (identificationNode != null)
            {
                var key = identificationNode.InnerText;
                if (!PredefinedThresholdsDictionary.ContainsKey(key))
                {
                    PredefinedThresholdsDictionary.Add(key, thresholdCollection);
                    PredefinedThresholdNames.Add(key);
                }
            }
        }

        /// <summary>
        ///  <para>
        ///   This creates threshold item for video minimum power
        ///  </para>
        /// </summary>
        private static ThresholdItem CreateVideoMinimumPowerThresholdItem(double failValue, bool defaultIsApply, double warningValue)
        {
            // Minimum-power items take their fail and warning values from the node's Fail and
            // Warning children, with bounds from ValueRange.PpmMinimumPower. Here the fail field
            // passes -45 as its last argument and the warning field passes NaN.
            RangeField failValueField = new RangeField(ReportFieldTag.FailMinPower.ToString(), failValue, "dBm",
                         3, ValueRange.PpmMinimumPower.MinAllowedValue,
                         ValueRange.PpmMinimumPower.MaxAllowedValue, -45d);
            RangeField warningValueField = new RangeField(ReportFieldTag.WarningMinPower.ToString(), warningValue,
            "dBm", 3,
            ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, double.NaN);
            Field isApplyField = new Field("Is Apply", defaultIsApply, true);

            return new ThresholdItem(Resource.MinimumPower, "ONT", isApplyField, failValueField, warningValueField,
                Convert.ToDouble(Constants.Video[0]), ThresholdComparator.LessThen, ThresholdType.Basic, false, GetWavelengthSuffix(MeasureType.Video));
        }

        /// <summary>
        /// create threshold item for video maximum power
        /// </summary>
        private static ThresholdItem CreateVideoMaximumPowerThresholdItem(bool defaultIsApply, double passValue)
        {
            // For maximum-power items the XML Pass value becomes the FailMaxPower field, compared
            // with GreaterThen. The warning field is built from NaN rather than from any XML
            // value.
            RangeField failValueField = new RangeField(ReportFieldTag.FailMaxPower.ToString(), passValue, "dBm", 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, 15d);
            RangeField warningValueField = new RangeField(ReportFieldTag.WarningMinPower.ToString(), double.NaN, "dBm", 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, double.NaN);
            Field isApplyField = new Field("Is Apply", defaultIsApply, true);

            return new ThresholdItem(Resource.MaximumPower, "ONT", isApplyField, failValueField, warningValueField,
                Convert.ToDouble(Constants.Video[0]), ThresholdComparator.GreaterThen, ThresholdType.Basic, false, GetWavelengthSuffix(MeasureType.Video));
        }

        /// <summary>
        /// create threshold item for olt minimum power
        /// </summary>
        private static ThresholdItem CreateOltMinimumPowerThresholdItem(double failValue, bool defaultIsApply, double warningValue)
        {
            // Same shape as the video minimum item, but the wavelength and suffix come from the
            // Downstream measure type, and the warning field's last argument is 0 instead of NaN.
            RangeField failValueField = new RangeField(ReportFieldTag.FailMinPower.ToString(), failValue, "dBm",
                     3, ValueRange.PpmMinimumPower.MinAllowedValue,
                     ValueRange.PpmMinimumPower.MaxAllowedValue, -45d);
            RangeField warningValueField = new RangeField(ReportFieldTag.WarningMinPower.ToString(), warningValue,
                "dBm", 3,
                ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue,
                0d);
            Field isApplyField = new Field("Is Apply", defaultIsApply, true);

            return new ThresholdItem(Resource.MinimumPower, "ONT", isApplyField, failValueField, warningValueField,
                Convert.ToDouble(Constants.Downstream[0]), ThresholdComparator.LessThen, ThresholdType.Basic, false, GetWavelengthSuffix(MeasureType.Downstream));
        }

        /// <summary>
        ///  <para>
        ///   This creates threshold item for olt maximum power
        ///  </para>
        /// </summary>
        private static ThresholdItem CreateOltMaximumPowerThresholdItem(bool defaultIsApply, double passValue)
        {
            // The OLT node's Pass value feeds the FailMaxPower field, with 15 as the last
            // argument; the wavelength and suffix use Downstream.
            RangeField failValueField = new RangeField(ReportFieldTag.FailMaxPower.ToString(), passValue, "dBm",
             3, ValueRange.PpmMinimumPower.MinAllowedValue,
             ValueRange.PpmMinimumPower.MaxAllowedValue, 15d);
            RangeField warningValueField = new RangeField(ReportFieldTag.WarningMinPower.ToString(), double.NaN,
                "dBm", 3,
                ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue,
                0d);
            Field isApplyField = new Field("Is Apply", defaultIsApply, true);

            return new ThresholdItem(Resource.MaximumPower, "ONT", isApplyField, failValueField, warningValueField,
                Convert.ToDouble(Constants.Downstream[0]), ThresholdComparator.GreaterThen, ThresholdType.Basic, false, GetWavelengthSuffix(MeasureType.Downstream));
        }

        /// <summary>
        ///  <para>
        ///   This creates threshold item for ont minimum power
        ///  </para>
        /// </summary>
        private static ThresholdItem createOntMinimumPowerThresholdItem(double failValue, bool defaultIsApply, double warningValue)
        {
            // ONT items use the Upstream measure type for wavelength and suffix. For example, an
            // ONT node with Fail -28 and Warning -27 yields a LessThen item with fail field -28
            // and warning field -27.
            var failValueField = new RangeField(ReportFieldTag.FailMinPower.ToString(), failValue, "dBm",
                3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, -45d);
            var warningValueField = new RangeField(ReportFieldTag.WarningMinPower.ToString(), warningValue, "dBm",
                3, ValueRange.PpmMinimumPower.MinAllowedValue,
                ValueRange.PpmMinimumPower.MaxAllowedValue, 0d);
            var isApplyField = new Field("Is Apply", defaultIsApply, true);

            return new ThresholdItem(Resource.MinimumPower, "ONT", isApplyField, failValueField, warningValueField, Convert.ToDouble(Constants.Upstream[0]), ThresholdComparator.LessThen, ThresholdType.Basic, false, GetWavelengthSuffix(MeasureType.Upstream));
        }

        /// <summary>
        /// <para>
        /// This creates threshold item for ont maximum power
        /// </para>
        /// </summary>
        private static ThresholdItem createOntMaximumPowerThresholdItem(bool defaultIsApply, double passValue)
        {
            // Mirrors the other maximum items: Pass feeds FailMaxPower with 15 as the last
            // argument, and Upstream supplies the wavelength and suffix.
            RangeField failValueField = new RangeField(ReportFieldTag.FailMaxPower.ToString(), passValue, "dBm",
                3, ValueRange.PpmMinimumPower.MinAllowedValue,
                ValueRange.PpmMinimumPower.MaxAllowedValue, 15d);
            RangeField warningValueField = new RangeField(ReportFieldTag.WarningMinPower.ToString(), double.NaN,
                "dBm", 3, ValueRange.PpmMinimumPower.MinAllowedValue,
                ValueRange.PpmMinimumPower.MaxAllowedValue, double.NaN);
            Field isApplyField = new Field("Is Apply", defaultIsApply, true);

            return new ThresholdItem(Resource.MaximumPower, "ONT", isApplyField, failValueField, warningValueField,
                Convert.ToDouble(Constants.Upstream[0]), ThresholdComparator.GreaterThen, ThresholdType.Basic, false, GetWavelengthSuffix(MeasureType.Upstream));
        }

        /// <summary>
        /// <para>
        /// This gets the values Apply, Pass, Warning and Fail
        /// </para>
        /// </summary>
        private static void GetSubNodeValues(XmlNode node, out bool defaultIsApply, out double defaultPassValue, out double defaultWarningValue, out double defaultFailValue)
        {
            // These defaults apply when a sub-node is absent: Apply true and all numbers 0. For
            // example, an ONT node holding only a Pass child with text 3 gives Apply true, pass 3,
            // warning 0 and fail 0.
            defaultIsApply = true;
            defaultFailValue = 0;
            defaultPassValue = 0;
            defaultWarningValue = 0;

            // Enumerating the node walks its direct children; a repeated sub-node overwrites the
            // earlier value, so the last one in document order wins.
            foreach (XmlNode subNode in node)
            {
                switch (subNode.Name)
                {
                    case "Apply":
                        // bool.TryParse writes false on failure. Any Apply text other than true or
                        // false (ignoring case and surrounding white space) therefore switches the
                        // item off instead of keeping the true default; for example, "1" gives
                        // false.
                        bool.TryParse(subNode.InnerText, out defaultIsApply);
                        break;
                    case "Pass":
                        // double.TryParse writes 0 on failure and parses with the current
                        // culture's number format, so the decimal separator in the file has to
                        // suit the culture the program runs under.
                        double.TryParse(subNode.InnerText, out defaultPassValue);
                        break;
                    case "Warning":
                        double.TryParse(subNode.InnerText, out defaultWarningValue);
                        break;
                    case "Fail":
                        double.TryParse(subNode.InnerText, out defaultFailValue);
                        break;
                }
            }
        }

        /// <summary>
        ///  <para>
        ///   Gets the wavelength suffix based on the measure type
        ///  </para>
        /// </summary>
        private static string GetWavelengthSuffix(MeasureType ppmMeasureType)
        {
            // Any measure type other than the three listed leaves the suffix as an empty string.
            var wavelengthSuffix = string.Empty;
            switch (ppmMeasureType)
            {
                case MeasureType.Downstream:
                    wavelengthSuffix = Resource.DownstreamSuffix;
                    break;
                case MeasureType.Upstream:
                    wavelengthSuffix = Resource.UpstreamSuffix;
                    break;
                case MeasureType.Video:
                    wavelengthSuffix = Resource.VideoSuffix;
                    break;
            }
            return wavelengthSuffix;
        }
    }
}
