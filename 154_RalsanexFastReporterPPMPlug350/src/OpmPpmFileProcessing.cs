/*
 * Shared static helpers for power meter (OPM, PPM and multi-fiber power) measurements. They map
 * threshold and measure states to verdicts and localized status text, turn power readings into
 * display strings and back, format measurement times from the application's time settings, and
 * push setting changes to the measurements open in the measurement window. Services come from
 * ServiceRepository through a cached provider field. Static fields initialize in textual order, so
 * that provider is set before ResourceManager asks it for a service, and the predefined threshold
 * list is built once, when the type is first used. Several helpers choose the display unit from
 * Settings.Default.DisplayPowerUnit, and UpdateResultPage refreshes the selected result tab at
 * once and flags the other tabs for a later update.
 */
namespace Ralsanex.FastReporter.PPMPlug350
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Olts;
    using Ralsanex.FastReporter.PPMPlug350.Measurements;
    using Ralsanex.FastReporter.PPMPlug350.Properties;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.PPM350C.DataStorageReader;
    using Ralsanex.FastReporter.ProductManagement;
    using Ralsanex.Optical.PX1OpmConverter;

    /// <summary>
    /// Class for common methods for OPM and PPM.
    /// </summary>
    internal static class OpmPpmFileProcessing
    {
        /// <summary>
        /// Declares standard networks absolute minimum and maximum power.
        /// </summary>
        internal static Dictionary<string, ValueTuple<double, double>> NetworkStandardDictionary = new Dictionary<string, ValueTuple<double, double>> { { "G-PON", new ValueTuple<double, double>(-28d, -1d) }, { "E-PON", new ValueTuple<double, double>(-28d, -1d) }, { "B-PON", new ValueTuple<double, double>(-28d, -1d) }, { "XGS-PON", new ValueTuple<double, double>(-28d, -9d) }, { "10G-EPON", new ValueTuple<double, double>(-28d, -9d) }, { "RFvideo", new ValueTuple<double, double>(-18.3, 13.8) }, { "RFoG", new ValueTuple<double, double>(-18.3, 13.8) }, { string.Empty, new ValueTuple<double, double>(-45d, 10d) } };

        /// <summary>
        /// fastReporter ha services..
        /// </summary>
        private static IFastReporterServicesProvider fastReporterHaServices = ServiceRepository.FastReporterHaService;

        /// <summary>
        /// timezone local zone.
        /// </summary>
        private static TimeZone localZone = TimeZone.CurrentTimeZone;

        /// <summary>
        /// Location of opmppm properties.
        /// </summary>
        public static System.Drawing.Point OpmppmPropertiesLocation;

        /// <summary>
        /// Resource manager.
        /// </summary>
        public static System.Resources.ResourceManager ResourceManager = fastReporterHaServices.GetService<System.Resources.ResourceManager>();

        /// <summary>
        /// Gets predefined threshold list.
        /// </summary>
        public static readonly string[] PredefinedThresholdsComboList = GetPredefinedThresholdsList();
        /// <summary>
        /// Cached validator handed out by GetPmThresholdValidator; it stays null until the first
        /// call creates it, and every later call returns that same instance.
        /// </summary>
        private static IValueConverter pMThresholdValidator;

        /// <summary>
        /// returns OPM measurement status.
        /// </summary>
        /// <param name="status">status waiting, accepted, rejected.</param>
        /// <returns>string result.. status.</returns>
        internal static string GetStatus(Verdict status)
        {
            // Set status based on the test conditions
            switch (status)
            {
                // Each known verdict maps to its localized resource text; Unknown and any value
                // outside the listed cases both give Resource.Unknown.
                case Verdict.Pass:
                    {
                        return Resource.MeasurementPass; // Passed
                    }

                case Verdict.Fail:
                    {
                        return Resource.MeasurementFail; // Failed
                    }

                case Verdict.Warning:
                    {
                        return Resource.MeasurementWarnning; // warning
                    }

                case Verdict.Unknown:
                    {
                        return Resource.Unknown; // unknown
                    }
                default:
                    {
                        return Resource.Unknown; // unknown
                    }
            }
        }

        /// <summary>
        /// Turns a validator MeasureState into a Verdict. Fail, ErrorLow, ErrorHigh, WarningLow and
        /// WarningHigh all become Fail, Pass and Passed become Pass, and OutOfMeasuredRange or any
        /// state not listed leaves the starting Unknown.
        /// </summary>
        internal static Verdict GetVerdictFromMeasureState(MeasureState measureState)
        {
            // Starting value, returned unchanged for OutOfMeasuredRange and for any MeasureState
            // with no case below.
            Verdict verdict = Verdict.Unknown;
                    switch (measureState)
                    {
                        // The power meter thresholds validator (181) gives a reading past a limit as Fail, within it as Pass.
                        case MeasureState.Fail:
                        case MeasureState.ErrorLow:
                            {
                                verdict = Verdict.Fail;
                                break;
                            }

                        // ErrorHigh is handled apart from ErrorLow, but both cases give the same
                        // Fail result.
                        case MeasureState.ErrorHigh:
                            {
                                verdict = Verdict.Fail;
                                break;
                            }

                        case MeasureState.OutOfMeasuredRange:
                            {
                                verdict = Verdict.Unknown;
                                break;
                            }

                        // Both warning states give Fail here, not Verdict.Warning, so a reading in
                        // a warning band counts as failed wherever this mapping is used.
                        case MeasureState.WarningLow:
                            {
                                verdict = Verdict.Fail;
                                break;
                            }

                        case MeasureState.WarningHigh:
                            {
                                verdict = Verdict.Fail;
                                break;
                            }

                        case MeasureState.Pass:
                        case MeasureState.Passed:
                            {
                                verdict = Verdict.Pass;
                                break;
                            }
                    }

            // The result can only be Fail, Pass or Unknown, because no case assigns any other
            // Verdict.
            return verdict;
        }

        /// <summary>
        /// get selected measurements from base services.
        /// </summary>
        /// <returns>selected measurements.</returns>
        internal static List<IMeasurement> GetSelectedMeasurements()
        {
            // The measurement window service object is fetched as IMeasurementWindowServices and
            // read through its IMeasurementSelectionService view; the returned list is whatever
            // that service holds, not a copy made here.
            IMeasurementSelectionService measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
            return measurementWindowServices.SelectedMeasurements;
        }

        /// <summary>
        /// get selected measurement files from base services.
        /// </summary>
        /// <returns> get selected measurement files.</returns>
        internal static List<ITestFile> GetSelectedFiles()
        {
            // Same pattern for the file window: the service is fetched by its IFileWindowServices
            // type and only its selection view is used.
            IFilesSelectionService fileWindowServices = fastReporterHaServices.GetService<IFileWindowServices>();
            return fileWindowServices.SelectedFiles;
        }

        /// <summary>
        /// Get selected measurement type.
        /// </summary>
        /// <returns>selected measurement type.</returns>
        internal static string GetSelectedMeasurementsType()
        {
            // Gives the type of the current selection in the measurement window, which differs
            // from the file window SelectedType read by the feature checks below.
            ISelectionService selectionWindowSelection = fastReporterHaServices.GetService<IMeasurementWindowServices>();
            return selectionWindowSelection.SelectedType;
        }

        /// <summary>
        /// gets low and high power multilingual strings.
        /// </summary>
        /// <param name="powerStatus">high or low power state.</param>
        /// <returns>get the essential multilingual strings.</returns>
        internal static string GetLowHighPowerMultiLingualString(Ralsanex.PPM350C.DataStorageReader.PowerStatus powerStatus)
        {
            // Stays empty for any status other than HighPower or LowPower, so callers get an empty
            // string instead of an exception.
            string powerStateString = string.Empty;

            // switch to get the high or low power multilingual string.
            if (powerStatus == Ralsanex.PPM350C.DataStorageReader.PowerStatus.HighPower)
            {
                // Localized text for display; GetLowHighPowerString gives fixed English words for
                // the same two states.
                powerStateString = Resource.HighPower;
            }
            else if (powerStatus == Ralsanex.PPM350C.DataStorageReader.PowerStatus.LowPower)
            {
                powerStateString = Resource.LowPower;
            }

            return powerStateString;
        }

        /// <summary>
        /// Enable or disable create 24 fiber power file menu.
        /// </summary>
        /// <param name="isFiberMode">is fiber mode.</param>
        internal static void EnableCreateOpm24FiberFileMenu(bool isFiberMode = false)
        {
            ((IDockWindowServices)ServiceRepository.FilesWindowServices).DockWindowContextMenu.Items["Create 24 fiber power file"].Visible = isFiberMode;
            ((IDockWindowServices)ServiceRepository.FilesWindowServices).DockWindowContextMenu.Items["Create 24 fiber power file"].Enabled = isFiberMode;
        }

        /// <summary>
        /// Get selected measurement using matching and add/remove opm measurements.
        /// </summary>
        /// <param name="selectedMeasurements">Selected measurements.</param>
        /// <param name="addRemoveMeasurementsForMatchedFiles">add remove measurements for matched console.</param>
        /// <returns>Selected measurements.</returns>
        internal static List<IMeasurement> GetSelectedMeasurementsForOpmPowerMf(List<IMeasurement> selectedMeasurements, out Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurementsForMatchedFiles)
        {
            // The out dictionary is always created first, so callers get an empty, non-null map
            // even when fiber mode is off and no matching is done.
            addRemoveMeasurementsForMatchedFiles = new Dictionary<MeasurementInfo, List<MeasurementInfo>>();

            // Without OPM multi-fiber fiber mode the selection goes back untouched and no matching
            // work is done.
            if (Settings.Default.OpmMfFiberMode == false)
            {
                return selectedMeasurements;
            }

            // Matching.
            OpmPowerUnidirMeasurement opmPowerUnidirMeasurement = new OpmPowerUnidirMeasurement();
            // Matching uses the matched window's pairs; GetMatchedFiles replaces both the
            // selection list and the out dictionary with its own results.
            selectedMeasurements = opmPowerUnidirMeasurement.GetMatchedFiles(ServiceRepository.FastReporterHaService.GetService<IMatchedWindow>().MatchedMeasurements, selectedMeasurements, out addRemoveMeasurementsForMatchedFiles);
            return selectedMeasurements;
        }

        /// <summary>
        /// Gets the low and high power.
        /// </summary>
        /// <param name="powerStatus">power status.</param>
        /// <returns>get the power status of instrument. high or low.</returns>
        internal static string GetLowHighPowerString(Ralsanex.PPM350C.DataStorageReader.PowerStatus powerStatus)
        {
            // Empty for any status other than HighPower and LowPower; unlike
            // GetLowHighPowerMultiLingualString this gives fixed English words, not resource text.
            string powerStateString = string.Empty;
            // switch to get the high or low power string.
            if (powerStatus == Ralsanex.PPM350C.DataStorageReader.PowerStatus.HighPower)
            {
                powerStateString = "High";
            }
            else if (powerStatus == Ralsanex.PPM350C.DataStorageReader.PowerStatus.LowPower)
            {
                powerStateString = "Low";
            }

            return powerStateString;
        }

        /// <summary>
        /// check whether the selected file is batch processing supported or not. THIS CHECKS FROM FEATURE LOCKING HASHTABLE.
        /// </summary>
        /// <returns>batch processing support.</returns>
        internal static bool IsBatchProcessingSupported()
        {
            // Defaults to supported, so a single selection, or a type missing from the feature
            // table, is never blocked.
            bool isBatchProcessingSupported = true;

            // The feature table is read only when more than one measurement is selected; one
            // measurement counts as supported whatever the table says.
            if (GetSelectedMeasurements().Count > 1)
            {
                FeatureController featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();
                // The key is the file window SelectedType, even though the count above comes from
                // the measurement selection.
                if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                {
                    isBatchProcessingSupported = featureController.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
                }
            }

            return isBatchProcessingSupported;
        }

        /// <summary>
        /// check whether the fileType is supported or not.....this is also from FEATURE MANAGER.
        /// </summary>
        /// <returns> returns true if is processing support enabled.</returns>
        internal static bool IsProcessingSupported()
        {
            // Same lookup as IsBatchProcessingSupported without the selection count check; a type
            // absent from the BatchProcessing table counts as supported.
            bool isFileTypeSupported = true;

            FeatureController featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();

            // This also reads the BatchProcessing table, so the same per-type flag controls both
            // this check and batch support.
            if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
            {
                isFileTypeSupported = featureController.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
            }

            return isFileTypeSupported;
        }

        /// <summary>
        /// apply time format when it is changed.
        /// </summary>
        /// <param name="sender">obj of appsetting.</param>
        /// <param name="e">timeformat changed event handler.</param>
        internal static void applicationSetting_TimeFormatChanged(object sender, ContractLayer.ApplicationSettingEventArgs.SelectedTimeFormatChangedEventArgs e)
        {
            // Handler for a time format change. The file window service fetched here is not used
            // by the loop.
            IMeasurementWindowServices measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
            IFileWindowServices fileWindowServices = fastReporterHaServices.GetService<IFileWindowServices>();
            // The field name tells UpdateMeasurements which column to refresh; only the time
            // format entry is re-evaluated, not the whole data set.
            ContractLayer.Field timeField = new Field("TIMEFORMAT", "TIMEFORMAT");

            // Power type measurements are matched by OPM, PPM, the PM configuration type and both
            // Power resource names, including the one from the Olts resources.
            foreach (IMeasurement measurement in measurementWindowServices.OpenedMeasurements)
            {
                // if it opm
                if ((measurement.MeasurementType == "OPM") || (measurement.MeasurementType == "PPM") || (measurement.MeasurementType == Resource.MeasurementTypePM_Config) || (measurement.MeasurementType == Olts.Properties.Resource.Power) || (measurement.MeasurementType == Common.Properties.Resources.Power_MF) || (measurement.MeasurementType == Common.Properties.Resources.Power))
                {
                    // if measurementdata doesn't have any fields it should build the datagroup
                    if (measurement.MeasurementData.Count == 0)
                    {
                        // With no data yet there is nothing to patch, so the full data set is
                        // built, and it picks up the new time format while doing so.
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        // else just update the required field
                        measurement.UpdateMeasurements(timeField);
                    }
                }
            }
        }

        /// <summary>
        /// When application setting raise an event, show time difference changed or not, if it raises an event enter the function.
        /// </summary>
        /// <param name="sender">obj of appsetting.</param>
        /// <param name="e">e reoport datagrid value changed event arguments.</param>
        internal static void applicationSetting_ShowTimeDiffrenceChanged(object sender, ContractLayer.ApplicationSettingEventArgs.ShowTimeDifferenceChangedEventArgs e)
        {
            // Handler for the show-time-difference setting; its type list leaves out both Power
            // resource names that the time format handler includes.
            IMeasurementWindowServices measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
            IFileWindowServices fileWindowServices = fastReporterHaServices.GetService<IFileWindowServices>();
            // Only the show time difference field is refreshed on measurements that already have
            // data.
            ContractLayer.Field showTimeDifference = new Field("SHOWTIMEDIFFERENCE", "SHOWTIMEDIFFERENCE");

            foreach (IMeasurement measurement in measurementWindowServices.OpenedMeasurements)
            {
                // if it opm
                if ((measurement.MeasurementType == "OPM") || (measurement.MeasurementType == "PPM") || (measurement.MeasurementType == Resource.MeasurementTypePM_Config) || (measurement.MeasurementType == Common.Properties.Resources.Power_MF))
                {
                    // if measurementdata doesn't have any fields it should build the datagroup
                    if (measurement.MeasurementData.Count == 0)
                    {
                        // A full build replaces the empty data set and uses the current show time
                        // difference setting.
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        // else just update the required field
                        measurement.UpdateMeasurements(showTimeDifference);
                    }
                }
            }
        }

        /// <summary>
        /// change the matching identifiers when changed.
        /// </summary>
        /// <param name="sender">obj of appsetting.</param>
        /// <param name="e">e reoport datagrid value changed event arguments.</param>
        public static void ApplicationSetting_FileMatchingIdentifiersChanged(object sender, ContractLayer.ApplicationSettingEventArgs.MatchingEventArgs e)
        {
            // Nothing is done unless the event says the matching identifiers changed.
            if (e.MatchingIdentifiersChanged)
            {
                IMeasurementWindowServices measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
                // the only matching measurements thats are currently opened
                foreach (IMeasurement measurement in measurementWindowServices.OpenedMeasurements)
                {
                    // if it opm
                    if ((measurement.MeasurementType == "OPM") || (measurement.MeasurementType == "PPM") || (measurement.MeasurementType == Resource.MeasurementTypePM_Config))
                    {
                        // Only OPM, PPM and PM configuration measurements get their identifiers
                        // updated; the Power and multi-fiber types are not included in this
                        // handler.
                        measurement.UpdateMatchingIdentifiers();
                    }
                }
            }
        }

        /// <summary>
        /// get the time zone.
        /// </summary>
        /// <param name="datetime">time.</param>
        /// <param name="fileType">filetype.</param>
        /// <param name="window">window opened.</param>
        /// <returns>string builder containing the time.</returns>
        internal static StringBuilder GetTime(DateTime datetime, string fileType, string window)
        {
            // Stays empty for any file type other than OPM, PPM or OPMPPM, and the caller gets an
            // empty builder.
            StringBuilder time = new StringBuilder();
            IApplicationSetting iApplicationSetting = fastReporterHaServices.GetService<IApplicationSetting>();
            // ToLocalTime leaves a Local value unchanged and treats an Unspecified value as UTC,
            // so the Kind of the incoming date decides whether it moves.
            var localInfo = datetime.ToLocalTime();

            // The offset comes from the measurement date, so a summer time carries the daylight
            // offset in force then.
            TimeSpan temptimespan = localZone.GetUtcOffset(localInfo);
            // TimeSpan.ToString gives "hh:mm:ss" with a leading minus for negative offsets, e.g.
            // "05:30:00" or "-05:00:00"; GetLocalTimeFormatForPpmFile cuts this text to build the
            // GMT suffix.
            string temp = temptimespan.ToString();

            if (fileType == "OPM"
                || fileType == "PPM"
                || fileType == "OPMPPM")
            {
                // The builder created above is replaced through the out parameter, so only the one
                // filled by GetTimeFormatForPpmFile is returned.
                GetTimeFormatForPpmFile(window, out time, iApplicationSetting, localInfo, temp);
            }

            return time;
        }

        /// <summary>
        /// Fetches the other language name of predefined threshold names.
        /// </summary>
        /// <param name="multilingualThresholdName">Multi lingual threshold name.</param>
        /// <returns>Name in English.</returns>
        internal static string GetPredefinedThresholdNameInEnglish(string multilingualThresholdName)
        {
            // Maps localized names back to the English literals, which are the same strings
            // GetPredefinedThresholdsList appends ("Custom from file" and "None").
            if (multilingualThresholdName == Resource.Customfromfile)
            {
                return "Custom from file";
            }
            else if (multilingualThresholdName == Resource.None)
            {
                return "None";
            }
            else if (multilingualThresholdName == Resource.Unknown)
            {
                return "Unknown";
            }
            else
            {
                // Predefined threshold names are not translated here and pass through unchanged.
                return multilingualThresholdName;
            }
        }

        /// <summary>
        /// method for converting wavelength into nanometers.
        /// </summary>
        /// <param name="wavelength">wavelength of instrument.</param>
        /// <returns>wavelength in nanometer.</returns>
        internal static double WavelengthToNanoMeters(double wavelength)
        {
            // Wavelength in nm = Wavelength in mtrs X 10^9
            return wavelength * 1E+9;
        }

        /// <summary>
        /// get number of decimal points for power values.
        /// </summary>
        /// <param name="iFormatProvider">assuming en-gb conversion.</param>
        /// <returns>get number of decimal points.</returns>
        internal static ushort GetSignificantDigit(IFormatProvider iFormatProvider)
        {
            // The provider must be a CultureInfo: the as cast gives null for any other
            // IFormatProvider, and reading NumberFormat then throws a NullReferenceException.
            return (ushort)(iFormatProvider as System.Globalization.CultureInfo).NumberFormat.NumberDecimalDigits;
        }

        /// <summary>
        /// This method sets the optical channel threshold settings according to threshold in the file.
        /// If threshold selected from predefined thresholds then the same is displayed or else custom from file display.
        /// </summary>
        /// <param name="measure">measure object.</param>
        /// <returns>predefined threshold name.</returns>
        internal static string SetThresholditemPredefinedThresholdName(Ralsanex.PPM350C.DataStorageReader.Measure measure)
        {
            // Defaults to the custom label, so a name not found in the list, including one that
            // differs only in spelling, is shown as "Custom from file".
            string predefinedThresholdName = "Custom from file";
            // The list also holds the appended "Custom from file" and "None" entries, so a file
            // threshold with either name is kept as it is.
            if (Utilities.StringExistsInArray(measure.Threshold.Name, PredefinedThresholdsComboList))
            {
                predefinedThresholdName = measure.Threshold.Name;
            }

            return predefinedThresholdName;
        }

        /// <summary>
        /// Joins the OLT, ONT and location names into one identifier, skipping empty names and
        /// exact duplicates, in that fixed order.
        /// </summary>
        internal static string GetIdentifiers(Ralsanex.PPM350C.DataStorageReader.Measurement measurement)
        {
            string measurementIdentifier = string.Empty;
            // The list keeps first-seen order while Contains drops repeats; e.g. OLT "A", ONT "A",
            // location "B" gives "A; B".
            List<string> identifierList = new List<string>();
            // The OLT name is added without a duplicate check because the list is still empty at
            // this point.
            if (!string.IsNullOrEmpty(measurement.Location.OltName))
            {
                identifierList.Add(measurement.Location.OltName);
            }

            if (!string.IsNullOrEmpty(measurement.Location.OntName)
                && !identifierList.Contains(measurement.Location.OntName))
            {
                identifierList.Add(measurement.Location.OntName);
            }

            if (!string.IsNullOrEmpty(measurement.Location.LocationName)
                && !identifierList.Contains(measurement.Location.LocationName))
            {
                identifierList.Add(measurement.Location.LocationName);
            }

            // Every name gets a trailing "; ", so "A" and "B" build "A; B; " before the trim
            // below.
            foreach (string identifier in identifierList)
            {
                measurementIdentifier = measurementIdentifier + identifier + "; ";
            }

            // Trim removes any ';' or ' ' characters from both ends, so "A; B; " becomes "A; B",
            // and a last name ending in those characters loses them too; with no names the result
            // is empty.
            measurementIdentifier = measurementIdentifier.Trim("; ".ToCharArray());
            return measurementIdentifier;
        }

        /// <summary>
        /// Turns an empty direction into the name of MeasurementDirection.Unknown; any other value,
        /// including null, comes back unchanged because null is not equal to string.Empty.
        /// </summary>
        internal static string GetDirectionString(string direction)
        {
            string directionString = string.Empty;
            if (direction == string.Empty)
            {
                directionString = ContractLayer.Enums.MeasurementDirection.Unknown.ToString();
            }
            else
            {
                directionString = direction;
            }

            return directionString;
        }

        /// <summary>
        /// This function checks whether the measurement object is OpmMeasurements or not
        /// </summary>
        /// <param name="pmMeasure">Measurement object.</param>
        /// <returns>Returns true if the measurement object is of Opm measure type.</returns>
        internal static bool IsPmMeasurement(PMMeasure pmMeasure)
        {
            // Stays false for a null measure, a type other than PM or PowerMeter, or an empty
            // Measures list.
            bool isContainsOpmMeasurement = false;

            if (pmMeasure != null)
            {
                if (pmMeasure.MeasureType == Ralsanex.Umm.MeasureType.PM ||
                   pmMeasure.MeasureType == Ralsanex.Umm.MeasureType.PowerMeter)
                {
                    // The count check stops Measures[0] below from throwing on an empty list.
                    if (pmMeasure.Measures.Count > 0)
                    {
                        // Only the first measure's mode decides: continuous power always counts,
                        // and an external trigger counts unless its unit is Unit.A.
                        if (pmMeasure.Measures[0].MeasurementMode == PMMeasurementMode.ContinuousPower ||
                            (pmMeasure.Measures[0].MeasurementMode == PMMeasurementMode.ExternalTrigger &&
                            pmMeasure.Measures[0].MeasurementUnit != Unit.A))
                        {
                            isContainsOpmMeasurement = true;
                        }
                    }
                }
            }

            return isContainsOpmMeasurement;
        }

        /// <summary>
        /// get power with dBm or W as unit.
        /// </summary>
        /// <param name="powerIndBm">power in dBm unit.</param>
        /// <returns>power with unit.  power as string.</returns>
        internal static string GetPowerWithUnit(double powerIndBm)
        {
            // Starts as dBm; the value is printed as given unless the display setting asks for
            // watts.
            string strUnit = " dBm";
            bool isConvert = false;
            // Only the Watt display setting converts; dBm and from-measurement settings both print
            // the raw dBm value.
            if (Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.Watt)
            {
                isConvert = true;
                strUnit = " " + Ralsanex.Kernos.Convert.UnitToString((int)Unit.W);
            }

            if (isConvert == true)
            {
                // An infinite dBm value is shown as 0 and keeps the plain W unit set above, e.g.
                // negative infinity prints "0.000 W".
                if (double.IsInfinity(powerIndBm) == true)
                {
                    powerIndBm = 0;
                }
                else
                {
                    // The unit is cleared first so a NaN input prints the number text with no unit
                    // at all.
                    strUnit = string.Empty;
                    if (!double.IsNaN(powerIndBm))
                    {
                        Unit converterUnit;
                        // The converter reports through its out parameter the unit it actually
                        // used, and that unit, not a fixed W, is what gets printed.
                        powerIndBm = Ralsanex.Kernos.Convert.ToUnit(powerIndBm, Unit.dBm, Unit.W, out converterUnit);
                        strUnit = " " + Ralsanex.Kernos.Convert.UnitToString((int)converterUnit);
                    }
                }
            }

            // Three decimals in the current culture, e.g. -12.3456 in dBm mode gives "-12.346
            // dBm".
            return powerIndBm.ToString("F3") + strUnit;
        }

        /// <summary>
        /// Gets Appropriate Unit For Formatter.
        /// </summary>
        /// <param name="measureUnit">measure Unit.</param>
        /// <returns>measure unit.</returns>
        internal static Unit GetAppropriateUnitForFormatter(Unit measureUnit)
        {
            // Setting values other than the three checked leave Unit.None.
            Unit presentUnit = Unit.None;
            if (Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.FromMeasurement)
            {
                presentUnit = measureUnit;
            }
            else if (Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.dBm)
            {
                presentUnit = Unit.dBm;
            }
            else if (Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.Watt)
            {
                presentUnit = Unit.W;
            }

            return presentUnit;
        }

        /// <summary>
        /// The formatter's PowerUnit is set from the data's own MeasurementUnit and the display
        /// setting before each FormatPower call; the measureUnit argument is not read.
        /// </summary>
        internal static string GetPowerWithUnit(PMMeasureData measureData, Unit measureUnit, DetectorType detectorType)
        {
            // The formatter comes from OpmPpmOlmFileProcessing, so its PowerUnit has to be set
            // again here before formatting.
            PMFormatter opmFormatter = OpmPpmOlmFileProcessing.GetPmFormatter();
            opmFormatter.PowerUnit = GetAppropriateUnitForFormatter(measureData.MeasurementUnit);
            return opmFormatter.FormatPower(measureData.Power, detectorType, true);
        }

        /// <summary>
        /// gets power and unit.
        /// </summary>
        /// <param name="valueAndUnit">power unit as a string.</param>
        /// <param name="outUnit">out unit.</param>
        /// <returns>get power by removing the unit.</returns>
        internal static double GetPowerAndUnit(string valueAndUnit, out string outUnit)
        {
            // Splits a displayed power text such as a number followed by a unit into the number
            // and the unit text; "---" yields NaN with a unit chosen from the display setting.
            string powerUnitPattern;
            var cultureNumberDecPointInfo = System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;

            // The pattern depends on whether the text contains the invariant decimal separator
            // '.'; if it does, the culture-neutral pattern is used.
            if (valueAndUnit.Contains(cultureNumberDecPointInfo))
            {
                // Concern: This might lead to error in case of displaying power unit via power label instead of converter
                powerUnitPattern = Common.UI.Controls.CommonConstants.PowerUnitPatternCultureNeutral;
            }
            else
            {
                powerUnitPattern = Common.UI.Controls.CommonConstants.PowerUnitPatternCultureSpecific;
            }

            // Whatever the pattern removes is treated as the number part, and what remains is
            // taken as the unit text.
            string powerUnitPreFormated = Regex.Replace(valueAndUnit, powerUnitPattern, string.Empty);
            outUnit = string.Empty;
            string value;
            double returnValue = double.NaN;

            // The unit text is used as a regex character class, so each of its characters, lower
            // and upper case, is stripped from the whole input; a leftover "dBm" becomes
            // "[dbmDBM]", removing d, b and m wherever they appear.
            if (powerUnitPreFormated.Trim() != string.Empty)
            {
                // Any space in the unit text also joins the class, and the result is trimmed
                // before parsing.
                value = Regex.Replace(valueAndUnit, string.Format(@"[{0}{1}]", powerUnitPreFormated.ToLower(), powerUnitPreFormated.ToUpper()), string.Empty).Trim();
            }
            else
            {
                value = valueAndUnit;
            }

            // The dashes placeholder has no number, so the NaN default stays and only the unit
            // text is chosen from the display setting.
            if (value.Trim() == "---")
            {
                if (Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.Watt)
                {
                    powerUnitPreFormated = Ralsanex.Kernos.Convert.UnitToString((int)Unit.W);
                }
                else if (Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.dBm ||
                    Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.FromMeasurement)
                {
                    powerUnitPreFormated = Ralsanex.Kernos.Convert.UnitToString((int)Unit.dBm);
                }
            }
            else
            {
                // TryParse uses the current culture; text that does not parse, or parses to
                // infinity or NaN, ends as NaN.
                if (!double.TryParse(value, out returnValue))
                {
                    returnValue = double.NaN;
                }
                else
                {
                    if (double.IsInfinity(returnValue) || double.IsNaN(returnValue))
                    {
                        returnValue = double.NaN;
                    }
                }
            }

            // For "---" with a display setting other than the three checked, the unit is the
            // leftover text from the pattern step.
            outUnit = powerUnitPreFormated;

            return returnValue;
        }

        /// <summary>
        /// Same split as the string overload but always with the culture-neutral pattern and no
        /// "---" branch; the unit comes back as a Unit value.
        /// </summary>
        internal static double GetPowerAndUnit(string valueAndUnit, out Unit outUnit)
        {
            // Unlike the string overload, the pattern here does not depend on the decimal
            // separator found in the text.
            string powerUnitPattern = Common.UI.Controls.CommonConstants.PowerUnitPatternCultureNeutral;
            string powerUnitPreFormated = Regex.Replace(valueAndUnit, powerUnitPattern, string.Empty);
            string value = Regex.Replace(valueAndUnit, string.Format(@"[{0}{1}]", powerUnitPreFormated.ToLower(), powerUnitPreFormated.ToUpper()), string.Empty).Trim();
            // Stays default(Unit) when a number parses but the display setting matches none of the
            // three checked values.
            outUnit = default(Unit);
            double returnValue = double.NaN;
            {
                if (!double.TryParse(value, out returnValue))
                {
                    returnValue = double.NaN;
                }
                else
                {
                    if (double.IsInfinity(returnValue) || double.IsNaN(returnValue))
                    {
                        returnValue = double.NaN;
                    }
                }
            }

            // Only when no number could be read is the unit parsed from the leftover text; a
            // parsed number takes its unit from the display setting, not from the text.
            if (double.IsNaN(returnValue))
            {
                outUnit = Ralsanex.Kernos.Convert.UnitParse(powerUnitPreFormated.ToLower());
            }
            else
            {
                // With a valid number, the Watt setting gives W, and both dBm and from-measurement
                // settings give dBm.
                if (Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.Watt)
                {
                    outUnit = Unit.W;
                }
                else if (Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.dBm ||
                    Settings.Default.DisplayPowerUnit == (int)DisplayPowerUnitEnum.FromMeasurement)
                {
                    outUnit = Unit.dBm;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gives only the numeric part of a power value, using the same character-class removal as
        /// GetPowerAndUnit; unparsable or infinite values give NaN.
        /// </summary>
        internal static double GetPowerWithOutUnit(object valueAndUnitAsObject)
        {
            // The argument must not be null, since ToString is called on it directly.
            string valueAndUnit = valueAndUnitAsObject.ToString();
            string powerUnitPattern = Common.UI.Controls.CommonConstants.PowerUnitPatternCultureNeutral;
            string powerUnitPreFormated = Regex.Replace(valueAndUnit, powerUnitPattern, string.Empty);
            string value = Regex.Replace(valueAndUnit, string.Format(@"[{0}{1}]", powerUnitPreFormated.ToLower(), powerUnitPreFormated.ToUpper()), string.Empty).Trim();
            double returnValue = double.NaN;
            if (!double.TryParse(value, out returnValue))
            {
                returnValue = double.NaN;
            }
            else
            {
                if (double.IsInfinity(returnValue) || double.IsNaN(returnValue))
                {
                    returnValue = double.NaN;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// gets power in dBm value to present power unit.
        /// </summary>
        /// <param name="unitIndBm">power in dBm unit.</param>
        /// <param name="unit">present power unit.</param>
        /// <param name="pmFormatter">formatter .</param>
        /// <returns>power converted to present power unit.</returns>
        internal static double ConvertedDefaultPowerTo(double unitIndBm, Unit unit, PMFormatter pmFormatter)
        {
            // Converts a dBm value to the given unit; the formatter argument is not read.
            double convertedPower = double.NaN;

            // Unit.None means no conversion, so the dBm value comes back as it is.
            if (unit != Unit.None)
            {
                // Any infinite input becomes 0 whatever the target unit, e.g. negative infinity
                // dBm gives 0 W instead of calling the converter.
                if (double.IsInfinity(unitIndBm))
                {
                    convertedPower = 0;
                }
                else
                {
                    convertedPower = Ralsanex.Kernos.Convert.ToUnit(unitIndBm, Unit.dBm, unit);
                }
            }
            else
            {
                convertedPower = unitIndBm;
            }

            return convertedPower;
        }

        /// <summary>
        /// Gets power unit enum value for the string unit.
        /// </summary>
        /// <param name="unitInString">Unit in string format.</param>
        /// <returns>Unit enum for string unit.</returns>
        internal static Unit GetPowerUnitEnumValue(string unitInString)
        {
            // The text is lowercased before parsing, so "dBm" and "DBM" are parsed the same way.
            return Ralsanex.Kernos.Convert.UnitParse(unitInString.ToLower());
        }

        /// <summary>
        /// Lazily creates the PmThresholdValidator on the first call and then keeps returning that
        /// cached instance.
        /// </summary>
        internal static IValueConverter GetPmThresholdValidator()
        {
            if (pMThresholdValidator == null)
            {
                pMThresholdValidator = new PmThresholdValidator();
            }

            return pMThresholdValidator;
        }

        /// <summary>
        /// Makes sure every wavelength in the measure has a threshold with both a maximum and a
        /// minimum limit, filling gaps with defaults stored in watts.
        /// </summary>
        internal static void MangePmMeasureThreshold(PMMeasure pmMeasure)
        {
            // The shared formatter gets each data entry's display unit before that entry's
            // wavelength is formatted.
            PMFormatter opmFormatter = OpmPpmOlmFileProcessing.GetPmFormatter();
            foreach (PMMeasureData measureData in pmMeasure.Measures)
            {
                opmFormatter.PowerUnit = OpmPpmFileProcessing.GetAppropriateUnitForFormatter(measureData.MeasurementUnit);

                double wavelength = System.Convert.ToDouble(opmFormatter.FormatWavelength(measureData.Wavelength));

                BasicPMThreshold basicPMThreshold = null;
                // A missing threshold group is created with an empty collection, so the lookup
                // below never runs on a null group.
                if (pmMeasure.Thresholds == null)
                {
                    pmMeasure.Thresholds = new BasicPMThresholdGroup();
                    pmMeasure.Thresholds.Elements = new BasicPMThresholdCollection();
                }

                // Thresholds are keyed by wavelength: a new, empty one is added when none matches,
                // otherwise the existing one is reused and only its missing limits are filled.
                if (pmMeasure.Thresholds != null && pmMeasure.Thresholds.Elements.FindByWavelength(measureData.Wavelength) == null)
                {
                    basicPMThreshold = new BasicPMThreshold();
                    basicPMThreshold.Wavelength = measureData.Wavelength;
                    pmMeasure.Thresholds.Elements.Add(basicPMThreshold);
                }
                else
                {
                    basicPMThreshold = pmMeasure.Thresholds.Elements.FindByWavelength(measureData.Wavelength);
                }

                // assign fre threshold
                if (basicPMThreshold.MaximumPower == null)
                {
                    ThresholdValue threshold = new ThresholdValue();
                    // Default upper fail limit of 15 dBm stored in watts, 10^(15/10) mW, about
                    // 31.6 mW.
                    threshold.Fail = Ralsanex.Kernos.Convert.ToUnit(15d, Unit.dBm, Unit.W);
                    basicPMThreshold.MaximumPower = threshold;
                }

                // An existing minimum limit is kept; only a missing one gets the default.
                if (basicPMThreshold.MinimumPower == null)
                {
                    ThresholdValue threshold = new ThresholdValue();
                    // Default lower fail limit of -45 dBm stored in watts, 10^(-45/10) mW, about
                    // 31.6 nW.
                    threshold.Fail = Ralsanex.Kernos.Convert.ToUnit(-45d, Unit.dBm, Unit.W);
                    basicPMThreshold.MinimumPower = threshold;
                }
            }
        }

        /// <summary>
        /// It updates the result tabpages if present.
        /// </summary>
        internal static void UpdateResultPage()
        {
            // The cached provider is read again from ServiceRepository, so this and later calls
            // use the current service.
            fastReporterHaServices = ServiceRepository.FastReporterHaService;
            List<IMeasurement> openedMeasurements = new List<IMeasurement>();
            IMeasurementWindowServices measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
            // The "Power Unit" field name tells UpdateMeasurements to refresh only the power
            // values for a new display unit.
            ContractLayer.Field field = new Field("Power Unit", "Power Unit");

            // Nothing to refresh when the window has no opened measurements; the result window is
            // not touched then.
            if (measurementWindowServices.OpenedMeasurements == null || measurementWindowServices.OpenedMeasurements.Count == 0)
            {
                return;
            }

            IResultWindowServices resultWindowServices;
            foreach (IMeasurement measurement in measurementWindowServices.OpenedMeasurements)
            {
                // Power and Loss measurements get the unit refresh and are collected for the
                // window update that follows.
                if (measurement.MeasurementType == "OPM"
                    || measurement.MeasurementType == Common.Properties.Resources.Power_MF
                    || measurement.MeasurementType == "PPM"
                    || measurement.MeasurementType == Resource.Loss || measurement.MeasurementType.Equals(Common.Properties.Resources.Power))
                {
                    measurement.UpdateMeasurements(field);
                    openedMeasurements.Add(measurement);
                }

                // Threshold information is rebuilt for every opened measurement that implements
                // IThresholdBuilder, not only the power types matched above.
                IThresholdBuilder thresholdBuilder = measurement as IThresholdBuilder;
                if (thresholdBuilder != null)
                {
                    thresholdBuilder.BuildThresholdInformation();
                }
            }

            // Updates the properties of measurement window.
            ServiceRepository.MeasurementWindowService.UpdateMeasurementWindowInfo(openedMeasurements, null);

            // updates the result window page
            resultWindowServices = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
            // The selected result tab is refreshed at once with the current selection.
            ITabPage r = resultWindowServices.SelectedTabPage as ITabPage;
            if (r != null)
            {
                r.UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
            }

            // Other tabs are only flagged with IsUpdateRequired, so their update waits for them to
            // be shown, and the selected tab is not flagged.
            foreach (TabPage tabPage in resultWindowServices.TabPages)
            {
                if (tabPage != resultWindowServices.SelectedTabPage)
                {
                    ITabPage t = tabPage as ITabPage;
                    if (t != null)
                    {
                        t.IsUpdateRequired = true;
                    }
                }
            }
        }

        /// <summary>
        /// Checks a reading against both the maximum and minimum limits and combines the two
        /// verdicts; a null validator gives Unknown.
        /// </summary>
        internal static Verdict SetStatus(PMThresholdsValidator pmThresholdValidator, PMMeasureData powerData)
        {
            if (pmThresholdValidator != null)
            {
                var maxVerdict = GetVerdictFromMeasureState(pmThresholdValidator.ValidateMaximumPower(powerData.Power));
                var minVerdict = GetVerdictFromMeasureState(pmThresholdValidator.ValidateMinimumPower(powerData.Power));

                // Fail on either side wins, then Warning, then Pass; e.g. a reading under the
                // minimum gives Fail even if the maximum check passed.
                if (minVerdict == Verdict.Fail || maxVerdict == Verdict.Fail)
                {
                    return Verdict.Fail;
                }
                else if (minVerdict == Verdict.Warning || maxVerdict == Verdict.Warning)
                {
                    return Verdict.Warning;
                }
                else if (minVerdict == Verdict.Pass || maxVerdict == Verdict.Pass)
                {
                    return Verdict.Pass;
                }
                else
                {
                    return Verdict.Unknown;
                }
            }
            else
            {
                return Verdict.Unknown;
            }
        }

        /// <summary>
        /// Chooses local or universal formatting from the application setting; any other time
        /// format leaves the new builder empty.
        /// </summary>
        private static void GetTimeFormatForPpmFile(string window, out StringBuilder time, IApplicationSetting iApplicationSetting, DateTime localdateTime, string temp)
        {
            time = new StringBuilder();

            switch (iApplicationSetting.TimeFormat)
            {
                case Ralsanex.FastReporter.ContractLayer.Enums.TimeFormat.LocalTime:
                    GetLocalTimeFormatForPpmFile(window, time, iApplicationSetting, localdateTime, temp);
                    break;
                case Ralsanex.FastReporter.ContractLayer.Enums.TimeFormat.UniversalTime:
                    GetUniversalTimeFormatForPpmFile(window, time, iApplicationSetting, localdateTime);
                    break;
            }
        }

        /// <summary>
        /// Writes the local time, adding a "(GMT+hh:mm)" suffix from the offset text when the time
        /// difference is shown.
        /// </summary>
        private static void GetLocalTimeFormatForPpmFile(string window, StringBuilder time, IApplicationSetting iApplicationSetting, DateTime localdateTime, string temp)
        {
            if (iApplicationSetting.ShowTimeDifference)
            {
                // The cached zone is swapped when the system zone's standard name changed; the
                // offset text for this call was already taken from the old zone in GetTime.
                if (localZone.StandardName != TimeZone.CurrentTimeZone.StandardName)
                {
                    localZone = TimeZone.CurrentTimeZone;
                }

                // File and measurement windows show date and time, the identification window only
                // the long time; any other window name writes no time, though the suffix is still
                // added.
                switch (window)
                {
                    case "FILEWINDOW":
                    case "MEASUREMENTWINDOW":
                        time.Append(localdateTime.ToString());
                        break;
                    case "IDENTIFICATIONWINDOW":
                        time.Append(localdateTime.ToLongTimeString());
                        break;
                }

                time.Append(" ");
                time.Append("(");
                time.Append("GMT");

                // The offset text has no sign when positive, so "+" is added and "hh:mm" kept:
                // "05:30:00" becomes "GMT+05:30".
                if (!temp.Contains(@"-"))
                {
                    time.Append("+");
                    time.Append(temp.Substring(0, 5));
                }
                else
                {
                    // A negative offset keeps its minus and six characters: "-05:00:00" becomes
                    // "GMT-05:00".
                    time.Append(temp.Substring(0, 6));
                }

                time.Append(")");
            }
            else
            {
                switch (window)
                {
                    case "FILEWINDOW":
                    case "MEASUREMENTWINDOW":
                        time.Append(localdateTime.ToString());
                        break;
                    case "IDENTIFICATIONWINDOW":
                        time.Append(localdateTime.ToLongTimeString());
                        break;
                }
            }
        }

        /// <summary>
        /// Converts the local value back to UTC for display and appends "(UTC)" when the time
        /// difference is shown.
        /// </summary>
        private static void GetUniversalTimeFormatForPpmFile(string window, StringBuilder time, IApplicationSetting iApplicationSetting, DateTime localdateTime)
        {
            if (iApplicationSetting.ShowTimeDifference)
            {
                switch (window)
                {
                    case "FILEWINDOW":
                    case "MEASUREMENTWINDOW":
                        // Append(object) calls ToString on the UTC DateTime, so the text follows
                        // the current culture's date and time pattern.
                        time.Append(localdateTime.ToUniversalTime());
                        break;
                    case "IDENTIFICATIONWINDOW":
                        time.Append(localdateTime.ToUniversalTime().ToLongTimeString());
                        break;
                }

                // The "(UTC)" suffix is added even for an unknown window name that wrote no time.
                time.Append(" ");
                time.Append("(");
                time.Append("UTC");
                time.Append(")");
            }
            else
            {
                switch (window)
                {
                    case "FILEWINDOW":
                    case "MEASUREMENTWINDOW":
                        time.Append(localdateTime.ToUniversalTime());
                        break;
                    case "IDENTIFICATIONWINDOW":
                        time.Append(localdateTime.ToUniversalTime().ToLongTimeString());
                        break;
                }
            }
        }

        /// <summary>
        /// Get list of predefined thresholds and append custom from file and None.
        /// </summary>
        /// <returns>list of predefined thresholds.</returns>
        private static string[] GetPredefinedThresholdsList()
        {
            // Runs once during type initialization to fill PredefinedThresholdsComboList, so later
            // changes to the project's predefined names are not seen; the two fixed entries always
            // come last.
            var localPredefinedThresholdsComboList = new List<string>(PpmProjectSettings.PredefinedThresholdNames);
            localPredefinedThresholdsComboList.Add("Custom from file");
            localPredefinedThresholdsComboList.Add("None");
            return localPredefinedThresholdsComboList.ToArray();
        }
    }
}
