using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Optical.FileConverter;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using Unit = Ralsanex.Kernos.Unit;

namespace Ralsanex.FastReporter.CdPmd
{
    /// <summary>
    /// What the PMD plug-in (156) shares with the CD plug-in's own CdPmdFileProcessing (155): the host's
    /// selection, resources and settings, the fiber length units, the status and file type of a file, and the
    /// handlers of the application setting changes, which rebuild the opened PMD measurements.
    /// </summary>
    public static class CdPmdFileProcessing
    {
        private const string MeasurementType = "PMD";

        /// <summary>Where the PMD properties dialog was last shown; empty until it is first closed.</summary>
        public static Point PmdPropertiesLocation;

        private static IFastReporterServicesProvider Services => ServiceRepositoryBase.FastReporterHaService;

        /// <summary>The host's resources (the common strings), or the common part's own when no host runs.</summary>
        public static ResourceManager ResourceManager =>
            Services?.GetService<ResourceManager>() ?? Common.Properties.Resources.ResourceManager;

        public static IApplicationSetting ApplicationSetting => Services?.GetService<IApplicationSetting>();

        public static List<IMeasurement> GetSelectedMeasurements()
        {
            return ((IMeasurementSelectionService)Services.GetService<IMeasurementWindowServices>()).SelectedMeasurements;
        }

        public static string GetSelectedMeasurementType()
        {
            return ((ISelectionService)Services.GetService<IMeasurementWindowServices>()).SelectedType;
        }

        public static string GetStatus(Verdict status)
        {
            return CdPmdStatusCalculation.GetStatus(status);
        }

        public static FileType GetFileType(string fileExtension)
        {
            return CdPmdFileOperations.GetFileType(fileExtension);
        }

        /// <summary>
        /// Whether the thresholds may be edited: not once the trial has expired, when the application only reads
        /// (the lite reporter).
        /// </summary>
        public static bool IsLiteReporterApplication()
        {
            var featureController = Services?.GetService<FeatureController>();
            return featureController == null || !featureController.IstrialExpired;
        }

        /// <summary>
        /// The coefficient item of the graph context menu when CD measurements are selected, unchecked; its
        /// caller wires its click (the CD plug-in does for its own).
        /// </summary>
        public static ToolStripItem GetCoefficientMenuItem()
        {
            return new ToolStripMenuItem(Properties.Resources.Coefficient) { Name = "Coefficient" };
        }

        /// <summary>
        /// The two texts joined with "; ", or the first alone when the second is empty or the same.
        /// </summary>
        public static string GetSemicolonSepString(string stringA, string stringB)
        {
            string semicolonSepString = stringA.Trim();
            if (string.IsNullOrEmpty(semicolonSepString))
            {
                semicolonSepString = stringB;
            }
            else if (!string.IsNullOrEmpty(stringB.Trim()) && !semicolonSepString.Equals(stringB.Trim()))
            {
                semicolonSepString = semicolonSepString + "; " + stringB;
            }

            return semicolonSepString;
        }

        /// <summary>A length in metres in the given unit.</summary>
        public static double TransformValueByMeters(double currentValue, Unit unit)
        {
            return Kernos.Convert.ToUnit(currentValue, (int)Unit.m, (int)unit);
        }

        /// <summary>A length in the given unit in metres.</summary>
        public static double TransformValueToMeters(double currentValue, Unit unit)
        {
            return Kernos.Convert.ToUnit(currentValue, (int)unit, (int)Unit.m);
        }

        public static string GetFiberLengthUnit(Unit unit)
        {
            switch (unit)
            {
                case Unit.m:
                    return "m";
                case Unit.mi:
                    return "mi";
                case Unit.ft:
                    return "ft";
                case Unit.kft:
                    return "kft";
                default:
                    return "km";
            }
        }

        /// <summary>The number of decimals a fiber length is shown with in the unit.</summary>
        public static int GetFiberLengthSignificantNumber(LengthSignificantNumber lengthSignificantNumber, Unit unit)
        {
            switch (unit)
            {
                case Unit.m:
                    return lengthSignificantNumber.LengthMeter;
                case Unit.mi:
                    return lengthSignificantNumber.LengthMile;
                case Unit.ft:
                    return lengthSignificantNumber.LengthFeet;
                case Unit.kft:
                    return lengthSignificantNumber.LengthKft;
                default:
                    return lengthSignificantNumber.LengthKilometer;
            }
        }

        public static Unit GetEnumUnit(string unit)
        {
            switch (unit)
            {
                case "m":
                    return Unit.m;
                case "mi":
                    return Unit.mi;
                case "ft":
                    return Unit.ft;
                case "kft":
                    return Unit.kft;
                default:
                    return Unit.km;
            }
        }

        /// <summary>
        /// The value rounded to the digits, never above the value: a value rounded up loses one unit of the last
        /// digit (a limit shown must stay inside the range).
        /// </summary>
        public static double RoundToPrecission(double value, short precisionDigits)
        {
            double rounded = Math.Round(value, precisionDigits);
            return value - rounded >= 0 ? rounded : rounded - Math.Pow(10, -precisionDigits);
        }

        public static void ApplicationSetting_TimeFormatChanged(object sender, SelectedTimeFormatChangedEventArgs e)
        {
            UpdateOpenedMeasurements(new Field("TIMEFORMAT", "TIMEFORMAT"));
        }

        public static void ApplicationSetting_DistanceUnitChanged(object sender, SelectedDistanceUnitChangedEventArgs e)
        {
            UpdateOpenedMeasurements(new Field("DISTANCEUNIT", "DISTANCEUNIT"));
        }

        public static void ApplicationSetting_ShowTimeDifferenceChanged(object sender, ShowTimeDifferenceChangedEventArgs e)
        {
            UpdateOpenedMeasurements(new Field("SHOWTIMEDIFFERENCE", "SHOWTIMEDIFFERENCE"));
        }

        public static void ApplicationSetting_FileMatchingIdentifiersChanged(object sender, MatchingEventArgs e)
        {
            if (!e.MatchingIdentifiersChanged)
                return;
            foreach (IMeasurement measurement in Services.GetService<IMeasurementWindowServices>().OpenedMeasurements)
            {
                if (measurement.MeasurementType == MeasurementType)
                    measurement.UpdateMatchingIdentifiers();
            }
        }

        /// <summary>
        /// Each opened PMD measurement is built when it has no data yet, else updated for the changed setting.
        /// </summary>
        private static void UpdateOpenedMeasurements(Field changedSetting)
        {
            foreach (IMeasurement measurement in Services.GetService<IMeasurementWindowServices>().OpenedMeasurements)
            {
                if (measurement.MeasurementType != MeasurementType)
                    continue;
                if (measurement.MeasurementData.Count == 0)
                    measurement.BuildMeasurementData();
                else
                    measurement.UpdateMeasurements(changedSetting);
            }
        }
    }
}
