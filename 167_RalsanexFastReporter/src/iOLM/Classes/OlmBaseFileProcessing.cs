/*
 * Turns single-direction and bidirectional OLM measurements into display text, verdicts,
 * certification columns and threshold sets for the measurement window and reports, all through
 * static members. The static SelectedOlmMeasurements list is shared state: GetOrderedMeasurements
 * rebuilds it with the reference measurement first, and InsertLinkElement later searches it to
 * find which file's raw data to load around an insert. Certification columns pass through
 * AddCertificationView, which appends "Standard"-prefixed fields and captions, then
 * AddOrRemoveCertificationFilterFromFileInfo and UpdateCertificationInformation, which strip and
 * re-add those fields per measurement. Threshold helpers migrate older files in place, pick or
 * create threshold sets per fiber type and wavelength, and compute a dynamic loss budget that is
 * written back into the matching threshold. Per-measurement statuses are merged into verdicts
 * through GetConsolidatedMeasureStatus and GetVerdictFromStatus.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using olm = Ralsanex.FastReporter.OLMPlug;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Umm;
using Unit = Ralsanex.Kernos.Unit;
using Convert = System.Convert;
using Wavelength = Ralsanex.Otdr.Value.Wavelength;
using ThresholdValue = Ralsanex.Kernos.Threshold.ThresholdValue;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    /// <summary>
    /// Every member is static, so this class acts as a shared module, and the lists held in its
    /// static properties are seen by every caller at once.
    /// </summary>
    public class OlmBaseFileProcessing
    {
        /// <summary>
        /// Number of entries InitCertificationFilterString starts with;
        /// AddOrRemoveCertificationFilterFromFileInfo treats a longer list as one that gained at
        /// least one standard caption.
        /// </summary>
        private const int CERTIFICATION_DEFAULT_COLUMNS_COUNT = 5;
        /// <summary>
        /// Read only in FetchThresholds, through a cast to ISelectionService with null-conditional
        /// access, so a null value makes every measurement count as non-configuration there.
        /// </summary>
        private static readonly IMeasurementSelectionService MeasurementWindowService;
        /// <summary>
        /// Ordered selection of OLM and BDR plug measurements, rebuilt by GetOrderedMeasurements
        /// and searched by InsertLinkElement; a measurement absent from this list gets no raw data
        /// loaded before an insert.
        /// </summary>
        public static List<IMeasurement> SelectedOlmMeasurements { get; set; } = new List<IMeasurement>();
        public static bool IsVirtualBdrMsgDisplay { get; set; } = false;

        internal static List<string> GetWavelength(IMeasurement measurement)
        {
            // Keyed by wavelength so the values come out in ascending order. Adding the same key
            // twice throws, so a source collection must not repeat a wavelength. The configuration
            // path keys by the value times 1e9, the others by the raw value; one call never mixes
            // the two.
            var wavelengthstring = new SortedDictionary<double, string>();
            if (measurement.MeasurementType == CommonResources.MeasurementTypeIOLM_Config)
            {
                // Assumes a configuration measurement's reader object is an OlmMeasurement; the
                // as-cast would give null and the property read would then throw.
                OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Count() > 0)
                {
                    foreach (double wavelength in olmMeasurement.WavelengthsUsed.ToList())
                    {
                        // Scaling by 1e9 puts the key in nanometres, so a value of 1.31e-6 sorts
                        // as about 1310, while the formatter produces the text shown.
                        wavelengthstring.Add(wavelength * Math.Pow(10, 9), OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength));
                    }
                }
            }
            else
            {
                OtdrParametersCollection OtdrParametersCollection = null;
                LinkResultCollection LinkResultCollection = null;
                HashSet<double> commonWavelengths = null;
                if (string.Empty == null)
                    throw new ArgumentNullException("measureType");

                // Bidirectional files take their wavelengths from the A-to-B side, restricted to
                // those also present in the B-to-A direction.
                if (measurement.MeasurementReaderObject is OlmBidirectionalMeasurement)
                {
                    OlmBidirectionalMeasurement olmBidirMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    OlmMeasurement olmMeasurementAB = olmBidirMeasurement.MeasurementAB;
                    OlmMeasurement olmMeasurementBA = olmBidirMeasurement.MeasurementBA;

                    // Detector-type traces hold their results in OtdrParameters rather than
                    // LinkResults, so the parameter path is taken only when both directions are of
                    // that type; otherwise both sides need link results.
                    if (((OlmBidirectionalMeasurement)olmBidirMeasurement).MeasurementAB.OtdrTraceType == OtdrTraceType.Detector &&
                        ((OlmBidirectionalMeasurement)olmBidirMeasurement).MeasurementBA.OtdrTraceType == OtdrTraceType.Detector)
                    {
                        if (olmMeasurementAB.OtdrParameters != null && olmMeasurementAB.OtdrParameters.Count > 0 && olmMeasurementBA.OtdrParameters != null && olmMeasurementBA.OtdrParameters.Count > 0)
                        {
                            OtdrParametersCollection = olmMeasurementAB.OtdrParameters;
                            // Only wavelengths also measured in the B-to-A direction are listed.
                            // The same holds for the link results below.
                            commonWavelengths = new HashSet<double>(olmMeasurementBA.OtdrParameters.Select(p => (double)p.Wavelength));
                        }
                    }
                    else if (olmMeasurementAB.LinkResults != null && olmMeasurementAB.LinkResults.Count > 0 && olmMeasurementBA.LinkResults != null && olmMeasurementBA.LinkResults.Count > 0)
                    {
                        LinkResultCollection = olmMeasurementAB.LinkResults;
                        // GetBdrWavelengths intersects the link-result wavelengths of both
                        // directions, so a wavelength measured in one direction only is left out.
                        commonWavelengths = GetBdrWavelengths(olmBidirMeasurement);
                    }
                }
                else
                {
                    // Single-direction measurements list all their link results, or their
                    // parameters for detector traces, without filtering, since commonWavelengths
                    // stays null.
                    OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                    if (olmMeasurement.OtdrTraceType == OtdrTraceType.Detector)
                    {
                        OtdrParametersCollection = olmMeasurement.OtdrParameters;
                    }
                    else
                    {
                        LinkResultCollection = olmMeasurement.LinkResults;
                    }
                }

                // The branches above set at most one of the two sources. On the parameter path
                // only the first entry is tested and listed, so a detector-type measurement
                // contributes at most one wavelength.
                if (LinkResultCollection != null)
                {
                    foreach (LinkResult linkResultItem in LinkResultCollection)
                    {
                        if (commonWavelengths == null || commonWavelengths.Contains(linkResultItem.Wavelength))
                            wavelengthstring.Add(linkResultItem.Wavelength, OtdrFormatter.CurrentFormatter.FormatWavelength(linkResultItem.Wavelength));
                    }
                }
                else if (OtdrParametersCollection != null && (commonWavelengths == null || commonWavelengths.Contains(OtdrParametersCollection[0].Wavelength)))
                    wavelengthstring.Add(OtdrParametersCollection[0].Wavelength, OtdrFormatter.CurrentFormatter.FormatWavelength(OtdrParametersCollection[0].Wavelength));
            }

            // An empty result falls back to a single "1310" entry, so callers never receive an
            // empty list; this literal does not go through the wavelength formatter.
            if (wavelengthstring.Values.ToList().Count == 0)
            {
                return new List<string> { "1310" };
            }
            return wavelengthstring.Values.ToList();
        }

        #region Link Elements
        /// <summary>
        /// Callers must pass an OlmMeasurement or an OlmBidirectionalMeasurement, since
        /// GetLinkElementCollection returns null for any other type and the overload below iterates
        /// the result.
        /// </summary>
        internal static List<BaseLinkElement> GetElementByType(Measure olmMeasurement, LinkElementType elementType)
        {
            return GetElementByType(GetLinkElementCollection(olmMeasurement), elementType);
        }
 
        private static List<BaseLinkElement> GetElementByType(LinkElementCollection elementCollection, LinkElementType elementType)
        {
            // Results keep collection order and contain only standard elements: anything with a
            // custom name is left out at both the parent and the sub-element level.
            List<BaseLinkElement> linkElements = new List<BaseLinkElement>();

            foreach (Olm.LinkElement linkElement in elementCollection)
            {
                // A hidden parent hides all of its sub-elements whatever their own Hidden flag
                // says.
                if (linkElement.Hidden == false)
                {
                    // A parent with sub-elements is replaced by its matching visible sub-elements;
                    // the parent itself is never added, even when its own type matches.
                    if (linkElement.SubLinkElements.Count > 0)
                    {
                        foreach (SubLinkElement subLink in linkElement.SubLinkElements)
                        {
                            if (!subLink.Hidden && subLink.Type == elementType && string.IsNullOrEmpty(subLink.CustomElementName))
                            {
                                linkElements.Add(subLink);
                            }
                        }
                    }
                    else if (linkElement.Type == elementType && string.IsNullOrEmpty(linkElement.CustomElementName))
                    {
                        linkElements.Add(linkElement);
                    }
                }
            }           
            return linkElements;
        }

        public static LinkElementCollection GetLinkElementCollection(Measure olmMeasurement)
        {
            // OlmMeasurement is tested first; any Measure of another type yields null.
            return olmMeasurement is OlmMeasurement ? ((OlmMeasurement)olmMeasurement).LinkElements : ((olmMeasurement is OlmBidirectionalMeasurement) ? ((OlmBidirectionalMeasurement)olmMeasurement).LinkElements : null);
        }
        #endregion

        #region General OLM Processing
        /// <summary>
        /// Formats a distance for display by unit family: m and ft keep one decimal below 10000 and
        /// trim to 5 or 6 characters below one million, while km, kft and mi trim to 5 characters
        /// below 100000; larger values become whole numbers. A unit outside these five leaves the
        /// result as an empty string.
        /// </summary>
        public static string DisplayValueDigits(double value)
        {
            string val = string.Empty;
            if (BaseServiceRepository.ApplicationSetting.DistanceUnit.ToString() == Unit.m.ToString() || BaseServiceRepository.ApplicationSetting.DistanceUnit.ToString() == Unit.ft.ToString())
            {
                // Example in metres: 12345.678 goes to DigitsLimiter with 5; the separator sits at
                // index 5, so the text is cut to "12345" with no rounding.
                if (value >= 10000 && value < 100000)
                    val = DigitsLimiter(value, 5);
                if (value >= 100000 && value < 1000000)
                    val = DigitsLimiter(value, 6);
                // From one million up the value is shown whole: text without a '.' is kept as is,
                // otherwise the value is rounded, so 1234567.6 becomes "1234568". The test looks
                // for '.' in the current-culture text of the value.
                if (value >= 1000000)
                {
                    if (!value.ToString().Contains("."))
                    {
                        val = value.ToString();
                    }
                    else if (value.ToString().Contains("."))
                        val = Convert.ToInt64(Math.Round(value)).ToString();
                }
                // Example: 512.34 becomes "512.3"; this branch also takes zero and negative
                // values.
                if (value < 10000)
                    val = value.ToString("F" + (1).ToString());
            }
            if (BaseServiceRepository.ApplicationSetting.DistanceUnit.ToString() == Unit.km.ToString() || BaseServiceRepository.ApplicationSetting.DistanceUnit.ToString() == Unit.kft.ToString() || BaseServiceRepository.ApplicationSetting.DistanceUnit.ToString() == Unit.mi.ToString())
            {
                // Example in kilometres: 1.23456789 has its separator at index 1, so DigitsLimiter
                // formats it with 4 decimals, giving "1.2346".
                if (value < 100000)
                    val = DigitsLimiter(value, 5);
                if (value >= 100000)
                {
                    if (!value.ToString().Contains("."))
                    {
                        val = value.ToString();
                    }
                    else if (value.ToString().Contains("."))
                        val = Convert.ToInt64(Math.Round(value)).ToString();
                }
            }
            return val;
        }

        /// <summary>
        /// Produces text of about displayLength characters from the current-culture string of the
        /// value, with three cases chosen by where the decimal separator sits.
        /// </summary>
        public static string DigitsLimiter(double value, int displayLength)
        {
            double fval = value;
            string optimaldistance = fval.ToString();
            int periodLocation = optimaldistance.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, StringComparison.Ordinal);
            // No separator found, so the value printed as an integer. At least displayLength
            // digits are cut, not rounded: 123456 with 5 gives "12345". Shorter ones get a
            // separator and zero padding to displayLength + 1 characters: 42 with 5 gives
            // "42.000".
            if (periodLocation < 0)
            {
                if (optimaldistance.Length >= displayLength)
                {
                    optimaldistance = optimaldistance.Substring(0, displayLength);
                }
                else
                {
                    optimaldistance += CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    optimaldistance = optimaldistance.PadRight(displayLength + 1, '0');
                }
            }
            else if (periodLocation >= displayLength)
                optimaldistance = optimaldistance.Substring(0, displayLength);
            else
            {
                // Decimals fill what the integer part leaves: 3.14159 with 5 has the separator at
                // 1, so F4 gives "3.1416". Rounding can lengthen the text, as 9.99999 gives
                // "10.0000".
                int precision = displayLength - periodLocation;
                if (precision > 0)
                    optimaldistance = fval.ToString("F" + precision.ToString());
            }
            return optimaldistance;
        }

        /// <summary>
        /// Combines measurement statuses into one file verdict. The first Fail ends the scan and
        /// wins; Unknown sticks once seen, because a later Pass keeps it; other statuses such as
        /// Warning leave the value as it is. An empty list gives Pass. Example: Pass, Unknown, Pass
        /// gives Unknown.
        /// </summary>
        public static Verdict SetFileStatus(List<IMeasurement> measurements)
        {
            Verdict fileStatus = Verdict.Pass;

            foreach (IMeasurement measurement in measurements)
            {

                if (measurement.Status == Verdict.Pass)
                {
                    fileStatus = (fileStatus == Verdict.Unknown) ? Verdict.Unknown : Verdict.Pass;
                }
                if (measurement.Status == Verdict.Fail)
                {
                    fileStatus = Verdict.Fail;
                    break;
                }
                if (measurement.Status == Verdict.Unknown)
                {
                    fileStatus = Verdict.Unknown;
                }
            }
            return fileStatus;
        }

        /// <summary>
        /// Reduces a measurement's detailed status map: any Fail makes it Fail, otherwise any Pass
        /// makes it Pass, and other states are ignored. With no Pass or Fail entry the state stays
        /// None, which GetVerdictFromStatus maps to Unknown. A null measurement, another type, or
        /// an empty map gives Pass.
        /// </summary>
        public static Verdict GetVerdictFromOlmMeasurement(Measure measurement)
        {
            Verdict verdict = Verdict.Pass;
            MeasureState overAllMeasureState = MeasureState.None;
            Dictionary<string, MeasureState> detailedStatus = new Dictionary<string, MeasureState>();
            if (measurement != null)
            {
                if (measurement is OlmMeasurement)
                {
                    detailedStatus = ((OlmMeasurement)measurement).GetDetailedStatus();
                }
                else if (measurement is OlmBidirectionalMeasurement)
                {
                    detailedStatus = ((OlmBidirectionalMeasurement)measurement).GetDetailedStatus();
                }
                if (detailedStatus.Count > 0)
                {
                    foreach (KeyValuePair<string, MeasureState> item in detailedStatus)
                    {
                        if (item.Value == MeasureState.Fail)
                        {
                            overAllMeasureState = MeasureState.Fail;
                        }
                        else if (item.Value == MeasureState.Pass && overAllMeasureState != MeasureState.Fail)
                        {
                            overAllMeasureState = MeasureState.Pass;
                        }
                    }
                    verdict = GetVerdictFromStatus(overAllMeasureState);
                }
            }
            return verdict;
        }

        /// <summary>
        /// Merges one status key across measurements for GetPassFailStatus. Fail on either side
        /// wins; otherwise None on either side gives None; Pass with Pass gives Pass. Example:
        /// previous Pass and current None give None, and a later Pass keeps None. A current value
        /// other than Pass, Fail or None gives Pass whatever came before.
        /// </summary>
        public static MeasureState GetConsolidatedMeasureStatus(MeasureState previousStatus, MeasureState currentStatus)
        {
            MeasureState returnStatus = MeasureState.Pass;
            if (currentStatus == MeasureState.Pass)
            {
                if (previousStatus == MeasureState.None)
                {
                    returnStatus = MeasureState.None;
                }
                else if (previousStatus == MeasureState.Fail)
                {
                    returnStatus = MeasureState.Fail;
                }
                else
                {
                    returnStatus = MeasureState.Pass;
                }
            }
            else if (currentStatus == MeasureState.Fail)
            {
                returnStatus = MeasureState.Fail;
            }
            else if (currentStatus == MeasureState.None)
            {
                if (previousStatus == MeasureState.None)
                {
                    returnStatus = MeasureState.None;
                }
                else if (previousStatus == MeasureState.Fail)
                {
                    returnStatus = MeasureState.Fail;
                }
                else
                {
                    returnStatus = MeasureState.None;
                }
            }
            return returnStatus;
        }

        /// <summary>
        /// Change the date format as per the time format option in the settings
        /// </summary>
        /// <param name="dateTime">This is the date of analysis in Universal format</param>
        /// <returns>This returns the date format in Local or Universal based on teh value of  BaseServiceRepository.ReportSettings.TimeFormat</returns>
        public static string GetDate(DateTime dateTime) { return GetdateFormatForDateFile(dateTime); }
        private static string GetdateFormatForDateFile(DateTime dateTime)
        {
            // Any TimeFormat value other than the two handled below leaves the result empty.
            string dateFormat = string.Empty;
            switch (BaseServiceRepository.ReportSettings.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    dateFormat = GetLocalDateFormatForOlmFile(dateTime);
                    break;
                case TimeFormat.UniversalTime:
                    dateFormat = GetUniversalDateFormatForOlmFile(dateTime);
                    break;
            }
            return dateFormat;
        }
        private static string GetLocalDateFormatForOlmFile(DateTime dateTime)
        {
            // ToLocalTime treats a value whose Kind is Unspecified as UTC; the date is printed in
            // the current culture's short date pattern.
            return dateTime.ToLocalTime().ToShortDateString();            
        }

        private static string GetUniversalDateFormatForOlmFile(DateTime dateTime)
        {
            // The value is made local and then converted back to universal time, so the printed
            // date is the UTC date of the instant; with Kind Unspecified the first step assumes
            // UTC input.
            dateTime = dateTime.ToLocalTime();
            return dateTime.ToUniversalTime().ToShortDateString();
        }
        #endregion 

        #region Certification tab
        ///<summary>
        ///The below code update in to measurement window pane fields of Configuration Certification
        ///Sample file name : X5_50_0_M0006_TP1_Default_Rev12.bdr
        ///</summary>       
        public static void UpdateCertificationInformation(List<IMeasurement> measurements, bool updateMeasurementWindow)
        {
            // Caps the number of distinct standard column names gathered across all measurements
            // in this call; once it is reached, later fields are added only when their name is
            // already one of these columns.
            const int countDefaultMeasurementWindowColumns = 7;
            // Shared across the outer loop, so the measurements processed first decide which
            // standard columns exist.
            Dictionary<string, string> createdColumns = new Dictionary<string, string>();
            int countMeasurementColumnsCurrTab = 0;
            foreach (IMeasurement measurement in measurements)
            {
                var extendedMeasurement = measurement as IExtendedMeasurementForCertification;
                // Measurements without certification support are skipped and keep any Standard
                // fields they already have.
                if (extendedMeasurement is null) {
                    continue;
                }

                BaseCollection<Field> plugSpecificFields = ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields;
                // Removes every plug field whose name contains "Standard", the prefix
                // AddStandardsWithPfStatus gives its fields. Decrementing the index after Remove
                // keeps the loop from skipping the element that shifts into the freed slot.
                for (int index = 0; index < plugSpecificFields.Count; index++)
                {
                    Field field = plugSpecificFields[index];
                    if (field.Name.Contains("Standard"))
                    {
                        plugSpecificFields.Remove(field);
                        index--;
                    }
                }

                // An exception while adding standard fields ends work on this measurement
                // silently; fields already removed stay removed and the loop moves on to the next
                // measurement.
                try
                {
                    foreach (Field item in extendedMeasurement.CertificationStandardFieldsApplied)
                    {
                        // Below the cap a field is added even when its name is already a column,
                        // and only a new name raises the count. Example: once 7 names are
                        // collected, an eighth new standard is not shown, while fields matching
                        // the 7 names still are.
                        if (countMeasurementColumnsCurrTab < countDefaultMeasurementWindowColumns)
                        {
                            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields.Add(item);
                            if (!createdColumns.ContainsKey(item.Name))
                            {
                                createdColumns.Add(item.Name, item.Caption);
                                countMeasurementColumnsCurrTab++;
                            }
                        }
                        else
                        {
                            if (createdColumns.ContainsKey(item.Name))
                            {
                                ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields.Add(item);
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Default certification filter columns. Their count must stay equal to
        /// CERTIFICATION_DEFAULT_COLUMNS_COUNT, which AddOrRemoveCertificationFilterFromFileInfo
        /// compares against to detect added standards.
        /// </summary>
        public static List<string> InitCertificationFilterString()
        {            
            List<string> certificationFilterString = new List<string>
            {
                CommonResources.Status, 
                CommonResources.Identifiers, 
                CommonResources.Type, 
                CommonResources.Direction, 
                CommonResources.TestDateTime
            };
            return certificationFilterString; 
        }
         
        public static void AddOrRemoveCertificationFilterFromFileInfo(List<string> certificationFilterString, Dictionary<string, List<string>> filterInfo)
        {
            // The list is stored by reference, so captions appended to it later also appear under
            // the Certification key. With only the five defaults the key is removed; with more it
            // is added once and an existing entry is not replaced.
            bool containCertification = filterInfo.ContainsKey(CommonResources.Certification);
            if (certificationFilterString.Count > CERTIFICATION_DEFAULT_COLUMNS_COUNT)
            {
                if (!containCertification)
                {
                    filterInfo.Add(CommonResources.Certification, certificationFilterString);
                }
            }
            else if (containCertification)
            {
                    filterInfo.Remove(CommonResources.Certification);
            }
        }
        #endregion        

        public static void AddCertificationView(FieldCollection measurementWinOlmFields, OlmMeasurment measurement,
            List<Field> certificationStandardFieldsApplied, List<string> certificationFilterString)
        {
            try
            {
                // Only single-direction OLM readers are handled; anything else returns without
                // adding fields. Exceptions from the threshold code are swallowed, and any fields
                // added before the failure stay in place.
                OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                if (olmMeasurement is null) {
                    return;
                }
                bool isICert = olmMeasurement.IsiCERT;

                // NaN is passed as the wavelength; here the validator only supplies per-standard
                // states to AddStandardsWithPfStatus.
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, Double.NaN, olmMeasurement, true);
                var olmThresholdOperations = new OlmThresholdOperations();
                List<string> thresholds = olmThresholdOperations.GetApplicableStandards(measurement);
                AddStandardsWithPfStatus(measurementWinOlmFields, certificationStandardFieldsApplied, certificationFilterString, isICert, thresholds, thresholdsValidator);
            }
            catch (Exception)
            {

            }
        }

        private static void AddStandardsWithPfStatus(FieldCollection measurementWinOlmFields, List<Field> certificationStandardFieldsApplied, List<string> certificationFilterString, bool isICert, List<string> thresholds, ThresholdsValidator thresholdsValidator)
        {
            var thresholdResult = new Dictionary<string, MeasureState>();
            // Builds a map from standard name to measured state. Two keys resolving to the same
            // standard name make Dictionary.Add throw, which the calling AddCertificationView
            // catches, so that measurement then gets no standard fields at all.
            foreach (string threshold in thresholds)
            {
                var standard = StandardsRepository.Instance.FindStandardByKey(threshold);
                // skip hidden thresholds
                if(standard.Hidden)
                {
                    continue;
                }

                thresholdResult.Add(standard.Name, thresholdsValidator.GetMeasureStateForSingleThreshold(threshold));
            }

            // States are computed before this test, but fields are added only for iCERT
            // measurements with at least one applicable standard.
            if (thresholds is null || (thresholds.Count <= 0
                | isICert == false))
            {
                return;
            }

            // Remove empty (not applicable) Standards from Certification Tab
            List<string> standardNames = thresholdResult.Keys.Where(a => a != string.Empty).ToList();
            // Each standard becomes a field named "Standard" plus its name, with the verdict text
            // as value. It is always added to the window fields, while the applied list and filter
            // captions take it only the first time its caption is seen.
            foreach (string standardName in standardNames)
            {
                var standardResult = thresholdResult[standardName];
                var standardField = new Field("Standard" + standardName, standardName, GetVerdictFromStatus(standardResult).ToString());                
                measurementWinOlmFields.Add(standardField);
                if (!certificationFilterString.Contains(standardField.Caption))
                {
                    certificationStandardFieldsApplied.Add(standardField);
                    certificationFilterString.Add(standardField.Caption);
                }
            }
        }

        internal static void AddCertificationView(FieldCollection measurementWinOlmFields, OlmBdrMeasurement measurement,
            List<Field> certificationStandardFieldsApplied, List<string> certificationFilterString)
        {
            try
            {
                // Bidirectional variant: the iCERT flag and the validator's measurement come from
                // the A-to-B side, while the thresholds come from the bidirectional object.
                OlmBidirectionalMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                if (olmMeasurement is null) {
                    return;
                }
                bool isICert = olmMeasurement.MeasurementAB.IsiCERT;
                var olmThresholdOperations = new OlmThresholdOperations();
                List<string> thresholds = olmThresholdOperations.GetApplicableStandards(measurement);
                var thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, Double.NaN, olmMeasurement, true)
                {
                    Measurement = olmMeasurement.MeasurementAB
                };
                AddStandardsWithPfStatus(measurementWinOlmFields, certificationStandardFieldsApplied, certificationFilterString, isICert, thresholds, thresholdsValidator);
            }
            catch (Exception)
            {

            }
        }
        #region Measurement Window Optional Columns
        /// <summary>
        /// Maps an element type to its display name. Connector, splice, splitter, unbalanced
        /// splitter and coupler show their custom name when one is set; the other listed types show
        /// a fixed resource text, and unlisted types fall back to Unknown.
        /// </summary>
        public static string GetElementName(BaseLinkElement linkElement)
        {
            string elementName = string.Empty;
            switch (linkElement.Type)
            {
                case LinkElementType.Connector:
                    elementName = string.IsNullOrEmpty(linkElement.CustomElementName) ? Resources.ElementType_Connector : linkElement.CustomElementName;
                    break;
                case LinkElementType.Macrobend:
                    elementName = Resources.ELEMENTTYPE_MICROBEND;
                    break;
                case LinkElementType.OutOfRange:
                    elementName = Resources.ElementType_OutOfRange;
                    break;
                case LinkElementType.Splice:
                    elementName = string.IsNullOrEmpty(linkElement.CustomElementName) ? Resources.ElementType_Splice : linkElement.CustomElementName;
                    break;
                case LinkElementType.Splitter:
                    // Example: an unnamed 1x32 splitter reads as the splitter resource text
                    // followed by "1:32".
                    elementName = string.IsNullOrEmpty(linkElement.CustomElementName) ? string.Format("{0} {1}", Resources.ElementType_Splitter, GetSplitterRatio2N(linkElement.SplitterRatio, linkElement.TwoByNSplitter)) : linkElement.CustomElementName;
                    break;
                case LinkElementType.Unknown:
                    elementName = Resources.Unknown;
                    break;
                case LinkElementType.Fault:
                    elementName = Resources.Fault;
                    break;
                case LinkElementType.UnbalancedSplitter:
                    elementName = string.IsNullOrEmpty(linkElement.CustomElementName) ? Resources.UnbalancedSplitter : linkElement.CustomElementName;
                    break;
                case LinkElementType.Switch:
                    elementName = Resources.Switch;
                    break;
                case LinkElementType.Coupler:
                    elementName = string.IsNullOrEmpty(linkElement.CustomElementName) ? Resources.Coupler : linkElement.CustomElementName;
                    break;
                default:
                    elementName = Resources.Unknown;
                    break;
            }
            return elementName;
        }

        private static string GetSplitterRatio2N(int splitterRatio, bool isTwoByNSplitter)
        {
            // Ratio 32 gives "1:32", or "2:32" for a 2xN splitter; a ratio of 0 gives "1:?" even
            // for a 2xN splitter.
            return (splitterRatio != 0) ? (isTwoByNSplitter ? "2:" : "1:") + splitterRatio.ToString() : "1:" + "?";
        }
        #endregion
        #region OLM FAULT REFERENCE
        /// <summary>
        /// This method checks if any string in the tableList is a name of the given enum type
        /// </summary>
        /// <param name="tableList">List of strings to check</param>
        internal static bool IsHasTables(List<string> tableList, Type enumType)
        {
            bool hasFaults = false;
            // Names are compared exactly and case-sensitively; an empty list returns false.
            List<string> values = new List<string>(Enum.GetNames(enumType));
            foreach (string FaultType in tableList)
            {
                if (values.Contains(FaultType))
                {
                    hasFaults = true;
                    break;
                }
            }
            return hasFaults;
        }
        #endregion OLM-Fault-Section

        #region BDR
        public static string GetDirectionString(string direction)
        {
            // Only the empty string maps to "Average"; null and any other text pass through
            // unchanged.
            return (direction == string.Empty) ? "Average" : direction;
        }

        internal static string GetIdentifersForPrimaryMeas(string strIdentifer)
        {
            // Example: "A" + NewLine + "B" gives "A; B". Only the platform's NewLine sequence is
            // replaced, and a null input throws.
            return strIdentifer.Replace(Environment.NewLine, "; ").Trim();
        }

        internal static IMeasurement GetAverageMeasurementFromBdrFile(ITestFile file)
        {
            // List.Find returns null when the file has no measurement of this direction, and the
            // first match when there are several.
            return file.Measurements.Find(measure => measure.Direction == MeasurementDirection.Bidir);
        }

        internal static IMeasurement GetAbMeasurementFromBdrFile(ITestFile file)
        {
            return file.Measurements.Find(measure => measure.Direction == MeasurementDirection.AB);
        }

        internal static IMeasurement GetBaMeasurementFromBdrFile(ITestFile file)
        {
            return file.Measurements.Find(measure => measure.Direction == MeasurementDirection.BA);
        }
        #endregion BDR
        #region Report Utilities
        public static void GetOrderedMeasurements()
        {
            GetOrderedMeasurements(BaseServiceRepository.MeasurementSelectionService.OrderedSelectedMeasurements);
        }
        public static void GetOrderedMeasurements(List<IMeasurement> measurements)
        {
            // The old list is emptied before being replaced, so any caller still holding that list
            // object sees it empty.
            SelectedOlmMeasurements.Clear();

            // Keeps only the single-direction and bidirectional OLM plug types, in the order
            // given.
            List<IMeasurement> selectedMeasurements = measurements.Where
                    (measurement => (measurement is olm.Classes.OlmBdrMeasurement || measurement is olm.Classes.OlmMeasurment)).ToList();

            // With virtual BDR display on, the shared bidirectional utility supplies the list
            // built from the selection; otherwise a new copy of the filtered list is used.
            SelectedOlmMeasurements = OlmProperties.CreateInstance().DisplayVirtualBdr ?
                    BaseServiceRepository.BaseOlmBidirUtilities.GetVirtualBdrMeasurement(selectedMeasurements) : new List<IMeasurement>(selectedMeasurements);
            // Runs last so the reference measurement ends up first whatever the previous step
            // produced.
            InsertReferenceMeasurementAtFirst();
        }

        private static void InsertReferenceMeasurementAtFirst()
        {
            // Does nothing unless both a reference file and a reference measurement are set.
            if (BaseServiceRepository.FilesWindowServices?.RefrenceFile == null
            || ElementSectionManagementModel.CreateInstance().ReferenceMeasurement == null)
                return;

            foreach (IMeasurement measurement in SelectedOlmMeasurements)
            {
                // A match needs the file name to equal both the reference file's and the reference
                // measurement's file name, and the measurement ID display text to equal the
                // reference's.
                if (measurement.TestFile.FileName == BaseServiceRepository.FilesWindowServices.RefrenceFile.FileName &&
                    measurement.TestFile.FileName == ElementSectionManagementModel.CreateInstance().ReferenceMeasurement.TestFile.FileName &&
                    measurement.MeasurementWindowInfo.MeasurementId.DisplayValue == ElementSectionManagementModel.CreateInstance().ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue)
                {
                    // Changing the list inside foreach works here only because the loop breaks
                    // right away, before the enumerator advances again.
                    SelectedOlmMeasurements.Remove(measurement);
                    SelectedOlmMeasurements.Insert(0, measurement);
                    break;
                }
            }
        }

        internal static bool FindMeasurementSelected(IMeasurement measurement)
        {
            return BaseServiceRepository.MeasurementSelectionService.SelectedMeasurements.Contains(measurement);
        }

        internal static bool IsUnbalancedSplitterMeasurement(IMeasurement measurement)
        {
            var olmMeasurement = measurement as OlmMeasurment;
            // Needs both the plug type and an OlmMeasurement reader; it is then true when the plug
            // flags an empty unbalanced splitter sequence or the reader's topology has at least
            // one link element. A null topology or element list counts as none.
            if (olmMeasurement is null ||
                (measurement.MeasurementReaderObject as OlmMeasurement) is null) {
                return false;
            }
            if (olmMeasurement.IsEmptyUnbalancedSplitterSequence ||
                (measurement.MeasurementReaderObject as OlmMeasurement).Topology?.LinkElements?.Count > 0)
                return true;
            else
                return false;
        }
        

        private static CustomElementCollection GetUsedCustomElements(IMeasurement measurement)
        {
            CustomElementCollection customElements = new CustomElementCollection();
            // Bidirectional measurements read their custom elements from the bidirectional reader;
            // every other direction assumes an OlmMeasurement reader.
            var collection = (measurement.Direction is MeasurementDirection.Bidir) ? (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).CustomElements : (measurement.MeasurementReaderObject as OlmMeasurement).CustomElements;
            foreach (CustomElement customElement in collection)
            {
                // Keeps only custom elements that OlmBaseService.CheckIfElementExist reports for
                // this measurement.
                if (OlmBaseService.CheckIfElementExist(customElement, measurement))
                    customElements.Add(customElement);
            }
            return customElements;
        }

        internal static Dictionary<CustomElement, ThresholdItemCollection> GetCustomELementAndItsThresholdItems(IMeasurement measurement)
        {
            CustomElementCollection usedCustomElements = GetUsedCustomElements(measurement);
            Dictionary<CustomElement, ThresholdItemCollection> elementThresholdMapping = new Dictionary<CustomElement, ThresholdItemCollection>();

            if (usedCustomElements == null || usedCustomElements.Count <= 0)
                return elementThresholdMapping;

            // Threshold item names take the form prefix;elementName, and the part after the first
            // semicolon must equal the element's name. Every used element gets an entry, which
            // stays empty for other types or when nothing matches.
            foreach (CustomElement currentElement in usedCustomElements)
            {
                ThresholdItemCollection thresholds = new ThresholdItemCollection();
                switch (currentElement.Type)
                {
                    case LinkElementType.Splice:
                        // Splice elements keep only the first matching loss item.
                        foreach (ThresholdItem item in measurement.MeasurementThresholds)
                        {
                            if (item.Name.Contains(Resources.MAXIMUM_SPLICE_LOSS + ";")
                            || item.Name.Contains(Resources.MAXIMUM_CONFIG_SPLICE_LOSS + ";")
                            || item.Name.Contains(Resources.MAXIMUM_BIDIR_SPLICE_LOSS + ";"))
                            {
                                if (item.Name.Split(";".ToCharArray())[1].Equals(currentElement.Name))
                                { thresholds.Add(item); break; }
                            }
                        }
                        break;
                    case LinkElementType.Connector:
                        // Items keep the order of MeasurementThresholds.
                        // UpdateCustomElementThresholds reads index 0 as the loss item and index 1
                        // as the reflectance item, so that order matters.
                        foreach (ThresholdItem item in measurement.MeasurementThresholds)
                        {
                            if (item.Name.Contains(Resources.MAXIMUM_CONNECTOR_LOSS + ";")
                             || item.Name.Contains(Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";")
                             || item.Name.Contains(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";"))
                            {
                                if (item.Name.Split(";".ToCharArray())[1].Equals(currentElement.Name))
                                    thresholds.Add(item);
                            }
                            //For loss as well as reflectance, we need only two items(one loss item and one reflectance)
                            //So, suppose we have one loss threshold and one reflectance threshold, we don't require reflectance item, hence break.
                            if (item.Name.Contains(Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";"))
                                if (item.Name.Split(";".ToCharArray())[1].Equals(currentElement.Name))
                                    thresholds.Add(item);

                            // Stops after two matches, which are one loss and one reflectance item
                            // when the names match as expected.
                            if (thresholds.Count == 2) break;
                        }
                        break;
                    case LinkElementType.Coupler:
                        // Couplers and splitters follow the connector pattern, each with its own
                        // loss and reflectance prefixes.
                        foreach (ThresholdItem item in measurement.MeasurementThresholds)
                        {
                            if (item.Name.Contains(Resources.MAXIMUM_COUPLER_LOSS + ";")
                             || item.Name.Contains(Resources.MAXIMUM_COUPLER_REFLECTANCE + ";"))
                            {
                                if (item.Name.Split(";".ToCharArray())[1].Equals(currentElement.Name))
                                    thresholds.Add(item);
                            }
                            if (thresholds.Count == 2) break;
                        }
                        break;
                    case LinkElementType.Splitter:
                        foreach (ThresholdItem item in measurement.MeasurementThresholds)
                        {
                            if (item.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS + ";")
                             || item.Name.Contains(Resources.MAXIMUM_SPLITTER_REFLECTANCE + ";"))
                            {
                                if (item.Name.Split(";".ToCharArray())[1].Equals(currentElement.Name))
                                    thresholds.Add(item);
                            }
                            if (thresholds.Count == 2) break;
                        }
                        break;
                }
                elementThresholdMapping.Add(currentElement, thresholds);
            }
            return elementThresholdMapping;
        }

        /// <summary>
        /// Writes edited custom-element items back into the named thresholds of every OTDR
        /// threshold entry, matching by the element name after the semicolon in the item name.
        /// Elements without items are skipped.
        /// </summary>
        internal static void UpdateCustomElementThresholds(Dictionary<CustomElement, ThresholdItemCollection> customELementsThresholds, IMeasurement measurement)
        {
            foreach (var pair in customELementsThresholds)
            {
                var customElement = pair.Key;
                var thresholdCollection = pair.Value;
                if (thresholdCollection.Count == 0)
                    continue;
                Thresholds olmThresholds = null;
                // Bidirectional measurements write into the bidirectional reader's thresholds,
                // leaving the A-to-B and B-to-A sets as they are.
                if (measurement.Direction == MeasurementDirection.Bidir)
                    olmThresholds = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).Thresholds;
                else
                    olmThresholds = (measurement.MeasurementReaderObject as OlmMeasurement).Thresholds;

                if (customElement.Type == LinkElementType.Splice)
                {
                    // Splice: item 0 sets the Applicable flag and the fail value of every
                    // same-named splice loss threshold in each entry. IsApply.Value and
                    // FailValue.Value are unboxed, so they must hold a bool and a double.
                    foreach (BasicThreshold olmOtdrThreshold in olmThresholds.Otdr)
                    {
                        BasicThreshold thresholds = olmOtdrThreshold;
                        NamedThresholdCollection namedThresholds = thresholds.NamedSpliceLoss;
                        if (namedThresholds != null && namedThresholds.Count > 0)
                        {
                            ThresholdItem thresholdItem = thresholdCollection[0];
                            string[] arraythreshold = thresholdItem.Name.Split(";".ToCharArray());
                            foreach (NamedThreshold threshold in thresholds.NamedSpliceLoss)
                            {
                                if (threshold.Name.Equals(arraythreshold[1]))
                                {
                                    threshold.Value.Applicable = (Boolean)thresholdItem.IsApply.Value;
                                    threshold.Value.Fail = (Double)thresholdItem.FailValue.Value;
                                }
                            }
                        }
                    }
                }
                else if (customElement.Type == LinkElementType.Coupler)
                {
                    // Coupler: item 0 feeds named coupler loss and item 1 named coupler
                    // reflectance, following the positional order built by
                    // GetCustomELementAndItsThresholdItems.
                    foreach (BasicThreshold olmOtdrThreshold in olmThresholds.Otdr)
                    {
                        BasicThreshold offlineThreshold = (BasicThreshold)olmOtdrThreshold;
                        NamedThresholdCollection namedThresholdCollection = offlineThreshold.NamedCouplerLoss;
                        if (namedThresholdCollection != null && namedThresholdCollection.Count > 0)
                        {
                            ThresholdItem thresholdItem = thresholdCollection[0];
                            string[] arraythreshold = thresholdItem.Name.Split(";".ToCharArray());
                            foreach (NamedThreshold namedThreshold in offlineThreshold.NamedCouplerLoss.Where
                                     (couplerLossThreshold => couplerLossThreshold.Name.Equals(arraythreshold[1])))
                            {
                                namedThreshold.Value.Applicable = (Boolean)thresholdItem.IsApply.Value;
                                namedThreshold.Value.Fail = (Double)thresholdItem.FailValue.Value;
                            }
                        }

                        namedThresholdCollection = offlineThreshold.NamedCouplerReflectance;
                        if (namedThresholdCollection != null && namedThresholdCollection.Count > 0)
                        {
                            ThresholdItem thresholdItem = thresholdCollection[1];
                            string[] arraythreshold = thresholdItem.Name.Split(";".ToCharArray());
                            foreach (NamedThreshold namedThreshold in offlineThreshold.NamedCouplerReflectance.Where
                                     (reflectanceThreshold => reflectanceThreshold.Name.Equals(arraythreshold[1])))
                            {
                                namedThreshold.Value.Applicable = (Boolean)thresholdItem.IsApply.Value;
                                namedThreshold.Value.Fail = (double)thresholdItem.FailValue.Value;
                            }
                        }
                    }
                }
                else
                {
                    // Every other custom type goes through named connector loss (item 0) and named
                    // reflectance (item 1).
                    foreach (BasicThreshold olmOtdrThreshold in olmThresholds.Otdr)
                    {
                        BasicThreshold asOfflineOtdrThreshold = olmOtdrThreshold as BasicThreshold;
                        if (asOfflineOtdrThreshold.NamedConnectorLoss != null && asOfflineOtdrThreshold.NamedConnectorLoss.Count > 0)
                        {
                            ThresholdItem thresholdItem = thresholdCollection[0];
                            string[] arraythreshold = thresholdItem.Name.Split(";".ToCharArray());
                            foreach (NamedThreshold namedThreshold in asOfflineOtdrThreshold.NamedConnectorLoss)
                            {
                                if (namedThreshold.Name.Equals(arraythreshold[1]))
                                {
                                    namedThreshold.Value.Applicable = (Boolean)thresholdItem.IsApply.Value;
                                    namedThreshold.Value.Fail = (Double)thresholdItem.FailValue.Value;
                                }
                            }
                        }
                        NamedThresholdCollection namedThresholdCollection = asOfflineOtdrThreshold.NamedReflectance;
                        if (namedThresholdCollection != null && namedThresholdCollection.Count > 0)
                        {
                            ThresholdItem thresholdItem = thresholdCollection[1];
                            string[] arrayThreshold = thresholdItem.Name.Split(";".ToCharArray());
                            foreach (NamedThreshold namedThreshold in asOfflineOtdrThreshold.NamedReflectance.Where
                                     (reflectanceThreshold => reflectanceThreshold.Name.Equals(arrayThreshold[1])))
                            {
                                namedThreshold.Value.Applicable = (Boolean)thresholdItem.IsApply.Value;
                                namedThreshold.Value.Fail = (Double)thresholdItem.FailValue.Value;
                            }
                        }
                    }
                }
            }
        }        
        #endregion Report Utilities       

        /// <summary>
        /// Copies only position, type, custom name and splitter ratio; every other property keeps
        /// the value of a fresh LinkElement.
        /// </summary>
        internal static Olm.LinkElement GetElementDetails(Olm.LinkElement linkElement)
        {
            Olm.LinkElement linkElementCopy = new Olm.LinkElement();

            linkElementCopy.Position = linkElement.Position;
            linkElementCopy.Type = linkElement.Type;
            linkElementCopy.CustomElementName = linkElement.CustomElementName;
            linkElementCopy.SplitterRatio = linkElement.SplitterRatio;
            return linkElementCopy;
        }

        /// <summary>
        /// Inserts an element into a link analysis, with the file's raw data loaded around the
        /// insert. A position above 0 selects the positional overload; 0 and the default -1 use the
        /// overload without a position.
        /// </summary>
        internal static void InsertLinkElement(LinkAnalysis linkAnalysis, Olm.LinkElement linkElement, int elementPosition = -1)
        {
            // The plug measurement is found by reference equality of reader objects in
            // SelectedOlmMeasurements, so GetOrderedMeasurements must already have included it; if
            // nothing matches, no raw data is loaded.
            IMeasurement measureObject = SelectedOlmMeasurements.FirstOrDefault(o => o.MeasurementReaderObject == linkAnalysis.Measurement);

            IPartialLoad file = null;
            JobFileData fileData = null;

            if (measureObject != null)
            {
                if (measureObject.TestFile is BaseJobFile)
                {
                    fileData = measureObject.JobFileDetails;
                    // Job files load raw data through the partial-load helper keyed by the job
                    // file data; plain OLM files load their own.
                    Ralsanex.FastReporter.OLMPlug.Classes.PartialLoad.LoadRawData(fileData);
                }
                else
                {
                    file = measureObject.TestFile as OlmFile;
                    if (file != null)
                        file.LoadRawData(false);
                }
            }

            try
            {
                // When traces and steps are present the insert goes through the measurement-aware
                // method; otherwise only the link analysis changes.
                if (IsRawDataPresentInFile((Measure)linkAnalysis.Measurement))
                {
                    if (elementPosition > 0)
                        linkAnalysis.InsertWithMeasureLinkElement(linkElement, elementPosition);
                    else
                        linkAnalysis.InsertWithMeasureLinkElement(linkElement);

                }
                else
                {
                    if (elementPosition > 0)
                        linkAnalysis.InsertLinkElement(linkElement, elementPosition);
                    else
                        linkAnalysis.InsertLinkElement(linkElement);
                }
            }
            finally
            {
                // Raw data is released in finally, even if the insert throws, by whichever loader
                // ran above.
                if(fileData != null)
                {
                    Ralsanex.FastReporter.OLMPlug.Classes.PartialLoad.RemoveRawData(fileData);
                }
                if(file != null)
                {
                    file.RemoveRawData();
                }
            }
        }

        /// <summary>
        /// Fail and FailWithRisk map to Fail, None and NotTested to Unknown, OutOfMeasuredRange to
        /// Warning and Pass to Pass; any other state also gives Pass.
        /// </summary>
        internal static Verdict GetVerdictFromStatus(MeasureState state)
        {
            Verdict verdict = Verdict.Pass;

            switch (state)
            {
                case MeasureState.Fail:
                case MeasureState.FailWithRisk:
                    verdict = Verdict.Fail;
                    break;
                case MeasureState.None:
                case MeasureState.NotTested:
                    verdict = Verdict.Unknown;
                    break;
                case MeasureState.Pass:
                    verdict = Verdict.Pass;
                    break;
                case MeasureState.OutOfMeasuredRange:
                    verdict = Verdict.Warning;
                    break;
            }

            return verdict;
        }

        #region iOLM HTML Generation
        private static bool BothDirectionMeasurementsExist()
        {
            bool isABDirectionMeasExist = false, isBADirectionMeasExist = false, isBothDirectionExist = false;
            foreach (IMeasurement measurement in BaseServiceRepository.MeasurementSelectionService.SelectedMeasurements)
            {
                if (measurement.Direction == MeasurementDirection.AB)
                {
                    isABDirectionMeasExist = true;
                }
                if (measurement.Direction == MeasurementDirection.BA)
                {
                    isBADirectionMeasExist = true;
                }
                if (isABDirectionMeasExist && isBADirectionMeasExist)
                {
                    isBothDirectionExist = true;
                    break;
                }
            }
            return isBothDirectionExist;
        }

        /// <summary>
        /// Returns the wavelengths present in the link results of both directions. Example: A-to-B
        /// {w1, w2} and B-to-A {w2, w3} give {w2}; if either side has no link results the result is
        /// empty.
        /// </summary>
        internal static HashSet<double> GetBdrWavelengths(OlmBidirectionalMeasurement bdrMeasurement)
        {
            HashSet<double> bdrWavelengths = new HashSet<double>();
            HashSet<double> wavelengthsBA = new HashSet<double>();

            OlmMeasurement olmMeasurementAB = bdrMeasurement.MeasurementAB;
            OlmMeasurement olmMeasurementBA = bdrMeasurement.MeasurementBA;

            LinkResultCollection linkResultCollection = olmMeasurementAB.LinkResults;
            if (linkResultCollection != null && linkResultCollection.Count > 0)
            {
                AddWavelengths(olmMeasurementAB.LinkResults, bdrWavelengths);
            }

            linkResultCollection = olmMeasurementBA.LinkResults;
            if (linkResultCollection != null && linkResultCollection.Count > 0)
            {
                AddWavelengths(olmMeasurementBA.LinkResults, wavelengthsBA);
            }

            bdrWavelengths.IntersectWith(wavelengthsBA);

            return bdrWavelengths;
        }

        private static void AddWavelengths(LinkResultCollection linkResults, HashSet<double> wavelengths)
        {
            foreach (LinkResult _LinkResult in linkResults)
            {
                wavelengths.Add(_LinkResult.Wavelength);
            }
        }
        #endregion MODELING REPORT LOGIC

        /// <summary>
        /// This method will set Analysis version as leading digit and minor version in decimal
        /// </summary>
        /// <param name="olMmeasure"></param>
        internal static void SetAnalysisVersion(OlmBidirectionalMeasurement olMmeasure)
        {
            // System.Version parses the text read for the application version path and throws on a
            // malformed string; the measurement then records the product name with that version.
            AssemblyInformation offlineAssemblyInfo = new AssemblyInformation
            {
                AssemblyName = BaseServiceRepository.FeatureController.ProductName,
                FileVersion = new System.Version(OtdrOlmSummaryInformation.GetVersion(BaseServiceRepository.FeatureController.ApplicationVersionRegPath))
            };
            olMmeasure.SetProductVersion(offlineAssemblyInfo);
        }

        /// <summary>
        /// Adds twelve optional columns with empty values.
        /// UpdateMeasurementWindowOptionalColumnsValue looks them up by these exact names, so the
        /// two sets of names must stay in step.
        /// </summary>
        internal static void BuildOtherColumnsForMeasurementWindow(IMeasurement meas)
        {
            Field configCertName = new Field("ConfigurationCertificationName", CommonResources.ConfigurationCertificationName, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(configCertName);

            Field elementsCount = new Field("ElementsCount", CommonResources.ElementsCount, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(elementsCount);

            Field minSpliceLossField = new Field("MinSpliceLoss", CommonResources.MinSpliceLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(minSpliceLossField);

            Field maxSpliceLossField = new Field("MaxSpliceLoss", CommonResources.MaxSpliceLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(maxSpliceLossField);


            Field minConnectorLossField = new Field("MinConnectorLoss", CommonResources.MinConnectorLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(minConnectorLossField);

            Field maxConnectorLossField = new Field("MaxConnectorLoss", CommonResources.MaxConnectorLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(maxConnectorLossField);

            Field minConnRefField = new Field("MinConnectorReflectance", CommonResources.MinConnectorReflectance, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(minConnRefField);

            Field maxConnRefField = new Field("MaxConnectorReflectance", CommonResources.MaxConnectorReflectance, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(maxConnRefField);

            Field minSplitLossField = new Field("MinSplitterLoss", CommonResources.MinSplitterLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(minSplitLossField);

            Field maxSplitLossField = new Field("MaxSplitterLoss", CommonResources.MaxSplitterLoss, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(maxSplitLossField);

            Field minSplitRefField = new Field("MinSplitterReflectance", CommonResources.MinSplitterReflectance, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(minSplitRefField);

            Field maxSplitRefField = new Field("MaxSplitterReflectance", CommonResources.MaxSplitterReflectance, string.Empty);
            ((DockWindowInfo)meas.MeasurementWindowInfo).PlugSpecificFields.Add(maxSplitRefField);
        }

        internal static void UpdateMeasurementWindowOptionalColumnsValue(IMeasurement measurement, string certificationName, LinkElementCollection elementCollection)
        {
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["ConfigurationCertificationName"].Value = certificationName;

            // PositiveInfinity marks "no value yet" for both the minimum and the maximum;
            // GetMinMax replaces it with the first parsed value, and a bound still infinite after
            // the scan is shown as empty text.
            double minSpliceLoss = Double.PositiveInfinity,
                maxSpliceLoss = Double.PositiveInfinity,
                minConnectorLoss = Double.PositiveInfinity,
                maxConnectorLoss = Double.PositiveInfinity,
                minConnectorReflectance = Double.PositiveInfinity,
                maxConnectorReflectance = Double.PositiveInfinity,
                minSplitterLoss = Double.PositiveInfinity,
                maxSplitterLoss = Double.PositiveInfinity,
                minSplitterReflectance = Double.PositiveInfinity,
                maxSplitterReflectance = Double.PositiveInfinity;

            int elementCount = 0;
            // The span flags persist across the whole scan, so statistics cover only elements from
            // the first LinkStart through the first LinkEnd.
            bool spanStartFound = false, spanEndFound = false;
            // Set by any visible splitter, inside the span or not; written to the FTTx field for
            // single-direction measurements only.
            bool IsSplitterBasedFTTx = false;
            foreach (Olm.LinkElement element in elementCollection)
            {
                if (element.Hidden == false)
                {
                    // Parents with sub-elements are measured through their sub-elements alone, as
                    // in GetElementByType.
                    if (element.SubLinkElements.Count == 0)
                    {
                        GetStatisctics(element, ref spanStartFound, ref spanEndFound, ref minSpliceLoss, ref maxSpliceLoss, ref minConnectorLoss, ref maxConnectorLoss, ref minConnectorReflectance, ref maxConnectorReflectance, ref minSplitterLoss, ref maxSplitterLoss, ref minSplitterReflectance, ref maxSplitterReflectance, ref elementCount);
                        if (element.Type == LinkElementType.Splitter)
                        {
                            IsSplitterBasedFTTx = true;
                        }
                    }
                    else
                    {
                        foreach (SubLinkElement subElement in element.SubLinkElements)
                        {
                            GetStatisctics(subElement, ref spanStartFound, ref spanEndFound, ref minSpliceLoss, ref maxSpliceLoss, ref minConnectorLoss, ref maxConnectorLoss, ref minConnectorReflectance, ref maxConnectorReflectance, ref minSplitterLoss, ref maxSplitterLoss, ref minSplitterReflectance, ref maxSplitterReflectance, ref elementCount);
                            if (subElement.Type == LinkElementType.Splitter)
                            {
                                IsSplitterBasedFTTx = true;
                            }
                        }
                    }
                }
            }
            
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MinSpliceLoss"].Value = AppendUnit(!double.IsInfinity(minSpliceLoss) ? OtdrFormatter.CurrentFormatter.FormatLoss(minSpliceLoss) : String.Empty);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MaxSpliceLoss"].Value = AppendUnit(!double.IsInfinity(maxSpliceLoss) ? OtdrFormatter.CurrentFormatter.FormatLoss(maxSpliceLoss) : String.Empty);

            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MinConnectorLoss"].Value = AppendUnit(!double.IsInfinity(minConnectorLoss) ? OtdrFormatter.CurrentFormatter.FormatLoss(minConnectorLoss) : String.Empty);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MaxConnectorLoss"].Value = AppendUnit(!double.IsInfinity(maxConnectorLoss) ? OtdrFormatter.CurrentFormatter.FormatLoss(maxConnectorLoss) : String.Empty);

            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MinConnectorReflectance"].Value = AppendUnit(!double.IsInfinity(minConnectorReflectance) ? OtdrFormatter.CurrentFormatter.FormatReflectance(minConnectorReflectance, EventStatus.None) : String.Empty);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MaxConnectorReflectance"].Value = AppendUnit(!double.IsInfinity(maxConnectorReflectance) ? OtdrFormatter.CurrentFormatter.FormatReflectance(maxConnectorReflectance, EventStatus.None) : String.Empty);

            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MinSplitterLoss"].Value = AppendUnit(!double.IsInfinity(minSplitterLoss) ? OtdrFormatter.CurrentFormatter.FormatLoss(minSplitterLoss) : String.Empty);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MaxSplitterLoss"].Value = AppendUnit(!double.IsInfinity(maxSplitterLoss) ? OtdrFormatter.CurrentFormatter.FormatLoss(maxSplitterLoss) : String.Empty);

            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MinSplitterReflectance"].Value = AppendUnit(!double.IsInfinity(minSplitterReflectance) ? OtdrFormatter.CurrentFormatter.FormatReflectance(minSplitterReflectance, EventStatus.None) : String.Empty);
            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["MaxSplitterReflectance"].Value = AppendUnit(!double.IsInfinity(maxSplitterReflectance) ? OtdrFormatter.CurrentFormatter.FormatReflectance(maxSplitterReflectance, EventStatus.None) : String.Empty);

            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["ElementsCount"].Value = elementCount;

            // Only the single-direction plug type writes FTTx, so bidirectional windows leave that
            // field alone.
            if (measurement is OlmMeasurment)
            {
                ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["FTTx"].Value = IsSplitterBasedFTTx;
            }
        }

        /// <summary>
        /// Adds " dB" to text that parses as a finite number in the current culture; "0.25" becomes
        /// "0.25 dB". Text that parses to NaN or negative infinity is returned unchanged, while
        /// positive infinity and unparseable text, including the empty string used for missing
        /// values, give an empty string.
        /// </summary>
        private static string AppendUnit(string value)
        {
            double DbValue;
            if(double.TryParse(value, out DbValue))
            {
                if(double.IsNaN(DbValue) == false && double.IsInfinity(DbValue) == false)
                {
                    return value + " " + Unit.dB.ToString();
                }
                else if(DbValue != Double.PositiveInfinity)
                {
                    return value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Updates the span flags, the count and the per-type minimum and maximum for one element.
        /// The start flag is set before the element is examined, so the LinkStart element counts;
        /// the end flag is set after, so the LinkEnd element counts too and later elements do not.
        /// </summary>
        private static void GetStatisctics(BaseLinkElement element, ref bool spanStartFound, ref bool spanEndFound, ref double minEventSpliceLoss, ref double maxEventSpliceLoss, ref double minEventConnectorLoss, ref double maxEventConnectorLoss, ref double minEventConnectorReflectance, ref double maxEventConnectorReflectance, ref double minEventSplitterLoss, ref double maxEventSplitterLoss, ref double minEventSplitterReflectance, ref double maxEventSplitterReflectance, ref int elementCount)
        {
            if (spanStartFound == false)
            {
                if ((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart) spanStartFound = true;
            }
            // Hidden elements neither count nor contribute, but their LinkStart and LinkEnd bits
            // still move the span flags.
            if (element.Hidden == false)
            {
                if (spanStartFound == true && spanEndFound == false)
                {
                    // Elements flagged Fault are counted in elementCount but add no loss or
                    // reflectance values.
                    if ((element.Status & LinkElementStatus.Fault) != LinkElementStatus.Fault)
                    {
                        foreach (OlmPhysicalEvent item in element.PhysicalEvents)
                        {
                            // Loss and reflectance are turned into invariant-culture strings and
                            // parsed back in GetMinMax with the invariant culture. Keep those two
                            // steps in agreement when changing either one.
                            string loss = Convert.ToString(item.PhysicalEvent.Loss, System.Globalization.CultureInfo.InvariantCulture);
                            string refl = Convert.ToString(item.PhysicalEvent.Reflectance, System.Globalization.CultureInfo.InvariantCulture);
                            // Connectors and splitters feed both loss and reflectance, splices
                            // only loss; other types are counted without statistics.
                            switch (element.Type)
                            {
                                case LinkElementType.Connector:
                                    GetMinMax(ref minEventConnectorLoss, ref maxEventConnectorLoss, loss);
                                    GetMinMax(ref minEventConnectorReflectance, ref maxEventConnectorReflectance, refl);
                                    break;
                                case LinkElementType.Splitter:
                                    GetMinMax(ref minEventSplitterLoss, ref maxEventSplitterLoss, loss);
                                    GetMinMax(ref minEventSplitterReflectance, ref maxEventSplitterReflectance, refl);
                                    break;
                                case LinkElementType.Splice:
                                    GetMinMax(ref minEventSpliceLoss, ref maxEventSpliceLoss, loss);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    ++elementCount;
                }
            }
            if (spanEndFound == false)
            {
                if ((element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd) spanEndFound = true;
            }
        }

        /// <summary>
        /// Parses one value and widens the running range. Every '&gt;' is removed first, so
        /// "&gt;0.50" counts as 0.5; unparseable or infinite values are ignored. Example: from
        /// infinity, values 0.3 then 0.1 give a minimum of 0.1 and a maximum of 0.3.
        /// </summary>
        private static void GetMinMax(ref double minValue, ref double maxValue, string value)
        {
            double localValue = double.NaN;
            if (!double.TryParse(value.Replace(">", string.Empty), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out localValue)) return;
            if (double.IsInfinity(localValue)) return;

            if (Double.IsInfinity(minValue))
                minValue = localValue;
            else
                if (minValue > localValue) minValue = localValue;

            if (Double.IsInfinity(maxValue))
                maxValue = localValue;
            else
                if (maxValue < localValue) maxValue = localValue;
        }
        
        /// <summary>
        /// Turns a fiber-type display string back into its enum by rebuilding each candidate from
        /// the same resource formats and comparing exactly. OM2, OM3 and OM4 share the 50 µm text
        /// and differ only in the code inserted. Text that matches none gives None.
        /// </summary>
        public static FiberTypes GetFiberTypeAsEnum(string fiberType)
        {
            FiberTypes fiberTypes = FiberTypes.None;

             string OM1= string.Format(CommonResources.MultimodeString, "OM1", "62.5 µm");
             string OM2 =string.Format(CommonResources.MultimodeString, "OM2", "50 µm");
             string OM3 = string.Format(CommonResources.MultimodeString, "OM3", "50 µm");
             string OM4 = string.Format(CommonResources.MultimodeString, "OM4", "50 µm");
             string OS1 = string.Format(CommonResources.SinglemodeString, "OS1"); 
             string OS2 = string.Format(CommonResources.SinglemodeString, "OS2");
             string Unspecified = CommonResources.Unspecified;

            if (OM1 == fiberType)
            {
                fiberTypes = FiberTypes.OM1;
            }
            else if (OM2 == fiberType)
            {
                fiberTypes = FiberTypes.OM2;
            }
            else if (OM3 == fiberType)
            {
                fiberTypes = FiberTypes.OM3;
            }
            else if (OM4 == fiberType)
            {
                fiberTypes = FiberTypes.OM4;
            }
            else if (OS1 == fiberType)
            {
                fiberTypes = FiberTypes.OS1;
            }
            else if (OS2 == fiberType)
            {
                fiberTypes = FiberTypes.OS2;
            }
            else if (Unspecified == fiberType)
            {
                fiberTypes = FiberTypes.Unspecified;
            }

            return fiberTypes;
        }

        /// <summary>
        /// Infers a fiber type from the mode flags (the A-to-B side for bidirectional plug
        /// measurements): both modes or neither give Unspecified, single-mode only gives OS1, and
        /// multimode only gives OM1.
        /// </summary>
        internal static FiberTypes GetFiberForNone(IMeasurement measurement)
        {
            FiberTypes fiberType = FiberTypes.Unspecified;

            OlmMeasurement olmMeasure = null;
            if(measurement is OlmBdrMeasurement)
            {
                olmMeasure = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB;
            }
            else
            {
                olmMeasure = (measurement.MeasurementReaderObject as OlmMeasurement);
            }

            if (olmMeasure.IsMonoMode && olmMeasure.IsMultiMode)
            {
                fiberType = FiberTypes.Unspecified;
            }
            else if (olmMeasure.IsMonoMode)
            {
                fiberType = FiberTypes.OS1;
            }
            else if (olmMeasure.IsMultiMode)
            {
                fiberType = FiberTypes.OM1;
            }

            return fiberType;
        }

        /// <summary>
        /// Bidirectional plug measurements take measurement data from the A-to-B side but the
        /// threshold collection from the bidirectional object; all wavelengths are requested.
        /// </summary>
        internal static List<BasicThreshold> GetThresholds(IMeasurement measurement, FiberTypes fiberTypes)
        {
            OlmMeasurement olmMeasure = null;
            BasicThresholdCollection thresholds = null;
            if(measurement is OlmBdrMeasurement)
            {
                olmMeasure = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB;
                thresholds = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).Thresholds.Otdr;
            }
            else
            {
                olmMeasure = (measurement.MeasurementReaderObject as OlmMeasurement);
                thresholds = olmMeasure.Thresholds.Otdr;
            }
            return GetThresholds(olmMeasure, thresholds, fiberTypes);
        }

        /// <summary>
        /// Unlike the overload above, bidirectional measurements return the A-to-B threshold set
        /// here, not the bidirectional object's.
        /// </summary>
        internal static Thresholds GetThresholds(IMeasurement measurement)
        {
            return (measurement is OlmBdrMeasurement) ? (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB.Thresholds : (measurement.MeasurementReaderObject as OlmMeasurement).Thresholds;
        }

        internal static List<BasicThreshold> GetThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, double wavelength)
        {
            return FetchThresholds(olmMeasure, thresholds, fiberTypes, wavelength);
        }
        internal static List<BasicThreshold> GetThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes)
        {
            return FetchThresholds(olmMeasure, thresholds, fiberTypes, Wavelength.Any.Value);
        }

        /// <summary>
        /// True when any OTDR threshold has exactly this wavelength and this fiber type value. The
        /// comparison is ==, so a combined flag value matches only an identical combination.
        /// </summary>
        public static bool IsThresholdPresentForWavelengthFiberType(Olm.Thresholds thresholds, double wavelength, FiberTypes fibertype)
        {
            bool foundMathcningThreshold = false;
            foreach(BasicThreshold otdrThreshold in thresholds.Otdr)
            {
                if(otdrThreshold.Wavelength == wavelength && otdrThreshold.FiberTypes == fibertype)
                {
                    foundMathcningThreshold = true;
                }
            }
            return foundMathcningThreshold;
        }

        /// <summary>
        /// The measurement's WavelengthsUsed decides the path in the private overload when the
        /// wavelength is Any.
        /// </summary>
        public static List<BasicThreshold> FetchThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, double wavelength)
        {
            List<BasicThreshold> thresholdList = new List<BasicThreshold>();
            FetchThresholds(olmMeasure, thresholds, fiberTypes, wavelength, thresholdList, olmMeasure.WavelengthsUsed);
            return thresholdList;
        }

        /// <summary>
        /// A specific wavelength goes to the single-wavelength fill. For Any, the measurement's
        /// used wavelengths drive the fill; without them thresholds are picked by fiber type, and
        /// when that finds nothing, default entries are created.
        /// </summary>
        private static void FetchThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, double wavelength, List<BasicThreshold> thresholdList, double [] wavelengthUsed)
        {
            if ((Wavelength)wavelength != Wavelength.Any)
            {
                OtdrOlmThresholdInformation.FillThresholdListForWavelengthAny(olmMeasure, thresholds, fiberTypes, wavelength, thresholdList, false);
            }
            else
            {
                // True only when the measurement window service reports the configuration type as
                // selected; a null service or selection gives false.
                bool isConfigMeasurement = ((ISelectionService)MeasurementWindowService)?.SelectedType?.Equals(CommonResources.MeasurementTypeIOLM_Config) ?? false;

                if (wavelengthUsed != null && wavelengthUsed.Length > 0)
                    OtdrOlmThresholdInformation.FillThresholdListForWavelengthUsed(olmMeasure, thresholds, fiberTypes, thresholdList, wavelengthUsed, isConfigMeasurement, false);
                else
                {
                    if (thresholds.Count > 0)
                    {
                        OtdrOlmThresholdInformation.FillThresholdListBasedOnFiberTypes(thresholds, fiberTypes, thresholdList);
                    }

                    // Returning here leaves the caller's collection unchanged whenever matching
                    // thresholds already exist.
                    if (thresholdList.Count > 0)
                        return;

                    // None and Unspecified use the OS1 defaults.
                    FiberTypes fiberType = fiberTypes == FiberTypes.Unspecified || fiberTypes == FiberTypes.None ? FiberTypes.OS1 : fiberTypes;

                    // Creates one BasicThreshold per wavelength key of the application thresholds
                    // for that fiber type, setting only the fiber type and nominal wavelength;
                    // keys must be integer text for Convert.ToInt32. The new entries also go into
                    // the caller's collection, so a later call on it finds them through the
                    // fiber-type path.
                    foreach (BasicThreshold olmOtdrThreshold in OlmProperties.CreateInstance().ApplicationThresholds[fiberType.ToString()].WavelengthDependentThresholds.Keys.Select(wavelengthKey =>
                    {

                        BasicThreshold otdrThreshold = new BasicThreshold();
                        otdrThreshold.FiberTypes = fiberType;
                        otdrThreshold.NominalWavelength = Convert.ToInt32(wavelengthKey);
                        return otdrThreshold;

                    }))
                    {
                        thresholdList.Add(olmOtdrThreshold);
                        thresholds.Add(olmOtdrThreshold);
                    }                
                }
            }

        }

        private static BasicThreshold[] GetOtdrThresholdsNonICert(OlmMeasurement olmMeasure,Olm.Thresholds thresholds, double wavelength, FiberTypes fiberTypes)
        {
            return ((Wavelength)wavelength != Wavelength.Any ?
                   FindBasicThresholdsByWavelengthAndType(olmMeasure,thresholds, wavelength, fiberTypes) : FindBasicThresholdsByFiberTypes(olmMeasure,thresholds, fiberTypes)).ToArray();
        }

        private static List<BasicThreshold> FindBasicThresholdsByFiberTypes(OlmMeasurement olmMeasure,Olm.Thresholds thresholds, FiberTypes fiberTypes)
        {
            List<double> wavelengths = olmMeasure.WavelengthsUsed.ToList();

            switch (fiberTypes)
            {
                case FiberTypes.None:
                case FiberTypes.Unspecified:
                    return thresholds.Otdr.FindAllSupportedThresholds(olmMeasure.IsMonoMode ? FiberTypes.OS1 : FiberTypes.OM1, wavelengths);
                case FiberTypes.OS1 | FiberTypes.OS2:
                    return thresholds.Otdr.FindAllSupportedThresholds(FiberTypes.OS1, wavelengths);
                case FiberTypes.OM1 | FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4:
                    return thresholds.Otdr.FindAllSupportedThresholds(FiberTypes.OM1, wavelengths);
                default:
                    return thresholds.Otdr.FindAllSupportedThresholds(fiberTypes, wavelengths);
            }
        }

        private static List<BasicThreshold> FindBasicThresholdsByWavelengthAndType(OlmMeasurement olmMeasure,Olm.Thresholds thresholds, double wavelength, FiberTypes fiberTypes)
        {
            switch (fiberTypes)
            {
                case FiberTypes.None:
                case FiberTypes.Unspecified:
                    return new List<BasicThreshold> { olmMeasure.IsMonoMode ? thresholds.Otdr.FindByWavelength(wavelength, FiberTypes.OS1) : thresholds.Otdr.FindByWavelength(wavelength, FiberTypes.OM1) };
                case FiberTypes.OS1 | FiberTypes.OS2:
                    return new List<BasicThreshold> { thresholds.Otdr.FindByWavelength(wavelength, FiberTypes.OS1) };
                case FiberTypes.OM1 | FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4:
                    return new List<BasicThreshold> { thresholds.Otdr.FindByWavelength(wavelength, FiberTypes.OM1) };
                default:
                    return new List<BasicThreshold> { thresholds.Otdr.FindByWavelength(wavelength, fiberTypes) };
            }
        }

        #region BDR
        /// <summary>
        /// Both outputs copy the input flag, so loss and reflectance are always enabled or disabled
        /// together.
        /// </summary>
        internal static void CanApplyLossAndReflectanceForBidir(bool isElementsThresholdsApplied,
            out bool isLossApplied, out bool isReflectanceApplied)
        {
            isLossApplied = isElementsThresholdsApplied;
            isReflectanceApplied = isElementsThresholdsApplied;
        }

        /// <summary>
        /// Migrates the thresholds of a measurement from an older file format in place. Any
        /// exception is swallowed, so a failure partway through leaves the measurement partly
        /// migrated.
        /// </summary>
        internal static void ModifyIfOldMeasurement(IMeasure measurement)
        {
            try
            {
                if (measurement is OlmMeasurement)
                {
                    var olmMeasurement = measurement as OlmMeasurement;
                    // Attenuation migration runs first, then configuration conversion, then span
                    // limits. The span step reads Thresholds after conversion, so it acts on
                    // whatever threshold set conversion leaves.
                    UpdateFiberSectionAttenuationThresholds(olmMeasurement);

                    if (TestConfigurationConverter.UpdateRequired(olmMeasurement) && TestConfigurationConverter.AreExtraFiberTypesPresent(olmMeasurement))
                    {
                        TestConfigurationConverter.ConvertConfiguration(olmMeasurement, new DefaultValues(), olmMeasurement.WavelengthsUsed.ToList());
                    }
                    if (TestConfigurationConverter.UpdateRequired(olmMeasurement))
                    {
                        UpdateSpanLengthThresholds(olmMeasurement.Thresholds);
                    }
                }
                else
                {
                    var olmMeasureBidir = measurement as OlmBidirectionalMeasurement;
                    if (olmMeasureBidir is OlmBidirectionalMeasurement)
                    {
                        UpdateFiberSectionAttenuationThresholds(olmMeasureBidir.MeasurementAB);
                        UpdateFiberSectionAttenuationThresholds(olmMeasureBidir.MeasurementBA);
                        // The loaded flag of the first bidirectional OTDR entry stands for the
                        // whole collection. When it is unset, each entry moves its fiber section
                        // attenuation into the dynamic loss budget fields and then gets a default
                        // section attenuation that is not applicable.
                        if (olmMeasureBidir.Thresholds.Otdr != null && olmMeasureBidir.Thresholds.Otdr.Count > 0 &&
                            !olmMeasureBidir.Thresholds.Otdr[0].IsIncludeFiberAttenuationInDynamicLossBudgetLoaded && !(olmMeasureBidir.Thresholds.Otdr[0]).IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
                        {
                            foreach (BasicThreshold Otdr in olmMeasureBidir.Thresholds.Otdr)
                            {
                                if (Otdr.FiberSectionAttenuation != null)
                                {
                                    Otdr.IncludeFiberAttenuationInDynamicLossBudget = Otdr.FiberSectionAttenuation.Applicable;
                                    Otdr.FiberAttenuationDynamicLossBudget = Otdr.FiberSectionAttenuation.Fail;
                                }
                                Otdr.FiberSectionAttenuation = new Kernos.Threshold.ThresholdValue()
                                {
                                    Fail = new DefaultValues().DefaultFiberAttenuation,
                                    Applicable = false
                                };
                            }
                        }

                        if (TestConfigurationConverter.UpdateRequired(olmMeasureBidir) && TestConfigurationConverter.AreExtraFiberTypesPresent(olmMeasureBidir))
                        {
                            TestConfigurationConverter.ConvertConfiguration(olmMeasureBidir.MeasurementAB, new DefaultValues(), olmMeasureBidir.MeasurementAB.WavelengthsUsed.ToList());
                            TestConfigurationConverter.ConvertConfiguration(olmMeasureBidir.MeasurementBA, new DefaultValues(), olmMeasureBidir.MeasurementBA.WavelengthsUsed.ToList());
                            // Once both directions are converted, the bidirectional thresholds are
                            // replaced by a clone of the A-to-B set.
                            olmMeasureBidir.Thresholds = olmMeasureBidir.MeasurementAB.Thresholds.Clone() as Olm.Thresholds;
                        }
                        if (TestConfigurationConverter.UpdateRequired(olmMeasureBidir))
                        {
                            // Span limits are refreshed on all three threshold sets, each from its
                            // own link length limits.
                            UpdateSpanLengthThresholds(olmMeasureBidir.Thresholds);
                            UpdateSpanLengthThresholds(olmMeasureBidir.MeasurementAB.Thresholds);
                            UpdateSpanLengthThresholds(olmMeasureBidir.MeasurementBA.Thresholds);
                        }
                    }
                }

            }
            catch
            {

            }

        }

        private static void UpdateSpanLengthThresholds(Olm.Thresholds thresholds)
        {
            // Copies the set's minimum and maximum link length onto every OTDR entry as span
            // length limits.
            foreach (BasicThreshold otdrThreshold in thresholds.Otdr)
            {
                otdrThreshold.MinimumSpanLength = thresholds.MinimumLinkLength;
                otdrThreshold.MaximumSpanLength = thresholds.MaximumLinkLength;
            }
        }

        internal static void UpdateFiberSectionAttenuationThresholds(OlmMeasurement olmMeasure)
        {
            // Runs only while the first OTDR entry reports the attenuation budget as not yet
            // loaded. The copy must come before the reset to defaults, or the value read from the
            // file would be lost.
            if (olmMeasure.Thresholds.Otdr != null && olmMeasure.Thresholds.Otdr.Count > 0
                && !olmMeasure.Thresholds.Otdr[0].IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
            {
                TestConfigurationConverter.CopyFiberSectionAttenuationInAttenuationBudget(olmMeasure);
                TestConfigurationConverter.SetFiberSectionAttenuationtoDefaultValues(olmMeasure, new DefaultValues());
            }
        }

        private static void CopyLinkLenthThresholds(Olm.Thresholds thresholds)
        {
            bool isMinimumLinkThresholdPresent = thresholds.MinimumLinkLength != null ? true : false;
            bool isMaximumLinkThresValuesresPresent = thresholds.MaximumLinkLength != null ? true : false;
            foreach (BasicThreshold otdrThreshold in thresholds.Otdr)
            {
                if (isMinimumLinkThresholdPresent)
                {
                    otdrThreshold.MinimumSpanLength = (ThresholdValue)thresholds.MinimumLinkLength.Clone();
                }
                if (isMaximumLinkThresValuesresPresent)
                {
                    otdrThreshold.MaximumSpanLength = (ThresholdValue)thresholds.MaximumLinkLength.Clone();
                }
            }
            if (isMaximumLinkThresValuesresPresent)
            {
                thresholds.MaximumLinkLength.Applicable = false;
            }
            if (isMinimumLinkThresholdPresent)
            {
                thresholds.MinimumLinkLength.Applicable = false;
            }

        }

        private static void RefreshPages(List<IMeasurement> selectedOlmMeasurements, bool v1, bool v2, bool v3)
        {
        }

        private static bool IsWithProperLinkStartEndLimits()
        {
            return true;
        }
        #endregion Bidirectional Loss and Reflectance

        /// <summary>
        /// Method to get Max Dynamic Loss
        /// </summary>     
        public static double GetMaxDynamicLoss(IMeasure olmMeasure, double basicThresholdWavelength)
        {
            ThresholdsValidator thresholdsValidator = null;
            double olmMaxDynamicLoss = Double.NaN;

            Olm.Thresholds thresholds;
            if (olmMeasure is OlmMeasurement)
            {
                OlmMeasurement _OlmMeasurement = olmMeasure as OlmMeasurement;
                thresholds = _OlmMeasurement.Thresholds;
                thresholdsValidator = new ThresholdsValidator(thresholds, basicThresholdWavelength, _OlmMeasurement, true);
            }
            else
            {
                // Bidirectional measurements validate against the A-to-B threshold set, and the
                // validator's measurement is pointed at the A-to-B side after construction.
                OlmBidirectionalMeasurement _OlmBidirMeasurement = olmMeasure as OlmBidirectionalMeasurement;
                thresholds = _OlmBidirMeasurement.MeasurementAB.Thresholds;
                thresholdsValidator = new ThresholdsValidator(thresholds, basicThresholdWavelength, _OlmBidirMeasurement, true);
                thresholdsValidator.Measurement = _OlmBidirMeasurement.MeasurementAB;
            }

            // The validator picks the OTDR threshold used for the wavelength and fiber type;
            // without one the result stays NaN.
            if (thresholdsValidator != null && thresholdsValidator.OtdrThresholdsValidator.OtdrThreshold != null)
            {
                double wavelength = ((OtdrThreshold)thresholdsValidator.OtdrThresholdsValidator.OtdrThreshold).Wavelength;
                FiberTypes fiberTypes = ((BasicThreshold)thresholdsValidator.OtdrThresholdsValidator.OtdrThreshold).FiberTypes;
                List<Olm.LinkElement> LinkElements = new List<Olm.LinkElement>();
                CustomElementCollection customElement = new CustomElementCollection();
                double maximumLinkLength = 0;
                int numberOfConnectors = 0;
                int numberOfSplices = 0;                
                double receiveFiberLength = 0;

                // Single-direction measurements supply everything from the one measurement.
                // Bidirectional ones take elements, connector and splice counts and receive fiber
                // length from the A-to-B side, but link length and custom elements from the
                // bidirectional object.
                if (olmMeasure is OlmMeasurement)
                {
                    OlmMeasurement olmMeasure1 = olmMeasure as OlmMeasurement;
                    LinkElements = olmMeasure1.ExpectedLinkElements.ToList();
                    customElement = olmMeasure1.CustomElements;
                    maximumLinkLength = olmMeasure1.LinkLength;
                    numberOfConnectors = olmMeasure1.NumberOfConnectorsUsedForMaximumLinkLoss;
                    numberOfSplices = olmMeasure1.NumberOfSplicesUsedForMaximumLinkLoss;                   
                    receiveFiberLength = olmMeasure1.ReceiveFiberLength;
                }
                else
                {
                    OlmBidirectionalMeasurement olmMeasure2 = olmMeasure as OlmBidirectionalMeasurement;
                    LinkElements = olmMeasure2.MeasurementAB.ExpectedLinkElements.ToList();
                    customElement = olmMeasure2.CustomElements;
                    maximumLinkLength = olmMeasure2.LinkLength;
                    numberOfConnectors = olmMeasure2.MeasurementAB.NumberOfConnectorsUsedForMaximumLinkLoss;
                    numberOfSplices = olmMeasure2.MeasurementAB.NumberOfSplicesUsedForMaximumLinkLoss;                   
                    receiveFiberLength = olmMeasure2.MeasurementAB.ReceiveFiberLength;
                }

                BasicThreshold Otdr = thresholds.Otdr.FindByWavelength(wavelength, fiberTypes);

                // With thresholds enabled and an applicable maximum span loss, its fail value
                // becomes the first candidate result.
                if (thresholds.Enabled && Otdr != null && Otdr.GetMaximumSpanLoss() != null
                    && Otdr.GetMaximumSpanLoss().Applicable)
                {
                    olmMaxDynamicLoss = thresholds.Otdr.FindByWavelength(wavelength, fiberTypes).GetMaximumSpanLoss().Fail;
                }

                // With the dynamic budget on, the computed budget replaces the span loss value,
                // even with NaN when no applicable dynamic budget threshold exists.
                if (thresholds.Enabled && thresholds.Otdr.DynamicBudgetLossStatus)
                {
                    CustomElement foundCustomElement = new CustomElement();
                    List<int> splitterRatios = new List<int>();
                    List<int> twoByNsplitters = new List<int>();
                    bool hasUnspecifiedSplitter = false;
                    // Any expected element with splitter ratio 0 removes splitter terms entirely;
                    // otherwise each expected element's ratio goes to the 2xN list or the 1xN
                    // list.
                    foreach (var olnkElement in LinkElements)
                    {
                        if (olnkElement.SplitterRatio == 0)
                            hasUnspecifiedSplitter = true;
                    }

                    if (!hasUnspecifiedSplitter)
                    {
                        foreach (var olnkElement in LinkElements)
                        {
                            if (olnkElement.TwoByNSplitter)
                            {
                                twoByNsplitters.Add(olnkElement.SplitterRatio);
                            }
                            else
                            {
                                splitterRatios.Add(olnkElement.SplitterRatio);
                            }
                        }
                    }

                    // The last custom element with a positive count wins. ComputeCustomLossBudget
                    // adds a custom term only when that count is positive and the name is set.
                    foreach (CustomElement theCustomElement in customElement)
                    {
                        if (theCustomElement.NumberUsedForMaximumLinkLoss > 0)
                        {
                            foundCustomElement = theCustomElement;
                        }
                    }

                    olmMaxDynamicLoss = ComputeCustomLossBudget(thresholds, wavelength, fiberTypes,
                        maximumLinkLength, numberOfConnectors, numberOfSplices,
                        foundCustomElement, (receiveFiberLength > 0), splitterRatios, twoByNsplitters);
                }
            }
            return olmMaxDynamicLoss;
        }

        /// <summary>
        /// Builds the maximum link loss from the dynamic loss budget threshold for the wavelength
        /// and fiber type and stores it back as that threshold's applicable DynamicLossBudget. It
        /// returns NaN, storing nothing, when no applicable dynamic budget threshold exists.
        /// </summary>
        private static double ComputeCustomLossBudget(Olm.Thresholds olmThresholds, double wvl, FiberTypes fiberTypes,
            double maxLinkLength, int fixedConns, int splices, CustomElement customElement, bool rxFiberPresent, List<int> splitterRatios, List<int> twoByNsplitters)
        {
            bool lossAllowed;
            bool reflAllowed;
            OtdrOlmThresholdInformation.CanApplyLossAndReflectance(olmThresholds.Otdr.DynamicBudgetLossStatus,
                olmThresholds.Otdr.ApplyThresholdsOnElementsStatus,
                out lossAllowed, out reflAllowed);
            BasicThreshold Otdr = olmThresholds.Otdr.FindByWavelength(wvl, fiberTypes);
            double olmMaxDynamicLoss = double.NaN;
            if (Otdr == null || Otdr.GetDynamicLossBudget() == null || !Otdr.GetDynamicLossBudget().Applicable)
                return olmMaxDynamicLoss;
            bool useFirstConnLimit = Otdr.GetFirstConnectorLoss() != null
                && lossAllowed && !double.IsNaN(Otdr.GetFirstConnectorLoss().Fail);
            bool useSecondConnLimit = Otdr.GetLastConnectorLoss() != null
               && lossAllowed && !double.IsNaN(Otdr.GetLastConnectorLoss().Fail);
            // The first connector leaves the generic count when it has its own limit. The last
            // connector also leaves it, except when there is no last-connector limit and a receive
            // fiber is present; it then stays a generic connector.
            int FixedConnectors = fixedConns - (useFirstConnLimit ? 1 : 0);
            int calculationConnectors = FixedConnectors - ((!useSecondConnLimit && rxFiberPresent) ? 0 : 1);
            double fiberLoss = !double.IsNaN(Otdr.FiberAttenuationDynamicLossBudget)
                && Otdr.IncludeFiberAttenuationInDynamicLossBudget
                ? Otdr.FiberAttenuationDynamicLossBudget : 0;
            double connctorLoss = Otdr.GetConnectorLoss(null) != null
                && lossAllowed ? Otdr.GetConnectorLoss(null).Fail : 0;
            double spliceLoss = Otdr.GetSpliceLoss(null) != null
                && lossAllowed ? Otdr.GetSpliceLoss(null).Fail : 0;

            // Example: fixedConns 4 with both end limits and a receive fiber gives FixedConnectors
            // 3 and calculationConnectors 2. With length 10, fiber loss 0.35, connector loss 0.5
            // and 3 splices at 0.1, the base is 3.5 + 1.0 + 0.3 = 4.8, and end limits of 0.75 each
            // raise it to 6.3.
            olmMaxDynamicLoss = maxLinkLength * fiberLoss + calculationConnectors * connctorLoss + splices * spliceLoss;
            if (useFirstConnLimit)
            {
                olmMaxDynamicLoss += Otdr.GetFirstConnectorLoss().Fail;
            }

            if (useSecondConnLimit && rxFiberPresent)
            {
                olmMaxDynamicLoss += Otdr.GetLastConnectorLoss().Fail;
            }

            if ((customElement.NumberUsedForMaximumLinkLoss > 0) && (!(string.IsNullOrEmpty(customElement.Name))))
            {
                // The custom element's named loss is looked up in connector, then splice, then
                // unbalanced splitter thresholds; only the first match is multiplied by the
                // element count.
                if (Otdr.GetNamedConnectorLoss().FindThreshold(customElement.Name) != null)
                    olmMaxDynamicLoss += (customElement.NumberUsedForMaximumLinkLoss * Otdr.GetNamedConnectorLoss().FindThreshold(customElement.Name).Fail);
                else if (Otdr.GetNamedSpliceLoss().FindThreshold(customElement.Name) != null)
                    olmMaxDynamicLoss += (customElement.NumberUsedForMaximumLinkLoss * Otdr.GetNamedSpliceLoss().FindThreshold(customElement.Name).Fail);
                else if (Otdr.GetNamedUnbalancedSplitterLoss().FindThreshold(customElement.Name) != null)
                    olmMaxDynamicLoss += (customElement.NumberUsedForMaximumLinkLoss * Otdr.GetNamedUnbalancedSplitterLoss().FindThreshold(customElement.Name).Fail);
            }

            foreach (int splitter in splitterRatios)
            {
                // Each splitter adds the fail loss of the splitter threshold for its ratio and
                // kind.
                olmMaxDynamicLoss += Otdr.GetSplitter(splitter, false, string.Empty).Loss.Fail;
            }

            foreach (int splitter in twoByNsplitters)
            {
                olmMaxDynamicLoss += Otdr.GetSplitter(splitter, true, string.Empty).Loss.Fail;
            }

            ThresholdValue theValue = new ThresholdValue() { Fail = olmMaxDynamicLoss, Applicable = true };
            // The computed value replaces the threshold's dynamic loss budget and is marked
            // applicable.
            Otdr.DynamicLossBudget = theValue;
            return olmMaxDynamicLoss;
        }

        /// <summary>
        /// Keeps the plug's iCERT flag only when a fiber type is set. None or Unspecified clears it
        /// for single-direction test results and for bidirectional measurements, checked on the
        /// A-to-B side. Single-direction configuration measurements keep the flag whatever their
        /// fiber type.
        /// </summary>
        public static bool IsICertMeasurement(IMeasurement item)
        {
            bool isIcert = (item as IExtendedMeasurementForCertification).IsIcertMeasurement;
            if(isIcert)
            {
                if (item.MeasurementReaderObject is OlmMeasurement)
                {
                    OlmMeasurement meas = (item.MeasurementReaderObject as OlmMeasurement);
                    if (item.MeasurementType != Resources.MeasurementTypeIOLM_Config)
                    {
                        isIcert = !(meas.FiberTypes == FiberTypes.None || meas.FiberTypes == FiberTypes.Unspecified) ? true : false;
                    }
                }
                else
                {
                    OlmBidirectionalMeasurement bdrmeasurement = (item.MeasurementReaderObject as OlmBidirectionalMeasurement);
                    isIcert = !(bdrmeasurement.MeasurementAB.FiberTypes == FiberTypes.None || bdrmeasurement.MeasurementAB.FiberTypes == FiberTypes.Unspecified) ? true : false;
                }
            }
            return isIcert;
        }
        #region Certification Channel
        private static string GetRealFrequencyWithUnit(OlmMeasurement measurement)
        {
            // Example: a first frequency of 193100 GHz becomes "193.100 THz". The channel helpers
            // read element 0, so the measurement needs at least one frequency and one wavelength.
            string frequency = Kernos.Convert.ToUnit(measurement.FrequenciesUsed[0].Value, Unit.GHz, Unit.THz).ToString("F3");
            return string.IsNullOrEmpty(frequency) ? string.Empty : frequency + " " + Unit.THz.ToString();
        }

        private static string GetRealWavelengthWithUnit(OlmMeasurement measurement)
        {
            string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(measurement.WavelengthsUsed[0]);
            // Detector traces show the raw wavelength scaled by 1e9 with three decimals, so
            // 1.55e-6 gives "1550.000" in the current culture; other traces use the shared
            // formatter.
            if (measurement.OtdrTraceType == OtdrTraceType.Detector)
            {
                wavelength = (measurement.WavelengthsUsed[0] * Math.Pow(10, 9)).ToString("F3");
            }
            wavelength = string.IsNullOrEmpty(wavelength) ? string.Empty : wavelength + " " + Unit.nm.ToString();
            return wavelength;
        }

        public static string GetDwdmChannelName(OlmMeasurement measurement)
        {
            string Frequency = GetRealFrequencyWithUnit(measurement);
            string wavelength = GetRealWavelengthWithUnit(measurement);
            // Joins channel name, frequency and wavelength with hyphens, as in name-193.100
            // THz-1550.000 nm.
            return measurement.ChannelName + "-" + Frequency + "-" + wavelength;
        }

        public static string GetChannelName(OlmMeasurement measurement)
        {
            // Uses the formatter's text for the first wavelength plus nm, with no frequency and no
            // detector-specific path.
            return OtdrFormatter.CurrentFormatter.FormatWavelength(measurement.WavelengthsUsed[0]) + " " + Unit.nm.ToString();
        }

        private static string GetRealFrequencyWithUnit(OlmBidirectionalMeasurement measurement)
        {
            string frequency = Kernos.Convert.ToUnit(measurement.MeasurementAB.FrequenciesUsed[0].Value, Unit.GHz, Unit.THz).ToString("F3");
            return string.IsNullOrEmpty(frequency) ? string.Empty : frequency + " " + Unit.THz.ToString();
        }

        private static string GetRealWavelengthWithUnit(OlmBidirectionalMeasurement measurement)
        {
            string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(measurement.MeasurementAB.WavelengthsUsed[0]);
            if (measurement.MeasurementAB.OtdrTraceType == OtdrTraceType.Detector)
            {
                // The bidirectional version uses the exact wavelength of the first A-to-B single
                // pulse trace for detector traces, so that trace must exist.
                wavelength = (measurement.MeasurementAB.SinglePulseTraces[0].ExactWavelength * Math.Pow(10, 9)).ToString("F3");
            }
            wavelength = string.IsNullOrEmpty(wavelength) ? string.Empty : wavelength + " " + Unit.nm.ToString();
            return wavelength;
        }

        public static string GetDwdmChannelName(OlmBidirectionalMeasurement measurement)
        {
            string Frequency = GetRealFrequencyWithUnit(measurement);
            string wavelength = GetRealWavelengthWithUnit(measurement);
            return measurement.MeasurementAB.ChannelName + "-" + Frequency + "-" + wavelength;
        }

        public static string GetChannelName(OlmBidirectionalMeasurement measurement)
        {
            return OtdrFormatter.CurrentFormatter.FormatWavelength(measurement.MeasurementAB.WavelengthsUsed[0]) + " " + Unit.nm.ToString();
        }
        #endregion Certification Channel

        #region HtmlTemplates
        /// <summary>
        /// Exchanges the thresholds now on each measurement with the copies kept from the file,
        /// cloning both ways, so a second call restores the previous state. Entries where either
        /// side is missing are left alone.
        /// </summary>
        public static void SwapOriginalAndApplicationSettingsThresholds(List<IMeasurement> measurements)
        {
            foreach (IMeasurement measurement in measurements)
            {
                if(measurement is OlmMeasurment)
                {
                    var olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;

                    // Only plug measurements with an OlmMeasurement reader, current thresholds and
                    // stored originals are swapped.
                    if (olmMeasurement is null ||
                        olmMeasurement.Thresholds is null) {
                        continue;
                    }
                    var olmMeasurmentRef = measurement as OlmMeasurment;

                    if(olmMeasurmentRef is null ||
                        olmMeasurmentRef.OriginalThresholdsFromFile is null) {
                        continue;
                    }
                    var measurementSettingThresholds = (olmMeasurement.Thresholds.Clone() as Olm.Thresholds);
                    olmMeasurement.Thresholds = (olmMeasurmentRef.OriginalThresholdsFromFile.Clone() as Olm.Thresholds);
                    olmMeasurmentRef.OriginalThresholdsFromFile = measurementSettingThresholds;
                }                
                else
                {
                    // Everything else is handled as bidirectional: it needs a bidirectional reader
                    // and the BDR plug type, or it is skipped.
                    var olmMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;

                    if (olmMeasurement is null ||
                        olmMeasurement.Thresholds is null) {
                        continue;
                    }
                    var olmMeasurmentRef = measurement as OlmBdrMeasurement;

                    if(olmMeasurmentRef is null) {
                        continue;
                    }
                    // The bidirectional, A-to-B and B-to-A sets are swapped independently, each
                    // only when both the current and the stored set exist.
                    if(olmMeasurmentRef.OriginalThreshodsFromFile != null) {
                        var measurementSettingThresholds = (olmMeasurement.Thresholds.Clone() as Olm.Thresholds);
                        olmMeasurement.Thresholds = (olmMeasurmentRef.OriginalThreshodsFromFile.Clone() as Olm.Thresholds);
                        olmMeasurmentRef.OriginalThreshodsFromFile = measurementSettingThresholds;
                    }

                    if((olmMeasurement.MeasurementAB?.Thresholds != null) && (olmMeasurmentRef.OriginalAbThreshodsFromFile != null)) {
                        var measurementABSettingThresholds = (olmMeasurement.MeasurementAB.Thresholds.Clone() as Olm.Thresholds);
                        olmMeasurement.MeasurementAB.Thresholds = (olmMeasurmentRef.OriginalAbThreshodsFromFile.Clone() as Olm.Thresholds);
                        olmMeasurmentRef.OriginalAbThreshodsFromFile = measurementABSettingThresholds;
                    }

                    if((olmMeasurement.MeasurementBA?.Thresholds != null) && (olmMeasurmentRef.OriginalBaThreshodsFromFile != null)) {
                        var measurementBASettingThresholds = (olmMeasurement.MeasurementBA.Thresholds.Clone() as Olm.Thresholds);
                        olmMeasurement.MeasurementBA.Thresholds = (olmMeasurmentRef.OriginalBaThreshodsFromFile.Clone() as Olm.Thresholds);
                        olmMeasurmentRef.OriginalBaThreshodsFromFile = measurementBASettingThresholds;
                    }
                }
            }
        }

        /// <summary>
        /// use to check raw data present in file
        /// 
        /// Milestone 7.11
        /// 
        /// </summary>
        /// <param name="checkSelecteMeasurement"></param>
        /// <returns></returns>
        internal static bool IsRawDataPresentInFile(bool checkSelecteMeasurement = false)
        {
            bool isPresentInFile = true;
            // With no selected files the result is true.
            if (BaseServiceRepository.FilesWindowServices.SelectedFiles.Count > 0)
            {
                foreach (ITestFile file in BaseServiceRepository.FilesWindowServices.SelectedFiles)
                {
                    if (file.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
                    {
                        foreach (IMeasurement measurement in file.Measurements)
                        {
                            // In job files only iOLM and iOLM BDR measurements are examined; when
                            // checkSelecteMeasurement is set, unselected ones are skipped.
                            if ((measurement.MeasurementType.Equals("iOLM") || measurement.MeasurementType.Equals("iOLM BDR")))
                            {
                                if (checkSelecteMeasurement && BaseServiceRepository.MeasurementSelectionService.SelectedMeasurements.Contains(measurement) == false)
                                    continue;

                                JobFileData jobData = measurement.JobFileDetails;

                                // A measurement of those types without OLM job data ends the whole
                                // check with false at once. One lacking raw data sets false and
                                // stops that file's scan; the false result is kept while the
                                // remaining files are still visited.
                                if (jobData != null && jobData.DataReaderObject is OlmData)
                                {
                                    if (!measurement.JobFileDetails.IsRawDataPresentInFile)
                                    {
                                        isPresentInFile = false;
                                        break;
                                    }
                                }
                                else
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        // Non-job files of the configuration type are skipped, an OlmFile without
                        // raw data ends the scan with false, and other file types do not affect
                        // the result.
                        if (!file.FileType.Equals(CommonResources.MeasurementTypeIOLM_Config))
                        {
                            OlmFile olmFile = file as OlmFile;
                            if (olmFile != null)
                                if (!olmFile.IsRawDataPresentInFile)
                                {
                                    isPresentInFile = false;
                                    break;
                                }
                        }
                    }
                }
            }
            return isPresentInFile;
        }

        public static bool IsElementThreshold(ThresholdItem thresholdItem)
        {
            // Matches by exact name or by substring, so named variants of the form prefix;name
            // also count as element thresholds.
            return 
                   thresholdItem.Name == Resources.MAXIMUM_SPLICE_LOSS ||
                   thresholdItem.Name == Resources.MAXIMUM_BIDIR_SPLICE_LOSS ||
                   thresholdItem.Name == Resources.MAXIMUM_CONFIG_SPLICE_LOSS ||
                   thresholdItem.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE ||
                   thresholdItem.Name == Resources.MAXIMUM_CONNECTOR_LOSS ||
                   thresholdItem.Name == Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS ||
                   thresholdItem.Name == Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS ||
                   thresholdItem.Name == Resources.MAXIMUM_SECTION_ATTENUATION ||

                   thresholdItem.Name.Contains(Resources.MAXIMUM_SPLICE_LOSS) ||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_CONNECTOR_LOSS) ||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_CONFIG_SPLICE_LOSS)||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_SPLICE_LOSS) ||
                   thresholdItem.Name.Contains(Resources.FIRST_CONNECTOR_REFLECTANCE) ||
                   thresholdItem.Name.Contains(Resources.LAST_CONNECTOR_REFLECTANCE) ||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_CONNECTOR_REFLECTANCE) ||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS) ||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS) ||
                   thresholdItem.Name == Resources.MAXIMUM_COUPLER_LOSS ||
                   thresholdItem.Name == Resources.MAXIMUM_COUPLER_REFLECTANCE ||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_COUPLER_LOSS) ||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_COUPLER_REFLECTANCE) ||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS) ||
                   thresholdItem.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE ||
                   thresholdItem.Name.Contains(Resources.MAXIMUM_SPLITTER_REFLECTANCE) ||
                   thresholdItem.Name == Resources.UnbalancedThresholdReflectance ||
                   thresholdItem.Name.Contains(Resources.UnbalancedLossThreshold) ||
                   thresholdItem.Name == Resources.FIRST_CONNECTOR_LOSS ||
                    thresholdItem.Name == Resources.LAST_CONNECTOR_LOSS ||
                    thresholdItem.Name.Contains(Resources.UnbalancedThresholdReflectance);
        }

        /// <summary>
        ///  use to check raw data present in file for iOLM  Milestone 7.11
        /// </summary>
        /// <param name="measure"></param>
        /// <returns></returns>
        internal static bool IsRawDataPresentInFile(Measure measure)
        {
            bool isPresentInFile = true;

            // Bidirectional measurements are judged by their A-to-B side; any other measure type
            // reports true.
            OlmMeasurement olmMeasurement = measure as OlmMeasurement;
            if (olmMeasurement is OlmMeasurement)
            {
                isPresentInFile = ContainRawData(olmMeasurement);
            }
            else
            {
                OlmBidirectionalMeasurement olmBidirMeasurement = measure as OlmBidirectionalMeasurement;
                if (olmBidirMeasurement is OlmBidirectionalMeasurement)
                {
                    isPresentInFile = ContainRawData(olmBidirMeasurement.MeasurementAB);
                }
            }

            return isPresentInFile;
        }

        private static bool ContainRawData(OlmMeasurement olmMeasurement)
        {
            // Raw data counts as present only when both the single pulse traces and the
            // measurement steps are non-empty.
            return (olmMeasurement.SinglePulseTraces.Count > 0 && olmMeasurement.MeasurementSteps.Count > 0);
        }

        internal static bool IsLinkEndPresent(OlmMeasurement olmMeasurement)
        {
            foreach (Olm.LinkElement olmLinkElement in olmMeasurement.LinkElements)
            {
                if (OtdrOlmSummaryInformation.IsLinkEndElement(olmLinkElement))
                    return true;
            }
            return false;
        }
        #endregion HtmlTemplates

        public static bool IsOnlyOlmOrBdrType(List<IMeasurement> measurements)
        {
            // An empty list returns false; otherwise every entry must be iOLM, iOLM BDR or the
            // configuration type.
            if(measurements.Count==0)
            {
                return false;
            }
            foreach(IMeasurement measurement in measurements)
            {
                string olmType = measurement.MeasurementType;

                if (olmType != "iOLM" && olmType != "iOLM BDR"
                    && !measurement.MeasurementType.Equals(CommonResources.MeasurementTypeIOLM_Config))
                {
                    return false;
                }
            }
            return true;
        }
        public static bool UpdateSmartTemplateMenu { get; internal set; }

        /// <summary>
        /// Selects bidirectional thresholds for a fiber type. Entries with fiber type None get a
        /// family from their formatted wavelength, which must be integer text: 850 or 1300 mean
        /// multimode, anything else single-mode, and an entry is kept when all bits of fiberTypes
        /// lie in that family. Example: for OM3 a None entry at 850 is kept and one at 1550 is not;
        /// asking for None keeps every None entry, as the masked value is 0.
        /// </summary>
        internal static List<BasicThreshold> GetThresholdsListForConfigBidirThresholds(OlmMeasurement olmMeasurement,BasicThresholdCollection thresholdsBidir, FiberTypes fiberTypes)
        {
            List<BasicThreshold> basicThresholdslist = new List<BasicThreshold>();
            if (thresholdsBidir.Count > 0)
            {
                foreach (BasicThreshold threshold in thresholdsBidir)
                {
                    if (threshold.FiberTypes == FiberTypes.None)
                    {
                        FiberTypes ftType = FiberTypes.OS1 | FiberTypes.OS2;

                        if (Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(threshold.Wavelength, false)) == 850 ||
                            Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(threshold.Wavelength, false)) == 1300)
                            ftType = FiberTypes.OM1 | FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4;

                        if ((ftType & fiberTypes) == fiberTypes)
                            basicThresholdslist.Add(threshold);
                    }
                    else if (threshold.FiberTypes == fiberTypes)
                    {
                        basicThresholdslist.Add(threshold);
                    }
                }
            }
            return basicThresholdslist;

        }

        /// <summary>
        /// Merges the detailed statuses of all OLM and BDR measurements key by key: the first value
        /// is stored as is and later ones combine through GetConsolidatedMeasureStatus. Example:
        /// Pass, then Fail, then Pass for one key gives Fail.
        /// </summary>
        internal static Dictionary<string, MeasureState> GetPassFailStatus(List<IMeasurement> measurements)
        {
            Dictionary<string, MeasureState> measureDetailedStatus = new Dictionary<string, MeasureState>();
            foreach (IMeasurement measurement in measurements)
            {
                Dictionary<string, MeasureState> detailedStatus = new Dictionary<string, MeasureState>();
                if (measurement is OlmMeasurment || measurement is OlmBdrMeasurement)
                {
                    if(measurement is OlmMeasurment)
                    {
                        detailedStatus = (measurement.MeasurementReaderObject as OlmMeasurement).GetDetailedStatus();
                    }else
                    {
                        detailedStatus = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).GetDetailedStatus();
                    }
                    
                    foreach (KeyValuePair<string, MeasureState> item in detailedStatus)
                    {
                        if (!measureDetailedStatus.ContainsKey(item.Key))
                        {
                            measureDetailedStatus.Add(item.Key, item.Value);
                        }
                        else
                        {
                            MeasureState previousStatus = measureDetailedStatus[item.Key];                            

                            measureDetailedStatus[item.Key] = GetConsolidatedMeasureStatus(previousStatus, item.Value);
                        }
                    }
                }
            }
            return measureDetailedStatus;
        }

        /// <summary>
        /// Only DisplayName changes and Name stays the generic key. Unchecked shows the
        /// configuration captions, checked restores the generic ones, for connector and splice loss
        /// items only.
        /// </summary>
        public static void RenameThresholdsInGrid(bool isChecked, ThresholdItem item)
        {
            if (!isChecked)
            {
                if (item.Name.Equals(Resources.MAXIMUM_CONNECTOR_LOSS))
                {
                    item.DisplayName = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS;
                }
                if (item.Name.Equals(Resources.MAXIMUM_SPLICE_LOSS))
                {
                    item.DisplayName = Resources.MAXIMUM_CONFIG_SPLICE_LOSS;
                }
            }
            else
            {
                if (item.Name.Equals(Resources.MAXIMUM_CONNECTOR_LOSS))
                {
                    item.DisplayName = Resources.MAXIMUM_CONNECTOR_LOSS;
                }
                if (item.Name.Equals(Resources.MAXIMUM_SPLICE_LOSS))
                {
                    item.DisplayName = Resources.MAXIMUM_SPLICE_LOSS;
                }
            }
        }

        /// <summary>
        /// Bidirectional items take the fail value, through Clone, from the matching unidirectional
        /// item in elementsThresholds: splice loss, connector loss, and its first and last
        /// connector variants. Other items are left unchanged. The collection must contain the
        /// unidirectional item for the matched name.
        /// </summary>
        public static void CopyFailValuesForBidir(ThresholdItem item, ThresholdItemCollection elementsThresholds)
        {

            if (item.Name.Equals(Resources.MAXIMUM_BIDIR_SPLICE_LOSS))
            {
                item.FailValue = elementsThresholds[Resources.MAXIMUM_SPLICE_LOSS].FailValue.Clone() as RangeField;
            }
            else if (item.Name.Equals(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS))
            {
                item.FailValue = elementsThresholds[Resources.MAXIMUM_CONNECTOR_LOSS].FailValue.Clone() as RangeField;
            }
            else if (item.Name.Equals(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS))
            {
                item.FailValue = elementsThresholds[Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS].FailValue.Clone() as RangeField;
            }
            else if (item.Name.Equals(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS))
            {
                item.FailValue = elementsThresholds[Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS].FailValue.Clone() as RangeField;
            }
        }

        /// <summary>
        /// Classifies the pulse wavelengths: null gives Auto, any 850 or 1300 nm gives the
        /// multimode text, all within 1310 to 1650 nm give the single-mode text, and other mixes
        /// give Auto. An empty collection satisfies All and so gives the single-mode text.
        /// </summary>
        public static string GetWavelengthUsed(CustomSorPulseCollection customSorPulseCollection)
        {
            string wavelength = CommonResources.Auto;
            if(customSorPulseCollection is null) {
                return wavelength;
            }
            List<double> tempList = new List<double>();
            // The Where runs lazily during the foreach and sees values already added to tempList,
            // which drops repeated wavelengths; calling ToList on it first would lose that
            // deduplication.
            var customSorPulseList = customSorPulseCollection.Where(customSorPulse => !tempList.Contains((customSorPulse.Wavelength * Math.Pow(10, 9))));
            foreach (CustomSorPulse customSorPulse in customSorPulseList)
            {
                tempList.Add(customSorPulse.Wavelength * Math.Pow(10, 9));
            }
            if (tempList.Contains(850) || tempList.Contains(1300))
            {
                return CommonResources.WavelengthMM;
            }

            if (tempList.All(a => a >= 1310 && a <= 1650))
            {
                return CommonResources.WavelengthSM;
            }
            return wavelength;
        }

        public static List<string> GetWavelengthList(CustomSorPulseCollection customSorPulseCollection)
        {
            List<string> wavelengthList = new List<string>();
            if (customSorPulseCollection != null)
            {
                // Deduplicates the same lazy way, comparing the invariant-culture text of the
                // nanometre values.
                var list = customSorPulseCollection.Where(customSorPulse => !wavelengthList.Contains((customSorPulse.Wavelength * Math.Pow(10, 9)).ToString(CultureInfo.InvariantCulture)));

                foreach (CustomSorPulse item in list)
                {
                    wavelengthList.Add((item.Wavelength * Math.Pow(10, 9)).ToString(CultureInfo.InvariantCulture));
                }
            }
            return wavelengthList;
        }

        #region NetSense
        public static List<string> GetWavelengthsUsedInPort()
        {
            // Only the first selected measurement is used; an empty selection or a non-OLM reader
            // gives an empty list.
            OlmMeasurement olmMeasurement = (BaseServiceRepository.MeasurementSelectionService.SelectedMeasurements.FirstOrDefault()?.MeasurementReaderObject as OlmMeasurement);
            var lstOfOlmWaveLength = new List<string>();
            if (olmMeasurement?.WavelengthsUsed != null)
                foreach (double wavelength in olmMeasurement.WavelengthsUsed)
                {
                    lstOfOlmWaveLength.Add((wavelength * Math.Pow(10, 9)).ToString(CultureInfo.InvariantCulture));
                }
            return lstOfOlmWaveLength;
        }
        /// <summary>
        /// Applies the three bidirectional options alike to the bidirectional, A-to-B and B-to-A
        /// threshold sets. Only the A-to-B set's separate Bidir collection changes: enabling fills
        /// it from a clone of its OTDR collection when empty, and disabling clears it.
        /// </summary>
        public static void UpdateValuesInMeasurement(OlmBidirectionalMeasurement item, bool isChecked, bool applyUnidir, bool ignoreUnidir)
        {
            Olm.Thresholds isSelectedMeasurement = item.Thresholds;

            Olm.Thresholds olmMeasurementAB = item.MeasurementAB.Thresholds;
            Olm.Thresholds olmMeasurementBA = item.MeasurementBA.Thresholds;

            olmMeasurementAB.Bidir.ApplyThresholdsOnElementsStatus = isChecked;

            isSelectedMeasurement.ApplyBidirSpecificThreshold = isChecked;
            olmMeasurementAB.ApplyBidirSpecificThreshold = isChecked;
            olmMeasurementBA.ApplyBidirSpecificThreshold = isChecked;

            isSelectedMeasurement.ApplyUnidirThreshold = applyUnidir;
            olmMeasurementAB.ApplyUnidirThreshold = applyUnidir;
            olmMeasurementBA.ApplyUnidirThreshold = applyUnidir;

            isSelectedMeasurement.IgnoreUnidirElements = ignoreUnidir;
            olmMeasurementAB.IgnoreUnidirElements = ignoreUnidir;
            olmMeasurementBA.IgnoreUnidirElements = ignoreUnidir;

            if (isChecked && olmMeasurementAB.Bidir.Count == 0)
            {
                olmMeasurementAB.Bidir = olmMeasurementAB.Otdr.Clone() as BasicThresholdCollection;
            }
            else if (!isChecked && olmMeasurementAB.Bidir != null)
            {
                olmMeasurementAB.Bidir.Clear();
            }

        }
        #endregion NetSense
    
        /// <summary>
        /// The lowest value an unbalanced splitter loss threshold may be set to: the splitter's minimum threshold, lowered to
        /// the threshold in force when that one is lower, and never below the lowest value the splitter ratio allows.
        /// </summary>
        public static double GetUnbalancedSplitterMinThreshold(double minimumThreshold, double currentThreshold, double minAllowedValue)
        {
            double minimum = minimumThreshold;
            // Example: minimum 3.0, current 2.5 and allowed 2.8 first give 2.5, then 2.8 because
            // 2.5 is below the allowed value. A NaN minimum takes the current value, and if both
            // are NaN the allowed value is returned.
            if (double.IsNaN(minimum) || (!double.IsNaN(currentThreshold) && currentThreshold < minimum))
            {
                minimum = currentThreshold;
            }
            if (double.IsNaN(minimum) || minimum < minAllowedValue)
            {
                minimum = minAllowedValue;
            }
            return minimum;
        }
}
}
