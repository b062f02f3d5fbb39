using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Newtonsoft.Json;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
using OltsResource = Ralsanex.FastReporter.Olts.Properties.Resource;

namespace Ralsanex.FastReporter.Olts.OPM
{
    /// <summary>
    /// Helpers of the OPM (.opm, PX and PPM1) files shared by the OLTS file model and the OLTS/PPM plug-ins: status and
    /// date texts, file window filters, reading validity, fibers a connector row skips, the standard thresholds, fiber
    /// length and type, and the dynamic link loss budgets the multi-fiber verdicts compare losses with. Declared
    /// nowhere in the tree; written from its callers in this part.
    /// </summary>
    public static class OpmFileProcessing
    {
        /// <summary>Name of the OPM standard thresholds file in the predefined thresholds folder.</summary>
        internal const string StandardThresholdsFileName = "OpmStandardThresholds.json";

        /// <summary>The OPM measurements the plug-in's OPM pages and creators work on (set when the selection changes).</summary>
        public static List<IMeasurement> SelectedOpmMeasurements { get; set; } = new List<IMeasurement>();

        /// <summary>The text shown for a file or measurement status.</summary>
        public static string GetStatus(this Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return Resources.StatusPass;
                case Verdict.Fail:
                    return Resources.StatusFail;
                case Verdict.Warning:
                    return Resources.Warning;
                default:
                    return Resources.StatusUnknown;
            }
        }

