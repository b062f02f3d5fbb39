/*
 * Holds report options as a string-to-string dictionary with case-insensitive keys, and exposes
 * each option as a typed property that converts to and from that text. The properties go through
 * the private GetField/SetField overloads. These use the EMetadataField member name as the key and
 * fall back to a per-property default when the entry is missing or empty. The protected
 * constructor takes a dictionary of boxed values and runs one Update method per option, each of
 * which reads a lowercase key or stores the default. It then turns ApplyOptionalDisplay on;
 * CreateFromData is the public route to it. The other two constructors leave ApplyOptionalDisplay
 * false and store nothing beyond what they are given.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;

namespace Ralsanex.Report.Module.Common.Metadata
{
    public class MetaData
    {
        /// <summary>
        /// Keys are EMetadataField names for the typed properties, or any string through the public
        /// GetField/SetField, and every value is kept as the text produced by ToString. Because the
        /// comparer ignores case, a caller key "reporttype" and the property key "ReportType"
        /// address the same entry. AsDictionary hands out this same instance, so outside edits
        /// change what the properties return.
        /// </summary>
        protected readonly Dictionary<string, string> Metadata;
        /// <summary>
        /// True only after the protected settings constructor has run; the two public constructors
        /// set it false, and subclasses may change it later through the protected setter.
        /// </summary>
        public bool ApplyOptionalDisplay { get; protected set; }

        /// <summary>
        /// Starts empty, so every property returns its getter default until something is set.
        /// </summary>
        public MetaData()
        {
            Metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            ApplyOptionalDisplay = false;
        }

        /// <summary>
        /// Copies the given entries into a new case-insensitive dictionary, so later changes to
        /// commonSettings do not reach this object. Two keys that differ only in case, such as
        /// "Date" and "date", make the copy throw ArgumentException, and a null argument throws
        /// ArgumentNullException. Values are kept as given, including empty strings, which the
        /// getters then treat as absent.
        /// </summary>
        public MetaData(Dictionary<string, string> commonSettings)
        {
            Metadata = new Dictionary<string, string>(commonSettings, StringComparer.OrdinalIgnoreCase);
            ApplyOptionalDisplay = false;
        }

        /// <summary>
        /// Each Update call writes its property whether or not the key is present, so afterwards
        /// every typed property has a stored entry: either the converted input or the same default
        /// its getter uses. Lookups in commonSettings follow that dictionary's own comparer, so
        /// with the default comparer the keys must match the exact case used by the Update methods.
        /// A present key whose value is null or of the wrong type throws from ToString or the cast,
        /// and no object is returned. The calls touch separate keys, so their order does not change
        /// the result.
        /// </summary>
        protected MetaData(Dictionary<string, object> commonSettings)
        {
            Metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            UpdateReportType(commonSettings);
            UpdateMeasurementFile(commonSettings);
            UpdateDistanceUnit(commonSettings);
            UpdateReportOutputName(commonSettings);
            UpdateLanguage(commonSettings);
            UpdateReportDescription(commonSettings);
            UpdateCustomerLogo(commonSettings);
            UpdateSignature(commonSettings);
            UpdateDate(commonSettings);
            UpdatePageNumber(commonSettings);
            UpdateTimeZoneIndicator(commonSettings);
            UpdateTimeZone(commonSettings);
            UpdateImageContentSize(commonSettings);
            // A missing "dateformat" or "timeformat" stores an empty string here, not the getter
            // default. Because GetField treats empty as absent, the getters still return
            // "yyyy/MM/dd" and "HH:mm:ss".
            UpdateDateFormat(commonSettings);
            UpdateTimeFormat(commonSettings);
            UpdateGlobalStatus(commonSettings);
            UpdateGeneralInfo(commonSettings);
            UpdateLocations(commonSettings);
            UpdateIdentifiers(commonSettings);
            UpdateGlobalResults(commonSettings);
            UpdateImage(commonSettings);
            UpdateVariableResults(commonSettings);
            UpdateSecondVariableResults(commonSettings);
            UpdateThresholds(commonSettings);
            UpdateParameters(commonSettings);
            UpdateSettings(commonSettings);
            UpdateDiagnostics(commonSettings);
            UpdateFiberSection(commonSettings);
            UpdateCumulativeLoss(commonSettings); // (off by default)
            UpdateOtdrGraphic(commonSettings);
            UpdateMarkers(commonSettings);
            UpdateFontName(commonSettings);
            UpdateSecondFontName(commonSettings);
            UpdateInjectionLevel(commonSettings);
            UpdateFiberIdDisplayOption(commonSettings);
            UpdateSplitMeasures(commonSettings);
            UpdatePowerUnit(commonSettings);
            UpdateMpoReport(commonSettings);
            UpdateIncludeEmptyValues(commonSettings);

            // Set last, so it is true only once every Update call above has completed without
            // throwing.
            ApplyOptionalDisplay = true;
        }


        public string MeasurementFile
        {
            get { return GetField(EMetadataField.MeasurementFile, string.Empty); }
            set { SetField(EMetadataField.MeasurementFile, value); }
        }

        public string ReportType
        {
            get { return GetField(EMetadataField.ReportType, string.Empty); }
            set { SetField(EMetadataField.ReportType, value); }
        }

        /// <summary>
        /// Stored as the enum member name, e.g. "Km". An undefined value such as (EDistanceUnit)99
        /// is stored as "99", which the getter rejects, so it reads back as Km.
        /// </summary>
        public EDistanceUnit DistanceUnit
        {
            get { return GetField(EMetadataField.DistanceUnit, EDistanceUnit.Km); }
            set { SetField(EMetadataField.DistanceUnit, value); }
        }

        public string ReportDescription
        {
            get { return GetField(EMetadataField.ReportDescription, string.Empty); }
            set { SetField(EMetadataField.ReportDescription, value); }
        }

        public string ReportOutputName
        {
            get { return GetField(EMetadataField.ReportOutputName, string.Empty); }
            set { SetField(EMetadataField.ReportOutputName, value); }
        }

        /// <summary>
        /// The fallback is a fixed logo name, returned whenever no non-empty value is stored;
        /// UpdateCustomerLogo stores the same text when its key is missing.
        /// </summary>
        public string CustomerLogo
        {
            get { return GetField(EMetadataField.CustomerLogo, "LogoDorlerex"); }
            set { SetField(EMetadataField.CustomerLogo, value); }
        }

        /// <summary>
        /// The Include flags are stored as "True" or "False" and read back through
        /// Convert.ChangeType. A missing or empty entry gives the default, but non-boolean text
        /// such as "yes" written through the public SetField makes the getter throw
        /// FormatException. This flag is stored under "Signature", not under the property name.
        /// </summary>
        public bool IncludeSignature
        {
            get { return GetField(EMetadataField.Signature, true); }
            set { SetField(EMetadataField.Signature, value); }
        }

        public bool IncludePageNumber
        {
            get { return GetField(EMetadataField.PageNumber, true); }
            set { SetField(EMetadataField.PageNumber, value); }
        }

        public bool IncludeDate
        {
            get { return GetField(EMetadataField.Date, true); }
            set { SetField(EMetadataField.Date, value); }
        }

        public ELanguage Language
        {
            get { return GetField(EMetadataField.Language, ELanguage.en); }
            set { SetField(EMetadataField.Language, value); }
        }

        public bool TimeZoneIndicator
        {
            get { return GetField(EMetadataField.TimeZoneIndicator, true); }
            set { SetField(EMetadataField.TimeZoneIndicator, value); }
        }

        /// <summary>
        /// The setter stores TimeSpan text such as "02:00:00" or "-05:00:00", which TimeSpan.Parse
        /// reads back; with no entry, the default "00:00" parses to zero. This getter can throw
        /// FormatException when text that is not a time span was stored under "TimeZone", for
        /// example through the public SetField.
        /// </summary>
        public TimeSpan TimeZone
        {
            get { return TimeSpan.Parse(GetField(EMetadataField.TimeZone, "00:00")); }
            set { SetField(EMetadataField.TimeZone, value); }
        }

        public string DateFormat
        {
            get { return GetField(EMetadataField.DateFormat, "yyyy/MM/dd"); }
            set { SetField(EMetadataField.DateFormat, value); }
        }

        public string TimeFormat
        {
            get { return GetField(EMetadataField.TimeFormat, "HH:mm:ss"); }
            set { SetField(EMetadataField.TimeFormat, value); }
        }

        public string ImageContentSize
        {
            get { return GetField(EMetadataField.ImageContentSize, "auto"); }
            set { SetField(EMetadataField.ImageContentSize, value); }
        }

        public bool IncludeGlobalStatus
        {
            get { return GetField(EMetadataField.GlobalStatus, true); }
            set { SetField(EMetadataField.GlobalStatus, value); }
        }

        public bool IncludeGeneralInfo
        {
            get { return GetField(EMetadataField.GeneralInfo, true); }
            set { SetField(EMetadataField.GeneralInfo, value); }
        }

        public bool IncludeLocations
        {
            get { return GetField(EMetadataField.Locations, true); }
            set { SetField(EMetadataField.Locations, value); }
        }

        public bool IncludeIdentifiers
        {
            get { return GetField(EMetadataField.Identifiers, true); }
            set { SetField(EMetadataField.Identifiers, value); }
        }

        public bool IncludeGlobalResults
        {
            get { return GetField(EMetadataField.GlobalResults, true); }
            set { SetField(EMetadataField.GlobalResults, value); }
        }

        public bool IncludeImage
        {
            get { return GetField(EMetadataField.Image, true); }
            set { SetField(EMetadataField.Image, value); }
        }

        public bool IncludeVariableResults
        {
            get { return GetField(EMetadataField.VariableResults, true); }
            set { SetField(EMetadataField.VariableResults, value); }
        }

        public bool IncludeThresholds
        {
            get { return GetField(EMetadataField.Thresholds, true); }
            set { SetField(EMetadataField.Thresholds, value); }
        }

        public bool IncludeParameters
        {
            get { return GetField(EMetadataField.Parameters, true); }
            set { SetField(EMetadataField.Parameters, value); }
        }

        public bool IncludeSettings
        {
            get { return GetField(EMetadataField.Settings, true); }
            set { SetField(EMetadataField.Settings, value); }
        }

        public bool IncludeDiagnostics
        {
            get { return GetField(EMetadataField.Diagnostics, true); }
            set { SetField(EMetadataField.Diagnostics, value); }
        }

        public bool IncludeFiberSection
        {
            get { return GetField(EMetadataField.FiberSection, true); }
            set { SetField(EMetadataField.FiberSection, value); }
        }

        public bool IncludeCumulativeLoss
        {
            get { return GetField(EMetadataField.CumulativeLoss, false); }
            set { SetField(EMetadataField.CumulativeLoss, value); }
        }

        /// <summary>
        /// Filled from the settings key "secondimage" by UpdateOtdrGraphic.
        /// </summary>
        public bool IncludeSecondImage
        {
            get { return GetField(EMetadataField.SecondImage, true); }
            set { SetField(EMetadataField.SecondImage, value); }
        }

        public bool IncludeMarkers
        {
            get { return GetField(EMetadataField.Markers, true); }
            set { SetField(EMetadataField.Markers, value); }
        }

        public bool IncludeSecondVariableResults
        {
            get { return GetField(EMetadataField.SecondVariableResults, true); }
            set { SetField(EMetadataField.SecondVariableResults, value); }
        }

        /// <summary>
        /// Stored under "GenerateSplitMeasures" but filled from the settings key "splitmeasures".
        /// </summary>
        public bool GenerateSplitMeasures
        {
            get { return GetField(EMetadataField.GenerateSplitMeasures, true); }
            set { SetField(EMetadataField.GenerateSplitMeasures, value); }
        }

        /// <summary>
        /// Falls back to a fixed font name; SecondFontName instead falls back to an empty string,
        /// which looks the same as an empty stored entry.
        /// </summary>
        public string FontName
        {
            get { return GetField(EMetadataField.FontName, "Arial Unicode MS"); }
            set { SetField(EMetadataField.FontName, value); }
        }

        public string SecondFontName
        {
            get { return GetField(EMetadataField.SecondFontName, string.Empty); }
            set { SetField(EMetadataField.SecondFontName, value); }
        }

        public bool IncludeInjectionLevel
        {
            get { return GetField(EMetadataField.InjectionLevel, true); }
            set { SetField(EMetadataField.InjectionLevel, value); }
        }

        /// <summary>
        /// Uses the same enum-name round trip as DistanceUnit, with Unit.dB as the fallback for
        /// missing, empty or undefined names.
        /// </summary>
        public Unit PowerUnit
        {
            get { return GetField(EMetadataField.PowerUnit, Unit.dB); }
            set { SetField(EMetadataField.PowerUnit, value); }
        }

        public bool MpoReport
        {
            get { return GetField(EMetadataField.MpoReport, false); }
            set { SetField(EMetadataField.MpoReport, value); }
        }

        /// <summary>
        /// Stored under "FiberId" and filled from the camel-case settings key "fiberId".
        /// </summary>
        public bool IncludeFieldFiberID
        {
            get { return GetField(EMetadataField.FiberId, true); }
            set { SetField(EMetadataField.FiberId, value); }
        }

        public bool IncludeEmptyValues
        {
            get { return GetField(EMetadataField.IncludeEmptyValues, false); }
            set { SetField(EMetadataField.IncludeEmptyValues, value); }
        }

        /// <summary>
        /// The enum member name becomes the dictionary key, e.g. EMetadataField.Date looks up
        /// "Date", so renaming an enum member changes which stored entry a property reads.
        /// </summary>
        private T GetField<T>(EMetadataField field, T defaultValue)
        {
            return GetField(field.ToString(), defaultValue);
        }

        private void SetField<T>(EMetadataField field, T value)
        {
            SetField(field.ToString(), value);
        }

        /// <summary>
        /// Reads the raw text with no default. An absent key throws KeyNotFoundException, the key
        /// match ignores case, and an empty value is returned as is.
        /// </summary>
        public string GetField(string field)
        {
            return Metadata[field];
        }

        /// <summary>
        /// Returns defaultValue when the key is absent or its text is null or empty. Enums go
        /// through Enum.IsDefined, which accepts only a member name: "Km" parses, while "1" or an
        /// unknown name falls through to the default. Other types go through Convert.ChangeType,
        /// which throws on text it cannot convert instead of returning the default.
        /// </summary>
        public T GetField<T>(string field, T defaultValue)
        {
            string fieldValue;
            if (Metadata.TryGetValue(field, out fieldValue))
            {
                if (!string.IsNullOrEmpty(fieldValue))
                {
                    Type type = typeof (T);
                    if (type.IsEnum)
                    {
                        if (Enum.IsDefined(type, fieldValue))
                            return (T) Enum.Parse(type, fieldValue, true);
                    }
                    else
                    {
                        // Convert.ChangeType uses the current thread culture; for the string and
                        // bool properties of this class that does not change the result.
                        return (T) System.Convert.ChangeType(fieldValue, type);
                    }
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Overwrites any existing entry under the key, matching case-insensitively. Only the
        /// ToString text is kept, so a null value throws NullReferenceException, and a type must
        /// produce text that GetField can convert back.
        /// </summary>
        public void SetField<T>(string key, T value)
        {
            Metadata[key] = value.ToString();
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy. Adding or changing entries here changes
        /// what the typed properties return, and keys stay case-insensitive.
        /// </summary>
        public Dictionary<string, string> AsDictionary()
        {
            return Metadata;
        }

        /// <summary>
        /// Builds a settings dictionary holding only the report type and measurement file, so every
        /// other option gets its default and ApplyOptionalDisplay ends up true. A null type or
        /// filename still counts as a present key, and the Update method's ToString on it throws
        /// NullReferenceException.
        /// </summary>
        public static MetaData CreateFromData(string type, string filename)
        {
            var settings = new Dictionary<string, object>
                               {
                                   {"reporttype", type},
                                   {"measurementfile", filename}
                               };
            return new MetaData(settings);
        }

        /// <summary>
        /// Pattern shared by all Update methods: when the key exists, its value is converted and
        /// written through the property; otherwise the default is written, so the entry always
        /// exists. String options use ToString and accept any boxed value, e.g. a boxed 5 becomes
        /// "5".
        /// </summary>
        private void UpdateReportType(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("reporttype"))
            {
                object reporttype;
                settings.TryGetValue("reporttype", out reporttype);
                ReportType = reporttype.ToString();
            }
            else
                ReportType = string.Empty;
        }

        private void UpdateMeasurementFile(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("measurementfile"))
            {
                object measurementfile;
                settings.TryGetValue("measurementfile", out measurementfile);
                MeasurementFile = measurementfile.ToString();
            }
            else
                MeasurementFile = string.Empty;
        }

        private void UpdateReportOutputName(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("reportoutputname"))
            {
                object reportoutputname;
                settings.TryGetValue("reportoutputname", out reportoutputname);
                ReportOutputName = reportoutputname.ToString();
            }
            else
                ReportOutputName = string.Empty;
        }

        /// <summary>
        /// The value is unboxed, not parsed. A string such as "fr" makes the cast throw
        /// InvalidCastException, so callers pass the ELanguage value itself.
        /// </summary>
        private void UpdateLanguage(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("language"))
            {
                object lang;
                settings.TryGetValue("language", out lang);
                Language = (ELanguage) lang;
            }
            else
                Language = ELanguage.en; //default
        }

        private void UpdateDistanceUnit(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("distanceunit"))
            {
                object dunit;
                settings.TryGetValue("distanceunit", out dunit);
                DistanceUnit = (EDistanceUnit) dunit;
            }
            else
                DistanceUnit = EDistanceUnit.Km;
        }

        private void UpdateCustomerLogo(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("customerlogo"))
            {
                object clogo;
                settings.TryGetValue("customerlogo", out clogo);
                CustomerLogo = clogo.ToString();
            }
            else
                CustomerLogo = "LogoDorlerex";
        }

        private void UpdateReportDescription(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("reportdescription"))
            {
                object reportdescription;
                settings.TryGetValue("reportdescription", out reportdescription);
                ReportDescription = reportdescription.ToString();
            }
            else
                ReportDescription = string.Empty;
        }

        /// <summary>
        /// Boolean options are unboxed with (bool), so the string "false" or the integer 0 throws
        /// InvalidCastException; the same holds for every flag read below.
        /// </summary>
        private void UpdateSignature(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("signature"))
            {
                object includeSignature;
                settings.TryGetValue("signature", out includeSignature);
                IncludeSignature = (bool) includeSignature;
            }
            else
                IncludeSignature = true;
        }

        private void UpdatePageNumber(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("pagenumber"))
            {
                object includePageNumber;
                settings.TryGetValue("pagenumber", out includePageNumber);
                IncludePageNumber = (bool) includePageNumber;
            }
            else
                IncludePageNumber = true;
        }

        private void UpdateDate(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("date"))
            {
                object includeDate;
                settings.TryGetValue("date", out includeDate);
                IncludeDate = (bool) includeDate;
            }
            else
                IncludeDate = true;
        }

        private void UpdateTimeZoneIndicator(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("timezoneindicator"))
            {
                object timezoneindicator;
                settings.TryGetValue("timezoneindicator", out timezoneindicator);
                TimeZoneIndicator = (bool) timezoneindicator;
            }
            else
                TimeZoneIndicator = true;
        }

        /// <summary>
        /// Needs a boxed TimeSpan. A missing key stores new TimeSpan(), whose text "00:00:00"
        /// parses to the same zero offset as the getter's "00:00".
        /// </summary>
        private void UpdateTimeZone(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("timezone"))
            {
                object timespan;
                settings.TryGetValue("timezone", out timespan);
                TimeZone = (TimeSpan) timespan;
            }
            else
                TimeZone = new TimeSpan();
        }

        private void UpdateImageContentSize(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("imagecontentsize"))
            {
                object imagecontentsize;
                settings.TryGetValue("imagecontentsize", out imagecontentsize);
                ImageContentSize = imagecontentsize.ToString();
            }
            else
                ImageContentSize = "auto";
        }

        private void UpdateGlobalStatus(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("globalstatus"))
            {
                object globalstatus;
                settings.TryGetValue("globalstatus", out globalstatus);
                IncludeGlobalStatus = (bool) globalstatus;
            }
            else
                IncludeGlobalStatus = true;
        }

        private void UpdateGeneralInfo(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("generalinfo"))
            {
                object generalinfo;
                settings.TryGetValue("generalinfo", out generalinfo);
                IncludeGeneralInfo = (bool) generalinfo;
            }
            else
                IncludeGeneralInfo = true;
        }

        private void UpdateLocations(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("locations"))
            {
                object locations;
                settings.TryGetValue("locations", out locations);
                IncludeLocations = (bool) locations;
            }
            else
                IncludeLocations = true;
        }

        private void UpdateIdentifiers(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("identifiers"))
            {
                object identifiers;
                settings.TryGetValue("identifiers", out identifiers);
                IncludeIdentifiers = (bool) identifiers;
            }
            else
                IncludeIdentifiers = true;
        }

        private void UpdateGlobalResults(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("globalresults"))
            {
                object globalresults;
                settings.TryGetValue("globalresults", out globalresults);
                IncludeGlobalResults = (bool) globalresults;
            }
            else
                IncludeGlobalResults = true;
        }

        private void UpdateImage(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("image"))
            {
                object includeImage;
                settings.TryGetValue("image", out includeImage);
                IncludeImage = (bool) includeImage;
            }
            else
                IncludeImage = true;
        }

        private void UpdateVariableResults(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("variableresults"))
            {
                object variableresults;
                settings.TryGetValue("variableresults", out variableresults);
                IncludeVariableResults = (bool) variableresults;
            }
            else
                IncludeVariableResults = true;
        }

        private void UpdateThresholds(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("thresholds"))
            {
                object thresholds;
                settings.TryGetValue("thresholds", out thresholds);
                IncludeThresholds = (bool) thresholds;
            }
            else
                IncludeThresholds = true;
        }

        private void UpdateParameters(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("parameters"))
            {
                object parameters;
                settings.TryGetValue("parameters", out parameters);
                IncludeParameters = (bool) parameters;
            }
            else
                IncludeParameters = true;
        }

        private void UpdateSettings(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("settings"))
            {
                object includeSettings;
                settings.TryGetValue("settings", out includeSettings);
                IncludeSettings = (bool) includeSettings;
            }
            else
                IncludeSettings = true;
        }

        private void UpdateDiagnostics(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("diagnostics"))
            {
                object include;
                settings.TryGetValue("diagnostics", out include);
                IncludeDiagnostics = (bool) include;
            }
            else
                IncludeDiagnostics = true;
        }

        private void UpdateFiberSection(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("fibersection"))
            {
                object include;
                settings.TryGetValue("fibersection", out include);
                IncludeFiberSection = (bool) include;
            }
            else
                IncludeFiberSection = true;
        }

        private void UpdateCumulativeLoss(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("cumulativeloss"))
            {
                object includeCumulativeLoss;
                settings.TryGetValue("cumulativeloss", out includeCumulativeLoss);
                IncludeCumulativeLoss = (bool) includeCumulativeLoss;
            }
            else
                IncludeCumulativeLoss = false;
        }

        /// <summary>
        /// Reads "secondimage" and fills IncludeSecondImage, so neither the key nor the property
        /// matches this method's name.
        /// </summary>
        private void UpdateOtdrGraphic(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("secondimage"))
            {
                object include;
                settings.TryGetValue("secondimage", out include);
                IncludeSecondImage = (bool) include;
            }
            else
                IncludeSecondImage = true;
        }

        private void UpdateMarkers(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("markers"))
            {
                object include;
                settings.TryGetValue("markers", out include);
                IncludeMarkers = (bool) include;
            }
            else
                IncludeMarkers = true;
        }

        private void UpdateSecondVariableResults(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("secondvariableresults"))
            {
                object include;
                settings.TryGetValue("secondvariableresults", out include);
                IncludeSecondVariableResults = (bool) include;
            }
            else
                IncludeSecondVariableResults = true;
        }

        private void UpdateFontName(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("fontname"))
            {
                object fName;
                settings.TryGetValue("fontname", out fName);
                FontName = fName.ToString();
            }
            else
                FontName = "Arial Unicode MS";
        }

        private void UpdateSecondFontName(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("secondfontname"))
            {
                object metadata;
                settings.TryGetValue("secondfontname", out metadata);
                SecondFontName = metadata.ToString();
            }
            else
                SecondFontName = string.Empty;
        }

        private void UpdateInjectionLevel(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("injectionlevel"))
            {
                object info;
                settings.TryGetValue("injectionlevel", out info);
                IncludeInjectionLevel = (bool) info;
            }
            else
                IncludeInjectionLevel = true;
        }

        /// <summary>
        /// A supplied empty string behaves like a missing key, since the getter treats both as
        /// absent and returns its pattern default.
        /// </summary>
        private void UpdateDateFormat(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("dateformat"))
            {
                object dateFormat;
                settings.TryGetValue("dateformat", out dateFormat);
                DateFormat = dateFormat.ToString();
            }
            else
                DateFormat = string.Empty;
        }

        private void UpdateTimeFormat(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("timeformat"))
            {
                object timeFormat;
                settings.TryGetValue("timeformat", out timeFormat);
                TimeFormat = timeFormat.ToString();
            }
            else
                TimeFormat = string.Empty;
        }

        /// <summary>
        /// Reads the camel-case key "fiberId". In a settings dictionary with the default comparer,
        /// a key spelled "fiberid" is not found and the flag is stored as true.
        /// </summary>
        private void UpdateFiberIdDisplayOption(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("fiberId"))
            {
                object info;
                settings.TryGetValue("fiberId", out info);
                IncludeFieldFiberID = (bool) info;
            }
            else
                IncludeFieldFiberID = true;
        }

        private void UpdateSplitMeasures(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("splitmeasures"))
            {
                object info;
                settings.TryGetValue("splitmeasures", out info);
                GenerateSplitMeasures = (bool)info;
            }
            else
                GenerateSplitMeasures = true;
        }

        /// <summary>
        /// Unboxes to Unit; a missing key stores "dB", which is also the getter's own fallback.
        /// </summary>
        private void UpdatePowerUnit(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("powerunit"))
            {
                object info;
                settings.TryGetValue("powerunit", out info);
                PowerUnit = (Unit)info;
            }
            else
                PowerUnit = Unit.dB;
        }

        /// <summary>
        /// Reads the camel-case key "mpoReport", so with a default-comparer settings dictionary
        /// MpoReport stays false unless that exact key holds a boxed true.
        /// </summary>
        private void UpdateMpoReport(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("mpoReport"))
                {
                object mpoReport;
                settings.TryGetValue("mpoReport", out mpoReport);
                MpoReport = (bool) mpoReport;
            }
            else
                MpoReport = false;
        }

        /// <summary>
        /// Called from the settings constructor. IncludeEmptyValues keeps its false default when
        /// the key is missing.
        /// </summary>
        private void UpdateIncludeEmptyValues(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("includeemptyvalues"))
            {
                object include;
                settings.TryGetValue("includeemptyvalues", out include);
                IncludeEmptyValues = (bool)include;
            }
            else
                IncludeEmptyValues = false;
        }
    }
}
