/*
 * Builds the report data schema as a DataSet and exposes one shared copy of it. NewDataSet reads
 * its whole table and column layout from the compact Schema text when it is constructed, expanding
 * numbered ranges, underscores and type suffixes, so every new instance starts with the same empty
 * tables. ReportDataSet is a lazily created singleton that holds one NewDataSet as the current
 * data. On request it also builds a new instance of each DataSet subclass whose direct base is
 * DataSet in the same assembly. That list always includes a NewDataSet distinct from the current
 * one.
 */
namespace FastReporter.BL.ReportingService
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;

    // This is derived from raw DataSet.
    internal class NewDataSet : DataSet
    {
        // The report's tables, as the report generator and the plug-ins' report data builders write and read them: a
        // table's name, then its columns. A column holds text unless its type follows it (":double", ":int", ":bool",
        // or ":object" for an image); "{1-20}" in a name stands for each number from 1 to 20, and "_" for a space.
        private static readonly string[] Schema =
        {
            // The report generator (MatchIDList, MatchedMeasurements, WaveLengthList) and every plug-in.
            "MatchIDList: MatchID FiberID",
            "MatchedMeasurements: MatchID UniqueID FullFileName MeasurementID",
            "WaveLengthList: ID MatchID Wavelength:double",
            "DuplicateMeasurements: File_Name Test_Date/Time Unit_Serial_Number Identifiers",
            "FiberCharacterisationInformation: CableID Customer Company",
            "CustomIdentification: MeasurementID FileID MatchID Identifier{1-5}Name Identifier{1-5}Value",
            "CustomIdentifiersConfiguration: MeasurementID IdentifierName IdentifierValue IdentifierAutoIncrement IdentifierIncrementStart IdentifierIncrementStop IdentifierIncrementStep",

            // OTDR (152).
            "OTDRPrecisionValues: LossPrecision AttenuationPrecision ReflectionPrecision ORLPrecision PositionPrecision",
            "OtdrSingleTrace: OTDRID BIDIRTraceID OtdrTraceABID MatchID FileName TestDate TestTime JobID CableID FiberId Customer Contractor Comments CableReportID LocationA OperatorA Model SerialNumber CalibrationDate LocationB OperatorB ModelB SerialNumberB CalibrationDateB OtdrGraph:object Wavelength FiberCore FiberSize SpanLength SpanLoss AverageLoss AverageSpliceLoss:double MaximumSpliceLoss:double SpanORL Range Pulse PulseDistancePrecision Duration HighResolution Resolution IOR RBS HelixFactor SpliceLossThreshold ReflectanceThreshold EndofFiberThreshold SpanLengthStatus SpanLossStatus SpanORLStatus PassFail NumberOfEvents NumberOfSplice",
            "OtdrSingleTraceEvent: OTDRID SortedID EventID Type EventNumber IndexID CableReportEventNumber CableReportEventTitleNumber Location Comment Loss:double LossStatus:int Refl:double ReflStatus:int Cumulative LossPrecision ReflectionPrecision PositionPrecision IsEventAdded:bool EventModified:bool ThresholdStatus",
            "OtdrSingleTraceSectionEvent: OTDRID SortedID EventID Type EventNumber IndexID CableReportEventNumber CableReportEventTitleNumber Location Comment SectionLength Loss:double Attenuation:double AttenuationStatus:int AttenuationPrecision Cumulative EventChanged ThresholdStatus",
            "OtdrMarkerInfo: OTDRID IsAtoB MarkerAPos MarkerAValue MarkerBPos MarkerBValue MarkerSubAPosition MarkerSubAValue MarkerSubBPosition MarkerSubBValue MarkerABDistance MarkerABValue Compute4PtLoss ComputeLSALoss Compute2PtSectAtt ComputeAttenuation ComputeReflectance Compute3ptMaxReflectance ComputeOrl",
            "OtdrSingleTraceThreshold: OTDRID Wavelength Caption Fail Warning",
            "BidirTrace: BIDIRTraceID MatchID FileName FilePath FileDate FileTime FiberId Wavelength SpanLength SpanLoss:double AverageLoss AverageSpliceLoss:double MaximumSpliceLoss:double SpanORL SpanLengthStatus SpanLossStatus NumberOfEvents NumberOfSplice BidirGraph:object",
            "BidirEvent: BIDIRTraceID EventID Type EventNumber Location AvgLoss:double LossStatus Refl ReflStatus LossAToB LossAToBStatus LossBToA LossBToAStatus Comment Cumulative IsEventAdded:bool EventModified:bool",
            "BidirSection: BIDIRTraceID EventID Type EventNumber AvgLength AvgLoss:double AvgAtt AttenuationStatus LossAToB LossBToA Comment Cumulative",
            "OtdrSingleTraceAB: BIDIRTraceID OtdrTraceABID OTDRTraceBAID FileName TestDate TestTime JobID CableID FiberId Customer Contractor Comments LocationA OperatorA Model SerialNumber CalibrationDate LocationB OperatorB OtdrGraph:object Wavelength FiberCore SpanLength SpanLoss AverageLoss AverageSpliceLoss MaximumSpliceLoss SpanORL Range Pulse PulseDistancePrecision Duration HighResolution Resolution IOR RBS HelixFactor SpliceLossThreshold ReflectanceThreshold EndofFiberThreshold SpanLengthStatus SpanLossStatus SpanORLStatus NumberOfEvents NumberOfSplice",
            "OtdrSingleTraceBA: BIDIRTraceID OtdrTraceABID OTDRTraceBAID FileName TestDate TestTime JobID CableID FiberId Customer Contractor Comments LocationA OperatorA Model SerialNumber CalibrationDate LocationB OperatorB OtdrGraph:object Wavelength FiberCore SpanLength SpanLoss AverageLoss AverageSpliceLoss MaximumSpliceLoss SpanORL Range Pulse PulseDistancePrecision Duration HighResolution Resolution IOR RBS HelixFactor SpliceLossThreshold ReflectanceThreshold EndofFiberThreshold SpanLengthStatus SpanLossStatus SpanORLStatus NumberOfEvents NumberOfSplice",
            "OtdrMarkerInfoAB: OtdrTraceABID OTDRTraceBAID IsAtoB MarkerAPos MarkerAValue MarkerBPos MarkerBValue MarkerSubAPosition MarkerSubAValue MarkerSubBPosition MarkerSubBValue MarkerABDistance MarkerABValue Compute4PtLoss ComputeLSALoss Compute2PtSectAtt ComputeAttenuation ComputeReflectance Compute3ptMaxReflectance ComputeOrl",
            "OtdrMarkerInfoBA: OtdrTraceABID OTDRTraceBAID IsAtoB MarkerAPos MarkerAValue MarkerBPos MarkerBValue MarkerSubAPosition MarkerSubAValue MarkerSubBPosition MarkerSubBValue MarkerABDistance MarkerABValue Compute4PtLoss ComputeLSALoss Compute2PtSectAtt ComputeAttenuation ComputeReflectance Compute3ptMaxReflectance ComputeOrl",
            "OtdrSingleTraceEventAB: OtdrTraceABID EventID Type EventNumber Location Loss:double LossStatus Refl ReflStatus Comment Cumulative IsEventAdded:bool EventModified:bool",
            "OtdrSingleTraceEventBA: OTDRTraceBAID EventID Type EventNumber Location Loss:double LossStatus Refl ReflStatus Comment Cumulative IsEventAdded:bool EventModified:bool",
            "OtdrSingleTraceSectionEventAB: OtdrTraceABID EventID Type SectionLength Loss:double Attenuation AttenuationStatus Comment Cumulative",
            "OtdrSingleTraceSectionEventBA: OTDRTraceBAID EventID Type SectionLength Loss:double Attenuation AttenuationStatus Comment Cumulative",
            "OtdrEventTable: TraceID MeasurementID EventABLoss{1-20} EventBALoss{1-20} EventAverage{1-20} EventStatus{1-20}",
            "Otdr20EventMasterTable: TraceID FiberNumber Wavelength SpanLoss SpanLength AverageLoss BiDirLossAverage PassFailStatus SpanLengthStatus SpanLossStatus Noofevents NoofNonReflectiveevents",
            "OTDR20EventGeneralInformation: FileName TestDate TestTime CableID FiberID Customer Company Comments LocationA OperatorA UnitModelA UnitSrNoA UnitCalibrationDateA LocationB OperatorB UnitModelB UnitSrNoB UnitCalibrationDateB CableMfr FiberType NumberOfFiber SpanStartCol SpanEndCol",
            "OTDRIORTable: Wavelength IOR SpanLength SpanLengthStatus Numberofevents NoofNonReflectiveevents Numberoffibers",
            "LocationTable: Event{1-20} Location{1-20}",
            "SectionLength4C: IndexID SectionLength",
            "CableReportFiberIDList: CableReportID SortedID SortedOTDRID SortedOTDRID2 CableID FiberId WaveLength PassFail TotalLoss TotalORL MaxSpliceLoss AverageSpliceLoss",
            "CableReportSummary: IndexID SummaryTypeID SummaryTypeName SummaryPhysicalEventLoss SummaryPhysicalEventRefl SummarySectionLoss SummarySectionAttenuation",
            "CableReportEventOccurenceSummary: IndexID SummaryTypeID SummaryTypeName SummaryEventOccurence SummarySectionOccurence",
            "Macrobend: ID FiberId Position WaveLength1 Loss1 WaveLength2 Loss2 Delta",
            "OLMReportStandardTrace: FileName StandardTraceImage:object",
            "OTDRIOLMMatchWavelength: MatchID FileName MeasurementID Wavelength",

            // OTDR or iOLM with fiber inspection (152, 157, 158).
            "OtdrprobeMatchId: Id MatchId PassFailStatus PassFailStatusIcon:object",
            "OtdrGeneralInformation: FileId MatchId FileName TestDate TestTime JobId Customer Company OperatorA OperatorB Comments FiberId CableId LocationA LocationB UnitModel UnitSerialNo DistanceUnit WaveLength Range Pulse Duration Resolution HighResolution HelixFactor SpanLength SpanLengthStatus SpanLoss SpanLossStatus AverageLoss AverageSpliceLoss MaximumSpliceLoss SpanOrl SpanOrlStatus Ior BackScatter SpliceLossThreshold ReflectanceThreshold EndOfFiberThreshold FileStatus FileStatusIcon:object",
            "OtdrMeasurementInformation: FileId MeasurementId MatchId WaveLength Range Pulse Duration Resolution HighResolution HelixFactor SpanLength SpanLengthStatus SpanLoss SpanLossStatus AverageLoss AverageSpliceLoss MaximumSpliceLoss SpanOrl SpanOrlStatus Ior BackScatter SpliceLossThreshold ReflectanceThreshold EndOfFiberThreshold OtdrGraph:object MeasurePassFailStatus PassFailStatusIcon:object",
            "OtdrThreshold: FileId MeasurementId WaveLength SpliceLossF ConnectorLossF ReflectanceF FiberSectionAttenuationF SpanLengthF SpanOrlf SpanLossF SpliceLossW ConnectorLossW ReflectanceW FiberSectionAttenuationW SpanLengthW SpanOrlw SpanLossW",
            "OtdrEventInformationTable: FileId MeasurementId MatchId EventType EventNo Location Loss LossStatus Reflectance ReflectanceStatus CumulativeLoss Attenuation AttenuationStatus",
            "ProbeGeneralInformationTable: FileId MatchId FileName JobId Company Customer Operator Comments TestDate TestTime UnitModel UnitSerialNo CustomIdentifier{1-6}Caption CustomIdentifier{1-6}Value Configuration ConnectorType FiberType PolishingType AnalysisMode AnalysisVersion FocusLevel FocusLikeliness NumberOfFibers SucessCount PassFailStatus PassFailStatusFlag",
            "ProbeMeasurementTable: FileId MatchId MeasurementId Direction CustomIdentifier CustomIdentifier{1-4}Caption CustomIdentifier{1-4}Value TestTime Image:object Overlay:object ShowImage ShowZoneA ShowZoneB ShowZoneC ShowZoneD IsAnalyzed FocusLevel FocusLikeliness MeasurePassFailStatus PassFailStatusIcon:object",
            "ProbeResultTable: FileId MatchId MeasurementId ZoneName ZoneDiameter ZoneStatus DefectsCount DefectsCriteria DefectsStatus DefectsThreshold ScratchesCount ScratchesCriteria ScratchesStatus ScratchesThreshold",

            // OLTS (153).
            "OLTSGeneral: OLTSID FileName FilePath FileDate FileTime TestDate TestTime JobID CableId FiberID LocationA LocationB Customer Contractor Comments OperatorA ModelA SerialNumberA OperatorB ModelB SerialNumberB Direction GlobalPassFailStatus GlobalPassFailStatusIcon:object",
            "OLTS: OLTSID MatchID FiberID Wavelength RemoteUnitSerialNo ReferenceUnit LossAToB LossAToBStatus LossBToA LossBToAStatus RefAToB RefBToA Average AverageStatus Worst WorstLoss WorstLossStatus ORLA ORLAStatus ORLB ORLBStatus FiberLength LengthStatus",
            "OTLSUnidir: OLTSID Identifiers ReferenceUnit Wavelength{1-4} LossAToBWavelength{1-4} LossAToBStatusWavelength{1-4} RefAToBWavelength{1-4}",

            // Power meters (154).
            "OPMGeneralInformation: MeasurementID FileName FileStatus TestDate TestDateTime JobID Customer Company Comments OperatorA UnitModel UnitSerialNo. Direction Identifiers Location OLT ONT ThresholdName ThresholdType GlobalPassFailStatus GlobalPassFailStatusIcon:object",
            "OPMResults: MeasurementID Wavelength Power PowerStatus RelativePower RelativePowerStatus Reference",
            "PPMThresholds: FileName Wavelength MinimumPower MinimumRelativePower",
            "PPMGeneralInformation: MeasurementID FileName FilePath FileStatus TestDate GeneralInfoTestDate TestDateTime JobID Customer Company Comments OperatorA UnitModel UnitSerialNo. Direction Identifiers Location OLT ONT ThresholdType GlobalPassFailStatus GlobalPassFailStatusIcon:object",
            "PPMResults: MeasurementID Wavelength Power Status FailMinPower FailMaxPower WarningMinPower WarningMaxPower",
            "FTTxSummaryInfo: MeasurementID Wavelength OriginalCorrectionFactor CurrentCorrectionFactor",
            "OPMPPMThresholds: MeasurementID ThresholdID Caption Wavelength1 Wavelength1Value Wavelength2 Wavelength2Value",
            "OLMOPMPPMResults: MeasurementID Wavelength Power PowerStatus",
            "OLM+PPM Report: OLMID MeasurementID MeasurementType FileName",

            // CD (155) and PMD (156): a column takes the measurement's field of its name (160).
            "CDPMDCommonInfo: FileName Test_date Test_time Job_ID Customer Company Operator_A Operator_B Unit_model Unit_Serial_Number Comments",
            "CDTable: FileName Fiber_type Measured_Fiber_Length Lambda_Zero Slope Dispersion_@_1550_nm Slope_@1550_nm Coefficient_@1550_nm",
            "PMDTable: FileName Fiber_type Measured_Fiber_Length PMD_value PMD_coefficient PMD_value,_2nd_order",

            // iOLM (157), and with power meters (154).
            "OLMGeneralInformation: MeasurementID FileID MatchID MeasurementMatchedId FullFileName FileName TestDate TestTime JobID Company Customer Operator UnitModel UnitSerialNo CalibrationDate Comments Direction AnalysisVersion CertificationConfigurationName LinkLength LinkLengthStatus LinkView:object AcquisitionStatus Wavelengths LaunchFiberLength ReceiveFiberLength Ior1550 Backscatter1550 FiberCoreSize GlobalPassFailStatus GlobalPassFailStatusIcon:object",
            "OLMMeasurementInformation: MeasurementID FileID MatchID LinkLength LinkLengthStatus LinkView:object AcquisitionStatus LaunchFiberLength ReceiveFiberLength Ior1550 Backscatter1550 FiberCoreSize",
            "OlmResults: MeasurementID FileID MatchID Wavelength LinkLoss LinkLossStatus LinkORL LinkORLStatus PropagationDelay",
            "OLMThresholds: MeasurementID FileID MatchID ThresholdId Caption WaveLength{1-4} Wavelength{1-4}Value",
            "OLMLinkLengthThresholds: MeasurementID LinkLengthCaption LinkLengthValue",
            "OLMElementTable: MeasurementID FileID MatchID SectionID ElementID ElementNo ElementType ElementTypeChanged IsSubElement IsAddedbyUser Location Comments Wavelength{1-4} LossWavelength{1-4} LossWavelength{1-4}Status ReflectanceWavelength{1-4} ReflectanceWavelength{1-4}Status",
            "OLMSectionTable: MeasurementID SectionID Length LossWavelength{1-4} AttenuationWavelength{1-4}",
            "OlmExpectedLinkElements: ElementTypeStage{1-3}",
            "OlmCustomIdentifiersConfiguration: MeasurementID IdentifierName IdentifierValue IdentifierAutoIncrement IdentifierIncrementStart IdentifierIncrementStop IdentifierIncrementStep",
        };

        /// <summary>
        /// Maps the suffix after ':' in a Schema column to the column's type. A column without a
        /// suffix is a string. A suffix not listed here makes the indexer throw
        /// KeyNotFoundException while the constructor runs, so a new type must be added here before
        /// it is used in Schema.
        /// </summary>
        private static readonly Dictionary<string, Type> ColumnTypes = new Dictionary<string, Type>
        {
            { "double", typeof(double) }, { "int", typeof(int) }, { "bool", typeof(bool) }, { "object", typeof(object) },
        };

        /// <summary>
        /// The constructor builds the tables and columns in the order Schema lists them, so each
        /// table's columns keep their written order. Every Schema line must have the form "Table:
        /// col col ..." or construction throws.
        /// </summary>
        public NewDataSet()
        {
            // When the set is written to or read from XML, this name is its root element.
            DataSetName = "NewDataSet";
            foreach (string line in Schema)
            {
                // Only the first ": " separates the name from the columns, so a table name may
                // contain spaces, as in "OLM+PPM Report". A line with no ": " gives -1 here, and
                // Substring then throws ArgumentOutOfRangeException.
                int colon = line.IndexOf(": ", StringComparison.Ordinal);
                // Tables.Add creates an empty table with that name and returns it. A name already
                // in the set throws DuplicateNameException, so each table may appear in Schema
                // only once.
                DataTable table = Tables.Add(line.Substring(0, colon));
                // Single spaces separate the columns. A space that belongs inside a name is
                // written as '_' and restored on the next line.
                foreach (string column in line.Substring(colon + 2).Split(' '))
                {
                    // Underscores become spaces before the type is split off. So "Test_Date/Time"
                    // becomes the column "Test Date/Time", "PMD_value,_2nd_order" becomes "PMD
                    // value, 2nd order", and the table or column text itself is never split on ':'
                    // more than once.
                    string[] nameAndType = column.Replace('_', ' ').Split(':');
                    // A column such as "Loss:double" gets typeof(double). A plain "Comment" has
                    // only one part, so it defaults to string.
                    Type type = nameAndType.Length > 1 ? ColumnTypes[nameAndType[1]] : typeof(string);
                    // Finds a numeric range written as braces around "start-end". Only the first
                    // range in a name is matched, and a name without one is added as written.
                    Match range = Regex.Match(nameAndType[0], @"\{(\d+)-(\d+)\}");
                    if (!range.Success)
                    {
                        // A column name that already exists in this table throws
                        // DuplicateNameException, so each name may appear only once per table
                        // line.
                        table.Columns.Add(nameAndType[0], type);
                        continue;
                    }

                    // Both bounds are inclusive. "EventABLoss{1-20}" adds EventABLoss1 through
                    // EventABLoss20, which is 20 columns. "LossWavelength{1-4}Status" adds
                    // LossWavelength1Status through LossWavelength4Status, because the range may
                    // sit in the middle of a name. A range whose start is greater than its end
                    // adds no column.
                    for (int i = int.Parse(range.Groups[1].Value); i <= int.Parse(range.Groups[2].Value); i++)
                    {
                        // The type parsed above applies to every expanded column. Replace swaps
                        // the whole matched text, braces included, for the current number.
                        table.Columns.Add(nameAndType[0].Replace(range.Value, i.ToString()), type);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gives the whole process one place to reach the report data. Code that fills or reads
    /// CurrentDataSet through Instance works on the same tables and rows.
    /// </summary>
    public sealed class ReportDataSet
    {
        /// <summary>
        /// The instance is created on first use of the class. Together with the private
        /// constructor, this makes it the only instance.
        /// </summary>
        public static ReportDataSet Instance { get; } = new ReportDataSet();

        /// <summary>
        /// The data set is created once with the full schema and is never replaced. Only the
        /// contents of its tables change, so every holder of this reference sees the same rows.
        /// </summary>
        public DataSet CurrentDataSet { get; } = new NewDataSet();

        /// <summary>
        /// Stays empty until the first call to GetAllDataSets, and is reused after that.
        /// </summary>
        private readonly List<DataSet> allDataSets = new List<DataSet>();

        private ReportDataSet()
        {
        }

        /// <summary>
        /// Scans the assembly that declares NewDataSet for types whose direct base class is
        /// DataSet, and creates one of each through its parameterless constructor. A class that
        /// derives from NewDataSet or from another subclass is not picked up, because only the
        /// immediate base type is compared.
        /// </summary>
        public List<DataSet> GetAllDataSets()
        {
            // The list is empty only before the first scan, since the scan always finds
            // NewDataSet. Later calls return the same List object, so any change a caller makes to
            // it is seen by every later caller.
            if (this.allDataSets.Count == 0)
            {
                // Each instance here is new, so it holds its constructor's empty tables and none
                // of the rows already filled into CurrentDataSet.
                this.allDataSets.AddRange(typeof(NewDataSet).Assembly.GetTypes().Where(type => type.BaseType == typeof(DataSet)).Select(type => (DataSet)Activator.CreateInstance(type)));
            }

            return this.allDataSets;
        }
    }
}
