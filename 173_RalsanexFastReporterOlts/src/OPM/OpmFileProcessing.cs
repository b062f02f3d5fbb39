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

        /// <summary>The text shown for a file or measurement status.</summary>
        public static string GetStatus(Verdict status)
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
            var unit = applicationSetting != null ? applicationSetting.DistanceUnit : Kernos.Unit.Meter;
            var value = Kernos.Convert.ToUnit(length.Value, Kernos.Unit.Meter, unit);
            return value.ToString("0.###", CultureInfo.CurrentCulture) + " " + Kernos.Convert.ToString(unit);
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
                case Com.Dorlerex.Models.Opm.ReferenceMethod.Method_A1:
                case Com.Dorlerex.Models.Opm.ReferenceMethod.Method_D1:
                case Com.Dorlerex.Models.Opm.ReferenceMethod.Method_D2:
                    endConnections = 2;
                    break;
                case Com.Dorlerex.Models.Opm.ReferenceMethod.Method_A2:
                    endConnections = 1;
                    break;
                case Com.Dorlerex.Models.Opm.ReferenceMethod.Method_A3:
                    endConnections = 0;
                    break;
                default:
                    return null;
            }
            double budget = Value(cablingThreshold.TestCordToDut) * endConnections + Value(cablingThreshold.TestCordToTestCord) * noOfConnections;
            return Math.Round(budget, 2);
        }

        static double Value(Com.Dorlerex.Models.Opm.Threshold threshold)
        {
            return threshold?.Value ?? 0;
        }
    }
}
