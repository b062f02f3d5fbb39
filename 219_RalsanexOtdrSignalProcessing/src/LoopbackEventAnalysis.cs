/*
 * Extracts the loopback sections from an OTDR measure, which can be a single-pulse trace or a
 * bidirectional trace. LoopbackMeasure stores the measure and keeps exactly one typed reference to
 * it. LoopbackAnalysis then finds the loop extremities in one of three ways: it uses events
 * already flagged LoopStart/LoopEnd, it searches for a pair of events one loop length apart around
 * the middle of the spans, or it inserts events where nothing fits. Two clones are then cut, one
 * up to the loop start and one from the loop end with inverted locations, and both go into
 * ExtractedLoopbackMeasures with the measured loop length. The loop flags live on the assigned
 * trace's own events and are shared by SetLoopStart/SetLoopEnd, ClearStatus and the analysis, so a
 * measure must be assigned before any of these is called.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Analyses an OTDR or bidirectional trace and extracts loopback measures, that is one or two traces having a non zero fibre length.
    /// </summary>
    public class LoopbackEventAnalysis
    {
        #region data Members

        /// <summary>
        /// Measure as last assigned through LoopbackMeasure. The setter stores it before checking
        /// its type, so a rejected value still ends up here while both typed references below are
        /// null.
        /// </summary>
        Measure         loopbackMeasure;
        /// <summary>
        /// Typed view of the measure when it is a SinglePulseTrace. After a successful set, exactly
        /// one of otdrTrace and bidirTrace is non-null, and almost every method branches on which
        /// one it is.
        /// </summary>
        SinglePulseTrace otdrTrace;
        /// <summary>
        /// Typed view of the measure when it is a BidirectionalTrace. IdentifyLoop can replace it
        /// with a rebuilt trace, after which it no longer refers to the object held in
        /// loopbackMeasure.
        /// </summary>
        BidirectionalTrace bidirTrace;
        /// <summary>
        /// Output collection. It is created once in the constructor, then cleared and refilled by
        /// each LoopbackAnalysis call, so a reference obtained earlier from
        /// ExtractedLoopbackMeasures shows the newest results.
        /// </summary>
        MeasureCollection   extractedLoopbackMeasures;
        /// <summary>
        /// Loop extremities chosen by IdentifyLoop or by SetLoopStart/SetLoopEnd. ComputeLoopLength
        /// takes the distance between loopStart and loopEnd, so both must be set before the clones
        /// are measured.
        /// </summary>
        PhysicalEvent  loopStart;
        PhysicalEvent  loopEnd;
        
        /// <summary>
        /// Defaults to false. In that case, any LoopStart/LoopEnd flags already on the trace are
        /// reused as they are by the next analysis, and no search takes place.
        /// </summary>
        bool        clearLoopStatusOnAnalysis;
        
        #endregion 
        
        #region Public members
        
        /// <summary>
        /// Sets or gets the measure to analyse.
        /// </summary>
        public Measure LoopbackMeasure
        {
            get
            {
                return (loopbackMeasure);
            }
            set
            {
                loopbackMeasure = value;
                // The casts decide the kind of measure, and a SinglePulseTrace is tested first.
                // Whichever cast matches, the other reference is nulled so that no trace from an
                // earlier measure stays in use.
                otdrTrace = loopbackMeasure as SinglePulseTrace;
                if(otdrTrace != null)
                {
                    bidirTrace = null;
                    return;
                }
                
                bidirTrace = loopbackMeasure as BidirectionalTrace;
                if(bidirTrace != null)
                {
                    otdrTrace = null;
                    return;
                }
                
                // Reached for null or for any other measure type. Both typed references are null
                // at this point, so later analysis calls fail with "Invalid measure" until a valid
                // measure is assigned.
                throw new ArgumentException("Invalid measure");
            }
        }
        
        /// <summary>
        /// Sets or gets what the analysis does before the analysis regarding the loop position.
        /// If true, analysis clears loop status on trace (removing any loop position set or detected during a previous analysis)
        /// If false, loop position must be set or can be detected from an analysis on the same trace.
        /// </summary>
        public bool ClearLoopStatusOnAnalysis
        {
            get
            {
                return(clearLoopStatusOnAnalysis);
            }
            set
            {
                clearLoopStatusOnAnalysis = value;
            }
        }
        
        
        
        /// <summary>
        /// Returns the measures resulting from the extraction of the loopback (one for an otdr trace, two for a bidirectional trace)
        /// </summary>
        public MeasureCollection ExtractedLoopbackMeasures
        {
            get
            {
                return(extractedLoopbackMeasures);
            }
        }
        
        #region Analysis parameters 
        /// <summary>
        /// Sets or gets the tolerance regarding the position of the loop extremities either when finding one loop extremity
        /// knowning the other one and the loop length of the fibre or finding an event representing a loop extremity if it did not exist
        /// Used when loop extremity search analysis is performed.
        /// 
        /// </summary>
        public double Tolerance
        {
            get
            {
                return(tolerance);
            }
            set
            {
                tolerance = value;
            }
        }
        
        /// <summary>
        /// NaN means unset. IdentifyLoop throws when it must search for an extremity, and the "min
        /// &lt; tolerance" test in the matching helpers is then always false, so only their cursor
        /// rules can accept an event.
        /// </summary>
        private double tolerance = double.NaN;
        #endregion
        #endregion
        
        #region Constructor
        /// <summary>
        /// Constructs an instance of LoopbackEventAnalyse.
        /// </summary>
        public LoopbackEventAnalysis()
        {
            // The same collection instance lives for the whole life of the object;
            // LoopbackAnalysis only clears it.
            extractedLoopbackMeasures = new MeasureCollection();
        }

        #endregion 
        
        #region Public methods
        /// <summary>
        /// Flags physicalEvent as the loop start if CanSetLoopStart allows it, and silently does
        /// nothing otherwise. The LoopStart flag is first cleared from every event of the measure,
        /// so at most the new event carries it. For a combined bidirectional event, the AB and BA
        /// component events are flagged as well.
        /// </summary>
        public void SetLoopStart(PhysicalEvent physicalEvent)
        {
            if(CanSetLoopStart(physicalEvent))
            {
                ClearStatus(EventStatus.LoopStart);
                physicalEvent.Status |= EventStatus.LoopStart;
                loopStart = physicalEvent;
                BidirectionalPhysicalEvent bidirEvent = physicalEvent as BidirectionalPhysicalEvent;
                if(bidirEvent != null)
                {
                    PhysicalEvent eventAB = bidirEvent.EventAB as PhysicalEvent;
                    PhysicalEvent eventBA = bidirEvent.EventBA as PhysicalEvent;
                    eventAB.Status |= EventStatus.LoopStart;
                    eventBA.Status |= EventStatus.LoopStart;
                }
            }
        }
        
        /// <summary>
        /// Mirror of SetLoopStart for the LoopEnd flag. It is guarded by CanSetLoopEnd and is
        /// skipped without error when that check refuses the event.
        /// </summary>
        public void SetLoopEnd(PhysicalEvent physicalEvent)
        {
            if(CanSetLoopEnd(physicalEvent))
            {
                ClearStatus(EventStatus.LoopEnd);
                physicalEvent.Status |= EventStatus.LoopEnd;
                loopEnd = physicalEvent;
                BidirectionalPhysicalEvent bidirEvent = physicalEvent as BidirectionalPhysicalEvent;
                if(bidirEvent != null)
                {
                    PhysicalEvent eventAB = bidirEvent.EventAB as PhysicalEvent;
                    PhysicalEvent eventBA = bidirEvent.EventBA as PhysicalEvent;
                    eventAB.Status |= EventStatus.LoopEnd;
                    eventBA.Status |= EventStatus.LoopEnd;
                }
            }
        }
        
        /// <summary>
        /// Extracts the loopback trace(s) of the measure linked to this instance.
        /// </summary>
        public void LoopbackAnalysis()
        {
            // Results of a previous run are discarded first, even if this run then throws.
            extractedLoopbackMeasures.Clear();
                
            // With the option on, every loop flag and both stored extremities are dropped.
            // IdentifyLoop then has to find the loop again from Tolerance and the trace's
            // LoopLength.
            if(clearLoopStatusOnAnalysis)
            {
                ClearStatus(EventStatus.LoopStart);
                ClearStatus(EventStatus.LoopEnd);
                loopStart = null;
                loopEnd = null;
            }
            
            // IdentifyLoop leaves LoopStart/LoopEnd flags on the assigned trace's events. The
            // clones below are made after this call, and their event lists are searched for those
            // flags.
            IdentifyLoop();
            
            if(otdrTrace != null)
            {
                // SetSpans on this first clone limits it to the section from its span start event
                // to the event flagged LoopStart. Only the first flagged event in the list is
                // used.
                Ralsanex.Kernos.Optical.Measure clone = otdrTrace.Clone() as Ralsanex.Kernos.Optical.Measure;
                SinglePulseTrace clonedTrace = clone as SinglePulseTrace;

                EventAnalysis eventAnalysis = new EventAnalysis(clonedTrace);
                bool foundLoopStart = false;
                bool foundLoopEnd = false;
                foreach(PhysicalEvent physicalEvent in clonedTrace.PhysicalEvents)
                {
                    if(((physicalEvent.Status & EventStatus.LoopStart) == EventStatus.LoopStart))
                    {
                        eventAnalysis.SetSpans(clonedTrace.EventTable.SpanStartEvent.Position, physicalEvent.Position);
                        foundLoopStart = true;
                        break;
                    }
                }
                // A second, separate clone is made for the section after the loop end. The same
                // EventAnalysis is pointed at it by assigning Trace.
                SinglePulseTrace cloneOtdrTraceLoopEnd = otdrTrace.Clone() as SinglePulseTrace;
                eventAnalysis.Trace= cloneOtdrTraceLoopEnd;
                foreach(PhysicalEvent physicalEvent in cloneOtdrTraceLoopEnd.PhysicalEvents)
                {
                    if(((physicalEvent.Status & EventStatus.LoopEnd) == EventStatus.LoopEnd))
                    {
                        eventAnalysis.SetSpans(physicalEvent.Position, cloneOtdrTraceLoopEnd.EventTable.SpanEndEvent.Position);
                        // Only this after-loop clone is marked with inverted locations direction;
                        // the first clone keeps its own.
                        cloneOtdrTraceLoopEnd.FiberInformation.LocationsDirection = LocationsDirection.Inverted;
                        foundLoopEnd = true;
                        break;
                    }
                }
                // Both sections are required. The loop length comes from the stored extremity
                // fields; for example, a start at 3002 and an end at 7001 give 3999. Two measures
                // are added in this branch, one per clone.
                if((foundLoopStart) && (foundLoopEnd))
                {
                    double loopLength = ComputeLoopLength();

                    clonedTrace.LoopLength = loopLength;
                    cloneOtdrTraceLoopEnd.LoopLength = loopLength;
                    
                    clonedTrace.LoopbackExtract = true;
                    cloneOtdrTraceLoopEnd.LoopbackExtract = true;
                    extractedLoopbackMeasures.Add(clonedTrace);
                    extractedLoopbackMeasures.Add(cloneOtdrTraceLoopEnd);
                }
                else
                {
                    // Raised when either flag could not be found among the cloned events.
                    throw(new Exception("Loopback analysis failed."));
                }

            }
            else if(bidirTrace != null)
            {
                Ralsanex.Kernos.Optical.Measure clone = bidirTrace.Clone() as Ralsanex.Kernos.Optical.Measure;
                
                BidirectionalTrace bidirectionalClonedTrace = clone as BidirectionalTrace;

                // One EventAnalysis cuts the AB and BA traces of the clone in turn, by reassigning
                // its Trace between SetSpans calls.
                EventAnalysis eventAnalysis = new EventAnalysis(bidirectionalClonedTrace.TraceAB);
                bool foundLoopStart = false;
                bool foundLoopEnd = false;
                foreach(BidirectionalPhysicalEvent bidirEvent in bidirectionalClonedTrace.BidirectionalPhysicalEvents)
                {
                    if(((bidirEvent.Status & EventStatus.LoopStart) == EventStatus.LoopStart))
                    {
                        // BA positions are measured from the other end, so a distance x from the A
                        // end sits at the BA span end minus x. With a BA span end of 10000 and a
                        // loop start at 3000, AB keeps span start to 3000 and BA keeps 7000 to
                        // 10000.
                        eventAnalysis.SetSpans(bidirectionalClonedTrace.TraceAB.EventTable.SpanStartEvent.Position, bidirEvent.Position);
                        eventAnalysis.Trace = bidirectionalClonedTrace.TraceBA;
                        eventAnalysis.SetSpans(
                            bidirectionalClonedTrace.TraceBA.EventTable.SpanEndEvent.Position - bidirEvent.Position,
                            bidirectionalClonedTrace.TraceBA.EventTable.SpanEndEvent.Position);
                        foundLoopStart = true;
                        break;
                    }
                }

                // Second clone, cut to the part of the fibre beyond the loop end.
                BidirectionalTrace cloneBidirTraceLoopEnd = bidirTrace.Clone() as BidirectionalTrace;

                foreach(BidirectionalPhysicalEvent bidirEvent in cloneBidirTraceLoopEnd.BidirectionalPhysicalEvents)
                {
                    if(((bidirEvent.Status & EventStatus.LoopEnd) == EventStatus.LoopEnd))
                    {
                        // AB keeps the section from the loop end to its span end. BA keeps its
                        // span start up to the mirrored loop end; for example, a loop end at 7000
                        // and a BA span end of 10000 give an upper limit of 3000.
                        eventAnalysis.Trace = cloneBidirTraceLoopEnd.TraceAB;
                        eventAnalysis.SetSpans(
                            bidirEvent.Position, 
                            cloneBidirTraceLoopEnd.TraceAB.EventTable.SpanEndEvent.Position);
                        eventAnalysis.Trace = cloneBidirTraceLoopEnd.TraceBA;
                        eventAnalysis.SetSpans(
                            cloneBidirTraceLoopEnd.TraceBA.EventTable.SpanStartEvent.Position, 
                            cloneBidirTraceLoopEnd.TraceBA.EventTable.SpanEndEvent.Position - bidirEvent.Position);
                        foundLoopEnd = true;
                        break;
                    }
                }
                if((foundLoopStart) && (foundLoopEnd))
                {
                    // The loop length is measured once and shared by all four single-direction
                    // traces of the two clones.
                    double loopLength = ComputeLoopLength();
                    
                    // The builder uses the same Tolerance and sets CheckCompatiblePulse and
                    // CheckDifferentIorHelixRbs. ThrowOnBuildError makes a failed build raise an
                    // exception out of LoopbackAnalysis, possibly after the first result has
                    // already been added.
                    BidirectionalAnalysis bidirectionalAnalyse = new BidirectionalAnalysis();
                    bidirectionalAnalyse.Tolerance = tolerance;
                    bidirectionalAnalyse.CheckCompatiblePulse = true;
                    bidirectionalAnalyse.CheckDifferentIorHelixRbs = true;
                    bidirectionalAnalyse.ThrowOnBuildError = true;
                    
                    SinglePulseTrace clone2TraceAB = bidirectionalClonedTrace.TraceAB as SinglePulseTrace ;
                    SinglePulseTrace clone2TraceBA = bidirectionalClonedTrace.TraceBA as SinglePulseTrace ;

                    // Both directions of the first clone receive the loop length and the
                    // LoopbackExtract mark. CanSetEventAsLoopStartOrEnd later checks that mark and
                    // refuses loop flags on such traces.
                    clone2TraceAB.LoopLength = loopLength;
                    clone2TraceBA.LoopLength = loopLength;   
                    
                    clone2TraceAB.LoopbackExtract = true;
                    clone2TraceBA.LoopbackExtract = true;
                    
                    // The builder's current trace and the clone's combined event table are both
                    // cleared before the combined trace is built again from the cut AB and BA
                    // traces.
                    bidirectionalAnalyse.BidirectionalTrace = null;
                    bidirectionalClonedTrace.EventTable.Clear();
                    BidirectionalTrace bidirectionalClonedTraceToAdd = bidirectionalAnalyse.BuildBidirectionalTrace(bidirectionalClonedTrace.TraceAB, bidirectionalClonedTrace.TraceBA);

                    extractedLoopbackMeasures.Add(bidirectionalClonedTraceToAdd);
                    
                    bidirectionalAnalyse.BidirectionalTrace = null;
                    
                    // The same variables are reused for the traces of the second clone.
                    clone2TraceAB = cloneBidirTraceLoopEnd.TraceAB as SinglePulseTrace ;
                    clone2TraceBA = cloneBidirTraceLoopEnd.TraceBA as SinglePulseTrace ;

                    clone2TraceAB.LoopLength = loopLength;
                    clone2TraceBA.LoopLength = loopLength;   
                    
                    clone2TraceAB.LoopbackExtract = true;
                    clone2TraceBA.LoopbackExtract = true;
                    
                    cloneBidirTraceLoopEnd.EventTable.Clear();
                    // The arguments are passed BA first, so this second result is built with the
                    // two directions swapped relative to the first one.
                    BidirectionalTrace invertedBidirectionalClonedTrace = bidirectionalAnalyse.BuildBidirectionalTrace(cloneBidirTraceLoopEnd.TraceBA, cloneBidirTraceLoopEnd.TraceAB);
                    
                    extractedLoopbackMeasures.Add(invertedBidirectionalClonedTrace);
                }
                else
                {
                    throw(new Exception("Loopback analysis failed."));
                }
            }
            else
            {
                // Reached when no valid measure has been assigned.
                throw(new ArgumentException("Invalid measure"));
            }
        }
        
        #region Methods called by the GUI usually straight after a 'set loop start/end' function is called.
        /// <summary>
        /// Returns true or false if the event can be set as loop start for the measure linked to this instance.
        /// </summary>
        /// <param name="physicalEvent">Event precising a difference in the grade of the fibre.</param>
        /// <returns>True if the event can be set as loop start.</returns>
        public bool CanSetLoopStart(PhysicalEvent physicalEvent)
        {
            // Starts from the checks shared with loop ends, then refuses a start that lies after
            // any event already flagged LoopEnd. A start at the same position as the loop end is
            // allowed. For example, with a LoopEnd at 7000, a candidate at 7200 is refused and one
            // at 6800 is kept.
            bool canSetLoopStart = CanSetEventAsLoopStartOrEnd(physicalEvent);
            
            if(otdrTrace != null)
            {
                foreach(PhysicalEvent px in otdrTrace.PhysicalEvents)
                {
                    if((px.Status & EventStatus.LoopEnd) == EventStatus.LoopEnd)
                    {
                        if(physicalEvent.Position > px.Position)
                        {
                            canSetLoopStart = false;
                        }
                    }
                }
            }
            else if(bidirTrace != null)
            {
                // For a bidirectional measure, the comparison uses the positions of the combined
                // events.
                foreach(BidirectionalPhysicalEvent pBidirx in bidirTrace.BidirectionalPhysicalEvents)
                {
                    if((pBidirx.Status & EventStatus.LoopEnd) == EventStatus.LoopEnd)
                    {
                        if(physicalEvent.Position > pBidirx.Position)
                        {
                            canSetLoopStart = false;
                        }
                        
                    }
                }
            }
            return(canSetLoopStart);
            
        }
        
        /// <summary>
        /// Returns true or false if the event can be set as loop end for the measure linked to this instance.
        /// </summary>
        /// <param name="physicalEvent">Event precising a difference in the grade of the fibre.</param>
        /// <returns>True if the event can be set as loop end.</returns>
        public bool CanSetLoopEnd(PhysicalEvent physicalEvent)
        {
            // Mirror of CanSetLoopStart: refuses an end that lies before any event flagged
            // LoopStart, and allows an equal position.
            bool canSetLoopEnd = CanSetEventAsLoopStartOrEnd(physicalEvent);
            
            if(otdrTrace != null)
            {
                foreach(PhysicalEvent px in otdrTrace.PhysicalEvents)
                {
                    if((px.Status & EventStatus.LoopStart) == EventStatus.LoopStart)
                    {
                        if(physicalEvent.Position < px.Position)
                        {
                            canSetLoopEnd = false;
                        }
                        
                    }
                }
            }
            else if(bidirTrace != null)
            {
                foreach(BidirectionalPhysicalEvent pBidirx in bidirTrace.BidirectionalPhysicalEvents)
                {
                    if((pBidirx.Status & EventStatus.LoopStart) == EventStatus.LoopStart)
                    {
                        if(physicalEvent.Position < pBidirx.Position)
                        {
                            canSetLoopEnd = false;
                        }
                        
                    }
                }
            }
            return(canSetLoopEnd);
            
        }
        
        /// <summary>
        /// Shared checks for both extremities. A null event or no assigned measure throws, and so
        /// does an event missing from the measure's event table. Saturated or clipped events, empty
        /// tables, events not strictly between the span start and span end, and traces already
        /// marked LoopbackExtract all give false.
        /// </summary>
        private bool CanSetEventAsLoopStartOrEnd(PhysicalEvent physicalEvent)
        {
            if(physicalEvent == null)
            {
                throw new ArgumentNullException("physicalEvent");
            }
            
            // Status is a set of flags; carrying Saturated or Clipped is enough to refuse the
            // event, whatever else is set.
            if((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated)
            {
                return(false);
            }
            
            if((physicalEvent.Status & EventStatus.Clipped) == EventStatus.Clipped)
            {
                return(false);
            }
            
            // With no assigned measure the call fails instead of returning false, because neither
            // table can be consulted.
            if(otdrTrace == null)
            {
                if(bidirTrace == null)
                {
                    throw(new ArgumentException("Invalid measure"));
                }
                
                if(bidirTrace.EventTable.Count == 0)
                {
                    return(false);
                }
                
                // The event must be found in the assigned measure's own event table; otherwise an
                // ArgumentException is thrown instead of false being returned.
                int indexOfEvent = bidirTrace.EventTable.IndexOf(physicalEvent);
                
                if(indexOfEvent < 0)
                {
                    throw(new ArgumentException("The event is not part of the provided trace event table. Verify that the event is not a cloned version."));
                }
                
                if(bidirTrace.EventTable.SpanStartEvent != null)
                {
                    // Positions equal to the span start or span end are refused too. For example,
                    // a span start at 0 rejects an event at 0, and the span limits are checked
                    // only when those events exist.
                    if(physicalEvent.Position <= bidirTrace.EventTable.SpanStartEvent.Position)
                    {
                        return(false);
                    }
                }
                
                if(bidirTrace.EventTable.SpanEndEvent != null)
                {
                    if(physicalEvent.Position >= bidirTrace.EventTable.SpanEndEvent.Position)
                    {
                        return(false);
                    }
                }
                SinglePulseTrace traceAB = bidirTrace.TraceAB as SinglePulseTrace ;
                SinglePulseTrace traceBA = bidirTrace.TraceBA as SinglePulseTrace ;
                // LoopbackExtract on either direction blocks the whole bidirectional measure.
                if((traceAB.LoopbackExtract == true) || (traceBA.LoopbackExtract == true) )
                {
                    return(false);
                }
            }
            else
            {
                if(otdrTrace.EventTable.Count == 0)
                {
                    return(false);
                }
                
                int indexOfEvent = otdrTrace.EventTable.IndexOf(physicalEvent);
                
                if(indexOfEvent < 0)
                {
                    throw(new ArgumentException("The event is not part of the provided trace event table. Verify that the event is not a cloned version."));
                }
                
                if(otdrTrace.EventTable.SpanStartEvent != null)
                {
                    // Same strict span limits as the bidirectional branch, taken from the single
                    // trace's event table.
                    if(physicalEvent.Position <= otdrTrace.EventTable.SpanStartEvent.Position)
                    {
                        return(false);
                    }
                }
                
                if(otdrTrace.EventTable.SpanEndEvent != null)
                {
                    if(physicalEvent.Position >= otdrTrace.EventTable.SpanEndEvent.Position)
                    {
                        return(false);
                    }
                }
                if(otdrTrace.LoopbackExtract == true)
                {
                    return(false);
                }
            }
            
            return(true);
        }
        
        /// <summary>
        /// Returns the first event, in collection order, whose status contains every bit of status.
        /// Returns null when no event matches or the collection is empty.
        /// </summary>
        private PhysicalEvent GetPhysicalEventByStatus(PhysicalEventCollection physicalEvents, EventStatus status)
        {
            PhysicalEvent physicalEventByStatus = null;
            
            foreach(PhysicalEvent physicalEvent in physicalEvents)
            {
                if((physicalEvent.Status & status) == status)
                {
                    physicalEventByStatus = physicalEvent;
                    break;
                }
            }
            
            return(physicalEventByStatus);
        }
        
        #endregion
        
        #region Utility methods
        /// <summary>
        /// Clears the given status of all the events of the measure linked to this instance.
        /// </summary>
        /// <param name="status">Status to be cleared.</param>
        public void ClearStatus(EventStatus status)
        {
            // Removes only the given bits and leaves all other flags in place. For a bidirectional
            // measure, the combined events and their AB and BA component events are all cleared.
            // With no measure assigned, nothing happens.
            if(otdrTrace == null)
            {
                if(bidirTrace != null)
                {
                    foreach(BidirectionalPhysicalEvent bidirPhysicalEvent in bidirTrace.BidirectionalPhysicalEvents)
                    {
                        ((PhysicalEvent) bidirPhysicalEvent).Status &= ~status;
                        
                        PhysicalEvent physicalEventAB = bidirPhysicalEvent.EventAB as PhysicalEvent;
                        PhysicalEvent physicalEventBA = bidirPhysicalEvent.EventBA as PhysicalEvent;
                        physicalEventAB.Status &= ~status;
                        physicalEventBA.Status &= ~status;
                    }
                }
            }
            else
            {
                foreach(PhysicalEvent physicalEvent in otdrTrace.PhysicalEvents)
                {
                    physicalEvent.Status &= ~status;
                }
            }
        }
        #endregion
        
        #endregion
        #region private Methods
        
        #region 'Identify loopstart and end' method's useful functions
        
        #region main function
        /// <summary>
        /// Sets loopStart and loopEnd. Flags already on the events are used as they are. Otherwise
        /// the loop is assumed to sit centred in the spans and is searched for among the events,
        /// which needs Tolerance and the trace's LoopLength; events are inserted where nothing
        /// matches, and the result goes through SetLoopStart/SetLoopEnd.
        /// </summary>
        private void IdentifyLoop()
        {
            // A single trace uses the trace's own event collection. A bidirectional measure uses
            // this separate list of combined events, so inserting into it later does not change
            // the trace itself.
            PhysicalEventCollection physicalEvents = new PhysicalEventCollection();
            if(otdrTrace != null)
            {
                physicalEvents = otdrTrace.PhysicalEvents;
            }

            if(bidirTrace != null)
            {
                foreach(BidirectionalPhysicalEvent bidirPhysicalEvent in bidirTrace.BidirectionalPhysicalEvents)
                {
                    physicalEvents.Add(bidirPhysicalEvent);
                }
            }

            loopStart = GetPhysicalEventByStatus(physicalEvents, EventStatus.LoopStart);
            loopEnd = GetPhysicalEventByStatus(physicalEvents, EventStatus.LoopEnd);
            
            // When both flags already exist, the fields are set and the method returns without
            // checking their order or calling SetLoopStart/SetLoopEnd.
            if((loopStart != null) && (loopEnd != null))
            {
                return;
            }
            
            // Tolerance is required only from here on, when at least one extremity has to be
            // searched for.
            if(double.IsNaN(tolerance))
            {
                throw(new ArgumentException("Tolerance not set."));
            }
            
            double loopLength = double.NaN;
            double spansLength = double.NaN;
            
            if(otdrTrace != null)
            {
                if(double.IsNaN(otdrTrace.LoopLength))
                {
                    throw(new ArgumentException("Loop length not set."));
                }
                loopLength = otdrTrace.LoopLength;
                spansLength = otdrTrace.SpansLength;
            }
            
            if(bidirTrace != null)
            {
                SinglePulseTrace traceAB = bidirTrace.TraceAB as SinglePulseTrace ; 
                SinglePulseTrace traceBA = bidirTrace.TraceBA as SinglePulseTrace ;
                
                // For a bidirectional measure, either direction's LoopLength is enough, with AB
                // preferred when both are set. The spans length always comes from AB.
                if((double.IsNaN(traceAB.LoopLength)) && (double.IsNaN(traceBA.LoopLength)))
                {
                    throw(new ArgumentException("Loop length not set."));
                }
                if (!double.IsNaN(traceAB.LoopLength))
                {
                    loopLength = traceAB.LoopLength;
                }
                else
                {
                    loopLength = traceBA.LoopLength;
                }
                spansLength = traceAB.SpansLength;
            }
            
            // The expected extremities assume the loop sits centred in the spans. With a spans
            // length of 10000 and a loop length of 4000, the start is expected at 3000, the end at
            // 7000, and the centre is 5000.
            double loopStartPosition = (spansLength - loopLength)/2  ;
            double loopEndPosition = (spansLength + loopLength)/2  ;
            
            
            double centre = spansLength / 2;
            // min holds the best score found so far and is shared by both the start and end
            // searches below. NaN means nothing has been scored yet.
            double min = double.NaN;
            
            PhysicalEvent loopFiberStart = null;
            PhysicalEvent loopFiberEnd = null;
            
            // Events before centre minus (loop length plus tolerance) are skipped, and the scan
            // stops at the first event past centre plus that amount. With the numbers above and a
            // tolerance of 10, the window is 990 to 9010.
            foreach(PhysicalEvent physicalEvent in physicalEvents)
            {
                if(physicalEvent.Position < (centre - loopLength - tolerance))
                {
                    continue;
                }
                if(physicalEvent.Position > (centre + loopLength + tolerance))
                {
                    break;
                }
                // Each event in the window is tried as a loop start, whose partner should lie one
                // loop length further on. The partner search excludes the candidate itself.
                if(loopStart == null)
                {
                    double posMatchLoopStart = physicalEvent.Position + loopLength;
                    PhysicalEvent physicalEventMatch = FindMatchingEvent(physicalEvents , posMatchLoopStart, physicalEvent);
                    
                    if(physicalEventMatch != null)
                    {
                        if(physicalEventMatch.Position >= physicalEvent.Position)
                        {
                            // The score is the total distance of the pair from the expected
                            // extremities. A candidate at 3002 with a partner at 7001 scores 2 + 1
                            // = 3, and the lowest score wins.
                            double distanceToExpectedLoopFiber = Math.Abs(loopStartPosition - physicalEvent.Position) + Math.Abs(loopEndPosition - physicalEventMatch.Position);
                            
                            if((distanceToExpectedLoopFiber < min) || (double.IsNaN(min)))
                            {
                                min = distanceToExpectedLoopFiber;
                                loopFiberStart = physicalEvent;
                                loopFiberEnd = physicalEventMatch;
                            }
                        }
                    }
                    else
                    {
                        // Without a partner, the event can still become the start if it lies
                        // within tolerance of the expected start, but its score includes tolerance
                        // as a penalty. A lone event at 2995 with a tolerance of 10 scores 15 and
                        // loses to any pair scoring less. Only the start is replaced here.
                        double loopminPos = Math.Abs(loopStartPosition - physicalEvent.Position) + tolerance;
                        if(Math.Abs(loopStartPosition - physicalEvent.Position) <= tolerance)
                        {
                            if((loopminPos < min)|| (double.IsNaN(min)))
                            {
                                min = loopminPos;
                                loopFiberStart = physicalEvent;
                            }
                        }
                    }
                }
                // The same event is then tried as a loop end, with its partner expected one loop
                // length earlier and at or before it.
                if(loopEnd == null)
                {
                    double posMatchLoopEnd = physicalEvent.Position - loopLength;
                    PhysicalEvent physicalEventMatch = FindMatchingEvent(physicalEvents , posMatchLoopEnd, physicalEvent);
                    
                    if(physicalEventMatch != null)
                    {
                        if(physicalEventMatch.Position <= physicalEvent.Position)
                        {
                            double distanceToExpectedLoopFiber = Math.Abs(loopEndPosition - physicalEvent.Position) + Math.Abs(loopStartPosition - physicalEventMatch.Position);
                            
                            if((distanceToExpectedLoopFiber < min)|| (double.IsNaN(min)))
                            {
                                min = distanceToExpectedLoopFiber;
                                loopFiberStart = physicalEventMatch;
                                loopFiberEnd = physicalEvent;
                            }
                        }
                    }
                    else
                    {
                        // The lone-end case is scored like the lone-start case: distance from the
                        // expected end plus tolerance, and only within tolerance.
                        double loopMaxPos = Math.Abs(loopEndPosition - physicalEvent.Position) + tolerance;
                        if(Math.Abs(loopEndPosition - physicalEvent.Position) <= tolerance)
                        {
                            if((loopMaxPos < min) || (double.IsNaN(min)))
                            {
                                min = loopMaxPos;
                                loopFiberEnd = physicalEvent;
                            }
                        }
                    }
                }
            }
            
            // Extremities already flagged on the trace are kept over any found by the search.
            if(loopStart != null)
            {
                loopFiberStart = loopStart;
            }
            if(loopEnd != null)
            {
                loopFiberEnd = loopEnd;
            }
            
            // For an extremity still missing, the nearest event is taken if it is within tolerance
            // or its cursor range covers the expected position. Failing that, a new event is
            // inserted at the expected position with both cursors on it.
            if( (loopFiberStart == null) || (loopFiberEnd == null))
            {
                bool addedEventToBidirTrace = false;
                // Insertion goes into the single trace, or into the AB trace of a bidirectional
                // measure.
                EventAnalysis addingEvent = new EventAnalysis();
                if(otdrTrace != null)
                {
                    addingEvent.Trace = otdrTrace;
                }
                if(bidirTrace != null)
                {
                    addingEvent.Trace = bidirTrace.TraceAB;
                }
                
                if(loopFiberStart == null)
                {
                    loopFiberStart = FindMatchingEvent(physicalEvents, loopStartPosition, null);
                    
                    
                    if(loopFiberStart == null)
                    {
                        loopFiberStart = new PhysicalEvent();
                        loopFiberStart.Position = loopStartPosition;
                        loopFiberStart.CursorA = loopStartPosition;
                        loopFiberStart.CursorB = loopStartPosition;
                        // InsertEvent returns the event to use from here on. A null return makes
                        // the check below throw.
                        loopFiberStart = addingEvent.InsertEvent(loopFiberStart);
                        
                        if(bidirTrace != null)
                        {
                            addedEventToBidirTrace = true;
                            // The inserted event is also placed, sorted by position, into the
                            // local combined list, so the end search below can match against it.
                            InsertEventInTable(loopFiberStart, physicalEvents);
                        }
                    }
                }
                if(loopFiberEnd == null)
                {
                    loopFiberEnd = FindMatchingEvent(physicalEvents, loopEndPosition, null);
                    
                    if(loopFiberEnd == null)
                    {
                        loopFiberEnd = new PhysicalEvent();
                        loopFiberEnd.Position = loopEndPosition;
                        loopFiberEnd.CursorA = loopEndPosition;
                        loopFiberEnd.CursorB = loopEndPosition;
                        loopFiberEnd = addingEvent.InsertEvent(loopFiberEnd);

                        if(bidirTrace != null)
                        {
                            addedEventToBidirTrace = true;
                            InsertEventInTable(loopFiberEnd, physicalEvents);
                        }
                    }
                }
                

                // Reached only if insertion yielded no event; the user then has to set the
                // extremity manually.
                if((loopFiberStart == null) || (loopFiberEnd == null))
                {
                    throw(new InvalidOperationException("Loop identification failed. Set loop extremity manually."));
                }
                
                // The flags are set on the chosen events before any rebuild, so the rebuilt
                // combined trace can be searched for them.
                loopFiberStart.Status |= EventStatus.LoopStart;
                loopFiberEnd.Status |= EventStatus.LoopEnd;

                // Only needed when an event went into the AB trace, because the combined events
                // then no longer cover it.
                if((bidirTrace != null) & addedEventToBidirTrace)
                {
                    BidirectionalAnalysis bidirectionalAnalyse = new BidirectionalAnalysis();
                    bidirectionalAnalyse.Tolerance						= tolerance;
                    bidirectionalAnalyse.CheckCompatiblePulse			= true;
                    bidirectionalAnalyse.CheckDifferentIorHelixRbs		= true;
                    bidirectionalAnalyse.ThrowOnBuildError				= true;
                    // The bidirectional trace is rebuilt from AB and BA so that it includes the
                    // inserted events. The field now refers to the new trace, and the old
                    // BidirectionalPhysicalEvent references are no longer valid here.
                    bidirTrace = bidirectionalAnalyse.BuildBidirectionalTrace(bidirTrace.TraceAB as SinglePulseTrace , bidirTrace.TraceBA as SinglePulseTrace);
                    
                    // The rebuilt trace is scanned for events that already carry the flags. There
                    // is no break, so the last flagged event in order wins.
                    bool searchLoopStart = true;
                    bool searchLoopEnd = true;
                    
                    foreach(BidirectionalPhysicalEvent bidirPhysicalEvent in bidirTrace.BidirectionalPhysicalEvents)
                    {
                        if(((bidirPhysicalEvent.Status & EventStatus.LoopStart) == EventStatus.LoopStart))
                        {
                            loopFiberStart = bidirPhysicalEvent;
                            searchLoopStart = false;
                        }
                        if(((bidirPhysicalEvent.Status & EventStatus.LoopEnd) == EventStatus.LoopEnd))
                        {
                            loopFiberEnd = bidirPhysicalEvent;
                            searchLoopEnd = false;
                        }
                    }
                    // Otherwise, the combined event nearest to the position chosen before the
                    // rebuild is used. It is accepted by tolerance, by its own cursors, or by the
                    // BA cursors mirrored against the BA span end.
                    if(searchLoopStart)
                    {
                        loopFiberStart = FindMatchingBidirEvent(bidirTrace.BidirectionalPhysicalEvents, loopFiberStart.Position, null);
                        
                        if(loopFiberStart == null)
                        {
                            throw(new InvalidOperationException("Loop identification failed. Set loop extremity manually."));
                        }
                        loopFiberStart.Status |= EventStatus.LoopStart;
                    }
                    
                    if(searchLoopEnd)
                    {
                        loopFiberEnd = FindMatchingBidirEvent(bidirTrace.BidirectionalPhysicalEvents, loopFiberEnd.Position, null);
                        
                        if(loopFiberEnd == null)
                        {
                            throw(new InvalidOperationException("Loop identification failed. Set loop extremity manually."));
                        }
                        loopFiberEnd.Status |= EventStatus.LoopEnd;
                    }
                }
                
            }
            
            // The extremities are ordered by position before being stored, so the start never lies
            // after the end. SetLoopStart/SetLoopEnd then clear older flags and flag these events,
            // or leave them unchanged if the checks refuse.
            if(loopFiberStart.Position <= loopFiberEnd.Position)
            {
                this.loopStart = loopFiberStart;
                this.loopEnd = loopFiberEnd;
            }
            else
            {
                this.loopStart = loopFiberEnd;
                this.loopEnd = loopFiberStart;
            }
            SetLoopStart(this.loopStart);
            SetLoopEnd(this.loopEnd);
        }
        #endregion
                
        #region utility Functions
        /// <summary>
        /// Distance from loopStart to loopEnd; for example, 7001 minus 3002 gives 3999. Returns NaN
        /// if either extremity is null.
        /// </summary>
        private double ComputeLoopLength()
        {
            double loopLength = double.NaN;
            if((loopStart != null) && (loopEnd != null))
            {
                loopLength = loopEnd.Position - loopStart.Position;
            }
        
            return(loopLength);
        }
        
        /// <summary>
        /// Returns the event nearest to position, excluding excludedEvent. The match is accepted
        /// only if it is strictly within tolerance, or if position falls between the event's
        /// CursorA and CursorB. If the collection holds nothing but the excluded event,
        /// nearestMatch stays null and null is returned.
        /// </summary>
        private PhysicalEvent FindMatchingEvent(PhysicalEventCollection physicalEvents, double position, PhysicalEvent excludedEvent)
        {
            PhysicalEvent eventFound = null;
            PhysicalEvent nearestMatch = null; 
            // min starts at MaxValue, so the first event considered always becomes nearestMatch.
            // Because the test is a strict "<", the earliest of equally near events is kept.
            double min = double.MaxValue;
            
            foreach(PhysicalEvent physicalEvent in physicalEvents)
            {
                if((excludedEvent == null) || (physicalEvent != excludedEvent))
                {
                    double dist = Math.Abs(physicalEvent.Position - position);
                    if(dist < min)
                    {
                        nearestMatch = physicalEvent;
                        min = dist;
                    }
                }
            }
            
            // The tolerance test is strict: with a tolerance of 10, an event exactly 10 away falls
            // through to the cursor test, which needs CursorA <= position <= CursorB.
            if(min < tolerance)
            {
                eventFound = nearestMatch;
            }
            else if((nearestMatch != null) && (position >= nearestMatch.CursorA) && (position <= nearestMatch.CursorB))
            {
                eventFound = nearestMatch;
            }
            return(eventFound);
        }
        
        /// <summary>
        /// Combined-event counterpart of FindMatchingEvent with a third acceptance rule. The BA
        /// component's cursors are mirrored into positions from the A end by subtracting them from
        /// the BA span end, which swaps their order. With a BA span end of 10000 and BA cursors
        /// 2990 and 3010, the accepted range is 6990 to 7010.
        /// </summary>
        private BidirectionalPhysicalEvent FindMatchingBidirEvent(BidirectionalPhysicalEventCollection bidirPhysicalEvents, double position, BidirectionalPhysicalEvent excludedEvent)
        {
            BidirectionalPhysicalEvent eventFound = null;
            BidirectionalPhysicalEvent nearestMatch = null; 
            double min = double.MaxValue;
            
            foreach(BidirectionalPhysicalEvent bidirPhysicalEvent in bidirPhysicalEvents)
            {
                if((excludedEvent == null) || (bidirPhysicalEvent != excludedEvent))
                {
                    double dist = Math.Abs(bidirPhysicalEvent.Position - position);
                    
                    if(dist < min)
                    {
                        nearestMatch = bidirPhysicalEvent;
                        min = dist;
                    }
                }
            }
            // Tolerance is checked first, then the combined event's own cursors, and only then the
            // mirrored BA cursors.
            if(min < tolerance)
            {
                eventFound = nearestMatch;
            }
            else if((position >= nearestMatch.CursorA) && (position <= nearestMatch.CursorB))
            {
                eventFound = nearestMatch;
            }
            
            else if(bidirTrace != null)
            {
                if(bidirTrace.TraceBA.EventTable.SpanEndEvent != null)
                {
                    PhysicalEvent event2BA = nearestMatch.EventBA as PhysicalEvent;
                    double limitCursorA = bidirTrace.TraceBA.EventTable.SpanEndEvent.Position - event2BA.CursorA;
                    double limitCursorB = bidirTrace.TraceBA.EventTable.SpanEndEvent.Position - event2BA.CursorB;
                    
                    if((position <= limitCursorA) && (position >= limitCursorB))
                    {
                        eventFound = nearestMatch;
                    }
                }
            }
            return(eventFound);
        }
        
        /// <summary>
        /// Inserts before the first event whose position is greater than or equal, so an equal
        /// position goes ahead of existing ones; a null event or list is ignored. With positions
        /// 100, 500 and 900, inserting 500 stops at index 1 and gives 100, new 500, 500, 900.
        /// </summary>
        private void InsertEventInTable(PhysicalEvent physicalEventToInsert, PhysicalEventCollection physicalEvents)
        {
            if(physicalEventToInsert == null)
            {
                return;
            }
            
            if(physicalEvents == null)
            {
                return;
            }
            
            int shouldInsert = physicalEvents.Count;
            
            for(int i = 0; i < physicalEvents.Count; i++)
            {
                if(physicalEventToInsert.Position  <= physicalEvents[i].Position)
                {
                    break;
                }
                shouldInsert = i + 1;
            }
            // Covers an empty list and positions beyond the last event, where the event is
            // appended with Add instead of Insert.
            if(shouldInsert >= physicalEvents.Count)
            {
                physicalEvents.Add(physicalEventToInsert);
            }
            else
            {
                physicalEvents.Insert(shouldInsert, physicalEventToInsert);
            }
        }
        
        #endregion
        #endregion
                

        #endregion
        
    }
}
