/*
 * Wraps one bidirectional OTDR trace: it chooses thresholds, builds identification, summary and
 * marker groups for the combined result and for each direction, fills result tables and
 * measurement-window columns, and computes status. The constructor reads wavelength, WDM type and
 * span flags, then runs the full build. Later edits reach UpdateMeasurements and are routed by
 * field name. Setting edits are written into both direction traces, which are reanalysed before
 * groups and tables are rebuilt. The threshold slot fields are shared state and must be refilled
 * before summaries and tables read them. Sibling AB, BA and Bidir measurements of the same file
 * are found by Direction and rebuilt too.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Properties = Ralsanex.FastReporter.Otdr.Properties;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Most members cast MeasurementReaderObject straight to BidirectionalTrace, so the object
    /// given to the constructor is expected to be one. Members that also test for SinglePulseTrace
    /// handle that shape as well.
    /// </summary>
    public class BidirectionalMeasurement : IMeasurement, IExtendedMeasurement
    {
        /// <summary>
        /// Column lists for the five measurement-window filter views. InitFilterString fills each
        /// list once. AddFilterInfo registers the same list instance in FilterInfo, so the field
        /// and the dictionary entry refer to one list.
        /// </summary>
        private readonly List<string> otdrFilterString = new List<string>();
        private readonly List<string> locationFilterString = new List<string>();
        private readonly List<string> operatorsFilterString = new List<string>();
        private readonly List<string> jobFilterString = new List<string>();
        private readonly List<string> instrumentFilterString = new List<string>();
        /// <summary>
        /// Application-wide OTDR settings read throughout this class: the threshold table per
        /// wavelength, default span-inclusion flags, whether calculation thresholds come from the
        /// file, and whether events and thresholds are saved into the file.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();

        /// <summary>
        /// Combined (bidirectional) threshold slots. FillFinalBdrThresholdInformation and
        /// BuildMeasureThresholdInformation clear each slot and put at most one item in it, taken
        /// by name from MeasurementThresholds. The combined summary and the bidirectional event and
        /// section tables read these slots.
        /// </summary>
        private readonly ThresholdItemCollection spanLossThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spanLengthThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spanOrlThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spliceLossThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection bidirSpliceLossThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection reflectanceThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection attenuationThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection sectionLengthThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection connectorLossThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection bidirConnectorLossThresholdItemCollection = new ThresholdItemCollection();

        /// <summary>
        /// A-to-B threshold slots. BuildAtoBAndBToAThresholds refills each with one item from
        /// OtdrThresholdOperations.GetMeasurementThresholdAb, and they feed the A-to-B summary and
        /// event tables.
        /// </summary>
        private readonly ThresholdItemCollection spanLossAbThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spanLengthAbThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spanOrlAbThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection connectorLossAbThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spliceLossAbThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection reflectanceAbThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection attenuationAbThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection sectionLengthAbThresholdItemCollection = new ThresholdItemCollection();

        /// <summary>
        /// B-to-A counterparts of the slots above. They are filled from GetMeasurementThresholdBa
        /// and passed only to the B-to-A builders.
        /// </summary>
        private readonly ThresholdItemCollection spanLossBaThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spanLengthBaThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spanOrlBaThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection connectorLossBaThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection spliceLossBaThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection reflectanceBaThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection attenuationBaThresholdItemCollection = new ThresholdItemCollection();
        private readonly ThresholdItemCollection sectionLengthBaThresholdItemCollection = new ThresholdItemCollection();

        /// <summary>
        /// Combined identification and summary groups. Their Build methods rebuild them, but they
        /// only appear in MeasurementData once FillMeasurementData runs.
        /// </summary>
        private Groups identificationGroups;
        private Groups summaryGroups;
        /// <summary>
        /// Marker summary for a single-pulse trace. It is replaced in BuildMeasurementData and on
        /// every UpdateMeasurementsForMarkers call.
        /// </summary>
        private OtdrMarkerSummaryInfo otdrMarkerSummaryInfo;
        /// <summary>
        /// Recreated by every BuildEventTable call and added to MeasurementResultData under the
        /// name Measurement Details Table.
        /// </summary>
        private ResultDataTable measurementDetailsTable;
        private readonly ResultDataTable measurementEventsTable;
        private readonly ResultDataTable measurementSectionsTable;
        private readonly ResultDataTable measurementSubEventsTable;

        /// <summary>
        /// Per-direction groups. They are held here until FillMeasurementData stores them in
        /// MeasurementData under keys equal to the names passed to each Groups constructor, such as
        /// Trace A To B Summary.
        /// </summary>
        private Groups traceAtoBIdentificationGroups;
        private Groups traceBtoAIdentificationGroups;
        private Groups traceAtoBSummaryGroups;
        private Groups traceBtoASummaryGroups;
        private Groups traceAtoBMarkerSummaryGroups;
        private Groups traceBtoAMarkerSummaryGroups;

        /// <summary>
        /// Per-direction result tables. Each BuildEventTableForTrace call replaces them with new
        /// tables and appends those to MeasurementResultData.
        /// </summary>
        private ResultDataTable traceAtoBMeasurementDetailsTable;
        private ResultDataTable traceAtoBMeasurementEventsTable;
        private ResultDataTable traceAtoBMeasurementSectionsTable;
        private ResultDataTable traceBtoAMeasurementDetailsTable;
        private ResultDataTable traceBtoAMeasurementEventsTable;
        private ResultDataTable traceBtoAMeasurementSectionsTable;

        /// <summary>
        /// Scratch objects shared by both marker-summary builders and by
        /// GetAbsoluteLengthForBidirectionalFiles. Every call overwrites them, so after a full
        /// build they describe the B-to-A trace.
        /// </summary>
        private OtdrMarkerSummaryInfo otdrMarkerSummaryInfoForBidirectional;
        private TraceMeasurements traceMeasurementsClass;

        /// <summary>
        /// Bidirectional event and section tables. BuildEventTable recreates them, using the
        /// combined threshold slots to shape their columns.
        /// </summary>
        private ResultDataTable biDirectionalEventTable;
        private ResultDataTable biDirectionalSectionTable;
        private ResultDataTable traceAtoBMeasurementSubEventsTable;
        private ResultDataTable traceBtoAMeasurementSubEventsTable;

        internal FactoryTestSettingInformation TestSettingInformation;

        /// <summary>
        /// Assigned only in the constructor, and only for WDM traces; both stay empty for a
        /// standard trace.
        /// </summary>
        public string ItuChannel { get; } = string.Empty;
        public string DwdmChannelName { get; } = string.Empty;

        /// <summary>
        /// Derives the fixed properties from the trace, then runs the full build. Only a
        /// BidirectionalTrace sets the type, wavelength, date and WDM flags. The later build steps
        /// cast to BidirectionalTrace.
        /// </summary>
        public BidirectionalMeasurement(Measure trace, ITestFile testFile, MeasurementDirection direction)
        {
            TestFile = testFile;
            if (trace is BidirectionalTrace bidirectionalTrace)
            {
                MeasurementType = "BDR";
                // The trace stores wavelength in metres, and multiplying by 10^9 gives nanometres:
                // 1.55E-06 becomes 1550. Convert.ToInt32 rounds to the nearest integer, so a
                // floating-point result such as 1549.9999 still yields 1550. This integer is the
                // key for the application threshold table.
                MeasurementWavelength =
                    Convert.ToInt32(bidirectionalTrace.Wavelength * Math.Pow(10, 9));
                DisplayType = TestFile.FileType;
                AcquisitionDateTime = trace.Date;
                SelectMeasurementWithFileSelection = true;
                // A trace whose file carried no thresholds takes span start and end inclusion from
                // the application settings; otherwise the flags saved on the trace are used.
                // BuildInitialThresholdInformation makes the same choice for the initial flags.
                if (bidirectionalTrace.Thresholds == null)
                {
                    MeasurementSpanStart = otdrProperties.IncludeSpanStartValues;
                    MeasurementSpanEnd = otdrProperties.IncludeSpanEndValues;
                }
                else
                {
                    MeasurementSpanStart = ((BidirectionalTrace)trace).IncludeSpanStart;
                    MeasurementSpanEnd = ((BidirectionalTrace)trace).IncludeSpanEnd;
                }

                // A WDM type is recognised only when both directions agree. Both CWDM gives CWDM,
                // both DWDM gives DWDM, and any mix falls through to a standard measurement. The
                // casts require both directions to be SinglePulseTrace.
                if (((SinglePulseTrace)bidirectionalTrace.TraceAB).TraceType == OtdrTraceType.Cwdm &&
                    ((SinglePulseTrace)bidirectionalTrace.TraceBA).TraceType == OtdrTraceType.Cwdm)
                {
                    IsCwdmMeasure = true;
                    // A CWDM measurement gets a channel name but no ITU channel, frequency or real
                    // wavelength.
                    DwdmChannelName = OtdrBaseFileProcessing.GetChannelName(bidirectionalTrace);
                }
                else
                {
                    if (((SinglePulseTrace)bidirectionalTrace.TraceAB).TraceType == OtdrTraceType.Dwdm &&
                        ((SinglePulseTrace)bidirectionalTrace.TraceBA).TraceType == OtdrTraceType.Dwdm)
                    {
                        IsDwdmMeasure = true;
                        ItuChannel = ((SinglePulseTrace)bidirectionalTrace.TraceAB).ChannelName;
                        Frequency = OtdrBaseFileProcessing.GetRealFrequency((SinglePulseTrace)bidirectionalTrace.TraceAB);
                        RealWavelength = OtdrBaseFileProcessing.GetRealWavelength((SinglePulseTrace)bidirectionalTrace.TraceAB);
                        // GetDwdmChannelName receives this measurement, so it runs last, after
                        // ItuChannel, Frequency and RealWavelength have been assigned.
                        DwdmChannelName = OtdrBaseFileProcessing.GetDwdmChannelName(this);
                    }
                    else
                    {
                        IsDwdmMeasure = false;
                        IsCwdmMeasure = false;
                    }
                }
            }

            // Direction and the reader object must be set before the build steps, which read both
            // of them.
            Direction = direction;
            MeasurementReaderObject = trace;
            // Initial thresholds are read first because BuildThresholdInformation later hands
            // InitialMeasurementThresholds to ReadThresholdsFromFile as its baseline.
            BuildInitialThresholdInformation(trace);
            BuildMeasurementData();
            // Built from the trace after the full build. UpdateTestSettingsToFactorySettings reads
            // it when the user reverts to the file's test settings.
            FactoryTestSettingInformationFromFile = new FactoryTestSettingInformation(trace);
            MeasurementSupportUtilities.UpdateThresholdIdentifier(this);
            CanBeDeleted = false;
        }

        /// <summary>
        /// Public entry for a full rebuild, handling only a BidirectionalTrace. Thresholds are
        /// reloaded, then the sibling AB and BA measurements in the same test file are rebuilt from
        /// their own traces. Any other reader object makes this a no-op. Equals calls it on a
        /// compared measurement whose MeasurementData is still empty.
        /// </summary>
        public void BuildMeasurementData()
        {
            var trace = (Measure)MeasurementReaderObject;
            if (trace is BidirectionalTrace)
            {
                BuildMeasurementData(trace, true);
                ReBuildAbTraceOfBdr();
                ReBuildBaTraceOfBdr();
            }
        }

        public void ShowDiagnostics()
        {
            
        }

        /// <summary>
        /// Maps a fiber-size text onto the trace's first physical characteristics entry and onto
        /// unit A. Only the exact texts 50 µm and 62.5 µm are handled; any other text leaves the
        /// trace untouched. With resetToDefault, the 50 µm case replaces the whole characteristics
        /// collection and the 62.5 µm case replaces only element 0. Both then reset the detection
        /// thresholds and reanalyse. The only shown caller passes false.
        /// </summary>
        private void UpdateFiberSizeToTrace(SinglePulseTrace trace, string fiberSizeValue, bool resetToDefault)
        {
            switch (fiberSizeValue)
            {
                case "50 µm":
                    trace.PhysicalFiberCharacteristics[0].FiberCode = FiberCode.GL50um;
                    trace.UnitA.FiberCode = FiberCode.GL50um;
                    if (resetToDefault)
                    {
                        trace.PhysicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection();
                        ResetEventDetectionValues(trace);
                    }

                    break;
                case "62.5 µm":
                    trace.PhysicalFiberCharacteristics[0].FiberCode = FiberCode.GL62_5um;
                    trace.UnitA.FiberCode = FiberCode.GL62_5um;
                    if (resetToDefault)
                    {
                        trace.PhysicalFiberCharacteristics[0] = new PhysicalFiberCharacteristics();
                        ResetEventDetectionValues(trace);
                    }

                    break;
            }
        }

        /// <summary>
        /// Restores the detection thresholds from OtdrBaseFileProcessing.EventDetectionValues, then
        /// reanalyses with resetSpanEnd false so the span end found earlier is kept. A WDM
        /// measurement resets only the WDM end-of-fiber value, and a standard one only the plain
        /// end-of-fiber value.
        /// </summary>
        private void ResetEventDetectionValues(SinglePulseTrace trace)
        {
            if (IsDwdmMeasure || IsCwdmMeasure)
                trace.EventDetectionThresholds.EndOfFiberWDM =
                    OtdrBaseFileProcessing.EventDetectionValues.EndOfFiberWDM;
            else
                trace.EventDetectionThresholds.EndOfFiber =
                    OtdrBaseFileProcessing.EventDetectionValues.EndOfFiber;
            trace.EventDetectionThresholds.SpliceLoss =
                OtdrBaseFileProcessing.EventDetectionValues.SpliceLoss;
            trace.EventDetectionThresholds.Reflectance =
                OtdrBaseFileProcessing.EventDetectionValues.Reflectance;
            ReAnalyzeTrace(trace, false);
        }

        /// <summary>
        /// Reverts every test setting to the value recorded from the file. Each value is wrapped in
        /// a Field named as UpdateMeasurements would name it and passed through the same Update
        /// method a user edit takes. So each step writes both direction traces and refreshes the
        /// display before the next step runs.
        /// </summary>
        private void UpdateTestSettingsToFactorySettings()
        {
            // Ior
            var iorField = new Field("IOR", FactoryTestSettingInformationFromFile.Ior);
            UpdateIor(iorField);

            // Back Scatter
            var backScatterField = new Field("Backscatter", FactoryTestSettingInformationFromFile.BackScatter);
            UpdateBackScatter(backScatterField);

            // Helix Factor
            var helixFactorField = new Field("HelixFactor", FactoryTestSettingInformationFromFile.HelixFactor);
            UpdateHelixFactor(helixFactorField);

            // SpliceLoss Threshold
            var spliceLossThresholdField = new Field("Splice loss threshold",
                FactoryTestSettingInformationFromFile.SpliceLossThreshold);
            UpdateSpliceLossThreshold(spliceLossThresholdField);

            // Reflectance Threshold
            var reflectanceThresholdField = new Field("Reflectance threshold",
                FactoryTestSettingInformationFromFile.ReflectanceThreshold);
            UpdateReflectanceThreshold(reflectanceThresholdField);

            // End of Fiber Threshold
            var endOfFiberField = new Field("End-of-fiber threshold",
                FactoryTestSettingInformationFromFile.EndOfFiberThreshold);
            // End-of-fiber is the last setting and is applied with resetSpanEnd true, which lets
            // event analysis place the span end again for the restored threshold.
            UpdateEndOfFiberThreshold(endOfFiberField, true);

            UpdateMeasurementInformation();

            // The fiber-size step and the window rebuild run only when the file type text is
            // exactly OTDR. That block casts the reader object to SinglePulseTrace.
            if (TestFile.FileType == "OTDR")
            {
                var trace = (SinglePulseTrace)MeasurementReaderObject;
                UpdateFiberSizeToTrace(trace, FactoryTestSettingInformationFromFile.FiberSize, false);
                UpdateMeasurementInformationAfterTestSettingFieldModified();
                BuildMeasurementWindowInfo((Measure)MeasurementReaderObject);
                OtdrBaseFileProcessing.BuildEventCountColumnForMeasurementWindow(this);
            }

            // Status is recomputed once all settings are applied, then passed on to the file and
            // to the window's span columns.
            MeasurementStatus.FindMeasurementStatus(this);
            MeasurementStatus.SetStatusOfFile(TestFile);
            UpdateMeasurementWindowPlugSpecificFields();
        }

        /// <summary>
        /// Reverts test settings to built-in defaults rather than file values. IOR and backscatter
        /// come from wavelength tables. Helix factor, splice threshold and reflectance threshold
        /// come from freshly constructed default objects, and end-of-fiber from GetEndOfFiberValue.
        /// Each value goes through the same Update method as a user edit.
        /// </summary>
        private void UpdateTestSettingsToDefaultValues()
        {
            var thresholds = new EventDetectionThresholds();
            var physicalFiberCharacteristics = new PhysicalFiberCharacteristics();
            // The wavelength is looked up by its string form. The tables below therefore match
            // only exact texts such as 1.31E-06; any other text, including one from a value with
            // extra digits, takes each table's default.
            var nominalWavelength = (MeasurementReaderObject as BidirectionalTrace).Wavelength;

            // Ior
            var iorField = new Field("IOR", GetIorValue(nominalWavelength.ToString()));
            UpdateIor(iorField);

            // Back Scatter
            var backScatterField = new Field("Backscatter", GetBackScatterValue(nominalWavelength.ToString()));
            UpdateBackScatter(backScatterField);

            // Helix Factor
            var helixFactorField = new Field("HelixFactor", physicalFiberCharacteristics.HelixFactor);
            UpdateHelixFactor(helixFactorField);

            // SpliceLoss Threshold
            var spliceLossThresholdField = new Field("Splice loss threshold", thresholds.SpliceLoss);
            UpdateSpliceLossThreshold(spliceLossThresholdField);

            // Reflectance Threshold
            var reflectanceThresholdField = new Field("Reflectance threshold", thresholds.Reflectance);
            UpdateReflectanceThreshold(reflectanceThresholdField);

            // End of Fiber Threshold
            var endOfFiberField = new Field("End-of-fiber threshold", GetEndOfFiberValue());
            // resetSpanEnd true lets event analysis recompute the span end for the default
            // end-of-fiber threshold.
            UpdateEndOfFiberThreshold(endOfFiberField, true);

            UpdateMeasurementInformation();
            UpdateMeasurementInformationAfterTestSettingFieldModified();
            MeasurementStatus.FindMeasurementStatus(this);
            MeasurementStatus.SetStatusOfFile(TestFile);
            UpdateMeasurementWindowPlugSpecificFields();
        }

        /// <summary>
        /// Backscatter default per wavelength text. For example, 1.55E-06 gives -81.87, while an
        /// unlisted text such as 1.49E-06 gives -79.45, the same as 1.31E-06.
        /// </summary>
        private double GetBackScatterValue(string selectedWavelength)
        {
            switch (selectedWavelength)
            {
                case "1.31E-06":
                    return -79.45;
                case "1.55E-06":
                    return -81.87;
                case "1.625E-06":
                    return -82.59;
                default:
                    return -79.45;
            }
        }

        /// <summary>
        /// IOR default per wavelength text. 1.31E-06 gives 1.4677 and 1.625E-06 gives 1.468734;
        /// every other text, 1.55E-06 included, gives 1.468325.
        /// </summary>
        private double GetIorValue(string selectedWavelength)
        {
            switch (selectedWavelength)
            {
                case "1.31E-06":
                    return 1.4677;
                case "1.625E-06":
                    return 1.468734;
                default:
                    return 1.468325;
            }
        }

        /// <summary>
        /// End-of-fiber default: 15.0 for CWDM or DWDM, 5.0 otherwise. These are the same values
        /// ReAnalyzeTrace writes when a threshold is 0. The value is returned as a boxed double, so
        /// the Field built from it carries a double.
        /// </summary>
        private object GetEndOfFiberValue()
        {
            if (IsCwdmMeasure || IsDwdmMeasure)
                return 15.0;
            return 5.0;
        }

        /// <summary>
        /// Applies per-measurement threshold edits. An item is used only if its wavelength equals
        /// that of MeasurementThresholds[0] and its identifier matches this measurement, so
        /// MeasurementThresholds must not be empty. Each recognised name is written into the
        /// trace's BasicThreshold, replaces the same-named entry in MeasurementThresholds, and
        /// becomes the only item of the matching combined slot. A null collection does nothing.
        /// </summary>
        private void BuildMeasureThresholdInformation(ThresholdItemCollection modifyMesThresholds)
        {
            if (modifyMesThresholds != null)
            {
                var trace = ((BidirectionalTrace)MeasurementReaderObject).Thresholds;
                foreach (var thresholdItem in modifyMesThresholds)
                {
                    if (thresholdItem.WaveLength == MeasurementThresholds[0].WaveLength &&
                        thresholdItem.Identifier != null &&
                        thresholdItem.Identifier.EqualIdentifier(this))
                    {

                        // Values are parsed from their text. A value that does not parse leaves
                        // false or 0 rather than raising, so an empty fail value becomes 0.
                        bool.TryParse(thresholdItem.IsApply.Value.ToString(), out var applyValue);
                        double.TryParse(thresholdItem.FailValue.Value.ToString(), out var failValue);
                        double.TryParse(thresholdItem.WarningValue.Value.ToString(), out var warningValue);
                        // Unidirectional splice-loss and connector-loss items match a branch that
                        // does nothing; only the bidirectional variants reach the trace and the
                        // slots.
                        if (thresholdItem.Name.Equals(Properties.Resource.UniDirSpliceLoss))
                        {
                        }
                        else
                        {
                            if (thresholdItem.Name.Equals(Properties.Resource.BidirSpliceLoss))
                            {
                                // When the trace has no BasicThreshold, nothing is written to it,
                                // but the item still updates MeasurementThresholds and the
                                // combined slot.
                                if (trace != null)
                                {
                                    // A missing ThresholdValue is created before its
                                    // applicability, fail and warning values are set. The branches
                                    // below follow the same pattern.
                                    if (trace.SpliceLoss == null) trace.SpliceLoss = new ThresholdValue();
                                    trace.SpliceLoss.Applicable = applyValue;
                                    trace.SpliceLoss.Fail = failValue;
                                    trace.SpliceLoss.Warning = warningValue;
                                }

                                MeasurementThresholds[Properties.Resource.BidirSpliceLoss] = thresholdItem;
                                bidirSpliceLossThresholdItemCollection.Clear();
                                bidirSpliceLossThresholdItemCollection.Add(MeasurementThresholds[
                                    Properties.Resource.BidirSpliceLoss]);
                            }
                            else if (thresholdItem.Name.Equals(Properties.Resource.UniDirConnectorLoss))
                            {
                            }
                            else
                            {
                                if (thresholdItem.Name.Equals(Properties.Resource.BidirConnectorLoss))
                                {
                                    if (trace != null)
                                    {
                                        if (trace.ConnectorLoss == null) trace.ConnectorLoss = new ThresholdValue();
                                        trace.ConnectorLoss.Applicable = applyValue;
                                        trace.ConnectorLoss.Fail = failValue;
                                        trace.ConnectorLoss.Warning = warningValue;
                                    }

                                    MeasurementThresholds[Properties.Resource.BidirConnectorLoss] =
                                        thresholdItem;
                                    bidirConnectorLossThresholdItemCollection.Clear();
                                    bidirConnectorLossThresholdItemCollection.Add(MeasurementThresholds[
                                        Properties.Resource.BidirConnectorLoss]);
                                }
                                else if (thresholdItem.Name.Equals(Properties.Resource.ReflectanceThreshold))
                                {
                                    if (trace != null)
                                    {
                                        if (trace.Reflectance == null) trace.Reflectance = new ThresholdValue();
                                        trace.Reflectance.Applicable = applyValue;
                                        trace.Reflectance.Fail = failValue;
                                        trace.Reflectance.Warning = warningValue;
                                    }

                                    MeasurementThresholds[Properties.Resource.ReflectanceThreshold] =
                                        thresholdItem;
                                    reflectanceThresholdItemCollection.Clear();
                                    reflectanceThresholdItemCollection.Add(MeasurementThresholds[
                                        Properties.Resource.ReflectanceThreshold]);
                                }
                                else if (thresholdItem.Name.Equals(Properties.Resource.FiberSectionAttenuation))
                                {
                                    if (trace != null)
                                    {
                                        if (trace.FiberSectionAttenuation == null)
                                            trace.FiberSectionAttenuation = new ThresholdValue();
                                        trace.FiberSectionAttenuation.Applicable = applyValue;
                                        // Attenuation is stored on the trace divided by 1000,
                                        // while the item keeps the value as entered. A fail value
                                        // of 0.35 becomes 0.00035 on the trace.
                                        trace.FiberSectionAttenuation.Fail = failValue / 1000;
                                        trace.FiberSectionAttenuation.Warning = warningValue / 1000;
                                    }

                                    MeasurementThresholds[Properties.Resource.FiberSectionAttenuation] =
                                        thresholdItem;
                                    attenuationThresholdItemCollection.Clear();
                                    attenuationThresholdItemCollection.Add(MeasurementThresholds[
                                        Properties.Resource.FiberSectionAttenuation]);
                                }
                                else if (thresholdItem.Name.Equals(Properties.Resource.MinimumFiberSectionLength))
                                {
                                    // Minimum section length converts only the fail value, from
                                    // the application distance unit to metres, and sets no
                                    // applicability or warning. For example, 1 entered with
                                    // kilometres as the distance unit becomes 1000.
                                    trace.MinimumFiberSectionLength =
                                        Kernos.Convert.ToUnit(failValue,
                                            (int)ServiceRepository.ApplicationSetting.DistanceUnit,
                                            (int)Ralsanex.Kernos.Unit.m);
                                    MeasurementThresholds[Properties.Resource.MinimumFiberSectionLength] =
                                        thresholdItem;
                                    sectionLengthThresholdItemCollection.Clear();
                                    sectionLengthThresholdItemCollection.Add(MeasurementThresholds[
                                        Properties.Resource.MinimumFiberSectionLength]);
                                }
                                else if (thresholdItem.Name.Equals(Properties.Resource.SpanLoss))
                                {
                                    if (trace != null)
                                    {
                                        if (trace.SpanLoss == null) trace.SpanLoss = new ThresholdValue();
                                        trace.SpanLoss.Applicable = applyValue;
                                        trace.SpanLoss.Fail = failValue;
                                        trace.SpanLoss.Warning = warningValue;
                                    }

                                    MeasurementThresholds[Properties.Resource.SpanLoss] = thresholdItem;
                                    spanLossThresholdItemCollection.Clear();
                                    spanLossThresholdItemCollection.Add(MeasurementThresholds[
                                        Properties.Resource.SpanLoss]);
                                }
                                else if (thresholdItem.Name.Equals(Properties.Resource.SpanLength))
                                {
                                    if (trace != null)
                                    {
                                        if (trace.SpanLength == null) trace.SpanLength = new ThresholdValue();
                                        trace.SpanLength.Applicable = applyValue;
                                        // Span length limits are stored on the trace in
                                        // kilometres: 5000 entered with metres as the distance
                                        // unit becomes 5.
                                        trace.SpanLength.Fail = Kernos.Convert.ToUnit(failValue,
                                            (int)ServiceRepository.ApplicationSetting.DistanceUnit,
                                            (int)Ralsanex.Kernos.Unit.km);
                                        trace.SpanLength.Warning = Kernos.Convert.ToUnit(warningValue,
                                            (int)ServiceRepository.ApplicationSetting.DistanceUnit,
                                            (int)Ralsanex.Kernos.Unit.km);
                                    }

                                    MeasurementThresholds[Properties.Resource.SpanLength] = thresholdItem;
                                    spanLengthThresholdItemCollection.Clear();
                                    spanLengthThresholdItemCollection.Add(MeasurementThresholds[
                                        Properties.Resource.SpanLength]);
                                }
                                else if (thresholdItem.Name.Equals(Properties.Resource.SpanORL))
                                {
                                    if (trace != null)
                                    {
                                        if (trace.SpanOrl == null) trace.SpanOrl = new ThresholdValue();
                                        trace.SpanOrl.Applicable = applyValue;
                                        trace.SpanOrl.Fail = failValue;
                                        trace.SpanOrl.Warning = warningValue;
                                    }

                                    MeasurementThresholds[Properties.Resource.SpanORL] = thresholdItem;
                                    spanOrlThresholdItemCollection.Clear();
                                    spanOrlThresholdItemCollection.Add(MeasurementThresholds[
                                        Properties.Resource.SpanORL]);
                                }
                            }
                        }
                    }
                }

                // Any items passed in mark the file as modified, unless the current thresholds
                // were just written from application settings; UpdateFileThreshold records that
                // case in IsThresholdsFromFileModified. Count includes every item passed, even
                // those skipped by the wavelength or identifier test.
                if (modifyMesThresholds.Count > 0 &&
                    !((OtdrFile)TestFile).IsThresholdsFromFileModified)
                    TestFile.IsModified = true;
            }
        }

        /// <summary>
        /// Records the thresholds and span flags the measurement starts with. Without file
        /// thresholds, the application table for this wavelength is used and span flags come from
        /// settings. With file thresholds, the file's BasicThreshold is cloned into
        /// InitialBasicThreshold and read into InitialMeasurementThresholds. InitialBasicThreshold
        /// stays null in the first case, which the span branch of UpdateMeasurements uses to tell
        /// the two apart.
        /// </summary>
        public void BuildInitialThresholdInformation(Measure trace)
        {
            ThresholdItemCollection objThresholdItemCollection = null;
            var bidirTrace = (BidirectionalTrace)trace;
            if (bidirTrace.Thresholds == null)
            {
                objThresholdItemCollection = GetApplicationThresholds(bidirTrace);
                InitialIncludeSpanStart = otdrProperties.IncludeSpanStartValues;
                InitialIncludeSpanEnd = otdrProperties.IncludeSpanEndValues;
            }
            else
            {
                var singleFileTh = ((BidirectionalTrace)trace).Thresholds;
                // The clone is taken before the wavelength fill-in below, so InitialBasicThreshold
                // holds the thresholds as read from the file.
                InitialBasicThreshold = singleFileTh.Clone() as BasicThreshold;
                // A nominal wavelength of 0 means the file gave none. The trace's wavelength is
                // copied in so ReadThresholdsFromFile has one to work with.
                if (singleFileTh.NominalWavelength == 0)
                    singleFileTh.Wavelength = ((BidirectionalTrace)trace).Wavelength;
                InitialMeasurementThresholds.Clear();
                InitialMeasurementThresholds =
                    OtdrBaseFileProcessing.ReadThresholdsFromFile(singleFileTh, false, true,
                        InitialMeasurementThresholds);
                InitialIncludeSpanStart = ((BidirectionalTrace)trace).IncludeSpanStart;
                InitialIncludeSpanEnd = ((BidirectionalTrace)trace).IncludeSpanEnd;
            }

            // Application items are cloned one at a time. The unidirectional splice-loss and
            // connector-loss clones are switched off, with NaN fail and warning values; name,
            // unit, significant digits and range are kept. The combined tables use the
            // bidirectional splice and connector items.
            if (objThresholdItemCollection != null)
            {
                InitialMeasurementThresholds.Clear();
                foreach (var thresholdItem in objThresholdItemCollection)
                {
                    var dr = thresholdItem.Clone();
                    if (dr.Name == Properties.Resource.UniDirSpliceLoss ||
                        dr.Name == Properties.Resource.UniDirConnectorLoss)
                    {
                        dr.IsApply = new Field(dr.IsApply.Name, false, false);
                        dr.FailValue = new RangeField(dr.FailValue.Name, double.NaN, dr.FailValue.Unit,
                            dr.FailValue.SignificantDigit.GetValueOrDefault(), dr.FailValue.MinValue,
                            dr.FailValue.MaxValue,
                            double.NaN);
                        dr.WarningValue = new RangeField(dr.WarningValue.Name, double.NaN,
                            dr.WarningValue.Unit, dr.WarningValue.SignificantDigit.GetValueOrDefault(),
                            dr.WarningValue.MinValue, dr.WarningValue.MaxValue, double.NaN);
                    }

                    InitialMeasurementThresholds.Add(dr);
                }
            }
        }

        /// <summary>
        /// Refills the sixteen direction slots, eight per direction. All are cleared first, then
        /// each gets one item by name from the per-direction collections OtdrThresholdOperations
        /// builds for this measurement. The direction slots take the unidirectional splice and
        /// connector items. UpdateMeasurements calls this before any branch, so direction
        /// thresholds are current whenever summaries or tables are rebuilt.
        /// </summary>
        private void BuildAtoBAndBToAThresholds()
        {
            spanLossAbThresholdItemCollection.Clear();
            spanLengthAbThresholdItemCollection.Clear();
            spanOrlAbThresholdItemCollection.Clear();
            connectorLossAbThresholdItemCollection.Clear();
            spliceLossAbThresholdItemCollection.Clear();
            reflectanceAbThresholdItemCollection.Clear();
            attenuationAbThresholdItemCollection.Clear();
            sectionLengthAbThresholdItemCollection.Clear();

            spanLossBaThresholdItemCollection.Clear();
            spanLengthBaThresholdItemCollection.Clear();
            spanOrlBaThresholdItemCollection.Clear();
            connectorLossBaThresholdItemCollection.Clear();
            spliceLossBaThresholdItemCollection.Clear();
            reflectanceBaThresholdItemCollection.Clear();
            attenuationBaThresholdItemCollection.Clear();
            sectionLengthBaThresholdItemCollection.Clear();

            var thresholdsForAb =
                OtdrThresholdOperations.GetMeasurementThresholdAb(this);
            spanLossAbThresholdItemCollection.Add(thresholdsForAb[Properties.Resource.SpanLoss]);
            spanLengthAbThresholdItemCollection.Add(thresholdsForAb[Properties.Resource.SpanLength]);
            spanOrlAbThresholdItemCollection.Add(thresholdsForAb[Properties.Resource.SpanORL]);
            connectorLossAbThresholdItemCollection.Add(thresholdsForAb[
                Properties.Resource.UniDirConnectorLoss]);
            spliceLossAbThresholdItemCollection.Add(thresholdsForAb[Properties.Resource.UniDirSpliceLoss]);
            reflectanceAbThresholdItemCollection.Add(
                thresholdsForAb[Properties.Resource.ReflectanceThreshold]);
            attenuationAbThresholdItemCollection.Add(thresholdsForAb[
                Properties.Resource.FiberSectionAttenuation]);
            sectionLengthAbThresholdItemCollection.Add(thresholdsForAb[
                Properties.Resource.MinimumFiberSectionLength]);


            var thresholdsForBa =
                OtdrThresholdOperations.GetMeasurementThresholdBa(this);
            spanLossBaThresholdItemCollection.Add(thresholdsForBa[Properties.Resource.SpanLoss]);
            spanLengthBaThresholdItemCollection.Add(thresholdsForBa[Properties.Resource.SpanLength]);
            spanOrlBaThresholdItemCollection.Add(thresholdsForBa[Properties.Resource.SpanORL]);
            connectorLossBaThresholdItemCollection.Add(thresholdsForBa[
                Properties.Resource.UniDirConnectorLoss]);
            spliceLossBaThresholdItemCollection.Add(thresholdsForBa[
                Properties.Resource.UniDirSpliceLoss]);
            reflectanceBaThresholdItemCollection.Add(
                thresholdsForBa[Properties.Resource.ReflectanceThreshold]);
            attenuationBaThresholdItemCollection.Add(thresholdsForBa[
                Properties.Resource.FiberSectionAttenuation]);
            sectionLengthBaThresholdItemCollection.Add(thresholdsForBa[
                Properties.Resource.MinimumFiberSectionLength]);
        }

        /// <summary>
        /// Wavelength in whole nanometres. Only the constructor assigns it, so it stays 0 if the
        /// trace was not bidirectional.
        /// </summary>
        public int MeasurementWavelength { get; }
        public FactoryTestSettingInformation FactoryTestSettingInformationFromFile { get; set; }
        public bool IsDwdmMeasure { get; }
        public ThresholdHelper MeasurementSpecificThresholds { get; set; }
        public bool IsCwdmMeasure { get; }
        public string Frequency { get; }
        public string RealWavelength { get; }

        /// <summary>
        /// Returns one identifier made of the measurement id, a dash and the wavelength display
        /// text; an id F1 with wavelength text 1550 gives F1-1550. It needs MeasurementWindowInfo
        /// and the Summary group, so it works only after a build.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            var wavelength =
                MeasurementData[Properties.Resource.Summary]
                    .GroupsList[Properties.Resource.TestParameter]
                    .Fields["WavelengthAndFiberCode"]
                    .DisplayValue;
            var measurementId = MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            return new List<string> { measurementId + '-' + wavelength };
        }

        /// <summary>
        /// Rebuilds the file's Bidir measurement from its own trace without reloading thresholds.
        /// That measurement may be this one or another; if none is found, nothing happens.
        /// </summary>
        private void ReBuildAverageTrace()
        {
            var bdrMeasurement =
                (BidirectionalMeasurement)TestFile.Measurements.Find(measure =>
                    measure.Direction == MeasurementDirection.Bidir);
            if (bdrMeasurement != null)
            {
                var lpAveTrace = (Measure)bdrMeasurement.MeasurementReaderObject;
                bdrMeasurement.BuildMeasurementData(lpAveTrace, false);
            }
        }

        /// <summary>
        /// Rebuilds the file's AB sibling measurement from its own trace and refreshes its
        /// threshold identifier. It is skipped when the file holds no AB measurement.
        /// </summary>
        private void ReBuildAbTraceOfBdr()
        {
            var abMeasurement = (OtdrMeasurement)TestFile.Measurements.Find(measure =>
                measure.Direction == MeasurementDirection.AB);
            if (abMeasurement != null)
            {
                var lpNormalTrace = (Trace)abMeasurement.MeasurementReaderObject;
                abMeasurement.BuildMeasurementData(lpNormalTrace);
                MeasurementSupportUtilities.UpdateThresholdIdentifier(abMeasurement);
            }
        }

        /// <summary>
        /// Same as the AB rebuild, for the file's BA sibling measurement.
        /// </summary>
        private void ReBuildBaTraceOfBdr()
        {
            var baMeasurement = (OtdrMeasurement)TestFile.Measurements.Find(measure =>
                measure.Direction == MeasurementDirection.BA);
            if (baMeasurement != null)
            {
                var lpNormalTrace = (Trace)baMeasurement.MeasurementReaderObject;
                baMeasurement.BuildMeasurementData(lpNormalTrace);
                MeasurementSupportUtilities.UpdateThresholdIdentifier(baMeasurement);
            }
        }

        /// <summary>
        /// Reanalyses the BA sibling's trace, so that sibling must exist. A null trace fails at
        /// RecalculatePositions before ReAnalyzeTrace's own null check is reached, and the callers'
        /// catch blocks then restore the old setting.
        /// </summary>
        private void ReAnalyzeBaTraceOfBdr(bool resetSpanEnd)
        {
            var baTrace = GetBaTraceOfBdr();
            baTrace.RecalculatePositions();
            ReAnalyzeTrace(baTrace, resetSpanEnd);
        }

        /// <summary>
        /// Returns the BA sibling's trace, or null when the file has no BA measurement.
        /// </summary>
        private SinglePulseTrace GetBaTraceOfBdr()
        {
            var baMeasurement = (OtdrMeasurement)TestFile.Measurements.Find(measure =>
                measure.Direction == MeasurementDirection.BA);
            SinglePulseTrace baTrace = null;
            if (baMeasurement != null)
                baTrace = (SinglePulseTrace)baMeasurement.MeasurementReaderObject;
            return baTrace;
        }

        /// <summary>
        /// Same as the BA version, for the AB sibling's trace.
        /// </summary>
        private void ReAnlayseAbTraceOfBdr(bool resetSpanEnd)
        {
            var abTrace = GetAbTraceOfBdr();
            abTrace.RecalculatePositions();
            ReAnalyzeTrace(abTrace, resetSpanEnd);
        }

        /// <summary>
        /// Returns the AB sibling's trace, or null when the file has no AB measurement.
        /// </summary>
        private SinglePulseTrace GetAbTraceOfBdr()
        {
            var abMeasurement = (OtdrMeasurement)TestFile.Measurements.Find(measure =>
                measure.Direction == MeasurementDirection.AB);
            SinglePulseTrace abTrace = null;
            if (abMeasurement != null)
                abTrace = (SinglePulseTrace)abMeasurement.MeasurementReaderObject;
            return abTrace;
        }

        /// <summary>
        /// Full build pipeline, and the order matters. When requested, thresholds fill the combined
        /// slots before BuildSummaryInformation reads them. Direction slots are filled before the
        /// per-direction summaries. FillMeasurementData must come before
        /// BuildMeasurementWindowInfo, which reads the Summary and Identification groups.
        /// UpdateMatchingIdentifiers needs the window's Identifiers field and also builds all
        /// tables, which the status and column steps then read.
        /// </summary>
        internal void BuildMeasurementData(Measure otdrTrace, bool updateThreshold)
        {
            // SetOtdrAnalysisObject returns its argument, so the reader object becomes the trace
            // passed in.
            MeasurementReaderObject = SetOtdrAnalysisObject(otdrTrace);

            if (updateThreshold)
                BuildThresholdInformation(otdrTrace, true);

            BuildIdentificationInformation(otdrTrace);
            BuildSummaryInformation(otdrTrace, string.Empty);
            BuildAtoBAndBToAThresholds();
            // Only a single-pulse trace gets the direction-less marker summary; a bidirectional
            // trace gets one per direction below.
            if (otdrTrace is SinglePulseTrace)
                otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo(
                    (SinglePulseTrace)MeasurementReaderObject, false);
            if (otdrTrace is BidirectionalTrace)
            {
                var bidirectionalTrace = (BidirectionalTrace)MeasurementReaderObject;
                BuildIdentificationInformationForTraceAToB(bidirectionalTrace);
                BuildIdentificationInformationForTraceBToA(bidirectionalTrace);
                BuildSummaryInformationForTraceAToB(bidirectionalTrace, string.Empty, spanLossAbThresholdItemCollection,
                    spanLengthAbThresholdItemCollection, spanOrlAbThresholdItemCollection,
                    spliceLossAbThresholdItemCollection, reflectanceAbThresholdItemCollection);
                BuildSummaryInformationForTraceBToA(bidirectionalTrace, string.Empty, spanLossBaThresholdItemCollection,
                    spanLengthBaThresholdItemCollection, spanOrlBaThresholdItemCollection,
                    spliceLossBaThresholdItemCollection, reflectanceBaThresholdItemCollection);
                BuildMarkerSummaryInformationForTraceAToB(bidirectionalTrace);
                BuildMarkerSummaryInformationForTraceBToA(bidirectionalTrace);
            }

            FillMeasurementData();
            InitFilterString();
            BuildMeasurementWindowInfo(otdrTrace);
            UpdateMatchingIdentifiers();
            MeasurementStatus.FindMeasurementStatus(this);
            MeasurementStatus.SetStatusOfFile(TestFile);
            OtdrBaseFileProcessing.BuildEventCountColumnForMeasurementWindow(this);
            OtdrBaseFileProcessing.BuildOtherColumnsForMeasurementWindow(this);
            OtdrBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this);
        }

        /// <summary>
        /// Chooses where MeasurementThresholds come from. With UseCalculationThresholdsFromFile on,
        /// file thresholds are read when present. When they are absent, application thresholds are
        /// used, written into the trace, and the span flags reset from settings. With the setting
        /// off, application thresholds are always used, and they are written into the trace only if
        /// it had none. updateThresholdDefaults goes to ReadThresholdsFromFile; the construction
        /// path passes true and later refreshes pass false.
        /// </summary>
        public void BuildThresholdInformation(Measure trace, bool updateThresholdDefaults)
        {
            ThresholdItemCollection objThresholdItemCollection = null;
            var bidirTrace = (BidirectionalTrace)trace;
            if (otdrProperties.UseCalculationThresholdsFromFile)
            {
                if (bidirTrace.Thresholds == null)
                {
                    objThresholdItemCollection = GetApplicationThresholds(bidirTrace);
                    UpdateFileThreshold(bidirTrace, objThresholdItemCollection);
                    bidirTrace.IncludeSpanStart = otdrProperties.IncludeSpanStartValues;
                    bidirTrace.IncludeSpanEnd = otdrProperties.IncludeSpanEndValues;
                }
                else
                {
                    var thresholds = ((BidirectionalTrace)trace).Thresholds;
                    if (thresholds.NominalWavelength == 0) thresholds.Wavelength = ((BidirectionalTrace)trace).Wavelength;
                    MeasurementThresholds.Clear();
                    MeasurementThresholds =
                        OtdrBaseFileProcessing.ReadThresholdsFromFile(thresholds, false, updateThresholdDefaults,
                            InitialMeasurementThresholds);
                }
            }
            else
            {
                objThresholdItemCollection = GetApplicationThresholds(bidirTrace);
                if (bidirTrace.Thresholds == null)
                    UpdateFileThreshold(bidirTrace, objThresholdItemCollection);
            }

            // Same treatment as in BuildInitialThresholdInformation. Clones replace
            // MeasurementThresholds, with the unidirectional splice and connector items disabled
            // and set to NaN.
            if (objThresholdItemCollection != null)
            {
                MeasurementThresholds.Clear();
                foreach (var thresholdItem in objThresholdItemCollection)
                {
                    var dr = thresholdItem.Clone();
                    if (dr.Name == Properties.Resource.UniDirSpliceLoss ||
                        dr.Name == Properties.Resource.UniDirConnectorLoss)
                    {
                        dr.IsApply = new Field(dr.IsApply.Name, false, false);
                        dr.FailValue = new RangeField(dr.FailValue.Name, double.NaN, dr.FailValue.Unit,
                            dr.FailValue.SignificantDigit.GetValueOrDefault(), dr.FailValue.MinValue,
                            dr.FailValue.MaxValue,
                            double.NaN);
                        dr.WarningValue = new RangeField(dr.WarningValue.Name, double.NaN,
                            dr.WarningValue.Unit, dr.WarningValue.SignificantDigit.GetValueOrDefault(),
                            dr.WarningValue.MinValue, dr.WarningValue.MaxValue, double.NaN);
                    }

                    MeasurementThresholds.Add(dr);
                }
            }

            // The combined slots are refilled from the new MeasurementThresholds before the
            // identifier update below.
            FillFinalBdrThresholdInformation();
            MeasurementSupportUtilities.UpdateThresholdIdentifier(this);
        }

        /// <summary>
        /// Attaches application thresholds to the trace as a new BasicThreshold.
        /// IsThresholdsFromFileModified is set so that BuildMeasureThresholdInformation does not
        /// count this as a user edit. The file is marked modified only when events and thresholds
        /// are to be saved into files.
        /// </summary>
        private void UpdateFileThreshold(BidirectionalTrace trace, ThresholdItemCollection objThresholdItemCollection)
        {
            var singleFileTh = new BasicThreshold();
            OtdrBaseFileProcessing.WriteThresholdsIntoBasicThreshold(objThresholdItemCollection, singleFileTh, true);
            trace.Thresholds = singleFileTh;
            ((OtdrFile)TestFile).IsThresholdsFromFileModified = true;
            if (otdrProperties.SaveEventAndThresholdsInFile)
                TestFile.IsModified = true;
        }

        /// <summary>
        /// Application thresholds for this wavelength. The table is keyed by the integer nanometre
        /// MeasurementWavelength. An empty table, a missing key or an empty entry each fall back to
        /// a default collection built for the wavelength rounded to one decimal; for example,
        /// 1.55E-06 gives 1550.0.
        /// </summary>
        private ThresholdItemCollection GetApplicationThresholds(BidirectionalTrace trace)
        {
            var wavelength = Math.Round(trace.Wavelength * Math.Pow(10, 9), 1);
            ThresholdItemCollection objThresholdItemCollection;
            if (otdrProperties.ThresholdsList != null && otdrProperties.ThresholdsList.Count > 0)
            {
                otdrProperties.ThresholdsList.TryGetValue(MeasurementWavelength, out objThresholdItemCollection);
                if (objThresholdItemCollection == null || objThresholdItemCollection.Count <= 0)
                    objThresholdItemCollection =
                        OtdrBaseFileProcessing.CreateDefaultThresholdCollection(false, wavelength);
            }
            else
            {
                objThresholdItemCollection =
                    OtdrBaseFileProcessing.CreateDefaultThresholdCollection(false, wavelength);
            }

            return objThresholdItemCollection;
        }

        /// <summary>
        /// Each combined slot is cleared and given the item of its name from MeasurementThresholds.
        /// The bidirectional splice and connector slots are filled only when MeasurementType is BDR
        /// and stay empty otherwise. With no thresholds at all, every slot is emptied, so tables
        /// built afterwards get empty threshold inputs.
        /// </summary>
        private void FillFinalBdrThresholdInformation()
        {
            if (MeasurementThresholds != null && MeasurementThresholds.Count > 0)
            {

                #region Final Threshold

                spanLossThresholdItemCollection.Clear();
                spanLossThresholdItemCollection.Add(MeasurementThresholds[Properties.Resource.SpanLoss]);
                spanLengthThresholdItemCollection.Clear();
                spanLengthThresholdItemCollection.Add(MeasurementThresholds[Properties.Resource.SpanLength]);
                spanOrlThresholdItemCollection.Clear();
                spanOrlThresholdItemCollection.Add(MeasurementThresholds[Properties.Resource.SpanORL]);
                spliceLossThresholdItemCollection.Clear();
                spliceLossThresholdItemCollection.Add(MeasurementThresholds[Properties.Resource.UniDirSpliceLoss]);
                bidirSpliceLossThresholdItemCollection.Clear();
                if (MeasurementType == "BDR")
                {
                    bidirSpliceLossThresholdItemCollection.Add(
                        MeasurementThresholds[Properties.Resource.BidirSpliceLoss]);
                }

                reflectanceThresholdItemCollection.Clear();
                reflectanceThresholdItemCollection.Add(
                    MeasurementThresholds[Properties.Resource.ReflectanceThreshold]);
                attenuationThresholdItemCollection.Clear();
                attenuationThresholdItemCollection.Add(
                    MeasurementThresholds[Properties.Resource.FiberSectionAttenuation]);
                sectionLengthThresholdItemCollection.Clear();
                sectionLengthThresholdItemCollection.Add(
                    MeasurementThresholds[Properties.Resource.MinimumFiberSectionLength]);
                connectorLossThresholdItemCollection.Clear();
                connectorLossThresholdItemCollection.Add(
                    MeasurementThresholds[Properties.Resource.UniDirConnectorLoss]);
                bidirConnectorLossThresholdItemCollection.Clear();
                if (MeasurementType == "BDR")
                {
                    bidirConnectorLossThresholdItemCollection.Add(
                        MeasurementThresholds[Properties.Resource.BidirConnectorLoss]);
                }

                #endregion
            }
            else
            {
                spanLossThresholdItemCollection.Clear();
                spanLengthThresholdItemCollection.Clear();
                spanOrlThresholdItemCollection.Clear();
                spliceLossThresholdItemCollection.Clear();
                bidirSpliceLossThresholdItemCollection.Clear();
                reflectanceThresholdItemCollection.Clear();
                attenuationThresholdItemCollection.Clear();
                sectionLengthThresholdItemCollection.Clear();
                connectorLossThresholdItemCollection.Clear();
                bidirConnectorLossThresholdItemCollection.Clear();
            }
        }

        /// <summary>
        /// Recomputes the matching identifiers from the Identification/Identifiers group and writes
        /// the identifier text into the measurement window and the file window. It then rebuilds
        /// every result table, combined and per direction, so each caller also gets fresh tables.
        /// Both windows must carry an Identifiers field.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            if (MatchingInfo.Count > 0)
                MatchingInfo.Clear();
            var identificationGroup = MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers];
            var matchingIdentifiers = ServiceRepository.MatchingService
                .GetMeasurementMatchingIdentifiers(identificationGroup.Fields, true);
            MatchingInfo = matchingIdentifiers;
            var fieldMeasurementsIdField =
                MeasurementWindowInfo.MeasurementsIdFields["Identifiers"];
            var dockPlugField =
                ((DockWindowInfo)TestFile.FileWindowInfo).PlugSpecificFields["Identifiers"];
            var measurementIdentifier = Ralsanex.FastReporter.Common.Utilities.GetIdentifiers(this);
            // Assigning one value to both fields keeps the measurement window and the file window
            // showing the same identifier.
            fieldMeasurementsIdField.Value = dockPlugField.Value = measurementIdentifier;

            // BuildEventTable runs first because it clears MeasurementResultData; the direction
            // builders only append to it.
            BuildEventTable((Measure)MeasurementReaderObject);
            if (MeasurementReaderObject is BidirectionalTrace)
            {
                BuildEventTableForTraceAToB((Measure)MeasurementReaderObject, connectorLossAbThresholdItemCollection,
                    spliceLossAbThresholdItemCollection, reflectanceAbThresholdItemCollection,
                    attenuationAbThresholdItemCollection, sectionLengthAbThresholdItemCollection);
                BuildEventTableForTraceBToA((Measure)MeasurementReaderObject, connectorLossBaThresholdItemCollection,
                    spliceLossBaThresholdItemCollection, reflectanceBaThresholdItemCollection,
                    attenuationBaThresholdItemCollection, sectionLengthBaThresholdItemCollection);
            }

        }

        /// <summary>
        /// Publishes the built groups into MeasurementData. The first call adds them; later calls
        /// replace each group by name, which relies on the names the groups were built with. The
        /// per-direction groups are included only for a bidirectional trace.
        /// </summary>
        private void FillMeasurementData()
        {
            var trace = (Measure)MeasurementReaderObject;
            if (MeasurementData.Count > 0)
            {
                MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification] = identificationGroups;
                MeasurementData[Properties.Resource.Summary] = summaryGroups;
                if (trace is BidirectionalTrace)
                {
                    MeasurementData["Trace A To B Identification"] = traceAtoBIdentificationGroups;
                    MeasurementData["Trace B To A Identification"] = traceBtoAIdentificationGroups;
                    MeasurementData["Trace A To B Summary"] = traceAtoBSummaryGroups;
                    MeasurementData["Trace B To A Summary"] = traceBtoASummaryGroups;
                    MeasurementData["Trace A To B Markers Summary"] = traceAtoBMarkerSummaryGroups;
                    MeasurementData["Trace B To A Markers Summary"] = traceBtoAMarkerSummaryGroups;
                }
            }
            else
            {
                MeasurementData.Add(identificationGroups);
                MeasurementData.Add(summaryGroups);
                if (trace is BidirectionalTrace)
                {
                    MeasurementData.Add(traceAtoBIdentificationGroups);
                    MeasurementData.Add(traceBtoAIdentificationGroups);

                    MeasurementData.Add(traceAtoBSummaryGroups);
                    MeasurementData.Add(traceBtoASummaryGroups);

                    MeasurementData.Add(traceAtoBMarkerSummaryGroups);
                    MeasurementData.Add(traceBtoAMarkerSummaryGroups);
                }
            }
        }

        public MeasurementDirection Direction { get; set; }
        public bool SupportMainMeasurement { get; set; } = true;
        public FieldOfApplication FieldOfApplication { get; set; } = FieldOfApplication.ConfirmationTest;

        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();
        /// <summary>
        /// Named groups published by FillMeasurementData. Many members read Summary and
        /// Identification from here by name.
        /// </summary>
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();
        /// <summary>
        /// Result tables. BuildEventTable clears the collection and the direction builders append
        /// to it, so after a full refresh it holds 3 combined tables plus 4 per direction, 11 in
        /// all.
        /// </summary>
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();
        /// <summary>
        /// Current thresholds. BuildThresholdInformation replaces or refills them, and
        /// BuildMeasureThresholdInformation edits them item by item.
        /// </summary>
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();
        /// <summary>
        /// Baseline thresholds captured at construction. ReadThresholdsFromFile receives them
        /// whenever file thresholds are reloaded.
        /// </summary>
        public ThresholdItemCollection InitialMeasurementThresholds { get; private set; } = new ThresholdItemCollection();
        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();
        public bool SelectMeasurementWithFileSelection { get; set; } = true;

        /// <summary>
        /// Two measurements are equal when their file type and measurement type agree and, for
        /// bidirectional traces, the AB and BA acquisition dates, the unit serial numbers at
        /// locations A and B, and the wavelength field all match. The other measurement is built
        /// first if it has no data. If this one has no data, or the other is not bidirectional, the
        /// result is false.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            var isIdentical = false;
            if (TestFile.FileType == measurementToCompare.TestFile.FileType &&
                MeasurementType == measurementToCompare.MeasurementType)
            {
                if (measurementToCompare.MeasurementData.Count == 0)
                    measurementToCompare.BuildMeasurementData();
                if (MeasurementData.Count > 0)
                {
                    Trace abTrace = null;
                    Trace baTrace = null;
                    Trace abCompareTrace = null;
                    Trace baCompareTrace = null;
                    if ((BidirectionalTrace)MeasurementReaderObject != null)
                    {
                        baTrace = ((BidirectionalTrace)MeasurementReaderObject).TraceBA;
                        abTrace = ((BidirectionalTrace)MeasurementReaderObject).TraceAB;
                    }

                    if (measurementToCompare.MeasurementReaderObject is BidirectionalTrace compareTrace)
                    {
                        baCompareTrace = compareTrace.TraceBA;
                        abCompareTrace = compareTrace.TraceAB;
                    }

                    if (baCompareTrace != null && baTrace != null && baTrace.Date == baCompareTrace.Date
                        && abTrace.Date == abCompareTrace.Date &&
                        MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                            .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value.ToString() ==
                        measurementToCompare.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                            .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value.ToString() &&
                        MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                            .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB].Fields["Unit Serial Number"].Value.ToString() ==
                        measurementToCompare.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                            .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB].Fields["Unit Serial Number"].Value.ToString() &&
                        MeasurementData[Properties.Resource.Summary]
                            .GroupsList[Properties.Resource.TestParameter].Fields["Wavelength"].Value.ToString() ==
                        measurementToCompare.MeasurementData[Properties.Resource.Summary]
                            .GroupsList[Properties.Resource.TestParameter].Fields["Wavelength"].Value.ToString())
                    {
                        isIdentical = true;
                    }
                }
            }

            return isIdentical;
        }

        /// <summary>
        /// The trace. Rebuilds and reanalyses assign it the same object again.
        /// </summary>
        public object MeasurementReaderObject { get; set; }

        /// <summary>
        /// Clone of the file's thresholds at construction, or null when the file had none. The span
        /// branch of UpdateMeasurements uses that difference to decide whether to mark the file
        /// modified.
        /// </summary>
        public BasicThreshold InitialBasicThreshold { get; private set; }
        public bool InitialIncludeSpanStart { get; private set; }
        public bool InitialIncludeSpanEnd { get; private set; }

        /// <summary>
        /// Span-start flag for the measurement. The constructor sets it, and span edits update it
        /// when file thresholds are in use.
        /// </summary>
        public bool MeasurementSpanStart { get; private set; }

        public bool MeasurementSpanEnd { get; private set; }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        public ITestFile TestFile { get; set; }

        /// <summary>
        /// Central handler for edits, routed by field name or caption. Every call first sets the
        /// DWDM channel column and refreshes the direction thresholds. Threshold, span, precision,
        /// pulse, time-format and distance-unit changes rebuild what they affect. Test-setting
        /// names go to their Update method, and any unrecognised name is handled as an
        /// identification edit. Most branches end by recomputing status for the measurement and the
        /// file.
        /// </summary>
        public void UpdateMeasurements(Field field)
        {
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["DWDMChannelName"].Value =
                DwdmChannelName;
            BuildAtoBAndBToAThresholds();
            // Match only recomputes the matching identifiers, which also rebuilds the result
            // tables.
            if (field.Name == "Match")
            {
                UpdateMatchingIdentifiers();
            }
            else if (field.Name == "threshold modified" ||
                     field.Name == "threshold deleted" || field.Name == "mesthreshold modified")
            {
                // mesthreshold modified applies the edited items one by one. threshold modified
                // and threshold deleted reload all thresholds from their source without default
                // updates.
                if (field.Name == "mesthreshold modified")
                    BuildMeasureThresholdInformation(field.ThresholdItems);
                else
                    BuildThresholdInformation((Measure)MeasurementReaderObject, false);
                // After thresholds change, summaries, marker groups and tables are rebuilt so
                // verdicts use the new limits. Summaries come before FillMeasurementData and
                // tables after it.
                BuildSummaryInformation((Measure)MeasurementReaderObject, string.Empty);
                if (MeasurementReaderObject is BidirectionalTrace)
                {
                    BuildSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject,
                        string.Empty, spanLossAbThresholdItemCollection, spanLengthAbThresholdItemCollection,
                        spanOrlAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                        reflectanceAbThresholdItemCollection);
                    BuildSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject,
                        string.Empty, spanLossBaThresholdItemCollection, spanLengthBaThresholdItemCollection,
                        spanOrlBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                        reflectanceBaThresholdItemCollection);
                    BuildMarkerSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject);
                    BuildMarkerSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject);
                }

                FillMeasurementData();
                BuildEventTable((Measure)MeasurementReaderObject);
                if (MeasurementReaderObject is BidirectionalTrace)
                {
                    BuildEventTableForTraceAToB((Measure)MeasurementReaderObject,
                        connectorLossAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                        reflectanceAbThresholdItemCollection, attenuationAbThresholdItemCollection,
                        sectionLengthAbThresholdItemCollection);
                    BuildEventTableForTraceBToA((Measure)MeasurementReaderObject,
                        connectorLossBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                        reflectanceBaThresholdItemCollection, attenuationBaThresholdItemCollection,
                        sectionLengthBaThresholdItemCollection);
                }

                MeasurementStatus.FindMeasurementStatus(this);
                MeasurementStatus.SetStatusOfFile(TestFile);
                UpdateMeasurementWindowPlugSpecificFields();
            }
            else if (field.Caption == "Value" ||
                     field.Caption == "FieldCaption" ||
                     Ralsanex.FastReporter.Common.Properties.Resources.FiberId.ToLower()
                         .Equals(field.Caption.ToLower())
                     || field.Caption.ToLower() == "fiber id")
            {
                // The captions Value or FieldCaption, or a fiber id caption compared without case,
                // mark a custom identifier edit.
                OtdrCustomIdentifiers.UpdateCustomIdentifiersField(field, this);
            }
            else if (field.Name == "Direction")
            {
                // The new direction is stored on the file and on the measurement, but both windows
                // are still labelled Bidir. Identification is rebuilt, and the unit models and
                // serial numbers for both ends are copied into the window columns.
                TestFile.Direction = (MeasurementDirection)field.Value;
                Direction = (MeasurementDirection)field.Value;
                ((DockWindowInfo)MeasurementWindowInfo).Direction.Value = "Bidir";
                ((DockWindowInfo)TestFile.FileWindowInfo).Direction.Value = "Bidir";
                BuildIdentificationInformation((Measure)MeasurementReaderObject);
                FillMeasurementData();

                ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields[Ralsanex.FastReporter.Common.Properties.Resources.A_B_MODEL].Value =
                    MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                        .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA].Fields["Unit model"].Value;
                ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields[Ralsanex.FastReporter.Common.Properties.Resources.A_B_SERIAL_NUMBER].Value =
                    MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                        .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value;
                ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields[Ralsanex.FastReporter.Common.Properties.Resources.B_A_MODEL].Value =
                    MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                        .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB].Fields["Unit model"].Value;
                ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields[Ralsanex.FastReporter.Common.Properties.Resources.B_A_SERIAL_NUMBER].Value =
                    MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                        .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB].Fields["Unit Serial Number"].Value;
                // The Direction column of every details table in the file is rewritten with this
                // measurement's direction. Then OnProjectPropertiesModified is called on the
                // settings object with this measurement as sender.
                foreach (var measure in TestFile.Measurements)
                    if (measure.MeasurementResultData != null &&
                        measure.MeasurementResultData["Measurement Details Table"] != null)
                        foreach (DataRow row in measure.MeasurementResultData["Measurement Details Table"]
                            .Rows)
                            row[Properties.Resource.EventTable_DirectionColumn] = this.Direction;
                otdrProperties.OnProjectPropertiesModified(this, null);
            }
            else if (field.Name == "Span" || field.Name == "MesSpan")
            {
                // Span inclusion is stored on the trace only when calculation thresholds come from
                // the file. The caption picks start or end, and a value that does not parse counts
                // as false. When file thresholds exist (InitialBasicThreshold set), the file is
                // always marked modified; otherwise only when saving into files is enabled.
                if (otdrProperties.UseCalculationThresholdsFromFile)
                {
                    if (field.Caption == "SpanStart")
                    {
                        bool.TryParse(field.Value.ToString(), out var spanStartValue);
                        ((BidirectionalTrace)MeasurementReaderObject).IncludeSpanStart = spanStartValue;
                        MeasurementSpanStart = spanStartValue;
                        if (InitialBasicThreshold == null)
                        {
                            if (otdrProperties.SaveEventAndThresholdsInFile)
                                TestFile.IsModified = true;
                        }
                        else
                        {
                            TestFile.IsModified = true;
                        }
                    }
                    else if (field.Caption == "SpanEnd")
                    {
                        bool.TryParse(field.Value.ToString(), out var spanEndValue);
                        ((BidirectionalTrace)MeasurementReaderObject).IncludeSpanEnd = spanEndValue;
                        MeasurementSpanEnd = spanEndValue;
                        if (InitialBasicThreshold == null)
                        {
                            if (otdrProperties.SaveEventAndThresholdsInFile)
                                TestFile.IsModified = true;
                        }
                        else
                        {
                            TestFile.IsModified = true;
                        }
                    }
                }
                else if (otdrProperties.SaveEventAndThresholdsInFile)
                {
                    TestFile.IsModified = true;
                }

                // A span change affects every span result, so all summaries, tables and marker
                // groups are rebuilt before the three span columns of the window are updated.
                BuildSummaryInformation((Measure)MeasurementReaderObject, string.Empty);
                BuildSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject, string.Empty,
                    spanLossAbThresholdItemCollection, spanLengthAbThresholdItemCollection,
                    spanOrlAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                    reflectanceAbThresholdItemCollection);
                BuildSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject, string.Empty,
                    spanLossBaThresholdItemCollection, spanLengthBaThresholdItemCollection,
                    spanOrlBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                    reflectanceBaThresholdItemCollection);
                BuildEventTable((Measure)MeasurementReaderObject);
                BuildEventTableForTraceAToB((Measure)MeasurementReaderObject, connectorLossAbThresholdItemCollection,
                    spliceLossAbThresholdItemCollection, reflectanceAbThresholdItemCollection,
                    attenuationAbThresholdItemCollection, sectionLengthAbThresholdItemCollection);
                BuildEventTableForTraceBToA((Measure)MeasurementReaderObject, connectorLossBaThresholdItemCollection,
                    spliceLossBaThresholdItemCollection, reflectanceBaThresholdItemCollection,
                    attenuationBaThresholdItemCollection, sectionLengthBaThresholdItemCollection);
                BuildMarkerSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject);
                BuildMarkerSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject);
                FillMeasurementData();
                UpdateSpanLength();
                UpdateSpanOrl();
                UpdateSpanLoss();
                MeasurementStatus.FindMeasurementStatus(this);
                MeasurementStatus.SetStatusOfFile(TestFile);
            }
            else if (field.Name == "NumericValuesPrecisionModified")
            {
                // A precision change reloads thresholds and rebuilds every group and table so all
                // values are formatted again.
                BuildThresholdInformation((Measure)MeasurementReaderObject, false);
                BuildSummaryInformation((Measure)MeasurementReaderObject, string.Empty);
                if (MeasurementReaderObject is BidirectionalTrace)
                {
                    BuildSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject, string.Empty,
                        spanLossAbThresholdItemCollection, spanLengthAbThresholdItemCollection,
                        spanOrlAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                        reflectanceAbThresholdItemCollection);
                    BuildSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject, string.Empty,
                        spanLossBaThresholdItemCollection, spanLengthBaThresholdItemCollection,
                        spanOrlBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                        reflectanceBaThresholdItemCollection);
                }

                if (MeasurementReaderObject is BidirectionalTrace)
                {
                    BuildMarkerSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject);
                    BuildMarkerSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject);
                }

                FillMeasurementData();
                MeasurementResultData.Clear();
                BuildEventTable((Measure)MeasurementReaderObject);
                if (MeasurementReaderObject is BidirectionalTrace)
                {
                    BuildEventTableForTraceAToB((Measure)MeasurementReaderObject,
                        connectorLossAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                        reflectanceAbThresholdItemCollection, attenuationAbThresholdItemCollection,
                        sectionLengthAbThresholdItemCollection);
                    BuildEventTableForTraceBToA((Measure)MeasurementReaderObject,
                        connectorLossBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                        reflectanceBaThresholdItemCollection, attenuationBaThresholdItemCollection,
                        sectionLengthBaThresholdItemCollection);
                }

                MeasurementStatus.FindMeasurementStatus(this);
                MeasurementStatus.SetStatusOfFile(TestFile);
                UpdateSpanLength();
                UpdateSpanOrl();
                UpdateSpanLoss();
            }
            else if (field.Name == "Pulse")
            {
                // A pulse change rebuilds only the summaries; tables and marker groups are left as
                // they are.
                BuildSummaryInformation((Measure)MeasurementReaderObject, string.Empty);
                if (MeasurementReaderObject is BidirectionalTrace)
                {
                    BuildSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject, string.Empty,
                        spanLossAbThresholdItemCollection, spanLengthAbThresholdItemCollection,
                        spanOrlAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                        reflectanceAbThresholdItemCollection);
                    BuildSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject, string.Empty,
                        spanLossBaThresholdItemCollection, spanLengthBaThresholdItemCollection,
                        spanOrlBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                        reflectanceBaThresholdItemCollection);
                }

                FillMeasurementData();
                MeasurementStatus.FindMeasurementStatus(this);
                MeasurementStatus.SetStatusOfFile(TestFile);
            }
            else switch (field.Name)
            {
                case "TIMEFORMAT":
                case "SHOWTIMEDIFFERENCE":
                    // Time-format changes redo the identification, the measurement test date and
                    // the file's modified date, since all three show formatted times.
                    BuildIdentificationInformation((Measure)MeasurementReaderObject);
                    UpdateMeasurementWindowInfo((Measure)MeasurementReaderObject);
                    UpdateFileWindowInfo();
                    FillMeasurementData();
                    MeasurementStatus.FindMeasurementStatus(this);
                    MeasurementStatus.SetStatusOfFile(TestFile);
                    break;
                default:
                    // A distance-unit change reloads thresholds so converted limits are used. The
                    // summaries reuse the current test-setting group instead of rebuilding it. Of
                    // the window's span columns, only span length is refreshed here.
                    if (field.Name == "DISTANCEUNIT")
                    {
                        BuildThresholdInformation((Measure)MeasurementReaderObject, false);
                        BuildSummaryInformation((Measure)MeasurementReaderObject, "DISTANCEUNIT");
                        BuildMarkerSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject);
                        BuildMarkerSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject);
                        BuildEventTable((Measure)MeasurementReaderObject);
                        if (MeasurementReaderObject is BidirectionalTrace)
                        {
                            BuildSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject,
                                "DISTANCEUNIT", spanLossAbThresholdItemCollection,
                                spanLengthAbThresholdItemCollection, spanOrlAbThresholdItemCollection,
                                spliceLossAbThresholdItemCollection, reflectanceAbThresholdItemCollection);
                            BuildSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject,
                                "DISTANCEUNIT", spanLossBaThresholdItemCollection,
                                spanLengthBaThresholdItemCollection, spanOrlBaThresholdItemCollection,
                                spliceLossBaThresholdItemCollection, reflectanceBaThresholdItemCollection);

                            BuildEventTableForTraceAToB((Measure)MeasurementReaderObject,
                                connectorLossAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                                reflectanceAbThresholdItemCollection, attenuationAbThresholdItemCollection,
                                sectionLengthAbThresholdItemCollection);
                            BuildEventTableForTraceBToA((Measure)MeasurementReaderObject,
                                connectorLossBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                                reflectanceBaThresholdItemCollection, attenuationBaThresholdItemCollection,
                                sectionLengthBaThresholdItemCollection);
                        }

                        FillMeasurementData();
                        ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Length"].Value =
                            GetSpanLengthValue();
                        ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Length"]
                            .SetVerdict(GetSpanLengthVerdict());
                        MeasurementStatus.FindMeasurementStatus(this);
                        MeasurementStatus.SetStatusOfFile(TestFile);
                    }
                    else
                    {
                        // Every remaining name is a user edit: the file is marked modified and the
                        // flag for application-written thresholds is cleared.
                        TestFile.IsModified = true;

                        if (field.Name != "mesthreshold modified"
                            && ((OtdrFile)TestFile).IsThresholdsFromFileModified)
                            ((OtdrFile)TestFile).IsThresholdsFromFileModified = false;
                        switch (field.Name)
                        {
                            case "IOR":
                                UpdateIor(field);
                                MeasurementStatus.FindMeasurementStatus(this);
                                MeasurementStatus.SetStatusOfFile(TestFile);
                                UpdateMeasurementWindowPlugSpecificFields();
                                break;
                            case "Backscatter":
                                UpdateBackScatter(field);
                                MeasurementStatus.FindMeasurementStatus(this);
                                MeasurementStatus.SetStatusOfFile(TestFile);
                                UpdateMeasurementWindowPlugSpecificFields();
                                break;
                            case "HelixFactor":
                                UpdateHelixFactor(field);
                                MeasurementStatus.FindMeasurementStatus(this);
                                MeasurementStatus.SetStatusOfFile(TestFile);
                                UpdateMeasurementWindowPlugSpecificFields();
                                break;
                            case "Splice loss threshold":
                                UpdateSpliceLossThreshold(field);
                                MeasurementStatus.FindMeasurementStatus(this);
                                MeasurementStatus.SetStatusOfFile(TestFile);
                                UpdateMeasurementWindowPlugSpecificFields();
                                break;
                            case "Reflectance threshold":
                                UpdateReflectanceThreshold(field);
                                MeasurementStatus.FindMeasurementStatus(this);
                                MeasurementStatus.SetStatusOfFile(TestFile);
                                UpdateMeasurementWindowPlugSpecificFields();
                                break;
                            // The two revert commands: one restores the values from the file, the
                            // other the built-in defaults.
                            case "RevertFileTestSettings":
                                UpdateTestSettingsToFactorySettings();
                                break;
                            case "RevertFactorySettings":
                                UpdateTestSettingsToDefaultValues();
                                break;
                            // Unknown names are passed on as identification edits, after which
                            // matching identifiers and tables are rebuilt.
                            default:
                                MeasurementIdentificationInformation.UpdateIdentificationInformation(field,
                                    this);
                                UpdateMatchingIdentifiers();
                                MeasurementStatus.FindMeasurementStatus(this);
                                MeasurementStatus.SetStatusOfFile(TestFile);
                                break;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Rebuilds the per-direction identification, summary and marker groups and publishes them.
        /// The combined groups are left as they were built.
        /// </summary>
        private void UpdateMeasurementInformation()
        {
            if (MeasurementReaderObject is BidirectionalTrace bidirectionalTrace)
            {
                BuildIdentificationInformationForTraceAToB(bidirectionalTrace);
                BuildIdentificationInformationForTraceBToA(bidirectionalTrace);
                BuildSummaryInformationForTraceAToB(bidirectionalTrace, string.Empty, spanLossAbThresholdItemCollection,
                    spanLengthAbThresholdItemCollection, spanOrlAbThresholdItemCollection,
                    spliceLossAbThresholdItemCollection, reflectanceAbThresholdItemCollection);
                BuildSummaryInformationForTraceBToA(bidirectionalTrace, string.Empty, spanLossBaThresholdItemCollection,
                    spanLengthBaThresholdItemCollection, spanOrlBaThresholdItemCollection,
                    spliceLossBaThresholdItemCollection, reflectanceBaThresholdItemCollection);
                BuildMarkerSummaryInformationForTraceAToB(bidirectionalTrace);
                BuildMarkerSummaryInformationForTraceBToA(bidirectionalTrace);
                FillMeasurementData();
            }

            if (MeasurementReaderObject is BidirectionalTrace trace)
            {
                BuildIdentificationInformationForTraceAToB(trace);
                BuildIdentificationInformationForTraceBToA(trace);

                FillMeasurementData();
            }
        }

        /// <summary>
        /// Copies span length, loss and ORL text and verdicts from the Summary results group into
        /// the window's plug-specific columns, then refreshes the optional columns. The summary
        /// must already be published.
        /// </summary>
        private void UpdateMeasurementWindowPlugSpecificFields()
        {
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Length"].Value =
                GetSpanLengthValue();
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Length"]
                .SetVerdict(GetSpanLengthVerdict());
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Loss"].Value =
                GetSpanLossValue();
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Loss"]
                .SetVerdict(GetSpanLossVerdict());
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_ORL"].Value =
                GetSpanOrlValue();
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_ORL"]
                .SetVerdict(GetSpanOrlVerdict());
            OtdrBaseFileProcessing.UpdateMeasurementWindowOptionalColumnsValue(this);
        }

        /// <summary>
        /// Appends the report distance unit only to a finite number: 12.34 gets the unit after it,
        /// while a dash placeholder or NaN text is returned unchanged. Parsing uses the current
        /// culture.
        /// </summary>
        private string GetSpanLengthValue()
        {
            var summaryGroup = MeasurementData[Properties.Resource.Summary]
                .GroupsList[Properties.Resource.Results];
            var spanLength = summaryGroup.Fields["Span length"].DisplayValue;
            var isNumber = double.TryParse(spanLength, out var doubleValue);
            return isNumber && !double.IsNaN(doubleValue) && !double.IsInfinity(doubleValue)
                ? spanLength + ' ' + ServiceRepository.ReportSettings.DistanceUnit
                : spanLength;
        }

        /// <summary>
        /// The verdict comes from the same Summary field the value is read from, so text and
        /// verdict stay in step.
        /// </summary>
        private Ralsanex.FastReporter.ContractLayer.Enums.Verdict GetSpanLengthVerdict()
        {
            var summaryGroup = MeasurementData[Properties.Resource.Summary]
                .GroupsList[Properties.Resource.Results];
            return summaryGroup.Fields["Span length"].Verdict;
        }

        /// <summary>
        /// Same rule with dB: 3.21 becomes 3.21 dB, while text that is not a finite number stays as
        /// it is.
        /// </summary>
        private string GetSpanLossValue()
        {
            var summaryGroup = MeasurementData[Properties.Resource.Summary]
                .GroupsList[Properties.Resource.Results];
            var spanLoss = summaryGroup.Fields["Span loss"].DisplayValue;
            var isNumber = double.TryParse(spanLoss, out var doubleValue);
            return isNumber && !double.IsNaN(doubleValue) && !double.IsInfinity(doubleValue) ? spanLoss + " dB" : spanLoss;
        }

        private Ralsanex.FastReporter.ContractLayer.Enums.Verdict GetSpanLossVerdict()
        {
            var summaryGroup = MeasurementData[Properties.Resource.Summary]
                .GroupsList[Properties.Resource.Results];
            return summaryGroup.Fields["Span loss"].Verdict;
        }

        /// <summary>
        /// ORL uses a text check instead of a number parse: any display text that does not contain
        /// three dashes gets dB appended.
        /// </summary>
        private string GetSpanOrlValue()
        {
            var summaryGroup = MeasurementData[Properties.Resource.Summary]
                .GroupsList[Properties.Resource.Results];
            var spanOrl = summaryGroup.Fields["Span ORL"].DisplayValue;
            return !spanOrl.Contains("---") ? spanOrl + " dB" : spanOrl;
        }

        private Ralsanex.FastReporter.ContractLayer.Enums.Verdict GetSpanOrlVerdict()
        {
            var summaryGroup = MeasurementData[Properties.Resource.Summary]
                .GroupsList[Properties.Resource.Results];
            return summaryGroup.Fields["Span ORL"].Verdict;
        }

        /// <summary>
        /// Refreshes the span length column and its verdict from the Summary group; loss and ORL
        /// have their own helpers.
        /// </summary>
        private void UpdateSpanLength()
        {
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Length"].Value =
                GetSpanLengthValue();
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Length"]
                .SetVerdict(GetSpanLengthVerdict());
        }

        /// <summary>
        /// Overload used for end-of-fiber edits; updateSetting is passed on as resetSpanEnd.
        /// Whatever the field, the application-thresholds flag is cleared and identifiers, tables
        /// and status are refreshed.
        /// </summary>
        public void UpdateMeasurements(Field field, bool updateSetting)
        {
            if (field.Name == "End-of-fiber threshold")
            {
                TestFile.IsModified = true;
                UpdateEndOfFiberThreshold(field, updateSetting);
                UpdateMeasurementWindowPlugSpecificFields();
                // The per-direction groups are republished after the reanalysis so their summaries
                // reflect the new fiber end.
                UpdateMeasurementInformation();
            }

            ((OtdrFile)TestFile).IsThresholdsFromFileModified = false;
            UpdateMatchingIdentifiers();
            MeasurementStatus.FindMeasurementStatus(this);
            MeasurementStatus.SetStatusOfFile(TestFile);
        }

        /// <summary>
        /// Applies marker positions to one direction's trace: BA picks the B-to-A trace, and any
        /// other direction picks the A-to-B trace. With updateMarkerSummary, only markers flagged
        /// as changed are written and that direction's summary is rebuilt. Without it, all four
        /// positions are written and no summary is rebuilt.
        /// </summary>
        public void UpdateMeasurementsForMarkers(MarkerPositions markersPositions,
            MeasurementDirection direction, bool updateMarkerSummary)
        {
            var bidirectionalTrace = (BidirectionalTrace)MeasurementReaderObject;
            SinglePulseTrace trace;
            if (direction == MeasurementDirection.BA)
                trace = bidirectionalTrace.TraceBA as SinglePulseTrace;
            else
                trace = bidirectionalTrace.TraceAB as SinglePulseTrace;

            // A fresh marker summary is created for the chosen trace on every call.
            otdrMarkerSummaryInfo = new OtdrMarkerSummaryInfo(trace, false);
            if (updateMarkerSummary)
            {
                if (markersPositions.SubMarkerAChanged)
                    OtdrMarkerSummaryInfo.SetSubMarkerAValue(markersPositions.SubMarkerAPosition, trace);
                if (markersPositions.MarkerAChanged)
                    OtdrMarkerSummaryInfo.SetMarkerAValue(markersPositions.MarkerAPosition, trace);
                if (markersPositions.MarkerBChanged)
                    OtdrMarkerSummaryInfo.SetMarkerBValue(markersPositions.MarkerBPosition, trace);
                if (markersPositions.SubMarkerBChanged)
                    OtdrMarkerSummaryInfo.SetSubMarkerBValue(markersPositions.SubMarkerBPosition, trace);
            }
            else
            {
                OtdrMarkerSummaryInfo.SetSubMarkerAValue(markersPositions.SubMarkerAPosition, trace);
                OtdrMarkerSummaryInfo.SetMarkerAValue(markersPositions.MarkerAPosition, trace);
                OtdrMarkerSummaryInfo.SetMarkerBValue(markersPositions.MarkerBPosition, trace);
                OtdrMarkerSummaryInfo.SetSubMarkerBValue(markersPositions.SubMarkerBPosition, trace);
            }

            if (updateMarkerSummary)
                BuildMarkerSummaryInformation(direction);
        }

        /// <summary>
        /// Rebuilds the marker groups for AB or BA and republishes them. Any other direction only
        /// republishes the existing groups. Only FindMeasurementStatus runs here.
        /// </summary>
        public void BuildMarkerSummaryInformation(MeasurementDirection direction)
        {
            if (MeasurementReaderObject is BidirectionalTrace trace)
            {
                switch (direction)
                {
                    case MeasurementDirection.AB:
                        BuildMarkerSummaryInformationForTraceAToB(trace);
                        break;
                    case MeasurementDirection.BA:
                        BuildMarkerSummaryInformationForTraceBToA(trace);
                        break;
                }

                FillMeasurementData();
            }

            MeasurementStatus.FindMeasurementStatus(this);
        }


        /// <summary>
        /// Common refresh after a test-setting change. It reloads thresholds without default
        /// updates, rebuilds the combined and per-direction summaries and marker groups, publishes
        /// them, then rebuilds the tables. The catch blocks of the Update methods also call it to
        /// redraw after restoring old values.
        /// </summary>
        private void UpdateMeasurementInformationAfterTestSettingFieldModified()
        {
            BuildThresholdInformation((Measure)MeasurementReaderObject, false);
            BuildSummaryInformation((Measure)MeasurementReaderObject, string.Empty);
            if (MeasurementReaderObject is BidirectionalTrace)
            {
                BuildSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject, string.Empty,
                    spanLossAbThresholdItemCollection, spanLengthAbThresholdItemCollection,
                    spanOrlAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                    reflectanceAbThresholdItemCollection);
                BuildSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject, string.Empty,
                    spanLossBaThresholdItemCollection, spanLengthBaThresholdItemCollection,
                    spanOrlBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                    reflectanceBaThresholdItemCollection);
                BuildMarkerSummaryInformationForTraceAToB((BidirectionalTrace)MeasurementReaderObject);
                BuildMarkerSummaryInformationForTraceBToA((BidirectionalTrace)MeasurementReaderObject);
            }

            FillMeasurementData();
            BuildEventTable((Measure)MeasurementReaderObject);
            if (MeasurementReaderObject is BidirectionalTrace)
            {
                BuildEventTableForTraceAToB((Measure)MeasurementReaderObject,
                    connectorLossAbThresholdItemCollection,
                    spliceLossAbThresholdItemCollection,
                    reflectanceAbThresholdItemCollection, attenuationAbThresholdItemCollection,
                    sectionLengthAbThresholdItemCollection);
                BuildEventTableForTraceBToA((Measure)MeasurementReaderObject,
                    connectorLossBaThresholdItemCollection,
                    spliceLossBaThresholdItemCollection,
                    reflectanceBaThresholdItemCollection, attenuationBaThresholdItemCollection,
                    sectionLengthBaThresholdItemCollection);
            }
        }

        private void UpdateSpanOrl()
        {
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_ORL"].Value =
                GetSpanOrlValue();
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_ORL"]
                .SetVerdict(GetSpanOrlVerdict());
        }

        private void UpdateSpanLoss()
        {
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Loss"].Value =
                GetSpanLossValue();
            ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Span_Loss"]
                .SetVerdict(GetSpanLossVerdict());
        }

        /// <summary>
        /// Shows the file's last write time on disk in the file window, formatted with the current
        /// time settings.
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            var builder = OtdrBaseFileProcessing.GetTime(
                File.GetLastWriteTime(TestFile.FileName), TestFile.FileType, "FILEWINDOW");
            TestFile.FileWindowInfo.DateModified.Value = builder.ToString();
        }

        /// <summary>
        /// Formats the test date again for the measurement window and refreshes the span length
        /// column.
        /// </summary>
        private void UpdateMeasurementWindowInfo(Measure trace)
        {
            var dates = ((BidirectionalTrace)trace).Date;
            MeasurementWindowInfo.TestDateTime.Value =
                OtdrBaseFileProcessing.GetTime(dates, TestFile.FileType, "MEASUREMENTWINDOW");
            UpdateSpanLength();
        }

        public string DisplayType { get; set; }
        public DateTime AcquisitionDateTime { get; set; }
        public bool CanBeDeleted { get; set; }
        public bool CanBeMerged { get; set; }
        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// The constructor sets this to BDR for bidirectional traces.
        /// FillFinalBdrThresholdInformation fills the bidirectional slots only for that value.
        /// </summary>
        public string MeasurementType { get; set; } = string.Empty;
        public Verdict Status { get; set; } = Verdict.NotTested;

        /// <summary>
        /// Five groups in a fixed order: general, location A, location B, additional, and custom
        /// identifiers. Other members look them up by name, for example LocationA for the A-to-B
        /// unit model.
        /// </summary>
        private void BuildIdentificationInformation(Measure trace)
        {
            var groupCollection = new GroupCollection();
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildGeneralInformation(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildLocationAGroup(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildLocationBGroup(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildAdditionalInformation(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildCustomIdentifiersInformation(trace, this));
            var current = groupCollection;
            identificationGroups = new Groups(Ralsanex.FastReporter.Common.Properties.Resources.Identification, current);
        }

        private object SetOtdrAnalysisObject(Measure trace)
        {
            return trace;
        }

        /// <summary>
        /// Builds the combined summary as results, test parameters, test settings and additional
        /// fields, in that order. The test-setting group therefore sits at index 2, which every
        /// setting Update method relies on. For a distance-unit change, the current index-2 group
        /// is reused from MeasurementData, so the summary must already have been published once.
        /// </summary>
        private void BuildSummaryInformation(Measure trace, string distanceUnit)
        {
            var groupCollection = new GroupCollection();
            groupCollection.Add(MeasurementSummaryInformation.BuildTestResultGroup(this, trace,
                spanOrlThresholdItemCollection, spanLossThresholdItemCollection,
                spanLengthThresholdItemCollection));
            groupCollection.Add(MeasurementSummaryInformation.BuildTestParameterGroup(trace, this));
            var current = groupCollection;
            if (distanceUnit == "DISTANCEUNIT")
                current.Add(MeasurementData[Properties.Resource.Summary].GroupsList[2]);
            else
                current.Add(MeasurementSummaryInformation.BuildTestSettingGroup(trace, this));

            current.Add(MeasurementSummaryInformation.BuildAdditionalFieldsGroup(trace));
            summaryGroups = new Groups(Properties.Resource.Summary, current);
        }

        /// <summary>
        /// Creates a new window row. Type is BDR- followed by CWDM, DWDM or, for a standard trace,
        /// the wavelength display text, for example BDR-1550 if that is the text. The direction
        /// shown is Bidir whenever a trace is passed. An existing measurement id is kept; on the
        /// first build the file's measurement count is used, so 2 when two measurements are already
        /// listed.
        /// </summary>
        private void BuildMeasurementWindowInfo(Measure trace)
        {
            var dates = ((BidirectionalTrace)trace).Date;
            // Status starts as pass; the callers run MeasurementStatus after the window is built.
            var status =
                new Field("Status", Ralsanex.FastReporter.Common.Properties.Resources.Status, "StatusPass");
            var typeValue = "BDR-";
            if (IsCwdmMeasure)
                typeValue += "CWDM";
            else if (IsDwdmMeasure)
                typeValue += "DWDM";
            else
                typeValue += MeasurementData[Properties.Resource.Summary]
                    .GroupsList[Properties.Resource.TestParameter].Fields["WavelengthAndFiberCode"].DisplayValue;

            var type = new Field("Type", Ralsanex.FastReporter.Common.Properties.Resources.Type, typeValue);
            var direction = Direction;
            if (trace != null)
                direction = MeasurementDirection.Bidir;
            var dire = new Field("Direction", Ralsanex.FastReporter.Common.Properties.Resources.Direction,
                Ralsanex.FastReporter.Common.Utilities.GetDirectionString(direction));
            var filePath = new Field("FullFileName", "FullFileName", TestFile.FileName);
            var id = new Field("MeasurementID", "MeasurementID",
                MeasurementWindowInfo != null
                    ? (object)MeasurementWindowInfo.MeasurementId.Value
                    : (object)TestFile.Measurements.Count);
            
            var dateTime = new Field("TestDateTime", Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime,
                OtdrBaseFileProcessing.GetTime(dates, TestFile.FileType, "MEASUREMENTWINDOW").ToString());
            MeasurementWindowInfo = new MeasurementWindowInfo(status, type, dire, filePath,
                BuildMeasurementWindowPlugSpecificFieldsColumns(), id, dateTime,
                BuildMeasurementWindowMeasurementIdFieldsColumns());
            AddFilterInfo();
        }

        /// <summary>
        /// Identifier, job, customer and company columns. The last three come from the General
        /// identification group, so identification must be published first.
        /// </summary>
        private FieldCollection BuildMeasurementWindowMeasurementIdFieldsColumns()
        {
            var fields = new FieldCollection();
            fields.Add(new Field("Identifiers", Ralsanex.FastReporter.Common.Properties.Resources.Identifiers,
                Ralsanex.FastReporter.Common.Utilities.GetIdentifiers(this)));
            fields.Add(new Field("Job ID", Ralsanex.FastReporter.Common.Properties.Resources.JobID,
                MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                    .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Job ID"].Value));
            fields.Add(new Field("Customer", Ralsanex.FastReporter.Common.Properties.Resources.Customer,
                MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                    .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Customer"].Value));
            fields.Add(new Field("Company", Ralsanex.FastReporter.Common.Properties.Resources.Company,
                MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                    .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Company"].Value));
            return fields;
        }

        /// <summary>
        /// Plug-specific columns. Later updates write to the Span_Length, Span_Loss, Span_ORL and
        /// DWDMChannelName keys, and the three span fields show their verdicts in the window.
        /// </summary>
        private FieldCollection BuildMeasurementWindowPlugSpecificFieldsColumns()
        {
            var collection = new FieldCollection();
            collection.Add(new Field("DWDMChannelName", Ralsanex.FastReporter.Common.Properties.Resources.DWDMChannelName,
                DwdmChannelName));
            collection.Add(new Field("A_B_MODEL", Ralsanex.FastReporter.Common.Properties.Resources.A_B_MODEL,
                MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                    .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA].Fields["Unit model"].Value));
            collection.Add(new Field("A_B_SERIAL_NUMBER", Ralsanex.FastReporter.Common.Properties.Resources.A_B_SERIAL_NUMBER,
                MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                    .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value));
            collection.Add(new Field("B_A_MODEL", Ralsanex.FastReporter.Common.Properties.Resources.B_A_MODEL,
                MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                    .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB].Fields["Unit model"].Value));
            collection.Add(new Field("B_A_SERIAL_NUMBER", Ralsanex.FastReporter.Common.Properties.Resources.B_A_SERIAL_NUMBER,
                MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                    .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.LocationB].Fields["Unit Serial Number"].Value));
            collection.Add(new Field("Locations", Ralsanex.FastReporter.Common.Properties.Resources.Locations,
                OtdrBaseFileProcessing.GetLocations(this)));
            collection.Add(new Field("Operators", Ralsanex.FastReporter.Common.Properties.Resources.Operators,
                OtdrOlmMeasurementIdentificationInformation.GetOperators(this)));
            var spanLength = new Field("Span_Length", Ralsanex.FastReporter.Common.Properties.Resources.SpanLength,
                GetSpanLengthValue());
            spanLength.SetVerdict(GetSpanLengthVerdict());
            spanLength.ShowVerditInMeasurementWindow = true;
            collection.Add(spanLength);
            var spanLoss = new Field("Span_Loss", Ralsanex.FastReporter.Common.Properties.Resources.SpanLoss, GetSpanLossValue());
            spanLoss.SetVerdict(GetSpanLossVerdict());
            spanLoss.ShowVerditInMeasurementWindow = true;
            collection.Add(spanLoss);
            var spanOrl = new Field("Span_ORL", Ralsanex.FastReporter.Common.Properties.Resources.SpanORL, GetSpanOrlValue());
            spanOrl.SetVerdict(GetSpanOrlVerdict());
            spanOrl.ShowVerditInMeasurementWindow = true;
            collection.Add(spanOrl);
            return collection;
        }

        /// <summary>
        /// Each list is filled only while it is empty, so repeated builds do not add duplicate
        /// column names.
        /// </summary>
        private void InitFilterString()
        {
            if (otdrFilterString.Count == 0)
                InitOtdrFilterString();
            if (locationFilterString.Count == 0)
                InitLocationFilterString();
            if (instrumentFilterString.Count == 0)
                InitInstrumentFilterString();
            if (operatorsFilterString.Count == 0)
                InitOperatorsFilterString();
            if (jobFilterString.Count == 0)
                InitJobFilterString();
        }

        /// <summary>
        /// Columns for the view registered under the key OTDR, including the splice-loss,
        /// connector-loss and reflectance extremes.
        /// </summary>
        private void InitOtdrFilterString()
        {
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.DWDMChannelName);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Direction);
            otdrFilterString.Add(Properties.Resource.A_B_Location);
            otdrFilterString.Add(Properties.Resource.B_A_Location);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Span_Length);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Span_Loss);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Span_ORL);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.NumberOfEvents);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.FileName);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MinSpliceLoss);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MaxSpliceLoss);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MinConnectorLoss);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MaxConnectorLoss);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MinConnectorReflectance);
            otdrFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.MaxConnectorReflectance);
        }

        private void InitLocationFilterString()
        {
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Location);
            locationFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
        }

        private void InitOperatorsFilterString()
        {
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Operators);
            operatorsFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
        }

        private void InitJobFilterString()
        {
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.JobID);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Customer);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Company);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            jobFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
        }

        private void InitInstrumentFilterString()
        {
            instrumentFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Status);
            instrumentFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
            instrumentFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.Type);
            instrumentFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.A_B_MODEL);
            instrumentFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.A_B_SERIAL_NUMBER);
            instrumentFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.B_A_MODEL);
            instrumentFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.B_A_SERIAL_NUMBER);
            instrumentFilterString.Add(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
        }

        /// <summary>
        /// Registers each view only once; a key that already exists keeps its list.
        /// </summary>
        private void AddFilterInfo()
        {
            if (!FilterInfo.ContainsKey("OTDR"))
                FilterInfo.Add("OTDR", otdrFilterString);
            if (!FilterInfo.ContainsKey(Properties.Resource.Measurement_Location))
                FilterInfo.Add(Properties.Resource.Measurement_Location, locationFilterString);
            if (!FilterInfo.ContainsKey(Properties.Resource.Measurement_Operators))
                FilterInfo.Add(Properties.Resource.Measurement_Operators, operatorsFilterString);
            if (!FilterInfo.ContainsKey(Properties.Resource.Measurement_Job))
                FilterInfo.Add(Properties.Resource.Measurement_Job, jobFilterString);
            if (!FilterInfo.ContainsKey(Properties.Resource.Measurement_Instruments))
                FilterInfo.Add(Properties.Resource.Measurement_Instruments, instrumentFilterString);
        }

        /// <summary>
        /// Starts a fresh set of result tables. MeasurementResultData is cleared, then the details
        /// table and the bidirectional event and section tables are created and filled. The
        /// per-direction builders append to this set, so this call must come first in each refresh.
        /// </summary>
        private void BuildEventTable(Measure trace)
        {
            if (MeasurementResultData.Count != 0)
                MeasurementResultData.Clear();

            measurementDetailsTable = new ResultDataTable("Measurement Details Table");
            MeasurementEventTableInformation.BuildMeasurementDetailsTableStructure(measurementDetailsTable);
            MeasurementEventTableInformation.FllMeasurementDetailsTable(this, measurementDetailsTable, trace);
            MeasurementResultData.Add(measurementDetailsTable);
            biDirectionalEventTable = new ResultDataTable("Bidirectional Measurement Events Table");
            // The table structure depends on the combined bidirectional splice and connector
            // slots, on reflectance, on attenuation and on minimum section length.
            MeasurementEventTableInformation.BuildBiDirectionalMeasurementEventsTableStructure(
                biDirectionalEventTable, bidirConnectorLossThresholdItemCollection,
                bidirSpliceLossThresholdItemCollection,
                reflectanceThresholdItemCollection);
            biDirectionalSectionTable = new ResultDataTable("Bidirectional Measurement Sections Table");
            MeasurementEventTableInformation.BuildBiDirectionalMeasurementSectionTableStructure(
                biDirectionalSectionTable, bidirConnectorLossThresholdItemCollection,
                bidirSpliceLossThresholdItemCollection,
                attenuationThresholdItemCollection, sectionLengthThresholdItemCollection);
            // FillMeasurementTable receives both the single-trace tables held as fields and the
            // new bidirectional tables.
            MeasurementEventTableInformation.FillMeasurementTable(trace, this, measurementEventsTable,
                measurementSubEventsTable, measurementSectionsTable, biDirectionalEventTable, biDirectionalSectionTable);
            MeasurementResultData.Add(biDirectionalEventTable);
            MeasurementResultData.Add(biDirectionalSectionTable);
        }

        /// <summary>
        /// Builds the A-to-B details, events, sub-events and sections tables and appends them. The
        /// parameters share names with the direction slot fields, and callers pass exactly those
        /// fields.
        /// </summary>
        private void BuildEventTableForTraceAToB(Measure trace,
            ThresholdItemCollection connectorLossAbThresholdItemCollection,
            ThresholdItemCollection spliceLossAbThresholdItemCollection,
            ThresholdItemCollection reflectanceAbThresholdItemCollection,
            ThresholdItemCollection attenuationAbThresholdItemCollection,
            ThresholdItemCollection sectionLengthAbThresholdItemCollection)
        {
            traceAtoBMeasurementDetailsTable =
                new ResultDataTable("Trace A To B Measurement Details Table");
            MeasurementEventTableInformation.BuildMeasurementDetailsTableStructure(traceAtoBMeasurementDetailsTable);
            MeasurementEventTableInformation.FillMeasurementDetailsTableForTraceAToB(this,
                traceAtoBMeasurementDetailsTable);
            MeasurementResultData.Add(traceAtoBMeasurementDetailsTable);

            traceAtoBMeasurementEventsTable =
                new ResultDataTable("Trace A To B Measurement Events Table");
            MeasurementEventTableInformation.BuildMeasurementEventsTableStructure(traceAtoBMeasurementEventsTable,
                connectorLossAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                reflectanceAbThresholdItemCollection);
            traceAtoBMeasurementSubEventsTable =
                new ResultDataTable("Trace A To B Measurement Sub Events Table");
            MeasurementEventTableInformation.BuildMeasurementSubEventsTableStructure(
                traceAtoBMeasurementSubEventsTable,
                connectorLossAbThresholdItemCollection, spliceLossAbThresholdItemCollection,
                reflectanceAbThresholdItemCollection);
            traceAtoBMeasurementSectionsTable =
                new ResultDataTable("Trace A To B Measurement Sections Table");
            MeasurementEventTableInformation.BuildMeasurementSectionsTableStructure(traceAtoBMeasurementSectionsTable,
                attenuationAbThresholdItemCollection, sectionLengthAbThresholdItemCollection);
            // One call fills the events, sections and sub-events tables for the AB direction. They
            // are appended in that order after the details table.
            MeasurementEventTableInformation.FillMeasurementTableForTraces((BidirectionalTrace)trace,
                MeasurementDirection.AB,
                traceAtoBMeasurementEventsTable, traceAtoBMeasurementSectionsTable,
                traceAtoBMeasurementSubEventsTable, this);
            MeasurementResultData.Add(traceAtoBMeasurementEventsTable);
            MeasurementResultData.Add(traceAtoBMeasurementSectionsTable);
            MeasurementResultData.Add(traceAtoBMeasurementSubEventsTable);
        }

        /// <summary>
        /// B-to-A mirror of the builder above, with table names beginning Trace B To A.
        /// </summary>
        private void BuildEventTableForTraceBToA(Measure trace,
            ThresholdItemCollection connectorLossBaThresholdItemCollection,
            ThresholdItemCollection spliceLossBaThresholdItemCollection,
            ThresholdItemCollection reflectanceBaThresholdItemCollection,
            ThresholdItemCollection attenuationBaThresholdItemCollection,
            ThresholdItemCollection sectionLengthBaThresholdItemCollection)
        {
            traceBtoAMeasurementDetailsTable =
                new ResultDataTable("Trace B To A Measurement Details Table");
            MeasurementEventTableInformation.BuildMeasurementDetailsTableStructure(traceBtoAMeasurementDetailsTable);
            MeasurementEventTableInformation.FillMeasurementDetailsTableForTraceBToA(
                traceBtoAMeasurementDetailsTable, this);
            MeasurementResultData.Add(traceBtoAMeasurementDetailsTable);

            traceBtoAMeasurementEventsTable =
                new ResultDataTable("Trace B To A Measurement Events Table");
            MeasurementEventTableInformation.BuildMeasurementEventsTableStructure(traceBtoAMeasurementEventsTable,
                connectorLossBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                reflectanceBaThresholdItemCollection);
            traceBtoAMeasurementSubEventsTable =
                new ResultDataTable("Trace B To A Measurement Sub Events Table");
            MeasurementEventTableInformation.BuildMeasurementSubEventsTableStructure(
                traceBtoAMeasurementSubEventsTable,
                connectorLossBaThresholdItemCollection, spliceLossBaThresholdItemCollection,
                reflectanceBaThresholdItemCollection);
            traceBtoAMeasurementSectionsTable =
                new ResultDataTable("Trace B To A Measurement Sections Table");
            MeasurementEventTableInformation.BuildMeasurementSectionsTableStructure(traceBtoAMeasurementSectionsTable,
                attenuationBaThresholdItemCollection, sectionLengthBaThresholdItemCollection);
            MeasurementEventTableInformation.FillMeasurementTableForTraces((BidirectionalTrace)trace,
                MeasurementDirection.BA,
                traceBtoAMeasurementEventsTable, traceBtoAMeasurementSectionsTable,
                traceBtoAMeasurementSubEventsTable, this);
            MeasurementResultData.Add(traceBtoAMeasurementEventsTable);
            MeasurementResultData.Add(traceBtoAMeasurementSectionsTable);
            MeasurementResultData.Add(traceBtoAMeasurementSubEventsTable);
        }

        /// <summary>
        /// Applies a new end-of-fiber threshold. The old value is read from the Summary
        /// test-setting group at index 2 so it can be restored; text that does not parse leaves 0.
        /// For a bidirectional trace the value goes into both directions. Then the AB and BA
        /// sibling traces and this measurement's own direction traces are reanalysed, the combined
        /// trace is analysed, and the siblings are rebuilt.
        /// </summary>
        private void UpdateEndOfFiberThreshold(Field field, bool resetSpanEnd)
        {
            double oldFieldValue = 0;
            try
            {
                double.TryParse(
                    MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"]
                        .Value
                        .ToString(),
                    out oldFieldValue);
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value =
                    field.Value;
                if (MeasurementReaderObject is BidirectionalTrace)
                {
                    UpdateEndOfFiberValues(Convert.ToDouble(field.Value));
                    ReAnlayseAbTraceOfBdr(resetSpanEnd);
                    ReAnalyzeBaTraceOfBdr(resetSpanEnd);
                    ApplyReAnalyzeTraceForBdr(resetSpanEnd);
                    ReBuildAbTraceOfBdr();
                    ReBuildBaTraceOfBdr();
                }
            }
            catch (Exception)
            {
                // Restore path: the display and both traces go back to the old value and the
                // display is rebuilt. If the old text did not parse, 0 is restored, and a later
                // ReAnalyzeTrace replaces that with 5, or with 15 for WDM.
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value =
                    oldFieldValue;
                UpdateEndOfFiberValues(oldFieldValue);
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
        }

        /// <summary>
        /// A WDM measurement uses the WDM end-of-fiber threshold and a standard one the plain one.
        /// Both directions always get the same value.
        /// </summary>
        private void UpdateEndOfFiberValues(double fieldValue)
        {
            if (IsCwdmMeasure || IsDwdmMeasure)
            {
                ((BidirectionalTrace)MeasurementReaderObject).TraceAB.EventDetectionThresholds.EndOfFiberWDM =
                    fieldValue;
                ((BidirectionalTrace)MeasurementReaderObject).TraceBA.EventDetectionThresholds.EndOfFiberWDM =
                    fieldValue;
            }
            else
            {
                ((BidirectionalTrace)MeasurementReaderObject).TraceAB.EventDetectionThresholds.EndOfFiber = fieldValue;
                ((BidirectionalTrace)MeasurementReaderObject).TraceBA.EventDetectionThresholds.EndOfFiber = fieldValue;
            }
        }

        /// <summary>
        /// Same pattern for the reflectance detection threshold. The display is set first, then
        /// both direction traces, then sibling and own reanalysis with the span end kept, then the
        /// sibling rebuilds. The catch resets the traces' values and redraws.
        /// </summary>
        private void UpdateReflectanceThreshold(Field field)
        {
            double oldFieldValue = 0;
            try
            {
                double.TryParse(
                    MeasurementData[Properties.Resource.Summary].GroupsList[2]
                        .Fields["Reflectance threshold"].Value.ToString(),
                    out oldFieldValue);
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["Reflectance threshold"]
                    .Value = field.Value;
                if (MeasurementReaderObject is BidirectionalTrace trace)
                {
                    trace.TraceAB.EventDetectionThresholds.Reflectance = Convert.ToDouble(field.Value);
                    trace.TraceBA.EventDetectionThresholds.Reflectance = Convert.ToDouble(field.Value);
                    ReAnlayseAbTraceOfBdr(false);
                    ReAnalyzeBaTraceOfBdr(false);
                    ApplyReAnalyzeTraceForBdr(false);
                    ReBuildAbTraceOfBdr();
                    ReBuildBaTraceOfBdr();
                }
            }
            catch (Exception)
            {
                ((BidirectionalTrace)MeasurementReaderObject).TraceAB.EventDetectionThresholds.Reflectance =
                    oldFieldValue;
                ((BidirectionalTrace)MeasurementReaderObject).TraceBA.EventDetectionThresholds.Reflectance =
                    oldFieldValue;
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
        }

        /// <summary>
        /// Same pattern for the splice-loss detection threshold. On failure, the display and both
        /// traces return to the old value.
        /// </summary>
        private void UpdateSpliceLossThreshold(Field field)
        {
            double oldFieldValue = 0;
            try
            {
                double.TryParse(
                    MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["Splice loss threshold"]
                        .Value.ToString(),
                    out oldFieldValue);
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["Splice loss threshold"]
                    .Value = field.Value;
                if (MeasurementReaderObject is BidirectionalTrace trace)
                {
                    trace.TraceAB.EventDetectionThresholds.SpliceLoss = Convert.ToDouble(field.Value);
                    trace.TraceBA.EventDetectionThresholds.SpliceLoss = Convert.ToDouble(field.Value);
                    ReAnlayseAbTraceOfBdr(false);
                    ReAnalyzeBaTraceOfBdr(false);
                    ApplyReAnalyzeTraceForBdr(false);
                    ReBuildAbTraceOfBdr();
                    ReBuildBaTraceOfBdr();
                }
            }
            catch (Exception)
            {
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["Splice loss threshold"]
                    .Value = oldFieldValue;
                ((BidirectionalTrace)MeasurementReaderObject).TraceAB.EventDetectionThresholds.SpliceLoss =
                    oldFieldValue;
                ((BidirectionalTrace)MeasurementReaderObject).TraceBA.EventDetectionThresholds.SpliceLoss =
                    oldFieldValue;
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
        }

        /// <summary>
        /// Backscatter is written as Rbs on the first physical characteristics entry of each
        /// direction. The traces are then reanalysed with the span end kept, and a failure restores
        /// the old value everywhere.
        /// </summary>
        private void UpdateBackScatter(Field field)
        {
            double oldFieldValue = 0;
            try
            {
                double.TryParse(
                    MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["Backscatter"].Value.ToString(),
                    out oldFieldValue);
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["Backscatter"].Value =
                    field.Value;
                if (MeasurementReaderObject is BidirectionalTrace trace)
                {
                    trace.TraceAB.PhysicalFiberCharacteristics[0].Rbs = Convert.ToDouble(field.Value);
                    trace.TraceBA.PhysicalFiberCharacteristics[0].Rbs = Convert.ToDouble(field.Value);
                    ReAnlayseAbTraceOfBdr(false);
                    ReAnalyzeBaTraceOfBdr(false);
                    ApplyReAnalyzeTraceForBdr(false);
                    ReBuildAbTraceOfBdr();
                    ReBuildBaTraceOfBdr();
                }
            }
            catch (Exception)
            {
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["Backscatter"].Value =
                    oldFieldValue;
                ((BidirectionalTrace)MeasurementReaderObject).TraceAB.PhysicalFiberCharacteristics[0].Rbs =
                    oldFieldValue;
                ((BidirectionalTrace)MeasurementReaderObject).TraceBA.PhysicalFiberCharacteristics[0].Rbs =
                    oldFieldValue;
                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
        }

        /// <summary>
        /// Reanalyses this measurement's own AB and BA traces first, then the combined trace, so
        /// the combined analysis sees the newly analysed directions. Groups and tables are rebuilt
        /// last.
        /// </summary>
        private void ApplyReAnalyzeTraceForBdr(bool resetSpanEnd)
        {
            ReAnalyzeTrace((SinglePulseTrace)((BidirectionalTrace)MeasurementReaderObject).TraceAB, resetSpanEnd);
            ReAnalyzeTrace((SinglePulseTrace)((BidirectionalTrace)MeasurementReaderObject).TraceBA, resetSpanEnd);
            ReAnalyzeBidirectionalTrace((BidirectionalTrace)MeasurementReaderObject);
            UpdateMeasurementInformationAfterTestSettingFieldModified();
        }

        /// <summary>
        /// Event reanalysis of one direction trace; a null trace is ignored. Positions are
        /// recalculated first. Zero detection thresholds are replaced before analysis: splice loss
        /// 0.02, reflectance -72, end-of-fiber 5, WDM end-of-fiber 15. The span start is always
        /// kept, and the span end is kept unless resetSpanEnd is set. The span-inclusion flags are
        /// saved and written back, so analysis does not change the user's choice.
        /// </summary>
        private void ReAnalyzeTrace(SinglePulseTrace iSinglePulseTrace, bool resetSpanEnd)
        {
            if (iSinglePulseTrace == null) return;
            var spanStartValue = iSinglePulseTrace.IncludeSpanStart;
            var spanEndValue = iSinglePulseTrace.IncludeSpanEnd;
            iSinglePulseTrace.RecalculatePositions();
            if (iSinglePulseTrace.EventDetectionThresholds.SpliceLoss == 0)
                iSinglePulseTrace.EventDetectionThresholds.SpliceLoss = 0.02;
            if (iSinglePulseTrace.EventDetectionThresholds.Reflectance == 0)
                iSinglePulseTrace.EventDetectionThresholds.Reflectance = -72;
            if (iSinglePulseTrace.EventDetectionThresholds.EndOfFiber == 0)
                iSinglePulseTrace.EventDetectionThresholds.EndOfFiber = 5;
            if (iSinglePulseTrace.EventDetectionThresholds.EndOfFiberWDM == 0)
                iSinglePulseTrace.EventDetectionThresholds.EndOfFiberWDM = 15;
            var eventAn = new EventAnalysis();
            eventAn.KeepSpanStart = true;
            eventAn.KeepSpanEnd = !resetSpanEnd;
            eventAn.Trace = iSinglePulseTrace;
            eventAn.Analyse();
            iSinglePulseTrace.IncludeSpanStart = spanStartValue;
            iSinglePulseTrace.IncludeSpanEnd = spanEndValue;
            var lpAOtdrNormalTrace = (Measure)MeasurementReaderObject;
            MeasurementReaderObject = SetOtdrAnalysisObject(lpAOtdrNormalTrace);
        }

        /// <summary>
        /// Applies a helix factor to one of two reader shapes. A single-pulse reader also passes
        /// the value to the opposite direction's sibling when the file is bidirectional. A
        /// bidirectional reader passes it to both directions. Helix factor and IOR only recalculate
        /// positions; apart from the combined bidirectional analysis, no event reanalysis runs for
        /// them.
        /// </summary>
        private void UpdateHelixFactor(Field field)
        {
            double oldFieldValue = 0;
            try
            {
                double.TryParse(
                    MeasurementData[Properties.Resource.Summary].GroupsList[2]
                        .Fields["HelixFactor"].Value.ToString(),
                    out oldFieldValue);
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["HelixFactor"].Value =
                    field.Value;
                if (MeasurementReaderObject is SinglePulseTrace trace)
                {
                    trace.PhysicalFiberCharacteristics[0].HelixFactor = Convert.ToDouble(field.Value);
                    UpdateMeasurementAfterHelixFactorOrIorChangeIfOtdr(field.Name);
                    // Only in a bidirectional file: the opposite direction is chosen from this
                    // measurement's Direction, updated, and its measurement rebuilt. Then the
                    // file's average measurement is reanalysed and rebuilt. With Direction Bidir,
                    // neither side is chosen and no sibling is rebuilt.
                    if (TestFile.Direction == MeasurementDirection.Bidir)
                    {
                        SinglePulseTrace otherTrace = null;
                        BidirectionalMeasurement tempBdr = null;
                        if (Direction == MeasurementDirection.AB)
                        {
                            otherTrace = GetBaTraceOfBdr();
                            otherTrace.PhysicalFiberCharacteristics[0].HelixFactor = Convert.ToDouble(field.Value);
                            tempBdr =
                                (BidirectionalMeasurement)TestFile.Measurements.Find(measure =>
                                    measure.Direction == MeasurementDirection.BA);
                        }
                        else if (Direction == MeasurementDirection.BA)
                        {
                            otherTrace = GetAbTraceOfBdr();
                            otherTrace.PhysicalFiberCharacteristics[0].HelixFactor = Convert.ToDouble(field.Value);
                            tempBdr =
                                (BidirectionalMeasurement)TestFile.Measurements.Find(measure =>
                                    measure.Direction == MeasurementDirection.AB);
                        }

                        UpdateMeasurementAfterHelixFactorOrIorChangeIfBdr();
                        if (tempBdr != null)
                            tempBdr.BuildMeasurementData(otherTrace, false);
                        var averageMeasurement =
                            OtdrBaseFileProcessing.GetBdrAverageMeasurementFromBdrFileSelectedMeasurement(this);
                        ReAnalyzeBidirectionalTrace((BidirectionalTrace)averageMeasurement.MeasurementReaderObject);
                        ReBuildAverageTrace();
                    }
                }
                else if (MeasurementReaderObject is BidirectionalTrace trace1)
                {
                    // Bidirectional reader: both directions take the value, sibling positions are
                    // recalculated, the siblings are rebuilt, and the combined trace is reanalysed
                    // before the average measurement is rebuilt.
                    trace1.TraceAB.PhysicalFiberCharacteristics[0].HelixFactor = Convert.ToDouble(field.Value);
                    trace1.TraceBA.PhysicalFiberCharacteristics[0].HelixFactor = Convert.ToDouble(field.Value);
                    UpdateMeasurementAfterHelixFactorOrIorChangeIfBdr();
                    ReBuildAbTraceOfBdr();
                    ReBuildBaTraceOfBdr();
                    ReAnalyzeBidirectionalTrace((BidirectionalTrace)MeasurementReaderObject);
                    ReBuildAverageTrace();
                }
            }
            catch (Exception)
            {
                // On failure, the display and every trace touched go back to the old value, or to
                // 0 if that value did not parse.
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["HelixFactor"].Value =
                    oldFieldValue;
                switch (MeasurementReaderObject)
                {
                    case SinglePulseTrace trace2:
                        trace2.PhysicalFiberCharacteristics[0].HelixFactor = oldFieldValue;
                        break;
                    case BidirectionalTrace bidirectionalTrace:
                        bidirectionalTrace.TraceAB.PhysicalFiberCharacteristics[0].HelixFactor =
                            oldFieldValue;
                        bidirectionalTrace.TraceBA.PhysicalFiberCharacteristics[0].HelixFactor =
                            oldFieldValue;
                        break;
                }

                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
        }

        /// <summary>
        /// Recalculates positions on this single-pulse trace. Event reanalysis runs only for field
        /// names other than IOR and HelixFactor, and the display is refreshed afterwards.
        /// </summary>
        private void UpdateMeasurementAfterHelixFactorOrIorChangeIfOtdr(string fieldName)
        {
            var iTrace = new TraceMeasurements();
            iTrace.Trace = (SinglePulseTrace)MeasurementReaderObject;
            ((SinglePulseTrace)iTrace.Trace).RecalculatePositions();
            if (fieldName != "IOR" && fieldName != "HelixFactor")
            {
                ReAnalyzeTrace((SinglePulseTrace)MeasurementReaderObject, false);
            }

            UpdateMeasurementInformationAfterTestSettingFieldModified();
        }

        /// <summary>
        /// Recalculates positions on both sibling traces, reusing one TraceMeasurements wrapper for
        /// each in turn, then refreshes the display. Both siblings must exist.
        /// </summary>
        private void UpdateMeasurementAfterHelixFactorOrIorChangeIfBdr()
        {
            var iTraceNormal = new TraceMeasurements();
            iTraceNormal.Trace = GetAbTraceOfBdr();
            ((SinglePulseTrace)iTraceNormal.Trace).RecalculatePositions();
            iTraceNormal.Trace = GetBaTraceOfBdr();
            ((SinglePulseTrace)iTraceNormal.Trace).RecalculatePositions();
            UpdateMeasurementInformationAfterTestSettingFieldModified();
        }

        /// <summary>
        /// Runs BidirectionalAnalysis on the combined trace while keeping six span-inclusion flags:
        /// the combined start and end and the start and end of each direction. They are read before
        /// the analysis and written back after it.
        /// </summary>
        private void ReAnalyzeBidirectionalTrace(BidirectionalTrace bdrTrace)
        {
            var bidirectionalStartValue = bdrTrace.IncludeSpanStart;
            var bidirectionalEndValue = bdrTrace.IncludeSpanEnd;
            var traceStartValueAb = ((SinglePulseTrace)bdrTrace.TraceAB).IncludeSpanStart;
            var traceEndValueAb = ((SinglePulseTrace)bdrTrace.TraceAB).IncludeSpanEnd;
            var traceStartValueBa = ((SinglePulseTrace)bdrTrace.TraceBA).IncludeSpanStart;
            var traceEndValueBa = ((SinglePulseTrace)bdrTrace.TraceBA).IncludeSpanEnd;
            var BidirectionalAn = new BidirectionalAnalysis();
            BidirectionalAn.BidirectionalTrace = bdrTrace;
            BidirectionalAn.Analyse();
            bdrTrace.IncludeSpanStart = bidirectionalStartValue;
            bdrTrace.IncludeSpanEnd = bidirectionalEndValue;
            ((SinglePulseTrace)bdrTrace.TraceAB).IncludeSpanStart = traceStartValueAb;
            ((SinglePulseTrace)bdrTrace.TraceAB).IncludeSpanEnd = traceEndValueAb;
            ((SinglePulseTrace)bdrTrace.TraceBA).IncludeSpanStart = traceStartValueBa;
            ((SinglePulseTrace)bdrTrace.TraceBA).IncludeSpanEnd = traceEndValueBa;
        }

        /// <summary>
        /// IOR counterpart of UpdateHelixFactor, with the same flow. The index of refraction is
        /// written into the first physical characteristics entry, positions are recalculated, and
        /// the value goes to the opposite direction or to both directions. The combined trace is
        /// reanalysed and the average measurement rebuilt, and a failure restores the old value
        /// everywhere.
        /// </summary>
        private void UpdateIor(Field field)
        {
            double oldFieldValue = 0;
            try
            {
                double.TryParse(
                    MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["IOR"].Value
                        .ToString(),
                    out oldFieldValue);
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["IOR"].Value = field.Value;
                if (MeasurementReaderObject is SinglePulseTrace trace)
                {
                    trace.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(field.Value);
                    UpdateMeasurementAfterHelixFactorOrIorChangeIfOtdr(field.Name);
                    if (TestFile.Direction == MeasurementDirection.Bidir)
                    {
                        SinglePulseTrace otherTrace = null;
                        BidirectionalMeasurement tempBdr = null;
                        if (Direction == MeasurementDirection.AB)
                        {
                            otherTrace = GetBaTraceOfBdr();
                            otherTrace.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(field.Value);
                            tempBdr =
                                (BidirectionalMeasurement)TestFile.Measurements.Find(measure =>
                                    measure.Direction == MeasurementDirection.BA);
                        }
                        else if (Direction == MeasurementDirection.BA)
                        {
                            otherTrace = GetAbTraceOfBdr();
                            otherTrace.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(field.Value);
                            tempBdr =
                                (BidirectionalMeasurement)TestFile.Measurements.Find(measure =>
                                    measure.Direction == MeasurementDirection.AB);
                        }

                        UpdateMeasurementAfterHelixFactorOrIorChangeIfBdr();
                        if (tempBdr != null)
                            tempBdr.BuildMeasurementData(otherTrace, false);
                        var averageMeasurement =
                            OtdrBaseFileProcessing.GetBdrAverageMeasurementFromBdrFileSelectedMeasurement(this);
                        ReAnalyzeBidirectionalTrace((BidirectionalTrace)averageMeasurement.MeasurementReaderObject);
                        ReBuildAverageTrace();
                    }
                }
                else if (MeasurementReaderObject is BidirectionalTrace trace1)
                {
                    trace1.TraceAB.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(field.Value);
                    trace1.TraceBA.PhysicalFiberCharacteristics[0].Ior = Convert.ToDouble(field.Value);
                    UpdateMeasurementAfterHelixFactorOrIorChangeIfBdr();
                    ReBuildAbTraceOfBdr();
                    ReBuildBaTraceOfBdr();
                    ReAnalyzeBidirectionalTrace((BidirectionalTrace)MeasurementReaderObject);
                    ReBuildAverageTrace();
                }
            }
            catch (Exception)
            {
                MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["IOR"].Value = oldFieldValue;
                switch (MeasurementReaderObject)
                {
                    case SinglePulseTrace trace2:
                        trace2.PhysicalFiberCharacteristics[0].Ior = oldFieldValue;
                        break;
                    case BidirectionalTrace bdrTrace:
                        bdrTrace.TraceAB.PhysicalFiberCharacteristics[0].Ior = oldFieldValue;
                        bdrTrace.TraceBA.PhysicalFiberCharacteristics[0].Ior = oldFieldValue;
                        break;
                }

                UpdateMeasurementInformationAfterTestSettingFieldModified();
            }
        }

        /// <summary>
        /// Four groups for the A-to-B view: general, location A, location B and additional. Unlike
        /// the combined view, it has no custom identifier group.
        /// </summary>
        private void BuildIdentificationInformationForTraceAToB(BidirectionalTrace trace)
        {
            var groupCollection = new GroupCollection();
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildGeneralInformationForTraceAToB(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildLocationAGroupForTraceAToB(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildLocationBGroupForTraceAToB(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildAdditionalInformationForTraceAToB(trace));
            var current = groupCollection;
            traceAtoBIdentificationGroups = new Groups("Trace A To B Identification", current);
        }

        /// <summary>
        /// B-to-A counterpart, built from the same bidirectional trace with the same four groups.
        /// </summary>
        private void BuildIdentificationInformationForTraceBToA(BidirectionalTrace trace)
        {
            var groupCollection = new GroupCollection();
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildGeneralInformationForTraceBToA(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildLocationAGroupForTraceBToA(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildLocationBGroupForTraceBToA(trace, this));
            groupCollection.Add(
                MeasurementIdentificationInformation.BuildAdditionalInformationForTraceBToA(trace));
            var current = groupCollection;
            traceBtoAIdentificationGroups = new Groups("Trace B To A Identification", current);
        }

        /// <summary>
        /// Builds the A-to-B summary in the same four-group order as the combined summary, so its
        /// test settings also sit at index 2. When thresholds are not taken from files, the A-to-B
        /// trace's span flags are first set to the application settings, so the results follow
        /// them. A distance-unit change reuses the published A-to-B settings group.
        /// </summary>
        private void BuildSummaryInformationForTraceAToB(BidirectionalTrace trace, string distanceUnit,
            ThresholdItemCollection spanLossAbThresholdItemCollection,
            ThresholdItemCollection spanLengthAbThresholdItemCollection,
            ThresholdItemCollection spanOrlAbThresholdItemCollection,
            ThresholdItemCollection spliceLossAbThresholdItemCollection,
            ThresholdItemCollection reflectanceAbThresholdItemCollection)
        {
            if (!otdrProperties.UseCalculationThresholdsFromFile)
            {
                ((SinglePulseTrace)trace.TraceAB).IncludeSpanEnd = otdrProperties.IncludeSpanEndValues;
                ((SinglePulseTrace)trace.TraceAB).IncludeSpanStart = otdrProperties.IncludeSpanStartValues;
            }

            var groupCollection = new GroupCollection();
            groupCollection.Add(
                MeasurementSummaryInformation.BuildTestResultGroupForTraceAToB(trace,
                    spanOrlAbThresholdItemCollection, spanLossAbThresholdItemCollection,
                    spanLengthAbThresholdItemCollection));
            groupCollection.Add(
                MeasurementSummaryInformation.BuildTestParameterGroupForTraceAToB(trace, this));
            var current = groupCollection;
            if (distanceUnit == "DISTANCEUNIT")
                current.Add(MeasurementData["Trace A To B Summary"].GroupsList[2]);
            else
                current.Add(MeasurementSummaryInformation.BuildTestSettingGroupForTraceAToB(trace,
                    reflectanceAbThresholdItemCollection, spliceLossAbThresholdItemCollection, this));

            current.Add(MeasurementSummaryInformation.BuildAdditionalFieldsGroupAb(trace));
            traceAtoBSummaryGroups = new Groups("Trace A To B Summary", current);
        }

        /// <summary>
        /// B-to-A counterpart, with the same rules for the span flags and the reused settings
        /// group.
        /// </summary>
        private void BuildSummaryInformationForTraceBToA(BidirectionalTrace trace, string distanceUnit,
            ThresholdItemCollection spanLossBaThresholdItemCollection,
            ThresholdItemCollection spanLengthBaThresholdItemCollection,
            ThresholdItemCollection spanOrlBaThresholdItemCollection,
            ThresholdItemCollection spliceLossBaThresholdItemCollection,
            ThresholdItemCollection reflectanceBaThresholdItemCollection)
        {
            if (!otdrProperties.UseCalculationThresholdsFromFile)
            {
                ((SinglePulseTrace)trace.TraceBA).IncludeSpanEnd = otdrProperties.IncludeSpanEndValues;
                ((SinglePulseTrace)trace.TraceBA).IncludeSpanStart = otdrProperties.IncludeSpanStartValues;
            }

            var groupCollection = new GroupCollection();
            groupCollection.Add(
                MeasurementSummaryInformation.BuildTestResultGroupForTraceBToA(trace,
                    spanLossBaThresholdItemCollection, spanOrlBaThresholdItemCollection,
                    spanLengthBaThresholdItemCollection));
            groupCollection.Add(
                MeasurementSummaryInformation.BuildTestParameterGroupForTraceBToA(trace, this));
            var current = groupCollection;
            if (distanceUnit == "DISTANCEUNIT")
                current.Add(MeasurementData["Trace B To A Summary"].GroupsList[2]);
            else
                current.Add(MeasurementSummaryInformation.BuildTestSettingGroupForTraceBToA(trace,
                    spliceLossBaThresholdItemCollection, reflectanceBaThresholdItemCollection, this));

            current.Add(MeasurementSummaryInformation.BuildAdditionalFieldsGroupBa(trace));
            traceBtoASummaryGroups = new Groups("Trace B To A Summary", current);
        }

        /// <summary>
        /// Marker summary for the A-to-B trace, made of marker measurements and manual
        /// measurements. The shared scratch fields are replaced here and again by the B-to-A
        /// builder.
        /// </summary>
        private void BuildMarkerSummaryInformationForTraceAToB(BidirectionalTrace trace)
        {
            traceMeasurementsClass = new TraceMeasurements();
            traceMeasurementsClass.Trace = (SinglePulseTrace)trace.TraceAB;
            otdrMarkerSummaryInfoForBidirectional = new OtdrMarkerSummaryInfo(trace.TraceAB, false);

            var groupCollection = new GroupCollection();
            groupCollection.Add(
                MeasurementMarkerSummaryInformation.BuildMarkerMeasurementGroup(
                    otdrMarkerSummaryInfoForBidirectional, (SinglePulseTrace)trace.TraceAB));
            groupCollection.Add(MeasurementMarkerSummaryInformation.BuildManualMeasurementGroup(
                traceMeasurementsClass, otdrMarkerSummaryInfoForBidirectional));
            var current = groupCollection;
            traceAtoBMarkerSummaryGroups = new Groups("Trace A To B Markers Summary", current);
        }

        /// <summary>
        /// B-to-A marker summary. It overwrites the same scratch fields, leaving them on the B-to-A
        /// trace.
        /// </summary>
        private void BuildMarkerSummaryInformationForTraceBToA(BidirectionalTrace trace)
        {
            traceMeasurementsClass = new TraceMeasurements();
            traceMeasurementsClass.Trace = (SinglePulseTrace)trace.TraceBA;
            otdrMarkerSummaryInfoForBidirectional = new OtdrMarkerSummaryInfo(trace.TraceBA, false);

            var groupCollection = new GroupCollection();
            groupCollection.Add(
                MeasurementMarkerSummaryInformation.BuildMarkerMeasurementGroup(
                    otdrMarkerSummaryInfoForBidirectional, (SinglePulseTrace)trace.TraceBA));
            groupCollection.Add(MeasurementMarkerSummaryInformation.BuildManualMeasurementGroup(
                traceMeasurementsClass, otdrMarkerSummaryInfoForBidirectional));
            var current = groupCollection;
            traceBtoAMarkerSummaryGroups = new Groups("Trace B To A Markers Summary", current);
        }

        /// <summary>
        /// Fiber id from the A-to-B trace's fiber information, or empty when there is none.
        /// </summary>
        public string GetFiberId()
        {
            var fiberId = string.Empty;
            var abTrace = ((BidirectionalTrace)MeasurementReaderObject).TraceAB;
            if (abTrace.FiberInformation != null)
                fiberId = abTrace.FiberInformation.Id;
            return fiberId;
        }

        /// <summary>
        /// Cable id from the reader object itself when it is a Measure with cable information,
        /// otherwise empty.
        /// </summary>
        public string GetCableId()
        {
            var cableId = string.Empty;
            if (MeasurementReaderObject is Measure trace && trace.CableInformation != null)
                cableId = trace.CableInformation.Id;
            return cableId;
        }

        public string GetCableManufacturer()
        {
            var cableManufacturer = string.Empty;
            if (MeasurementReaderObject is Measure trace && trace.CableInformation != null)
                cableManufacturer = trace.CableInformation.Manufacturer;
            return cableManufacturer;
        }

        public string GetFiberType()
        {
            var fiberType = string.Empty;
            if (MeasurementReaderObject is Measure trace && trace.FiberInformation != null)
                fiberType = trace.FiberInformation.Type;
            return fiberType;
        }

        /// <summary>
        /// AB returns location A and BA returns location B from the trace's fiber information. Any
        /// other direction, or missing information, gives an empty string.
        /// </summary>
        public string GetLocation(MeasurementDirection dir)
        {
            var location = string.Empty;
            var locationB = string.Empty;

            var trace = (Measure)MeasurementReaderObject;
            switch (dir)
            {
                case MeasurementDirection.AB:
                    location = trace.FiberInformation?.LocationA;
                    break;
                case MeasurementDirection.BA:
                    location = trace.FiberInformation?.LocationB;
                    break;
            }

            location = location ?? string.Empty;
            locationB = locationB ?? string.Empty;

            if (locationB != string.Empty && string.Compare(location, locationB, StringComparison.OrdinalIgnoreCase) != 0)
                location = location + "; " + locationB;

            return location;
        }

        /// <summary>
        /// Answers only for this measurement's own direction; any other direction gives an empty
        /// string. For example, a measurement whose Direction is Bidir, asked for Bidir, passes the
        /// check, but GetUnitInformation has no Bidir case, so the result is still empty.
        /// </summary>
        public string GetUnitModel(MeasurementDirection dir)
        {
            if (dir != Direction) return string.Empty;
            var trace = (Measure)MeasurementReaderObject;
            var info = GetUnitInformation(trace);
            return info?.ModelName ?? string.Empty;
        }

        public string GetUnitSerialNo(MeasurementDirection dir)
        {
            if (Direction != dir) return string.Empty;
            var trace = (Measure)MeasurementReaderObject;
            var info = GetUnitInformation(trace);
            return info?.SerialNumber ?? string.Empty;
        }

        /// <summary>
        /// Picks the unit for the direction. For a bidirectional trace, AB uses unit A of the
        /// A-to-B trace and BA uses unit B of the B-to-A trace. A single-pulse trace uses its own
        /// unit A or B. Other directions or trace types give null.
        /// </summary>
        private UnitInformation GetUnitInformation(Measure otdrTrace)
        {
            UnitInformation info = null;

            switch (otdrTrace)
            {
                case SinglePulseTrace trace:
                    switch (Direction)
                    {
                        case MeasurementDirection.AB:
                            info = trace.UnitA;
                            break;
                        case MeasurementDirection.BA:
                            info = trace.UnitB;
                            break;
                    }
                    break;

                case BidirectionalTrace trace:
                    switch (Direction)
                    {
                        case MeasurementDirection.AB:
                            info = trace.TraceAB.UnitA;
                            break;
                        case MeasurementDirection.BA:
                            info = trace.TraceBA.UnitB;
                            break;
                    }
                    break;
            }

            return info;
        }

        /// <summary>
        /// Absolute length of one direction trace. It starts from the combined measurement's A-to-B
        /// SpansLength, adds the stretch from span end to fiber end when those events differ, and
        /// adds the absolute launch-level position, then converts to the application distance unit.
        /// Example: spans 1000, span end 1000, fiber end 1200 and launch at -50 give 1250 before
        /// conversion. maxLengthValue is GetMaxValue plus the converted launch offset.
        /// </summary>
        public double GetAbsoluteLengthForBidirectionalFiles(SinglePulseTrace trace, IMeasurement measurement,
            out double maxLengthValue)
        {
            traceMeasurementsClass = new TraceMeasurements();
            traceMeasurementsClass.Trace = trace;
            var length = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.SpansLength;
            if (trace.EventTable.FiberEndEvent != null && trace.EventTable.SpanEndEvent != null &&
                trace.EventTable.FiberEndEvent != trace.EventTable.SpanEndEvent)
                length += trace.EventTable.FiberEndEvent.Position - trace.EventTable.SpanEndEvent.Position;

            if (trace.EventTable.LaunchLevelEvent != null)
                length += Math.Abs(trace.EventTable.LaunchLevelEvent.Position);

            otdrMarkerSummaryInfoForBidirectional = new OtdrMarkerSummaryInfo(trace, false);
            var maxValue = OtdrBaseFileProcessing.GetMaxValue(trace);
            if (trace.EventTable.LaunchLevelEvent != null)
                maxValue += OtdrBaseFileProcessing.TransformValueByMeters(
                    Math.Abs(trace.EventTable.LaunchLevelEvent.Position),
                    ServiceRepository.ApplicationSetting.DistanceUnit);

            length = OtdrBaseFileProcessing.TransformValueByMeters(length,
                ServiceRepository.ApplicationSetting.DistanceUnit);
            maxLengthValue = maxValue;
            return length;
        }
    }
}
