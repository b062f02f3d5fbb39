/*
 * Separates real events from echoes, ghosts and cyclic reflections by simulating the signal of
 * very reflective events and comparing it with measured traces. IdentifyEchoWithReturn copies the
 * event table into a doped table and picks strong events from it. For each unflagged strong event
 * it simulates the events before it, and the matching passes read that simulation through the
 * traceGenerator field and flag the live multipulse table. Ghost checks and copying to
 * single-pulse traces follow the last strong event. The single-trace IdentifyEcho overload runs a
 * similar pass on strong-event indices from GetStrongEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Ce type désigne les échos dans un signal issu de plusieurs acquisitions à différentes largeurs d'impulsion
    /// </summary>
    public class MultiPulseEchoFinder
    {
        // Ce type contient tous les algorithmes permettant de faire la différence entre les événements réels dans le
        // signal et les échos. Les échos identifiés de façon sûre sont marqués avec un drapeau. Les réflexions
        // multiples sont toutefois la plus part du temps associées à un pic déjà identifié comme un événement (pas
        // toujours le bon). L'algorithme simule alors les événements réels très fortement réflectifs. Le signal qui
        // résulte de cette simulation peut alors être comparé aux acquisitions pour identifier les événements qui
        // correspondent aux réflexions simulées, et ces événements sont marqués comme échos.

        public const double eventPowerTolerancedB = 4.5;
        /// <summary>
        /// In IdentifyRbsEcho, an event without Echo can still pass the third cyclic-reflection
        /// test when its PeakReflectionToRbs is under this value.
        /// </summary>
        public const double rbsPowerTolerancedB = 1.5; // Tolérance de l'écart entre le ratio de la puissance de pics entre deux acquisitions et le ratio des rbs.
        public const double internalFiberLengthTolerance = 2.0; // Tolérance de l'écart de longueur de fibre entre la longueur calibré et la position d'un écho.

        #region Variables
        /// <summary>
        /// Simulator of the strong event being processed. It is replaced for each strong event and
        /// read by CheckReflectionMatching and IdentifyRbsEcho, so it must hold the current
        /// simulation before either runs. After a run it holds the last simulation built.
        /// </summary>
        TraceGenerator traceGenerator = null;
        AcquisitionDataCollection simulatedDataCollection = new AcquisitionDataCollection();
        /// <summary>
        /// Stays null until the first simulation is stored while
        /// storeIntermediateDataForDevelopmentTools is set; it then receives a Clone of each
        /// generator, in strong-event order.
        /// </summary>
        List<TraceGenerator> traceGenerators = null;
        bool storeIntermediateDataForDevelopmentTools;
        /// <summary>
        /// Strong events found by the latest IdentifyEchoWithReturn call; they are entries of the
        /// doped table, not of the analysis table.
        /// </summary>
        OlmPhysicalEventCollection strongEvents = null;
        /// <summary>
        /// An event whose CursorA exceeds this value stops the strong-event search in
        /// GetStrongEvents. While the value is NaN the comparison is false for every event, so no
        /// distance limit applies.
        /// </summary>
        double strongEventMaximumDistance = double.NaN;
        /// <summary>
        /// When set, replaces the shortest-pulse trace as the source of the simulation acquisition
        /// settings.
        /// </summary>
        SinglePulseTrace forcedSimulatorReferenceTraceForDevelopmentTools;
        /// <summary>
        /// Read without a null check in the multipulse IdentifyEcho when deciding whether a
        /// candidate looks like a single-pulse echo, so it must be assigned before strong events
        /// are processed; IdentifyRbsEcho tests it for null instead.
        /// </summary>
        OlmMeasurement olmMeasurement = null;
        #endregion

        #region Properties
        /// <summary>
        /// Mesure OLM associée à l'analyse.
        /// </summary>
        public OlmMeasurement OlmMeasurement { get { return olmMeasurement; } set { olmMeasurement = value; } }
        /// <summary>
        /// Simulation des enregistrements réalisée pour le traitements d'écho.
        /// </summary>
        public AcquisitionDataCollection SimulatedDataCollection { get { return simulatedDataCollection; } }
        /// <summary>
        /// Générateur de profil utilisé pour simuler le signal pour le traitement d'écho.
        /// </summary>
        public TraceGenerator Simulator { get { return traceGenerator; } }
        /// <summary>
        /// Table des événements très forts.
        /// </summary>
        public OlmPhysicalEventCollection StrongEvents { get { return strongEvents; } }
        /// <summary>
        /// Distance maximum des événements considérés pour la recherche des événements forts.
        /// </summary>
        public double StrongEventMaximumDistance { get { return strongEventMaximumDistance; } set { strongEventMaximumDistance = value; } }
        /// <summary>
        /// Indique s'il faut stocker les données pour permettre une analyse multipulse d'échos a posteriori.
        /// </summary>
        public bool StoreIntermediateDataForDevelopmentTools { set { storeIntermediateDataForDevelopmentTools = value; } }
        /// <summary>
        /// Trace de référence à utiliser pour l'étude des profils des simulations d'événements fortements réflectifs.
        /// </summary>
        public SinglePulseTrace ForcedSimulatorReferenceTraceForDevelopmentTools { set { forcedSimulatorReferenceTraceForDevelopmentTools = value; } }
        /// <summary>
        /// Collection des simulateurs qui ont permis d'identifier les échos.
        /// </summary>
        public List<TraceGenerator> TraceGenerators { get { return traceGenerators; } }
        #endregion

        #region Constructor
        /// <summary>
        /// No setup is done here; options are applied through the properties before IdentifyEcho or
        /// IdentifyEchoWithReturn is called.
        /// </summary>
        public MultiPulseEchoFinder()
        {
        }
        #endregion

        #region Methods
        #region Echo tagging methods
        // Cette section concerne tous les algorithmes permettant d'identifier les échos parmis les événements.

        bool IsStrongEventTaggedAsAnEcho(OlmPhysicalEvent olmStrongEvent, OlmPhysicalEventCollection olmEvents)
        {
            // Strong events belong to the doped table, whose entries are made from Clone calls, so
            // their status can lag behind the live table. An already-flagged strong event returns
            // true at once; otherwise its status is refreshed from the live table and the test is
            // repeated.
            if (IsTaggedAsAnEcho(olmStrongEvent.PhysicalEvent))
                return true;

            foreach (OlmPhysicalEvent olmEvent in olmEvents)
            {
                // Positions must be exactly equal. With no equal position, the strong event keeps
                // its own status and only the first equal entry is used.
                if (olmEvent.PhysicalEvent.Position == olmStrongEvent.PhysicalEvent.Position)
                {
                    olmStrongEvent.PhysicalEvent.Status = olmEvent.PhysicalEvent.Status;
                    break;
                }
            }

            return IsTaggedAsAnEcho(olmStrongEvent.PhysicalEvent);
        }

        /// <summary>
        /// Methode liée à la methode <see cref="IdentifyEcho"/> pour identifier si un événement est marqué comme écho.
        /// </summary>
        /// <remarks>Non obsolète</remarks>
        public static bool IsTaggedAsAnEcho(PhysicalEvent ev)
        {
            // An event counts as an echo when it carries Echo or Ghost. CyclicReflexion alone does
            // not make this return true, although ClearEchoStatus removes it too.
            return ((ev.Status & (EventStatus.Echo | EventStatus.Ghost)) != 0);
        }
        /// <summary>
        /// Methode liée à la methode <see cref="IdentifyEcho"/> pour identifier si un événement est marqué comme écho.
        /// </summary>
        /// <remarks>Non obsolète</remarks>
        public static bool IsTaggedAsAnEcho(SubEvent ev)
        {
            // Same Echo or Ghost test as the PhysicalEvent overload, applied to a sub-event
            // status.
            return ((ev.Status & (EventStatus.Echo | EventStatus.Ghost)) != 0);
        }

        /// <summary>
        /// Lets other classes of the assembly reset the flags of one multipulse event through its
        /// PhysicalEvent.
        /// </summary>
        internal static void ClearEchoStatus(OlmPhysicalEvent olmEvent)
        {
            ClearEchoStatus(olmEvent.PhysicalEvent);
        }

        static void ClearEchoStatus(PhysicalEvent physicalEvent)
        {
            // Echo, Ghost and CyclicReflexion are removed together, so the event leaves every echo
            // pass of this class untagged. The PreviousRbsIsEcho mark set by the RBS passes is
            // also reset on the event and on each sub-event that carries a
            // MultiPulseEventAttribute.
            physicalEvent.Status &= ~(EventStatus.Echo | EventStatus.Ghost | EventStatus.CyclicReflexion);

            MultiPulseEventAttribute eventAttribute = physicalEvent.Tag as MultiPulseEventAttribute;
            if (eventAttribute != null)
            {
                eventAttribute.PreviousRbsIsEcho = false;
            }

            // Sub-events are cleared too, since TagSinglePulseEchoes can flag a sub-event without
            // flagging its parent.
            foreach (SubEvent subEvent in physicalEvent.SubEvents)
            {
                subEvent.Status &= ~(EventStatus.Echo | EventStatus.Ghost | EventStatus.CyclicReflexion);
                eventAttribute = subEvent.Tag as MultiPulseEventAttribute;
                if (eventAttribute != null)
                {
                    eventAttribute.PreviousRbsIsEcho = false;
                }
            }
        }

        /// <summary>
        /// Clears every event of one trace; used by the public collection overload.
        /// </summary>
        static void ClearEchoStatus(SinglePulseTrace singlePulseTrace)
        {
            foreach (PhysicalEvent ev in singlePulseTrace.PhysicalEvents)
            {
                ClearEchoStatus(ev);
            }
        }

        /// <summary>
        /// Resets echo flags across all single-pulse traces, removing what
        /// MatchEchoesInSinglePulseTraces and the single-trace IdentifyEcho set.
        /// </summary>
        public static void ClearEchoStatus(SinglePulseTraceCollection singlePulseTraces)
        {
            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                ClearEchoStatus(singlePulseTrace);
            }
        }

        /// <summary>
        /// Same reset for a multipulse event table, removing the flags set by the multipulse
        /// passes.
        /// </summary>
        public static void ClearEchoStatus(OlmPhysicalEventCollection eventTable)
        {
            foreach (var olmEvent in eventTable)
            {
                ClearEchoStatus(olmEvent.PhysicalEvent);
            }
        }

        /// <summary>
        /// Returns a copy of the table with one Clone per event in the same order, so index i
        /// refers to the same event in both tables; IdentifyEchoWithReturn relies on this. When a
        /// run of events without a fitted previous RBS ends at a fitted next RBS, the last fitted
        /// event before the run takes the combined loss across it. Every later copy then has its
        /// reflectance raised by twice that loss. Every event needs a MultiPulseEventAttribute Tag,
        /// read without a null check.
        /// </summary>
        OlmPhysicalEventCollection BuildDopedEventTable(OlmPhysicalEventCollection olmEvents)
        {
            OlmPhysicalEventCollection dopedEventTable = new OlmPhysicalEventCollection();

            RbsAttribute precedingRbsAttribute = null;
            OlmPhysicalEvent firstEvent = null;
            OlmPhysicalEvent latestEventBeforeNextRbs = null;
            foreach (OlmPhysicalEvent olmEvent in olmEvents)
            {
                OlmPhysicalEvent olmEventForCopy = (OlmPhysicalEvent)olmEvent.Clone();
                dopedEventTable.Add(olmEventForCopy);
                MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                // A fitted previous RBS makes this event the candidate that will carry the loss of
                // any unfitted run that follows it.
                if (eventAttribute.PreviousRbs.Lsa != null)
                {
                    precedingRbsAttribute = eventAttribute.PreviousRbs;
                    if (eventAttribute.NextRbs.Lsa == null)
                    {
                        // With no fitted next RBS, its own loss is not measured here and is set to
                        // zero.
                        olmEventForCopy.PhysicalEvent.Loss = 0;
                        firstEvent = olmEventForCopy;
                    }
                    latestEventBeforeNextRbs = olmEventForCopy;
                }
                else
                {
                    // Events inside an unfitted run get no loss of their own; the run's total is
                    // moved onto latestEventBeforeNextRbs below.
                    olmEventForCopy.PhysicalEvent.Loss = 0;
                    if (firstEvent == null || (!double.IsNaN(olmEventForCopy.PhysicalEvent.Reflectance) && (double.IsNaN(firstEvent.PhysicalEvent.Reflectance) || olmEventForCopy.PhysicalEvent.Reflectance > firstEvent.PhysicalEvent.Reflectance)))
                        firstEvent = olmEventForCopy;
                    // The run ends here because the next RBS is fitted. The earlier fitted event
                    // is given the previous and next RBS of the whole run and loses its
                    // single-pulse next fit, and UpdateEventLoss then recomputes its loss across
                    // the run.
                    if (eventAttribute.NextRbs.Lsa != null && latestEventBeforeNextRbs != null)
                    {
                        RbsAttribute nextRbsAttribute = eventAttribute.NextRbs;

                        var eventAttributeForNextRbs = latestEventBeforeNextRbs.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        eventAttributeForNextRbs.PreviousRbs = precedingRbsAttribute;
                        eventAttributeForNextRbs.NextRbs = nextRbsAttribute;
                        eventAttributeForNextRbs.NextRbsSinglePulse.Lsa = null;

                        MultiPulseEventCharacterization.UpdateEventLoss(latestEventBeforeNextRbs, null);

                        double loss = latestEventBeforeNextRbs.PhysicalEvent.Loss;
                        if (!double.IsNaN(loss))
                        {
                            // Every copy after that event, run members included, has its
                            // reflectance raised by 2 × loss; saturated ones are first raised to
                            // at least -14.7 dB. Example: a loss of 1.5 dB turns -40 dB into -37
                            // dB, and turns a saturated -20 dB into -14.7 and then -11.7 dB. A NaN
                            // loss leaves the reflectances unchanged.
                            for (int i = dopedEventTable.IndexOf(latestEventBeforeNextRbs) + 1; i < dopedEventTable.Count; i++)
                            {
                                OlmPhysicalEvent chainedEvent = dopedEventTable[i];
                                if ((chainedEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated)
                                    chainedEvent.PhysicalEvent.Reflectance = Math.Max(chainedEvent.PhysicalEvent.Reflectance, -14.7);  // This is the tolerance given.
                                chainedEvent.PhysicalEvent.Reflectance = chainedEvent.PhysicalEvent.Reflectance + 2 * loss;
                            }
                        }

                    }
                }
            }

            return dopedEventTable;
        }

        /// <summary>
        /// Identifie les échos dans une analyse multipulses.
        /// </summary>
        /// <param name="singlePulseTraces">Collection de traces monopulses mesurées par l'OLM</param>
        /// <param name="multiPulseAnalysis">Analyse multipulses.</param>
        public void IdentifyEcho(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis)
        {
            // Runs the multipulse matching and drops the result, so a run skipped for too many
            // strong events is not visible to the caller.
            IdentifyEchoWithReturn(singlePulseTraces, multiPulseAnalysis);
        }

        /// <summary>
        /// Identifie les échos dans une analyse multipulses.
        /// </summary>
        /// <param name="singlePulseTraces">Collection de traces monopulses mesurées par l'OLM</param>
        /// <param name="multiPulseAnalysis">Analyse multipulses.</param>
        public bool IdentifyEchoWithReturn(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis)
        {
            // Begin and End of the performance counter are paired through finally, so early
            // returns and exceptions still close the measurement.
            OlmPerformanceCounterCategory.Current.MultiPulseIdentifyEchoBegin();
            try
            {
                OlmPhysicalEventCollection olmEvents = multiPulseAnalysis.MultiPulseEventTable;
                // The first trace gives the starting reference, the internal module reflection and
                // the fiber characteristics. The loop then keeps the lowest RMS noise and Fresnel
                // saturation, the widest range and the shortest pulse. Example: pulses of 100, 30
                // and 1000 ns make the 30 ns trace the reference for the simulation settings.
                SinglePulseTrace referenceTrace = singlePulseTraces[0];

                double internalModuleReflection = referenceTrace.AcquisitionDatas[0].InternalModuleReflection;
                PhysicalFiberCharacteristicsCollection physicalFiberCharacteristicsCollection = referenceTrace.PhysicalFiberCharacteristics;
                double fresnelSaturationLevel = referenceTrace.FresnelSaturationLevel;
                double rmsNoiseLevel = referenceTrace.RmsNoise;
                double rangeStart = referenceTrace.RangeStart;
                double rangeEnd = referenceTrace.RangeEnd;
                foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
                {
                    rmsNoiseLevel = Math.Min(rmsNoiseLevel, singlePulseTrace.RmsNoise);
                    fresnelSaturationLevel = Math.Min(fresnelSaturationLevel, singlePulseTrace.FresnelSaturationLevel);
                    rangeStart = Math.Min(rangeStart, singlePulseTrace.RangeStart);
                    rangeEnd = Math.Max(rangeEnd, singlePulseTrace.RangeEnd);
                    if (singlePulseTrace.Pulse < referenceTrace.Pulse)
                        referenceTrace = singlePulseTrace;
                }
                // A forced reference replaces only the trace used for acquisition settings; noise,
                // saturation and range keep the values merged from the measured traces.
                if (forcedSimulatorReferenceTraceForDevelopmentTools != null)
                    referenceTrace = forcedSimulatorReferenceTraceForDevelopmentTools;

                // Strong events are searched in the doped table, whose reflectances already
                // include the loss of unfitted runs, while echo flags are written to the live
                // table.
                OlmPhysicalEventCollection dopedEventTable = BuildDopedEventTable(olmEvents);

                strongEvents = GetStrongEvents(dopedEventTable, internalModuleReflection, rmsNoiseLevel, fresnelSaturationLevel);
                // With no strong event nothing can produce an echo, and the run counts as
                // successful.
                if (strongEvents.Count == 0)
                    return true;
                // Above these counts the method returns false without simulating: more than 30
                // strong events, more than 18 when the table has over 100 events, or more than 8
                // for PON last-mile or consolidation measurements. StrongEvents still holds the
                // list that was found.
                if (strongEvents.Count > 30 ||
                    (strongEvents.Count > 18 && olmEvents.Count > 100) ||
                    (OlmAnalysis.IsPonLastMileMeasurement(multiPulseAnalysis.OlmMeasurement) && strongEvents.Count > 8) ||
                    (OlmAnalysis.IsConsolidationMeasurement(multiPulseAnalysis.OlmMeasurement) && strongEvents.Count > 8))
                    return false;

                FiberInfo fiberInfo = new FiberInfo();
                fiberInfo.PhysicalFiberCharacteristics = physicalFiberCharacteristicsCollection;

                // The simulation uses a Clone of the reference trace's first acquisition. Range,
                // sampling and noise are then overridden so that the generated profile lines up
                // with the event cursors computed below.
                AcquisitionData acquisitionData = (AcquisitionData)referenceTrace.AcquisitionDatas[0].Clone();
                // The end of the simulated range comes from the last event of the multipulse
                // table: its CursorB plus twice the pulse width of its previous RBS. This distance
                // is converted to time of flight with the first fiber characteristic and capped at
                // the merged RangeEnd. The Tag cast throws if that event has no
                // MultiPulseEventAttribute.
                PhysicalEvent lastStrongEvent = multiPulseAnalysis.MultiPulseEventTable[olmEvents.Count - 1].PhysicalEvent;
                double bidirectionnalLastStrongEventCursorB = lastStrongEvent.CursorB + 2 * ((MultiPulseEventAttribute)lastStrongEvent.Tag).PreviousRbs.PulseWidth;
                acquisitionData.RangeStart = rangeStart;
                acquisitionData.RangeEnd = Math.Min(rangeEnd, physicalFiberCharacteristicsCollection[0].ConvertDistanceToTimeOfFlight(bidirectionnalLastStrongEventCursorB));
                acquisitionData.PulseSamplingDelay = 0;
                acquisitionData.NumberOfAddedSamplesDecimation = 1;
                // The phase count is half the base clock period divided by the calibrated pulse
                // width, rounded up, with a minimum of 1. Example: a 20 ns clock and a 5 ns pulse
                // give ceil(2) = 2 phases, while a 4 ns clock gives max(1, ceil(0.4)) = 1.
                acquisitionData.NumberOfPhases = Math.Max(1, (int)Math.Ceiling(acquisitionData.BaseClockPeriod / 2 / acquisitionData.CalibratedPulseWidth));
                acquisitionData.SpeckleNoiseFor10nsPulse = 0;
                // The merged RMS noise in dB is put on the linear scale with 10^(dB/5) and divided
                // by the normalization factor, the same conversion used for levels elsewhere in
                // this class. Example: 10 dB gives 100 / NormalizationFactor.
                acquisitionData.UnfilteredRawDataRmsNoise = Math.Pow(10, rmsNoiseLevel / 5) / acquisitionData.NormalizationFactor;

                // Set events positions in the simulated trace as if it was generated by TraceGenerator.
                foreach (OlmPhysicalEvent olmEvent in multiPulseAnalysis.MultiPulseEventTable)
                {
                    // The cursor indices of the live events are overwritten with sample indices on
                    // the simulation grid: time of flight divided by DeltaT, rounded.
                    // IdentifyRbsEcho later counts the samples between SubCursorAIndex and
                    // CursorAIndex, so these indices must be on the same grid as the simulated
                    // acquisition.
                    double timeOfFlight = physicalFiberCharacteristicsCollection[0].ConvertDistanceToTimeOfFlight(olmEvent.PhysicalEvent.CursorA);
                    olmEvent.PhysicalEvent.CursorAIndex = (int)Math.Round(timeOfFlight / acquisitionData.DeltaT);
                    timeOfFlight = physicalFiberCharacteristicsCollection[0].ConvertDistanceToTimeOfFlight(olmEvent.PhysicalEvent.CursorB);
                    olmEvent.PhysicalEvent.CursorBIndex = (int)Math.Round(timeOfFlight / acquisitionData.DeltaT);
                    timeOfFlight = physicalFiberCharacteristicsCollection[0].ConvertDistanceToTimeOfFlight(olmEvent.PhysicalEvent.SubCursorA);
                    olmEvent.PhysicalEvent.SubCursorAIndex = (int)Math.Round(timeOfFlight / acquisitionData.DeltaT);
                    timeOfFlight = physicalFiberCharacteristicsCollection[0].ConvertDistanceToTimeOfFlight(olmEvent.PhysicalEvent.SubCursorB);
                    olmEvent.PhysicalEvent.SubCursorBIndex = (int)Math.Round(timeOfFlight / acquisitionData.DeltaT);
                }

                // Each strong event is simulated on its own from the events before it. The passes
                // for one strong event see the flags set by the passes for earlier ones, and the
                // refreshed status can exclude a strong event that those passes already flagged.
                foreach (OlmPhysicalEvent strongEvent in strongEvents)
                {
                    if (IsStrongEventTaggedAsAnEcho(strongEvent, multiPulseAnalysis.MultiPulseEventTable) == false)
                    {
                        // Events enter the simulation only from the first one flagged
                        // HasLaunchLevelProblem onward, because the flag stays set once found.
                        // With no such event up to the strong event, the simulated list is empty.
                        // Events flagged as echoes in either table are left out, and index i is
                        // used in both tables because the doped table has the same order and
                        // count.
                        bool cuttingEventFound = false;
                        PhysicalEventCollection dopedPhysicalEvents = new PhysicalEventCollection();
                        for (int i = 0; i <= dopedEventTable.IndexOf(strongEvent); i++)
                        {
                            OlmPhysicalEvent olmEvent = dopedEventTable[i];
                            cuttingEventFound |= (olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
                            if (cuttingEventFound && !IsTaggedAsAnEcho(olmEvent.PhysicalEvent) && !IsTaggedAsAnEcho(multiPulseAnalysis.MultiPulseEventTable[i].PhysicalEvent))
                            {
                                PhysicalEvent physicalEvent = (PhysicalEvent)olmEvent.PhysicalEvent.Clone();
                                // Outside MPO measurements, saturated events are simulated with a
                                // reflectance of at least -12 dB; the change is made on a Clone of
                                // the doped event.
                                if ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated && !multiPulseAnalysis.OlmMeasurement.IsMPO)
                                    physicalEvent.Reflectance = Math.Max(physicalEvent.Reflectance, -12);
                                dopedPhysicalEvents.Add(physicalEvent);

                            }
                        }

                        // The same FiberInfo and acquisition data are shared by all generators of
                        // this call; only the event list is replaced.
                        fiberInfo.PhysicalEvents = dopedPhysicalEvents;

                        // The generator is stored in the field before GenerateProfile, so the
                        // matching calls below work on this simulation.
                        traceGenerator = new TraceGenerator();
                        traceGenerator.FiberInfo = fiberInfo;
                        traceGenerator.AcquisitionData = acquisitionData;
                        traceGenerator.ModuleInfo = new ModuleInfo();
                        traceGenerator.ModuleInfo.InternalReflectances = singlePulseTraces[0].InternalModuleReflectances;
                        traceGenerator.GenerateProfile();
                        if (storeIntermediateDataForDevelopmentTools)
                        {
                            if (traceGenerators == null)
                                traceGenerators = new List<TraceGenerator>();
                            // Each stored entry is a Clone of the generator, kept in strong-event
                            // order.
                            traceGenerators.Add((TraceGenerator)traceGenerator.Clone());
                        }

                        // Order matters here. IdentifyEcho sets Echo from simulated peaks, and
                        // IdentifyRbsEcho then uses those Echo flags in its tests and adds
                        // CyclicReflexion. CheckEventAndEchoOverlapping can then remove Echo from
                        // weak events that show a real loss.
                        IdentifyEcho(multiPulseAnalysis.MultiPulseEventTable, strongEvent);
                        IdentifyRbsEcho(multiPulseAnalysis.MultiPulseEventTable, strongEvent, traceGenerator.AcquisitionData);
                        CheckEventAndEchoOverlapping(multiPulseAnalysis.MultiPulseEventTable, strongEvent);
                    }
                }
                // Ghost tagging and copying to single-pulse traces run once, after all strong
                // events, and they also run when every strong event was already flagged.
                CheckFalseDetectionInRBSEcho(multiPulseAnalysis);
                MatchEchoesInSinglePulseTraces(singlePulseTraces, multiPulseAnalysis);
                return true;
            }
            finally
            {
                OlmPerformanceCounterCategory.Current.MultiPulseIdentifyEchoEnd();
            }
        }

        /// <summary>
        /// Tests events at or below -22 dB reflectance (or NaN, since the comparison is then false)
        /// that carry Echo, have both RBS fitted and have a known LossError. Echo is removed when
        /// the loss exceeds max(2, 4 × LossError) and neither neighbouring RBS is an echo or in
        /// noise. Example: a LossError of 0.8 gives 3.2 dB, so an event with a 3.5 dB loss is kept
        /// as real.
        /// </summary>
        private void CheckEventAndEchoOverlapping(OlmPhysicalEventCollection olmEvents, OlmPhysicalEvent strongEvent)
        {
            foreach (var olmEvent in olmEvents)
            {
                // Events above -22 dB are skipped, so only less reflective events are checked.
                if (olmEvent.PhysicalEvent.Reflectance > -22)
                    continue;
                if ((olmEvent.PhysicalEvent.Status & EventStatus.Echo) == EventStatus.Echo)
                {
                    double tolerance = 2.0;
                    MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (eventAttribute != null && eventAttribute.PreviousRbs.Lsa != null && eventAttribute.NextRbs.Lsa != null && !double.IsNaN(eventAttribute.LossError))
                    {
                        // This ignores the case for first mile strong events where the RBS before the real event is too short (overlapping effect)
                        if ((strongEvent.PhysicalEvent.Status & EventStatus.Saturated) != EventStatus.Saturated || !eventAttribute.PreviousRbs.Lsa.UseMeanLevel || !(eventAttribute.PreviousRbs.Lsa.RmsError > 0.5))
                        {
                            // Not reached when the strong event is saturated and the previous RBS
                            // uses its mean level with an RmsError above 0.5; there the Echo flag
                            // is kept whatever the loss.
                            tolerance = Math.Max(tolerance, 4 * eventAttribute.LossError);
                            if (olmEvent.PhysicalEvent.Loss > tolerance)
                                if (!eventAttribute.PreviousRbs.IsEcho && !eventAttribute.PreviousRbs.IsInNoise && !eventAttribute.NextRbs.IsInNoise && !eventAttribute.NextRbs.IsEcho)
                                    olmEvent.PhysicalEvent.Status &= ~EventStatus.Echo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the final table keeping, as reference, the most reflective event seen so far
        /// without Echo or Ghost. When that reference is above -20 dB and the current event's
        /// estimated curve level is more than 5 dB below it, the events from here are scanned. If
        /// echo-like events dominate that scan, a clearing zone opens and lasts up to the first
        /// event that left the expected level.
        /// </summary>
        private static void CheckFalseDetectionInRBSEcho(MultiPulseAnalysis multiPulseAnalysis)
        {
            OlmPhysicalEventCollection olmEvents = multiPulseAnalysis.MultiPulseEventTable;
            if (olmEvents.Count == 0)
                return;
            double tolerance = 2.0;

            OlmPhysicalEvent strongEvent = olmEvents[0];
            bool clearExtraEchoEvents = false;
            double maxExtraEchoEventsPosition = 0;
            foreach (var olmEvent in olmEvents)
            {
                PhysicalEvent physicalEvent = olmEvent.PhysicalEvent;
                MultiPulseEventAttribute eventAttribute = physicalEvent.Tag as MultiPulseEventAttribute;
                OlmPhysicalEvent nextEvent = null;
                if (olmEvents.IndexOf(olmEvent) < olmEvents.Count - 1)
                {
                    nextEvent = olmEvents[olmEvents.IndexOf(olmEvent) + 1];
                }
                if ((physicalEvent.Status & (EventStatus.Echo | EventStatus.Ghost)) == EventStatus.None && physicalEvent.Reflectance > strongEvent.PhysicalEvent.Reflectance)
                    strongEvent = olmEvent;
                if (clearExtraEchoEvents && physicalEvent.CursorA > maxExtraEchoEventsPosition)
                    clearExtraEchoEvents = false;
                if (olmEvent != strongEvent && !clearExtraEchoEvents && strongEvent.PhysicalEvent.Reflectance > -20 && eventAttribute.EstimatedCurveLevel < strongEvent.PhysicalEvent.CurveLevel - 5)
                {
                    int statusCount = 0;
                    int eventCount = 0;
                    double maxPositionToChech = double.MaxValue;
                    // The scan follows events while their curve level stays within 3 dB of the
                    // estimated level minus 0.0002 per unit of CursorA distance. The first
                    // departure ends the scan and bounds the clearing zone, which is
                    // double.MaxValue if there is none. The last event of the table is never
                    // scanned, so a zone cannot open at the last event.
                    for (int index = olmEvents.IndexOf(olmEvent); index < olmEvents.Count - 1; index++)
                    {
                        eventCount++;
                        PhysicalEvent ev = olmEvents[index].PhysicalEvent;
                        double distance = (ev.CursorA - physicalEvent.CursorA);
                        if (Math.Abs(ev.CurveLevel - (eventAttribute.EstimatedCurveLevel - 0.0002 * distance)) > 3)
                        {
                            maxPositionToChech = ev.CursorA;
                            break;
                        }
                        if ((ev.Status & (EventStatus.Echo | EventStatus.Ghost | EventStatus.CyclicReflexion)) != EventStatus.None)
                        {
                            statusCount++;
                        }
                    }
                    // A zone opens when more than half of at least two scanned events, or all of
                    // at least one, carry Echo, Ghost or CyclicReflexion. Example: 2 of 3 opens it
                    // because 2 > 1, while 1 of 2 does not because 1 > 1 fails and not all are
                    // flagged.
                    if ((eventCount > 1 && statusCount > (eventCount / 2)) || (eventCount > 0 && statusCount == eventCount))
                    {
                        clearExtraEchoEvents = true;
                        maxExtraEchoEventsPosition = maxPositionToChech;
                    }
                }
                bool isEcho = ((physicalEvent.Status & EventStatus.CyclicReflexion) == EventStatus.CyclicReflexion);
                bool isNextEventEcho = (nextEvent != null && (nextEvent.PhysicalEvent.Status & EventStatus.CyclicReflexion) == EventStatus.CyclicReflexion);
                // Besides events in the zone, an event flagged CyclicReflexion, or one with
                // sub-events followed by a CyclicReflexion event, is tested. Ghost is added when
                // the peak power is not 2 dB above the estimated curve level (or is NaN) and the
                // absolute loss is under 2 dB (or NaN). Example: an estimated level of 20, a peak
                // of 21.5 and a loss of 0.3 give Ghost.
                if (clearExtraEchoEvents || isEcho || (isNextEventEcho && physicalEvent.SubEvents.Count > 0))
                {
                    if (eventAttribute.PeakPower < eventAttribute.EstimatedCurveLevel + tolerance || double.IsNaN(eventAttribute.PeakPower))
                    {
                        if (Math.Abs(physicalEvent.Loss) < 2 || double.IsNaN(physicalEvent.Loss))
                            physicalEvent.Status |= EventStatus.Ghost;
                    }
                }
            }
        }

        /// <summary>
        /// Copies each echo-like flag of the multipulse table to the nearest event or sub-event of
        /// every single-pulse trace. The CursorA of the events just before and after are passed so
        /// that a single-pulse peak lying closer to a neighbouring multipulse event is not tagged.
        /// They are NaN for the first and last events, and a NaN comparison does not block the
        /// match.
        /// </summary>
        private static void MatchEchoesInSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysis multiPulseAnalysis)
        {
            double previousPosition = double.NaN;
            double nextPosition = double.NaN;
            foreach (OlmPhysicalEvent olmEvent in multiPulseAnalysis.MultiPulseEventTable)
            {
                nextPosition = double.NaN;
                int index = multiPulseAnalysis.MultiPulseEventTable.IndexOf(olmEvent);
                if (index < multiPulseAnalysis.MultiPulseEventTable.Count - 1)
                    nextPosition = multiPulseAnalysis.MultiPulseEventTable[index + 1].PhysicalEvent.CursorA;
                // The exact combination of Echo, Ghost and CyclicReflexion found is copied, not a
                // single flag.
                EventStatus echoStatus = olmEvent.PhysicalEvent.Status & (EventStatus.Echo | EventStatus.Ghost | EventStatus.CyclicReflexion);
                if (echoStatus != EventStatus.None)
                {
                    TagSinglePulseEchoes(singlePulseTraces, olmEvent.PhysicalEvent.CursorA, olmEvent.PositionTolerance, previousPosition, nextPosition, echoStatus);
                }
                previousPosition = olmEvent.PhysicalEvent.CursorA;
            }
        }

        /// <summary>
        /// For each trace, the match window is the multipulse event tolerance plus the trace's own
        /// position tolerance.
        /// </summary>
        private static void TagSinglePulseEchoes(SinglePulseTraceCollection singlePulseTraces, double echoPosition, double echoPositionTolerance, double previousPosition, double nextPosition, EventStatus echoStatus)
        {
            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                double eventPositionTolerance = EventAnalysis.ComputeEventPositionTolerance(singlePulseTrace);
                double minDistance = double.MaxValue;
                double bestMatchingEventPosition = 0;
                PhysicalEvent bestMatchingEvent = null;
                SubEvent bestMatchingSubEvent = null;
                // The search stops at the first event farther than the best so far, which relies
                // on events being ordered by CursorA. Sub-events are compared against the same
                // running minimum, so a sub-event replaces its parent only when it is at least as
                // close, and a closer later event resets the sub-event choice.
                foreach (PhysicalEvent ev in singlePulseTrace.PhysicalEvents)
                {
                    double distance = Math.Abs(echoPosition - ev.CursorA);
                    if (!(distance <= minDistance))
                        break;

                    minDistance = distance;
                    bestMatchingEventPosition = ev.CursorA;
                    bestMatchingEvent = ev;
                    bestMatchingSubEvent = null;
                    foreach (SubEvent subEvent in ev.SubEvents)
                    {
                        distance = Math.Abs(echoPosition - subEvent.Position);
                        if (!(distance <= minDistance))
                            break;
                        minDistance = distance;
                        bestMatchingEventPosition = subEvent.Position;
                        bestMatchingSubEvent = subEvent;
                    }
                }

                // When the closest peak lies outside the window, nothing is tagged in this trace.
                if (minDistance <= echoPositionTolerance + eventPositionTolerance)
                {
                    bool isSignificantPeak = true;
                    // The match is rejected when a neighbouring multipulse event is closer to it
                    // than the echo position is. Example: an echo at 1000, a match at 1004
                    // (distance 4) and a next event at 1006 (distance 2) leave the trace
                    // untouched.
                    if (Math.Abs(previousPosition - bestMatchingEventPosition) < minDistance)
                        isSignificantPeak = false;
                    if (Math.Abs(nextPosition - bestMatchingEventPosition) < minDistance)
                        isSignificantPeak = false;
                    if (isSignificantPeak)
                    {
                        // A matched sub-event gets the flags. Its parent gets them only when all
                        // of its sub-events now carry an echo-like flag, counted from the first
                        // until one without a flag is met.
                        if (bestMatchingSubEvent != null)
                        {
                            bestMatchingSubEvent.Status |= echoStatus;
                            int subEventIndex = 0;
                            foreach (SubEvent subEvent in bestMatchingEvent.SubEvents)
                            {
                                if ((subEvent.Status & (EventStatus.Echo | EventStatus.Ghost | EventStatus.CyclicReflexion)) == EventStatus.None)
                                    break;
                                subEventIndex++;
                            }
                            if (subEventIndex > 0 && subEventIndex == bestMatchingEvent.SubEvents.Count)
                                bestMatchingEvent.Status |= echoStatus;
                        }
                        else
                            bestMatchingEvent.Status |= echoStatus;
                    }
                }
            }
        }

        /// <summary>
        /// Obtient la tolérance de matching entre des événements forts, extrêmement réflectifs, connus à partir des
        /// événements forts et d'autres événements détectés.
        /// </summary>
        /// <param name="strongEvent">Evénement fort, extrêmement réflectif.</param>
        /// <param name="olmEvent">Evénement de l'analyse multipulses avec lequel les positions sont
        /// comparées</param>
        /// <remarks>La position d'un coup en OLM est une position ou on considère la perte acquise (atténuation+perte
        /// directe). On ne parle pas de position réelle, de la position du bord de l épic de Fresnell, interaction
        /// entre les couches ou même la position du coeur. Cela signifie que soit la différence d'atténuation entre la
        /// simulation et l'acquisiton peuvent introduire un doute dans la position.
        /// 
        /// Le fait de venir d'une réexion forte pourrait ajouter un peu d'erreur produite par la résonnance ou la
        /// saturation de l'acquisition.</remarks>
        public static double GetMatchingTolerance(OlmPhysicalEvent strongEvent, OlmPhysicalEvent olmEvent)
        {
            // harmonicDistance is 1 when the strong event's CursorA is 100 or less, otherwise
            // round(position / strong position) + 1 capped at 5. The tolerance is strong tolerance
            // × harmonic + event tolerance + 2 × harmonic, and the result is at least 0.5% of the
            // position. Example: a strong event at 1000 with tolerance 2 and an event at 2000 with
            // tolerance 1.5 give harmonic 3 and 6 + 1.5 + 6 = 13.5, above the floor of 10.
            double position = olmEvent.PhysicalEvent.CursorA;
            int harmonicDistance = 1;
            if (strongEvent.PhysicalEvent.CursorA > 100)
                harmonicDistance = Math.Min(5, (int)Math.Round(position / strongEvent.PhysicalEvent.CursorA) + 1);

            double positionTolerance = strongEvent.PositionTolerance * harmonicDistance + 
                                       olmEvent.PositionTolerance + 
                                       harmonicDistance * 2;

            MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (eventAttribute != null && eventAttribute.DetectionTrace != null)
            {
                // A weak peak gets extra margin when the detection trace maximum between CursorA
                // and CursorB stays under the trace RMS noise + 10. The margin is 10% of the pulse
                // width, or 50% beyond the second harmonic. The step is skipped when the attribute
                // or its detection trace is absent.
                double maxOfTrace = GetMax(eventAttribute.DetectionTrace, position, olmEvent.PhysicalEvent.CursorB);
                if (maxOfTrace < eventAttribute.DetectionTrace.RmsNoise + 10.0)
                {
                    double additionnalPositionTolerance = eventAttribute.DetectionTrace.PulseWidth * 0.1;
                    if (harmonicDistance > 2)
                        additionnalPositionTolerance = eventAttribute.DetectionTrace.PulseWidth * 0.5;
                    positionTolerance += additionnalPositionTolerance;
                }
            }

            return Math.Max(position * 0.005, positionTolerance);
        }

        static double GetMax(SinglePulseTrace trace, double start, double end)
        {
            // Both positions are converted to sample indices and clamped into the samples array
            // before DspTools.Max, so cursors beyond the trace read its first or last sample.
            int startIndex = Math.Min(Math.Max(0, trace.ConvertPositionToSampleIndex(start)), trace.Samples.Length - 1);
            int endIndex = Math.Min(Math.Max(0, trace.ConvertPositionToSampleIndex(end)), trace.Samples.Length - 1);
            return DspTools.Max(trace.Samples, startIndex, endIndex);
        }

        /// <summary>
        /// Indique si un RBS donné pourrait être affecté par la présence de modes multiples dans les données.
        /// </summary>
        /// <param name="attribute">Attributs d'un événement.</param>
        /// <returns>Vrai s'il est possible que le RBS lié à l'événement donné en paramètre soit affecté par la présence
        /// de modes multiples dans les données. Faux sinon.</returns>
        bool IsMultiMode(MultiPulseEventAttribute attribute)
        {
            // A null attribute, or a missing trace or fiber characteristics, counts as not
            // multimode.
            if (attribute == null)
                return false;

            return (attribute.PreviousRbs.Trace != null &&
                    attribute.PreviousRbs.Trace.FirstPhysicalFiberCharacteristics != null &&
                    attribute.PreviousRbs.Trace.FirstPhysicalFiberCharacteristics.IsMultiMode);
        }

        /// <summary>
        /// Identifie les échos en simulant les réflexions premières extrêmement fortes.
        /// </summary>
        /// <param name="olmEvents">Données OLM traitées par le procédé générique.</param>
        /// <param name="strongEvent">Evénement correspondant aux réflexions extrêmement fortes</param>
        void IdentifyEcho(OlmPhysicalEventCollection olmEvents, OlmPhysicalEvent strongEvent)
        {
            // Tags Echo on events matched by peaks of the current simulation. An event is a
            // candidate when it is a reflexion or multimode, its peak is more than min(2,
            // EstimatedLoss) above its curve level, it is marked as a possible echo, or the strong
            // event is saturated. A flat previous RBS fit with unknown slope error and a small or
            // unknown loss also makes it a candidate. reflectionIndexCount is one cursor into the
            // simulated reflections, shared by all events of this call.
            if (olmEvents.Count == 0)
                return;

            int reflectionIndexCount = 0;
            bool strongEventIsSaturated = (strongEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated;
            double nextEventPosition = double.MaxValue;

            foreach (OlmPhysicalEvent olmEvent in olmEvents)
            {
                PhysicalEvent physicalEvent = olmEvent.PhysicalEvent;
                MultiPulseEventAttribute eventAttribute = physicalEvent.Tag as MultiPulseEventAttribute;

                if (physicalEvent.Type == EventType.Reflexion || IsMultiMode(eventAttribute) ||
                    eventAttribute.PeakPower - physicalEvent.CurveLevel > DspTools.Min(2.0, eventAttribute.EstimatedLoss) ||
                    eventAttribute.ConsiderAsPossibleEcho ||
                    strongEventIsSaturated ||
                    (eventAttribute.PreviousRbs.Lsa != null && eventAttribute.PreviousRbs.Lsa.Slope == 0 && double.IsNaN(eventAttribute.PreviousRbs.Lsa.SlopeError) &&
                    (double.IsNaN(eventAttribute.EstimatedLoss) || eventAttribute.EstimatedLoss < 0.5)))
                {
                    // Candidates whose window reaches back to the strong event are skipped while
                    // each is closer to it than any earlier one. With events ordered by position,
                    // this skips everything up to the strong event itself at distance 0, and a
                    // later candidate inside that window goes on to the echo test.
                    if ((physicalEvent.CursorA - olmEvent.PositionTolerance) <= (strongEvent.PhysicalEvent.CursorA + strongEvent.PositionTolerance))
                    {
                        double distance = Math.Abs(strongEvent.PhysicalEvent.CursorA - physicalEvent.CursorA);
                        if (nextEventPosition > distance)
                        {
                            nextEventPosition = distance;
                            // Skipped candidates move on to the next event without
                            // CheckDuplicatedEcho.
                            continue;
                        }
                    }
                    if ((physicalEvent.Status & EventStatus.Echo) != EventStatus.Echo)
                    {
                        // We can't confidently distinguish a strong event from a false peak when length is less than 15m.
                        // a strong reflection can sometimes be interpreted as an event very close to the begining of the trace.
                        if (olmEvent.PhysicalEvent.CursorA < 15 || (olmEvent.PhysicalEvent.CursorA < 30 && !double.IsNaN(olmEvent.PhysicalEvent.CurveLevel) && eventAttribute.EstimatedLoss > 13))
                            continue;

                        double matchingTolerance = MultiPulseEchoFinder.GetMatchingTolerance(strongEvent, olmEvent);
                        double nextPhysicalEventPosition = double.NaN;
                        OlmPhysicalEvent nextOlmEvent = null;
                        // The next event is passed along so that simulated reflections closer to
                        // it are not credited to this one.
                        if (olmEvents.IndexOf(olmEvent) < olmEvents.Count - 1)
                        {
                            nextPhysicalEventPosition = olmEvents[olmEvents.IndexOf(olmEvent) + 1].PhysicalEvent.CursorA;
                            nextOlmEvent = olmEvents[olmEvents.IndexOf(olmEvent) + 1];
                        }
                        bool looksLikeSinglePulseEcho = false;
                        if (olmMeasurement.EndOfFiberIsOtdrModule)
                        {
                            // We need to detect which strong events may correspond to a single pulse echoed.
                            // Indicators for this:
                            // - strong event reflectance above -45 dB
                            // - significant peak power difference between the strong event and the suspected event
                            // - suspected event position close to 2x the strong event position, within tolerances

                            MultiPulseEventAttribute strongEventEventAttribute = strongEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                            // Example: a strong event at 500 with tolerance 2 and a candidate at
                            // 1001 with tolerance 3 give 1004 > 996 and 998 < 1004, so the
                            // candidate sits near twice the strong distance. The peak test adds
                            // 5·log10 of the pulse width ratio to the strong peak, for example +5
                            // dB for 1000 ns against 100 ns. The result must exceed the candidate
                            // peak by more than 20.
                            if (strongEvent.PhysicalEvent.Reflectance > -45 && 
                                ((strongEventEventAttribute.PeakPower + 5 * Math.Log10(strongEventEventAttribute.PeakPulseWidth / eventAttribute.PeakPulseWidth) > eventAttribute.PeakPower + 20) && 
                                 (physicalEvent.Position + olmEvent.PositionTolerance) > ((strongEvent.PhysicalEvent.Position - strongEvent.PositionTolerance) * 2) &&
                                 (physicalEvent.Position - olmEvent.PositionTolerance) < ((strongEvent.PhysicalEvent.Position + strongEvent.PositionTolerance) * 2)))
                                        looksLikeSinglePulseEcho = true;
                        }
                        // For a likely single-pulse echo, CheckReflectionMatching accepts the
                        // first simulated echo reflection in range without its level tests.
                        bool echoPeakMatch = CheckReflectionMatching(olmEvent, matchingTolerance, ref reflectionIndexCount, looksLikeSinglePulseEcho, nextOlmEvent);
                        if (echoPeakMatch)
                        {
                            physicalEvent.Status |= EventStatus.Echo;
                        }
                    }
                }
                // Runs for every event not skipped above, candidate or not, and can extend Echo to
                // or from a neighbouring event.
                CheckDuplicatedEcho(olmEvent, olmEvents, strongEvent);
            }
        }

        /// <summary>
        /// Flags CyclicReflexion where the measured backscatter before an event is no higher than
        /// the simulated backscatter at that place. For each event past the strong event, the
        /// simulated RBS is read about four pulse widths before it. It is compared in linear units
        /// with the measured level from the fitted previous RBS or, without a fit, from the last
        /// event that had one.
        /// </summary>
        void IdentifyRbsEcho(OlmPhysicalEventCollection olmEvents, OlmPhysicalEvent multiPulseStrongEvent, AcquisitionData acquisitionData)
        {
            if (olmEvents.Count == 0)
                return;
            // IdentifyEchoWithReturn passes the generator's own acquisition data, so the profile
            // is not readjusted on that path; any other acquisition makes it readjust for the new
            // pulse.
            AcquisitionData localAcquisitionData = traceGenerator.AcquisitionData;
            if (acquisitionData != localAcquisitionData)
                traceGenerator.ReadjustProfileForNewPulse(acquisitionData);
            PhysicalFiberCharacteristics physicalFiberCharacteristics = traceGenerator.FiberInfo.PhysicalFiberCharacteristics[0];
            // width is half the nominal pulse in samples, at least 1. ratioPerdB = 10^0.3 - 1 ≈
            // 0.995, so the margin lets the measured level reach about twice the simulated RBS
            // before the event counts as real.
            int width = Math.Max(1, (int)Math.Floor(acquisitionData.NominalPulseWidth / acquisitionData.DeltaT / 2));

            double ratioPerdB = Math.Pow(10, 0.3) - 1;

            bool extendedFiberIsPresent = false;
            if (OlmMeasurement != null)
                extendedFiberIsPresent = (OlmMeasurement.ExpectedLinkElements.Count > 0);

            OlmPhysicalEvent previousLastSimulatorSignalEvent = null;
            foreach (OlmPhysicalEvent olmEvent in olmEvents)
            {
                PhysicalEvent physicalEvent = olmEvent.PhysicalEvent;
                MultiPulseEventAttribute eventAttribute = physicalEvent.Tag as MultiPulseEventAttribute;
                if ((physicalEvent.Status & EventStatus.Echo) != EventStatus.Echo &&
                    olmEvent.PhysicalEvent.CursorA < 15 && // We can't confidently distinguish a strong event from a false peak when length is less than 15m.
                    (physicalEvent.Type == EventType.Reflexion || eventAttribute.PeakPower - physicalEvent.CurveLevel > 2 || eventAttribute.PeakSnr > 6))
                    continue;
                // Events whose window reaches back to the strong event are not examined.
                if (olmEvent.PhysicalEvent.CursorA - olmEvent.PositionTolerance <= (multiPulseStrongEvent.PhysicalEvent.CursorA + multiPulseStrongEvent.PositionTolerance))
                    continue;
                // Example: a strong tolerance of 3 and an event tolerance of 2 give max(3, 4) + 2
                // = 6. currentPosition is the time of flight 6 before CursorA, less one sample,
                // and events starting beyond the simulated range are skipped.
                double matchingTolerance = DspTools.Max(multiPulseStrongEvent.PositionTolerance, 2 * olmEvent.PositionTolerance) + 2;
                double threshold = 3 * acquisitionData.UnfilteredRawDataRmsNoise;
                double currentPosition = physicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(physicalEvent.CursorA - matchingTolerance) - acquisitionData.DeltaT;
                if (currentPosition > acquisitionData.RangeEnd)
                    continue;

                // minPosition keeps the search after the previous event's CursorB plus tolerance,
                // but no later than one sample before this event, and it is 0 for the first event.
                // The RBS is read at least four nominal pulse widths (or one sample) before
                // currentPosition, but not before minPosition. Events whose point falls at or
                // before RangeStart are skipped.
                double minPosition = 0;
                int eventIndex = olmEvents.IndexOf(olmEvent);
                if (eventIndex > 0)
                {
                    PhysicalEvent previousPhysicalEvent = olmEvents[eventIndex - 1].PhysicalEvent;
                    minPosition = Math.Min(physicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(previousPhysicalEvent.CursorB + olmEvent.PositionTolerance) + acquisitionData.DeltaT,
                                           physicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(physicalEvent.CursorA) - acquisitionData.DeltaT);
                }
                double biDirectionalLinkPosition = Math.Max(currentPosition - Math.Max(acquisitionData.DeltaT, 4 * acquisitionData.NominalPulseWidth), minPosition);
                if (biDirectionalLinkPosition <= acquisitionData.RangeStart)
                    continue;

                int sampleIndex = Math.Max(0, localAcquisitionData.ConvertTraceTimeToSampleIndex(biDirectionalLinkPosition));
                double biDirectionalRbs = traceGenerator.LinkDetection.Reflectance.GetRbsAtAcquisitionIndex(sampleIndex);
                // Measured dB levels are put on the simulation's linear scale, 10^(dB/5) divided
                // by the normalization factor, so they compare directly with
                // GetRbsAtAcquisitionIndex.
                double rmsNoiseLevel = Math.Pow(10, eventAttribute.PreviousRbs.NoiseLevel / 5) / localAcquisitionData.NormalizationFactor;
                double currentPeakLevel = Math.Pow(10, physicalEvent.CurveLevel / 5) / localAcquisitionData.NormalizationFactor;
                double currentCurveLevel = olmEvent.PhysicalEvent.CurveLevel;
                // With a fitted previous RBS, every sample between minPosition and currentPosition
                // is tried. The pair of fitted measured level and simulated RBS with the smallest
                // difference replaces the starting pair.
                if (eventAttribute.PreviousRbs.Lsa != null)
                {
                    int startSampleIndex = Math.Max(0, localAcquisitionData.ConvertTraceTimeToSampleIndex(minPosition));
                    int endSampleIndex = Math.Max(0, localAcquisitionData.ConvertTraceTimeToSampleIndex(currentPosition));
                    double previousDif = Math.Abs(currentPeakLevel - biDirectionalRbs);
                    for (int sampleIndexForTrace = startSampleIndex; sampleIndexForTrace < endSampleIndex; sampleIndexForTrace++)
                    {
                        double time = physicalFiberCharacteristics.ConvertTimeOfFlightToDistance(localAcquisitionData.ConvertSampleIndexToTraceTime(sampleIndexForTrace));
                        double rbs = traceGenerator.LinkDetection.Reflectance.GetRbsAtAcquisitionIndex(sampleIndexForTrace);
                        double calculatePeakLevel = Math.Pow(10, eventAttribute.PreviousRbs.Lsa.ValueFit(time) / 5) / localAcquisitionData.NormalizationFactor;
                        if (Math.Abs(calculatePeakLevel - rbs) < previousDif)
                        {
                            previousDif = Math.Abs(calculatePeakLevel - rbs);
                            currentPeakLevel = calculatePeakLevel;
                            biDirectionalRbs = rbs;
                        }
                    }
                }
                else if (previousLastSimulatorSignalEvent != null)
                {
                    // Without a fitted RBS, the backscattering level is taken from the previous event.
                    currentPeakLevel = Math.Pow(10, previousLastSimulatorSignalEvent.PhysicalEvent.CurveLevel / 5) / localAcquisitionData.NormalizationFactor;
                    MultiPulseEventAttribute previousEventAttribute = previousLastSimulatorSignalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    rmsNoiseLevel = Math.Pow(10, previousEventAttribute.PreviousRbs.NoiseLevel / 5) / localAcquisitionData.NormalizationFactor;
                    currentCurveLevel = previousLastSimulatorSignalEvent.PhysicalEvent.CurveLevel;                 
                }
                // Soustraction of noise to avoid consider noise as signal. Noise was ignored when calculated but not when backscattering was simulated for this event, 
                // giving a greater value than event in nominal case.
                currentPeakLevel = Math.Max(rmsNoiseLevel, currentPeakLevel - rmsNoiseLevel);
                bool ignoreRealPeak = false;
                // An event with no fitted previous RBS inherits CyclicReflexion from the last
                // event that had one.
                if (eventAttribute.PreviousRbs == null || eventAttribute.PreviousRbs.Lsa == null)
                {
                    if (previousLastSimulatorSignalEvent != null && (previousLastSimulatorSignalEvent.PhysicalEvent.Status & EventStatus.CyclicReflexion) == EventStatus.CyclicReflexion)
                    {
                        physicalEvent.Status |= EventStatus.CyclicReflexion;
                        eventAttribute.PreviousRbsIsEcho = true;
                    }
                }
                // The threshold shrinks with the square root of the sample count between
                // SubCursorAIndex and CursorAIndex (at least 1); those indices were set on the
                // simulation grid by IdentifyEchoWithReturn. Example: 4 samples halve 3 × raw
                // noise to 1.5 × raw noise. Both the simulated RBS and the measured level must
                // exceed the threshold.
                int numberOfPossibleSaturatedSamples = Math.Max(1, physicalEvent.CursorAIndex - physicalEvent.SubCursorAIndex);
                threshold = 3 * acquisitionData.UnfilteredRawDataRmsNoise / Math.Sqrt(numberOfPossibleSaturatedSamples);
                if ((biDirectionalRbs > threshold && currentPeakLevel > threshold) || ignoreRealPeak)
                {
                    double noise6 = 6 * acquisitionData.UnfilteredRawDataRmsNoise / Math.Sqrt(2 * width);
                    double noise = Math.Max(noise6, biDirectionalRbs * ratioPerdB);
                    // Any of three tests flags CyclicReflexion. The first passes when the level is
                    // under RBS plus margin. The second needs Echo, a level under 45 × noise and a
                    // strong curve level over 10 dB higher. The third needs a level under RBS plus
                    // 10 margins and 75 × noise, a strong event over 15 dB higher with reflectance
                    // above -35 dB, and Echo or a low peak-to-RBS. The last two need no expected
                    // link elements.
                    if (currentPeakLevel < (biDirectionalRbs + noise) || 
                        (currentPeakLevel < 45 * rmsNoiseLevel && multiPulseStrongEvent.PhysicalEvent.CurveLevel - currentCurveLevel > 10 && (physicalEvent.Status & EventStatus.Echo) == EventStatus.Echo && !extendedFiberIsPresent)||
                        (currentPeakLevel < biDirectionalRbs + 10 * noise && currentPeakLevel < 75 * rmsNoiseLevel && multiPulseStrongEvent.PhysicalEvent.CurveLevel - currentCurveLevel > 15 && multiPulseStrongEvent.PhysicalEvent.Reflectance > -35 && !extendedFiberIsPresent && ((physicalEvent.Status & EventStatus.Echo) == EventStatus.Echo || olmEvent.PhysicalEvent.PeakReflectionToRbs < rbsPowerTolerancedB)))
                    {
                        physicalEvent.Status |= EventStatus.CyclicReflexion;
                        eventAttribute.PreviousRbsIsEcho = true;
                        int eventCursorAIndex = olmEvents.IndexOf(olmEvent);
                        if (eventCursorAIndex > 0)
                        {
                            MultiPulseEventAttribute previousEventAttribute = olmEvents[eventCursorAIndex - 1].PhysicalEvent.Tag as MultiPulseEventAttribute;
                            if (previousEventAttribute != null)
                                previousEventAttribute.NextRbsIsEcho = true;
                            // Without a fit, the measured level came from an earlier event. The
                            // flag is therefore spread backwards over earlier events past the
                            // strong event whose curve level is NaN or less than 2 dB above the
                            // current one, and each one gets its RBS echo marks.
                            if (eventAttribute.PreviousRbs.Lsa == null && previousLastSimulatorSignalEvent != null)
                            {
                                var actualEvent = olmEvents[eventCursorAIndex - 1];
                                double actualCurveLevel = actualEvent.PhysicalEvent.CurveLevel;
                                while (eventCursorAIndex > 0 && actualEvent.PhysicalEvent.CursorA > multiPulseStrongEvent.PhysicalEvent.CursorA && 
                                       (double.IsNaN(actualCurveLevel) || actualCurveLevel < currentCurveLevel + 2)) // This stands for low event and especially when CurveLevel was set by an unpredictable RBS.
                                {                                    
                                    actualEvent.PhysicalEvent.Status |= EventStatus.CyclicReflexion;                                        
                                    MultiPulseEventAttribute actualEventAttribute = actualEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                    actualEventAttribute.PreviousRbsIsEcho = true;
                                    MultiPulseEventAttribute previousEvenetAttribute = olmEvents[eventCursorAIndex - 1].PhysicalEvent.Tag as MultiPulseEventAttribute;
                                    if (previousEvenetAttribute != null)
                                        previousEvenetAttribute.NextRbsIsEcho = true;
                                    eventCursorAIndex--;
                                    actualEvent = olmEvents[eventCursorAIndex];
                                    actualCurveLevel = actualEvent.PhysicalEvent.CurveLevel;
                                }
                            }
                        }
                    }
                 }
                    
                if ((physicalEvent.Status & EventStatus.CyclicReflexion) == EventStatus.CyclicReflexion)
                {
                    int eventIndexTest = olmEvents.IndexOf(olmEvent);

                    // Le but est de ne pas avoir un événement très fort suivi d'un événement fort, ou d'un echo.
                    // Comme l'événement lui même est marqué comme écho, l'écho ne devrait pas être forcé. Pour ne pas
                    // le forcer, on marque l'événement d'après comme écho.
                    // Cela évite surtout d'avoir l'écho d'un localheader marqué comme événement.
                    if (eventIndexTest >= 2)
                    {
                        PhysicalEvent previousPhysicalEvent = olmEvents[eventIndexTest - 1].PhysicalEvent;
                        if ((previousPhysicalEvent.Status & EventStatus.CyclicReflexion) == EventStatus.CyclicReflexion)
                        {
                            if (previousPhysicalEvent.Type == EventType.EndOfFiber || previousPhysicalEvent.Type == EventType.Event)
                                previousPhysicalEvent.Status |= EventStatus.Echo;
                        }                        
                    }
                    // The event itself gets Echo when it is an end of fiber or a plain event, or a
                    // reflexion whose peak is under 2 dB above its curve level with an SNR under
                    // 10.
                    if (physicalEvent.Type == EventType.EndOfFiber || physicalEvent.Type == EventType.Event || (physicalEvent.Type == EventType.Reflexion && eventAttribute.PeakPower -
                        physicalEvent.CurveLevel < 2 && eventAttribute.PeakSnr < 10))
                        physicalEvent.Status |= EventStatus.Echo; 
                }
                // Assigns event identification to store proper information for next event.
                if (eventAttribute.PreviousRbs != null && eventAttribute.PreviousRbs.Lsa != null)
                    previousLastSimulatorSignalEvent = olmEvent;
            }
        }

        /// <summary>
        /// Looks among the simulated reflections around the event for those flagged Echo, and
        /// compares their summed peak level with the measured peak. reflectionIndex is a cursor
        /// shared with the caller: it is moved back to the first reflection inside the window and
        /// left on the last reflection examined. Nothing matches when the event lies beyond the
        /// simulated range.
        /// </summary>
        bool CheckReflectionMatching(OlmPhysicalEvent olmEvent, double matchingTolerance, ref int reflectionIndex, bool strongEventUnderEstimated, OlmPhysicalEvent nextEvent)
        {
            double position = olmEvent.PhysicalEvent.CursorA;
            double olmPositionTolerance = olmEvent.PositionTolerance;
            double nextPosition = double.NaN;
            if (nextEvent != null)
                nextPosition = nextEvent.PhysicalEvent.CursorA;

            PhysicalEventCollection reflections = traceGenerator.Reflections;

            PhysicalFiberCharacteristics physicalFiberCharacteristics = traceGenerator.FiberInfo.PhysicalFiberCharacteristics[0];
            AcquisitionData acquisitionData = traceGenerator.AcquisitionData;
            double ratioPerdB = Math.Pow(10, 0.9) - 1;
            double traceTime = physicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(position - olmPositionTolerance);

            MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (traceTime <= acquisitionData.RangeEnd)
            {
                // The measured peak is rescaled to the simulation: 10^(PeakPower/5), times the
                // ratio of the detection pulse to the simulated pulse, divided by the
                // normalization factor. valley is the part of that peak above the backscatter.
                double linearPeakLevel = Math.Pow(10, eventAttribute.PeakPower / 5);
                double threshold = 3 * acquisitionData.UnfilteredRawDataRmsNoise;
                double eventScale = eventAttribute.PeakTrace.Pulse / acquisitionData.CalibratedPulseWidth / acquisitionData.NormalizationFactor;
                double peak = linearPeakLevel * eventScale;
                double valley = peak;
                double currentCurveLevel = olmEvent.PhysicalEvent.CurveLevel;
                if (!double.IsNaN(currentCurveLevel) && currentCurveLevel < eventAttribute.PeakPower)
                {
                    // Peak level is calculated from a linear value wich is result from non-linear subtraction of two powers.
                    valley = (linearPeakLevel - Math.Pow(10, currentCurveLevel / 5)) * eventScale;
                }
                else
                {
                    // there si no CurveLevel available (e.g., because of cut trace) cou could not be better than the single pulse before
                    valley = linearPeakLevel / 2 * eventScale;
                }
                double noise3 = 3 * acquisitionData.UnfilteredRawDataRmsNoise;
                // ratioPerdB = 10^0.9 - 1 ≈ 6.94, so the simulated echo sum must exceed about a
                // seventh of the valley and at least 3 × raw noise. A NaN valley falls back to 3 ×
                // raw noise. Example: a valley of 700 gives a threshold of about 101.
                double reflectionThreshold = Math.Max(noise3, valley / ratioPerdB);
                if (double.IsNaN(reflectionThreshold))
                    reflectionThreshold = noise3;

                while (reflectionIndex > 0 && reflections[reflectionIndex - 1].CursorA > (position - matchingTolerance))
                    reflectionIndex--;

                while (reflectionIndex < reflections.Count && (reflections[reflectionIndex].CursorA < (position + matchingTolerance) &&
                       !ReflexionIsCloserToNextEvent(reflections[reflectionIndex].CursorA, position, nextPosition, matchingTolerance)))
                {
                    // Only simulated reflections flagged Echo inside the tolerance count. One
                    // lying at most two samples after a reflection without Echo is passed over.
                    if ((reflections[reflectionIndex].Status & EventStatus.Echo) == EventStatus.Echo && Math.Abs(reflections[reflectionIndex].CursorA - position) < matchingTolerance)
                    {
                        if (((reflectionIndex > 0) && ((reflections[reflectionIndex - 1].Status & EventStatus.Echo) != EventStatus.Echo)) &&
                           ((reflections[reflectionIndex].CursorAIndex - reflections[reflectionIndex - 1].CursorAIndex) <= 2))
                        {
                            reflectionIndex++;
                            continue;
                        }

                        // Echo peak levels are summed from here up to the event position plus its
                        // peak pulse width and tolerance, stopping early at a reflection closer to
                        // the next event. The cursor then steps back onto the last reflection
                        // read.
                        double sum = 0;
                        int count=0;
                        do
                        {
                            if ((reflections[reflectionIndex].Status & EventStatus.Echo) == EventStatus.Echo)
                            {
                                sum += reflections[reflectionIndex].PeakLevel;
                                count++;
                            }
                            reflectionIndex++;
                        }
                        while (reflectionIndex < reflections.Count && (reflections[reflectionIndex].CursorA < (position + eventAttribute.PeakPulseWidth + matchingTolerance) &&
                               !ReflexionIsCloserToNextEvent(reflections[reflectionIndex].CursorA, position, nextPosition, matchingTolerance)));
                        reflectionIndex--;

                        // A match needs the measured peak above 3 × raw noise (or NaN) together
                        // with either a sum above the threshold or a weak peak (SNR under 8, pulse
                        // above 0.000001, no curve level). A likely single-pulse echo matches
                        // directly, and otherwise the scan goes on in the window.
                        if (strongEventUnderEstimated || ((peak > threshold || double.IsNaN(peak)) && (sum > reflectionThreshold || (eventAttribute.PeakSnr < 8 && eventAttribute.PeakTrace.Pulse > 0.000001 && double.IsNaN(currentCurveLevel)))))
                            return true;
                    }
                    reflectionIndex++;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the reflection is nearer the next event than this one and within tolerance of
        /// it. A NaN next position, as for the last event, makes this false.
        /// </summary>
        bool ReflexionIsCloserToNextEvent(double reflPosition, double eventPosition, double nextEventPosition, double matchingTolerance)
        {
            double distanceFromEvent = Math.Abs(eventPosition - reflPosition);
            double distanceFromNextEvent = Math.Abs(nextEventPosition - reflPosition);

            return (distanceFromEvent > distanceFromNextEvent && distanceFromNextEvent <= matchingTolerance && !double.IsNaN(distanceFromNextEvent));
        }

        /// <summary>
        /// Identifies the echo in a single pulse trace ie. for one acquisition.
        /// </summary>
        /// <param name="singlePulseTrace">Trace of a single pulse a trace.</param>
        public void IdentifyEcho(SinglePulseTrace singlePulseTrace, AcquisitionData acquisitionData, PhysicalEventCollection physicalEvents)
        {
            if (physicalEvents.Count == 0)
                return;

            OlmPerformanceCounterCategory.Current.MultiPulseIdentifyEchoBegin();
            try
            {
                // Saturated events of the trace lose their reflectance (NaN). For events also in
                // the collection, GetStrongEvent then counts them as strong and the simulation
                // substitutes -14 dB.
                ClearSaturatedReflectances(singlePulseTrace);

                PhysicalEvent firstEvent = physicalEvents[0];
                // A missing first loss is evaluated on the trace and copied from its first
                // EventTable entry, which the cast requires to be a PhysicalEvent.
                if (double.IsNaN(firstEvent.Loss))
                {
                    TraceGenerator.EvaluateFirstEventLoss(singlePulseTrace);
                    firstEvent.Loss = ((PhysicalEvent)singlePulseTrace.EventTable[0]).Loss;
                }

                var strongEvents = GetStrongEvent(singlePulseTrace, acquisitionData, physicalEvents);
                if (strongEvents.Count == 0)
                    return;

                FiberInfo fiberInfo = new FiberInfo();
                fiberInfo.PhysicalFiberCharacteristics = singlePulseTrace.PhysicalFiberCharacteristics;


                // One Clone of the acquisition data serves every generator of this call.
                AcquisitionData localAcquisitionData = (AcquisitionData)acquisitionData.Clone();

                for (int i = 0; i < strongEvents.Count; i++)
                {
                    // Checked for each strong event because earlier iterations can flag later
                    // events as Echo.
                    if (IsTaggedAsAnEcho(physicalEvents[strongEvents[i]]) == false)
                    {
                        // Build a continuous power event to correctly match signal
                        PhysicalEventCollection preceedingEvents = new PhysicalEventCollection();
                        for (int j = 0; j <= strongEvents[i]; j++)
                        {
                            PhysicalEvent physicalEvent = physicalEvents[j];
                            if (!IsTaggedAsAnEcho(physicalEvent))
                            {
                                // Saturated events with a NaN reflectance are set to -14 dB on the
                                // collection's own event, so the value remains after this call.
                                if ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated && double.IsNaN(physicalEvent.Reflectance))
                                    physicalEvent.Reflectance = -14;
                                preceedingEvents.Add(physicalEvent);
                            }
                        }


                        // From the second strong event on, events flagged CyclicReflexion,
                        // including those flagged by earlier iterations, have their curve level
                        // lowered before simulating. The search first finds the first event at or
                        // after the strong one without that flag, stopping before the last event.
                        if (i > 0)
                        {
                            // Force, if reflexions are alone, to adjust Fresnel level to rms noise level.
                            int index = strongEvents[i];
                            bool foundNonEchoEvent = false;
                            int nonEchoEventIndex = -1;
                            while (index < physicalEvents.Count - 1 && !foundNonEchoEvent)
                            {
                                foundNonEchoEvent = (physicalEvents[index].Status & EventStatus.CyclicReflexion) != EventStatus.CyclicReflexion;
                                if (foundNonEchoEvent)
                                    nonEchoEventIndex = index;
                                index++;
                            }

                            // Walking back to index 0, each CyclicReflexion event is compared with
                            // a line fitted on the nearest later non-echo event's samples from
                            // SubCursorAIndex to CursorAIndex, evaluated at its own CursorAIndex.
                            // Without such an event (index 0 or none found), the trace RMS noise
                            // is used. A lower value corrects the event and adds the drop to the
                            // previous event's loss from index 2 on, and each non-echo event met
                            // becomes the new fit source.
                            index = strongEvents[i];
                            while (index >= 0)
                            {
                                PhysicalEvent actualEvent = physicalEvents[index];
                                if ((actualEvent.Status & EventStatus.CyclicReflexion) == EventStatus.CyclicReflexion)
                                {
                                    double correctedCurveLevel = 0;
                                    if (nonEchoEventIndex > 0)
                                    {
                                        Lsa lsa = new Lsa();
                                        PhysicalEvent nonEchoEvent = physicalEvents[nonEchoEventIndex];
                                        lsa.Fit(nonEchoEvent.SubCursorAIndex, nonEchoEvent.CursorAIndex, singlePulseTrace.Samples);
                                        correctedCurveLevel = lsa.ValueFit(actualEvent.CursorAIndex);
                                    }
                                    else
                                        correctedCurveLevel = singlePulseTrace.RmsNoise;
                                    if (correctedCurveLevel < actualEvent.CurveLevel)
                                    {
                                        CorrectCurveLevelAndReflectanceValue(actualEvent, correctedCurveLevel, singlePulseTrace);

                                        if (index > 1)
                                        {
                                            PhysicalEvent previousEvent = physicalEvents[index - 1];
                                            CorrectLossValue(previousEvent, correctedCurveLevel);                                            
                                        }
                                    }
                                }
                                else
                                    nonEchoEventIndex = index;
                                index--;
                            }
                        }

                        fiberInfo.PhysicalEvents = preceedingEvents;
                        TraceGenerator localTraceGenerator = new TraceGenerator();
                        // Storing the local generator in the field keeps the Simulator property on
                        // the latest simulation. No ModuleInfo is set on this path.
                        this.traceGenerator = localTraceGenerator;
                        localTraceGenerator.FiberInfo = fiberInfo;
                        localTraceGenerator.AcquisitionData = localAcquisitionData;
                        localTraceGenerator.GenerateProfile();
                        PhysicalEventCollection reflections = localTraceGenerator.Reflections;
                        AcquisitionData simulatedAcquisitionData = localTraceGenerator.AcquisitionData;

                        // Simulated reflections are compared to the measured events within two pulse lengths.
                        double pulseLength = fiberInfo.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(acquisitionData.CalibratedPulseWidth);
                        double matchingDistance = 2 * pulseLength;
                        double peakToleranceDb = 1;
                        double rbsToleranceDb = 0.5;
                        // Tolerances are turned into linear ratios: 10^(1/5) - 1 ≈ 0.585 for peaks
                        // and 10^(0.5/5) - 1 ≈ 0.259 for the RBS. width is half the nominal pulse
                        // in samples, at least 1.
                        double peakRatio = Math.Pow(10, peakToleranceDb / 5) - 1;
                        double rbsRatio = Math.Pow(10, rbsToleranceDb / 5) - 1;
                        int width = Math.Max(1, (int)Math.Floor(acquisitionData.NominalPulseWidth / acquisitionData.DeltaT / 2));
                        int reflectionIndex = 0;
                        bool strongEventIsSaturated = (physicalEvents[strongEvents[i]].Status & EventStatus.Saturated) == EventStatus.Saturated;
                        // Only events after the strong event are tested. The reflection cursor is
                        // not reset between events, so each simulated reflection is visited once
                        // per strong event.
                        for (int eventIndex = strongEvents[i] + 1; eventIndex < physicalEvents.Count; eventIndex++)
                        {
                            PhysicalEvent currentEvent = physicalEvents[eventIndex];
                            double threshold = 3 * acquisitionData.UnfilteredRawDataRmsNoise;
                            // The measured peak is the maximum of the summed samples over 2 ×
                            // width samples from the event's CursorA. Its trace index is converted
                            // through the trace sampling period into the acquisition's sample
                            // index.
                            int startIndex = acquisitionData.ConvertTraceTimeToSampleIndex(currentEvent.CursorAIndex * singlePulseTrace.SamplingPeriod);
                            int endIndex = startIndex + 2 * width;
                            double measuredPeak = DspTools.Max(acquisitionData.SummedSamples, startIndex, endIndex);
                            double noise3 = 3 * acquisitionData.UnfilteredRawDataRmsNoise;
                            double peakTolerance = Math.Max(noise3, measuredPeak * peakRatio);
                            bool strongEventIsInNoise = physicalEvents[strongEvents[i]].CurveLevel < singlePulseTrace.RmsNoise;
                            for (; reflectionIndex < reflections.Count && reflections[reflectionIndex].CursorA < currentEvent.CursorA + matchingDistance; reflectionIndex++)
                            {
                                if (Math.Abs(reflections[reflectionIndex].CursorA - currentEvent.CursorA) < matchingDistance)
                                {
                                    // A simulated reflection within two pulse lengths flags Echo
                                    // when the strong event is under the trace noise or saturated.
                                    // It also flags Echo when the measured peak is over 3 × raw
                                    // noise and within tolerance of the simulated sample width
                                    // samples after the reflection. Example: a measured peak of
                                    // 1000 gives a 585 tolerance, so a simulated 600 matches.
                                    if (strongEventIsInNoise || strongEventIsSaturated ||
                                        (measuredPeak > threshold && Math.Abs(measuredPeak - simulatedAcquisitionData.SummedSamples[reflections[reflectionIndex].CursorAIndex + width]) < peakTolerance))
                                    {
                                        currentEvent.Status |= EventStatus.Echo;
                                    }
                                }
                            }

                            // The measured level is compared to the simulated backscattering just before the event.
                            startIndex = Math.Max(0, acquisitionData.ConvertTraceTimeToSampleIndex(currentEvent.CursorAIndex * singlePulseTrace.SamplingPeriod) - 3 * width);
                            endIndex = startIndex + 2 * width;
                            double simulatedRbs = DspTools.Mean(simulatedAcquisitionData.SummedSamples, startIndex, endIndex);
                            double currentLevel = Math.Pow(10, currentEvent.CurveLevel / 5) / acquisitionData.NormalizationFactor;
                            // There is no minimum count here. Equal indices make the threshold
                            // infinite and a negative count makes it NaN, and in both cases the
                            // event cannot be flagged by this test.
                            int numberOfPossibleSaturatedSamples = currentEvent.CursorAIndex - currentEvent.SubCursorAIndex;
                            threshold = 3 * acquisitionData.UnfilteredRawDataRmsNoise / Math.Sqrt(numberOfPossibleSaturatedSamples);
                            if (simulatedRbs > threshold && currentLevel > threshold)
                            {
                                double noise6 = 6 * acquisitionData.UnfilteredRawDataRmsNoise / Math.Sqrt(endIndex - startIndex);
                                double noise = Math.Max(noise6, simulatedRbs * rbsRatio);
                                // CyclicReflexion is set when the measured level stays less than
                                // max(6 × raw noise / sqrt(2 × width), 25.9% of the simulated RBS)
                                // above the RBS. The RBS echo marks go on this event and the one
                                // before, and from index 3 a flagged previous end-of-fiber or
                                // plain event also gets Echo.
                                if (currentLevel < simulatedRbs + noise)
                                {
                                    currentEvent.Status |= EventStatus.CyclicReflexion;
                                    MultiPulseEventAttribute eventAttribute = currentEvent.Tag as MultiPulseEventAttribute;
                                    if (eventAttribute != null)
                                        eventAttribute.PreviousRbsIsEcho = true;
                                    if (eventIndex > 0)
                                    {
                                        eventAttribute = physicalEvents[eventIndex - 1].Tag as MultiPulseEventAttribute;
                                        if (eventAttribute != null)
                                            eventAttribute.NextRbsIsEcho = true;
                                    }
                                    if (eventIndex >= 3)
                                    {
                                        PhysicalEvent olderEvent = physicalEvents[eventIndex - 1];
                                        if ((olderEvent.Status & EventStatus.CyclicReflexion) == EventStatus.CyclicReflexion)
                                        {
                                            if (olderEvent.Type == EventType.EndOfFiber || olderEvent.Type == EventType.Event)
                                                olderEvent.Status |= EventStatus.Echo;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                int lastIndex = physicalEvents.Count - 1;
                PhysicalEvent lastEvent = physicalEvents[lastIndex];
                // After all strong events, a final end-of-fiber event flagged CyclicReflexion
                // becomes Echo when its loss is unknown or its curve level minus its loss is less
                // than 1 dB above the trace noise.
                if ((lastEvent.Status & EventStatus.CyclicReflexion) == EventStatus.CyclicReflexion && lastEvent.Type == EventType.EndOfFiber)
                {
                    if (double.IsNaN(lastEvent.Loss) || (lastEvent.CurveLevel - lastEvent.Loss) < (singlePulseTrace.RmsNoise + 1))
                        lastEvent.Status |= EventStatus.Echo;
                }
            }
            finally
            {
                OlmPerformanceCounterCategory.Current.MultiPulseIdentifyEchoEnd();
            }
        }

        /// <summary>
        /// Replaces the reflectance of each saturated event by NaN, which GetStrongEvent and the
        /// simulation step of IdentifyEcho then handle with their own values.
        /// </summary>
        void ClearSaturatedReflectances(SinglePulseTrace singlePulseTrace)
        {
            ClearSaturatedReflectances(singlePulseTrace.PhysicalEvents);
        }

        void ClearSaturatedReflectances(PhysicalEventCollection physicalEvents)
        {
            foreach (PhysicalEvent physicalEvent in physicalEvents)
            {
                if ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated)
                    physicalEvent.Reflectance = double.NaN;
            }
        }

        /// <summary>
        /// Recomputes an event's values for a lower backscatter level. The peak-to-RBS ratio grows
        /// by the drop in curve level. The reflectance changes by the difference of
        /// 10·log10(10^(ratio/5) − a) between the new and old ratios, with a = 10^(−attenuation ×
        /// distance to the peak / 5). Example: ratio 10, curve 20 lowered to 17 and a = 1 give a
        /// new ratio of 13 and a reflectance rise of 25.99 − 19.96 ≈ 6.03 dB.
        /// </summary>
        void CorrectCurveLevelAndReflectanceValue(PhysicalEvent physicalEvent, double correctedCurveLevel, SinglePulseTrace trace)
        {
            PhysicalFiberCharacteristics physicalFiberCharacteristics = trace.PhysicalFiberCharacteristics[0];
            // The peak is the largest sample between the event cursors, and its distance from
            // CursorA sets the attenuation term a.
            int pulsePeakIndex = DspTools.MaxIndex(trace.Samples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex);
            double pulseWideLength = physicalFiberCharacteristics.ConvertTimeOfFlightToDistance((pulsePeakIndex - physicalEvent.CursorAIndex) * trace.SamplingPeriod);
            double attenuation = physicalFiberCharacteristics.TypicalFiberAttenuation;

            double previousReflectionToRbs = physicalEvent.PeakReflectionToRbs;
            double diffDb = previousReflectionToRbs + physicalEvent.CurveLevel - correctedCurveLevel;
            double correctedReflectance =  physicalEvent.Reflectance - 
                                          10 * Math.Log10(Math.Pow(10, previousReflectionToRbs / 5) - Math.Pow(10, -attenuation * pulseWideLength / 5)) +
                                          10 * Math.Log10(Math.Pow(10,                      diffDb / 5) - Math.Pow(10, -attenuation * pulseWideLength / 5));

            physicalEvent.Reflectance = correctedReflectance;
            physicalEvent.PeakReflectionToRbs = diffDb;
            physicalEvent.CurveLevel = correctedCurveLevel;
        }

        /// <summary>
        /// The loss grows by the amount the event's own curve level lies above the corrected level.
        /// Example: loss 0.5, curve 20 and corrected level 17 give 3.5.
        /// </summary>
        void CorrectLossValue(PhysicalEvent physicalEvent, double correctedCurveLevel)
        {
            physicalEvent.Loss = physicalEvent.Loss + (physicalEvent.CurveLevel - correctedCurveLevel);
        }

        /// <summary>
        /// Returns the indices of reflexions strong enough to produce visible echoes in one trace.
        /// For each reflexion, the best earlier first reflector maximizes starting power − curve
        /// level + reflectance / 2, with the internal module reflection as the initial value. A
        /// second reflector is then searched from after it up to the current event by reflectance /
        /// 2 − power drop. A reflexion is strong above -10 dB or when its level reference beats a
        /// threshold built from both reflectors.
        /// </summary>
        List<int> GetStrongEvent(SinglePulseTrace singlePulseTrace, AcquisitionData acquisitionData, PhysicalEventCollection physicalEvents)
        {

            // The starting power is the first event's curve level, or the lower of expected
            // injection and saturation level when that is NaN.
            double previousEquivalentPower = physicalEvents[0].CurveLevel;
            if (double.IsNaN(previousEquivalentPower))
                previousEquivalentPower = Math.Min(acquisitionData.ExpectedInjection, acquisitionData.SaturationLevel);
            // rbsForPulseWidth adds 90 and 10·log10 of the calibrated pulse width to the fiber
            // Rbs. Example: an Rbs of -80 with a pulse of 1e-6 gives -80 + 90 - 60 = -50.
            double rbsForPulseWidth = singlePulseTrace.PhysicalFiberCharacteristics[0].Rbs + 90.0 + 10.0 * Math.Log10(acquisitionData.CalibratedPulseWidth);

            List<int> events = new List<int>();
            int firstReflectionOfCableEnd = 0;
            double secondReflection = acquisitionData.InternalModuleReflection / 2;
            double firstReflection = acquisitionData.InternalModuleReflection;

            double firstAdditionnalLoss = 0;
            int secondReflexion = 0;
            double bestSecondReflection = double.MinValue;
            double secondAdditionnalLoss = 0;
            int bestSecondReflection2 = 0;
            for (int i = 0; i < physicalEvents.Count; i++)
            {
                PhysicalEvent physicalEvent = physicalEvents[i];
                if (physicalEvent.Type == EventType.Reflexion)
                {
                    // This cursor only moves forward, so each earlier event is scored once across
                    // all reflexions, and the best first reflector found so far persists.
                    for (; firstReflectionOfCableEnd < i; firstReflectionOfCableEnd++)
                    {
                        PhysicalEvent previousEvent = physicalEvents[(int)firstReflectionOfCableEnd];
                        if (previousEvent != null && previousEvent.Type == EventType.Reflexion)
                        {
                            double internalModuleReflectance = previousEquivalentPower - previousEvent.CurveLevel + previousEvent.Reflectance / 2;
                            if (internalModuleReflectance > secondReflection)
                            {
                                secondReflection = internalModuleReflectance;
                                firstReflection = previousEvent.Reflectance;
                                firstAdditionnalLoss = previousEquivalentPower - previousEvent.CurveLevel;
                                secondReflexion = firstReflectionOfCableEnd;
                            }
                        }
                    }
                    // The second-reflector search reruns only when its last result does not lie
                    // after the current first reflector.
                    if (bestSecondReflection2 <= secondReflexion)
                    {
                        double bestSecondEventPart = double.MinValue;
                        bestSecondReflection = double.MinValue;

                        secondAdditionnalLoss = 0;
                        for (int j = secondReflexion + 1; j <= (int)i; j++)
                        {
                            PhysicalEvent indexSecondReflection = physicalEvents[j];
                            if (indexSecondReflection.Type == EventType.Reflexion)
                            {
                                double firstEventPart = indexSecondReflection.Reflectance / 2 - (previousEquivalentPower - indexSecondReflection.CurveLevel);
                                if (firstEventPart > bestSecondEventPart)
                                {
                                    bestSecondEventPart = firstEventPart;
                                    bestSecondReflection = indexSecondReflection.Reflectance;
                                    secondAdditionnalLoss = previousEquivalentPower - indexSecondReflection.CurveLevel;
                                    bestSecondReflection2 = j;
                                }
                            }
                        }
                    }
                    // The reference is the peak-to-RBS ratio added to the curve level. A saturated
                    // event instead uses its curve level plus half the excess of its reflectance
                    // over rbsForPulseWidth, or double.MaxValue when the reflectance is NaN, which
                    // exceeds any finite threshold.
                    double eventReference = physicalEvent.PeakReflectionToRbs + physicalEvent.CurveLevel;
                    if ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated)
                    {
                        if (double.IsNaN(physicalEvent.Reflectance))
                            eventReference = double.MaxValue;
                        else
                            eventReference = physicalEvent.CurveLevel + (physicalEvent.Reflectance - rbsForPulseWidth) / 2;
                    }
                    // The threshold combines the trace noise, half the sum of both reflectances,
                    // the two power drops and a 1 dB margin. Example: noise 10, reflectances -40
                    // and -30, a second drop of 3 and a first drop of 1 give 10 + 35 + 3 - 1 - 1 =
                    // 46, so a reference of 50 makes the event strong.
                    double possibleStrongEvent = singlePulseTrace.RmsNoise - 0.5 * (firstReflection + bestSecondReflection) + secondAdditionnalLoss - firstAdditionnalLoss - 1;
                    if (physicalEvent.Reflectance > -10.0 || eventReference > possibleStrongEvent)
                        events.Add(i);
                }
            }
            return events;
        }

        /// <summary>
        /// Multipulse form of GetStrongEvent that returns the events themselves. The search starts
        /// at the first event flagged HasLaunchLevelProblem, whose curve level (or estimated curve
        /// level) is the starting power; without a usable one it starts at index 0 with a power of
        /// 60. The last event is not tested, and the search stops beyond
        /// StrongEventMaximumDistance. An event is also strong when its peak power exceeds the
        /// Fresnel saturation level, and 0 or 1 event gives an empty result.
        /// </summary>
        OlmPhysicalEventCollection GetStrongEvents(OlmPhysicalEventCollection olmEvents, double internalModuleReflection, 
                                                   double rmsNoiseLevel, double fresnelSaturationLevel)
        {
            if (olmEvents.Count <= 1)
                return new OlmPhysicalEventCollection();

            int firstCuttedIndex = 0;
            while (firstCuttedIndex < olmEvents.Count && (olmEvents[firstCuttedIndex].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.None)
                firstCuttedIndex++;
            double previousEquivalentPower = double.NaN;
            if (firstCuttedIndex < olmEvents.Count)
            {
                PhysicalEvent physicalEvent = olmEvents[firstCuttedIndex].PhysicalEvent;
                previousEquivalentPower = physicalEvent.CurveLevel;
                if (double.IsNaN(previousEquivalentPower))
                {
                    MultiPulseEventAttribute eventAttribute = physicalEvent.Tag as MultiPulseEventAttribute;
                    previousEquivalentPower = eventAttribute.EstimatedCurveLevel;
                }
            }
            if (double.IsNaN(previousEquivalentPower))
            {
                previousEquivalentPower = 60;
                firstCuttedIndex = 0;
            }
            OlmPhysicalEventCollection events = new OlmPhysicalEventCollection();
            int firstReflectionIndex = 0;
            double secondEventCurveLevel = internalModuleReflection / 2;
            double firstEventCurveLevel = internalModuleReflection;
            double firstAdditionnalLoss = 0;
            int secondReflexion = 0;
            double bestSecondEventCurveLevelImpliedInRef = double.MinValue;
            double secondAdditionnalLoss = 0;
            double previousEventRealCurveLevel = previousEquivalentPower;
            for (int eventIndex = firstCuttedIndex; eventIndex < olmEvents.Count - 1; eventIndex++)
            {
                PhysicalEvent physicalEvent = olmEvents[eventIndex].PhysicalEvent;
                if (physicalEvent.CursorA > strongEventMaximumDistance)
                    break;
                if (physicalEvent.Type == EventType.Reflexion)
                {
                    // Earlier reflexions, including those before the starting index, are scored as
                    // first reflectors. A NaN curve level is filled with the curve level of the
                    // last best reflector, writing into the events of the table passed in.
                    for (; firstReflectionIndex < eventIndex; firstReflectionIndex++)
                    {
                        PhysicalEvent previousEvent = olmEvents[firstReflectionIndex].PhysicalEvent;
                        if (previousEvent != null && previousEvent.Type == EventType.Reflexion)
                        {
                            if (double.IsNaN(previousEvent.CurveLevel))
                                previousEvent.CurveLevel = previousEventRealCurveLevel;
                            double internalModuleReflectance = previousEquivalentPower - previousEvent.CurveLevel + previousEvent.Reflectance / 2;
                            if (internalModuleReflectance > secondEventCurveLevel)
                            {
                                secondEventCurveLevel = internalModuleReflectance;
                                firstEventCurveLevel = previousEvent.Reflectance;
                                firstAdditionnalLoss = previousEquivalentPower - previousEvent.CurveLevel;
                                secondReflexion = firstReflectionIndex;
                                previousEventRealCurveLevel = previousEvent.CurveLevel;
                            }
                        }
                    }
                    // Here the second reflector is searched again for each reflexion, and events
                    // with a NaN curve level take the last known level along the way.
                    double bestSecondEventPart = double.MinValue;
                    bestSecondEventCurveLevelImpliedInRef = double.MinValue;
                    secondAdditionnalLoss = 0;
                    double currentEventRealCurveLevelInRefInReflOrTrace = previousEquivalentPower;
                    for (int j = secondReflexion + 1; j <= eventIndex; j++)
                    {
                        PhysicalEvent reflectionEvent = olmEvents[j].PhysicalEvent;
                        if (!double.IsNaN(reflectionEvent.CurveLevel))
                            currentEventRealCurveLevelInRefInReflOrTrace = reflectionEvent.CurveLevel;
                        if (reflectionEvent.Type == EventType.Reflexion)
                        {
                            double firstEventPart = reflectionEvent.Reflectance / 2 - (previousEquivalentPower - currentEventRealCurveLevelInRefInReflOrTrace);
                            if (firstEventPart > bestSecondEventPart)
                            {
                                bestSecondEventPart = firstEventPart;
                                bestSecondEventCurveLevelImpliedInRef = reflectionEvent.Reflectance;
                                secondAdditionnalLoss = previousEquivalentPower - currentEventRealCurveLevelInRefInReflOrTrace;
                            }
                        }
                    }
                    MultiPulseEventAttribute eventAttribute = physicalEvent.Tag as MultiPulseEventAttribute;
                    // The reference is the attribute's PeakPower. A saturated event with a NaN
                    // reflectance uses double.MaxValue, which exceeds any finite threshold.
                    double eventReference = eventAttribute.PeakPower;
                    if ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated && double.IsNaN(physicalEvent.Reflectance))
                        eventReference = double.MaxValue;
                    double possibleStrongEvent = rmsNoiseLevel - 0.5 * (firstEventCurveLevel + bestSecondEventCurveLevelImpliedInRef) + secondAdditionnalLoss - firstAdditionnalLoss - 1;
                    if (physicalEvent.Reflectance > -10 || eventReference > possibleStrongEvent || eventReference > fresnelSaturationLevel)
                        events.Add(olmEvents[eventIndex]);
                }
            }
            return events;
        }

        /// <summary>
        /// Looks at the nearest earlier event past the strong event. An untagged event compares
        /// only with echo-tagged neighbours. Within 1.8 × the combined tolerance (peak pulse width
        /// plus both position tolerances, or 2 without an attribute), an echo passes Echo to a
        /// neighbour peaking under its own + 5 dB. An untagged event gets Echo when its peak is
        /// under the neighbour's + 5 dB or NaN. Example: width 10 and tolerances 2 and 3 give a
        /// window of 27.
        /// </summary>
        void CheckDuplicatedEcho(OlmPhysicalEvent olmEvent, OlmPhysicalEventCollection olmEvents, OlmPhysicalEvent multiPulseStrongEvent)
        {
            OlmPhysicalEvent closestEvent = null;
            bool echoOnly = !IsTaggedAsAnEcho(olmEvent.PhysicalEvent);
            double closestEventDistanceToSimulatedEcho = GetCloserEvent(olmEvent.PhysicalEvent, echoOnly, olmEvents, multiPulseStrongEvent, out closestEvent);
            double matchingTolerance = 2;
            MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (eventAttribute != null)
                matchingTolerance = eventAttribute.PeakPulseWidth + olmEvent.PositionTolerance;
            MultiPulseEventAttribute closestEventAttribute = null;
            if (closestEvent != null)
            {
                closestEventAttribute = closestEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                matchingTolerance += closestEvent.PositionTolerance;
            }
            if (closestEventDistanceToSimulatedEcho <= 1.8 * matchingTolerance)
            {
                if (IsTaggedAsAnEcho(olmEvent.PhysicalEvent))
                {
                    if (closestEvent != null && closestEventAttribute.PeakPower < eventAttribute.PeakPower + 5)
                        closestEvent.PhysicalEvent.Status |= EventStatus.Echo;
                }
                else if (eventAttribute.PeakPower < closestEventAttribute.PeakPower + 5 || double.IsNaN(eventAttribute.PeakPower))
                {
                    olmEvent.PhysicalEvent.Status |= EventStatus.Echo;
                }
            }
        }

        /// <summary>
        /// Returns the gap to the nearest event lying after the strong event and before the given
        /// one, or double.MaxValue when none qualifies. The loop stops at the first event at or
        /// past the given position, so events must be in position order. An event at exactly the
        /// strong event's CursorA is excluded.
        /// </summary>
        double GetCloserEvent(PhysicalEvent physicalEvent, bool echoOnly, OlmPhysicalEventCollection olmEvents, OlmPhysicalEvent multiPulseStrongEvent, out OlmPhysicalEvent closestEvent)
        {
            double bestPositionGap = double.MaxValue;
            closestEvent = null;
            foreach (OlmPhysicalEvent olmClosestEvent in olmEvents)
            {
                if (olmClosestEvent.PhysicalEvent.CursorA < multiPulseStrongEvent.PhysicalEvent.CursorA)
                    continue;
                double gap = physicalEvent.Position - olmClosestEvent.PhysicalEvent.Position;
                if (gap <= 0)
                    break;
                if (!(gap < bestPositionGap))
                    continue;
                if (echoOnly && IsTaggedAsAnEcho(olmClosestEvent.PhysicalEvent) == false)
                    continue;
                if (olmClosestEvent.PhysicalEvent.CursorA <= multiPulseStrongEvent.PhysicalEvent.CursorA)
                    continue;
                bestPositionGap = gap;
                closestEvent = olmClosestEvent;
            }
            return bestPositionGap;
        }
        #endregion
        #endregion
    }
}
