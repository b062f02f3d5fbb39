/*
 * Defines the string keys for report tables and their columns as constants, grouped into one
 * nested static class per table, plus a few shared fragments (direction tails, status suffix,
 * threshold words) that many column names are built from. Every member is a const string except
 * TablesWithWavelength, a static list that the static constructor seeds with three table names.
 * ReportUtility.GetPlugList reads that list and maps each table name to the first prefix constant
 * it starts with, returning the distinct prefixes. Values are compared character for character,
 * and StartsWith there is case-sensitive, so the case, spacing and underscores in every value
 * matter.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Common
{
    /// <summary>
    /// Each nested class groups related constants. Because a const value is compiled into every
    /// assembly that references it, changing a value here only reaches another assembly after that
    /// assembly is rebuilt. The static constructor and the TablesWithWavelength property are the
    /// only members that run code when the type is initialized.
    /// </summary>
    public static class ReportConstants
    {
        /// <summary>
        /// Stored as one-character strings rather than chars, so string-only overloads such as
        /// Replace(string, string) and plain concatenation accept them without conversion.
        /// </summary>
        public const string DOT = ".";
        /// <summary>
        /// Composite format for string.Format with two holes, where the second argument is wrapped
        /// in angle brackets. For example, Format(UNIQUE_ID_FORMAT, "A", "7") gives "A&lt;7&gt;".
        /// The angle brackets are literal text; a literal brace added to this format would have to
        /// be doubled as {{ or }}.
        /// </summary>
        public const string UNIQUE_ID_FORMAT = "{0}<{1}>";
        /// <summary>
        /// Together with the next constant, this lets a single quote be doubled:
        /// Replace(SINGLE_QUOTE, DOUBLE_SINGLE_QUOTE) turns it's into it''s. The replacement is a
        /// single pass, so input that already holds two adjacent quotes comes out with four.
        /// </summary>
        public const string SINGLE_QUOTE = "'";
        public const string DOUBLE_SINGLE_QUOTE = "''";

        /// <summary>
        /// Appending this to a base name rebuilds many status columns below. For example,
        /// CDTable.DISPERSION + SUFFIX_PASS_FAIL_STATUS is "DispersionPassFailStatus", which equals
        /// CDTable.DISPERSION_PASS_FAIL_STATUS. The placement is not uniform across groups:
        /// CDSummary puts the wavelength number after the suffix ("DispersionPassFailStatus1550").
        /// OlmSummary puts the direction after it ("LinkLengthPassFailStatusAtoB"), while
        /// OlmLinkDetails puts the direction before it ("LinkLengthAtoBPassFailStatus"). Any
        /// composed name therefore has to be checked against the literal it replaces.
        /// </summary>
        public const string SUFFIX_PASS_FAIL_STATUS = "PassFailStatus";
        /// <summary>
        /// Matches the tail of position columns such as OtdrEventTable.POSITION. In directed names
        /// the direction comes after it, as in OlmElementsSummary's "ElementAPositionAtoB" and
        /// OtdrEventTable's "PositionBtoA".
        /// </summary>
        public const string SUFFIX_POSITION = "Position";

        /// <summary>
        /// Direction tails appended to base names in many groups. For example,
        /// OtdrSummary.SPAN_LENGTH + A_TO_B gives "SpanLengthAtoB", which equals
        /// OtdrSummary.SPAN_LENGTH_A_TO_B. OLTS groups often use the shorter tails "AB"/"BA"
        /// instead ("LossAB", "OLTSLossBA"), and OltsTable mixes both styles. These two constants
        /// therefore do not rebuild every directional name in the file.
        /// </summary>
        public const string A_TO_B = "AtoB";
        public const string B_TO_A = "BtoA";

        /// <summary>
        /// Threshold columns without a direction end in one of these three words. For example,
        /// "SpliceLoss" + APPLY equals OtdrThresholds.SPLICE_LOSS_APPLY, and "SpanLength" + WARNING
        /// equals OtdrThresholds.SPAN_LENGTH_WARNING. With a direction the order differs by group:
        /// OtdrThresholds appends the direction after the word ("SpliceLossApplyAtoB"), while
        /// OlmThresholds inserts it before ("MaxLinkLossAtoBApply").
        /// </summary>
        public const string FAIL = "Fail";
        public const string WARNING = "Warning";
        public const string APPLY = "Apply";


        /// <summary>
        /// A public, mutable list shared by every caller in the process. The property initializer
        /// runs before the static constructor body, so the Add calls below always find a list.
        /// Because the setter is public, assigning null makes GetPlugList throw at its foreach, and
        /// assigning a new list drops the seeded names for every caller. Adding to the list while
        /// GetPlugList is enumerating it throws InvalidOperationException, because List&lt;T&gt;
        /// enumerators reject modification.
        /// </summary>
        public static List<string> TablesWithWavelength { get; set; } = new List<string>();

        /// <summary>
        /// Runs once, the first time a non-const static member of ReportConstants is used, for
        /// example when GetPlugList reads TablesWithWavelength. Reading a const does not trigger
        /// it, because const values are inlined. Each seeded literal equals a Tables constant
        /// (OTDR_SUMMARY, OLTS_TABLE, OLM_FT_TX), but the literals are written out, so changing a
        /// value in Tables leaves this list unchanged.
        /// </summary>
        static ReportConstants()
        {
            // The order of these Add calls has no effect on what GetPlugList returns, because it
            // collects into a set.
            TablesWithWavelength.Add("OTDRSummary");
            TablesWithWavelength.Add("OLTSTable");
            TablesWithWavelength.Add("iOLMFTTx");
        }

        /// <summary>
        /// A public nested class whose members are all static. It is not marked static, so it can
        /// be instantiated, but an instance holds no state. Its private constants serve both as the
        /// prefixes GetPlugList tests and as the values it returns.
        /// </summary>
        public class ReportUtility
        {

            /// <summary>
            /// None of these eight prefixes is itself a prefix of another. A table name can
            /// therefore start with at most one of them, and the order of the else-if chain in
            /// GetPlugList cannot change its result. OLM's value starts with a lowercase i, so a
            /// name such as "IOLMSummary" would match nothing.
            /// </summary>
            private const string OTDR = "OTDR";
            private const string CD = "CD";
            private const string PMD = "PMD";
            private const string OLTS = "OLTS";
            private const string POWER_METER = "PowerMeter";
            private const string FIP = "FIP";
            private const string OLM = "iOLM";
            private const string OFM = "OFM";

            /// <summary>
            /// Builds a new set on each call from the current contents of TablesWithWavelength, so
            /// later additions show up on the next call, and callers can change the returned set
            /// without affecting anyone else. Traced with the seeded list: "OTDRSummary" adds
            /// "OTDR", "OLTSTable" adds "OLTS" and "iOLMFTTx" adds "iOLM", giving {"OTDR", "OLTS",
            /// "iOLM"}. A name that matches no prefix is skipped, an empty list yields an empty
            /// set, and a null entry throws NullReferenceException at StartsWith.
            /// </summary>
            public static HashSet<string> GetPlugList()
            {
                // Using a set means several tables from one module still add that module once. For
                // example, adding "OTDREventTable" next to "OTDRSummary" still yields a single
                // "OTDR". HashSet enumeration order is unspecified, so the result carries no
                // ordering.
                HashSet<String> plugList = new HashSet<String>();
                foreach (string item in ReportConstants.TablesWithWavelength)
                {
                    // string.StartsWith(string) compares with the current culture and is
                    // case-sensitive. So Tables.OTDR_EVENTTABLE ("OTDREventTable") would match
                    // here if added to the list, but Tables.OTDR_EVENTS_SUMMARY
                    // ("OtdrEventsSummary") would fall through every branch and add nothing.
                    if (item.StartsWith(OTDR))
                    {
                        plugList.Add(OTDR);
                    }
                    else if (item.StartsWith(CD))
                    {
                        // Every CD value in Tables, such as "CDSummary" and "CDTable", starts with
                        // this prefix and would land here. "CustomIdentifiers" does not, because
                        // its second letter is lowercase.
                        plugList.Add(CD);
                    }
                    else if (item.StartsWith(PMD))
                    {
                        // Each PMD table value in Tables ("PMDSummary", "PMDThresholds",
                        // "PMDStatistics", "PMDGraph") begins with these three upper-case letters.
                        plugList.Add(PMD);
                    }
                    else if (item.StartsWith(OLTS))
                    {
                        // The seeded "OLTSTable" reaches this branch.
                        // Tables.OLTS_MF_NETWORK_APPLICATION_SUMMARY
                        // ("OltsMfNetworkApplicationSummary") would not, because it continues in
                        // lowercase after the O.
                        plugList.Add(OLTS);
                    }
                    else if (item.StartsWith(POWER_METER))
                    {
                        // The four power meter values in Tables, such as "PowerMeterTable", begin
                        // with this whole word, so each of them would match here.
                        plugList.Add(POWER_METER);
                    }
                    else if (item.StartsWith(FIP))
                    {
                        // "FIPSummary", "FIPTable" and the other upper-case FIP names match here.
                        // Tables.FIP_FIBER_SUMMARY is "FiberSummary", which does not start with
                        // "FIP", so it matches no branch and would add nothing.
                        plugList.Add(FIP);
                    }
                    else if (item.StartsWith(OLM))
                    {
                        // Reached by the seeded "iOLMFTTx" and by every iOLM value in Tables, all
                        // of which keep the lowercase i that this prefix requires.
                        plugList.Add(OLM);
                    }
                    else if (item.StartsWith(OFM))
                    {
                        // Every OFM value in Tables, from "OFMSummary" to "OFMElementsTable" and
                        // "OFMGraph", starts with these three letters and would match here.
                        plugList.Add(OFM);
                    }
                }
                // Returned even when empty. Only the eight private constants are ever added, so
                // the set never holds null or any other string.
                return plugList;
            }
        }

        // Module CD Columns Constant
        public static class CDGraph
        {
            /// <summary>
            /// Holds the same string as OtdrGraph.FROM_APPLICATION, OlmGraph.GRAPH_IMAGE,
            /// PmdGraph.GRAPH_IMAGE and OtdrGraphPerWavelength.GRAPH_FROM_APPLICATION. The member
            /// names differ, but all five resolve to "GraphFromApplication", so code that compares
            /// values cannot tell which group a value came from.
            /// </summary>
            public const String GRAPH_FROM_APPLICATION = "GraphFromApplication";
        }

        /// <summary>
        /// Wavelength-specific members end with the number, placed after any status word, as in
        /// DISPERSION_PASS_FAIL_STATUS_1550. The SECONDARY_WAVELENGTH_* members instead spell the
        /// wavelength as a word at the front and keep the status suffix at the end:
        /// "SecondaryWavelengthDispersion" + SUFFIX_PASS_FAIL_STATUS gives
        /// SECONDARY_WAVELENGTH_DISPERSION_PASS_FAIL_STATUS.
        /// </summary>
        public static class CDSummary
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string DISPERSION_1550 = "Dispersion1550";
            public const string DISPERSION_PASS_FAIL_STATUS_1550 = "DispersionPassFailStatus1550";
            public const string SLOPE_1550 = "Slope1550";
            public const string COEFFICIENT_1550 = "Coefficient1550";
            public const string COEFFICIENT_PASS_FAIL_STATUS_1550 = "CoefficientPassFailStatus1550";
            public const string MAX_DISPERSION = "MaxDispersion";
            public const string MAX_DISPERSION_PASS_FAIL_STATUS = "MaxDispersionPassFailStatus";
            public const string MEASURED_FIBER_LENGTH = "MeasuredFiberLength";
            public const string ACQUISITION_FROM = "AcquisitionFrom";
            public const string ACQUISITION_TO = "AcquisitionTo";
            public const string STEP = "Step";
            /// <summary>
            /// Here the value is "AveragingTime". CDTestParameters.AVERAGING_TIME is "Averaging
            /// time", with a space, so the two members share a name but are different strings and
            /// cannot stand in for each other.
            /// </summary>
            public const string AVERAGING_TIME = "AveragingTime";
            public const string RESULTS_FROM = "ResultsFrom";
            public const string RESULTS_TO = "ResultsTo";
            public const string FIBER_TYPE = "FiberType";
            public const string RGD_DATA_FIT = "RGDDataFit";
            public const string FIBER_LENGTH = "FiberLength";
            public const string LAMBDA_ZERO = "LambdaZero";
            public const string SLOPE = "Slope";
            /// <summary>
            /// These two values equal the MEASUREMENT_PASS_FAIL_STATUS and PASS_FAIL_STATUS_IMAGE
            /// members of FipSummary, OltsSummary, OtdrSummary, PmdSummary, PowerMeterSummary and
            /// OlmSummary. The same two column names therefore recur in every summary group.
            /// </summary>
            public const string MEASUREMENT_PASS_FAIL_STATUS = "MeasurementPassFailStatus";
            public const string PASS_FAIL_STATUS_IMAGE = "PassFailStatusImage";
            public const string SECONDARY_WAVELENGTH_DISPERSION = "SecondaryWavelengthDispersion";
            public const string SECONDARY_WAVELENGTH_DISPERSION_PASS_FAIL_STATUS = "SecondaryWavelengthDispersionPassFailStatus";
            public const string SECONDARY_WAVELENGTH_SLOPE = "SecondaryWavelengthSlope";
            public const string SECONDARY_WAVELENGTH_COEFFICIENT = "SecondaryWavelengthCoefficient";
            public const string SECONDARY_WAVELENGTH_COEFFICIENT_PASS_FAIL_STATUS = "SecondaryWavelengthCoefficientPassFailStatus";
            /// <summary>
            /// The member name says Minimum, but the value uses the short form "MinDispersion", in
            /// line with the Min* members of CDThresholds. The status member is this value plus
            /// SUFFIX_PASS_FAIL_STATUS.
            /// </summary>
            public const string MINIMUM_DISPERSION = "MinDispersion";
            public const string MINIMUM_DISPERSION_PASS_FAIL_STATUS = "MinDispersionPassFailStatus";
            public const string SECONDARY_WAVELENGTH = "SecondaryWavelength";
        }

        /// <summary>
        /// Each status value is its base value plus SUFFIX_PASS_FAIL_STATUS: "Slope" becomes
        /// "SlopePassFailStatus" and "CDWavelength" becomes "CDWavelengthPassFailStatus".
        /// CD_WAVELENGTH is the same string as CDTable.CD_WAVELENGTH.
        /// </summary>
        public static class CDSummaryLambdaZeroSlopes
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string WAVELENGTH = "Wavelength";
            public const string SLOPE = "Slope";
            public const string SLOPE_PASS_FAIL_STATUS = "SlopePassFailStatus";
            public const string CD_WAVELENGTH = "CDWavelength";
            public const string CD_WAVELENGTH_PASS_FAIL_STATUS = "CDWavelengthPassFailStatus";
        }
        /// <summary>
        /// String and string name the same type, so the mixed spelling in this group changes
        /// nothing. WAVELENGTH, ACQUISITION_WAVELENGTH and CD_WAVELENGTH are three distinct
        /// columns. The two status columns follow the SUFFIX_PASS_FAIL_STATUS rule.
        /// </summary>
        public static class CDTable
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const String DISPERSION = "Dispersion";
            public const String DISPERSION_PASS_FAIL_STATUS = "DispersionPassFailStatus";
            public const String DISPERSION_COEFFICIENT = "DispersionCoefficient";
            public const String DISPERSION_COEFFICIENT_PASS_FAIL_STATUS = "DispersionCoefficientPassFailStatus";
            public const String RGD = "RGD";
            public const String FITTED_RGD = "FittedRGD";
            public const String RGD_DEVIATION = "RGDDeviation";
            public const String TRUE_RGD = "TrueRGD";
            public const String USED = "Used";
            public const String ACQUISITION_WAVELENGTH = "AcquisitionWavelength";
            public const string CD_WAVELENGTH = "CDWavelength";
        }

        /// <summary>
        /// ACQFROM and ACQTO are "AcqFrom" and "AcqTo", while CDSummary uses "AcquisitionFrom" and
        /// "AcquisitionTo" for its matching members. Because values are compared exactly, each
        /// group must be read and written through its own constants.
        /// </summary>
        public static class CDTestParameters
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string ACQFROM = "AcqFrom";
            public const string ACQTO = "AcqTo";
            public const string STEP = "Step";
            public const string AVERAGING_TIME = "Averaging time";
        }

        /// <summary>
        /// Most limits come as an Apply/Fail pair built from a base plus ReportConstants.APPLY or
        /// FAIL; for example, "Dispersion1550" + APPLY equals DISPERSION_1550_APPLY. The lambda
        /// zero limits differ: each has a bare limit column (such as MIN_LAMBDA_ZERO_WAVELENGTH)
        /// plus an Apply column, and no Fail column. THRESHOLD_NAME has the same value as the
        /// THRESHOLD_NAME members of PmdThresholds, DynamicElementThresholds and
        /// OlmElementThreshold.
        /// </summary>
        public static class CDThresholds
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string DISPERSION_APPLY = "DispersionApply";
            public const string DISPERSION_FAIL = "DispersionFail";
            public const string MIN_DISPERSION_APPLY = "MinDispersionApply";
            public const string MIN_DISPERSION_FAIL = "MinDispersionFail";
            public const string DISPERSION_1550_APPLY = "Dispersion1550Apply";
            public const string DISPERSION_1550_FAIL = "Dispersion1550Fail";
            public const string DISPERSION_COEFFICIENT_1550_APPLY = "DispersionCoefficient1550Apply";
            public const string DISPERSION_COEFFICIENT_1550_FAIL = "DispersionCoefficient1550Fail";
            public const string SLOPE_APPLY = "SlopeApply";
            public const string SLOPE_FAIL = "SlopeFail";
            public const string SLOPE_COEFFICIENT_APPLY = "SlopeCoefficientApply";
            public const string SLOPE_COEFFICIENT_FAIL = "SlopeCoefficientFail";
            public const string THRESHOLD_NAME = "ThresholdName";
            public const string MIN_DISPERSION_1550_APPLY = "MinDispersion1550Apply";
            public const string MIN_DISPERSION_1550_FAIL = "MinDispersion1550Fail";
            public const string MIN_DISPERSION_COEFFICIENT_1550_APPLY = "MinDispersionCoefficient1550Apply";
            public const string MIN_DISPERSION_COEFFICIENT_1550_FAIL = "MinDispersionCoefficient1550Fail";
            public const string MAX_DISPERSION_SECONDARY_WAVELENGTH_APPLY = "MaxDispersionSecondaryWavelengthApply";
            public const string MAX_DISPERSION_SECONDARY_WAVELENGTH_FAIL = "MaxDispersionSecondaryWavelengthFail";
            public const string MAX_DISPERSION_COEFFICIENT_SECONDARY_WAVELENGTH_APPLY = "MaxDispersionCoefficientSecondaryWavelengthApply";
            public const string MAX_DISPERSION_COEFFICIENT_SECONDARY_WAVELENGTH_FAIL = "MaxDispersionCoefficientSecondaryWavelengthFail";
            public const string MIN_DISPERSION_SECONDARY_WAVELENGTH_APPLY = "MinDispersionSecondaryWavelengthApply";
            public const string MIN_DISPERSION_SECONDARY_WAVELENGTH_FAIL = "MinDispersionSecondaryWavelengthFail";
            public const string MIN_DISPERSION_COEFFICIENT_SECONDARY_WAVELENGTH_APPLY = "MinDispersionCoefficientSecondaryWavelengthApply";
            public const string MIN_DISPERSION_COEFFICIENT_SECONDARY_WAVELENGTH_FAIL = "MinDispersionCoefficientSecondaryWavelengthFail";
            public const string MIN_SLOPE_APPLY = "MinSlopeApply";
            public const string MIN_SLOPE_FAIL = "MinSlopeFail";
            public const string MIN_SLOPE_COEFFICIENT_APPLY = "MinSlopeCoefficientApply";
            public const string MIN_SLOPE_COEFFICIENT_FAIL = "MinSlopeCoefficientFail";
            public const string MIN_LAMBDA_ZERO_WAVELENGTH = "MinLambdaZeroWavelength";
            public const string MAX_LAMBDA_ZERO_WAVELENGTH = "MaxLambdaZeroWavelength";
            public const string MIN_LAMBDA_ZERO_WAVELENGTH_APPLY = "MinLambdaZeroWavelengthApply";
            public const string MAX_LAMBDA_ZERO_WAVELENGTH_APPLY = "MaxLambdaZeroWavelengthApply";
        }

        // Module common columns Constants
        public static class CustomIdentifiers
        {
            /// <summary>
            /// The 36 identifier members follow one pattern: "Identifier" + n + "Name" or "Value",
            /// optionally followed by A_TO_B or B_TO_A, for n from 1 to 6. For example, n = 4 with
            /// Value and B_TO_A gives "Identifier4ValueBtoA", equal to IDENTIFIER4_VALUE_B_TO_A.
            /// The undirected members share their values with JobProperties' first six identifier
            /// slots. UNIQUE_ID and MEASUREMENT_TYPE equal Identification's members of the same
            /// names.
            /// </summary>
            public const string UNIQUE_ID = "UniqueID";
            public const string MEASUREMENT_TYPE = "MeasurementType";
            public const string IDENTIFIER1_NAME = "Identifier1Name";
            public const string IDENTIFIER1_VALUE = "Identifier1Value";
            public const string IDENTIFIER1_NAME_A_TO_B = "Identifier1NameAtoB";
            public const string IDENTIFIER1_VALUE_A_TO_B = "Identifier1ValueAtoB";
            public const string IDENTIFIER1_NAME_B_TO_A = "Identifier1NameBtoA";
            public const string IDENTIFIER1_VALUE_B_TO_A = "Identifier1ValueBtoA";
            public const string IDENTIFIER2_NAME = "Identifier2Name";
            public const string IDENTIFIER2_VALUE = "Identifier2Value";
            public const string IDENTIFIER2_NAME_A_TO_B = "Identifier2NameAtoB";
            public const string IDENTIFIER2_VALUE_A_TO_B = "Identifier2ValueAtoB";
            public const string IDENTIFIER2_NAME_B_TO_A = "Identifier2NameBtoA";
            public const string IDENTIFIER2_VALUE_B_TO_A = "Identifier2ValueBtoA";
            public const string IDENTIFIER3_NAME = "Identifier3Name";
            public const string IDENTIFIER3_VALUE = "Identifier3Value";
            public const string IDENTIFIER3_NAME_A_TO_B = "Identifier3NameAtoB";
            public const string IDENTIFIER3_VALUE_A_TO_B = "Identifier3ValueAtoB";
            public const string IDENTIFIER3_NAME_B_TO_A = "Identifier3NameBtoA";
            public const string IDENTIFIER3_VALUE_B_TO_A = "Identifier3ValueBtoA";
            public const string IDENTIFIER4_NAME = "Identifier4Name";
            public const string IDENTIFIER4_VALUE = "Identifier4Value";
            public const string IDENTIFIER4_NAME_A_TO_B = "Identifier4NameAtoB";
            public const string IDENTIFIER4_VALUE_A_TO_B = "Identifier4ValueAtoB";
            public const string IDENTIFIER4_NAME_B_TO_A = "Identifier4NameBtoA";
            public const string IDENTIFIER4_VALUE_B_TO_A = "Identifier4ValueBtoA";
            public const string IDENTIFIER5_NAME = "Identifier5Name";
            public const string IDENTIFIER5_VALUE = "Identifier5Value";
            public const string IDENTIFIER5_NAME_A_TO_B = "Identifier5NameAtoB";
            public const string IDENTIFIER5_VALUE_A_TO_B = "Identifier5ValueAtoB";
            public const string IDENTIFIER5_NAME_B_TO_A = "Identifier5NameBtoA";
            public const string IDENTIFIER5_VALUE_B_TO_A = "Identifier5ValueBtoA";
            public const string IDENTIFIER6_NAME = "Identifier6Name";
            public const string IDENTIFIER6_VALUE = "Identifier6Value";
            public const string IDENTIFIER6_NAME_A_TO_B = "Identifier6NameAtoB";
            public const string IDENTIFIER6_VALUE_A_TO_B = "Identifier6ValueAtoB";
            public const string IDENTIFIER6_NAME_B_TO_A = "Identifier6NameBtoA";
            public const string IDENTIFIER6_VALUE_B_TO_A = "Identifier6ValueBtoA";

        }

        /// <summary>
        /// ISAPPLY is a single "IsApply" column. Other threshold groups instead join the Apply word
        /// to a named limit, as in "MaxLinkLossApply". UNIQUE_ID, WAVELENGTH, THRESHOLD_NAME and
        /// FAIL_VALUE have the same values as in OlmElementThreshold, which has neither
        /// HIDDEN_THRESHOLD_NAME nor CHECK_BIDIR_UNKNOWN_STATUS.
        /// </summary>
        public static class DynamicElementThresholds
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const string THRESHOLD_NAME = "ThresholdName";
            public const String ISAPPLY = "IsApply";
            public const string FAIL_VALUE = "FailValue";
            public const string HIDDEN_THRESHOLD_NAME = "HiddenThresholdName";
            public const string CHECK_BIDIR_UNKNOWN_STATUS = "CheckBidirUnknownStatus";
        }

        // Module Job Compliance Column Constants
        public static class ErrorDetail
        {
            /// <summary>
            /// Tables.JOB_COMPLIANCE_ERROR_DETAIL is "ErrorDetail", the same string as this class
            /// name. The extra spaces before some equals signs are alignment only and are not part
            /// of any value. TYPE here is "Type", the same string as OfmElementsTable.TYPE and
            /// OlmElementsSectionDetails.TYPE.
            /// </summary>
            public const string ITEM_DETAIL       = "ItemDetail";
            public const string TYPE              = "Type";
            public const string TOPIC             = "Topic";
            public const string AUTO_CORRECT_STATUS = "AutoCorrectStatus";
            public const string PARAMETERS        = "Parameters";
            public const string CURRENT_VALUE     = "CurrentValue";
            public const string EXPECTED_VALUE    = "ExpectedValue";
        }

        /// <summary>
        /// All three values repeat in FipTable; FipThresholds repeats only the criteria id and zone
        /// name. HIDDEN_FIBER_INDEX is "FiberIndex", without the "Hidden" prefix the other two
        /// values carry, and FipFiberSummary uses the same string. A test for a "Hidden" prefix on
        /// the value would therefore not catch this column.
        /// </summary>
        public static class FipCommonColumns
        {
            public const string HIDDEN_FIBER_INDEX = "FiberIndex";
            public const string HIDDEN_CRITERIA_ID = "HiddenCriteriaId";
            public const string HIDDEN_ZONE_NAME = "HiddenZoneName";
        }

        // FIP Module Column Constants
        public static class FipDiagnostics
        {
            /// <summary>
            /// The same string as OlmDiagnostics.DIAGNOSTICS and OtdrDiagnostics.DIAGNOSTICS. In
            /// contrast, OtdrElementsTable.ELEMENT_DIAGNOSTICS and
            /// OlmElementsSectionDetails.DIAGNOSTIC are the singular "Diagnostic", and
            /// OfmElementsTable.ELEMENT_DIAGNOSTICS is "ElementDiagnostics".
            /// </summary>
            public const string DIAGNOSTICS = "Diagnostics";
        }

        /// <summary>
        /// This group's table constant, Tables.FIP_FIBER_SUMMARY, is "FiberSummary". FIBER here is
        /// "Fiber", while FipTable.FIBER is "FIBER"; under default or ordinal comparison these are
        /// different strings. FIBER_PASS_FAIL_STATUS_IMAGE is the same string as
        /// FipSummary.FIBERSTATUSIMAGE.
        /// </summary>
        public static class FipFiberSummary
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string FIBER = "Fiber";
            public const string HIDDEN_FIBER_INDEX = "FiberIndex";
            public const string FIBER_IMAGE = "FiberImage";
            public const string FIBER_OVERLAY_IMAGE = "FiberOverlayImage";
            public const string FIBER_PASS_FAIL_STATUS = "FiberPassFailStatus";
            public const string FIBER_PASS_FAIL_STATUS_IMAGE = "FiberPassFailStatusImage";
        }

        /// <summary>
        /// GRAPH_IMAGE here is "GraphImage", whereas PmdGraph.GRAPH_IMAGE and OlmGraph.GRAPH_IMAGE
        /// are "GraphFromApplication"; the member name alone does not tell which string is meant.
        /// The two directed overlay values add the direction tail directly after
        /// "GraphOverlayImage".
        /// </summary>
        public static class FipGraph
        {
            public const String GRAPH_IMAGE = "GraphImage";
            public const string GRAPH_OVERLAY_IMAGE = "GraphOverlayImage";
            public const string GRAPH_OVERLAY_IMAGE_ATO_B = "GraphOverlayImageAtoB";
            public const string GRAPH_OVERLAY_IMAGE_BTO_A = "GraphOverlayImageBtoA";
        }
        /// <summary>
        /// Connector and fiber status columns come in undirected, AtoB and BtoA forms. The status
        /// values put "Measurement" before PassFailStatus
        /// ("ConnectorMeasurementPassFailStatusAtoB"), but the image values leave it out
        /// ("ConnectorPassFailStatusImageAtoB"). In both kinds the direction is the last fragment.
        /// MEASUREMENT_PASS_FAIL_STATUS and PASS_FAIL_STATUS_IMAGE are the plain summary-wide pair.
        /// </summary>
        public static class FipSummary
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string CONFIGURATION_NAME = "ConfigurationName";
            public const string CONNECTOR_TYPE = "ConnectorType";
            public const string FIBER_TYPE = "FiberType";
            public const string POLISHING_TYPE = "PolishingType";
            public const string CLADDING_DIAMETER = "CladdingDiameter";
            public const string FOCUS_LEVEL = "FocusLevel";
            public const string MEASUREMENT_PASS_FAIL_STATUS = "MeasurementPassFailStatus";
            public const string PASS_FAIL_STATUS_IMAGE = "PassFailStatusImage";
            public const string CONNECTORSTATUS_ATO_B = "ConnectorMeasurementPassFailStatusAtoB";
            public const string FIBERSTATUS_ATO_B = "FiberMeasurementPassFailStatusAtoB";
            public const string CONNECTORSTATUS_BTO_A = "ConnectorMeasurementPassFailStatusBtoA";
            public const string FIBERSTATUS_BTO_A = "FiberMeasurementPassFailStatusBtoA";
            public const string CONNECTORSTATUSIMAGE_ATO_B = "ConnectorPassFailStatusImageAtoB";
            public const string CONNECTORSTATUSIMAGE_BTO_A = "ConnectorPassFailStatusImageBtoA";
            public const string FIBERSTATUSIMAGE_ATO_B = "FiberPassFailStatusImageAtoB";
            public const string FIBERSTATUSIMAGE_BTO_A = "FiberPassFailStatusImageBtoA";
            public const string ANALYSISMODE = "AnalysisMode";
            public const string ANALYSISVERSION = "AnalysisVersion";
            public const string SOFTWARE_VERSION = "SoftwareVersion";
            public const string CONNECTORSTATUSIMAGE = "ConnectorPassFailStatusImage";
            public const string FIBERSTATUSIMAGE = "FiberPassFailStatusImage";
            public const string LAYOUT = "Layout";
            public const string KEY_ORIENTATION = "KeyOrientation";
            public const string INTERFACE = "Interface";
            /// <summary>
            /// The underscore is part of the value, so this column name is "APC_UPC" exactly.
            /// </summary>
            public const string APC_UPC = "APC_UPC";
        }

        /// <summary>
        /// Zone columns cover four zones (core, cladding, adhesive, contact) and two kinds
        /// (scratches, defects). Each zone and kind has a criteria, a count and a count status
        /// member. Each status value is the count value plus SUFFIX_PASS_FAIL_STATUS; for example,
        /// "CoreDefectsCount" + suffix gives "CoreDefectsCountPassFailStatus". The last three
        /// members repeat FipCommonColumns' values.
        /// </summary>
        public static class FipTable
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string MATERIAL = "Material";
            public const string CRITERIA_ID = "CriteriaId";
            public const string SCRATCHES_CRITERIA = "ScratchesCriteria";
            public const string SCRATCHES_COUNT = "ScratchesCount";
            public const string DEFECTS_CRITERIA = "DefectsCriteria";
            public const string DEFECTS_COUNT = "DefectsCount";
            public const string CORE_SCRATCHES_CRITERIA = "CoreScratchesCriteria";
            public const string CORE_DEFECTS_CRITERIA = "CoreDefectsCriteria";
            public const string CLADDING_SCRATCHES_CRITERIA = "CladdingScratchesCriteria";
            public const string CLADDING_DEFECTES_CRITERIA = "CladdingDefectsCriteria";
            public const string ADHESIVE_SCRATCHES_CRITERIA = "AdhesiveScratchesCriteria";
            public const string ADHESIVE_DEFECTS_CRITERIA = "AdhesiveDefectsCriteria";
            public const string CONTACT_DEFECTS_CRITERIA = "ContactDefectsCriteria";
            public const string CONTACT_SRATCHES_CRITERIA = "ContactScratchesCriteria";
            public const string CORE_SCRATCHES_COUNT = "CoreScratchesCount";
            public const string CORE_DEFECTS_COUNT = "CoreDefectsCount";
            public const string CLADDING_SCRATCHES_COUNT = "CladdingScratchesCount";
            public const string CLADDING_DEFECTS_COUNT = "CladdingDefectsCount";
            public const string CONTACT_SCRATCHES_COUNT = "ContactScratchesCount";
            public const string CONTACT_DEFECTS_COUNT = "ContactDefectsCount";
            public const string ADHESIVE_SCRATCHES_COUNT = "AdhesiveScratchesCount";
            public const string ADHESIVE_DEFECTS_COUNT = "AdhesiveDefectsCount";
            public const string CORE_SCRATCHES_COUNT_STATUS = "CoreScratchesCountPassFailStatus";
            public const string CLADDING_SCRATCHES_COUNT_STATUS = "CladdingScratchesCountPassFailStatus";
            public const string CONTACT_SCRATCHES_COUNT_STATUS = "ContactScratchesCountPassFailStatus";
            public const string ADHESIVE_SCRATCHES_COUNT_STATUS = "AdhesiveScratchesCountPassFailStatus";
            public const string CORE_DEFECTS_COUNT_STATUS = "CoreDefectsCountPassFailStatus";
            public const string CLADDING_DEFECTS_COUNT_STATUS = "CladdingDefectsCountPassFailStatus";
            public const string CONTACT_DEFECTS_COUNT_STATUS = "ContactDefectsCountPassFailStatus";
            public const string ADHESIVE_DEFECTS_COUNT_STATUS = "AdhesiveDefectsCountPassFailStatus";
            /// <summary>
            /// SCRATCHS_COUNT and SCRATHES_CRITERIA hold the same strings as SCRATCHES_COUNT and
            /// SCRATCHES_CRITERIA above, so either member of each pair names the same column.
            /// </summary>
            public const string SCRATCHS_COUNT = "ScratchesCount";
            public const string SCRATHES_CRITERIA = "ScratchesCriteria";
            public const string ZONE_NAME = "ZoneName";
            /// <summary>
            /// Follows the suffix rule from "ScratchesCount", giving
            /// "ScratchesCountPassFailStatus". DEFECTS_COUNT_STATUS below does the same with
            /// "DefectsCount".
            /// </summary>
            public const string SCRATCH_COUNT_STATUS = "ScratchesCountPassFailStatus";
            public const string DEFECTS_COUNT_STATUS = "DefectsCountPassFailStatus";
            public const string ZONE_DIAMETER = "ZoneDiameter";
            public const string SCRATCHES_PERCENTAGE = "ScratchesPercentage";
            public const string DEFECTS_PERCENTAGE = "DefectsPercentage";
            public const string FIBER = "FIBER";
            public const string ZONE_PASS_FAIL_STATUS_IMAGE = "ZonePassFailStatusImage";
            public const string HIDDEN_FIBER_INDEX = "FiberIndex";
            public const string HIDDEN_CRITERIA_ID = "HiddenCriteriaId";
            public const string HIDDEN_ZONE_NAME = "HiddenZoneName";

        }

        /// <summary>
        /// Each zone has a criteria column and a threshold column. Every threshold value ends in
        /// the singular "Threshold", whatever ending its member name has. The criteria values are
        /// the same strings as FipTable's, so one column name covers criteria in both groups.
        /// SCRATHES_CRITERIA equals SCRATCHES_CRITERIA.
        /// </summary>
        public static class FipThresholds
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string MATERIAL = "Material";
            public const string SCRATCHES_CRITERIA = "ScratchesCriteria";
            public const string SCRATCHES_THRESHOLD = "ScratchesThreshold";
            public const string DEFECTS_CRITERIA = "DefectsCriteria";
            public const string DEFECTS_THRESHOLD = "DefectsThreshold";
            public const string CORE_SCRATCHES_CRITERIA = "CoreScratchesCriteria";
            public const string CLADDING_SCRATCHES_CRITERIA = "CladdingScratchesCriteria";
            public const string ADHESIVE_SCRATCHES_CRITERIA = "AdhesiveScratchesCriteria";
            public const string CONTACT_SRATCHES_CRITERIA = "ContactScratchesCriteria";
            public const string CORE_SCRATCHES_THRESHOLDS = "CoreScratchesThreshold";
            public const string CLADDING_SCRATCHES_THRESHOLDS = "CladdingScratchesThreshold";
            public const string ADHESIVE_SCRATCHES_THRESHOLDS = "AdhesiveScratchesThreshold";
            public const string CONTACT_SRATCHES_THRESHOLDS = "ContactScratchesThreshold";
            public const string CORE_DEFECTS_CRITERIA = "CoreDefectsCriteria";
            public const string CORE_DEFECTS_THRESOLDS = "CoreDefectsThreshold";
            public const string CLADDING_DEFECTES_CRITERIA = "CladdingDefectsCriteria";
            public const string CLADDING_DEFECTS_THRESHOLDS = "CladdingDefectsThreshold";
            public const string CONTACT_DEFECTS_CRITERIA = "ContactDefectsCriteria";
            public const string CONTACT_DEFECTS_THRESHOLDS = "ContactDefectsThreshold";
            public const string ADHESIVE_DEFECTS_CRITERIA = "AdhesiveDefectsCriteria";
            public const string ADHESIVE_DEFECTS_THRESHOLDS = "AdhesiveDefectsThreshold";
            public const string SCRATHES_CRITERIA = "ScratchesCriteria";
            public const string ZONE_NAME = "ZoneName";
            public const string HIDDEN_CRITERIA_ID = "HiddenCriteriaId";
            public const string HIDDEN_ZONE_NAME = "HiddenZoneName";
        }

        /// <summary>
        /// A one-column group; its table name is Tables.GENERAL_SETTINGS, the same string as the
        /// class name.
        /// </summary>
        public static class GeneralSettings
        {
            public const String DISTANCE_UNIT = "DistanceUnit";
        }

        /// <summary>
        /// GLOBAL_STATUS + "Image" gives GLOBAL_STATUS_IMAGE, the same Image tail used by other
        /// status columns. The first value equals Tables.GLOBAL_STATUS, so one string names both
        /// the table and its first column.
        /// </summary>
        public static class GlobalStatus
        {
            public const String GLOBAL_STATUS = "GlobalStatus";
            public const String GLOBAL_STATUS_IMAGE = "GlobalStatusImage";

        }

        /// <summary>
        /// Many fields appear undirected and again with an AtoB or BtoA tail; the member names
        /// spell the tail ATO_B and BTO_A. For example, "Customer" + A_TO_B equals CUSTOMER_ATO_B.
        /// TEST_TYPE, the location unit details, SUBSET_ID, COLOR_ID and the file status columns
        /// have no directed form.
        /// </summary>
        public static class Identification
        {
            public const String UNIQUE_ID = "UniqueID";
            public const string FILE_NAME = "FileName";
            public const string FILE_NAME_ATO_B = "FileNameAtoB";
            public const string FILE_NAME_BTO_A = "FileNameBtoA";
            public const String TEST_DATE = "TestDate";
            public const String TEST_DATE_ATO_B = "TestDateAtoB";
            public const String TEST_DATE_BTO_A = "TestDateBtoA";
            public const String TEST_TIME = "TestTime";
            public const string TEST_TYPE = "TestType";
            public const string TEST_TIME_ATO_B = "TestTimeAtoB";
            public const string TEST_TIME_BTO_A = "TestTimeBtoA";
            public const string JOB_ID = "JobID";
            public const string JOB_ID_ATO_B = "JobIDAtoB";
            public const string JOB_ID_BTO_A = "JobIDBtoA";
            public const String CUSTOMER = "Customer";
            public const String CUSTOMER_ATO_B = "CustomerAtoB";
            public const String CUSTOMER_BTO_A = "CustomerBtoA";
            public const String COMPANY = "Company";
            public const String COMPANY_ATO_B = "CompanyAtoB";
            public const String COMPANY_BTO_A = "CompanyBtoA";
            /// <summary>
            /// Operator and location values keep their own A or B letter before the direction tail,
            /// which gives doubled letters such as "OperatorAAtoB" and "OperatorBBtoA"; the tail is
            /// always the last four characters.
            /// </summary>
            public const String OPERATOR_A = "OperatorA";
            public const String OPERATOR_A_ATO_B = "OperatorAAtoB";
            public const String OPERATOR_A_BTO_A = "OperatorABtoA";
            public const String OPERATOR_B = "OperatorB";
            public const String OPERATOR_B_ATO_B = "OperatorBAtoB";
            public const String OPERATOR_B_BTO_A = "OperatorBBtoA";
            public const String CABLE_ID = "CableID";
            public const String CABLE_ID_ATO_B = "CableIDAtoB";
            public const String CABLE_ID_BTO_A = "CableIDBtoA";
            public const String FIBER_ID = "FiberID";
            public const String FIBER_ID_ATO_B = "FiberIDAtoB";
            public const String FIBER_ID_BTO_A = "FiberIDBtoA";
            public const string LOCATION_A = "LocationA";
            public const string LOCATION_A_ATO_B = "LocationAAtoB";
            public const string LOCATION_A_BTO_A = "LocationABtoA";
            public const string LOCATION_B = "LocationB";
            public const string LOCATION_B_ATO_B = "LocationBAtoB";
            public const string LOCATION_B_BTO_A = "LocationBBtoA";
            public const string COMMENTS = "Comments";
            public const string COMMENTS_ATO_B = "CommentsAtoB";
            public const string COMMENTS_BTO_A = "CommentsBtoA";
            public const String LOCATION_A_UNIT_MODEL = "LocationAUnitModel";
            public const String LOCATION_A_UNIT_SERIAL_NUMBER = "LocationAUnitSerialNumber";
            public const String LOCATION_A_CALIBRATION_DATE = "LocationACalibrationDate";
            public const String LOCATION_B_UNIT_MODEL = "LocationBUnitModel";
            public const String LOCATION_B_UNIT_SERIAL_NUMBER = "LocationBUnitSerialNumber";
            public const String LOCATION_B_CALIBRATION_DATE = "LocationBCalibrationDate";
            public const String OLT = "OLT";
            public const String ONT = "ONT";
            public const string SUBSET_ID = "SubsetID";
            public const string COLOR_ID = "ColorID";
            public const string CABLE_MANUFACTURER = "CableManufacturer";
            public const string REASON = "Reason";
            public const string INDENTIFIERS = "Indentifiers";// this contant used dynamically no need to change.
            public const string IDENTIFIERS = "Identifiers";
            public const string FILE_TYPE = "FileType";
            /// <summary>
            /// These two values equal OlmSummary.FILE_PASS_FAIL_STATUS and
            /// OlmSummary.FILE_PASS_FAIL_STATUS_IMAGE. MEASUREMENT_PASS_FAIL_STATUS below equals
            /// the member of that name in the summary groups.
            /// </summary>
            public const string FILE_PASS_FAIL_STATUS = "FilePassFailStatus";
            public const string FILE_PASS_FAIL_STATUS_IMAGE = "FilePassFailStatusImage";
            public const string MEASUREMENT_TYPE = "MeasurementType";
            public const String MEASUREMENT_PASS_FAIL_STATUS = "MeasurementPassFailStatus";
            public const String DIRECTION = "Direction";
            public const string GENERATED_ON = "GeneratedOn";
            public const string NUMBER_OF_FIBER = "NumberOfFiber";
            public const string FIBER_TYPE = "FiberType";
            public const string LABEL = "Label";
            public const string VALUE = "Value";
            public const string APPLICATION_SOFTWARE_VERSION = "ApplicationSoftwareVersion";
            public const string GOOGLE_FILE_NAME = "GoogleFileName";
            /// <summary>
            /// The directed forms follow the general rule, "GoogleFileName" + A_TO_B, even though
            /// these member names join the tail without an underscore.
            /// </summary>
            public const string GOOGLE_FILE_NAMEATOB = "GoogleFileNameAtoB";
            public const string GOOGLE_FILE_NAMEBTOA = "GoogleFileNameBtoA";
            public const string GEO_LOCATION = "GeoLocation";
            public const string GEO_LOCATION_HYPERLINK = "GeoLocationHyperLink";
            public const string MEASUREMENT_INDEX = "MeasurementIndex";
        }

        /// <summary>
        /// UNIQUE_ID and MATCH_ID have the same values as in JobProperties and MatchedFilesDetails.
        /// In both predefined values "Predefined" comes first, though the member names put it
        /// second: JOB_PREDEFINED_COMMENTS is "PredefinedJobComments".
        /// </summary>
        public static class JobComments
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string MATCH_ID = "MatchID";
            public const string JOB_USER_COMMENTS = "JobUserComments";
            public const string JOB_PREDEFINED_COMMENTS = "PredefinedJobComments";
            public const string TEST_USER_COMMENTS = "TestUserComments";
            public const string TEST_PREDEFINED_COMMENTS = "PredefinedTestComments";
        }

        /// <summary>
        /// The table names for this group and for ErrorDetail are separate constants,
        /// Tables.JOB_COMPLIANCE and Tables.JOB_COMPLIANCE_ERROR_DETAIL. The spaces before the
        /// equals signs are alignment only.
        /// </summary>
        public static class JobCompliance
        {
            public const string TEMPLATE_NAME   = "TemplateName";
            public const string GENERATION_DATE = "GenerationDate";
            public const string ERROR_COUNT     = "ErrorCount";
        }

        /// <summary>
        /// Identifier slots run from 1 to 10 as "Identifier" + n + "Name" or "Value"; for example,
        /// n = 10 gives "Identifier10Name". Slots 1 to 6 use the same strings as CustomIdentifiers'
        /// undirected members, while slots 7 to 10 appear only here, and none of the slots has a
        /// direction tail.
        /// </summary>
        public static class JobProperties
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string MATCH_ID = "MatchID";

            public const string LOCATION_A = "LocationA";
            public const string LOCATION_B = "LocationB";
            public const string DUE_DATE = "DueDate";
            public const string IDENTIFIER1_NAME = "Identifier1Name";
            public const string IDENTIFIER1_VALUE = "Identifier1Value";
            public const string IDENTIFIER2_NAME = "Identifier2Name";
            public const string IDENTIFIER2_VALUE = "Identifier2Value";
            public const string IDENTIFIER3_NAME = "Identifier3Name";
            public const string IDENTIFIER3_VALUE = "Identifier3Value";
            public const string IDENTIFIER4_NAME = "Identifier4Name";
            public const string IDENTIFIER4_VALUE = "Identifier4Value";
            public const string IDENTIFIER5_NAME = "Identifier5Name";
            public const string IDENTIFIER5_VALUE = "Identifier5Value";
            public const string IDENTIFIER6_NAME = "Identifier6Name";
            public const string IDENTIFIER6_VALUE = "Identifier6Value";
            public const string IDENTIFIER7_NAME = "Identifier7Name";
            public const string IDENTIFIER7_VALUE = "Identifier7Value";
            public const string IDENTIFIER8_NAME = "Identifier8Name";
            public const string IDENTIFIER8_VALUE = "Identifier8Value";
            public const string IDENTIFIER9_NAME = "Identifier9Name";
            public const string IDENTIFIER9_VALUE = "Identifier9Value";
            public const string IDENTIFIER10_NAME = "Identifier10Name";
            public const string IDENTIFIER10_VALUE = "Identifier10Value";
        }

        /// <summary>
        /// DIRECTION, WAVELENGTH, MEASUREMENT_TYPE and NUMBEROFFIBER are the same strings as the
        /// matching members of Identification and other groups: "Direction", "Wavelength",
        /// "MeasurementType" and "NumberOfFiber". MEASUREMENT_ID and MEASUREMENT_ORDER are distinct
        /// from Identification.MEASUREMENT_INDEX.
        /// </summary>
        public static class MatchedFilesDetails
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string MATCH_ID = "MatchID";
            public const string MEASUREMENT_ID = "MeasurementID";
            public const string MEASUREMENT_ORDER = "MeasurementOrder";
            public const string IDENTIFIER = "Identifier";
            public const string WAVELENGTH = "Wavelength";
            public const string FULL_FILE_NAME = "FullFileName";
            public const string MEASUREMENT_TYPE = "MeasurementType";
            public const string DIRECTION = "Direction";
            public const string NUMBEROFFIBER = "NumberOfFiber";
        }

        /// <summary>
        /// The table constant Tables.OLTS_MF_NETWORK_APPLICATION_SUMMARY is
        /// "OltsMfNetworkApplicationSummary", which differs from this class name. Because it starts
        /// with "Olts" rather than "OLTS", GetPlugList would skip it.
        /// </summary>
        public static class NetworkApplicationSummary
        {
            public const string STANDARD_NAME = "StandardName";
            public const string STANDARD_STATUS = "StandardStatus";
        }


        // OFM Module Column Constants
        public static class OfmElementsTable
        {
            /// <summary>
            /// Pass/fail columns here end in "PassFail" rather than SUFFIX_PASS_FAIL_STATUS, so
            /// "Loss" + suffix gives a string that is not LOSS_PASS_FAIL. HIDDEN_ELEMENT_NUMBER_OFM
            /// ("HiddenElementNumberOfm") differs from the "HiddenElementNumber" used by
            /// OtdrElementsTable and OlmElementsSectionDetails. ELEMENT_MODIFIED_BY_USER and
            /// SPAN_STATUS are the same strings as in those two groups.
            /// </summary>
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const String DIRECTION = "Direction";
            public const String ELEMENT_NUMBER = "ElementNumber";
            public const String TYPE = "Type";
            public const String POSITION = "Position";
            public const String LOSS = "Loss";
            public const String LOSS_PASS_FAIL = "LossPassFail";
            public const String REFLECTANCE = "Reflectance";
            public const String REFLECTANCE_PASS_FAIL = "ReflectancePassFail";
            public const String ELEMENT_PASS_FAIL = "ElementPassFail";
            public const String ELEMENT_MODIFIED_BY_USER = "ElementModifiedByUser";
            public const String ELEMENT_DIAGNOSTICS = "ElementDiagnostics";
            public const String SPAN_STATUS = "SpanStatus";
            public const String HIDDEN_ELEMENT_NUMBER_OFM = "HiddenElementNumberOfm";
            public const string ELEMENT_PASS_FAIL_IMAGE = "ElementPassFailImage";
        }

        /// <summary>
        /// LINK_VIEW is the only column besides UNIQUE_ID. The table constant is Tables.OFM_GRAPH
        /// ("OFMGraph").
        /// </summary>
        public static class OfmGraph
        {
            public const String UNIQUE_ID = "UniqueID";
            public const string LINK_VIEW = "LinkView";
        }

        /// <summary>
        /// The five values are identical to OtdrPowerTable's, and OfmPowerThresholds likewise
        /// repeats OtdrPowerThresholds. The power pass/fail column ends in "PassFail", not
        /// SUFFIX_PASS_FAIL_STATUS.
        /// </summary>
        public static class OfmPowerTable
        {
            public const String UNIQUE_ID = "UniqueID";
            public const string POWER = "Power";
            public const String POWER_PASS_FAIL = "PowerPassFail";
            public const String WAVELENGTH = "Wavelength";
            public const String WAVELENGTH_WITH_POWER_STANDARDS = "WavelengthWithPowerStandards";
        }

        /// <summary>
        /// Each limit column has an Apply partner made with ReportConstants.APPLY; for example,
        /// "MaxPower" + APPLY equals MAX_POWER_APPLY. There are no Fail columns in this group.
        /// </summary>
        public static class OfmPowerThresholds
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const string MAX_POWER = "MaxPower";
            public const String MAX_POWER_APPLY = "MaxPowerApply";
            public const string MIN_POWER = "MinPower";
            public const String MIN_POWER_APPLY = "MinPowerApply";
        }

        /// <summary>
        /// BACKSCATTER here is the upper-case "BACKSCATTER", while OtdrSummary.BACKSCATTER and
        /// OlmSummary.BACKSCATTER are "Backscatter"; the two compare unequal under case-sensitive
        /// comparison. PASS_FAIL_STATUS is the bare "PassFailStatus", the same string as
        /// ReportConstants.SUFFIX_PASS_FAIL_STATUS. The count columns have no status partner.
        /// </summary>
        public static class OfmSummary
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTHS = "Wavelengths";
            public const String IOR = "IOR";
            public const string BACKSCATTER = "BACKSCATTER";
            public const string TESTFUNCTION = "TestFunction";
            public const String ACQUISITION_STATUS = "AcquisitionStatus";
            public const string LAUNCH_FIBER_LENGTH = "LaunchFiberLength";
            public const String RECEIVE_FIBER_LENGTH = "ReceiveFiberLength";
            public const string PASS_FAIL_STATUS = "PassFailStatus";
            public const string PASS_FAIL_STATUS_IMAGE =  "PassFailStatusImage";
            public const string SPECIALIZED_TEST = "SpecializedTest";
            public const string NUMBER_OF_FAILED_SPLICES = "NumberOfFailedSplices";
            public const string NUMBER_OF_FAILED_CONNECTORS = "NumberOfFailedConnectors";
            public const string NUMBER_OF_MACRO_BENDS = "NumberOfMacrobends";
            public const string NUMBER_OF_SPLICES = "NumberOfSplices";
            public const string NUMBER_OF_CONNECTORS = "NumberOfConnectors";


        }

        /// <summary>
        /// Each measured value has a "PassFail" partner, for example "Orl" + "PassFail" gives
        /// ORL_PASS_FAIL. ORL is spelled "Orl" in this group but "ORL" in OtdrLinkDetails and
        /// OlmLinkDetails ("LinkORL"). DEMARCATION_LOSS_AT_LENGTH has no pass/fail column.
        /// </summary>
        public static class OfmTable
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String LENGTH = "Length";
            public const String LENGTH_PASS_FAIL = "LengthPassFail";
            public const String WAVELENGTH = "Wavelength";
            public const String LOSS = "Loss";
            public const String LOSS_PASS_FAIL = "LossPassFail";
            public const String ORL = "Orl";
            public const String ORL_PASS_FAIL = "OrlPassFail";
            public const String DEMARCATION_LOSS = "DemarcationLoss";
            public const String DEMARCATION_LOSS_PASS_FAIL = "DemarcationLossPassFail";
            public const String DEMARCATION_LOSS_AT_LENGTH = "DemarcationLossAtLength";
        }

        /// <summary>
        /// The min/max link limits each pair with an Apply column made with ReportConstants.APPLY,
        /// for example "MinLinkLength" + APPLY. The splice, connector and demarcation limits have
        /// no Apply partner. ALLOW_DEMARCATION and ALLOW_LINK_DEMARCATION are separate columns with
        /// different values.
        /// </summary>
        public static class OfmThresholds
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String MAX_LINK_LOSS = "MaxLinkLoss";
            public const String MAX_LINK_LOSS_APPLY = "MaxLinkLossApply";
            public const String MIN_LINK_LOSS = "MinLinkLoss";
            public const String MIN_LINK_LOSS_APPLY = "MinLinkLossApply";
            public const String MAX_LINK_LENGTH = "MaxLinkLength";
            public const String MAX_LINK_LENGTH_APPLY = "MaxLinkLengthApply";
            public const String MIN_LINK_LENGTH = "MinLinkLength";
            public const String MIN_LINK_LENGTH_APPLY = "MinLinkLengthApply";
            public const String MAX_LINK_ORL = "MaxLinkOrl";
            public const String MAX_LINK_ORL_APPLY = "MaxLinkOrlApply";
            public const String MAX_SPLICE_LOSS = "MaxSpliceLoss";
            public const String MAX_CONNECTOR_LOSS = "MaxConnectorLoss";
            public const String MAX_CONNECTOR_REFLECTANCE = "MaxConnectorReflectance";
            public const String ALLOW_DEMARCATION = "AllowDemarcation";
            public const String DEMARCATION_LENGTH = "DemarcationLength";
            public const String DEMARCATION_LOSS_MAXIMUM = "DemarcationLossMaximum";
            public const string ALLOW_LINK_DEMARCATION = "AllowLinkDemarcation";
            public const string PASS_FAIL_CRITERIA = "PassFailCriteria";
        }

        // Module iOLM Column Constants

        public static class OlmCustomThresholds
        {
            /// <summary>
            /// Five kinds of custom element (splice, connector, reflectance, coupler and coupler
            /// reflectance) each get ten numbered slots with a Name column and a limit column, 100
            /// members besides UNIQUE_ID and WAVELENGTH. Each value is "Custom" + kind + n + "Name"
            /// or the limit word. Splice, connector and coupler use "LossFail"; the two reflectance
            /// kinds use "Fail". For coupler reflectance slot 7 that gives
            /// "CustomCouplerReflectance7Fail".
            /// </summary>
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const String CUSTOM_SPLICE1_NAME = "CustomSplice1Name";
            public const String CUSTOM_SPLICE2_NAME = "CustomSplice2Name";
            public const String CUSTOM_SPLICE3_NAME = "CustomSplice3Name";
            public const String CUSTOM_SPLICE4_NAME = "CustomSplice4Name";
            public const String CUSTOM_SPLICE5_NAME = "CustomSplice5Name";
            public const String CUSTOM_SPLICE6_NAME = "CustomSplice6Name";
            public const String CUSTOM_SPLICE7_NAME = "CustomSplice7Name";
            public const String CUSTOM_SPLICE8_NAME = "CustomSplice8Name";
            public const String CUSTOM_SPLICE9_NAME = "CustomSplice9Name";
            public const String CUSTOM_SPLICE10_NAME = "CustomSplice10Name";
            /// <summary>
            /// The slot number sits right after the kind, so
            /// "CustomSplice10LossFail".StartsWith("CustomSplice1") is true. A prefix match on slot
            /// 1 would therefore also catch slot 10; only a whole-string comparison tells them
            /// apart.
            /// </summary>
            public const String CUSTOM_SPLICE1_LOSS_FAIL = "CustomSplice1LossFail";
            public const String CUSTOM_SPLICE2_LOSS_FAIL = "CustomSplice2LossFail";
            public const String CUSTOM_SPLICE3_LOSS_FAIL = "CustomSplice3LossFail";
            public const String CUSTOM_SPLICE4_LOSS_FAIL = "CustomSplice4LossFail";
            public const String CUSTOM_SPLICE5_LOSS_FAIL = "CustomSplice5LossFail";
            public const String CUSTOM_SPLICE6_LOSS_FAIL = "CustomSplice6LossFail";
            public const String CUSTOM_SPLICE7_LOSS_FAIL = "CustomSplice7LossFail";
            public const String CUSTOM_SPLICE8_LOSS_FAIL = "CustomSplice8LossFail";
            public const String CUSTOM_SPLICE9_LOSS_FAIL = "CustomSplice9LossFail";
            public const String CUSTOM_SPLICE10_LOSS_FAIL = "CustomSplice10LossFail";

            public const String CUSTOM_CONNECTOR1_NAME = "CustomConnector1Name";
            public const String CUSTOM_CONNECTOR2_NAME = "CustomConnector2Name";
            public const String CUSTOM_CONNECTOR3_NAME = "CustomConnector3Name";
            public const String CUSTOM_CONNECTOR4_NAME = "CustomConnector4Name";
            public const String CUSTOM_CONNECTOR5_NAME = "CustomConnector5Name";
            public const String CUSTOM_CONNECTOR6_NAME = "CustomConnector6Name";
            public const String CUSTOM_CONNECTOR7_NAME = "CustomConnector7Name";
            public const String CUSTOM_CONNECTOR8_NAME = "CustomConnector8Name";
            public const String CUSTOM_CONNECTOR9_NAME = "CustomConnector9Name";
            public const String CUSTOM_CONNECTOR10_NAME = "CustomConnector10Name";
            public const String CUSTOM_CONNECTOR1_LOSS_FAIL = "CustomConnector1LossFail";
            public const String CUSTOM_CONNECTOR2_LOSS_FAIL = "CustomConnector2LossFail";
            public const String CUSTOM_CONNECTOR3_LOSS_FAIL = "CustomConnector3LossFail";
            public const String CUSTOM_CONNECTOR4_LOSS_FAIL = "CustomConnector4LossFail";
            public const String CUSTOM_CONNECTOR5_LOSS_FAIL = "CustomConnector5LossFail";
            public const String CUSTOM_CONNECTOR6_LOSS_FAIL = "CustomConnector6LossFail";
            public const String CUSTOM_CONNECTOR7_LOSS_FAIL = "CustomConnector7LossFail";
            public const String CUSTOM_CONNECTOR8_LOSS_FAIL = "CustomConnector8LossFail";
            public const String CUSTOM_CONNECTOR9_LOSS_FAIL = "CustomConnector9LossFail";
            public const String CUSTOM_CONNECTOR10_LOSS_FAIL = "CustomConnector10LossFail";

            public const String CUSTOM_REFLECTANCE1_NAME = "CustomReflectance1Name";
            public const String CUSTOM_REFLECTANCE2_NAME = "CustomReflectance2Name";
            public const String CUSTOM_REFLECTANCE3_NAME = "CustomReflectance3Name";
            public const String CUSTOM_REFLECTANCE4_NAME = "CustomReflectance4Name";
            public const String CUSTOM_REFLECTANCE5_NAME = "CustomReflectance5Name";
            public const String CUSTOM_REFLECTANCE6_NAME = "CustomReflectance6Name";
            public const String CUSTOM_REFLECTANCE7_NAME = "CustomReflectance7Name";
            public const String CUSTOM_REFLECTANCE8_NAME = "CustomReflectance8Name";
            public const String CUSTOM_REFLECTANCE9_NAME = "CustomReflectance9Name";
            public const String CUSTOM_REFLECTANCE10_NAME = "CustomReflectance10Name";
            public const String CUSTOM_REFLECTANCE1_FAIL = "CustomReflectance1Fail";
            public const String CUSTOM_REFLECTANCE2_FAIL = "CustomReflectance2Fail";
            public const String CUSTOM_REFLECTANCE3_FAIL = "CustomReflectance3Fail";
            public const String CUSTOM_REFLECTANCE4_FAIL = "CustomReflectance4Fail";
            public const String CUSTOM_REFLECTANCE5_FAIL = "CustomReflectance5Fail";
            public const String CUSTOM_REFLECTANCE6_FAIL = "CustomReflectance6Fail";
            public const String CUSTOM_REFLECTANCE7_FAIL = "CustomReflectance7Fail";
            public const String CUSTOM_REFLECTANCE8_FAIL = "CustomReflectance8Fail";
            public const String CUSTOM_REFLECTANCE9_FAIL = "CustomReflectance9Fail";
            public const String CUSTOM_REFLECTANCE10_FAIL = "CustomReflectance10Fail";


            public const String CUSTOM_COUPLER1_NAME = "CustomCoupler1Name";
            public const String CUSTOM_COUPLER2_NAME = "CustomCoupler2Name";
            public const String CUSTOM_COUPLER3_NAME = "CustomCoupler3Name";
            public const String CUSTOM_COUPLER4_NAME = "CustomCoupler4Name";
            public const String CUSTOM_COUPLER5_NAME = "CustomCoupler5Name";
            public const String CUSTOM_COUPLER6_NAME = "CustomCoupler6Name";
            public const String CUSTOM_COUPLER7_NAME = "CustomCoupler7Name";
            public const String CUSTOM_COUPLER8_NAME = "CustomCoupler8Name";
            public const String CUSTOM_COUPLER9_NAME = "CustomCoupler9Name";
            public const String CUSTOM_COUPLER10_NAME = "CustomCoupler10Name";


            public const String CUSTOM_COUPLER1_LOSS_FAIL = "CustomCoupler1LossFail";
            public const String CUSTOM_COUPLER2_LOSS_FAIL = "CustomCoupler2LossFail";
            public const String CUSTOM_COUPLER3_LOSS_FAIL = "CustomCoupler3LossFail";
            public const String CUSTOM_COUPLER4_LOSS_FAIL = "CustomCoupler4LossFail";
            public const String CUSTOM_COUPLER5_LOSS_FAIL = "CustomCoupler5LossFail";
            public const String CUSTOM_COUPLER6_LOSS_FAIL = "CustomCoupler6LossFail";
            public const String CUSTOM_COUPLER7_LOSS_FAIL = "CustomCoupler7LossFail";
            public const String CUSTOM_COUPLER8_LOSS_FAIL = "CustomCoupler8LossFail";
            public const String CUSTOM_COUPLER9_LOSS_FAIL = "CustomCoupler9LossFail";
            public const String CUSTOM_COUPLER10_LOSS_FAIL = "CustomCoupler10LossFail";

            public const String CUSTOM_COUPLER_REFLECTANCE1_NAME = "CustomCouplerReflectance1Name";
            public const String CUSTOM_COUPLER_REFLECTANCE2_NAME = "CustomCouplerReflectance2Name";
            public const String CUSTOM_COUPLER_REFLECTANCE3_NAME = "CustomCouplerReflectance3Name";
            public const String CUSTOM_COUPLER_REFLECTANCE4_NAME = "CustomCouplerReflectance4Name";
            public const String CUSTOM_COUPLER_REFLECTANCE5_NAME = "CustomCouplerReflectance5Name";
            public const String CUSTOM_COUPLER_REFLECTANCE6_NAME = "CustomCouplerReflectance6Name";
            public const String CUSTOM_COUPLER_REFLECTANCE7_NAME = "CustomCouplerReflectance7Name";
            public const String CUSTOM_COUPLER_REFLECTANCE8_NAME = "CustomCouplerReflectance8Name";
            public const String CUSTOM_COUPLER_REFLECTANCE9_NAME = "CustomCouplerReflectance9Name";
            public const String CUSTOM_COUPLER_REFLECTANCE10_NAME = "CustomCouplerReflectance10Name";

            public const String CUSTOM_COUPLER_REFLECTANCE1_FAIL = "CustomCouplerReflectance1Fail";
            public const String CUSTOM_COUPLER_REFLECTANCE2_FAIL = "CustomCouplerReflectance2Fail";
            public const String CUSTOM_COUPLER_REFLECTANCE3_FAIL = "CustomCouplerReflectance3Fail";
            public const String CUSTOM_COUPLER_REFLECTANCE4_FAIL = "CustomCouplerReflectance4Fail";
            public const String CUSTOM_COUPLER_REFLECTANCE5_FAIL = "CustomCouplerReflectance5Fail";
            public const String CUSTOM_COUPLER_REFLECTANCE6_FAIL = "CustomCouplerReflectance6Fail";
            public const String CUSTOM_COUPLER_REFLECTANCE7_FAIL = "CustomCouplerReflectance7Fail";
            public const String CUSTOM_COUPLER_REFLECTANCE8_FAIL = "CustomCouplerReflectance8Fail";
            public const String CUSTOM_COUPLER_REFLECTANCE9_FAIL = "CustomCouplerReflectance9Fail";
            public const String CUSTOM_COUPLER_REFLECTANCE10_FAIL = "CustomCouplerReflectance10Fail";
        }

        public static class OlmDiagnostics
        {
            public const String DIAGNOSTICS = "Diagnostics";
        }

        /// <summary>
        /// Unlike OlmThresholds, which has one column per limit, this group has a single FAIL_VALUE
        /// column next to THRESHOLD_NAME, repeated per WAVELENGTH.
        /// </summary>
        public static class OlmElementThreshold
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String THRESHOLD_NAME = "ThresholdName";
            public const string FAIL_VALUE = "FailValue";
            public const String WAVELENGTH = "Wavelength";
        }

        /// <summary>
        /// Element loss and reflectance come undirected, AtoB and BtoA, each with a status column
        /// where the direction comes before SUFFIX_PASS_FAIL_STATUS; for example, "ElementLossAtoB"
        /// + suffix gives ELEMENT_LOSS_A_TO_B_PASS_FAIL_STATUS. Section attenuation follows the
        /// same layout. Section loss, position-and-length and diagnostic have directed forms but no
        /// status columns.
        /// </summary>
        public static class OlmElementsSectionDetails
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string ELEMENT_SECTION_ID = "ElementSectionID";
            public const string WAVELENGTH = "Wavelength";
            public const string POSITION = "Position";
            public const string TYPE = "Type";
            public const string SECTION_TYPE = "SectionType";
            public const string DIRECTION = "Direction";
            /// <summary>
            /// The member name says Modify, but the value is "ElementModifiedByUser", the same
            /// string as OtdrElementsTable.ELEMENT_MODIFY_BY_USER and
            /// OfmElementsTable.ELEMENT_MODIFIED_BY_USER.
            /// </summary>
            public const string ELEMENT_MODIFY_BY_USER = "ElementModifiedByUser";

            /// <summary>
            /// Here "Apply" leads the value, whereas threshold groups put their Apply word at the
            /// end, as in "MaxLinkLossApply".
            /// </summary>
            public const String APPLY_ELEMENT_PASS_FAIL_STATUS = "ApplyElementPassFailStatus";

            public const String ELEMENT_LOSS = "ElementLoss";
            public const String ELEMENT_LOSS_PASS_FAIL_STATUS = "ElementLossPassFailStatus";

            public const String ELEMENT_LOSS_A_TO_B = "ElementLossAtoB";
            public const String ELEMENT_LOSS_A_TO_B_PASS_FAIL_STATUS = "ElementLossAtoBPassFailStatus";

            public const String ELEMENT_LOSS_B_TO_A = "ElementLossBtoA";
            public const String ELEMENT_LOSS_B_TO_A_PASS_FAIL_STATUS = "ElementLossBtoAPassFailStatus";

            public const String ELEMENT_REFLECTANCE = "ElementReflectance";
            public const String ELEMENT_REFLECTANCE_PASS_FAIL_STATUS = "ElementReflectancePassFailStatus";

            public const String ELEMENT_REFLECTANCE_A_TO_B = "ElementReflectanceAtoB";
            public const String ELEMENT_REFLECTANCE_A_TO_B_PASS_FAIL_STATUS = "ElementReflectanceAtoBPassFailStatus";

            public const String ELEMENT_REFLECTANCE_B_TO_A = "ElementReflectanceBtoA";
            public const String ELEMENT_REFLECTANCE_B_TO_A_PASS_FAIL_STATUS = "ElementReflectanceBtoAPassFailStatus";

            public const String POSITION_AND_LENGTH = "PositionAndLength";

            public const String GROUP_LOSS = "GroupLoss";
            public const String GROUP_LOSS_PASS_FAIL_STATUS = "GroupLossPassFailStatus";

            public const String GROUP_REFLECTANCE = "GroupReflectance";
            public const String GROUP_REFLECTANCE_PASS_FAIL_STATUS = "GroupReflectancePassFailStatus";

            public const String SECTION_LENGTH = "SectionLength";
            public const String POSITION_AND_LENGTH_A_TO_B = "PositionAndLengthAtoB";
            public const String POSITION_AND_LENGTH_B_TO_A = "PositionAndLengthBtoA";

            public const String SECTION_LOSS = "SectionLoss";
            public const String SECTION_LOSS_A_TO_B = "SectionLossAtoB";
            public const String SECTION_LOSS_B_TO_A = "SectionLossBtoA";

            public const String SECTION_ATTENUATION = "SectionAttenuation";
            public const String SECTION_ATTENUATION_PASS_FAIL_STATUS = "SectionAttenuationPassFailStatus";

            public const String SECTION_ATTENUATION_A_TO_B = "SectionAttenuationAtoB";
            public const String SECTION_ATTENUATION_A_TO_B_PASS_FAIL_STATUS = "SectionAttenuationAtoBPassFailStatus";

            public const String SECTION_ATTENUATION_B_TO_A = "SectionAttenuationBtoA";
            public const String SECTION_ATTENUATION_B_TO_A_PASS_FAIL_STATUS = "SectionAttenuationBtoAPassFailStatus";

            public const String DIAGNOSTIC ="Diagnostic";
            public const String DIAGNOSTIC_A_TO_B ="DiagnosticAtoB";
            public const String DIAGNOSTIC_B_TO_A ="DiagnosticBtoA";

            public const String MEASUREMENTTYPE = "MeasurementType";

            /// <summary>
            /// HIDDEN_ELEMENT_NUMBER, ELEMENT_OR_SECTION and ELEMENT_OR_SECTION_NUMBER are the same
            /// strings as in OtdrElementsTable. HIDDEN_SECTION_NUMBER and SECTION_NUMBER equal
            /// OtdrEventTable's members of those names.
            /// </summary>
            public const String HIDDEN_ELEMENT_NUMBER = "HiddenElementNumber";
            public const string ELEMENT_OR_SECTION_NUMBER = "ElementOrSectionNumber";
            public const string SECTION_NUMBER = "SectionNumber";
            public const string HIDDEN_SECTION_NUMBER = "HiddenSectionNumber";
            public const string ELEMENT_OR_SECTION = "ElementOrSection";
            public const string HIDDEN_ELEMENT_BASIC_TYPE = "HiddenElementBasicType";
            public const string TYPE_FOR_CABLE_VIEW = "TypeForCableView";
            public const string SPANSTATUS = "SpanStatus";
            public const string ELEMENT_COMMENT = "ElementComment";
        }

        /// <summary>
        /// The columns describe two elements, A and B, in both directions. The element letter
        /// follows "Element", and the direction is last before any status suffix; for example,
        /// "ElementBReflectanceBtoA" + SUFFIX_PASS_FAIL_STATUS gives
        /// ELEMENT_B_REFLECTANCE_B_TO_A_PASS_FAIL_STATUS. The number and position members have no
        /// status column, and none of the members has an undirected form.
        /// </summary>
        public static class OlmElementsSummary
        {

            public const String WAVELENGTH = "Wavelength";

            public const String ELEMENT_A_LOSS_A_TO_B = "ElementALossAtoB";
            public const String ELEMENT_A_LOSS_A_TO_B_PASS_FAIL_STATUS = "ElementALossAtoBPassFailStatus";

            public const String ELEMENT_A_LOSS_B_TO_A = "ElementALossBtoA";
            public const String ELEMENT_A_LOSS_B_TO_A_PASS_FAIL_STATUS = "ElementALossBtoAPassFailStatus";

            public const String ELEMENTA_NUMBER_A_TO_B = "ElementANumberAtoB";
            public const String ELEMENTA_NUMBER_B_TO_A = "ElementANumberBtoA";

            public const String ELEMENTB_NUMBER_A_TO_B = "ElementBNumberAtoB";
            public const String ELEMENTB_NUMBER_B_TO_A = "ElementBNumberBtoA";

            public const String ELEMENT_A_REFLECTANCE_A_TO_B = "ElementAReflectanceAtoB";
            public const String ELEMENT_A_REFLECTANCE_A_TO_B_PASS_FAIL_STATUS = "ElementAReflectanceAtoBPassFailStatus";

            public const String ELEMENT_A_REFLECTANCE_B_TO_A = "ElementAReflectanceBtoA";
            public const String ELEMENT_A_REFLECTANCE_B_TO_A_PASS_FAIL_STATUS = "ElementAReflectanceBtoAPassFailStatus";

            public const String ELEMENT_A_POSITION_A_TO_B = "ElementAPositionAtoB";
            public const String ELEMENT_A_POSITION_B_TO_A = "ElementAPositionBtoA";

            public const String ELEMENT_B_LOSS_A_TO_B = "ElementBLossAtoB";
            public const String ELEMENT_B_LOSS_A_TO_B_PASS_FAIL_STATUS = "ElementBLossAtoBPassFailStatus";

            public const String ELEMENT_B_LOSS_B_TO_A = "ElementBLossBtoA";
            public const String ELEMENT_B_LOSS_B_TO_A_PASS_FAIL_STATUS = "ElementBLossBtoAPassFailStatus";

            public const String ELEMENT_B_REFLECTANCE_A_TO_B = "ElementBReflectanceAtoB";
            public const String ELEMENT_B_REFLECTANCE_A_TO_B_PASS_FAIL_STATUS = "ElementBReflectanceAtoBPassFailStatus";

            public const String ELEMENT_B_REFLECTANCE_B_TO_A = "ElementBReflectanceBtoA";
            public const String ELEMENT_B_REFLECTANCE_B_TO_A_PASS_FAIL_STATUS = "ElementBReflectanceBtoAPassFailStatus";

            public const String ELEMENT_B_POSITION_A_TO_B = "ElementBPositionAtoB";
            public const String ELEMENT_B_POSITION_B_TO_A = "ElementBPositionBtoA";
        }

        /// <summary>
        /// Three numbered splitter stages each have a ratio, a loss and a loss status, with the
        /// number between the word and the suffix: "SplitterLoss2" + SUFFIX_PASS_FAIL_STATUS equals
        /// SPLITTER_LOSS_2_PASS_FAIL_STATUS. The table constant Tables.OLM_FT_TX ("iOLMFTTx") is
        /// one of the three names seeded into TablesWithWavelength.
        /// </summary>
        public static class OlmFtTx
        {
            public const String WAVELENGTH = "Wavelength";

            public const String SPLITTER_RATIO_1 = "SplitterRatio1";
            public const String SPLITTER_LOSS_1 = "SplitterLoss1";
            public const String SPLITTER_LOSS_1_PASS_FAIL_STATUS = "SplitterLoss1PassFailStatus";

            public const String SPLITTER_RATIO_2 = "SplitterRatio2";
            public const String SPLITTER_LOSS_2 = "SplitterLoss2";
            public const String SPLITTER_LOSS_2_PASS_FAIL_STATUS = "SplitterLoss2PassFailStatus";

            public const String SPLITTER_RATIO_3 = "SplitterRatio3";
            public const String SPLITTER_LOSS_3 = "SplitterLoss3";
            public const String SPLITTER_LOSS_3_PASS_FAIL_STATUS = "SplitterLoss3PassFailStatus";
        }

        /// <summary>
        /// GRAPH_IMAGE is "GraphFromApplication", and its directed forms add the direction tail
        /// just as OtdrGraph does. The fiber and cable views each come in a plain form and an
        /// "FTTx" form.
        /// </summary>
        public static class OlmGraph
        {
            public const String GRAPH_IMAGE = "GraphFromApplication";

            public const String FROM_APPLICATION_A_TO_B = "GraphFromApplicationAtoB";
            public const String FROM_APPLICATION_B_TO_A = "GraphFromApplicationBtoA";

            public const String FIBER_VIEW_FULL = "FibersViewFull";

            public const String CABLE_VIEW_WITHOUT_OVERVIEW_FULL = "CableViewWithoutOverviewFull";

            public const string FT_TX_FIBER_VIEW_FULL = "FTTxFibersViewFull";

            public const string FTTX_CABLE_VIEW_WITHOUT_OVERVIEW_FULL = "FTTxCableViewWithoutOverviewFull";

            public const string WAVELENGTH_OF_OTDR_GRAPH = "WavelengthOfOTDRGraph";
            /// <summary>
            /// OTDR_GRAPH_PER_WAVELENGTH has the same value as Tables.OTDR_GRAPH_PER_WAVELENGTH,
            /// and OTDR_GRAPH below equals Tables.OTDR_GRAPH, so one string can name both a column
            /// and a table.
            /// </summary>
            public const string OTDR_GRAPH_PER_WAVELENGTH = "OTDRGraphPerWavelength";

            public const String OTDR_GRAPH = "OTDRGraph";
        }

        /// <summary>
        /// Both values repeat strings found elsewhere: "Wavelength" and OlmGraph.OTDR_GRAPH. The
        /// table constant is Tables.OLM_GRAPH_PER_WAVELENGTH ("iOLMGraphPerWavelength").
        /// </summary>
        public static class OlmGraphPerWavelength
        {
            public const string WAVELENGTH = "Wavelength";
            public const string OTDR_GRAPH = "OTDRGraph";
        }

        /// <summary>
        /// The first four values equal OltsLinkDefinition's; the two custom element columns appear
        /// only here. The table constant Tables.OLM_LINK_DEFINATION has the value
        /// "iOLMLinkDefinition".
        /// </summary>
        public static class OlmLinkDefinition
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String FIBER_TYPE = "FiberType";
            public const String NUMBER_OF_CONNECTIONS = "NumberOfConnections";
            public const String NUMBER_OF_SPLICES = "NumberOfSplices";
            public const String CUSTOM_ELEMENT_NAME = "CustomElementName";
            public const String NUMBER_OF_CUSTOM_ELEMENTS = "NumberOfCustomElements";
        }

        /// <summary>
        /// Loss, ORL and length each come undirected, AtoB and BtoA, with status columns that put
        /// the direction before SUFFIX_PASS_FAIL_STATUS; for example, "LinkORLBtoA" + suffix equals
        /// LINK_ORL_B_TO_A_PASS_FAIL_STATUS. WAVELENGTH_WITH_FIBER_SIZE contains an underscore and
        /// equals OtdrSummary's member of that name. The undirected loss and ORL pairs equal
        /// OtdrLinkDetails'.
        /// </summary>
        public static class OlmLinkDetails
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const String WAVELENGTH_WITH_FIBER_SIZE = "Wavelength_FiberSize";

            public const String LINK_LOSS = "LinkLoss";
            public const String LINK_LOSS_PASS_FAIL_STATUS = "LinkLossPassFailStatus";

            public const String LINK_LOSS_A_TO_B = "LinkLossAtoB";
            public const String LINK_LOSS_A_TO_B_PASS_FAIL_STATUS = "LinkLossAtoBPassFailStatus";

            public const String LINK_LOSS_B_TO_A = "LinkLossBtoA"; 
            public const String LINK_LOSS_B_TO_A_PASS_FAIL_STATUS = "LinkLossBtoAPassFailStatus";

            public const String LINK_ORL = "LinkORL";
            public const String LINK_ORL_PASS_FAIL_STATUS = "LinkORLPassFailStatus";

            public const String LINK_ORL_A_TO_B = "LinkORLAtoB"; 
            public const String LINK_ORL_A_TO_B_PASS_FAIL_STATUS = "LinkORLAtoBPassFailStatus";

            public const String LINK_ORL_B_TO_A = "LinkORLBtoA";
            public const String LINK_ORL_B_TO_A_PASS_FAIL_STATUS = "LinkORLBtoAPassFailStatus";

            public const String LINK_LENGTH = "LinkLength";
            public const String LINK_LENGTH_PASS_FAIL_STATUS = "LinkLengthPassFailStatus";

            public const String LINK_LENGTH_A_TO_B = "LinkLengthAtoB";
            public const String LINK_LENGTH_A_TO_B_PASS_FAIL_STATUS = "LinkLengthAtoBPassFailStatus";

            public const String LINK_LENGTH_B_TO_A = "LinkLengthBtoA";
            public const String LINK_LENGTH_B_TO_A_PASS_FAIL_STATUS = "LinkLengthBtoAPassFailStatus";

            public const string ACQUISITION_STATUS = "AcquisitionStatus";

            public const string PROPAGATIONDELAY = "Propagationdelay";
        }

        /// <summary>
        /// Unlike most iOLM groups, this one has no UNIQUE_ID column. Its table constant is
        /// Tables.OLM_MPOSWITCH_DETAILS ("iOLMMPOSwitchDetails").
        /// </summary>
        public static class OlmMpoSwitchDetails
        {
            public const string MANUFACTURER = "Manufacturer";
            public const string PRODUCT_NUMBER = "ProductNumber";
            public const string PRODUCT_NAME = "ProductName";
            public const string SERIAL_NUMBER = "SerialNumber";
            public const string MPO_PORT_NUMBER = "MPOPortNumber";
        }

        /// <summary>
        /// OlmThresholds has one column per splitter ratio ("Splitter1By8"), whereas this group
        /// keeps the ratio in its own SPLITTER_RATIO column next to one MaxSplitterLoss Fail/Apply
        /// pair. SPLITTER_RATIO_VALUE is a separate column from SPLITTER_RATIO.
        /// </summary>
        public static class OlmSplitterThresholds
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const String SPLITTER_RATIO = "SplitterRatio";
            public const String SPLITTER_RATIO_VALUE = "SplitterRatioValue";
            public const String MAX_SPLITTER_LOSS_FAIL = "MaxSplitterLossFail";
            public const String MAX_SPLITTER_LOSS_APPLY = "MaxSplitterLossApply";
        }

        /// <summary>
        /// All eight values equal the OlmThresholds members of the same names; for example,
        /// MAX_SPLICE_LOSS_APPLY is "MaxSpliceLossApply" in both. The same column names therefore
        /// appear in two tables.
        /// </summary>
        public static class OlmStandardThresholds
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String THRESHOLDS_STANDARDS_NAME = "ThresholdsStandardName";
            public const String MAX_SPLICE_LOSS_APPLY = "MaxSpliceLossApply";
            public const String MAX_SPLICE_LOSS_FAIL = "MaxSpliceLossFail";
            public const String MAX_CONNECTOR_LOSS_APPLY = "MaxConnectorLossApply";
            public const String MAX_CONNECTOR_LOSS_FAIL = "MaxConnectorLossFail";
            public const String REFLECTANCE_APPLY = "ReflectanceApply";
            public const String REFLECTANCE_FAIL = "ReflectanceFail";
        }

        public static class OlmSummary
        {
            public const String UNIQUE_ID = "UniqueID";

            public const String WAVELENGTHS = "Wavelengths";

            /// <summary>
            /// Any numeric suffix comes right after IOR or Backscatter and before a direction:
            /// "Backscatter1550" + B_TO_A equals BACKSCATTER1550_B_TO_A. Only the 1550 members have
            /// directed forms; the bare IOR and BACKSCATTER members carry no number.
            /// </summary>
            public const String IOR_1550 = "IOR1550";
            public const String IOR_1300 = "IOR1300";
            public const String IOR = "IOR";

            public const String IOR1550_A_TO_B = "IOR1550AtoB";
            public const String IOR1550_B_TO_A = "IOR1550BtoA";

            public const String BACKSCATTER_1550 = "Backscatter1550";
            public const String BACKSCATTER_1300 = "Backscatter1300";
            public const String BACKSCATTER = "Backscatter";

            public const String BACKSCATTER1550_A_TO_B = "Backscatter1550AtoB";
            public const String BACKSCATTER1550_B_TO_A = "Backscatter1550BtoA";

            public const String LAUNCH_FIBER_LENGTH = "LaunchFiberLength";
            public const String RECEIVE_FIBER_LENGTH = "ReceiveFiberLength";

            public const String LAUNCH_FIBER_LENGTH_A_TO_B = "LaunchFiberLengthAtoB";
            public const String LAUNCH_FIBER_LENGTH_B_TO_A = "LaunchFiberLengthBtoA";

            public const String RECEIVE_FIBER_LENGTH_A_TO_B = "ReceiveFiberLengthAtoB";
            public const String RECEIVE_FIBER_LENGTH_B_TO_A = "ReceiveFiberLengthBtoA";

            public const String ANALYSIS_VERSION = "AnalysisVersion";

            public const String ANALYSIS_VERSION_A_TO_B = "AnalysisVersionAtoB";
            public const String ANALYSIS_VERSION_B_TO_A = "AnalysisVersionBtoA";

            /// <summary>
            /// SplitterRatioStage1 to 3 hold one ratio per stage. OlmFtTx names its stages
            /// "SplitterRatio1" to "SplitterRatio3", without "Stage", so the two groups' columns do
            /// not match by value.
            /// </summary>
            public const String SPLITTER_RATIO_STAGE_1 = "SplitterRatioStage1";
            public const String SPLITTER_RATIO_STAGE_2 = "SplitterRatioStage2";
            public const String SPLITTER_RATIO_STAGE_3 = "SplitterRatioStage3";

            public const String FILE_PASS_FAIL_STATUS = "FilePassFailStatus";
            public const string FILE_PASS_FAIL_STATUS_IMAGE = "FilePassFailStatusImage";
            public const String PASS_FAIL_STATUS_IMAGE = "PassFailStatusImage";

            public const String MEASUREMENT_PASS_FAIL_STATUS = "MeasurementPassFailStatus";

            public const String LINK_LENGTH = "LinkLength";
            public const String LINK_LENGTH_PASS_FAIL_STATUS = "LinkLengthPassFailStatus";

            public const String LINKLENGTH_A_TO_B = "LinkLengthAtoB";
            /// <summary>
            /// The direction follows the suffix here, the reverse of OlmLinkDetails and
            /// OtdrSummary, which put it before. Code that builds status names must use the order
            /// of the group it serves.
            /// </summary>
            public const String LINKLENGTHPASSFAILSTATUS_A_TO_B = "LinkLengthPassFailStatusAtoB";

            public const String LINKLENGTH_B_TO_A = "LinkLengthBtoA";
            public const String LINKLENGTHPASSFAILSTATUS_B_TO_A = "LinkLengthPassFailStatusBtoA";


            public const String ACQUISITION_STATUS = "AcquisitionStatus";
            public const String NUMBER_OF_ELEMENTS = "NumberOfElements";
            public const String FIBER_CORE_SIZE = "FiberCoreSize";
            public const String LOOPBACK_STATUS = "LoopbackStatus";
            public const String LOOPBACK_LOOP_LENGTH = "LoopbackLoopLength";
            public const String TEST_METHOD = "TestMethod";
            public const String CONFIGURATION_NAME = "ConfigurationName";
            public const String MEASUREMENT_TYPE = "MeasurementType";
            public const String CERTIFICATION_LOGO = "CertificationLogo";
            public const String FIBER_TYPE = "FiberType";
            public const string NUMBER_OF_CONNECTIONS = "NumberOfConnections";
            public const string NUMBER_OF_SPLICES = "NumberOfSplices";

            public const String IS_LINK_ELEMENT_DELETED = "IsLinkElementDeleted";

            public const String MACROBEND_DETECTION_THRESHOLD = "MacrobendDetectionThreshold";
            public const String AUTOMATIC_GROUPING_DISTANCE = "AutomaticGroupingDistance";
            public const String NO_OF_ELEMENTS_MODIFIED_BY_USER = "NoOfElementsModifiedByUser";

        }

        /// <summary>
        /// Link loss, link ORL, splice loss, connector loss and link length come undirected, AtoB
        /// and BtoA, each with Fail and Apply columns. The direction goes between the base and the
        /// word: "MaxLinkLoss" + A_TO_B + FAIL gives "MaxLinkLossAtoBFail". First and last
        /// connector loss have directed Fail columns but only one undirected Apply. First and last
        /// connector reflectance have only an undirected pair.
        /// </summary>
        public static class OlmThresholds
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";

            public const String MAX_LINK_LOSS_APPLY = "MaxLinkLossApply";
            public const String MAX_LINK_LOSS_A_TO_B_APPLY = "MaxLinkLossAtoBApply";
            public const String MAX_LINK_LOSS_B_TO_A_APPLY = "MaxLinkLossBtoAApply";
            public const String MIN_LINK_LOSS_APPLY = "MinLinkLossApply";
            public const String MIN_LINK_LOSS_A_TO_B_APPLY = "MinLinkLossAtoBApply";
            public const String MIN_LINK_LOSS_B_TO_A_APPLY = "MinLinkLossBtoAApply";

            public const String MAX_LINK_LOSS_FAIL = "MaxLinkLossFail";
            public const String MAX_LINK_LOSS_A_TO_B_FAIL = "MaxLinkLossAtoBFail";
            public const String MAX_LINK_LOSS_B_TO_A_FAIL = "MaxLinkLossBtoAFail";
            public const String MIN_LINK_LOSS_FAIL = "MinLinkLossFail";
            public const String MIN_LINK_LOSS_A_TO_B_FAIL = "MinLinkLossAtoBFail";
            public const String MIN_LINK_LOSS_B_TO_A_FAIL = "MinLinkLossBtoAFail";

            /// <summary>
            /// Neither of these has an Apply partner in this group. FIBER_SECTION_ATTENUATION_FAIL
            /// is the same string as OtdrThresholds.FIBERSECTION_ATTENUATION_FAIL and
            /// OtdrBidirThresholds.FIBERSECTION_ATTENUATION_FAIL.
            /// </summary>
            public const String FIBER_SECTION_ATTENUATION_FAIL = "FiberSectionAttenuationFail";
            public const String MAX_ATTENUATION_FAIL = "MaxAttenuationFail";

            public const String THRESHOLDS_STANDARDS_NAME = "ThresholdsStandardName";

            public const String MAX_LINK_ORL_APPLY = "MaxLinkORLApply";
            public const String MAX_LINK_ORL_A_TO_B_APPLY = "MaxLinkORLAtoBApply";
            public const String MAX_LINK_ORL_B_TO_A_APPLY = "MaxLinkORLBtoAApply";

            public const String MAX_LINK_ORL_FAIL = "MaxLinkORLFail";
            public const String MAX_LINK_ORL_A_TO_B_FAIL = "MaxLinkORLAtoBFail";
            public const String MAX_LINK_ORL_B_TO_A_FAIL = "MaxLinkORLBtoAFail";

            public const String MAX_SPLICE_LOSS_APPLY = "MaxSpliceLossApply";
            public const String MAX_SPLICE_LOSS_A_TO_B_APPLY = "MaxSpliceLossAtoBApply";
            public const String MAX_SPLICE_LOSS_B_TO_A_APPLY = "MaxSpliceLossBtoAApply";

            public const String MAX_SPLICE_LOSS_FAIL = "MaxSpliceLossFail";
            public const String MAX_SPLICE_LOSS_A_TO_B_FAIL = "MaxSpliceLossAtoBFail";
            public const String MAX_SPLICE_LOSS_B_TO_A_FAIL = "MaxSpliceLossBtoAFail";

            public const string MAX_CONNECTOR_LOSS_APPLY = "MaxConnectorLossApply";
            public const string MAX_CONNECTOR_LOSS_A_TO_B_APPLY = "MaxConnectorLossAtoBApply";
            public const string MAX_CONNECTOR_LOSS_B_TO_A_APPLY = "MaxConnectorLossBtoAApply";

            public const string MAX_CONNECTOR_LOSS_FAIL = "MaxConnectorLossFail";
            public const string MAX_CONNECTOR_LOSS_A_TO_B_FAIL = "MaxConnectorLossAtoBFail";
            public const string MAX_CONNECTOR_LOSS_B_TO_A_FAIL = "MaxConnectorLossBtoAFail";

            public const string MAX_FIRST_CONNECTOR_LOSS_FAIL = "MaxFirstConnectorLossFail";
            public const string MAX_FIRST_CONNECTOR_LOSS_A_TO_B_FAIL = "MaxFirstConnectorLossAtoBFail";
            public const string MAX_FIRST_CONNECTOR_LOSS_B_TO_A_FAIL = "MaxFirstConnectorLossBtoAFail";
            public const string MAX_FIRST_CONNECTOR_LOSS_APPLY = "MaxFirstConnectorLossApply";

            public const string MAX_LAST_CONNECTOR_LOSS_FAIL = "MaxLastConnectorLossFail";
            public const string MAX_LAST_CONNECTOR_LOSS_A_TO_B_FAIL = "MaxLastConnectorLossAtoBFail";
            public const string MAX_LAST_CONNECTOR_LOSS_B_TO_A_FAIL = "MaxLastConnectorLossBtoAFail";
            public const string MAX_LAST_CONNECTOR_LOSS_APPLY = "MaxLastConnectorLossApply";

            public const String REFLECTANCE_APPLY = "ReflectanceApply";
            public const String REFLECTANCE_A_TO_B_APPLY = "ReflectanceAtoBApply";
            public const String REFLECTANCE_B_TO_A_APPLY = "ReflectanceBtoAApply";
            public const String REFLECTANCE_FAIL = "ReflectanceFail";
            public const String REFLECTANCE_A_TO_B_FAIL = "ReflectanceAtoBFail";
            public const String REFLECTANCE_B_TO_A_FAIL = "ReflectanceBtoAFail";
            public const String MAX_FIRST_CONNECTOR_REFLECTANCE_APPLY = "MaxFirstConnectorReflectanceApply";
            public const String MAX_FIRST_CONNECTOR_REFLECTANCE_FAIL = "MaxFirstConnectorReflectanceFail";

            public const String MAX_LAST_CONNECTOR_REFLECTANCE_APPLY = "MaxLastConnectorReflectanceApply";
            public const String MAX_LAST_CONNECTOR_REFLECTANCE_FAIL = "MaxLastConnectorReflectanceFail";


            public const String MAX_LINK_LENGTH_APPLY = "MaxLinkLengthApply";
            public const String MAX_LINK_LENGTH_A_TO_B_APPLY = "MaxLinkLengthAtoBApply";
            public const String MAX_LINK_LENGTH_B_TO_A_APPLY = "MaxLinkLengthBtoAApply";

            public const String MAX_LINK_LENGTH_FAIL = "MaxLinkLengthFail";
            public const String MAX_LINK_LENGTH_A_TO_B_FAIL = "MaxLinkLengthAtoBFail";
            public const String MAX_LINK_LENGTH_B_TO_A_FAIL = "MaxLinkLengthBtoAFail";

            public const String MIN_LINK_LENGTH_APPLY = "MinLinkLengthApply";
            public const String MIN_LINK_LENGTH_A_TO_B_APPLY = "MinLinkLengthAtoBApply";
            public const String MIN_LINK_LENGTH_B_TO_A_APPLY = "MinLinkLengthBtoAApply";

            public const String MIN_LINK_LENGTH_FAIL = "MinLinkLengthFail";
            public const String MIN_LINK_LENGTH_A_TO_B_FAIL = "MinLinkLengthAtoBFail";
            public const String MIN_LINK_LENGTH_B_TO_A_FAIL = "MinLinkLengthBtoAFail";

            /// <summary>
            /// Directed 1-by-n members put the direction between "Splitter" and the ratio:
            /// "Splitter" + B_TO_A + "1By32" gives "SplitterBtoA1By32". The n values double from 2
            /// to 128, seven in all, each with undirected, AtoB and BtoA forms. The 2-by-n members
            /// have only an undirected form. None of these values carries an Apply or Fail word.
            /// </summary>
            public const string MAX_DYNAMIC_LOSS = "MaxDynamicLoss";
            public const string SPLITTER1_BY2 = "Splitter1By2";
            public const string SPLITTER_A_TO_B_1_BY2 = "SplitterAtoB1By2";
            public const string SPLITTER_B_TO_A_1_BY2 = "SplitterBtoA1By2";
            public const string SPLITTER1_BY4 = "Splitter1By4";
            public const string SPLITTER_A_TO_B_1_BY4 = "SplitterAtoB1By4";
            public const string SPLITTER_B_TO_A_1_BY4 = "SplitterBtoA1By4";
            public const string SPLITTER1_BY8 = "Splitter1By8";
            public const string SPLITTER_A_TO_B_1_BY8 = "SplitterAtoB1By8";
            public const string SPLITTER_B_TO_A_1_BY8 = "SplitterBtoA1By8";
            public const string SPLITTER1_BY16 = "Splitter1By16";
            public const string SPLITTER_A_TO_B_1_BY16 = "SplitterAtoB1By16";
            public const string SPLITTER_B_TO_A_1_BY16 = "SplitterBtoA1By16";
            public const string SPLITTER1_BY32 = "Splitter1By32";
            public const string SPLITTER_A_TO_B_1_BY32 = "SplitterAtoB1By32";
            public const string SPLITTER_B_TO_A_1_BY32 = "SplitterBtoA1By32";
            public const string SPLITTER1_BY64 = "Splitter1By64";
            public const string SPLITTER_A_TO_B_1_BY64 = "SplitterAtoB1By64";
            public const string SPLITTER_B_TO_A_1_BY64 = "SplitterBtoA1By64";
            public const string SPLITTER1_BY128 = "Splitter1By128";
            public const string SPLITTER_A_TO_B_1_BY128 = "SplitterAtoB1By128";
            public const string SPLITTER_B_TO_A_1_BY128 = "SplitterBtoA1By128";
            public const string SPLITTER_2_BY_2 = "Splitter2By2";
            public const string SPLITTER_2_BY_4 = "Splitter2By4";
            public const string SPLITTER_2_BY_8 = "Splitter2By8";
            public const string SPLITTER_2_BY_16 = "Splitter2By16";
            public const string SPLITTER_2_BY_32 = "Splitter2By32";
            public const string SPLITTER_2_BY_64 = "Splitter2By64";
            public const string SPLITTER_2_BY_128 = "Splitter2By128";
            public const string MAXIMUM_SPLITTER_REFLECTANCE = "MaximumSplitterReflectance";
            /// <summary>
            /// The bidir splice and connector limits have their own Fail/Apply pairs, separate from
            /// the MAX_SPLICE_LOSS_* and MAX_CONNECTOR_LOSS_* members above.
            /// </summary>
            public const string MAX_BIDIR_SPLICE_LOSS_FAIL = "MaxBidirSpliceLossFail";
            public const string MAX_BIDIR_SPLICE_LOSS_APPLY = "MaxBidirSpliceLossApply";
            public const string MAX_BIDIR_CONNECTOR_LOSS_FAIL = "MaxBidirConnectorLossFail";
            public const string MAX_BIDIR_CONNECTOR_LOSS_APPLY = "MaxBidirConnectorLossApply";
            public const string CERTIFICATION_CONFIGURATION_NAME = "CertificationConfigurationName";
        }

        /// <summary>
        /// The three values equal OltsThresholdsStatus's members. The table names differ:
        /// Tables.OLM_THRESHOLDSSTATUS is "iOLMThresholdsStatus" and Tables.OLTS_THRESHOLDSSTATUS
        /// is "OLTSThresholdsStatus".
        /// </summary>
        public static class OlmThresholdsStatus //THRESHOLDS_STANDARD
        {
            public const String UNIQUE_ID = "UniqueID";

            public const String THRESHOLDS_STANDARD_NAME = "ThresholdsStandardName";
            public const String THRESHOLDS_STANDARD_PASSFAILSTATUSIMAGE = "ThresholdsStandardPassFailStatusImage";
        }

        /// <summary>
        /// Its twelve values are identical to Otdrdwdm's: four fields (channel name, ITU channel,
        /// frequency, wavelength), each undirected and with AtoB/BtoA tails. The tables are named
        /// by Tables.OLM_DWDM and Tables.OTDR_DWDM.
        /// </summary>
        public static class Olmdwdm
        {

            public const String CHANNELNAME = "ChannelName";
            public const String ITUCHANNEL = "ITUChannel";
            public const String FREQUENCY = "Frequency";
            public const String WAVELENGTH = "Wavelength";
            public const String CHANNELNAME_ATO_B = "ChannelNameAtoB";
            public const String ITUCHANNEL_ATO_B = "ITUChannelAtoB";
            public const String FREQUENCY_ATO_B = "FrequencyAtoB";
            public const String WAVELENGTH_ATO_B = "WavelengthAtoB";
            public const String CHANNELNAME_BTO_A = "ChannelNameBtoA";
            public const String ITUCHANNEL_BTO_A = "ITUChannelBtoA";
            public const String FREQUENCY_BTO_A = "FrequencyBtoA";
            public const String WAVELENGTH_BTO_A = "WavelengthBtoA";
        }

        // OLTS Module Column Constants
        public static class OltsFiberDetails
        {
            /// <summary>
            /// The direction tails here are "AB" and "BA", not ReportConstants.A_TO_B and B_TO_A,
            /// and in status values the tail comes after the suffix, as in "LossPassFailStatusAB".
            /// UNIQUE_ID, FIBER_ID, WAVELENGTH and UNIQUE_FIBER_ID have the same values in
            /// PowerMeterFiberDetails.
            /// </summary>
            public const String UNIQUE_ID = "UniqueID";
            public const String FIBER_ID = "FiberID";
            public const String LOSS = "Loss";
            public const String LOSS_AB = "LossAB";
            public const String LOSS_BA = "LossBA";
            public const String AVERAGE_LOSS = "AverageLoss";
            public const String REFERENCE = "Reference";
            public const String REFERENCE_AB = "ReferenceAB";
            public const String REFERENCE_BA = "ReferenceBA";
            public const String WAVELENGTH = "Wavelength";
            public const String LOSS_PASS_FAIL_STATUS = "LossPassFailStatus";
            public const String AVERAGE_LOSS_PASS_FAIL_STATUS = "AverageLossPassFailStatus";
            public const String LOSS_PASS_FAIL_STATUS_AB = "LossPassFailStatusAB";
            public const String LOSS_PASS_FAIL_STATUS_BA = "LossPassFailStatusBA";
            public const String UNIQUE_FIBER_ID = "UniqueFiberID";
        }

        //Olts Graph
        public static class OltsGraph
        {
            /// <summary>
            /// Four link views: the two duplex values are the two simplex values with "Duplex" in
            /// front, and each pair has a plain form and a "WithDetails" form.
            /// </summary>
            public const String UNIQUE_ID = "UniqueID";
            public const String LINK = "Link";
            public const String LINK_WITH_DETAILS = "LinkWithDetails";
            public const String DUPLEX_LINK = "DuplexLink";
            public const String DUPLEX_LINK_WITH_DETAILS = "DuplexLinkWithDetails";
        }

        //Olts Link Definition
        public static class OltsLinkDefinition
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String FIBER_TYPE = "FiberType";
            public const String NUMBER_OF_CONNECTIONS = "NumberOfConnections";
            public const String NUMBER_OF_SPLICES = "NumberOfSplices";
        }

        //Olts Settings
        public static class OltsSettings
        {
            /// <summary>
            /// "OLTSReferenceUnit" differs from OltsTable.REFERENCEUNIT ("ReferenceUnit"); the two
            /// are separate column names.
            /// </summary>
            public const String OLTS_REFERENCE_UNIT = "OLTSReferenceUnit";
        }

        //Olts Summary
        public static class OltsSummary
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String FIBER_TYPE = "FiberType";
            public const String MEASUREMENT_PASS_FAIL_STATUS = "MeasurementPassFailStatus";
            public const String PASS_FAIL_STATUS_IMAGE = "PassFailStatusImage";

        }

        //Olts Table
        public static class OltsTable
        {
            /// <summary>
            /// Directed loss values combine an "OLTS" prefix with an "AB"/"BA" tail, and their
            /// status adds SUFFIX_PASS_FAIL_STATUS ("OLTSLossABPassFailStatus"). Test cord
            /// verification uses "AtoB"/"BtoA" tails with the suffix last. The reference status
            /// members also use "AtoB"/"BtoA" ("RefAtoBPassFailStatus"), even though the plain
            /// reference columns are "RefAB" and "RefBA".
            /// </summary>
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const String OLTS_LOSS_AB = "OLTSLossAB";
            public const String OLTS_LOSS_AB_PASS_FAIL_STATUS = "OLTSLossABPassFailStatus";
            public const String OLTS_LOSS_BA = "OLTSLossBA";
            public const String OLTS_LOSS_BA_PASS_FAIL_STATUS = "OLTSLossBAPassFailStatus";
            public const String LOSS_AVERAGE = "LossAverage";
            /// <summary>
            /// The member name and the value order their words differently;
            /// LOSS_WORST_PASS_FAIL_STATUS follows the value's order, "LossWorst" + suffix.
            /// </summary>
            public const String WORST_LOSS = "LossWorst";
            public const String REF_AB = "RefAB";
            public const String REF_BA = "RefBA";
            public const String ORL_A = "ORLA";
            public const String ORL_A_PASS_FAIL_STATUS = "ORLAPassFailStatus";
            public const String ORL_B = "ORLB";
            public const String ORL_B_PASS_FAIL_STATUS = "ORLBPassFailStatus";
            public const string FIBER_LENGTH = "FiberLength";
            public const string LOSS_AVERAGE_PASS_FAIL_STATUS = "LossAveragePassFailStatus";
            public const string LOSS_WORST_PASS_FAIL_STATUS = "LossWorstPassFailStatus";
            public const string REFERENCEUNIT = "ReferenceUnit";
            public const string LOSS_MARGIN = "LossMargin";
            public const string FIBER_LENGTH_PASSFAILSTATUS = "FiberLengthPassFailStatus";
            public const string REF_ATOBPASSFAILSTATUS = "RefAtoBPassFailStatus";
            public const string TEST_CORD_VERIFICATION = "TestCordVerification";
            public const string TEST_CORD_VERIFICATIONPASSFAILSTATUS = "TestCordVerificationPassFailStatus";
            public const string TEST_CORD_VERIFICATION_AB = "TestCordVerificationAtoB";
            public const string TEST_CORD_VERIFICATIONPASSFAILSTATUS_AB = "TestCordVerificationAtoBPassFailStatus";
            public const string TEST_CORD_VERIFICATION_BA = "TestCordVerificationBtoA";
            public const string TEST_CORD_VERIFICATIONPASSFAILSTATUS_BA = "TestCordVerificationBtoAPassFailStatus";
            public const string REF_BTOAPASSFAILSTATUS = "RefBtoAPassFailStatus";
            public const string REFERENCE_METHOD = "ReferenceMethod";
            public const String TEST_CORD = "TestCord";
            public const String TEST_UNITS = "TestUnits";
            public const String DIAGNOSTIC = "Diagnostic";
            public const String LOSS_BIDIR_FROM_CONFIG = "LossBidirFromConfig";
            public const String LOSS_BIDIR_FROM_CONFIG_PASS_FAIL_STATUS = "LossBidirFromConfigPassFailStatus";
            public const String LOSS_BIDIR_FROM_CONFIG_AVERAGE_OR_WORST = "LossBidirFromConfigAverageOrWorst";
            public const String REFERENCE_DATETIME = "ReferenceDateTime";
            public const string APPLICATION_NAME = "ApplicationName";
            public const string PON_TECHNOLOGY = "PonTechnology";
            public const string MAX_LOSS = "MaxLoss";
            public const string MIN_LOSS = "MinLoss";
            public const string MAX_LOSS_PASS_FAIL_STATUS = "MaxLossPassFailStatus";
            public const string MIN_LOSS_PASS_FAIL_STATUS = "MinLossPassFailStatus";
            public const string POLARITY = "Polarity";
            public const string POLARITY_VERDICT = "PolarityVerdict";
            public const string ITU_CHANNEL = "ITUChannel";
            public const string MODULATION = "Modulation";
            /// <summary>
            /// FIBER_TYPE equals OltsSummary.FIBER_TYPE. AVERAGE_LOSS and its status equal
            /// OltsFiberDetails' members of the same names, so these column names occur in several
            /// OLTS tables.
            /// </summary>
            public const string FIBER_TYPE = "FiberType";
            public const string AVERAGE_LOSS = "AverageLoss";
            public const string AVERAGE_LOSS_PASS_FAIL_STATUS = "AverageLossPassFailStatus";
            public const string STANDARD = "Standard";
            public const string DIRECTION = "Direction";
            public const string LENGTH_PASS_FAIL_VERDICT = "LengthPassFailVerdict";
        }

        //OLTS Thresholds 
        public static class OltsThresholds
        {
            /// <summary>
            /// Only loss, loss-by-km and ORL use Apply/Fail pairs built with ReportConstants.APPLY
            /// and FAIL. The link loss and link length limits have bare columns with separate Apply
            /// members. THRESHOLD_TYPE, the test cord members and the layout members have no
            /// partner at all.
            /// </summary>
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const String LOSS_APPLY = "LossApply";
            public const String LOSS_FAIL = "LossFail";
            public const String LOSS_BY_KM_APPLY = "LossByKmApply";
            public const String LOSS_BY_KM_FAIL = "LossByKmFail";
            public const String ORL_APPLY = "ORLApply";
            public const String ORL_FAIL = "ORLFail";
            public const String MAX_LINK_LOSS = "MaxLinkLoss";
            public const String MIN_LINK_LOSS = "MinLinkLoss";
            public const String MAX_LINK_LENGTH = "MaxLinkLength";
            public const String MIN_LINK_LENGTH = "MinLinkLength";
            public const string THRESHOLDS_STANDARD_NAME = "ThresholdsStandardName";
            public const string MAX_ATTENUATION = "MaxAttenuation";
            public const string MAX_DYNAMIC_LOSS = "MaxDynamicLoss";
            public const string SPLICE_LOSS = "SpliceLoss";
            public const string CONNECTOR_LOSS = "ConnectorLoss";
            public const string FIRST_CONNECTOR_LOSS = "FirstConnectorLoss";
            public const string LAST_CONNECTOR_LOSS = "LastConnectorLoss";
            public const String EXPECTED_POLARITY = "ExpectedPolarity";
            public const String FIBERS_LAYOUT = "FibersLayout";
            /// <summary>
            /// The four layout and not-evaluated members have the same values as in
            /// PowerMeterThresholds; each image column is its base plus "Image".
            /// </summary>
            public const String FIBERS_LAYOUT_IMAGE = "FibersLayoutImage";
            public const String FIBERS_NOT_EVALUATED = "FibersNotEvaluated";
            public const String FIBERS_NOT_EVALUATED_IMAGE = "FibersNotEvaluatedImage";
            public const String MAX_LINK_LOSS_APPLY = "MaxLinkLossApply";
            public const String MIN_LINK_LOSS_APPLY = "MinLinkLossApply";
            public const String MAX_LINK_LENGTH_APPLY = "MaxLengthLossApply";
            public const String MIN_LINK_LENGTH_APPLY = "MinLengthLossApply";
            public const String THRESHOLD_TYPE = "ThresholdType";
            public const String TEST_CORD_TO_DUT_LOSS = "TestCordToDutLoss";
            public const String TEST_CORD_TO_TEST_CORD_LOSS = "TestCordToTestCordLoss";

        }

        public static class OltsThresholdsStatus
        {
            public const String UNIQUE_ID = "UniqueID";
            public const string THRESHOLDS_STANDARD_NAME = "ThresholdsStandardName";
            public const string THRESHOLDS_STANDARD_PASSFAILSTATUSIMAGE = "ThresholdsStandardPassFailStatusImage";
        }

        // OTDR Module Column Constants
        public static class OtdrBidirThresholds
        {
            /// <summary>
            /// These values equal OtdrThresholds' undirected splice, connector, fiber section
            /// attenuation, minimum section length, span loss and span length members. Each limit
            /// has Apply, Fail and Warning columns built with ReportConstants.APPLY, FAIL and
            /// WARNING; for example, "SpanLength" + WARNING equals SPAN_LENGTH_WARNING.
            /// MINIMUM_FIBER_SECTION_LENGTH_FAIL has neither an Apply nor a Warning partner.
            /// </summary>
            public const String WAVELENGTH = "Wavelength";

            public const String SPLICE_LOSS_APPLY = "SpliceLossApply";
            public const String SPLICE_LOSS_FAIL = "SpliceLossFail";
            public const String SPLICE_LOSS_WARNING = "SpliceLossWarning";

            public const String CONNECTOR_LOSS_APPLY = "ConnectorLossApply";
            public const String CONNECTOR_LOSS_FAIL = "ConnectorLossFail";
            public const String CONNECTOR_LOSS_WARNING = "ConnectorLossWarning";

            public const String FIBERSECTION_ATTENUATION_APPLY = "FiberSectionAttenuationApply";
            public const String FIBERSECTION_ATTENUATION_FAIL = "FiberSectionAttenuationFail";
            public const String FIBERSECTION_ATTENUATION_WARNING = "FiberSectionAttenuationWarning";

            public const String MINIMUM_FIBER_SECTION_LENGTH_FAIL = "MinimumFiberSectionLengthFail";

            public const String SPAN_LOSS_APPLY = "SpanLossApply";
            public const String SPAN_LOSS_FAIL = "SpanLossFail";
            public const String SPAN_LOSS_WARNING = "SpanLossWarning";

            public const String SPAN_LENGTH_APPLY = "SpanLengthApply";
            public const String SPAN_LENGTH_FAIL = "SpanLengthFail";
            public const String SPAN_LENGTH_WARNING = "SpanLengthWarning";
        }
        public static class OtdrDiagnostics
        {
            public const String DIAGNOSTICS = "Diagnostics";
        }

        /// <summary>
        /// Several member names carry an ELEMENT_ prefix that their values lack: ELEMENT_TYPE is
        /// "Type", ELEMENT_POSITION is "Position" and ELEMENT_DIAGNOSTICS is "Diagnostic". These
        /// values equal OlmElementsSectionDetails' TYPE, POSITION and DIAGNOSTIC, so either group's
        /// members name the same columns.
        /// </summary>
        public static class OtdrElementsTable
        {
            public const string DIRECTION = "Direction";
            public const string WAVELENGTH = "Wavelength";
            public const string ELEMENT_PASS_FAIL_STATUS = "ElementPassFailStatus";
            public const string ELEMENT_MODIFY_BY_USER = "ElementModifiedByUser";
            public const string ELEMENT_DIAGNOSTICS = "Diagnostic";
            public const string ELEMENT_LOSS = "ElementLoss";
            public const string ELEMENT_LOSS_PASS_FAIL_STATUS = "ElementLossPassFailStatus";
            public const string ELEMENT_REFLECTANCE = "ElementReflectance";
            public const string ELEMENT_REFLECTANCE_PASS_FAIL_STATUS = "ElementReflectancePassFailStatus";
            public const string SECTION_LOSS = "SectionLoss";
            public const string SECTION_ATTENUATION = "SectionAttenuation";
            public const string SECTION_ATTENUATION_PASS_FAIL_STATUS = "SectionAttenuationPassFailStatus";
            public const string ELEMENT_OR_SECTION = "ElementOrSection";
            public const string ELEMENT_OR_SECTION_NUMBER = "ElementOrSectionNumber";
            public const string SPAN_STATUS = "SpanStatus";
            public const string ELEMENT_COMMENT = "ElementComment";
            public const string ELEMENT_TYPE = "Type";
            public const string ELEMENT_POSITION = "Position";
            public const string ELEMENT_SECTION_ID = "ElementSectionID";
            public const string MEASUREMENT_TYPE = "MeasurementType";
            public const String HIDDEN_ELEMENT_NUMBER = "HiddenElementNumber";
            public const String ELEMENT_NUMBER = "ElementNumber";
        }

        /// <summary>
        /// This group has no UNIQUE_ID. PULSE_UNIT is the same string as OtdrSettings.PULSE_UNIT.
        /// </summary>
        public static class OtdrEventMatchingTolerances
        {
            public const string PULSE = "Pulse";
            public const string PULSE_UNIT = "PulseUnit";
            public const string TOLERANCE = "Tolerance";
        }

        /// <summary>
        /// Event loss, reflectance and attenuation come undirected, AtoB and BtoA, each with a
        /// status column where the direction comes before SUFFIX_PASS_FAIL_STATUS:
        /// "AttenuationBtoA" + suffix equals ATTENUATION_B_TO_A_PASS_FAIL_STATUS. Comments,
        /// positions, section lengths, section losses and cumulative losses have directed forms
        /// without status columns.
        /// </summary>
        public static class OtdrEventTable
        {
            public const string UNIQUEID = "UniqueID";
            public const string DIRECTION = "Direction";
            public const string SUB_EVENTID = "SubEventID";
            public const string EVENT_ID = "EventID";
            public const String SECTION_ID = "SectionID";
            public const string EVENT_PASS_FAIL_STATUS = "EventPassFailStatus";
            public const string EVENT_COMMENT = "EventComment";
            public const string EVENT_COMMENT_A_TO_B = "EventCommentAtoB";
            public const string EVENT_COMMENT_B_TO_A = "EventCommentBtoA";
            public const string SECTION_COMMENT = "SectionComment";
            public const string SECTION_COMMENT_A_TO_B = "SectionCommentAtoB";
            public const string SECTION_COMMENT_B_TO_A = "SectionCommentBtoA";
            public const string EVENT_TYPE = "EventType";
            public const string EVENT_ICON = "EventIcon";
            public const string MACROBEND_EVENT = "MacrobendEvent";
            public const string EVENT_NUMBER = "EventNumber";
            public const string SECTION_NUMBER = "SectionNumber";
            public const string POSITION = "Position";
            public const string POSITION_A_TO_B = "PositionAtoB";
            public const string POSITION_B_TO_A = "PositionBtoA";
            public const string SECTION_LENGTH_A_TO_B = "SectionLengthAtoB";
            public const string SECTION_LENGTH_B_TO_A = "SectionLengthBToA";
            public const string SECTION_LENGTH = "SectionLength";
            public const string EVENT_LOSS = "EventLoss";
            public const string EVENT_LOSS_PASS_FAIL_STATUS = "EventLossPassFailStatus";
            public const string EVENT_LOSS_A_TO_B = "EventLossAtoB";
            public const string EVENT_LOSSATOB_PASS_FAIL_STATUS = "EventLossAtoBPassFailStatus";
            public const string EVENT_LOSS_B_TO_A = "EventLossBtoA";
            public const string EVENT_LOSS_B_TO_A_PASS_FAIL_STATUS = "EventLossBtoAPassFailStatus";
            public const string SECTION_LOSS = "SectionLoss";
            public const string SECTION_LOSS_A_TO_B = "SectionLossAtoB";
            public const string SECTION_LOSS_B_TO_A = "SectionLossBtoA";
            public const string REFLECTANCE = "Reflectance";
            public const string REFLECTANCE_PASS_FAIL_STATUS = "ReflectancePassFailStatus";
            public const string REFLECTANCE_A_TO_B = "ReflectanceAtoB";
            public const string REFLECTANCE_A_TO_B_PASS_FAIL_STATUS = "ReflectanceAtoBPassFailStatus";
            public const string REFLECTANCE_B_TO_A = "ReflectanceBtoA";
            public const string REFLECTANCE_B_TO_A_PASS_FAIL_STATUS = "ReflectanceBtoAPassFailStatus";
            public const string ATTENUATION = "Attenuation";
            public const string ATTENUATION_PASS_FAIL_STATUS = "AttenuationPassFailStatus";
            public const string ATTENUATION_A_TO_B = "AttenuationAtoB";
            public const string ATTENUATION_A_TO_B_PASS_FAIL_STATUS = "AttenuationAtoBPassFailStatus";
            public const string ATTENUATION_B_TO_A = "AttenuationBtoA";
            public const string ATTENUATION_B_TO_A_PASS_FAIL_STATUS = "AttenuationBtoAPassFailStatus";
            public const string CUMULATIVE_LOSS = "CumulativeLoss";
            public const string CUMULATIVE_LOSS_A_TO_B = "CumulativeLossAtoB";
            public const string CUMULATIVE_LOSS_B_TO_A = "CumulativeLossBtoA";
            /// <summary>
            /// These values equal OtdrMarkers' directed marker members; for example,
            /// MARKER_A_POSITION_FORAB and OtdrMarkers.MARKER_A_POSITION_A_TO_B are both
            /// "MarkerAPositionAtoB". FORAB and FORBA in the member names correspond to the AtoB
            /// and BtoA tails.
            /// </summary>
            public const string MARKER_A_POSITION_FORAB = "MarkerAPositionAtoB";
            public const string MARKER_B_POSITION_FORAB = "MarkerBPositionAtoB";
            public const string SUBMARKER_A_POSITION_FORAB = "SubMarkerAPositionAtoB";
            public const string SUBMARKER_B_POSITION_FORAB = "SubMarkerBPositionAtoB";
            public const string MARKER_A_POSITION_FORBA = "MarkerAPositionBtoA";
            public const string MARKER_B_POSITION_FORBA = "MarkerBPositionBtoA";
            public const string SUBMARKER_A_POSITION_FORBA = "SubMarkerAPositionBtoA";
            public const string SUBMARKER_B_POSITION_FORBA = "SubMarkerBPositionBtoA";
            public const string EVENT_MODIFIED_BY_USER = "EventModifiedByUser";
            public const string EVENT_ADDED_BY_USER = "EventAddedByUser";
            public const string FIBER_ID = "FiberID";
            public const string WAVELENGTH = "Wavelength";
            public const string ISEVENT = "IsEvent";
            public const string MACROBEND_DELTA = "MacrobendDelta";
            public const string ISEVENT_REFLECTIVE = "IsEventReflective";
            public const string HIDDEN_EVENT_NUMBER = "HiddenEventNumber";
            public const string HIDDEN_SECTION_NUMBER = "HiddenSectionNumber";
            public const string CUMULATIVE_SECTION_LENGTH = "CumulativeSectionLength";
            public const string CUMULATIVE_SECTION_LENGTH_PER_MEASUREMENT = "CumulativeSectionLengthPerMeasurement";
            public const string MAIN_OR_REFERENCE_TRACE = "MainOrReferenceTrace";
            public const string MEASUREMENTTYPE = "MeasurementType";
            public const string EVENTSECTIONID = "EventSectionID";
            public const string SPANSTATUS = "SpanStatus";
            /// <summary>
            /// These three values contain a hyphen between two numbers. The other column names here
            /// use only letters and digits, apart from a few with an underscore or a space.
            /// Splitting one of these names on '-' yields two parts.
            /// </summary>
            public const String DELTA_AVGLOSS_1310_1550 = "DeltaAvgLoss1310-1550";
            public const String DELTA_AVGLOSS_1310_1625 = "DeltaAvgLoss1310-1625";
            public const String DELTA_AVGLOSS_1550_1625 = "DeltaAvgLoss1550-1625";
            public const String LOSSTHRESHOLDS = "LossThresholds";
            public const String REFLECTANCETHRESHOLDS = "ReflectanceThresholds";
        }

        /// <summary>
        /// Its table constant Tables.OTDR_EVENTTABLE_CALCULATED_COLUMNS equals this class name
        /// letter for letter and starts with "Otdr". AVERAGE_SPLICELOSS is the same string as
        /// OtdrSummary.AVERAGE_SPLICE_LOSS. The group has no UNIQUE_ID.
        /// </summary>
        public static class OtdrEventTableCalculatedColumns
        {
            public const string AVERAGE_SPLICELOSS = "AverageSpliceLoss";
            public const string AVERAGE_CONNECTORLOSS = "AverageConnectorLoss";
            public const string AVERAGE_ATTENUATION = "AverageAttenuation";
            public const string MAXIMUM_ATTENUATION = "MaximumAttenuation";
            public const string MINIMUM_ATTENUATION = "MinimumAttenuation";
            public const string MAXIMUM_EVENTLOSS = "MaximumEventLoss";
            public const string MAXIMUM_SECTIONLOSS = "MaximumSectionLoss";
            public const string AVERAGE_SECTIONLOSS = "AverageSectionLoss";

        }
        /// <summary>
        /// Four statistic columns whose values do not name the measured quantity. The table
        /// constant is Tables.OTDR_EVENTS_STATISTICS ("OTDREventsStatistics").
        /// </summary>
        public static class OtdrEventsStatistics
        {
            public const string MINIMUM = "Minimum";
            public const string MAXIMUM = "Maximum";
            public const string AVERAGE = "Average";
            public const string OCCURENCES = "Occurences";
        }

        /// <summary>
        /// Span start and end reflectance and loss come undirected, AtoB and BtoA, each with a
        /// status column where the direction comes before SUFFIX_PASS_FAIL_STATUS; for example,
        /// "SpanEndLossAtoB" + suffix gives "SpanEndLossAtoBPassFailStatus". The table constant
        /// Tables.OTDR_EVENTS_SUMMARY is "OtdrEventsSummary".
        /// </summary>
        public static class OtdrEventsSummary
        {
            public const string SPAN_START_REFLECTANCE = "SpanStartReflectance";
            public const string SPAN_START_REFLECTANCE_PASS_FAIL_STATUS = "SpanStartReflectancePassFailStatus";

            public const string SPAN_START_REFLECTANCE_A_TO_B = "SpanStartReflectanceAtoB";
            public const string SPAN_START_REFLECTANCE_A_TO_B_PASS_FAIL_STATUS = "SpanStartReflectanceAtoBPassFailStatus";

            public const string SPAN_START_REFLECTANCE_B_TO_A = "SpanStartReflectanceBtoA";
            public const string SPAN_START_REFLECTANCE_B_TO_A_PASS_FAIL_STATUS = "SpanStartReflectanceBtoAPassFailStatus";

            public const string SPAN_END_REFLECTANCE = "SpanEndReflectance";
            public const string SPAN_END_REFLECTANCE_PASS_FAIL_STATUS = "SpanEndReflectancePassFailStatus";

            public const string SPAN_END_REFLECTANCE_A_TO_B = "SpanEndReflectanceAtoB";
            public const string SPAN_END_REFLECTANCE_A_TO_B_PASS_FAIL_STATUS = "SpanEndReflectanceAtoBPassFailStatus";

            public const string SPAN_END_REFLECTANCE_B_TO_A = "SpanEndReflectanceBtoA";
            public const string SPAN_END_REFLECTANCE_B_TO_A_PASS_FAIL_STATUS = "SpanEndReflectanceBtoAPassFailStatus";

            public const string SPAN_START_LOSS = "SpanStartLoss";
            public const string SPAN_START_LOSS_PASS_FAIL_STATUS = "SpanStartLossPassFailStatus";


            public const string SPAN_END_LOSS = "SpanEndLoss";
            public const string SPAN_END_LOSS_PASS_FAIL_STATUS = "SpanEndLossPassFailStatus";


            public const string SPAN_START_LOSS_A_TO_B = "SpanStartLossAtoB";
            public const string SPAN_START_LOSS_A_TO_B_PASS_FAIL_STATUS = "SpanStartLossAtoBPassFailStatus";


            public const string SPAN_START_LOSS_B_TO_A = "SpanStartLossBtoA";
            public const string SPAN_START_LOSS_B_TO_A_PASS_FAIL_STATUS = "SpanStartLossBtoAPassFailStatus";


            public const string SPAN_END_LOSS_A_TO_B = "SpanEndLossAtoB";
            public const string SPAN_END_LOSS_A_TO_B_PASS_FAIL_STATUS = "SpanEndLossAtoBPassFailStatus";

            public const string SPAN_END_LOSS_B_TO_A = "SpanEndLossBtoA";
            public const string SPAN_END_LOSS_B_TO_A_PASS_FAIL_STATUS = "SpanEndLossBtoAPassFailStatus";


        }

        /// <summary>
        /// The full, from-application, zoom and selected-event graphs each come undirected and with
        /// AtoB/BtoA tails; for example, "GraphZoomFromFile" + B_TO_A equals ZOOM_FROM_FILE_BTO_A.
        /// FROM_APPLICATION_WITH_Y_SPACING is "GraphWithYSpacing", without "FromApplication" in the
        /// value, and its OTDRX variant appends "ForOTDRX".
        /// </summary>
        public static class OtdrGraph
        {
            public const String FULL_GRAPH = "GraphFull";
            public const String FULL_GRAPH_ATO_B = "GraphFullAtoB";
            public const String FULL_GRAPH_BTO_A = "GraphFullBtoA";

            public const String FROM_APPLICATION = "GraphFromApplication";
            public const String FROM_APPLICATION_ATO_B = "GraphFromApplicationAtoB";
            public const String FROM_APPLICATION_BTO_A = "GraphFromApplicationBtoA";

            public const String ZOOM_FROM_FILE = "GraphZoomFromFile";
            public const String ZOOM_FROM_FILE_ATO_B = "GraphZoomFromFileAtoB";
            public const String ZOOM_FROM_FILE_BTO_A = "GraphZoomFromFileBtoA";

            public const String SELECTED_EVENT_FROM_FILE = "GraphSelectedEventFromFile";
            public const String SELECTED_EVENT_FROM_FILE_ATO_B = "GraphSelectedEventFromFileAtoB";
            public const String SELECTED_EVENT_FROM_FILE_BTO_A = "GraphSelectedEventFromFileBtoA";

            public const String DIRECTION = "Direction";

            public const String LINEAR_VIEW_FROM_APPLICATION = "LinearViewFromApplication";

            public const String FROM_APPLICATION_WITH_Y_SPACING = "GraphWithYSpacing";
            public const string FROM_APPLICATION_WITH_Y_SPACING_OTDRX = "GraphWithYSpacingForOTDRX";
        }

        /// <summary>
        /// FULL_GRAPH, GRAPH_FROM_APPLICATION and FROM_APPLICATION_WITH_Y_SPACING equal OtdrGraph's
        /// FULL_GRAPH, FROM_APPLICATION and FROM_APPLICATION_WITH_Y_SPACING. This group adds
        /// WAVELENGTH and has no directed forms.
        /// </summary>
        public static class OtdrGraphPerWavelength
        {

            public const String FULL_GRAPH = "GraphFull";
            public const String WAVELENGTH = "Wavelength";
            public const String GRAPH_FROM_APPLICATION = "GraphFromApplication";

            public const String FROM_APPLICATION_WITH_Y_SPACING = "GraphWithYSpacing";
        }

        /// <summary>
        /// All six values also appear in OlmLinkDetails with the same strings, so the two groups
        /// share their undirected link loss and ORL columns.
        /// </summary>
        public static class OtdrLinkDetails
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const String LINK_LOSS = "LinkLoss";
            public const String LINK_LOSS_PASS_FAIL_STATUS = "LinkLossPassFailStatus";
            public const String LINK_ORL = "LinkORL";
            public const String LINK_ORL_PASS_FAIL_STATUS = "LinkORLPassFailStatus";
        }

        /// <summary>
        /// Each limit is a bare column plus an Apply column from ReportConstants.APPLY; there are
        /// no Fail columns. MAX_LINK_LOSS, MIN_LINK_LENGTH and their Apply members equal
        /// OfmThresholds'. MAX_LINK_ORL is "MaxLinkORL" here but "MaxLinkOrl" in OfmThresholds.
        /// </summary>
        public static class OtdrLinkThresholds
        {
            public const String WAVELENGTH = "Wavelength";
            public const String MAX_LINK_LOSS = "MaxLinkLoss";
            public const String MAX_LINK_LOSS_APPLY = "MaxLinkLossApply";
            public const String MIN_LINK_LENGTH = "MinLinkLength";
            public const String MIN_LINK_LENGTH_APPLY = "MinLinkLengthApply";
            public const String MAX_LINK_ORL = "MaxLinkORL";
            public const String MAX_LINK_ORL_APPLY = "MaxLinkORLApply";
        }

        //Macrobend
        public static class OtdrMacrobend
        {
            /// <summary>
            /// Two numbered wavelength columns and two numbered event loss columns;
            /// OtdrMacrobendTolerances uses a single WAVELENGTHPAIR column instead. FIBER_ID and
            /// POSITION are the same strings as OtdrEventTable.FIBER_ID and
            /// OtdrEventTable.POSITION.
            /// </summary>
            public const string FIBER_ID = "FiberID";
            public const string POSITION = "Position";
            public const string EVENTLOSS_1 = "EventLoss1";
            public const string EVENTLOSS_2 = "EventLoss2";
            public const string WAVELENGTH_1 = "Wavelength1";
            public const string WAVELENGTH_2 = "Wavelength2";
        }

        public static class OtdrMacrobendTolerances
        {
            public const string WAVELENGTHPAIR = "WavelengthPair";
            public const string TOLERANCE = "Tolerance";
        }

        /// <summary>
        /// Seventeen measures (positions and losses of the two markers and two sub-markers, the
        /// deltas, and the four-point, LSA, two-point, three-point and ORL results) repeat in three
        /// blocks: undirected, AtoB and BtoA. Each directed value is the undirected value plus the
        /// tail, for example "ThreePointsMaxReflectance" + A_TO_B equals
        /// THREE_POINTS_MAX_REFLECTANCE_A_TO_B.
        /// </summary>
        public static class OtdrMarkers
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string SUBMARKER_A_POSITION = "SubMarkerAPosition";
            public const string SUBMARKER_A_LOSS = "SubMarkerALoss";
            public const string MARKER_A_POSITION = "MarkerAPosition";
            public const string MARKER_A_LOSS = "MarkerALoss";
            public const string MARKER_B_POSITION = "MarkerBPosition";
            public const string MARKER_B_LOSS = "MarkerBLoss";
            public const string SUBMARKER_B_POSITION = "SubMarkerBPosition";
            public const string SUBMARKER_B_LOSS = "SubMarkerBLoss";

            public const string DELTA_BA_POSITION = "DeltaBAPosition";
            public const string DELTA_BA_LOSS = "DeltaBALoss";
            public const string FOUR_POINTS_EVENT_LOSS = "FourPointsEventLoss";
            public const string AB_LSA_LOSS = "ABLSALoss";
            public const string TWO_POINTS_SECTION_ATTENUATION = "TwoPointsSectionAttenuation";
            public const string AB_LSA_ATTENUATION = "ABLSAAttenuation";
            public const string THREE_POINTS_REFLECTANCE = "ThreePointsReflectance";
            public const string THREE_POINTS_MAX_REFLECTANCE = "ThreePointsMaxReflectance";
            public const string AB_ORL = "ABORL";

            public const string SUBMARKER_A_POSITION_A_TO_B = "SubMarkerAPositionAtoB";
            public const string SUBMARKER_A_LOSS_A_TO_B = "SubMarkerALossAtoB";
            public const string MARKER_A_POSITION_A_TO_B = "MarkerAPositionAtoB";
            public const string MARKER_A_LOSS_A_TO_B = "MarkerALossAtoB";
            public const string MARKER_B_POSITION_A_TO_B = "MarkerBPositionAtoB";
            public const string MARKER_B_LOSS_A_TO_B = "MarkerBLossAtoB";
            public const string SUBMARKER_B_POSITION_A_TO_B = "SubMarkerBPositionAtoB";
            public const string SUBMARKER_B_LOSS_A_TO_B = "SubMarkerBLossAtoB";

            public const string DELTA_BA_POSITION_A_TO_B = "DeltaBAPositionAtoB";
            public const string DELTA_BA_LOSS_A_TO_B = "DeltaBALossAtoB";
            public const string FOUR_POINTS_EVENT_LOSS_A_TO_B = "FourPointsEventLossAtoB";
            public const string AB_LSA_LOSS_A_TO_B = "ABLSALossAtoB";
            public const string TWO_POINTS_SECTION_ATTENUATION_A_TO_B = "TwoPointsSectionAttenuationAtoB";
            public const string AB_LSA_ATTENUATION_A_TO_B = "ABLSAAttenuationAtoB";
            public const string THREE_POINTS_REFLECTANCE_A_TO_B = "ThreePointsReflectanceAtoB";
            public const string THREE_POINTS_MAX_REFLECTANCE_A_TO_B = "ThreePointsMaxReflectanceAtoB";
            public const string AB_ORL_A_TO_B = "ABORLAtoB";

            public const string SUBMARKER_A_POSITION_B_TO_A = "SubMarkerAPositionBtoA";
            public const string SUBMARKER_A_LOSS_B_TO_A = "SubMarkerALossBtoA";
            public const string MARKER_A_POSITION_B_TO_A = "MarkerAPositionBtoA";
            public const string MARKER_A_LOSS_B_TO_A = "MarkerALossBtoA";
            public const string MARKER_B_POSITION_B_TO_A = "MarkerBPositionBtoA";
            public const string MARKER_B_LOSS_B_TO_A = "MarkerBLossBtoA";
            public const string SUBMARKER_B_POSITION_B_TO_A = "SubMarkerBPositionBtoA";
            public const string SUBMARKER_B_LOSS_B_TO_A = "SubMarkerBLossBtoA";

            public const string DELTA_BA_POSITION_B_TO_A = "DeltaBAPositionBtoA";
            public const string DELTA_BA_LOSS_B_TO_A = "DeltaBALossBtoA";
            public const string FOUR_POINTS_EVENT_LOSS_B_TO_A = "FourPointsEventLossBtoA";
            public const string AB_LSA_LOSS_B_TO_A = "ABLSALossBtoA";
            public const string TWO_POINTS_SECTION_ATTENUATION_B_TO_A = "TwoPointsSectionAttenuationBtoA";
            public const string AB_LSA_ATTENUATION_B_TO_A = "ABLSAAttenuationBtoA";
            public const string THREE_POINTS_REFLECTANCE_B_TO_A = "ThreePointsReflectanceBtoA";
            public const string THREE_POINTS_MAX_REFLECTANCE_B_TO_A = "ThreePointsMaxReflectanceBtoA";
            public const string AB_ORL_B_TO_A = "ABORLBtoA";
        }

        public static class OtdrPowerTable
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string POWER = "Power";
            public const string POWER_PASS_FAIL = "PowerPassFail";
            public const string WAVELENGTH = "Wavelength";
            public const string WAVELENGTH_WITH_POWER_STANDARDS = "WavelengthWithPowerStandards";
        }

        public static class OtdrPowerThresholds
        {
            public const string UNIQUE_ID = "UniqueID";
            public const string WAVELENGTH = "Wavelength";
            public const string MAX_POWER = "MaxPower";
            public const string MAX_POWER_APPLY = "MaxPowerApply";
            public const string MIN_POWER = "MinPower";
            public const string MIN_POWER_APPLY = "MinPowerApply";
        }

        /// <summary>
        /// Five columns, each the quantity plus "Precision"; for example, "ORL" + "Precision" gives
        /// ORL_PRECISION. The group has no UNIQUE_ID.
        /// </summary>
        public static class OtdrPrecisionDetails
        {
            public const string LOSS_PRECISION = "LossPrecision";
            public const string REFLECTANCE_PRECISION = "ReflectancePrecision";
            public const string ATTENUATION_PRECISION = "AttenuationPrecision";
            public const string LENGTH_PRECISION = "LengthPrecision";
            public const string ORL_PRECISION = "ORLPrecision";
        }

        /// <summary>
        /// UNIQUEID is "UniqueID", the same string that other groups name UNIQUE_ID; only the
        /// member name differs, as in OtdrEventTable.UNIQUEID.
        /// </summary>
        public static class OtdrSettings
        {
            public const string UNIQUEID = "UniqueID";
            public const string INCLUDE_SPAN_START = "IncludeSpanStart";
            public const string INCLUDE_SPAN_END = "IncludeSpanEnd";
            public const string PULSE_UNIT = "PulseUnit";
        }

        /// <summary>
        /// Two position columns and no UNIQUE_ID. The matching include flags for span start and end
        /// are in OtdrSettings.
        /// </summary>
        public static class OtdrSpanDetails
        {
            public const string SPAN_START_POSITION = "SpanStartPosition";
            public const string SPAN_END_POSITION = "SpanEndPosition";
        }

        /// <summary>
        /// Many measurements come undirected plus AtoB/BtoA, with status columns that put the
        /// direction before the suffix ("SpanLossAtoBPassFailStatus"). Some directed member names
        /// read differently from their values; for example, SPAN_L_OSS_A_TO_B is "SpanLossAtoB" and
        /// IORATOB is "IORAtoB".
        /// </summary>
        public static class OtdrSummary
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String SPAN_LENGTH = "SpanLength";
            public const String SPAN_LENGTH_A_TO_B = "SpanLengthAtoB";
            public const String SPAN_LENGTH_B_TO_A = "SpanLengthBtoA";
            public const String SPAN_LENGTH_PASS_FAIL_STATUS = "SpanLengthPassFailStatus";
            public const String SPAN_LENGTH_A_TO_B_PASS_FAIL_STATUS = "SpanLengthAtoBPassFailStatus";
            public const String SPAN_LENGTH_B_TO_A_PASS_FAIL_STATUS = "SpanLengthBtoAPassFailStatus";
            public const String SPAN_LOSS = "SpanLoss";
            public const String SPAN_L_OSS_A_TO_B = "SpanLossAtoB";
            public const String SPAN_L_OSS_B_TO_A = "SpanLossBtoA";
            public const String SPAN_LOSS_PASS_FAIL_STATUS = "SpanLossPassFailStatus";
            public const String SPAN_LOSS_A_TO_B_PASS_FAIL_STATUS = "SpanLossAtoBPassFailStatus";
            public const String SPAN_LOSS_B_TO_A_PASS_FAIL_STATUS = "SpanLossBtoAPassFailStatus";
            public const String AVERAGE_LOSS = "AverageLoss";
            public const String AVERAGE_LOSS_A_TO_B = "AverageLossAtoB";
            public const String AVERAGE_LOSS_B_TO_A = "AverageLossBtoA";
            public const String AVERAGE_SPLICE_LOSS = "AverageSpliceLoss";
            public const String AVERAGE_SPLICE_LOSS_A_TO_B = "AverageSpliceLossAtoB";
            public const String AVERAGE_SPLICE_LOSS_B_TO_A = "AverageSpliceLossBtoA";
            public const String MAX_SPLICE_LOSS = "MaxSpliceLoss";
            public const String MAX_SPLICE_LOSS_A_TO_B = "MaxSpliceLossAtoB";
            public const String MAX_SPLICE_LOSS_B_TO_A = "MaxSpliceLossBtoA";
            public const String MAX_SPLICE_LOSS_EXCLUDING_SPANS = "MaxSpliceLossExcludingSpans";
            public const String MAX_SPLICE_LOSS_EXCLUDING_SPANS_A_TO_B = "MaxSpliceLossExcludingSpansAtoB";
            public const String MAX_SPLICE_LOSS_EXCLUDING_SPANS_B_TO_A = "MaxSpliceLossExcludingSpansBtoA";
            public const String SPAN_ORL = "SpanORL";
            public const String SPAN_ORL_A_TO_B = "SpanORLAtoB";
            public const String SPAN_ORL_B_TO_A = "SpanORLBtoA";
            public const String SPAN_ORL_PASS_FAIL_STATUS = "SpanORLPassFailStatus";
            public const String SPAN_ORL_A_TO_B_PASS_FAIL_STATUS = "SpanORLAtoBPassFailStatus";
            public const String SPAN_ORL_B_TO_A_PASS_FAIL_STATUS = "SpanORLBtoAPassFailStatus";
            public const String WAVELENGTH = "Wavelength";
            /// <summary>
            /// The underscore is part of the value, and the directed forms add the tail after it:
            /// "Wavelength_FiberSize" + B_TO_A gives WAVELENGTH_WITH_FIBER_SIZE_B_TO_A.
            /// </summary>
            public const String WAVELENGTH_WITH_FIBER_SIZE = "Wavelength_FiberSize";
            public const String WAVELENGTH_WITH_FIBER_SIZE_A_TO_B = "Wavelength_FiberSizeAtoB";
            public const String WAVELENGTH_WITH_FIBER_SIZE_B_TO_A = "Wavelength_FiberSizeBtoA";
            public const String REAL_WAVELENGTH = "RealWavelength";
            public const String RANGE = "Range";
            public const string RANGE_A_TO_B = "RangeAtoB";
            public const string RANGE_B_TO_A = "RangeBtoA";
            public const String PULSE_BY_TIME = "PulseByTime";
            public const String PULSE_BY_TIME_A_TO_B = "PulseByTimeAtoB";
            public const String PULSE_BY_TIME_B_TO_A = "PulseByTimeBtoA";
            public const String PULSE_BY_DISTANCE = "PulseByDistance";
            public const String PULSE_BY_DISTANCE_A_TO_B = "PulseByDistanceAtoB";
            public const String PULSE_BY_DISTANCE_B_TO_A = "PulseByDistanceBtoA";
            public const String DURATION = "Duration";
            public const String DURATION_A_TO_B = "DurationAtoB";
            public const String DURATION_B_TO_A = "DurationBtoA";
            public const String HIGH_RESOLUTION = "HighResolution";
            public const String RESOLUTION = "Resolution";
            public const String IOR = "IOR";
            public const String IORATOB = "IORAtoB";
            public const String IORBTOA = "IORBtoA";
            public const String BACKSCATTER = "Backscatter";
            public const String BACKSCATTER_A_TO_B = "BackscatterAtoB";
            public const String BACKSCATTER_B_TO_A = "BackscatterBtoA";
            public const String HELIX_FACTOR = "HelixFactor";
            public const String HELIX_FACTOR_A_TO_B = "HelixFactorAtoB";
            public const String HELIX_FACTOR_B_TO_A = "HelixFactorBtoA";
            public const String SPLICE_LOSS_THRESHOLD = "SpliceLossThreshold";
            public const String SPLICE_LOSS_THRESHOLD_A_TO_B = "SpliceLossThresholdAtoB";
            public const String SPLICE_LOSS_THRESHOLD_B_TO_A = "SpliceLossThresholdBtoA";
            public const String REFLECTANCE_THRESHOLD = "ReflectanceThreshold";
            public const String REFLECTANCE_THRESHOLD_A_TO_B = "ReflectanceThresholdAtoB";
            public const String REFLECTANCE_THRESHOLD_B_TO_A = "ReflectanceThresholdBtoA";
            public const String END_OF_FIBER_THRESHOLD = "EndOfFiberThreshold";
            public const String END_OF_FIBER_THRESHOLD_A_TO_B = "EndOfFiberThresholdAtoB";
            public const String END_OF_FIBER_THRESHOLD_B_TO_A = "EndOfFiberThresholdBtoA";
            /// <summary>
            /// Has no directed forms, unlike the splice, reflectance and end-of-fiber thresholds
            /// above it.
            /// </summary>
            public const String SPLITTER_DETECTION_THRESHOLD = "SplitterDetectionThreshold";
            public const String FIBER_CORE_SIZE = "FiberCoreSize";
            public const String FIBER_CORE_SIZE_A_TO_B = "FiberCoreSizeAtoB";
            public const String FIBER_CORE_SIZE_B_TO_A = "FiberCoreSizeBtoA";
            public const String LAUNCH_FIBER_LENGTH = "LaunchFiberLength";
            public const String RECEIVE_FIBER_LENGTH = "ReceiveFiberLength";
            public const String FIBER_TYPE = "FiberType";
            public const String PULSE = "Pulse";
            public const String PULSE_A_TO_B = "PulseAtoB";
            public const String PULSE_B_TO_A = "PulseBtoA";
            public const String NUMBER_OF_EVENTS = "NumberOfEvents";
            public const String MEASUREMENT_PASS_FAIL_STATUS = "MeasurementPassFailStatus";
            public const String PASS_FAIL_STATUS_IMAGE = "PassFailStatusImage";
            public const string NUMBER_OF_SPLICES = "NumberOfSplices";
            public const string NUMBER_OF_CONNECTORS = "NumberOfConnectors";
            public const string LOOPBACK_LOOP_LENGTH = "LoopbackLoopLength";
            public const string LOOPBACK_STATUS = "LoopbackStatus";
            public const string DIRECTION = "Direction";
            public const string LINK_LENGTH = "LinkLength";
            public const string LINK_LENGTH_PASS_FAIL_STATUS = "LinkLengthPassFailStatus";
            public const string ACQUISITION_STATUS = "AcquisitionStatus";
            public const string ANALYSIS_VERSION = "AnalysisVersion";
            public const String MACROBEND_THRESHOLD = "MacrobendThreshold";
            public const String NO_OF_EVENTS_MODIFIED_BY_USER = "NoOfEventsModifiedByUser";

        }

        /// <summary>
        /// The undirected limits (splice, connector, splitter, reflectance, fiber section
        /// attenuation, span loss, span length and span ORL) each have Apply, Fail and Warning
        /// columns. Directed forms exist for all but splitter and add the direction after the word:
        /// "ReflectanceWarning" + A_TO_B equals REFLECTANCE_WARNING_A_TO_B. OlmThresholds uses the
        /// opposite order, with the direction before the word.
        /// </summary>
        public static class OtdrThresholds
        {
            public const String WAVELENGTH = "Wavelength";

            public const String SPLICE_LOSS_APPLY = "SpliceLossApply";
            public const String SPLICE_LOSS_FAIL = "SpliceLossFail";
            public const String SPLICE_LOSS_WARNING = "SpliceLossWarning";

            public const String CONNECTOR_LOSS_APPLY = "ConnectorLossApply";
            public const String CONNECTOR_LOSS_FAIL = "ConnectorLossFail";
            public const String CONNECTOR_LOSS_WARNING = "ConnectorLossWarning";

            public const String SPLITTER_LOSS_APPLY = "SplitterLossApply";
            public const String SPLITTER_LOSS_FAIL = "SplitterLossFail";
            public const String SPLITTER_LOSS_WARNING = "SplitterLossWarning";

            public const String REFLECTANCE_APPLY = "ReflectanceApply";
            public const String REFLECTANCE_FAIL = "ReflectanceFail";
            public const String REFLECTANCE_WARNING = "ReflectanceWarning";

            public const String FIBERSECTION_ATTENUATION_APPLY = "FiberSectionAttenuationApply";
            public const String FIBERSECTION_ATTENUATION_FAIL = "FiberSectionAttenuationFail";
            public const String FIBERSECTION_ATTENUATION_WARNING = "FiberSectionAttenuationWarning";

            /// <summary>
            /// This limit has only a Fail column, with no Apply or Warning partner, in each of its
            /// undirected, AtoB and BtoA forms.
            /// </summary>
            public const String MINIMUM_FIBER_SECTION_LENGTH_FAIL = "MinimumFiberSectionLengthFail";

            public const String SPAN_LOSS_APPLY = "SpanLossApply";
            public const String SPAN_LOSS_FAIL = "SpanLossFail";
            public const String SPAN_LOSS_WARNING = "SpanLossWarning";

            public const String SPAN_LENGTH_APPLY = "SpanLengthApply";
            public const String SPAN_LENGTH_FAIL = "SpanLengthFail";
            public const String SPAN_LENGTH_WARNING = "SpanLengthWarning";

            public const String SPAN_ORL_APPLY = "SpanORLApply";
            public const String SPAN_ORL_FAIL = "SpanORLFail";
            public const String SPAN_ORL_WARNING = "SpanORLWarning";

            public const String SPLICE_LOSS_APPLY_A_TO_B = "SpliceLossApplyAtoB";
            public const String SPLICE_LOSS_FAIL_A_TO_B = "SpliceLossFailAtoB";
            public const String SPLICE_LOSS_WARNING_A_TO_B = "SpliceLossWarningAtoB";

            public const String SPLICE_LOSS_APPLY_B_TO_A = "SpliceLossApplyBtoA";
            public const String SPLICE_LOSS_FAIL_B_TO_A = "SpliceLossFailBtoA";
            public const String SPLICE_LOSS_WARNING_B_TO_A = "SpliceLossWarningBtoA";

            public const String CONNECTOR_LOSS_APPLY_A_TO_B = "ConnectorLossApplyAtoB";
            public const String CONNECTOR_LOSS_FAIL_A_TO_B = "ConnectorLossFailAtoB";
            public const String CONNECTOR_LOSS_WARNING_A_TO_B = "ConnectorLossWarningAtoB";

            public const String CONNECTOR_LOSS_APPLY_B_TO_A = "ConnectorLossApplyBtoA";
            public const String CONNECTOR_LOSS_FAIL_B_TO_A = "ConnectorLossFailBtoA";
            public const String CONNECTOR_LOSS_WARNING_B_TO_A = "ConnectorLossWarningBtoA";

            public const String REFLECTANCE_APPLY_A_TO_B = "ReflectanceApplyAtoB";
            public const String REFLECTANCE_FAIL_A_TO_B = "ReflectanceFailAtoB";
            public const String REFLECTANCE_WARNING_A_TO_B = "ReflectanceWarningAtoB";

            public const String REFLECTANCE_APPLY_B_TO_A = "ReflectanceApplyBtoA";
            public const String REFLECTANCE_FAIL_B_TO_A = "ReflectanceFailBtoA";
            public const String REFLECTANCE_WARNING_B_TO_A = "ReflectanceWarningBtoA";

            public const String FIBERSECTION_ATTENUATION_APPLY_A_TO_B = "FiberSectionAttenuationApplyAtoB";
            public const String FIBERSECTION_ATTENUATION_FAIL_A_TO_B = "FiberSectionAttenuationFailAtoB";
            public const String FIBERSECTION_ATTENUATION_WARNING_A_TO_B = "FiberSectionAttenuationWarningAtoB";
            public const String MINIMUM_FIBER_SECTION_LENGTH_FAIL_A_TO_B = "MinimumFiberSectionLengthFailAtoB";

            public const String FIBERSECTION_ATTENUATION_APPLY_B_TO_A = "FiberSectionAttenuationApplyBtoA";
            public const String FIBERSECTION_ATTENUATION_FAIL_B_TO_A = "FiberSectionAttenuationFailBtoA";
            public const String FIBERSECTION_ATTENUATION_WARNING_B_TO_A = "FiberSectionAttenuationWarningBtoA";
            public const String MINIMUM_FIBER_SECTION_LENGTH_FAIL_B_TO_A = "MinimumFiberSectionLengthFailBtoA";

            public const String SPAN_LOSS_APPLY_A_TO_B = "SpanLossApplyAtoB";
            public const String SPAN_LOSS_FAIL_A_TO_B = "SpanLossFailAtoB";
            public const String SPAN_LOSS_WARNING_A_TO_B = "SpanLossWarningAtoB";

            public const String SPAN_LOSS_APPLY_B_TO_A = "SpanLossApplyBtoA";
            public const String SPAN_LOSS_FAIL_B_TO_A = "SpanLossFailBtoA";
            public const String SPAN_LOSS_WARNING_B_TO_A = "SpanLossWarningBtoA";

            public const String SPAN_LENGTH_APPLY_A_TO_B = "SpanLengthApplyAtoB";
            public const String SPAN_LENGTH_FAIL_A_TO_B = "SpanLengthFailAtoB";
            public const String SPAN_LENGTH_WARNING_A_TO_B = "SpanLengthWarningAtoB";

            public const String SPAN_LENGTH_APPLY_B_TO_A = "SpanLengthApplyBtoA";
            public const String SPAN_LENGTH_FAIL_B_TO_A = "SpanLengthFailBtoA";
            public const String SPAN_LENGTH_WARNING_B_TO_A = "SpanLengthWarningBtoA";

            public const String SPAN_ORL_APPLY_A_TO_B = "SpanORLApplyAtoB";
            public const String SPAN_ORL_FAIL_A_TO_B = "SpanORLFailAtoB";
            public const String SPAN_ORL_WARNING_A_TO_B = "SpanORLWarningAtoB";

            public const String SPAN_ORL_APPLY_B_TO_A = "SpanORLApplyBtoA";
            public const String SPAN_ORL_FAIL_B_TO_A = "SpanORLFailBtoA";
            public const String SPAN_ORL_WARNING_B_TO_A = "SpanORLWarningBtoA";

            /// <summary>
            /// The same string as the DIRECTION members of OtdrSummary, OtdrGraph,
            /// OtdrElementsTable and others, so "Direction" recurs as a column name across many
            /// tables.
            /// </summary>
            public const string DIRECTION = "Direction";
        }

        public static class Otdrdwdm
        {

            public const String CHANNELNAME = "ChannelName";
            public const String ITUCHANNEL = "ITUChannel";
            public const String FREQUENCY = "Frequency";
            public const String WAVELENGTH = "Wavelength";
            public const String CHANNELNAME_ATO_B = "ChannelNameAtoB";
            public const String ITUCHANNEL_ATO_B = "ITUChannelAtoB";
            public const String FREQUENCY_ATO_B = "FrequencyAtoB";
            public const String WAVELENGTH_ATO_B = "WavelengthAtoB";
            public const String CHANNELNAME_BTO_A = "ChannelNameBtoA";
            public const String ITUCHANNEL_BTO_A = "ITUChannelBtoA";
            public const String FREQUENCY_BTO_A = "FrequencyBtoA";
            public const String WAVELENGTH_BTO_A = "WavelengthBtoA";
        }



        //PMD Module Column Constants
        public static class PmdGraph
        {
            /// <summary>
            /// The same string as CDGraph.GRAPH_FROM_APPLICATION and OlmGraph.GRAPH_IMAGE, but not
            /// FipGraph.GRAPH_IMAGE, which is "GraphImage".
            /// </summary>
            public const String GRAPH_IMAGE = "GraphFromApplication";
        }

        /// <summary>
        /// PMD delay and coefficient come in first-order and "2ndOrder" forms, each with a status
        /// column made with SUFFIX_PASS_FAIL_STATUS: "PMDDelay2ndOrder" + suffix equals
        /// PMD_DELAY_2_ND_ORDER_PASS_FAIL_STATUS. The coefficient members and USED_FOR_STAT have
        /// the same values as PmdSummary's.
        /// </summary>
        public static class PmdStatistics
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String PMD_DELAY = "PMDDelay";
            public const String PMD_DELAY_PASS_FAIL_STATUS = "PMDDelayPassFailStatus";
            public const String COEFFICIENT = "Coefficient";
            public const string COEFFICIENT_PASS_FAIL_STATUS = "CoefficientPassFailStatus";
            public const string PMD_DELAY_2_ND_ORDER = "PMDDelay2ndOrder";
            public const string PMD_DELAY_2_ND_ORDER_PASS_FAIL_STATUS = "PMDDelay2ndOrderPassFailStatus";
            public const String COEFFICIENT_2_ND_ORDER = "Coefficient2ndOrder";
            public const string COEFFICIENT_2_ND_ORDER_PASS_FAIL_STATUS = "Coefficient2ndOrderPassFailStatus";

            public const String GAUSIAN_COMPLIANCE = "GausianCompliance";
            public const String USED_FOR_STAT = "UsedForStat";

        }

        /// <summary>
        /// Where PmdStatistics uses "PMDDelay", this group uses "PMDValue", with the same
        /// first-order and "2ndOrder" layout and the same suffix rule for status columns.
        /// </summary>
        public static class PmdSummary
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String PMD_VALUE = "PMDValue";
            public const String PMD_VALUE_PASS_FAIL_STATUS = "PMDValuePassFailStatus";
            public const String COEFFICIENT = "Coefficient";
            public const string COEFFICIENT_PASS_FAIL_STATUS = "CoefficientPassFailStatus";
            public const string PMD_VALUE_2_ND_ORDER = "PMDValue2ndOrder";
            public const string PMD_VALUE_2_ND_ORDER_PASS_FAIL_STATUS = "PMDValue2ndOrderPassFailStatus";
            public const string COEFFICIENT_2_ND_ORDER = "Coefficient2ndOrder";
            public const string COEFFICIENT_2_ND_ORDER_PASS_FAIL_STATUS = "Coefficient2ndOrderPassFailStatus";
            public const string GAUSSIAN_COMPLIANCE = "GaussianCompliance";
            public const string FROM = "From";
            public const string TO = "To";
            public const string FIBER_TYPE = "FiberType";
            public const string FIBER_LENGTH = "FiberLength";
            public const string USED_FOR_STAT = "UsedForStat";
            public const string MEASURED_FIBER_LENGTH = "MeasuredFiberLength";
            public const string NO_OF_SCANS = "NoOfScans";
            public const string MEASUREMENT_PASS_FAIL_STATUS = "MeasurementPassFailStatus";
            public const string PASS_FAIL_STATUS_IMAGE = "PassFailStatusImage";
        }

        /// <summary>
        /// Apply/Fail pairs for the value and the coefficient, built as "PMD" + base + APPLY or
        /// FAIL; for example, "PMDCoefficient" + FAIL equals PMD_COEFFICIENT_FAIL. THRESHOLD_NAME
        /// matches CDThresholds.THRESHOLD_NAME.
        /// </summary>
        public static class PmdThresholds
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String PMD_APPLY = "PMDApply";
            public const String PMD_FAIL = "PMDFail";
            public const String PMD_COEFFICIENT_APPLY = "PMDCoefficientApply";
            public const String PMD_COEFFICIENT_FAIL = "PMDCoefficientFail";
            public const string THRESHOLD_NAME = "ThresholdName";
        }

        // Power Meter Test Module Column Constants
        public static class PowerMeterFiberDetails
        {
            /// <summary>
            /// UNIQUE_ID, FIBER_ID, WAVELENGTH and UNIQUE_FIBER_ID have the same values as in
            /// OltsFiberDetails; here power and its status appear where that group has loss
            /// columns.
            /// </summary>
            public const String UNIQUE_ID = "UniqueID";
            public const String FIBER_ID = "FiberID";
            public const String POWER_PASS_FAIL_STATUS = "PowerPassFailStatus";
            public const String POWER = "Power";
            public const String WAVELENGTH = "Wavelength";
            public const String UNIQUE_FIBER_ID = "UniqueFiberID";
        }

        // Power Meter Test Module Column Constants
        public static class PowerMeterSummary
        {
            /// <summary>
            /// Correction factor columns come as current and original pairs. One pair has the OPM
            /// prefix and no number; three pairs have the PPM prefix and a numeric suffix, as in
            /// "PPMOriginalCorrectionFactor1490".
            /// </summary>
            public const String UNIQUE_ID = "UniqueID";
            public const String OPM_CURRENT_CORRECTION_FACTOR = "OPMCurrentCorrectionFactor";
            public const String OPM_ORIGINAL_CORRECTION_FACTOR = "OPMOriginalCorrectionFactor";
            public const String PPM_CURRENT_CORRECTION_FACTOR_1310 = "PPMCurrentCorrectionFactor1310";
            public const String PPM_CURRENT_CORRECTION_FACTOR_1490 = "PPMCurrentCorrectionFactor1490";
            public const String PPM_CURRENT_CORRECTION_FACTOR_1550 = "PPMCurrentCorrectionFactor1550";
            public const String PPM_ORIGINAL_CORRECTION_FACTOR_1310 = "PPMOriginalCorrectionFactor1310";
            public const String PPM_ORIGINAL_CORRECTION_FACTOR_1490 = "PPMOriginalCorrectionFactor1490";
            public const String PPM_ORIGINAL_CORRECTION_FACTOR_1550 = "PPMOriginalCorrectionFactor1550";
            public const String PASS_FAIL_STATUS_IMAGE = "PassFailStatusImage";
            public const String MEASUREMENT_PASS_FAIL_STATUS = "MeasurementPassFailStatus";

        }

        /// <summary>
        /// MAX_POWER and MIN_POWER have status columns formed with the suffix. APPLICATION_NAME,
        /// PON_TECHNOLOGY, ITU_CHANNEL, MODULATION, FIBER_TYPE, STANDARD and DIRECTION have the
        /// same values as the OltsTable members of the same names.
        /// </summary>
        public static class PowerMeterTable
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";
            public const String POWER = "Power";
            public const String POWER_PASS_FAIL_STATUS = "PowerPassFailStatus";
            public const String OPM_RELATIVEPOWER = "OPMRelativePower";
            public const string OPM_RELATIVE_POWER_PASS_FAIL_STATUS = "OPMRelativePowerPassFailStatus";
            public const String OPM_REFERENCE = "OPMReference";
            public const String OPM_REFERENCE_PASS_FAIL_STATUS = "OPMReferencePassFailStatus";
            public const String POWER_WITH_UNIT = "PowerWithUnit";
            public const String APPLICATION_NAME = "ApplicationName";
            public const String PON_TECHNOLOGY = "PonTechnology";
            public const String MAX_POWER = "MaxPower";
            public const String MIN_POWER = "MinPower";
            public const String ITU_CHANNEL = "ITUChannel";
            public const String MODULATION = "Modulation";
            public const String MAX_POWER_PASS_FAIL_STATUS = "MaxPowerPassFailStatus";
            public const String MIN_POWER_PASS_FAIL_STATUS = "MinPowerPassFailStatus";
            public const String TONE = "Tone";
            public const string FIBER_TYPE = "FiberType";
            public const string STANDARD = "Standard";
            public const string DIRECTION = "Direction";
        }

        /// <summary>
        /// Limits come in two styles. OPM and PPM members pair Apply with one other word: OPM with
        /// Fail, PPM with Warning. The unprefixed max/min members have Apply, Fail and Warning. The
        /// two *_FAIL_WITH_UNIT members add "WithUnit" after "Fail".
        /// </summary>
        public static class PowerMeterThresholds
        {
            public const String UNIQUE_ID = "UniqueID";
            public const String WAVELENGTH = "Wavelength";

            public const String OPM_MIN_POWER_APPLY = "OPMMinPowerApply";
            public const String OPM_MIN_POWER_FAIL = "OPMMinPowerFail";

            public const String OPM_MIN_RELATIVE_POWER_APPLY = "OPMMinRelativePowerApply";
            public const String OPM_MIN_RELATIVE_POWER_FAIL = "OPMMinRelativePowerFail";

            public const String PPM_MAX_POWER_APPLY = "PPMMaxPowerApply";
            public const String PPM_MAX_POWER_WARNING = "PPMMaxPowerWarning";

            public const String PPM_MIN_POWER_APPLY = "PPMMinPowerApply";
            public const String PPM_MIN_POWER_WARNING = "PPMMinPowerWarning";

            public const String MAX_POWER_FAIL = "MaxPowerFail";
            public const String MIN_POWER_FAIL = "MinPowerFail";
            public const String MAX_POWER_APPLY = "MaxPowerApply";
            public const String MAX_POWER_WARNING = "MaxPowerWarning";
            public const String MIN_POWER_APPLY = "MinPowerApply";
            public const String MIN_POWER_WARNING = "MinPowerWarning";

            public const String MIN_POWER_FAIL_WITH_UNIT = "MinPowerFailWithUnit";
            public const String MAX_POWER_FAIL_WITH_UNIT = "MaxPowerFailWithUnit";
            public const String PREDEFINED_THRESHOLDS = "PredefinedThresholds";

            public const String FIBERS_LAYOUT = "FibersLayout";
            public const String FIBERS_LAYOUT_IMAGE = "FibersLayoutImage";
            public const String FIBERS_NOT_EVALUATED = "FibersNotEvaluated";
            public const String FIBERS_NOT_EVALUATED_IMAGE = "FibersNotEvaluatedImage";
        }

        /// <summary>
        /// COMPANY and CUSTOMER have the same values as Identification.COMPANY and
        /// Identification.CUSTOMER, so these column names appear in both tables.
        /// </summary>
        public static class ProjectSettings
        {
            public const String TITLE = "Title";
            public const String AUTHOR = "Author";
            public const String COMPANY = "Company";
            public const String CUSTOMER = "Customer";
            public const String TEMPLATE_FILENAME = "TemplateFilename";

        }

        // Table Name Constants
        public static class Tables
        {
            // Common Tables
            public const String IDENTIFICATION = "Identification";
            /// <summary>
            /// Several table values differ from the names of their column classes, so a class name
            /// cannot stand in for its table name. FipFiberSummary's table is "FiberSummary", and
            /// iOLM tables use the "iOLM" prefix. OTDR tables start with upper-case "OTDR" except
            /// OTDR_EVENTTABLE_CALCULATED_COLUMNS and OTDR_EVENTS_SUMMARY, which start with "Otdr".
            /// These prefixes decide what GetPlugList returns when a name is added to
            /// TablesWithWavelength.
            /// </summary>
            public const String JOBCOMMENTS = "JobComments";
            public const String CUSTOM_IDENTIFIERS = "CustomIdentifiers";
            public const string MATCHED_FILES_DETAILS = "MatchedFilesDetails";
            public const string GENERAL_SETTINGS = "GeneralSettings";
            public const String GLOBAL_STATUS = "GlobalStatus";
            public const string PROJECT_SETTINGS = "ProjectSettings";
            public const string JOB_PROPERTIES = "JobProperties";
            /// <summary>
            /// Equal to the first name the static constructor adds to TablesWithWavelength; the
            /// list holds its own literal, so changing this value does not change that entry.
            /// </summary>
            public const string OTDR_SUMMARY = "OTDRSummary";
            public const string OTDR_EVENTTABLE = "OTDREventTable";
            public const string OTDR_MARKERS = "OTDRMarkers";
            public const string OTDR_THRESHOLDS = "OTDRThresholds";
            public const string OTDR_MACROBEND_TOLERANCES = "OTDRMacrobendTolerances";
            public const string OTDR_EVENT_MATCHING_TOLERANCES = "OTDREventMatchingTolerances";
            public const String OTDR_SETTINGS = "OTDRSettings";
            public const String OTDR_SPAN_DETAILS = "OTDRSpanDetails";
            public const String OTDR_PRECISION_DETAILS = "OTDRPrecisionDetails";
            /// <summary>
            /// A separate table from OTDR_MACROBEND below. "OTDRMacrobend" is a prefix of
            /// "OTDRMacrobendDetails", so a StartsWith test on the shorter name matches both
            /// tables.
            /// </summary>
            public const String OTDR_MACROBEND_DETAILS = "OTDRMacrobendDetails";
            public const String OTDR_EVENTTABLE_CALCULATED_COLUMNS = "OtdrEventTableCalculatedColumns";
            public const string OTDR_MACROBEND = "OTDRMacrobend";
            /// <summary>
            /// OTDR_GRAPH has the same value as OlmGraph.OTDR_GRAPH and
            /// OlmGraphPerWavelength.OTDR_GRAPH, and OTDR_GRAPH_PER_WAVELENGTH equals
            /// OlmGraph.OTDR_GRAPH_PER_WAVELENGTH.
            /// </summary>
            public const string OTDR_GRAPH = "OTDRGraph";
            public const string OTDR_GRAPH_PER_WAVELENGTH = "OTDRGraphPerWavelength";
            public const String OTDR_EVENTS_SUMMARY = "OtdrEventsSummary";
            public const String OTDRBIDIR_THRESHOLDS = "OTDRBidirThresholds";
            public const String OTDR_EVENTS_STATISTICS = "OTDREventsStatistics";
            public const String OTDR_LINK_DETAILS = "OTDRLinkDetails";
            public const String OTDR_LINK_THRESHOLDS = "OTDRLinkThresholds";
            public const string OTDR_ELEMENTS_TABLE = "OTDRElementsTable";
            public const string OTDR_DWDM = "OTDRDWDM";
            public const string OTDR_DIAGNOSTICS = "OTDRDiagnostics";
            public const String OTDR_POWER_TABLE = "OTDRPowerTable";
            public const String OTDR_POWER_THRESHOLD = "OTDRPowerThresholds";

            /// <summary>
            /// Every CD value here begins with "CD", and every PMD value below begins with "PMD",
            /// so GetPlugList would map each of them to its module prefix.
            /// </summary>
            public const string CD_SUMMARY = "CDSummary";
            public const string CD_SUMMARY_LAMBDA_ZERO_SLOPES = "CDSummaryLambdaZeroSlopes";
            public const string CD_THRESHOLDS = "CDThresholds";
            public const string CD_TABLE = "CDTable";
            public const string CD_TESTPARAMETERS = "CDTestParameters";
            public const string CD_GRAPH = "CDGraph";

            public const string PMD_SUMMARY = "PMDSummary";
            public const string PMD_THRESHOLDS = "PMDThresholds";
            public const string PMD_STATISTICS = "PMDStatistics";
            public const string PMD_GRAPH = "PMDGraph";

            // OLTS Module Tables
            public const string OLTS_SUMMARY = "OLTSSummary";
            /// <summary>
            /// Every OLTS value begins with upper-case "OLTS" except
            /// OLTS_MF_NETWORK_APPLICATION_SUMMARY ("OltsMf..."), which GetPlugList would skip.
            /// OLTS_TABLE is one of the seeded TablesWithWavelength names.
            /// </summary>
            public const string OLTS_FIBER_DETAILS = "OLTSFiberDetails";
            public const string OLTS_THRESHOLDS = "OLTSThresholds";
            public const String OLTS_TABLE = "OLTSTable";
            public const String OLTS_LINK_DEFINITION = "OLTSLinkDefinition";
            public const string OLTS_GRAPH = "OLTSGraph";
            public const string OLTS_THRESHOLDSSTATUS = "OLTSThresholdsStatus";
            public const string OLTS_SETTINGS = "OLTSSettings";
            public const string OLTS_MF_NETWORK_APPLICATION_SUMMARY = "OltsMfNetworkApplicationSummary";

            /// <summary>
            /// Each of these four values begins with "PowerMeter", the ReportUtility prefix, so all
            /// four would map to it.
            /// </summary>
            public const string POWER_METER_SUMMARY = "PowerMeterSummary";
            public const string POWER_METER_THRESHOLDS = "PowerMeterThresholds";
            public const string POWER_METER_TABLE = "PowerMeterTable";
            public const string POWER_METER_FIBER_DETAILS = "PowerMeterFiberDetails";

            // FIP Module Tables
            public const string FIP_SUMMARY = "FIPSummary";
            /// <summary>
            /// All FIP values except FIP_FIBER_SUMMARY start with "FIP". That one is "FiberSummary"
            /// and matches no GetPlugList branch.
            /// </summary>
            public const string FIP_THRESHOLDS = "FIPThresholds";
            public const string FIP_TABLE = "FIPTable";
            public const string FIP_GRAPH = "FIPGraph";
            public const string FIP_FIBER_SUMMARY = "FiberSummary";
            public const String FIP_DIAGNOSTICS = "FIPDiagnostics";

            // IOLM
            public const string OLM_SUMMARY = "iOLMSummary";
            /// <summary>
            /// Every iOLM table value starts with the lowercase "iOLM" that ReportUtility tests;
            /// OLM_FT_TX is the seeded TablesWithWavelength entry.
            /// </summary>
            public const String OLM_LINK_DETAILS = "iOLMLinkDetails";
            public const String OLM_THRESHOLDS = "iOLMThresholds";
            public const String OLM_STANDARD_THRESHOLDS = "iOLMStandardThresholds";
            public const String OLM_SPLITTER_THRESHOLDS = "iOLMSplitterThresholds";
            public const String OLM_ELEMENTS_SECTION_DETAILS = "iOLMElementsSectionDetails";
            public const String OLM_GRAPH = "iOLMGraph";
            public const string OLM_GRAPH_PER_WAVELENGTH = "iOLMGraphPerWavelength";
            public const String OLM_CUSTOM_THRESHOLDS = "iOLMCustomThresholds";
            public const String OLM_ELEMENTS_SUMMARY = "iOLMElementsSummary";
            public const String OLM_FT_TX = "iOLMFTTx";
            public const String OLM_MPOSWITCH_DETAILS = "iOLMMPOSwitchDetails";
            public const String OLM_LINK_DEFINATION = "iOLMLinkDefinition";

            // Thresholds status report object
            public const String OLM_THRESHOLDSSTATUS = "iOLMThresholdsStatus";
            public const string OLM_DWDM = "iOLMDWDM";

            // Job Compliance
            public const string JOB_COMPLIANCE = "JobCompliance";

            // Termination Template Report

            public const String OLM_ELEMENT_THRESHOLD = "iOLMElementThreshold";

            /// <summary>
            /// None of DYNAMIC_ELEMENT_THRESHOLDS, JOB_COMPLIANCE, JOB_COMPLIANCE_ERROR_DETAIL or
            /// the common table names at the top starts with a ReportUtility prefix, so none of
            /// them would add an entry in GetPlugList.
            /// </summary>
            public const string DYNAMIC_ELEMENT_THRESHOLDS = "DynamicElementThresholds";
            public const string OLM_DIAGNOSTICS = "iOLMDiagnostics";

            //OFM
            public const String OFM_SUMMARY = "OFMSummary";
            /// <summary>
            /// All OFM values, including OFM_ELEMENTS_TABLE and OFM_GRAPH further down, begin with
            /// "OFM".
            /// </summary>
            public const String OFM_POWER_TABLE = "OFMPowerTable";
            public const String OFM_TABLE = "OFMTable";
            public const String OFM_THRESHOLD = "OFMThresholds";
            public const String OFM_POWER_THRESHOLD = "OFMPowerThresholds";

            //Job Compliance Error Details
            public const String JOB_COMPLIANCE_ERROR_DETAIL = "ErrorDetail";
            /// <summary>
            /// Placed after the error detail name but still an OFM table. The order of members in
            /// Tables has no effect, since each is an independent constant.
            /// </summary>
            public const string OFM_ELEMENTS_TABLE = "OFMElementsTable";
            public const string OFM_GRAPH = "OFMGraph";
        }
    }
}
