/*
 * Keeps the OTDR trace files open in the application and tracks which one is active, main,
 * acquiring or reference, plus one active wavelength shared by all files except the reference. It
 * also keeps a shared software context holding the cursors, zoom and selected event. Instrument
 * events feed acquired traces into the acquiring file, and identification events name that file.
 * Event and span edits go through one EventAnalysis instance; for bidirectional files the edit is
 * made on a clone of the A-to-B or B-to-A half, chosen by the direction mode, which is then
 * written back and rebuilt into a bidirectional trace. Most changes are gathered into a
 * TraceAndTraceInfoEventArgs passed by ref and raised once as TraceChanged, and syncRoot guards
 * file and context updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Ralsanex.Catalog.Optical.Model;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Catalog.Otdr.Default;
using Ralsanex.Catalog.Otdr.Instrument;
using Ralsanex.Catalog.Otdr.Models;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Catalog.Otdr.Utilities;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;
using Event = Ralsanex.Otdr.Event;
using General = Ralsanex.Catalog.Otdr.Utilities.General;

namespace Ralsanex.Catalog.Otdr.Services
{
    /// <summary>
    /// Both constructors subscribe instance handlers to InstrumentService and
    /// IdentificationService, so those services hold a reference to this object for as long as the
    /// subscriptions remain; nothing in this class unsubscribes them.
    /// </summary>
    public class TraceManagerService
    {
        #region Events

        /// <summary>
        /// Raised by every LaunchTraceEvent overload with the batch of trace and trace-info pairs
        /// touched by one operation; each entry carries its own action (Added, Deleted, Changed or
        /// ChangedButTheTraceIsTheSame), so one raise can mix actions for several files.
        /// </summary>
        public event EventHandler<TraceAndTraceInfoEventArgs> TraceChanged;

        /// <summary>
        /// Raised by the ActiveEvent setter whenever the index found for the requested event
        /// differs from the stored selection, including when the event was not found and the index
        /// is -1.
        /// </summary>
        public event EventHandler<OtdrEventEventArgs> ActiveEventChanged;

        /// <summary>
        /// Raised from the analysis completion path when the background worker ended with an
        /// exception, just before AllAnalysisCompleted is raised with an empty wavelength list.
        /// </summary>
        public event EventHandler<AsyncErrorEventArgs> AsyncErrorOccured;
        
        /// <summary>
        /// Occures before the SetSpans that can occur during a modification of a point or fiber section
        /// </summary>
        public event EventHandler<WavelengthEventArgs> BeforeSetSpans;
        /// <summary>
        /// Occures if at least one of the SetSpans that can occur during a modification of a point or fiber section failed
        /// </summary>
        public event EventHandler SetSpansFailed;
        /// <summary>
        /// Occures after the SetSpans that can occur during a modification of a point or fiber section, even if the SetSpans failed
        /// </summary>
        public event EventHandler<WavelengthEventArgs> SetSpansCompleted;

        /// <summary>
        /// Raised by SetCurrentSoftwareContext after the lock is released, when any of the four
        /// cursor positions differs from the previous context and event launching was requested.
        /// </summary>
        public event EventHandler<EventArgs> SoftwareContextMarkersChanged;

        /// <summary>
        /// Raised by SetCurrentSoftwareContext when EventTableSelectedItemIndex differs from the
        /// previous context and event launching was requested.
        /// </summary>
        public event EventHandler<EventArgs> SoftwareContextSelectedEventChanged;

        /// <summary>
        /// Raised by SetCurrentSoftwareContext when the zoom-on-event value, an offset, a zoom
        /// factor or one of the four manual zoom bounds differs from the previous context.
        /// </summary>
        public event EventHandler<EventArgs> SoftwareContextZoomChanged;

        /// <summary>
        /// Raised by the SoftwareContextZoomOnEvent setter after the new mode has already been
        /// pushed through SetCurrentSoftwareContext, so handlers see the recomputed zoom.
        /// </summary>
        public event EventHandler<EventArgs> SoftwareContextZoomOnEventChanged;

        /// <summary>
        /// Raised when an acquisition completes while an acquiring file exists; it is sent with
        /// null event arguments rather than EventArgs.Empty.
        /// </summary>
        public event EventHandler DirtyFlagChanged;

        /// <summary>
        /// Raised once per analysed trace before its analysis; when a UI synchronization context
        /// exists the raise is posted to it, so it can arrive after the worker has moved on.
        /// </summary>
        public event EventHandler<WavelengthEventArgs> AnalysisStarted;

        /// <summary>
        /// Carries the wavelengths analysed, but that list is filled only when spans were set
        /// manually; with no traces file, after an error, or without manual spans it is raised with
        /// an empty list.
        /// </summary>
        public event EventHandler<WavelengthCollectionEventArgs> AllAnalysisCompleted;

        /// <summary>
        /// Raised at the end of every SetReferenceTracesFile call, even when the reference file did
        /// not change.
        /// </summary>
        public event EventHandler<EventArgs> SetNewReferenceCompleted;

        #endregion
        #region fields
        /// <summary>
        /// Read whenever an edit, zoom or event-table lookup must decide which half of a
        /// bidirectional trace it works on; its mode is read at each use, not cached.
        /// </summary>
        private readonly TraceDirectionModeService traceDirectionModeService;
        /// <summary>
        /// Source of MainConfiguration: link definition thresholds, fiber characteristics, span
        /// options, launch and receive fiber settings, ports and custom ranges. Values are read at
        /// use time, so a configuration change affects the next acquisition or edit, not traces
        /// already processed.
        /// </summary>
        protected ConfigurationStorageService configurationStorageService;
        /// <summary>
        /// Source of the acquisition events handled below, of the busy state checked when the
        /// acquisition mode changes, and of the valid pulse list used when copying reference
        /// settings.
        /// </summary>
        private readonly InstrumentService instrumentService;
        /// <summary>
        /// Decides whether a trace may be analysed and whether a loaded trace is limited, in which
        /// case its stored cursors and zoom are replaced by defaults.
        /// </summary>
        private readonly PermissionService permissionService;
        /// <summary>
        /// Provides auto-naming repositories, next file names and next identifications; its
        /// IdentificationChanged event renames the acquiring file in the sequenced apply mode.
        /// </summary>
        [CLSCompliant(false)] protected IdentificationService identificationService;
        /// <summary>
        /// Its selected filter type decides whether an acquired normal trace counts as a macrobend
        /// test, which disables coupler detection and the new-file check; it also maps a frequency
        /// to a channel name.
        /// </summary>
        private readonly ChannelsManagerService channelsManagerService;

        /// <summary>
        /// Shared analysis engine reused across edits. Single-pulse edits replace it with a new
        /// instance bound to the file's trace, while bidirectional edits assign a clone of one half
        /// to its Trace property, so what it points at depends on the last edit made.
        /// </summary>
        private EventAnalysis eventAnalysis = new EventAnalysis();
        /// <summary>
        /// Zoom-on-event mode: the code tests for 1 as active and writes 0 to turn it off.
        /// SetCurrentSoftwareContext copies it into every context it stores, overriding whatever
        /// the caller's context held.
        /// </summary>
        private int zoomOnEventActivated;

        /// <summary>
        /// Fallback and template context: cloned when no active file has a context, given to
        /// acquisitions and to traces without one, and replaced by the last applied context or by
        /// the context of a newly active, main or reference file.
        /// </summary>
        private SoftwareContext globalSoftwareContext = new SoftwareContext();

        #region File management
        /// <summary>
        /// OTDR files actually loaded for testing
        /// </summary>
        private TracesFileCollection tracesFiles = new TracesFileCollection();
        /// <summary>
        /// OTDR file having the focus in the GUI
        /// </summary>
        private TracesFile activeTracesFile;
        /// <summary>
        /// OTDR file to be seen as the reference/main one in the GUI
        /// </summary>
        private TracesFile activeMainTracesFile;
        /// <summary>
        /// OTDR file that is or was the one currently acquiring
        /// </summary>
        private TracesFile acquiringTracesFile;
        /// <summary>
        /// OTDR file against which we will compare the others
        /// </summary>
        private TracesFile referenceTracesFile;

        /// <summary>
        /// Active wavelength shared by every file except the reference; it starts at 0 and only
        /// changes through SetActiveWavelength, which ignores values equal within DoubleCompare.
        /// </summary>
        private double activeWavelength;

        #endregion
        /// <summary>
        /// Cursor positions saved by SaveCursorsSnapshot and restored by RevertCursorsSnapshot; it
        /// is never cleared, so a later revert reapplies the last saved positions.
        /// </summary>
        private CursorsSnapshot cursorsSnapshot;
        /// <summary>
        /// Starts true so the first acquisition or file load clears manual zoom to NaN and spreads
        /// the cursors over the trace range; the first acquisition and every load set it to false,
        /// and nothing in this class sets it back to true.
        /// </summary>
        private bool resetMarkerPositionOnNextTraceOpenOrAcquisition = true;
        /// <summary>
        /// When set, acquisition takes index of refraction, backscatter and helix factor from this
        /// configuration instead of from the link definition.
        /// </summary>
        private LinkOlmConfiguration linkOlmConfiguration;
        /// <summary>
        /// Guards updates of files, trace lists and contexts; several paths re-enter it on the same
        /// thread, which a C# lock allows.
        /// </summary>
        private readonly object syncRoot = new object();
        #endregion

        /// <summary>
        /// Parameterless constructor: resolves every collaborator from the static Context and then
        /// wires the same handlers and default zoom as the constructor that takes a work context.
        /// </summary>
        [CLSCompliant(false)]
        public TraceManagerService()
        {
            traceDirectionModeService = Context.Get<TraceDirectionModeService>();
            configurationStorageService = Context.Get<ConfigurationStorageService>();
            permissionService = Context.Get<PermissionService>();
            instrumentService = Context.Get<InstrumentService>();
            channelsManagerService = Context.Get<ChannelsManagerService>();
            identificationService = Context.Get<IdentificationService>();

            // Acquisition flow: BeforeAcquisitionStarted turns zoom-on-event off,
            // AcquisitionNewTraceAvailable feeds each trace to PumpLastAcquisitionTrace, a mode
            // change during acquisition may drop the acquiring file, and AcquisitionCompleted
            // finalises naming and macrobend thresholds.
            instrumentService.BeforeAcquisitionStarted += instrumentService_BeforeAcquisitionStarted;
            instrumentService.AcquisitionModeChangedDuringAcquisition +=
                instrumentService_AcquisitionModeChangedDuringAcquisition;
            instrumentService.AcquisitionCompleted += instrumentService_AcquisitionCompleted;
            instrumentService.AcquisitionNewTraceAvailable += instrumentService_AcquisitionNewTraceAvailable;

            identificationService.IdentificationChanged += IdentificationService_IdentificationChanged;
            // Default software context
            globalSoftwareContext.ManualZoomXMin = 0;
            // Initial manual zoom window of 0 to 80 on X and 0 to 35 on Y; it lasts only until a
            // file's context or an acquisition replaces the global context, and the first
            // acquisition sets these bounds to NaN on its trace.
            globalSoftwareContext.ManualZoomXMax = 80;
            globalSoftwareContext.ManualZoomYMin = 0;
            globalSoftwareContext.ManualZoomYMax = 35;
        }

        /// <summary>
        /// Same wiring as the parameterless constructor, but each service is fetched from the work
        /// context by its registered name; the channel manager is looked up under
        /// "ChannelManagerService".
        /// </summary>
        [CLSCompliant(false)]
        public TraceManagerService(IWorkContext mainContext)
        {
            // A null work context fails before any service is resolved or any handler subscribed,
            // so no partially wired instance is left behind.
            if (mainContext == null) throw new ArgumentNullException("mainContext");
            traceDirectionModeService = mainContext.Services.GetService<TraceDirectionModeService>("TraceDirectionModeService");
            configurationStorageService = mainContext.Services.GetService<ConfigurationStorageService>("ConfigurationStorageService");
            permissionService = mainContext.Services.GetService<PermissionService>("PermissionService");
            instrumentService = mainContext.Services.GetService<InstrumentService>("InstrumentService");
            channelsManagerService = mainContext.Services.GetService<ChannelsManagerService>("ChannelManagerService");
            identificationService = mainContext.Services.GetService<IdentificationService>("IdentificationService");

            instrumentService.BeforeAcquisitionStarted += instrumentService_BeforeAcquisitionStarted;
            instrumentService.AcquisitionModeChangedDuringAcquisition += instrumentService_AcquisitionModeChangedDuringAcquisition;
            instrumentService.AcquisitionCompleted += instrumentService_AcquisitionCompleted;
            instrumentService.AcquisitionNewTraceAvailable += instrumentService_AcquisitionNewTraceAvailable;

            identificationService.IdentificationChanged += IdentificationService_IdentificationChanged;

            // Default software context
            globalSoftwareContext.ManualZoomXMin = 0;
            globalSoftwareContext.ManualZoomXMax = 80;
            globalSoftwareContext.ManualZoomYMin = 0;
            globalSoftwareContext.ManualZoomYMax = 35;
        }

        /// <summary>
        /// UI context used to marshal analysis notifications; when it is null, those notifications
        /// are raised directly on the background worker's thread.
        /// </summary>
        private static SynchronizationContext CurrentSynchronizationContext
        {
            get { return Context.UISyncContext; }
        }

        /// <summary>
        /// Only while the instrument is still busy: the acquiring file is deleted so the next trace
        /// starts a fresh file. DeleteTracesFile returns without effect for a null file or one not
        /// in the list.
        /// </summary>
        private void instrumentService_AcquisitionModeChangedDuringAcquisition(object sender, AcquisitionModeEventArgs e)
        {
            if (instrumentService.IsInstrumentBusy)
                DeleteTracesFile(AcquiringTracesFile);
        }

        /// <summary>
        /// Only the sequenced, auto-save apply mode renames the acquiring file live;
        /// OnlyWhenFileIsSaved names are applied when the acquisition completes instead.
        /// </summary>
        private void IdentificationService_IdentificationChanged(object sender, IdentificationChangedEventArgs e)
        {
            if (e.ApplyMode == Ralsanex.Catalog.Optical.Model.TestConfiguration.ApplyMode.OnlyWhenFileIsSavedOrOnlyWhenAllTracesAreSequencedAndAutoSaveActive
                && AcquiringTracesFile != null)
            {
                SetTraceIdentification(AcquiringTracesFile, e.ApplyMode);
            }
        }

        /// <summary>
        /// Goes through the property: if zoom-on-event was 1, the current context is reapplied and
        /// SoftwareContextZoomOnEventChanged fires; if it was already 0, nothing happens.
        /// </summary>
        private void instrumentService_BeforeAcquisitionStarted(object sender, EventArgs e)
        {
            SoftwareContextZoomOnEvent = 0;
        }

        /// <summary>
        /// Every trace the instrument publishes, partial or final, goes through the same path, so
        /// each update replaces the acquiring file's trace for that wavelength.
        /// </summary>
        private void instrumentService_AcquisitionNewTraceAvailable(object sender, AcquisitionTraceEventArgs e)
        {
            PumpLastAcquisitionTrace(e.AcquisitionTrace);
        }

        /// <summary>
        /// Finalises the acquiring file: reports it dirty, assigns file names and identifications
        /// for the save apply mode, then gives all its traces one shared collection of the
        /// configured macrobend thresholds that match a pair of its wavelengths.
        /// </summary>
        private void instrumentService_AcquisitionCompleted(object sender, EventArgs e)
        {
            // Captured once so the whole completion works on the same file even if the acquiring
            // file is replaced meanwhile.
            TracesFile tracesFileConcerned = AcquiringTracesFile;
            if (tracesFileConcerned != null)
            {
                OnDirtyFlagChanged();

                SetTraceIdentification(tracesFileConcerned, Ralsanex.Catalog.Optical.Model.TestConfiguration.ApplyMode.OnlyWhenFileIsSaved);

                // Each unordered pair of traces is tested against the configured thresholds in
                // both orders. With traces at W1, W2 and W3, the pairs (W1,W2), (W1,W3) and
                // (W2,W3) each add the first configured threshold matching them, so at most three
                // thresholds are collected.
                MacrobendDetectionThresholdCollection macrobendDetectionThresholds = new MacrobendDetectionThresholdCollection();

                for (int i = 0; i < tracesFileConcerned.OtdrData.SinglePulseTraces.Count; i++)
                    for (int j = i + 1; j < tracesFileConcerned.OtdrData.SinglePulseTraces.Count; j++)
                        foreach (
                            MacrobendDetectionThreshold macrobendDetectionThreshold in
                                configurationStorageService.MainConfiguration.LinkDefinition.EventDetectionThresholds.MacrobendDetectionThresholds)
                            if (Mathematics.DoubleCompare(macrobendDetectionThreshold.FirstWavelength,
                                                          tracesFileConcerned.OtdrData.SinglePulseTraces[i].Wavelength) &&
                                Mathematics.DoubleCompare(macrobendDetectionThreshold.SecondWavelength,
                                                          tracesFileConcerned.OtdrData.SinglePulseTraces[j].Wavelength) ||
                                Mathematics.DoubleCompare(macrobendDetectionThreshold.SecondWavelength,
                                                          tracesFileConcerned.OtdrData.SinglePulseTraces[i].Wavelength) &&
                                Mathematics.DoubleCompare(macrobendDetectionThreshold.FirstWavelength,
                                                          tracesFileConcerned.OtdrData.SinglePulseTraces[j].Wavelength))
                            {
                                macrobendDetectionThresholds.Add(macrobendDetectionThreshold);
                                break;
                            }

                // Every trace receives the same collection instance, and the on/off flag always
                // comes from configuration, even when no threshold matched and the collection is
                // empty.
                for (int i = 0; i < tracesFileConcerned.OtdrData.SinglePulseTraces.Count; i++)
                {
                    tracesFileConcerned.OtdrData.SinglePulseTraces[i].EventDetectionThresholds.MacrobendDetection =
                        configurationStorageService.MainConfiguration.LinkDefinition.EventDetectionThresholds.MacrobendDetection;
                    tracesFileConcerned.OtdrData.SinglePulseTraces[i].EventDetectionThresholds.MacrobendDetectionThresholds =
                        macrobendDetectionThresholds;
                }
            }
        }

        /// <summary>
        /// Turns one instrument trace into the acquiring file's trace for its wavelength. It may
        /// first discard the acquiring file, then copies the global context and configuration
        /// settings onto the trace, adds or replaces it in the acquiring file (creating that file
        /// if needed), and raises TraceChanged with a Changed entry.
        /// </summary>
        private void PumpLastAcquisitionTrace(Trace trace)
        {
            // Only single-pulse traces with raw samples are processed; anything else is ignored
            // without raising an event.
            if (trace == null) return;

            SinglePulseTrace acquisitionSinglePulseTrace = trace as SinglePulseTrace;

            if (acquisitionSinglePulseTrace == null || acquisitionSinglePulseTrace.RawSamples == null)
                return;

            // For normal traces not taken through a macrobend filter, and for bidirectional test
            // traces, a wavelength different from the acquiring file's active one discards that
            // file, unless channel automation is both enabled and allowed.
            if (((acquisitionSinglePulseTrace.TraceType == OtdrTraceType.Normal) &&
                 !ChannelsManagerService.IsFilterTypeUsedToTestMacrobend(channelsManagerService.SelectedFilterType)) ||
                acquisitionSinglePulseTrace.TraceType == OtdrTraceType.BiDirectionalTestTrace)
            {
                if (AcquiringTracesFile != null)
                {
                    if (acquiringTracesFile.ActiveTraceInfo != null)
                    {
                        if (!(configurationStorageService.MainConfiguration.General.AutomateChannels &&
                            configurationStorageService.MainConfiguration.General.AllowAutomateChannels) &&
                            !Mathematics.DoubleCompare(AcquiringTracesFile.ActiveTraceInfo.Wavelength,
                                                      acquisitionSinglePulseTrace.SelectedWavelength))
                        {
                            DeleteTracesFile(AcquiringTracesFile);
                        }
                    }
                }
            }

            // Collects the entries produced by the wavelength switch and the final Changed entry
            // so they are raised together; AddTracesFile below raises its own separate
            // TraceChanged.
            TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();

            // A real-time trace at a wavelength other than the service's active one also discards
            // the acquiring file, so live traces of different wavelengths do not end up in one
            // file.
            if (acquisitionSinglePulseTrace.RealTime &&
                !Mathematics.DoubleCompare(activeWavelength, acquisitionSinglePulseTrace.SelectedWavelength))
            {
                DeleteTracesFile(AcquiringTracesFile);
            }

            // The active wavelength follows the acquired trace; if the file was discarded above,
            // AcquiringTracesFile is now null and a new file is created further down.
            SetActiveWavelength(acquisitionSinglePulseTrace.SelectedWavelength, ref tatea);

            // Kept before the trace's context is replaced so the instrument's version fields can
            // be copied back onto the new context.
            SoftwareContext acquisitionSoftwareContext = trace.SoftwareContext;

            // The trace gets a clone of the global context, so it inherits the cursors and zoom
            // the user has now; only the acquisition and instrument versions come from what the
            // instrument supplied.
            acquisitionSinglePulseTrace.SoftwareContext = (SoftwareContext) globalSoftwareContext.Clone();
            if (acquisitionSoftwareContext != null)
            {
                acquisitionSinglePulseTrace.SoftwareContext.AcquisitionVersion =
                    acquisitionSoftwareContext.AcquisitionVersion;
                acquisitionSinglePulseTrace.SoftwareContext.InstrumentVersion =
                    acquisitionSoftwareContext.InstrumentVersion;
            }
            // First acquisition since start-up only: manual zoom is cleared to NaN and the cursors
            // are spread over the range. With a range of 20000, SubCursorA=4000, CursorA=8000,
            // CursorB=12000 and SubCursorB=16000.
            if (resetMarkerPositionOnNextTraceOpenOrAcquisition)
            {
                resetMarkerPositionOnNextTraceOpenOrAcquisition = false;

                acquisitionSinglePulseTrace.SoftwareContext.ManualZoomXMin = double.NaN;
                acquisitionSinglePulseTrace.SoftwareContext.ManualZoomXMax = double.NaN;
                acquisitionSinglePulseTrace.SoftwareContext.ManualZoomYMin = double.NaN;
                acquisitionSinglePulseTrace.SoftwareContext.ManualZoomYMax = double.NaN;

                // Default value to MarkerA = +20%, CursorA = +40%, CursorB = +60% and MarkerB = +80%
                double range = acquisitionSinglePulseTrace.Range;
                acquisitionSinglePulseTrace.SoftwareContext.SubCursorA = (range/5.0);
                acquisitionSinglePulseTrace.SoftwareContext.CursorA = (range/5.0)*2.0;
                acquisitionSinglePulseTrace.SoftwareContext.CursorB = (range/5.0)*3.0;
                acquisitionSinglePulseTrace.SoftwareContext.SubCursorB = (range/5.0)*4.0;
            }

            // The trace receives a clone of the configured detection thresholds and the configured
            // reflective end-of-fiber setting at the moment this trace arrives.
            acquisitionSinglePulseTrace.EventDetectionThresholds =
                (EventDetectionThresholds) configurationStorageService.MainConfiguration.LinkDefinition.EventDetectionThresholds.Clone();
            acquisitionSinglePulseTrace.ReflectiveEndOfFiber =
                configurationStorageService.MainConfiguration.LinkDefinition.ReflectiveEndOfFiber;

            // Coupler detection is not allowed for Trace in Macrobend
            acquisitionSinglePulseTrace.CouplerDetectionAllowed =
                acquisitionSinglePulseTrace.TraceType == OtdrTraceType.BiDirectionalTestTrace ||
                (acquisitionSinglePulseTrace.TraceType == OtdrTraceType.Normal &&
                 !ChannelsManagerService.IsFilterTypeUsedToTestMacrobend(channelsManagerService.SelectedFilterType));

            // With coupler detection disallowed, the trace's own threshold copy is set to Ignore,
            // so later analyses of this trace skip coupler detection.
            if (!acquisitionSinglePulseTrace.CouplerDetectionAllowed)
            {
                acquisitionSinglePulseTrace.EventDetectionThresholds.CouplerDetection = CouplerDetectionType.Ignore;
            }

            // Fiber characteristics come from the first OLM entry for this wavelength and fiber
            // code when an OLM configuration is set, otherwise from the link definition entry for
            // the same wavelength and fiber code.
            PhysicalFiberCharacteristics physicalFiberCharacteristics;

            if (linkOlmConfiguration != null)
            {
                physicalFiberCharacteristics =
                    linkOlmConfiguration.GetPhysicalFiberCharacteristicsForWavelength(
                        acquisitionSinglePulseTrace.Wavelength,
                        acquisitionSinglePulseTrace.FirstPhysicalFiberCharacteristics.FiberCode)[0];
            }
            else
            {
                physicalFiberCharacteristics =
                    configurationStorageService.MainConfiguration.LinkDefinition.PhysicalFiberCharacteristicsByWavelengths
                                               .GetPhysicalFiberCharacteristicsByWavelength(
                                                acquisitionSinglePulseTrace.Wavelength,
                                                acquisitionSinglePulseTrace.FirstPhysicalFiberCharacteristics.
                                                    FiberCode).PhysicalFiberCharacteristics;
            }

            // Only index of refraction, backscatter and helix factor are copied; the lookup above
            // used the trace's original fiber code.
            acquisitionSinglePulseTrace.FirstPhysicalFiberCharacteristics.Ior = physicalFiberCharacteristics.Ior;
            acquisitionSinglePulseTrace.FirstPhysicalFiberCharacteristics.Rbs = physicalFiberCharacteristics.Rbs;
            acquisitionSinglePulseTrace.FirstPhysicalFiberCharacteristics.HelixFactor =
                physicalFiberCharacteristics.HelixFactor;
            // The fiber code is replaced by the selected port's code after the lookup, so the
            // characteristics may come from the trace's previous fiber code while the code stored
            // is the port's.
            acquisitionSinglePulseTrace.FirstPhysicalFiberCharacteristics.FiberCode =
                configurationStorageService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.FiberCode;

            // Span start and end loss inclusion come from the event configuration, so later span
            // recalculations on this trace follow those options.
            acquisitionSinglePulseTrace.IncludeSpanStart =
                configurationStorageService.MainConfiguration.Event.IncludeSpanStartLoss;
            acquisitionSinglePulseTrace.IncludeSpanEnd =
                configurationStorageService.MainConfiguration.Event.IncludeSpanEndLoss;
            // Basic pass/fail thresholds are cloned from the entry matching the trace's
            // wavelength, so editing them on the trace does not touch the configuration
            // collection.
            acquisitionSinglePulseTrace.Thresholds =
                (BasicThreshold)
                configurationStorageService.MainConfiguration.Threshold.BasicThresholds.FindByWavelength(
                    acquisitionSinglePulseTrace.Wavelength).Clone();
            TraceInfo traceInfo;
            // No acquiring file yet (first trace, or it was just discarded): a dirty file is
            // created, stored as acquiring and added as active and main, which raises its own
            // TraceChanged.
            if (AcquiringTracesFile == null)
            {
                TracesFile newTracesFile = new TracesFile {IsDirty = true};
                AcquiringTracesFile = newTracesFile;
                AddTracesFile(newTracesFile, true, true, false);
            }
            // Adding the trace and clamping the cursors to its sample range happen under the lock,
            // so the clone methods below never copy a file halfway through this update.
            lock (syncRoot)
            {
                traceInfo = AcquiringTracesFile.AddOrModifyTrace(acquisitionSinglePulseTrace, true);
                ValidateMarkersPosition(null, false);
            }

            // Acquired traces get full permission regardless of what permission checks would
            // return for loaded files.
            traceInfo.Permission = PermissionService.AllPermission;

            // The channel name is set only when the selected port's wavelength has a selected
            // channel; the selected wavelength is converted to a frequency for the lookup.
            if (configurationStorageService.MainConfiguration.CurrentModuleConfiguration.SelectedPort.
                SelectedWavelengthInfo.SelectedChannel != null)
            {
                acquisitionSinglePulseTrace.ChannelName =
                    ChannelsManagerService.GetChannelName(acquisitionSinglePulseTrace.SelectedWavelength.ToFrequency().Value);
            }
            // Reported as the unidirectional A view, the direction used for every single-pulse
            // trace.
            tatea.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(
                new TraceAndTraceInfoArgs(acquisitionSinglePulseTrace, traceInfo, TraceDirectionMode.UnidirectionalA,
                                          TraceAndTraceInfoArgs.LaunchEventActionEnum.Changed));
            LaunchTraceEvent(tatea);
        }

        /// <summary>
        /// Clamps the four cursors of a context (the active trace's own context when null is
        /// passed) into the positions of the active trace's first and last samples. Returns true
        /// only when a cursor moved, and in that case the clamped context has already been applied
        /// through SetCurrentSoftwareContext.
        /// </summary>
        private bool ValidateMarkersPosition(SoftwareContext specificSoftwareContextToValidate,
                                             bool launchEvent)
        {
            if (ActiveTracesFile != null && ActiveTracesFile.ActiveTrace != null)
            {
                bool isModified = false;
                SinglePulseTrace activeSinglePulseTrace =
                    ActiveTraceAccordinglyDirectionMode as SinglePulseTrace;

                if (activeSinglePulseTrace == null)
                    return false;

                // A caller-supplied context is modified in place, so the caller's object holds the
                // clamped values afterwards.
                SoftwareContext specificSoftwareContext = specificSoftwareContextToValidate;
                if (specificSoftwareContextToValidate == null)
                    specificSoftwareContext = activeSinglePulseTrace.SoftwareContext;

                // Example: with sample 0 at -50 and the last sample at 10000, SubCursorA -80
                // becomes -50 and CursorB 12000 becomes 10000, and the method returns true.
                double minPosition = activeSinglePulseTrace.ConvertSampleIndexToPosition(0);
                double maxPosition =
                    activeSinglePulseTrace.ConvertSampleIndexToPosition(activeSinglePulseTrace.Samples.Length - 1);

                // Each cursor is checked on its own, so an inverted order such as CursorA greater
                // than CursorB is left as it is; only the range is enforced.
                if (specificSoftwareContext.SubCursorA < minPosition)
                {
                    specificSoftwareContext.SubCursorA = minPosition;
                    isModified = true;
                }
                else if (Mathematics.DoubleCompareThreeWay(specificSoftwareContext.SubCursorA, maxPosition) > 0)
                {
                    specificSoftwareContext.SubCursorA = maxPosition;
                    isModified = true;
                }

                if (specificSoftwareContext.CursorA < minPosition)
                {
                    specificSoftwareContext.CursorA = minPosition;
                    isModified = true;
                }
                else if (Mathematics.DoubleCompareThreeWay(specificSoftwareContext.CursorA, maxPosition) > 0)
                {
                    specificSoftwareContext.CursorA = maxPosition;
                    isModified = true;
                }

                if (specificSoftwareContext.CursorB < minPosition)
                {
                    specificSoftwareContext.CursorB = minPosition;
                    isModified = true;
                }
                else if (specificSoftwareContext.CursorB > maxPosition)
                {
                    specificSoftwareContext.CursorB = maxPosition;
                    isModified = true;
                }

                if (specificSoftwareContext.SubCursorB < minPosition)
                {
                    specificSoftwareContext.SubCursorB = minPosition;
                    isModified = true;
                }
                else if (specificSoftwareContext.SubCursorB > maxPosition)
                {
                    specificSoftwareContext.SubCursorB = maxPosition;
                    isModified = true;
                }

                // Applying the clamped context calls back into this method through
                // SetCurrentSoftwareContext; that second pass finds every cursor in range and
                // returns false, which ends the recursion.
                if (isModified)
                {
                    SetCurrentSoftwareContext(specificSoftwareContext, false, launchEvent);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// OnlyWhenFileIsSaved is always offered; the sequenced, auto-save mode is added only when
        /// the active file has single-pulse trace data.
        /// </summary>
        [CLSCompliant(false)]
        public ApplyMode[] ApplyModes
        {
            get
            {
                List<ApplyMode> applyModes = new List<ApplyMode>();
                applyModes.Add(ApplyMode.OnlyWhenFileIsSaved);
                // Reads the backing field rather than the property, so the check is made without
                // taking syncRoot.
                if (activeTracesFile != null && activeTracesFile.OtdrData != null &&
                    activeTracesFile.OtdrData.SinglePulseTraces != null)
                {
                    applyModes.Add(ApplyMode.OnlyWhenFileIsSavedOrOnlyWhenAllTracesAreSequencedAndAutoSaveActive);
                }
                return applyModes.ToArray();
            }
        }

        /// <summary>
        /// OnlyWhenFileIsSaved names every file and applies the next identification to each
        /// single-pulse trace, returning early when there is no default configuration, no file or
        /// no active trace. The sequenced mode only names files never saved before. Other modes do
        /// nothing.
        /// </summary>
        private void SetTraceIdentification(TracesFile tracesFile, ApplyMode applyMode)
        {
            // Both branches are independent if-blocks, and each takes the repository and naming
            // configuration for its own apply mode.
            if (applyMode == ApplyMode.OnlyWhenFileIsSaved)
            {
                AutoNamingRepository autoNamingRepository =
                    identificationService.GetRepository(ApplyMode.OnlyWhenFileIsSaved);
                AutoNamingCustomIDConfigurationList configuration = autoNamingRepository.DefaultConfiguration;

                if (configuration == null || tracesFile == null || tracesFile.ActiveTrace == null)
                    return;

                SetTraceFileNames(tracesFile, autoNamingRepository.CurrentSavingPath, configuration);
                foreach (SinglePulseTrace spt in tracesFile.OtdrData.SinglePulseTraces)
                {
                    identificationService.ApplyNextIdentification(spt);
                }
            }
            // A file already saved keeps its name in the sequenced mode, so a rename after saving
            // needs the save apply mode.
            if (applyMode == ApplyMode.OnlyWhenFileIsSavedOrOnlyWhenAllTracesAreSequencedAndAutoSaveActive &&
                !tracesFile.ItHasAlreadyBeenSaved)
            {
                AutoNamingRepository autoNamingRepository =
                    identificationService.GetRepository(
                        ApplyMode.OnlyWhenFileIsSavedOrOnlyWhenAllTracesAreSequencedAndAutoSaveActive);
                SetTraceFileNames(tracesFile, autoNamingRepository.CurrentSavingPath,
                                  autoNamingRepository.DefaultConfiguration);
            }
        }

        /// <summary>
        /// Multi-wavelength files get one name per wavelength plus a file-wide name stored under
        /// key 0; single-wavelength files get only the key 0 name. Each name is joined to the
        /// saving path with Path.Combine.
        /// </summary>
        [CLSCompliant(false)]
        protected virtual void SetTraceFileNames(TracesFile tracesFile, string savingPath,
                                                 AutoNamingCustomIDConfigurationList autoNamingCustomIDConfigurationList)
        {
            // Each per-wavelength name draws its own next name from the identification service
            // before the file-wide name is taken.
            if (tracesFile.WavelengthCount > 1)
            {
                foreach (SinglePulseTrace singlePulseTrace in tracesFile.OtdrData.SinglePulseTraces)
                {

                    string fileName =
                        identificationService.GetNextFileNameForSpecificWavelength(
                            singlePulseTrace,
                            autoNamingCustomIDConfigurationList);
                    tracesFile.SetFilename(singlePulseTrace.Wavelength, Path.Combine(savingPath, fileName));
                }
            }
            // Key 0 stands for the whole file and is written even when per-wavelength names were
            // set above.
            tracesFile.SetFilename(0,
                               Path.Combine(savingPath,
                                            identificationService.GetNextFileName(
                                                autoNamingCustomIDConfigurationList)));
        }

        #region Software context
        /// <summary>
        /// Reading returns the active file's context or a fresh clone of the global one; writing
        /// applies it with events on and no forced zoom recalculation. Callers therefore read the
        /// context, change fields and assign it back.
        /// </summary>
        public SoftwareContext CurrentSoftwareContext
        {
            get { return GetCurrentSoftwareContext(); }
            set { SetCurrentSoftwareContext(value, false); }
        }

        /// <summary>
        /// Taken under syncRoot. Returns whatever the active file exposes as its context when that
        /// is not null, otherwise a new clone of the global context, so edits to that clone have no
        /// effect until it is assigned back.
        /// </summary>
        private SoftwareContext GetCurrentSoftwareContext()
        {
            SoftwareContext currentSoftwareContext = null;
            lock (syncRoot)
            {
                if (ActiveTracesFile != null)
                {
                    SoftwareContext currentSoftwareContext2 = ActiveTracesFile.CurrentSoftwareContext;
                    if (currentSoftwareContext2 != null) currentSoftwareContext = currentSoftwareContext2;
                }
                // A clone rather than the global object itself is handed out, so edits to it do
                // not change the global context until it is assigned back.
                if (currentSoftwareContext == null)
                    currentSoftwareContext = (SoftwareContext) globalSoftwareContext.Clone();
            }
            return currentSoftwareContext;
        }

        /// <summary>
        /// Always launches change events; internal callers that must stay silent use the
        /// three-argument overload.
        /// </summary>
        private void SetCurrentSoftwareContext(SoftwareContext newSoftwareContext, bool forceRecalculateZoomOnEvent)
        {
            SetCurrentSoftwareContext(newSoftwareContext,forceRecalculateZoomOnEvent,true);
        }

        /// <summary>
        /// Applies a context: the active file gets a full clone, the other files take its zoom and
        /// cursors, the global context becomes a clone of it, and marker, selection and zoom events
        /// fire based on differences from the previous context.
        /// </summary>
        private void SetCurrentSoftwareContext(SoftwareContext newSoftwareContext, bool forceRecalculateZoomOnEvent,
                                               bool launchEvents)
        {
            // If clamping was needed, the nested call has already applied the clamped context and
            // raised the events, so this call stops here to avoid applying it twice.
            if (ValidateMarkersPosition(newSoftwareContext, true))
                return;
            bool markersChanged = false;
            bool eventTableSelectedItemIndexChanged = false;
            bool zoomChanged = false;
            lock (syncRoot)
            {
                // Reading the property locks syncRoot again on the same thread, which a C# lock
                // allows without blocking.
                SoftwareContext currentSoftwareContext = CurrentSoftwareContext;
                
                // The stored mode always mirrors the service field, whatever the caller's context
                // held.
                newSoftwareContext.ZoomOnEvent = zoomOnEventActivated;
                if (zoomOnEventActivated == 1)
                {
                    // With zoom-on-event on, the zoom window and cursors are recomputed from the
                    // selected event when forced, or when the selection changed to a real index;
                    // an index of -1 never triggers it.
                    if (forceRecalculateZoomOnEvent || (newSoftwareContext.EventTableSelectedItemIndex != -1
                            && newSoftwareContext.EventTableSelectedItemIndex !=
                            currentSoftwareContext.EventTableSelectedItemIndex))
                    {
                        // A selected index outside the direction-aware event table yields null,
                        // and then zoom and cursors stay as the caller set them.
                        Event ev = GetEventByIndexOnActiveTrace(newSoftwareContext.EventTableSelectedItemIndex);
                        if (ev != null)
                        {
                            double minX, maxX, minY, maxY;
                            GetZoomPositionForSpecificEvent(ev, out minX, out maxX, out minY, out maxY);
                            // The zoom helpers return X in meters, as the context stores
                            // positions; Y is in dB.
                            newSoftwareContext.ManualZoomXMin = Ralsanex.Kernos.Convert.ToUnit(minX, Unit.m, Unit.m);
                            newSoftwareContext.ManualZoomXMax = Ralsanex.Kernos.Convert.ToUnit(maxX, Unit.m, Unit.m);
                            newSoftwareContext.ManualZoomYMin = minY;
                            newSoftwareContext.ManualZoomYMax = maxY;

                            double subMarkerA, markerA, markerB, subMarkerB;
                            GetMarkersPositionForSpecificEvent(ev, out subMarkerA, out markerA, out markerB, out subMarkerB);
                            newSoftwareContext.SubCursorA = subMarkerA;
                            newSoftwareContext.CursorA = markerA;
                            newSoftwareContext.CursorB = markerB;
                            newSoftwareContext.SubCursorB = subMarkerB;
                        }
                    }
                }

                // The change flags compare against the context read before this update, and they
                // decide which events fire once the lock is released.
                if (currentSoftwareContext == null || !Mathematics.DoubleCompare(currentSoftwareContext.CursorA, newSoftwareContext.CursorA) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.SubCursorA, newSoftwareContext.SubCursorA) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.CursorB, newSoftwareContext.CursorB) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.SubCursorB, newSoftwareContext.SubCursorB))
                {
                    markersChanged = true;
                }

                // Equals on the boxed indexes compares their values, so a selection change from 3
                // to 3 does not count as a change.
                if (currentSoftwareContext == null ||
                    !Equals(currentSoftwareContext.EventTableSelectedItemIndex,
                            newSoftwareContext.EventTableSelectedItemIndex))
                {
                    eventTableSelectedItemIndexChanged = true;
                }

                // Any difference in zoom mode, offsets, zoom factors or manual bounds counts as
                // one zoom change and raises one SoftwareContextZoomChanged.
                if (currentSoftwareContext == null ||
                    !Equals(currentSoftwareContext.ZoomOnEvent, newSoftwareContext.ZoomOnEvent) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.HorizontalOffset,
                                               newSoftwareContext.HorizontalOffset) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.HorizontalZoomFactor,
                                               newSoftwareContext.HorizontalZoomFactor) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.VerticalOffset,
                                               newSoftwareContext.VerticalOffset) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.VerticalZoomFactor,
                                               newSoftwareContext.VerticalZoomFactor) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.ManualZoomXMin,
                                                 newSoftwareContext.ManualZoomXMin) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.ManualZoomXMax,
                                                 newSoftwareContext.ManualZoomXMax) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.ManualZoomYMin,
                                                 newSoftwareContext.ManualZoomYMin) ||
                    !Mathematics.DoubleCompare(currentSoftwareContext.ManualZoomYMax, newSoftwareContext.ManualZoomYMax))
                {
                    zoomChanged = true;
                }

                // The active file receives a clone of the whole new context. Every other file
                // keeps its own selection, offsets and zoom factors but takes the zoom mode,
                // manual zoom and cursor positions, so switching files preserves the view. A file
                // with no context stays without one.
                foreach (TracesFile tracesFile in TracesFiles)
                {
                    // The comparison uses Equals on the file, so a file type that overrides Equals
                    // decides what counts as the active file here.
                    if (tracesFile.Equals(ActiveTracesFile))
                    {
                        // Update trace files
                        tracesFile.CurrentSoftwareContext = (SoftwareContext) newSoftwareContext.Clone();
                    }
                    else
                    {
                        // Clone trace files software context
                        SoftwareContext clonedSoftwareContext = tracesFile.CurrentSoftwareContext;
                        // The other file's context is changed in place and then assigned back to
                        // that file.
                        if (clonedSoftwareContext != null)
                        {
                            clonedSoftwareContext.ZoomOnEvent = newSoftwareContext.ZoomOnEvent;
                            clonedSoftwareContext.ManualZoomXMin = newSoftwareContext.ManualZoomXMin;
                            clonedSoftwareContext.ManualZoomXMax = newSoftwareContext.ManualZoomXMax;
                            clonedSoftwareContext.ManualZoomYMin = newSoftwareContext.ManualZoomYMin;
                            clonedSoftwareContext.ManualZoomYMax = newSoftwareContext.ManualZoomYMax;

                            clonedSoftwareContext.SubCursorA = newSoftwareContext.SubCursorA;
                            clonedSoftwareContext.CursorA = newSoftwareContext.CursorA;
                            clonedSoftwareContext.CursorB = newSoftwareContext.CursorB;
                            clonedSoftwareContext.SubCursorB = newSoftwareContext.SubCursorB;

                            tracesFile.CurrentSoftwareContext = clonedSoftwareContext;
                        }
                    }
                }

                // Update global software context to inherit the values when a trace file is loaded, and for the next traces acquired
                globalSoftwareContext = (SoftwareContext) newSoftwareContext.Clone();
            }
            // Events fire after the lock is released, so handlers that read or set the context
            // re-enter without waiting on this update.
            if (launchEvents)
            {
                if (markersChanged)
                    OnSoftwareContextMarkersChanged();
                if (eventTableSelectedItemIndexChanged)
                    OnSoftwareContextSelectedEventChanged();
                if (zoomChanged)
                    OnSoftwareContextZoomChanged();
            }
        }

        /// <summary>
        /// Picks the zoom calculation by trace kind and direction mode: a non-bidirectional active
        /// trace uses the A-to-B helper, and a bidirectional one uses its A-to-B half, its B-to-A
        /// half or the combined limits. Any other mode throws NotSupportedException.
        /// </summary>
        private void GetZoomPositionForSpecificEvent(Event eventToZoomOn,
                                                     [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX,
                                                     [Unit(Unit.dB)] out double minY, [Unit(Unit.dB)]out double maxY)
        {
            Measure trace = ActiveTracesFile.ActiveTrace;

            BidirectionalTrace bidirectionalTrace = trace as BidirectionalTrace;

            // A non-bidirectional active trace that is not single-pulse reaches the helper as
            // null.
            if (bidirectionalTrace == null)
            {
                EventAnalysis.GetSinglePulseABZoom(trace as SinglePulseTrace, eventToZoomOn, out minX, out maxX, out minY, out maxY);
            }
            else
            {
                // The mode is read here as well as when the event was looked up, so a mode change
                // in between would mix directions.
                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        EventAnalysis.GetSinglePulseABZoom(bidirectionalTrace.TraceAB as SinglePulseTrace, eventToZoomOn,
                                                out minX, out maxX, out minY, out maxY);
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        EventAnalysis.GetSinglePulseBAZoom(bidirectionalTrace.TraceBA as SinglePulseTrace, eventToZoomOn,
                                                out minX, out maxX, out minY, out maxY);
                        break;
                    case TraceDirectionMode.Bidirectional:
                        EventAnalysis.GetBidirectionalZoomLimits(bidirectionalTrace, eventToZoomOn, out minX, out maxX, out minY,
                                                 out maxY);
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }

        }

        /// <summary>
        /// Physical events give their four stored cursor positions; a fiber section puts both A
        /// cursors on its CursorA and both B cursors on its CursorB; any other event leaves all
        /// four NaN.
        /// </summary>
        private void GetMarkersPositionForSpecificEvent(Event eventToZoomOn,
                                                [Unit(Unit.m)] out double subMarkerA,
                                                [Unit(Unit.m)] out double markerA,
                                                [Unit(Unit.m)] out double markerB,
                                                [Unit(Unit.m)] out double subMarkerB)
        {
            subMarkerA = Double.NaN;
            markerA = Double.NaN;
            markerB = Double.NaN;
            subMarkerB = Double.NaN;

            // Fiber sections are tested first, so a type deriving from both paths would take the
            // section rule.
            FiberSection fs = eventToZoomOn as FiberSection;

            if (fs == null)
            {
                PhysicalEvent pEvent = eventToZoomOn as PhysicalEvent;
                if (pEvent != null)
                {
                    subMarkerA = pEvent.SubCursorA;
                    markerA = pEvent.CursorA;
                    markerB = pEvent.CursorB;
                    subMarkerB = pEvent.SubCursorB;
                }
            }
            else
            {
                // Example: a section from 1200 to 3400 gives SubCursorA=CursorA=1200 and
                // CursorB=SubCursorB=3400.
                subMarkerA = fs.CursorA;
                markerA = fs.CursorA;
                markerB = fs.CursorB;
                subMarkerB = fs.CursorB;
            }
        }

        /// <summary>
        /// Setting a different value reapplies the current context with forced recalculation, so
        /// switching to 1 zooms on the selected event at once; assigning the value it already has
        /// does nothing and raises nothing.
        /// </summary>
        public int SoftwareContextZoomOnEvent
        {
            get { return zoomOnEventActivated; }
            set
            {
                // Integer comparison, so any value other than the current one, not just 0 or 1, is
                // stored and applied.
                if (zoomOnEventActivated != value)
                {
                    zoomOnEventActivated = value;

                    SetCurrentSoftwareContext(CurrentSoftwareContext, true);
                    OnSoftwareContextZoomOnEventChanged();
                }
            }
        }

        /// <summary>
        /// Selects the physical event nearest a given distance when it lies within the tolerance.
        /// In the B-to-A view of a bidirectional file the distance is mirrored from the span end:
        /// with the span end at 5000 and distance 1200, the search uses 3800.
        /// </summary>
        public void SetSelectedEventByDistance(Double distance, Double distanceTolerance)
        {
            TracesFileBidirectional tracesFileBidirectional = ActiveTracesFile as TracesFileBidirectional;
            EventCollection eventCollection = ActiveEventTableAccordinglyDirectionMode;

            // The mirror is applied only for bidirectional files viewed in B-to-A mode that have a
            // span end event.
            if (tracesFileBidirectional != null && traceDirectionModeService.TraceDirectionMode == TraceDirectionMode.UnidirectionalB
                && eventCollection != null && eventCollection.SpanEndEvent != null)
            {
                distance = eventCollection.SpanEndEvent.Position - distance;
            }

            if (eventCollection != null)
            {
                PhysicalEvent nearestEvent = null;

                // Fiber sections and other non-physical entries are skipped; on equal distances
                // the earlier event wins, because only a strictly smaller distance replaces the
                // candidate.
                for (int i = 0; i < eventCollection.Count; ++i)
                {
                    PhysicalEvent pev = eventCollection[i] as PhysicalEvent;

                    if (pev != null)
                    {
                        if (nearestEvent == null ||
                            Mathematics.DoubleCompareThreeWay(Math.Abs(distance - (pev).Position), Math.Abs(distance - (nearestEvent).Position)) < 0)
                        {
                            nearestEvent = eventCollection[i] as PhysicalEvent;
                        }
                    }
                }

                // Example: nearest event at 2000 with distance 2030 and tolerance 50 selects it;
                // with tolerance 20 nothing changes.
                if (nearestEvent != null && Mathematics.DoubleCompareThreeWay(Math.Abs(distance - (nearestEvent).Position), distanceTolerance) <= 0)
                {
                    Event previousActiveEvent = ActiveEvent;
                    ActiveEvent = nearestEvent;

                    // If zoom-on-event is on and the new selection equals the previous one,
                    // toggling the mode 0 then 1 forces the zoom to be recomputed, because the
                    // setter ignores an unchanged selection.
                    if (SoftwareContextZoomOnEvent == 1 && CompareEvent(previousActiveEvent, ActiveEvent))
                    {
                        SoftwareContextZoomOnEvent = 0;
                        SoftwareContextZoomOnEvent = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Getter resolves the stored selected index against the direction-aware event table. The
        /// setter finds the requested event by value through CompareEvent, so an equal event taken
        /// from another clone of the trace is found too.
        /// </summary>
        public Event ActiveEvent
        {
            get
            {
                // Every read goes through CurrentSoftwareContext, which clones the global context
                // when there is no active file, so it never returns stale data from an old file.
                return GetEventByIndexOnActiveTrace(CurrentSoftwareContext.EventTableSelectedItemIndex);
            }
            set
            {
                Event newSelectedEvent = value;

                int newIndexValue = -1;

                // The first equal event wins, so two identical entries in one table always resolve
                // to the lower index.
                EventCollection eventTable = ActiveEventTableAccordinglyDirectionMode;

                if (eventTable != null)
                {
                    foreach (Event ev in eventTable)
                    {
                        if (CompareEvent(ev, newSelectedEvent))
                        {
                            newIndexValue = eventTable.IndexOf(ev);
                            break;
                        }
                    }
                }

                SoftwareContext currentSoftwareContext = CurrentSoftwareContext;

                // An event not found gives -1: the stored selection stays as it was, but
                // ActiveEventChanged still fires with the requested event.
                if (newIndexValue != currentSoftwareContext.EventTableSelectedItemIndex)
                {
                    if (newIndexValue != -1)
                    {
                        currentSoftwareContext.EventTableSelectedItemIndex = newIndexValue;
                        CurrentSoftwareContext = currentSoftwareContext;
                    }
                    OnActiveEventChanged(new OtdrEventEventArgs(newSelectedEvent));
                }
            }
        }

        /// <summary>
        /// Value equality for events whose runtime type is exactly PhysicalEvent or exactly
        /// FiberSection; other types, nulls and mixed types compare unequal. Indexes and enum
        /// values compare exactly, and doubles go through DoubleCompare.
        /// </summary>
        public bool CompareEvent(Event event1, Event event2)
        {
            bool areEqual = false;

            // Comparing runtime types rather than using "is" means a subclass of PhysicalEvent
            // never matches either branch below.
            if (event1 != null && event2 != null && event1.GetType() == event2.GetType())
            {
                // Physical events must also match on all sub-events, position and length, not just
                // cursors.
                if (event1.GetType() == typeof (PhysicalEvent))
                {
                    PhysicalEvent peToCompare1 = event1 as PhysicalEvent;
                    PhysicalEvent peToCompare2 = event2 as PhysicalEvent;
                    if (peToCompare1.Type == peToCompare2.Type
                        && peToCompare1.Status == peToCompare2.Status
                        && peToCompare1.SubCursorAIndex == peToCompare2.SubCursorAIndex
                        && peToCompare1.CursorAIndex == peToCompare2.CursorAIndex
                        && peToCompare1.CursorBIndex == peToCompare2.CursorBIndex
                        && peToCompare1.SubCursorBIndex == peToCompare2.SubCursorBIndex
                        && Mathematics.DoubleCompare(peToCompare1.Loss, peToCompare2.Loss)
                        && Mathematics.DoubleCompare(peToCompare1.CurveLevel, peToCompare2.CurveLevel)
                        && Mathematics.DoubleCompare(peToCompare1.LocalNoise, peToCompare2.LocalNoise)
                        && Mathematics.DoubleCompare(peToCompare1.Reflectance, peToCompare2.Reflectance)
                        && Mathematics.DoubleCompare(peToCompare1.PeakReflectionToRbs, peToCompare2.PeakReflectionToRbs)
                        && CompareSubEventCollections(peToCompare1.SubEvents, peToCompare2.SubEvents)
                        && Mathematics.DoubleCompare(peToCompare1.SubCursorA, peToCompare2.SubCursorA)
                        && Mathematics.DoubleCompare(peToCompare1.CursorA, peToCompare2.CursorA)
                        && Mathematics.DoubleCompare(peToCompare1.CursorB, peToCompare2.CursorB)
                        && Mathematics.DoubleCompare(peToCompare1.SubCursorB, peToCompare2.SubCursorB)
                        && peToCompare1.SplitterRatio == peToCompare2.SplitterRatio
                        && Mathematics.DoubleCompare(peToCompare1.PeakLevel, peToCompare2.PeakLevel)
                        && peToCompare1.ReflectanceType == peToCompare2.ReflectanceType
                        && Mathematics.DoubleCompare(peToCompare1.Position, peToCompare2.Position)
                        && Mathematics.DoubleCompare(peToCompare1.Length, peToCompare2.Length))
                    {
                        areEqual = true;
                    }
                }
                else if (event1.GetType() == typeof (FiberSection))
                {
                    FiberSection fsToCompare1 = event1 as FiberSection;
                    FiberSection fsToCompare2 = event2 as FiberSection;
                    if (fsToCompare1.CursorAIndex == fsToCompare2.CursorAIndex
                        && fsToCompare1.CursorBIndex == fsToCompare2.CursorBIndex
                        && Mathematics.DoubleCompare(fsToCompare1.Loss, fsToCompare2.Loss)
                        && Mathematics.DoubleCompare(fsToCompare1.CursorA, fsToCompare2.CursorA)
                        && Mathematics.DoubleCompare(fsToCompare1.CursorB, fsToCompare2.CursorB)
                        && Mathematics.DoubleCompare(fsToCompare1.Position, fsToCompare2.Position)
                        && Mathematics.DoubleCompare(fsToCompare1.Length, fsToCompare2.Length))
                    {
                        areEqual = true;
                    }
                }
            }
            return areEqual;
        }

        /// <summary>
        /// Lists are equal when both are non-null, of the same length, and pairwise equal in order
        /// on positions, type, status, index, loss, reflectance and peak level; a null list on
        /// either side yields false.
        /// </summary>
        private bool CompareSubEventCollections(List<SubEvent> subEventCollection1, List<SubEvent> subEventCollection2)
        {
            // A count mismatch returns before any element is read, so lists of different length
            // never index out of range.
            if (subEventCollection1 == null || subEventCollection2 == null || subEventCollection1.Count != subEventCollection2.Count)
            {
                return false;
            }

            for (int i = 0; i < subEventCollection1.Count; ++i)
            {
                SubEvent se1 = subEventCollection1[i];
                SubEvent se2 = subEventCollection2[i];
                if (!Mathematics.DoubleCompare(se1.Position, se2.Position)
                    || !Mathematics.DoubleCompare(se1.PeakPosition, se2.PeakPosition)
                    || se1.Type != se2.Type
                    || se1.Status != se2.Status
                    || se1.PositionIndex != se2.PositionIndex
                    || !Mathematics.DoubleCompare(se1.Loss, se2.Loss)
                    || !Mathematics.DoubleCompare(se1.Reflectance, se2.Reflectance)
                    || !Mathematics.DoubleCompare(se1.PeakLevel, se2.PeakLevel))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A negative or out-of-range index, or the absence of an event table, returns null instead
        /// of throwing, so callers can pass -1 directly.
        /// </summary>
        public Event GetEventByIndexOnActiveTrace(int eventIndex)
        {
            Event ev = null;
            EventCollection eventTable = ActiveEventTableAccordinglyDirectionMode;
            if (eventTable != null && eventIndex >= 0 && eventIndex < eventTable.Count)
            {
                ev = eventTable[eventIndex];
            }
            return ev;
        }

        /// <summary>
        /// Uses the currently selected event and the direction-aware table; the lookup itself is
        /// done by TraceInfo.
        /// </summary>
        public PhysicalEvent NearestPhysicalEvent
        {
            get { return TraceInfo.GetNearestPhysicalEvent(ActiveEvent, ActiveEventTableAccordinglyDirectionMode); }
        }
        #endregion
        #region Files management

        /// <summary>
        /// The setter replaces the list without touching the active, main, acquiring or reference
        /// files, which may then point at files no longer in the list.
        /// </summary>
        [CLSCompliant(false)]
        public TracesFileCollection TracesFiles
        {
            get { return tracesFiles; }
            set { tracesFiles = value; }
        }

        /// <summary>
        /// Builds a new collection on each read with the dirty files in list order; changes to it
        /// do not affect the service's list.
        /// </summary>
        [CLSCompliant(false)]
        public TracesFileCollection UnsavedTraces
        {
            get
            {
                TracesFileCollection unsavedTraces = new TracesFileCollection();

                foreach (TracesFile tracesFile in tracesFiles)
                {
                    if (tracesFile.IsDirty)
                        unsavedTraces.Add(tracesFile);
                }
                return unsavedTraces;
            }
        }

        /// <summary>
        /// Applies only when fiber sections are hidden and a section is selected: the selection
        /// moves to the nearest physical event, or to the first table entry when no nearest event
        /// exists and that entry is a physical event.
        /// </summary>
        public void SelectNearestPhysicalEvent()
        {
            if (!configurationStorageService.MainConfiguration.Event.ShowFiberSections && ActiveEvent is FiberSection)
            {

                PhysicalEvent newActiveEvent = NearestPhysicalEvent;
                if (newActiveEvent == null)
                {
                    // Index 0 is used only when it holds a physical event; otherwise the section
                    // stays selected.
                    newActiveEvent = GetEventByIndexOnActiveTrace(0) as PhysicalEvent;
                }

                if (newActiveEvent != null)
                {
                    ActiveEvent = newActiveEvent;
                }
            }
        }

        /// <summary>
        /// Deletes a physical event; other event kinds are ignored. Bidirectional files delete on a
        /// clone of the viewed half, write it back and rebuild, tolerating a build error when at
        /// least one trace was built. Single-pulse files delete in place, shift the cursors and
        /// clamp the selection. The file is then marked dirty.
        /// </summary>
        public void DeleteEvent(Event eventToDelete, TracesFile tracesFileWhereToDeleteEvent)
        {
            PhysicalEvent peToDelete = eventToDelete as PhysicalEvent;

            if (peToDelete == null)
                return;

            // The file passed in decides the trace, but the bidirectional branch uses the
            // service's direction mode and the shared engine.
            BidirectionalTrace bidirectionalTrace = tracesFileWhereToDeleteEvent.ActiveTrace as BidirectionalTrace;
            if (bidirectionalTrace != null)
            {
                if (traceDirectionModeService.TraceDirectionMode == TraceDirectionMode.UnidirectionalA)
                    eventAnalysis.Trace = bidirectionalTrace.TraceAB.Clone() as SinglePulseTrace;
                else if (traceDirectionModeService.TraceDirectionMode == TraceDirectionMode.UnidirectionalB)
                    eventAnalysis.Trace = bidirectionalTrace.TraceBA.Clone() as SinglePulseTrace;
                else
                    throw new NotSupportedException();

                eventAnalysis.DeleteEvent(peToDelete);

                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        bidirectionalTrace.TraceAB = eventAnalysis.Trace.Clone() as SinglePulseTrace;
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        bidirectionalTrace.TraceBA = eventAnalysis.Trace.Clone() as SinglePulseTrace;
                        break;
                }

                try
                {
                    RegenerateBidirTrace(tracesFileWhereToDeleteEvent as TracesFileBidirectional);
                }
                catch (BuildBidirectionalTraceException ex)
                {
                    if (ex.BuiltTraces.Count == 0)
                        throw;
                }
            }
            else if (tracesFileWhereToDeleteEvent.ActiveTrace is SinglePulseTrace)
            {
                SinglePulseTrace singlePulseTrace = (SinglePulseTrace) tracesFileWhereToDeleteEvent.ActiveTrace;
                // A new engine is bound directly to the file's trace, so the deletion edits that
                // trace in place rather than a clone.
                eventAnalysis = new EventAnalysis(singlePulseTrace);

                // The absolute position of sample 0 is added to every cursor after deletion: with
                // sample 0 at -120, a cursor at 1000 becomes 1120. A NaN offset skips the shift.
                double cursorOffset = Math.Abs(singlePulseTrace.ConvertSampleIndexToPosition(0));

                eventAnalysis.DeleteEvent(peToDelete);

                if (!Double.IsNaN(cursorOffset))
                {
                    SoftwareContext currentSoftwareContext = CurrentSoftwareContext;
                    currentSoftwareContext.SubCursorA += cursorOffset;
                    currentSoftwareContext.CursorA += cursorOffset;
                    currentSoftwareContext.CursorB += cursorOffset;
                    currentSoftwareContext.SubCursorB += cursorOffset;
                    SetCurrentSoftwareContext(currentSoftwareContext, false, false);
                }

                // A selection past the end after deletion moves to the last event: with 5 events
                // left and index 5, it becomes 4.
                if (CurrentSoftwareContext.EventTableSelectedItemIndex >= singlePulseTrace.EventTable.Count)
                {
                    SoftwareContext currentSoftwareContext = CurrentSoftwareContext;
                    currentSoftwareContext.EventTableSelectedItemIndex = singlePulseTrace.EventTable.Count - 1;
                    SetCurrentSoftwareContext(currentSoftwareContext, false, false);
                }
                LaunchTraceEvent(singlePulseTrace,
                                 tracesFileWhereToDeleteEvent.TraceInfos.FindByWavelength(singlePulseTrace.SelectedWavelength),
                                 TraceDirectionMode.UnidirectionalA,
                                 TraceAndTraceInfoArgs.LaunchEventActionEnum.Changed);
            }
            else
            {
                throw new NotSupportedException();
            }

            tracesFileWhereToDeleteEvent.IsDirty = true;
        }

        /// <summary>
        /// Returns the A-to-B half of a bidirectional trace after replacing its software context
        /// with a new default one, dropping the cursors and zoom it carried; null input or a
        /// non-single-pulse half returns null.
        /// </summary>
        public SinglePulseTrace ExtractABFromBidirectionalTrace(BidirectionalTrace bidirectionalTrace)
        {
            if (bidirectionalTrace == null)
                return null;

            SinglePulseTrace singlePulseTrace = bidirectionalTrace.TraceAB as SinglePulseTrace;
            if(singlePulseTrace != null)
                singlePulseTrace.SoftwareContext = new SoftwareContext();
            return singlePulseTrace;
        }

        /// <summary>
        /// Mirror of the A-to-B extraction for the B-to-A half, with the same context reset.
        /// </summary>
        public SinglePulseTrace ExtractBAFromBidirectionalTrace(BidirectionalTrace bidirectionalTrace)
        {
            if (bidirectionalTrace == null)
                return null;

            SinglePulseTrace singlePulseTrace = bidirectionalTrace.TraceBA as SinglePulseTrace;
            if (singlePulseTrace != null)
                singlePulseTrace.SoftwareContext = new SoftwareContext();
            return singlePulseTrace;
        }

        /// <summary>
        /// Exports the A-to-B half of the main file when multiple files are disallowed, or of the
        /// active file otherwise; a non-bidirectional file throws InvalidOperationException.
        /// </summary>
        public void ExportAB(string filename)
        {
            TracesFileBidirectional tfb = ActiveMainTracesFileOrActiveTracesFile as TracesFileBidirectional;

            if (tfb == null)
                throw new InvalidOperationException("The active trace file is not a bidirectional measurement.");

            tfb.ExportAB(filename, FileFormat.Dorlerex);
        }

        public void ExportBA(string filename)
        {
            TracesFileBidirectional tfb = ActiveMainTracesFileOrActiveTracesFile as TracesFileBidirectional;

            if (tfb == null)
                throw new InvalidOperationException("The active trace file is not a bidirectional measurement.");

            tfb.ExportBA(filename, FileFormat.Dorlerex);
        }

        /// <summary>
        /// Loads a bidirectional file marked as already saved, rebuilds any bidirectional trace
        /// whose stored events look unanalysed, and gives the file a starting context. The file is
        /// returned without being added to the list; AddTracesFile does that.
        /// </summary>
        [CLSCompliant(false)]
        public TracesFileBidirectional LoadTracesFileBidirectional(string filename)
        {
            // Zoom-on-event is turned off before loading, which also raises
            // SoftwareContextZoomOnEventChanged if it was on.
            SoftwareContextZoomOnEvent = 0;

            // Marked as already saved so the sequenced naming mode will not rename it.
            TracesFileBidirectional tfbidir = new TracesFileBidirectional { ItHasAlreadyBeenSaved = true };
            tfbidir.Load(filename);

            // Iterates a clone of the collection, so the file's own collection can be replaced by
            // index inside the loop.
            BidirectionalTraceCollection btc =
                (BidirectionalTraceCollection)tfbidir.OtdrData.BidirectionalTraces.Clone();

            int count = 0;
            foreach (BidirectionalTrace bidirectionalTrace in btc)
            {
                bool calculateFromOptimizedRange = false;

                // A bidirectional trace is rebuilt when any fiber section or physical event on
                // either side has all its cursor indexes at 0, or has a B-to-A CursorA past
                // CursorB; one such event is enough, so the scan breaks on the first.
                foreach (Event t in bidirectionalTrace.EventTable)
                {
                    BidirectionalPhysicalEvent bidirectionalPhysicalEvent = t as BidirectionalPhysicalEvent;
                    if (bidirectionalPhysicalEvent == null)
                    {
                        BidirectionalFiberSection bidirectionalFiberSection = t as BidirectionalFiberSection;
                        if (bidirectionalFiberSection == null)
                            continue;
                        
                        FiberSection fiberSectionAB = (FiberSection)bidirectionalFiberSection.EventAB;
                        // For fiber sections only the two main cursor indexes are tested; physical
                        // events require all four at 0.
                        if (fiberSectionAB.CursorAIndex == 0 && fiberSectionAB.CursorBIndex == 0)
                        {
                            calculateFromOptimizedRange = true;
                            break;
                        }
                        FiberSection fiberSectionBA = (FiberSection)bidirectionalFiberSection.EventBA;
                        if (fiberSectionBA.CursorAIndex == 0 && fiberSectionBA.CursorBIndex == 0)
                        {
                            calculateFromOptimizedRange = true;
                            break;
                        }
                        if (Mathematics.DoubleCompareThreeWay(fiberSectionBA.CursorA, fiberSectionBA.CursorB) > 0)
                        {
                            calculateFromOptimizedRange = true;
                            break;
                        }
                    }
                    else
                    {
                        PhysicalEvent physicalEventAB = (PhysicalEvent)bidirectionalPhysicalEvent.EventAB;
                        if (physicalEventAB.CursorAIndex == 0 && physicalEventAB.CursorBIndex == 0 &&
                            physicalEventAB.SubCursorAIndex == 0 && physicalEventAB.SubCursorBIndex == 0)
                        {
                            calculateFromOptimizedRange = true;
                            break;
                        }
                        PhysicalEvent physicalEventBA = (PhysicalEvent)bidirectionalPhysicalEvent.EventBA;
                        if (physicalEventBA.CursorAIndex == 0 && physicalEventBA.CursorBIndex == 0 &&
                            physicalEventBA.SubCursorAIndex == 0 && physicalEventBA.SubCursorBIndex == 0)
                        {
                            calculateFromOptimizedRange = true;
                            break;
                        }
                        if (Mathematics.DoubleCompareThreeWay(physicalEventBA.CursorA, physicalEventBA.CursorB) > 0)
                        {
                            calculateFromOptimizedRange = true;
                            break;
                        }
                    }
                }
                // The rebuilt trace replaces the loaded one at the same index, in the file's own
                // collection rather than in the clone being iterated.
                if (calculateFromOptimizedRange)
                {
                    // Build errors do not throw here, unlike RegenerateBidirTrace, so loading goes
                    // on whatever the build checks report.
                    BidirectionalAnalysis bidirectionalAnalysis = new BidirectionalAnalysis
                                                                      {
                                                                          CheckCompatiblePulse = true,
                                                                          CheckDifferentIorHelixRbs = true,
                                                                          ThrowOnBuildError = false
                                                                      };
                    tfbidir.OtdrData.BidirectionalTraces[count] =
                        bidirectionalAnalysis.BuildBidirectionalTrace(bidirectionalTrace.TraceAB, bidirectionalTrace.TraceBA);
                }
                count++;
            }

            // The context starts as a clone of the global one. On first load, when the A-to-B half
            // has a context with NaN ManualZoomXMax, zoom is cleared and cursors spread at 20, 40,
            // 60 and 80 percent of the A-to-B range; in every other case the global clone is kept,
            // so a stored bidirectional context is not adopted.
            if (tfbidir != null)
            {
                // The local is assigned in every path, so the null check below always passes and
                // the file always gets a context from this method.
                SoftwareContext currentSoftwareContext = (SoftwareContext) globalSoftwareContext.Clone();
                
                // Any missing piece (no data, no traces, no A-to-B half or no context) leaves the
                // plain global clone.
                if (tfbidir.OtdrData == null || tfbidir.OtdrData.BidirectionalTraces.Count == 0 ||
                    tfbidir.OtdrData.BidirectionalTraces[0].TraceAB == null ||
                    tfbidir.OtdrData.BidirectionalTraces[0].TraceAB.SoftwareContext == null)
                {
                    currentSoftwareContext = (SoftwareContext) globalSoftwareContext.Clone();
                }
                else if (
                    resetMarkerPositionOnNextTraceOpenOrAcquisition &&
                    Double.IsNaN(tfbidir.OtdrData.BidirectionalTraces[0].TraceAB.SoftwareContext.ManualZoomXMax))
                {
                    currentSoftwareContext = (SoftwareContext) globalSoftwareContext.Clone();

                    currentSoftwareContext.ManualZoomXMin = Double.NaN;
                    currentSoftwareContext.ManualZoomXMax = Double.NaN;
                    currentSoftwareContext.ManualZoomYMin = Double.NaN;
                    currentSoftwareContext.ManualZoomYMax = Double.NaN;

                    // Default value to MarkerA = +20%, CursorA = +40%, CursorB = +60% and MarkerB = +80%
                    double range = ((SinglePulseTrace) tfbidir.OtdrData.BidirectionalTraces[0].TraceAB).Range;
                    currentSoftwareContext.SubCursorA = (range/5.0)*1;
                    currentSoftwareContext.CursorA = (range/5.0)*2;
                    currentSoftwareContext.CursorB = (range/5.0)*3;
                    currentSoftwareContext.SubCursorB = (range/5.0)*4;
                }
                if (currentSoftwareContext != null)
                    tfbidir.CurrentSoftwareContext = currentSoftwareContext;

                // Cleared even when the defaults were not applied, so only the first acquisition
                // or load after start-up spreads the cursors.
                resetMarkerPositionOnNextTraceOpenOrAcquisition = false;
            }

            return tfbidir;
        }

        /// <summary>
        /// Loads a single-pulse file marked as already saved, reanalyses traces whose stored events
        /// look unanalysed when the trace grants Analyse permission, and chooses a starting context
        /// from its first trace. The file is returned without being added to the list.
        /// </summary>
        [CLSCompliant(false)]
        public TracesFile LoadTracesFile(string filename)
        {
            SinglePulseTrace singlePulseTraceToUpdate = null;

            // Marked as already saved so the sequenced naming mode leaves its name alone.
            TracesFile tracesFileToReturn = new TracesFile { ItHasAlreadyBeenSaved = true };
            tracesFileToReturn.Load(filename);

            int count = 0;

            foreach (SinglePulseTrace singlePulseTrace in tracesFileToReturn.OtdrData.SinglePulseTraces)
            {
                bool calculateFromOptimizedRange = false;

                // A trace is reanalysed when any fiber section has both cursor indexes at 0 or
                // CursorA past CursorB, or when any physical event has all four indexes at 0 or
                // CursorA past CursorB; other entry kinds are skipped.
                foreach (Event t in singlePulseTrace.EventTable)
                {
                    PhysicalEvent physicalEvent = t as PhysicalEvent;
                    if (physicalEvent == null)
                    {
                        FiberSection fiberSection = t as FiberSection;
                        if (fiberSection == null || (fiberSection.CursorAIndex != 0 || fiberSection.CursorBIndex != 0) &&
                            Mathematics.DoubleCompareThreeWay(fiberSection.CursorA, fiberSection.CursorB) <= 0)
                            continue;

                        singlePulseTraceToUpdate = (SinglePulseTrace)singlePulseTrace.Clone();
                        calculateFromOptimizedRange = true;
                        break;
                    }
                    if (physicalEvent.CursorAIndex == 0 && physicalEvent.CursorBIndex == 0 &&
                        physicalEvent.SubCursorAIndex == 0 && physicalEvent.SubCursorBIndex == 0 ||
                        Mathematics.DoubleCompareThreeWay(physicalEvent.CursorA, physicalEvent.CursorB) > 0)
                    {
                        singlePulseTraceToUpdate = (SinglePulseTrace)singlePulseTrace.Clone();
                        calculateFromOptimizedRange = true;
                        break;
                    }
                }
                // Analysis runs on a clone, and the result replaces the trace at the same index;
                // without Analyse permission the loaded trace is kept unchanged.
                if (calculateFromOptimizedRange && (singlePulseTraceToUpdate.Permissions & TracePermission.Analyse) == TracePermission.Analyse)
                {
                    EventAnalysis eventAnalysis = new EventAnalysis(singlePulseTraceToUpdate);
                    eventAnalysis.Analyse();
                    tracesFileToReturn.OtdrData.SinglePulseTraces[count] = (SinglePulseTrace)eventAnalysis.Trace;
                }
                count++;
            }

            // Context by first trace: none, or no context, gives a global clone; a limited trace
            // gives defaults; a first load with NaN ManualZoomXMax gives defaults; otherwise it
            // stays null and the file keeps the context it was loaded with.
            SoftwareContext currentSoftwareContext = null;

            if (tracesFileToReturn.OtdrData == null || tracesFileToReturn.OtdrData.SinglePulseTraces.Count == 0
                || tracesFileToReturn.OtdrData.SinglePulseTraces[0].SoftwareContext == null)
            {
                currentSoftwareContext = (SoftwareContext) globalSoftwareContext.Clone();
            }
            else if (permissionService.IsLimitedTrace(tracesFileToReturn.OtdrData.SinglePulseTraces[0]))
            {
                // A limited trace always gets default cursors and cleared zoom, on every load and
                // not only the first, so its stored cursors are never shown.
                currentSoftwareContext = (SoftwareContext) globalSoftwareContext.Clone();

                // Default value to MarkerA = +20%, CursorA = +40%, CursorB = +60% and MarkerB = +80%
                double range = tracesFileToReturn.OtdrData.SinglePulseTraces[0].Range;
                currentSoftwareContext.SubCursorA = (range/5.0)*1;
                currentSoftwareContext.CursorA = (range/5.0)*2;
                currentSoftwareContext.CursorB = (range/5.0)*3;
                currentSoftwareContext.SubCursorB = (range/5.0)*4;

                currentSoftwareContext.ManualZoomXMin = Double.NaN;
                currentSoftwareContext.ManualZoomXMax = Double.NaN;
                currentSoftwareContext.ManualZoomYMin = Double.NaN;
                currentSoftwareContext.ManualZoomYMax = Double.NaN;
            }
            else if (resetMarkerPositionOnNextTraceOpenOrAcquisition &&
                     Double.IsNaN(tracesFileToReturn.OtdrData.SinglePulseTraces[0].SoftwareContext.ManualZoomXMax))
            {
                currentSoftwareContext = (SoftwareContext) globalSoftwareContext.Clone();

                currentSoftwareContext.ManualZoomXMin = Double.NaN;
                currentSoftwareContext.ManualZoomXMax = Double.NaN;
                currentSoftwareContext.ManualZoomYMin = Double.NaN;
                currentSoftwareContext.ManualZoomYMax = Double.NaN;

                // Default value to MarkerA = +20%, CursorA = +40%, CursorB = +60% and MarkerB = +80%
                double range = tracesFileToReturn.OtdrData.SinglePulseTraces[0].Range;
                currentSoftwareContext.SubCursorA = (range/5.0)*1;
                currentSoftwareContext.CursorA = (range/5.0)*2;
                currentSoftwareContext.CursorB = (range/5.0)*3;
                currentSoftwareContext.SubCursorB = (range/5.0)*4;
            }

            if (currentSoftwareContext != null)
                tracesFileToReturn.CurrentSoftwareContext = currentSoftwareContext;

            // Cleared even when the file kept its stored context, so later loads only get defaults
            // for limited traces.
            resetMarkerPositionOnNextTraceOpenOrAcquisition = false;

            return tracesFileToReturn;
        }

        /// <summary>
        /// Same as LoadTracesFile but builds the file from in-memory data; the result is not marked
        /// as already saved, and reanalysis does not check the trace's Analyse permission.
        /// </summary>
        [CLSCompliant(false)]
        public TracesFile LoadTracesFileFromData(OtdrData otdrData)
        {
            SinglePulseTrace singlePulseTraceToUpdate = null;

            // The file is not marked as saved, so the sequenced naming mode can still name it.
            TracesFile tracesFileToReturn = new TracesFile();
            foreach (SinglePulseTrace singlePulseTrace in otdrData.SinglePulseTraces)
            {
                // Each trace goes through the file's own add method rather than a direct list
                // copy, so the file builds its per-wavelength trace infos.
                tracesFileToReturn.AddOrModifyTrace(singlePulseTrace, null, false, true);
            }

            int count = 0;

            foreach (SinglePulseTrace singlePulseTrace in tracesFileToReturn.OtdrData.SinglePulseTraces)
            {
                bool calculateFromOptimizedRange = false;

                foreach (Event t in singlePulseTrace.EventTable)
                {
                    PhysicalEvent physicalEvent = t as PhysicalEvent;
                    if (physicalEvent == null)
                    {
                        FiberSection fiberSection = t as FiberSection;
                        if (fiberSection == null || (fiberSection.CursorAIndex != 0 || fiberSection.CursorBIndex != 0) &&
                            Mathematics.DoubleCompareThreeWay(fiberSection.CursorA, fiberSection.CursorB) <= 0)
                            continue;

                        singlePulseTraceToUpdate = (SinglePulseTrace)singlePulseTrace.Clone();
                        calculateFromOptimizedRange = true;
                        break;
                    }
                    if (physicalEvent.CursorAIndex == 0 && physicalEvent.CursorBIndex == 0 &&
                        physicalEvent.SubCursorAIndex == 0 && physicalEvent.SubCursorBIndex == 0 ||
                        Mathematics.DoubleCompareThreeWay(physicalEvent.CursorA, physicalEvent.CursorB) > 0)
                    {
                        singlePulseTraceToUpdate = (SinglePulseTrace)singlePulseTrace.Clone();
                        calculateFromOptimizedRange = true;
                        break;
                    }
                }
                // Reanalysis here depends only on the event checks above, with no permission test.
                if (calculateFromOptimizedRange)
                {
                    EventAnalysis eventAnalysis = new EventAnalysis(singlePulseTraceToUpdate);
                    eventAnalysis.Analyse();
                    tracesFileToReturn.OtdrData.SinglePulseTraces[count] = (SinglePulseTrace)eventAnalysis.Trace;
                }
                count++;
            }

            SoftwareContext currentSoftwareContext = null;

            if (tracesFileToReturn.OtdrData == null || tracesFileToReturn.OtdrData.SinglePulseTraces.Count == 0
                || tracesFileToReturn.OtdrData.SinglePulseTraces[0].SoftwareContext == null)
            {
                currentSoftwareContext = (SoftwareContext)globalSoftwareContext.Clone();
            }
            else if (permissionService.IsLimitedTrace(tracesFileToReturn.OtdrData.SinglePulseTraces[0]))
            {
                currentSoftwareContext = (SoftwareContext)globalSoftwareContext.Clone();

                // Default value to MarkerA = +20%, CursorA = +40%, CursorB = +60% and MarkerB = +80%
                double range = tracesFileToReturn.OtdrData.SinglePulseTraces[0].Range;
                currentSoftwareContext.SubCursorA = (range / 5.0) * 1;
                currentSoftwareContext.CursorA = (range / 5.0) * 2;
                currentSoftwareContext.CursorB = (range / 5.0) * 3;
                currentSoftwareContext.SubCursorB = (range / 5.0) * 4;

                currentSoftwareContext.ManualZoomXMin = Double.NaN;
                currentSoftwareContext.ManualZoomXMax = Double.NaN;
                currentSoftwareContext.ManualZoomYMin = Double.NaN;
                currentSoftwareContext.ManualZoomYMax = Double.NaN;
            }
            else if (resetMarkerPositionOnNextTraceOpenOrAcquisition &&
                     Double.IsNaN(tracesFileToReturn.OtdrData.SinglePulseTraces[0].SoftwareContext.ManualZoomXMax))
            {
                currentSoftwareContext = (SoftwareContext)globalSoftwareContext.Clone();

                currentSoftwareContext.ManualZoomXMin = Double.NaN;
                currentSoftwareContext.ManualZoomXMax = Double.NaN;
                currentSoftwareContext.ManualZoomYMin = Double.NaN;
                currentSoftwareContext.ManualZoomYMax = Double.NaN;

                // Default value to MarkerA = +20%, CursorA = +40%, CursorB = +60% and MarkerB = +80%
                double range = tracesFileToReturn.OtdrData.SinglePulseTraces[0].Range;
                currentSoftwareContext.SubCursorA = (range / 5.0) * 1;
                currentSoftwareContext.CursorA = (range / 5.0) * 2;
                currentSoftwareContext.CursorB = (range / 5.0) * 3;
                currentSoftwareContext.SubCursorB = (range / 5.0) * 4;
            }

            if (currentSoftwareContext != null)
                tracesFileToReturn.CurrentSoftwareContext = currentSoftwareContext;

            resetMarkerPositionOnNextTraceOpenOrAcquisition = false;

            return tracesFileToReturn;
        }

        /// <summary>
        /// Rebuilds the active bidirectional trace from its two halves with strict checks and
        /// stores it at the same index, then re-activates the file, which re-clamps cursors and
        /// raises TraceChanged. A non-bidirectional active trace does nothing.
        /// </summary>
        public void RegenerateBidirTrace(TracesFileBidirectional tracesFile)
        {
            BidirectionalAnalysis bidirectionalAnalysis = new BidirectionalAnalysis
                                                              {
                                                                  CheckCompatiblePulse = true,
                                                                  CheckDifferentIorHelixRbs = true,
                                                                  ThrowOnBuildError = true
                                                              };

            // The active trace of the file given, not of the active file, is rebuilt.
            BidirectionalTrace bidirectionalTrace = tracesFile.ActiveTrace as BidirectionalTrace;

            // The index is read before the rebuild so the new object replaces the old one at the
            // same position.
            int activeBidirTraceIndex = tracesFile.OtdrData.BidirectionalTraces.IndexOf(bidirectionalTrace);

            if (bidirectionalTrace != null)
            {
                try
                {
                    // Replacement and cursor clamping happen under the lock so clone readers never
                    // see the old trace with new cursors.
                    lock (syncRoot)
                    {
                        tracesFile.OtdrData.BidirectionalTraces[activeBidirTraceIndex] =
                        bidirectionalAnalysis.BuildBidirectionalTrace(bidirectionalTrace.TraceAB,
                                                                      bidirectionalTrace.TraceBA);
                        ValidateMarkersPosition(null, false);
                    }
                    // Setting the same file again reports nothing for it, but the setter still
                    // re-clamps cursors and raises TraceChanged, possibly with an empty batch.
                    ActiveTracesFile = tracesFile;
                }
                catch (BuildBidirectionalTraceException ex)
                {
                    // On a build error the first partially built trace is stored if there is one;
                    // the exception always propagates, and callers rethrow only when nothing was
                    // built.
                    if (ex.BuiltTraces.Count > 0)
                    {
                        tracesFile.OtdrData.BidirectionalTraces[activeBidirTraceIndex] = ex.BuiltTraces[0];
                        ActiveTracesFile = tracesFile;
                    }
                    throw;
                }
            }
        }

        #endregion
        #region Event handlers

        /// <summary>
        /// Each raiser is virtual, so a subclass can override it, and checks for subscribers before
        /// raising on the current thread.
        /// </summary>
        protected virtual void OnActiveEventChanged(OtdrEventEventArgs e)
        {
            if (ActiveEventChanged != null)
                ActiveEventChanged(this, e);
        }

        protected virtual void OnSoftwareContextMarkersChanged()
        {
            if (SoftwareContextMarkersChanged != null)
                SoftwareContextMarkersChanged(this, EventArgs.Empty);
        }

        protected virtual void OnSoftwareContextSelectedEventChanged()
        {
            if (SoftwareContextSelectedEventChanged != null)
                SoftwareContextSelectedEventChanged(this, EventArgs.Empty);
        }

        protected virtual void OnSoftwareContextZoomChanged()
        {
            if (SoftwareContextZoomChanged != null)
                SoftwareContextZoomChanged(this, EventArgs.Empty);
        }

        protected virtual void OnSoftwareContextZoomOnEventChanged()
        {
            if (SoftwareContextZoomOnEventChanged != null)
                SoftwareContextZoomOnEventChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sent with null event arguments, so handlers must not dereference them.
        /// </summary>
        protected virtual void OnDirtyFlagChanged()
        {
            if (DirtyFlagChanged != null)
                DirtyFlagChanged(this, null);
        }


        protected virtual void OnAnalysisStarted(double wavelength)
        {
            if (AnalysisStarted != null)
                AnalysisStarted(this, new WavelengthEventArgs(wavelength));
        }

        protected virtual void OnAllAnalysisCompleted(WavelengthCollectionEventArgs wavelengthCollectionEventArgs)
        {
            if (AllAnalysisCompleted != null)
                AllAnalysisCompleted(this, wavelengthCollectionEventArgs);
        }

        protected virtual void OnSetNewReferenceCompleted()
        {
            if (SetNewReferenceCompleted != null)
                SetNewReferenceCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised on whatever thread calls it; the analysis path calls it after posting to the UI
        /// context when one exists.
        /// </summary>
        protected virtual void OnAsyncErrorOccured(AsyncErrorEventArgs e)
        {
            if (AsyncErrorOccured != null)
                AsyncErrorOccured(this, e);
        }

        protected virtual void OnBeforeSetSpans(double wavelength)
        {
            if (BeforeSetSpans != null)
                BeforeSetSpans(this, new WavelengthEventArgs(wavelength));
        }

        /// <summary>
        /// Sent with null event arguments like DirtyFlagChanged.
        /// </summary>
        protected virtual void OnSetSpansFailed()
        {
            if (SetSpansFailed != null)
                SetSpansFailed(this, null);
        }

        protected virtual void OnSetSpansCompleted(double wavelength)
        {
            if (SetSpansCompleted != null)
                SetSpansCompleted(this, new WavelengthEventArgs(wavelength));
        }
        #endregion

        #region Activers/Deleters, etc..

        #region SetSpans
        /// <summary>
        /// Places span start and end from the launch and receive fiber settings and returns false
        /// when any enabled side could not be honoured. It returns true at once when no side is
        /// enabled, and with no settings at all it calls SetTraceSpans with start 0 and end 0.
        /// </summary>
        private bool TryToSetSpans(Trace singlePulseTrace)
        {
            if (singlePulseTrace == null)
            {
                throw new ArgumentNullException("singlePulseTrace");
            }

            // Walks the configuration chain and yields null when any link is missing; otherwise it
            // takes a clone of the launch and receive settings.
            LaunchAndReceiveFibers launchAndReceiveFibers =
                            configurationStorageService.MainConfiguration == null
                                ? null
                                : configurationStorageService.MainConfiguration.CurrentModuleConfiguration == null
                                      ? null
                                      : configurationStorageService.MainConfiguration.CurrentModuleConfiguration.
                                            ExtendedAcquisitionParameters == null
                                            ? null
                                            : configurationStorageService.MainConfiguration.CurrentModuleConfiguration.
                                                  ExtendedAcquisitionParameters.LaunchAndReceiveFibers == null
                                                  ? null
                                                  : configurationStorageService.MainConfiguration.
                                                        CurrentModuleConfiguration.ExtendedAcquisitionParameters.
                                                        LaunchAndReceiveFibers.Clone() as LaunchAndReceiveFibers;

            // Starts at true and is only ever cleared, so one failing side makes the whole result
            // false.
            bool setSpansSucceeded = true;
            bool setSpansByLength = false;
            double startPosition = 0;
            double endPosition = 0;

            // Length mode: start is the launch length, capped at the fiber end with a failure when
            // longer; end is the receive length. Example: launch 500 with fiber end at 300 gives
            // start 300 and a false result.
            if (launchAndReceiveFibers != null && (launchAndReceiveFibers.Mode == LaunchAndReceiveMode.Length))
            {
                setSpansByLength = true;

                // With both lengths disabled nothing is changed and success is reported.
                if (!launchAndReceiveFibers.LaunchLengthEnable && !launchAndReceiveFibers.ReceiveLengthEnable)
                {
                    return true;
                }

                if (launchAndReceiveFibers.LaunchLengthEnable)
                {
                    startPosition = launchAndReceiveFibers.LaunchLength;

                    // Without a fiber end event a launch length cannot be checked, so failure is
                    // recorded but the length is still passed on.
                    if (singlePulseTrace.EventTable.FiberEndEvent == null)
                    {
                        setSpansSucceeded = false;
                    }
                    else if (startPosition > singlePulseTrace.EventTable.FiberEndEvent.Position)
                    {
                        startPosition = singlePulseTrace.EventTable.FiberEndEvent.Position;
                        setSpansSucceeded = false;
                    }
                }
                if (launchAndReceiveFibers.ReceiveLengthEnable)
                {
                    endPosition = launchAndReceiveFibers.ReceiveLength;
                }
            }
            else if (launchAndReceiveFibers != null && (launchAndReceiveFibers.Mode == LaunchAndReceiveMode.Event))
            {
                // Event mode: start defaults to 0 and end to NaN, which SetTraceSpans turns into
                // the current span end.
                startPosition = 0;
                endPosition = Double.NaN;

                // With both event options disabled nothing is changed and success is reported.
                if (!launchAndReceiveFibers.LaunchEventEnable && !launchAndReceiveFibers.ReceiveEventEnable)
                {
                    return true;
                }

                if (launchAndReceiveFibers.LaunchEventEnable)
                {
                    if (singlePulseTrace.EventTable.FiberEndEvent == null)
                    {
                        setSpansSucceeded = false;
                    }
                    else if (singlePulseTrace.PhysicalEvents.IndexOf(singlePulseTrace.EventTable.FiberEndEvent) + 1 <
                             launchAndReceiveFibers.LaunchEvent)
                    {
                        setSpansSucceeded = false;
                        startPosition = singlePulseTrace.EventTable.FiberEndEvent.Position;
                    }
                    else
                    {
                        // Events are counted from 1 among physical events: LaunchEvent 2 puts the
                        // span start on the second physical event. A start past the fiber end,
                        // beyond DoubleCompare tolerance, is pulled back to the fiber end with a
                        // failure.
                        startPosition =
                            singlePulseTrace.PhysicalEvents[launchAndReceiveFibers.LaunchEvent - 1].Position;
                        // Suppression d'un PhysicalEvent juste avant la fin du fichier
                        if (startPosition > singlePulseTrace.EventTable.FiberEndEvent.Position
                            && !Mathematics.DoubleCompare(startPosition,
                                                          singlePulseTrace.EventTable.FiberEndEvent.Position))
                        {
                            setSpansSucceeded = false;
                            startPosition = singlePulseTrace.EventTable.FiberEndEvent.Position;
                        }
                    }
                }

                if (launchAndReceiveFibers.ReceiveEventEnable)
                {
                    // Receive fails when there is no fiber end or when it is a pass-through or
                    // end-of-data event.
                    PhysicalEvent fiberEndEvent = singlePulseTrace.EventTable.FiberEndEvent;
                    if (fiberEndEvent == null
                        || fiberEndEvent.Type == EventType.PassThrough || fiberEndEvent.Type == EventType.EndOfData)
                    {
                        setSpansSucceeded = false;
                    }
                    else
                    {
                        int fibreEndEventIndex = 0;
                        // The receive event counts back from the fiber end: fiber end at physical
                        // index 7 with ReceiveEvent 3 gives physical event 5. Too few events marks
                        // failure and the end still falls on physical event 0.
                        if (singlePulseTrace.PhysicalEvents.IndexOf(singlePulseTrace.EventTable.FiberEndEvent) + 1 < launchAndReceiveFibers.ReceiveEvent)
                        {
                            setSpansSucceeded = false;
                            fibreEndEventIndex = 0;
                        }
                        else
                        {
                            fibreEndEventIndex = singlePulseTrace.PhysicalEvents.IndexOf(fiberEndEvent) - (launchAndReceiveFibers.ReceiveEvent - 1);
                        }

                        // A negative index cannot occur after the check above but is still treated
                        // as a failure.
                        if (fibreEndEventIndex >= 0)
                        {
                            endPosition = singlePulseTrace.PhysicalEvents[fibreEndEventIndex].Position;
                        }
                        else
                        {
                            setSpansSucceeded = false;
                        }
                    }
                }
            }

            // SetTraceSpans throws SetSpansFailedException after applying what it could; the
            // failure only counts against the side it concerns when that side is enabled.
            try
            {
                SetTraceSpans(ActiveTracesFile, singlePulseTrace, startPosition, endPosition, setSpansByLength);
                // Coupler port check runs only when span placement succeeded, because the
                // exception skips it.
                eventAnalysis.CheckForCouplerPort();
            }
            catch (SetSpansFailedException ex)
            {
                // Without launch and receive settings, a failure is swallowed and success is still
                // reported.
                if (launchAndReceiveFibers != null &&
                    (launchAndReceiveFibers.Mode == LaunchAndReceiveMode.Length))
                {
                    if (launchAndReceiveFibers.LaunchLengthEnable)
                    {
                        if (ex.SetSpansFailResult == EventAnalysis.SetSpansFailResult.FailOnSpanStart ||
                            ex.SetSpansFailResult == EventAnalysis.SetSpansFailResult.BothFailed)
                            setSpansSucceeded = false;
                    }

                    if (launchAndReceiveFibers.ReceiveLengthEnable &&
                        (ex.SetSpansFailResult == EventAnalysis.SetSpansFailResult.FailOnSpanEnd ||
                         ex.SetSpansFailResult == EventAnalysis.SetSpansFailResult.BothFailed))
                        setSpansSucceeded = false;
                }
                else if (launchAndReceiveFibers != null &&
                         (launchAndReceiveFibers.Mode == LaunchAndReceiveMode.Event))
                {
                    if (launchAndReceiveFibers.LaunchEventEnable)
                    {
                        if (ex.SetSpansFailResult == EventAnalysis.SetSpansFailResult.FailOnSpanStart ||
                            ex.SetSpansFailResult == EventAnalysis.SetSpansFailResult.BothFailed)
                            setSpansSucceeded = false;
                    }

                    if (launchAndReceiveFibers.ReceiveEventEnable)
                    {
                        if (ex.SetSpansFailResult == EventAnalysis.SetSpansFailResult.FailOnSpanEnd ||
                            ex.SetSpansFailResult == EventAnalysis.SetSpansFailResult.BothFailed)
                            setSpansSucceeded = false;
                    }
                }
            }

            return setSpansSucceeded;
        }

        /// <summary>
        /// Moves the span end of the active file's trace to the position and passes 0 as the start
        /// position.
        /// </summary>
        public void SetTraceSpanEnd(double position)
        {
            SetTraceSpans(ActiveTracesFile, ActiveTracesFile.ActiveTrace, 0, position, false);
        }

        /// <summary>
        /// Moves the span start; NaN as end makes SetTraceSpans keep the current span end.
        /// </summary>
        public void SetTraceSpanStart(double position)
        {
            SetTraceSpans(ActiveTracesFile, ActiveTracesFile.ActiveTrace, position, Double.NaN, false);
        }

        /// <summary>
        /// Applies spans to the viewed half of a bidirectional trace (on a clone that is written
        /// back and rebuilt) or in place to a single-pulse trace through a new engine.
        /// BeforeSetSpans and SetSpansCompleted bracket the work, and a failure result becomes
        /// SetSpansFailedException only after SetSpansCompleted and the dirty flag.
        /// </summary>
        private void SetTraceSpans(TracesFile tracesFile, Measure measure, double startPosition,
                                   double endPosition, bool setSpansByLength)
        {
            BidirectionalTrace bidirectionalTrace = measure as BidirectionalTrace;
            SinglePulseTrace singlePulseTrace = measure as SinglePulseTrace;

            // Both arguments are checked together with one combined parameter name in the
            // exception.
            if (tracesFile == null || measure == null)
            {
                throw new ArgumentNullException("tracesFile or measure");
            }

            EventAnalysis.SetSpansFailResult setSpansFailResult;

            if (bidirectionalTrace != null)
            {
                double wavelength = bidirectionalTrace.Wavelength;

                OnBeforeSetSpans(wavelength);

                // The bidirectional view mode itself is not editable and throws
                // NotSupportedException.
                if (traceDirectionModeService.TraceDirectionMode == TraceDirectionMode.UnidirectionalA)
                    eventAnalysis.Trace = bidirectionalTrace.TraceAB.Clone() as SinglePulseTrace;
                else if (traceDirectionModeService.TraceDirectionMode == TraceDirectionMode.UnidirectionalB)
                    eventAnalysis.Trace = bidirectionalTrace.TraceBA.Clone() as SinglePulseTrace;
                else
                    throw new NotSupportedException();

                if (setSpansByLength)
                {
                    setSpansFailResult = AnalysisSetSpan(startPosition, endPosition, true);
                }
                else
                {
                    // NaN end means keep the viewed half's current span end.
                    if (Double.IsNaN(endPosition))
                    {
                        Trace trace = eventAnalysis.Trace;
                        if (trace != null)
                            endPosition = trace.EventTable.SpanEndEvent.Position;
                    }
                    setSpansFailResult = AnalysisSetSpan(startPosition, endPosition, false);
                }
                // Span loss inclusion is taken from configuration on every edit, then span values
                // are recomputed.
                eventAnalysis.IncludeSpanStart = configurationStorageService.MainConfiguration.Event.IncludeSpanStartLoss;
                eventAnalysis.IncludeSpanEnd = configurationStorageService.MainConfiguration.Event.IncludeSpanEndLoss;
                eventAnalysis.UpdateSpansValues();

                tracesFile.IsDirty = true;

                // The edited clone is written back to the half being viewed before the
                // bidirectional trace is rebuilt.
                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        bidirectionalTrace.TraceAB = eventAnalysis.Trace.Clone() as SinglePulseTrace;
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        bidirectionalTrace.TraceBA = eventAnalysis.Trace.Clone() as SinglePulseTrace;
                        break;
                }

                // A build error is tolerated when at least one trace was built, because
                // RegenerateBidirTrace stored it already.
                try
                {
                    RegenerateBidirTrace(tracesFile as TracesFileBidirectional);
                }
                catch (BuildBidirectionalTraceException ex)
                {
                    if (ex.BuiltTraces.Count == 0)
                        throw;
                }
            }
            else if (singlePulseTrace != null)
            {
                double wavelength = singlePulseTrace.Wavelength;

                OnBeforeSetSpans(wavelength);

                // A new engine bound directly to the trace replaces the shared one, so
                // single-pulse span edits apply in place.
                eventAnalysis = new EventAnalysis(singlePulseTrace);

                if (setSpansByLength)
                {
                    // Each span event's Changed flag is recorded before placement; if length-based
                    // placement altered it, the flag is set to false afterwards.
                    bool launchEventSpanModified = false;
                    bool receiveEventSpanModified = false;
                    if (eventAnalysis.Trace.EventTable.SpanStartEvent != null)
                        launchEventSpanModified = eventAnalysis.Trace.EventTable.SpanStartEvent.Changed;
                    if (eventAnalysis.Trace.EventTable.SpanEndEvent != null)
                        receiveEventSpanModified = eventAnalysis.Trace.EventTable.SpanEndEvent.Changed;

                    setSpansFailResult = AnalysisSetSpan(startPosition, endPosition, true);

                    if (eventAnalysis.Trace.EventTable.SpanStartEvent != null &&
                        launchEventSpanModified != eventAnalysis.Trace.EventTable.SpanStartEvent.Changed)
                    {
                        if (eventAnalysis.Trace.EventTable.SpanStartEvent != null) eventAnalysis.Trace.EventTable.SpanStartEvent.Changed = false;
                    }
                    
                    if (eventAnalysis.Trace.EventTable.SpanEndEvent != null &&
                        receiveEventSpanModified != eventAnalysis.Trace.EventTable.SpanEndEvent.Changed)
                    {
                        if (eventAnalysis.Trace.EventTable.SpanEndEvent != null) eventAnalysis.Trace.EventTable.SpanEndEvent.Changed = false;
                    }
                }
                else
                {
                    // Without a span end the end position becomes 0; a NaN end keeps the existing
                    // span end position.
                    if (eventAnalysis.Trace.EventTable.SpanEndEvent == null)
                    {
                        endPosition = 0;
                    }
                    else if(Double.IsNaN(endPosition))
                    {
                        endPosition = eventAnalysis.Trace.EventTable.SpanEndEvent.Position;
                    }
                    setSpansFailResult = AnalysisSetSpan(startPosition, endPosition, false);
                }
                tracesFile.IsDirty = true;
            }
            else
            {
                throw new NotSupportedException();
            }
            // Completion fires with the edited trace's wavelength even when placement failed.
            OnSetSpansCompleted(bidirectionalTrace == null ? singlePulseTrace.Wavelength : bidirectionalTrace.Wavelength);

            // The exception is thrown after the edit was applied and the file marked dirty, so a
            // caller catching it keeps the partial result.
            if (setSpansFailResult != EventAnalysis.SetSpansFailResult.NoFail)
                throw new SetSpansFailedException(setSpansFailResult);
        }

        /// <summary>
        /// Places spans and re-clamps cursors under one lock, choosing the launch/receive variant
        /// or the plain one.
        /// </summary>
        private EventAnalysis.SetSpansFailResult AnalysisSetSpan(
            double startPosition, double endPosition, bool setSpansWithLaunchReceive)
        {
            EventAnalysis.SetSpansFailResult result;
            lock (syncRoot)
            {
                result = setSpansWithLaunchReceive
                             ? eventAnalysis.SetSpansWithLaunchReceive(startPosition, endPosition)
                             : eventAnalysis.SetSpans(startPosition, endPosition);
                ValidateMarkersPosition(null, false);
            }

            return result;
        }
        #endregion

        #region Analysis
        /// <summary>
        /// With no file or data, AllAnalysisCompleted is raised at once with no wavelengths;
        /// otherwise cursors are saved and a background worker runs the analysis, and completion
        /// restores them.
        /// </summary>
        public void Analyze(AnalysisParameters analysisParameters)
        {
            if (analysisParameters.TracesFile == null || analysisParameters.TracesFile.OtdrData == null)
            {
                OnAllAnalysisCompleted(new WavelengthCollectionEventArgs());
                return;
            }
            // The saved cursors are restored after analysis so results do not move what the user
            // placed.
            SaveCursorsSnapshot();

            // The worker runs the analysis off the calling thread; completion comes back through
            // analysisWorker_RunWorkerCompleted.
            using (BackgroundWorker analysisWorker = new BackgroundWorker())
            {
                analysisWorker.DoWork += analysisWorker_DoWork;
                analysisWorker.RunWorkerCompleted += analysisWorker_RunWorkerCompleted;
                analysisWorker.RunWorkerAsync(analysisParameters);
            }
        }

        /// <summary>
        /// Runs on the worker thread: analyses every single-pulse trace of the file, or only the
        /// given traces when a list is supplied, posting AnalysisStarted for each; the parameters
        /// are returned as the result for the completion step.
        /// </summary>
        private void analysisWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            AnalysisParameters analysisParameters = (AnalysisParameters) e.Argument;

            // List the wavelengths to be analyzed
            BenchmarkUtil.Start("Analysis",
                                analysisParameters.TracesFile.OtdrData.SinglePulseTraces.Select(
                                    trace => OtdrFormatter.CurrentFormatter.FormatWavelength(trace.Wavelength)).ToArray());

            WavelengthCollectionEventArgs wavelengthCollectionEventAnalyze =
                new WavelengthCollectionEventArgs();

            // Analyze all wavelengths
            if (analysisParameters.Traces == null)
            {
                // Traces are analysed one after the other, so a trace that throws stops the rest
                // and the error reaches completion.
                foreach (SinglePulseTrace singlePulseTrace in analysisParameters.TracesFile.OtdrData.SinglePulseTraces)
                {
                    wavelengthCollectionEventAnalyze.AddWavelength(singlePulseTrace.Wavelength);

                    DoAnalysisStarted(singlePulseTrace.Wavelength);
                    Analyze(singlePulseTrace, analysisParameters);
                }
            }
            else
            {
                foreach (SinglePulseTrace singlePulseTrace in analysisParameters.Traces)
                {
                    wavelengthCollectionEventAnalyze.AddWavelength(singlePulseTrace.Wavelength);

                    DoAnalysisStarted(singlePulseTrace.Wavelength);
                    Analyze(singlePulseTrace, analysisParameters);
                }
            }
            e.Result = analysisParameters;
        }

        /// <summary>
        /// Posted to the UI context when one exists, so the event reaches handlers on that thread
        /// while the worker continues.
        /// </summary>
        private void DoAnalysisStarted(double wavelength)
        {
            if (CurrentSynchronizationContext == null)
                 OnAnalysisStarted(wavelength);
            else CurrentSynchronizationContext.Post(state => OnAnalysisStarted(wavelength), this);
        }
        
        /// <summary>
        /// Completion work is posted to the UI context when one exists, so span placement and
        /// context updates happen on that thread.
        /// </summary>
        void analysisWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (CurrentSynchronizationContext == null)
                 DoAnalysisWorkerRunCompleted(e);
            else CurrentSynchronizationContext.Post(state => DoAnalysisWorkerRunCompleted(e), this);
        }

        /// <summary>
        /// Reports an error and stops when the worker failed. Otherwise it marks the main or active
        /// file dirty, places spans per trace when requested, fixes each trace's selection,
        /// reapplies the context, runs reference analysis, raises TraceChanged for the analysed
        /// file, restores the cursors and reports completion.
        /// </summary>
        private void DoAnalysisWorkerRunCompleted(RunWorkerCompletedEventArgs e)
        {
            BenchmarkUtil.Stop("Analysis");

            int numberOfWavelengthsInError = 0;

            WavelengthCollectionEventArgs wavelengthCollectionEventAnalyze = new WavelengthCollectionEventArgs();
            // Error handling
            if (e.Error != null)
            {
                OnAsyncErrorOccured(new AsyncErrorEventArgs(e.Error));
                OnAllAnalysisCompleted(wavelengthCollectionEventAnalyze);
                return;
            }
            AnalysisParameters analysisParameters = (AnalysisParameters) e.Result;

            // All span placement and selection fixes run only when a main or active file exists;
            // reference analysis and the final events run regardless.
            if (ActiveMainTracesFileOrActiveTracesFile != null)
            {
                ActiveMainTracesFileOrActiveTracesFile.IsDirty = true;

                // Spans are placed only on the traces that were analysed, using the launch and
                // receive settings.
                if (analysisParameters.ManuallySetSpans)
                {
                    SinglePulseTraceCollection singlePulseTraceCollectionForSetSpans;
                    if (analysisParameters.Traces == null)
                    {
                        singlePulseTraceCollectionForSetSpans = analysisParameters.TracesFile.OtdrData.SinglePulseTraces;

                        foreach (SinglePulseTrace singlePulseTrace in analysisParameters.TracesFile.OtdrData.SinglePulseTraces)
                        {
                            wavelengthCollectionEventAnalyze.AddWavelength(singlePulseTrace.Wavelength);
                        }
                    }
                    else
                    {
                        singlePulseTraceCollectionForSetSpans = new SinglePulseTraceCollection();

                        foreach (SinglePulseTrace singlePulseTrace in analysisParameters.Traces)
                        {
                            singlePulseTraceCollectionForSetSpans.Add(singlePulseTrace);

                            wavelengthCollectionEventAnalyze.AddWavelength(singlePulseTrace.Wavelength);
                        }
                    }

                    foreach (SinglePulseTrace singlePulseTrace in singlePulseTraceCollectionForSetSpans)
                    {
                        // Each trace whose spans could not be fully placed counts once, and a
                        // single SetSpansFailed covers them all.
                        if (!TryToSetSpans(singlePulseTrace))
                        {
                            numberOfWavelengthsInError++;
                        }
                    }

                    if (numberOfWavelengthsInError > 0)
                        OnSetSpansFailed();
                }

                // With SelectSpanEndEvent every trace of the file selects its span end, and
                // IndexOf gives -1 when there is none. Otherwise a selection past the table end
                // resets to 0: index 12 on a 10-event table becomes 0.
                if (analysisParameters.SelectSpanEndEvent)
                {
                    foreach (SinglePulseTrace spt in analysisParameters.TracesFile.OtdrData.SinglePulseTraces)
                    {
                        spt.SoftwareContext.EventTableSelectedItemIndex =
                            spt.EventTable.IndexOf(spt.EventTable.SpanEndEvent);
                    }
                }
                else
                {
                    // Applied to every trace of the file, not only the analysed ones.
                    foreach (SinglePulseTrace spt in analysisParameters.TracesFile.OtdrData.SinglePulseTraces)
                    {
                        if (spt.SoftwareContext.EventTableSelectedItemIndex >= spt.EventTable.Count)
                            spt.SoftwareContext.EventTableSelectedItemIndex = 0;
                    }
                }

                // Forced recalculation, so zoom-on-event follows the event now selected after
                // reanalysis.
                SetCurrentSoftwareContext(CurrentSoftwareContext, true);
            }

            // Runs even when no main or active file exists, as long as a reference file with an
            // active trace is set.
            AnalyzeSinglePulseTraceAccordinglyToTheReference(analysisParameters);

            LaunchTraceEvent(analysisParameters.TracesFile, TraceAndTraceInfoArgs.LaunchEventActionEnum.Changed);

            // Restored without events; SetCurrentSoftwareContext above already raised any change.
            RevertCursorsSnapshot();

            OnAllAnalysisCompleted(wavelengthCollectionEventAnalyze);
        }

        /// <summary>
        /// Skips a measure without Analyze permission. A bidirectional measure analyses both halves
        /// and then rebuilds the active file's bidirectional trace, tolerating a build error when
        /// something was built; other measures throw InvalidOperationException.
        /// </summary>
        private void Analyze(Measure traceMeasure, AnalysisParameters analysisParameters)
        {
            // A locked measure returns silently, so it is still listed in the wavelengths
            // reported.
            if (LockAnalysis(traceMeasure))
                return;

            try
            {
                if (traceMeasure is SinglePulseTrace)
                {
                    AnalyzeSinglePulseTrace((SinglePulseTrace) traceMeasure, analysisParameters);
                }
                else if (traceMeasure is BidirectionalTrace)
                {
                    AnalyzeSinglePulseTrace(((BidirectionalTrace) traceMeasure).TraceAB as SinglePulseTrace,
                                            analysisParameters);
                    AnalyzeSinglePulseTrace(((BidirectionalTrace) traceMeasure).TraceBA as SinglePulseTrace,
                                            analysisParameters);
                    // The active file is rebuilt, not necessarily the file that owns this measure.
                    RegenerateBidirTrace(ActiveTracesFile as TracesFileBidirectional);
                }
                else
                {
                    throw new InvalidOperationException("Impossible to analyze, there is no trace or bidirectional measurement loaded.");
                }
            }
            catch (BuildBidirectionalTraceException ex)
            {
                if (ex.BuiltTraces.Count == 0)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// True means locked. A single-pulse trace is locked without Analyze; a bidirectional one
        /// is locked if either half lacks it; any other measure is always locked.
        /// </summary>
        private bool LockAnalysis(Measure traceMeasure)
        {
            if (traceMeasure is SinglePulseTrace)
            {
                SinglePulseTrace singlePulseTrace = (SinglePulseTrace) traceMeasure;

                bool permissionTo = (permissionService.CheckPermission(singlePulseTrace) & OtdrTracePermission.Analyze) ==
                             OtdrTracePermission.Analyze;

                return (permissionTo == false);
            }
            if (traceMeasure is BidirectionalTrace)
            {
                BidirectionalTrace bidirectionalTrace = (BidirectionalTrace) traceMeasure;

                OtdrTracePermission permissionAB =
                    permissionService.CheckPermission(bidirectionalTrace.TraceAB);
                OtdrTracePermission permissionBA =
                    permissionService.CheckPermission(bidirectionalTrace.TraceBA);
                // Both halves must allow analysis, because both are analysed and combined.
                return ((permissionAB & OtdrTracePermission.Analyze) != OtdrTracePermission.Analyze ||
                        (permissionBA & OtdrTracePermission.Analyze) != OtdrTracePermission.Analyze);
            }
            // Unknown measure kinds are treated as locked, so they are skipped rather than
            // reaching the exception path.
            return true;
        }

        /// <summary>
        /// Analyses the trace in place with a new engine, passing on whether to keep the existing
        /// span start and end.
        /// </summary>
        private void AnalyzeSinglePulseTrace(SinglePulseTrace singlePulseTraceToUpdate, AnalysisParameters analysisParameters)
        {
            // A local engine is used, so the shared eventAnalysis field is not changed by
            // background analysis.
            EventAnalysis eventAnalysis = new EventAnalysis(singlePulseTraceToUpdate)
            {
                KeepSpanStart = analysisParameters.KeepSpanStart,
                KeepSpanEnd = analysisParameters.KeepSpanEnd
            };

            eventAnalysis.Analyse();
        }

        /// <summary>
        /// When a reference file with an active trace exists, each analysed trace is matched
        /// against it: reference markers and event types are applied, reference spans are not.
        /// </summary>
        private void AnalyzeSinglePulseTraceAccordinglyToTheReference(AnalysisParameters analysisParameters)
        {
            if (referenceTracesFile == null || referenceTracesFile.ActiveTrace == null)
                return;

            SinglePulseTraceCollection singlePulseTraceCollectionForRefAnalysis = new SinglePulseTraceCollection();
            
            // The trace list mirrors the one analysed: all single-pulse traces of the file or only
            // the ones given.
            if (analysisParameters.Traces == null)
            {
                foreach (SinglePulseTrace singlePulseTrace in analysisParameters.TracesFile.OtdrData.SinglePulseTraces)
                {
                    singlePulseTraceCollectionForRefAnalysis.Add(singlePulseTrace);
                }
            }
            else
            {
                foreach (SinglePulseTrace singlePulseTrace in analysisParameters.Traces)
                {
                    singlePulseTraceCollectionForRefAnalysis.Add(singlePulseTrace);
                }
            }

            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraceCollectionForRefAnalysis)
            {
                // A new template analysis per trace, each compared with the reference file's
                // active trace only.
                TemplateAnalysis templateAnalysis = new TemplateAnalysis(referenceTracesFile.ActiveTrace, singlePulseTrace)
                {
                    ApplyRefSpans = false,
                    ApplyRefMarkers = true,
                    ApplyRefTypes = true
                };

                templateAnalysis.Analyse(true, false);
            }
        }

        /// <summary>
        /// This function is used to propagate the values that may be missing on old OTDR files.
        /// </summary>
        /// <param name="tracesFile"></param>
        public void ValidateLegacyTracesFile(TracesFile tracesFile)
        {
            // A null file throws and null data returns. Macrobend thresholds are created first;
            // then each measure gets default thresholds and its missing span and reflective
            // end-of-fiber flags filled.
            if (tracesFile == null)
                throw new ArgumentNullException("tracesFile");

            if (tracesFile.OtdrData == null)
                return;


            // Only files with more than one measure may get default macrobend thresholds.
            ValidateLegacyTraceMacrobendThresholds(tracesFile);

            foreach (Measure measure in tracesFile.OtdrData.Measures)
            {
                BidirectionalTrace bidirectionalTrace = measure as BidirectionalTrace;
                // Any non-bidirectional measure is handed over as a single-pulse trace; a null
                // from the cast is ignored by ValidateLegacyTrace.
                if (bidirectionalTrace == null)
                {
                    ValidateLegacyTrace(measure as SinglePulseTrace);
                }
                else
                {
                    TracesFileBidirectional tracesFileBidirectional = (TracesFileBidirectional)tracesFile;

                    if (bidirectionalTrace.Thresholds == null)
                    {
                        // When no default threshold can be created for the wavelength, validation
                        // of this measure and of all the measures after it stops here.
                        bidirectionalTrace.Thresholds = DefaultThresholds.CreateDefaultThreshold(bidirectionalTrace.Wavelength);
                        if (bidirectionalTrace.Thresholds == null)
                        {
                            return;
                        }
                    }

                    // In the old format, the SpanStart and SpanEnd were mandatory events which were not impossible to disable.
                    // Now they can be disabled to allow the user to have the possibility to hide them from the event table
                    //
                    // These old traces will never have their span events disabled but might have them desynchronized :
                    // The modify MissingData tag will not get a value unless the span events are set to be disabled.
                    // It is assumed that the old traces don't want to show the span events if they are missing.
                    //
                    if ((bidirectionalTrace.MissingData & SinglePulseTrace.MissingDataFlags.MissingSpans) == SinglePulseTrace.MissingDataFlags.MissingSpans)
                    {
                        bidirectionalTrace.IncludeSpanStart = true;
                        bidirectionalTrace.IncludeSpanEnd = true;
                        bidirectionalTrace.MissingData &= ~SinglePulseTrace.MissingDataFlags.MissingSpans;
                    }
                    
                    // Both halves are validated separately, so each may get its own thresholds and
                    // span flags.
                    ValidateLegacyTrace(bidirectionalTrace.TraceAB as SinglePulseTrace);
                    ValidateLegacyTrace(bidirectionalTrace.TraceBA as SinglePulseTrace);

                }
            }
        }

        /// <summary>
        /// Fills missing data on one trace: default thresholds, span inclusion with a span
        /// recalculation when the trace has any permission, and a false reflective end-of-fiber. A
        /// null trace is ignored.
        /// </summary>
        private void ValidateLegacyTrace(SinglePulseTrace singlePulseTrace)
        {
            if (singlePulseTrace != null)
            {
                // Thresholds are filled only when missing and may still be null if no default
                // exists for the wavelength.
                if (singlePulseTrace.Thresholds == null)
                {
                    singlePulseTrace.Thresholds = DefaultThresholds.CreateDefaultThreshold(singlePulseTrace.Wavelength);
                }

                // In the old format, the SpanStart and SpanEnd were mandatory events which were not impossible to disable.
                // Now they can be disabled to allow the user to have the possibility to hide them from the event table
                //
                // These old traces will never have their span events disabled but might have them desynchronized :
                // The modify MissingData tag will not get a value unless the span events are set to be disabled.
                // It is assumed that the old traces don't want to show the span events if they are missing.
                //
                if ((singlePulseTrace.MissingData & SinglePulseTrace.MissingDataFlags.MissingSpans) ==
                    SinglePulseTrace.MissingDataFlags.MissingSpans)
                {
                    singlePulseTrace.IncludeSpanStart = true;
                    singlePulseTrace.IncludeSpanEnd = true;
                    singlePulseTrace.MissingData &= ~SinglePulseTrace.MissingDataFlags.MissingSpans;

                    // Allow to resync the event table to get correct spans information
                    if (singlePulseTrace.Permissions != TracePermission.None)
                        new EventAnalysis(singlePulseTrace).UpdateSpansValues();
                }

                // The flag is cleared after the value is set, so the same trace is not patched
                // twice.
                if ((singlePulseTrace.MissingData & SinglePulseTrace.MissingDataFlags.ReflectiveEndOfFiber) ==
                    SinglePulseTrace.MissingDataFlags.ReflectiveEndOfFiber)
                {
                    // Old files may miss the reflective end of fiber setting so we need to make sure
                    // the value is set as wanted.
                    // Setting the value to false should be safe enough since the reflective end of fiber is not supposed to change over time.
                    singlePulseTrace.ReflectiveEndOfFiber = false;
                    singlePulseTrace.MissingData &= ~SinglePulseTrace.MissingDataFlags.ReflectiveEndOfFiber;
                }
            }
        }

        /// <summary>
        /// Only a file with more than one measure whose first measure is a single-pulse trace with
        /// no macrobend thresholds gets default ones.
        /// </summary>
        private void ValidateLegacyTraceMacrobendThresholds(TracesFile tracesFile)
        {
            if (tracesFile.OtdrData.Measures.Count > 1)
            {
                SinglePulseTrace firstSinglePulseTrace = tracesFile.OtdrData.Measures[0] as SinglePulseTrace;
                if (firstSinglePulseTrace != null && firstSinglePulseTrace.EventDetectionThresholds.MacrobendDetectionThresholds.Count == 0)
                {
                    CreateMacrobendThresholds(tracesFile);
                }
            }
        }

        /// <summary>
        /// Builds one default threshold per unordered pair of traces in order: for traces T0, T1
        /// and T2 the pairs are (T0,T1), (T0,T2) and (T1,T2). All traces then share that collection
        /// and have macrobend detection turned on.
        /// </summary>
        private static void CreateMacrobendThresholds(TracesFile tracesFile)
        {
            MacrobendDetectionThresholdCollection macrobendDetectionThresholds =
                        new MacrobendDetectionThresholdCollection();
            // The outer loop stops one short of the end and the second trace is taken at j+1, so
            // each pair appears once and a trace is never paired with itself.
            for (int i = 0; i < tracesFile.OtdrData.OtdrTraces.Count - 1; i++)
            {
                for (int j = i; j < tracesFile.OtdrData.OtdrTraces.Count - 1; j++)
                {
                    MacrobendDetectionThreshold macrobendDetectionThreshold =
                        new MacrobendDetectionThreshold
                            {
                                FirstWavelength =
                                    ((SinglePulseTrace) tracesFile.OtdrData.OtdrTraces[i]).Wavelength,
                                SecondWavelength =
                                    ((SinglePulseTrace) tracesFile.OtdrData.OtdrTraces[j + 1]).Wavelength,
                                Threshold = MacrobendDetectionThreshold
                                    .DefaultMacrobendDetectionThreshold
                            };
                    macrobendDetectionThresholds.Add(macrobendDetectionThreshold);
                }
            }

            // Every entry in OtdrTraces is cast to a single-pulse trace, so the file must hold
            // only single-pulse traces here.
            foreach (Trace trace in tracesFile.OtdrData.OtdrTraces)
            {
                ((SinglePulseTrace) trace).EventDetectionThresholds.MacrobendDetectionThresholds =
                    macrobendDetectionThresholds;
                ((SinglePulseTrace) trace).EventDetectionThresholds.MacrobendDetection = true;
            }
        }

        #endregion


        #region Events management

        /// <summary>
        /// Inserts an event with no span change and an empty comment, discarding the returned
        /// event.
        /// </summary>
        public void InsertEvent(EventType eventType, EventStatus eventStatus,
                                double subMarkerAPosition, double markerAPosition, double markerBPosition,
                                double subMarkerBPosition)
        {
            InsertEvent(eventType, eventStatus, subMarkerAPosition, markerAPosition, markerBPosition, subMarkerBPosition,
                        Spans.None, String.Empty);
        }

        /// <summary>
        /// Builds a physical event at marker A and inserts it into the active trace. Bidirectional
        /// files insert into a clone of the viewed half, write it back, find the event again by
        /// index and rebuild. Single-pulse files insert in place, apply the requested span and
        /// restore the cursors with events. The file is then marked dirty.
        /// </summary>
        public PhysicalEvent InsertEvent(EventType eventType, EventStatus eventStatus,
                                double subMarkerAPosition, double markerAPosition, double markerBPosition,
                                double subMarkerBPosition, Spans spanPosition, string comment)
        {
            PhysicalEvent peToAdd = new PhysicalEvent
                                        {
                                            Position = markerAPosition,
                                            CursorA = markerAPosition,
                                            SubCursorA = subMarkerAPosition,
                                            CursorB = markerBPosition,
                                            SubCursorB = subMarkerBPosition,
                                            Status = eventStatus,
                                            Type = eventType
                                        };

            // Set on the file for the duration of the edit and cleared just before the method
            // returns.
            ActiveTracesFile.PostProcessModifyingEvent = true;

            PhysicalEvent newEvent;
            // The active file's active trace decides the path, and the viewed half comes from the
            // direction mode.
            BidirectionalTrace bidirectionalTrace = ActiveTracesFile.ActiveTrace as BidirectionalTrace;
            if (bidirectionalTrace != null)
            {
                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        eventAnalysis.Trace = bidirectionalTrace.TraceAB.Clone() as SinglePulseTrace;
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        eventAnalysis.Trace = bidirectionalTrace.TraceBA.Clone() as SinglePulseTrace;
                        break;
                    default:
                        throw new NotSupportedException();
                }

                // The insertion does not run post-processing, which only the single-pulse path
                // applies afterwards.
                newEvent = (eventAnalysis.InsertEvent(peToAdd, false));

                // Status flags requested by the caller are OR-ed onto what the insertion produced,
                // never removed.
                newEvent.Status |= eventStatus;

                newEvent.Comment = comment;

                // The event is found again by index in the table of the trace written back, so the
                // returned object belongs to that trace.
                int newEventPosition = eventAnalysis.Trace.EventTable.IndexOf(newEvent);

                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        bidirectionalTrace.TraceAB = eventAnalysis.Trace.Clone() as SinglePulseTrace;
                        newEvent = bidirectionalTrace.TraceAB.EventTable[newEventPosition] as PhysicalEvent;
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        bidirectionalTrace.TraceBA = eventAnalysis.Trace.Clone() as SinglePulseTrace;
                        newEvent = bidirectionalTrace.TraceBA.EventTable[newEventPosition] as PhysicalEvent;
                        break;
                }

                try
                {
                    // A build error is tolerated when at least one trace was built.
                    RegenerateBidirTrace(ActiveTracesFile as TracesFileBidirectional);
                }
                catch (BuildBidirectionalTraceException ex)
                {
                    if (ex.BuiltTraces.Count == 0)
                        throw;
                }
            }
            else if (ActiveTracesFile.ActiveTrace is SinglePulseTrace)
            {
                SinglePulseTrace singlePulseTrace = (SinglePulseTrace) ActiveTracesFile.ActiveTrace;
                // A new engine is bound directly to the file's trace, so the insertion edits that
                // trace in place.
                eventAnalysis = new EventAnalysis(singlePulseTrace);
                newEvent = (eventAnalysis.InsertEvent(peToAdd, false));
                // Add selected status
                newEvent.Status |= eventStatus;

                newEvent.Comment = comment;

                // Cursors are saved around post-processing because span placement and marker
                // placement move them, then restored with events.
                SaveCursorsSnapshot();
                newEvent = PostProcessModifiedEvent(singlePulseTrace, newEvent, eventAnalysis, spanPosition);
                RevertCursorsSnapshot(true);
            }
            else
            {
                throw new NotSupportedException();
            }

            // Cleared before the dirty flag is set; both happen only after the edit finished
            // without an exception.
            ActiveTracesFile.PostProcessModifyingEvent = false;
            ActiveTracesFile.IsDirty = true;
            
            return newEvent;
        }

        /// <summary>
        /// Changes the selected physical event and throws InvalidOperationException when none is
        /// selected. Requested positions are turned into sample indexes on the viewed trace; when
        /// nothing but the comment differs, the original event is kept and only its comment is
        /// updated.
        /// </summary>
        public PhysicalEvent ModifyEvent(EventType eventType, EventStatus eventStatus,
                                         double subMarkerAPosition, double markerAPosition, double markerBPosition,
                                         double subMarkerBPosition, Spans spanPosition, string comment)
        {
            PhysicalEvent originalEvent = ActiveEvent as PhysicalEvent;
            if (originalEvent == null)
            {
                throw new InvalidOperationException();
            }

            // The snapshot converts the requested positions to sample indexes on the half being
            // edited, so the comparison uses indexes, not raw positions.
            CursorsSnapshot markerSnapshot;
            BidirectionalTrace bidirectionalTrace = ActiveTracesFile.ActiveTrace as BidirectionalTrace;
            if (bidirectionalTrace != null)
            {
                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        markerSnapshot = new CursorsSnapshot((SinglePulseTrace) bidirectionalTrace.TraceAB, subMarkerAPosition,
                                                              markerAPosition, markerBPosition, subMarkerBPosition);
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        markerSnapshot = new CursorsSnapshot((SinglePulseTrace) bidirectionalTrace.TraceBA, subMarkerAPosition,
                                                              markerAPosition, markerBPosition, subMarkerBPosition);
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
            else if (ActiveTracesFile.ActiveTrace is SinglePulseTrace)
            {
                markerSnapshot = new CursorsSnapshot((SinglePulseTrace) ActiveTracesFile.ActiveTrace,
                                                      subMarkerAPosition,
                                                      markerAPosition, markerBPosition, subMarkerBPosition);
            }
            else
            {
                throw new NotSupportedException();
            }

            PhysicalEvent modifiedEvent;

            //if the event has not been modified acordingly to the last move of the cursor
            if (IsEventModidifed(markerSnapshot, originalEvent, eventType, eventStatus))
            {
                // IsEventModidifed returns true when nothing changed, so the original object is
                // reused and only its comment is set below.
                modifiedEvent = originalEvent;
            }
            else
            {
                // Changes are made on a clone so the original stays available for the engine's
                // comparison.
                modifiedEvent = (PhysicalEvent) originalEvent.Clone();

                modifiedEvent.CursorA = markerAPosition;
                modifiedEvent.SubCursorA = subMarkerAPosition;
                modifiedEvent.CursorB = markerBPosition;
                modifiedEvent.SubCursorB = subMarkerBPosition;

                modifiedEvent.Type = eventType;

                // Remove previous status
                modifiedEvent.Status &= ~(EventStatus.RecalculateOnlyDistance | EventStatus.ForceEvent |
                                          EventStatus.NoEventExpected | EventStatus.ActiveEventWithErrorBefore);
                // Add new status
                modifiedEvent.Status |= eventStatus;
            }
            // in every case we set the new comment
            modifiedEvent.Comment = comment;

            // Set on the file while the edit and span post-processing run.
            ActiveTracesFile.PostProcessModifyingEvent = true;

            if (bidirectionalTrace != null)
            {
                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        eventAnalysis.Trace = (SinglePulseTrace) bidirectionalTrace.TraceAB.Clone();
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        eventAnalysis.Trace = (SinglePulseTrace) bidirectionalTrace.TraceBA.Clone();
                        break;
                    default:
                        throw new NotSupportedException();
                }

                // The engine is called only when a changed clone exists; an invalid span position
                // raises SetSpansFailed and keeps the unmodified clone as the result.
                if (originalEvent != modifiedEvent)
                {
                    try
                    {
                        modifiedEvent = eventAnalysis.ModifyEvent(originalEvent, modifiedEvent, false);
                    }
                    catch (InvalidSpanPositionException)
                    {
                        OnSetSpansFailed();
                    }
                }

                // The index is read on the engine's trace and used to fetch the event from the
                // trace written back.
                int modifiedEventPosition = eventAnalysis.Trace.EventTable.IndexOf(modifiedEvent);

                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        bidirectionalTrace.TraceAB = (SinglePulseTrace) eventAnalysis.Trace.Clone();
                        modifiedEvent = (PhysicalEvent) bidirectionalTrace.TraceAB.EventTable[modifiedEventPosition];
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        bidirectionalTrace.TraceBA = (SinglePulseTrace) eventAnalysis.Trace.Clone();
                        modifiedEvent = (PhysicalEvent) bidirectionalTrace.TraceBA.EventTable[modifiedEventPosition];
                        break;
                }

                try
                {
                    RegenerateBidirTrace(ActiveTracesFile as TracesFileBidirectional);
                }
                catch (BuildBidirectionalTraceException ex)
                {
                    if (ex.BuiltTraces.Count == 0)
                        throw;
                }
            }
            else if (ActiveTracesFile.ActiveTrace is SinglePulseTrace)
            {
                SinglePulseTrace singlePulseTrace = (SinglePulseTrace) ActiveTracesFile.ActiveTrace;
                eventAnalysis = new EventAnalysis(singlePulseTrace);

                // Same handling as the bidirectional path, but the engine edits the file's trace
                // in place.
                if (originalEvent != modifiedEvent)
                {
                    try
                    {
                        modifiedEvent = eventAnalysis.ModifyEvent(originalEvent, modifiedEvent, false);
                    }
                    catch (InvalidSpanPositionException)
                    {
                        OnSetSpansFailed();
                    }
                }

                // Applies the requested span to the event, then returns the event found at the
                // adjusted index in the trace's table.
                modifiedEvent = PostProcessModifiedEvent(
                    singlePulseTrace,
                    modifiedEvent,
                    eventAnalysis,
                    spanPosition);

                ActiveTracesFile.IsDirty = true;
            }
            else
            {
                throw new NotSupportedException();
            }
            ActiveTracesFile.PostProcessModifyingEvent = false;
            ActiveTracesFile.IsDirty = true;
            return modifiedEvent;
        }

        /// <summary>
        /// Sets the comment on the selected event and returns it, or null when nothing is selected;
        /// the file is not marked dirty and no event is raised.
        /// </summary>
        public Event ModifyEventComment(string comment)
        {
            Event ev = ActiveEvent;
            if (ev != null)
            {
                ev.Comment = comment;
                return ev;
            }
            return null;
        }

        /// <summary>
        /// True when the snapshot's four sample indexes and the type equal the original event's and
        /// the RecalculateOnlyDistance, ForceEvent and NoEventExpected checks pass; ModifyEvent
        /// treats true as unchanged.
        /// </summary>
        private bool IsEventModidifed(CursorsSnapshot modifiedCursors, PhysicalEvent originalEvent, EventType eventType,
                                      EventStatus eventStatus)
        {
            return modifiedCursors.SubCursorAIndex == originalEvent.SubCursorAIndex
                && modifiedCursors.CursorAIndex == originalEvent.CursorAIndex
                && modifiedCursors.CursorBIndex == originalEvent.CursorBIndex
                && modifiedCursors.SubCursorBIndex == originalEvent.SubCursorBIndex
                && eventType == originalEvent.Type
                && (bool) General.iif((eventStatus & EventStatus.RecalculateOnlyDistance) == EventStatus.RecalculateOnlyDistance, (originalEvent.Status & EventStatus.RecalculateOnlyDistance) == EventStatus.RecalculateOnlyDistance, true)
                && (bool) General.iif((originalEvent.Status & EventStatus.RecalculateOnlyDistance) == EventStatus.RecalculateOnlyDistance, (eventStatus & EventStatus.RecalculateOnlyDistance) == EventStatus.RecalculateOnlyDistance, true)
                && (bool) General.iif((eventStatus & EventStatus.ForceEvent) == EventStatus.ForceEvent, (originalEvent.Status & EventStatus.ForceEvent) == EventStatus.ForceEvent, true)
                && (bool) General.iif((originalEvent.Status & EventStatus.ForceEvent) == EventStatus.ForceEvent, (eventStatus & EventStatus.ForceEvent) == EventStatus.ForceEvent, true)
                && (bool) General.iif((eventStatus & EventStatus.NoEventExpected) == EventStatus.NoEventExpected, (originalEvent.Status & EventStatus.NoEventExpected) == EventStatus.NoEventExpected, true)
                && (bool) General.iif((originalEvent.Status & EventStatus.NoEventExpected) == EventStatus.NoEventExpected, (eventStatus & EventStatus.NoEventExpected) == EventStatus.NoEventExpected, true);
        }

        /// <summary>
        /// Recomputes the selected fiber section's loss between two marker positions on a clone of
        /// the viewed trace, locating the section by index; throws InvalidOperationException when
        /// no section is selected and marks the file dirty afterwards.
        /// </summary>
        public void ModifySectionLoss(double markerAPosition, double markerBPosition)
        {
            FiberSection originalFiberSection = ActiveEvent as FiberSection;
            if (originalFiberSection == null)
            {
                throw new InvalidOperationException();
            }

            int originalFiberSectionIndex;

            // The active file's active trace decides the path, and the section was taken from the
            // direction-aware event table.
            Measure traceMeasure = ActiveTracesFile.ActiveTrace;
            BidirectionalTrace bidirectionalTrace = traceMeasure as BidirectionalTrace;
            if (bidirectionalTrace != null)
            {
                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        eventAnalysis.Trace = bidirectionalTrace.TraceAB.Clone() as SinglePulseTrace;
                        originalFiberSectionIndex = bidirectionalTrace.TraceAB.EventTable.IndexOf(originalFiberSection);
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        eventAnalysis.Trace = bidirectionalTrace.TraceBA.Clone() as SinglePulseTrace;
                        originalFiberSectionIndex = bidirectionalTrace.TraceBA.EventTable.IndexOf(originalFiberSection);
                        break;
                    default:
                        throw new NotSupportedException();
                }

                // The same index is used in the clone, so the clone must keep the original event
                // order.
                FiberSection newFiberSection = eventAnalysis.Trace.EventTable[originalFiberSectionIndex] as FiberSection;

                // A non-section entry at that index throws ArgumentOutOfRangeException.
                if (newFiberSection == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                eventAnalysis.ModifyFiberSectionLoss(newFiberSection, markerAPosition, markerBPosition);

                switch (traceDirectionModeService.TraceDirectionMode)
                {
                    case TraceDirectionMode.UnidirectionalA:
                        bidirectionalTrace.TraceAB = eventAnalysis.Trace.Clone() as SinglePulseTrace;
                        break;
                    case TraceDirectionMode.UnidirectionalB:
                        bidirectionalTrace.TraceBA = eventAnalysis.Trace.Clone() as SinglePulseTrace;
                        break;
                }

                try
                {
                    RegenerateBidirTrace(ActiveTracesFile as TracesFileBidirectional);
                }
                catch (BuildBidirectionalTraceException ex)
                {
                    if (ex.BuiltTraces.Count == 0)
                        throw;
                }
            }
            else if (traceMeasure is SinglePulseTrace)
            {
                // The shared engine's trace is replaced by a clone, so the edit is not visible
                // until the clone is stored back.
                eventAnalysis.Trace = traceMeasure.Clone() as SinglePulseTrace;

                originalFiberSectionIndex = ((SinglePulseTrace)traceMeasure).EventTable.IndexOf(originalFiberSection);

                FiberSection newFiberSection = eventAnalysis.Trace.EventTable[originalFiberSectionIndex] as FiberSection;

                if (newFiberSection == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                eventAnalysis.ModifyFiberSectionLoss(newFiberSection, markerAPosition, markerBPosition);

                // The old trace is removed and the edited clone added to the collection instead of
                // being replaced at its index.
                ActiveTracesFile.OtdrData.SinglePulseTraces.Remove(traceMeasure as SinglePulseTrace);
                ActiveTracesFile.OtdrData.SinglePulseTraces.Add(
                    eventAnalysis.Trace.Clone() as SinglePulseTrace);
            }
            else
            {
                throw new NotSupportedException();
            }

            ActiveTracesFile.IsDirty = true;
        }

        #endregion

        #region ActiveTracesFile

        #region Active ActiveTracesFile

        #region Active ActiveTracesFile management
        
        /// <summary>
        /// Adds a file, gives its traces a clone of the global context when they lack one, aligns
        /// it with the active wavelength and optionally makes it active, main or reference,
        /// reporting everything in one TraceChanged. A null file is ignored.
        /// </summary>
        public void AddTracesFile(TracesFile newTracesFile, bool setAsActive, bool setAsMain, bool setAsReference)
        {
            // Cast before the null check; a null file gives a null cast and the method returns
            // just below.
            TracesFileBidirectional testTracesFileBidirectional = newTracesFile as TracesFileBidirectional;
            if (newTracesFile == null)
            {
                return;
            }

            // Traces already carrying a context keep it.
            if (newTracesFile.OtdrData != null)
            {
                foreach (SinglePulseTrace singlePulseTrace in newTracesFile.OtdrData.SinglePulseTraces)
                {
                    if (singlePulseTrace.SoftwareContext == null)
                    {
                        singlePulseTrace.SoftwareContext = (SoftwareContext)globalSoftwareContext.Clone();
                    }
                }
            }

            // Added before any role is set, because the role setters throw for files not in the
            // list.
            tracesFiles.Add(newTracesFile);

            TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();

            // Every trace of the new file is reported as Added before the role changes add their
            // own entries.
            GetLaunchTraceEvent(ref tatea, newTracesFile, TraceAndTraceInfoArgs.LaunchEventActionEnum.Added);

            // The file is aligned with the service's active wavelength before deciding whether
            // that wavelength must change.
            newTracesFile.SetActiveWavelength(activeWavelength, ref tatea);

            // When the newly active file lacks the active wavelength, the active wavelength moves
            // to its first trace, which realigns every other file.
            if (setAsActive)
            {
                SetActiveTracesFile(ref tatea, newTracesFile);

                if (newTracesFile.OtdrData != null)
                {
                    if (testTracesFileBidirectional != null)
                    {
                        // Bidirectional files are checked through their bidirectional traces, and
                        // the first one supplies the new wavelength.
                        if (testTracesFileBidirectional.OtdrData.BidirectionalTraces.FindByWavelength(ActiveWavelength) == null)
                            SetActiveWavelength(testTracesFileBidirectional.OtdrData.BidirectionalTraces[0].Wavelength, ref tatea);
                    }
                    else
                    {
                        // Single-pulse files use the selected wavelength of their first trace when
                        // the active wavelength is missing.
                        if (newTracesFile.OtdrData.SinglePulseTraces != null && newTracesFile.OtdrData.SinglePulseTraces.Count > 0 && 
                            newTracesFile.OtdrData.SinglePulseTraces.FindByWavelength(ActiveWavelength) == null)
                            SetActiveWavelength(newTracesFile.OtdrData.SinglePulseTraces[0].SelectedWavelength, ref tatea);
                    }
                }
            }
            
            // Each role is set independently, so a file can be active, main and reference in one
            // call.
            if (setAsMain)
            {
                SetActiveMainTracesFile(ref tatea, newTracesFile);
            }

            // Setting the reference also removes the file from acquisition and may move the main
            // role away from it.
            if (setAsReference)
            {
                SetReferenceTracesFile(ref tatea, newTracesFile);
            }

            LaunchTraceEvent(tatea);
        }

        /// <summary>
        /// Removes a file, clears every role it held, promotes another file to main and active,
        /// raises one TraceChanged and restores the cursor offset. Returns false, raising nothing,
        /// for a null file or one not in the list.
        /// </summary>
        [CLSCompliant(false)]
        public bool DeleteTracesFile(TracesFile tracesFile)
        {
            bool isRemoved = false;

            // Returns false without raising anything, so callers can pass the acquiring file even
            // when it is null.
            if (tracesFile == null || !tracesFiles.Contains(tracesFile))
            {
                return isRemoved;
            }


            TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();

            // Save the current software context in case of TracesFile is ActiveTracesFile
            double cursorOffset = Double.NaN;
            // When the deleted file was active, the absolute position of its trace's sample 0 is
            // kept and added to the cursors of the new active context after the switch: offset 120
            // moves a cursor from 500 to 620.
            if (Equals(ActiveTracesFile, tracesFile))
            {
                SinglePulseTrace activeTrace = ActiveTracesFile.ActiveTrace as SinglePulseTrace;
                if(activeTrace != null)
                    cursorOffset = Math.Abs(activeTrace.ConvertSampleIndexToPosition(0));
                // New activeTracesFile
                SetActiveTracesFile(ref tatea, null);
            }

            // Checked through the property, so with multiple files allowed this compares against
            // the active file, already cleared above.
            if (Equals(ActiveMainTracesFileOrActiveTracesFile, tracesFile))
            {
                // New activeMainTracesFile
                SetActiveMainTracesFile(ref tatea, null);
            }

            if (Equals(ReferenceTracesFile, tracesFile))
            {
                // New referenceTracesFile
                SetReferenceTracesFile(ref tatea, null);
            }

            // The next acquired trace will create a new acquiring file.
            if (Equals(AcquiringTracesFile, tracesFile))
            {
                // New acquisitionTracesFile
                AcquiringTracesFile = null;
            }

            // Removed before the Deleted entries are collected, while its traces are still
            // reported.
            isRemoved = tracesFiles.Remove(tracesFile);

            GetLaunchTraceEvent(ref tatea, tracesFile, TraceAndTraceInfoArgs.LaunchEventActionEnum.Deleted);

            // Roles are reassigned after removal so the deleted file cannot be chosen again.
            EnsureThereIsAnActiveFilesAndMainFile(ref tatea);

            LaunchTraceEvent(tatea);

            // Applied after TraceChanged and without events; SetCurrentSoftwareContext also
            // re-clamps the shifted cursors.
            if (!Double.IsNaN(cursorOffset))
            {
                SoftwareContext currentSoftwareContext = CurrentSoftwareContext;
                currentSoftwareContext.SubCursorA += cursorOffset;
                currentSoftwareContext.CursorA += cursorOffset;
                currentSoftwareContext.CursorB += cursorOffset;
                currentSoftwareContext.SubCursorB += cursorOffset;
                SetCurrentSoftwareContext(currentSoftwareContext, false, false);
            }

            return isRemoved;
        }

        /// <summary>
        /// Main falls to the first file that is not the reference; active falls to the main file
        /// or, failing that, the first file, which may be the reference. A missing active file
        /// turns zoom-on-event off.
        /// </summary>
        private void EnsureThereIsAnActiveFilesAndMainFile(ref TraceAndTraceInfoEventArgs eventToLaunch)
        {
            // With multiple files allowed this checks the active file instead, so a main file is
            // chosen only when no file is active.
            if (ActiveMainTracesFileOrActiveTracesFile == null)
            {
                foreach (TracesFile tracesFile in tracesFiles)
                {
                    if (!Equals(ReferenceTracesFile, tracesFile))
                    {
                        SetActiveMainTracesFile(ref eventToLaunch, tracesFile);
                        break;
                    }
                }
            }

            // Zoom-on-event is turned off even when no file is left to activate.
            if (ActiveTracesFile == null)
            {
                SoftwareContextZoomOnEvent = 0;

                if (ActiveMainTracesFileOrActiveTracesFile != null)
                {
                    SetActiveTracesFile(ref eventToLaunch, ActiveMainTracesFileOrActiveTracesFile);
                }
                else if (tracesFiles.Count > 0)
                {
                    SetActiveTracesFile(ref eventToLaunch, tracesFiles[0]);
                }
                // When the new active file has no active trace, the active wavelength moves to its
                // first visible single-pulse trace; at least one visible trace must exist or
                // indexing the empty list throws ArgumentOutOfRangeException.
                if (ActiveTracesFile != null &&
                    ActiveTracesFile.ActiveTrace == null)
                {
                    SetActiveWavelength(
                        ActiveTracesFile.OtdrData.SinglePulseTraces.Where(
                            spt => ActiveTracesFile.TraceInfos.FindByWavelength(spt.Wavelength).Visible).ToList()[0].
                            Wavelength, ref eventToLaunch);
                }
            }
        }

        /// <summary>
        /// Convenience form that starts a fresh batch for one file.
        /// </summary>
        private TraceAndTraceInfoEventArgs GetLaunchTraceEvent(TracesFile tracesFile,
                                                               TraceAndTraceInfoArgs.LaunchEventActionEnum launchEventAction)
        {
            TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();
            GetLaunchTraceEvent(ref tatea, tracesFile, launchEventAction);
            return tatea;
        }

        /// <summary>
        /// Adds an entry for each half of every bidirectional trace, with its A or B trace info,
        /// and one for every single-pulse trace; tunable traces look up their info by exact
        /// wavelength. A null file or missing data adds nothing.
        /// </summary>
        private void GetLaunchTraceEvent(ref TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs, TracesFile tracesFile,
                                         TraceAndTraceInfoArgs.LaunchEventActionEnum launchEventAction)
        {
            TracesFileBidirectional tracesFileBidirectional = tracesFile as TracesFileBidirectional;
            if (tracesFileBidirectional != null && tracesFile.OtdrData != null)
            {
                foreach (BidirectionalTrace bidirectionalTrace in tracesFile.OtdrData.BidirectionalTraces)
                {
                    traceAndTraceInfoEventArgs.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(
                        new TraceAndTraceInfoArgs((SinglePulseTrace) bidirectionalTrace.TraceAB,
                                                  tracesFileBidirectional.TraceInfosAB.FindByWavelength(bidirectionalTrace.Wavelength),
                                                  TraceDirectionMode.UnidirectionalA, launchEventAction));
                    traceAndTraceInfoEventArgs.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(
                        new TraceAndTraceInfoArgs((SinglePulseTrace) bidirectionalTrace.TraceBA,
                                                  tracesFileBidirectional.TraceInfosBA.FindByWavelength(bidirectionalTrace.Wavelength),
                                                  TraceDirectionMode.UnidirectionalB, launchEventAction));
                }
            }

            // Bidirectional files also go through this loop, so their single-pulse traces are
            // reported too.
            if (tracesFile != null && tracesFile.OtdrData != null)
            {
                foreach (SinglePulseTrace singlePulseTrace in tracesFile.OtdrData.SinglePulseTraces)
                {
                    traceAndTraceInfoEventArgs.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(
                        new TraceAndTraceInfoArgs(singlePulseTrace,
                                                  tracesFile.TraceInfos.FindByWavelength(singlePulseTrace.TunableWavelength
                                                                                             ? singlePulseTrace.ExactWavelength
                                                                                             : singlePulseTrace.Wavelength),
                                                  TraceDirectionMode.UnidirectionalA, launchEventAction));
                }
            }
        }

        /// <summary>
        /// Copies entries from the second batch into the first through its add-if-missing method.
        /// </summary>
        private void MergeTraceAndTraceInfoEventArgs(TraceAndTraceInfoEventArgs tatWillBeAddedInside,
                                                     TraceAndTraceInfoEventArgs tatToAddInTheFirstOne)
        {
            foreach (TraceAndTraceInfoArgs traceAndTraceInfoArgs in tatToAddInTheFirstOne.TraceAndTraceInfoCollection)
            {
                tatWillBeAddedInside.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(traceAndTraceInfoArgs);
            }
        }

        /// <summary>
        /// Raises TraceChanged for one trace with the given info, direction and action.
        /// </summary>
        private void LaunchTraceEvent(SinglePulseTrace singlePulseTrace, TraceInfo traceInfo,
                                      TraceDirectionMode traceDirectionMode,
                                      TraceAndTraceInfoArgs.LaunchEventActionEnum launchEventAction)
        {
            TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();
            tatea.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(
                new TraceAndTraceInfoArgs(singlePulseTrace, traceInfo, traceDirectionMode, launchEventAction));
            LaunchTraceEvent(tatea);
        }

        /// <summary>
        /// Reports every file in the list with the same action in one batch.
        /// </summary>
        public void LaunchTraceEvent(TraceAndTraceInfoArgs.LaunchEventActionEnum launchEventAction)
        {
            TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();
            foreach (TracesFile tracesFile in tracesFiles)
            {
                MergeTraceAndTraceInfoEventArgs(tatea, GetLaunchTraceEvent(tracesFile, launchEventAction));
            }
            LaunchTraceEvent(tatea);
        }

        /// <summary>
        /// Reports all traces of one file with the given action.
        /// </summary>
        public void LaunchTraceEvent(TracesFile tracesFile, TraceAndTraceInfoArgs.LaunchEventActionEnum launchEventAction)
        {
            LaunchTraceEvent(GetLaunchTraceEvent(tracesFile, launchEventAction));
        }

        /// <summary>
        /// Raised synchronously on the calling thread, even when the batch is empty.
        /// </summary>
        public void LaunchTraceEvent(TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs)
        {
            if (TraceChanged != null)
                TraceChanged(this, traceAndTraceInfoEventArgs);
        }
        #endregion

        /// <summary>
        /// The private setter switches the active file and raises its own TraceChanged, so callers
        /// that batch changes use SetActiveTracesFile directly.
        /// </summary>
        [CLSCompliant(false)]
        public TracesFile ActiveTracesFile
        {
            get { return activeTracesFile; }
            // Only RegenerateBidirTrace uses this setter, which means rebuilding always raises
            // TraceChanged.
            private set
            {
                TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();
                SetActiveTracesFile(ref tatea, value);
                LaunchTraceEvent(tatea);
            }
        }

        /// <summary>
        /// Clone taken under syncRoot so the copy is never made halfway through an acquisition or
        /// edit.
        /// </summary>
        public TracesFile GetCloneActiveTracesFile()
        {
            lock (syncRoot)
            {
                if (ActiveTracesFile == null)
                    return null;

                return ActiveTracesFile.Clone() as TracesFile;
            }
        }
        
        /// <summary>
        /// Same locked cloning for the acquiring file, returning null when there is none.
        /// </summary>
        public TracesFile GetCloneAcquiringTracesFile()
        {
            lock (syncRoot)
            {
                if (AcquiringTracesFile == null)
                    return null;
                return AcquiringTracesFile.Clone() as TracesFile;
            }
        }
        
        /// <summary>
        /// Switches the active file: reports the old and new files as ChangedButTheTraceIsTheSame
        /// and adopts the new file's context as global. A file outside the list throws
        /// ArgumentNullException, and cursors are re-clamped even when the file did not change.
        /// </summary>
        private void SetActiveTracesFile(ref TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs, TracesFile traces)
        {
            lock (syncRoot)
            {
                // Equals decides whether the file changed; setting the same file skips reporting
                // but still re-clamps the cursors.
                if (!Equals(activeTracesFile, traces))
                {
                    if (traces != null && !tracesFiles.Contains(traces))
                    {
                        throw new ArgumentNullException("ActiveTracesFile doesn't exist");
                    }

                    // The old file is reported first, and nothing is added when it was null.
                    GetLaunchTraceEvent(ref traceAndTraceInfoEventArgs, activeTracesFile,
                                        TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame);

                    activeTracesFile = traces;

                    if (activeTracesFile != null)
                    {
                        // A file without a context leaves the global context as it was.
                        SoftwareContext activeSoftwareContext = activeTracesFile.CurrentSoftwareContext;
                        if (activeSoftwareContext != null)
                        {
                            globalSoftwareContext = (SoftwareContext) activeSoftwareContext.Clone();
                        }
                    }
                    
                    if (activeTracesFile != null)
                    {
                        GetLaunchTraceEvent(ref traceAndTraceInfoEventArgs, activeTracesFile,
                                            TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame);
                    }
                }
                // Clamps the new active trace's own cursors, using a context that may differ from
                // the global one just adopted.
                ValidateMarkersPosition(null, false);
            }
        }

        /// <summary>
        /// When multiple files are disallowed this is the stored main file; otherwise it is the
        /// active file. The setter always changes the stored main file and raises TraceChanged.
        /// </summary>
        public TracesFile ActiveMainTracesFileOrActiveTracesFile
        {
            get
            {
                // The configuration is read on each access, so toggling the option changes what
                // this returns without any event.
                if (!configurationStorageService.MainConfiguration.TestConfiguration.AllowMultipleFiles)
                    return activeMainTracesFile;

                return ActiveTracesFile;
            }
            private set
            {
                TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();
                SetActiveMainTracesFile(ref tatea, value);
                LaunchTraceEvent(tatea);
            }
        }

        /// <summary>
        /// The getter reads the stored main file whatever the multiple-files option, while the
        /// setter goes through the reporting path.
        /// </summary>
        TracesFile ActiveMainTracesFile
        {
            get { return activeMainTracesFile; }
            set { ActiveMainTracesFileOrActiveTracesFile = value; }
        }

        /// <summary>
        /// Public setter with no event; the service itself clears it on deletion or when the file
        /// becomes the reference.
        /// </summary>
        public TracesFile AcquiringTracesFile
        {
            get { return acquiringTracesFile; }
            set
            {
                if (acquiringTracesFile != value)
                    acquiringTracesFile = value;
            }
        }

        /// <summary>
        /// Clone taken under syncRoot of whichever file ActiveMainTracesFileOrActiveTracesFile
        /// returns.
        /// </summary>
        public TracesFile GetActiveMainTracesFileOrActiveTracesFileClone()
        {
            lock (syncRoot)
            {
                return (TracesFile)ActiveMainTracesFileOrActiveTracesFile.Clone();
            }
        }

        /// <summary>
        /// Changes the main file. Both the old and new file are reported, and the global context
        /// takes the new file's context.
        /// </summary>
        private void SetActiveMainTracesFile(ref TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs, TracesFile tracesFile)
        {
            // A file outside the list throws ArgumentNullException; null clears the main file and
            // reports only the previous one.
            lock (syncRoot)
            {
                TracesFile tracesFileToSet = activeMainTracesFile;
                if (!Equals(tracesFileToSet, tracesFile))
                {
                    tracesFileToSet = tracesFile;

                    // Validated only when the main file actually changes.
                    if (tracesFileToSet != null && !tracesFiles.Contains(tracesFileToSet))
                    {
                        throw new ArgumentNullException("ActiveMainTracesFile doesn't exist");
                    }

                    // The previous main file is reported before the switch, so handlers see both
                    // files.
                    GetLaunchTraceEvent(ref traceAndTraceInfoEventArgs, activeMainTracesFile,
                                        TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame);

                    activeMainTracesFile = tracesFileToSet;

                    if (tracesFileToSet != null)
                    {
                        // The new main file's context, when present, becomes the global context,
                        // replacing what the active file set.
                        SoftwareContext activeMainSoftwareContext = tracesFileToSet.CurrentSoftwareContext;
                        if (activeMainSoftwareContext != null)
                        {
                            globalSoftwareContext = (SoftwareContext) activeMainSoftwareContext.Clone();
                        }

                    }
                    if (tracesFileToSet != null)
                    {
                        GetLaunchTraceEvent(ref traceAndTraceInfoEventArgs, tracesFileToSet,
                                            TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame);
                    }
                }
            }
        }
    
        #endregion

        #region Reference ActiveTracesFile

        /// <summary>
        /// The setter reports the change with its own TraceChanged.
        /// </summary>
        public TracesFile ReferenceTracesFile
        {
            get { return referenceTracesFile; }
            set
            {
                TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();
                SetReferenceTracesFile(ref tatea, value);
                LaunchTraceEvent(tatea);
            }
        }

        /// <summary>
        /// Beyond reporting, making a file the reference detaches it from acquisition, hands the
        /// main role to another file, adopts its context as global, hides all but its active trace
        /// info, selects a port matching its fiber mode and copies its range, pulse and duration
        /// into the port settings.
        /// </summary>
        private void SetReferenceTracesFile(ref TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs, TracesFile tracesFile)
        {
            if (!Equals(referenceTracesFile, tracesFile))
            {
                if (tracesFile != null && !tracesFiles.Contains(tracesFile))
                {
                    throw new ArgumentNullException("ReferenceTracesFile doesn't exist");
                }

                GetLaunchTraceEvent(ref traceAndTraceInfoEventArgs, referenceTracesFile,
                                    TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame);

                referenceTracesFile = tracesFile;

                // A reference file no longer receives acquired traces; the next trace creates a
                // new acquiring file.
                if (tracesFile != null && tracesFile.Equals(AcquiringTracesFile))
                {
                    AcquiringTracesFile = null;
                }

                if (tracesFile != null && tracesFile.Equals(ActiveMainTracesFile))
                {
                    //This is done in order to avoid the case where the reference (previously the active traces file)
                    // is to be seen and the MainTraceFile is this one.
                    // We get something like MainTracesFile.ActiveTracesFile.OtdrData.SinglePulseTraces.SelectedWavelength
                    // = null exception.
                    SetActiveMainTracesFile(ref traceAndTraceInfoEventArgs, null);
                    EnsureThereIsAnActiveFilesAndMainFile(ref traceAndTraceInfoEventArgs);
                }

                // The reference context replaces the global one after any main file change above.
                if (referenceTracesFile != null)
                {
                    SoftwareContext referenceSoftwareContext = referenceTracesFile.CurrentSoftwareContext;
                    if (referenceSoftwareContext != null)
                    {
                        globalSoftwareContext = (SoftwareContext) referenceSoftwareContext.Clone();
                    }
                }

                // Cancel the Visible items of the referenceTracesFile
                if (referenceTracesFile != null)
                {
                    // Only the active trace info stays visible.
                    foreach (TraceInfo ti in referenceTracesFile.TraceInfos)
                    {
                        ti.Visible = ti.Equals(referenceTracesFile.ActiveTraceInfo);
                    }

                    // The cast assumes the reference's active trace is single-pulse.
                    SinglePulseTrace spt = (SinglePulseTrace)referenceTracesFile.ActiveTrace;
                    if (spt != null)
                    {
                        Port selectedPort = configurationStorageService.MainConfiguration.CurrentModuleConfiguration.SelectedPort;
                        // For a multimode reference, when the selected port is not multimode with
                        // the same fiber code, the first multimode port with that code is
                        // selected; no match leaves the port unchanged.
                        if (spt.FirstPhysicalFiberCharacteristics.IsMultiMode)
                        {
                            if (selectedPort.PortMode != PortMode.MultiMode ||
                                spt.FirstPhysicalFiberCharacteristics.FiberCode != selectedPort.FiberCode)
                            {
                                foreach (Port port in
                                    configurationStorageService.MainConfiguration.CurrentModuleConfiguration.Ports)
                                {
                                    if (port.PortMode == PortMode.MultiMode &&
                                        spt.FirstPhysicalFiberCharacteristics.FiberCode == port.FiberCode)
                                    {
                                        configurationStorageService.MainConfiguration.CurrentModuleConfiguration.
                                            SelectedPort = port;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A single-mode reference on a multimode port switches to the first
                            // non-multimode port.
                            if (selectedPort.PortMode == PortMode.MultiMode)
                            {
                                foreach (Port port in
                                    configurationStorageService.MainConfiguration.CurrentModuleConfiguration.Ports)
                                {
                                    if (port.PortMode != PortMode.MultiMode)
                                    {
                                        configurationStorageService.MainConfiguration.CurrentModuleConfiguration.
                                            SelectedPort = port;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Copies range, pulse and duration to every port matching the reference's
                    // fiber mode.
                    TryToSetSameSettingAsReference();
                }

                if (referenceTracesFile != null)
                {
                    GetLaunchTraceEvent(ref traceAndTraceInfoEventArgs, referenceTracesFile,
                                        TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame);
                }
            }
            // Raised even when the reference did not change.
            OnSetNewReferenceCompleted();
        }

        /// <summary>
        /// Applies the reference settings to every non-multimode port for a single-mode reference,
        /// or to every multimode port with the same fiber code for a multimode reference.
        /// </summary>
        private void TryToSetSameSettingAsReference()
        {
            SinglePulseTrace referenceSinglePulseTrace = (SinglePulseTrace) referenceTracesFile.ActiveTrace;

            foreach (Port port in configurationStorageService.MainConfiguration.CurrentModuleConfiguration.Ports)
            {
                if (referenceSinglePulseTrace.FirstPhysicalFiberCharacteristics.IsMonoMode &&
                    port.PortMode != PortMode.MultiMode)
                {
                    SetSameParameterForEveryWavelengthAccordinglyToTheReference(port);
                }
                if (referenceSinglePulseTrace.FirstPhysicalFiberCharacteristics.IsMultiMode &&
                    port.PortMode == PortMode.MultiMode &&
                    port.FiberCode == referenceSinglePulseTrace.FirstPhysicalFiberCharacteristics.FiberCode)
                {
                    SetSameParameterForEveryWavelengthAccordinglyToTheReference(port);
                }
            }
        }

        /// <summary>
        /// Picks the nearest available values: range from the custom ranges of the selected port's
        /// mode, pulse from the instrument's valid pulses for that range, duration from the custom
        /// durations.
        /// </summary>
        private void SetSameParameterForEveryWavelengthAccordinglyToTheReference(Port port)
        {
            SinglePulseTrace referenceSinglePulseTrace = (SinglePulseTrace) referenceTracesFile.ActiveTrace;
            // Ranges come from the selected port's mode even when a different port is being
            // configured.
            CustomRanges customRanges =
                configurationStorageService.MainConfiguration.CurrentModuleConfiguration.CustomRangesCollection.
                    GetCustomRanges(configurationStorageService.MainConfiguration.CurrentModuleConfiguration.
                                        SelectedPort.PortMode);
            // With optimized range on, the list that includes the analysis custom range is used.
            List<CustomRange> customRangeList =
                configurationStorageService.MainConfiguration.CurrentModuleConfiguration.
                    ExtendedAcquisitionParameters.UseOptimizedRange
                    ? customRanges.CustomRangeListWithAnalysisCustomRange
                    : customRanges.CustomRangeList;
            // Example: reference range 18 with ranges 10, 20 and 40 gives 20. Ties keep the
            // earlier entry, because only a strictly smaller difference replaces it; an empty list
            // leaves NaN.
            double range = Double.NaN;
            foreach (CustomRange cr in customRangeList)
            {
                if (Double.IsNaN(range) || Math.Abs(referenceSinglePulseTrace.Range - cr.Range) < Math.Abs(referenceSinglePulseTrace.Range - range))
                {
                    range = cr.Range;
                }
            }

            // Each wavelength of the port gets the same range but its own pulse and duration
            // search.
            foreach (WavelengthInfo wli in port.Wavelengths)
            {
                // Valid pulses depend on the wavelength, fiber code and chosen range.
                IList<Double> listOfAvailablePulse = instrumentService.ValidPulses(wli.Wavelength, wli.FiberCode, range);
                double pulse = Double.NaN;
                foreach (Double currentPulse in listOfAvailablePulse)
                {
                    if (Double.IsNaN(pulse) ||
                        Math.Abs(referenceSinglePulseTrace.Pulse - currentPulse) < Math.Abs(referenceSinglePulseTrace.Pulse - pulse))
                    {
                        pulse = currentPulse;
                    }
                }

                // Range and pulse are stored together for the wavelength.
                wli.SetRangePulse(range, pulse);

                // Durations are whole numbers compared against the reference duration in seconds.
                int[] listOfAvailableDuration =
                    configurationStorageService.MainConfiguration.CurrentModuleConfiguration.CustomDurations.GetIntArray();
                double duration = Double.NaN;
                foreach (int currentDurationInt in listOfAvailableDuration)
                {
                    // The first duration is taken unconditionally; later ones only when strictly
                    // closer. Reference 45 s with 30, 60 and 90 gives 30, because 60 is not
                    // closer.
                    if (!Double.IsNaN(duration))
                    {
                        double currentDuration = currentDurationInt;
                        if (Math.Abs(referenceSinglePulseTrace.Duration.TotalSeconds - currentDuration) >= Math.Abs(referenceSinglePulseTrace.Duration.TotalSeconds - duration))
                            continue;
                    }

                    duration = currentDurationInt;
                }
                // The nearest duration is stored as an integer time.
                wli.Time = (Int32) duration;
            }
        }

        #endregion

        #endregion

        #region ActiveEventTableAccordinglyDirectionMode

        /// <summary>
        /// Event table of the direction-aware active trace, or null when there is no active file or
        /// the mode is not recognised.
        /// </summary>
        public EventCollection ActiveEventTableAccordinglyDirectionMode
        {
            get
            {
                EventCollection ecToReturn = null;
                Measure traceForEventTable = ActiveTraceAccordinglyDirectionMode;

                if (traceForEventTable is Trace)
                {
                    ecToReturn = ((Trace)traceForEventTable).EventTable;
                }
                else if (traceForEventTable is BidirectionalTrace)
                {
                    ecToReturn = ((BidirectionalTrace)traceForEventTable).EventTable;
                }

                return ecToReturn;
            }
        }

        #endregion

        #region Active Trace

        /// <summary>
        /// For bidirectional files, A and B modes return the active half and Bidirectional returns
        /// the combined trace; other files return their active trace.
        /// </summary>
        public Measure ActiveTraceAccordinglyDirectionMode
        {
            get
            {
                Measure measureToReturn = null;
                // Plain files ignore the direction mode.
                TracesFileBidirectional ttfTemp = ActiveTracesFile as TracesFileBidirectional;

                if (ttfTemp != null)
                {
                    switch (traceDirectionModeService.TraceDirectionMode)
                    {
                        case TraceDirectionMode.UnidirectionalA:
                            measureToReturn = ttfTemp.ActiveTraceAB;
                            break;
                        case TraceDirectionMode.UnidirectionalB:
                            measureToReturn = ttfTemp.ActiveTraceBA;
                            break;
                        case TraceDirectionMode.Bidirectional:
                            measureToReturn = ttfTemp.ActiveTrace;
                            break;
                        default:
                            break;
                    }
                }
                else if (ActiveTracesFile != null)
                {
                    measureToReturn = ActiveTracesFile.ActiveTrace;
                }

                return measureToReturn;
            }
        }

        #endregion

        #region Wavelength in hertz

        /// <summary>
        /// In hertz
        /// </summary>
        public double ActiveWavelength
        {
            get { return activeWavelength; }
            // The setter always raises TraceChanged, with an empty batch when the value is equal
            // within DoubleCompare.
            set
            {
                var tatea = new TraceAndTraceInfoEventArgs();
                SetActiveWavelength(value, ref tatea);
                LaunchTraceEvent(tatea);
            }
        }

        /// <summary>
        /// Stores the wavelength and switches every file except the reference to it under the lock,
        /// then re-clamps cursors. Equal values within DoubleCompare do nothing.
        /// </summary>
        private void SetActiveWavelength(double wavelength, ref TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs)
        {
            // The check is made before taking the lock.
            if (!Mathematics.DoubleCompare(activeWavelength, wavelength))
            {
                activeWavelength = wavelength;

                lock (syncRoot)
                {
                    // The reference file keeps its own wavelength, so comparisons can use a
                    // different reference wavelength.
                    foreach (TracesFile tracesFile in tracesFiles)
                    {
                        if (!Equals(referenceTracesFile, tracesFile))
                        {
                            tracesFile.SetActiveWavelength(activeWavelength, ref traceAndTraceInfoEventArgs);
                        }
                    }

                    ValidateMarkersPosition(null, false);
                }
                
                // Changing the port trigger the changed of the active wavelength.
                // In that case we need to launch an event so the application can refresh the printer trace.
                if (zoomOnEventActivated == 1)
                {
                    // With zoom-on-event on, the context is reapplied with forced recalculation so
                    // the zoom follows the event on the new wavelength.
                    SetCurrentSoftwareContext(CurrentSoftwareContext, true);
                }
            }
        }

        /// <summary>
        /// Moves to the next visible wavelength; when the current one is the last visible
        /// wavelength of the file, it moves to the next file and selects that file's first visible
        /// wavelength. With a single file it cycles within that file.
        /// </summary>
        public void NextWavelengthFile()
        {
            if (tracesFiles.Count > 1 && ActiveTracesFile != null)
            {
                // The first trace decides how the search is made: by exact wavelength for tunable
                // files, by wavelength otherwise.
                SinglePulseTrace currentSingleTrace =
                    ActiveTracesFile.OtdrData.SinglePulseTraces[0].TunableWavelength
                        ? ActiveTracesFile.OtdrData.SinglePulseTraces.FindByExactWavelength(activeWavelength)
                        : ActiveTracesFile.OtdrData.SinglePulseTraces.FindByWavelength(activeWavelength);
                
                // Only traces whose trace info is marked visible take part in the cycle.
                List<SinglePulseTrace> listOfSPT =
                        ActiveTracesFile.OtdrData.SinglePulseTraces.Where(
                            spt => ActiveTracesFile.TraceInfos.FindByWavelength(spt.SelectedWavelength).Visible).ToList();
                            
                // When the current trace is the last visible one, the next file's first visible
                // wavelength is selected and everything is raised in one batch.
                if (listOfSPT.IndexOf(currentSingleTrace) + 1 >= listOfSPT.Count)
                {
                    TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();
                    NextFile(ref tatea);

                    listOfSPT = ActiveTracesFile.OtdrData.SinglePulseTraces.Where(spt => ActiveTracesFile.TraceInfos.FindByWavelength(spt.SelectedWavelength).Visible).ToList();

                    SetActiveWavelength(listOfSPT[0].SelectedWavelength, ref tatea);
                    LaunchTraceEvent(tatea);
                    return;
                }
            }
            NextWavelength();
        }
        
        /// <summary>
        /// Cycles through visible traces with wrap-around: with A, B and C visible, B active gives
        /// C and C gives A. A hidden current trace gives the first visible one; with no trace at
        /// the active wavelength, the one after the first visible is chosen.
        /// </summary>
        public void NextWavelength()
        {
            if (ActiveTracesFile != null && ActiveTracesFile.OtdrData != null &&
                ActiveTracesFile.OtdrData.SinglePulseTraces != null &&
                ActiveTracesFile.OtdrData.SinglePulseTraces.Count > 0)
            {
                List<SinglePulseTrace> listOfSPT = new List<SinglePulseTrace>();

                listOfSPT =
                        ActiveTracesFile.OtdrData.SinglePulseTraces.Where(
                            spt => ActiveTracesFile.TraceInfos.FindByWavelength(spt.SelectedWavelength).Visible).ToList();


                // Matches by selected wavelength, so a trace whose selected wavelength differs
                // from the active one is not found.
                SinglePulseTrace singlePulseTrace =
                    ActiveTracesFile.OtdrData.SinglePulseTraces.FindBySelectedWavelength(activeWavelength);
                if (singlePulseTrace == null)
                    singlePulseTrace = listOfSPT[0];

                // The modulo wraps the last visible trace back to the first.
                double wavelengthToSet = listOfSPT[(listOfSPT.IndexOf(singlePulseTrace) + 1) % listOfSPT.Count].
                    SelectedWavelength;

                ActiveWavelength = wavelengthToSet;

            }
        }

        /// <summary>
        /// Moves to the next file with wrap-around, turns zoom-on-event off and makes the new file
        /// main unless it is the reference.
        /// </summary>
        private void NextFile(ref TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs)
        {
            if (tracesFiles.Count < 2)
                return;


            SoftwareContextZoomOnEvent = 0;

            // With the active file at the last position, the modulo selects the first file.
            SetActiveTracesFile(ref traceAndTraceInfoEventArgs, tracesFiles[(tracesFiles.IndexOf(this.ActiveTracesFile) + 1) % tracesFiles.Count]);

            // The reference file can become active but never main through this path.
            if (!Equals(ReferenceTracesFile, ActiveTracesFile))
            {
                SetActiveMainTracesFile(ref traceAndTraceInfoEventArgs, ActiveTracesFile);
            }
        }

        /// <summary>
        /// Moves to the previous visible wavelength; from the first visible wavelength it moves to
        /// the previous file and selects that file's last visible wavelength.
        /// </summary>
        public void PreviousWavelengthFile()
        {

            if (tracesFiles.Count > 1 && ActiveTracesFile != null)
            {
                SinglePulseTrace currentSingleTrace =
                    ActiveTracesFile.OtdrData.SinglePulseTraces.FindBySelectedWavelength(
                        activeWavelength);
                
                List<SinglePulseTrace> listOfSPT =
                        ActiveTracesFile.OtdrData.SinglePulseTraces.Where(
                            spt => ActiveTracesFile.TraceInfos.FindByWavelength(spt.SelectedWavelength).Visible).ToList();

                // Only the first visible position triggers a file change; a current trace that is
                // not visible falls through to the plain wavelength step.
                if (listOfSPT.IndexOf(currentSingleTrace) == 0)
                {
                    TraceAndTraceInfoEventArgs tatea = new TraceAndTraceInfoEventArgs();
                    PreviousFile(ref tatea);

                    listOfSPT = ActiveTracesFile.OtdrData.SinglePulseTraces.Where(spt => ActiveTracesFile.TraceInfos.FindByWavelength(spt.SelectedWavelength).Visible).ToList(); 

                    SetActiveWavelength(listOfSPT[listOfSPT.Count - 1].SelectedWavelength, ref tatea);
                    LaunchTraceEvent(tatea);
                    return;
                }
            }
            PreviousWavelength();
        }
        
        /// <summary>
        /// Steps back with wrap-around using (index + count - 1) % count: index 0 of 3 gives 2, and
        /// a missing current trace (index -1) gives (-1+3-1)%3 = 1. It does nothing when the file
        /// shows no wavelength.
        /// </summary>
        public void PreviousWavelength()
        {
            if (ActiveTracesFile !=null && ActiveTracesFile.WavelengthVisible>0)
            {
                List<SinglePulseTrace> listOfSPT =
                       ActiveTracesFile.OtdrData.SinglePulseTraces.Where(
                            spt => ActiveTracesFile.TraceInfos.FindByWavelength(spt.SelectedWavelength).Visible).ToList();

                SinglePulseTrace currentSingleTrace =
                    ActiveTracesFile.OtdrData.SinglePulseTraces.FindBySelectedWavelength(
                        activeWavelength);

                // Adding count before the modulo keeps the index non-negative.
                double wavelengthToSet =
                    listOfSPT[
                        (listOfSPT.IndexOf(currentSingleTrace) + listOfSPT.Count - 1)%listOfSPT.Count].
                        SelectedWavelength;

                ActiveWavelength = wavelengthToSet;
            }
        }
        
        /// <summary>
        /// Moves to the previous file with wrap-around, turns zoom-on-event off and makes it main
        /// unless it is the reference.
        /// </summary>
        private void PreviousFile(ref TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs)
        {
            if (tracesFiles.Count < 2)
                return;

            SoftwareContextZoomOnEvent = 0;

            // With the active file at position 0, (0 + count - 1) % count selects the last file.
            SetActiveTracesFile(ref traceAndTraceInfoEventArgs, tracesFiles[(tracesFiles.IndexOf(ActiveTracesFile) + tracesFiles.Count - 1) % tracesFiles.Count]);
            if (!Equals(ReferenceTracesFile, ActiveTracesFile))
            {
                SetActiveMainTracesFile(ref traceAndTraceInfoEventArgs, ActiveTracesFile);
            }
        }

        #endregion

        /// <summary>
        /// Places the cursors on an event with no offset.
        /// </summary>
        public void PlaceMarkersOnEvent(Event eventToPlaceMarkersOn)
        {
            PlaceMarkersOnEvent(eventToPlaceMarkersOn, 0);
        }

        /// <summary>
        /// Puts the four cursors on the event's positions plus the offset and applies the context
        /// with events; an event with no positions gives NaN cursors.
        /// </summary>
        private void PlaceMarkersOnEvent(Event eventToPlaceMarkersOn, double offset)
        {
            double markerSubPosition, markerAPosition, markerBPosition, markerSubBPosition;

            GetMarkersPositionForSpecificEvent(eventToPlaceMarkersOn, out markerSubPosition, out markerAPosition, out markerBPosition, out markerSubBPosition);

            SoftwareContext currentSoftwareContext = CurrentSoftwareContext;
            currentSoftwareContext.SubCursorA = (markerSubPosition + offset);
            currentSoftwareContext.CursorA = (markerAPosition + offset);
            currentSoftwareContext.CursorB = (markerBPosition + offset);
            currentSoftwareContext.SubCursorB = (markerSubBPosition + offset);
            CurrentSoftwareContext = currentSoftwareContext;
        }

        /// <summary>
        /// After an insert or modify on a single-pulse trace, moves the span start, end or both to
        /// the event unless its status says no launch or no receive is expected. It then raises
        /// TraceChanged and returns the event at the adjusted index in the trace's table, clamped
        /// to the table.
        /// </summary>
        private PhysicalEvent PostProcessModifiedEvent(SinglePulseTrace singlePulseTrace,
                                                       PhysicalEvent modifiedEvent,
                                                       EventAnalysis eventAnalysis,
                                                       Spans spanPosition)
        {
            // A copy is kept so markers can be put back on the event if span placement fails.
            PhysicalEvent clonedModifiedEvent = ((Event) modifiedEvent).Clone() as PhysicalEvent;
            PhysicalEvent spanStartEvent = singlePulseTrace.EventTable.SpanStartEvent;
            int initialSpanStartIndex = singlePulseTrace.EventTable.IndexOf(spanStartEvent);
            // The index is read from the shared engine's table before the spans move.
            int modifiedEventIndex = this.eventAnalysis.Trace.EventTable.IndexOf(modifiedEvent);
            bool moveSpans = true;

            try
            {
                switch (spanPosition)
                {
                    // A span start beyond the current span end is still attempted, but its failure
                    // is neither reported nor does it move the markers.
                    case Spans.Start:
                        if ((modifiedEvent.Status & EventStatus.NoLaunchExpected) != EventStatus.NoLaunchExpected)
                        {
                            // With moveSpans false, SetSpansFailed is not raised and the markers
                            // are not moved to the event when placement fails.
                            if (singlePulseTrace.EventTable.SpanEndEvent != null &&
                                ((Event) modifiedEvent).Position > singlePulseTrace.EventTable.SpanEndEvent.Position)
                                moveSpans = false;
                            SetTraceSpanStart(((Event) modifiedEvent).Position);
                        }
                        break;
                    // The span end moves only when the event does not carry NoReceiveExpected.
                    case Spans.End:
                        if ((modifiedEvent.Status & EventStatus.NoReceiveExpected) != EventStatus.NoReceiveExpected)
                        {
                            SetTraceSpanEnd(((Event) modifiedEvent).Position);
                        }
                        break;
                    // Both spans move to the same position when either flag is absent, with start
                    // and end placed on the event.
                    case Spans.Both:
                        if ((modifiedEvent.Status & EventStatus.NoLaunchExpected) != EventStatus.NoLaunchExpected
                            || (modifiedEvent.Status & EventStatus.NoReceiveExpected) !=
                            EventStatus.NoReceiveExpected)
                        {
                            SetTraceSpans(ActiveTracesFile, singlePulseTrace, ((Event) modifiedEvent).Position,
                                          ((Event) modifiedEvent).Position, false);
                        }
                        break;
                }
            }
            catch (SetSpansFailedException)
            {
                // A failure raises SetSpansFailed and puts the markers on the copy taken before
                // the spans moved.
                if (moveSpans)
                {
                    OnSetSpansFailed();
                    PlaceMarkersOnEvent(clonedModifiedEvent);
                }
            }

            // Reported as the unidirectional A view, like every single-pulse trace.
            LaunchTraceEvent(singlePulseTrace,
                             ActiveTracesFile.TraceInfos.FindByWavelength(singlePulseTrace.SelectedWavelength),
                             TraceDirectionMode.UnidirectionalA,
                             TraceAndTraceInfoArgs.LaunchEventActionEnum.Changed);

            // Cas problématique:
            // Lorsqu'un starteventspan est introduit dans le premier event soft
            // l'position de notre modifiedEvent est située avant le starteventspan a cause du Sort de eventAnalysis.
            // La cause étant que SpanStart et soft event ont la même position
            // La correction vise a remettre le bon index sur le modified event, et cela uniquement dans le cas
            // ou l'on essaie de détecter par PlaceMarkersOnEvent le bon event et on se voit mettre l'index a zero car
            // index < index du spanStart
            if (spanPosition == Spans.Start || spanPosition == Spans.Both)
            {
                if (initialSpanStartIndex > -1 && ((int)spanStartEvent.Status & (int)EventStatus.IsAutoGenerated) ==
                    (int)EventStatus.IsAutoGenerated && modifiedEventIndex > initialSpanStartIndex &&
                    !this.eventAnalysis.Trace.EventTable.Contains(spanStartEvent))
                {
                    modifiedEventIndex -= 2;
                }
            }

            // The index is clamped into the table: -1 becomes 0, and 15 on a 10-event table
            // becomes 9.
            if (modifiedEventIndex < 0)
            {
                modifiedEventIndex = 0;
            }
            else if (modifiedEventIndex >= singlePulseTrace.EventTable.Count)
            {
                modifiedEventIndex = singlePulseTrace.EventTable.Count - 1;
            }

            return singlePulseTrace.EventTable[modifiedEventIndex] as PhysicalEvent;
        }

        /// <summary>
        /// Records the current cursor positions against the active trace; a bidirectional active
        /// trace is passed as null.
        /// </summary>
        public void SaveCursorsSnapshot()
        {
            if (ActiveTracesFile != null)
            {
                SoftwareContext currentSoftwareContext = CurrentSoftwareContext;
                cursorsSnapshot =
                    new CursorsSnapshot(ActiveTracesFile.ActiveTrace as SinglePulseTrace,
                                        currentSoftwareContext.SubCursorA, currentSoftwareContext.CursorA,
                                        currentSoftwareContext.CursorB, currentSoftwareContext.SubCursorB);
            }
        }

        /// <summary>
        /// Restores the cursors without raising events.
        /// </summary>
        public void RevertCursorsSnapshot()
        {
            RevertCursorsSnapshot(false);
        }

        /// <summary>
        /// Reapplies the saved positions through SetCurrentSoftwareContext, which clamps them to
        /// the active trace; nothing happens if no snapshot was ever taken.
        /// </summary>
        public void RevertCursorsSnapshot(bool launchEvents)
        {
            if (cursorsSnapshot != null)
            {
                SoftwareContext currentSoftwareContext = CurrentSoftwareContext;
                currentSoftwareContext.SubCursorA = cursorsSnapshot.SubCursorAPosition;
                currentSoftwareContext.CursorA = cursorsSnapshot.CursorAPosition;
                currentSoftwareContext.CursorB = cursorsSnapshot.CursorBPosition;
                currentSoftwareContext.SubCursorB = cursorsSnapshot.SubCursorBPosition;
                SetCurrentSoftwareContext(currentSoftwareContext, false, launchEvents);
            }
        }

        /// <summary>
        /// Setting it changes where future acquisitions take fiber characteristics from; traces
        /// already acquired keep theirs.
        /// </summary>
        public LinkOlmConfiguration LinkOlmConfiguration
        {
            get { return linkOlmConfiguration; }
            set { linkOlmConfiguration = value; }
        }

        #endregion
    }
}
