/*
 * Defines a multi-instance Windows performance counter category that times the stages of a
 * measurement and its analysis, and counts analysis events and measurement updates. Install
 * registers the category, adding each timed stage as a RawFraction counter followed by its RawBase
 * counter, plus two item counts and the OTDR category's counters; Uninstall deletes it. One
 * instance per process, reached through Current and built lazily under a lock, owns that process's
 * counters and is named after the entry assembly or process. Each stage is bracketed by its Begin
 * and End methods, and AcquisitionBegin and LinkAnalysisAnalyseBegin clear stage counters first.
 * When the category is absent, the instance has no name and holds no counters, and every Begin,
 * End and reset method does nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using Microsoft.Win32;
using Ralsanex.Kernos;
using Ralsanex.Otdr;


namespace Ralsanex.Olm
{
    /// <summary>
    /// Holds one process's set of counters. An instance built with a name creates 21 counters, 19
    /// timers with base counters and 2 plain counts. An instance built with a null or empty name
    /// creates none and leaves every counter field null.
    /// </summary>
    public class OlmPerformanceCounterCategory : IDisposable
    {
        /// <summary>
        /// Name of the category. Because it is static readonly, the same string object also serves
        /// as the lock that guards processPerfCount in Current, Install and Uninstall.
        /// </summary>
        public static readonly string CategoryName = "DORLEREX iOLM";
        public static readonly string RegistryPathPerformanceCounter = "Software\\Ralsanex\\OlmPerformanceCounter";

        /// <summary>
        /// The one instance to use to update counters from this process.
        /// </summary>
        private static OlmPerformanceCounterCategory processPerfCount = null;

        /// <summary>
        /// An instance name.
        /// If null or empty, no counters are created.
        /// </summary>
        private readonly string instanceName;

        /// <summary>
        /// All counters of this instance, in constructor order. It stays null for an unnamed
        /// instance, and that is the case Dispose and the Counters property test for.
        /// </summary>
        private readonly OlmPerformanceCounter[] counters;

        /// <summary>
        /// Each *_NAME constant is both the counter name the constructor opens and the name Install
        /// registers, so the two uses must stay identical. For timed counters, the base counter is
        /// named by GetCounterBaseName.
        /// </summary>
        private const string TOTAL_OLM_ACQUISITION_TIME_NAME = "Total Acquisition Time";
        /// <summary>
        /// Spans a whole acquisition: AcquisitionBegin begins it, MeasurementUpdate calls
        /// UpdateTime on it and AcquisitionEnd ends it. ResetAnalysisCounters leaves it alone.
        /// </summary>
        private readonly OlmPerformanceCounter totalOlmAcquisitionTime;

        private const string OLM_ANALYSIS_TIME_NAME = "OlmAnalysis Time";
        private readonly OlmPerformanceCounter olmAnalysisTime;

        private const string EVENT_ANALYSE_TIME_NAME = "Event Analysis Time";
        private readonly OlmPerformanceCounter eventAnalysisTime;

        /// <summary>
        /// A plain count with no base counter: the constructor passes null as its base name, and
        /// Install registers it as NumberOfItems32. It is incremented by each EventAnalysisBegin
        /// and cleared by ResetAnalysisCounters.
        /// </summary>
        private const string EVENT_ANALYSIS_COUNT_NAME = "# Event Analysis";
        private readonly OlmPerformanceCounter eventAnalysisCount;

        private const string DETECTION_PASS_SPLICE_TIME_NAME = "Detection Pass Splice Time";
        private readonly OlmPerformanceCounter detectionPassSpliceTime;

        private const string DETECTION_PASS_REFLECTANCE_TIME_NAME = "Detection Pass Reflectance Time";
        private readonly OlmPerformanceCounter detectionPassReflectanceTime;

        private const string DETECTION_APPLY_FILTER_TIME_NAME = "Detection Apply Filter Time";
        private readonly OlmPerformanceCounter detectionApplyFilterTime;

        private const string DETECTION_COMPUTE_NOISE_TIME_NAME = "Detection Compute Noise Time";
        private readonly OlmPerformanceCounter detectionComputeNoiseTime;

        private const string MULTI_PULSE_BUILD_RBS_TIME_NAME = "MultiPulse BuildRbs Time";
        private readonly OlmPerformanceCounter multiPulseBuildRbsTime;

        private const string MULTI_PULSE_IDENTIFY_ECHO_TIME_NAME = "MultiPulse IdentifyEcho Time";
        private readonly OlmPerformanceCounter multiPulseIdentifyEchoTime;

        private const string MULTI_PULSE_IDENTIFY_END_OF_LINK_TIME_NAME = "MultiPulse IdentifyEndOfLink Time";
        private readonly OlmPerformanceCounter multiPulseIdentifyEndOfLinkTime;

        private const string CONVERT_OTDR_DATA_TIME_NAME = "Convert OTDR Data Time";
        private readonly OlmPerformanceCounter convertOtdrDataTime;

        private const string MULTI_WAVELENGTH_TIME_NAME = "Multi-wavelength Analysis Time";
        private readonly OlmPerformanceCounter multiWavelengthTime;

        private const string OLM_ANALYSIS_BRIDGE_TIME_NAME = "OLM Analysis Bridge Time";
        private readonly OlmPerformanceCounter olmAnalysisBridgeTime;

        private const string SUM_ACQUISITION_DATA_TIME_NAME = "SAD SumAcquisitionData Time";
        /// <summary>
        /// This timer and the four after it (adcPatchTime, multiPulseNormalizationTime,
        /// linkOverviewTime, basicP2PStepTime) are reset only by AcquisitionBegin. Their values
        /// therefore survive a LinkAnalysisAnalyseBegin.
        /// </summary>
        private readonly OlmPerformanceCounter sumAcquisitionDataTime;

        private const string ADC_PATCH_TIME_NAME = "SAD_part AdcPatch Time";
        private readonly OlmPerformanceCounter adcPatchTime;

        private const string MULTI_PULSE_NORMALIZATION_TIME_NAME = "SAD_part MultiPulseNormalization Time";
        private readonly OlmPerformanceCounter multiPulseNormalizationTime;

        private const string LINK_OVERVIEW_TIME_NAME = "AcqStep LinkOverview Time";
        private readonly OlmPerformanceCounter linkOverviewTime;

        private const string BASIC_P2_P_STEP_TIME_NAME = "AcqStep BasicP2P Time";
        private readonly OlmPerformanceCounter basicP2PStepTime;

        /// <summary>
        /// The second count without a base. AcquisitionBegin zeroes it, and both MeasurementUpdate
        /// and AcquisitionEnd increment it.
        /// </summary>
        private const string MEASUREMENT_UPDATE_COUNT_NAME = "# Measurement update";
        private readonly OlmPerformanceCounter measurementUpdateCount;

        private const string CONNECTOR_CHECK_TIME_NAME = "AcqStep ConnectorCheck Time";
        /// <summary>
        /// AcquisitionBegin begins this timer with the same true argument it gives the total
        /// acquisition timer. ConnectorCheckBegin also begins it, but without that argument.
        /// </summary>
        private readonly OlmPerformanceCounter connectorCheckTime;

        /// <summary>
        /// Derives the name of the paired RawBase counter: "Total Acquisition Time" gives "Total
        /// Acquisition Time Base". The constructor and Install both call it, so the base names they
        /// use always match.
        /// </summary>
        private static string GetCounterBaseName(string name)
        {
            return name + " Base";
        }

        /// <summary>
        /// Creates the category only when no category of that name exists. An existing one is left
        /// untouched, whatever counters it holds.
        /// </summary>
        public static void Install()
        {
            Install(false);
        }

        /// <summary>
        /// Removes all performance counters from this instance.
        /// </summary>
        public void Dispose()
        {
            // An unnamed instance has nothing to release. Otherwise each counter is disposed
            // before RemoveInstance runs.
            if (counters != null)
            {
                foreach (OlmPerformanceCounter counter in counters)
                {
                    counter.Dispose();
                }

                RemoveInstance();
            }
        }

        /// <summary>
        /// Lazily creates the process instance with double-checked locking, so concurrent first
        /// calls build exactly one instance. The getter does not return null, because
        /// CreateProcessInstance assigns an unnamed instance even when probing or construction
        /// fails.
        /// </summary>
        public static OlmPerformanceCounterCategory Current
        {
            get
            {
                // The field is read once into a local, so the null test and the returned value
                // come from the same read even if another thread changes the field in between.
                OlmPerformanceCounterCategory current = processPerfCount;
                if (current == null)
                {
                    // Locking on the category name string shares this lock with Install and
                    // Uninstall, which dispose and clear the same field.
                    lock (CategoryName)
                    {
                        // Checked again inside the lock, because another thread may have created
                        // the instance while this one was waiting.
                        if (processPerfCount == null)
                        {
                            CreateProcessInstance();
                        }
                        current = processPerfCount;
                    }
                }
                return current;
            }
            set
            {
                // Rejects null with ArgumentNullException. It replaces the process instance
                // without taking the lock and without disposing the instance it replaces, so the
                // caller stays responsible for the old one.
                if (value == null) { throw new ArgumentNullException(); }
                processPerfCount = value;
            }
        }

        public OlmPerformanceCounter[] Counters
        {
            get
            {
                // An unnamed instance returns a new empty array on every call rather than null, so
                // callers can always iterate. A named instance returns its own array, not a copy.
                if (counters == null)
                {
                    return new OlmPerformanceCounter[0];
                }
                return counters;
            }
        }

        public OlmPerformanceCounterCategory(string instanceName)
        {
            this.instanceName = instanceName;

            // A null or empty name skips everything below, leaving every counter field and the
            // counters array null. Every Begin, End and reset method null-checks its counter, so
            // such an instance records nothing and does not touch the category.
            if (!string.IsNullOrEmpty(instanceName))
            {
                // Each timed counter gets its own name and the base name from GetCounterBaseName.
                // That base name must match the RawBase counter Install registered right after the
                // counter's fraction.
                totalOlmAcquisitionTime = new OlmPerformanceCounter(TOTAL_OLM_ACQUISITION_TIME_NAME, GetCounterBaseName(TOTAL_OLM_ACQUISITION_TIME_NAME), instanceName, false);
                olmAnalysisTime = new OlmPerformanceCounter(OLM_ANALYSIS_TIME_NAME, GetCounterBaseName(OLM_ANALYSIS_TIME_NAME), instanceName, false);
                eventAnalysisTime = new OlmPerformanceCounter(EVENT_ANALYSE_TIME_NAME, GetCounterBaseName(EVENT_ANALYSE_TIME_NAME), instanceName, false);
                // Both counts pass null as their base name, because Install registers them as
                // NumberOfItems32 with no base counter.
                eventAnalysisCount = new OlmPerformanceCounter(EVENT_ANALYSIS_COUNT_NAME, null, instanceName, false);
                measurementUpdateCount = new OlmPerformanceCounter(MEASUREMENT_UPDATE_COUNT_NAME, null, instanceName, false);
                detectionPassSpliceTime = new OlmPerformanceCounter(DETECTION_PASS_SPLICE_TIME_NAME, GetCounterBaseName(DETECTION_PASS_SPLICE_TIME_NAME), instanceName, false);
                detectionPassReflectanceTime = new OlmPerformanceCounter(DETECTION_PASS_REFLECTANCE_TIME_NAME, GetCounterBaseName(DETECTION_PASS_REFLECTANCE_TIME_NAME), instanceName, false);
                detectionApplyFilterTime = new OlmPerformanceCounter(DETECTION_APPLY_FILTER_TIME_NAME, GetCounterBaseName(DETECTION_APPLY_FILTER_TIME_NAME), instanceName, false);
                detectionComputeNoiseTime = new OlmPerformanceCounter(DETECTION_COMPUTE_NOISE_TIME_NAME, GetCounterBaseName(DETECTION_COMPUTE_NOISE_TIME_NAME), instanceName, false);
                multiPulseBuildRbsTime = new OlmPerformanceCounter(MULTI_PULSE_BUILD_RBS_TIME_NAME, GetCounterBaseName(MULTI_PULSE_BUILD_RBS_TIME_NAME), instanceName, false);
                multiPulseIdentifyEchoTime = new OlmPerformanceCounter(MULTI_PULSE_IDENTIFY_ECHO_TIME_NAME, GetCounterBaseName(MULTI_PULSE_IDENTIFY_ECHO_TIME_NAME), instanceName, false);
                multiPulseIdentifyEndOfLinkTime = new OlmPerformanceCounter(MULTI_PULSE_IDENTIFY_END_OF_LINK_TIME_NAME, GetCounterBaseName(MULTI_PULSE_IDENTIFY_END_OF_LINK_TIME_NAME), instanceName, false);
                convertOtdrDataTime = new OlmPerformanceCounter(CONVERT_OTDR_DATA_TIME_NAME, GetCounterBaseName(CONVERT_OTDR_DATA_TIME_NAME), instanceName, false);
                multiWavelengthTime = new OlmPerformanceCounter(MULTI_WAVELENGTH_TIME_NAME, GetCounterBaseName(MULTI_WAVELENGTH_TIME_NAME), instanceName, false);
                olmAnalysisBridgeTime = new OlmPerformanceCounter(OLM_ANALYSIS_BRIDGE_TIME_NAME, GetCounterBaseName(OLM_ANALYSIS_BRIDGE_TIME_NAME), instanceName, false);
                sumAcquisitionDataTime = new OlmPerformanceCounter(SUM_ACQUISITION_DATA_TIME_NAME, GetCounterBaseName(SUM_ACQUISITION_DATA_TIME_NAME), instanceName, false);
                adcPatchTime = new OlmPerformanceCounter(ADC_PATCH_TIME_NAME, GetCounterBaseName(ADC_PATCH_TIME_NAME), instanceName, false);
                multiPulseNormalizationTime = new OlmPerformanceCounter(MULTI_PULSE_NORMALIZATION_TIME_NAME, GetCounterBaseName(MULTI_PULSE_NORMALIZATION_TIME_NAME), instanceName, false);
                linkOverviewTime = new OlmPerformanceCounter(LINK_OVERVIEW_TIME_NAME, GetCounterBaseName(LINK_OVERVIEW_TIME_NAME), instanceName, false);
                basicP2PStepTime = new OlmPerformanceCounter(BASIC_P2_P_STEP_TIME_NAME, GetCounterBaseName(BASIC_P2_P_STEP_TIME_NAME), instanceName, false);
                connectorCheckTime = new OlmPerformanceCounter(CONNECTOR_CHECK_TIME_NAME, GetCounterBaseName(CONNECTOR_CHECK_TIME_NAME), instanceName, false);

                // Collects all 21 counters for Dispose and the Counters property. The order
                // differs from Install's registration order.
                counters = new OlmPerformanceCounter[]{
                    totalOlmAcquisitionTime,
                    olmAnalysisTime,
                    eventAnalysisTime,
                    eventAnalysisCount,
                    measurementUpdateCount,
                    detectionPassSpliceTime,
                    detectionPassReflectanceTime,
                    detectionApplyFilterTime,
                    detectionComputeNoiseTime,
                    multiPulseBuildRbsTime,
                    multiPulseIdentifyEchoTime,
                    multiPulseIdentifyEndOfLinkTime,
                    convertOtdrDataTime,
                    multiWavelengthTime,
                    olmAnalysisBridgeTime,
                    sumAcquisitionDataTime,
                    adcPatchTime,
                    multiPulseNormalizationTime,
                    linkOverviewTime,
                    basicP2PStepTime,
                    connectorCheckTime
                };
            }
        }

        /// <summary>
        /// Clears the analysis-stage counters: each timer through ResetTime, and the event analysis
        /// count through RawValue. It leaves totalOlmAcquisitionTime, measurementUpdateCount,
        /// sumAcquisitionDataTime, adcPatchTime, multiPulseNormalizationTime, linkOverviewTime,
        /// basicP2PStepTime and connectorCheckTime unchanged.
        /// </summary>
        internal void ResetAnalysisCounters()
        {
            if (olmAnalysisTime != null) { olmAnalysisTime.ResetTime(); }
            if (eventAnalysisTime != null) { eventAnalysisTime.ResetTime(); }
            // The count is cleared by writing RawValue 0 instead of calling ResetTime, which the
            // timers use.
            if (eventAnalysisCount != null) { eventAnalysisCount.RawValue = 0; }
            if (detectionPassSpliceTime != null) { detectionPassSpliceTime.ResetTime(); }
            if (detectionPassReflectanceTime != null) { detectionPassReflectanceTime.ResetTime(); }
            if (detectionApplyFilterTime != null) { detectionApplyFilterTime.ResetTime(); }
            if (detectionComputeNoiseTime != null) { detectionComputeNoiseTime.ResetTime(); }
            if (multiPulseBuildRbsTime != null) { multiPulseBuildRbsTime.ResetTime(); }
            if (multiPulseIdentifyEchoTime != null) { multiPulseIdentifyEchoTime.ResetTime(); }
            if (multiPulseIdentifyEndOfLinkTime != null) { multiPulseIdentifyEndOfLinkTime.ResetTime(); }
            if (convertOtdrDataTime != null) { convertOtdrDataTime.ResetTime(); }
            if (multiWavelengthTime != null) { multiWavelengthTime.ResetTime(); }
            if (olmAnalysisBridgeTime != null) { olmAnalysisBridgeTime.ResetTime(); }
        }

        /// <summary>
        /// Starts a measurement in this order: analysis counters are cleared, the total timer is
        /// begun, the update count is zeroed, the acquisition-stage timers are reset, and the
        /// connector check timer is begun. Unlike the per-stage Begin methods, the two timers begun
        /// here receive the argument true.
        /// </summary>
        public void AcquisitionBegin()
        {
            ResetAnalysisCounters();

            if (totalOlmAcquisitionTime != null) { totalOlmAcquisitionTime.BeginTime(true); }
            if (measurementUpdateCount != null) { measurementUpdateCount.RawValue = 0; }
            if (sumAcquisitionDataTime != null) { sumAcquisitionDataTime.ResetTime(); }
            if (adcPatchTime != null) { adcPatchTime.ResetTime(); }
            if (multiPulseNormalizationTime != null) { multiPulseNormalizationTime.ResetTime();}
            if (linkOverviewTime != null) { linkOverviewTime.ResetTime(); }
            if (basicP2PStepTime != null) { basicP2PStepTime.ResetTime(); }
            if (measurementUpdateCount != null) { measurementUpdateCount.RawValue = 0; }
            if (connectorCheckTime != null) { connectorCheckTime.BeginTime(true); }
        }

        /// <summary>
        /// Ends the total timer and counts one more update. After AcquisitionBegin followed by
        /// three MeasurementUpdate calls, the count goes 0, 1, 2, 3, and then 4 here.
        /// </summary>
        public void AcquisitionEnd()
        {
            if (totalOlmAcquisitionTime != null) { totalOlmAcquisitionTime.EndTime(); }
            if (measurementUpdateCount != null) { measurementUpdateCount.Increment(); }
        }

        /// <summary>
        /// Clears only the analysis counters before a link analysis pass, so acquisition timers and
        /// counts keep their values. The matching End method does nothing.
        /// </summary>
        public void LinkAnalysisAnalyseBegin() { ResetAnalysisCounters(); }
        public void LinkAnalysisAnalyseEnd() { }
        /// <summary>
        /// AnalysisBegin through OlmAnalysisBridgeEnd each wrap one analysis-stage timer, and
        /// ResetAnalysisCounters resets every one of them.
        /// </summary>
        public void AnalysisBegin() { if (olmAnalysisTime != null) { olmAnalysisTime.BeginTime(); } }
        public void AnalysisEnd() { if (olmAnalysisTime != null) { olmAnalysisTime.EndTime(); } }
        /// <summary>
        /// Besides starting the timer, each call adds one to the event analysis count. After k
        /// calls since the last reset, the count reads k.
        /// </summary>
        public void EventAnalysisBegin() { if (eventAnalysisTime != null) { eventAnalysisTime.BeginTime(); } if (eventAnalysisCount != null) { eventAnalysisCount.Increment(); } }
        public void EventAnalysisEnd() { if (eventAnalysisTime != null) { eventAnalysisTime.EndTime(); } }
        /// <summary>
        /// The four detection timers (splice pass, reflectance pass, apply filter, compute noise)
        /// follow the same Begin and End pattern, each guarded against an unnamed instance.
        /// </summary>
        public void DetectionPassSpliceBegin() { if (detectionPassSpliceTime != null) { detectionPassSpliceTime.BeginTime(); } }
        public void DetectionPassSpliceEnd() { if (detectionPassSpliceTime != null) { detectionPassSpliceTime.EndTime(); } }
        public void DetectionPassReflectanceBegin() { if (detectionPassReflectanceTime != null) { detectionPassReflectanceTime.BeginTime(); } }
        public void DetectionPassReflectanceEnd() { if (detectionPassReflectanceTime != null) { detectionPassReflectanceTime.EndTime(); } }
        public void DetectionApplyFilterBegin() { if (detectionApplyFilterTime != null) { detectionApplyFilterTime.BeginTime(); } }
        public void DetectionApplyFilterEnd() { if (detectionApplyFilterTime != null) { detectionApplyFilterTime.EndTime(); } }
        public void DetectionComputeNoiseBegin() { if (detectionComputeNoiseTime != null) { detectionComputeNoiseTime.BeginTime(); } }
        public void DetectionComputeNoiseEnd() { if (detectionComputeNoiseTime != null) { detectionComputeNoiseTime.EndTime(); } }
        /// <summary>
        /// The three multi-pulse timers (BuildRbs, IdentifyEcho, IdentifyEndOfLink) are analysis
        /// counters, so LinkAnalysisAnalyseBegin clears them as well.
        /// </summary>
        public void MultiPulseBuildRbsBegin() { if (multiPulseBuildRbsTime != null) { multiPulseBuildRbsTime.BeginTime(); } }
        public void MultiPulseBuildRbsEnd() { if (multiPulseBuildRbsTime != null) { multiPulseBuildRbsTime.EndTime(); } }
        public void MultiPulseIdentifyEchoBegin() { if (multiPulseIdentifyEchoTime != null) { multiPulseIdentifyEchoTime.BeginTime(); } }
        public void MultiPulseIdentifyEchoEnd() { if (multiPulseIdentifyEchoTime != null) { multiPulseIdentifyEchoTime.EndTime(); } }
        public void MultiPulseIdentifyEndOfLinkBegin() { if (multiPulseIdentifyEndOfLinkTime != null) { multiPulseIdentifyEndOfLinkTime.BeginTime(); } }
        public void MultiPulseIdentifyEndOfLinkEnd() { if (multiPulseIdentifyEndOfLinkTime != null) { multiPulseIdentifyEndOfLinkTime.EndTime(); } }
        public void ConvertOtdrDataBegin() { if (convertOtdrDataTime != null) { convertOtdrDataTime.BeginTime(); } }
        public void ConvertOtdrDataEnd() { if (convertOtdrDataTime != null) { convertOtdrDataTime.EndTime(); } }
        public void MultiWavelengthAnalysisBegin() { if (multiWavelengthTime != null) { multiWavelengthTime.BeginTime(); } }
        public void MultiWavelengthAnalysisEnd() { if (multiWavelengthTime != null) { multiWavelengthTime.EndTime(); } }
        public void OlmAnalysisBridgeBegin() { if (olmAnalysisBridgeTime != null) { olmAnalysisBridgeTime.BeginTime(); } }
        public void OlmAnalysisBridgeEnd() { if (olmAnalysisBridgeTime != null) { olmAnalysisBridgeTime.EndTime(); } }
        /// <summary>
        /// SumAcquisitionData through BasicP2PStep wrap the acquisition-side timers, which only
        /// AcquisitionBegin resets.
        /// </summary>
        public void SumAcquisitionDataBegin() { if (sumAcquisitionDataTime != null) { sumAcquisitionDataTime.BeginTime(); } }
        public void SumAcquisitionDataEnd() { if (sumAcquisitionDataTime != null) { sumAcquisitionDataTime.EndTime(); } }
        public void AdcPatchBegin() { if (adcPatchTime != null) { adcPatchTime.BeginTime();} }
        public void AdcPatchEnd() { if (adcPatchTime != null) { adcPatchTime.EndTime(); } }
        public void MultiPulseNormalizationBegin() { if (multiPulseNormalizationTime != null) { multiPulseNormalizationTime.BeginTime(); } }
        public void MultiPulseNormalizationEnd() { if (multiPulseNormalizationTime != null) { multiPulseNormalizationTime.EndTime(); } }
        public void LinkOverviewBegin() { if (linkOverviewTime != null) { linkOverviewTime.BeginTime(); } }
        public void LinkOverviewEnd() { if (linkOverviewTime != null) { linkOverviewTime.EndTime(); } }
        public void BasicP2PStepBegin() { if (basicP2PStepTime != null) { basicP2PStepTime.BeginTime(); } }
        public void BasicP2PStepEnd() { if (basicP2PStepTime != null) { basicP2PStepTime.EndTime(); } }
        /// <summary>
        /// Counts one measurement update and calls UpdateTime, rather than EndTime, on the total
        /// acquisition timer. AcquisitionEnd closes that timer later.
        /// </summary>
        public void MeasurementUpdate() { if (measurementUpdateCount != null) { measurementUpdateCount.Increment(); } if (totalOlmAcquisitionTime != null) { totalOlmAcquisitionTime.UpdateTime(); } }
        /// <summary>
        /// Begins the connector check timer without the true argument that AcquisitionBegin passes
        /// to it.
        /// </summary>
        public void ConnectorCheckBegin() { if (connectorCheckTime != null) { connectorCheckTime.BeginTime(); } }
        public void ConnectorCheckEnd() { if (connectorCheckTime != null) { connectorCheckTime.EndTime();} }


        /// <summary>
        /// With forceInstall false, an existing category is kept as it is. With true, it is deleted
        /// and rebuilt from the list below, so its counter definitions always match this code
        /// afterwards.
        /// </summary>
        public static void Install(bool forceInstall)
        {
            bool install = true;
            if (PerformanceCounterCategory.Exists(CategoryName))
            {
                install = false;
                if (forceInstall)
                {
                    // Deleting the category removes it for every process on the machine, not just
                    // this one.
                    PerformanceCounterCategory.Delete(CategoryName);
                    install = true;
                }
            }

            if (install)
            {
                lock (CategoryName)
                {
                    // The current process instance is disposed and set to null under the same lock
                    // Current takes. A replacement is built after the category is created.
                    if (processPerfCount != null)
                    {
                        processPerfCount.Dispose();
                        processPerfCount = null;
                    }
                }

                // Collects the counter definitions. Each timed stage adds a RawFraction counter
                // immediately followed by its RawBase counter, because Windows requires a base
                // counter to come right after the counter it divides. The value is shown as
                // fraction over base as a percentage: a raw value of 250 over a base of 1000 reads
                // as 25 percent.
                CounterCreationDataCollection creationDataCollection = new CounterCreationDataCollection();

                CounterCreationData creationData;

                // The second argument is help text. Only the first, the name, must equal the
                // constant the constructor uses to open the counter.
                creationData = new CounterCreationData(TOTAL_OLM_ACQUISITION_TIME_NAME, TOTAL_OLM_ACQUISITION_TIME_NAME, PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(TOTAL_OLM_ACQUISITION_TIME_NAME),
                                                        "Total Acquisition Time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(OLM_ANALYSIS_TIME_NAME, "OlmAnalysis time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(OLM_ANALYSIS_TIME_NAME),
                                                        "OlmAnalysis time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(EVENT_ANALYSE_TIME_NAME, "Event analysis time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(EVENT_ANALYSE_TIME_NAME),
                                                        "Event analysis time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                // Both counts are registered as NumberOfItems32, a plain 32-bit value with no base
                // counter after it.
                creationData = new CounterCreationData(EVENT_ANALYSIS_COUNT_NAME, "Event analysis count", PerformanceCounterType.NumberOfItems32);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(MEASUREMENT_UPDATE_COUNT_NAME, "Number of measurement update", PerformanceCounterType.NumberOfItems32);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(DETECTION_PASS_SPLICE_TIME_NAME, "Detection Pass Splice time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(DETECTION_PASS_SPLICE_TIME_NAME),
                                                        "Detection Pass Splice time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(DETECTION_PASS_REFLECTANCE_TIME_NAME, "Detection Pass Reflectance time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(DETECTION_PASS_REFLECTANCE_TIME_NAME),
                                                        "Detection Pass Reflectance time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(DETECTION_APPLY_FILTER_TIME_NAME, "Detection Apply Filter time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(DETECTION_APPLY_FILTER_TIME_NAME),
                                                        "Detection Apply Filter time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(DETECTION_COMPUTE_NOISE_TIME_NAME, "Detection Compute Noise time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(DETECTION_COMPUTE_NOISE_TIME_NAME),
                                                        "Detection Compute Noise time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(MULTI_PULSE_BUILD_RBS_TIME_NAME, "MultiPulse BuildRbs time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(MULTI_PULSE_BUILD_RBS_TIME_NAME),
                                                        "MultiPulse BuildRbs time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(MULTI_PULSE_IDENTIFY_ECHO_TIME_NAME, "MultiPulse IdentifyEcho time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(MULTI_PULSE_IDENTIFY_ECHO_TIME_NAME),
                                                        "MultiPulse IdentifyEcho time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(MULTI_PULSE_IDENTIFY_END_OF_LINK_TIME_NAME, "MultiPulse IdentifyEndOfLink time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(MULTI_PULSE_IDENTIFY_END_OF_LINK_TIME_NAME),
                                                        "MultiPulse IdentifyEndOfLink time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(CONVERT_OTDR_DATA_TIME_NAME, "Convert OTDR data time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(CONVERT_OTDR_DATA_TIME_NAME),
                                                        "Convert OTDR data time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(MULTI_WAVELENGTH_TIME_NAME, "MultiWavelength Analysis time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(MULTI_WAVELENGTH_TIME_NAME),
                                                        "MultiWavelength Analysis time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(OLM_ANALYSIS_BRIDGE_TIME_NAME, "OLM Analysis Bridge time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(OLM_ANALYSIS_BRIDGE_TIME_NAME),
                                                        "OLM Analysis Bridge time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);


                creationData = new CounterCreationData(SUM_ACQUISITION_DATA_TIME_NAME, "SumAcquisitionDataTime time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(SUM_ACQUISITION_DATA_TIME_NAME),
                                                        "SumAcquisitionDataTime time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(ADC_PATCH_TIME_NAME, "AdcPatchTime time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(ADC_PATCH_TIME_NAME),
                                                        "AdcPatchTime time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(MULTI_PULSE_NORMALIZATION_TIME_NAME, "MultiPulseNormalizationTime time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(MULTI_PULSE_NORMALIZATION_TIME_NAME),
                                                        "MultiPulseNormalizationTime time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                // These pairs take their names from OtdrPerformanceCounterCategory. They are
                // created in this category next to the OLM counters, even though this class's
                // constructor does not open them.
                creationData = new CounterCreationData(OtdrPerformanceCounterCategory.MedianFilterTimeName, "Median Filter time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(OtdrPerformanceCounterCategory.MedianFilterTimeName),
                                                        "Median Filter time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(OtdrPerformanceCounterCategory.RemoveNoiseSectionsTimeName, "RemoveNoiseSectionTime time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(OtdrPerformanceCounterCategory.RemoveNoiseSectionsTimeName),
                                                        "RemoveNoiseSectionsTime time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(OtdrPerformanceCounterCategory.GenerateTraceErrorsTimeName, "GenerateTraceErrorsTime time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(OtdrPerformanceCounterCategory.GenerateTraceErrorsTimeName),
                                                        "GenerateTraceErrorsTime time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(OtdrPerformanceCounterCategory.TrimTailingTimeName, "TrimTailingTime time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(OtdrPerformanceCounterCategory.TrimTailingTimeName),
                                                        "TrimTailingTime time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(OtdrPerformanceCounterCategory.PipelineResultsWaitTimeName, "PipelineResults wait time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(OtdrPerformanceCounterCategory.PipelineResultsWaitTimeName),
                                                        "PipelineResults wait time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(OtdrPerformanceCounterCategory.PipelineIdleTimeName, "Pipeline idle time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(OtdrPerformanceCounterCategory.PipelineIdleTimeName),
                                                        "Pipeline idle time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(LINK_OVERVIEW_TIME_NAME, "LinkOverview time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(LINK_OVERVIEW_TIME_NAME),
                                                        "LinkOverview time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(BASIC_P2_P_STEP_TIME_NAME, "BasicP2P Step time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(BASIC_P2_P_STEP_TIME_NAME),
                                                        "BasicP2P Step time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                creationData = new CounterCreationData(CONNECTOR_CHECK_TIME_NAME, "ConnectorCheck time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(CONNECTOR_CHECK_TIME_NAME),
                                                        "ConnectorCheck time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                // The last pair, also named by OtdrPerformanceCounterCategory, follows the same
                // fraction-then-base order.
                creationData = new CounterCreationData(OtdrPerformanceCounterCategory.OtdrAcquisitionTimeName, "OtdrAcquisition time", PerformanceCounterType.RawFraction);
                creationDataCollection.Add(creationData);
                creationData = new CounterCreationData(GetCounterBaseName(OtdrPerformanceCounterCategory.OtdrAcquisitionTimeName),
                                                        "OtdrAcquisition time Base", PerformanceCounterType.RawBase);
                creationDataCollection.Add(creationData);

                // MultiInstance lets each process write its own instance of every counter.
                // CreateProcessInstance names that instance after the entry assembly or process.
                PerformanceCounterCategory.Create(CategoryName, "Contains counters for iOLM", PerformanceCounterCategoryType.MultiInstance, creationDataCollection);

                // The category now exists, so the cached CategoryPresent flag is updated before the
                // new process instance is built.
                OlmPerformanceCounter.CategoryPresent = true;
                // Builds the process instance right away, so Current normally returns a named
                // instance backed by the newly created category.
                CreateProcessInstance();
            }
        }

        /// <summary>
        /// Does nothing when the category is absent. Otherwise the process instance is disposed and
        /// cleared before the category is deleted. CategoryPresent is not changed here, so the next
        /// Current call builds its instance from the cached value.
        /// </summary>
        public static void Uninstall()
        {
            if (PerformanceCounterCategory.Exists(CategoryName))
            {
                lock (CategoryName)
                {
                    if (processPerfCount != null)
                    {
                        processPerfCount.Dispose();
                        processPerfCount = null;
                    }
                }
                PerformanceCounterCategory.Delete(CategoryName);
            }
        }

        /// <summary>
        /// Probes the category afresh and stores the answer in CategoryPresent. This also refreshes
        /// the cache that CreateProcessInstance relies on. Any exception counts as not installed.
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                bool res;
                // Starts true and becomes false only when OtdrPerformanceCounterCategory reports
                // itself not installed. If Exists throws first, that read is skipped and it stays
                // true.
                bool closeShared = true;
                try
                {
                    res = PerformanceCounterCategory.Exists(CategoryName);

                    closeShared = OtdrPerformanceCounterCategory.IsInstalled;
                }
                catch (Exception)
                {
                    res = false;
                }
                // The cached flag is written even after a failure, so a later
                // CreateProcessInstance call skips its own probe.
                OlmPerformanceCounter.CategoryPresent = res;

                // Shared performance counter resources are released only when this category is
                // missing and the OTDR category also reported itself not installed.
                if ((!res) && (!closeShared))
                {
                    PerformanceCounter.CloseSharedResources();
                }
                return res;
            }
        }

        /// <summary>
        /// Builds the process instance and assigns it to processPerfCount. Current calls it while
        /// holding the CategoryName lock; Install calls it after releasing that lock.
        /// </summary>
        private static void CreateProcessInstance()
        {
            bool closeShared = true;
            bool closeSharedOlm = true;
            try
            {
                // CategoryPresent is a cached nullable flag. It is probed only when it has no
                // value, and later calls reuse it until IsInstalled or Install overwrites it. When
                // CheckIsInstalled is false, the category is assumed absent without probing.
                if (!OlmPerformanceCounter.CategoryPresent.HasValue)
                {
                    if (OtdrPerformanceCounterCategory.CheckIsInstalled)
                    {
                        OlmPerformanceCounter.CategoryPresent = PerformanceCounterCategory.Exists(CategoryName);
                        // These two flags change from true only when the probe runs. Both must
                        // come back false for the shared resources to be closed at the end.
                        closeShared = OtdrPerformanceCounterCategory.IsInstalled;
                        closeSharedOlm = OtdrPerformanceCounterCategory.IsOlmInstalled;
                    }
                    else
                    {
                        OlmPerformanceCounter.CategoryPresent = false;
                    }
                }

                if (OlmPerformanceCounter.CategoryPresent.Value)
                {
                    // The instance name defaults to the process name. It is replaced by the entry
                    // assembly's simple name when one is available.
                    string instanceName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

                    try
                    {
                        // GetEntryAssembly can return null, for example when the process was
                        // started from unmanaged code. Any failure here is ignored, and the
                        // process name is kept.
                        Assembly entryAssembly = Assembly.GetEntryAssembly();
                        if (entryAssembly != null)
                        {
                            instanceName = entryAssembly.GetName().Name;
                        }
                    }
                    catch (Exception)
                    { }

                    // A named instance opens all its counters. If that throws, the catch below
                    // installs an unnamed instance instead.
                    processPerfCount = new OlmPerformanceCounterCategory(instanceName);
                }
                else
                {
                    // With the category absent, the unnamed instance turns every counter call into
                    // a no-op.
                    processPerfCount = new OlmPerformanceCounterCategory(null);
                }
            }
            catch (Exception)
            {
                // On any failure, the category is treated as absent from then on and an unnamed
                // instance is assigned, so Current still returns a usable object.
                OlmPerformanceCounter.CategoryPresent = false;
                processPerfCount = new OlmPerformanceCounterCategory(null);
            }
            // Both flags can be false only when the probe above ran and
            // OtdrPerformanceCounterCategory returned false for both IsInstalled and
            // IsOlmInstalled.
            if ((!closeShared) && (!closeSharedOlm))
            {
                PerformanceCounter.CloseSharedResources();
            }
        }

        private void RemoveInstance()
        {
        }
    }
}
