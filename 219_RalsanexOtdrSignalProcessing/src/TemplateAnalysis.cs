/*
 * Aligns the events of a current measurement with those of a reference measurement. A constructor
 * captures both measurements, their event lists and a position tolerance, the option properties
 * are set, and Analyse is called. Analyse takes one of two paths. The marker path replaces current
 * events between the CursorA and CursorB markers by reference events. AnalyseCore walks the
 * reference and current physical-event lists together, flags or deletes current events without a
 * partner, and queues clones of missing reference events for ReconstructCurEventList to insert.
 * For a bidirectional current measurement AnalyseCore runs on each direction, against mirrored
 * reference events for B-to-A, and a BidirectionalAnalysis rebuilds the combined table.
 */
using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.SignalProcessing
{
	public class TemplateAnalysis
	{
		/// <summary>
		/// Both arguments must be single-pulse traces, since the casts throw InvalidCastException
		/// otherwise. The tolerance defaults from the current trace.
		/// </summary>
		public TemplateAnalysis(Trace traceReference, Trace traceCurrent)
		{
			if (traceCurrent == null) {
				throw new System.ArgumentNullException("traceCurrent");
			}
			if (traceReference == null) {
				throw new System.ArgumentNullException("traceReference");
			}
			this.traceReference = (SinglePulseTrace)traceReference;
			this.traceCurrent = (SinglePulseTrace)traceCurrent;
			refEventList = traceReference.EventTable;
			curEventList = traceCurrent.EventTable;
			refPhysicalEventList = traceReference.PhysicalEvents;
			curPhysicalEventList = traceCurrent.PhysicalEvents;
			tolerance = EventMatching.ComputeDefaultTolerance(traceCurrent);
		}

		/// <summary>
		/// Accepts single-pulse or bidirectional measurements. A bidirectional measurement leaves
		/// its event lists empty here, for Analyse to fill, and a bidirectional current measurement
		/// takes its default tolerance from its A-to-B trace.
		/// </summary>
		public TemplateAnalysis(Measure measureReference, Measure measureCurrent)
		{
			if (measureCurrent == null) {
				throw new System.ArgumentNullException("traceCurrent");
			}
			if (measureReference == null) {
				throw new System.ArgumentNullException("traceReference");
			}
			traceReference = measureReference;
			traceCurrent = measureCurrent;
			refEventList = new EventCollection();
			curEventList = new EventCollection();
			refPhysicalEventList = new PhysicalEventCollection();
			curPhysicalEventList = new PhysicalEventCollection();
			SinglePulseTrace singlePulseTraceCur = traceCurrent as SinglePulseTrace;
			if (singlePulseTraceCur != null) {
				tolerance = EventMatching.ComputeDefaultTolerance(singlePulseTraceCur);
				curEventList = singlePulseTraceCur.EventTable;
				curPhysicalEventList = singlePulseTraceCur.PhysicalEvents;
			} else {
				// A measurement that is neither single-pulse nor bidirectional fails this cast.
				BidirectionalTrace biTraceCur = (BidirectionalTrace)traceCurrent;
				tolerance = EventMatching.ComputeDefaultTolerance(biTraceCur.TraceAB);
			}
			SinglePulseTrace singlePulseTraceRef = traceReference as SinglePulseTrace;
			if (singlePulseTraceRef != null) {
				refEventList = singlePulseTraceRef.EventTable;
				refPhysicalEventList = singlePulseTraceRef.PhysicalEvents;
			}
		}

		private static readonly AssemblyInformation assemblyInformation = TraceLayerForAnalysis.GetAssemblyInformation(typeof(TemplateAnalysis).Assembly);

		/// <summary>
		/// Event lists read by the matching passes; for bidirectional measurements Analyse replaces
		/// them before each direction's pass.
		/// </summary>
		private PhysicalEventCollection refPhysicalEventList;
		private PhysicalEventCollection curPhysicalEventList;
		/// <summary>
		/// Clones of reference events with no partner in the current trace, collected by
		/// AnalyseCore and inserted afterwards by ReconstructCurEventList; reset at the start of
		/// each core pass.
		/// </summary>
		private PhysicalEventCollection physicalEventListCurNew;
		private EventCollection refEventList;
		private EventCollection curEventList;
		private Measure traceCurrent;
		private Measure traceReference;
		/// <summary>
		/// Single-direction traces the passes operate on, set by Analyse from the stored measures
		/// or from their A-to-B or B-to-A traces.
		/// </summary>
		private SinglePulseTrace workingTraceCurrent;
		private SinglePulseTrace workingTraceReference;
		/// <summary>
		/// Matching tolerance in metres, also handed to the event manager when reference spans are
		/// applied; FindMatchingEvent doubles it for reflective events.
		/// </summary>
		private double tolerance;
		private bool applyRefMarkers;
		private bool applyRefTypes;
		private bool cursorAliasing = true;
		private bool applyRefSpans = true;
		private bool copyJobInfo = true;

		[Unit(Ralsanex.Kernos.Unit.m)]
		public double TolerancePosition
		{
			get { return tolerance; }
			set { tolerance = value; }
		}

		public bool CursorAliasing
		{
			get { return cursorAliasing; }
			set { cursorAliasing = value; }
		}

		public bool ApplyRefSpans
		{
			get { return applyRefSpans; }
			set { applyRefSpans = value; }
		}

		public bool ApplyRefMarkers
		{
			get { return applyRefMarkers; }
			set { applyRefMarkers = value; }
		}

		public bool ApplyRefTypes
		{
			get { return applyRefTypes; }
			set { applyRefTypes = value; }
		}

		/// <summary>
		/// The setter requires a single-pulse trace and only replaces the stored measure; the event
		/// lists captured by the constructor are kept.
		/// </summary>
		public Trace CurrentTrace
		{
			get { return traceCurrent as Trace; }
			set
			{
				if (value == null) {
					throw new ArgumentNullException();
				}
				traceCurrent = (SinglePulseTrace)value;
			}
		}

		/// <summary>
		/// Unlike CurrentTrace, this setter accepts any measure, including null, without a cast.
		/// </summary>
		public Kernos.Optical.Measure measureCurrent
		{
			get { return traceCurrent; }
			set { traceCurrent = value; }
		}

		public Trace ReferenceTrace
		{
			get { return traceReference as Trace; }
			set
			{
				if (value == null) {
					throw new ArgumentNullException();
				}
				traceReference = (SinglePulseTrace)value;
			}
		}

		public Kernos.Optical.Measure measureReference
		{
			get { return traceReference; }
			set { traceReference = value; }
		}

		/// <summary>
		/// The current pulse must lie within a factor of four of the reference pulse, both event
		/// lists need a span end event, and when both A units are modules their fiber codes must
		/// fall in the same group. Example: reference pulse 100 allows current pulses from 25 to
		/// 400, and the 1e-15 margin keeps exact boundary values inside.
		/// </summary>
		private void ValidateTraces()
		{
			double waveLengthCur = workingTraceCurrent.Pulse;
			double waveLengthRef = workingTraceReference.Pulse;
			double min = (waveLengthRef / 4) - 1e-15;
			double max = (waveLengthRef * 4) + 1e-15;
			if (waveLengthCur < min || waveLengthCur > max) {
				throw new IncompatiblePulsesException();
			}
			if (refEventList.SpanEndEvent == null) {
				throw new NoSpanEndEventException();
			}
			if (curEventList.SpanEndEvent == null) {
				throw new NoSpanEndEventException();
			}
			ModuleInformation refUnitA = traceReference.UnitA as ModuleInformation;
			ModuleInformation curUnitA = traceCurrent.UnitA as ModuleInformation;
			if (refUnitA != null && curUnitA != null) {
				FiberCode refFiber = traceReference.FiberInformation.Code;
				FiberCode curFiber = traceCurrent.FiberInformation.Code;
				bool refMode = false;
				// Fiber codes not listed in this switch leave the flag false, so they group with
				// the multimode codes.
				switch (refUnitA.FiberCode) {
					case FiberCode.B652SMF:
					case FiberCode.B652Bending:
						refMode = true;
						break;
					case FiberCode.MM:
					case FiberCode.MM_OM3_OM4:
						refMode = false;
						break;
				}
				bool curMode = false;
				switch (curUnitA.FiberCode) {
					case FiberCode.B652SMF:
					case FiberCode.B652Bending:
						curMode = true;
						break;
					case FiberCode.MM:
					case FiberCode.MM_OM3_OM4:
						curMode = false;
						break;
				}
				// Both modules must be in the single-mode fiber group, or both outside it; mixing
				// throws.
				if (refMode != curMode) {
					throw new MonomodeWithMultimodeNotAllowedException();
				}
			}
		}

		/// <summary>
		/// Returns true when a pass reports a change. With ApplyRefMarkers and two single-pulse
		/// traces the marker path runs and bRemoveUnmatchedEvents is not used; otherwise
		/// bidirectional inputs are reduced to single-direction traces below.
		/// </summary>
		public bool Analyse(bool bRemoveUnmatchedEvents, bool bPulseValidating)
		{
			workingTraceCurrent = traceCurrent as SinglePulseTrace;
			workingTraceReference = traceReference as SinglePulseTrace;
			if (applyRefMarkers && workingTraceCurrent != null && workingTraceReference != null) {
				return AnalyseWithRefMarkers(bPulseValidating);
			}
			if (workingTraceReference == null) {
				BidirectionalTrace biTraceRef = (BidirectionalTrace)traceReference;
				workingTraceReference = (SinglePulseTrace)biTraceRef.TraceAB;
				// convert bidirectional events to unidirectional reference events
				int count = biTraceRef.EventTable.Count;
				// The reference lists are rebuilt from the bidirectional table with one entry per
				// bidirectional entry. A physical event takes its A-to-B event with the wrapper's
				// comment and status, and a fiber section takes its A-to-B section with the
				// comment. Any other entry becomes an empty Event.
				refEventList.Clear();
				refPhysicalEventList.Clear();
				for (int i = 0; i < count; i++) {
					Event eventToAdd = new Event();
					Event bidirectionalEvent = biTraceRef.EventTable[i];
					BidirectionalPhysicalEvent bidirectionalPhysicalEvent = bidirectionalEvent as BidirectionalPhysicalEvent;
					if (bidirectionalPhysicalEvent != null) {
						eventToAdd = bidirectionalPhysicalEvent.EventAB;
						eventToAdd.Comment = bidirectionalEvent.Comment;
						PhysicalEvent pe = (PhysicalEvent)eventToAdd;
						pe.Status = bidirectionalPhysicalEvent.Status;
						refPhysicalEventList.Add(pe);
					} else {
						BidirectionalFiberSection bidirectionalFiberSection = bidirectionalEvent as BidirectionalFiberSection;
						if (bidirectionalFiberSection != null) {
							eventToAdd = bidirectionalFiberSection.EventAB;
							eventToAdd.Comment = bidirectionalEvent.Comment;
						}
					}
					refEventList.Add(eventToAdd);
				}
			}
			if (workingTraceCurrent == null) {
				BidirectionalTrace biTraceCur = (BidirectionalTrace)traceCurrent;
				workingTraceCurrent = (SinglePulseTrace)biTraceCur.TraceAB;
				curEventList = workingTraceCurrent.EventTable;
				curPhysicalEventList = workingTraceCurrent.PhysicalEvents;
				// First pass: the A-to-B current trace against the reference events.
				bool result = AnalyseCore(bRemoveUnmatchedEvents, bPulseValidating);
				int count = refEventList.Count;
				EventCollection eventListRef = new EventCollection();
				PhysicalEventCollection physicalEventListRef = new PhysicalEventCollection();
				// The reference span end position serves as the mirror length, so each position p
				// becomes traceLength - p. Walking the list backwards keeps the mirrored list in
				// ascending order.
				double traceLength = refEventList.SpanEndEvent.Position;
				double cursorCur = 0;
				for (int i = count - 1; i >= 0; i--) {
					Event eventToAdd = new Event();
					Event refEvent = refEventList[i];
					PhysicalEvent refPhysicalEvent = refEvent as PhysicalEvent;
					if (refPhysicalEvent != null) {
						PhysicalEvent be = new PhysicalEvent();
						// Example: traceLength 1000 with reference cursors 200 and 250 gives
						// CursorA 800 and CursorB 850. The length is kept and added after the
						// mirrored CursorA, the sub-cursors swap ends, and negative results are
						// clamped to 0.
						double length = refPhysicalEvent.CursorB - refPhysicalEvent.CursorA;
						be.CursorA = Math.Max(0, traceLength - refPhysicalEvent.CursorA);
						be.CursorB = be.CursorA + length;
						be.Position = be.CursorA;
						be.SubCursorA = Math.Max(0, traceLength - refPhysicalEvent.SubCursorB);
						be.SubCursorB = Math.Max(0, traceLength - refPhysicalEvent.SubCursorA);
						// Marker flags swap ends. Assigning Status replaces it, so no other status
						// bit of the reference event is carried over.
						if ((refPhysicalEvent.Status & EventStatus.CursorA) == EventStatus.CursorA) {
							be.Status = EventStatus.CursorB;
						}
						if ((refPhysicalEvent.Status & EventStatus.CursorB) == EventStatus.CursorB) {
							be.Status = EventStatus.CursorA;
						}
						be.Type = refPhysicalEvent.Type;
						// Remembered so that the next fiber section, which follows this event in
						// reversed order, starts here.
						cursorCur = be.CursorA;
						if (refPhysicalEvent.SubEvents.Count > 0) {
							for (int j = 0; j < refPhysicalEvent.SubEvents.Count; j++) {
								SubEvent subEvent = (SubEvent)refPhysicalEvent.SubEvents[j].Clone();
								subEvent.PeakPosition = traceLength - subEvent.PeakPosition;
								subEvent.Position = traceLength - subEvent.Position;
								be.SubEvents.Add(subEvent);
							}
						}
						eventToAdd = be;
						physicalEventListRef.Add(be);
					} else {
						// Non-physical reference entries must be FiberSection here, or the cast
						// throws. The section runs from the last mirrored physical event to the
						// mirror of its own CursorA.
						FiberSection refFiberSection = (FiberSection)refEvent;
						eventToAdd = new FiberSection();
						FiberSection feE = (FiberSection)eventToAdd;
						feE.CursorA = cursorCur;
						feE.CursorB = Math.Max(0, traceLength - refFiberSection.CursorA);
						feE.Position = feE.CursorA;
					}
					eventListRef.Add(eventToAdd);
				}
				// Second pass: the B-to-A current trace against the mirrored events. The reference
				// switches to its B-to-A trace only when it is bidirectional; a single-pulse
				// reference serves both passes for spans and matching.
				workingTraceCurrent = (SinglePulseTrace)biTraceCur.TraceBA;
				BidirectionalTrace biTraceRef = traceReference as BidirectionalTrace;
				if (biTraceRef != null)
					workingTraceReference = (SinglePulseTrace)biTraceRef.TraceBA;
				curEventList = workingTraceCurrent.EventTable;
				curPhysicalEventList = workingTraceCurrent.PhysicalEvents;
				refEventList = eventListRef;
				refPhysicalEventList = physicalEventListRef;
				bool result2 = AnalyseCore(bRemoveUnmatchedEvents, bPulseValidating);
				BidirectionalAnalysis biAnalysis = new BidirectionalAnalysis();
				// The bidirectional table is cleared and rebuilt from the two updated directions
				// with twice the single-direction tolerance.
				biTraceCur.EventTable.Clear();
				biAnalysis.BidirectionalTrace = (BidirectionalTrace)biTraceCur;
				biAnalysis.Tolerance = tolerance * 2;
				biAnalysis.Analyse();
				// Non-short-circuit OR; both passes have already run.
				return result | result2;
			}
			return AnalyseCore(bRemoveUnmatchedEvents, bPulseValidating);
		}

		/// <summary>
		/// Copies a reference event for insertion, keeping only the SpanStart, SpanEnd and EOT
		/// status bits and adding Changed. Example: Reflective | SpanEnd | CursorA becomes SpanEnd
		/// | Changed.
		/// </summary>
		private PhysicalEvent ClonePhysicalEvent(PhysicalEvent physicalEventToClone)
		{
			PhysicalEvent newPhysicalEvent = (PhysicalEvent)physicalEventToClone.Clone();
			EventStatus status1 = newPhysicalEvent.Status;
			status1 &= EventStatus.SpanStart | EventStatus.SpanEnd | EventStatus.EOT;
			status1 |= EventStatus.Changed;
			newPhysicalEvent.Status = status1;
			return newPhysicalEvent;
		}

		/// <summary>
		/// Copies the trace comment, then each reference event's comment onto the current event
		/// chosen by FindMatchingEvent. Reference events without a match change nothing, and when
		/// several select the same current event the last one wins.
		/// </summary>
		private void TransferComments()
		{
			traceCurrent.Comment = traceReference.Comment;
			if (refEventList.Count > 0) {
				for (int eventIdx = 0; eventIdx < refEventList.Count; eventIdx++) {
					Event refEvent = refEventList[eventIdx];
					int tgtIdx = FindMatchingEvent(curEventList, refEvent, tolerance, false);
					if (tgtIdx != -1) {
						curEventList[tgtIdx].Comment = refEvent.Comment;
					}
				}
			}
		}

		/// <summary>
		/// Inserts the queued reference clones through a fresh EventManager. A clone with any
		/// cursor past the last sample position is skipped, and with ApplyRefTypes the inserted
		/// event takes the reference event's type.
		/// </summary>
		private void ReconstructCurEventList()
		{
			TraceMeasurements measurements = new TraceMeasurements(workingTraceCurrent);
			EventManager manager = new EventManager(workingTraceCurrent, measurements);
			double lastPosition = workingTraceCurrent.ConvertSampleIndexToPosition(workingTraceCurrent.NumberOfSamples - 1);
			for (int i = 0; i < physicalEventListCurNew.Count; i++) {
				PhysicalEvent pe = physicalEventListCurNew[i];
				if (pe.SubCursorA <= lastPosition && pe.CursorA <= lastPosition && pe.CursorB <= lastPosition && pe.SubCursorB <= lastPosition) {
					EventType savedType = pe.Type;
					PhysicalEvent newEvent = manager.TryInsertEvent(pe, true);
					if (newEvent != null && applyRefTypes) {
						newEvent.Type = savedType;
					}
				}
			}
		}

		/// <summary>
		/// Span start is the negated position of the first event, and span end is the span end
		/// event's position shifted by the same amount. Example: first event at -50 and span end at
		/// 950 give 50 and 1000. Throws NoSpanEndEventException when there is no span end event.
		/// </summary>
		private void FindSpanPositions(Trace trace, out double positionSpanStart, out double positionSpanEnd)
		{
			EventCollection eventList = trace.EventTable;
			PhysicalEvent spanEndEvent = eventList.SpanEndEvent;
			if (spanEndEvent == null) {
				throw new NoSpanEndEventException();
			}
			positionSpanStart = eventList[0].Position * -1;
			positionSpanEnd = spanEndEvent.Position + positionSpanStart;
		}

		/// <summary>
		/// Returns the index of the first entry that meets four tests: it is of the same kind,
		/// physical or not, as eventToFind; it passes the physicalEventOnly filter; it overlaps
		/// eventToFind or lies within Tolerance of its position; and no later physical entry
		/// overlaps eventToFind and lies closer. Returns -1 when no entry qualifies, and reflective
		/// physical events get twice the tolerance.
		/// </summary>
		internal static int FindMatchingEvent(EventCollection eventList, Event eventToFind, double Tolerance, bool physicalEventOnly)
		{
			PhysicalEvent refPL = eventToFind as PhysicalEvent;
			if (refPL != null && (refPL.Status & EventStatus.Reflective) == EventStatus.Reflective) {
				Tolerance = 2 * Tolerance;
			}
			for (int eventIdx = 0; eventIdx < eventList.Count; eventIdx++) {
				Event eventFound = eventList[eventIdx];
				// Example: eventToFind at 500 with entries at 495 and 502 that both overlap it;
				// 502 is closer, so index 0 is passed over and index 1 is returned.
				bool matchCursorsAliasing = IsBetterMatchWithinTolerance(eventToFind, eventList, eventIdx, Tolerance);
				bool checkCursorsAliasing = CheckCursorsAliasing(eventToFind, eventFound, Tolerance);

				if (Math.Abs(eventToFind.Position - eventFound.Position) <= Tolerance) {
					checkCursorsAliasing = true;
				}
				bool condition1 = ((physicalEventOnly && (eventFound as PhysicalEvent != null)) || !physicalEventOnly) &&
				                  ((eventFound as PhysicalEvent != null) == (refPL != null) && !matchCursorsAliasing) && checkCursorsAliasing;
				if (condition1) {
					return eventIdx;
				}
			}
			return -1;
		}

		/// <summary>
		/// True when a physical entry after imageIndex overlaps constEvent and lies strictly closer
		/// to it than the entry at imageIndex. The overlap test ignores Tolerance, so distance
		/// limits nothing here.
		/// </summary>
		internal static bool IsBetterMatchWithinTolerance(Event constEvent, EventCollection imageList, int imageIndex, double Tolerance)
		{
			bool isMatching = false;
			int i = imageIndex + 1;
			int length = imageList.Count;
			Event eventInTarget = imageList[imageIndex];
			for (; i < length; i++) {
				Event e = imageList[i];
				if (e is PhysicalEvent && CheckCursorsAliasing(constEvent, e, Tolerance) && Math.Abs(e.Position - constEvent.Position) < Math.Abs(eventInTarget.Position - constEvent.Position)) {
					isMatching = true;
					break;
				}
			}
			return isMatching;
		}

		/// <summary>
		/// Tests whether the closed ranges [Position, Position + Length] of the two events
		/// intersect, with touching ends counting and Tolerance unused. Example: 100 with length 20
		/// and 118 with length 10 give [100,120] and [118,128], which share 118 to 120, so the
		/// result is true.
		/// </summary>
		internal static bool CheckCursorsAliasing(Event refEvent, Event curEvent, double Tolerance)
		{
			bool bMatching = false;
			double refA = refEvent.Position;
			double refB = refA + refEvent.Length;
			double curA = curEvent.Position;
			double curB = curA + curEvent.Length;
			bool condition1 = (curB <= refB && curB >= refA) || (curA <= refB && curA >= refA) || (curB <= refB && curA >= refA) ||
			                  (curA <= refA && curB >= refB);
			if (condition1) {
				bMatching = true;
			}
			return bMatching;
		}

		/// <summary>
		/// Walks the reference physical events in order while pStart moves forward through the
		/// current ones, pairing them with EventMatching.MatchEvent. A current event without a
		/// partner is deleted when bRemoveUnmatchedEvents is set and it lies in the marked region,
		/// and flagged Added otherwise. A reference event without a partner is queued in
		/// physicalEventListCurNew. Returns true only when a current event was flagged Added.
		/// </summary>
		private bool AnalyseCore(bool bRemoveUnmatchedEvents, bool bPulseValidating)
		{
			bool bRet = false;
			TraceMeasurements measurements = new TraceMeasurements(workingTraceCurrent);
			EventManager manager = new EventManager(workingTraceCurrent, measurements);
			physicalEventListCurNew = new PhysicalEventCollection();

			if (bPulseValidating) {
				ValidateTraces();
			}

			double spanStartCur, spanEndCur;
			FindSpanPositions(workingTraceCurrent, out spanStartCur, out spanEndCur);
			double spanStartRef, spanEndRef;
			FindSpanPositions(workingTraceReference, out spanStartRef, out spanEndRef);
			// The current trace's positions are recalculated on the reference spans before any
			// comparison.
			if (applyRefSpans) {
				manager.Tolerance = tolerance;
				manager.SetSpans(spanStartRef, spanEndRef, true, true);
				workingTraceCurrent.RecalculatePositions();
			}
			int pStart = 0;
			int eEnd = 0;
			// Set on a current event flagged CursorA and cleared on one flagged CursorB. It
			// carries over between reference events and limits deletions to the region between the
			// markers.
			bool eReflective = false;
			for (int iRef = 0; iRef < refPhysicalEventList.Count; iRef++) {
				PhysicalEvent refPhysicalEvent = refPhysicalEventList[iRef];
				for (int iCur = pStart; iCur < curPhysicalEventList.Count; iCur++) {
					PhysicalEvent curPhysicalEvent = curPhysicalEventList[iCur];
					if ((curPhysicalEvent.Status & EventStatus.CursorA) == EventStatus.CursorA) {
						eReflective = true;
					}
					if ((curPhysicalEvent.Status & EventStatus.CursorB) == EventStatus.CursorB) {
						eReflective = false;
					}
					// A reference event that starts before the first current event is skipped
					// without being queued.
					if (refPhysicalEvent.CursorA < curPhysicalEventList[0].CursorA) {
						break;
					} else {
						if (EventMatching.MatchEvent(workingTraceReference, refPhysicalEvent, workingTraceCurrent, curPhysicalEvent, tolerance, true)) {
							EventType savedType = curPhysicalEvent.Type;
							bool bHandleEvent = eReflective || (curPhysicalEvent.Status & EventStatus.CursorB) == EventStatus.CursorB ||
							                    (curPhysicalEvent.Status & EventStatus.CursorA) == EventStatus.CursorA;
							// Inside the marker region the reference type and span flags replace
							// the current ones, and Changed is set only when something differs. If
							// the reference has both span flags, only SpanEnd is kept.
							if (bHandleEvent && applyRefTypes) {
								bool oldA = (refPhysicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart;
								bool oldANew = (curPhysicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart;
								bool oldB = (refPhysicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd;
								bool oldBNew = (curPhysicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd;

								// check if different
								if (curPhysicalEvent.Type != refPhysicalEvent.Type || oldA != oldANew || oldB != oldBNew) {
									curPhysicalEvent.Status |= EventStatus.Changed;
								}
								curPhysicalEvent.Type = refPhysicalEvent.Type;
								if (oldA) {
									curPhysicalEvent.Status |= EventStatus.SpanStart;
									curPhysicalEvent.Status &= ~EventStatus.SpanEnd;
								}
								else {
									curPhysicalEvent.Status &= ~EventStatus.SpanStart;
								}
								if (oldB) {
									curPhysicalEvent.Status &= ~EventStatus.SpanStart;
									curPhysicalEvent.Status |= EventStatus.SpanEnd;
								}
								else {
									curPhysicalEvent.Status &= ~EventStatus.SpanEnd;
								}
							}
							PhysicalEvent curPhysicalEvent2 = null;
							if (iCur + 1 < curPhysicalEventList.Count) {
								curPhysicalEvent2 = curPhysicalEventList[iCur + 1];
								eEnd = iCur + 1;
							}
							PhysicalEvent refPhysicalEvent2 = null;
							if (iRef + 1 < refPhysicalEventList.Count) {
								refPhysicalEvent2 = refPhysicalEventList[iRef + 1];
							}
							// The next current event also matches this reference event and is
							// closer, so this current event counts as surplus: it is deleted, or
							// flagged Added with its original type restored. The next current
							// event then serves as the partner and the inner loop stops.
							if (curPhysicalEvent2 != null && EventMatching.MatchEvent(workingTraceReference, refPhysicalEvent, workingTraceCurrent, curPhysicalEvent2, tolerance, true) &&
							    EventMatching.ComputeDistance(workingTraceReference, refPhysicalEvent, workingTraceCurrent, curPhysicalEvent) > EventMatching.ComputeDistance(workingTraceReference, refPhysicalEvent, workingTraceCurrent, curPhysicalEvent2)) {
								if (bRemoveUnmatchedEvents && eReflective) {
									int idx = manager.FindMatchingEvent(curPhysicalEvent, tolerance);
									if (idx != -1) {
										manager.DeleteEvent(idx);
										pStart = eEnd;
									}
								} else {
									curPhysicalEvent.Status |= EventStatus.Added;
									curPhysicalEvent.Type = savedType;
									bRet = true;
									pStart = eEnd + 1;
								}
								if ((curPhysicalEvent2.Status & EventStatus.CursorA) == EventStatus.CursorA) {
									eReflective = true;
								}
								if ((curPhysicalEvent2.Status & EventStatus.CursorB) != EventStatus.CursorB) {
									break;
								} else {
									eReflective = false;
									break;
								}
							}
							// When the next reference event is a closer partner for this current
							// event, the present reference event is queued as missing and the
							// current event is left for the next one. Otherwise the pair is
							// accepted and pStart moves past it.
							if (refPhysicalEvent2 != null && EventMatching.MatchEvent(workingTraceReference, refPhysicalEvent2, workingTraceCurrent, curPhysicalEvent, tolerance, true) &&
							    EventMatching.ComputeDistance(workingTraceReference, refPhysicalEvent, workingTraceCurrent, curPhysicalEvent) > EventMatching.ComputeDistance(workingTraceReference, refPhysicalEvent2, workingTraceCurrent, curPhysicalEvent)) {
								physicalEventListCurNew.Add(ClonePhysicalEvent(refPhysicalEvent));
								break;
							} else {
								pStart = iCur + 1;
								break;
							}
						} else if (refPhysicalEvent.CursorB + tolerance < curPhysicalEvent.Position || iCur == curPhysicalEventList.Count - 1) {
							if (workingTraceCurrent.EventTable.SpanEndEvent == null ||
							    refPhysicalEvent.Position < workingTraceCurrent.EventTable.SpanEndEvent.Position) {
								physicalEventListCurNew.Add(ClonePhysicalEvent(refPhysicalEvent));
							}
							// At the final pair of both lists the last current event is also
							// treated as unmatched.
							if (iCur == curPhysicalEventList.Count - 1 && iRef == refPhysicalEventList.Count - 1) {
								if (bRemoveUnmatchedEvents && eReflective) {
									int idx = manager.FindMatchingEvent(curPhysicalEvent, tolerance);
									if (idx != -1) {
										manager.DeleteEvent(idx);
									}
								} else {
									curPhysicalEvent.Status |= EventStatus.Added;
									bRet = true;
								}
							}
							break;
						} else {
							// The current event lies before the reference event without matching
							// it, so it counts as surplus; after a deletion iCur steps back so the
							// same index is examined again.
							if (bRemoveUnmatchedEvents && eReflective) {
								int idx = manager.FindMatchingEvent(curPhysicalEvent, tolerance);
								if (idx != -1) {
									manager.DeleteEvent(idx);
									iCur--;
								}
							} else {
								curPhysicalEvent.Status |= EventStatus.Added;
								bRet = true;
							}
						}
					}
				}
			}
			// The queued reference events are inserted only after the walk, then comments and any
			// job information are copied from the reference.
			ReconstructCurEventList();
			TransferComments();
			if (traceReference.JobInformation != null && copyJobInfo) {
				traceCurrent.JobInformation = (Kernos.Optical.JobInformation)traceReference.JobInformation.Clone();
			}
			// Records this assembly's information in the current measurement's software versions.
			traceCurrent.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
			return bRet;
		}

		/// <summary>
		/// Current events whose CursorA lies strictly inside the marked range are removed, and the
		/// reference events inside it are inserted through InsertEventWithFixedMarkers. Returns
		/// true when an insertion succeeded. There is no pairwise matching and no call to
		/// ReconstructCurEventList.
		/// </summary>
		internal bool AnalyseWithRefMarkers(bool bPulseValidating)
		{
			bool bRet = false;
			TraceMeasurements measurements = new TraceMeasurements(workingTraceCurrent);
			EventManager manager = new EventManager(workingTraceCurrent, measurements);
			physicalEventListCurNew = new PhysicalEventCollection();

			if (bPulseValidating) {
				ValidateTraces();
			}

			double spanStartCur, spanEndCur;
			FindSpanPositions(workingTraceCurrent, out spanStartCur, out spanEndCur);
			double spanStartRef, spanEndRef;
			FindSpanPositions(workingTraceReference, out spanStartRef, out spanEndRef);
			if (applyRefSpans) {
				manager.Tolerance = tolerance;
				manager.SetSpans(spanStartRef, spanEndRef, true, true);
				workingTraceCurrent.RecalculatePositions();

				// Removes marker-flagged entries from the current list: CursorA entries past index
				// 0, and the first CursorB entry, which ends the loop. Spans are then applied
				// again with zero tolerance and the extra flag, and the first CursorB entry left
				// is removed.
				for (int eventIdx = 0; eventIdx < curPhysicalEventList.Count; eventIdx++) {
					if ((curPhysicalEventList[eventIdx].Status & EventStatus.CursorA) == EventStatus.CursorA && eventIdx > 0) {
						curPhysicalEventList.RemoveAt(eventIdx);
					}
					if ((curPhysicalEventList[eventIdx].Status & EventStatus.CursorB) == EventStatus.CursorB) {
						curPhysicalEventList.RemoveAt(eventIdx);
						break;
					}
				}

				manager.Tolerance = 0;
				manager.SetSpans(spanStartRef, spanEndRef, true, true, true);
				workingTraceCurrent.RecalculatePositions();

				for (int i = 0; i < curPhysicalEventList.Count; i++) {
					if ((curPhysicalEventList[i].Status & EventStatus.CursorB) == EventStatus.CursorB) {
						curPhysicalEventList.RemoveAt(i);
						break;
					}
				}
			}
			int refStart = 0;
			int refEnd = 0;
			int curStart = 0;
			int curEnd = 0;
			// Index of the last CursorA-flagged and the last CursorB-flagged entry in each list,
			// or 0 when no entry carries the flag.
			for (int i = 0; i < refPhysicalEventList.Count; i++) {
				if ((refPhysicalEventList[i].Status & EventStatus.CursorA) == EventStatus.CursorA) {
					refStart = i;
				}
				if ((refPhysicalEventList[i].Status & EventStatus.CursorB) == EventStatus.CursorB) {
					refEnd = i;
				}
			}
			for (int i = 0; i < curPhysicalEventList.Count; i++) {
				if ((curPhysicalEventList[i].Status & EventStatus.CursorA) == EventStatus.CursorA) {
					curStart = i;
				}
				if ((curPhysicalEventList[i].Status & EventStatus.CursorB) == EventStatus.CursorB) {
					curEnd = i;
				}
			}
			// The range is the overlap of the two lists' marked ranges. With ApplyRefSpans it
			// becomes the reference's marked range clipped to the current sample positions, so
			// markers at 100 and 900 over samples 0 to 800 give 100 to 800.
			double minCursorA = Math.Max(refPhysicalEventList[refStart].CursorA, curPhysicalEventList[curStart].CursorA);
			double maxCursorA = Math.Min(refPhysicalEventList[refEnd].CursorA, curPhysicalEventList[curEnd].CursorA);

			if (applyRefSpans) {
				minCursorA = Math.Max(workingTraceCurrent.ConvertSampleIndexToPosition(0), refPhysicalEventList[refStart].CursorA);
				maxCursorA = Math.Min(workingTraceCurrent.ConvertSampleIndexToPosition(workingTraceCurrent.Samples.Length-1), refPhysicalEventList[refEnd].CursorA);
			}

			// The loop runs backwards so that RemoveAt does not shift entries still to be checked.
			// The bounds are exclusive, so events exactly at the marker positions stay.
			for (int i = curPhysicalEventList.Count - 1; i >= 0; i--) {
				if (curPhysicalEventList[i].CursorA > minCursorA && curPhysicalEventList[i].CursorA < maxCursorA) {
					curPhysicalEventList.RemoveAt(i);
				}
			}
			for (int i = 0; i < refPhysicalEventList.Count; i++) {
				if (refPhysicalEventList[i].CursorA > minCursorA && refPhysicalEventList[i].CursorA < maxCursorA) {
					PhysicalEvent value = refPhysicalEventList[i];
					EventType savedType = value.Type;
					PhysicalEvent newEvent = manager.InsertEventWithFixedMarkers(value);
					if (newEvent != null) {
						if (applyRefTypes) {
							newEvent.Type = savedType;
						}

						newEvent.Status |= EventStatus.Changed;
						bRet = true;
					}
				}
				// With ApplyRefSpans the reference marker events themselves are inserted too,
				// clamped into the sample range.
				if (applyRefSpans) {
					if (i == refStart || i == refEnd) {
						PhysicalEvent value = (PhysicalEvent)refPhysicalEventList[i].Clone();
						double lastPosition = workingTraceCurrent.ConvertSampleIndexToPosition(workingTraceCurrent.Samples.Length-1);
						double firstPosition = workingTraceCurrent.ConvertSampleIndexToPosition(0);
						bool isSpanB = false;
						double comparisonTolerance = 0.000001;
						// A start marker at or beyond the last sample position, within 1e-6, means
						// the marked range lies past the trace. If its event is inserted it gets
						// CursorB and the loop ends.
						if (value.CursorA + comparisonTolerance >= lastPosition && i == refStart) {
							isSpanB = true;
						}
						value.SubCursorA = Math.Min(value.SubCursorA, lastPosition);
						value.CursorA = Math.Min(value.CursorA, lastPosition);
						value.CursorB = Math.Min(value.CursorB, lastPosition);
						value.SubCursorB = Math.Min(value.SubCursorB, lastPosition);
						value.SubCursorA = Math.Max(value.SubCursorA, firstPosition);
						value.CursorA = Math.Max(value.CursorA, firstPosition);
						value.CursorB = Math.Max(value.CursorB, firstPosition);
						value.SubCursorB = Math.Max(value.SubCursorB, firstPosition);
						EventType savedType = value.Type;
						PhysicalEvent newEvent = manager.InsertEventWithFixedMarkers(value);
						if (newEvent != null) {
							if (applyRefTypes) {
								newEvent.Type = savedType;
							}
							newEvent.Status |= EventStatus.Changed;
							// A reflective reference marker makes the inserted event reflective,
							// with Loss set to NaN, when no entry in the current list is
							// reflective.
							if ((refPhysicalEventList[i].Status & EventStatus.Reflective) == EventStatus.Reflective) {
								bool isAReflective = false;
								for (int pIdx = 0; pIdx < curPhysicalEventList.Count; pIdx++) {
									if ((curPhysicalEventList[pIdx].Status & EventStatus.Reflective) == EventStatus.Reflective) {
										isAReflective = true;
										break;
									}
								}
								if (!isAReflective) {
									newEvent.Status |= EventStatus.Reflective;
									newEvent.Loss = double.NaN;
								}
							}
							bRet = true;
							if (isSpanB) {
								newEvent.Status |= EventStatus.CursorB;
								break;
							}
						}
					}
				}
			}
			TransferComments();
			if (traceReference.JobInformation != null && copyJobInfo) {
				traceCurrent.JobInformation = (Kernos.Optical.JobInformation)traceReference.JobInformation.Clone();
			}
			traceCurrent.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);

			return bRet;
		}
	}
}