        /// <summary>The verdict written in the OPM file for a file status: pass, fail, or not tested.</summary>
        public static Com.Dorlerex.Models.Core.Verdict GetGlobalVerdict(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return Com.Dorlerex.Models.Core.Verdict.Pass;
                case Verdict.Fail:
                    return Com.Dorlerex.Models.Core.Verdict.Fail;
                case Verdict.Warning:
                    return Com.Dorlerex.Models.Core.Verdict.Warning;
                default:
                    return Com.Dorlerex.Models.Core.Verdict.Untested;
            }
        }

        /// <summary>The status of a reading, a fiber length or a result of an OPM file: pass, fail, warning or unknown.</summary>
        public static Verdict GetVerdict(this Com.Dorlerex.Models.Core.Verdict status)
        {
            switch (status)
            {
                case Com.Dorlerex.Models.Core.Verdict.Pass:
                    return Verdict.Pass;
                case Com.Dorlerex.Models.Core.Verdict.Fail:
                    return Verdict.Fail;
                case Com.Dorlerex.Models.Core.Verdict.Warning:
                    return Verdict.Warning;
                default:
                    return Verdict.Unknown;
            }
        }

        /// <summary>The direction of an OPM file from the direction text of its measurements ("A->B", "B->A").</summary>
        public static MeasurementDirection GetDirectionMeasurementDirection(string direction)
        {
            switch (direction)
            {
                case "A->B":
                    return MeasurementDirection.AB;
                case "B->A":
                    return MeasurementDirection.BA;
                default:
                    return MeasurementDirection.Unknown;
            }
        }

        /// <summary>
        /// The tone (modulation) a power was measured with, in Hz or kHz; "---" for a continuous source.
        /// </summary>
        public static string GetToneValue(OpmResultData opmResultData)
        {
            var measurements = opmResultData?.Measurements;
            var modulation = measurements != null && measurements.Length > 0 ? measurements[0]?.Modulation : null;
            if (modulation == null || modulation.Value <= 0)
            {
                return "---";
            }
            return modulation.Value >= 1000
                ? (modulation.Value / 1000.0).ToString("0.###", CultureInfo.CurrentCulture) + " kHz"
                : modulation.Value.ToString(CultureInfo.CurrentCulture) + " Hz";
        }

        /// <summary>The fibers a connector row layout leaves out (not evaluated), as "3, 4"; null without a layout.</summary>
        public static string ConvertRowLayoutsToString(string rowLayout)
        {
            return rowLayout == null ? null : string.Join(", ", FibersToSkip(rowLayout));
        }

        /// <summary>
        /// The test date in the time format of the settings: the local or the universal short date; any other format
        /// gives an empty date.
        /// </summary>
        public static string GetDate(DateTime dateTime, IApplicationSetting applicationSetting)
        {
            switch (applicationSetting.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    return dateTime.ToLocalTime().ToShortDateString();
                case TimeFormat.UniversalTime:
                    return dateTime.ToLocalTime().ToUniversalTime().ToShortDateString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>The columns of the file window an OPM file can be filtered by.</summary>
        public static List<string> BuildFileWindowFilterStrings()
        {
            return new List<string> { Resources.Status, Resources.Type, Resources.Direction, Resources.FileName, Resources.Folder, Resources.DateModified };
        }

        /// <summary>
        /// The positions (1 to the row length) a connector row layout leaves empty: the layout has one character per
        /// fiber, '0' for a fiber not present. No layout skips none.
        /// </summary>
        public static List<int> FibersToSkip(string rowLayout)
        {
            var skipped = new List<int>();
            if (string.IsNullOrEmpty(rowLayout))
            {
                return skipped;
            }
            for (int i = 0; i < rowLayout.Length; i++)
            {
                if (rowLayout[i] == '0')
                {
                    skipped.Add(i + 1);
                }
            }
            return skipped;
        }

        /// <summary>
        /// Reads the validity of a reading: under the detector range (below the noise floor), over it (saturated), or
        /// invalid (faulty).
        /// </summary>
        public static void GetReadingValidity(Reading reading, out bool isReadingBelowNoiseFloorLimit, out bool isSaturationReading, out bool isFaultyReading)
        {
            var validity = reading != null ? reading.Validity : Com.Dorlerex.Models.Opm.ReadingValidity.Invalid;
            isReadingBelowNoiseFloorLimit = validity == Com.Dorlerex.Models.Opm.ReadingValidity.Underrange;
            isSaturationReading = validity == Com.Dorlerex.Models.Opm.ReadingValidity.Overrange;
            isFaultyReading = validity == Com.Dorlerex.Models.Opm.ReadingValidity.Invalid;
        }

        /// <summary>
        /// The OPM standard thresholds (named sets per fiber type) of the predefined thresholds folder; none when the
        /// file is absent.
        /// </summary>
        public static StandardThreshold[] GetStandardThresholds(IApplicationSetting applicationSetting)
        {
            var folder = applicationSetting != null ? applicationSetting.PredefinedThresholdsPath : null;
            if (string.IsNullOrEmpty(folder))
            {
                return new StandardThreshold[0];
            }
            var path = Path.Combine(folder, StandardThresholdsFileName);
            if (!File.Exists(path))
            {
                return new StandardThreshold[0];
            }
            return JsonConvert.DeserializeObject<StandardThreshold[]>(File.ReadAllText(path)) ?? new StandardThreshold[0];
        }

        /// <summary>
        /// The fiber type of a result: that of its first actual connector, else the one its first wavelength implies.
        /// </summary>
        public static FiberType? GetFiberType(OpmResultData opmResultData)
        {
            FiberType? fiberType = null;
            var actual = opmResultData?.Connectors?.ActualConnectors;
            if (actual?.Connectors != null && actual.Connectors.Length > 0)
            {
                fiberType = actual.Connectors[0]?.FiberType;
            }
            if (fiberType == null || fiberType == FiberType.NotDefined)
            {
                var measurements = opmResultData?.Measurements;
                var wavelength = measurements != null && measurements.Length > 0 ? measurements[0]?.Wavelength?.Formatted?.Length : null;
                fiberType = GetDefaultFiberTypeBasedOnWavelength(wavelength);
            }
            return fiberType;
        }

        /// <summary>
        /// The fiber type a wavelength implies: multimode for the 850 and 1300 nm windows, else single mode.
        /// </summary>
        public static FiberType GetDefaultFiberTypeBasedOnWavelength(string wavelength)
        {
            if (!string.IsNullOrEmpty(wavelength))
            {
                var number = wavelength.Split(' ')[0];
                if (number.StartsWith("850", StringComparison.Ordinal) || number.StartsWith("1300", StringComparison.Ordinal))
                {
                    return FiberType.MM;
                }
            }
            return FiberType.SM;
        }

        /// <summary>
        /// The fiber length of a measurement (held in meters) in the distance unit of the settings, as a number and the
        /// unit separated by a space; empty when the measurement has no length.
        /// </summary>
        public static string GetFiberLengthValue(OpmMeasurement opmMeasurement, IApplicationSetting applicationSetting)
        {
            var length = opmMeasurement?.FiberLength?.LengthInfo?.Length;
            if (length == null || double.IsNaN(length.Value))
            {
                return string.Empty;
            }
            return GetDistanceUnitConversion(applicationSetting != null ? applicationSetting.DistanceUnit : Kernos.Unit.m, length.Value);
        }

        /// <summary>True when the measurement is a duplex (two fiber) OPM result.</summary>
        public static bool IsDuplexMeasurement(IMeasurement measurement)
        {
            var optical = measurement?.MeasurementReaderObject as OpticalMeasurement;
            var result = optical?.Measurement as OpmResult;
            var expected = result?.OpmResultData?.Connectors?.ExpectedConnectors?.Connectors;
            return expected != null && expected.Length > 0 && expected[0] != null && expected[0].ConnectorType == ConnectorType.Duplex;
        }

        /// <summary>
        /// The loss budget of a link referenced with one cord, an adapter cord or an equipment cord: the fiber
        /// attenuation over its length (in km), both end connections, and the connections and splices of the link.
        /// </summary>
        public static double? GetDynamicLinkLossBudgetForOneCord_AdapterCord_EquipmentCord(DynamicLinkThreshold threshold, int noOfConnections, int noOfSplice, double fiberLength)
        {
            return GetDynamicLinkLossBudget(threshold, noOfConnections, noOfSplice, fiberLength, true, true);
        }

        /// <summary>The loss budget of a link referenced with two cords: one end connection is in the reference.</summary>
        public static double? GetDynamicLinkLossBudgetForTwoCord(DynamicLinkThreshold threshold, int noOfConnections, int noOfSplice, double fiberLength)
        {
            return GetDynamicLinkLossBudget(threshold, noOfConnections, noOfSplice, fiberLength, true, false);
        }

        /// <summary>The loss budget of a link referenced with three cords: both end connections are in the reference.</summary>
        public static double? GetDynamicLinkLossBudgetForThreeCord(DynamicLinkThreshold threshold, int noOfConnections, int noOfSplice, double fiberLength)
        {
            return GetDynamicLinkLossBudget(threshold, noOfConnections, noOfSplice, fiberLength, false, false);
        }

        static double? GetDynamicLinkLossBudget(DynamicLinkThreshold threshold, int noOfConnections, int noOfSplice, double fiberLength, bool firstConnection, bool lastConnection)
        {
            if (threshold == null)
            {
                return null;
            }
            double budget = Value(threshold.Attenuation) * fiberLength
                            + Value(threshold.ConnectorLoss) * noOfConnections
                            + Value(threshold.SpliceLoss) * noOfSplice;
            if (firstConnection)
            {
                budget += threshold.FirstConnectorLoss?.Value ?? Value(threshold.ConnectorLoss);
            }
            if (lastConnection)
            {
                budget += threshold.LastConnectorLoss?.Value ?? Value(threshold.ConnectorLoss);
            }
            return Math.Round(budget, 2);
        }

        /// <summary>
        /// The loss budget of a cabling threshold for low attenuation (reference grade) test cords: the connections to
        /// the link under test the reference method leaves in the measurement (two for one cord, adapter or equipment
        /// cord, one for two cords, none for three cords) at the cord to link loss, and the connections inside the link
        /// at the cord to cord loss. Other reference methods or cords of standard grade give no budget.
        /// </summary>
        public static double? GetDynamicLinkLossBudgetForLowAttenuationGrade(CablingThreshold cablingThreshold, int noOfConnections, int noOfSplice, double fiberLength, Com.Dorlerex.Models.Opm.ReferenceMethod referenceMethod, ReferenceCordType referenceCordType)
        {
            if (cablingThreshold == null || referenceCordType == ReferenceCordType.Standard || referenceCordType == ReferenceCordType.Undetermined)
            {
                return null;
            }
            int endConnections;
            switch (referenceMethod)
            {
                case Com.Dorlerex.Models.Opm.ReferenceMethod.OneCord:
                case Com.Dorlerex.Models.Opm.ReferenceMethod.AdapterCord:
                case Com.Dorlerex.Models.Opm.ReferenceMethod.EquipmentCord:
                    endConnections = 2;
                    break;
                case Com.Dorlerex.Models.Opm.ReferenceMethod.TwoCord:
                    endConnections = 1;
                    break;
                case Com.Dorlerex.Models.Opm.ReferenceMethod.ThreeCord:
                    endConnections = 0;
                    break;
                default:
                    return null;
            }
            double budget = Value(cablingThreshold.TestCordToDut) * endConnections + Value(cablingThreshold.TestCordToTestCord) * noOfConnections;
            return Math.Round(budget, 2);
        }

        /// <summary>The kind of an OPM result: "Power", "Loss" or "Relative", from its first measurement.</summary>
        public static string GetSupType(this OpticalMeasurement opticalMeasurement)
        {
            var measurements = (opticalMeasurement?.Measurement as OpmResult)?.OpmResultData?.Measurements;
            return measurements != null && measurements.Length > 0 && measurements[0] != null ? measurements[0].Type.ToString() : string.Empty;
        }

        /// <summary>
        /// Grades the readings of an OPM result against its thresholds again (after its thresholds or its row layout
        /// changed), skipping the fibers its expected row layout leaves out, and sets the result status.
        /// </summary>
        public static void ApplyThresholds(this OpmResultData opmResultData, IApplicationSetting applicationSetting)
        {
            if (opmResultData?.Measurements == null)
            {
                return;
            }
            opmResultData.Status = OpmMfStatusCalculation.GetGlobalResultStatus(opmResultData, applicationSetting, GetRowLayout(opmResultData), Com.Dorlerex.Models.Core.Verdict.Pass);
        }

        /// <summary>
        /// The row layout of the expected connector the measurements share (one character per fiber, '0' for a fiber
        /// not evaluated); empty when they have none or different ones.
        /// </summary>
        public static string GetRowLayoutValue(IEnumerable<IMeasurement> measurements)
        {
            var layouts = (measurements ?? Enumerable.Empty<IMeasurement>())
                .Select(m => GetRowLayout(((m?.MeasurementReaderObject as OpticalMeasurement)?.Measurement as OpmResult)?.OpmResultData))
                .Distinct().ToList();
            return layouts.Count == 1 ? layouts[0] ?? string.Empty : string.Empty;
        }

        /// <summary>The fibers the shared row layout of the measurements leaves out, as "3, 4"; empty when none.</summary>
        public static string DisplayFibersNotEvaluatedValue(IEnumerable<IMeasurement> measurements)
        {
            return string.Join(", ", FibersToSkip(GetRowLayoutValue(measurements)));
        }

        static string GetRowLayout(OpmResultData opmResultData)
        {
            var connectors = opmResultData?.Connectors?.ExpectedConnectors?.Connectors;
            var layouts = connectors != null && connectors.Length > 0 ? connectors[0]?.RowLayouts : null;
            return layouts != null && layouts.Length > 0 ? layouts[0] : null;
        }

        /// <summary>The text shown for the polarity of a cable assembly (the items of the plug-ins' polarity lists).</summary>
        public static string ConvertPolarityToString(PolarityType polarity)
        {
            switch (polarity)
            {
                case PolarityType.MPO_A: return OltsResource.PolarityTypeA;
                case PolarityType.MPO_B: return OltsResource.PolarityTypeB;
                case PolarityType.MPO_C: return OltsResource.PolarityTypeC;
                case PolarityType.MPO_NorrazoPnP: return OltsResource.PolarityNorrazoPnP;
                case PolarityType.Duplex_AA: return OltsResource.DuplexPolarityTypeAA;
                case PolarityType.Duplex_AB: return OltsResource.DuplexPolarityTypeAB;
                case PolarityType.Custom: return polarity.ToString();
                default: return OltsResource.Unspecified;
            }
        }

        /// <summary>The polarity a polarity field of a measurement window was set to (one of the polarity texts).</summary>
        public static PolarityType ConvertStringToPolarity(Field field)
        {
            var text = field?.Value?.ToString();
            foreach (PolarityType polarity in Enum.GetValues(typeof(PolarityType)))
            {
                if (polarity != PolarityType.Unspecified && ConvertPolarityToString(polarity) == text)
                {
                    return polarity;
                }
            }
            return PolarityType.Unspecified;
        }

        /// <summary>The fiber type a fiber type name stands for (case ignored); NotDefined for an unknown name.</summary>
        public static FiberType GetFiberTypeAsEnum(string fiberName)
        {
            FiberType fiberType;
            return Enum.TryParse(fiberName, true, out fiberType) ? fiberType : FiberType.NotDefined;
        }

        /// <summary>A length given in meters in <paramref name="distanceUnit"/>, as a number and the unit separated by a space.</summary>
        public static string GetDistanceUnitConversion(Kernos.Unit distanceUnit, double meters)
        {
            var value = Kernos.Convert.ToUnit(meters, Kernos.Unit.m, distanceUnit);
            return value.ToString("0.###", CultureInfo.CurrentCulture) + " " + Kernos.Convert.ToString(distanceUnit);
        }

        /// <summary>
        /// A value the OPM file formats with a point as decimal mark (a wavelength, a power "-3.21 dBm"), with the decimal
        /// mark of the current culture.
        /// </summary>
        public static string ReplaceCultureSpecificDecimalPoint(this string value)
        {
            return string.IsNullOrEmpty(value) ? value : value.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        static double Value(Com.Dorlerex.Models.Opm.Threshold threshold)
        {
            return threshold?.Value ?? 0;
        }

        /// <summary>
        /// Marks a measurement as duplex or not (the custom property IsDuplexMeasurement the pages and reports read),
        /// after IsDuplexMeasurement. Called by the PPM/OPM plug-in (154) and the OLTS plug-in (153) on their OPM
        /// measurements.
        /// </summary>
        public static void SetIsDuplexMeasurement(IMeasurement measurement)
        {
            if (measurement?.CustomProperties == null)
            {
                return;
            }

            measurement.CustomProperties[OltsConstants.IS_DUPLEX_MEASUREMENT] = IsDuplexMeasurement(measurement);
        }

        /// <summary>
        /// The worst measured power of an OPM power result at each wavelength, keyed by the formatted wavelength
        /// ("1310 nm"), in the order the wavelengths first appear: the lowest measured reading of the fibers at that
        /// wavelength (a fiber with no measured reading is skipped). Empty with no result.
        /// </summary>
        public static Dictionary<string, Reading> GetWorstPowerReading(OpticalMeasurement opticalMeasurement)
        {
            var worst = new Dictionary<string, Reading>();
            var measurements = (opticalMeasurement?.Measurement as OpmResult)?.OpmResultData?.Measurements;
            if (measurements == null)
            {
                return worst;
            }

            foreach (var measurement in measurements)
            {
                string key = measurement?.Wavelength?.Formatted?.Length;
                var reading = measurement?.Readings?.FirstOrDefault(r => r != null && r.Kind == ReadingKind.Live);
                if (key == null || reading == null)
                {
                    continue;
                }

                Reading current;
                if (!worst.TryGetValue(key, out current) || IsWorse(reading, current))
                {
                    worst[key] = reading;
                }
            }

            return worst;
        }

        static bool IsWorse(Reading candidate, Reading current)
        {
            if (!candidate.Value.HasValue)
            {
                return false;
            }

            return !current.Value.HasValue || candidate.Value.Value < current.Value.Value;
        }

        /// <summary>
        /// Names the fiber measurements of an OPM result that have no name by their fiber position, per wavelength:
        /// positions run along the expected connector's row layout, skipping the fibers it leaves out ('0'). Named
        /// measurements keep their names.
        /// </summary>
        public static void UpdateFiberNameForMeasurements(OpmResultData opmResultData)
        {
            var measurements = opmResultData?.Measurements;
            if (measurements == null)
            {
                return;
            }

            var skipped = FibersToSkip(GetRowLayout(opmResultData));
            foreach (var group in measurements.Where(m => m != null).GroupBy(m => m.Wavelength?.Formatted?.Length ?? string.Empty))
            {
                int position = 0;
                foreach (var measurement in group)
                {
                    position++;
                    while (skipped.Contains(position))
                    {
                        position++;
                    }

                    if (string.IsNullOrEmpty(measurement.Name))
                    {
                        measurement.Name = position.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// A picture of a connector row layout for the reports: one dot a fiber, filled for a fiber evaluated, an empty
        /// grey ring for one the layout leaves out ('0'). Null with no layout.
        /// </summary>
        public static System.Drawing.Image GetFibersNotEvaluatedImage(string rowLayout)
        {
            if (string.IsNullOrEmpty(rowLayout))
            {
                return null;
            }

            const int size = 12;
            var bitmap = new System.Drawing.Bitmap(rowLayout.Length * (size + 2) + 2, size + 4);
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            using (var present = new System.Drawing.SolidBrush(System.Drawing.Color.SteelBlue))
            using (var absent = new System.Drawing.Pen(System.Drawing.Color.Gray))
            {
                graphics.Clear(System.Drawing.Color.White);
                for (int i = 0; i < rowLayout.Length; i++)
                {
                    var bounds = new System.Drawing.Rectangle(2 + i * (size + 2), 2, size - 1, size - 1);
                    if (rowLayout[i] == '0')
                    {
                        graphics.DrawEllipse(absent, bounds);
                    }
                    else
                    {
                        graphics.FillEllipse(present, bounds);
                    }
                }
            }

            return bitmap;
        }
    

        /// <summary>
        /// Groups the readings of a multi-fiber result by wavelength (the formatted wavelength, "1310 nm"): a fiber
        /// with a loss value goes to the MPO table, where the worst (highest) loss of the wavelength is kept; a fiber
        /// without one goes to the unknown table, the first of its wavelength kept.
        /// </summary>
        public static void MpoTableDictionary(OpmMeasurement opmMeasurement, Reading reading, ref Dictionary<string, OpmMeasurement> unknownTable, ref Dictionary<string, OpmMeasurement> mpoTable)
        {
            string key = opmMeasurement?.Wavelength?.Formatted?.Length;
            if (key == null || reading == null)
            {
                return;
            }

            if (!reading.Value.HasValue || double.IsNaN(reading.Value.Value))
            {
                if (!unknownTable.ContainsKey(key))
                {
                    unknownTable[key] = opmMeasurement;
                }
                return;
            }

            OpmMeasurement current;
            if (!mpoTable.TryGetValue(key, out current) || reading.Value.Value > GetLossValue(current))
            {
                mpoTable[key] = opmMeasurement;
            }
        }

        /// <summary>
        /// The worst fiber of each wavelength of a multi-fiber result, in the order of its wavelengths: the one of the
        /// MPO table, else (no fiber of the wavelength has a loss) the one of the unknown table.
        /// </summary>
        public static Dictionary<string, OpmMeasurement> MpoTable(OpticalMeasurement opticalMeasurement, Dictionary<string, OpmMeasurement> unknownTable, Dictionary<string, OpmMeasurement> mpoTable)
        {
            var table = new Dictionary<string, OpmMeasurement>();
            foreach (string key in GetWavelengthKeys(opticalMeasurement).Concat(mpoTable.Keys).Concat(unknownTable.Keys).Distinct())
            {
                OpmMeasurement measurement;
                if (mpoTable.TryGetValue(key, out measurement) || unknownTable.TryGetValue(key, out measurement))
                {
                    table[key] = measurement;
                }
            }
            return table;
        }

        /// <summary>
        /// The result and, per wavelength in its order, the fiber with the highest loss (the one a standard's verdict
        /// rests on).
        /// </summary>
        public static void GetHighLowDictionary(OpticalMeasurement opticalMeasurement, out OpmResult opmResultData, out List<KeyValuePair<string, OpmMeasurement>> keyValuePairList)
        {
            opmResultData = opticalMeasurement?.Measurement as OpmResult;
            var unknownTable = new Dictionary<string, OpmMeasurement>();
            var mpoTable = new Dictionary<string, OpmMeasurement>();
            foreach (OpmMeasurement measurement in opmResultData?.OpmResultData?.Measurements ?? new OpmMeasurement[0])
            {
                var reading = measurement?.Readings?.FirstOrDefault(r => r != null && r.Kind == ReadingKind.Live);
                MpoTableDictionary(measurement, reading, ref unknownTable, ref mpoTable);
            }
            keyValuePairList = MpoTable(opticalMeasurement, unknownTable, mpoTable).ToList();
        }

        /// <summary>
        /// Pairs the fibers of the A-to-B and B-to-A results of a bidirectional multi-fiber measurement (same position
        /// and wavelength), with their average loss and the worse verdict of both directions.
        /// </summary>
        public static List<OpmBidirResultTableDetails> GetBidirDetailsList(OpmResult resultAB, OpmResult resultBA, IApplicationSetting applicationSetting)
        {
            var details = new List<OpmBidirResultTableDetails>();
            var measurementsAB = resultAB?.OpmResultData?.Measurements ?? new OpmMeasurement[0];
            var measurementsBA = resultBA?.OpmResultData?.Measurements ?? new OpmMeasurement[0];
            for (int i = 0; i < measurementsAB.Length && i < measurementsBA.Length; i++)
            {
                var readingAB = measurementsAB[i]?.Readings?.FirstOrDefault(r => r != null && r.Kind == ReadingKind.Live);
                var readingBA = measurementsBA[i]?.Readings?.FirstOrDefault(r => r != null && r.Kind == ReadingKind.Live);
                double average = readingAB?.Value != null && readingBA?.Value != null
                    ? (readingAB.Value.Value + readingBA.Value.Value) / 2
                    : double.NaN;
                details.Add(new OpmBidirResultTableDetails
                {
                    MeasurementAB = measurementsAB[i],
                    MeasurementBA = measurementsBA[i],
                    AverageLoss = average,
                    AverageLossStatus = WorseVerdict(readingAB?.Status ?? Com.Dorlerex.Models.Core.Verdict.Unknown, readingBA?.Status ?? Com.Dorlerex.Models.Core.Verdict.Unknown),
                });
            }
            return details;
        }

        /// <summary>
        /// Keeps, per wavelength, the fiber pair with the worst A-to-B loss and the one with the worst B-to-A loss.
        /// </summary>
        public static void MpoTableBidirDictionary(OpmBidirResultTableDetails item, ref Dictionary<string, OpmBidirResultTableDetails> storeMpoTableBA, ref Dictionary<string, OpmBidirResultTableDetails> storeMpoTableAB)
        {
            string key = item?.MeasurementAB?.Wavelength?.Formatted?.Length;
            if (key == null)
            {
                return;
            }

            OpmBidirResultTableDetails current;
            if (!storeMpoTableAB.TryGetValue(key, out current) || GetLossValue(item.MeasurementAB) > GetLossValue(current.MeasurementAB))
            {
                storeMpoTableAB[key] = item;
            }
            if (!storeMpoTableBA.TryGetValue(key, out current) || GetLossValue(item.MeasurementBA) > GetLossValue(current.MeasurementBA))
            {
                storeMpoTableBA[key] = item;
            }
        }

        /// <summary>
        /// Per wavelength of the A-to-B result, in its order: the worst A-to-B fiber, the worst B-to-A fiber, their
        /// average loss and the worse verdict.
        /// </summary>
        public static Dictionary<string, OpmBidirResultTableDetails> MpoBidirTable(OpticalMeasurement opticalMeasurementAB, Dictionary<string, OpmBidirResultTableDetails> storeMpoTableAB, Dictionary<string, OpmBidirResultTableDetails> storeMpoTableBA)
        {
            var table = new Dictionary<string, OpmBidirResultTableDetails>();
            foreach (string key in GetWavelengthKeys(opticalMeasurementAB).Concat(storeMpoTableAB.Keys).Distinct())
            {
                OpmBidirResultTableDetails ab, ba;
                if (!storeMpoTableAB.TryGetValue(key, out ab))
                {
                    continue;
                }
                storeMpoTableBA.TryGetValue(key, out ba);
                var measurementBA = ba != null ? ba.MeasurementBA : ab.MeasurementBA;
                double lossAB = GetLossValue(ab.MeasurementAB);
                double lossBA = GetLossValue(measurementBA);
                table[key] = new OpmBidirResultTableDetails
                {
                    MeasurementAB = ab.MeasurementAB,
                    MeasurementBA = measurementBA,
                    AverageLoss = double.IsNegativeInfinity(lossAB) || double.IsNegativeInfinity(lossBA) ? double.NaN : (lossAB + lossBA) / 2,
                    AverageLossStatus = WorseVerdict(ab.AverageLossStatus, ba != null ? ba.AverageLossStatus : ab.AverageLossStatus),
                };
            }
            return table;
        }

        /// <summary>
        /// The fiber types offered for a result's fiber type: those of its family (single mode or multimode).
        /// </summary>
        public static void GetFiberTypeList(List<string> fiberTypeList, string actualFiberType)
        {
            fiberTypeList.AddRange(IsMultimode(actualFiberType) ? MultimodeFiberTypes : SingleModeFiberTypes);
            if (!string.IsNullOrEmpty(actualFiberType) && !fiberTypeList.Contains(actualFiberType))
            {
                fiberTypeList.Insert(0, actualFiberType);
            }
        }

        /// <summary>
        /// The fiber types offered for a result without connector information: the family its wavelengths imply.
        /// </summary>
        public static List<string> GetFiberTypeBasedOnWavelength(List<string> wavelengthList)
        {
            bool multimode = wavelengthList != null && wavelengthList.Any(w => GetDefaultFiberTypeBasedOnWavelength(w) == FiberType.MM);
            return (multimode ? MultimodeFiberTypes : SingleModeFiberTypes).ToList();
        }

        /// <summary>The test cords of a reference, as the results table shows them.</summary>
        public static string GetNbTestCords(ReferenceCordType referenceCordType)
        {
            switch (referenceCordType)
            {
                case ReferenceCordType.Standard:
                    return "Standard";
                case ReferenceCordType.ReferenceGrade:
                    return "Reference grade";
                case ReferenceCordType.LowAttenuationGrade:
                    return "Low attenuation grade";
                default:
                    return "---";
            }
        }

        /// <summary>The reference method of a result, as the results table shows it.</summary>
        public static string GetReferenceMethodStringForResultTable(ReferenceMethod referenceMethod)
        {
            switch (referenceMethod)
            {
                case ReferenceMethod.OneCord:
                    return Ralsanex.Oltsx.SharedResources.OneCord;
                case ReferenceMethod.TwoCord:
                    return Ralsanex.Oltsx.SharedResources.TwoCords;
                case ReferenceMethod.ThreeCord:
                    return Ralsanex.Oltsx.SharedResources.ThreeCords;
                case ReferenceMethod.AdapterCord:
                    return "Adapter cord";
                case ReferenceMethod.EquipmentCord:
                    return "Equipment cord";
                default:
                    return "---";
            }
        }

        /// <summary>
        /// The kind and name of the threshold set a measurement was judged against ("Network application: name",
        /// "Cabling: name", or the name); null when its result has none.
        /// </summary>
        public static string GetThresholdTypeWithName(IMeasurement measurement)
        {
            var thresholdSet = ((measurement?.MeasurementReaderObject as OpticalMeasurement)?.Measurement as OpmResult)?.OpmResultData?.ThresholdSet;
            if (thresholdSet == null)
            {
                return null;
            }
            if (thresholdSet.NetworkAppThresholds != null)
            {
                return "Network application: " + thresholdSet.Name;
            }
            if (thresholdSet.CablingThresholds != null)
            {
                return "Cabling: " + thresholdSet.Name;
            }
            return thresholdSet.Name;
        }

        /// <summary>
        /// The two measurements a merged (bidirectional or 24-fiber) measurement replaces in the selection.
        /// </summary>
        public static List<MeasurementInfo> AddRemoveMeasurement(MatchedFilePair matchedFilePair)
        {
            var removed = new List<MeasurementInfo>();
            foreach (var measurement in new[] { matchedFilePair?.DataAbMeasurement, matchedFilePair?.DataBaMeasurement })
            {
                if (measurement?.TestFile == null)
                {
                    continue;
                }
                removed.Add(new MeasurementInfo(string.Empty, measurement.TestFile.FileName,
                    Convert.ToInt32(measurement.MeasurementWindowInfo?.MeasurementId?.Value, CultureInfo.InvariantCulture), measurement.MeasurementType));
            }
            return removed;
        }

        /// <summary>
        /// Puts the files created from matched pairs in the project: the original files are taken out unless they are
        /// to be kept (and an in-memory file of a pair always is); with nothing created only the view is refreshed.
        /// </summary>
        public static void AddOrRemoveFiles(List<MatchedFilePair> matchedFilePairs, bool keepOriginalFilesInProject, IFileWindowServices filesWindowServices,
                                            IMeasurementWindowServices measurementWindowServices, IHaViewControllerServices haViewControllerServices, List<ITestFile> createdFiles)
        {
            var filesToRemove = new List<string>();
            foreach (MatchedFilePair pair in matchedFilePairs)
            {
                if (!keepOriginalFilesInProject)
                {
                    foreach (var measurement in new[] { pair.DataAbMeasurement, pair.DataBaMeasurement })
                    {
                        if (measurement?.TestFile != null && !filesToRemove.Contains(measurement.TestFile.FileName))
                        {
                            filesToRemove.Add(measurement.TestFile.FileName);
                        }
                    }
                }
                if (pair.InMemoryBdrToRemoveList != null)
                {
                    filesToRemove.Add(pair.InMemoryBdrToRemoveList.FileName);
                }
            }

            if (createdFiles != null && createdFiles.Count > 0)
            {
                filesWindowServices.UpdateFileWindowData(filesToRemove, createdFiles, true, true);
            }
            else
            {
                haViewControllerServices.Refresh(measurementWindowServices.SelectedMeasurements);
            }
        }

        /// <summary>
        /// Whether a created file is written: always when no file of its name exists; else the user is asked whether
        /// to replace it, and an answer for all files (Cancel: replace none) holds for the next ones through the
        /// flags the caller keeps.
        /// </summary>
        public static bool ShouldSave(ITestFile testFile, ref bool destructiveMerge, ref bool alreadyInformed)
        {
            if (testFile == null || !File.Exists(testFile.FileName))
            {
                return true;
            }
            if (alreadyInformed)
            {
                return destructiveMerge;
            }

            var answer = System.Windows.Forms.MessageBox.Show(
                string.Format(CultureInfo.CurrentCulture, "{0} already exists. Do you want to replace it?", Path.GetFileName(testFile.FileName)),
                System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
            if (answer == System.Windows.Forms.DialogResult.Cancel)
            {
                alreadyInformed = true;
                destructiveMerge = false;
                return false;
            }
            return answer == System.Windows.Forms.DialogResult.Yes;
        }

        static readonly string[] SingleModeFiberTypes = { FiberType.SM.ToString(), FiberType.OS1.ToString(), FiberType.OS2.ToString() };

        static readonly string[] MultimodeFiberTypes = { FiberType.MM.ToString(), FiberType.MM_50.ToString(), FiberType.MM_62_5.ToString(), FiberType.OM1.ToString(), FiberType.OM2.ToString(), FiberType.OM3.ToString(), FiberType.OM4.ToString(), FiberType.OM5.ToString() };

        static bool IsMultimode(string fiberType)
        {
            return MultimodeFiberTypes.Contains(fiberType);
        }

        static IEnumerable<string> GetWavelengthKeys(OpticalMeasurement opticalMeasurement)
        {
            var measurements = (opticalMeasurement?.Measurement as OpmResult)?.OpmResultData?.Measurements ?? new OpmMeasurement[0];
            return measurements.Select(m => m?.Wavelength?.Formatted?.Length).Where(k => k != null).Distinct();
        }

        static double GetLossValue(OpmMeasurement measurement)
        {
            var value = measurement?.Readings?.FirstOrDefault(r => r != null && r.Kind == ReadingKind.Live)?.Value;
            return value.HasValue && !double.IsNaN(value.Value) ? value.Value : double.NegativeInfinity;
        }

        static Com.Dorlerex.Models.Core.Verdict WorseVerdict(Com.Dorlerex.Models.Core.Verdict first, Com.Dorlerex.Models.Core.Verdict second)
        {
            if (first == Com.Dorlerex.Models.Core.Verdict.Fail || second == Com.Dorlerex.Models.Core.Verdict.Fail)
            {
                return Com.Dorlerex.Models.Core.Verdict.Fail;
            }
            if (first == Com.Dorlerex.Models.Core.Verdict.Warning || second == Com.Dorlerex.Models.Core.Verdict.Warning)
            {
                return Com.Dorlerex.Models.Core.Verdict.Warning;
            }
            if (first == Com.Dorlerex.Models.Core.Verdict.Pass && second == Com.Dorlerex.Models.Core.Verdict.Pass)
            {
                return Com.Dorlerex.Models.Core.Verdict.Pass;
            }
            return first == Com.Dorlerex.Models.Core.Verdict.Pass ? second : first;
        }
    }
}
