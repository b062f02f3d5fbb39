using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Probe.FIP500;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Models.TestConfiguration;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using FiberType = Ralsanex.Fip.Models.FiberType;
using Resources = Ralsanex.FastReporter.ProbePlug.Properties.Resources;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// What the FIP plug-in's pages, reports and dialogs share: the plug-in settings, the matching identifiers the user
    /// keeps, the texts shown for a probe measure's setup (diameters, criteria, connector, fibre, polishing, analysis
    /// mode, focus), its images and pass/fail icons, and the refresh of the opened probe measurements when the
    /// application's time format or matching identifiers change.
    /// </summary>
    internal static class ProbeFileProcessing
    {
        /// <summary>
        /// The plug-in settings (<see cref="Properties.ProbePlugSetting"/>) as the pages read and change them.
        /// </summary>
        internal static class ProbePlugSetting
        {
            private static Properties.ProbePlugSetting Settings => Properties.ProbePlugSetting.Default;

            public static event PropertyChangedEventHandler PropertyChanged
            {
                add { Settings.PropertyChanged += value; }
                remove { Settings.PropertyChanged -= value; }
            }

            public static bool ShowImage { get => Settings.ShowImage; set => Settings.ShowImage = value; }

            public static bool ShowOverlay { get => Settings.ShowOverlay; set => Settings.ShowOverlay = value; }

            public static bool ShowZoneStatus { get => Settings.ShowZoneStatus; set => Settings.ShowZoneStatus = value; }

            public static bool ShowZoneA { get => Settings.ShowZoneA; set => Settings.ShowZoneA = value; }

            public static bool ShowZoneB { get => Settings.ShowZoneB; set => Settings.ShowZoneB = value; }

            public static bool ShowZoneC { get => Settings.ShowZoneC; set => Settings.ShowZoneC = value; }

            public static bool ShowZoneD { get => Settings.ShowZoneD; set => Settings.ShowZoneD = value; }

            public static bool ShowZoneFerrule { get => Settings.ShowZoneFerrule; set => Settings.ShowZoneFerrule = value; }

            /// <summary>In metres.</summary>
            public static double CladdingDiameter { get => Settings.CladdingDiameter; set => Settings.CladdingDiameter = value; }

            /// <summary>Cable ID, custom identifiers, connector ID, location; null until the user saved a choice.</summary>
            public static ArrayList IdentifiersStatusForMatching { get => Settings.IdentifiersStatusForMatching; set => Settings.IdentifiersStatusForMatching = value; }

            public static void Save() => Settings.Save();
        }

        /// <summary>
        /// The identifiers the properties dialog edits before they are saved (same order as the setting).
        /// </summary>
        internal static ArrayList IdentifiersStatusForMatching { get; } = new ArrayList(ProbePlugSetting.IdentifiersStatusForMatching ?? new ArrayList());

        internal static Point ProbePropertiesLocation { get; set; }

        internal static void SaveProbePropertiesCheckboxStatus()
        {
            ProbePlugSetting.IdentifiersStatusForMatching = new ArrayList(IdentifiersStatusForMatching);
            ProbePlugSetting.Save();
        }

        /// <summary>
        /// Every opened probe measurement takes the identifiers now chosen for matching.
        /// </summary>
        internal static void UpdateMatchingInfo()
        {
            foreach (ProbeMeasurement measurement in OpenedProbeMeasurements())
            {
                measurement.UpdateMatchingIdentifiers();
            }
        }

        /// <summary>
        /// The opened probe measurements show the main measurement's identifiers again after it changed.
        /// </summary>
        internal static void UpdateMainMeasurements()
        {
            UpdateMatchingInfo();
        }

        internal static void applicationSetting_TimeFormatChanged(object sender, SelectedTimeFormatChangedEventArgs e) => RebuildOpenedMeasurements();

        internal static void applicationSetting_ShowTimeDifferenceChanged(object sender, ShowTimeDifferenceChangedEventArgs e) => RebuildOpenedMeasurements();

        internal static void ApplicationSetting_FileMatchingIdentifiersChanged(object sender, MatchingEventArgs e) => UpdateMatchingInfo();

        private static void RebuildOpenedMeasurements()
        {
            foreach (ProbeMeasurement measurement in OpenedProbeMeasurements())
            {
                measurement.BuildMeasurementData();
            }
        }

        private static IEnumerable<ProbeMeasurement> OpenedProbeMeasurements()
        {
            IMeasurementSelectionService selection = ServiceRepository.MeasurementWindowServices;
            return selection?.OpenedMeasurements?.OfType<ProbeMeasurement>().ToList() ?? new List<ProbeMeasurement>();
        }

        /// <summary>"inner µm -> outer µm" of a zone kept in metres.</summary>
        internal static string GetDiameterString(double internalDiameter, double externalDiameter)
        {
            return string.Format("{0} µm -> {1} µm", Micrometres(internalDiameter), Micrometres(externalDiameter));
        }

        /// <summary>"min ≤ Size &lt; max" of a criterion kept in metres; no upper bound shows as ∞.</summary>
        internal static string SetCriteriaString(double minimumSize, double maximumSize)
        {
            string maximum = double.IsInfinity(maximumSize) ? "∞" : Micrometres(maximumSize) + " µm";
            return string.Format("{0} µm ≤ {1} < {2}", Micrometres(minimumSize), Resources.Criteria, maximum);
        }

        private static string Micrometres(double metres) => Math.Round(metres * 1e6, 2).ToString();

        internal static string GetConnectorType(ConnectorType connectorType)
        {
            switch (connectorType)
            {
                case ConnectorType.SingleFiber:
                case ConnectorType.FiberStub:
                    return Resources.connectorTypeSFText;
                case ConnectorType.MultipleFiber:
                case ConnectorType.ThreeCapturesMultipleFibers:
                case ConnectorType.MultiFiberStub:
                    return Resources.connectorTypeMFText;
                default:
                    return Resources.Not_Defined;
            }
        }

        internal static string GetFiberType(FiberType fiberType)
        {
            switch (fiberType)
            {
                case FiberType.SingleMode:
                    return Resources.fiberTypeSMText;
                case FiberType.MultipleMode:
                    return Resources.fiberTypeMMText;
                default:
                    return Resources.Not_Defined;
            }
        }

        internal static string GetPolishingType(PolishingType polishingType)
        {
            switch (polishingType)
            {
                case PolishingType.AnglePhysicalContact:
                    return Resources.polishingTypeAPCText;
                case PolishingType.PhysicalContact:
                    return Resources.polishingTypePCText;
                case PolishingType.UltraPhysicalContact:
                    return Resources.polishingTypeUPCText;
                default:
                    return Resources.Not_Defined;
            }
        }

        internal static string GetAnalysisMode(AnalysisSensitivityMode mode)
        {
            switch (mode)
            {
                case AnalysisSensitivityMode.Manufacturing:
                    return Resources.Manufacturing;
                case AnalysisSensitivityMode.Production:
                    return Resources.Production;
                default:
                    return Resources.OutsidePlant;
            }
        }

        /// <summary>Writes the setup's analysis mode into the report row's column.</summary>
        internal static void GetAnalysisMode(string column, AnalysisSetup analysisSetup, IMeasurement measurement, DataRow row)
        {
            row[column] = GetAnalysisMode(analysisSetup.AnalysisSensitivityMode);
        }

        internal static int GetFocusLevel(IMeasurement measurement) => (measurement.MeasurementReaderObject as CmaxV2Measure)?.FocusLevel ?? 0;

        internal static string GetFocusLikeliness(IMeasurement measurement) => (measurement.MeasurementReaderObject as CmaxV2Measure)?.FocusLikeliness.ToString() ?? string.Empty;

        internal static void GetResultAndCapturedImage(IMeasurement measurement, out Image resultImage, out Image capturedImage)
        {
            var measure = measurement.MeasurementReaderObject as CmaxV2Measure;
            resultImage = measure != null && measure.HasResultImage() ? measure.ResultImage : null;
            capturedImage = measure != null && measure.HasCapturedImage() ? measure.CapturedImage : null;
        }

        /// <summary>Whether the report asks for any table of the given table-name enum.</summary>
        internal static bool IsHasTables(List<string> tableList, Type tables)
        {
            return tableList != null && Enum.GetNames(tables).Any(tableList.Contains);
        }

        /// <summary>
        /// The zone's status icon: none while its analysis is not completed or nothing was analysed in it, else pass or
        /// fail.
        /// </summary>
        internal static Image GetPassFailStatusIcon(bool analysisCompleted, bool isDefectsAnalysisActive, bool isScratchesAnalysisActive, bool pass)
        {
            if (!analysisCompleted || (!isDefectsAnalysisActive && !isScratchesAnalysisActive))
            {
                return null;
            }

            return pass ? Resources.PassImage : Resources.FailImage;
        }

        internal static string GetStatus(Verdict verdict) => FipStatusCalculation.GetStatus(verdict);

        /// <summary>The analysis setups a saved FIP configuration file holds.</summary>
        internal static List<AnalysisSetup> GetAnalysisSetup(string path)
        {
            var file = new TestConfigExportFile();
            return file.LoadTestConfig(path) ? file.AnalysisSetupList : new List<AnalysisSetup>();
        }

        /// <summary>
        /// The measurement's identifiers; a fibre of a multi-fiber connector adds its fibre number.
        /// </summary>
        internal static string GetIdentifierWithMpoIndexInfo(IMeasurement measurement)
        {
            string identifiers = Common.Utilities.GetIdentifiers(measurement);
            if (measurement is ProbeMeasurement probeMeasurement && probeMeasurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images)
            {
                identifiers = $"{identifiers} - {Resources.Fiber} {probeMeasurement.MpoMeasurementIndex + 1}";
            }

            return identifiers;
        }

        /// <summary>
        /// The identifiers the user left out of matching (cable ID, custom identifiers, connector ID, location, in the
        /// order of the setting), joined by ";", so the measurements window still shows them.
        /// </summary>
        internal static string GetIdentiersNotUserForMatching(ProbeMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;
            ArrayList used = ProbePlugSetting.IdentifiersStatusForMatching;
            if (measure == null || used == null || used.Count < 4)
            {
                return string.Empty;
            }

            var values = new List<string>();
            if (!(bool)used[0])
            {
                values.Add(measure.CableInformation?.Id);
            }

            if (!(bool)used[1] && measure.CustomIDList != null)
            {
                values.AddRange(measure.CustomIDList.Select(id => id.Value));
            }

            if (!(bool)used[2])
            {
                values.Add((measure as CmaxV2Measure)?.ConnectorId);
            }

            if (!(bool)used[3])
            {
                values.Add(measure.FiberInformation?.LocationA);
                values.Add(measure.FiberInformation?.LocationB);
            }

            return string.Join(";", values.Where(v => !string.IsNullOrEmpty(v)));
        }

        /// <summary>
        /// Whether the inspection result carries diagnostics (FIP-500 measurements).
        /// </summary>
        internal static bool IsDisplayDiagnostic(IMeasurement measurement) => Diagnostics(measurement).Any();

        /// <summary>
        /// The diagnostics of an inspection result, one per line: type, subtype and the fibre they concern.
        /// </summary>
        internal static string GetDiagnostics(IMeasurement measurement)
        {
            return string.Join(Environment.NewLine, Diagnostics(measurement).Select(d => $"{d.Type} - {d.Subtype} ({Resources.Fiber} {d.FiberNumber})"));
        }

        private static IEnumerable<Com.Dorlerex.Models.Fip.Diagnostic> Diagnostics(IMeasurement measurement)
        {
            var fipMeasurement = (measurement?.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement)?.Measurement as Com.Dorlerex.Models.Fip.FipMeasurement;
            return fipMeasurement?.Diagnostics ?? Enumerable.Empty<Com.Dorlerex.Models.Fip.Diagnostic>();
        }

        internal static bool IsPmMeasurement(PMMeasure pmMeasure)
        {
            return pmMeasure != null && pmMeasure.MeasureType == MeasureType.PM;
        }

        internal static bool IsLossMeasurement(PMMeasure pmMeasure)
        {
            return pmMeasure != null && !IsPmMeasurement(pmMeasure) && pmMeasure.Measures.Count > 0;
        }
    }
}
