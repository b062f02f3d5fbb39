/*
 * Builds one consolidated multi-pulse event table for a wavelength out of several single-pulse
 * OTDR traces, then measures, validates, merges and trims that table. Analyse(collection) first
 * runs the OTDR analysis on traces that have no events yet. It then converts each trace's events
 * into OLM events, caching them per trace in SinglePulseTraceInfoBinders, and matches them into
 * multiPulseEventTable one trace at a time. It ends with UpdateEventsMeasurement, which
 * re-measures, retypes, validates and merges the events. The table, the lowest RMS noise, the
 * out-of-range position and the speckle estimator are instance state shared by these steps, so
 * OlmMeasurement and PhysicalFiberCharacteristics must be set before any analysis. Later passes
 * such as RemoveEchoes, DemergeSplitters, SetSpanPositions and UpdateEndOfFiberEvent rework the
 * same table, and RemoveEvent re-measures across each event it deletes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Simulation;
using System.Collections.ObjectModel;
using Ralsanex.Otdr.SignalProcessing;
using Value = Ralsanex.Otdr.Value;

namespace Ralsanex.Olm.SignalProcessing
{
  /// <summary>
  /// MultiPulseAnalysis implements all the interesting things we want to apply to
  /// a BIDI set of traces
  /// </summary>
  public class MultiPulseAnalysis
  {
    /// <summary>
    /// Per-trace cache of converted OLM event tables and end-of-RBS positions. An entry is found by
    /// trace reference and stays valid only while the trace's average count is unchanged.
    /// RemoveEvent(int) also reads the cached traces back from it, so it can re-measure across a
    /// removed event.
    /// </summary>
    private SinglePulseTraceInfoBinders singlePulseTraceInfoStore = new SinglePulseTraceInfoBinders();

    /// <summary>
    /// The consolidated table that every analysis step reads and rewrites. Analyse(trace) grows it
    /// in place, while CreateOlmPhysicalEventCollection replaces it outright with one trace's
    /// collection.
    /// </summary>
    private OlmPhysicalEventCollection multiPulseEventTable;
    private double currentWavelength;
    private double outOfRangePosition;
    private OlmMeasurement olmMeasurement;
    private PhysicalFiberCharacteristics physicalFiberCharacteristics;
    private int dbgI;
    private bool doNotMergeEvents;
    private bool doSkipEventValidation;
    /// <summary>
    /// Lowest RmsNoise over the traces analysed last. UpdateEventsMeasurement writes it into the
    /// LocalNoise of the final event, so it has to be computed before that call.
    /// </summary>
    private double lowestRmsNoise;
    /// <summary>
    /// Created only for units whose model name has one of two prefixes, and once created it is kept
    /// for later calls. While it is null, ValidateEvents adds no speckle margin and treats no
    /// reflection as speckle.
    /// </summary>
    private SpeckleNoiseEstimator speckleNoiseEstimator;
    /// <summary>
    /// Kept between calls. When the measurement has no line, Analyse leaves it unchanged and uses
    /// it as the default value for the optimode parameter lookup.
    /// </summary>
    private bool aggressiveSpliceDetection;

    /// <summary>
    /// Standard ctor
    /// </summary>
    public MultiPulseAnalysis()
    {
      multiPulseEventTable = new OlmPhysicalEventCollection();
      // NaN means no out-of-range event has been seen; the first out-of-range event replaces it
      // in RemoveTagEvents.
      outOfRangePosition = Double.NaN;
      doNotMergeEvents = false;
      doSkipEventValidation = false;
      lowestRmsNoise = Double.NaN;
      aggressiveSpliceDetection = false;

      if(dbgI != 0)
        dbgI = 0;
    }

    internal SinglePulseTraceInfoBinders SinglePulseTraceInfoStore
    {
      get { return singlePulseTraceInfoStore; }
    }

    /// <summary>
    /// 
    /// </summary>
    public OlmMeasurement OlmMeasurement
    {
      get {
        return olmMeasurement;
      }
      set {
        olmMeasurement = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public PhysicalFiberCharacteristics PhysicalFiberCharacteristics
    {
      set
      {
        physicalFiberCharacteristics = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public double CurrentWavelength
    {
      get { return currentWavelength; }
      set { currentWavelength = value; }
    }

    /// <summary>
    /// 
    /// </summary>
    public OlmPhysicalEventCollection MultiPulseEventTable
    {
      get { return multiPulseEventTable; }
    }

    /// <summary>
    /// 
    /// </summary>
    public double OutOfRangePosition
    {
      get { return outOfRangePosition; }
    }

    /// <summary>
    /// 
    /// </summary>
    public bool DoNotMergeEvents
    {
      // When true, UpdateEventsMeasurement skips MergeEvents, so events with short or noisy LSAs
      // keep their own loss, reflectance and curve level.
      get {
        return doNotMergeEvents;
      }
      set {
        doNotMergeEvents = value;
      }
    }

    /// <summary>
    /// This attribute forbis the use of ValidateEvents. This shoudl be set to true only
    /// for analysis of zoomed traces.
    /// </summary>
    public bool DoSkipEventValidation
    {
      set
      {
        // Read only by UpdateEventsMeasurement. When set, ValidateEvents never runs there, so no
        // event is clamped, retyped or removed during measurement updates.
        doSkipEventValidation = value;
      }
    }

    /// <summary>
    /// Returns teh lowest RMS noise found in analyzed traces
    /// </summary>
    public double LowestRmsNoise
    {
      get
      {
        // NaN until Analyse or CreateOlmPhysicalEventCollection folds the trace noises in with
        // DspTools.Min.
        return lowestRmsNoise;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public void Clear()
    {
      // Only the table and the out-of-range marker are reset. The per-trace cache, lowestRmsNoise
      // and the speckle estimator survive, so a later Analyse on the same traces reuses their
      // cached conversions as long as their average counts have not changed.
      multiPulseEventTable.Clear();
      outOfRangePosition = Double.NaN;
    }

    /// <summary>
    /// Computes the Multi Pulse Analysis using the estimate attribute if possible
    /// This implementation is the same as the one that is used in zoom AsynchronousMultiPulseAnalyser
    /// </summary>
    /// <param name="singlePulseTraces"></param>
    public void Analyse(SinglePulseTraceCollection singlePulseTraces)
    {
      /* Spliting Analysis in three phases
       * 1 - Applying Otdr Analysis
       * 2 - Analyse each single pulse acquisition
       * 3 - Update events' attributes that required the knowledge from all single pulse traces
       *     like the LSA
       */
      if (olmMeasurement.Line != null)
      {
        // For line measurements, aggressive splice detection is turned on unless UnitA's model
        // name starts with one particular prefix or the measurement has one particular type. The
        // optimode parameter read next can still override this value.
        bool isOtha = (olmMeasurement.UnitA != null) && olmMeasurement.UnitA.ModelName.StartsWith("OTH-7000");
        bool isPonXplorer = olmMeasurement.IsMeasurementType("PonXplorer");
        aggressiveSpliceDetection = true && (!isOtha && !isPonXplorer);// Need to be true if we want to get a detection trace for OLM element from DWDM
      }

      // Implementing Arrakis optimode parameter
      string paramStr = OlmMeasurement.GetOptimodeParameter(olmMeasurement.MeasurementType, "AggressiveSpliceDetection", aggressiveSpliceDetection.ToString());
      // Any returned text other than a case-insensitive "True" turns the option off, so an
      // unexpected value disables aggressive splice detection even when the default passed in was
      // true.
      if (string.Equals(paramStr, "True", StringComparison.OrdinalIgnoreCase))
        aggressiveSpliceDetection = true;
      else
        aggressiveSpliceDetection = false;

      bool doSplitterAnalysis = false;
      paramStr = OlmMeasurement.GetOptimodeParameter(olmMeasurement.MeasurementType, "AggressiveSpliceDetection", doSplitterAnalysis.ToString());
      if (string.Equals(paramStr, "True", StringComparison.OrdinalIgnoreCase))
        doSplitterAnalysis = true;
      else
        doSplitterAnalysis = false;
      
      // Traces in this collection get the BIDI-check flag when ApplyOtdrAnalysis runs. It stays
      // empty when the measurement has no line, so every trace is then analysed with that flag set
      // to false.
      SinglePulseTraceCollection tracesForBidiCheck = new SinglePulseTraceCollection();
      if (olmMeasurement.Line != null)
      {
        // build an array of the RMS noises
        double[] rmsValues = new double[singlePulseTraces.Count];
        for (int ii = 0; ii < singlePulseTraces.Count; ii++)
        {
          rmsValues[ii] = singlePulseTraces[ii].RmsNoise;
        }
        Array.Sort(rmsValues);
        // Example: 7 traces give 7/3 - 1 = 1, so the threshold is the midpoint of the 2nd and 3rd
        // lowest noises. 2 traces give max(0, -1) = 0 and the midpoint of both noises. A single
        // trace takes the else branch below and uses its own noise plus 0.01, so that trace stays
        // below the threshold.
        int thirdCount = Math.Max(0, (singlePulseTraces.Count / 3) - 1); // keep the best third of the traces

        // keep lowest 35% (take the best third and a margin (this avoids picking a trace out of the noisy zone)
        double criticRmsNoise = double.MaxValue;

        // try to find the limit where the noise level start to decrease rapidly and keep the traces before this point
        if (thirdCount + 1 <= singlePulseTraces.Count - 1)
        {
          criticRmsNoise = (rmsValues[thirdCount + 1] + rmsValues[thirdCount]) / 2.0;
        }
        else
        {
          criticRmsNoise = rmsValues[thirdCount] + 0.01;
        }

        // for each trace find the result corresponding
        foreach (SinglePulseTrace trace in singlePulseTraces)
        {
          // Only final-analysis traces can qualify. A trace qualifies when its noise is strictly
          // below the threshold, or when its template comment contains "golden" or
          // "highestdynamicrangeacquisition", in any letter case.
          if (OlmMeasurement.IsTraceFinalAnalysis(trace))
          {
            if (trace.RmsNoise < criticRmsNoise || (trace.TemplateComment.ToLower().Contains("golden")) || (trace.TemplateComment.ToLower().Contains("highestdynamicrangeacquisition")))
            {
              tracesForBidiCheck.Add(trace);
            }
          }
        }
      }

      // step 1 - Computing Otdr Analysis
      foreach (var trace in singlePulseTraces)
      {
        // Traces with no events get a full OTDR analysis. Traces that already have events only
        // need their raw samples rebuilt from the first acquisition data, and only when those
        // samples are missing. The performance counter Begin and End calls bracket each bridge
        // call.
        if (trace.EventTable.Count == 0)
        {
          OlmPerformanceCounterCategory.Current.OlmAnalysisBridgeBegin(); 
          OtdrAnalysisBridge.ApplyOtdrAnalysis(trace, aggressiveSpliceDetection, tracesForBidiCheck.Contains(trace), OlmMeasurement.Line != null);
          OlmPerformanceCounterCategory.Current.OlmAnalysisBridgeEnd();
        }
        else
        {
          if (trace.RawSamples == null && trace.AcquisitionDatas.Count > 0)
          {
            OlmPerformanceCounterCategory.Current.OlmAnalysisBridgeBegin();
            OtdrAnalysisBridge.ConvertAcquisitionData(trace, trace.AcquisitionDatas[0]);
            OlmPerformanceCounterCategory.Current.OlmAnalysisBridgeEnd();
          }
        }
      }

      if (this.olmMeasurement.UnitA != null)
      {
        // For units with one of two model-name prefixes, the speckle noise is estimated from all
        // traces before per-trace matching starts, so that ValidateEvents can use the estimator
        // later.
        if ((this.olmMeasurement.UnitA.ModelName.StartsWith("OTH-7000") || this.olmMeasurement.UnitA.ModelName.StartsWith("FTBx-735C-SM7R")))
        {
          // clear speckle level in physical events but when MM, estimate the speckle noise level
          speckleNoiseEstimator = new SpeckleNoiseEstimator();
          speckleNoiseEstimator.EstimateSpeckleNoise(singlePulseTraces);
        }
      }
           
      // Reset so that the noise minimum reflects only this call's traces. Traces are matched in
      // collection order, so events seeded by earlier traces get upgraded by later ones.
      lowestRmsNoise = Double.NaN;
      foreach (SinglePulseTrace trace in singlePulseTraces)
      {
        Analyse(trace);

        lowestRmsNoise = DspTools.Min(lowestRmsNoise, trace.RmsNoise);
      }
      // The order matters. Attributes are first consolidated across all traces, then launch-level
      // events without an LSA borrow one, and only after that are losses measured and events
      // validated and merged.
      MultiPulseEventCharacterization.UpdateEventAttribute(multiPulseEventTable, singlePulseTraces, olmMeasurement);
      PatchLaunchLevelLsa(multiPulseEventTable);
      this.UpdateEventsMeasurement(physicalFiberCharacteristics);


      this.CheckTableCoherence(singlePulseTraces);
    }

    /// <summary>
    /// Computes Single Pulse Analysis Olm Event Tables
    /// </summary>
    /// <param name="singlePulseTraces">Single pulse traces to consolidate</param>
    internal OlmPhysicalEventCollection CreateOlmPhysicalEventCollection(SinglePulseTraceCollection singlePulseTraces, ref List<bool> wasAnEcho)
    {
      // Same noise fold as in Analyse. It is done first because UpdateEventsMeasurement inside the
      // loop writes the value into the last event.
      lowestRmsNoise = Double.NaN;
      foreach (SinglePulseTrace trace in singlePulseTraces)
      {
        lowestRmsNoise = DspTools.Min(lowestRmsNoise, trace.RmsNoise);
      }

      // Each pass replaces multiPulseEventTable with one trace's collection and updates it. The
      // returned collection and the table therefore both belong to the last trace. With an empty
      // input the result is null and the table is left unchanged.
      OlmPhysicalEventCollection olmCollection = null;
      for (int ii = 0; ii < singlePulseTraces.Count; ii++)
      {
        if (singlePulseTraceInfoStore == null)
          singlePulseTraceInfoStore = new SinglePulseTraceInfoBinders();
        
        olmCollection = singlePulseTraceInfoStore.GetOlmEvents(singlePulseTraces[ii]);
        if (olmCollection == null)
        {
          // Conversion happens only on a cache miss, and each conversion replaces wasAnEcho. If
          // the last trace came from the cache, the list still holds the flags of an earlier
          // conversion, or the caller's own list.
          olmCollection = ConvertOtdrEventTableToOlmEventTableForConsolidation(singlePulseTraces[ii], true, ref wasAnEcho);
          singlePulseTraceInfoStore.Set(singlePulseTraces[ii], olmCollection);
        }

        MultiPulseEventCharacterization.UpdateEventAttribute(olmCollection, singlePulseTraces, olmMeasurement);
        multiPulseEventTable = olmCollection;
        PatchLaunchLevelLsa(olmCollection);
        this.UpdateEventsMeasurement(physicalFiberCharacteristics);
      }
      return olmCollection;
    }

    /// <summary>
    /// Gives a launch-level event with no previous LSA the PreviousRbs and curve level of the
    /// nearest earlier event that has one, so loss can be measured from the launch. It stops after
    /// the first such patch. A launch-level event with no earlier donor is left as it is and the
    /// scan moves on. Tags are cast without a null check, so every event needs a
    /// MultiPulseEventAttribute.
    /// </summary>
    private void PatchLaunchLevelLsa(OlmPhysicalEventCollection olmPhysicalEvents)
    {
      for (int ii = 0; ii < olmPhysicalEvents.Count; ii++)
      {
        OlmPhysicalEvent olmEvent = olmPhysicalEvents[ii];
        if ((olmEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
        {
          MultiPulseEventAttribute eventAtt = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          if (eventAtt.PreviousRbs.Lsa == null)
          {
            for (int index = ii - 1; index >= 0; index--)
            {
              OlmPhysicalEvent OlmEventPrev = olmPhysicalEvents[index];
              MultiPulseEventAttribute oneEventAtt = OlmEventPrev.PhysicalEvent.Tag as MultiPulseEventAttribute;
              if (oneEventAtt.PreviousRbs.Lsa != null)
              {
                eventAtt.PreviousRbs = oneEventAtt.PreviousRbs;
                olmEvent.PhysicalEvent.CurveLevel = OlmEventPrev.PhysicalEvent.CurveLevel;
                return;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Fills in a missing curve level on the first launch-level event only. The attribute's
    /// estimated level is preferred, and the trace's injection level is used otherwise. A level
    /// that is already set is kept, and later launch-level events are never touched.
    /// </summary>
    internal void PatchLaunchEventCurveLevel(OlmPhysicalEventCollection olmPhysicalEvents, SinglePulseTrace singlePulseTrace)
    {
      for (int ii = 0; ii < olmPhysicalEvents.Count; ii++)
      {
        OlmPhysicalEvent olmEvent = olmPhysicalEvents[ii];
        if ((olmEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
        {
          MultiPulseEventAttribute eventAtt = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          if (eventAtt != null && Double.IsNaN(olmEvent.PhysicalEvent.CurveLevel) && !Double.IsNaN(eventAtt.EstimatedCurveLevel))
          {
            olmEvent.PhysicalEvent.CurveLevel = eventAtt.EstimatedCurveLevel;
            return;
          }

          if (Double.IsNaN(olmEvent.PhysicalEvent.CurveLevel))
            olmEvent.PhysicalEvent.CurveLevel = singlePulseTrace.InjectionLevel;
          return;
        }
      }
    }

    /// <summary>
    /// Removes all Echoes from the MultiPulse table
    /// </summary>
    internal void RemoveEchoes()
    {
      // the fastest is to look from the end
      for (int ii = multiPulseEventTable.Count - 1; ii >= 0; ii--)
      {
        // Walking backwards keeps the indices of events not yet visited valid when RemoveEvent
        // deletes the current one.
        PhysicalEvent physEvent = multiPulseEventTable[ii].PhysicalEvent;
        // An event with a launch-level problem stays in the table but its loss is cleared. A known
        // reflectance marks it PEAK_POWER_TOO_LOW. The event before it, if it has a loss, is
        // marked EndOfReflectiveZone, which ComputeLinkLoss reports as an underestimated loss.
        if ((physEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
        {
          if (!Double.IsNaN(physEvent.Reflectance))
            physEvent.Status |= EventStatus.PEAK_POWER_TOO_LOW;

          physEvent.ClearLoss();
          if (ii > 0)
          {
            PhysicalEvent criticalEvent = multiPulseEventTable[ii - 1].PhysicalEvent;
            if (!Double.IsNaN(criticalEvent.Loss))
              criticalEvent.Status |= EventStatus.EndOfReflectiveZone;
          }
        }
        // Echo-tagged events are removed, with re-measurement across them. A launch-level event is
        // kept even when it is tagged as an echo.
        if (MultiPulseEchoFinder.IsTaggedAsAnEcho(physEvent))
        {
          if ((physEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel)
            RemoveEvent(multiPulseEventTable, ii);
        }
      }
      // Losses, types, validation and merging are redone because the removals changed the
      // neighbours of the remaining events.
      UpdateEventsMeasurement(physicalFiberCharacteristics);
    }

    /// <summary>
    /// Removes weak tail events that lie within 5 of the launch fiber end or of the receive fiber
    /// start, first from the consolidated table and then from each trace, and returns whether
    /// anything was removed. It does nothing without a launch fiber length. The table must hold at
    /// least one event, because its last event gives the link end.
    /// </summary>
    internal bool ClearSuspicousEventInFastShortLinkMPO(SinglePulseTraceCollection singlePulseTraces)
    {
      if (olmMeasurement.LaunchFiberLength == 0)
        return false;

      int endOfAnalysis = multiPulseEventTable.Count;
      // Position of the last event, taken as the link end. receiveFibLength is that end minus the
      // effective receive fiber length.
      double launchFibLength = multiPulseEventTable[endOfAnalysis - 1].PhysicalEvent.Position;
      double launchFH = olmMeasurement.LaunchFiberLength;
      double receiveFibLength = launchFibLength - olmMeasurement.EffectiveReceiveFiberLength;
      bool moved = false;

      // the last event is the EndOfFiber so we will start with the one placed before
      for (int index = endOfAnalysis - 2; index > 0; index--)
      {
        OlmPhysicalEvent currentEvent = multiPulseEventTable[index];
        // The scan stops at the first event at or before max(5, launch length - 4 - tolerance).
        // For example, launch 100 and tolerance 2 give a bound of 94, so only events beyond 94 are
        // candidates. Index 0 is never examined.
        if(currentEvent.PhysicalEvent.Position <= Math.Max(5 , launchFH - 4 - currentEvent.PositionTolerance))
         break; // we remove only tail events with slow measurement, but when position is equal > 4 or 5

        // The negated comparisons make a NaN reflectance or a NaN loss count as weak. An event
        // therefore qualifies unless its reflectance exceeds -70 or its loss exceeds 1.5.
        if (!(currentEvent.PhysicalEvent.Reflectance > -70.0) && !(currentEvent.PhysicalEvent.Loss > 1.5))
        {
          // moving an possible artefact after launch or receive to end
          if (MultiPulseEventMatching.CheckEventPositionMatch(currentEvent, receiveFibLength, 5) || MultiPulseEventMatching.CheckEventPositionMatch(currentEvent, launchFH, 5))
          {
            MultiPulseEventAttribute eventAtt = currentEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            // The matching event is also dropped from the trace it was detected on, found by an
            // exact position match, so later position lookups on that trace do not find it.
            if (eventAtt != null && eventAtt.DetectionTrace != null)
            {
              // remove the possible artefact from the detection trace
              for (int j = 0; j < eventAtt.DetectionTrace.PhysicalEvents.Count; j++)
              {
                PhysicalEvent physEvent = eventAtt.DetectionTrace.PhysicalEvents[j];
                if (Math.Abs(physEvent.Position - currentEvent.PhysicalEvent.Position) < Double.Epsilon)
                {
                  eventAtt.DetectionTrace.PhysicalEvents.Remove(physEvent);
                  break;
                }
              }
            }

            // RemoveEvent re-measures across the event and then deletes it. Scanning downwards
            // keeps the lower indices valid.
            RemoveEvent(multiPulseEventTable, index);
            moved = true;
          }
        }
      }

      // remove the possible artefact in each individual trace
      foreach (var trace in singlePulseTraces)
      {
        endOfAnalysis = trace.PhysicalEvents.Count;

        // the last event is the EndOfFiber so we will start with the one placed before
        for (int index = endOfAnalysis - 2; index > 0; index--)
        {
          PhysicalEvent traceEvent = trace.PhysicalEvents[index];
          // Trace events carry no precomputed tolerance, so it is recomputed here from the trace
          // noise and the event's curve level.
          double positionTolerance = MultiPulseAnalysis.ComputeEventPositionTolerance(trace, traceEvent);

          if (traceEvent.Position <= Math.Max(5, launchFH - 4 - positionTolerance))
            break; // we remove only tail events with slow measurement, but when position is equal > 4 or 5

          if (!(traceEvent.Reflectance > -70.0) && !(traceEvent.Loss > 1.5))
          {
            if (MultiPulseEventMatching.CheckEventPositionMatch(traceEvent, receiveFibLength, 5) || MultiPulseEventMatching.CheckEventPositionMatch(traceEvent, launchFH, 5))
            {
              // movings for individual traces do not move to end but simply remove it for good
              trace.PhysicalEvents.Remove(traceEvent);
              moved = true;
            }
          }
        }
      }

      return moved;
    }

    /// <summary>
    /// Walks the table from the end down to index 1. For each event after the last launch-level
    /// event, it asks ApplyMergeConditions whether to fold that event into its predecessor.
    /// afterLaunch latches once the scan reaches a launch-level event, so that event and all events
    /// before it are skipped. insideDynamicZone is carried across iterations by reference, so a
    /// decision can depend on events further along the fiber.
    /// </summary>
    private void MergeEvents()
    {
      bool afterLaunch = false;
      bool insideDynamicZone = false;
      for (int index = multiPulseEventTable.Count - 1; index > 0; index--)
      {
        OlmPhysicalEvent currentEvent = multiPulseEventTable[index];
        afterLaunch |= (currentEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel;
        if (!afterLaunch)
        {
          OlmPhysicalEvent previousEvent = multiPulseEventTable[index - 1];

          // Getting the previous qualified event if any
          OlmPhysicalEvent previousLeftQualifiedEvent = null;
          // Looks back for the nearest earlier event whose attribute has a previous LSA, starting
          // with the immediate predecessor. The result stays null when none has one.
          for (int i = 1; i <= index; i++)
          {
            MultiPulseEventAttribute eventAtt = multiPulseEventTable[index - i].PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (eventAtt != null && eventAtt.PreviousRbs.Lsa != null)
            {
              previousLeftQualifiedEvent = multiPulseEventTable[index - i];
              break;
            }
          }

          OlmPhysicalEvent nextEvent = null;
          if (index < multiPulseEventTable.Count - 1)
            nextEvent = multiPulseEventTable[index + 1];

          bool isLineMeasurement = (olmMeasurement.Line != null);
          bool modifyReflectance = ApplyMergeConditions(previousLeftQualifiedEvent, previousEvent, currentEvent, nextEvent, ref insideDynamicZone, multiPulseEventTable, isLineMeasurement);

          // update reflectance for elements with multiple LSA like the connectors (with 2 LSA)
          if (modifyReflectance && previousLeftQualifiedEvent != null)
          {
            MultiPulseEventCharacterization.UpdateEventReflectance(previousLeftQualifiedEvent, currentEvent, physicalFiberCharacteristics);
          }
        }
      }
    }

    /// <summary>
    /// Runs the merge checks. On a merge, the current event loses its previous RBS, reflectance and
    /// curve level. The previous event either keeps its loss, marked EndOfReflectiveZone with
    /// MergeWithNextAndKeepUnderestimatedLoss set, or loses its loss and its next RBS data. The
    /// current event's loss is cleared unless keepNextLoss is set. The return value tells
    /// MergeEvents whether to update reflectance.
    /// </summary>
    private static bool ApplyMergeConditions(OlmPhysicalEvent previousLeftQualifiedEvent, OlmPhysicalEvent previousEvent, 
                                      OlmPhysicalEvent olmEvent, OlmPhysicalEvent nextEvent, ref bool insideDynamicZone,
                                      OlmPhysicalEventCollection olmEvents, bool isLineMeasurement)
    {
      MergeRequest mustMerge = CheckMergeConditions(previousLeftQualifiedEvent, previousEvent, olmEvent, nextEvent, ref insideDynamicZone, olmEvents, isLineMeasurement);
      if (mustMerge.mustMerge)
      {
        MultiPulseEventAttribute currentEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
        currentEventAttribute.PreviousRbs.Clear();

        MultiPulseEventAttribute previousEventAttribute = previousEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

        // need to be careful with very short events that have lead to loss underestimation and have been merged with previous event
        // on heavy connectors having reflection which can fool the Otdr Analysis                
        if (mustMerge.keepPreviousLoss)
        {
          previousEvent.PhysicalEvent.Status |= EventStatus.EndOfReflectiveZone;
          previousEventAttribute.MergeWithNextAndKeepUnderestimatedLoss = true;
        }
        else
        {
          previousEvent.PhysicalEvent.ClearLoss();
          previousEventAttribute.NextRbs.Clear();
          previousEventAttribute.NextRbsSinglePulse.Clear();
          previousEventAttribute.MergeWithNextAndKeepUnderestimatedLoss = false;
        }

        if (!mustMerge.keepNextLoss)
          olmEvent.PhysicalEvent.ClearLoss();

        olmEvent.PhysicalEvent.ClearReflectance();
        olmEvent.PhysicalEvent.CurveLevel = Double.NaN;
      }

      return mustMerge.mustMerge;
    }

    /// <summary>
    /// Per the requirements, if a measured event does not have a Lsa or has an uncertain LSA, merge it with the previous one
    /// even if the LSA is good... (SPR '0ydm689' with a big reflective connector at the end of a link)
    /// </summary>
    private static MergeRequest CheckMergeConditions(OlmPhysicalEvent previousLeftQualifiedEvent, OlmPhysicalEvent previousEvent,
                                      OlmPhysicalEvent currentEvent, OlmPhysicalEvent nextEvent, ref bool insideDynamicZone,
                                      OlmPhysicalEventCollection olmEvents, bool isLineMeasurement)
    {
      // The rules are tried in order, and the first one that asks for a merge returns at once. An
      // event without a previous LSA is never merged. keepPreviousLoss and keepNextLoss start
      // false, and no rule below sets them.
      MergeRequest result = new MergeRequest();
      result.keepPreviousLoss = false;
      result.keepNextLoss = false;

      MultiPulseEventAttribute eventAttribute = currentEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
      RbsLsa lsa = eventAttribute.PreviousRbs.Lsa;
      if (lsa == null)
        return result;

      bool isInNoise = false;
      RbsLsa nextLsa = null;
      MultiPulseEventAttribute nextEventAttribute = null;
      if (nextEvent != null)
      {
        nextEventAttribute = nextEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
        if (nextEventAttribute != null)
        {
          nextLsa = nextEventAttribute.PreviousRbs.Lsa;
          isInNoise = nextEventAttribute.PreviousRbs.IsInNoise;
        }
      }

      bool isBeforeRbsStart = false;
      // Projects the current LSA back to the previous event's CursorA. When the out flag is false,
      // insideDynamicZone latches true for the rest of the scan.
      double estimatedLsaMean = lsa.ValueFit(previousEvent.PhysicalEvent.CursorA, out isBeforeRbsStart);
      insideDynamicZone |= !isBeforeRbsStart;

      double currentLsaRmsLevelError = lsa.GetProjectedLevelError(previousEvent.PhysicalEvent.CursorA);
      double currentLsaFitLength = lsa.FitLength;
      // Rule 1: a fit shorter than 10 tolerances with a projected error above 1 merges, unless the
      // next event has an LSA whose own projected error is not smaller. For example, a current
      // error of 1.4 merges against a next error of 0.6 but not against 2.0.
      if (currentLsaRmsLevelError > 1 && currentLsaFitLength < 10 * currentEvent.PositionTolerance)
      {
        // check if the previous LSA is better
        bool mergeEvent = true;
        if (nextLsa != null)
        {
          double nextLsaRmsLevelError = nextLsa.GetProjectedLevelError(currentEvent.PhysicalEvent.CursorA);
          mergeEvent = (nextLsaRmsLevelError < currentLsaRmsLevelError);
        }

        if (mergeEvent)
        {
          result.mustMerge = true;
          return result;
        }
      }

      // if the lsa is close to noise, the loss error is very poor, start to merge the event with the previous one
      if ((currentLsaRmsLevelError > 0) && (currentLsaFitLength < Math.Min(10, currentEvent.PositionTolerance)))
      {
        if (estimatedLsaMean < eventAttribute.PreviousRbs.NoiseLevel + 5)
        {
          result.mustMerge = true;
          return result;
        }
      }

      // a connector/coupling in a short space, start to merge the coupling with the previous one
      // caution, OtdrAnalysis can detect event position far from the place it needs to be as it uses only the raw trace and not traces with various averaging)
      if ((previousEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
      {
        if (estimatedLsaMean > previousEvent.PhysicalEvent.CurveLevel + 0.1 && currentLsaFitLength < Math.Min(4, 3 * currentEvent.PositionTolerance))
        {
          result.mustMerge = true;
          return result;
        }
      }

      // only valid with lpvw spec, clean the analysis for lpvw as lots of micro events are possible
      if ((estimatedLsaMean > previousEvent.PhysicalEvent.CurveLevel + 2.5))
      {
        if (currentLsaFitLength < Math.Max(15, eventAttribute.RbsPulseWidth * 3))
        {
          result.mustMerge = true;
          return result;
        }
      }

      // The remaining rules compare against the LSA of the nearest earlier qualified event when
      // MergeEvents passed one in. Otherwise they compare against the immediate predecessor.
      OlmPhysicalEvent criticalLsaSource = previousEvent;
      if (previousLeftQualifiedEvent != null)
        criticalLsaSource = previousLeftQualifiedEvent;

      MultiPulseEventAttribute criticalEventAttribute = criticalLsaSource.PhysicalEvent.Tag as MultiPulseEventAttribute;
      if (criticalEventAttribute != null)
      {
        RbsLsa criticalLsa = criticalEventAttribute.PreviousRbs.Lsa;
        if (criticalLsa != null)
        {
          bool inCriticalDynamicZone;
          double estimatedPreviousLsaMean = criticalLsa.ValueFit(criticalLsaSource.PhysicalEvent.CursorA, out inCriticalDynamicZone);
          // Rule 5: when the reference LSA's out flag is false and the current level is not below
          // the reference level, the event merges if its own flag is set or its level is within
          // 1.5 of the noise.
          if (!inCriticalDynamicZone && estimatedLsaMean >= estimatedPreviousLsaMean)
          {
            if (isBeforeRbsStart || estimatedLsaMean < eventAttribute.PreviousRbs.NoiseLevel + 1.5)
            {
              result.mustMerge = true;
              return result;
            }
          }

          // p#fltr00190974 : the next RBS real end is in noise but the event itself is visible and not merge, the next
          // qualified event RBS stops in dynamic range so it will end-up with loss underestimation.

          // we have detected an internal RBS started and we have detected a previous RBS start in dynamic range, and we are in the dynamic zone.
          // We have to check if this on is in the noise.
          OlmPhysicalEvent realPrevLsaStartEvent = null;
          // When both out flags are set, the code searches back from the current event towards
          // index 1 for an event whose previous RBS is not in noise. Finding one clears
          // inCriticalDynamicZone, so the next two rules can apply.
          if (inCriticalDynamicZone && isBeforeRbsStart)
          {
            int indexCur = olmEvents.IndexOf(currentEvent);
            // for each element before until we find the last launch or the first Rbs measured
            for (int i = indexCur - 1; i > 0; i--)
            {
              OlmPhysicalEvent olmEventTmp = olmEvents[i];
              // measurement attributes
              RbsAttribute oneEventAtt = ((MultiPulseEventAttribute)olmEventTmp.PhysicalEvent.Tag).PreviousRbs;
              if (oneEventAtt != null)
              {
                // check if it's an RBS
                if (!oneEventAtt.IsInNoise)
                {
                  realPrevLsaStartEvent = olmEventTmp;
                  inCriticalDynamicZone = false;
                  break;
                }
              }
            }
          }

          // Rule 6: in that context, and once the dynamic zone has been reached, a fit shorter
          // than max(300, 10 tolerances, 5 pulse widths) merges. For example, tolerance 40 and
          // pulse width 100 give max(300, 400, 500) = 500.
          if (!inCriticalDynamicZone && isBeforeRbsStart && insideDynamicZone &&
              currentLsaFitLength < Math.Max(300, Math.Max(10 * currentEvent.PositionTolerance, 5 * eventAttribute.PreviousRbs.PulseWidth)))
          {
            result.mustMerge = true;
            return result;
          }

          // estimated level is too low in looking at the level where the previous RBS start, so
          // we assume that the estimate is not good so merge it otherwise we likely overestimate the loss on the event
          // FTBx-7600C.SM1R_03902.vsi 
          if (!inCriticalDynamicZone && isBeforeRbsStart && insideDynamicZone && (estimatedPreviousLsaMean > estimatedLsaMean + 5.0) && 
              currentLsaFitLength < (currentEvent.PhysicalEvent.Position * 0.2)
              && ((currentEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == 0) && !isInNoise && (nextEvent != null))
          {
            result.mustMerge = true;
            return result;
          }

          // p#fltr00190852: take the mean level rather than the rms level to detect when we can merge one event into the previous one with
          // 100m between 2 events and 100m to close conector reflection, do not detect the second event.
          if (isLineMeasurement && lsa.UseMeanLevel)
          {
            // Rule 8, for line measurements whose LSA uses the mean level: scan back from the
            // previous event, stopping at a launch-level event. The event merges if the scan finds
            // an event with peak power above its trace's Fresnel saturation level or a reflectance
            // of at least -20. An LSA that does not use the mean level ends the scan without a
            // merge.
            bool leftQualifiedEventFound = false;
            int indexCur = olmEvents.IndexOf(previousEvent);
            // for each element before until we find the last launch or the first Rbs measured
            for (int i = indexCur; i >= 0; i--)
            {
              OlmPhysicalEvent olmEventTmp = olmEvents[i];
              MultiPulseEventAttribute oneEventAtt = olmEventTmp.PhysicalEvent.Tag as MultiPulseEventAttribute;

              // stop at the last launch to limit scanning
              if ((olmEventTmp.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
              {
                break;
              }

              if (oneEventAtt != null)
              {
                RbsLsa localLsa = oneEventAtt.PreviousRbs.Lsa;

                bool hasPower = ((oneEventAtt.PeakTrace != null) && (oneEventAtt.PeakPower > oneEventAtt.PeakTrace.FresnelSaturationLevel));
                leftQualifiedEventFound = hasPower || 
                  olmEventTmp.PhysicalEvent.Reflectance >= -20.0;
                if (leftQualifiedEventFound || (localLsa != null && !localLsa.UseMeanLevel))
                {
                  break;
                }
              }
            }

            if (leftQualifiedEventFound)
            {
              result.mustMerge = true;
              return result;
            }
          }
        }
      }

      // multimode traces have their own merge conditions
      if (eventAttribute.PreviousRbs.Trace != null && OlmAnalysis.IsMultiModeMeasurement(eventAttribute.PreviousRbs.Trace))
      {
        result = CheckMergeConditionsForMultimode(previousEvent, currentEvent);
        return result;
      }

      return result;
    }

    /// <summary>
    /// Only pulses within 1 ns of 5 ns, on units whose model name contains one particular string,
    /// are checked. The event merges when the distance from the previous CursorA to its LSA end is
    /// below the minimum from GetMinimumDistanceForMultimode. Without an LSA, the distance is
    /// measured to the event's own CursorA instead.
    /// </summary>
    private static MergeRequest CheckMergeConditionsForMultimode(OlmPhysicalEvent previousEvent, OlmPhysicalEvent currentEvent)
    {
      MergeRequest result = new MergeRequest();
      MultiPulseEventAttribute eventAttribute = currentEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
      if (Math.Abs(eventAttribute.PreviousRbs.Trace.Pulse - 5e-9) < 1e-9)
      {
        string modelName = eventAttribute.PreviousRbs.Trace.UnitA.ModelName;
        if (modelName.Contains("FTB-720-12CD"))
        {
          double minimumDistance = GetMinimumDistanceForMultimode(previousEvent);
          double distance = currentEvent.PhysicalEvent.CursorA - previousEvent.PhysicalEvent.CursorA;
          if (eventAttribute.PreviousRbs.Lsa != null)
            distance = eventAttribute.PreviousRbs.Lsa.EndPosition - previousEvent.PhysicalEvent.CursorA;

          if (distance < minimumDistance)
            result.mustMerge = true;
        }
      }
      return result;
    }

    /// <summary>
    /// Tries to split splitter events back out of a merged end-of-link zone, using the
    /// highest-dynamic-range PON trace. Nothing happens without such a trace or without a splitter
    /// among the expected link elements. The expected loss of the last splitter element sets the
    /// level threshold for the whole scan.
    /// </summary>
    internal void DemergeSplitters(SinglePulseTraceCollection singlePulseTraces)
    {
      SinglePulseTrace hiDynPonTrace = null;
      foreach (SinglePulseTrace trace in singlePulseTraces)
      {
        if (OlmMeasurement.IsHighestDynamicRangePonTrace(trace))
        {
          hiDynPonTrace = trace;
          break;
        }
      }

      if (hiDynPonTrace == null)
        return;

      int splitterCount = 0;
      double expectedLoss = 0;
      foreach (LinkElement linkElement in olmMeasurement.ExpectedLinkElements)
      {
        if (linkElement.Type == LinkElementType.Splitter)
          splitterCount++;
      }

      if (splitterCount == 0)
        return;

      OlmPhysicalEvent endEvent = null;
      MultiPulseEventAttribute endEventAtt = null;
      OlmPhysicalEvent splitter = null;
      OlmPhysicalEvent nextEvent = null;
      int splitterIndex = splitterCount - 1;
      expectedLoss = TemplateMatching.GetSplitterExpectedLoss(olmMeasurement.ExpectedLinkElements[splitterIndex]);

      // Scans backwards. Until an EndOfFiber event has been seen, no event can be a splitter.
      // After that, any event whose curve level exceeds the trace noise by max(5, expectedLoss -
      // 6) is a candidate. For example, an expected loss of 17 gives a threshold of noise + 11.
      for (int ii = multiPulseEventTable.Count - 1; ii >= 0; ii--)
      {
        OlmPhysicalEvent currentEvent = multiPulseEventTable[ii];
        if (endEventAtt != null && currentEvent.PhysicalEvent.CurveLevel > hiDynPonTrace.RmsNoise + Math.Max(5, expectedLoss - 6))
        {
          splitter = currentEvent;
          // A candidate that already has a loss outside a reflective zone is not demerged; it only
          // becomes the right-hand boundary. The continue skips the break below, which would
          // otherwise end the scan at that event.
          if (!Double.IsNaN(splitter.PhysicalEvent.Loss) && (splitter.PhysicalEvent.Status & EventStatus.EndOfReflectiveZone) == 0)
          {
            nextEvent = splitter;
            continue;
          }

          DemergeSplitter(hiDynPonTrace, splitter, nextEvent);

          bool mergedWithPrevious = false;
          // After demerging, a splitter still without a loss is treated as merged with the
          // previous event if its RBS is in noise and it lies within 1.5 pulse lengths of that
          // event. It then does not become the next boundary. Example: a 1 µs pulse, 10 ns
          // sampling and 0.5 spacing give 1.5 × 100 × 0.5 = 75.
          if (Double.IsNaN(splitter.PhysicalEvent.Loss) && ii > 1)
          {
            MultiPulseEventAttribute splitterAtt = splitter.PhysicalEvent.Tag as MultiPulseEventAttribute;
            PhysicalEvent previousEvent = multiPulseEventTable[ii - 1].PhysicalEvent;
            double sampleSpacing = hiDynPonTrace.ConvertSampleIndexToPosition(1) - hiDynPonTrace.ConvertSampleIndexToPosition(0);
            if (splitterAtt.PreviousRbs.IsInNoise && splitter.PhysicalEvent.CursorA - previousEvent.CursorA < 1.5 * hiDynPonTrace.Pulse / hiDynPonTrace.SamplingPeriod * sampleSpacing)
              mergedWithPrevious = true;
          }

          if (!mergedWithPrevious)
          {
            splitterIndex--;
            nextEvent = splitter;
          }
        }

        // The end-of-fiber event becomes the first right-hand boundary. If it has no attribute,
        // the whole pass is abandoned.
        if ((currentEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) != 0)
        {
          endEvent = currentEvent;
          endEventAtt = endEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          if (endEventAtt == null)
            return;
          nextEvent = currentEvent;
        }

        // The first event found with a real loss outside a reflective zone ends the scan, leaving
        // the events before it untouched.
        if (!Double.IsNaN(currentEvent.PhysicalEvent.Loss) && (currentEvent.PhysicalEvent.Status & EventStatus.EndOfReflectiveZone) == 0)
          break;
      }
    }

    /// <summary>
    /// Measures the tail between a splitter and the next event on the high-dynamic-range trace. It
    /// follows the splitter's falling edge, then finds where a flat tail starts and ends. If the
    /// noise-corrected tail level is still above the noise, it moves the splitter's CursorB to the
    /// tail start and fits a mean LSA over the tail. That LSA becomes the next event's previous RBS
    /// and the splitter's next RBS, and both events are then re-measured.
    /// </summary>
    private void DemergeSplitter(SinglePulseTrace hiDynPonTrace, OlmPhysicalEvent splitter, OlmPhysicalEvent nextEvent)
    {
      int index = hiDynPonTrace.ConvertPositionToSampleIndex(splitter.PhysicalEvent.CursorA);
      int endIndex = hiDynPonTrace.ConvertPositionToSampleIndex(nextEvent.PhysicalEvent.CursorA);
      // Two samples past the next event's CursorA, capped at Length - 3 so that samples[index + 1]
      // stays in range.
      endIndex = Math.Min(endIndex + 2, hiDynPonTrace.Samples.Length - 3);
      double[] samples = hiDynPonTrace.Samples;
      // Reference fall slope per sample, proportional to the acquisition bandwidth times the
      // sampling period. The edge counts as steep once the steepest derivative seen is below a
      // third of this value.
      double maxFallSlope = -5.0 / Math.Log(10.0) * 2.0 * Math.PI * hiDynPonTrace.AcquisitionDatas[0].Bandwidth * hiDynPonTrace.SamplingPeriod;
      double sampleSpacing = hiDynPonTrace.ConvertSampleIndexToPosition(1) - hiDynPonTrace.ConvertSampleIndexToPosition(0);
      double minTailSlope = -0.0009000000000000001 / sampleSpacing;
      double minDerivative = 0;
      int tailStart = 0;
      int tailEnd = endIndex;
      double powerSum = 0;
      double tailLevel = 0;

      // follow the falling edge of the splitter and then the tail until the next event
      for (; index < endIndex && index < tailEnd; index++)
      {
        double derivative = samples[index + 1] - samples[index];
        if (derivative < minDerivative)
        {
          minDerivative = derivative;
        }
        else if (minDerivative < maxFallSlope / 3.0)
        {
          if (tailStart > 0 && samples[index + 1] > tailLevel + 1.5 && samples[index + 1] > samples[index])
          {
            tailEnd = index;
            if (samples[index] > tailLevel + 1.5)
            {
              tailEnd--;
              break;
            }
          }

          if (derivative > minTailSlope && tailStart == 0)
            tailStart = index;

          if (tailStart > 0)
          {
            // The tail level is a running mean in linear power. Each sample, floored at the noise,
            // adds 10^(level/5), and the mean is converted back with 5·log10. The result is never
            // allowed below noise + 0.9.
            powerSum += Math.Pow(10.0, Math.Max(samples[index], hiDynPonTrace.RmsNoise) / 5.0);
            tailLevel = 5.0 * Math.Log10(powerSum / (index - tailStart + 1));
            tailLevel = Math.Max(tailLevel, hiDynPonTrace.RmsNoise + 0.9);
          }
        }
      }

      int firstIndex = tailStart;
      int lastIndex = tailEnd;
      if (firstIndex > 0 && lastIndex > firstIndex)
      {
        double pulseSamples = hiDynPonTrace.Pulse / hiDynPonTrace.SamplingPeriod;
        // A tail longer than one pulse and more than 4 above the noise is trimmed from the left. A
        // shorter or fainter tail is instead extended to the left over samples that stay within
        // 1.5 of the tail level.
        bool longTail = lastIndex - firstIndex > pulseSamples && tailLevel > hiDynPonTrace.RmsNoise + 4.0;
        if (longTail)
        {
          double sum = 0;
          for (int k = firstIndex; k <= lastIndex; k++)
            sum += samples[k];

          double fiberSlope = -hiDynPonTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation / sampleSpacing;
          for (; lastIndex - firstIndex > pulseSamples && samples[firstIndex] > hiDynPonTrace.RmsNoise; firstIndex++)
          {
            // meanGain is the mean including the first sample, minus the mean without it, plus
            // half the negative fiber slope per sample. It stays non-negative while the first
            // sample is still high, and trimming stops once it turns negative.
            double meanGain = sum / (lastIndex - firstIndex + 1) - (sum - samples[firstIndex]) / (lastIndex - firstIndex) + fiberSlope / 2.0;
            if (meanGain < 0)
              break;
            sum -= samples[firstIndex];
          }
          tailStart = firstIndex;
        }
        else
        {
          while (tailStart > 0 && samples[tailStart - 1] < tailLevel + 1.5)
            tailStart--;
        }

        // Removes the noise contribution in linear power. A tail 3 above the noise gives 10^0.6 -
        // 1 ≈ 2.98, and 5·log10(2.98) ≈ 2.37, so the result is about 2.37 above the noise. The
        // tail is used only if the result is still above the noise.
        tailLevel = 5.0 * Math.Log10(Math.Pow(10.0, tailLevel / 5.0) - Math.Pow(10.0, hiDynPonTrace.RmsNoise / 5.0));
        if (tailLevel > hiDynPonTrace.RmsNoise)
        {
          splitter.PhysicalEvent.CursorBIndex = tailStart;
          splitter.PhysicalEvent.CursorB = hiDynPonTrace.ConvertSampleIndexToPosition(tailStart);

          RbsLsa tailLsa = new RbsLsa();
          tailLsa.UseDefaultSlopeForMeanFit = true;
          tailLsa.ForceMeanFit(splitter.PhysicalEvent.CursorB, nextEvent.PhysicalEvent.CursorA, hiDynPonTrace);

          MultiPulseEventAttribute nextEventAtt = nextEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          nextEventAtt.PreviousRbs = new RbsAttribute(hiDynPonTrace);
          nextEventAtt.PreviousRbs.Lsa = tailLsa;
          MultiPulseEventAttribute splitterAtt = splitter.PhysicalEvent.Tag as MultiPulseEventAttribute;
          splitterAtt.NextRbs = nextEventAtt.PreviousRbs;

          MultiPulseEventCharacterization.UpdateEventMeasurement(splitter, splitter, nextEvent, hiDynPonTrace.FirstPhysicalFiberCharacteristics);
          MultiPulseEventCharacterization.UpdateEventMeasurement(nextEvent, nextEvent, null, hiDynPonTrace.FirstPhysicalFiberCharacteristics);

          // A short span, under 80 between the cursors, with a tail fit under 50 and a measured
          // splitter loss marks the splitter EndOfReflectiveZone.
          if (nextEvent.PhysicalEvent.CursorA - splitter.PhysicalEvent.CursorA < 80 && splitterAtt.NextRbs.Lsa != null &&
              splitterAtt.NextRbs.Lsa.FitLength < 50 && !Double.IsNaN(splitter.PhysicalEvent.Loss))
          {
            splitter.PhysicalEvent.Status |= EventStatus.EndOfReflectiveZone;
          }
        }
      }
    }

    /// <summary>
    /// Minimum distance for the multimode merge test. It is zero without a reflectance or more than
    /// 5 nm away from 850 or 1300. At 850 it is 11 unless the reflectance is below -30. At 1300 it
    /// is 0 below -55, 7 below -30 and 11 otherwise, so -40 at 1300 gives 7.
    /// </summary>
    private static double GetMinimumDistanceForMultimode(OlmPhysicalEvent olmEvent)
    {
      if (Double.IsNaN(olmEvent.PhysicalEvent.Reflectance))
        return 0;

      // 850 nm
      if (Math.Abs(olmEvent.Wavelength - 850e-9) < 5e-9)
      {
        if (olmEvent.PhysicalEvent.Reflectance < -30)
          return 0;
        return 11;
      }

      // 1300 nm
      if (Math.Abs(olmEvent.Wavelength - 1300e-9) < 5e-9)
      {
        if (olmEvent.PhysicalEvent.Reflectance < -55)
          return 0;
        if (olmEvent.PhysicalEvent.Reflectance < -30)
          return 7;
        return 11;
      }

      return 0;
    }

    /// <summary>
    /// Passes the cached traces, the measurement and the table, so that MergeSections can
    /// re-measure the next event over long sections. When the last event is removed, the previous
    /// event keeps the lower of the two local noises.
    /// </summary>
    private void RemoveEvent(int eventIndex)
    {
      OlmPhysicalEvent eventToRemove = multiPulseEventTable[eventIndex];
      OlmPhysicalEvent nextEvent = null;
      if (eventIndex < multiPulseEventTable.Count - 1)
        nextEvent = multiPulseEventTable[eventIndex + 1];

      OlmPhysicalEvent previousEvent = null;
      if (eventIndex > 0)
      {
        previousEvent = multiPulseEventTable[eventIndex - 1];
        if (eventIndex == multiPulseEventTable.Count - 1)
          previousEvent.PhysicalEvent.LocalNoise = DspTools.Min(previousEvent.PhysicalEvent.LocalNoise, eventToRemove.PhysicalEvent.LocalNoise);
      }

      SinglePulseTraceCollection singlePulseTraces = SinglePulseTraceInfoStore.GetSinglePulseTraces();
      MeasureAcrossEventToRemove(eventToRemove, previousEvent, nextEvent, singlePulseTraces, olmMeasurement, multiPulseEventTable, false);
      multiPulseEventTable.RemoveAt(eventIndex);
    }

    /// <summary>
    /// Removal without trace context. The null context means MergeSections never re-measures the
    /// next event; it merges the LSAs or keeps the better one instead.
    /// </summary>
    private static void RemoveEvent(OlmPhysicalEventCollection multiPulseEventTable, int eventIndex)
    {
      OlmPhysicalEvent eventToRemove = multiPulseEventTable[eventIndex];
      OlmPhysicalEvent nextEvent = null;
      if (eventIndex < multiPulseEventTable.Count - 1)
        nextEvent = multiPulseEventTable[eventIndex + 1];

      OlmPhysicalEvent previousEvent = null;
      if (eventIndex > 0)
      {
        previousEvent = multiPulseEventTable[eventIndex - 1];
        if (eventIndex == multiPulseEventTable.Count - 1)
          previousEvent.PhysicalEvent.LocalNoise = DspTools.Min(previousEvent.PhysicalEvent.LocalNoise, eventToRemove.PhysicalEvent.LocalNoise);
      }

      MeasureAcrossEventToRemove(eventToRemove, previousEvent, nextEvent, false);
      multiPulseEventTable.RemoveAt(eventIndex);
    }

    internal static void MeasureAcrossEventToRemove(OlmPhysicalEvent olmEventToRemove, OlmPhysicalEvent previousOlmEvent, OlmPhysicalEvent nextOlmEvent, bool forceValidation)
    {
      MeasureAcrossEventToRemove(olmEventToRemove, previousOlmEvent, nextOlmEvent, null, null, null, forceValidation);
    }

    /// <summary>
    /// Marks the event removed, here and on its detection trace, merges its previous RBS into the
    /// next event's, and recomputes the next event's loss. It then gives the previous event the
    /// removed event's SubCursorB and, when both neighbours exist, the next event's previous RBS as
    /// its NextRbs, and recomputes that loss. The event is not deleted here; callers remove it
    /// afterwards.
    /// </summary>
    internal static void MeasureAcrossEventToRemove(OlmPhysicalEvent olmEventToRemove, OlmPhysicalEvent previousOlmEvent, OlmPhysicalEvent nextOlmEvent,
                                                    SinglePulseTraceCollection singlePulseTraces, OlmMeasurement olmMeasurement,
                                                    OlmPhysicalEventCollection multipulseTable, bool forceValidation)
    {
      PhysicalEvent eventToRemove = olmEventToRemove.PhysicalEvent;
      TagEventAsRemovedInEventTable(eventToRemove);

      if (nextOlmEvent != null)
      {
        OlmPhysicalEventCollection remainingEvents = null;
        if (multipulseTable != null)
        {
          // Table without the event being removed, compared by reference, so that re-measuring the
          // next event does not see the removed event as a neighbour.
          remainingEvents = new OlmPhysicalEventCollection();
          foreach (OlmPhysicalEvent olmEvent in multipulseTable)
          {
            if (!object.ReferenceEquals(olmEvent, olmEventToRemove))
              remainingEvents.Add(olmEvent);
          }
        }

        MergeSections(olmEventToRemove, previousOlmEvent, nextOlmEvent, singlePulseTraces, olmMeasurement, remainingEvents, forceValidation);
        MultiPulseEventCharacterization.UpdateEventLoss(nextOlmEvent, null);
      }

      if (previousOlmEvent != null)
      {
        previousOlmEvent.PhysicalEvent.SubCursorB = eventToRemove.SubCursorB;
        if (nextOlmEvent != null)
        {
          MultiPulseEventAttribute previousEventAtt = previousOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          MultiPulseEventAttribute nextEventAtt = nextOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          previousEventAtt.NextRbs = nextEventAtt.PreviousRbs;
          MultiPulseEventCharacterization.UpdateEventLoss(previousOlmEvent, nextOlmEvent);
        }
      }
    }

    /// <summary>
    /// Sets Removed on the attribute, and also on the nearest event of its detection trace that
    /// lies closer than the position of sample index 2. Events without an attribute are skipped.
    /// </summary>
    private static void TagEventAsRemovedInEventTable(PhysicalEvent eventToTag)
    {
      MultiPulseEventAttribute eventAtt = eventToTag.Tag as MultiPulseEventAttribute;
      if (eventAtt == null)
        return;

      eventAtt.Removed = true;
      if (eventAtt.DetectionTrace == null)
        return;

      // tag the matching event in the detection trace too
      PhysicalEventCollection detectedEvents = eventAtt.DetectionTrace.PhysicalEvents;
      double minDistance = Double.PositiveInfinity;
      PhysicalEvent closestEvent = null;
      double maxDistance = eventAtt.DetectionTrace.ConvertSampleIndexToPosition(2);
      foreach (PhysicalEvent detectedEvent in detectedEvents)
      {
        double distance = Math.Abs(detectedEvent.CursorA - eventToTag.CursorA);
        // The scan stops as soon as the distance stops shrinking. This finds the nearest event
        // only when the detected events are ordered by position.
        if (!(distance < minDistance))
          break;

        minDistance = distance;
        if (minDistance < maxDistance)
          closestEvent = detectedEvent;
      }

      if (closestEvent != null)
      {
        MultiPulseEventAttribute closestEventAtt = closestEvent.Tag as MultiPulseEventAttribute;
        if (closestEventAtt != null)
          closestEventAtt.Removed = true;
      }
    }

    /// <summary>
    /// Folds the removed event's previous RBS into the next event's. Nothing changes if either
    /// event has a launch-level problem or lacks an attribute, or if the removed event's LSA is
    /// missing or at or below its noise. If the next LSA is unusable, the next event takes the
    /// removed RBS. Otherwise the LSAs are merged; if that fails, long sections are re-measured and
    /// other cases keep the better LSA.
    /// </summary>
    private static void MergeSections(OlmPhysicalEvent currentOlmEvent, OlmPhysicalEvent previousOlmEvent, OlmPhysicalEvent nextOlmEvent,
                                      SinglePulseTraceCollection singlePulseTraces, OlmMeasurement olmMeasurement,
                                      OlmPhysicalEventCollection multipulseTable, bool forceValidation)
    {
      PhysicalEvent currentEvent = currentOlmEvent.PhysicalEvent;
      PhysicalEvent nextEvent = nextOlmEvent.PhysicalEvent;
      if ((currentEvent.Status & EventStatus.HasLaunchLevelProblem) != 0)
        return;

      MultiPulseEventAttribute currentEventAtt = currentEvent.Tag as MultiPulseEventAttribute;
      MultiPulseEventAttribute nextEventAtt = nextEvent.Tag as MultiPulseEventAttribute;
      if (currentEventAtt == null || nextEventAtt == null)
        return;

      if (currentEventAtt.PreviousRbs.Lsa == null || (nextEvent.Status & EventStatus.HasLaunchLevelProblem) != 0 ||
          currentEventAtt.PreviousRbs.Lsa.Mean <= currentEventAtt.PreviousRbs.NoiseLevel)
        return;

      if (nextEventAtt.PreviousRbs.Lsa == null || (nextEvent.Status & EventStatus.HasLaunchLevelProblem) != 0 ||
          nextEventAtt.PreviousRbs.Lsa.Mean <= nextEventAtt.PreviousRbs.NoiseLevel)
      {
        nextEventAtt.PreviousRbs = currentEventAtt.PreviousRbs;
        return;
      }

      RbsAttribute nextRbs = nextEventAtt.PreviousRbs;
      RbsAttribute currentRbs = currentEventAtt.PreviousRbs;
      bool merged = nextRbs.Lsa.MergeRbsLsa(currentRbs.Lsa, forceValidation);
      if (merged)
      {
        nextOlmEvent.PhysicalEvent.SubCursorA = currentOlmEvent.PhysicalEvent.SubCursorA;
        return;
      }

      // Longest non-noise fit on either side of the removed event. Above 5000, and with full
      // context, the next event takes the removed event's SubCursorA and is measured again as if
      // it had never been detected.
      double longestFitLength = 0;
      if (currentEventAtt.NextRbs.Lsa != null && !currentEventAtt.NextRbs.IsInNoise)
        longestFitLength = currentEventAtt.NextRbs.Lsa.FitLength;
      if (currentEventAtt.PreviousRbs.Lsa != null && !currentEventAtt.PreviousRbs.IsInNoise)
        longestFitLength = Math.Max(longestFitLength, currentEventAtt.PreviousRbs.Lsa.FitLength);

      // long sections: measure again the next event as if it was undetected
      if (olmMeasurement != null && singlePulseTraces != null && singlePulseTraces.Count > 0 && multipulseTable != null && longestFitLength > 5000)
      {
        nextOlmEvent.PhysicalEvent.SubCursorA = currentOlmEvent.PhysicalEvent.SubCursorA;
        nextRbs.Clear();
        MeasureUndetectedEvent(nextOlmEvent, multipulseTable, singlePulseTraces, olmMeasurement);
        return;
      }

      KeepTheBestOfTwoLsaAfterEventRemoval(currentEvent, nextEvent);
    }

    /// <summary>
    /// Chooses which RBS the next event keeps. When both fits have positive length, multimode
    /// traces keep the earlier-starting LSA if the slopes match within 1e-5, and otherwise the LSA
    /// whose slope is closer to the typical attenuation. Single-mode traces try
    /// ChooseBestRbsQuality, then the projected error at the next CursorA, then the fit lengths.
    /// When either fit length is not positive, the lower RMS error wins.
    /// </summary>
    private static void KeepTheBestOfTwoLsaAfterEventRemoval(PhysicalEvent currentEvent, PhysicalEvent nextEvent)
    {
      MultiPulseEventAttribute currentEventAtt = currentEvent.Tag as MultiPulseEventAttribute;
      MultiPulseEventAttribute nextEventAtt = nextEvent.Tag as MultiPulseEventAttribute;
      RbsAttribute nextRbs = nextEventAtt.PreviousRbs;
      RbsAttribute currentRbs = currentEventAtt.PreviousRbs;

      if (currentRbs.Lsa.FitLength > 0 && nextRbs.Lsa.FitLength > 0)
      {
        PhysicalFiberCharacteristics fiberCharacteristics = currentRbs.Trace.FirstPhysicalFiberCharacteristics;
        if (currentRbs.Trace.FirstPhysicalFiberCharacteristics.IsMultiMode)
        {
          if (Math.Abs(nextRbs.Lsa.Slope - currentRbs.Lsa.Slope) < 1e-05)
          {
            if (nextRbs.Lsa.StartPosition < currentRbs.Lsa.StartPosition)
            {
              nextEventAtt.PreviousRbs = currentRbs;
              return;
            }
          }
          else if (Math.Abs(nextRbs.Lsa.Slope - fiberCharacteristics.TypicalFiberAttenuation) > Math.Abs(currentRbs.Lsa.Slope - fiberCharacteristics.TypicalFiberAttenuation))
          {
            nextEventAtt.PreviousRbs = currentRbs;
            return;
          }
        }
        else
        {
          RbsAttribute bestRbs = MultiPulseEventCharacterization.ChooseBestRbsQuality(nextEventAtt.PreviousRbs, currentRbs,
                                      Math.Min(currentRbs.Lsa.StartPosition, nextRbs.Lsa.StartPosition), nextEvent.CursorA, null, null);
          if (bestRbs == null && currentRbs.Lsa.GetProjectedLevelError(nextEvent.CursorA) < nextEventAtt.PreviousRbs.Lsa.GetProjectedLevelError(nextEvent.CursorA))
            bestRbs = currentRbs;

          if (bestRbs == null)
          {
            // Fit lengths decide only when one is more than five times the other. For example, 600
            // against 100 keeps the removed event's RBS, while 300 against 100 leaves the next
            // event's RBS unchanged.
            if (currentRbs.Lsa.FitLength > nextEventAtt.PreviousRbs.Lsa.FitLength * 5)
              bestRbs = currentRbs;
            else if (currentRbs.Lsa.FitLength * 5 < nextEventAtt.PreviousRbs.Lsa.FitLength)
              bestRbs = nextEventAtt.PreviousRbs;
          }

          if (bestRbs != null)
          {
            nextEventAtt.PreviousRbs = bestRbs;
            return;
          }
        }
      }
      else if (currentRbs.Lsa.RmsError < nextRbs.Lsa.RmsError)
      {
        nextEventAtt.PreviousRbs = currentRbs;
      }
    }

    /// <summary>
    /// Finds the detection-trace event behind a consolidated event. An event with the same CursorA
    /// is returned directly. A sub-event at that position yields a new PhysicalEvent built from the
    /// sub-event and its parent's CursorB, with isSub set. Returns null without an attribute or
    /// detection trace, or when nothing matches.
    /// </summary>
    internal static PhysicalEvent FindSinglePulseDetectedEvent(OlmPhysicalEvent olmEvent, out bool isSub)
    {
      isSub = false;
      MultiPulseEventAttribute eventAtt = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
      if (eventAtt == null || eventAtt.DetectionTrace == null)
        return null;

      PhysicalEvent result = null;
      foreach (PhysicalEvent detectedEvent in eventAtt.DetectionTrace.PhysicalEvents)
      {
        if (Math.Abs(detectedEvent.CursorA - olmEvent.PhysicalEvent.CursorA) < Double.Epsilon)
        {
          result = detectedEvent;
          break;
        }

        foreach (SubEvent subEvent in detectedEvent.SubEvents)
        {
          if (subEvent.Position == olmEvent.PhysicalEvent.CursorA)
          {
            result = new PhysicalEvent();
            result.CursorA = subEvent.Position;
            result.CursorB = detectedEvent.CursorB;
            result.CursorBIndex = detectedEvent.CursorBIndex;
            result.CursorAIndex = eventAtt.DetectionTrace.ConvertPositionToSampleIndex(subEvent.Position);
            result.Type = subEvent.Type;
            isSub = true;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Re-measures an event as though per-trace detection had missed it. It rebuilds the event's
    /// attributes, relinks the RBSs of its neighbours, runs the merge tests, and recomputes the
    /// measurements of the event and its neighbours.
    /// </summary>
    internal static void MeasureUndetectedEvent(OlmPhysicalEvent olmEvent, OlmPhysicalEventCollection surroundingEvents,
                                                SinglePulseTraceCollection allSinglePulseTraces, OlmMeasurement olmMeasurement)
    {
      SinglePulseTraceCollection singlePulseTraces;
      bool onlyEarlyAnalysis = true;
      foreach (SinglePulseTrace trace in allSinglePulseTraces)
      {
        if (!OlmMeasurement.IsTraceEarlyAnalysis(trace))
        {
          onlyEarlyAnalysis = false;
          break;
        }
      }

      // If any trace is not early-analysis, only final-analysis traces at the event's wavelength
      // are used. Only when every trace is early-analysis are all traces at that wavelength used.
      if (!onlyEarlyAnalysis)
        singlePulseTraces = OlmAnalysis.FilterFinalAnalysisSinglePulseTraces(allSinglePulseTraces, olmEvent.Wavelength);
      else
        singlePulseTraces = OlmAnalysis.FilterSinglePulseTraces(allSinglePulseTraces, olmEvent.Wavelength);

      MultiPulseEventCharacterization.UpdateEventAttribute(olmEvent, singlePulseTraces, surroundingEvents, olmMeasurement);
      MultiPulseEventAttribute eventAtt = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
      // insideDynamicZone starts true when the estimated level is above the noise, and it becomes
      // true if either neighbour's level is above its own noise. It feeds the merge tests below.
      bool insideDynamicZone = eventAtt.EstimatedCurveLevel > eventAtt.PreviousRbs.NoiseLevel;

      OlmPhysicalEvent previousEvent = null;
      MultiPulseEventAttribute previousEventAtt = null;
      int eventIndex = surroundingEvents.IndexOf(olmEvent);
      if (eventIndex > 0)
      {
        previousEvent = surroundingEvents[eventIndex - 1];
        previousEventAtt = previousEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
      }

      if (previousEventAtt != null)
      {
        // Without its own LSA, a previous next-LSA that reaches past this event's CursorA is
        // dropped. With an LSA, the previous event's next RBS becomes this event's previous RBS.
        if (eventAtt.PreviousRbs.Lsa == null)
        {
          if (previousEventAtt.NextRbs.Lsa != null && previousEventAtt.NextRbs.Lsa.EndPosition > olmEvent.PhysicalEvent.CursorA)
            previousEventAtt.NextRbs.Lsa = null;
        }
        else
        {
          previousEventAtt.NextRbs = eventAtt.PreviousRbs;
        }

        // A previous peak found beyond its CursorB lies outside that event, so the peak data are
        // reset to the previous CursorA and the reflectance attributes are rebuilt.
        if (previousEventAtt.PeakPosition > previousEvent.PhysicalEvent.CursorB)
        {
          previousEventAtt.PeakPower = Double.NaN;
          previousEventAtt.PeakTrace = null;
          previousEventAtt.PeakPosition = previousEvent.PhysicalEvent.CursorA;
          MultiPulseEventCharacterization.UpgradeReflectanceAttributes(previousEvent, singlePulseTraces, surroundingEvents);
        }
        insideDynamicZone |= previousEventAtt.EstimatedCurveLevel > previousEventAtt.PreviousRbs.NoiseLevel;
      }

      OlmPhysicalEvent nextEvent = null;
      if (eventIndex < surroundingEvents.Count - 1)
      {
        nextEvent = surroundingEvents[eventIndex + 1];
        // The neighbour cursors are tied together. The next event's previous RBS is then cleared
        // and rebuilt from the filtered traces.
        nextEvent.PhysicalEvent.SubCursorA = olmEvent.PhysicalEvent.CursorB;
        olmEvent.PhysicalEvent.SubCursorB = nextEvent.PhysicalEvent.CursorA;
      }

      if (nextEvent != null)
      {
        MultiPulseEventAttribute nextEventAtt = nextEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
        if (nextEventAtt != null)
          nextEventAtt.PreviousRbs.Clear();

        MultiPulseEventCharacterization.UpdateEventAttribute(nextEvent, singlePulseTraces, surroundingEvents, olmMeasurement);
        nextEventAtt = nextEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
        if (nextEventAtt != null)
        {
          eventAtt.NextRbs = nextEventAtt.PreviousRbs;
          insideDynamicZone |= nextEventAtt.EstimatedCurveLevel > nextEventAtt.PreviousRbs.NoiseLevel;
        }
      }

      // Finds the nearest left-qualified and right-qualified events. If none qualifies on a side,
      // that variable ends up as the outermost event scanned, or null when that side has no
      // events.
      OlmPhysicalEvent leftQualifiedEvent = null;
      for (int index = eventIndex - 1; index >= 0; index--)
      {
        leftQualifiedEvent = surroundingEvents[index];
        if (MultiPulseEventAttribute.IsLeftQualified(leftQualifiedEvent))
          break;
      }

      OlmPhysicalEvent rightQualifiedEvent = null;
      for (int index = eventIndex + 1; index < surroundingEvents.Count; index++)
      {
        rightQualifiedEvent = surroundingEvents[index];
        if (MultiPulseEventAttribute.IsRightQualified(rightQualifiedEvent))
          break;
      }

      // The event is merge-tested against the left-qualified event, with the right-qualified one
      // as lookahead. The next event is then tested against this event, unless it is the end of
      // fiber.
      bool mergedWithPrevious = ApplyMergeConditions(null, leftQualifiedEvent, olmEvent, rightQualifiedEvent, ref insideDynamicZone, surroundingEvents, olmMeasurement.Line != null);
      if (nextEvent != null && (nextEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) != EventStatus.EndOfFiber)
        ApplyMergeConditions(leftQualifiedEvent, olmEvent, nextEvent, null, ref insideDynamicZone, surroundingEvents, olmMeasurement.Line != null);

      // Loss is measured from the nearest left-qualified event at or before this one, or from the
      // first event if none qualifies. The next event measures from itself when it is
      // left-qualified.
      OlmPhysicalEvent measureStartEvent = olmEvent;
      for (int index = eventIndex; index >= 0 && !MultiPulseEventAttribute.IsLeftQualified(measureStartEvent); index--)
      {
        measureStartEvent = surroundingEvents[index];
      }

      PhysicalFiberCharacteristics fiberCharacteristics = singlePulseTraces[0].PhysicalFiberCharacteristics[0];
      OlmPhysicalEvent lossSourceEvent = measureStartEvent;
      MultiPulseEventCharacterization.UpdateEventMeasurement(lossSourceEvent, olmEvent, nextEvent, fiberCharacteristics);
      if (MultiPulseEventAttribute.IsLeftQualified(nextEvent))
        lossSourceEvent = nextEvent;

      OlmPhysicalEvent afterNextEvent = null;
      if (eventIndex + 2 < surroundingEvents.Count)
        afterNextEvent = surroundingEvents[eventIndex + 2];

      MultiPulseEventCharacterization.UpdateEventMeasurement(lossSourceEvent, nextEvent, afterNextEvent, fiberCharacteristics);
      MultiPulseEventCharacterization.UpdateEventMeasurement(leftQualifiedEvent, previousEvent, olmEvent, fiberCharacteristics);

      // When the first merge test merged, the losses of both this event and its predecessor are
      // set to NaN after measurement.
      if (mergedWithPrevious)
      {
        previousEvent.PhysicalEvent.Loss = Double.NaN;
        olmEvent.PhysicalEvent.Loss = Double.NaN;
      }
    }

    /// <summary>
    /// Finishing pipeline for the table. The last event gets lowestRmsNoise as its LocalNoise and
    /// the losses and levels are recomputed. Event types are refreshed unless the measurement type
    /// is the consolidated one. ValidateEvents may then remove events, and MergeEvents finally
    /// folds weak events into their neighbours, so removed events never take part in a merge.
    /// </summary>
    private void UpdateEventsMeasurement(PhysicalFiberCharacteristics fiberCharacteristics)
    {
      if (multiPulseEventTable.Count > 0)
        multiPulseEventTable[multiPulseEventTable.Count - 1].PhysicalEvent.LocalNoise = lowestRmsNoise;

      MultiPulseEventCharacterization.UpdateEventsMeasurement(multiPulseEventTable, fiberCharacteristics);

      if (!olmMeasurement.IsMeasurementType("OtdrConsolidated"))
        UpdateEventType();

      if (!doSkipEventValidation)
        ValidateEvents();

      if (!doNotMergeEvents)
        MergeEvents();
    }

    /// <summary>
    /// Walks the table forward, normalizing each event and deciding whether to drop it.
    /// Launch-level events become reflections and are never removed, and neither is any event at a
    /// negative position. Removal goes through RemoveEvent, and ii steps back so the event that
    /// moves into the slot is checked next.
    /// </summary>
    private void ValidateEvents()
    {
      RbsLsa lastLsa = null;
      for (int ii = 0; ii < multiPulseEventTable.Count; ii++)
      {
        OlmPhysicalEvent olmEvent = multiPulseEventTable[ii];
        PhysicalEvent physEvent = olmEvent.PhysicalEvent;
        bool removeIt = false;

        if ((physEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
          physEvent.Type = EventType.Reflection;

        // clamp unrealistic gains
        if (physEvent.Loss < -2.5)
        {
          // Gains between -2.5 and -3.5 are clamped to -1.5, and stronger gains become NaN. For
          // example, -3 becomes -1.5 and -4 becomes NaN.
          if (physEvent.Loss < -3.5)
            physEvent.Loss = Double.NaN;
          else
            physEvent.Loss = -1.5;
        }

        if ((physEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel && !(physEvent.Position < 0))
        {
          if (physEvent.Type == EventType.NegativeSplice)
          {
            if (physEvent.Loss < -0.5)
              physEvent.Type = EventType.NegativeSplice;
            if (physEvent.Loss > 0 && physEvent.Type == EventType.NegativeSplice)
              physEvent.Type = EventType.NegativeSplice;
          }

          MultiPulseEventAttribute eventAtt = (MultiPulseEventAttribute)physEvent.Tag;

          // a small reflection can be caused by the speckle noise only
          bool inSpeckleNoise = false;
          // A reflection counts as speckle when its peak above the RBS is below four total-noise
          // sigmas at its estimated level. This requires the estimator, a known level and a peak
          // trace whose noise is below that level.
          if (physEvent.Type == EventType.Reflection && speckleNoiseEstimator != null && !Double.IsNaN(eventAtt.EstimatedCurveLevel) &&
              eventAtt.PeakTrace != null && eventAtt.PeakTrace.RmsNoise < eventAtt.EstimatedCurveLevel)
          {
            double totalNoiseSigma = speckleNoiseEstimator.GetTotalNoiseSigma(eventAtt.EstimatedCurveLevel, eventAtt.PeakTrace);
            inSpeckleNoise = physEvent.PeakReflectionToRbs < 4 * totalNoiseSigma;
          }

          // lastLsa holds the most recent previous LSA seen in the forward walk. Its fit length
          // sets the sample count for the previous-side sigma.
          if (eventAtt.PreviousRbs.Lsa != null)
            lastLsa = eventAtt.PreviousRbs.Lsa;

          if (physEvent.Type == EventType.NegativeSplice || inSpeckleNoise)
          {
            // Only splices and speckle reflections whose estimated loss is under 3, or whose level
            // is within 2 of the noise, are tested against the loss thresholds.
            if (eventAtt.EstimatedLoss < 3 || (eventAtt.PreviousRbs != null && eventAtt.EstimatedCurveLevel < eventAtt.PreviousRbs.NoiseLevel + 2))
            {
              double speckleMargin = 0;
              if (speckleNoiseEstimator != null && !Double.IsNaN(eventAtt.EstimatedCurveLevel))
              {
                double previousSpeckleSigma = Double.NaN;
                double previousLsaSigma = Double.NaN;
                if (eventAtt.PreviousRbs.Trace != null)
                {
                  previousSpeckleSigma = speckleNoiseEstimator.GetSpeckleSigma(eventAtt.EstimatedCurveLevel, eventAtt.PreviousRbs.Trace);
                  double sampleSpacing = eventAtt.PreviousRbs.Trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(eventAtt.PreviousRbs.Trace.SamplingPeriod);
                  previousLsaSigma = previousSpeckleSigma;
                  if (lastLsa != null)
                  {
                    double sqrtSampleCount = Math.Sqrt(lastLsa.FitLength / sampleSpacing);
                    // Averaging over the fit divides the sigma by the square root of its sample
                    // count, scaled by 4.5·sqrt(12) ≈ 15.6, and the result never exceeds the raw
                    // sigma. The sigma therefore only shrinks once the fit spans more than about
                    // 243 samples.
                    previousLsaSigma = Math.Min(previousSpeckleSigma, 4.5 * Math.Sqrt(12) * previousSpeckleSigma / sqrtSampleCount);
                  }
                }

                double nextSpeckleSigma = Double.NaN;
                double nextLsaSigma = Double.NaN;
                if (eventAtt.NextRbs.Trace != null)
                {
                  nextSpeckleSigma = speckleNoiseEstimator.GetSpeckleSigma(eventAtt.EstimatedEndLevel, eventAtt.NextRbs.Trace);
                  double sampleSpacing = eventAtt.NextRbs.Trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(eventAtt.NextRbs.Trace.SamplingPeriod);
                  nextLsaSigma = nextSpeckleSigma;
                  if (eventAtt.NextRbs.Lsa != null)
                  {
                    double sqrtSampleCount = Math.Sqrt(eventAtt.NextRbs.Lsa.FitLength / sampleSpacing);
                    nextLsaSigma = Math.Min(nextSpeckleSigma, 4.5 * Math.Sqrt(12) * nextSpeckleSigma / sqrtSampleCount);
                  }
                }

                // The two side sigmas combine in quadrature, for example 0.03 and 0.04 give 0.05.
                // When one of them is NaN, the other is used alone.
                double combinedSigma = previousLsaSigma;
                if (Double.IsNaN(combinedSigma))
                  combinedSigma = nextLsaSigma;
                else if (!Double.IsNaN(nextLsaSigma))
                  combinedSigma = Math.Sqrt(previousLsaSigma * previousLsaSigma + nextLsaSigma * nextLsaSigma);

                // A margin is added only when that combined sigma exceeds half the loss error. The
                // margin is 1.75 sigma, but at least 20% of the larger raw speckle sigma.
                if (!Double.IsNaN(combinedSigma) && combinedSigma > 0.5 * eventAtt.LossError)
                {
                  speckleMargin = 1.75 * combinedSigma;
                  double maxSpeckleSigma = DspTools.Max(previousSpeckleSigma, nextSpeckleSigma);
                  speckleMargin = Math.Max(speckleMargin, maxSpeckleSigma * 0.2);
                }
              }

              // Example: a loss error of 0.05 with no margin gives thresholds of 0.1 and 0.15. The
              // event is removed if its estimated loss is below the first threshold. It is also
              // removed if LossAtA and LossAtB differ by more than 10% of their mean magnitude and
              // its loss is below the second; 0.2 and 0.1 give an asymmetry of 0.67.
              double estimatedLossThreshold = Math.Max(0.01, 2 * eventAtt.LossError + speckleMargin);
              double lossThreshold = Math.Max(0.01, 3 * eventAtt.LossError + speckleMargin * 3 / 2);
              double lossAsymmetry = Math.Abs(2 * (eventAtt.LossAtA - eventAtt.LossAtB) / (Math.Abs(eventAtt.LossAtA) + Math.Abs(eventAtt.LossAtB)));
              if (Math.Abs(eventAtt.EstimatedLoss) < estimatedLossThreshold || (lossAsymmetry > 0.1 && Math.Abs(physEvent.Loss) < lossThreshold))
                removeIt = true;
            }
          }

          // An event is also removed when its curve level is within 1 of the noise and its peak
          // SNR lies in (0.1, 3].
          if (physEvent.CurveLevel <= eventAtt.PreviousRbs.NoiseLevel + 1 && eventAtt.PeakSnr <= 3 && eventAtt.PeakSnr > 0.1)
            removeIt = true;

          // For non-MPO measurements on units of the two listed OTDR families, a splice found in
          // the tailing of a strong event is removed. Index 0 is never tested.
          if (!removeIt && olmMeasurement != null && ii > 0)
          {
            Module7000DInformation moduleInformation = olmMeasurement.UnitA as Module7000DInformation;
            if (moduleInformation != null)
            {
              if (moduleInformation.OtdrFamily == ModuleFamily.Ftb7000 || moduleInformation.OtdrFamily == ModuleFamily.Ftbx7000)
              {
                if (!olmMeasurement.IsMPO)
                  removeIt = EndOfLinkFinder.CheckIfSpliceIsInStrongEventTailing(olmEvent);
              }
            }
          }

          if (removeIt)
          {
            this.RemoveEvent(ii);
            ii--;
          }
        }
      }
    }

    /// <summary>
    /// Matches the events of one single pulse trace with the multi pulse event table
    /// </summary>
    /// <param name="singlePulseTrace"></param>
    public void Analyse(SinglePulseTrace singlePulseTrace)
    {
      // The trace's converted, cloned events are matched against a snapshot of the table, so the
      // matcher walks a fixed list while the real table is being changed.
      OlmPhysicalEventCollection singlePulseEvents = GetOlmEventTable(singlePulseTrace);
      MultiPulseEventMatching matching = new MultiPulseEventMatching();
      matching.SinglePulseEventTable = singlePulseEvents;
      matching.MultiPulseEventTable = CopyCollection(multiPulseEventTable);

      // Each match group first loses its out-of-range events. A lone new single-pulse event is
      // cloned into the table. One-to-one, one-to-many and many-to-one groups upgrade existing
      // events. Any other combination, including table events with no single-pulse match, changes
      // nothing here.
      while (matching.FindNext())
      {
        RemoveTagEvents(matching.MatchingSinglePulseEvents);
        int multiPulseCount = matching.MatchingMultiPulseEvents.Count;
        int singlePulseCount = matching.MatchingSinglePulseEvents.Count;

        if (multiPulseCount == 0 && singlePulseCount == 1)
          MultiPulseEventCharacterization.AddNewEvent(multiPulseEventTable, (OlmPhysicalEvent)matching.MatchingSinglePulseEvents[0].Clone(), singlePulseTrace);
        else if (multiPulseCount == 1 && singlePulseCount == 1)
          MultiPulseEventCharacterization.UpgradeOneMpEventWithOneSpEvent(multiPulseEventTable, matching.MatchingMultiPulseEvents, matching.MatchingSinglePulseEvents);
        else if (multiPulseCount == 1 && singlePulseCount > 1)
          MultiPulseEventCharacterization.UpgradeOneMpEventWithOneOrSeveralSpEvents(multiPulseEventTable, matching.MatchingMultiPulseEvents[0], matching.MatchingSinglePulseEvents);
        else if (multiPulseCount > 1 && singlePulseCount == 1)
          MultiPulseEventCharacterization.UpgradeSeveralMpEventsWithOneSpEvent(multiPulseEventTable, matching.MatchingMultiPulseEvents, matching.MatchingSinglePulseEvents[0]);
      }

      // Sub-cursors are recomputed once, after all groups have been applied.
      MultiPulseEventCharacterization.UpdateSubCursorsPositions(multiPulseEventTable);
    }

    internal void RemoveTagEvent(OlmPhysicalEventCollection events)
    {
      RemoveTagEvents(events);
    }

    /// <summary>
    /// Removes out-of-range events from a match group in place. outOfRangePosition keeps the
    /// largest CursorA seen across all traces until Clear is called.
    /// </summary>
    private void RemoveTagEvents(OlmPhysicalEventCollection events)
    {
      // remove out-of-range events
      for (int ii = events.Count - 1; ii >= 0; ii--)
      {
        OlmPhysicalEvent olmEvent = events[ii];
        if (olmEvent.PhysicalEvent.Type == EventType.Out_of_Range || olmEvent.PhysicalEvent.Type == EventType.Out_of_Range_MAX)
        {
          if (Double.IsNaN(outOfRangePosition) || outOfRangePosition < olmEvent.PhysicalEvent.CursorA)
            outOfRangePosition = olmEvent.PhysicalEvent.CursorA; // keep track of out of range events

          events.RemoveAt(ii);
        }
      }
    }

    /// <summary>
    /// Clears the span start and span end flags on every event and sub-event, so that
    /// SetSpanPositions can assign them again.
    /// </summary>
    private void ClearSpan()
    {
      foreach(OlmPhysicalEvent olmEvent in multiPulseEventTable)
      {
        ClearStatus(olmEvent, EventStatus.SpanStart | EventStatus.SpanEnd);
      }
    }

    internal static void ClearStatus(OlmPhysicalEvent olmEvent, EventStatus statusToClear)
    {
      olmEvent.PhysicalEvent.Status &= ~statusToClear;
      foreach(SubEvent subEvent in olmEvent.PhysicalEvent.SubEvents)
      {
        subEvent.Status &= ~statusToClear;
      }
    }

    /// <summary>
    /// Moves the EndOfFiber flag to the event or sub-event nearest the end-of-link position. This
    /// happens only when that position has Normal accuracy; otherwise the existing flags are left
    /// alone.
    /// </summary>
    internal void UpdateEndOfFiberEvent(EndOfLinkCollection endOfLinks)
    {
      double requestedPositionTolerance;
      Value.ValueAccuracy requestAccuracy;
      double requestedPosition = endOfLinks.GetEndOfLinkPosition(out requestedPositionTolerance, out requestAccuracy);
      if(requestAccuracy != Value.ValueAccuracy.Normal)
        return;

      // minDist starts at the requested position, so a candidate must be closer than that. Any
      // closer event lowers minDist even when it is outside tolerance, so a later, farther event
      // can no longer win. Sub-events compare with >=, so a sub-event at the same distance as its
      // parent takes over. Example: requested 1000 with tolerance 5, and an event at 998 with
      // tolerance 2, gives 2 ≤ 7, so that event is selected.
      double minDist = requestedPosition;
      OlmPhysicalEvent criticalEvent = null;
      SubEvent criticalSubEvent = null;
      foreach(OlmPhysicalEvent olmEvent in multiPulseEventTable)
      {
        olmEvent.PhysicalEvent.Status &= ~EventStatus.EndOfFiber;
        if(minDist > Math.Abs(olmEvent.PhysicalEvent.Position - requestedPosition))
        {
          minDist = Math.Abs(olmEvent.PhysicalEvent.Position - requestedPosition);
          if(minDist <= requestedPositionTolerance + olmEvent.PositionTolerance)
          {
            criticalEvent = olmEvent;
            criticalSubEvent = null;
          }
        }

        foreach(SubEvent subEvent in olmEvent.PhysicalEvent.SubEvents)
        {
          subEvent.Status &= ~EventStatus.EndOfFiber;
          if(minDist >= Math.Abs(subEvent.Position - requestedPosition))
          {
            minDist = Math.Abs(subEvent.Position - requestedPosition);
            if(minDist <= requestedPositionTolerance + olmEvent.PositionTolerance)
            {
              criticalSubEvent = subEvent;
              criticalEvent = olmEvent;
            }
          }
        }
      } 

      if(criticalEvent != null)
      {
        criticalEvent.PhysicalEvent.Status |= EventStatus.EndOfFiber;
        // When the parent event wins without a sub-event of its own, its last sub-event is flagged
        // as well.
        if(criticalSubEvent == null && criticalEvent.PhysicalEvent.SubEvents.Count > 0)
          criticalSubEvent = criticalEvent.PhysicalEvent.SubEvents[criticalEvent.PhysicalEvent.SubEvents.Count - 1]; 
      }

      if(criticalSubEvent != null)
      {
        criticalSubEvent.Status |= EventStatus.EndOfFiber;
      }
    }

    /// <summary>
    /// Analyse multipulse path event table to find if one matches with the two fiber spans
    /// </summary>
    public void SetSpanPositions()
    {
      // Marks SpanStart near the launch fiber length and SpanEnd near the start of the receive
      // fiber. Hidden zero-loss events are added where no detected event matches. The spans are
      // cleared first, and nothing is marked when the link ends before the launch fiber does.
      if(multiPulseEventTable.Count == 0)
        return;

      ClearSpan();
      OlmPhysicalEvent anchorEvent = multiPulseEventTable[multiPulseEventTable.Count - 1];
      if(anchorEvent.PhysicalEvent.CursorA + anchorEvent.PositionTolerance < this.OlmMeasurement.LaunchFiberLength)
        return; // link too short

      // The search tolerance is 1% of the launch fiber length, and at least 1. For example, 500
      // gives 5 and 50 gives 1.
      double maxPositionTolerance = Math.Max(1, olmMeasurement.LaunchFiberLength * 0.010);
      double anchorPosition = olmMeasurement.LaunchFiberLength;

      SubEvent subEvent;
      OlmPhysicalEvent foundEvent = MultiPulseEventMatching.FindMatchingEvent(multiPulseEventTable, OlmMeasurement.LaunchFiberLength, maxPositionTolerance, out subEvent);
      if(foundEvent == null)
      {
        foundEvent = AddAnEventForSpan(olmMeasurement.LaunchFiberLength, EventStatus.SpanStart);
      }
      else
      {
        foundEvent.PhysicalEvent.Status |= EventStatus.SpanStart;
        anchorPosition = foundEvent.PhysicalEvent.CursorA;
        if(subEvent != null)
        {
          subEvent.Status |= EventStatus.SpanStart;
          anchorPosition = subEvent.Position;
        }
      }

      // AddAnEventForSpan returns null when no event lies beyond the launch length, and then no
      // span is set.
      if(foundEvent == null)
        return;

      OlmPhysicalEvent lastValidEvent = null;
      for(int ii = multiPulseEventTable.Count - 1; ii >= 0; ii--)
      {
        if((multiPulseEventTable[ii].PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
        {
          lastValidEvent = multiPulseEventTable[ii];
          break;
        }
      }

      if(lastValidEvent == null)
        return; // no end of fiber point

      // The receive start is measured back from the end-of-fiber event, or from its EndOfFiber
      // sub-event when it has one.
      double receiveFibLength = lastValidEvent.PhysicalEvent.CursorA - OlmMeasurement.EffectiveReceiveFiberLength;
      foreach(SubEvent subEventToCheck in lastValidEvent.PhysicalEvent.SubEvents)
      {
        if((subEventToCheck.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
          receiveFibLength = subEventToCheck.Position - OlmMeasurement.EffectiveReceiveFiberLength;
      }

      // No SpanEnd is set when the receive start lies before the span start, counting both
      // tolerances.
      if(receiveFibLength + lastValidEvent.PositionTolerance < anchorPosition - foundEvent.PositionTolerance)
        return; // no end span detected even if events are detected after span start

      // With a receive fiber, the search centre moves 5.5 forward and the tolerance widens by 5.5.
      double measurmentLaucnhLength = 0;
      if(this.OlmMeasurement.ReceiveFiberLength > 0)
        measurmentLaucnhLength = 11.0;

      OlmPhysicalEvent receiveEvent = MultiPulseEventMatching.FindMatchingEvent(multiPulseEventTable, receiveFibLength + measurmentLaucnhLength/2.0, 
                                                                      maxPositionTolerance + measurmentLaucnhLength/2.0, out subEvent);
      if(receiveEvent == null)
      {
        AddAnEventForSpan(receiveFibLength, EventStatus.SpanEnd);
        return;
      }
      else
      {
        receiveEvent.PhysicalEvent.Status |= EventStatus.SpanEnd;
        if(subEvent != null)
          subEvent.Status |= EventStatus.SpanEnd;
      }
    }

    /// <summary>
    /// Inserts a hidden zero-loss reflection event just before the first event beyond the given
    /// position. Its sub-cursors run from the previous event's CursorB, or 0, to that next event's
    /// CursorA. It clones the next event's attribute, so its curve level and end level come from
    /// the next event's previous LSA. Returns null and inserts nothing when no event lies beyond
    /// the position.
    /// </summary>
    private OlmPhysicalEvent AddAnEventForSpan(double absolutePosition, EventStatus spanType)
    {
      // adding the event not corresponding to a test device event, but needed for measurement and detect the limit between the different test elements
      OlmPhysicalEvent criticalEvent = null;
      OlmPhysicalEvent nextEvent = null;
      foreach(OlmPhysicalEvent olmEvent in multiPulseEventTable)
      {
        if(olmEvent.PhysicalEvent.CursorA > absolutePosition)
        {
          nextEvent = olmEvent;
          break;
        }
        criticalEvent = olmEvent;
      }

      if(nextEvent == null)
        return null;

      OlmPhysicalEvent olmEventSpan = new OlmPhysicalEvent();
      olmEventSpan.PositionTolerance = 0.001;
      olmEventSpan.Wavelength = this.currentWavelength;
      olmEventSpan.PhysicalEvent = new PhysicalEvent();
      olmEventSpan.PhysicalEvent.CursorA = absolutePosition;
      olmEventSpan.PhysicalEvent.CursorB = absolutePosition;
      olmEventSpan.PhysicalEvent.Position = absolutePosition;
      olmEventSpan.PhysicalEvent.Loss = 0;
      olmEventSpan.PhysicalEvent.Reflectance = Double.NaN;
      olmEventSpan.PhysicalEvent.Type = EventType.Reflection;
      olmEventSpan.PhysicalEvent.Status = spanType | EventStatus.Hidden;
      if(criticalEvent != null)
        olmEventSpan.PhysicalEvent.SubCursorA = criticalEvent.PhysicalEvent.CursorB;
      else
        olmEventSpan.PhysicalEvent.SubCursorA = 0;

      olmEventSpan.PhysicalEvent.SubCursorB = nextEvent.PhysicalEvent.CursorA;

      MultiPulseEventAttribute eventAtt = null;
      MultiPulseEventAttribute nextEventAtt = nextEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
      if (nextEventAtt != null)
        eventAtt = (MultiPulseEventAttribute)nextEventAtt.Clone();
      olmEventSpan.PhysicalEvent.Tag = eventAtt;
      olmEventSpan.PhysicalEvent.CurveLevel = GetCurveLevel(olmEventSpan.PhysicalEvent);
      if (eventAtt != null)
        eventAtt.EstimatedEndLevel = GetCurveLevel(eventAtt, olmEventSpan.PhysicalEvent.CursorB);//get EndLevel using the LSA attribute of next event. We use this value when we move a possible artefact.

      int index = multiPulseEventTable.IndexOf(nextEvent);
      multiPulseEventTable.Insert(index, olmEventSpan);
      return olmEventSpan;
    }

    internal static double GetCurveLevel(PhysicalEvent physicalEvent)
    {
      MultiPulseEventAttribute eventAtt = physicalEvent.Tag as MultiPulseEventAttribute;
      return GetCurveLevel(eventAtt, physicalEvent.CursorA);
    }

    /// <summary>
    /// Level of the attribute's previous LSA at the given position, or NaN when there is no
    /// attribute or no LSA.
    /// </summary>
    internal static double GetCurveLevel(MultiPulseEventAttribute attribute, double position)
    {
      if (attribute != null && (attribute.PreviousRbs.Lsa != null))
      {
        return attribute.PreviousRbs.Lsa.ValueFit(position);
      }
      return Double.NaN;
    }

    /// <summary>
    /// Loss between the span start and span end events, taken as the difference of their curve
    /// levels. The span start is the last SpanStart found before the first SpanEnd. Missing flags
    /// fall back to the first and last events. When the receive event is not the end of fiber, its
    /// own loss is added, for example 10 - 2 + 0.3 = 8.3.
    /// </summary>
    internal static double ComputeLinkLoss(OlmPhysicalEventCollection multiPulseEvents, out bool underEstimatedLoss)
    {
      underEstimatedLoss = false;
      if(multiPulseEvents.Count == 0)
        return Double.NaN;

      OlmPhysicalEvent launch = null;
      OlmPhysicalEvent receive = null;
      foreach(OlmPhysicalEvent olmEvent in multiPulseEvents)
      {
        if((olmEvent.PhysicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
          launch = olmEvent;
        if((olmEvent.PhysicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
        {
          receive = olmEvent;
          break;
        }
      }

      if(launch == null)
        launch = multiPulseEvents[0];

      if(receive == null)
        receive = multiPulseEvents[multiPulseEvents.Count - 1];

      double distFromLaunch = launch.PhysicalEvent.CurveLevel - receive.PhysicalEvent.CurveLevel;

      MultiPulseEventAttribute receiveEventAttribute = receive.PhysicalEvent.Tag as MultiPulseEventAttribute;
      // The loss is flagged as underestimated when the receive level is at or below its RBS noise,
      // or when the added event loss comes from an EndOfReflectiveZone event.
      underEstimatedLoss = (receive.PhysicalEvent.CurveLevel <= receiveEventAttribute.PreviousRbs.NoiseLevel);

      // add the last event loss if we are not at the end
      if((receive.PhysicalEvent.Status & EventStatus.EndOfFiber) == 0)
      {
        distFromLaunch = distFromLaunch + receive.PhysicalEvent.Loss;
        if((receive.PhysicalEvent.Status & EventStatus.EndOfReflectiveZone) != 0)
          underEstimatedLoss = true;

      }
      return distFromLaunch;
    }

    private void RemoveNonReflectiveEvents(OlmPhysicalEventCollection events)
    {
      for(int ii = events.Count - 1; ii >= 0;  ii--)
      {
        OlmPhysicalEvent OlmEvent = events[ii];
        if(OlmEvent.PhysicalEvent.Type != EventType.Reflection)
          events.RemoveAt(ii);
      }
    }

    /// <summary>
    /// Copies only the list. The events are the same objects, so changes made through the table are
    /// visible through the copy.
    /// </summary>
    private OlmPhysicalEventCollection CopyCollection(OlmPhysicalEventCollection source)
    {
      OlmPhysicalEventCollection copiedCollection = new OlmPhysicalEventCollection();
      foreach(OlmPhysicalEvent OlmEvent in source)
      {
        copiedCollection.Add(OlmEvent);
      }
      return copiedCollection;
    }

    /// <summary>
    /// Converts a trace once and caches the result, then returns clones of the cached events so
    /// that matching can modify them without touching the cache.
    /// </summary>
    internal OlmPhysicalEventCollection GetOlmEventTable(SinglePulseTrace singlePulseTrace)
    {
      // testing if we have already converted this singlePulseresult to Olm Eventcollection
      OlmPhysicalEventCollection eventCollection = singlePulseTraceInfoStore.GetOlmEvents(singlePulseTrace);
      if (eventCollection == null)
      {
        eventCollection = ConvertOtdrEventTableToOlmEventTable(singlePulseTrace);
        singlePulseTraceInfoStore.Set(singlePulseTrace, eventCollection);
      }

      // we returning a deep copy of the Table to keep the original safe
      OlmPhysicalEventCollection res = new OlmPhysicalEventCollection();
      foreach (OlmPhysicalEvent olmEvent in eventCollection)
      {
        res.Add((OlmPhysicalEvent)olmEvent.Clone());
      }
      return res;
    }

    internal OlmPhysicalEventCollection ConvertOtdrEventTableToOlmEventTable(SinglePulseTrace singlePulseTrace)
    {
      return ConvertOtdrEventTableToOlmEventTable(singlePulseTrace, false);
    }

    /// <summary>
    /// analyse a single path and create olm event table for it
    /// </summary>
    /// <param name="singlePulseTrace"></param>
    /// <returns></returns>
    internal OlmPhysicalEventCollection ConvertOtdrEventTableToOlmEventTable(SinglePulseTrace singlePulseTrace, bool keepAllElements)
    {
      // Skips hidden events, and the launch event on a trace with an acquisition offset. Each
      // remaining event is cloned and given a tolerance, a fresh attribute and a SubCursorA past
      // the saturated samples. It also gets previous and next single-pulse RBSs and peak data.
      // Events with sub-events are split into one OLM event per sub-event. removeIt drops an event
      // unless keepAllElements is set.
      OlmPhysicalEventCollection eventCollection = new OlmPhysicalEventCollection();
      PhysicalEvent previousOtdrEvent = null;

      foreach(PhysicalEvent otdrEvent in singlePulseTrace.PhysicalEvents) // consider all event even a bit long fibers simulated or wathever else.
      {
        if ((otdrEvent.Status & EventStatus.Hidden) != EventStatus.Hidden)
        {
          bool removeIt = false;
          bool isUnitReflector = (otdrEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel;
          if (isUnitReflector && singlePulseTrace.AcquisitionOffset > 0)
          {//ignore unit reflector if we have an acquisition offset
          }
          else
          {
            // Events above the saturation level are marked for removal, and so is the launch event
            // when the expected injection exceeds saturation. On an internal-RBS trace the launch
            // event is always kept.
            if (otdrEvent.CurveLevel > singlePulseTrace.SaturationLevel)
              removeIt = true;

            if (isUnitReflector && singlePulseTrace.ExpectedInjection > singlePulseTrace.SaturationLevel)
              removeIt = true;

            if (OlmMeasurement.IsTraceInternalRbs(singlePulseTrace) && isUnitReflector)
              removeIt = false;

            // convert the otdr physical event in a simpler and more useful physical event for multi pulse analysis
            OlmPhysicalEvent olmEvent = new OlmPhysicalEvent();
            olmEvent.PhysicalEvent = (PhysicalEvent)otdrEvent.Clone();
            olmEvent.PhysicalEvent.Tag = null;
            olmEvent.Wavelength = (double)singlePulseTrace.SelectedWavelength;
            olmEvent.PositionTolerance = ComputeEventPositionTolerance(singlePulseTrace, olmEvent.PhysicalEvent);
            olmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
            olmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem; // do not keep this attribute from Otdr Analysis

            // A saturated event stays in the table, but its loss is set to NaN.
            if (olmEvent.PhysicalEvent.CurveLevel > singlePulseTrace.SaturationLevel)
              olmEvent.PhysicalEvent.Loss = Double.NaN;

            MultiPulseEventAttribute eventAtt = new MultiPulseEventAttribute();
            olmEvent.PhysicalEvent.Tag = eventAtt;
            eventAtt.PulseResolution = singlePulseTrace.PulseWidth;
            // SubCursorA starts at the previous OTDR event's CursorB and is then moved forward
            // past the saturated samples. For a launch event with a negative pulse sampling delay,
            // the search stops at CursorA minus the injection offset.
            if (previousOtdrEvent != null)
            {
              olmEvent.PhysicalEvent.SubCursorA = previousOtdrEvent.CursorB;
            }

            bool isLaunchEvent = isUnitReflector && (singlePulseTrace.AcquisitionDataAtInjection.PulseSamplingDelay < 0);

            double injectionOffset = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(
                                                        singlePulseTrace.AcquisitionDataAtInjection.TimeToOutputConnectorOffset);

            if (isLaunchEvent)
              olmEvent.PhysicalEvent.SubCursorA = FindPositionOutOfSaturation(singlePulseTrace, olmEvent.PhysicalEvent.SubCursorA, olmEvent.PhysicalEvent.CursorA - injectionOffset);
            else
              olmEvent.PhysicalEvent.SubCursorA = FindPositionOutOfSaturation(singlePulseTrace, olmEvent.PhysicalEvent.SubCursorA, olmEvent.PhysicalEvent.CursorA);

            olmEvent.PhysicalEvent.SubCursorAIndex = singlePulseTrace.ConvertPositionToSampleIndex(olmEvent.PhysicalEvent.SubCursorA);
            previousOtdrEvent = otdrEvent;
            MultiPulseEventCharacterization multiPulseEventCharacterization = new MultiPulseEventCharacterization(olmMeasurement);
            eventAtt.PreviousRbs = multiPulseEventCharacterization.BuildRbs(olmEvent.PhysicalEvent.SubCursorA, olmEvent.PhysicalEvent.CursorA, singlePulseTrace, otdrEvent);
            //remove RBS if the found RBS is corrupted
            if (eventAtt.PreviousRbs.Lsa != null && Double.IsNaN(eventAtt.PreviousRbs.Lsa.Slope))
            {
              eventAtt.PreviousRbs.Lsa = null;
              olmEvent.PhysicalEvent.CurveLevel = Double.NaN;
            }

            //  checks on curve level/RBS
            if ((otdrEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
            {
              if (eventAtt.PreviousRbs.Lsa != null && Double.IsNaN(eventAtt.PreviousRbs.Lsa.SlopeError))
              {
                eventAtt.PreviousRbs.Lsa = null;
                olmEvent.PhysicalEvent.CurveLevel = Double.NaN;
              }

              // A launch curve level that is unknown, or more than 0.5 above the expected
              // injection, is replaced by the expected injection. For example, 20.7 against 20 is
              // reset, while 20.4 is kept.
              if (Double.IsNaN(olmEvent.PhysicalEvent.CurveLevel) || olmEvent.PhysicalEvent.CurveLevel > singlePulseTrace.ExpectedInjection + 0.5)
              {
                  olmEvent.PhysicalEvent.CurveLevel = singlePulseTrace.ExpectedInjection;
              }
            }
            

            eventAtt.EstimatedCurveLevel = olmEvent.PhysicalEvent.CurveLevel;

            eventAtt.NextRbsSinglePulse = multiPulseEventCharacterization.BuildRbs(olmEvent.PhysicalEvent.CursorB, olmEvent.PhysicalEvent.SubCursorB, singlePulseTrace, null);
            bool isGood = ((otdrEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel);
            bool truncatedBeginOfEvent = MultiPulseEventCharacterization.BuildPeakAttribute(eventAtt, singlePulseTrace, olmEvent.PhysicalEvent.CursorA, olmEvent.PhysicalEvent.CursorB, isGood);
            olmEvent.PhysicalEvent.Status &= ~EventStatus.Saturated;
            if (truncatedBeginOfEvent)
            {
              olmEvent.PhysicalEvent.Status |= EventStatus.Saturated;
            }
            eventAtt.DetectionTrace = singlePulseTrace;
            // The source OTDR event gets its own clone of the attribute, made after the peak and
            // RBS data are filled in.
            otdrEvent.Tag = eventAtt.Clone();

            bool unReliableRbs = false;
            // A launch event without a usable LSA is handled by pulse sampling delay. With a
            // non-negative delay it is removed, unless its second sub-event's peak lies beyond 1.5
            // pulse widths, which only marks the RBS as unreliable. With a negative delay it
            // borrows the previous RBS of the second event already collected, when there is one.
            if ((eventAtt.PreviousRbs.Lsa == null) || Double.IsNaN(eventAtt.PreviousRbs.Lsa.Slope))
            {
              if ((otdrEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
              {
                if (singlePulseTrace.AcquisitionDatas[0].PulseSamplingDelay >= 0)
                {
                  if (olmEvent.PhysicalEvent.SubEvents.Count > 1 && olmEvent.PhysicalEvent.SubEvents[1].PeakPosition > singlePulseTrace.PulseWidth * 1.5)
                  { //do not remove the splitter of reflective port if samples are far from the splitter (like NE8)
                    unReliableRbs = true;
                  }
                  else
                  {
                    removeIt = true;
                  }
                }
                else if (eventCollection.Count > 1)
                {
                  // if too much power, we can have the merge with the launch so, copy the next RBS characteristics
                  MultiPulseEventAttribute nextEventAtt = eventCollection[1].PhysicalEvent.Tag as MultiPulseEventAttribute;
                  if (nextEventAtt != null)
                  {
                    eventAtt.PreviousRbs = nextEventAtt.PreviousRbs;
                  }
                }
              }
            }

            // memorize the index of index hardly measured = QT case 
            if (!removeIt || keepAllElements)
            {
              if (olmEvent.PhysicalEvent.SubEvents.Count == 0)
              {
                eventCollection.Add(olmEvent);
              }
              else
              {
                //Because we split one OtdrEvent into two olm event we need to move explicitlly the Olm event tag
                SubEvent workingSubEvent = null;
                // On an internal-RBS trace, the launch sub-event whose position is nearest zero
                // carries the parent attribute, and sub-events before it are skipped.
                if (OlmMeasurement.IsTraceInternalRbs(singlePulseTrace) && isUnitReflector)
                {
                  workingSubEvent = olmEvent.PhysicalEvent.SubEvents[0];
                  foreach (SubEvent sEvent in olmEvent.PhysicalEvent.SubEvents)
                  {
                    if (Math.Abs(sEvent.Position) < Math.Abs(workingSubEvent.Position))
                    {//finding the nearest subevent to otdrEvent : a port connector can be merged with the launch event
                      workingSubEvent = sEvent;
                    }
                  }
                }

                // In consolidation measurements, the launch event is also added whole with its
                // sub-events cleared, so the loop below adds nothing for it.
                if (isUnitReflector && OlmAnalysis.IsConsolidationMeasurement(this.OlmMeasurement))// consolidation on ftth network has not working Rbs so we take into account unit reflector as event when displaying olm events in order to consolidate them
                {
                  olmEvent.PhysicalEvent.SubEvents.Clear();
                  eventCollection.Add(olmEvent);
                }

                SubEvent previousSubEvent = null;
                double previousCurveLevel = otdrEvent.CurveLevel;
                foreach (SubEvent subEvent in olmEvent.PhysicalEvent.SubEvents)
                {
                  // unReliableRbs skips exactly one sub-event, the first one, and then resets.
                  if (unReliableRbs || ((workingSubEvent != null) && (subEvent.Position < workingSubEvent.Position)))// only consider the launch subevent
                  {
                    unReliableRbs = false;
                  }
                  else
                  {
                    bool skipThisSubEvent = false;
                    if (previousSubEvent != null)
                    {
                      //ignore unreal event to avoid adding wrong event
                      if (olmEvent.PhysicalEvent.Type == EventType.Reflection || olmEvent.PhysicalEvent.PeakLevel > previousCurveLevel)
                      {
                        // For pulses above 35 ns, a sub-event is skipped as a duplicate when
                        // several conditions all hold. Both it and the previous sub-event rise
                        // more than 1 above the previous curve level, or are reflections. They lie
                        // within 2.5 pulse widths of each other. The new maximum does not exceed
                        // the earlier maximum and sits within 0.1 of the minimum between them.
                        if (singlePulseTrace.Pulse > 3.5e-8)
                        {//only applicable to Pulse > 35ns
                          // we should get maxSample between prev subevent and curr subevent
                          int maxSampleIndex = DspTools.MaxIndex(singlePulseTrace.Samples, previousSubEvent.PositionIndex, subEvent.PositionIndex);
                          double maxSample = DspTools.Max(singlePulseTrace.Samples, previousSubEvent.PositionIndex, subEvent.PositionIndex);
                          if (singlePulseTrace.Samples[maxSampleIndex] != maxSample)
                            throw new InvalidOperationException();

                          //the sub event end is the next of the subEvent index ( the subEvent index is the event B cursor)
                          int maxSampleIndex2 = olmEvent.PhysicalEvent.CursorBIndex;
                          if (olmEvent.PhysicalEvent.SubEvents.IndexOf(subEvent) < olmEvent.PhysicalEvent.SubEvents.Count - 1)
                            maxSampleIndex2 = olmEvent.PhysicalEvent.SubEvents[olmEvent.PhysicalEvent.SubEvents.IndexOf(subEvent) + 1].PositionIndex;
                          //this is the maximum level between subEvent index and next subEvent ( or EventB if none)
                          double subEventMaxLevel = DspTools.Max(singlePulseTrace.Samples, subEvent.PositionIndex, maxSampleIndex2);
                          //this is the min level between prev subevent index and subEvent (this is basically the local noise)
                          double localNoiseLevel = DspTools.Min(singlePulseTrace.Samples, maxSampleIndex, subEvent.PositionIndex);
                          //if they are close to each other. we got what we want
                          skipThisSubEvent = (
                            ((subEventMaxLevel > previousCurveLevel + 1) || subEvent.Type == EventType.Reflection) &&
                            ((maxSample > previousCurveLevel + 1) || previousSubEvent.Type == EventType.Reflection) &&
                            ((subEvent.Position - previousSubEvent.Position) < 2.5 * singlePulseTrace.PulseWidth)   //pulse width is not really what we want
                             && (subEventMaxLevel <= maxSample) && 
                            (subEventMaxLevel - localNoiseLevel < 0.1));
                        }
                      }
                    }
                    if (skipThisSubEvent == false)
                    {
                      subEvent.Tag = null;
                      // Each kept sub-event becomes its own OLM event. Only the working sub-event
                      // gets the parent's attribute; the others get one built by
                      // UpgradeSubEventToOlmEvent.
                      OlmPhysicalEvent newOlmEvent = UpgradeSubEventToOlmEvent(olmEvent, subEvent);

                      //Because we split one OtdrEvent into two olm event ( with one or more subevents) we need to move explicitlly the Olm event tag
                      if (subEvent == workingSubEvent)
                      {//this subevent is the one having the eventAtt, so transfer it to the new OLM EVENT
                        newOlmEvent.PhysicalEvent.Tag = olmEvent.PhysicalEvent.Tag;
                      }

                      eventCollection.Add(newOlmEvent);
                    }
                    previousSubEvent = subEvent;
                  }
                }
              }
            }
          }
        }
      }

      return eventCollection;
    }

    /// <summary>
    /// Consolidation variant. Every visible event is kept, and there is no saturation or launch-RBS
    /// removal. A parallel wasAnEcho list gets one flag per added event, telling whether it had a
    /// launch-level problem before that status was cleared. LaunchLevel is set on the first event
    /// made from launch sub-events, and EndOfFiber on the last sub-event of the end event.
    /// </summary>
    internal OlmPhysicalEventCollection ConvertOtdrEventTableToOlmEventTableForConsolidation (SinglePulseTrace singlePulseTrace, bool keepAllElements, ref List<bool> wasAnEcho)
    {
      OlmPhysicalEventCollection eventCollection = new OlmPhysicalEventCollection();
      PhysicalEvent previousOtdrEvent = null;
      bool launchFlagged = false;
      wasAnEcho = new List<bool>();

      foreach (PhysicalEvent otdrEvent in singlePulseTrace.PhysicalEvents) // consider all event even a bit long fibers simulated or wathever else.
      {
        if ((otdrEvent.Status & EventStatus.Hidden) != EventStatus.Hidden)
        {
          bool is_an_echo     = false;
          bool removeIt       = false;
          bool isUnitReflector = (otdrEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel;
          bool isEndOfFiber    = (otdrEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber;

          // convert the otdr physical event in a simpler and more useful physical event for multi pulse analysis
          OlmPhysicalEvent olmEvent = new OlmPhysicalEvent();
          olmEvent.PhysicalEvent = (PhysicalEvent)otdrEvent.Clone();
          olmEvent.PhysicalEvent.Tag = null;
          olmEvent.Wavelength = (double)singlePulseTrace.SelectedWavelength;
          olmEvent.PositionTolerance = ComputeEventPositionTolerance(singlePulseTrace, olmEvent.PhysicalEvent);

          if((olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem) {
            is_an_echo = true;
          }

          olmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
          olmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
          olmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;

          MultiPulseEventAttribute eventAtt = new MultiPulseEventAttribute();
          olmEvent.PhysicalEvent.Tag = eventAtt;
          eventAtt.PulseResolution = singlePulseTrace.PulseWidth;
          if (previousOtdrEvent != null)
          {
            olmEvent.PhysicalEvent.SubCursorA = previousOtdrEvent.CursorB;
          }

          bool isLaunchEvent = isUnitReflector && (singlePulseTrace.AcquisitionDataAtInjection.PulseSamplingDelay < 0);

          double injectionOffset = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(
                                                      singlePulseTrace.AcquisitionDataAtInjection.TimeToOutputConnectorOffset);

          if (isLaunchEvent)
            olmEvent.PhysicalEvent.SubCursorA = FindPositionOutOfSaturation(singlePulseTrace, olmEvent.PhysicalEvent.SubCursorA, olmEvent.PhysicalEvent.CursorA - injectionOffset);
          else
            olmEvent.PhysicalEvent.SubCursorA = FindPositionOutOfSaturation(singlePulseTrace, olmEvent.PhysicalEvent.SubCursorA, olmEvent.PhysicalEvent.CursorA);

          olmEvent.PhysicalEvent.SubCursorAIndex = singlePulseTrace.ConvertPositionToSampleIndex(olmEvent.PhysicalEvent.SubCursorA);
          previousOtdrEvent = otdrEvent;
          MultiPulseEventCharacterization multiPulseEventCharacterization = new MultiPulseEventCharacterization(olmMeasurement);
          eventAtt.PreviousRbs = multiPulseEventCharacterization.BuildRbs(olmEvent.PhysicalEvent.SubCursorA, olmEvent.PhysicalEvent.CursorA, singlePulseTrace, otdrEvent);

          //  checks on curve level/RBS
          if ((olmEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
          {
            if (Double.IsNaN(olmEvent.PhysicalEvent.CurveLevel) || olmEvent.PhysicalEvent.CurveLevel > singlePulseTrace.ExpectedInjection + 0.5)
            {
              olmEvent.PhysicalEvent.CurveLevel = singlePulseTrace.ExpectedInjection;
            }
          }


          eventAtt.EstimatedCurveLevel = olmEvent.PhysicalEvent.CurveLevel;
          eventAtt.NextRbsSinglePulse = multiPulseEventCharacterization.BuildRbs(olmEvent.PhysicalEvent.CursorB, olmEvent.PhysicalEvent.SubCursorB, singlePulseTrace, null);
          bool isGood = (olmEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel;
          bool truncatedBeginOfEvent = MultiPulseEventCharacterization.BuildPeakAttribute(eventAtt, singlePulseTrace, olmEvent.PhysicalEvent.CursorA, olmEvent.PhysicalEvent.CursorB, isGood);
          olmEvent.PhysicalEvent.Status &= ~EventStatus.Saturated;
          if (truncatedBeginOfEvent)
          {
            olmEvent.PhysicalEvent.Status |= EventStatus.Saturated;
          }
          eventAtt.DetectionTrace = singlePulseTrace;
          otdrEvent.Tag = eventAtt.Clone();

          bool unReliableRbs = false;

          {
            // memorize the index of index hardly measured = QT case 
            if (!removeIt || keepAllElements)
            {
              if (olmEvent.PhysicalEvent.SubEvents.Count == 0)
              {
                eventCollection.Add(olmEvent);
                wasAnEcho.Add(is_an_echo);
              }
              else
              {
                //Because we split one OtdrEvent into two olm event we need to move explicitlly the Olm event tag
                SubEvent workingSubEvent = null;
                if (OlmMeasurement.IsTraceInternalRbs(singlePulseTrace) && isUnitReflector)
                {
                  workingSubEvent = olmEvent.PhysicalEvent.SubEvents[0];
                  foreach (SubEvent sEvent in olmEvent.PhysicalEvent.SubEvents)
                  {
                    if (Math.Abs(sEvent.Position) < Math.Abs(workingSubEvent.Position))
                    {//finding the nearest subevent to otdrEvent : a port connector can be merged with the launch event
                      workingSubEvent = sEvent;
                    }
                  }
                }

                // When the launch's first sub-event lies after the launch position, a copy moved
                // to the launch position is inserted in front. Its peak is searched over the
                // samples from the launch up to the original sub-event. Its reflectance is
                // recomputed when it is a reflection, and it is flagged PEAK_POWER_TOO_LOW.
                if (isUnitReflector && olmEvent.PhysicalEvent.SubEvents[0].Position > olmEvent.PhysicalEvent.Position)
                {// if launchSubEvent detected not reliable, memorize it
                  SubEvent newSubEvent = (SubEvent)olmEvent.PhysicalEvent.SubEvents[0].Clone();
                  newSubEvent.Position = olmEvent.PhysicalEvent.Position;
                  newSubEvent.PositionIndex = olmEvent.PhysicalEvent.CursorAIndex;
                  double peakLevel = singlePulseTrace.Samples[newSubEvent.PositionIndex];
                  int peakIdx = newSubEvent.PositionIndex;
                  for (int k = olmEvent.PhysicalEvent.SubEvents[0].PositionIndex, l = newSubEvent.PositionIndex; l < k; l++)
                  {
                    if (singlePulseTrace.Samples[l] > peakLevel)
                    {
                      peakLevel = singlePulseTrace.Samples[l];
                      peakIdx = l;
                    }
                  }
                  newSubEvent.PeakPosition = singlePulseTrace.ConvertSampleIndexToPosition(peakIdx);
                  newSubEvent.PeakPositionIndex = peakIdx;
                  newSubEvent.PeakLevel = peakLevel;
                  if (newSubEvent.Type == EventType.Reflection)
                  {
                    TraceMeasurements traceMeasure = new TraceMeasurements(singlePulseTrace);
                    bool saturatedEvent = false;
                    newSubEvent.Reflectance = traceMeasure.ComputeReflectanceIndex(otdrEvent.SubCursorAIndex, otdrEvent.CursorAIndex, newSubEvent.PeakPositionIndex, Int32.MaxValue, out saturatedEvent);
                    if (saturatedEvent)
                      newSubEvent.Status |= EventStatus.Saturated;
                  }
                  newSubEvent.Status |= EventStatus.PEAK_POWER_TOO_LOW;
                  olmEvent.PhysicalEvent.SubEvents.Insert(0, newSubEvent);
                }

                int maxIndex = olmEvent.PhysicalEvent.SubEvents.Count - 1;
                foreach (SubEvent subEvent in olmEvent.PhysicalEvent.SubEvents)
                {
                  bool isLastSubEvent = (subEvent == olmEvent.PhysicalEvent.SubEvents[maxIndex]);

                  if (unReliableRbs || ((workingSubEvent != null) && (subEvent.Position < workingSubEvent.Position)))// only consider the launch subevent
                  {
                    unReliableRbs = false;
                  }
                  else
                  {
                    subEvent.Tag = null;
                    OlmPhysicalEvent newOlmEvent = UpgradeSubEventToOlmEvent(olmEvent, subEvent);

                    //Because we split one OtdrEvent into two olm event ( with one or more subevents) we need to move explicitlly the Olm event tag
                    if (subEvent == workingSubEvent)
                    {//this subevent is the one having the eventAtt, so transfer it to the new OLM EVENT
                      newOlmEvent.PhysicalEvent.Tag = olmEvent.PhysicalEvent.Tag;
                    }

                    if (isUnitReflector && !launchFlagged)
                    {
                      launchFlagged = true;
                      newOlmEvent.PhysicalEvent.Status |= EventStatus.LaunchLevel;
                    }
                    if (isEndOfFiber && isLastSubEvent)
                    {
                      newOlmEvent.PhysicalEvent.Status |= EventStatus.EndOfFiber;
                    }

                    MultiPulseEventAttribute subEventAttr = newOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    // The reflectance status is merged in before the echo flag is read, so an echo
                    // reported by UpdateReflectanceStatus is recorded in wasAnEcho and then
                    // cleared from the status.
                    newOlmEvent.PhysicalEvent.Status |=
                      MultiPulseEventCharacterization.UpdateReflectanceStatus(subEvent.Status, olmEvent, newOlmEvent.PhysicalEvent.Reflectance, subEventAttr);

                    if ((newOlmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                    {
                      wasAnEcho.Add(true);
                    }
                    else
                    {
                      wasAnEcho.Add(false);
                    }

                    newOlmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                    newOlmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                    newOlmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                    eventCollection.Add(newOlmEvent);
                  }
                }
              }
            }
          }
        }
      }

      return eventCollection;
    }

    internal static double FindPositionOutOfSaturation(SinglePulseTrace singlePulseTrace, double startPosition)
    {
      double endPosition = singlePulseTrace.ConvertSampleIndexToPosition(singlePulseTrace.Samples.Length - 1);
      return FindPositionOutOfSaturation(singlePulseTrace, startPosition, endPosition);
    }

    /// <summary>
    /// Returns the first position from startPosition whose sample is at or below a threshold under
    /// the saturation level, capped at maxPosition. The threshold is saturation - 0.5, or
    /// saturation - 0.15 when maxPosition is under 1. It drops by 4 more for pulses above 9 µs, so
    /// saturation 30 with a 10 µs pulse gives 25.5.
    /// </summary>
    internal static double FindPositionOutOfSaturation(SinglePulseTrace singlePulseTrace, double startPosition, double maxPosition)
    {
      // find the beginning of this sub-event which is out of the high saturated zone and then move forward until no more saturation 
      double saturationThreshold = singlePulseTrace.SaturationLevel - 0.5;
      if (maxPosition < 1)
      {
        //AFPSPR00053870
        saturationThreshold = singlePulseTrace.SaturationLevel - 0.15;
      }

      if (singlePulseTrace.Pulse > 9e-6)
      {
        //to deal with spec 5.X noisy saturation around saturationlevel, we lower this threshold for pulse >9us
        saturationThreshold -= 4.0;
      }

      int startIndex = singlePulseTrace.ConvertPositionToSampleIndex(startPosition);
      int maxIndex = singlePulseTrace.ConvertPositionToSampleIndex(maxPosition);

      while (startIndex < maxIndex && singlePulseTrace.Samples[startIndex] > saturationThreshold)
      {
        startIndex++;
      }

      return Math.Min(singlePulseTrace.ConvertSampleIndexToPosition(startIndex), maxPosition);
    }

    /// <summary>
    /// Curve level just before a sub-event. The first sub-event uses the parent's level. Later ones
    /// use samples from max(position - 1.5 PW, left sub-event + 0.5 PW) to position + PW/10. The
    /// minimum is taken after a reflective left neighbour and the mean otherwise. The result is
    /// floored at the noise and capped at the parent level. Example: PW 100, position 1000 and left
    /// at 950 give the window 1000 to 1010.
    /// </summary>
    private static double EstimateSubEventCurveLevel(SubEvent subEvent, PhysicalEvent parentEvent)
    {
      int subEventIndex = parentEvent.SubEvents.IndexOf(subEvent);
      if (subEventIndex == 0)
        return parentEvent.CurveLevel;

      SubEvent leftSubEvent = parentEvent.SubEvents[subEventIndex - 1];

      MultiPulseEventAttribute subEventAttribute = subEvent.Tag as MultiPulseEventAttribute;
      SinglePulseTrace trace = subEventAttribute.RbsTrace;
      if (trace == null)
        return Double.NaN;

      double leftBoundary = Math.Max(subEvent.Position - 3 * trace.PulseWidth / 2.0, leftSubEvent.Position + trace.PulseWidth / 2.0);
      double rightBoundary = subEvent.Position + trace.PulseWidth / 10.0;

      int leftBoundaryIndex = trace.ConvertPositionToSampleIndex(leftBoundary);
      int rightBoundaryIndex = trace.ConvertPositionToSampleIndex(rightBoundary) + 1;
      double result;
      if (leftSubEvent.Type == EventType.Reflection)
        result = DspTools.Min(trace.Samples, leftBoundaryIndex, rightBoundaryIndex);
      else
        result = DspTools.Mean(trace.Samples, leftBoundaryIndex, rightBoundaryIndex);

      result = Math.Max(trace.RmsNoise, result);

      // to avoid the influence of fake events in bi-directional
      return Math.Min(result, parentEvent.CurveLevel);
    }

    /// <summary>
    /// Widens the base tolerance for events close to the noise, using ratio = 1 + 2·(1 - min(1,
    /// margin/8)). A margin of 8 or more gives 1, a margin of 4 gives 2, and a level at the noise
    /// gives 3. Events typed NegativeSplice add a third of the pulse width.
    /// </summary>
    internal static double ComputeEventPositionTolerance(SinglePulseTrace singlePulseTrace, PhysicalEvent physicalEvent)
    {
      double eventPositionTolerance = EventAnalysis.ComputeEventPositionTolerance(singlePulseTrace);
      double boost = Math.Max(0, physicalEvent.CurveLevel - singlePulseTrace.RmsNoise);
      double ratio = 1 + (1 - Math.Min(1, boost / 8)) * 2;
      eventPositionTolerance *= ratio;

      if (physicalEvent.Type == EventType.NegativeSplice)
      {
        // position is ambigous for losses
        eventPositionTolerance = eventPositionTolerance + singlePulseTrace.PulseWidth / 3;
      }
      return eventPositionTolerance;
    }

    /// <summary>
    /// Uses the lower of the sub-event's estimated level and the parent's level. Reflections scale
    /// by 1 to 4 and other types by 1.5 to 4.5, so a margin of 4 gives 2.5 and 3 respectively.
    /// </summary>
    internal static double ComputeEventPositionTolerance(SinglePulseTrace singlePulseTrace, PhysicalEvent physicalEvent, SubEvent subEvent)
    {
      double eventPositionTolerance = EventAnalysis.ComputeEventPositionTolerance(singlePulseTrace);
      MultiPulseEventAttribute subEventAttribute = subEvent.Tag as MultiPulseEventAttribute;
      double curveLevel = DspTools.Min(subEventAttribute.EstimatedCurveLevel, physicalEvent.CurveLevel);
      double boost = Math.Max(0, curveLevel - singlePulseTrace.RmsNoise);
      double ratio = 1;
      if (subEvent.Type == EventType.Reflection)
      {
        ratio = 1 + (1 - Math.Min(1, boost / 8)) * 3;
      }
      else
      {
        ratio = 1.5 + (1 - Math.Min(1, boost / 8)) * 3;
      }

      // attempt to adjust position tolerance to hard to match event
      return eventPositionTolerance * ratio;
    }

    private static MultiPulseEventAttribute InitializeEventAttribute(PhysicalEvent detectedEvent)
    {
      MultiPulseEventAttribute result = detectedEvent.Tag as MultiPulseEventAttribute;
      if (result == null)
        result = new MultiPulseEventAttribute();

      detectedEvent.Tag = result;
      return result;
    }

    /// <summary>
    /// the the type of the event to display as our status can have overwritten the besic value in ota7000
    /// </summary>
    private void UpdateEventType()
    {
      foreach(OlmPhysicalEvent olmEvent in this.MultiPulseEventTable)
      {
        MultiPulseEventCharacterization.UpdateEventType(olmEvent);
      }
    }

    /// <summary>
    /// Returns the minimum power found in singlePulseTraces, or Double.NaN if
    /// none of the specified interval is covered
    /// </summary>
    /// <param name="singlePulseTraces"></param>
    /// <param name="minPosition"></param>
    /// <param name="maxPosition"></param>
    /// <returns></returns>
    public static double GetMinimumPower(SinglePulseTraceCollection singlePulseTraces, double minPosition, double maxPosition)
    {
      // Traces that do not cover the interval return NaN and are ignored. The overall result is
      // NaN only when no trace covers the interval.
      double result = Double.NaN;
      foreach(SinglePulseTrace trace in singlePulseTraces)
      {
        double tmp = GetMinimumPower(trace, minPosition, maxPosition);
        if (!Double.IsNaN(tmp))
          result = Double.IsNaN(result) ? tmp : Math.Min(result, tmp);
      }
      return result;
    }

    /// <summary>
    /// returns the min power between minPosition and maxPosition.
    /// Returns Double.NaN if not a position within minPosition and maxPosition could
    /// be found on the trace
    /// </summary>
    /// <param name="singlePulseTrace"></param>
    /// <param name="minPosition"></param>
    /// <param name="maxPosition"></param>
    /// <returns></returns>
    private static double GetMinimumPower(SinglePulseTrace singlePulseTrace, double minPosition, double maxPosition)
    {
      // Both indices are clamped to the sample array. The range counts as covered when it starts
      // before the last sample and ends after the first.
      int minIndex = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(minPosition));
      int maxIndex = Math.Min(singlePulseTrace.ConvertPositionToSampleIndex(maxPosition), singlePulseTrace.Samples.Length);
      if (minIndex < singlePulseTrace.Samples.Length - 1 && maxIndex > 0)
        return DspTools.Min(singlePulseTrace.Samples, minIndex, maxIndex);
      return Double.NaN;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="olmEvent"></param>
    /// <returns></returns>
    public static bool IsSplice(OlmPhysicalEvent olmEvent)
    {
      return (olmEvent != null) && IsSplice(olmEvent.PhysicalEvent);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="physicalEvent"></param>
    /// <returns></returns>
    public static bool IsSplice(PhysicalEvent physicalEvent)
    {
      // Only the NegativeSplice type counts here.
      return physicalEvent.Type == EventType.NegativeSplice;
    }

    /// <summary>
    /// Returns the first event in the link or null if the link is empty
    /// </summary>
    /// <returns></returns>
    internal OlmPhysicalEvent GetLaunchEvent()
    {
      return GetLaunchEvent(multiPulseEventTable);
    }

    /// <summary>
    /// Returns the first event with LaunchLevel status, or null when no event has it.
    /// </summary>
    internal static OlmPhysicalEvent GetLaunchEvent(OlmPhysicalEventCollection olmEvents)
    {
      OlmPhysicalEvent result = null;
      foreach (OlmPhysicalEvent olmEvent in olmEvents)
      {
        if ((olmEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
        {
          result = olmEvent;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// Wraps an event as a sub-event that carries a clone of its attribute and the attribute's peak
    /// position. The event must have an attribute.
    /// </summary>
    internal static SubEvent ConvertEventToSubEvent(PhysicalEvent physicalEvent)
    {
      SubEvent result = new SubEvent(physicalEvent);
      MultiPulseEventAttribute eventAttribute = physicalEvent.Tag as MultiPulseEventAttribute;
      result.Tag = (MultiPulseEventAttribute)eventAttribute.Clone();
      result.PeakPosition = eventAttribute.PeakPosition;
      return result;
    }

    /// <summary>
    /// Expands each event with sub-events into one event per sub-event. All of these have loss 0
    /// except the last one, which takes the parent's loss, so the total loss is kept.
    /// </summary>
    internal static OlmPhysicalEventCollection BuildFlatenedEventTable(OlmPhysicalEventCollection eventTable)
    {
      OlmPhysicalEventCollection flatTable = new OlmPhysicalEventCollection();
      foreach (OlmPhysicalEvent olmEvent in eventTable)
      {
        if (olmEvent.PhysicalEvent.SubEvents.Count == 0)
          flatTable.Add(olmEvent);
        else
        {
          MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
          OlmPhysicalEvent upgradedOlmEvent = null;
          foreach (SubEvent subEvent in olmEvent.PhysicalEvent.SubEvents)
          {
            upgradedOlmEvent = UpgradeSubEventToOlmEvent(olmEvent, subEvent);
            flatTable.Add(upgradedOlmEvent);
          }
          upgradedOlmEvent.PhysicalEvent.Loss = olmEvent.PhysicalEvent.Loss;
        }
      }
      return flatTable;
    }

    /// <summary>
    /// Builds a separate event from one sub-event. The first sub-event keeps the parent's
    /// SubCursorA and shares its previous RBS; later ones start at their own position with no
    /// previous LSA. CursorB runs to the next sub-event or to the parent's CursorB. Only the last
    /// sub-event keeps the parent's next RBSs. The curve level comes from the parent, and the loss
    /// starts at 0.
    /// </summary>
    private static OlmPhysicalEvent UpgradeSubEventToOlmEvent(OlmPhysicalEvent olmEvent, SubEvent subEvent)
    {
      MultiPulseEventAttribute olmEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
      SubEvent nextSubEvent = null;
      int subEventIndex = olmEvent.PhysicalEvent.SubEvents.IndexOf(subEvent);
      if (subEventIndex < olmEvent.PhysicalEvent.SubEvents.Count - 1)
        nextSubEvent = olmEvent.PhysicalEvent.SubEvents[subEventIndex + 1];
      OlmPhysicalEvent result = new OlmPhysicalEvent();
      result.PhysicalEvent = new PhysicalEvent();
      result.PhysicalEvent.CursorA = subEvent.Position;
      if (subEventIndex == 0)
        result.PhysicalEvent.SubCursorA = olmEvent.PhysicalEvent.SubCursorA;
      else
        result.PhysicalEvent.SubCursorA = subEvent.Position;
      if (nextSubEvent != null)
      {
        result.PhysicalEvent.CursorB = nextSubEvent.Position;
        result.PhysicalEvent.SubCursorB = nextSubEvent.Position;
      }
      else
      {
        result.PhysicalEvent.CursorB = olmEvent.PhysicalEvent.CursorB;
        result.PhysicalEvent.SubCursorB = olmEvent.PhysicalEvent.CursorB;
      }

      result.PhysicalEvent.CurveLevel = olmEvent.PhysicalEvent.CurveLevel;
      result.PhysicalEvent.Loss = 0;

      MultiPulseEventAttribute subEventAtt = subEvent.Tag as MultiPulseEventAttribute;
      if(subEventAtt == null) {
        subEventAtt = BuildSubEventAttribute(olmEvent, subEvent);
      }
      // Peak power above the parent's curve level.
      result.PhysicalEvent.PeakReflectionToRbs = subEventAtt.PeakPower - olmEvent.PhysicalEvent.CurveLevel;
      result.PhysicalEvent.Position = subEvent.Position;
      result.PhysicalEvent.Reflectance = subEvent.Reflectance;
      result.PhysicalEvent.Status = subEvent.Status;
      result.PhysicalEvent.Tag = subEventAtt;
      result.PhysicalEvent.Type = subEvent.Type;
      result.PositionTolerance = olmEvent.PositionTolerance;
      result.Wavelength = olmEvent.Wavelength;
      if (olmEvent.PhysicalEvent.SubEvents.IndexOf(subEvent) == 0)
        subEventAtt.PreviousRbs = olmEventAttribute.PreviousRbs;
      else
        subEventAtt.PreviousRbs.Lsa = null;
      if (olmEvent.PhysicalEvent.SubEvents.IndexOf(subEvent) == olmEvent.PhysicalEvent.SubEvents.Count - 1)
      {
        subEventAtt.NextRbs = olmEventAttribute.NextRbs;
        subEventAtt.NextRbsSinglePulse = olmEventAttribute.NextRbsSinglePulse;

      }
      else
      {
        subEventAtt.NextRbs.Lsa = null;
        subEventAtt.NextRbsSinglePulse.Lsa = null;
      }
      return result;
    }

    /// <summary>
    /// Creates an attribute with RBSs cloned from the parent and stores it on the sub-event. Its
    /// peak data are searched from the sub-event to the next sub-event, or to the parent's CursorB.
    /// Its curve level comes from EstimateSubEventCurveLevel. The Tag is assigned first because
    /// that estimate reads it back for sub-events other than the first.
    /// </summary>
    private static MultiPulseEventAttribute BuildSubEventAttribute(OlmPhysicalEvent olmEvent, SubEvent subEvent)
    {
      MultiPulseEventAttribute parentEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
      MultiPulseEventAttribute subEventAttribute = new MultiPulseEventAttribute();
      subEvent.Tag = subEventAttribute;
      SinglePulseTrace trace = parentEventAttribute.DetectionTrace;
      subEventAttribute.PulseResolution = trace.PulseWidth;
      subEventAttribute.PreviousRbs = (RbsAttribute)parentEventAttribute.PreviousRbs.Clone();
      subEventAttribute.NextRbsSinglePulse = (RbsAttribute)parentEventAttribute.NextRbsSinglePulse.Clone();

      double boundary = olmEvent.PhysicalEvent.CursorB;
      int subEventIndex = olmEvent.PhysicalEvent.SubEvents.IndexOf(subEvent);
      if (subEventIndex < olmEvent.PhysicalEvent.SubEvents.Count - 1)
        boundary = olmEvent.PhysicalEvent.SubEvents[subEventIndex + 1].Position;
      bool truncatedBeginOfEvent = MultiPulseEventCharacterization.BuildPeakAttribute(subEventAttribute, trace, subEvent.Position, boundary, false);
      if (truncatedBeginOfEvent)
      {
        subEvent.Status |= EventStatus.Saturated;
      }
      subEventAttribute.DetectionTrace = trace;
      subEventAttribute.EstimatedCurveLevel = EstimateSubEventCurveLevel(subEvent, olmEvent.PhysicalEvent);
      return subEventAttribute;
    }

    /// <summary>
    /// Loss across a group of events. An event qualified on both sides returns its own loss.
    /// Otherwise the nearest left- and right-qualified events are found, a clone of the left one
    /// gets the right one's next RBS, and its recomputed loss is returned. Returns NaN when the
    /// event is not in the table or no qualified pair exists.
    /// </summary>
    internal double GetGroupLoss(OlmPhysicalEvent olmEvent)
    {
      if (MultiPulseEventAttribute.IsLeftQualified(olmEvent) && MultiPulseEventAttribute.IsRightQualified(olmEvent))
        return olmEvent.PhysicalEvent.Loss;

      int index = multiPulseEventTable.IndexOf(olmEvent);
      if (index < 0)
        return Double.NaN;

      OlmPhysicalEvent leftQualifiedEvent = olmEvent;
      while (index > 0 && !MultiPulseEventAttribute.IsLeftQualified(leftQualifiedEvent))
      {
        index--;
        leftQualifiedEvent = multiPulseEventTable[index];
      }
      OlmPhysicalEvent rigthQualifiedEvent = olmEvent;
      index = multiPulseEventTable.IndexOf(olmEvent);
      while (index < multiPulseEventTable.Count - 1 && !MultiPulseEventAttribute.IsRightQualified(rigthQualifiedEvent))
      {
        index++;
        rigthQualifiedEvent = multiPulseEventTable[index];
      }

      if (MultiPulseEventAttribute.IsLeftQualified(leftQualifiedEvent) && MultiPulseEventAttribute.IsRightQualified(rigthQualifiedEvent))
      {
        OlmPhysicalEvent link = leftQualifiedEvent.Clone() as OlmPhysicalEvent;
        MultiPulseEventAttribute linkEventAttribute = link.PhysicalEvent.Tag as MultiPulseEventAttribute;
        linkEventAttribute.NextRbs = (rigthQualifiedEvent.PhysicalEvent.Tag as MultiPulseEventAttribute).NextRbs;
        MultiPulseEventCharacterization.UpdateEventLoss(link, null);

        return link.PhysicalEvent.Loss;
      }
      else
        return Double.NaN;
    }

    private void CheckTableCoherence(SinglePulseTraceCollection singlePulseTraces)
    {
      // this function is used to add verification codes
    }


    /// <summary>
    /// One cache entry: the trace, its average count when it was cached, its converted OLM events,
    /// and an end-of-RBS position that stays NaN until set.
    /// </summary>
    internal class SinglePulseTraceInfoBinder
    {
      public SinglePulseTrace singlePulseTrace;
      internal int averageNumber;
      public OlmPhysicalEventCollection olmEvents;
      public double endOfRbsPosition;
    }

    /// <summary>
    /// Cache keyed by trace reference. An entry is valid only while the trace's first acquisition
    /// has the same number of averages, so a re-averaged trace is converted again.
    /// </summary>
    internal class SinglePulseTraceInfoBinders : Collection<SinglePulseTraceInfoBinder>
    {
      public void Set(SinglePulseTrace singlePulseTrace, OlmPhysicalEventCollection olmEvents)
      {
        SinglePulseTraceInfoBinder binder = Get(singlePulseTrace);
        if (binder == null)
        {
          binder = new SinglePulseTraceInfoBinder();
          binder.singlePulseTrace = singlePulseTrace;
          binder.olmEvents = olmEvents;
          binder.endOfRbsPosition = Double.NaN;
          binder.averageNumber = singlePulseTrace.AcquisitionDatas[0].NumberOfAverages;
          this.Add(binder);
        }
        else
        {
          binder.olmEvents = olmEvents;
        }
      }

      public void Set(SinglePulseTrace singlePulseTrace, double position)
      {
        SinglePulseTraceInfoBinder binder = Get(singlePulseTrace);
        if (binder == null)
        {
          binder = new SinglePulseTraceInfoBinder();
          binder.singlePulseTrace = singlePulseTrace;
          binder.olmEvents = null;
          binder.endOfRbsPosition = position;
          binder.averageNumber = singlePulseTrace.AcquisitionDatas[0].NumberOfAverages;
          this.Add(binder);
        }
        else
        {
          binder.endOfRbsPosition = position;
        }
      }

      /// <summary>
      /// A stale entry for the trace ends the search with null. Set then adds a second entry for
      /// that same trace.
      /// </summary>
      private SinglePulseTraceInfoBinder Get(SinglePulseTrace singlePulseTrace)
      {
        foreach (SinglePulseTraceInfoBinder binder in this)
        {
          if (binder.singlePulseTrace == singlePulseTrace)
          {
            if (binder.averageNumber != singlePulseTrace.AcquisitionDatas[0].NumberOfAverages)
              break;

            return binder;
          }
        }

        return null;
      }

      public OlmPhysicalEventCollection GetOlmEvents(SinglePulseTrace singlePulseTrace)
      {
        SinglePulseTraceInfoBinder binder = Get(singlePulseTrace);
        if (binder != null)
          return binder.olmEvents;

        return null;
      }

      public double GetEndOfRbsPosition(SinglePulseTrace singlePulseTrace)
      {
        SinglePulseTraceInfoBinder binder = Get(singlePulseTrace);
        if (binder != null)
          return binder.endOfRbsPosition;

        return Double.NaN;
      }

      /// <summary>
      /// Lists the trace of every entry, in insertion order.
      /// </summary>
      public SinglePulseTraceCollection GetSinglePulseTraces()
      {
        SinglePulseTraceCollection result = new SinglePulseTraceCollection();

        foreach (SinglePulseTraceInfoBinder binder in this)
        {
          result.Add(binder.singlePulseTrace);
        }

        return result;
      }
    }

    /// <summary>
    /// Result of the merge checks. All flags default to false.
    /// </summary>
    private struct MergeRequest
    {
      public bool mustMerge;
      public bool keepPreviousLoss;
      public bool keepNextLoss;
    }
  }
}
