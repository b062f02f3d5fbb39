/*
 * Wraps one OTDR single-pulse trace as a measurement that the reporter can display, filter,
 * compare and edit. The constructor reads wavelength, direction and WDM details from the trace and
 * loads the initial thresholds. BuildMeasurementData then builds, from the trace held in
 * measurementReaderObject, the identification, summary and marker groups, the measurement-window
 * row, the filter lists and the result tables. Later edits arrive through UpdateMeasurements,
 * which dispatches on the field name, writes the new value into the displayed groups and the
 * trace, re-runs event analysis when needed, and rebuilds derived data and verdicts. Threshold
 * state is shared through MeasurementThresholds and nine single-item collections read by the
 * summary and table builders, so thresholds must be refreshed before those builders run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;
using OtdrBaseFileProcessing = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing;
using Unit = Ralsanex.Kernos.Unit;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Implements both measurement interfaces over a SinglePulseTrace; nearly every builder casts
    /// MeasurementReaderObject to that type, so instances are built from such traces.
    /// </summary>
    public class OtdrMeasurement : IMeasurement, IExtendedMeasurement
    {
        #region Private Members

        /// <summary>
        /// The trace that every builder and getter reads; it is assigned in the constructor, by
        /// BuildMeasurementData and ReAnalyzeTrace, and through the MeasurementReaderObject setter.
        /// </summary>
        private SinglePulseTrace measurementReaderObject;
        /// <summary>
        /// These group sets are rebuilt separately by the identification, summary and marker
        /// builders, and only published into MeasurementData by FillMeasurementData, so a rebuild
        /// stays invisible until that call.
        /// </summary>
        private Groups identificationGroups;
        private Groups summaryGroups;
        private Groups markerSummaryGroups;
        /// <summary>
        /// Marker positions and derived marker values for the current trace; a fresh instance
        /// replaces it whenever distance unit, spans, markers or test settings change, so stale
        /// marker results are not reused.
        /// </summary>
        private OtdrMarkerSummaryInfo otdrMarkerSummaryInfo;
        /// <summary>
        /// Result tables recreated on every BuildEventTable call and added to MeasurementResultData
        /// in details, events, sub-events, sections order.
        /// </summary>
        private ResultDataTable measurementDetailsTable;
        private ResultDataTable measurementEventsTable;
        private ResultDataTable measurementSectionsTable;
        private ResultDataTable measurementSubEventsTable;
        private readonly ResultDataTable biDirectionalEventTable;
        private readonly ResultDataTable biDirectionalSectionTable;
        /// <summary>
        /// Refreshed by the two absolute-length getters for whichever trace they were given.
        /// </summary>
        private OtdrMarkerSummaryInfo otdrMarkerSummaryInfoForBidirectional;
        /// <summary>
        /// Column lists for each filter view; filled once by InitFilterString and stored by
        /// reference in FilterInfo, so they are filled in place rather than re-created.
        /// </summary>
        private readonly List<string> otdrFilterString = new List<string>();
        private readonly List<string> locationFilterString = new List<string>();
        private readonly List<string> operatorsFilterString = new List<string>();
        private readonly List<string> jobFilterString = new List<string>();
        private readonly List<string> instrumentFilterString = new List<string>();
        /// <summary>
        /// Application-wide OTDR options; UseCalculationThresholdsFromFile,
        /// SaveEventAndThresholdsInFile and the IncludeSpan*Values flags decide where thresholds
        /// and span inclusion come from.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        /// <summary>
        /// Each of these collections holds at most one ThresholdItem, the current same-named entry
        /// of MeasurementThresholds; summary, event-table and section-table builders read these
        /// instead of the full set.
        /// </summary>
        private readonly ThresholdItemCollection spanLossThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spanLengthThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spanOrlThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spliceLossThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection splitterLossThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection reflectanceThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection attenuationThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection sectionLengthThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection connectorLossThresholdItemCollection = new ThresholdItemCollection();
        /// <summary>
        /// Clone of the trace's software context taken at construction; stays null when the trace
        /// has none or is not a SinglePulseTrace.
        /// </summary>
        public readonly SoftwareContext SoftContFromFile;
        internal FactoryTestSettingInformation ObjFactoryTestSettingInformation;
        /// <summary>
        /// Rebuilt from the current trace in UpdateTestSettingsToDefaultValues, where only its
        /// FiberSize is read to choose default IOR and backscatter.
        /// </summary>
        private FactoryTestSettingInformation testSettingInformation;
        /// <summary>
        /// Assigned by the absolute-length getters with a wrapper over the trace passed to them.
        /// </summary>
        private TraceMeasurements traceMeasurementsClass;
        private readonly ResourceManager commonResourceManager = ServiceRepository.ResourceManager;

        #endregion

        #region Constructors

        /// <summary>
        /// Job-file constructor. It chains to the three-argument constructor with
        /// MeasurementDirection.Bidir, so Direction is taken from the trace's LocationsDirection.
        /// All measurement data is already built when this body runs, including the job-comment
        /// step, which ran while JobFileDetails was still null.
        /// </summary>
        public OtdrMeasurement(Measure trace, ITestFile testFile, MeasurementDirection direction, JobFileData jobFileData)
            : this(trace, testFile, MeasurementDirection.Bidir)
        {
            // Set after the chained constructor has built everything, so the job comments and the
            // save-as list are applied here rather than during BuildMeasurementData.
            JobFileDetails = jobFileData;
            CanBeDeleted = false;
            if (JobFileDetails != null)
            {
                // Pulls the job's test-flow comment fields into this measurement;
                // UpdateJobCommentIfJobFile repeats this on every later full rebuild.
                JobComments.GetTestFlowCommentFields(JobFileDetails, this);
                // Registers the four OTDR save-as filters on the job. Each Contains check stops
                // repeated construction for the same job from adding a filter twice; the text
                // before the pipe is the caption and the pattern after it the file mask, so both
                // halves must change together.
                if (!JobFileDetails.SaveAsSupportedExtensions.Contains("OTDR -Native (*.trc)|*.trc"))
                {
                    JobFileDetails.SaveAsSupportedExtensions.Add("OTDR -Native (*.trc)|*.trc");
                }
                if (!JobFileDetails.SaveAsSupportedExtensions.Contains("OTDR -Bellcore 2.0 (*.sor)|*.sor"))
                {
                    JobFileDetails.SaveAsSupportedExtensions.Add("OTDR -Bellcore 2.0 (*.sor)|*.sor");
                }
                if (!JobFileDetails.SaveAsSupportedExtensions.Contains("OTDR -Bellcore 1.0 (*.sor)|*.sor"))
                {
                    JobFileDetails.SaveAsSupportedExtensions.Add("OTDR -Bellcore 1.0 (*.sor)|*.sor");
                }
                if (!JobFileDetails.SaveAsSupportedExtensions.Contains("OTDR -Json (*.json)|*.json"))
                {
                    JobFileDetails.SaveAsSupportedExtensions.Add("OTDR -Json (*.json)|*.json");
                }
            }
        }

        /// <summary>
        /// Builds the measurement in a fixed order: trace facts first, then initial thresholds,
        /// then all display data, then the test-settings snapshot and the threshold identifier.
        /// BuildInitialThresholdInformation and BuildMeasurementData both cast the trace to
        /// SinglePulseTrace, so this constructor expects that type.
        /// </summary>
        public OtdrMeasurement(Measure trace, ITestFile testFile, MeasurementDirection direction)
        {
            // Assigned first because BuildMeasurementData reads the test file's Direction,
            // FileType, FileName and Measurements.
            TestFile = testFile;
            #region Measurement Building
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                // Flags the trace through a custom property when the model name of UnitA contains
                // the text checked here; the test is a plain substring match.
                if (trace.UnitA.ModelName.Contains("AXS"))
                {
                    CustomProperties.Add("IsSorGeneratedFromAxs",true);
                }
                MeasurementType = "OTDR";
                // The trace stores wavelength in metres; scaling by 10^9 and rounding gives whole
                // nanometres, e.g. 1.55e-6 m becomes 1550. This value keys the application
                // threshold lookups later on.
                MeasurementWavelength = Convert.ToInt32(singlePulseTrace.Wavelength * Math.Pow(10, 9));
                DisplayType = TestFile.FileType;
                AcquisitionDateTime = singlePulseTrace.Date;
                // Stored here so BuildMeasurementData and the WDM helpers below reach the trace
                // through MeasurementReaderObject.
                measurementReaderObject = singlePulseTrace;
                // A tunable-wavelength trace counts as DWDM even when its trace type is not Dwdm,
                // while CWDM depends on the type alone; the CWDM branch below is tested first.
                IsDwdmMeasure = singlePulseTrace.TunableWavelength || singlePulseTrace.TraceType == OtdrTraceType.Dwdm;
                IsCwdmMeasure = singlePulseTrace.TraceType == OtdrTraceType.Cwdm;
                if (IsCwdmMeasure)
                {
                    // Receives the whole measurement, so it runs only after the wavelength and WDM
                    // flags above are set.
                    DwdmChannelName = OtdrBaseFileProcessing.GetChannelName(this);
                }
                else if (IsDwdmMeasure)
                {
                    Frequency = OtdrBaseFileProcessing.GetRealFrequency(singlePulseTrace);
                    ItuChannel = singlePulseTrace.ChannelName;
                    RealWavelength = OtdrBaseFileProcessing.GetRealWavelength(singlePulseTrace);
                    DwdmChannelName = OtdrBaseFileProcessing.GetDwdmChannelName(this);
                }
                // A Bidir request is resolved from the trace: AToB maps to AB and BToA to BA, and
                // any other LocationsDirection leaves Direction at its default. An explicit AB or
                // BA request is kept as given.
                if (direction == MeasurementDirection.Bidir)
                {
                    if (singlePulseTrace.FiberInformation.LocationsDirection == LocationsDirection.AToB)
                    {
                        Direction = MeasurementDirection.AB;
                    }
                    else if (singlePulseTrace.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                    {
                        Direction = MeasurementDirection.BA;
                    }
                }
                else
                {
                    Direction = direction;
                }
                // Marker state for the time being; BuildMeasurementData replaces it with a fresh
                // instance shortly after.
                otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo(singlePulseTrace);
                if(singlePulseTrace.SoftwareContext !=null)
                {
                    // Keeps a clone taken at load time rather than the trace's own context object.
                    SoftContFromFile = singlePulseTrace.SoftwareContext.Clone() as SoftwareContext;
                }
            }
            #endregion Measurement Building
            // Initial thresholds must exist before BuildMeasurementData, because
            // BuildThresholdInformation passes InitialMeasurementThresholds to
            // ReadThresholdsFromFile.
            BuildInitialThresholdInformation(trace);
            BuildMeasurementData();
            // Snapshot of the trace's settings after the build; RevertFileTestSettings later
            // replays IOR, helix factor, backscatter and detection thresholds from it.
            FactoryTestSettingInformationFromFile = new FactoryTestSettingInformation(trace);
            // Tags thresholds with this measurement's identifier; BuildMeasureThresholdInformation
            // later accepts only items whose identifier matches.
            MeasurementSupportUtilities.UpdateThresholdIdentifier(this);
            CanBeDeleted = false;
        }


        #endregion

        #region Properties

        public string ItuChannel { get; private set; } = string.Empty;
        public string DwdmChannelName { get; private set; } = string.Empty;
        public bool IsCwdmMeasure { get; private set; }
        public bool SupportMainMeasurement { get; set; } = true;
        /// <summary>
        /// Defaults to PON; nothing in this class changes it.
        /// </summary>
        public FieldOfApplication FieldOfApplication { get; set; } = FieldOfApplication.Pon;
        /// <summary>
        /// Maps a filter view name to its column list; filled by AddFilterInfo.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();
        /// <summary>
        /// Replaced wholesale by UpdateMatchingIdentifiers with what the matching service returns.
        /// </summary>
        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();
        /// <summary>
        /// Keyed by group name: identification, summary and, while a trace is held, markers;
        /// published by FillMeasurementData.
        /// </summary>
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();
        /// <summary>
        /// Thresholds in force for this measurement; BuildThresholdInformation replaces the
        /// collection object itself when reading thresholds from the file.
        /// </summary>
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();
        /// <summary>
        /// Thresholds as first loaded; used as the base collection whenever thresholds are read
        /// from the file.
        /// </summary>
        public ThresholdItemCollection InitialMeasurementThresholds { get; private set; } = new ThresholdItemCollection();
        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();
        public string MeasurementType { get; set; } = "";
        public Verdict Status { get; set; } = Verdict.Unknown;
        public CustomPropertiesCollection CustomProperties { get; private set; } = new CustomPropertiesCollection();
        public bool SelectMeasurementWithFileSelection { get; set; } = true;
      

        /// <summary>
        /// Public rebuild entry point, also called on other measurements by Equals. It does nothing
        /// unless the stored trace is a SinglePulseTrace; for a bidirectional file it also
        /// refreshes the joint measurement so the averaged data follows this trace.
        /// </summary>
        public void BuildMeasurementData()
        {
            Measure measurement = (Measure)MeasurementReaderObject;
            if (measurement is SinglePulseTrace)
            {
                BuildMeasurementData(measurement);
                if (TestFile.Direction == MeasurementDirection.Bidir)
                {
                    ReBuildAverageTrace();
                }             
            }
        }

        public void ShowDiagnostics()
        {
            //do nothing
        }


        #endregion

        #region MainFields 

        /// <summary>
        /// Null for plain files; when set, status updates copy the verdict into it and
        /// UpdateMeasurements marks it modified.
        /// </summary>
        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Maps the fiber-size text to a fiber code written onto the first fiber characteristics
        /// and onto UnitA. Only the exact strings "50 µm" and "62.5 µm" match; anything else
        /// changes nothing and returns false. The result is true only when resetToDefault replaced
        /// the characteristics, which tells callers a reanalysis is needed.
        /// </summary>
        private bool UpdateFiberSizeToTrace(SinglePulseTrace trace, string fiberSizeValue, bool resetToDefault)
        {
            bool updateFiberSize = false;

            switch (fiberSizeValue)
            {
                case "50 µm":
                    if (resetToDefault)
                    {
                        // Replacing the whole characteristics object drops any edited IOR,
                        // backscatter and helix factor in favour of the defaults for this
                        // wavelength and fiber code; detection thresholds are reset to match.
                        trace.PhysicalFiberCharacteristics[0] = new PhysicalFiberCharacteristics(trace.Wavelength, FiberCode.GRIN_50_125);
                        ResetEventDetectionThresholds(trace);
                        updateFiberSize = true;
                    }
                    // Set even without a reset, so the fiber type follows the selection without
                    // reanalysis.
                    trace.FirstPhysicalFiberCharacteristics.FiberCode = FiberCode.GRIN_50_125;
                    trace.UnitA.FiberCode = FiberCode.GRIN_50_125;                  
                    break;
                case "62.5 µm":
                    if (resetToDefault)
                    {
                        trace.PhysicalFiberCharacteristics[0] = new PhysicalFiberCharacteristics(trace.Wavelength, FiberCode.StepIndex_Grin_62_5_125);
                        ResetEventDetectionThresholds(trace);
                        updateFiberSize = true;
                    }
                    trace.FirstPhysicalFiberCharacteristics.FiberCode = FiberCode.StepIndex_Grin_62_5_125;
                    trace.UnitA.FiberCode = FiberCode.StepIndex_Grin_62_5_125;
                    break;
            }

            return updateFiberSize;
            
        }

        /// <summary>
        /// Restores the detection thresholds that a fiber-size reset touches. WDM traces use the
        /// separate EndOfFiberWDM value, so only one of the two end-of-fiber fields is written;
        /// splice loss and reflectance are reset in both cases.
        /// </summary>
        private void ResetEventDetectionThresholds(SinglePulseTrace trace)
        {
            if (IsCwdmMeasure || IsDwdmMeasure)
            {
                trace.EventDetectionThresholds.EndOfFiberWDM = OtdrBaseFileProcessing.EventDetectionValues.EndOfFiberWDM;
            }
            else
            {
                trace.EventDetectionThresholds.EndOfFiber = OtdrBaseFileProcessing.EventDetectionValues.EndOfFiber;
            }
            trace.EventDetectionThresholds.SpliceLoss = OtdrBaseFileProcessing.EventDetectionValues.SpliceLoss;
            trace.EventDetectionThresholds.Reflectance = OtdrBaseFileProcessing.EventDetectionValues.Reflectance;
        }

        /// <summary>
        /// Handles RevertFileTestSettings by replaying the load-time snapshot through the same
        /// update methods that user edits use. Each group of settings is applied only when the
        /// trace grants the matching permission flag or IsiOlmGeneratedSorFile holds for the file.
        /// Changes are collected and the trace is reanalysed once at the end rather than after each
        /// setting.
        /// </summary>
        private void UpdateTestSettingsToFileTestSettings()
        {
            bool updateMeasurements = false;
            bool isEndFiberUpdated = false;

            var trace = (SinglePulseTrace)MeasurementReaderObject;

            // Bitwise test: the permission counts only if all its bits are present. IOR and helix
            // factor recalculate positions inside their own updates and do not feed
            // updateMeasurements.
            if ((trace.Permissions & TracePermission.EditIor) == TracePermission.EditIor || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
            {
                var iorField = new Field("IOR", FactoryTestSettingInformationFromFile.Ior);
                UpdateIor(iorField);

                var helixFactorField = new Field("HelixFactor", FactoryTestSettingInformationFromFile.HelixFactor);
                UpdateHelixFactor(helixFactorField);                
            }

            if ((trace.Permissions & TracePermission.EditRbs) == TracePermission.EditRbs || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
            {
                var backscatterField = new Field("Backscatter", FactoryTestSettingInformationFromFile.BackScatter);
                // Plain assignment because this is the first contributor; later steps use |= so a
                // false from one setting cannot clear an earlier true, and |= still evaluates
                // every call.
                updateMeasurements = UpdateBackScatter(backscatterField);
            }

            if ((trace.Permissions & TracePermission.AnalyzeEvents) == TracePermission.AnalyzeEvents || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
            {
                var spliceLossThresholdField = new Field("Splice loss threshold", FactoryTestSettingInformationFromFile.SpliceLossThreshold);
                updateMeasurements |= UpdateSpliceLossThreshold(spliceLossThresholdField);

                var reflectanceThresholdField = new Field("Reflectance threshold", FactoryTestSettingInformationFromFile.ReflectanceThreshold);
                updateMeasurements |= UpdateReflectanceThreshold(reflectanceThresholdField);

                var endOfFiberThresholdField = new Field("End-of-fiber threshold", FactoryTestSettingInformationFromFile.EndOfFiberThreshold);
                updateMeasurements |= UpdateEndOfFiberThreshold(endOfFiberThresholdField, true);
                // Set whenever analysis permission allows the end-of-fiber step, even if its value
                // did not change; it makes the final reanalysis let go of the current span end.
                isEndFiberUpdated = true;
            }

            // Splitter detection on/off and its threshold value are applied regardless of
            // permissions.
            Field splitterLossDetectionValue = new Field("SplitterDetectionThreshold", FactoryTestSettingInformationFromFile.SplitterLossDetection);
            updateMeasurements |= UpdateSplitterDetectionThresholds(splitterLossDetectionValue);

            splitterLossDetectionValue = new Field("Splitter Detection Threshold Value", FactoryTestSettingInformationFromFile.SplitterLossDetectionThresholds);
            updateMeasurements |= UpdateSplitterDetectionThresholdsValue(splitterLossDetectionValue);

            if (TestFile.FileType == "OTDR")
            {
                // With resetToDefault false this call always returns false, so it only relabels
                // the fiber code; the window row is then rebuilt for OTDR files.
                updateMeasurements |= UpdateFiberSizeToTrace(trace, FactoryTestSettingInformationFromFile.FiberSize, false);
                UpdateTestSettingsInformation();                
            }

            // Reanalysis and the rebuild of summary, markers and tables happen once for all
            // changed settings; status and window fields are refreshed even when nothing changed.
            if (updateMeasurements)
            {
                ReAnalyzeTrace(trace, isEndFiberUpdated);
                UpdateMeasurementInformationAfterTestSettingFieldModified();

            }

            UpdateMeasurementStatus();
            UpdateMeasurementWindowPlugSpecificFields();
        }
        
        /// <summary>
        /// Snapshot of the trace's test settings taken at construction; the source for
        /// RevertFileTestSettings.
        /// </summary>
        public FactoryTestSettingInformation FactoryTestSettingInformationFromFile { get; set; }

        public ThresholdHelper MeasurementSpecificThresholds { get; set; }

        /// <summary>
        /// Handles RevertFactorySettings. Defaults come from freshly constructed
        /// EventDetectionThresholds and PhysicalFiberCharacteristics and from AxsSummaryInformation
        /// lookups keyed by fiber size and wavelength text. Permission checks are the same as in
        /// the file-settings revert.
        /// </summary>
        private void UpdateTestSettingsToDefaultValues()
        {
            var eventDetectionThresholds = new EventDetectionThresholds();
            var trace = (SinglePulseTrace)MeasurementReaderObject;
            testSettingInformation = new FactoryTestSettingInformation(trace);
            var psc = new PhysicalFiberCharacteristics();
            
            bool updateMeasurements = false;
            bool isEndFiberUpdated = false;

            // IOR and backscatter defaults depend on the wavelength text; when it is empty both
            // are left unchanged.
            string traceWavelength = AxsSummaryInformation.GetWavelengthValue(trace);
            if (!string.IsNullOrEmpty(traceWavelength))
            {
                if ((trace.Permissions & TracePermission.EditIor) == TracePermission.EditIor || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
                {
                    var iorField = new Field("IOR", AxsSummaryInformation.GetDefaultIorValue(testSettingInformation.FiberSize, traceWavelength));
                    UpdateIor(iorField);
                }

                if ((trace.Permissions & TracePermission.EditRbs) == TracePermission.EditRbs || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
                {
                    var backscatterField = new Field("Backscatter", AxsSummaryInformation.GetDefaultBackScatterValue(testSettingInformation.FiberSize, traceWavelength));
                    updateMeasurements = UpdateBackScatter(backscatterField);
                }
            }

            if ((trace.Permissions & TracePermission.EditIor) == TracePermission.EditIor || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
            {

                // Helix factor takes whatever default a new PhysicalFiberCharacteristics carries,
                // independent of wavelength.
                var helixFactorField = new Field("HelixFactor", psc.HelixFactor);
                UpdateHelixFactor(helixFactorField);
            }

            if ((trace.Permissions & TracePermission.AnalyzeEvents) == TracePermission.AnalyzeEvents || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
            {
                var spliceLossThresholdField = new Field("Splice loss threshold", eventDetectionThresholds.SpliceLoss);
                // The update call sits before || so it always runs; written the other way round, a
                // true already in updateMeasurements would skip it.
                updateMeasurements = UpdateSpliceLossThreshold(spliceLossThresholdField) || updateMeasurements;
            }

            if ((trace.Permissions & TracePermission.AnalyzeEvents) == TracePermission.AnalyzeEvents || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
            {
                var reflectanceThresholdField = new Field("Reflectance threshold", eventDetectionThresholds.Reflectance);
                updateMeasurements = UpdateReflectanceThreshold(reflectanceThresholdField) || updateMeasurements;
            }

            // Factory defaults turn splitter detection off and set its threshold value to 2.5.
            Field splitterLossDetectionValue = new Field("SplitterDetectionThreshold", false);
            updateMeasurements |= UpdateSplitterDetectionThresholds(splitterLossDetectionValue);

            splitterLossDetectionValue = new Field("Splitter Detection Threshold Value", 2.5);
            updateMeasurements |= UpdateSplitterDetectionThresholdsValue(splitterLossDetectionValue);

            if ((trace.Permissions & TracePermission.AnalyzeEvents) == TracePermission.AnalyzeEvents || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
            {
                // The end-of-fiber default is looked up from the trace itself, and setting it
                // makes the reanalysis below release the current span end.
                var endOfFiberThresholdField = new Field("End-of-fiber threshold", AxsSummaryInformation.GetDefaultEndOfFiberValue(trace));
                updateMeasurements = UpdateEndOfFiberThreshold(endOfFiberThresholdField, true) || updateMeasurements;
                isEndFiberUpdated = true;
            }

            if (updateMeasurements)
            {
                ReAnalyzeTrace(trace, isEndFiberUpdated);
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
            
            // Unlike the file revert, the OTDR window rebuild here runs after any reanalysis.
            if (TestFile.FileType == "OTDR")
            {
                UpdateTestSettingsInformation();
            }

            UpdateMeasurementStatus();
            UpdateMeasurementWindowPlugSpecificFields();
        }

        /// <summary>
        /// Rebuilds derived groups and tables, then the measurement-window row and its extra
        /// columns; the window comes second because it reads its values from MeasurementData.
        /// </summary>
        private void UpdateTestSettingsInformation()
        {            
            UpdateMeasurementInformationAfterTestSettingFieldModified();
            BuildMeasurementWindowInfo((Trace)MeasurementReaderObject);
            OtdrBaseFileProcessing.BuildOtherColumnsForMeasurementWindow(this);
            OtdrBaseFileProcessing.BuildEventCountColumnForMeasurementWindow(this);
            OtdrBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this);
        }

        /// <summary>
        /// Applies thresholds edited for this measurement both to MeasurementThresholds and to the
        /// trace's BasicThreshold. Only items with the wavelength of MeasurementThresholds[0] and
        /// an identifier matching this measurement are used, so MeasurementThresholds must hold at
        /// least one item. Values are re-parsed from text: an unparsable IsApply becomes false and
        /// an unparsable fail or warning value becomes 0.
        /// </summary>
        private void BuildMeasureThresholdInformation(ThresholdItemCollection modifyMesThresholds)
        {
            if ((modifyMesThresholds != null))
            {
                var threshold = ((SinglePulseTrace)(object)MeasurementReaderObject).Thresholds;
                for (int thresholdLoopVariable = 0; thresholdLoopVariable < modifyMesThresholds.Count; thresholdLoopVariable++)
                {
                    var th = modifyMesThresholds[thresholdLoopVariable];
                    if ((th.WaveLength == MeasurementThresholds[0].WaveLength)
                        && th.Identifier.EqualIdentifier(this))
                    {
                        Boolean isApplicable;
                        Boolean.TryParse(th.IsApply.Value.ToString(), out isApplicable);

                        double failValue;
                        double.TryParse(th.FailValue.Value.ToString(), out failValue);

                        double warningValue;
                        double.TryParse(th.WarningValue.Value.ToString(), out warningValue);

                        // Names are matched against localized resource strings; the first match
                        // handles the item and continue skips the remaining tests. A name that
                        // matches none of them is ignored.
                        if (th.Name.Equals(Resource.UniDirSpliceLoss))
                        {
                            BuildSpliceLossThresholdInformation(threshold, th, isApplicable, failValue, warningValue);
                            continue;
                        }

                        if (th.Name.Equals(Resource.UniDirConnectorLoss))
                        {
                            BuildConnectorLossThresholdInformation(threshold, th, isApplicable, failValue, warningValue);
                            continue;
                        }
                        if (th.Name.Equals(Resource.SplitterLoss))
                        {
                            BuildSplitterLossThresholdInformation(threshold, th, isApplicable, failValue, warningValue);
                            continue;
                        }

                        if (th.Name.Equals(Resource.ReflectanceThreshold))
                        {
                            BuildReflectanceThresholdInformation(threshold, th, isApplicable, failValue, warningValue);
                            continue;
                        }

                        if (th.Name.Equals(Resource.FiberSectionAttenuation))
                        {
                            BuildFiberSectionAttenuationThresholdInformation(threshold, th, isApplicable, failValue, warningValue);
                            continue;
                        }

                        if (th.Name.Equals(Resource.MinimumFiberSectionLength))
                        {
                            // Minimum section length carries only a fail value; applicability and
                            // warning are not passed on.
                            BuildMinimumFiberSectionLengthThresholdInformation(threshold, th, failValue);
                            continue;
                        }
                        if (th.Name.Equals(Resource.SpanLoss))
                        {
                            BuildSpanLossThresholdInformation(threshold, th, isApplicable, failValue, warningValue);
                            continue;
                        }

                        if (th.Name.Equals(Resource.SpanLength))
                        {
                            BuildSpanLengthThresholdInformation(threshold, th, isApplicable, failValue, warningValue);
                            continue;
                        }
                        if (th.Name.Equals(Resource.SpanORL))
                        {
                            BuildSpanOrlThresholdInformation(threshold, th, isApplicable, failValue, warningValue);
                        }

                    }
                }

                // Any non-empty input marks the file modified. For an OtdrFile this is skipped
                // while IsThresholdsFromFileModified is set; other test files are always marked.
                if (modifyMesThresholds.Count > 0)
                {
                    var otdrFile = TestFile as OtdrFile;
                    if (otdrFile != null)
                    {
                        if (!otdrFile.IsThresholdsFromFileModified)
                        {
                            otdrFile.IsModified = true;
                        }
                    }
                    else
                    {
                        TestFile.IsModified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Every Build*ThresholdInformation helper follows one pattern: create the trace-side
        /// ThresholdValue if missing, copy applicability, fail and warning into it, then store the
        /// item in MeasurementThresholds and make it the only entry of the matching single-item
        /// collection. The MeasurementThresholds part runs even when the trace has no
        /// BasicThreshold.
        /// </summary>
        private void BuildSpanOrlThresholdInformation(BasicThreshold basicThreshold, ThresholdItem threshold, bool isApplicable, double failValue, double warningValue)
        {
            if (basicThreshold != null)
            {
                if (basicThreshold.SpanOrl == null)
                {
                    basicThreshold.SpanOrl = new ThresholdValue();
                }
                basicThreshold.SpanOrl.Applicable = isApplicable;
                basicThreshold.SpanOrl.Fail = failValue;
                basicThreshold.SpanOrl.Warning = warningValue;
            }
            MeasurementThresholds[Resource.SpanORL] = threshold;
            spanOrlThresholdItemCollection.Clear();
            spanOrlThresholdItemCollection.Add(MeasurementThresholds[Resource.SpanORL]);
        }

        private void BuildSpanLengthThresholdInformation(BasicThreshold basicThreshold, ThresholdItem threshold, bool isApplicable, double failValue, double warningValue)
        {
            if (basicThreshold != null)
            {
                if (basicThreshold.SpanLength == null)
                {
                    basicThreshold.SpanLength = new ThresholdValue();
                }
                basicThreshold.SpanLength.Applicable = isApplicable;
                // Edited values are in the application distance unit and are converted to km for
                // the trace, e.g. 30000 entered with metres selected becomes 30; the ThresholdItem
                // keeps the entered value.
                basicThreshold.SpanLength.Fail = Kernos.Convert.ToUnit(failValue, ServiceRepository.ApplicationSetting.DistanceUnit, Unit.km);
                basicThreshold.SpanLength.Warning = Kernos.Convert.ToUnit(warningValue, ServiceRepository.ApplicationSetting.DistanceUnit, Unit.km);
            }
            MeasurementThresholds[Resource.SpanLength] = threshold;
            spanLengthThresholdItemCollection.Clear();
            spanLengthThresholdItemCollection.Add(MeasurementThresholds[Resource.SpanLength]);
        }

        private void BuildSpanLossThresholdInformation(BasicThreshold basicThreshold, ThresholdItem threshold, bool isApplicable, double failValue, double warningValue)
        {
            if (basicThreshold != null)
            {
                if (basicThreshold.SpanLoss == null)
                {
                    basicThreshold.SpanLoss = new ThresholdValue();
                }
                basicThreshold.SpanLoss.Applicable = isApplicable;
                basicThreshold.SpanLoss.Fail = failValue;
                basicThreshold.SpanLoss.Warning = warningValue;
            }
            MeasurementThresholds[Resource.SpanLoss] = threshold;
            spanLossThresholdItemCollection.Clear();
            spanLossThresholdItemCollection.Add(MeasurementThresholds[Resource.SpanLoss]);
        }

        private void BuildMinimumFiberSectionLengthThresholdInformation(BasicThreshold basicThreshold, ThresholdItem threshold, double failValue)
        {
            if (basicThreshold != null)
            {
                // Converted from the application distance unit to metres, e.g. 0.05 entered with
                // kilometres selected becomes 50.
                basicThreshold.MinimumFiberSectionLength = Kernos.Convert.ToUnit(failValue, ServiceRepository.ApplicationSetting.DistanceUnit, Unit.m);
            }
            MeasurementThresholds[Resource.MinimumFiberSectionLength] = threshold;
            sectionLengthThresholdItemCollection.Clear();
            sectionLengthThresholdItemCollection.Add(MeasurementThresholds[Resource.MinimumFiberSectionLength]);
        }

        private void BuildFiberSectionAttenuationThresholdInformation(BasicThreshold basicThreshold, ThresholdItem threshold, bool isApplicable, double failValue, double warningValue)
        {
            if (basicThreshold != null)
            {
                if (basicThreshold.FiberSectionAttenuation == null)
                {
                    basicThreshold.FiberSectionAttenuation = new ThresholdValue();
                }
                basicThreshold.FiberSectionAttenuation.Applicable = isApplicable;
                // Divided by 1000 before being stored on the trace, e.g. a fail value of 0.35
                // becomes 0.00035; the ThresholdItem keeps the undivided value.
                basicThreshold.FiberSectionAttenuation.Fail = failValue / 1000;
                basicThreshold.FiberSectionAttenuation.Warning = warningValue / 1000;
            }
            MeasurementThresholds[Resource.FiberSectionAttenuation] = threshold;
            attenuationThresholdItemCollection.Clear();
            attenuationThresholdItemCollection.Add(MeasurementThresholds[Resource.FiberSectionAttenuation]);
        }

        private void BuildReflectanceThresholdInformation(BasicThreshold basicThreshold, ThresholdItem threshold, bool isApplicable, double failValue, double warningValue)
        {
            if (basicThreshold != null)
            {
                if (basicThreshold.Reflectance == null)
                {
                    basicThreshold.Reflectance = new ThresholdValue();
                }
                basicThreshold.Reflectance.Applicable = isApplicable;
                basicThreshold.Reflectance.Fail = failValue;
                basicThreshold.Reflectance.Warning = warningValue;
            }
            MeasurementThresholds[Resource.ReflectanceThreshold] = threshold;
            reflectanceThresholdItemCollection.Clear();
            reflectanceThresholdItemCollection.Add(MeasurementThresholds[Resource.ReflectanceThreshold]);
        }

        private void BuildSplitterLossThresholdInformation(BasicThreshold basicThreshold, ThresholdItem threshold, bool isApplicable, double failValue, double warningValue)
        {
            if (basicThreshold != null)
            {
                if (basicThreshold.SplitterTypes == null)
                {
                    basicThreshold.SplitterTypes = new SplitterThresholdCollection();
                }
                // Splitter loss is kept on the splitter entry with ratio 2, created and added when
                // missing; entries for other ratios are left as they are.
                var splitterThreshold = basicThreshold.SplitterTypes.FindByRatio(2);

                if (splitterThreshold == null)
                {
                    splitterThreshold = new SplitterThreshold
                    {
                        Loss = new ThresholdValue(),
                        Ratio = 2
                    };
                    basicThreshold.SplitterTypes.Add(splitterThreshold);
                }
                splitterThreshold.Loss.Applicable = isApplicable;
                splitterThreshold.Loss.Fail = failValue;
                splitterThreshold.Loss.Warning = warningValue;
            }
            MeasurementThresholds[Resource.SplitterLoss] = threshold;
            splitterLossThresholdItemCollection.Clear();
            splitterLossThresholdItemCollection.Add(MeasurementThresholds[Resource.SplitterLoss]);
        }

        private void BuildConnectorLossThresholdInformation(BasicThreshold basicThreshold, ThresholdItem threshold, bool isApplicable, double failValue, double warningValue)
        {
            if (basicThreshold != null)
            {
                if (basicThreshold.ConnectorLoss == null)
                {
                    basicThreshold.ConnectorLoss = new ThresholdValue();
                }
                basicThreshold.ConnectorLoss.Applicable = isApplicable;
                basicThreshold.ConnectorLoss.Fail = failValue;
                basicThreshold.ConnectorLoss.Warning = warningValue;
            }
            MeasurementThresholds[Resource.UniDirConnectorLoss] = threshold;
            connectorLossThresholdItemCollection.Clear();
            connectorLossThresholdItemCollection.Add(MeasurementThresholds[Resource.UniDirConnectorLoss]);
        }

        private void BuildSpliceLossThresholdInformation(BasicThreshold basicThreshold, ThresholdItem threshold, bool isApplicable, double failValue, double warningValue)
        {
            if (basicThreshold != null)
            {
                if (basicThreshold.SpliceLoss == null)
                {
                    basicThreshold.SpliceLoss = new ThresholdValue();
                }
                basicThreshold.SpliceLoss.Applicable = isApplicable;
                basicThreshold.SpliceLoss.Fail = failValue;
                basicThreshold.SpliceLoss.Warning = warningValue;
            }
            MeasurementThresholds[Resource.UniDirSpliceLoss] = threshold;
            spliceLossThresholdItemCollection.Clear();
            spliceLossThresholdItemCollection.Add(MeasurementThresholds[Resource.UniDirSpliceLoss]);
        }

        /// <summary>
        /// Records the thresholds as first loaded. A trace without thresholds gets copies of the
        /// application thresholds for MeasurementWavelength; a trace with thresholds keeps a clone
        /// of its BasicThreshold in InitialBasicThreshold and reads the item list from it.
        /// InitialBasicThreshold stays null in the first case, which UpdateSpans uses to tell the
        /// two cases apart.
        /// </summary>
        public void BuildInitialThresholdInformation(Measure trace)
        {
            ThresholdItemCollection applicationBasicThreshold = null;
            if (((SinglePulseTrace)(object)trace).Thresholds == null)
            {
                applicationBasicThreshold = OtdrThresholdOperations.GetApplicationThresholds(MeasurementWavelength);
            }
            else
            {
                var threshold = ((SinglePulseTrace)(object)trace).Thresholds;
                InitialBasicThreshold = threshold.Clone() as BasicThreshold;
                // A zero nominal wavelength is treated as unset and the trace's own wavelength is
                // written in before reading; this changes the trace's threshold object after the
                // clone above was taken.
                if (threshold.NominalWavelength == 0)
                {
                    threshold.Wavelength = ((SinglePulseTrace)(object)trace).Wavelength;
                }
                InitialMeasurementThresholds.Clear();
                InitialMeasurementThresholds = OtdrBaseFileProcessing.ReadThresholdsFromFile(threshold, true, true, InitialMeasurementThresholds);
            }

            if (applicationBasicThreshold != null)
            {
                InitialMeasurementThresholds.Clear();
                for (int thresholdLoopVariable = 0; thresholdLoopVariable < applicationBasicThreshold.Count; thresholdLoopVariable++)
                {
                    var dr = applicationBasicThreshold[thresholdLoopVariable];
                    ThresholdItem th = dr.Clone();
                    // Items are cloned so edits do not reach the application set. The
                    // bidirectional splice and connector loss items are switched off and get NaN
                    // fail and warning values, while their names, units, digits and ranges are
                    // kept.
                    if (th.Name == Resource.BidirSpliceLoss || th.Name == Resource.BidirConnectorLoss)
                    {
                        th.IsApply = new Field(th.IsApply.Name, false, false);
                        th.FailValue = new RangeField(th.FailValue.Name, Double.NaN, th.FailValue.Unit, th.FailValue.SignificantDigit.GetValueOrDefault(), th.FailValue.MinValue, th.FailValue.MaxValue, Double.NaN);
                        th.WarningValue = new RangeField(th.WarningValue.Name, Double.NaN, th.WarningValue.Unit, th.WarningValue.SignificantDigit.GetValueOrDefault(), th.WarningValue.MinValue, th.WarningValue.MaxValue, Double.NaN);
                    }
                    InitialMeasurementThresholds.Add(th);
                }
            }
            // Span inclusion flags as stored in the trace at load.
            InitialIncludeSpanStart = ((SinglePulseTrace)(object)trace).IncludeSpanStart;
            InitialIncludeSpanEnd = ((SinglePulseTrace)(object)trace).IncludeSpanEnd;
        }

        public BasicThreshold InitialBasicThreshold { get; private set; }

        public bool InitialIncludeSpanStart { get; private set; }

        public bool InitialIncludeSpanEnd { get; private set; }

        /// <summary>
        /// Current span inclusion choice; set by BuildMeasurementData from the trace or the
        /// application options, and by UpdateSpans.
        /// </summary>
        public bool MeasurementSpanStart { get; private set; }

        public bool MeasurementSpanEnd { get; private set; }

        /// <summary>
        /// Recomputes the matching identifiers from the Identifiers group of the identification
        /// data, then pushes the identifier text into the measurement window and, when present, the
        /// file window. MeasurementData and MeasurementWindowInfo must already be built. It ends by
        /// rebuilding the result tables, so every caller also gets fresh tables.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            if (MatchingInfo.Count > 0)
            {
                MatchingInfo.Clear();
            }

            var identifiersGroup = MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers];
            var matchingInfo = ServiceRepository.MatchingService.GetMeasurementMatchingIdentifiers(identifiersGroup.Fields, true);
            MatchingInfo = matchingInfo;
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);

            if (TestFile.FileWindowInfo != null)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            }
            BuildEventTable((Trace)MeasurementReaderObject);

        }

        /// <summary>
        /// Publishes the cached groups into MeasurementData. Once populated, entries are replaced
        /// by name so their order is kept; on the first fill they are added as identification,
        /// summary, markers. The markers group is included only while a trace is held.
        /// </summary>
        private void FillMeasurementData()
        {
            Measure measurement = measurementReaderObject;

            if (MeasurementData.Count > 0)
            {
                MeasurementData[Common.Properties.Resources.Identification] = identificationGroups;
                MeasurementData[Resource.Summary] = summaryGroups;
                if (measurement != null)
                {
                    MeasurementData[Resource.Markers] = markerSummaryGroups;
                }
            }
            else
            {
                MeasurementData.Add(identificationGroups);
                MeasurementData.Add(summaryGroups);
                if (measurement != null)
                {
                    MeasurementData.Add(markerSummaryGroups);
                }
            }
        }

        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Treats two measurements as the same acquisition when both come from OTDR files with the
        /// same measurement type, acquisition time, unit serial number, unit model and wavelength
        /// text. For each side, unit details come from Location A when its direction is AB and from
        /// Location B otherwise. The other measurement is built on demand if it has no data; if
        /// this one has none, the result is false.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            bool result = false;
            if (this.TestFile.FileType == "OTDR" && this.TestFile.FileType == measurementToCompare.TestFile.FileType && this.MeasurementType == measurementToCompare.MeasurementType)
            {
                if (measurementToCompare.MeasurementData.Count == 0)
                {
                    measurementToCompare.BuildMeasurementData();
                }
                if (this.MeasurementData.Count > 0)
                {
                    string measurementToCompareSerialNumber;
                    string measurementToCompareUnitModel;
                    string serialNumber;
                    string unitModel;
                    if (this.Direction == MeasurementDirection.AB)
                    {
                        serialNumber = this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value.ToString();
                        unitModel = this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit model"].Value.ToString();
                    }
                    else
                    {
                        serialNumber = this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB].Fields["Unit Serial Number"].Value.ToString();
                        unitModel = this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB].Fields["Unit model"].Value.ToString();
                    }
                    if (measurementToCompare.Direction == MeasurementDirection.AB)
                    {
                        measurementToCompareSerialNumber = measurementToCompare.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value.ToString();
                        measurementToCompareUnitModel = measurementToCompare.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit model"].Value.ToString();
                    }
                    else
                    {
                        measurementToCompareSerialNumber = measurementToCompare.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB].Fields["Unit Serial Number"].Value.ToString();
                        measurementToCompareUnitModel = measurementToCompare.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB].Fields["Unit model"].Value.ToString();
                    }
                    // Wavelength is compared as formatted display text, so values that format
                    // differently count as different.
                    if (this.AcquisitionDateTime == measurementToCompare.AcquisitionDateTime && serialNumber == measurementToCompareSerialNumber && unitModel == measurementToCompareUnitModel && this.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"].Value.ToString() == measurementToCompare.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"].Value.ToString())
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The setter casts to SinglePulseTrace, so assigning any other type throws
        /// InvalidCastException; null passes the cast.
        /// </summary>
        public object MeasurementReaderObject
        {
            get { return measurementReaderObject; }
            set { measurementReaderObject = (SinglePulseTrace)value; }
        }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        /// <summary>
        /// Whole nanometres, set once in the constructor; stays 0 when the trace is not a
        /// SinglePulseTrace.
        /// </summary>
        public int MeasurementWavelength { get; }

        public ITestFile TestFile { get; set; }

        /// <summary>
        /// Central handler for edits from the UI. The first branches match special field names and
        /// return after their own rebuild; any other field goes through marker handling, marks the
        /// file modified, then the test-setting switch and finally the identification update. Order
        /// matters: a field whose caption is "Value" or "FieldCaption" is handled as a custom
        /// identifier before its name is checked for Direction, Span and the rest.
        /// </summary>
        public void UpdateMeasurements(Field field)
        {
            if (JobFileDetails != null)
            {
                JobFileDetails.IsModified = true;
            }
            // Refreshes the DWDM channel column on every call, whatever field changed.
            MeasurementWindowInfo.PlugSpecificFields["DWDMChannelName"].Value = DwdmChannelName;
            if (field.Name == "Match")
            {
                UpdateMatchingIdentifiers();
                return;

            }

            if (field.Name == "threshold modified" || field.Name == "threshold deleted" || field.Name == "mesthreshold modified")
            {
                UpdateThresholds(field);
                return;
            }

            // Custom identifier and fiber-id edits are recognised by caption, case-insensitively
            // for the two fiber-id forms.
            if (field.Caption == "Value" || field.Caption == "FieldCaption" || Common.Properties.Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower().Equals("fiber id"))
            {
                OtdrCustomIdentifiers.UpdateCustomIdentifiersField(field, this);
                return;
            }

            if (field.Name == "Direction")
            {
                UpdateDirection(field);
                return;
            }

            if (field.Name == "Span" || field.Name == "MesSpan")
            {
                UpdateSpans(field);
                return;
            }

            if (field.Name == "NumericValuesPrecisionModified")
            {
                UpdateNumericPrecision();
                return;
            }

            // A pulse edit rebuilds only the summary; tables and markers are left as they are.
            if (field.Name == "Pulse")
            {
                BuildSummaryInformation((Trace)MeasurementReaderObject, string.Empty);
                FillMeasurementData();
                UpdateMeasurementStatus();
                return;
            }

            //Update in Time Format
            if (field.Name == "TIMEFORMAT" || field.Name == "SHOWTIMEDIFFERENCE")
            {
                // Time-format changes touch the identification group and the date texts in both
                // the measurement and the file window.
                BuildIdentificationInformation((Trace)MeasurementReaderObject);
                UpdateMeasurementWindowInfo((Measure)(Trace)MeasurementReaderObject);
                UpdateFileWindowInfo();
                FillMeasurementData();
                UpdateMeasurementStatus();
                return;
            }

            // On a distance-unit change the test-setting group and the manual-measurement group
            // are reused unchanged (the "DISTANCEUNIT" argument), while thresholds, summary
            // results, markers and tables are rebuilt in the new unit.
            if (field.Name == "DISTANCEUNIT")
            {
                BuildThresholdInformation((Measure)MeasurementReaderObject, false);
                BuildSummaryInformation((Trace)MeasurementReaderObject, "DISTANCEUNIT");
                if (MeasurementReaderObject is SinglePulseTrace)
                {
                    otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo((SinglePulseTrace)MeasurementReaderObject);
                    BuildMarkerSummaryInformation(this, otdrMarkerSummaryInfo, "DISTANCEUNIT", (SinglePulseTrace)MeasurementReaderObject);
                }
                BuildEventTable((Trace)MeasurementReaderObject);
                FillMeasurementData();
                MeasurementWindowInfo.PlugSpecificFields["Span_Length"].Value = GetSpanLengthValue();
                MeasurementWindowInfo.PlugSpecificFields["Span_Length"].SetVerdict(GetSpanLengthVerdict());
                UpdateMeasurementStatus();
                return;
            }

            // Marker edits land here; UpdateMarkers ignores fields not named A, a, B or b.
            UpdateMarkers(field);
            TestFile.IsModified = true;

            var otdrFile = TestFile as OtdrFile;
            // Clears the thresholds-from-file flag on an OtdrFile; the threshold builders consult
            // this flag before marking the file modified.
            if (otdrFile != null && field.Name != "mesthreshold modified")
            {
                if (otdrFile.IsThresholdsFromFileModified)
                {
                    otdrFile.IsThresholdsFromFileModified = false;
                }
            }

            // Test-setting fields finish here; only fields unknown to that switch reach the
            // identification update below.
            if (UpdateTestSetting(field))
            {
                return;
            }

            MeasurementIdentificationInformation.UpdateIdentificationInformation(field, this);
            UpdateMatchingIdentifiers();
            UpdateMeasurementStatus();

        }

        /// <summary>
        /// Rebuilds every formatted value after a precision change: thresholds, summary, markers
        /// and tables, then the span columns of the measurement window.
        /// </summary>
        private void UpdateNumericPrecision()
        {
            BuildThresholdInformation((Measure)MeasurementReaderObject, false);
            BuildSummaryInformation((Measure)MeasurementReaderObject, string.Empty);
            if (MeasurementReaderObject is SinglePulseTrace)
            {
                otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo((SinglePulseTrace)MeasurementReaderObject);
                BuildMarkerSummaryInformation(this, otdrMarkerSummaryInfo, string.Empty, (SinglePulseTrace)MeasurementReaderObject);
            }
            FillMeasurementData();
            MeasurementResultData.Clear();
            BuildEventTable((Measure)MeasurementReaderObject);
            UpdateMeasurementStatus();
            UpdateSpanLength();
            UpdateSpanOrl();
            UpdateSpanLoss();
        }

        /// <summary>
        /// A "mesthreshold modified" field carries the edited items in ThresholdItems and applies
        /// them directly; the other threshold events reload the full set from the file or the
        /// application. Summary, marker groups, tables, the bidirectional average and the window
        /// span columns are then rebuilt so verdicts follow the new limits.
        /// </summary>
        private void UpdateThresholds(Field field)
        {
            if (field.Name == "mesthreshold modified")
            {
                BuildMeasureThresholdInformation(field.ThresholdItems);
            }
            else
            {
                BuildThresholdInformation((Measure)MeasurementReaderObject, false);
            }
            BuildSummaryInformation((Trace)MeasurementReaderObject, string.Empty);
            if (MeasurementReaderObject is SinglePulseTrace)
            {
                MeasurementMarkerSummaryInformation.BuildMarkerMeasurementGroup(otdrMarkerSummaryInfo, (SinglePulseTrace)MeasurementReaderObject);
                MeasurementMarkerSummaryInformation.BuildManualMeasurementGroup(new TraceMeasurements((SinglePulseTrace)MeasurementReaderObject), otdrMarkerSummaryInfo);
            }
            FillMeasurementData();
            BuildEventTable((Trace)MeasurementReaderObject);
            ReBuildAverageTrace();
            UpdateMeasurementStatus();
            UpdateSpanLength();
            UpdateSpanOrl();
            UpdateSpanLoss();
        }

        /// <summary>
        /// Applies a user-chosen direction to both the test file and this measurement. The window
        /// direction texts change only for AB and BA. After identification is rebuilt, the four
        /// model and serial columns are refreshed, and the direction column in the details table of
        /// every measurement in the file is overwritten with this measurement's Direction.
        /// </summary>
        private void UpdateDirection(Field field)
        {
            TestFile.Direction = (MeasurementDirection)field.Value;
            Direction = (MeasurementDirection)field.Value;
            if (Direction == MeasurementDirection.AB)
            {
                MeasurementWindowInfo.Direction.Value = "A->B";
                TestFile.FileWindowInfo.Direction.Value = "A->B";
            }
            else if (Direction == MeasurementDirection.BA)
            {
                MeasurementWindowInfo.Direction.Value = "B->A";
                TestFile.FileWindowInfo.Direction.Value = "B->A";
            }
            BuildIdentificationInformation((Trace)MeasurementReaderObject);
            FillMeasurementData();
            MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value = MeasurementData[Common.Properties.Resources.Identification].GroupsList[commonResourceManager.GetString("LocationA")].Fields["Unit model"].Value;
            MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value = MeasurementData[Common.Properties.Resources.Identification].GroupsList[commonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value;
            MeasurementWindowInfo.PlugSpecificFields["B_A_MODEL"].Value = MeasurementData[Common.Properties.Resources.Identification].GroupsList[commonResourceManager.GetString("LocationB")].Fields["Unit model"].Value;
            MeasurementWindowInfo.PlugSpecificFields["B_A_SERIAL_NUMBER"].Value = MeasurementData[Common.Properties.Resources.Identification].GroupsList[commonResourceManager.GetString("LocationB")].Fields["Unit Serial Number"].Value;
            foreach (var measure in TestFile.Measurements)
            {
                if (measure.MeasurementResultData != null && measure.MeasurementResultData["Measurement Details Table"] != null)
                {
                    foreach (DataRow drow in measure.MeasurementResultData["Measurement Details Table"].Rows)
                    {
                        drow[Resource.EventTable_DirectionColumn] = Direction;
                    }
                }
            }
            // Raises the project-properties-modified notification with this measurement as sender.
            otdrProperties.OnProjectPropertiesModified(this, null);
        }

        /// <summary>
        /// Applies span start or end inclusion. When thresholds come from the file, the field
        /// caption picks the flag; its value is parsed from text, so an unparsable value becomes
        /// false, and it is written to the trace, a temporary TraceMeasurements wrapper and
        /// MeasurementSpanStart or MeasurementSpanEnd. Otherwise the application-wide flags are
        /// applied to the wrapper only.
        /// </summary>
        private void UpdateSpans(Field field)
        {
            if (MeasurementReaderObject is SinglePulseTrace)
            {
                var trace = MeasurementReaderObject as SinglePulseTrace;

                var maTemp = new TraceMeasurements(trace);

                if (otdrProperties.UseCalculationThresholdsFromFile)
                {
                    if (field.Caption == "SpanStart")
                    {
                        bool updateSpanStart;
                        bool.TryParse(field.Value.ToString(), out updateSpanStart);
                        trace.IncludeSpanStart = updateSpanStart;
                        maTemp.IncludeSpanStart = updateSpanStart;
                        MeasurementSpanStart = updateSpanStart;

                        // The file is marked modified when it brought its own thresholds
                        // (InitialBasicThreshold set) or when the option to save thresholds into
                        // files is on.
                        if (InitialBasicThreshold == null)
                        {
                            if (otdrProperties.SaveEventAndThresholdsInFile)
                            {
                                TestFile.IsModified = true;
                            }
                        }
                        else
                        {
                            TestFile.IsModified = true;
                        }
                    }
                    else if (field.Caption == "SpanEnd")
                    {
                        bool updateSpanEnd;
                        bool.TryParse(field.Value.ToString(), out updateSpanEnd);
                        trace.IncludeSpanEnd = updateSpanEnd;
                        maTemp.IncludeSpanEnd = updateSpanEnd;
                        MeasurementSpanEnd = updateSpanEnd;

                        if (InitialBasicThreshold == null)
                        {
                            if (otdrProperties.SaveEventAndThresholdsInFile)
                            {
                                TestFile.IsModified = true;
                            }
                        }
                        else
                        {
                            TestFile.IsModified = true;
                        }
                    }
                }
                else
                {
                    maTemp.IncludeSpanEnd = otdrProperties.IncludeSpanEndValues;
                    maTemp.IncludeSpanStart = otdrProperties.IncludeSpanStartValues;

                    if (otdrProperties.SaveEventAndThresholdsInFile)
                    {
                        TestFile.IsModified = true;
                    }
                }
                // Span inclusion changes span length, loss and ORL, so the bidirectional average,
                // summary, tables and markers are all rebuilt here.
                ReBuildAverageTrace();
                BuildSummaryInformation((Trace)MeasurementReaderObject, string.Empty);
                BuildEventTable((Trace)MeasurementReaderObject);
                otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo((SinglePulseTrace)MeasurementReaderObject);
                BuildMarkerSummaryInformation(this, otdrMarkerSummaryInfo, string.Empty, (SinglePulseTrace)MeasurementReaderObject);
                OtdrBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this);

            }
            // Runs even when the trace is not a SinglePulseTrace, refreshing the window span
            // columns from the current groups.
            FillMeasurementData();
            UpdateSpanLength();
            UpdateSpanOrl();
            UpdateSpanLoss();
            UpdateMeasurementStatus();
        }

        /// <summary>
        /// Moves one marker after a UI edit. Only the names A, a, B and b with a double value are
        /// handled; the position is converted from the application distance unit to metres before
        /// the static setter stores it on the trace.
        /// </summary>
        private void UpdateMarkers(Field field)
        {
            if (field.Name == "A" || field.Name == "a" || field.Name == "B" || field.Name == "b")
            {
                if (field.Value is double)
                {
                    var trace = (SinglePulseTrace)MeasurementReaderObject;
                    double position = OtdrBaseFileProcessing.TransformValueToMeters((double)field.Value, ServiceRepository.ApplicationSetting.DistanceUnit);
                    
                    if(field.Name == "A")
                    {
                        OtdrMarkerSummaryInfo.SetMarkerAValue(position, trace);
                    }
                    else if(field.Name == "a")
                    {
                        OtdrMarkerSummaryInfo.SetSubMarkerAValue(position, trace);
                    }
                    else if(field.Name == "B")
                    {
                        OtdrMarkerSummaryInfo.SetMarkerBValue(position, trace);
                    }
                    else if(field.Name == "b")
                    {
                        OtdrMarkerSummaryInfo.SetSubMarkerBValue(position, trace);
                    }

                    

                    // A fresh marker summary is built only for OTDR file types; otherwise the
                    // existing instance is reused for the rebuild.
                    if (TestFile.FileType == "OTDR")
                    {
                        otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo(trace);
                    }

                    BuildMarkerSummaryInformation(this, otdrMarkerSummaryInfo, "", trace);
                    FillMeasurementData();
                }
            }
        }

        /// <summary>
        /// Returns true when the field was a test setting and has been fully handled, which stops
        /// UpdateMeasurements. IOR and helix factor recalculate positions themselves and return at
        /// once. For the threshold-type settings a reanalysis runs only when the update reported
        /// one is needed; if not, false is returned and the caller goes on to the identification
        /// update.
        /// </summary>
        private bool UpdateTestSetting(Field field)
        {
            bool updateMeasurements = false;
            switch (field.Name)
            {
                case "IOR":
                    UpdateIor(field);
                    UpdateMeasurementWindowInfo();

                    return true;
                case "Backscatter":
                    updateMeasurements = UpdateBackScatter(field);
                    break;
                case "HelixFactor":
                    UpdateHelixFactor(field);
                    UpdateMeasurementWindowInfo();
                    return true;
                case "Splice loss threshold":
                    updateMeasurements = UpdateSpliceLossThreshold(field);
                    break;
                case "Reflectance threshold":
                    updateMeasurements = UpdateReflectanceThreshold(field);
                    break;
                case "SplitterDetectionThreshold":
                    updateMeasurements = UpdateSplitterDetectionThresholds(field);
                    break;
                case "Splitter Detection Threshold Value":
                    updateMeasurements = UpdateSplitterDetectionThresholdsValue(field);
                    break;
                case "RevertFileTestSettings":
                    UpdateTestSettingsToFileTestSettings();
                    return true;
                case "RevertFactorySettings":
                    UpdateTestSettingsToDefaultValues();
                    return true;
                default:
                    return false;
            }

            if (!updateMeasurements)
            {
                return false;
            }

            // resetSpanEnd is false, so the analysis keeps the current span end.
            ReAnalyzeTrace(measurementReaderObject, false);
            UpdateMeasurementInformationAfterTestSettingFieldModified();
            UpdateMeasurementWindowInfo();

            return true;

        }

        private void UpdateMeasurementWindowInfo()
        {
            UpdateMeasurementStatus();
            UpdateMeasurementWindowPlugSpecificFields();
        }

        private void UpdateJobFileDetailsStatus()
        {
            if (JobFileDetails!=null)
            {
                JobFileDetails.Verdict = Status;
            }
            
        }

        /// <summary>
        /// Rewrites the span length, loss and ORL columns with their verdicts, and the event count
        /// for this direction, from the current summary group; call it after the summary is
        /// rebuilt.
        /// </summary>
        private void UpdateMeasurementWindowPlugSpecificFields()
        {
            MeasurementWindowInfo.PlugSpecificFields["Span_Length"].Value = GetSpanLengthValue();
            MeasurementWindowInfo.PlugSpecificFields["Span_Length"].SetVerdict(GetSpanLengthVerdict());
            MeasurementWindowInfo.PlugSpecificFields["Span_Loss"].Value = GetSpanLossValue();
            MeasurementWindowInfo.PlugSpecificFields["Span_Loss"].SetVerdict(GetSpanLossVerdict());
            MeasurementWindowInfo.PlugSpecificFields["Span_ORL"].Value = GetSpanOrlValue();
            MeasurementWindowInfo.PlugSpecificFields["Span_ORL"].SetVerdict(GetSpanOrlVerdict());
            MeasurementWindowInfo.PlugSpecificFields["Events_Count"].Value = OtdrBaseFileProcessing.GetEventCountForMeasurement(this, Direction).ToString();
            OtdrBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this);
            
        }

        /// <summary>
        /// Appends the report distance unit only when the display text parses to a finite number,
        /// e.g. "12.345" becomes "12.345 km" with kilometres selected; placeholder text is returned
        /// unchanged. The suffix uses the report settings' unit, while threshold conversions use
        /// the application setting.
        /// </summary>
        private string GetSpanLengthValue()
        {
            string value;
            double spanLengthValue;
            string spanLength = MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
            if (double.TryParse(spanLength, out spanLengthValue) && !double.IsNaN(spanLengthValue) && !double.IsInfinity(spanLengthValue))
            {
                value = spanLength + " " + ServiceRepository.ReportSettings.DistanceUnit.ToString();
            }
            else
            {
                value = spanLength;
            }
            return value;
        }

        private Verdict GetSpanLengthVerdict()
        {
            return MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Verdict;
        }

        /// <summary>
        /// Same rule as span length, with a fixed " dB" suffix.
        /// </summary>
        private string GetSpanLossValue()
        {
            string value;
            double spanLossValue;
            string spanLossToString = MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].DisplayValue;
            if (double.TryParse(spanLossToString, out spanLossValue) && !double.IsNaN(spanLossValue) && !double.IsInfinity(spanLossValue))
            {
                value = spanLossToString + " dB";
            }
            else
            {
                value = spanLossToString;
            }
            return value;
        }

        private Verdict GetSpanLossVerdict()
        {
            return MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Verdict;
        }

        /// <summary>
        /// ORL uses a different test: the suffix is skipped only when the text contains "---", so
        /// any other non-numeric text still gets " dB".
        /// </summary>
        private string GetSpanOrlValue()
        {
            string value;
            string spanOrl = MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue;
            if (!spanOrl.Contains(("---")))
                value = (spanOrl + " dB");
            else
                value = (spanOrl);

            return value;
        }

        private Verdict GetSpanOrlVerdict()
        {
            return MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].Verdict;
        }

        private void UpdateSpanLength()
        {
            MeasurementWindowInfo.PlugSpecificFields["Span_Length"].Value = GetSpanLengthValue();
            MeasurementWindowInfo.PlugSpecificFields["Span_Length"].SetVerdict(GetSpanLengthVerdict());
        }

        /// <summary>
        /// Second edit entry point, for fiber size and end-of-fiber threshold, where updateSetting
        /// chooses whether defaults are reset. Fiber size applies only to OTDR files and triggers a
        /// reanalysis only when the fiber characteristics were reset. For end-of-fiber,
        /// updateSetting is also passed as resetSpanEnd, so a reset lets the analysis place a new
        /// span end. Other field names only refresh status and identifiers.
        /// </summary>
        public void UpdateMeasurements(Field field, bool updateSetting)
        {
            var trace = (SinglePulseTrace)MeasurementReaderObject;
            switch (field.Name)
            {              
                case "FiberSize":
                {
                    if (TestFile.FileType == "OTDR")
                    {
                        TestFile.IsModified = true;
                        if (UpdateFiberSizeToTrace(trace, field.Value.ToString(), updateSetting))
                        {
                            ReAnalyzeTrace(trace, false);
                        }
                        UpdateMeasurementInformationAfterTestSettingFieldModified();
                        BuildMeasurementWindowInfo(trace);
                        OtdrBaseFileProcessing.BuildEventCountColumnForMeasurementWindow(this);
                        OtdrBaseFileProcessing.BuildOtherColumnsForMeasurementWindow(this);
                        OtdrBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this);
                    }
                }
                    break;
                case "End-of-fiber threshold":
                    TestFile.IsModified = true;
                    if (UpdateEndOfFiberThreshold(field, updateSetting))
                    {
                        ReAnalyzeTrace(trace, updateSetting);
                        UpdateMeasurementInformationAfterTestSettingFieldModified();
                    }
                    UpdateMeasurementWindowPlugSpecificFields();
                    break;
            }
            // Every call clears the thresholds-from-file flag, even for field names the switch
            // ignores.
            var otdrFile = TestFile as OtdrFile;
            if (otdrFile != null)
            {
                otdrFile.IsThresholdsFromFileModified = false;
            }
            UpdateMeasurementStatus();
            UpdateMatchingIdentifiers();
        }

        /// <summary>
        /// Order matters: the measurement verdict is computed first, then the file verdict, and
        /// only then is Status copied to the job.
        /// </summary>
        private void UpdateMeasurementStatus()
        {
            MeasurementStatus.FindMeasurementStatus(this);
            MeasurementStatus.SetStatusOfFile(TestFile);
            UpdateJobFileDetailsStatus();
        }

        /// <summary>
        /// Applies marker positions from the trace view. With updateMarkerSummary true only markers
        /// flagged as changed are written; otherwise all four are written in the order sub-marker
        /// a, A, B, sub-marker b. Positions are used as given, without the unit conversion
        /// UpdateMarkers applies.
        /// </summary>
        public void UpdateMeasurementsForMarkers(MarkerPositions markersPositions, bool updateMarkerSummary)
        {
            var trace = (SinglePulseTrace)MeasurementReaderObject;
            if (updateMarkerSummary)
            {
                if (markersPositions.SubMarkerAChanged)
                {
                    OtdrMarkerSummaryInfo.SetSubMarkerAValue(markersPositions.SubMarkerAPosition, trace);
                }
                if (markersPositions.MarkerAChanged)
                {
                    OtdrMarkerSummaryInfo.SetMarkerAValue(markersPositions.MarkerAPosition, trace);
                }
                if (markersPositions.MarkerBChanged)
                {
                    OtdrMarkerSummaryInfo.SetMarkerBValue(markersPositions.MarkerBPosition, trace);
                }
                if (markersPositions.SubMarkerBChanged)
                {
                    OtdrMarkerSummaryInfo.SetSubMarkerBValue(markersPositions.SubMarkerBPosition, trace);
                }

            }
            else
            {
                OtdrMarkerSummaryInfo.SetSubMarkerAValue(markersPositions.SubMarkerAPosition, trace);
                OtdrMarkerSummaryInfo.SetMarkerAValue(markersPositions.MarkerAPosition, trace);
                OtdrMarkerSummaryInfo.SetMarkerBValue(markersPositions.MarkerBPosition, trace);
                OtdrMarkerSummaryInfo.SetSubMarkerBValue(markersPositions.SubMarkerBPosition, trace);
            }
            BuildMarkerSummaryInformation();
        }

        /// <summary>
        /// Rebuilds the marker groups from the trace, creating the marker info with the extra true
        /// argument that only this path passes, then republishes MeasurementData and recomputes the
        /// measurement verdict without touching the file or job status.
        /// </summary>
        public void BuildMarkerSummaryInformation()
        {
            if (MeasurementReaderObject is SinglePulseTrace)
            {
                var trace = (SinglePulseTrace)MeasurementReaderObject;
                otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo(trace, true);
                BuildMarkerSummaryInformation(this, otdrMarkerSummaryInfo, "", trace);
            }
            else
            {
                BuildMarkerSummaryInformation(this, otdrMarkerSummaryInfo, "", null);
            }
            FillMeasurementData();
            MeasurementStatus.FindMeasurementStatus(this);
        }

        /// <summary>
        /// Common rebuild after a test setting changes: thresholds, summary, markers and comments,
        /// then publishing, then tables. Tables come last because BuildEventTable reads the
        /// threshold collections refreshed in the first step.
        /// </summary>
        private void UpdateMeasurementInformationAfterTestSettingFieldModified()
        {
            BuildThresholdInformation((Measure)MeasurementReaderObject, false);
            BuildSummaryInformation((Trace)MeasurementReaderObject, string.Empty);
            if (MeasurementReaderObject is SinglePulseTrace)
            {
                otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo((SinglePulseTrace)MeasurementReaderObject);
                BuildMarkerSummaryInformation(this, otdrMarkerSummaryInfo, string.Empty, (SinglePulseTrace)MeasurementReaderObject);
                // ReAnalyzeTrace can clear the trace comment, so the displayed comment is re-read
                // from the trace here.
                UpdateCommentInformation();
            }
            FillMeasurementData();
            BuildEventTable((Trace)MeasurementReaderObject);
        }

        /// <summary>
        /// Writes only when the identification groups are built and non-empty, so it does nothing
        /// before the first build.
        /// </summary>
        private void UpdateCommentInformation()
        {
            if (MeasurementReaderObject is SinglePulseTrace && identificationGroups != null && identificationGroups.GroupsList.Count > 0)
            {
                identificationGroups.GroupsList[commonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].Value =
                MeasurementIdentificationInformation.GetComment(MeasurementReaderObject as SinglePulseTrace);
            }

        }

        private void UpdateSpanOrl()
        {
            MeasurementWindowInfo.PlugSpecificFields["Span_ORL"].Value = GetSpanOrlValue();
            MeasurementWindowInfo.PlugSpecificFields["Span_ORL"].SetVerdict(GetSpanOrlVerdict());
        }

        private void UpdateSpanLoss()
        {
            MeasurementWindowInfo.PlugSpecificFields["Span_Loss"].Value = GetSpanLossValue();
            MeasurementWindowInfo.PlugSpecificFields["Span_Loss"].SetVerdict(GetSpanLossVerdict());
        }

        /// <summary>
        /// Shows the file's last write time from disk, formatted for the file window with the
        /// current time settings.
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            var timeFormat = OtdrBaseFileProcessing.GetTime(File.GetLastWriteTime(TestFile.FileName), TestFile.FileType, "FILEWINDOW");
            TestFile.FileWindowInfo.DateModified.Value = timeFormat.ToString();
        }

        /// <summary>
        /// Falls back to the current time when the trace is not a SinglePulseTrace.
        /// </summary>
        private void UpdateMeasurementWindowInfo(Measure trace)
        {
            DateTime acqDateTime = DateTime.Now;
            var singlePulseTrace = trace as SinglePulseTrace;
            if (singlePulseTrace != null)
            {
                acqDateTime = singlePulseTrace.Date;
            }
            MeasurementWindowInfo.TestDateTime.Value = OtdrBaseFileProcessing.GetTime(acqDateTime, TestFile.FileType, "MEASUREMENTWINDOW").ToString();
            UpdateSpanLength();
        }

        #endregion

        #region Other Properties

        public string DisplayType { get; set; }

        public DateTime AcquisitionDateTime { get; set; }

        #endregion

        #region Support Methods

        /// <summary>
        /// Builds the identification sub-groups in the order general, location A, location B,
        /// additional information, custom identifiers, into the cache that FillMeasurementData
        /// publishes.
        /// </summary>
        private void BuildIdentificationInformation(Measure trace)
        {
            var subGroupCollection = new GroupCollection();

            subGroupCollection.Add(MeasurementIdentificationInformation.BuildGeneralInformation(trace, this));
            subGroupCollection.Add(MeasurementIdentificationInformation.BuildLocationAGroup(trace, this));
            subGroupCollection.Add(MeasurementIdentificationInformation.BuildLocationBGroup(trace, this));
            subGroupCollection.Add(MeasurementIdentificationInformation.BuildAdditionalInformation(trace, this));
            subGroupCollection.Add(MeasurementIdentificationInformation.BuildCustomIdentifiersInformation(trace, this));
            GroupCollection identificationGroup = subGroupCollection;
            identificationGroups = new Groups(Common.Properties.Resources.Identification, identificationGroup);
        }

        /// <summary>
        /// Returns null for anything that is not a SinglePulseTrace.
        /// </summary>
        private SinglePulseTrace SetOtdrAnalysisObject(Measure trace)
        {
            return trace as SinglePulseTrace;

        }

        /// <summary>
        /// Builds the summary groups in a fixed order: results, test parameters, test settings,
        /// additional fields. The test-setting group therefore sits at index 2, which the setting
        /// update methods address directly. With "DISTANCEUNIT" the current index-2 group is
        /// reused, so MeasurementData must already hold a summary.
        /// </summary>
        private void BuildSummaryInformation(Measure trace, string distanceUnit)
        {
            var subGroupCollection = new GroupCollection();
            subGroupCollection.Add(MeasurementSummaryInformation.BuildTestResultGroup(this, trace, spanOrlThresholdItemCollection,
                spanLossThresholdItemCollection, spanLengthThresholdItemCollection));
            subGroupCollection.Add(MeasurementSummaryInformation.BuildTestParameterGroup(trace, this));
            GroupCollection summaryGroup = subGroupCollection;

            summaryGroup.Add(distanceUnit == "DISTANCEUNIT" ? MeasurementData[Resource.Summary].GroupsList[2] : MeasurementSummaryInformation.BuildTestSettingGroup(trace, this));
            summaryGroup.Add(MeasurementSummaryInformation.BuildAdditionalFieldsGroup(trace));

            summaryGroups = new Groups(Resource.Summary, summaryGroup);
        }

        /// <summary>
        /// Creates the measurement-window row from MeasurementData, so identification and summary
        /// must already be published. The type reads "OTDR-CWDM", "OTDR-DWDM" or "OTDR-" plus the
        /// wavelength-and-fiber text. An existing measurement ID is kept, while a first build takes
        /// the file's current measurement count. It also re-derives Direction and registers the
        /// filter views.
        /// </summary>
        private void BuildMeasurementWindowInfo(Measure trace)
        {
            DateTime acqDateTime = DateTime.Now;
            var singlePulseTrace = trace as SinglePulseTrace;
            if (singlePulseTrace != null)
            {
                acqDateTime = singlePulseTrace.Date;
            }
            Field status = new Field("Status", Common.Properties.Resources.Status, "StatusPass");
            string type = "OTDR-";
            if (IsCwdmMeasure)
            {
                type += "CWDM";
            }
            else if (IsDwdmMeasure)
            {
                type += "DWDM";
            }
            else
            {
                type += MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["WavelengthAndFiberCode"].DisplayValue;
            }
            Field typeOfMeasurementWindowInfo = new Field("Type", Common.Properties.Resources.Type, type);
            BuildMeasurementDirection();
            Field direction = new Field("Direction", Common.Properties.Resources.Direction, Utilities.GetDirectionString(Direction));
            Field fileName = new Field("FullFileName", "FullFileName", TestFile.FileName);
            Field measurementId = new Field("MeasurementID", "MeasurementID", MeasurementWindowInfo != null ? MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);
            Field testDateTime = new Field("TestDateTime", Common.Properties.Resources.TestDateTime, OtdrBaseFileProcessing.GetTime(acqDateTime, TestFile.FileType, "MEASUREMENTWINDOW").ToString());
            MeasurementWindowInfo = new MeasurementWindowInfo(status, typeOfMeasurementWindowInfo, direction, fileName, BuildMeasurementWindowPlugSpecificFieldsColumns(), measurementId, testDateTime, BuildMeasurementWindowMeasurementIdFieldsColumns());
            AddFilterInfo();

        }

        /// <summary>
        /// Same rule as the constructor: for a Bidir file the direction comes from the trace's
        /// LocationsDirection, and other files impose their own direction.
        /// </summary>
        private void BuildMeasurementDirection()
        {
            if (TestFile.Direction == MeasurementDirection.Bidir || TestFile.Direction == MeasurementDirection.Bidir)
            {
                var singlePulseTrace = measurementReaderObject;
                if (singlePulseTrace.FiberInformation.LocationsDirection == LocationsDirection.AToB)
                {
                    Direction = MeasurementDirection.AB;
                }
                else if (singlePulseTrace.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                {
                    Direction = MeasurementDirection.BA;
                }
            }
            else
            {
                Direction = TestFile.Direction;
            }
        }

        /// <summary>
        /// Job ID, customer and company come from the general identification group; the identifiers
        /// text comes from Utilities.GetIdentifiers.
        /// </summary>
        private FieldCollection BuildMeasurementWindowMeasurementIdFieldsColumns()
        {
            var measurementIdFields = new FieldCollection();
            measurementIdFields.Add(new Field("Identifiers", Common.Properties.Resources.Identifiers, Utilities.GetIdentifiers(this)));
            measurementIdFields.Add(new Field("Job ID", Common.Properties.Resources.JobID, MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Job ID"].Value));
            measurementIdFields.Add(new Field("Customer", Common.Properties.Resources.Customer, MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Customer"].Value));
            measurementIdFields.Add(new Field("Company", Common.Properties.Resources.Company, MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Company"].Value));


            return measurementIdFields;
        }

        /// <summary>
        /// OTDR-specific columns. The three span columns carry verdicts shown in the window, and
        /// their keys must match the ones UpdateMeasurementWindowPlugSpecificFields and the
        /// UpdateSpan* methods write to later.
        /// </summary>
        private FieldCollection BuildMeasurementWindowPlugSpecificFieldsColumns()
        {
            var measurementFields = new FieldCollection();
            measurementFields.Add(new Field("DWDMChannelName", Common.Properties.Resources.DWDMChannelName, DwdmChannelName));
            measurementFields.Add(new Field("A_B_MODEL", Common.Properties.Resources.A_B_MODEL, MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit model"].Value));
            measurementFields.Add(new Field("A_B_SERIAL_NUMBER", Common.Properties.Resources.A_B_SERIAL_NUMBER, MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value));
            measurementFields.Add(new Field("B_A_MODEL", Common.Properties.Resources.B_A_MODEL, MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB].Fields["Unit model"].Value));
            measurementFields.Add(new Field("B_A_SERIAL_NUMBER", Common.Properties.Resources.B_A_SERIAL_NUMBER, MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB].Fields["Unit Serial Number"].Value));
            measurementFields.Add(new Field("Locations", Common.Properties.Resources.Locations, OtdrBaseFileProcessing.GetLocations(this)));
            measurementFields.Add(new Field("Operators", Common.Properties.Resources.Operators, OtdrOlmMeasurementIdentificationInformation.GetOperators(this)));
            var spanLengthField = new Field("Span_Length", Common.Properties.Resources.Span_Length, GetSpanLengthValue());
            spanLengthField.SetVerdict(GetSpanLengthVerdict());
            spanLengthField.ShowVerditInMeasurementWindow = true;
            measurementFields.Add(spanLengthField);
            var spanLossField = new Field("Span_Loss", Common.Properties.Resources.Span_Loss, GetSpanLossValue());
            spanLossField.SetVerdict(GetSpanLossVerdict());
            spanLossField.ShowVerditInMeasurementWindow = true;
            measurementFields.Add(spanLossField);
            var spanOrlField = new Field("Span_ORL", Common.Properties.Resources.Span_ORL, GetSpanOrlValue());
            spanOrlField.SetVerdict(GetSpanOrlVerdict());
            spanOrlField.ShowVerditInMeasurementWindow = true;
            measurementFields.Add(spanOrlField);
            return measurementFields;
        }

        /// <summary>
        /// Each list is filled only while empty, so repeated builds do not add columns twice.
        /// </summary>
        private void InitFilterString()
        {
            if (otdrFilterString.Count == 0)
            {
                InitOtdrFilterString();
            }
            if(locationFilterString.Count==0)
            {
                InitLocationFilterString();
            }
            if(instrumentFilterString.Count==0)
            {
                InitInstrumentFilterString();
            }
            if(operatorsFilterString.Count==0)
            {
                InitOperatorsFilterString();
            }
            if(jobFilterString.Count==0)
            {
                InitJobFilterString();
            }
            
        }

        /// <summary>
        /// Column captions offered by the OTDR filter view, including min and max splice loss,
        /// connector loss and connector reflectance.
        /// </summary>
        private void InitOtdrFilterString()
        {
            otdrFilterString.Add(Common.Properties.Resources.Status);
            otdrFilterString.Add(Common.Properties.Resources.Identifiers);
            otdrFilterString.Add(Common.Properties.Resources.Type);
            otdrFilterString.Add(Common.Properties.Resources.DWDMChannelName);
            otdrFilterString.Add(Common.Properties.Resources.Direction);
            otdrFilterString.Add(Resource.A_B_Location);
            otdrFilterString.Add(Resource.B_A_Location);
            otdrFilterString.Add(Common.Properties.Resources.TestDateTime);
            otdrFilterString.Add(Common.Properties.Resources.Span_Length);
            otdrFilterString.Add(Common.Properties.Resources.Span_Loss);
            otdrFilterString.Add(Common.Properties.Resources.Span_ORL);
            otdrFilterString.Add(Common.Properties.Resources.Events_Count);
            otdrFilterString.Add(Common.Properties.Resources.FileName);

            otdrFilterString.Add(Common.Properties.Resources.MinSpliceLoss);
            otdrFilterString.Add(Common.Properties.Resources.MaxSpliceLoss);

            otdrFilterString.Add(Common.Properties.Resources.MinConnectorLoss);
            otdrFilterString.Add(Common.Properties.Resources.MaxConnectorLoss);

            otdrFilterString.Add(Common.Properties.Resources.MinConnectorReflectance);
            otdrFilterString.Add(Common.Properties.Resources.MaxConnectorReflectance);
        }

        private void InitLocationFilterString()
        {
            locationFilterString.Add(Common.Properties.Resources.Status);
            locationFilterString.Add(Common.Properties.Resources.Identifiers);
            locationFilterString.Add(Common.Properties.Resources.Type);
            locationFilterString.Add(Common.Properties.Resources.Locations);
            locationFilterString.Add(Common.Properties.Resources.TestDateTime);
        }

        private void InitOperatorsFilterString()
        {
            operatorsFilterString.Add(Common.Properties.Resources.Status);
            operatorsFilterString.Add(Common.Properties.Resources.Identifiers);
            operatorsFilterString.Add(Common.Properties.Resources.Type);
            operatorsFilterString.Add(Common.Properties.Resources.Operators);
            operatorsFilterString.Add(Common.Properties.Resources.TestDateTime);

        }

        private void InitJobFilterString()
        {
            jobFilterString.Add(Common.Properties.Resources.Status);
            jobFilterString.Add(Common.Properties.Resources.JobID);
            jobFilterString.Add(Common.Properties.Resources.Customer);
            jobFilterString.Add(Common.Properties.Resources.Company);
            jobFilterString.Add(Common.Properties.Resources.Type);
            jobFilterString.Add(Common.Properties.Resources.TestDateTime);
        }

        private void InitInstrumentFilterString()
        {
            instrumentFilterString.Add(Common.Properties.Resources.Status);
            instrumentFilterString.Add(Common.Properties.Resources.Identifiers);
            instrumentFilterString.Add(Common.Properties.Resources.Type);
            instrumentFilterString.Add(Common.Properties.Resources.A_B_MODEL);
            instrumentFilterString.Add(Common.Properties.Resources.A_B_SERIAL_NUMBER);
            instrumentFilterString.Add(Common.Properties.Resources.B_A_MODEL);
            instrumentFilterString.Add(Common.Properties.Resources.B_A_SERIAL_NUMBER);
            instrumentFilterString.Add(Common.Properties.Resources.TestDateTime);

        }

        /// <summary>
        /// Adds each view only once. The lists are stored by reference, so FilterInfo shows
        /// whatever InitFilterString put into them.
        /// </summary>
        private void AddFilterInfo()
        {
            if (!FilterInfo.ContainsKey("OTDR"))
            {
                FilterInfo.Add("OTDR", otdrFilterString);
            }
            if(!FilterInfo.ContainsKey(Resource.Measurement_Location))
            {
                FilterInfo.Add(Resource.Measurement_Location, locationFilterString);
            }
            if(!FilterInfo.ContainsKey(Resource.Measurement_Operators))
            {
                FilterInfo.Add(Resource.Measurement_Operators, operatorsFilterString);
            }
            if (!FilterInfo.ContainsKey(Resource.Measurement_Job))
            {
                FilterInfo.Add(Resource.Measurement_Job, jobFilterString);
            }
            if(!FilterInfo.ContainsKey(Resource.Measurement_Instruments))
            {
                FilterInfo.Add(Resource.Measurement_Instruments, instrumentFilterString);
            }
        }
        
        /// <summary>
        /// Recreates the result tables. The details table is built for any trace; the events,
        /// sub-events and sections tables only for a SinglePulseTrace, with column structures built
        /// from the single-item threshold collections, so FillFinalThresholdInformation must have
        /// run. FillMeasurementTable fills all three in one pass, and they are added after the
        /// details table.
        /// </summary>
        private void BuildEventTable(Measure trace)
        {
            if (MeasurementResultData.Count != 0)
            {
                MeasurementResultData.Clear();
            }

            measurementDetailsTable = new ResultDataTable("Measurement Details Table");
            MeasurementEventTableInformation.BuildMeasurementDetailsTableStructure(measurementDetailsTable);
            MeasurementEventTableInformation.FllMeasurementDetailsTable(this, measurementDetailsTable, trace);
            MeasurementResultData.Add(measurementDetailsTable);

            if (trace is SinglePulseTrace)
            {
                measurementEventsTable = new ResultDataTable("Measurement Events Table");
                MeasurementEventTableInformation.BuildMeasurementEventsTableStructure(measurementEventsTable,
                    connectorLossThresholdItemCollection, spliceLossThresholdItemCollection,
                    reflectanceThresholdItemCollection);

                measurementSubEventsTable = new ResultDataTable("Measurement Sub Events Table");
                MeasurementEventTableInformation.BuildMeasurementSubEventsTableStructure(measurementSubEventsTable,
                    connectorLossThresholdItemCollection, spliceLossThresholdItemCollection,
                    reflectanceThresholdItemCollection);

                measurementSectionsTable = new ResultDataTable("Measurement Sections Table");
                MeasurementEventTableInformation.BuildMeasurementSectionsTableStructure(measurementSectionsTable,
                    attenuationThresholdItemCollection, sectionLengthThresholdItemCollection);

                MeasurementEventTableInformation.FillMeasurementTable(trace, this, measurementEventsTable, measurementSubEventsTable,
                    measurementSectionsTable, biDirectionalEventTable, biDirectionalSectionTable);
                MeasurementResultData.Add(measurementEventsTable);
                MeasurementResultData.Add(measurementSubEventsTable);
                MeasurementResultData.Add(measurementSectionsTable);
            }

        }

        /// <summary>
        /// Builds the marker groups, marker measurements first, then manual measurements. With
        /// "DISTANCEUNIT" the existing manual-measurement group is reused from MeasurementData;
        /// otherwise it is recomputed from a new TraceMeasurements over the measurement's trace,
        /// which must be a SinglePulseTrace.
        /// </summary>
        private void BuildMarkerSummaryInformation(IMeasurement measurement, OtdrMarkerSummaryInfo otdrMarkerSummaryInfo, string distanceUnit, SinglePulseTrace singlePulseTrace)
        {
            var subGroupCollection = new GroupCollection();
            subGroupCollection.Add(MeasurementMarkerSummaryInformation.BuildMarkerMeasurementGroup(otdrMarkerSummaryInfo, singlePulseTrace));
            GroupCollection markerSummaryGroup = subGroupCollection;

            if (distanceUnit == "DISTANCEUNIT")
            {
                markerSummaryGroup.Add(MeasurementData[Resource.Markers].GroupsList[Resource.Manual_Measurement]);
            }
            else
            {
                var traceMeasurement = new TraceMeasurements((SinglePulseTrace)measurement.MeasurementReaderObject);
                markerSummaryGroup.Add(MeasurementMarkerSummaryInformation.BuildManualMeasurementGroup(traceMeasurement, otdrMarkerSummaryInfo));
            }

            markerSummaryGroups = new Groups(Resource.Markers, markerSummaryGroup);

        }

        private bool UpdateEndOfFiberThreshold(Field field, bool resetSpanEnd)
        {
            double oldFieldValue = 0;

            try
            {
                double.TryParse(MeasurementData[Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value.ToString(), out oldFieldValue);
                MeasurementData[Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value = field.Value;

                if (!(MeasurementReaderObject is SinglePulseTrace))
                {
                    return false;
                }
                UpdateEndOfFiberValue(Convert.ToDouble(field.Value));
                return ApplyReAnalyzeTraceForOtdr(field, resetSpanEnd);
            }
            catch (Exception)
            {
                MeasurementData[Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value = oldFieldValue;
                if (MeasurementReaderObject is SinglePulseTrace)
                {
                    UpdateEndOfFiberValue(oldFieldValue);
                }
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }

            return false;
        }

        /// <summary>
        /// WDM traces keep a separate end-of-fiber threshold, so CWDM or DWDM writes EndOfFiberWDM
        /// and all others write EndOfFiber.
        /// </summary>
        private void UpdateEndOfFiberValue(double fieldValue)
        {
            var trace = (SinglePulseTrace)MeasurementReaderObject;
            if (IsCwdmMeasure || IsDwdmMeasure)
            {
                trace.EventDetectionThresholds.EndOfFiberWDM = fieldValue;
            }
            else
            {
                trace.EventDetectionThresholds.EndOfFiber = fieldValue;
            }
        }

        /// <summary>
        /// The threshold value is parsed from display text, so unparsable text becomes 0. Unlike
        /// the other setters, there is no rollback and the summary group is not changed.
        /// </summary>
        private bool UpdateSplitterDetectionThresholdsValue(Field field)
        {
            double fieldValue;
            double.TryParse(field.DisplayValue, out fieldValue);
            var singlePulseTrace = MeasurementReaderObject as SinglePulseTrace;
            if (singlePulseTrace == null)
            {
                return false;
            }
            singlePulseTrace.EventDetectionThresholds.SplitterDetectionThreshold = fieldValue;
            return ApplyReAnalyzeTraceForOtdr(field, false);
        }

        /// <summary>
        /// Parsed from display text, so only text that Boolean.TryParse accepts as true turns
        /// detection on; anything else sets false.
        /// </summary>
        private bool UpdateSplitterDetectionThresholds(Field field)
        {
            Boolean fieldValue;
            Boolean.TryParse(field.DisplayValue, out fieldValue);
            var singlePulseTrace = MeasurementReaderObject as SinglePulseTrace;
            if (singlePulseTrace == null)
            {
                return false;
            }
            singlePulseTrace.EventDetectionThresholds.SplitterDetection = fieldValue;
            return ApplyReAnalyzeTraceForOtdr(field, false);
        }

        /// <summary>
        /// Same write-then-rollback pattern as the end-of-fiber update, for the reflectance
        /// detection threshold. When the trace is not a SinglePulseTrace the display value still
        /// changes, but false is returned.
        /// </summary>
        private bool UpdateReflectanceThreshold(Field field)
        {
            double oldFieldValue = 0;

            try
            {
                double.TryParse(MeasurementData[Resource.Summary].GroupsList[2].Fields["Reflectance threshold"].Value.ToString(), out oldFieldValue);
            MeasurementData[Resource.Summary].GroupsList[2].Fields["Reflectance threshold"].Value = field.Value;

            if (MeasurementReaderObject is SinglePulseTrace singlePulseTrace)
            {
                singlePulseTrace.EventDetectionThresholds.Reflectance = Convert.ToDouble(field.Value);
                return ApplyReAnalyzeTraceForOtdr(field, false);
            }
        }
        catch (Exception)
        {
            MeasurementData[Resource.Summary].GroupsList[2].Fields["Reflectance threshold"].Value = oldFieldValue;
                if (MeasurementReaderObject is SinglePulseTrace singlePulseTrace)
                {
                    singlePulseTrace.EventDetectionThresholds.Reflectance = oldFieldValue;
                }
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
            return false;
        }

        /// <summary>
        /// Same write-then-rollback pattern for the splice-loss detection threshold.
        /// </summary>
        private bool UpdateSpliceLossThreshold(Field field)
        {
            double oldFieldValue = 0;

            try
            {
                double.TryParse(MeasurementData[Resource.Summary].GroupsList[2].Fields["Splice loss threshold"].Value.ToString(), out oldFieldValue);
                MeasurementData[Resource.Summary].GroupsList[2].Fields["Splice loss threshold"].Value = field.Value;

                if (MeasurementReaderObject is SinglePulseTrace singlePulseTrace)
                {
                    singlePulseTrace.EventDetectionThresholds.SpliceLoss = Convert.ToDouble(field.Value);
                    return ApplyReAnalyzeTraceForOtdr(field, false);
                }
            }
            catch (Exception)
            {
                MeasurementData[Resource.Summary].GroupsList[2].Fields["Splice loss threshold"].Value = oldFieldValue;
                if (MeasurementReaderObject is SinglePulseTrace trace)
                {
                    trace.EventDetectionThresholds.SpliceLoss = oldFieldValue;
                }
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
            return false;
        }

        /// <summary>
        /// Same pattern for backscatter, which lives on the first fiber-characteristics entry as
        /// Rbs.
        /// </summary>
        private bool UpdateBackScatter(Field field)
        {
            double oldFieldValue = 0;
            try
            {
                double.TryParse(MeasurementData[Resource.Summary].GroupsList[2].Fields["Backscatter"].Value.ToString(), out oldFieldValue);
                MeasurementData[Resource.Summary].GroupsList[2].Fields["Backscatter"].Value = field.Value;

                if (MeasurementReaderObject is SinglePulseTrace singlePulseTrace)
                {
                    singlePulseTrace.PhysicalFiberCharacteristics[0].Rbs = Convert.ToDouble(field.Value);
                    return ApplyReAnalyzeTraceForOtdr(field, false);
                }
            }
            catch (Exception)
            {
                MeasurementData[Resource.Summary].GroupsList[2].Fields["Backscatter"].Value = oldFieldValue;
                if (MeasurementReaderObject is SinglePulseTrace singlePulseTrace)
                {
                    singlePulseTrace.PhysicalFiberCharacteristics[0].Rbs = oldFieldValue;
                }
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
            return false;
        }

        /// <summary>
        /// Tells callers whether a setting needs event reanalysis. IOR and helix factor are handled
        /// here by recalculating positions, and false is returned; every other field name returns
        /// true and leaves the reanalysis to the caller.
        /// </summary>
        private bool ApplyReAnalyzeTraceForOtdr(Field field, bool resetSpanEnd)
        {
            var result = false;
            var ma = new TraceMeasurements();
            if (field.Name == "IOR" || field.Name == "HelixFactor")
            {
                Trace trace = (SinglePulseTrace)MeasurementReaderObject;
                ma.Trace = (SinglePulseTrace)trace;
                ((SinglePulseTrace)ma.Trace).RecalculatePositions();
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Re-runs event analysis on the trace in place. The span inclusion flags are saved first
        /// and written back at the end, so the user's choices survive the analysis. Positions are
        /// recalculated first so events use the current IOR and helix factor. The span start is
        /// always kept and the span end is kept unless resetSpanEnd is true; a null trace does
        /// nothing.
        /// </summary>
        private void ReAnalyzeTrace(SinglePulseTrace iSinglePulseTrace, bool resetSpanEnd)
        {
            if (iSinglePulseTrace == null)
            {
                return;
            }

            bool includeSpanStartValue = iSinglePulseTrace.IncludeSpanStart;
            bool includeSpanEndValue = iSinglePulseTrace.IncludeSpanEnd;

            Trace maTempData = iSinglePulseTrace;

            iSinglePulseTrace.RecalculatePositions();
            OtdrBaseFileProcessing.SetDefaultValuesToEventDetectionThresholds(iSinglePulseTrace);
            var eventAnalysis = new EventAnalysis();
            eventAnalysis.KeepSpanStart = true;
            eventAnalysis.KeepSpanEnd = !resetSpanEnd;
            eventAnalysis.Trace = maTempData;
            eventAnalysis.Analyse();
            SinglePulseTrace trace = (SinglePulseTrace)MeasurementReaderObject;
            // When the trace comment equals the analysis comment resource and
            // IsiOlmGeneratedSorFile holds for the file, the comment is cleared;
            // UpdateCommentInformation later shows the result.
            if (trace != null &&
                !String.IsNullOrEmpty(trace.Comment) &&
                trace.Comment.Equals(Resource.OtdrAnalysisComment) &&
                TestFile != null &&
                OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(TestFile))
            {
                ((Measure)trace).Comment = string.Empty;
            }

            // The field is reassigned to the same trace through the SinglePulseTrace cast before
            // the saved flags are restored.
            measurementReaderObject = SetOtdrAnalysisObject(trace);
            measurementReaderObject.IncludeSpanStart = includeSpanStartValue;
            measurementReaderObject.IncludeSpanEnd = includeSpanEndValue;
        }


        /// <summary>
        /// Write-then-rollback pattern for helix factor. On success positions are recalculated and
        /// derived data rebuilt at once, without event reanalysis and without a result for the
        /// caller.
        /// </summary>
        private void UpdateHelixFactor(Field field)
        {
            double oldFieldValue = 0;

            try
            {
                Double.TryParse(MeasurementData[Resource.Summary].GroupsList[2].Fields["HelixFactor"].Value.ToString(), out oldFieldValue);
                MeasurementData[Resource.Summary].GroupsList[2].Fields["HelixFactor"].Value = field.Value;

                if (MeasurementReaderObject is SinglePulseTrace trace)
                {
                    trace.PhysicalFiberCharacteristics[0].HelixFactor = Convert.ToDouble(field.Value);
                    UpdateMeasurementAfterHelixFactorOrIorChangeIfOtdr();
                }
            }
            catch (Exception)
            {
                MeasurementData[Resource.Summary].GroupsList[2].Fields["HelixFactor"].Value = oldFieldValue;
                if (MeasurementReaderObject is SinglePulseTrace trace)
                {
                    trace.PhysicalFiberCharacteristics[0].HelixFactor = oldFieldValue;
                }
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
        }

        /// <summary>
        /// Recalculates event positions through a TraceMeasurements wrapper over the current trace,
        /// then rebuilds summary, markers and tables.
        /// </summary>
        private void UpdateMeasurementAfterHelixFactorOrIorChangeIfOtdr()
        {
            SinglePulseTrace trace = (SinglePulseTrace) MeasurementReaderObject;
            var ma = new TraceMeasurements { Trace = trace };
            ((SinglePulseTrace)ma.Trace).RecalculatePositions();
            UpdateMeasurementInformationAfterTestSettingFieldModified();
        }

        /// <summary>
        /// Same pattern as the helix factor update, for the IOR value on the first
        /// fiber-characteristics entry.
        /// </summary>
        private void UpdateIor(Field field)
        {
            double oldFieldValue = 0;

            try
            {
                Double.TryParse(MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"].Value.ToString(), out oldFieldValue);
                MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"].Value = field.Value;

                if (MeasurementReaderObject is SinglePulseTrace trace)
                {
                    trace.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(field.Value);
                    UpdateMeasurementAfterHelixFactorOrIorChangeIfOtdr();
                }

            }
            catch (Exception)
            {
                MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"].Value = oldFieldValue;
                if (MeasurementReaderObject is SinglePulseTrace trace)
                {
                    trace.PhysicalFiberCharacteristics[0].Ior = oldFieldValue;
                }
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
        }
        #endregion

        #region Bi-directional Support

        /// <summary>
        /// The pairing getters below read straight from the trace's fiber and cable information.
        /// </summary>
        public string GetFiberId()
        {           
            return measurementReaderObject.FiberInformation.Id;
        }

        public string GetCableId()
        {
            return measurementReaderObject.CableInformation.Id;
        }

        public string GetCableManufacturer()
        {
            return measurementReaderObject.CableInformation.Manufacturer;
        }

        /// <summary>
        /// For OTDR measurements, returns the exact wavelength of the first acquisition converted
        /// from metres to nanometres as text, e.g. 1.5501e-6 m gives 1550.1 in the current
        /// culture's format. A second value is appended after "; " only when it is non-empty and
        /// differs from the first.
        /// </summary>
        public string GetRealWavelength()
        {
            string result = string.Empty;
            string wavelengthInResultForB = string.Empty;

            Measure trace = measurementReaderObject;
            if (MeasurementType == "OTDR")
            {
                var singlePulseTrace = (SinglePulseTrace)trace;
                if (singlePulseTrace != null)
                {
                    result = Kernos.Convert.ToUnit(singlePulseTrace.AcquisitionDatas[0].ExactWavelength, Unit.m, Unit.nm).ToString();
                }
            }
            else
            {
                // otdr bidirectional
                var otdrTrace = trace as BidirectionalTrace;
                result = Kernos.Convert.ToUnit(((SinglePulseTrace)otdrTrace.TraceAB).AcquisitionDatas[0].ExactWavelength, Unit.m, Unit.nm).ToString();
                wavelengthInResultForB = Kernos.Convert.ToUnit(((SinglePulseTrace)otdrTrace.TraceBA).AcquisitionDatas[0].ExactWavelength, Unit.m, Unit.nm).ToString();

            }

            result = result ?? string.Empty;
            wavelengthInResultForB = wavelengthInResultForB ?? string.Empty;
            if (wavelengthInResultForB != string.Empty && (result != wavelengthInResultForB))
            {
                result = result + "; " + wavelengthInResultForB;
            }
            return result;
        }

        public string GetFiberType()
        {
            return measurementReaderObject.FiberInformation.Type;
        }

        /// <summary>
        /// Returns OperatorA for AB and OperatorB for BA; other directions and null give empty
        /// text.
        /// </summary>
        public string GetOperator(MeasurementDirection dir)
        {
            string result = string.Empty;
            string operatorInFile = string.Empty;

            Measure trace = (Trace)MeasurementReaderObject;
            switch (dir)
            {
                case MeasurementDirection.AB:

                    result = trace.OperatorA;
                        break;

                case MeasurementDirection.BA:
                    result = trace.OperatorB;
                    break;
            }
            result = result ?? string.Empty;
            if (operatorInFile != string.Empty && (string.Compare(result,operatorInFile,true)!=0))
            {
                result = result + "; " + operatorInFile;
            }
            return result;
        }

        /// <summary>
        /// Returns location A for AB and location B for BA from the fiber information; other
        /// directions and null give empty text.
        /// </summary>
        public string GetLocation(MeasurementDirection dir)
        {
            string result = string.Empty;
            string locationInfile = string.Empty;

            Measure trace = measurementReaderObject;

            switch (dir)
            {
                case MeasurementDirection.AB:
                    result = trace.FiberInformation.LocationA;
                    break;

                case MeasurementDirection.BA:
                    result = trace.FiberInformation.LocationB;
                    break;
            }
            result = result ?? string.Empty;
            locationInfile = locationInfile ?? string.Empty;

            if (locationInfile != string.Empty && (string.Compare(result, locationInfile,true)!=0))
            {
                result = result + "; " + locationInfile;
            }
            return result;
        }

        /// <summary>
        /// A single trace records its instrument as UnitA, so the model is returned only when dir
        /// is this measurement's own direction, and is empty otherwise.
        /// </summary>
        public string GetUnitModel(MeasurementDirection dir)
        {
            string result = string.Empty;
            Trace trace = (Trace)MeasurementReaderObject;
            if (Direction == dir)
            {
                result = ((SinglePulseTrace)trace).UnitA.ModelName;
            }
            return result;
        }

        /// <summary>
        /// Same direction rule as the unit model; a missing UnitA also gives empty text.
        /// </summary>
        public string GetUnitSerialNo(MeasurementDirection dir)
        {
            string result = string.Empty;
            Trace trace = (Trace)MeasurementReaderObject;
            if (dir == Direction)
            {
                var singlePulseTrace = trace as SinglePulseTrace;
                if (singlePulseTrace != null)
                {
                    result = ((SinglePulseTrace)singlePulseTrace).UnitA?.SerialNumber ?? string.Empty;
                }
            }
            return result;
        }


        /// <summary>
        /// Span length plus the stretch of fiber beyond the span end plus the launch offset before
        /// zero. Example: spans 1000, fiber end 1200, span end 1150 and launch level at -20 give
        /// 1000 + 50 + 20 = 1070, which TransformValueByMeters then converts to the application
        /// distance unit. The fiber-end term is skipped when either event is missing or both are
        /// the same event.
        /// </summary>
        public double GetAbsoluteLength(SinglePulseTrace trace)
        {
            traceMeasurementsClass = new TraceMeasurements { Trace = trace };

            double value = trace.SpansLength;
            if (trace.EventTable.FiberEndEvent != null && trace.EventTable.SpanEndEvent != null && trace.EventTable.FiberEndEvent != trace.EventTable.SpanEndEvent)
            {
                value += trace.EventTable.FiberEndEvent.Position - trace.EventTable.SpanEndEvent.Position;
            }
            if (trace.EventTable.LaunchLevelEvent != null)
            {
                value += Math.Abs(trace.EventTable.LaunchLevelEvent.Position);
            }
            // Also refreshes the bidirectional marker info for this trace.
            otdrMarkerSummaryInfoForBidirectional = new OtdrMarkerSummaryInfo(trace);
            value = OtdrBaseFileProcessing.TransformValueByMeters(value,
                ServiceRepository.ApplicationSetting.DistanceUnit);
            return value;
        }

        /// <summary>
        /// Adds the converted launch offset to GetMaxValue's result, which is used as returned
        /// without further conversion.
        /// </summary>
        public double GetTotalLength(SinglePulseTrace trace)
        {
            double value = OtdrBaseFileProcessing.GetMaxValue(trace);
            if (trace.EventTable.LaunchLevelEvent != null)
            {
                value += OtdrBaseFileProcessing.TransformValueByMeters(Math.Abs(trace.EventTable.LaunchLevelEvent.Position), ServiceRepository.ApplicationSetting.DistanceUnit);
            }
            return value;
        }

        /// <summary>
        /// Like GetAbsoluteLength, but the span length comes from the AB trace of the given
        /// bidirectional measurement, while the fiber-end and launch terms come from trace. The
        /// total length of trace, with its launch offset, is returned through maxLengthValue.
        /// </summary>
        public double GetAbsoluteLengthForBidirectionalFiles(SinglePulseTrace trace, IMeasurement measurement, out double maxLengthValue)
        {
            traceMeasurementsClass = new TraceMeasurements { Trace = trace };
            double value = ((BidirectionalTrace) measurement.MeasurementReaderObject).TraceAB.SpansLength;
            if (trace.EventTable.FiberEndEvent != null && trace.EventTable.SpanEndEvent != null && trace.EventTable.FiberEndEvent != trace.EventTable.SpanEndEvent)
            {
                value += trace.EventTable.FiberEndEvent.Position - trace.EventTable.SpanEndEvent.Position;
            }
            if (trace.EventTable.LaunchLevelEvent != null)
            {
                value += Math.Abs(trace.EventTable.LaunchLevelEvent.Position);
            }

            otdrMarkerSummaryInfoForBidirectional = new OtdrMarkerSummaryInfo(trace);

            double maxValue = OtdrBaseFileProcessing.GetMaxValue(trace);

            if (trace.EventTable.LaunchLevelEvent != null)
            {
                maxValue += OtdrBaseFileProcessing.TransformValueByMeters(Math.Abs(trace.EventTable.LaunchLevelEvent.Position), ServiceRepository.ApplicationSetting.DistanceUnit);
            }
            value = OtdrBaseFileProcessing.TransformValueByMeters(value, ServiceRepository.ApplicationSetting.DistanceUnit);
            maxLengthValue = maxValue;
            return value;
        }

        /// <summary>
        /// Finds the file's first bidirectional measurement whose direction is Bidir, rebuilds its
        /// data from its own trace and refreshes its threshold identifier, so the joint view
        /// reflects changes made here. Does nothing when the file has none.
        /// </summary>
        private void ReBuildAverageTrace()
        {
            var jointMeasurement = (BidirectionalMeasurement)
                TestFile.Measurements.Find(measure => measure is BidirectionalMeasurement && measure.Direction == MeasurementDirection.Bidir);
            if (jointMeasurement != null)
            {
                Measure measure = (Measure)jointMeasurement.MeasurementReaderObject;
                jointMeasurement.BuildMeasurementData(measure, false);
                MeasurementSupportUtilities.UpdateThresholdIdentifier(jointMeasurement);
            }
        }

        /// <summary>
        /// Full build, in an order that matters: thresholds first (summary and tables read the
        /// single-item collections), then identification, summary and markers, then publishing,
        /// then the window row (which reads published groups), then matching identifiers (which
        /// need the window), then tables, status and the extra window columns.
        /// </summary>
        internal void BuildMeasurementData(Measure otdrTrace)
        {
            measurementReaderObject = SetOtdrAnalysisObject(otdrTrace);

            // A trace without stored thresholds takes span inclusion from the application options;
            // otherwise the trace's own flags are used.
            if (((SinglePulseTrace)(object)otdrTrace).Thresholds == null)
            {
                MeasurementSpanStart = otdrProperties.IncludeSpanStartValues;
                MeasurementSpanEnd = otdrProperties.IncludeSpanEndValues;
            }
            else
            {
                MeasurementSpanStart = ((SinglePulseTrace)(object)otdrTrace).IncludeSpanStart;
                MeasurementSpanEnd = ((SinglePulseTrace)(object)otdrTrace).IncludeSpanEnd;

            }

            // true lets ReadThresholdsFromFile apply its threshold defaults on this build; the
            // edit paths pass false.
            BuildThresholdInformation(otdrTrace, true);
            BuildIdentificationInformation(otdrTrace);
            BuildSummaryInformation(otdrTrace, string.Empty);
            if (otdrTrace is SinglePulseTrace pulseTrace)
            {
                otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo(pulseTrace);
                BuildMarkerSummaryInformation(this, otdrMarkerSummaryInfo, string.Empty, pulseTrace);
            }
            FillMeasurementData();
            UpdateJobCommentIfJobFile();
            InitFilterString();
            BuildMeasurementWindowInfo(otdrTrace);
            UpdateMatchingIdentifiers();
            // UpdateMatchingIdentifiers has already built the tables once; this builds them again.
            BuildEventTable(otdrTrace);
            UpdateMeasurementStatus();
            OtdrBaseFileProcessing.BuildEventCountColumnForMeasurementWindow(this);
            OtdrBaseFileProcessing.BuildOtherColumnsForMeasurementWindow(this);
            OtdrBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this);
        }

        private void UpdateJobCommentIfJobFile()
        {
            if (JobFileDetails != null)
            {
                JobComments.GetTestFlowCommentFields(JobFileDetails, this);
            }
        }

        public bool IsDwdmMeasure { get; private set; }

        public string Frequency { get; private set; }

        public string RealWavelength { get; private set; }

        /// <summary>
        /// Chooses the thresholds in force. With UseCalculationThresholdsFromFile, a trace with
        /// thresholds is read as stored, while one without gets the application set written into it
        /// and the span flags from the options. Without that option the application set is always
        /// used and is written into the trace only when it has none. Writing into the trace sets
        /// IsThresholdsFromFileModified on TestFile, which is cast to OtdrFile, and marks the file
        /// modified when thresholds are saved into files.
        /// </summary>
        public void BuildThresholdInformation(Measure trace, bool updateThresholdDefaults)
        {
            ThresholdItemCollection applicationBasicThreshold = null;
            var otdrTrace = (SinglePulseTrace)trace;
            if (otdrProperties.UseCalculationThresholdsFromFile)
            {
                if (((SinglePulseTrace)(object)trace).Thresholds == null)
                {
                    applicationBasicThreshold = OtdrThresholdOperations.GetApplicationThresholds(MeasurementWavelength);
                    OtdrThresholdOperations.UpdateFileThreshold(otdrTrace, applicationBasicThreshold);
                    otdrTrace.IncludeSpanStart = otdrProperties.IncludeSpanStartValues;
                    otdrTrace.IncludeSpanEnd = otdrProperties.IncludeSpanEndValues;

                    ((OtdrFile)(object)TestFile).IsThresholdsFromFileModified = true;
                    if (otdrProperties.SaveEventAndThresholdsInFile)
                    {
                        TestFile.IsModified = true;
                    }
                }
                else
                {
                    var threshold = ((SinglePulseTrace)(object)trace).Thresholds;
                    if (threshold.NominalWavelength == 0)
                    {
                        threshold.Wavelength = ((SinglePulseTrace)(object)trace).Wavelength;
                    }
                    MeasurementThresholds.Clear();
                    // Reads against InitialMeasurementThresholds and passes
                    // updateThresholdDefaults through.
                    MeasurementThresholds = OtdrBaseFileProcessing.ReadThresholdsFromFile(threshold, true, updateThresholdDefaults, InitialMeasurementThresholds);
                }
            }
            else
            {
                applicationBasicThreshold = OtdrThresholdOperations.GetApplicationThresholds(MeasurementWavelength);
                if (((SinglePulseTrace)(object)trace).Thresholds == null)
                {
                    OtdrThresholdOperations.UpdateFileThreshold(otdrTrace, applicationBasicThreshold);
                    ((OtdrFile)(object)TestFile).IsThresholdsFromFileModified = true;
                    if (otdrProperties.SaveEventAndThresholdsInFile)
                    {
                        TestFile.IsModified = true;
                    }
                }
            }


            // Same cloning as in BuildInitialThresholdInformation: the bidirectional splice and
            // connector loss items are disabled with NaN limits.
            if (applicationBasicThreshold != null)
            {
                MeasurementThresholds.Clear();
                for (int thresholdLoopVariable = 0; thresholdLoopVariable < applicationBasicThreshold.Count; thresholdLoopVariable++)
                {
                    var dr = applicationBasicThreshold[thresholdLoopVariable];
                    ThresholdItem th = dr.Clone();
                    if (th.Name == Resource.BidirSpliceLoss || th.Name == Resource.BidirConnectorLoss)
                    {
                        th.IsApply = new Field(th.IsApply.Name, false, false);
                        th.FailValue = new RangeField(th.FailValue.Name, Double.NaN, th.FailValue.Unit, th.FailValue.SignificantDigit.GetValueOrDefault(), th.FailValue.MinValue, th.FailValue.MaxValue, Double.NaN);
                        th.WarningValue = new RangeField(th.WarningValue.Name, Double.NaN, th.WarningValue.Unit, th.WarningValue.SignificantDigit.GetValueOrDefault(), th.WarningValue.MinValue, th.WarningValue.MaxValue, Double.NaN);
                    }
                    MeasurementThresholds.Add(th);
                }
            }
            // The single-item collections and the identifier are refreshed on every path,
            // including when the thresholds were kept from the file.
            FillFinalThresholdInformation();
            MeasurementSupportUtilities.UpdateThresholdIdentifier(this);
        }

        /// <summary>
        /// Points each single-item collection at the same-named item in MeasurementThresholds; with
        /// no thresholds all nine collections are emptied, so no stale limits remain.
        /// </summary>
        private void FillFinalThresholdInformation()
        {
            if (MeasurementThresholds != null && MeasurementThresholds.Count > 0)
            {
                spanLossThresholdItemCollection.Clear();
                spanLossThresholdItemCollection.Add(MeasurementThresholds[Resource.SpanLoss]);

                spanLengthThresholdItemCollection.Clear();
                spanLengthThresholdItemCollection.Add(MeasurementThresholds[Resource.SpanLength]);

                spanOrlThresholdItemCollection.Clear();
                spanOrlThresholdItemCollection.Add(MeasurementThresholds[Resource.SpanORL]);

                spliceLossThresholdItemCollection.Clear();
                spliceLossThresholdItemCollection.Add(MeasurementThresholds[Resource.UniDirSpliceLoss]);

                splitterLossThresholdItemCollection.Clear();
                splitterLossThresholdItemCollection.Add(MeasurementThresholds[Resource.SplitterLoss]);

                reflectanceThresholdItemCollection.Clear();
                reflectanceThresholdItemCollection.Add(MeasurementThresholds[Resource.ReflectanceThreshold]);

                attenuationThresholdItemCollection.Clear();
                attenuationThresholdItemCollection.Add(MeasurementThresholds[Resource.FiberSectionAttenuation]);

                sectionLengthThresholdItemCollection.Clear();
                sectionLengthThresholdItemCollection.Add(MeasurementThresholds[Resource.MinimumFiberSectionLength]);

                connectorLossThresholdItemCollection.Clear();
                connectorLossThresholdItemCollection.Add(MeasurementThresholds[Resource.UniDirConnectorLoss]);
            }
            else
            {
                spanLossThresholdItemCollection.Clear();
                spanLengthThresholdItemCollection.Clear();
                spanOrlThresholdItemCollection.Clear();
                spliceLossThresholdItemCollection.Clear();
                splitterLossThresholdItemCollection.Clear();
                reflectanceThresholdItemCollection.Clear();
                attenuationThresholdItemCollection.Clear();
                sectionLengthThresholdItemCollection.Clear();
                connectorLossThresholdItemCollection.Clear();
            }
        }

        #endregion

        /// <summary>
        /// Both constructors set this to false.
        /// </summary>
        public bool CanBeDeleted { get; set; }
        public bool CanBeMerged { get; set; }
        /// <summary>
        /// Returns one key: the identifiers text, a hyphen, then the wavelength-and-fiber text from
        /// the test parameters.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            string wavelengthAndFibre =
                            MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["WavelengthAndFiberCode"].DisplayValue;
            
            string identifiers = MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;

            return new List<string> { identifiers+"-"+wavelengthAndFibre};
        }
    }
}
