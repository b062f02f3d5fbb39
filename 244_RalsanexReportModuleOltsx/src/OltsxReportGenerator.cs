/*
 * Turns a set of loss-test measurements, either passed in or loaded from raw bytes, into one or
 * more report files in PDF, XML, CSV or TXT form. GenerateReports first groups measurement keys:
 * for PDF, measures whose configuration, test units and thresholds encode to the same key string
 * share a group; every other format gets a single group. It then writes one file per non-empty
 * group, numbering extra files after the first. PDF and XML output both go through
 * OltsxFileBuilder with metadata taken from the group's last measure. Font choice for the PDF
 * depends on the report language and the platform model name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Mxp.Module.Oltsx;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Detection;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Report.Module.Common.Adapters;
using Ralsanex.Report.Module.Common.Providers;
using Ralsanex.Report.FoNet;
using System.Drawing.Text;
using System.Globalization;

namespace Ralsanex.Report.Module.Oltsx
{
    /// <summary>
    /// Holds the measures and report options given at construction; the grouping in reportKeys is
    /// built on the first GenerateReports call when none was supplied, then kept for later calls.
    /// </summary>
    public class OltsxReportGenerator
    {
        private readonly OltsData data;
        private readonly Unit distanceUnit;
        private readonly Unit referenceUnit;
        private readonly ReportFormat reportFormat;
        private readonly string userFileName;
        /// <summary>
        /// Null until supplied by a constructor or built by GenerateReports; after that, every call
        /// reuses the same grouping.
        /// </summary>
        private OltsxReportKeyCollection reportKeys;
        private readonly int manufacturerID;
        /// <summary>
        /// Optional; when present, position i is taken to be the key of data.Measures[i], which
        /// lets a measure be found by index instead of by a scan.
        /// </summary>
        private readonly List<string> allIndexedMeasureKeys;

        #region Constructors

        /// <summary>
        /// Byte-array shortcut that defaults to a dB reference unit, PDF output and manufacturer ID
        /// 0.
        /// </summary>
        public OltsxReportGenerator(byte[] rawData, Unit distanceUnit, string userFileName)
            : this(rawData, distanceUnit, Unit.dB, ReportFormat.PDF, userFileName, 0)
        {
        }

        public OltsxReportGenerator(byte[] rawData, Unit distanceUnit, Unit referenceUnit, string userFileName)
            : this(rawData, distanceUnit, referenceUnit, ReportFormat.PDF, userFileName, 0)
        {
        }

        /// <summary>
        /// Parses rawData into the measurement set; report keys and indexed keys start null, so
        /// grouping is computed later and lookups fall back to key scans.
        /// </summary>
        public OltsxReportGenerator(byte[] rawData, Unit distanceUnit, Unit referenceUnit, ReportFormat reportFormat, string userFileName, int manufacturerID)
        {
            this.distanceUnit = distanceUnit;
            this.referenceUnit = referenceUnit;
            this.reportFormat = reportFormat;
            this.userFileName = userFileName;
            reportKeys = null;
            allIndexedMeasureKeys = null;
            this.manufacturerID = manufacturerID;

            // Any failure while loading is rethrown as NotSupportedException, with the class name
            // as the message and the original error kept as the inner exception.
            try
            {
                using (MemoryStream stream = new MemoryStream(rawData))
                {
                    this.data = OltsStorage.Load(stream);
                    stream.Flush();
                }
            }
            catch (Exception ex)
            {
                throw new NotSupportedException(typeof(OltsxReportGenerator).ToString(), ex);
            }
        }

        public OltsxReportGenerator(OltsData data, Unit distanceUnit, string userFileName)
            : this(data, distanceUnit, Unit.dB, ReportFormat.PDF, userFileName, null, null, 0)
        {
        }

        public OltsxReportGenerator(OltsData data, Unit distanceUnit, Unit referenceUnit, string userFileName)
            : this(data, distanceUnit, referenceUnit, ReportFormat.PDF, userFileName, null, null, 0)
        {
        }

        public OltsxReportGenerator(OltsData data, Unit distanceUnit, Unit referenceUnit, string userFileName, OltsxReportKeyCollection reportKeys, List<string> allIndexedMeasureKeys)
            : this(data, distanceUnit, referenceUnit, ReportFormat.PDF, userFileName, reportKeys, allIndexedMeasureKeys, 0)
        {
        }

        /// <summary>
        /// Main overload for an already-loaded set; null reportKeys makes GenerateReports compute
        /// the grouping, and null allIndexedMeasureKeys forces lookups by scanning for a matching
        /// key.
        /// </summary>
        public OltsxReportGenerator(OltsData data, Unit distanceUnit, Unit referenceUnit, ReportFormat reportFormat, string userFileName, OltsxReportKeyCollection reportKeys, List<string> allIndexedMeasureKeys, int manufacturerID)
        {
            this.data = data;
            this.distanceUnit = distanceUnit;
            this.referenceUnit = referenceUnit;
            this.reportFormat = reportFormat;
            this.userFileName = userFileName;
            this.reportKeys = reportKeys;
            this.allIndexedMeasureKeys = allIndexedMeasureKeys;
            this.manufacturerID = manufacturerID;
        }

        #endregion

        /// <summary>
        /// Returns NoError without writing anything when no group was formed, for example when no
        /// measure has a test configuration; otherwise it returns the code FileErrorHandler.Save
        /// reports for the write.
        /// </summary>
        public FileErrorCode GenerateReports(string filePath)
        {
            if (reportKeys == null)
            {
                // PDF groups measures by a configuration key string, so it can produce several
                // files; every other format puts all qualifying measures into one "All" group.
                if (reportFormat == ReportFormat.PDF)
                {
                    reportKeys = CreateConsolidatedReportList();
                }
                else
                {
                    reportKeys = CreateSingleReportList();
                }
            }

            FileErrorCode result = FileErrorCode.NoError;
            if (reportKeys.Count > 0)
            {
                // Sends window messages before the memory-heavy generation; failures there are
                // ignored.
                MemoryUtil.ForceCompaction();
                result = FileErrorHandler.Save(() => GenerateReports(filePath, reportKeys));
            }

            return result;
        }

        /// <summary>
        /// Writes one file per non-empty group. The first uses filePath as given; later ones insert
        /// the running number before the extension, so "out.pdf" is followed by "out(2).pdf" and
        /// "out(3).pdf".
        /// </summary>
        private void GenerateReports(string filePath, OltsxReportKeyCollection reportKeys)
        {
            int index = 1;
            string pathWithoutExt = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));
            string ext = Path.GetExtension(filePath);
            foreach (OltsxReportKey reportKey in reportKeys)
            {
                // Null or empty groups are skipped without using up a number, so numbering stays
                // consecutive.
                if (reportKey != null && reportKey.MeasureKeys.Count > 0)
                {
                    string outputPath;
                    if (index == 1)
                        outputPath = filePath;
                    else
                        outputPath = pathWithoutExt + "(" + index + ")" + ext;

                    ++index;
                    if (reportFormat == ReportFormat.XML)
                    {
                        GenerateOneReportXml(outputPath, reportKey);
                    }
                    else if (reportFormat == ReportFormat.PDF)
                    {
                        GenerateOneReportPdf(outputPath, reportKey);
                    }
                    else if (reportFormat == ReportFormat.CSV || reportFormat == ReportFormat.TXT)
                    {
                        // The CSV/TXT writer is handed the whole measure list, not the group's
                        // keys; with the single "All" group this still produces one file.
                        OltsxReportCSVOrTXT csvOrTxtReport = new OltsxReportCSVOrTXT(reportFormat, distanceUnit);
                        csvOrTxtReport.GenerateOneReport(data.Measures, outputPath);
                    }
                }
            }
        }

        /// <summary>
        /// Expects the group's last key to resolve to a measure, because that measure's DateTime
        /// feeds the time-zone offset in the summary metadata.
        /// </summary>
        private void GenerateOneReportXml(string filePath, OltsxReportKey reportKey)
        {
            Measure measure = GetLastReportMeasurement(reportKey);

            byte[] summaryBytes = null;
            // Summary metadata for XML sets split measures to true and passes 10 as the field
            // flags, where the PDF path uses false and 4.
            using (var builder = new OltsxFileBuilder(data.Measures,
                                                      CreateSummaryMetadata(userFileName, measure, true, false, 10).AsDictionary(),
                                                      reportKey.MeasureKeysAsStringList,
                                                      allIndexedMeasureKeys,
                                                      reportKey.ActiveCertification))
            {
                summaryBytes = builder.GetSummary(new SplitMeasures(), null).Value;
            }

            // FileMode.Create replaces any existing file at this path.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
            {
                fileStream.Write(summaryBytes, 0, summaryBytes.Length);
            };
        }

        /// <summary>
        /// Builds the report data with OltsxFileBuilder, wraps it as artifacts, renders it through
        /// the FoNet generator, then writes only the PDF entry of the result.
        /// </summary>
        private void GenerateOneReportPdf(string filePath, OltsxReportKey reportKey)
        {
            Measure measure = GetLastReportMeasurement(reportKey);

            byte[] reportBytes = null;
            // The using chain is disposed in reverse order: provider, then aggregator, then
            // builder.
            using (var builder = new OltsxFileBuilder(data.Measures,
                                       CreateSummaryMetadata(userFileName, measure, false, false, 4).AsDictionary(),
                                       reportKey.MeasureKeysAsStringList,
                                       allIndexedMeasureKeys,
                                       reportKey.ActiveCertification))
            using (var aggregator = new ArtifactsAggregator(builder))
            using (var provider = new ArtifactsProvider(aggregator.Artifacts))
            {
                // Report metadata, such as time zone and font, comes from the group's last
                // measure; the group's earlier measures do not affect it.
                var metaData = CreateReportMetaData(reportKey.MeasureKeys[reportKey.MeasureKeys.Count - 1].Key);
                // Any non-zero manufacturer ID sets the customer logo to "noLogo".
                if (this.manufacturerID != 0)
                {
                    metaData.CustomerLogo = "noLogo";
                }
                var reportBuilder = new OltsxReportBuilder(metaData, new FoNetGenerator());
                string missingFonts;
                var generatedReports = reportBuilder.ProduceReport(provider, out missingFonts);
                // ProduceReport can return several outputs keyed by name; the one whose key ends
                // in "pdf" is picked.
                var generatedPdf = generatedReports.FirstOrDefault(x => x.Key.EndsWith("pdf"));
                reportBytes = generatedPdf.Value;
            }

            using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
            {
                fileStream.Write(reportBytes, 0, reportBytes.Length);
            };
        }

        /// <summary>
        /// Builds at most one group named "All". The first matching type cast decides how a measure
        /// is handled, and any measure without a test configuration is left out.
        /// </summary>
        private OltsxReportKeyCollection CreateSingleReportList()
        {
            var reportKeys = new OltsxReportKeyCollection();
            var reportKey = new OltsxReportKey("All");
            OltsTestConfiguration config = null;
            foreach (var measure in data.Measures)
            {
                var duplex = measure as OltsDuplexMeasurement;
                if (duplex != null)
                {
                    // For a duplex measure, only Fiber1's configuration is looked at, both for
                    // inclusion and for the certification flag.
                    config = duplex.Fiber1.TestConfiguration;
                    if (config != null)
                    {
                        reportKey.MeasureKeys.Add(new OltsxReportMeasureKey(duplex.Key, config.ActiveCertification));
                    }
                    continue;
                }

                var oneWay = measure as OltsMeasurement;
                if (oneWay != null)
                {
                    config = oneWay.TestConfiguration;
                    if (config != null)
                    {
                        reportKey.MeasureKeys.Add(new OltsxReportMeasureKey(oneWay.Key, config.ActiveCertification));
                    }
                    continue;
                }

                var orlManual = measure as OrlManualMeasurement;
                if (orlManual != null)
                {
                    if (orlManual.TestConfiguration != null)
                    {
                        // ORL and manual power-meter measures are always recorded with
                        // certification off.
                        reportKey.MeasureKeys.Add(new OltsxReportMeasureKey(orlManual.Key, false));
                    }
                    continue;
                }

                var powerMeter = measure as ManualMeasurement;
                if (powerMeter != null && powerMeter.TestConfiguration != null)
                {
                    reportKey.MeasureKeys.Add(new OltsxReportMeasureKey(powerMeter.Key, false));
                }
            }

            // Returns an empty collection rather than an empty group, so GenerateReports writes no
            // file.
            if (reportKey.MeasureKeys.Count > 0)
            {
                reportKeys.Add(reportKey);
            }

            return reportKeys;
        }

        /// <summary>
        /// Groups measures by the string from CreateReportKey. Groups keep the order in which their
        /// keys are first seen, and measures keep their order within each group. Measures for which
        /// the key is null or empty are not reported.
        /// </summary>
        private OltsxReportKeyCollection CreateConsolidatedReportList()
        {
            var reportKeys = new OltsxReportKeyCollection();
            string measureKey = null;
            string reportKeyAsString = null;
            bool activeCertification = false;
            foreach (var measure in data.Measures)
            {
                reportKeyAsString = CreateReportKey(measure, out measureKey, out activeCertification);
                if (!string.IsNullOrEmpty(reportKeyAsString))
                {
                    OltsxReportKey reportKey = null;
                    // A measure whose key matches an existing group joins it; otherwise a new
                    // group is appended.
                    if (!reportKeys.TryGetKey(reportKeyAsString, out reportKey))
                    {
                        reportKey = new OltsxReportKey(reportKeyAsString);
                        reportKeys.Add(reportKey);
                    }
                    reportKey.MeasureKeys.Add(new OltsxReportMeasureKey(measureKey, activeCertification));
                }
            }

            return reportKeys;
        }

        /// <summary>
        /// Encodes everything that must match for two measures to share a report: a type prefix,
        /// the serial numbers of units A and B, then configuration and threshold details. For
        /// example, a bidirectional duplex measure with units "S1" and "S2" gives "2_S1_S2_"
        /// followed by fiber types, connector count, splice count and loss formula, each separated
        /// by "_", and then the thresholds segment. A missing unit leaves an empty field, as in
        /// "3__S2_...". measureKey is filled even when null is returned, but callers ignore it in
        /// that case.
        /// </summary>
        private string CreateReportKey(Measure measure, out string measureKey, out bool activeCertification)
        {
            var sb = new StringBuilder();
            OltsTestConfiguration config = null;

            measureKey = null;
            activeCertification = false;
            var duplex = measure as OltsDuplexMeasurement;
            if (duplex != null)
            {
                measureKey = duplex.Key;
                var fiber1 = duplex.Fiber1;
                config = fiber1.TestConfiguration; 
                if (config != null)
                {
                    // Duplex measures split on whether bidirectional results exist, giving prefix
                    // "1" without them and "2" with them, so the two kinds are never merged.
                    if (!duplex.HasBidirResults())
                    {
                        sb.Append("1");
                    }
                    else
                    {
                        sb.Append("2");
                    }
                    sb.AppendFormat("_{0}_{1}", fiber1.UnitA != null ? fiber1.UnitA.SerialNumber : string.Empty, fiber1.UnitB != null ? fiber1.UnitB.SerialNumber : string.Empty);
                    sb.AppendFormat("_{0}_{1}_{2}", config.FiberTypes, config.NbConnectors, config.NbSplices);
                    sb.AppendFormat("_{0}", config.ResolvedBidirLossFormula);
                    sb.Append(CreateFastestThresholdsKey(config));
                    activeCertification = config.ActiveCertification;
                    return sb.ToString();
                }
                // A duplex measure whose Fiber1 has no configuration returns null, which keeps it
                // out of every group.
                return null;
            }

            var oneWay = measure as OltsMeasurement;
            if (oneWay != null)
            {
                measureKey = oneWay.Key;
                config = oneWay.TestConfiguration;
                if (config != null)
                {
                    sb.Append("3");
                    sb.AppendFormat("_{0}_{1}", oneWay.UnitA != null ? oneWay.UnitA.SerialNumber : string.Empty, oneWay.UnitB != null ? oneWay.UnitB.SerialNumber : string.Empty);
                    sb.AppendFormat("_{0}_{1}_{2}", config.FiberTypes, config.NbConnectors, config.NbSplices);
                    sb.AppendFormat("_{0}", config.ResolvedBidirLossFormula);
                    // One-way keys also carry the MainUnitCloserTo setting as its integer value,
                    // so runs from opposite ends stay apart.
                    sb.AppendFormat("_{0}", (int)config.MainUnitCloserTo);
                    sb.Append(CreateFastestThresholdsKey(config));
                    activeCertification = config.ActiveCertification;
                    return sb.ToString();
                }
                return null;
            }

            // ORL and manual measures both use prefix "4", so only their thresholds segments tell
            // them apart. An ORL measure without a configuration falls through to the manual check
            // below.
            var orlManual = measure as OrlManualMeasurement;
            if (orlManual != null)
            {
                measureKey = orlManual.Key;
                config = orlManual.TestConfiguration;
                if (config != null)
                {
                    sb.Append("4");
                    sb.AppendFormat("_{0}_{1}", orlManual.UnitA != null ? orlManual.UnitA.SerialNumber : string.Empty, orlManual.UnitB != null ? orlManual.UnitB.SerialNumber : string.Empty);
                    sb.Append(CreateORLThresholdsKey(config));
                    activeCertification = false;
                    return sb.ToString();
                }
            }

            var powerMeter = measure as ManualMeasurement;
            if (powerMeter != null)
            {
                measureKey = powerMeter.Key;
                config = powerMeter.TestConfiguration;
                if (config != null)
                {
                    sb.Append("4");
                    sb.AppendFormat("_{0}_{1}", powerMeter.UnitA != null ? powerMeter.UnitA.SerialNumber : string.Empty, powerMeter.UnitB != null ? powerMeter.UnitB.SerialNumber : string.Empty);
                    sb.Append(CreateOpmThresholdsKey(config));
                    activeCertification = false;
                    return sb.ToString();
                }
            }

            return null;
        }

        /// <summary>
        /// Encodes the first non-Standard threshold set as "_Key:", followed by its link-loss fail
        /// value (L, one decimal) and ORL fail value (O, two decimals). Custom fixed limits add F
        /// plus a W entry per wavelength, and custom dynamic limits add D, per-wavelength
        /// attenuation entries, and C, S, B and E connector and splice values. The key of each
        /// Standard set is then appended in key order.
        /// </summary>
        private string CreateFastestThresholdsKey(OltsTestConfiguration config)
        {
            var sb = new StringBuilder();
            var thresholdsCollection = config.GetActiveThresholdsCollection();
            var thresholds = thresholdsCollection.FirstOrDefault(i => !(i is Ralsanex.Oltsx.Thresholds.Standard));
            if (thresholds != null)
            {
                sb.AppendFormat("_{0}:", thresholds.Key);
                var thresholdValue = thresholds.Values.SelectFirst(ValueKind.LinkLoss, config.FiberTypes);
                // Invariant culture keeps a decimal point whatever the locale, so the same limits
                // always give the same key. Rounding is to the shown decimals, so a 3.14 link-loss
                // limit becomes "L3.1", and limits that differ only beyond that precision land in
                // the same group.
                if (thresholdValue != null)
                    sb.AppendFormat("L{0}", thresholdValue.Fail.ToString("F1", CultureInfo.InvariantCulture));
                thresholdValue = thresholds.Values.SelectFirst(ValueKind.LinkOrl, config.FiberTypes);
                if (thresholdValue != null)
                    sb.AppendFormat("O{0}", thresholdValue.Fail.ToString("F2", CultureInfo.InvariantCulture));

                if (config.CustomFixedLinkLoss)
                {
                    sb.Append("F");
                    // Only defined, enabled, wavelength-specific link-loss entries matching the
                    // configured fiber types count, sorted by wavelength so the key does not
                    // depend on storage order.
                    foreach (var value in thresholds.Values.Where(i => i.IsDefined && i.IsEnabled && !i.Wavelength.IsAny() && i.Kind == ValueKind.LinkLoss && i.FiberTypes.IsOneSet(config.FiberTypes)).OrderBy(i => i.Wavelength))
                    {
                        // The wavelength and its value run together with no separator; a 1310
                        // entry failing at 0.5 gives "W13100.50".
                        sb.AppendFormat("W{0}{1}", value.Wavelength.NominalValue.ToString(CultureInfo.InvariantCulture), value.Fail.ToString("F2", CultureInfo.InvariantCulture));
                    }
                }
                if (config.CustomDynamicLinkLoss)
                {
                    sb.Append("D");
                    foreach (var value in thresholds.Values.Where(i => i.IsDefined && i.IsEnabled && !i.Wavelength.IsAny() && i.Kind == ValueKind.Attenuation && i.FiberTypes.IsOneSet(config.FiberTypes)).OrderBy(i => i.Wavelength))
                    {
                        // Attenuation limits use five decimals, while the other loss values here
                        // use two.
                        sb.AppendFormat("W{0}{1}", value.Wavelength.NominalValue.ToString(CultureInfo.InvariantCulture), value.Fail.ToString("F5", CultureInfo.InvariantCulture));
                    }
                    thresholdValue = thresholds.Values.SelectFirst(ValueKind.DynamicConnectorLoss, config.FiberTypes);
                    if (thresholdValue != null)
                        sb.AppendFormat("C{0}", thresholdValue.Fail.ToString("F2", CultureInfo.InvariantCulture));
                    thresholdValue = thresholds.Values.SelectFirst(ValueKind.DynamicSpliceLoss, config.FiberTypes);
                    if (thresholdValue != null)
                        sb.AppendFormat("S{0}", thresholdValue.Fail.ToString("F2", CultureInfo.InvariantCulture));
                    thresholdValue = thresholds.Values.SelectFirst(ValueKind.DynamicFirstConnectorLoss, config.FiberTypes);
                    if (thresholdValue != null)
                        sb.AppendFormat("B{0}", thresholdValue.Fail.ToString("F2", CultureInfo.InvariantCulture));
                    thresholdValue = thresholds.Values.SelectFirst(ValueKind.DynamicLastConnectorLoss, config.FiberTypes);
                    if (thresholdValue != null)
                        sb.AppendFormat("E{0}", thresholdValue.Fail.ToString("F2", CultureInfo.InvariantCulture));
                }
            }

            // Standard threshold sets add only their key to the string, never their values.
            foreach (var standard in thresholdsCollection.Where(i => (i is Ralsanex.Oltsx.Thresholds.Standard)).OrderBy(i => i.Key))
            {
                sb.AppendFormat("_{0}", standard.Key);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the thresholds segment for manual power-meter measures from ManualThresholds, one
        /// W block per distinct wavelength in ascending order, with A for minimum power, B for
        /// maximum power and C for maximum loss. With no manual thresholds it returns an empty
        /// string.
        /// </summary>
        private string CreateOpmThresholdsKey(OltsTestConfiguration config)
        {
            var sb = new StringBuilder();
            var thresholds = config.ManualThresholds;
            if (thresholds != null)
            {
                var waves = thresholds.Values.Where(i => i.IsDefined && i.IsEnabled && !i.Wavelength.IsAny() &&
                                                         (i.Kind == ValueKind.MinManualPower ||
                                                          i.Kind == ValueKind.MaxManualPower ||
                                                          i.Kind == ValueKind.MaxManualLoss)).Select(i => i.Wavelength).Distinct().OrderBy(w => w);
                double value = 0;
                foreach (var wave in waves)
                {
                    // The fiber type for the lookup comes from the wavelength itself, multimode or
                    // single-mode, not from the configuration.
                    var fiberType = wave.IsMultiMode() ? FiberTypes.MultiMode : FiberTypes.SingleMode;
                    sb.AppendFormat("W{0}", wave.NominalValue.ToString(CultureInfo.InvariantCulture));
                    var threshold = thresholds.Values.SelectFirst(ValueKind.MinManualPower, fiberType, wave);
                    if (threshold != null)
                    {
                        // The power limits go through a dBm-to-dB conversion before formatting;
                        // the loss limit below is used as stored.
                        value = Ralsanex.Kernos.Convert.ToUnit(threshold.Fail, Unit.dBm, Unit.dB);
                        sb.AppendFormat("A{0}", value.ToString("F2", CultureInfo.InvariantCulture));
                    }
                    threshold = thresholds.Values.SelectFirst(ValueKind.MaxManualPower, fiberType, wave);
                    if (threshold != null)
                    {
                        value = Ralsanex.Kernos.Convert.ToUnit(threshold.Fail, Unit.dBm, Unit.dB);
                        sb.AppendFormat("B{0}", value.ToString("F2", CultureInfo.InvariantCulture));
                    }
                    threshold = thresholds.Values.SelectFirst(ValueKind.MaxManualLoss, fiberType, wave);
                    if (threshold != null)
                    {
                        sb.AppendFormat("C{0}", threshold.Fail.ToString("F2", CultureInfo.InvariantCulture));
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same scheme as the power-meter segment, but only ORL link limits count, each written as
        /// C with two decimals after its W wavelength.
        /// </summary>
        private string CreateORLThresholdsKey(OltsTestConfiguration config)
        {
            var sb = new StringBuilder();
            var thresholds = config.ManualThresholds;
            if (thresholds != null)
            {
                var waves = thresholds.Values.Where(i => i.IsDefined && i.IsEnabled && !i.Wavelength.IsAny() &&
                                                         i.Kind == ValueKind.LinkOrl).Select(i => i.Wavelength).Distinct().OrderBy(w => w);
                foreach (var wave in waves)
                {
                    var fiberType = wave.IsMultiMode() ? FiberTypes.MultiMode : FiberTypes.SingleMode;
                    sb.AppendFormat("W{0}", wave.NominalValue.ToString(CultureInfo.InvariantCulture));
                    var threshold = thresholds.Values.SelectFirst(ValueKind.LinkOrl, fiberType, wave);
                    if (threshold != null)
                    {
                        sb.AppendFormat("C{0}", threshold.Fail.ToString("F2", CultureInfo.InvariantCulture));
                    }
                }
            }

            return sb.ToString();
        }
        
        /// <summary>
        /// Builds the PDF layout metadata from the measure with the given key, looked up by index
        /// when indexed keys exist and by key scan otherwise. The measure must be found, because
        /// its DateTime sets the time-zone offset.
        /// </summary>
        private Ralsanex.Report.Module.Common.Metadata.MetaData CreateReportMetaData(string measureKey)
        {
            Measure measure = null;
            if (allIndexedMeasureKeys != null)
            {
                var index = allIndexedMeasureKeys.IndexOf(measureKey);
                if (index != -1)
                {
                    measure = data.Measures[index];
                }
            }

            if (measure == null)
            {
                measure = data.Measures.FirstOrDefault(x => x.GetKey() == measureKey);
            }

            // Fixed layout choices: date, page numbers, signature, general info, locations, global
            // status and parameters are all on, and split measures is off.
            var metaData = new OltsxMetaData
                               {
                                   ReportType = ReportType.Oltsx.ToString(),
                                   DistanceUnit = KernosUnitToDistanceUnit(distanceUnit), 
                                   Language = Ralsanex.Report.Module.Common.Metadata.Services.CurrentLanguageId,
                                   IncludeDate = true,
                                   IncludePageNumber = true,
                                   IncludeSignature = true,
                                   ReportDescription = string.Empty,
                                   TimeZoneIndicator = true,
                                   TimeZone = Ralsanex.Report.Module.Common.Metadata.Services.CurrentTimezoneSpan(measure.DateTime),
                                   ReportOutputName = string.Empty,
                                   DateFormat = Ralsanex.Report.Module.Common.Metadata.Services.CurrentDateFormat,
                                   TimeFormat = Ralsanex.Report.Module.Common.Metadata.Services.CurrentTimeFormat,
                                   IncludeGeneralInfo = true,
                                   IncludeLocations = true,
                                   GenerateSplitMeasures = false,
                                   IncludeGlobalStatus = true,
                                   IncludeParameters = true,
                                   FasTesTReferenceUnit = referenceUnit
                               };

            // A Russian UI culture forces the Russian language whatever the language service
            // returned. This has to happen before the font lookup, which depends on the final
            // language.
            if(string.Equals(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "ru", StringComparison.OrdinalIgnoreCase))
                metaData.Language = Ralsanex.Report.Module.Common.Metadata.ELanguage.ru;
            metaData.FontName = GetFontName(metaData.Language);
            return metaData;
        }

        /// <summary>
        /// Picks a font family for Japanese, Korean and simplified or traditional Chinese by the
        /// platform model-name prefix, sometimes reading the family name from a system font file.
        /// Every other language gets a fixed default family.
        /// </summary>
        private string GetFontName(Ralsanex.Report.Module.Common.Metadata.ELanguage language)
        {
            var platformName = Ralsanex.Oltsx.Detection.Platform.GetModelName();
            switch (language)
            {
                case Ralsanex.Report.Module.Common.Metadata.ELanguage.ja:
                    // The "FTB-1v2" check must come before the plain "FTB-1" check, because
                    // "FTB-1" is also a prefix of "FTB-1v2".
                    if (platformName.StartsWith("FTB-1v2", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-2", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-4", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-500", StringComparison.OrdinalIgnoreCase))
                        return GetFontNameFromFile("meiryo.ttc", "Meiryo");
                    else
                        if (platformName.StartsWith("FTB-1", StringComparison.OrdinalIgnoreCase))
                            return GetFontNameFromFile("msgothic.ttc", "MS Gothic");
                        else
                            return "MS Gothic";
                case Ralsanex.Report.Module.Common.Metadata.ELanguage.ko:
                    if (platformName.StartsWith("FTB-1", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-2", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-4", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-500", StringComparison.OrdinalIgnoreCase))
                        return GetFontNameFromFile("batang.ttc", "Batang");
                    else
                        return "Batang";
                case Ralsanex.Report.Module.Common.Metadata.ELanguage.zhCHS:
                    if (platformName.StartsWith("FTB-1v2", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-2", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-4", StringComparison.OrdinalIgnoreCase))
                        return "Microsoft YaHei UI";
                    else
                        if (platformName.StartsWith("FTB-500", StringComparison.OrdinalIgnoreCase))
                            return GetFontNameFromFile("msyh.ttc", "Microsoft YaHei UI");
                        else
                            if (platformName.StartsWith("FTB-1", StringComparison.OrdinalIgnoreCase))
                                return GetFontNameFromFile("msyh.ttf", "Microsoft YaHei UI");
                            else
                                return "SimHei";
                case Ralsanex.Report.Module.Common.Metadata.ELanguage.zhCHT:
                    if (platformName.StartsWith("FTB-1v2", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-2", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-4", StringComparison.OrdinalIgnoreCase) ||
                        platformName.StartsWith("FTB-500", StringComparison.OrdinalIgnoreCase))
                        return "Microsoft JhengHei UI";
                    else
                        if (platformName.StartsWith("FTB-1", StringComparison.OrdinalIgnoreCase))
                            return GetFontNameFromFile("mingliu.ttc", "Microsoft JhengHei UI");
                        else
                            return "MingLiU";
                default:
                    return "Arial";
            }
        }
        /// <summary>
        /// Looks for the font file in the Fonts folder that sits beside the system folder and
        /// returns its first family name. Any failure, such as a missing or unreadable file or an
        /// empty collection, returns the fallback name given.
        /// </summary>
        private static string GetFontNameFromFile(string fontFilePath, string fontName)
        {
            try
            {
                var fontsDirectory = Path.Combine(Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).FullName, "Fonts");
                using (PrivateFontCollection fonts = new PrivateFontCollection())
                {
                    fonts.AddFontFile(Path.Combine(fontsDirectory, fontFilePath));
                    return fonts.Families[0].Name;
                }
            }
            catch (Exception)
            {
                return fontName;
            }
        }

        /// <summary>
        /// Maps the five supported distance units to the enum used by the summary metadata; any
        /// other unit becomes meters.
        /// </summary>
        private static EDistanceUnit KernosUnitToMxpDistanceUnit(Unit unit)
        {
            switch (unit)
            {
                case Unit.ft:
                    return EDistanceUnit.Ft;
                case Unit.m:
                    return EDistanceUnit.M;
                case Unit.kft:
                    return EDistanceUnit.Kft;
                case Unit.km:
                    return EDistanceUnit.Km;
                case Unit.mi:
                    return EDistanceUnit.Mi;
                default:
                    return EDistanceUnit.M;
            }
        }

        /// <summary>
        /// Same mapping as the method above, but for the enum used by the PDF layout metadata,
        /// which is a separate type.
        /// </summary>
        private static Ralsanex.Report.Module.Common.Metadata.EDistanceUnit KernosUnitToDistanceUnit(Unit unit)
        {
            switch (unit)
            {
                case Unit.ft:
                    return Ralsanex.Report.Module.Common.Metadata.EDistanceUnit.Ft;
                case Unit.m:
                    return Ralsanex.Report.Module.Common.Metadata.EDistanceUnit.M;
                case Unit.kft:
                    return Ralsanex.Report.Module.Common.Metadata.EDistanceUnit.Kft;
                case Unit.km:
                    return Ralsanex.Report.Module.Common.Metadata.EDistanceUnit.Km;
                case Unit.mi:
                    return Ralsanex.Report.Module.Common.Metadata.EDistanceUnit.Mi;
                default:
                    return Ralsanex.Report.Module.Common.Metadata.EDistanceUnit.M;
            }
        }

        /// <summary>
        /// Summary metadata for OltsxFileBuilder. FiberSections is always on, and the split and
        /// field-flag options come from the caller: XML passes true and 10, PDF passes false and 4,
        /// and both pass false for splitFibers.
        /// </summary>
        private OltsxMetadata CreateSummaryMetadata(string filename, Measure measure, bool splitMeasures, bool splitFibers, int outputFieldFlags)
        {
            var meta = new OltsxMetadata();
            meta.Type = ReportType.Oltsx.ToString();
            meta.DistanceUnit = KernosUnitToMxpDistanceUnit(distanceUnit);
            meta.FileName = filename;
            meta.TimeZoneTicks = Ralsanex.Report.Module.Common.Metadata.Services.CurrentTimezoneSpan(measure.DateTime).Ticks;
            meta.DateFormat = Ralsanex.Report.Module.Common.Metadata.Services.CurrentDateFormat;
            meta.TimeFormat = Ralsanex.Report.Module.Common.Metadata.Services.CurrentTimeFormat;
            meta.FiberSections = true;
            meta.GenerateSplitMeasures = splitMeasures;
            meta.FasTesTReferenceUnit = referenceUnit;
            meta.SplitFibers = splitFibers;
            meta.OutputFieldFlags = outputFieldFlags;
            return meta;
        }

        /// <summary>
        /// Returns the measure for the group's last key, or null if neither the index lookup nor
        /// the key scan finds it. The group must be non-empty, which the caller's Count check
        /// ensures.
        /// </summary>
        private Measure GetLastReportMeasurement(OltsxReportKey reportKey)
        {
            Measure measure = null;
            var lastMeasureKey = reportKey.MeasureKeys[reportKey.MeasureKeys.Count - 1].Key;
            if (allIndexedMeasureKeys != null)
            {
                // The index lookup relies on allIndexedMeasureKeys being in the same order as
                // data.Measures; a key that is not there falls back to the scan.
                var index = allIndexedMeasureKeys.IndexOf(lastMeasureKey);
                if (index != -1)
                {
                    measure = data.Measures[index];
                }
            }

            if (measure == null)
            {
                measure = data.Measures.FirstOrDefault(x => x.GetKey() == lastMeasureKey);
            }

            return measure;
        }

        /// <summary>
        /// Sends window messages to this process's main window before report generation.
        /// </summary>
        static class MemoryUtil
        {
            private const int WM_ACTIVATE = 0x0006;
            private const Int32 WM_HIBERNATE = 0x03FF;

            [DllImport("user32.dll", SetLastError = true)]
            static extern Int32 SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);

            /// <summary>
            /// Sends the hibernate message and then the activate message, but only when the process
            /// has a main window. Every exception, including a failed native call, is swallowed so
            /// report generation goes on.
            /// </summary>
            public static void ForceCompaction()
            {
                try
                {
                    var handle = Process.GetCurrentProcess().MainWindowHandle;
                    if (handle != System.IntPtr.Zero)
                    {
                        SendMessage(handle, WM_HIBERNATE, 0, 0);
                        SendMessage(handle, WM_ACTIVATE, 1, 0);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Its ToString value "Oltsx" is what both metadata objects store as the report type.
        /// </summary>
        enum ReportType
        {
            Oltsx
        }
    }
}
