/*
 * Builds a catalogue of named tables, each mapping column names to the CLR type of the values that
 * column holds. GetTableAndFields is the only non-private member. It calls one private static
 * factory per table and adds each result under a fixed table name into the instance field, then
 * returns that same field. The factories share no state and each returns a fresh dictionary, so
 * the outer dictionary is the only data kept on the instance. Most columns are string; pictures
 * are typed System.Drawing Image or SkiaSharp SKImage, and a few columns are int, double, bool or
 * object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
namespace Ralsanex.FastReporter.AsposeReports
{    
    /// <summary>
    /// Each instance owns one outer dictionary, and GetTableAndFields fills it with Add, so an
    /// instance yields the catalogue once. A caller that needs it again should keep the returned
    /// dictionary or create a new instance rather than call the method twice.
    /// </summary>
    internal sealed class DataTableDetails
    {
        /// <summary>
        /// Outer catalogue keyed by table name; it stays empty until GetTableAndFields runs. The
        /// readonly modifier fixes only the reference, so entries are still added afterwards. The
        /// default comparer is ordinal and case-sensitive, so "OTDRGraph" and "OtdrGraph" would be
        /// two different tables. A caller that edits the returned dictionary edits this object too.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, Type>> tableAndFields =
            new Dictionary<string, Dictionary<string, Type>>();

        /// <summary>
        /// Adds 87 tables to the field and returns it. Dictionary.Add throws ArgumentException when
        /// the key is already present. A second call on the same instance therefore throws on
        /// "Identification", the first key, before anything else is added. The same rule means
        /// every table name in this method must stay unique. Each factory is independent of the
        /// others, so a line can be moved or removed without affecting the rest, as long as its key
        /// stays unique.
        /// </summary>
        internal Dictionary<string, Dictionary<string, Type>> GetTableAndFields()
        {
            // Tables not tied to one instrument type come first: identification, identifiers,
            // matched files, settings, global status and job data. Nothing in this class depends
            // on the order of the adds.
            tableAndFields.Add("Identification", Identification());
            tableAndFields.Add("CustomIdentifiers", CustomIdentifiers());
            tableAndFields.Add("MatchedFilesDetails", MatchedFilesDetails());
            tableAndFields.Add("GeneralSettings", GeneralSettings());
            tableAndFields.Add("GlobalStatus", GlobalStatus());
            tableAndFields.Add("ProjectSettings", ProjectSettings());
            // The key "JobComments" does not follow the factory's name. Lookups must use this key,
            // and it yields the two comment columns built by JobDictionary.
            tableAndFields.Add("JobComments", JobDictionary());
            tableAndFields.Add("JobProperties", JobProperties());
            // OTDR tables mostly use the upper-case "OTDR" prefix, but two of them below use
            // "Otdr". Keys are case-sensitive, so each must be looked up exactly as written here.
            tableAndFields.Add("OTDRSummary", OtdrSummary());
            tableAndFields.Add("OTDREventTable", OtdrEventTable());
            tableAndFields.Add("OTDRMarkers", OtdrMarkers());
            tableAndFields.Add("OTDRThresholds", OtdrThresholds());
            tableAndFields.Add("OTDRMacrobendTolerances", OtdrMacrobendTolerances());
            tableAndFields.Add("OTDREventMatchingTolerances", OtdrEventMatchingTolerances());
            tableAndFields.Add("OTDRSettings", OtdrSettings());
            tableAndFields.Add("OTDRSpanDetails", OtdrSpanDetails());
            tableAndFields.Add("OTDRPrecisionDetails", OtdrPrecisionDetails());
            tableAndFields.Add("OTDRMacrobend", OtdrMacrobend());
            tableAndFields.Add("OTDRGraph", OtdrGraph());
            // This key and the next use the mixed-case "Otdr" prefix, unlike the surrounding OTDR
            // keys.
            tableAndFields.Add("OtdrEventTableCalculatedColumns", OtdrEventTableCalculatedColumns());
            tableAndFields.Add("OtdrEventsSummary", OtdrEventsSummary());
            tableAndFields.Add("OTDRBidirThresholds",OtdrBidirThresholds());
            tableAndFields.Add("OTDREventsStatistics",OtdrEventsStatistics());
            tableAndFields.Add("OTDRDWDM",OtdrDwdm());
            // The CD group holds summary, lambda-zero slopes, thresholds, table, graph and test
            // parameters. Each factory builds its own dictionary even where column names repeat
            // across tables.
            tableAndFields.Add("CDSummary", CDSummary());
            tableAndFields.Add("CDSummaryLambdaZeroSlopes", CDSummaryLambdaZeroSlopes());
            tableAndFields.Add("CDThresholds", CDThresholds());
            tableAndFields.Add("CDTable", CDTable());
            tableAndFields.Add("CDGraph", CDGraph());
            tableAndFields.Add("CDTestParameters", CDTestParameters());
            // The PMD group has four tables; its summary and statistics tables spell their
            // compliance column differently, so each key is used as its own factory writes it.
            tableAndFields.Add("PMDSummary", PmdSummary());
            tableAndFields.Add("PMDThresholds", PmdThresholds());
            tableAndFields.Add("PMDStatistics", PmdStatistics());
            tableAndFields.Add("PMDGraph", PmdGraph());
            // The OLTS group starts here; the table built by NetworkApplicationSummary is
            // registered two lines below under the OLTS-prefixed key
            // "OltsMfNetworkApplicationSummary".
            tableAndFields.Add("OLTSSummary", OltsSummary());
            tableAndFields.Add("OLTSLinkDefinition", OltsLinkDefinition());
            tableAndFields.Add("OltsMfNetworkApplicationSummary", NetworkApplicationSummary());
            tableAndFields.Add("OLTSThresholds", OltsThresholds());
            tableAndFields.Add("OLTSTable", OltsTable());
            tableAndFields.Add("OLTSGraph", OltsGraph());
            tableAndFields.Add("OLTSThresholdsStatus", OltsThresholdsStatus());
            tableAndFields.Add("OLTSSettings", OltsSettings());
            tableAndFields.Add("OLTSFiberDetails", OltsFiberDetails());
            // The power meter group has four tables; its table and thresholds type Wavelength as
            // double, while its fiber details table types it as string.
            tableAndFields.Add("PowerMeterSummary", PowerMeterSummary());
            tableAndFields.Add("PowerMeterThresholds", PowerMeterThresholds());
            tableAndFields.Add("PowerMeterTable", PowerMeterTable());
            tableAndFields.Add("PowerMeterFiberDetails", PowerMeterFiberDetails());
            // The FIP group has summary, thresholds, table, diagnostics and graph. Only the
            // summary, table and graph tables declare Image columns.
            tableAndFields.Add("FIPSummary", FipSummary());
            tableAndFields.Add("FIPThresholds", FipThresholds());
            tableAndFields.Add("FIPTable", FipTable());
            tableAndFields.Add("FIPDiagnostics", FipDiagnostics());
            tableAndFields.Add("FIPGraph", FipGraph());
            tableAndFields.Add("FiberSummary", FiberSummary());
            // iOLM keys begin with a lower-case "i"; the two keys without that prefix in this
            // group, "DynamicElementThresholds" and the later diagnostics key "iOLMDiagnostics",
            // are still exact strings that lookups must match.
            tableAndFields.Add("iOLMSummary", OlmSummary());
            tableAndFields.Add("iOLMLinkDetails", OlmLinkDetails());
            tableAndFields.Add("iOLMThresholds", OlmThresholds());
            tableAndFields.Add("iOLMElementsSectionDetails", OlmElementsSectionDetails());
            tableAndFields.Add("iOLMGraph", OlmGraph());
            tableAndFields.Add("iOLMGraphPerWavelength", OlmGraphPerWavelength());
            tableAndFields.Add("iOLMCustomThresholds", OlmCustomThresholds());
            tableAndFields.Add("iOLMElementsSummary", OlmElementsSummary());
            tableAndFields.Add("iOLMFTTx", OlmFttx());
            tableAndFields.Add("iOLMMPOSwitchDetails", OlmMpoSwitchDetails());
            tableAndFields.Add("iOLMLinkDefinition", OlmLinkDefinitionDetails());
            tableAndFields.Add("iOLMThresholdsStatus", OlmThresholdsStatus());
            tableAndFields.Add("iOLMDWDM",OlmDwdm());
            // The key is "DynamicElementThresholds" while the factory is named
            // DynamicElementsThresholds; only the key string matters to callers of the catalogue.
            tableAndFields.Add("DynamicElementThresholds", DynamicElementsThresholds());
            tableAndFields.Add("iOLMStandardThresholds", OlmStandardThresholds());
            tableAndFields.Add("iOLMDiagnostics", OlmDiagnostics());
            tableAndFields.Add("iOLMElementThreshold", OlmElementThreshold());
            tableAndFields.Add("iOLMSplitterThresholds", OlmSplitterThresholds());
            // The OFM group registers seven tables; its power table and power thresholds have the
            // same columns as the OTDR power tables added just after this group.
            tableAndFields.Add("OFMSummary", OfmSummary());
            tableAndFields.Add("OFMTable", OfmTable());
            tableAndFields.Add("OFMPowerTable", OfmPowerTable());
            tableAndFields.Add("OFMThresholds", OfmThresholds());
            tableAndFields.Add("OFMPowerThresholds", OfmPowerThresholds());
            tableAndFields.Add("OFMElementsTable", OfmElementsTable());
            tableAndFields.Add("OFMGraph", OfmGraph());
            // These OTDR tables are registered after the OFM group and reuse several OFM column
            // names, but each comes from its own factory, so editing one does not change the
            // other.
            tableAndFields.Add("OTDRPowerTable", OtdrPowerTable());
            tableAndFields.Add("OTDRLinkDetails", OtdrLinkDetails());
            tableAndFields.Add("OTDRLinkThresholds", OtdrLinkThresholds());
            tableAndFields.Add("OTDRPowerThresholds", OtdrPowerThresholds());
            tableAndFields.Add("OTDRElementsTable", OtdrElementsTable());
            tableAndFields.Add("OTDRGraphPerWavelength", OtdrGraphPerWavelength());
            tableAndFields.Add("OTDRDiagnostics", OtdrDiagnostics());
            // Compliance tables are added last. The error detail table is registered under the
            // short key "ErrorDetail", not under its factory's name.
            tableAndFields.Add("JobCompliance", JobCompliance());
            tableAndFields.Add("ErrorDetail", JobComplianceErrorDetail());
            // Returns the field itself, not a copy, so the caller and this instance share one
            // dictionary.
            return this.tableAndFields;
        }
        /// <summary>
        /// Nineteen string columns for OTDR element rows, with no UniqueID, unlike
        /// OfmElementsTable. ElementOrSectionNumber and ElementNumber are strings here, whereas
        /// OlmElementsSectionDetails declares ElementOrSectionNumber as int. A number such as 3
        /// therefore fits this table as "3" but the iOLM section table as the integer 3.
        /// </summary>
        private static Dictionary<string, Type> OtdrElementsTable()
        {
            return new Dictionary<string, Type>
            {
                {"Wavelength", typeof(string)},
                {"Direction", typeof(string)},
                {"ElementComment", typeof(string)},
                {"Diagnostic", typeof(string)},
                {"ElementLoss", typeof(string)},
                {"ElementLossPassFailStatus", typeof(string)},
                {"ElementModifiedByUser", typeof(string)},
                {"ElementOrSection", typeof(string)},
                {"ElementOrSectionNumber", typeof(string)},
                {"ElementPassFailStatus", typeof(string)},
                {"ElementReflectance", typeof(string)},
                {"ElementReflectancePassFailStatus", typeof(string)},
                {"SectionLoss", typeof(string)},
                {"SectionAttenuation", typeof(string)},
                {"SectionAttenuationPassFailStatus", typeof(string)},
                {"SpanStatus", typeof(string)},
                {"Type", typeof(string)},
                {"Position", typeof(string)},
                {"ElementNumber", typeof(string)}
            };
        }
        
        /// <summary>
        /// Six string columns. Link loss and link ORL each have a paired PassFailStatus column.
        /// Wavelength is a string here but int in OtdrLinkThresholds, so 1550 appears as "1550" in
        /// this table and as the integer 1550 in the thresholds table.
        /// </summary>
        private static Dictionary<string, Type> OtdrLinkDetails()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"Wavelength", typeof(string)}, 
                {"LinkLoss", typeof(string)}, 
                {"LinkORL", typeof(string)},
                {"LinkLossPassFailStatus", typeof(string)}, 
                {"LinkORLPassFailStatus", typeof(string)}
            };
        }
        
        /// <summary>
        /// Three of the six columns are typed System.Drawing Image: FiberImage, FiberOverlayImage
        /// and FiberPassFailStatusImage. The rest are strings. FiberPassFailStatus and
        /// FiberPassFailStatusImage form a text and picture pair for the same verdict.
        /// </summary>
        private static Dictionary<string, Type> FiberSummary()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"Fiber", typeof(string)}, 
                {"FiberImage", typeof(Image)},
                {"FiberOverlayImage", typeof(Image)},
                {"FiberPassFailStatus", typeof(string)}, 
                {"FiberPassFailStatusImage", typeof(Image)}
            };
        }
        
        /// <summary>
        /// Five string columns holding the standard's name and three fail limits. Unlike
        /// OlmThresholds, no limit here has a matching Apply column.
        /// </summary>
        private static Dictionary<string, Type> OlmStandardThresholds()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"ThresholdsStandardName", typeof(string)},
                {"MaxSpliceLossFail", typeof(string)},
                {"MaxConnectorLossFail", typeof(string)},
                {"ReflectanceFail", typeof(string)}
            };
        }

        /// <summary>
        /// IsApply is declared bool, so it takes true or false. The comparable columns in other
        /// threshold tables are strings ending in Apply, such as MaxLinkLossApply in OfmThresholds.
        /// FailValue stays a string, as fail limits do throughout the catalogue.
        /// </summary>
        private static Dictionary<string, Type> DynamicElementsThresholds()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"Wavelength", typeof(string)}, 
                {"ThresholdName", typeof(string)},
                {"IsApply", typeof(bool)},
                {"FailValue", typeof(string)}, 
                {"HiddenThresholdName", typeof(string)},
                {"CheckBidirUnknownStatus", typeof(string)}
            };
        }
        
        /// <summary>
        /// Eleven columns; PassFailStatusImage is the only Image. Wavelengths is a single plural
        /// string column, while the OFM table, power table and elements table each carry a singular
        /// Wavelength column. IOR and BACKSCATTER are upper-case keys here, whereas OtdrSummary
        /// uses "Backscatter"; lookups must match the casing.
        /// </summary>
        private static Dictionary<string, Type> OfmSummary()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"Wavelengths", typeof(string)}, 
                {"IOR", typeof(string)}, 
                {"BACKSCATTER", typeof(string)}, 
                {"ReceiveFiberLength", typeof(string)}, 
                {"LaunchFiberLength", typeof(string)},
                {"AcquisitionStatus", typeof(string)}, 
                {"TestFunction", typeof(string)}, 
                {"PassFailStatusImage", typeof(Image)},
                {"PassFailStatus", typeof(string)}, 
                {"SpecializedTest", typeof(string)}
            };
        }

        /// <summary>
        /// Ten string columns. Verdict columns here end in "PassFail" rather than the
        /// "PassFailStatus" suffix used by the OTDR tables, so a name built from one convention
        /// will not be found in the other.
        /// </summary>
        private static Dictionary<string, Type> OfmTable()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, 
                {"Wavelength", typeof(string)},
                {"DemarcationLossAtLength", typeof(string)},
                {"DemarcationLossPassFail", typeof(string)},
                {"DemarcationLoss", typeof(string)},
                {"Length", typeof(string)}, 
                {"LengthPassFail", typeof(string)}, 
                {"LossPassFail", typeof(string)},
                {"Loss", typeof(string)}, 
                {"OrlPassFail", typeof(string)}
            };
        }
        
        /// <summary>
        /// Five string columns, the same names as OtdrPowerTable. The two factories are separate,
        /// so changing this one leaves the OTDR power table as it is.
        /// </summary>
        private static Dictionary<string, Type> OfmPowerTable()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, 
                {"Power", typeof(string)}, 
                {"PowerPassFail", typeof(string)},
                {"Wavelength", typeof(string)}, 
                {"WavelengthWithPowerStandards", typeof(string)}
            };
        }
        
        /// <summary>
        /// Nineteen string columns. Each link limit (MaxLinkLoss, MinLinkLoss, MaxLinkLength,
        /// MinLinkLength, MaxLinkOrl) is followed by an Apply column. Splice, connector and
        /// demarcation limits have no Apply partner. MaxLinkOrl is written "Orl" here but "ORL" in
        /// OtdrLinkThresholds.
        /// </summary>
        private static Dictionary<string, Type> OfmThresholds()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, 
                {"MaxLinkLoss", typeof(string)}, 
                {"MaxLinkLossApply", typeof(string)},
                {"MinLinkLoss", typeof(string)}, 
                {"MinLinkLossApply", typeof(string)}, 
                {"MaxLinkLength", typeof(string)},
                {"MaxLinkLengthApply", typeof(string)}, 
                {"MinLinkLength", typeof(string)}, 
                {"MinLinkLengthApply", typeof(string)},
                {"MaxLinkOrl", typeof(string)}, 
                {"MaxLinkOrlApply", typeof(string)}, 
                {"MaxSpliceLoss", typeof(string)},
                {"MaxConnectorLoss", typeof(string)}, 
                {"MaxConnectorReflectance", typeof(string)},
                {"DemarcationLength", typeof(string)}, 
                {"DemarcationLossMaximum", typeof(string)},
                {"AllowDemarcation", typeof(string)}, 
                {"AllowLinkDemarcation", typeof(string)},
                {"PassFailCriteria", typeof(string)}
            };
        }
        
        /// <summary>
        /// Six string columns: a maximum and a minimum power, each followed by its Apply column.
        /// The set is identical to OtdrPowerThresholds but built independently.
        /// </summary>
        private static Dictionary<string, Type> OfmPowerThresholds()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"Wavelength", typeof(string)}, 
                {"MaxPower", typeof(string)}, 
                {"MaxPowerApply", typeof(string)},
                {"MinPower", typeof(string)}, 
                {"MinPowerApply", typeof(string)}
            };
        }
        
        /// <summary>
        /// Sixteen columns, with ElementPassFailImage the only Image. HiddenElementNumberOfm is a
        /// string, while the event and element tables of other instruments declare their hidden
        /// numbers as int.
        /// </summary>
        private static Dictionary<string, Type> OfmElementsTable()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, 
                {"Wavelength", typeof(string)},
                {"Direction", typeof(string)}, 
                {"ElementDiagnostics", typeof(string)},
                {"ElementModifiedByUser", typeof(string)},                
                {"ElementNumber", typeof(string)}, 
                {"ElementPassFail", typeof(string)}, 
                {"Loss", typeof(string)},
                {"LossPassFail", typeof(string)}, 
                {"Position", typeof(string)},
                {"Reflectance", typeof(string)}, 
                {"ReflectancePassFail", typeof(string)},
                {"SpanStatus", typeof(string)}, 
                {"Type", typeof(string)}, 
                {"HiddenElementNumberOfm", typeof(string)},
                {"ElementPassFailImage", typeof(Image)}
            };
        }
        
        /// <summary>
        /// Two columns. LinkView is a System.Drawing Image, not the SkiaSharp SKImage used by
        /// OtdrGraph, so a picture prepared for one of these tables is of a different type from one
        /// prepared for the other.
        /// </summary>
        private static Dictionary<string, Type> OfmGraph()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, 
                {"LinkView", typeof(Image)}
            };
        }
        /// <summary>
        /// Six string columns. UniqueFiberID is a string here, whereas OltsFiberDetails declares
        /// the same column name as int.
        /// </summary>
        private static Dictionary<string, Type> PowerMeterFiberDetails()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"FiberID", typeof(string)}, 
                {"Power", typeof(string)}, 
                {"PowerPassFailStatus", typeof(string)},
                {"Wavelength", typeof(string)},
                {"UniqueFiberID", typeof(string)}
            };
        }
        /// <summary>
        /// Registered under "ErrorDetail". CurrentValue and ExpectedValue are the only columns in
        /// the catalogue declared as object, so their values need not share one type; the other
        /// four columns are strings.
        /// </summary>
        private static Dictionary<string, Type> JobComplianceErrorDetail()
        {
            return new Dictionary<string, Type>
            {
                {"ItemDetail", typeof(string)},
                {"Type", typeof(string)},
                {"Topic", typeof(string)},
                {"Parameters", typeof(string)},
                {"CurrentValue", typeof(object)},
                {"ExpectedValue", typeof(object)}
            };
        }
        /// <summary>
        /// Three string columns. GenerationDate and ErrorCount are declared string rather than
        /// DateTime or int, so a count such as 3 fits this column as "3".
        /// </summary>
        private static Dictionary<string, Type> JobCompliance()
        {
            return new Dictionary<string, Type>
            {
                {"TemplateName", typeof(string)},
                {"GenerationDate", typeof(string)},
                {"ErrorCount", typeof(string)}
            };
        }
        /// <summary>
        /// Twelve string columns: ChannelName, Frequency, ITUChannel and Wavelength, each in a
        /// plain form and with AtoB and BtoA suffixes. There is no UniqueID. OlmDwdm declares the
        /// same twelve keys in its own dictionary.
        /// </summary>
        private static Dictionary<string, Type> OtdrDwdm()
        {
            return new Dictionary<string, Type>
            {
                {"ChannelName", typeof(string)},
                {"Frequency", typeof(string)},
                {"ITUChannel", typeof(string)},
                {"Wavelength", typeof(string)},
                {"ChannelNameAtoB", typeof(string)},
                {"FrequencyAtoB", typeof(string)},
                {"ITUChannelAtoB", typeof(string)},
                {"WavelengthAtoB", typeof(string)},
                {"ChannelNameBtoA", typeof(string)},
                {"FrequencyBtoA", typeof(string)},
                {"ITUChannelBtoA", typeof(string)},
                {"WavelengthBtoA", typeof(string)}
            };
        }
        /// <summary>
        /// Same twelve keys as OtdrDwdm, built separately, so a change to one DWDM table has to be
        /// repeated in the other if both should match.
        /// </summary>
        private static Dictionary<string, Type> OlmDwdm()
        {
            return new Dictionary<string, Type>
            {
                {"ChannelName", typeof(string)},
                {"Frequency", typeof(string)},
                {"ITUChannel", typeof(string)},
                {"Wavelength", typeof(string)},
                {"ChannelNameAtoB", typeof(string)},
                {"FrequencyAtoB", typeof(string)},
                {"ITUChannelAtoB", typeof(string)},
                {"WavelengthAtoB", typeof(string)},
                {"ChannelNameBtoA", typeof(string)},
                {"FrequencyBtoA", typeof(string)},
                {"ITUChannelBtoA", typeof(string)},
                {"WavelengthBtoA", typeof(string)}
            };
        }
        /// <summary>
        /// Sixty-seven columns, all strings except FilePassFailStatusImage. Thirteen fields come as
        /// plain, AtoB and BtoA triples; with OperatorA, OperatorB, LocationA and LocationB the
        /// suffix follows the letter, giving keys such as OperatorAAtoB. "Indentifiers" and
        /// "Identifiers" are two distinct keys, so removing either drops a column.
        /// </summary>
        private static Dictionary<string, Type> Identification()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"FileName", typeof(string)},
                {"FileNameAtoB", typeof(string)},
                {"FileNameBtoA", typeof(string)},
                {"TestDate", typeof(string)},
                {"TestDateAtoB", typeof(string)},
                {"TestDateBtoA", typeof(string)},
                {"TestTime", typeof(string)},
                {"TestTimeAtoB", typeof(string)},
                {"TestTimeBtoA", typeof(string)},
                {"JobID", typeof(string)},
                {"JobIDAtoB", typeof(string)},
                {"JobIDBtoA", typeof(string)},
                {"Customer", typeof(string)},
                {"CustomerAtoB", typeof(string)},
                {"CustomerBtoA", typeof(string)},
                {"Company", typeof(string)},
                {"CompanyAtoB", typeof(string)},
                {"CompanyBtoA", typeof(string)},
                {"OperatorA", typeof(string)},
                {"OperatorAAtoB", typeof(string)},
                {"OperatorABtoA", typeof(string)},
                {"OperatorB", typeof(string)},
                {"OperatorBAtoB", typeof(string)},
                {"OperatorBBtoA", typeof(string)},
                {"CableID", typeof(string)},
                {"CableIDAtoB", typeof(string)},
                {"CableIDBtoA", typeof(string)},
                {"FiberID", typeof(string)},
                {"FiberIDAtoB", typeof(string)},
                {"FiberIDBtoA", typeof(string)},
                {"LocationA", typeof(string)},
                {"LocationAAtoB", typeof(string)},
                {"LocationABtoA", typeof(string)},
                {"LocationB", typeof(string)},
                {"LocationBAtoB", typeof(string)},
                {"LocationBBtoA", typeof(string)},
                {"Comments", typeof(string)},
                {"CommentsAtoB", typeof(string)},
                {"CommentsBtoA", typeof(string)},
                {"LocationAUnitModel", typeof(string)},
                {"LocationAUnitSerialNumber", typeof(string)},
                {"LocationACalibrationDate", typeof(string)},
                {"LocationBUnitModel", typeof(string)},
                {"LocationBUnitSerialNumber", typeof(string)},
                {"LocationBCalibrationDate", typeof(string)},
                {"OLT", typeof(string)},
                {"ONT", typeof(string)},
                {"SubsetID", typeof(string)},
                {"ColorID", typeof(string)},
                {"CableManufacturer", typeof(string)},
                {"Reason", typeof(string)},
                {"Indentifiers", typeof(string)},
                {"Identifiers", typeof(string)},
                {"FileType", typeof(string)},
                {"FilePassFailStatus", typeof(string)},
                {"FilePassFailStatusImage", typeof(Image)},
                {"MeasurementType", typeof(string)},
                {"MeasurementPassFailStatus", typeof(string)},
                {"Direction", typeof(string)},
                {"NumberOfFiber", typeof(string)},
                {"FiberType", typeof(string)},
                {"Label", typeof(string)},
                {"Value", typeof(string)},
                {"ApplicationSoftwareVersion", typeof(string)},
                {"TestType", typeof(string)},
                {"GeneratedOn", typeof(string)}
            };
        }
        /// <summary>
        /// Two string columns, registered under "JobComments" rather than under this factory's
        /// name.
        /// </summary>
        private static Dictionary<string, Type> JobDictionary()
        {
            return new Dictionary<string, Type>
            {
                {"JobUserComments", typeof(string)},
                {"TestUserComments",typeof(string)}
            };
        }
        /// <summary>
        /// A text and picture pair. The text column shares its name with the table key
        /// "GlobalStatus", so a lookup of table then column uses the same string twice.
        /// </summary>
        private static Dictionary<string, Type> GlobalStatus()
        {
            return new Dictionary<string, Type>
            {
                {"GlobalStatus", typeof(string)},
                {"GlobalStatusImage", typeof(Image)}
            };
        }
        /// <summary>
        /// Five string columns with no UniqueID. Company and Customer also exist in Identification,
        /// but as separate columns in a separate dictionary.
        /// </summary>
        private static Dictionary<string, Type> ProjectSettings()
        {
            return new Dictionary<string, Type>
            {                
                {"Title", typeof(string)},
                {"Author", typeof(string)},
                {"Company", typeof(string)},
                {"Customer", typeof(string)},
                {"TemplateFilename", typeof(string)}
            };
        }
        /// <summary>
        /// Thirty-eight string columns: UniqueID, MeasurementType and six identifier slots, each
        /// with Name and Value in plain, AtoB and BtoA forms (6 × 6 = 36). Adding a seventh slot
        /// would take six new keys. JobProperties instead has ten slots with no directional forms.
        /// </summary>
        private static Dictionary<string, Type> CustomIdentifiers()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"MeasurementType", typeof(string)},
                {"Identifier1Name", typeof(string)},
                {"Identifier1Value", typeof(string)},
                {"Identifier1NameAtoB", typeof(string)},
                {"Identifier1ValueAtoB", typeof(string)},
                {"Identifier1NameBtoA", typeof(string)},
                {"Identifier1ValueBtoA", typeof(string)},
                {"Identifier2Name", typeof(string)},
                {"Identifier2Value", typeof(string)},
                {"Identifier2NameAtoB", typeof(string)},
                {"Identifier2ValueAtoB", typeof(string)},
                {"Identifier2NameBtoA", typeof(string)},
                {"Identifier2ValueBtoA", typeof(string)},
                {"Identifier3Name", typeof(string)},
                {"Identifier3Value", typeof(string)},
                {"Identifier3NameAtoB", typeof(string)},
                {"Identifier3ValueAtoB", typeof(string)},
                {"Identifier3NameBtoA", typeof(string)},
                {"Identifier3ValueBtoA", typeof(string)},
                {"Identifier4Name", typeof(string)},
                {"Identifier4Value", typeof(string)},
                {"Identifier4NameAtoB", typeof(string)},
                {"Identifier4ValueAtoB", typeof(string)},
                {"Identifier4NameBtoA", typeof(string)},
                {"Identifier4ValueBtoA", typeof(string)},
                {"Identifier5Name", typeof(string)},
                {"Identifier5Value", typeof(string)},
                {"Identifier5NameAtoB", typeof(string)},
                {"Identifier5ValueAtoB", typeof(string)},
                {"Identifier5NameBtoA", typeof(string)},
                {"Identifier5ValueBtoA", typeof(string)},
                {"Identifier6Name", typeof(string)},
                {"Identifier6Value", typeof(string)},
                {"Identifier6NameAtoB", typeof(string)},
                {"Identifier6ValueAtoB", typeof(string)},
                {"Identifier6NameBtoA", typeof(string)},
                {"Identifier6ValueBtoA", typeof(string)}
            };
        }
        /// <summary>
        /// Twenty-four string columns: UniqueID, LocationA, LocationB, DueDate and ten identifier
        /// Name/Value pairs (4 + 20). DueDate is text, not DateTime. The slots run 1 to 10, four
        /// more than CustomIdentifiers has.
        /// </summary>
        private static Dictionary<string, Type> JobProperties()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"LocationA", typeof(string)},
                {"LocationB", typeof(string)},
                {"DueDate", typeof(string)},                
                { "Identifier1Name", typeof(string) },
                { "Identifier1Value", typeof(string) },
                { "Identifier2Name", typeof(string) },
                { "Identifier2Value", typeof(string) },
                { "Identifier3Name", typeof(string) },
                { "Identifier3Value", typeof(string) },
                { "Identifier4Name", typeof(string) },
                { "Identifier4Value", typeof(string) },
                { "Identifier5Name", typeof(string) },
                { "Identifier5Value", typeof(string) },
                { "Identifier6Name", typeof(string) },
                { "Identifier6Value", typeof(string) },
                { "Identifier7Name", typeof(string) },
                { "Identifier7Value", typeof(string) },
                { "Identifier8Name", typeof(string) },
                { "Identifier8Value", typeof(string) },
                { "Identifier9Name", typeof(string) },
                { "Identifier9Value", typeof(string) },
                { "Identifier10Name", typeof(string) },
                { "Identifier10Value", typeof(string) }
            };
        }
        /// <summary>
        /// Ten columns. MatchID, MeasurementID, MeasurementOrder and NumberOfFiber are int.
        /// NumberOfFiber is a string in Identification, so the same count, say 12, is the integer
        /// 12 here and "12" there.
        /// </summary>
        private static Dictionary<string, Type> MatchedFilesDetails()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, 
                {"MatchID", typeof(int)}, 
                {"MeasurementID", typeof(int)},
                {"Identifier", typeof(string)}, 
                {"Wavelength", typeof(string)}, 
                {"FullFileName", typeof(string)},
                {"MeasurementType", typeof(string)}, 
                {"MeasurementOrder", typeof(int)}, 
                {"Direction", typeof(string)},
                {"NumberOfFiber", typeof(int)}
            };
        }
        /// <summary>
        /// A single string column; the table has no UniqueID.
        /// </summary>
        private static Dictionary<string, Type> GeneralSettings()
        {
            return new Dictionary<string, Type>
            {
                { "DistanceUnit", typeof(string)}
            };
        }
        /// <summary>
        /// Sixteen columns, all SkiaSharp SKImage except the Direction string. SkiaSharp is named
        /// in full because the file has no using directive for it. The four Graph groups each come
        /// as plain, AtoB and BtoA; GraphWithYSpacing and its OTDRX variant do not.
        /// </summary>
        private static Dictionary<string, Type> OtdrGraph()
        {
            return new Dictionary<string, Type>
            {
                {"GraphFull", typeof(SkiaSharp.SKImage)},
                {"GraphFullAtoB", typeof(SkiaSharp.SKImage)},
                {"GraphFullBtoA", typeof(SkiaSharp.SKImage)},
                {"GraphFromApplication", typeof(SkiaSharp.SKImage)},
                {"GraphFromApplicationAtoB", typeof(SkiaSharp.SKImage)},
                {"GraphFromApplicationBtoA", typeof(SkiaSharp.SKImage)},
                {"GraphZoomFromFile", typeof(SkiaSharp.SKImage)},
                {"GraphZoomFromFileAtoB", typeof(SkiaSharp.SKImage)},
                {"GraphZoomFromFileBtoA", typeof(SkiaSharp.SKImage)},
                {"GraphSelectedEventFromFile", typeof(SkiaSharp.SKImage)},
                {"GraphSelectedEventFromFileAtoB", typeof(SkiaSharp.SKImage)},
                {"GraphSelectedEventFromFileBtoA", typeof(SkiaSharp.SKImage)},
                {"LinearViewFromApplication", typeof(SkiaSharp.SKImage)},
                {"Direction", typeof(string)},                
                {"GraphWithYSpacing", typeof(SkiaSharp.SKImage)},
                {"GraphWithYSpacingForOTDRX", typeof(SkiaSharp.SKImage)}
            };
        }
        /// <summary>
        /// Four columns: three SKImage pictures and a string Wavelength. OlmGraphPerWavelength
        /// declares its picture column as System.Drawing Image, so per-wavelength pictures differ
        /// in type between the two instruments.
        /// </summary>
        private static Dictionary<string, Type> OtdrGraphPerWavelength()
        {
            return new Dictionary<string, Type>
            {
                {"GraphFull", typeof(SkiaSharp.SKImage)},
                {"Wavelength", typeof(string)},
                {"GraphFromApplication", typeof(SkiaSharp.SKImage)},
                {"GraphWithYSpacing", typeof(SkiaSharp.SKImage)}
            };
        }
        /// <summary>
        /// Most measured values appear three times, plain, AtoB and BtoA. Where a value has a
        /// verdict, each of the three gets its own PassFailStatus column, for example
        /// SpanLossAtoBPassFailStatus. Wavelength is int and has no directional copies;
        /// Wavelength_FiberSize is a separate string triple. PassFailStatusImage takes its type
        /// from GetImageType, and NoOfEventsModifiedByUser is int.
        /// </summary>
        private static Dictionary<string, Type> OtdrSummary()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"SpanLength", typeof(string)}, 
                {"SpanLengthAtoB", typeof(string)}, 
                {"SpanLengthBtoA", typeof(string)},
                {"SpanLengthPassFailStatus", typeof(string)}, 
                {"SpanLengthAtoBPassFailStatus", typeof(string)}, 
                {"SpanLengthBtoAPassFailStatus", typeof(string)},
                {"SpanLoss", typeof(string)}, 
                {"SpanLossAtoB", typeof(string)}, 
                {"SpanLossBtoA", typeof(string)},
                {"SpanLossPassFailStatus", typeof(string)}, 
                {"SpanLossAtoBPassFailStatus", typeof(string)}, 
                {"SpanLossBtoAPassFailStatus", typeof(string)},
                {"AverageLoss", typeof(string)}, 
                {"AverageLossAtoB", typeof(string)}, 
                {"AverageLossBtoA", typeof(string)},
                {"AverageSpliceLoss", typeof(string)}, 
                {"AverageSpliceLossAtoB", typeof(string)}, 
                {"AverageSpliceLossBtoA", typeof(string)},
                {"MaxSpliceLoss", typeof(string)}, 
                {"MaxSpliceLossAtoB", typeof(string)}, 
                {"MaxSpliceLossBtoA", typeof(string)},
                {"MaxSpliceLossExcludingSpans", typeof(string)}, 
                {"MaxSpliceLossExcludingSpansAtoB", typeof(string)}, 
                {"MaxSpliceLossExcludingSpansBtoA", typeof(string)},
                {"SpanORL", typeof(string)}, 
                {"SpanORLAtoB", typeof(string)}, 
                {"SpanORLBtoA", typeof(string)},
                {"SpanORLPassFailStatus", typeof(string)}, 
                {"SpanORLAtoBPassFailStatus", typeof(string)}, 
                {"SpanORLBtoAPassFailStatus", typeof(string)},
                {"Wavelength", typeof(int)}, 
                {"Wavelength_FiberSize", typeof(string)}, 
                {"Wavelength_FiberSizeAtoB", typeof(string)},
                {"Wavelength_FiberSizeBtoA", typeof(string)}, 
                {"Range", typeof(string)}, 
                {"RangeAtoB", typeof(string)}, 
                {"RangeBtoA", typeof(string)},
                {"PulseByTime", typeof(string)}, 
                {"PulseByTimeAtoB", typeof(string)}, 
                {"PulseByTimeBtoA", typeof(string)},
                {"PulseByDistance", typeof(string)}, 
                {"PulseByDistanceAtoB", typeof(string)}, 
                {"PulseByDistanceBtoA", typeof(string)},
                {"Duration", typeof(string)}, 
                {"DurationAtoB", typeof(string)}, 
                {"DurationBtoA", typeof(string)},
                {"HighResolution", typeof(string)}, 
                {"Resolution", typeof(string)}, 
                {"IOR", typeof(string)}, 
                {"IORAtoB", typeof(string)}, 
                {"IORBtoA", typeof(string)}, 
                {
                    "Backscatter", typeof(string)
                },
                {"BackscatterAtoB", typeof(string)},
                {"BackscatterBtoA", typeof(string)},
                {"HelixFactor", typeof(string)}, 
                {"HelixFactorAtoB", typeof(string)},
                {"HelixFactorBtoA", typeof(string)},
                {"SpliceLossThreshold", typeof(string)}, 
                {"SpliceLossThresholdAtoB", typeof(string)},
                {"SpliceLossThresholdBtoA", typeof(string)},
                {"ReflectanceThreshold", typeof(string)}, 
                {"ReflectanceThresholdAtoB", typeof(string)},
                {"ReflectanceThresholdBtoA", typeof(string)},
                {"EndOfFiberThreshold", typeof(string)}, 
                {"EndOfFiberThresholdAtoB", typeof(string)},
                {"EndOfFiberThresholdBtoA", typeof(string)},
                {"SplitterDetectionThreshold", typeof(string)},
                {"FiberCoreSize", typeof(string)}, 
                {"FiberCoreSizeAtoB", typeof(string)}, 
                {"FiberCoreSizeBtoA", typeof(string)},
                {"LaunchFiberLength", typeof(string)}, 
                {"ReceiveFiberLength", typeof(string)}, 
                {"FiberType", typeof(string)}, 
                {"Pulse", typeof(string)}, 
                {
                    "PulseAtoB", typeof(string)
                },
                {"PulseBtoA", typeof(string)}, 
                {"NumberOfEvents", typeof(string)}, 
                {"PassFailStatusImage", GetImageType()},
                {"MeasurementPassFailStatus", typeof(string)}, 
                {"NumberOfSplices", typeof(string)}, 
                {"LoopbackStatus", typeof(string)},
                {"LoopbackLoopLength", typeof(string)}, 
                {"Direction", typeof(string)}, 
                {"LinkLength", typeof(string)},
                {"LinkLengthPassFailStatus", typeof(string)}, 
                {"AcquisitionStatus", typeof(string)}, 
                {"AnalysisVersion", typeof(string)},
                {"MacrobendThreshold", typeof(string)},
                {"NoOfEventsModifiedByUser", typeof(int)}
            };
        }

        /// <summary>
        /// Returns the same Type object as typeof(Image), so a column declared through this helper
        /// compares equal to one declared with typeof(Image) directly. OtdrSummary's
        /// PassFailStatusImage is its only caller.
        /// </summary>
        private static Type GetImageType()
        {
            return typeof(Image);
        }        
        
        /// <summary>
        /// Mixed types: EventID, SectionID, HiddenEventNumber, HiddenSectionNumber and
        /// EventSectionID are int; Wavelength is double; IsEvent, IsEventReflective and
        /// MainOrReferenceTrace are bool; EventIcon is a System.Drawing Image written in full.
        /// EventNumber and SectionNumber stay strings, unlike the hidden int numbers. A wavelength
        /// of 1550 is the integer 1550 in OtdrSummary but the double 1550.0 here.
        /// </summary>
        private static Dictionary<string, Type> OtdrEventTable()
        {
            return new Dictionary<string, Type>
            {
                {
                    "UniqueID", typeof(string)
                },
                {"Direction", typeof(string)}, {"SubEventID", typeof(string)}, {"EventID", typeof(int)},
                {"SectionID", typeof(int)},
                {"EventPassFailStatus", typeof(string)}, {"EventComment", typeof(string)},
                {"EventCommentAtoB", typeof(string)}, {"EventCommentBtoA", typeof(string)}, {"SectionComment", typeof(string)}, {"SectionCommentAtoB", typeof(string)},
                {"SectionCommentBtoA", typeof(string)}, {"EventType", typeof(string)},
                {"EventIcon", typeof(System.Drawing.Image)}, {"MacrobendEvent", typeof(string)},
                {"EventNumber", typeof(string)},
                {"SectionNumber", typeof(string)}, {"Position", typeof(string)}, {"PositionAtoB", typeof(string)}, {"PositionBtoA", typeof(string)},
                {"SectionLengthAtoB", typeof(string)}, {"SectionLengthBToA", typeof(string)}, {"SectionLength", typeof(string)},
                {"EventLoss", typeof(string)}, {"EventLossPassFailStatus", typeof(string)}, {"EventLossAtoB", typeof(string)},
                {"EventLossAtoBPassFailStatus", typeof(string)}, {"EventLossBtoA", typeof(string)},
                {
                    "EventLossBtoAPassFailStatus", typeof(string)
                },
                {"SectionLoss", typeof(string)}, {"SectionLossAtoB", typeof(string)}, {"SectionLossBtoA", typeof(string)},
                {"Reflectance", typeof(string)}, {"ReflectancePassFailStatus", typeof(string)},
                {"ReflectanceAtoB", typeof(string)}, {"ReflectanceAtoBPassFailStatus", typeof(string)},
                {"ReflectanceBtoA", typeof(string)},
                {"ReflectanceBtoAPassFailStatus", typeof(string)}, {"Attenuation", typeof(string)},
                {"AttenuationPassFailStatus", typeof(string)}, {"AttenuationAtoB", typeof(string)},
                {"AttenuationAtoBPassFailStatus", typeof(string)}, {"AttenuationBtoA", typeof(string)},
                {
                    "AttenuationBtoAPassFailStatus", typeof(string)
                },
                {"CumulativeLoss", typeof(string)}, {"CumulativeLossAtoB", typeof(string)}, {"CumulativeLossBtoA", typeof(string)},
                {"MarkerAPositionAtoB", typeof(string)}, {"MarkerBPositionAtoB", typeof(string)}, {"SubMarkerAPositionAtoB", typeof(string)}, {"SubMarkerBPositionAtoB", typeof(string)},
                {"MarkerAPositionBtoA", typeof(string)}, {"MarkerBPositionBtoA", typeof(string)},
                {"SubMarkerAPositionBtoA", typeof(string)}, {"SubMarkerBPositionBtoA", typeof(string)},
                {"EventModifiedByUser", typeof(string)}, {"EventAddedByUser", typeof(string)}, {"FiberID", typeof(string)}, {"Wavelength", typeof(double)}, {"IsEvent", typeof(bool)},
                {"MacrobendDelta", typeof(string)}, {"IsEventReflective", typeof(bool)}, {"HiddenEventNumber", typeof(int)}, {"HiddenSectionNumber", typeof(int)},
                {"CumulativeSectionLength", typeof(string)}, {"CumulativeSectionLengthPerMeasurement", typeof(string)}, {"MainOrReferenceTrace", typeof(bool)}, {"MeasurementType", typeof(string)}, {"EventSectionID", typeof(int)},
                {
                    "SpanStatus", typeof(string)
                },
                {
                    "DeltaAvgLoss1310-1550", typeof(string)
                },
                {
                    "DeltaAvgLoss1310-1625", typeof(string)
                },
                {
                    "DeltaAvgLoss1550-1625", typeof(string)
                },
                {"LossThresholds", typeof(string)}
            };
        }

        /// <summary>
        /// One string column, the same key that OlmDiagnostics and FipDiagnostics declare, each in
        /// its own dictionary.
        /// </summary>
        private static Dictionary<string, Type> OtdrDiagnostics()
        {
            return new Dictionary<string, Type> { { "Diagnostics", typeof(string) } };
        }
        /// <summary>
        /// One string column; it has the same key as OtdrDiagnostics but lives in a separate
        /// dictionary under "iOLMDiagnostics".
        /// </summary>
        private static Dictionary<string, Type> OlmDiagnostics()
        {
            return new Dictionary<string, Type> { { "Diagnostics", typeof(string) } };
        }
        
        /// <summary>
        /// Eight string columns of averages, minimums and maximums over events, attenuation and
        /// sections. It has no UniqueID or Wavelength column and is registered under a key with the
        /// mixed-case "Otdr" prefix.
        /// </summary>
        private static Dictionary<string, Type> OtdrEventTableCalculatedColumns()
        {
            return new Dictionary<string, Type>
            {
                {"AverageSpliceLoss", typeof(string)},
                {"AverageConnectorLoss", typeof(string)},
                {"AverageAttenuation", typeof(string)},
                {"MaximumAttenuation", typeof(string)},
                {"MinimumAttenuation", typeof(string)},
                {"MaximumEventLoss", typeof(string)},
                {"MaximumSectionLoss", typeof(string)},
                {"AverageSectionLoss", typeof(string)}
            };
        }
        
        /// <summary>
        /// Fifty-two string columns: UniqueID plus seventeen readings (marker and sub-marker
        /// positions and losses, B-A deltas, four-point, two-point, three-point and LSA results,
        /// ABORL), each in plain, AtoB and BtoA form (17 × 3 = 51). Marker positions with AtoB and
        /// BtoA suffixes also exist in OtdrEventTable as separate columns.
        /// </summary>
        private static Dictionary<string, Type> OtdrMarkers()
        {
            return new Dictionary<string, Type>
            {
                {
                    "UniqueID", typeof(string)
                },
                {"SubMarkerAPosition", typeof(string)},
                {"SubMarkerALoss", typeof(string)},
                {"MarkerAPosition", typeof(string)},
                {"MarkerALoss", typeof(string)}, {"MarkerBPosition", typeof(string)}, {"MarkerBLoss", typeof(string)},
                {"SubMarkerBPosition", typeof(string)},
                {"SubMarkerBLoss", typeof(string)}, {"DeltaBAPosition", typeof(string)},
                {"DeltaBALoss", typeof(string)}, {"FourPointsEventLoss", typeof(string)},
                {"ABLSALoss", typeof(string)},
                {"TwoPointsSectionAttenuation", typeof(string)}, {"ABLSAAttenuation", typeof(string)},
                {
                    "ThreePointsReflectance", typeof(string)
                },
                {"ThreePointsMaxReflectance", typeof(string)}, {"ABORL", typeof(string)}, {"SubMarkerAPositionAtoB", typeof(string)},
                {"SubMarkerALossAtoB", typeof(string)},
                {"MarkerAPositionAtoB", typeof(string)}, {"MarkerALossAtoB", typeof(string)}, {"MarkerBPositionAtoB", typeof(string)}, {"MarkerBLossAtoB", typeof(string)},
                {"SubMarkerBPositionAtoB", typeof(string)}, {"SubMarkerBLossAtoB", typeof(string)}, {"DeltaBAPositionAtoB", typeof(string)}, {"DeltaBALossAtoB", typeof(string)},
                {"FourPointsEventLossAtoB", typeof(string)},
                {"ABLSALossAtoB", typeof(string)}, {"TwoPointsSectionAttenuationAtoB", typeof(string)}, {"ABLSAAttenuationAtoB", typeof(string)},
                {
                    "ThreePointsReflectanceAtoB", typeof(string)
                },
                {"ThreePointsMaxReflectanceAtoB", typeof(string)}, {"ABORLAtoB", typeof(string)}, {"SubMarkerAPositionBtoA", typeof(string)},
                {"SubMarkerALossBtoA", typeof(string)},
                {"MarkerAPositionBtoA", typeof(string)}, {"MarkerALossBtoA", typeof(string)}, {"MarkerBPositionBtoA", typeof(string)}, {"MarkerBLossBtoA", typeof(string)},
                {"SubMarkerBPositionBtoA", typeof(string)}, {"SubMarkerBLossBtoA", typeof(string)}, {"DeltaBAPositionBtoA", typeof(string)}, {"DeltaBALossBtoA", typeof(string)},
                {"FourPointsEventLossBtoA", typeof(string)},
                {"ABLSALossBtoA", typeof(string)}, {"TwoPointsSectionAttenuationBtoA", typeof(string)}, {"ABLSAAttenuationBtoA", typeof(string)},
                {
                    "ThreePointsReflectanceBtoA", typeof(string)
                },
                {"ThreePointsMaxReflectanceBtoA", typeof(string)}, {"ABORLBtoA", typeof(string)}
            };
        }
        
        /// <summary>
        /// Twenty-four columns. Wavelength is int, and seven limits come as Apply, Fail and Warning
        /// triples (SpliceLoss, ConnectorLoss, Reflectance, FiberSectionAttenuation, SpanLoss,
        /// SpanLength, SpanORL). MinimumFiberSectionLengthFail stands alone and Direction closes
        /// the set. Adding a limit here means adding all three of its columns.
        /// </summary>
        private static Dictionary<string, Type> OtdrThresholds()
        {
            return new Dictionary<string, Type>()
            {
                { "Wavelength", typeof(int)}, {"SpliceLossApply", typeof(string)}, {"SpliceLossFail", typeof(string)},
                {
                    "SpliceLossWarning", typeof(string)
                },
                {"ConnectorLossApply", typeof(string)}, {"ConnectorLossFail", typeof(string)}, {"ConnectorLossWarning", typeof(string)},
                {"ReflectanceApply", typeof(string)}, {"ReflectanceFail", typeof(string)}, {"ReflectanceWarning", typeof(string)},
                {"FiberSectionAttenuationApply", typeof(string)}, {"FiberSectionAttenuationFail", typeof(string)},
                {"FiberSectionAttenuationWarning", typeof(string)}, {"MinimumFiberSectionLengthFail", typeof(string)},
                {"SpanLossApply", typeof(string)}, {"SpanLossFail", typeof(string)}, {"SpanLossWarning", typeof(string)},
                {"SpanLengthApply", typeof(string)}, {"SpanLengthFail", typeof(string)}, {"SpanLengthWarning", typeof(string)}, {"SpanORLApply", typeof(string)}, {"SpanORLFail", typeof(string)}, {"SpanORLWarning", typeof(string)}, {"Direction", typeof(string)}
            };
        }
        /// <summary>
        /// Seven columns: an int Wavelength and three link limits, each paired with an Apply
        /// column. Unlike OtdrThresholds there are no Warning columns. The ORL keys use upper-case
        /// "ORL", unlike OfmThresholds' "Orl".
        /// </summary>
        private static Dictionary<string, Type> OtdrLinkThresholds()
        {
            return new Dictionary<string, Type>
            {
                {"Wavelength", typeof(int)}, {"MaxLinkLoss", typeof(string)}, {"MaxLinkLossApply", typeof(string)},
                {"MinLinkLength", typeof(string)}, {"MinLinkLengthApply", typeof(string)},
                {"MaxLinkORL", typeof(string)}, {"MaxLinkORLApply", typeof(string)}
            };
        }
        /// <summary>
        /// Seventeen columns: the set from OtdrThresholds without the Reflectance and SpanORL
        /// triples and without Direction (24 − 3 − 3 − 1). The two factories are separate, so a
        /// limit added to one must be added to the other by hand if both need it.
        /// </summary>
        private static Dictionary<string, Type> OtdrBidirThresholds()
        {
            return new Dictionary<string, Type>()
            {
                { "Wavelength", typeof(int)}, {"SpliceLossApply", typeof(string)}, {"SpliceLossFail", typeof(string)},
                {
                    "SpliceLossWarning", typeof(string)
                },
                {"ConnectorLossApply", typeof(string)}, {"ConnectorLossFail", typeof(string)}, {"ConnectorLossWarning", typeof(string)},
                {"FiberSectionAttenuationApply", typeof(string)}, {"FiberSectionAttenuationFail", typeof(string)},
                {"FiberSectionAttenuationWarning", typeof(string)}, {"MinimumFiberSectionLengthFail", typeof(string)},
                {"SpanLossApply", typeof(string)}, {"SpanLossFail", typeof(string)}, {"SpanLossWarning", typeof(string)},
                {"SpanLengthApply", typeof(string)}, {"SpanLengthFail", typeof(string)}, {"SpanLengthWarning", typeof(string)}
            };
        }
        /// <summary>
        /// Two string columns. A wavelength pair is held as one string rather than two numbers.
        /// </summary>
        private static Dictionary<string, Type> OtdrMacrobendTolerances()
        {
            return new Dictionary<string, Type>
            {
                {"WavelengthPair", typeof(string)}, {"Tolerance", typeof(string)}
            };
        }
        /// <summary>
        /// Six string columns, with losses and wavelengths numbered 1 and 2. Wavelength1 and
        /// Wavelength2 are strings even though other OTDR tables type Wavelength as int or double.
        /// </summary>
        private static Dictionary<string, Type> OtdrMacrobend()
        {
            return new Dictionary<string, Type>
            {
                {"FiberID", typeof(string)}, {"Position", typeof(string)},
                {
                    "EventLoss1", typeof(string)
                },
                {
                    "EventLoss2", typeof(string)
                },

                {
                    "Wavelength1", typeof(string)
                },

                {
                    "Wavelength2", typeof(string)
                }
            };
        }
        /// <summary>
        /// Three string columns. The pulse value and its unit are separate keys, and PulseUnit also
        /// appears in OtdrSettings as a column of its own.
        /// </summary>
        private static Dictionary<string, Type> OtdrEventMatchingTolerances()
        {
            return new Dictionary<string, Type>
            {
                {
                    "Pulse", typeof(string)
                },
                {
                    "PulseUnit", typeof(string)
                },
                {
                    "Tolerance", typeof(string)
                }
            };
        }
        /// <summary>
        /// Four string columns. IncludeSpanStart and IncludeSpanEnd are declared string, not bool,
        /// so they hold text rather than true or false.
        /// </summary>
        private static Dictionary<string, Type> OtdrSettings()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, {"IncludeSpanStart", typeof(string)},
                {"IncludeSpanEnd", typeof(string)},
                {
                    "PulseUnit", typeof(string)
                }
            };
        }

        /// <summary>
        /// Two string columns for the span start and end positions. The table has no UniqueID or
        /// direction variants.
        /// </summary>
        private static Dictionary<string, Type> OtdrSpanDetails()
        {
            return new Dictionary<string, Type>
            {
                {"SpanStartPosition", typeof(string)},
                {"SpanEndPosition", typeof(string)}
            };
        }
        /// <summary>
        /// Five string columns, one precision each for loss, reflectance, attenuation, length and
        /// ORL.
        /// </summary>
        private static Dictionary<string, Type> OtdrPrecisionDetails()
        {
            return new Dictionary<string, Type>
            {
                {"LossPrecision", typeof(string)}, {"ReflectancePrecision", typeof(string)},
                {"AttenuationPrecision", typeof(string)}, {"LengthPrecision", typeof(string)},
                { "ORLPrecision", typeof(string)}
            };
        }

        /// <summary>
        /// Twenty-five columns. Span start and end reflectance and loss each come in plain, AtoB
        /// and BtoA form, and each has a PassFailStatus column (4 × 3 × 2 = 24). An int Wavelength
        /// is the last column.
        /// </summary>
        private static Dictionary<string, Type> OtdrEventsSummary()
        {
            return new Dictionary<string, Type>()
            {
                { "SpanStartReflectance", typeof(string)}, {"SpanStartReflectancePassFailStatus", typeof(string)},
                {"SpanStartReflectanceAtoB", typeof(string)}, {"SpanStartReflectanceAtoBPassFailStatus", typeof(string)},
                {"SpanStartReflectanceBtoA", typeof(string)},
                {"SpanStartReflectanceBtoAPassFailStatus", typeof(string)}, {"SpanEndReflectance", typeof(string)},
                {"SpanEndReflectancePassFailStatus", typeof(string)}, {"SpanEndReflectanceAtoB", typeof(string)},
                {"SpanEndReflectanceAtoBPassFailStatus", typeof(string)}, {"SpanEndReflectanceBtoA", typeof(string)},
                {"SpanEndReflectanceBtoAPassFailStatus", typeof(string)}, {"SpanStartLoss", typeof(string)},
                {"SpanStartLossPassFailStatus", typeof(string)}, {"SpanEndLoss", typeof(string)},
                {"SpanEndLossPassFailStatus", typeof(string)}, {"SpanStartLossAtoB", typeof(string)},
                { "SpanStartLossAtoBPassFailStatus", typeof(string)},
                {"SpanStartLossBtoA", typeof(string)}, {"SpanStartLossBtoAPassFailStatus", typeof(string)},
                {"SpanEndLossAtoB", typeof(string)}, {"SpanEndLossAtoBPassFailStatus", typeof(string)},
                { "SpanEndLossBtoA", typeof(string)}, {"SpanEndLossBtoAPassFailStatus", typeof(string)},
                {"Wavelength", typeof(int) }
            };
        }
        /// <summary>
        /// Four string columns: minimum, maximum, average and a count named "Occurences". The count
        /// is text here, and the table has no UniqueID or wavelength column.
        /// </summary>
        private static Dictionary<string, Type> OtdrEventsStatistics()
        {
            return new Dictionary<string, Type>()
            {
                { "Minimum", typeof(string)}, {"Maximum", typeof(string)}, {"Average", typeof(string)}, {"Occurences", typeof(string)}
            };
        }
        /// <summary>
        /// Headline values for 1550 have fixed keys such as Dispersion1550 and Coefficient1550, and
        /// a second wavelength has its own SecondaryWavelength keys. PassFailStatusImage is the
        /// only Image. AveragingTime is written as one word here but as "Averaging time" in
        /// CDTestParameters.
        /// </summary>
        private static Dictionary<string, Type> CDSummary()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)}, {"Dispersion1550", typeof(string)},
                {"DispersionPassFailStatus1550", typeof(string)}, {"Slope1550", typeof(string)},
                {"Coefficient1550", typeof(string)},
                {"CoefficientPassFailStatus1550", typeof(string)}, {"MaxDispersion", typeof(string)},
                {"MaxDispersionPassFailStatus", typeof(string)},
                {"MeasuredFiberLength", typeof(string)}, {"AcquisitionFrom", typeof(string)},
                {"AcquisitionTo", typeof(string)},
                {"Step", typeof(string)}, {"AveragingTime", typeof(string)}, {"ResultsFrom", typeof(string)},
                {"ResultsTo", typeof(string)},
                {"FiberType", typeof(string)}, {"RGDDataFit", typeof(string)}, {"FiberLength", typeof(string)},
                {"LambdaZero", typeof(string)},
                {"Slope", typeof(string)}, {"PassFailStatusImage", typeof(Image)},
                {"MeasurementPassFailStatus",
                    typeof(string)
                },
                {"SecondaryWavelengthDispersion", typeof(string)},
                {"SecondaryWavelengthDispersionPassFailStatus", typeof(string)},
                {"SecondaryWavelengthCoefficient", typeof(string)},
                {"SecondaryWavelengthCoefficientPassFailStatus", typeof(string)},
                {"SecondaryWavelength", typeof(string)}, {"SecondaryWavelengthSlope", typeof(string)},
                {"MinDispersion", typeof(string)},
                {"MinDispersionPassFailStatus", typeof(string)}
            };
        }
        /// <summary>
        /// Six columns. Wavelength is int while CDWavelength is a string here; CDTable declares
        /// CDWavelength as int, so the same value is text in this table and a number there.
        /// </summary>
        private static Dictionary<string, Type> CDSummaryLambdaZeroSlopes()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"Wavelength", typeof(int)}, {"Slope", typeof(string)},
                {"SlopePassFailStatus", typeof(string)}, {"CDWavelength", typeof(string)},
                {"CDWavelengthPassFailStatus", typeof(string)}
            };
        }
        /// <summary>
        /// All string columns. Most limits are Apply/Fail pairs at 1550, at a secondary wavelength
        /// and for slope. The lambda-zero bounds instead list both limits first and both Apply
        /// columns after them. ThresholdName sits in the middle of the list; key order has no
        /// effect on lookups.
        /// </summary>
        private static Dictionary<string, Type> CDThresholds()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)}, {"DispersionApply", typeof(string)}, {"DispersionFail", typeof(string)},
                {"MinDispersionApply", typeof(string)}, {"MinDispersionFail", typeof(string)}, {"Dispersion1550Apply", typeof(string)},
                {"Dispersion1550Fail", typeof(string)}, {"DispersionCoefficient1550Apply", typeof(string)}, {"DispersionCoefficient1550Fail", typeof(string)}, {"SlopeApply", typeof(string)},
                {"SlopeFail", typeof(string)}, {"SlopeCoefficientApply", typeof(string)}, {"SlopeCoefficientFail", typeof(string)}, {"ThresholdName", typeof(string)}, {"MinDispersion1550Apply", typeof(string)},
                {"MinDispersion1550Fail", typeof(string)}, {"MinDispersionCoefficient1550Apply", typeof(string)}, {"MinDispersionCoefficient1550Fail", typeof(string)}, { "MaxDispersionSecondaryWavelengthApply", typeof(string)},
                {"MaxDispersionSecondaryWavelengthFail", typeof(string)}, {"MaxDispersionCoefficientSecondaryWavelengthApply", typeof(string)}, {"MaxDispersionCoefficientSecondaryWavelengthFail", typeof(string)},
                {"MinDispersionSecondaryWavelengthApply", typeof(string)}, {"MinDispersionSecondaryWavelengthFail", typeof(string)}, {"MinDispersionCoefficientSecondaryWavelengthApply", typeof(string)}, {"MinDispersionCoefficientSecondaryWavelengthFail", typeof(string)},
                {"MinSlopeApply", typeof(string)}, {"MinSlopeFail", typeof(string)}, {"MinSlopeCoefficientApply", typeof(string)}, {"MinSlopeCoefficientFail", typeof(string)},
                {"MinLambdaZeroWavelength", typeof(string)}, {"MaxLambdaZeroWavelength", typeof(string)}, {"MinLambdaZeroWavelengthApply", typeof(string)}, {"MaxLambdaZeroWavelengthApply", typeof(string)}
            };
        }
        /// <summary>
        /// Thirteen columns. Wavelength and CDWavelength are int, while the dispersion and the RGD
        /// values (measured, fitted, deviation, true) and their verdicts are strings.
        /// </summary>
        private static Dictionary<string, Type> CDTable()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)}, {"Wavelength", typeof(int)}, {"Dispersion", typeof(string)},
                {"DispersionPassFailStatus", typeof(string)},
                {"DispersionCoefficient", typeof(string)}, {"DispersionCoefficientPassFailStatus", typeof(string)},
                {"RGD", typeof(string)},
                {"FittedRGD", typeof(string)}, {"RGDDeviation", typeof(string)}, {"TrueRGD", typeof(string)},
                {"Used", typeof(string)},
                {"AcquisitionWavelength", typeof(string)}, {"CDWavelength", typeof(int)}
            };
        }
        /// <summary>
        /// Five string columns. "Averaging time" contains a space and must be looked up with it;
        /// AcqFrom and AcqTo are shorter names than CDSummary's AcquisitionFrom and AcquisitionTo.
        /// </summary>
        private static Dictionary<string, Type> CDTestParameters()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"AcqFrom", typeof(string)}, {"AcqTo", typeof(string)}, {"Step", typeof(string)}, {"Averaging time", typeof(string)}
            };
        }
        /// <summary>
        /// One System.Drawing Image column, with the same key as PmdGraph's single column.
        /// </summary>
        private static Dictionary<string, Type> CDGraph()
        {
            return new Dictionary<string, Type>()
            {
                { "GraphFromApplication", typeof(Image)}
            };
        }
        /// <summary>
        /// Nineteen columns; PassFailStatusImage is the only Image. PMD value and coefficient each
        /// come in first-order and 2ndOrder forms with verdicts, and the compliance column here is
        /// spelled "GaussianCompliance".
        /// </summary>
        private static Dictionary<string, Type> PmdSummary()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"PMDValue", typeof(string)}, {"PMDValuePassFailStatus", typeof(string)},
                {"Coefficient", typeof(string)},
                {"CoefficientPassFailStatus", typeof(string)}, {"PMDValue2ndOrder", typeof(string)},
                {"PMDValue2ndOrderPassFailStatus", typeof(string)},
                {"Coefficient2ndOrder", typeof(string)}, {"Coefficient2ndOrderPassFailStatus", typeof(string)},
                {"GaussianCompliance", typeof(string)},
                {"From", typeof(string)}, {"To", typeof(string)}, {"FiberType", typeof(string)},
                {"FiberLength", typeof(string)}, {"UsedForStat", typeof(string)},
                {"MeasuredFiberLength", typeof(string)}, {"NoOfScans", typeof(string)}, {"PassFailStatusImage", typeof(Image)}, {"MeasurementPassFailStatus", typeof(string)}
            };
        }
        /// <summary>
        /// Six string columns: the PMD and coefficient limits as Apply/Fail pairs, plus the
        /// threshold name.
        /// </summary>
        private static Dictionary<string, Type> PmdThresholds()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"PMDApply", typeof(string)}, {"PMDFail", typeof(string)},
                {"PMDCoefficientApply", typeof(string)},
                {"PMDCoefficientFail", typeof(string)}, {"ThresholdName", typeof(string)}
            };
        }
        /// <summary>
        /// Eleven string columns, including first- and 2ndOrder delay and coefficient values with
        /// verdicts. Its compliance key is "GausianCompliance", not PmdSummary's
        /// "GaussianCompliance", so code reading both tables needs both spellings.
        /// </summary>
        private static Dictionary<string, Type> PmdStatistics()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"PMDDelay", typeof(string)},
                {"PMDDelayPassFailStatus", typeof(string)}, {"Coefficient", typeof(string)}, {"CoefficientPassFailStatus", typeof(string)},
                {"PMDDelay2ndOrder", typeof(string)}, {"PMDDelay2ndOrderPassFailStatus", typeof(string)}, {"Coefficient2ndOrder",
                    typeof(string)
                }, {"Coefficient2ndOrderPassFailStatus", typeof(string)}, {"GausianCompliance", typeof(string)}, {"UsedForStat", typeof(string)}
            };
        }
        
        /// <summary>
        /// One System.Drawing Image column, the same key as CDGraph's.
        /// </summary>
        private static Dictionary<string, Type> PmdGraph()
        {
            return new Dictionary<string, Type>
            {
                {"GraphFromApplication", typeof(Image)}
            };
        }

        /// <summary>
        /// Four columns: an identifier, fiber type, a status picture and the verdict text.
        /// </summary>
        private static Dictionary<string, Type> OltsSummary()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)},
                {"FiberType", typeof(string)}, {"PassFailStatusImage", typeof(Image)},
                {"MeasurementPassFailStatus", typeof(string)}
            };
        }
        /// <summary>
        /// Fifteen columns. Directional forms use the AB and BA suffixes, not AtoB and BtoA.
        /// UniqueFiberID is int here but a string in PowerMeterFiberDetails.
        /// </summary>
        private static Dictionary<string, Type> OltsFiberDetails()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"FiberID", typeof(string)}, {"Loss", typeof(string)}, {"LossAB", typeof(string)},
                {"LossBA", typeof(string)},
                {"AverageLoss", typeof(string)}, {"Reference", typeof(string)}, {"ReferenceAB", typeof(string)}, {"ReferenceBA", typeof(string)},
                {"Wavelength", typeof(string)}, { "LossPassFailStatus", typeof(string)}, { "LossPassFailStatusAB", typeof(string)}, {"LossPassFailStatusBA", typeof(string)},
                {"AverageLossPassFailStatus", typeof(string)}, {"UniqueFiberID", typeof(int)}
            };
        }
        /// <summary>
        /// Wavelength is double. FibersNotEvaluated and FibersLayout each have a text column and an
        /// Image column, the same pattern PowerMeterThresholds uses. Loss, loss-per-km and ORL
        /// limits are Apply/Fail pairs.
        /// </summary>
        private static Dictionary<string, Type> OltsThresholds()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"Wavelength", typeof(double)}, {"LossApply", typeof(string)}, {"LossFail", typeof(string)},
                {"LossByKmApply", typeof(string)}, {"LossByKmFail", typeof(string)}, {"ORLApply", typeof(string)}, {"ORLFail", typeof(string)},
                {"ThresholdsStandardName", typeof(string)}, {"MaxLinkLoss", typeof(string)},
                {"MinLinkLength", typeof(string)}, {"MaxLinkLength", typeof(string)},
                {"MaxAttenuation", typeof(string)}, {"MaxDynamicLoss", typeof(string)},
                {"SpliceLoss", typeof(string)}, {"ConnectorLoss", typeof(string)}, {"FirstConnectorLoss", typeof(string)},
                {"LastConnectorLoss", typeof(string)}, {"ExpectedPolarity", typeof(string)}, {"FibersNotEvaluated", typeof(string)},
                {"FibersNotEvaluatedImage", typeof(Image)}, {"FibersLayout", typeof(string)},
                {"FibersLayoutImage", typeof(Image)}, {"MinLinkLossApply", typeof(string)}, {"MinLengthLossApply", typeof(string)}, {"MaxLinkLossApply", typeof(string)}, {"MaxLengthLossApply", typeof(string)},
                { "ThresholdType", typeof(string) }, { "TestCordToDutLoss", typeof(string) }, { "TestCordToTestCordLoss", typeof(string)}
            };
        }
        /// <summary>
        /// Wavelength is double. Most directional keys use AB and BA, such as OLTSLossAB, yet the
        /// reference verdicts use RefAtoBPassFailStatus and RefBtoAPassFailStatus, so both suffix
        /// styles occur in this one table. The leading comma before LengthPassFailVerdict is only
        /// layout and adds a normal entry.
        /// </summary>
        private static Dictionary<string, Type> OltsTable()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)}, {"Wavelength", typeof(double)}, {"OLTSLossAB", typeof(string)}, {"OLTSLossABPassFailStatus", typeof(string)},
                {"OLTSLossBA", typeof(string)}, {"OLTSLossBAPassFailStatus", typeof(string)},
                {"LossAverage", typeof(string)}, {"RefAB", typeof(string)}, {"RefBA", typeof(string)}, {"ORLA", typeof(string)}, {"ORLAPassFailStatus", typeof(string)}, {"ORLB", typeof(string)},
                {"ORLBPassFailStatus", typeof(string)},
                {"FiberLength", typeof(string)}, {"LossAveragePassFailStatus", typeof(string)}, {"ReferenceUnit", typeof(string)}, {"LossMargin", typeof(string)},
                {"FiberLengthPassFailStatus", typeof(string)}, { "RefAtoBPassFailStatus", typeof(string)}, {"TestCordVerification", typeof(string)}, {"TestCordVerificationPassFailStatus", typeof(string)},
                {"RefBtoAPassFailStatus", typeof(string)}, {"ReferenceMethod", typeof(string)}, {"TestCord", typeof(string)},
                {"TestUnits", typeof(string)}, {"Diagnostic", typeof(string)}, {"LossWorstPassFailStatus", typeof(string)}, {"LossWorst", typeof(string)}, {"ReferenceDateTime", typeof(string)},
                {"MaxLoss", typeof(string)}, {"MinLoss", typeof(string)}, {"MaxLossPassFailStatus", typeof(string)}, {"MinLossPassFailStatus", typeof(string)},
                {"ApplicationName", typeof(string)}, {"ITUChannel", typeof(string)}, {"Modulation", typeof(string)}, {"Polarity", typeof(string)}, {"PolarityVerdict", typeof(string)},
                {"PonTechnology", typeof(string)}
                , {"LengthPassFailVerdict",typeof(string)}
            };
        }
        /// <summary>
        /// Four string columns; connection and splice counts are text, not int.
        /// </summary>
        private static Dictionary<string, Type> OltsLinkDefinition()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)}, {"FiberType", typeof(string)}, {"NumberOfConnections", typeof(string)}, {"NumberOfSplices", typeof(string)}
            };
        }
        /// <summary>
        /// Three columns, the same keys as OlmThresholdsStatus, and the status picture is a
        /// System.Drawing Image.
        /// </summary>
        private static Dictionary<string, Type> OltsThresholdsStatus()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"ThresholdsStandardPassFailStatusImage", typeof(Image)},
                {"ThresholdsStandardName", typeof(string)}
            };
        }
        /// <summary>
        /// Five columns: the identifier and four System.Drawing Image link views, simplex and
        /// duplex, each with and without details.
        /// </summary>
        private static Dictionary<string, Type> OltsGraph()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)}, {"Link", typeof(Image)}, {"LinkWithDetails", typeof(Image)}, {"DuplexLink", typeof(Image)}, { "DuplexLinkWithDetails", typeof(Image)}
            };
        }
        /// <summary>
        /// Registered as "OltsMfNetworkApplicationSummary". StandardStatus is declared Image, not
        /// string, so it holds a picture rather than verdict text.
        /// </summary>
        private static Dictionary<string, Type> NetworkApplicationSummary()
        {
            return new Dictionary<string, Type>()
            {
                { "StandardName", typeof(string)}, {"StandardStatus", typeof(Image)}
            };
        }
        /// <summary>
        /// One string column for the reference unit; the table has no UniqueID.
        /// </summary>
        private static Dictionary<string, Type> OltsSettings()
        {
            return new Dictionary<string, Type>()
            {
                { "OLTSReferenceUnit", typeof(string)}
            };
        }
        /// <summary>
        /// Eleven columns. The power meter correction factors have fixed keys for 1310, 1490 and
        /// 1550 only, in current and original forms, so another wavelength would need two new keys.
        /// </summary>
        private static Dictionary<string, Type> PowerMeterSummary()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)}, {"OPMCurrentCorrectionFactor", typeof(string)},
                {"OPMOriginalCorrectionFactor", typeof(string)},
                {"PPMCurrentCorrectionFactor1310", typeof(string)}, {"PPMCurrentCorrectionFactor1490", typeof(string)},
                {"PPMCurrentCorrectionFactor1550", typeof(string)},
                {"PPMOriginalCorrectionFactor1310", typeof(string)}, {"PPMOriginalCorrectionFactor1490", typeof(string)},
                {"PPMOriginalCorrectionFactor1550", typeof(string)},
                {"PassFailStatusImage", typeof(Image)}, {"MeasurementPassFailStatus", typeof(string)}
            };
        }
        /// <summary>
        /// Seventeen columns with a double Wavelength. Maximum and minimum power each have Apply,
        /// Warning and Fail columns, plus fail values with units. FibersNotEvaluated and
        /// FibersLayout are text and Image pairs.
        /// </summary>
        private static Dictionary<string, Type> PowerMeterThresholds()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"Wavelength", typeof(double)},
                {"OPMMinRelativePowerApply", typeof(string)}, {"OPMMinRelativePowerFail", typeof(string)},
                {"MaxPowerApply", typeof(string)}, {"MaxPowerWarning", typeof(string)},
                {"MinPowerApply", typeof(string)}, {"MinPowerWarning", typeof(string)}, {"MaxPowerFail", typeof(string)}, {"MinPowerFail", typeof(string)},
                {"MinPowerFailWithUnit", typeof(string)}, {"MaxPowerFailWithUnit", typeof(string)}, {"PredefinedThresholds", typeof(string)}, {"FibersNotEvaluated", typeof(string)},
                {"FibersNotEvaluatedImage", typeof(Image)},
                {"FibersLayout", typeof(string)}, {"FibersLayoutImage", typeof(Image)}
            };
        }
        /// <summary>
        /// Nineteen columns. Wavelength is double, while PowerMeterFiberDetails types its
        /// Wavelength as string. Power, relative power, reference and the max and min bounds each
        /// carry their own PassFailStatus column.
        /// </summary>
        private static Dictionary<string, Type> PowerMeterTable()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, {"Wavelength", typeof(double)}, {"Power", typeof(string)},
                {"PowerPassFailStatus", typeof(string)}, {"OPMRelativePower", typeof(string)},
                {"OPMRelativePowerPassFailStatus", typeof(string)}, {"OPMReference", typeof(string)},
                {"OPMReferencePassFailStatus", typeof(string)}, {"PowerWithUnit", typeof(string)}, {"MaxPower", typeof(string)}, {"MinPower", typeof(string)}, {"MaxPowerPassFailStatus", typeof(string)},
                {"MinPowerPassFailStatus", typeof(string)}, {"ITUChannel", typeof(string)}, {"ApplicationName", typeof(string)}, {"PonTechnology", typeof(string)}, {"Modulation", typeof(string)},
                {"Tone", typeof(string)}, {"FiberType", typeof(string)}
            };
        }
        /// <summary>
        /// Seven Image columns: the overall status picture and connector and fiber pictures in
        /// plain, AtoB and BtoA forms. Other values are strings, including the APC_UPC key with its
        /// underscore.
        /// </summary>
        private static Dictionary<string, Type> FipSummary()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)}, {"ConfigurationName", typeof(string)}, {"ConnectorType", typeof(string)}, {"FiberType", typeof(string)}, {"PolishingType", typeof(string)},
                {"CladdingDiameter", typeof(string)},
                {"FocusLevel", typeof(string)}, {"MeasurementPassFailStatus", typeof(string)},
                {"PassFailStatusImage", typeof(Image)},
                {"ConnectorMeasurementPassFailStatusAtoB", typeof(string)}, {"FiberMeasurementPassFailStatusAtoB", typeof(string)},
                { "ConnectorMeasurementPassFailStatusBtoA", typeof(string)}, { "FiberMeasurementPassFailStatusBtoA", typeof(string)},
                {"ConnectorPassFailStatusImageAtoB", typeof(Image)},
                {"ConnectorPassFailStatusImageBtoA", typeof(Image)}, {"FiberPassFailStatusImageAtoB", typeof(Image)},
                {"FiberPassFailStatusImageBtoA", typeof(Image)},
                {"AnalysisMode", typeof(string)}, {"AnalysisVersion", typeof(string)}, {"SoftwareVersion", typeof(string)},
                {"ConnectorPassFailStatusImage", typeof(Image)}, {"FiberPassFailStatusImage", typeof(Image)},
                {"Layout", typeof(string)}, {"KeyOrientation", typeof(string)},
                {"Interface", typeof(string)}, {"APC_UPC", typeof(string)}
            };
        }

        /// <summary>
        /// Four System.Drawing Image columns: the inspection image and an overlay in plain, AtoB
        /// and BtoA forms. There is no UniqueID.
        /// </summary>
        private static Dictionary<string, Type> FipGraph()
        {
            return new Dictionary<string, Type>()
            {
                {"GraphImage", typeof(Image)}, {"GraphOverlayImage", typeof(Image)}, {"GraphOverlayImageAtoB", typeof(Image)},
                {"GraphOverlayImageBtoA", typeof(Image)}
            };
        }

        /// <summary>
        /// All string columns. Core, cladding, adhesive and contact zones each have Criteria and
        /// Threshold columns for scratches and defects. Overall scratches and defects columns,
        /// Material and ZoneName complete the set.
        /// </summary>
        private static Dictionary<string, Type> FipThresholds()
        {
            return new Dictionary<string, Type>()
            {
                { "UniqueID", typeof(string)}, {"Material", typeof(string)}, {"ScratchesCriteria", typeof(string)},
                {"ScratchesThreshold", typeof(string)}, {"DefectsCriteria", typeof(string)},
                {"DefectsThreshold", typeof(string)},
                {"CoreScratchesCriteria", typeof(string)}, {"CladdingScratchesCriteria", typeof(string)},
                {"AdhesiveScratchesCriteria", typeof(string)},
                {"ContactScratchesCriteria", typeof(string)}, {"CoreScratchesThreshold", typeof(string)},
                {"CladdingScratchesThreshold", typeof(string)},
                {"AdhesiveScratchesThreshold", typeof(string)}, {"ContactScratchesThreshold", typeof(string)},
                {"CoreDefectsCriteria", typeof(string)},
                {"CoreDefectsThreshold", typeof(string)}, {"CladdingDefectsCriteria", typeof(string)},
                {"CladdingDefectsThreshold", typeof(string)},
                {"ContactDefectsCriteria", typeof(string)}, {"ContactDefectsThreshold", typeof(string)},
                {"AdhesiveDefectsCriteria", typeof(string)},
                {"AdhesiveDefectsThreshold", typeof(string)}, {"ZoneName", typeof(string)}
            };
        }
        /// <summary>
        /// FIBER is an upper-case int key and ZonePassFailStatusImage is an Image. Scratch and
        /// defect counts stay strings, each per zone with its own PassFailStatus column.
        /// </summary>
        private static Dictionary<string, Type> FipTable()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"Material", typeof(string)}, {"ScratchesCriteria", typeof(string)},
                {"ScratchesCount", typeof(string)}, {"DefectsCriteria", typeof(string)}, {"DefectsCount", typeof(string)}, {"CoreScratchesCriteria", typeof(string)}, {"CoreDefectsCriteria", typeof(string)}, {"CladdingScratchesCriteria", typeof(string)},
                {"CladdingDefectsCriteria", typeof(string)}, {"AdhesiveScratchesCriteria", typeof(string)}, {"AdhesiveDefectsCriteria", typeof(string)}, {"ContactDefectsCriteria", typeof(string)},
                {"ContactScratchesCriteria", typeof(string)}, {"CoreScratchesCount", typeof(string)}, {"CoreDefectsCount", typeof(string)}, {"CladdingScratchesCount", typeof(string)},
                {"CladdingDefectsCount", typeof(string)}, {"ContactScratchesCount", typeof(string)}, {"ContactDefectsCount", typeof(string)}, {"AdhesiveScratchesCount", typeof(string)}, {"AdhesiveDefectsCount", typeof(string)},
                {"CoreScratchesCountPassFailStatus", typeof(string)}, {"CladdingScratchesCountPassFailStatus", typeof(string)}, {"ContactScratchesCountPassFailStatus", typeof(string)}, {"AdhesiveScratchesCountPassFailStatus",
                    typeof(string)}, {"CoreDefectsCountPassFailStatus", typeof(string)}, {"CladdingDefectsCountPassFailStatus", typeof(string)}, {"ContactDefectsCountPassFailStatus", typeof(string)}, {"AdhesiveDefectsCountPassFailStatus", typeof(string)}, {"ZoneName", typeof(string)}, {"ScratchesCountPassFailStatus", typeof(string)},
                {"DefectsCountPassFailStatus", typeof(string)}, {"ZoneDiameter", typeof(string)}, {"ScratchesPercentage", typeof(string)},
                {"DefectsPercentage", typeof(string)}, {"FIBER", typeof(int)}, {"ZonePassFailStatusImage", typeof(Image)}
            };
        }
        /// <summary>
        /// One string column, with the same key as the OTDR and iOLM diagnostics tables.
        /// </summary>
        private static Dictionary<string, Type> FipDiagnostics()
        {
            return new Dictionary<string, Type>()
            {
                { "Diagnostics", typeof(string)}
            };
        }
        /// <summary>
        /// Eight System.Drawing Image columns, including an OTDRGraph picture. These are Image, not
        /// the SKImage type OtdrGraph uses.
        /// </summary>
        private static Dictionary<string, Type> OlmGraph()
        {
            return new Dictionary<string, Type>()
            {
                {"GraphFromApplication", typeof(Image)}, {"GraphFromApplicationAtoB", typeof(Image)}, {"GraphFromApplicationBtoA",typeof(Image)}, {"FibersViewFull", typeof (Image)},
                {"CableViewWithoutOverviewFull", typeof (Image)}, {"FTTxFibersViewFull",typeof(Image)}, { "FTTxCableViewWithoutOverviewFull", typeof(Image)},
                {"OTDRGraph", typeof (Image)}
            };
        }
        /// <summary>
        /// Two columns: a string Wavelength and an Image picture named OTDRGraph.
        /// </summary>
        private static Dictionary<string, Type> OlmGraphPerWavelength()
        {
            return new Dictionary<string, Type>
            {
                {"Wavelength", typeof (string)}, {"OTDRGraph", typeof (Image)}
            };
        }
        /// <summary>
        /// IOR and Backscatter have keys for 1550 and 1300 plus a plain one, but directional copies
        /// exist only for 1550. IsLinkElementDeleted is bool, NoOfElementsModifiedByUser is int,
        /// and CertificationLogo, FilePassFailStatusImage and PassFailStatusImage are Image. Link
        /// length verdicts put the direction last, as in LinkLengthPassFailStatusAtoB.
        /// </summary>
        private static Dictionary<string, Type> OlmSummary()
        {
            return new Dictionary<string, Type>()
            {
                {
                    "UniqueID", typeof(string)
                },
                {"Wavelengths", typeof(string)}, {"IOR1550", typeof(string)}, {"IOR1300", typeof(string)}, {"IOR", typeof(string)}, {"IOR1550AtoB", typeof(string)}, {"IOR1550BtoA", typeof(string)}, {
                    "Backscatter1550", typeof(string)
                }, {"Backscatter1300", typeof(string)},
                {"Backscatter", typeof(string)}, {"Backscatter1550AtoB", typeof(string)}, {"Backscatter1550BtoA", typeof(string)}, {"LaunchFiberLength", typeof(string)}, {"ReceiveFiberLength", typeof(string)},
                {"LaunchFiberLengthAtoB", typeof(string)}, {"LaunchFiberLengthBtoA", typeof(string)}, {"ReceiveFiberLengthAtoB", typeof(string)}, {"ReceiveFiberLengthBtoA", typeof(string)}, {
                    "MacrobendDetectionThreshold", typeof(string)
                }, {"AnalysisVersion", typeof(string)},
                {"AnalysisVersionAtoB", typeof(string)}, {"AnalysisVersionBtoA", typeof(string)}, {"SplitterRatioStage1", typeof(string)}, {"SplitterRatioStage2", typeof(string)}, {"SplitterRatioStage3", typeof(string)}, {
                    "FilePassFailStatus", typeof(string)
                }, {
                    "FilePassFailStatusImage", typeof(Image)
                },
                {"PassFailStatusImage", typeof(Image)}, {"MeasurementPassFailStatus", typeof(string)}, {"LinkLength", typeof(string)}, {"LinkLengthPassFailStatus", typeof(string)}, {
                    "LinkLengthAtoB", typeof(string)
                }, {"LinkLengthPassFailStatusAtoB",typeof(string)},
                {"LinkLengthBtoA", typeof(string)}, {"LinkLengthPassFailStatusBtoA", typeof(string)}, {"AcquisitionStatus", typeof(string)}, {"NumberOfElements", typeof(string)}, {"FiberCoreSize", typeof(string)}, {
                    "LoopbackStatus", typeof(string)
                }, {"LoopbackLoopLength", typeof(string)},
                {"TestMethod", typeof(string)}, {"ConfigurationName", typeof(string)}, {"MeasurementType", typeof(string)}, {"CertificationLogo", typeof(Image)}, {"FiberType", typeof(string)}, {
                    "NumberOfConnections", typeof(string)
                }, {"NumberOfSplices", typeof(string)},
                {
                    "IsLinkElementDeleted", typeof(bool)
                },
                {
                    "NoOfElementsModifiedByUser", typeof(int)
                }
            };
        }        
        /// <summary>
        /// All strings. Here the direction comes before PassFailStatus, as in
        /// LinkLossAtoBPassFailStatus, the reverse of OlmSummary's link length keys.
        /// "Propagationdelay" has a lower-case d and must be looked up that way.
        /// </summary>
        private static Dictionary<string, Type> OlmLinkDetails()
        {
            return new Dictionary<string, Type>
            {
                {
                    "UniqueID", typeof(string)
                },
                {"Wavelength", typeof(string)},
                {"Wavelength_FiberSize", typeof(string)}, {"LinkLoss", typeof(string)},
                {"LinkLossPassFailStatus", typeof(string)}, {"LinkLossAtoB", typeof(string)},
                {"LinkLossAtoBPassFailStatus", typeof(string)}, {"LinkLossBtoA", typeof(string)},
                {"LinkLossBtoAPassFailStatus", typeof(string)}, {"LinkORL", typeof(string)}, {"LinkORLPassFailStatus", typeof(string)}, {"LinkORLAtoB", typeof(string)},
                {"LinkORLAtoBPassFailStatus", typeof(string)}, {"LinkORLBtoA", typeof(string)},
                {"LinkORLBtoAPassFailStatus", typeof(string)}, {"LinkLength", typeof(string)}, {"LinkLengthPassFailStatus", typeof(string)}, {"LinkLengthAtoB", typeof(string)}, {
                    "LinkLengthAtoBPassFailStatus", typeof(string)
                },
                {"LinkLengthBtoA", typeof(string)}, {"LinkLengthBtoAPassFailStatus", typeof(string)}, {"AcquisitionStatus", typeof(string)}, {"Propagationdelay", typeof(string)}
            };
        }
        /// <summary>
        /// Wavelength is double. Most limits come as Apply and Fail columns in plain, AtoB and BtoA
        /// forms, while the first- and last-connector limits have plain forms only. Splitter ratios
        /// 1By2 to 1By128 have all three forms (7 × 3 = 21 keys), and ratios 2By2 to 2By128 have a
        /// plain key only (7 keys).
        /// </summary>
        private static Dictionary<string, Type> OlmThresholds()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"Wavelength", typeof(double)}, {"MaxLinkLossApply", typeof(string)},
                {"MaxLinkLossAtoBApply", typeof(string)}, {"MaxLinkLossBtoAApply", typeof(string)}, {"MaxLinkLossFail", typeof(string)},
                {"MaxLinkLossAtoBFail", typeof(string)}, {"MaxLinkLossBtoAFail", typeof(string)}, {"MinLinkLossApply", typeof(string)},
                {"MinLinkLossAtoBApply", typeof(string)}, {"MinLinkLossBtoAApply", typeof(string)}, {"MinLinkLossFail", typeof(string)}, {"MinLinkLossAtoBFail", typeof(string)}, {"MinLinkLossBtoAFail", typeof(string)},
                {"MaxAttenuationFail", typeof(string)}, {"ThresholdsStandardName", typeof(string)},
                {"MaxLinkORLApply", typeof(string)}, {"MaxLinkORLAtoBApply",
                    typeof(string)
                },
                {"MaxLinkORLBtoAApply", typeof(string)}, {"MaxLinkORLFail", typeof(string)}, {"MaxLinkORLAtoBFail", typeof(string)},
                {"MaxLinkORLBtoAFail", typeof(string)},
                {"MaxSpliceLossApply", typeof(string)}, {"MaxSpliceLossAtoBApply", typeof(string)}, {"MaxSpliceLossBtoAApply",
                    typeof(string)}, {"MaxSpliceLossFail", typeof(string)}, {"MaxSpliceLossAtoBFail", typeof(string)},
                {"MaxSpliceLossBtoAFail", typeof(string)},
                {"MaxConnectorLossApply", typeof(string)}, {"MaxConnectorLossAtoBApply", typeof(string)}, {"MaxConnectorLossBtoAApply",
                    typeof(string)}, {"MaxConnectorLossFail", typeof(string)}, {"MaxConnectorLossAtoBFail", typeof(string)},
                {"MaxConnectorLossBtoAFail", typeof(string)},
                {"MaxFirstConnectorLossApply", typeof(string)}, {"MaxFirstConnectorLossFail", typeof(string)},
                {"MaxLastConnectorLossApply", typeof(string)}, {"MaxLastConnectorLossFail", typeof(string)},
                {"ReflectanceApply",
                    typeof(string)
                }, {"ReflectanceAtoBApply", typeof(string)}, {"ReflectanceBtoAApply", typeof(string)}, {"ReflectanceFail", typeof(string)}, {
                    "ReflectanceAtoBFail", typeof(string)
                },
                {"ReflectanceBtoAFail", typeof(string)}, {"MaxFirstConnectorReflectanceApply", typeof(string)}, {"MaxFirstConnectorReflectanceFail", typeof(string)}, {"MaxLastConnectorReflectanceApply", typeof(string)}, {"MaxLastConnectorReflectanceFail",
                    typeof(string)},
                {"MaxLinkLengthApply", typeof(string)}, {"MaxLinkLengthAtoBApply", typeof(string)}, {"MaxLinkLengthBtoAApply",
                    typeof(string)}, {"MaxLinkLengthFail", typeof(string)}, {"MaxLinkLengthAtoBFail", typeof(string)},
                {"MaxLinkLengthBtoAFail", typeof(string)},
                {"MinLinkLengthApply", typeof(string)}, {"MinLinkLengthAtoBApply", typeof(string)}, {"MinLinkLengthBtoAApply",
                    typeof(string)}, {"MinLinkLengthFail", typeof(string)}, {"MinLinkLengthAtoBFail", typeof(string)},
                {"MinLinkLengthBtoAFail", typeof(string)},
                {"MaxDynamicLoss", typeof(string)}, {"Splitter1By2", typeof(string)}, {"SplitterAtoB1By2", typeof(string)},
                {"SplitterBtoA1By2", typeof(string)}, {"Splitter1By4", typeof(string)}, {"SplitterAtoB1By4", typeof(string)}, {"SplitterBtoA1By4", typeof(string)}, {"Splitter1By8", typeof(string)}, {"SplitterAtoB1By8", typeof(string)}, {
                    "SplitterBtoA1By8",
                    typeof(string)
                },
                {"Splitter1By16", typeof(string)}, {"SplitterAtoB1By16", typeof(string)}, {"SplitterBtoA1By16", typeof(string)},
                {"Splitter1By32", typeof(string)}, {"SplitterAtoB1By32", typeof(string)}, {"SplitterBtoA1By32", typeof(string)}, {"Splitter1By64", typeof(string)},
                {"SplitterAtoB1By64", typeof(string)}, {"SplitterBtoA1By64", typeof(string)}, {"Splitter1By128", typeof(string)}, {"SplitterAtoB1By128", typeof(string)},
                {"SplitterBtoA1By128", typeof(string)},
                {"Splitter2By2", typeof(string)}, {"Splitter2By4", typeof(string)}, {"Splitter2By8", typeof(string)}, {
                    "Splitter2By16", typeof(string)
                }, {"Splitter2By32", typeof(string)}, {"Splitter2By64", typeof(string)}, {"Splitter2By128", typeof(string)}, {
                    "MaximumSplitterReflectance", typeof(string)
                }, {"CertificationConfigurationName", typeof(string)}
            };
        }
        /// <summary>
        /// Six columns with a double Wavelength. Each splitter ratio is described by a ratio label,
        /// its value and a fail limit with an Apply column.
        /// </summary>
        private static Dictionary<string, Type> OlmSplitterThresholds()
        {
            return new Dictionary<string, Type>()
            {
                {
                    "UniqueID", typeof(string)
                },
                {"Wavelength", typeof(double)}, {"SplitterRatio", typeof(string)}, {"SplitterRatioValue", typeof(string)}, {"MaxSplitterLossFail", typeof(string)}, {"MaxSplitterLossApply", typeof(string)}
            };
        }
        /// <summary>
        /// Four string columns. Wavelength is a string here but double in the neighbouring iOLM
        /// splitter and custom threshold tables.
        /// </summary>
        private static Dictionary<string, Type> OlmElementThreshold()
        {
            return new Dictionary<string, Type>()
            {
                {
                    "UniqueID", typeof(string)
                },
                {"ThresholdName", typeof(string)}, {"Wavelength", typeof(string)}, {"FailValue", typeof(string)}
            };
        }
        /// <summary>
        /// ElementSectionID, HiddenElementNumber, HiddenSectionNumber, ElementOrSectionNumber and
        /// SectionNumber are int; everything else is a string. Loss, reflectance, position and
        /// length, section loss, attenuation and diagnostic values come in plain, AtoB and BtoA
        /// forms, and the measured ones carry PassFailStatus columns.
        /// </summary>
        private static Dictionary<string, Type> OlmElementsSectionDetails()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {
                    "ElementSectionID", typeof(int)
                },
                {"Wavelength", typeof(string)}, {"Position", typeof(string)}, {"Type", typeof(string)}, {"SectionType", typeof(string)}, {
                    "Direction", typeof(string)
                }, {"ElementModifiedByUser", typeof(string)},
                {"ApplyElementPassFailStatus", typeof(string)}, {"ElementLoss", typeof(string)}, {
                    "ElementLossPassFailStatus", typeof(string)
                },
                {"ElementLossAtoB", typeof(string)}, {"ElementLossAtoBPassFailStatus", typeof(string)}, {
                    "ElementLossBtoA", typeof(string)
                },
                {"ElementLossBtoAPassFailStatus", typeof(string)}, {"ElementReflectance", typeof(string)}, {
                    "ElementReflectancePassFailStatus",
                    typeof(string)
                },
                {"ElementReflectanceAtoB", typeof(string)}, {"ElementReflectanceAtoBPassFailStatus", typeof(string)}, {
                    "ElementReflectanceBtoA", typeof(string)
                },
                {"ElementReflectanceBtoAPassFailStatus", typeof(string)}, {"PositionAndLength", typeof(string)}, {
                    "PositionAndLengthAtoB",
                    typeof(string)
                },
                {"PositionAndLengthBtoA", typeof(string)}, {"SectionLoss", typeof(string)}, {"SectionLossAtoB", typeof(string)}, {
                    "SectionLossBtoA",
                    typeof(string)
                },
                {"SectionAttenuation", typeof(string)}, {"SectionAttenuationPassFailStatus", typeof(string)}, {
                    "SectionAttenuationAtoB",
                    typeof(string)
                },
                {"SectionAttenuationAtoBPassFailStatus", typeof(string)}, {"SectionAttenuationBtoA", typeof(string)}, {
                    "SectionAttenuationBtoAPassFailStatus",
                    typeof(string)
                },
                {"Diagnostic", typeof(string)}, {"DiagnosticAtoB", typeof(string)}, {"DiagnosticBtoA", typeof(string)}, {
                    "MeasurementType",
                    typeof(string)
                },
                {"HiddenElementNumber", typeof(int)}, {"HiddenSectionNumber", typeof(int)}, {"ElementOrSectionNumber", typeof(int)}, {"SectionNumber", typeof(int)}, {"ElementOrSection", typeof(string)}, {
                    "HiddenElementBasicType", typeof(string)
                },
                {"TypeForCableView", typeof(string)}, {"SpanStatus", typeof(string)}, {
                    "ElementComment",
                    typeof(string)
                }
            };
        }
        /// <summary>
        /// Every key names a direction, AtoB or BtoA, so there is no plain form. The four element A
        /// and B number columns are int; losses, reflectances, positions and their verdicts are
        /// strings.
        /// </summary>
        private static Dictionary<string, Type> OlmElementsSummary()
        {
            return new Dictionary<string, Type>()
            {
                {
                    "ElementANumberAtoB", typeof(int)
                },
                {"ElementANumberBtoA", typeof(int)}, {"ElementBNumberAtoB", typeof(int)}, {
                    "ElementBNumberBtoA", typeof(int)
                },
                {"ElementALossAtoB", typeof(string)}, {"ElementALossAtoBPassFailStatus", typeof(string)}, {
                    "ElementALossBtoA",
                    typeof(string)
                },
                {"ElementALossBtoAPassFailStatus", typeof(string)}, {"ElementAReflectanceAtoB", typeof(string)}, {
                    "ElementAReflectanceAtoBPassFailStatus",
                    typeof(string)
                },
                {"ElementAReflectanceBtoA", typeof(string)}, {"ElementAReflectanceBtoAPassFailStatus", typeof(string)}, {
                    "ElementAPositionAtoB",
                    typeof(string)
                },
                {"ElementAPositionBtoA", typeof(string)}, {"ElementBLossAtoB", typeof(string)}, {
                    "ElementBLossAtoBPassFailStatus",
                    typeof(string)
                },
                {"ElementBLossBtoA", typeof(string)}, {"ElementBLossBtoAPassFailStatus", typeof(string)}, {
                    "ElementBReflectanceAtoB",
                    typeof(string)
                },
                {"ElementBReflectanceAtoBPassFailStatus", typeof(string)}, {"ElementBReflectanceBtoA", typeof(string)}, {
                    "ElementBReflectanceBtoAPassFailStatus",
                    typeof(string)
                },
                {"ElementBPositionAtoB", typeof(string)}, {"ElementBPositionBtoA", typeof(string)}
            };
        }
        /// <summary>
        /// 102 columns: UniqueID, a double Wavelength and five families (connector, reflectance,
        /// splice, coupler, coupler reflectance), each with ten numbered slots holding a fail value
        /// and a name (5 × 10 × 2 = 100). Slots run from 1 to 10, so an eleventh slot would need
        /// new keys in each family.
        /// </summary>
        private static Dictionary<string, Type> OlmCustomThresholds()
        {
            return new Dictionary<string, Type>()
            {
                {"UniqueID", typeof(string)}, {"Wavelength", typeof(double)}, {
                    "CustomConnector1LossFail",
                    typeof(string)
                },
                {"CustomConnector1Name", typeof(string)}, {"CustomConnector2LossFail", typeof(string)}, {
                    "CustomConnector2Name",
                    typeof(string)
                },
                {"CustomConnector3LossFail", typeof(string)}, {"CustomConnector3Name", typeof(string)}, {
                    "CustomConnector4LossFail",
                    typeof(string)
                },
                {"CustomConnector4Name", typeof(string)}, {"CustomConnector5LossFail", typeof(string)}, {
                    "CustomConnector5Name",
                    typeof(string)
                },
                {"CustomConnector6LossFail", typeof(string)}, {"CustomConnector6Name", typeof(string)}, {
                    "CustomConnector7LossFail",
                    typeof(string)
                },
                {"CustomConnector7Name", typeof(string)}, {"CustomConnector8LossFail", typeof(string)}, {
                    "CustomConnector8Name",
                    typeof(string)
                },
                {"CustomConnector9LossFail", typeof(string)}, {"CustomConnector9Name", typeof(string)}, {
                    "CustomConnector10LossFail",
                    typeof(string)
                },
                {"CustomConnector10Name", typeof(string)}, {"CustomReflectance1Fail", typeof(string)}, {
                    "CustomReflectance1Name",
                    typeof(string)
                },
                {"CustomReflectance2Fail", typeof(string)}, {"CustomReflectance2Name", typeof(string)}, {
                    "CustomReflectance3Fail",
                    typeof(string)
                },
                {"CustomReflectance3Name", typeof(string)}, {"CustomReflectance4Fail", typeof(string)}, {
                    "CustomReflectance4Name",
                    typeof(string)
                },
                {"CustomReflectance5Fail", typeof(string)}, {"CustomReflectance5Name", typeof(string)}, {
                    "CustomReflectance6Fail",
                    typeof(string)
                },
                {"CustomReflectance6Name", typeof(string)}, {"CustomReflectance7Fail", typeof(string)}, {
                    "CustomReflectance7Name",
                    typeof(string)
                },
                {"CustomReflectance8Fail", typeof(string)}, {"CustomReflectance8Name", typeof(string)}, {
                    "CustomReflectance9Fail",
                    typeof(string)
                },
                {"CustomReflectance9Name", typeof(string)}, {"CustomReflectance10Fail", typeof(string)}, {
                    "CustomReflectance10Name",
                    typeof(string)
                },
                {"CustomSplice1LossFail", typeof(string)}, {"CustomSplice1Name", typeof(string)}, {
                    "CustomSplice2LossFail",
                    typeof(string)
                },
                {"CustomSplice2Name", typeof(string)}, {"CustomSplice3LossFail", typeof(string)}, {
                    "CustomSplice3Name",
                    typeof(string)
                },
                {"CustomSplice4LossFail", typeof(string)}, {"CustomSplice4Name", typeof(string)}, {
                    "CustomSplice5LossFail",
                    typeof(string)
                },
                {"CustomSplice5Name", typeof(string)}, {"CustomSplice6LossFail", typeof(string)}, {
                    "CustomSplice6Name",
                    typeof(string)
                },
                {"CustomSplice7LossFail", typeof(string)}, {"CustomSplice7Name", typeof(string)}, {
                    "CustomSplice8LossFail",
                    typeof(string)
                },
                {"CustomSplice8Name", typeof(string)}, {"CustomSplice9LossFail", typeof(string)}, {
                    "CustomSplice9Name",
                    typeof(string)
                },
                {"CustomSplice10LossFail", typeof(string)}, {"CustomSplice10Name", typeof(string)}, {
                    "CustomCoupler1LossFail",
                    typeof(string)
                },
                {"CustomCoupler1Name", typeof(string)}, {"CustomCoupler2LossFail", typeof(string)}, {
                    "CustomCoupler2Name",
                    typeof(string)
                },
                {"CustomCoupler3LossFail", typeof(string)}, {"CustomCoupler3Name", typeof(string)}, {
                    "CustomCoupler4LossFail",
                    typeof(string)
                },
                {"CustomCoupler4Name", typeof(string)}, {"CustomCoupler5LossFail", typeof(string)}, {
                    "CustomCoupler5Name",
                    typeof(string)
                },
                {"CustomCoupler6LossFail", typeof(string)}, {"CustomCoupler6Name", typeof(string)}, {
                    "CustomCoupler7LossFail",
                    typeof(string)
                },
                {"CustomCoupler7Name", typeof(string)}, {"CustomCoupler8LossFail", typeof(string)}, {
                    "CustomCoupler8Name",
                    typeof(string)
                },
                {"CustomCoupler9LossFail", typeof(string)}, {"CustomCoupler9Name", typeof(string)}, {
                    "CustomCoupler10LossFail",
                    typeof(string)
                },
                {"CustomCoupler10Name", typeof(string)}, {"CustomCouplerReflectance1Fail", typeof(string)}, {
                    "CustomCouplerReflectance1Name",
                    typeof(string)
                },
                { "CustomCouplerReflectance2Fail", typeof(string)}, {"CustomCouplerReflectance2Name", typeof(string)}, {
                    "CustomCouplerReflectance3Fail",
                    typeof(string)
                },
                {"CustomCouplerReflectance3Name", typeof(string)}, {"CustomCouplerReflectance4Fail", typeof(string)}, {
                    "CustomCouplerReflectance4Name",
                    typeof(string)
                },
                {"CustomCouplerReflectance5Fail", typeof(string)}, {"CustomCouplerReflectance5Name", typeof(string)}, {
                    "CustomCouplerReflectance6Fail",
                    typeof(string)
                },
                {"CustomCouplerReflectance6Name", typeof(string)}, {"CustomCouplerReflectance7Fail", typeof(string)}, {
                    "CustomCouplerReflectance7Name",
                    typeof(string)
                },
                {"CustomCouplerReflectance8Fail", typeof(string)}, {"CustomCouplerReflectance8Name", typeof(string)}, {
                    "CustomCouplerReflectance9Fail",
                    typeof(string)
                },
                {"CustomCouplerReflectance9Name", typeof(string)}, {"CustomCouplerReflectance10Fail", typeof(string)}, {
                    "CustomCouplerReflectance10Name",
                    typeof(string)
                }
            };
        }
        /// <summary>
        /// Ten string columns for three splitter stages, each with a ratio, a loss and a verdict.
        /// The table has no UniqueID and its Wavelength is a string.
        /// </summary>
        private static Dictionary<string, Type> OlmFttx()
        {
            return new Dictionary<string, Type>
            {
                {"Wavelength", typeof(string)}, {"SplitterRatio1", typeof(string)},
                {"SplitterLoss1", typeof(string)}, {"SplitterLoss1PassFailStatus", typeof(string)}, {"SplitterRatio2", typeof(string)},
                {
                    "SplitterLoss2", typeof(string)
                },
                {"SplitterLoss2PassFailStatus", typeof(string)}, {"SplitterRatio3", typeof(string)}, {"SplitterLoss3", typeof(string)}, {"SplitterLoss3PassFailStatus", typeof(string)}
            };
        }
        /// <summary>
        /// Five string columns describing an MPO switch. MPOPortNumber is text, not int.
        /// </summary>
        private static Dictionary<string, Type> OlmMpoSwitchDetails()
        {
            return new Dictionary<string, Type>
            {
                {"Manufacturer", typeof(string)}, {"ProductNumber", typeof(string)},
                {"ProductName", typeof(string)}, {"SerialNumber", typeof(string)}, {"MPOPortNumber", typeof(string)}
            };
        }
        /// <summary>
        /// Registered as "iOLMLinkDefinition". Compared with OltsLinkDefinition it adds a custom
        /// element name and count and drops UniqueID; all counts are strings.
        /// </summary>
        private static Dictionary<string, Type> OlmLinkDefinitionDetails()
        {
            return new Dictionary<string, Type>
            {
                {"CustomElementName", typeof(string)}, {"FiberType", typeof(string)},
                {"NumberOfConnections", typeof(string)}, {"NumberOfCustomElements", typeof(string)},
                {
                    "NumberOfSplices", typeof(string)
                }
            };
        }
        /// <summary>
        /// Same three keys as OltsThresholdsStatus, with the standard's status picture typed
        /// System.Drawing Image.
        /// </summary>
        private static Dictionary<string, Type> OlmThresholdsStatus()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, {"ThresholdsStandardPassFailStatusImage", typeof(Image)},
                {
                    "ThresholdsStandardName", typeof(string)
                }
            };
        }

        /// <summary>
        /// Five string columns identical to OfmPowerTable, built separately and registered as
        /// "OTDRPowerTable".
        /// </summary>
        private static Dictionary<string, Type> OtdrPowerTable()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)}, {"Power", typeof(string)},
                {"PowerPassFail", typeof(string)}, {"Wavelength", typeof(string)}, {
                    "WavelengthWithPowerStandards", typeof(string)
                }
            };
        }

        /// <summary>
        /// Six string columns identical to OfmPowerThresholds: a maximum and a minimum power with
        /// their Apply columns.
        /// </summary>
        private static Dictionary<string, Type> OtdrPowerThresholds()
        {
            return new Dictionary<string, Type>
            {
                {"UniqueID", typeof(string)},
                {"Wavelength", typeof(string)}, {"MaxPower", typeof(string)}, {"MaxPowerApply", typeof(string)}, {
                    "MinPower", typeof(string)
                }, {"MinPowerApply", typeof(string)}
            };
        }
    }
}
