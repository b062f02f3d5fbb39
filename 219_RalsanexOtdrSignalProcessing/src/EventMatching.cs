/*
 * Decides whether an event on a reference measure and an event on a current measure are the same
 * physical event, and gives a default matching tolerance from a trace's pulse width. Bidirectional
 * traces and events are first reduced to their A-to-B parts, so only that direction takes part in
 * matching. Two events match when their positions differ by no more than the tolerance or, unless
 * that check is turned off, when their cursor spans overlap.
 */
using System;
using System.Diagnostics;

using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Serialization;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Analysis;

namespace Ralsanex.Otdr.SignalProcessing
{
    public static class EventMatching
    {
		/// <summary>
		/// Same as the full overload with the cursor-span overlap check turned on.
		/// </summary>
		public static bool MatchEvent(Measure referenceMeasure, PhysicalEvent referenceEvent, Measure currentMeasure, PhysicalEvent currentEvent, double tolerance)
		{
			return MatchEvent(referenceMeasure, referenceEvent, currentMeasure, currentEvent, tolerance, true);
		}

        /// <summary>
        /// The arguments are checked first, then measures and events are unwrapped, then the
        /// position test runs, then the optional cursor-overlap test; the first test that passes
        /// returns true.
        /// </summary>
        public static bool MatchEvent(Measure referenceMeasure, PhysicalEvent referenceEvent, Measure currentMeasure, PhysicalEvent currentEvent, double tolerance, bool checkCursorAliasing)
        {
            if (referenceMeasure == null)
            {
                throw new ArgumentNullException("measureReference");
            }

            if (referenceEvent == null)
            {
                throw new ArgumentNullException("referenceEvent");
            }

            if (currentMeasure == null)
            {
                throw new ArgumentNullException("measureCurrent");
            }

            if (currentEvent == null)
            {
                throw new ArgumentNullException("currentEvent");
            }

            // A NaN tolerance would make the distance comparison below always false, so the result
            // would hang on the cursor test alone. A negative tolerance is accepted but can never
            // pass the distance test.
            if (double.IsNaN(tolerance))
            {
                throw new ArgumentException("Tolerance can not be NaN.", "tolerance");
            }

            // Only the A-to-B trace of a bidirectional measure is used; any other measure type is
            // rejected.
            Trace traceReference = referenceMeasure as Trace;

            if (traceReference == null)
            {
                BidirectionalTrace traceReferenceBidi = referenceMeasure as BidirectionalTrace;

                if (traceReferenceBidi == null)
                {
                    throw new ArgumentException("Measure must be a Trace or BidirectionalTrace", "measureReference");
                }

                traceReference = traceReferenceBidi.TraceAB;
            }

            Trace currentTrace = currentMeasure as Trace;

            if (currentTrace == null)
            {
                BidirectionalTrace currentTraceBidi = currentMeasure as BidirectionalTrace;

                if (currentTraceBidi == null)
                {
                    throw new ArgumentException("Measure must be a Trace or BidirectionalTrace", "measureCurrent");
                }

                currentTrace = currentTraceBidi.TraceAB;
            }

			// A bidirectional event is compared through its A-to-B event only, which keeps it
			// consistent with the traces chosen above.
			PhysicalEvent evntReference = referenceEvent;
			
			BidirectionalPhysicalEvent biPhysEvnt = referenceEvent as BidirectionalPhysicalEvent;
			
			if (biPhysEvnt != null)
			{
				evntReference = (PhysicalEvent)biPhysEvnt.EventAB;
			}

			PhysicalEvent evntCurrent = currentEvent;

			BidirectionalPhysicalEvent biPhysEvntCurrent = currentEvent as BidirectionalPhysicalEvent;

			if (biPhysEvntCurrent != null)
			{
				evntCurrent = (PhysicalEvent)biPhysEvntCurrent.EventAB;
			}

			// Position 1000 against 1012 gives 12, which matches with a tolerance of 15. The bound
			// is inclusive, so a tolerance of 12 also matches.
			double cntrlDist = ComputeDistance(traceReference, evntReference, currentTrace, evntCurrent);

			if (cntrlDist <= tolerance)
			{
				return true;
			}

			// Treats each event as the span from CursorA to CursorB and matches when the two spans
			// overlap; touching ends count.
			if (checkCursorAliasing)
			{
				double evntReference_CursorB = evntReference.CursorB;
				double evntReference_CursorA = evntReference.CursorA;

				double evntCurrent_CursorB = evntCurrent.CursorB;
				double evntCurrent_CursorA = evntCurrent.CursorA;

				// The span that starts first must reach the other's start. For a reference span
				// 100 to 150 and a current span 140 to 200, 100 < 140 and 150 >= 140 gives true.
				if (evntReference_CursorA < evntCurrent_CursorA)
				{
					if (evntReference_CursorB >= evntCurrent_CursorA)
					{
						return true;
					}
				}
				else
				{
					if (evntCurrent_CursorB >= evntReference_CursorA)
					{
						return true;
					}
				}
			}

			return false;
        }

        /// <summary>
        /// The measures are checked for null but do not enter the result, which is only the
        /// absolute difference of the two event positions.
        /// </summary>
        public static double ComputeDistance(Measure referenceMeasure, PhysicalEvent referenceEvent, Measure currentMeasure, PhysicalEvent currentEvent)
        {
            if (referenceMeasure == null)
            {
                throw new ArgumentNullException("referenceMeasure");
            }

            if (referenceEvent == null)
            {
                throw new ArgumentNullException("referenceEvent");
            }

            if (currentMeasure == null)
            {
                throw new ArgumentNullException("currentMeasure");
            }

            if (currentEvent == null)
            {
                throw new ArgumentNullException("currentEvent");
            }

            return Math.Abs(referenceEvent.Position - currentEvent.Position);
        }

		/// <summary>
		/// The trace must really be a SinglePulseTrace, or the cast throws InvalidCastException. A
		/// pulse width of 30 gives a tolerance of 50.
		/// </summary>
		public static double ComputeDefaultTolerance(Trace trace)
		{
			if (trace == null)
			{
				throw new ArgumentNullException("trace");
			}

			SinglePulseTrace traceSp = (SinglePulseTrace)trace;

			return (traceSp.PulseWidth + 20d);
		}

		/// <summary>
		/// Takes the tolerance from the A-to-B trace only.
		/// </summary>
		public static double ComputeDefaultTolerance(BidirectionalTrace trace)
		{
			return ComputeDefaultTolerance(trace.TraceAB);
		}
	}
}
