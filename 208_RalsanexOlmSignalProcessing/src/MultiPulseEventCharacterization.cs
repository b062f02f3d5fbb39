/*
 * Merges events found on single pulse OTDR traces into a multi pulse event table and derives each
 * event's loss, reflectance and type from line fits of the backscatter before and after it.
 * Per-event data lives in a MultiPulseEventAttribute stored in PhysicalEvent.Tag, and most methods
 * read and rewrite it in place. Table updates insert, replace or merge events ordered by CursorA
 * and then rewire sub-cursors, previous-RBS fits and peak data. UpdateEventAttribute runs per
 * event and per trace: it builds backscatter segments (RBS) with their fits (LSA), offers new peak
 * data, and finally renormalizes and patches missing next fits. UpdateEventsMeasurement then
 * computes loss before reflectance. Competing fits go through ChooseBestRbsQuality, which records
 * its last stage in the shared static criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Simulation;
using System.Diagnostics;
using Ralsanex.Kernos.FileManagement;
using Ralsanex.Kernos.EmbeddedData;
using Ralsanex.Kernos.Configuration;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Apart from the measurement used by one BuildRbs overload, every member is static and works
    /// only on the events and traces passed to it, so instances carry no other state.
    /// </summary>
    public class MultiPulseEventCharacterization
    {
        /// <summary>
        /// Set to 0 at the start of each ChooseBestRbsQuality call and moved through the stage
        /// numbers 0, 1, 2, 10, 3, 4, 5, 12, 6, 7, 8, 9 as the checks proceed. After a call it
        /// holds the stage that decided, or 9 when nothing decided. Being static, it is shared by
        /// every caller and thread.
        /// </summary>
        public static int criteria;
        /// <summary>
        /// Read only by the instance BuildRbs to derive the MPO and splitter flags. When null, both
        /// flags stay false.
        /// </summary>
        private OlmMeasurement olmMeasurement;

        public OlmMeasurement OlmMeasurement
        {
            get { return olmMeasurement; }
            set { olmMeasurement = value; }
        }

        public MultiPulseEventCharacterization(OlmMeasurement olmMeasurement)
        {
            this.olmMeasurement = olmMeasurement;
        }

        #region Event event table management

        /// <summary>
        /// Inserts an event so the table stays sorted by CursorA, then links its sub-cursors to
        /// both neighbours. The new event goes before the first event whose CursorA is strictly
        /// greater, so with an equal CursorA it lands after the existing ones. Example: CursorA
        /// values 100, 250, 400 and a new 300 give index 2.
        /// </summary>
        internal static void AddNewEvent(OlmPhysicalEventCollection olmEvents, OlmPhysicalEvent newOlmEvent, SinglePulseTrace singlePulseTrace)
        {
            PhysicalEvent newEvent = newOlmEvent.PhysicalEvent;
            // Defaults to appending, which also covers an empty table and an event that starts
            // after all others.
            int insertIndex = olmEvents.Count;
            // Find insert position
            for (int i = 0; i < olmEvents.Count; i++)
            {
                if (olmEvents[i].PhysicalEvent.CursorA > newEvent.CursorA)
                {
                    insertIndex = i;
                    break;
                }
            }

            olmEvents.Insert(insertIndex, newOlmEvent);

            // Update sub cursors positions if required
			// Copy required position from the left event
            if (insertIndex > 0)
            {
                // The left neighbour's SubCursorB points at the new CursorA and the new SubCursorA
                // points at the neighbour's CursorB, so the gap between the two events is bounded
                // on both sides.
                OlmPhysicalEvent lastEvent = olmEvents[insertIndex - 1];
                PhysicalEvent lastPhysicalEvent = lastEvent.PhysicalEvent;
                lastPhysicalEvent.SubCursorB = newEvent.CursorA;
                newEvent.SubCursorA = lastPhysicalEvent.CursorB;
            }
			// Copy required position from the right event
			// Adjust CursorB that must not overlap following CursorA
            if (insertIndex < olmEvents.Count - 1)
            {
                // The right neighbour's SubCursorA is capped at its own CursorA, so it never
                // points inside that event even when the new CursorB reaches past it.
                PhysicalEvent nextEvent = olmEvents[insertIndex + 1].PhysicalEvent;
                nextEvent.SubCursorA = Math.Min(newEvent.CursorB, nextEvent.CursorA);
                newEvent.SubCursorB = nextEvent.CursorA;

                // Clipping comes after the sub-cursor step. The Math.Min at the neighbour already
                // gives the same value, e.g. new CursorB 520 and next CursorA 500 give 500 in both
                // places.
                newOlmEvent.PhysicalEvent.CursorB = Math.Min(newOlmEvent.PhysicalEvent.CursorB,
                    nextEvent.CursorA);

				// Clear invalid Lsa
				MultiPulseEventAttribute eventAttribute = nextEvent.Tag as MultiPulseEventAttribute;
				// Uses the clipped CursorB. A previous fit of the right neighbour that starts
				// before the new event ends would span it, e.g. a fit starting at 480 with CursorB
				// 500, so it is dropped. The right neighbour's Tag must be a
				// MultiPulseEventAttribute with a PreviousRbs.
				if (eventAttribute.PreviousRbs.Lsa != null && eventAttribute.PreviousRbs.Lsa.StartPosition < newEvent.CursorB)
                {
                    eventAttribute.PreviousRbs.Lsa = null;
                }
            }
        }

        #endregion

        #region Multi Pulse Event Table Update

        /// <summary>
        /// Sets the CursorA of the multi pulse event to the single pulse CursorA if the multi pulse position tolerance
        /// is greater than the position tolerance computed from pulse width.
        /// </summary>
        /// <param name="multiPulseEventTable">The multi pulse event table.</param>
        /// <param name="multiPulseEvents">The multi pulse events.</param>
        /// <param name="singlePulseEvents">The single pulse events.</param>
        internal static void UpgradeOneMpEventWithOneSpEvent(OlmPhysicalEventCollection multiPulseEventTable, OlmPhysicalEventCollection multiPulseEvents, OlmPhysicalEventCollection singlePulseEvents)
        {
            // Only the first element of each collection decides the branch, and both Tags are read
            // as MultiPulseEventAttribute.
            MultiPulseEventAttribute singlePulseAttribute = singlePulseEvents[0].PhysicalEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute multiPulseAttribute = multiPulseEvents[0].PhysicalEvent.Tag as MultiPulseEventAttribute;

            // The single pulse side wins when its resolution is finer, or when it is less than
            // twice as coarse and has a tighter position tolerance. Example: resolutions 3 and 2
            // with tolerances 1.0 and 1.5 take the replace path.
            if (singlePulseAttribute.PulseResolution < multiPulseAttribute.PulseResolution ||
                (singlePulseAttribute.PulseResolution < 2 * multiPulseAttribute.PulseResolution
                && singlePulseEvents[0].PositionTolerance < multiPulseEvents[0].PositionTolerance))
            {
                // Returning here keeps the merge path below from also running on the same events.
                UpgradeOneMpEventWithOneOrSeveralSpEvents(multiPulseEventTable, multiPulseEvents[0], singlePulseEvents);
                return;
            }

            // In the other case the first single pulse event is merged into the multi pulse
            // events, which stay in the table.
            UpgradeSeveralMpEventsWithOneSpEvent(multiPulseEventTable, multiPulseEvents, singlePulseEvents[0]);
        }
        /// <summary>
        /// Decides whether one multi pulse event should be split into the given single pulse events
        /// even when the caller's resolution test fails. It is considered only when the single
        /// pulse resolution is at most twice the multi pulse one; this bound is inclusive, unlike
        /// the strict bounds in the callers.
        /// </summary>
        private static bool CheckDemergeCase(OlmPhysicalEvent multiPulseEvent, OlmPhysicalEventCollection singlePulseEvents)
        {
            MultiPulseEventAttribute singlePulseAttribute = singlePulseEvents[0].PhysicalEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute multiPulseAttribute = multiPulseEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            if (singlePulseAttribute.PulseResolution <= 2 * multiPulseAttribute.PulseResolution)
            {
                // A tighter tolerance on the first single pulse event is enough on its own.
                if (singlePulseEvents[0].PositionTolerance < multiPulseEvent.PositionTolerance)
                {
                    return true;
                }
                // Otherwise there must be at least as many single pulse events as sub events, and
                // together they must span the multi pulse event. Example: multi pulse [100, 200]
                // with tolerance 5; first CursorA 97 with tolerance 2 gives 99 > 95, and last
                // CursorB 203 with tolerance 2 gives 201 < 205, so demerging is accepted.
                if (multiPulseEvent.PhysicalEvent.SubEvents.Count <= singlePulseEvents.Count)
                {
                    OlmPhysicalEvent spe1 = singlePulseEvents[0];
                    OlmPhysicalEvent spe2 = singlePulseEvents[singlePulseEvents.Count - 1];
                    if (spe1.PhysicalEvent.CursorA + spe1.PositionTolerance > multiPulseEvent.PhysicalEvent.CursorA - multiPulseEvent.PositionTolerance
                        && spe2.PhysicalEvent.CursorB - spe2.PositionTolerance < multiPulseEvent.PhysicalEvent.CursorB + multiPulseEvent.PositionTolerance)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Either replaces multiPulseEvent in the table with all the single pulse events (first
        /// branch), or keeps it, merges only the best matching single pulse event into it and
        /// inserts the others as separate events (second branch).
        /// </summary>
        internal static void UpgradeOneMpEventWithOneOrSeveralSpEvents(OlmPhysicalEventCollection multiPulseEventTable, OlmPhysicalEvent multiPulseEvent, OlmPhysicalEventCollection singlePulseEvents)
        {
            MultiPulseEventAttribute singlePulseAttribute = singlePulseEvents[0].PhysicalEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute multiPulseAttribute = multiPulseEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            // The bound here is 2.5 times the resolution, looser than the factor of 2 used in
            // UpgradeOneMpEventWithOneSpEvent, and the demerge test can also allow the
            // replacement.
            if (singlePulseAttribute.PulseResolution < multiPulseAttribute.PulseResolution ||
                (singlePulseAttribute.PulseResolution < 2.5 * multiPulseAttribute.PulseResolution
                && singlePulseEvents[0].PositionTolerance < multiPulseEvent.PositionTolerance)
                ||
                CheckDemergeCase(multiPulseEvent, singlePulseEvents)
                )
            {
                // index is the slot just after the multi pulse event and leftIndex is its own
                // position. If the event is absent, IndexOf gives -1, so insertion starts at 0 and
                // the left-neighbour steps are skipped.
                int index = multiPulseEventTable.IndexOf(multiPulseEvent) + 1;
                int leftIndex = index - 1;
                // A one-to-one replacement carries the match count forward plus one. With several
                // single pulse events the counts are left as they are.
                if (singlePulseEvents.Count == 1)
                {
                    singlePulseAttribute.MatchingCount = multiPulseAttribute.MatchingCount + 1;
                }
                // Inserted in the given order right after the multi pulse event, so the table
                // stays sorted as long as the single pulse events are sorted.
                foreach (OlmPhysicalEvent olmEvent in singlePulseEvents)
                {
                    multiPulseEventTable.Insert(index++, olmEvent);
                }
                PhysicalEvent lastUpgradedPhysicalEvent = singlePulseEvents[singlePulseEvents.Count - 1].PhysicalEvent;

                // Removing after inserting shifts everything down by one: the new events now start
                // at leftIndex, index - 1 points at the event that follows the last inserted one,
                // and leftIndex - 1 is still the left neighbour.
                multiPulseEventTable.Remove(multiPulseEvent);

                OlmPhysicalEvent newOlmEvent = singlePulseEvents[0];
                PhysicalEvent newPhysicalEvent = newOlmEvent.PhysicalEvent;
                // The replacement group inherits the outer sub-cursors of the removed event: the
                // first event takes its SubCursorA and the last takes its SubCursorB.
                newPhysicalEvent.SubCursorA = multiPulseEvent.PhysicalEvent.SubCursorA;
                lastUpgradedPhysicalEvent.SubCursorB = multiPulseEvent.PhysicalEvent.SubCursorB;

                // The new first event's previous fit is dropped if it starts before the left
                // neighbour's CursorA, because it would then cross that neighbour.
                if (leftIndex > 0 && singlePulseAttribute.PreviousRbs.Lsa != null)
                {
                    OlmPhysicalEvent newLeftEvent = multiPulseEventTable[leftIndex - 1];
                    if (singlePulseAttribute.PreviousRbs.Lsa.StartPosition < newLeftEvent.PhysicalEvent.CursorA)
                    {
                        singlePulseAttribute.PreviousRbs.Lsa = null;
                    }
                }

                // Still uses the removed event as the source. Its previous fit may move to the new
                // first event, its peak data may be copied onto the closest new event, and its
                // launch and splice flags are carried over, in that order.
                UpgradePreviousRbsLsa(multiPulseEvent, newOlmEvent, multiPulseEventTable);
                UpgradeReflectanceAttributes(multiPulseEvent, singlePulseEvents);
                UpdateStatus(singlePulseEvents, multiPulseEvent);

                // Re-links the left neighbour to the new first event.
                if (leftIndex > 0)
                {
                    OlmPhysicalEvent leftOlmEvent = multiPulseEventTable[leftIndex - 1];
                    leftOlmEvent.PhysicalEvent.SubCursorB = newPhysicalEvent.CursorA;
                }
                // The right neighbour exists only when the slot after the inserted group is inside
                // the table.
                if (index - 1 < multiPulseEventTable.Count)
                {
                    OlmPhysicalEvent rightEvent = multiPulseEventTable[index - 1];
                    rightEvent.PhysicalEvent.SubCursorA = lastUpgradedPhysicalEvent.CursorB;
                }
            }
            else
            {
                // With no best match the table is left unchanged.
                OlmPhysicalEvent bestMatchingEvent = MultiPulseEventMatching.FindBestMatchingEvent(singlePulseEvents, multiPulseEvent);

                if (bestMatchingEvent == null)
                {
                    return;
                }

                // Single pulse events located before the best match are inserted as events of
                // their own. leftOlmEvent remembers the last of them for the extension step at the
                // end.
                OlmPhysicalEvent leftOlmEvent = null;
                int index = 0;
                foreach (OlmPhysicalEvent olmEvent in singlePulseEvents)
                {
                    if (olmEvent == bestMatchingEvent)
                    {
                        break;
                    }
                    MultiPulseEventAttribute singlePulseAttributeP = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    AddNewEvent(multiPulseEventTable, olmEvent, singlePulseAttributeP.RbsTrace);
                    leftOlmEvent = olmEvent;
                }

                // start from last to first event because single pulse event eventually update multi pulse event
                index = singlePulseEvents.IndexOf(bestMatchingEvent);
                // Only events that do not start at the multi pulse position are inserted. Each one
                // first clips the multi pulse CursorB to its own CursorA, and AddNewEvent then
                // clips the neighbours' cursors further.
                for (int i = singlePulseEvents.Count - 1; i > index; i--)
                {
                    OlmPhysicalEvent olmEvent = singlePulseEvents[i];
                    if (!MultiPulseEventMatching.CheckEventStartPositionMatch(olmEvent, multiPulseEvent))
                    {
                        // set multi pulse cursor b with single pulse cursor a
                        multiPulseEvent.PhysicalEvent.CursorB = Math.Min(multiPulseEvent.PhysicalEvent.CursorB,
                            olmEvent.PhysicalEvent.CursorA);
                        MultiPulseEventAttribute singlePulseAttributeP = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        AddNewEvent(multiPulseEventTable, olmEvent, singlePulseAttributeP.RbsTrace);
                    }
                }
                // The best match is merged through the several-to-one path with a one-element
                // list, so the multi pulse MatchingCount is incremented there.
                OlmPhysicalEventCollection multiPulseEvents1 = new OlmPhysicalEventCollection();
                multiPulseEvents1.Add(multiPulseEvent);
                UpgradeSeveralMpEventsWithOneSpEvent(multiPulseEventTable, multiPulseEvents1, bestMatchingEvent);

                // prolong multi pulse if it possible
                if (leftOlmEvent != null && bestMatchingEvent.PhysicalEvent.CursorA == leftOlmEvent.PhysicalEvent.CursorB)
                {
                    // Runs when the last inserted left event ended exactly where the best match
                    // began. Its CursorB is then set to the multi pulse CursorA, which is the kept
                    // event's start after the merge.
                    leftOlmEvent.PhysicalEvent.CursorB = multiPulseEvent.PhysicalEvent.CursorA;
                }
            }
        }
        #endregion

        #region Update Event with Acquisition Data
        /// <summary>
        /// Merges one single pulse event into one or more multi pulse events. With a better single
        /// pulse resolution the closest multi pulse event takes its position. Otherwise only status
        /// moves over, plus position for a splice-to-splice match. Both paths end by offering the
        /// single pulse fit and peak data.
        /// </summary>
        internal static void UpgradeSeveralMpEventsWithOneSpEvent(OlmPhysicalEventCollection multiPulseEventTable, OlmPhysicalEventCollection multiPulseEvents, OlmPhysicalEvent singlePulseEvent)
        {
            OlmPhysicalEvent bestMatchingMultiPulseEvent = multiPulseEvents[0];
            MultiPulseEventAttribute singlePulseAttribute = singlePulseEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute multiPulseAttribute = bestMatchingMultiPulseEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            // Only a one-to-one match counts. The resolution attribute used below always comes
            // from the first multi pulse event.
            if (multiPulseEvents.Count == 1)
            {
                multiPulseAttribute.MatchingCount++;
            }

            // Same resolution test as UpgradeOneMpEventWithOneSpEvent: finer, or less than twice
            // as coarse with a tighter tolerance.
            if (singlePulseAttribute.PulseResolution < multiPulseAttribute.PulseResolution
                || (singlePulseAttribute.PulseResolution < 2 * multiPulseAttribute.PulseResolution
                && singlePulseEvent.PositionTolerance < bestMatchingMultiPulseEvent.PositionTolerance))
            {
                // update multi pulse event position
                OlmPhysicalEvent olmEventToUpgrade = bestMatchingMultiPulseEvent;
                // Chooses the multi pulse event whose CursorA is closest to the single pulse
                // CursorA. On a tie the earlier one is kept, and the first element is the default.
                foreach (OlmPhysicalEvent multiPulseEvent in multiPulseEvents)
                {
                    if (Math.Abs(multiPulseEvent.PhysicalEvent.CursorA - singlePulseEvent.PhysicalEvent.CursorA)
                        < Math.Abs(olmEventToUpgrade.PhysicalEvent.CursorA - singlePulseEvent.PhysicalEvent.CursorA))
                    {
                        olmEventToUpgrade = multiPulseEvent;
                    }
                }

                // The position only ever tightens. Example: a tolerance of 2.0 against 0.5 copies
                // the cursors, the position and the tolerance; 0.5 against 2.0 changes nothing.
                if (olmEventToUpgrade.PositionTolerance > singlePulseEvent.PositionTolerance)
                {
                    olmEventToUpgrade.PositionTolerance = singlePulseEvent.PositionTolerance;
                    olmEventToUpgrade.PhysicalEvent.CursorA = singlePulseEvent.PhysicalEvent.CursorA;
                    olmEventToUpgrade.PhysicalEvent.CursorB = singlePulseEvent.PhysicalEvent.CursorB;
                    olmEventToUpgrade.PhysicalEvent.Position = singlePulseEvent.PhysicalEvent.Position;
                }
            }
            else
            {
                // update status
                UpdateStatus(multiPulseEvents, singlePulseEvent);

                // Splice refinement applies only to a single multi pulse event, with both events
                // being Splice or NegativeSplice, and a single pulse resolution under five times
                // the multi pulse one.
                if (multiPulseEvents.Count == 1 
                    && IsSplice(bestMatchingMultiPulseEvent.PhysicalEvent) && IsSplice(singlePulseEvent.PhysicalEvent)
                    && multiPulseAttribute.PulseResolution * 5 > singlePulseAttribute.PulseResolution)
                {
                    // Either level can be NaN, and then every comparison below is false, so the
                    // position is kept.
                    double lSinglePulse = GetNoiseLevel(singlePulseEvent);
                    double lMultiPulse = GetNoiseLevel(bestMatchingMultiPulseEvent);
                    // Requires a loss magnitude under five times the multi pulse noise, lower
                    // noise on the single pulse side, a tolerance under twice the multi pulse one,
                    // and a single pulse CursorA at least one tolerance before the multi pulse
                    // CursorB. The multi pulse CursorB itself is not changed.
                    if (Math.Abs(singlePulseEvent.PhysicalEvent.Loss) < 5 * lMultiPulse
                        && lSinglePulse < lMultiPulse
                        && singlePulseEvent.PositionTolerance < 2 * bestMatchingMultiPulseEvent.PositionTolerance
                        && singlePulseEvent.PhysicalEvent.CursorA < bestMatchingMultiPulseEvent.PhysicalEvent.CursorB - singlePulseEvent.PositionTolerance
                        )
                    {
                        bestMatchingMultiPulseEvent.PhysicalEvent.CursorA = singlePulseEvent.PhysicalEvent.CursorA;
                        bestMatchingMultiPulseEvent.PhysicalEvent.Position = singlePulseEvent.PhysicalEvent.Position;
                        bestMatchingMultiPulseEvent.PositionTolerance = singlePulseEvent.PositionTolerance;
                        // The detection trace follows the adopted position so later matching uses
                        // the same trace.
                        multiPulseAttribute.DetectionTrace = singlePulseAttribute.DetectionTrace;
                    }
                }
            }

            // Runs in both branches after the cursor changes, so the fit comparisons project onto
            // the updated positions.
            UpgradePreviousRbsLsa(singlePulseEvent, bestMatchingMultiPulseEvent, multiPulseEventTable);
            UpgradeReflectanceAttributes(singlePulseEvent, multiPulseEvents);
        }

        /// <summary>
        /// Only Splice and NegativeSplice count here; MechanicalSplice does not, unlike the type
        /// check in UpdateEventType.
        /// </summary>
        private static bool IsSplice(PhysicalEvent physicalEvent)
        {
            return physicalEvent.Type == EventType.NegativeSplice || physicalEvent.Type == EventType.Splice;
        }

        /// <summary>
        /// Noise estimate for an event. It uses the RMS error of its previous fit when there is
        /// one, otherwise the trace noise at the sample of CursorA, otherwise NaN. PreviousRbs is
        /// read without a null check.
        /// </summary>
        private static double GetNoiseLevel(OlmPhysicalEvent olmEvent)
        {
            MultiPulseEventAttribute attribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            if (attribute != null)
            {
                if (attribute.PreviousRbs.Lsa != null)
                {
                    return attribute.PreviousRbs.Lsa.RmsError;
                }
                else if (attribute.RbsTrace != null)
                {
                    int index = attribute.RbsTrace.ConvertPositionToSampleIndex(olmEvent.PhysicalEvent.CursorA);
                    // Clamps the index into the sample array, e.g. -3 becomes 0 and an index past
                    // the end becomes the last sample.
                    index = Math.Max(0, Math.Min(index, attribute.RbsTrace.Samples.Length - 1));

                    return TraceLayerForAnalysis.GetNoiseLevelAtIndex(index, attribute.RbsTrace);
               }
            }

            return double.NaN;
        }
        #endregion

        #region Update Events Attribute
        /// <summary>
        /// Rewrites the sub-cursors from the neighbours' main cursors in one forward pass. Each
        /// inner pair is written twice with the same value. The first event's SubCursorA and the
        /// last event's SubCursorB are left unchanged, and a table with fewer than two events is
        /// untouched.
        /// </summary>
        internal static void UpdateSubCursorsPositions(OlmPhysicalEventCollection eventTable)
        {
            for (int i = 1; i < eventTable.Count; i++)
            {
                OlmPhysicalEvent olmEvent = eventTable[i];
                OlmPhysicalEvent previousOlmEvent = eventTable[i - 1];
                olmEvent.PhysicalEvent.SubCursorA = previousOlmEvent.PhysicalEvent.CursorB;
                previousOlmEvent.PhysicalEvent.SubCursorB = olmEvent.PhysicalEvent.CursorA;

                if (i < eventTable.Count - 1)
                {
                    OlmPhysicalEvent nextOlmEvent = eventTable[i + 1];
                    olmEvent.PhysicalEvent.SubCursorB = nextOlmEvent.PhysicalEvent.CursorA;
                }
            }
        }

        /// <summary>
        /// Loss is the previous fit's level minus the next fit's level, both projected either at
        /// CursorA or at CursorB, whichever projection has clearly the lower error. The result is
        /// then cleared or reduced when the levels sit near noise or saturation. Estimated*
        /// fallbacks are filled for UpdateEventType. nextOlmEvent is only checked for saturation.
        /// </summary>
        internal static void UpdateEventLoss(OlmPhysicalEvent olmEvent, OlmPhysicalEvent nextOlmEvent)
        {
            // NaN defaults let a missing fit propagate to NaN levels and losses. The error terms
            // start at 0 so that one missing side still gives a usable combined error.
            double lineLevelAtA = double.NaN;
            double endRbsLevelAtB = double.NaN;
            double lineLevelAtB = double.NaN;
            double endRbsLevelAtA = double.NaN;
            double iorMatchingError = 0.0;
            double iorMatchingErrorAtB = 0.0;

            // A direct cast, so a Tag of another type throws, while a null Tag simply skips the
            // event.
            MultiPulseEventAttribute attribute = (MultiPulseEventAttribute)olmEvent.PhysicalEvent.Tag;
            if (attribute == null)
            {
                return;
            }

            // Records whether the single pulse next RBS won in GetNextRbs, for later consumers of
            // the attribute.
            RbsAttribute nextRbs = GetNextRbs(olmEvent);
            attribute.UseSinglePulseNextRbsForMeasurement = nextRbs != null && nextRbs == attribute.NextRbsSinglePulse;

            double cursorB = olmEvent.PhysicalEvent.CursorB;
            if ((attribute.PreviousRbs != null) && (attribute.PreviousRbs.Lsa != null))
            {
                lineLevelAtA = attribute.PreviousRbs.Lsa.ValueFit(olmEvent.PhysicalEvent.CursorA);
                lineLevelAtB = attribute.PreviousRbs.Lsa.ValueFit(cursorB);
                iorMatchingError = attribute.PreviousRbs.Lsa.GetProjectedLevelError(olmEvent.PhysicalEvent.CursorA);
                iorMatchingErrorAtB = attribute.PreviousRbs.Lsa.GetProjectedLevelError(cursorB);
            }
            // With no next fit, the end level falls back to the event's LocalNoise. Note that
            // endRbsLevelAtB is later taken from the next fit at CursorA, and endRbsLevelAtA from
            // the next fit at CursorB.
            attribute.EndNoiseLevel = olmEvent.PhysicalEvent.LocalNoise;
            endRbsLevelAtB = olmEvent.PhysicalEvent.LocalNoise;

            if (nextRbs == null)
            {
                // Without a next RBS both errors become NaN, so LossError is NaN and the CursorB
                // projection can never be chosen, because comparisons with NaN are false.
                iorMatchingError = Double.NaN;
                iorMatchingErrorAtB = Double.NaN;
            }
            else
            {
                if (!Double.IsNaN(nextRbs.NoiseLevel))
                {
                    attribute.EndNoiseLevel = nextRbs.NoiseLevel;
                }
                if (nextRbs.Lsa != null)
                {
                    endRbsLevelAtB = nextRbs.Lsa.ValueFit(olmEvent.PhysicalEvent.CursorA);
                    double endRbsLevelErrorAtB = nextRbs.Lsa.GetProjectedLevelError(olmEvent.PhysicalEvent.CursorA);
                    // The allowed projection error is a quarter of the step between the two fits
                    // at CursorA, never below 1. Example: 20 and 12 give 2.0; 20 and 18 give 1.0.
                    // A NaN lineLevelAtA makes Math.Max return NaN, and the test below then never
                    // fires.
                    double noisyLsaThreshold = Math.Max((lineLevelAtA - endRbsLevelAtB) * 0.25, 1.0);

                    // The projection of the next fit at CursorA is discarded when too uncertain,
                    // except when that RBS lies in noise.
                    if (endRbsLevelErrorAtB > noisyLsaThreshold && !nextRbs.IsInNoise)
                    {
                        endRbsLevelAtB = Double.NaN;
                    }

                    // Errors of both fits are combined as a root sum of squares, e.g. 0.3 and 0.4
                    // give 0.5.
                    iorMatchingError = Math.Sqrt(Math.Pow(iorMatchingError, 2)
                        + Math.Pow(nextRbs.Lsa.GetProjectedLevelError(olmEvent.PhysicalEvent.CursorA), 2));
                    endRbsLevelAtA = nextRbs.Lsa.ValueFit(cursorB, noisyLsaThreshold);
                    iorMatchingErrorAtB = Math.Sqrt(Math.Pow(iorMatchingErrorAtB, 2)
                        + Math.Pow(nextRbs.Lsa.GetProjectedLevelError(cursorB), 2));
                }
            }

            // Both variants are stored for later use, whichever one is chosen as the loss.
            attribute.LossAtA = lineLevelAtA - endRbsLevelAtB;
            attribute.LossAtB = lineLevelAtB - endRbsLevelAtA;

            double lossLineLevel = lineLevelAtA;
            double lossEndLevel = endRbsLevelAtB;

            attribute.LossError = iorMatchingError;
            // The CursorB projection is used when its error is below 90% of the CursorA error and
            // both of its levels exist. Example: 0.4 against 0.5 passes, since 0.4 < 0.45.
            if (iorMatchingErrorAtB < iorMatchingError * 0.9 
                && !double.IsNaN(lineLevelAtB) && !double.IsNaN(endRbsLevelAtA))
            {
                // use lsa at b
                lossLineLevel = lineLevelAtB;
                lossEndLevel = endRbsLevelAtA;
                attribute.LossError = iorMatchingErrorAtB;
            }

            double potentialLoss = lossLineLevel - lossEndLevel;

            olmEvent.PhysicalEvent.CurveLevel = lineLevelAtA;
            olmEvent.PhysicalEvent.Loss = potentialLoss;
            // The flag is re-derived on every call, so a stale flag from an earlier pass does not
            // survive.
            olmEvent.PhysicalEvent.Status &= ~EventStatus.RbsLossNotSignificant;

            if (lossLineLevel <= attribute.PreviousRbs.NoiseLevel || 
                (lossEndLevel <= attribute.EndNoiseLevel && 
                    (lossLineLevel <= DspTools.Min(attribute.EndNoiseLevel, attribute.PreviousRbs.NoiseLevel) + 6.0 ||
                     lossLineLevel < lossEndLevel)))
            {
                olmEvent.PhysicalEvent.ClearLoss();
			}
			// A NaN or negative loss skips the whole correction block.
			if( olmEvent.PhysicalEvent.Loss >= 0.0 )
			{
				// Correct loss if end-RBS is lower than (previous) LSA
				if( lossEndLevel <= attribute.EndNoiseLevel || lossLineLevel >= attribute.PreviousRbs.SaturationLevel )
				{
					olmEvent.PhysicalEvent.Status |= EventStatus.RbsLossNotSignificant;
				}
				// Or, apply a hard fix for MPO "overlapped layer" problem
				if( ( nextOlmEvent != null && ( ( nextOlmEvent.PhysicalEvent.Status & EventStatus.Saturated ) == EventStatus.Saturated ) ) || 
					attribute.NextRbsIsEcho )
				{
					olmEvent.PhysicalEvent.Status |= EventStatus.RbsLossNotSignificant;
				}

				if((olmEvent.PhysicalEvent.Status & EventStatus.RbsLossNotSignificant) == EventStatus.RbsLossNotSignificant)
				{
					// Loss over 3 loses a fixed 2, e.g. 5.0 becomes 3.0. Smaller losses lose twice
					// LossError, e.g. 1.2 with error 0.3 becomes 0.6, while 0.5 becomes -0.1 and
					// is cleared. A NaN LossError turns the loss into NaN, and the <= 0 test then
					// fails.
					if( olmEvent.PhysicalEvent.Loss > 3.0 )
					{
						olmEvent.PhysicalEvent.Loss -= 2.0;
					}
					else
					{	// ref #56775
						olmEvent.PhysicalEvent.Loss -= ( 2.0 * attribute.LossError );
						if( olmEvent.PhysicalEvent.Loss <= 0.0 )
						{	// ignore single pulse measurements with negative loss to avoid fiber miles disagreements for very short events
							olmEvent.PhysicalEvent.ClearLoss();
						}
					}

					// Without a detection trace, a flagged loss under 2 is cleared. Example: 3.5
					// becomes 1.5 above and is cleared here, while 4.0 becomes 2.0 and is kept.
					if( ( attribute.DetectionTrace == null ) && ( olmEvent.PhysicalEvent.Loss < 2.0 ) )
					{	// ignore single pulse measurements with small EOL for very short events
						olmEvent.PhysicalEvent.ClearLoss();
					}
				}
			}

            // Retain computed level for use in prolonging a cut LSA
            if( !double.IsNaN( lineLevelAtA ) )
            {
                // When the line level is NaN, the earlier estimate is kept.
                attribute.EstimatedCurveLevel = lineLevelAtA;
            }

            // The fallback takes the previous trace sample at CursorA and uses the larger of it
            // and RbsNoiseLevel through DspTools.Max.
            if (double.IsNaN(attribute.EstimatedCurveLevel))
            {
                SinglePulseTrace singlePulseTrace = attribute.PreviousRbs.Trace;
                if (singlePulseTrace != null)
                {
                    attribute.EstimatedCurveLevel = DspTools.Max(attribute.RbsNoiseLevel,
                        GetSample(singlePulseTrace, olmEvent.PhysicalEvent.CursorA));
                }
            }

            if (!double.IsNaN(endRbsLevelAtA))
            {
                // The end estimate is floored at the end noise level.
                attribute.EstimatedEndLevel = DspTools.Max(attribute.EndNoiseLevel, endRbsLevelAtA);
            }

            // Fallback from the next RBS trace sample at CursorB; NextRbs is read without a null
            // check.
            if (double.IsNaN(attribute.EstimatedEndLevel))
            {
                SinglePulseTrace singlePulseTrace = attribute.NextRbs.Trace;
                if (singlePulseTrace != null)
                {
                    attribute.EstimatedEndLevel = DspTools.Max(attribute.EndNoiseLevel,
                        GetSample(singlePulseTrace, olmEvent.PhysicalEvent.CursorB));
                }
            }

            // The estimated loss is discarded when both ends of the chosen projection are in their
            // noise.
            if (!double.IsNaN(potentialLoss))
            {
                attribute.EstimatedLoss = potentialLoss;
                if (attribute.PreviousRbs != null && nextRbs != null
                    && lossLineLevel <= attribute.PreviousRbs.NoiseLevel
                    && lossEndLevel <= nextRbs.NoiseLevel)
                {
                    attribute.EstimatedLoss = double.NaN;
                }
            }

            // Falls back to the difference of the estimated levels, with the same both-in-noise
            // rule.
            if (double.IsNaN(attribute.EstimatedLoss))
            {
                attribute.EstimatedLoss = attribute.EstimatedCurveLevel - attribute.EstimatedEndLevel;
                if (attribute.PreviousRbs != null && nextRbs != null
                    && attribute.EstimatedCurveLevel <= attribute.PreviousRbs.NoiseLevel
                    && attribute.EstimatedEndLevel  <= nextRbs.NoiseLevel)
                {
                    attribute.EstimatedLoss = double.NaN;
                }
            }

            // With no measured loss, a gain of at least 1 (estimated curve at or below end minus
            // 1) or any estimated loss is cleaned up. Estimates in noise, or a missing previous
            // trace, clear the curve and loss estimates; otherwise a gain clears the loss and end
            // estimates. Example: curve 10 and end 12 give 10 <= 11, so the loss and end estimates
            // become NaN.
            if (double.IsNaN(olmEvent.PhysicalEvent.Loss))
            {
                if (!double.IsNaN(attribute.EstimatedLoss) || attribute.EstimatedCurveLevel <= attribute.EstimatedEndLevel - 1)
                {
                    if (attribute.PreviousRbs.Trace == null
                        || attribute.EstimatedCurveLevel <= attribute.PreviousRbs.NoiseLevel)
                    {
                        attribute.EstimatedCurveLevel = double.NaN;
                        attribute.EstimatedLoss = double.NaN;
                    }
                    else if (attribute.EstimatedCurveLevel <= attribute.EstimatedEndLevel - 1)
                    {
                        attribute.EstimatedLoss = double.NaN;
                        attribute.EstimatedEndLevel = double.NaN;
                    }
                }
            }

            // Only the first sub event receives the line level, which may be NaN.
            if (olmEvent.PhysicalEvent.SubEvents.Count > 0)
            {
                MultiPulseEventAttribute subEventAttribute
                    = (MultiPulseEventAttribute)olmEvent.PhysicalEvent.SubEvents[0].Tag;
                subEventAttribute.EstimatedCurveLevel = lineLevelAtA;
            }

            // Overwrites LocalNoise, which this method reads at its start, so calling it twice on
            // the same event can give different results.
            olmEvent.PhysicalEvent.LocalNoise = DspTools.Max(attribute.EndNoiseLevel, endRbsLevelAtA);
            // UpdateEventReflectance later overwrites this value using the group event's curve
            // level.
            olmEvent.PhysicalEvent.PeakReflectionToRbs = attribute.PeakPower - olmEvent.PhysicalEvent.CurveLevel;
        }

        /// <summary>
        /// Reads one sample at a position, converting acquisition data to samples on first use. It
        /// gives NaN for a null trace or an index out of range.
        /// </summary>
        private static double GetSample(SinglePulseTrace singlePulseTrace, double position)
        {
            if (singlePulseTrace == null)
            {
                return double.NaN;
            }

            if (singlePulseTrace.Samples == null)
            {
                CheckSinglePulseTraceSamples(singlePulseTrace);
            }

            int index = singlePulseTrace.ConvertPositionToSampleIndex(position);
            if (index < 0 || index >= singlePulseTrace.Samples.Length)
            {
                return double.NaN;
            }

            return singlePulseTrace.Samples[index];
        }

        /// <summary>
        /// Chooses between the multi pulse next RBS and the single pulse one, defaulting to the
        /// multi pulse one. The single pulse RBS needs a fit that ends before the multi pulse fit
        /// starts, with that start more than 10 single pulse widths after CursorA. The multi fit
        /// must be longer than 10000, its trace pulse over 3 times the single one, and the single
        /// fit over 2 pulse widths. Its level at CursorB must also be above its own noise or at or
        /// below the multi pulse noise.
        /// </summary>
        internal static RbsAttribute GetNextRbs(OlmPhysicalEvent currentEvent)
        {
            MultiPulseEventAttribute currentAttribute = currentEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            RbsAttribute nextRbsMultiPulse = currentAttribute.NextRbs;
            RbsAttribute nextRbsSinglePulse = currentAttribute.NextRbsSinglePulse;

            if (nextRbsSinglePulse == null || nextRbsSinglePulse.Lsa == null)
            {
                return nextRbsMultiPulse;
            }
            if (nextRbsMultiPulse.Lsa != null && nextRbsSinglePulse.Lsa != null)
            {
                double valueFitAtCursorB = nextRbsSinglePulse.Lsa.ValueFit(currentEvent.PhysicalEvent.CursorB);
                bool useRbsSinglePulse = (nextRbsMultiPulse.Lsa.StartPosition > nextRbsSinglePulse.Lsa.EndPosition)
                                                                    && ((nextRbsMultiPulse.Lsa.StartPosition - currentEvent.PhysicalEvent.CursorA) > (10 * nextRbsSinglePulse.PulseWidth))
                                                                    && (nextRbsMultiPulse.Lsa.FitLength > 10000)
                                                                    && (nextRbsMultiPulse.Trace.PulseWidth > nextRbsSinglePulse.Trace.PulseWidth * 3)
                                                                    && (nextRbsSinglePulse.Lsa.FitLength > 2 * nextRbsSinglePulse.PulseWidth)
                                                                    && (valueFitAtCursorB > nextRbsSinglePulse.NoiseLevel || valueFitAtCursorB <= nextRbsMultiPulse.NoiseLevel);
                if (useRbsSinglePulse)
                {
                    return nextRbsSinglePulse;
                }
            }
            return nextRbsMultiPulse;
        }

        /// <summary>
        /// Same as the full overload with forceReflectanceValue false, so below-noise peaks give
        /// NaN.
        /// </summary>
        internal static void UpdateEventReflectance(OlmPhysicalEvent groupEvent, OlmPhysicalEvent olmEvent, PhysicalFiberCharacteristics fiberCharacteristics)
        {
            UpdateEventReflectance(groupEvent, olmEvent, fiberCharacteristics, false);
        }

        /// <summary>
        /// The event's reflectance and status are computed against groupEvent's curve level. Each
        /// sub event is computed against olmEvent itself. The event value is then replaced by the
        /// largest sub-event reflectance when that is a number.
        /// </summary>
        internal static void UpdateEventReflectance(OlmPhysicalEvent groupEvent, OlmPhysicalEvent olmEvent, PhysicalFiberCharacteristics fiberCharacteristics, bool forceReflectanceValue)
        {
            MultiPulseEventAttribute attribute = (MultiPulseEventAttribute)olmEvent.PhysicalEvent.Tag;
            if (attribute == null)
            {
                return;
            }

            bool isOverEstimated;
            olmEvent.PhysicalEvent.Reflectance
                = ComputeEventReflectance(groupEvent, attribute, fiberCharacteristics, forceReflectanceValue, out isOverEstimated);
            // Uses the group event's curve level, replacing the value UpdateEventLoss wrote from
            // the event's own level.
            olmEvent.PhysicalEvent.PeakReflectionToRbs = attribute.PeakPower - groupEvent.PhysicalEvent.CurveLevel;

            olmEvent.PhysicalEvent.Status = UpdateReflectanceStatus(olmEvent.PhysicalEvent.Status, groupEvent, olmEvent.PhysicalEvent.Reflectance, attribute, isOverEstimated);

            if (olmEvent.PhysicalEvent.SubEvents.Count > 0)
            {
                double globalReflectance = double.NaN;
                foreach (SubEvent subEvent in olmEvent.PhysicalEvent.SubEvents)
                {
                    MultiPulseEventAttribute subEventAttribute = subEvent.Tag as MultiPulseEventAttribute;

                    // Reset for each sub event so one forced value does not flag the next one.
                    isOverEstimated = false;
                    double reflectance
                        = ComputeEventReflectance(olmEvent, subEventAttribute, fiberCharacteristics, forceReflectanceValue, out isOverEstimated);
                    // Keeps the largest value through DspTools.Max. The check after the loop
                    // replaces the event value only when the result is a number.
                    globalReflectance = DspTools.Max(globalReflectance, reflectance);
                    subEvent.Reflectance = reflectance;
                    subEvent.Status = UpdateReflectanceStatus(subEvent.Status, olmEvent, reflectance, subEventAttribute, isOverEstimated);
                }

                if (!double.IsNaN(globalReflectance))
                {
                    olmEvent.PhysicalEvent.Reflectance = globalReflectance;
                }
            }
        }

        /// <summary>
        /// Public form that assumes the value was not forced.
        /// </summary>
        internal static EventStatus UpdateReflectanceStatus(EventStatus status, OlmPhysicalEvent groupEvent, double reflectance, MultiPulseEventAttribute eventAttribute)
        {
            return UpdateReflectanceStatus(status, groupEvent, reflectance, eventAttribute, false);
        }

        /// <summary>
        /// Re-derives the two reflectance flags from scratch. A peak above saturation sets both. A
        /// saturated group, an echo before the event, or a group curve level at or below its
        /// previous noise sets PEAK_POWER_TOO_LOW. A NaN reflectance clears that flag again, and an
        /// over-estimated value leaves it set. Order matters, since later steps override earlier
        /// ones.
        /// </summary>
        private static EventStatus UpdateReflectanceStatus(EventStatus status, OlmPhysicalEvent groupEvent, double reflectance, MultiPulseEventAttribute eventAttribute, bool isOverEstimated)
        {
            status &= ~(EventStatus.UnderEstimatedReflectance | EventStatus.PEAK_POWER_TOO_LOW);
            if (eventAttribute.PeakPower > eventAttribute.PeakSaturationLevel)
            {
                status |= EventStatus.UnderEstimatedReflectance | EventStatus.PEAK_POWER_TOO_LOW;
            }
            EventStatus mergedMpoStatus = groupEvent.PhysicalEvent.Status;
            if ((mergedMpoStatus & EventStatus.Saturated) == EventStatus.Saturated
                || eventAttribute.PreviousRbsIsEcho)
            {
                status |= EventStatus.PEAK_POWER_TOO_LOW;
            }

            MultiPulseEventAttribute groupAttribute = groupEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (groupEvent.PhysicalEvent.CurveLevel <= groupAttribute.PreviousRbs.NoiseLevel)
            {
                status |= EventStatus.PEAK_POWER_TOO_LOW;
            }
            if (double.IsNaN(reflectance))
            {
                status &= ~EventStatus.PEAK_POWER_TOO_LOW;
            }
            if (isOverEstimated)
            {
                status &= ~EventStatus.PEAK_POWER_TOO_LOW;
                status |= EventStatus.PEAK_POWER_TOO_LOW;
            }

            return status;
        }

        /// <summary>
        /// Walks the table in order. Each left-qualified event becomes the reference for itself and
        /// for the following events until the next left-qualified one. Events before the first one
        /// get loss only. Loss is computed before reflectance for each event.
        /// </summary>
        public static void UpdateEventsMeasurement(OlmPhysicalEventCollection eventTable, PhysicalFiberCharacteristics fiberCharacteristics)
        {
            OlmPhysicalEvent reflectingEvent = null;

            foreach (OlmPhysicalEvent olmEvent in eventTable)
            {
                // IndexOf finds the current event's slot so its right neighbour can be passed for
                // the saturation check.
                int ind = eventTable.IndexOf(olmEvent);
                OlmPhysicalEvent nextOlmEvent = null;
                if (ind < eventTable.Count - 1)
                {
                    nextOlmEvent = eventTable[ind + 1];
                }

                if (MultiPulseEventAttribute.IsLeftQualified(olmEvent))
                {
                    reflectingEvent = olmEvent;
                }

                UpdateEventMeasurement(reflectingEvent, olmEvent, nextOlmEvent, fiberCharacteristics);
            }
        }

        /// <summary>
        /// A null event is skipped. Loss always runs before reflectance because reflectance reads
        /// the CurveLevel that UpdateEventLoss writes.
        /// </summary>
        internal static void UpdateEventMeasurement(OlmPhysicalEvent leftQualifiedEvent, OlmPhysicalEvent olmEvent, OlmPhysicalEvent nextOlmEvent, PhysicalFiberCharacteristics fiberCharacteristics)
        {
            if (olmEvent != null)
            {
                UpdateEventLoss(olmEvent, nextOlmEvent);
                if (leftQualifiedEvent != null)
                {
                    UpdateEventReflectance(leftQualifiedEvent, olmEvent, fiberCharacteristics);
                }
            }
        }

        /// <summary>
        /// Re-types only Splice, NegativeSplice and MechanicalSplice events from their reflectance,
        /// loss and peak data.
        /// </summary>
        internal static void UpdateEventType(OlmPhysicalEvent olmEvent)
        {
            if (olmEvent.PhysicalEvent.Type == EventType.NegativeSplice ||
                olmEvent.PhysicalEvent.Type == EventType.Splice ||
                olmEvent.PhysicalEvent.Type == EventType.MechanicalSplice)
            {
                // Below -85 the loss sign decides: a negative loss gives Splice, any other value,
                // NaN included, gives NegativeSplice. A NaN reflectance fails both bounds.
                if (olmEvent.PhysicalEvent.Reflectance < -85.0)
                {
                    if (olmEvent.PhysicalEvent.Loss < 0)
                    {
                        olmEvent.PhysicalEvent.Type = EventType.Splice;
                    }
                    else
                    {
                        olmEvent.PhysicalEvent.Type = EventType.NegativeSplice;
                    }
                }
                MultiPulseEventAttribute attribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                // && binds tighter than ||, so the event becomes mechanical either when it is
                // reflective above -65 with a peak SNR over 4 and a peak more than 0.6 above the
                // curve, or when it has the launch level flag.
                if (olmEvent.PhysicalEvent.Reflectance > -65.0
                    && attribute.PeakSnr > 4 && attribute.PeakPower > attribute.EstimatedCurveLevel + 0.6
                    || (olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem
                   )
                {
                    olmEvent.PhysicalEvent.Type = EventType.MechanicalSplice;
                }

                if (olmEvent.PhysicalEvent.Type == EventType.MechanicalSplice)
                {
                    if ((olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) != EventStatus.HasLaunchLevelProblem)
                    {
                        double level = attribute.EstimatedCurveLevel;
                        RbsAttribute rbsAttribute = attribute.PreviousRbs;
                        // The end level becomes the reference for a negative loss, or for a NaN
                        // loss whose end estimate lies between the curve level and 0.5 above it.
                        // The next RBS is used only if it has a fit.
                        if (olmEvent.PhysicalEvent.Loss < 0 || (double.IsNaN(olmEvent.PhysicalEvent.Loss) && attribute.EstimatedEndLevel > level && attribute.EstimatedEndLevel < level + 0.5)
                        )
                        {
                            level = attribute.EstimatedEndLevel;
                            if (attribute.NextRbs.Lsa != null)
                            {
                                rbsAttribute = attribute.NextRbs;
                            }
                        }

                        double threshold = level;
                        if (!rbsAttribute.IsInNoise)
                        {
                                if (attribute.PeakTrace != null)
                                {
                                    // Raises the threshold by the noise inflation
                                    // 5·log10(10^(level/5) + 3·10^(noise/5)) - level. Example:
                                    // level 10 and noise 10 give 5·log10(100 + 300) ≈ 13.01, a
                                    // rise of about 3.01.
                                    threshold += (5 * Math.Log10(Math.Pow(10.0, level / 5.0) + 3.0 * Math.Pow(10, attribute.PeakTrace.RmsNoise / 5.0)) - level);
                                }

                                // Adds twice the fit RMS error when the fit is longer than twice
                                // the peak pulse width.
                                if ((rbsAttribute.Lsa != null) && (rbsAttribute.Lsa.FitLength > 2.0 * attribute.PeakTrace.PulseWidth))
                                {
                                    threshold += 2.0 * rbsAttribute.Lsa.RmsError;
                                }

                                // A mechanical event with no reflectance but a loss and both fits.
                                // When the next fit is higher at the peak, the event reverts to a
                                // splice typed by loss sign if the peak is near the next level,
                                // lies between the two levels, or is NaN. When the next fit is not
                                // higher, only a NaN peak reverts it.
                                if (olmEvent.PhysicalEvent.Type == EventType.MechanicalSplice
                                    && double.IsNaN(olmEvent.PhysicalEvent.Reflectance)
                                    && !double.IsNaN(olmEvent.PhysicalEvent.Loss)
                                    && (attribute.PreviousRbs.Lsa != null) && (attribute.NextRbs.Lsa != null))
                                {
                                    double valuePreviousEvent = attribute.PreviousRbs.Lsa.ValueFit(attribute.PeakPosition);
                                    double valueNextEvent = attribute.NextRbs.Lsa.ValueFit(attribute.PeakPosition);
                                    if (valueNextEvent > valuePreviousEvent)
                                    {
                                        double rmsNoisePeak = attribute.PeakTrace.RmsNoise;
                                        double thresholdReflPosActualCheck = 5.0 * Math.Log10(Math.Pow(10.0, valueNextEvent / 5.0) + 6.0 * Math.Pow(10.0, rmsNoisePeak / 5.0));
                                        bool bCondition2 = Math.Abs(attribute.PeakPower - valueNextEvent) < thresholdReflPosActualCheck;
                                        bool bCondition3 = attribute.PeakPower <= valueNextEvent && attribute.PeakPower >= valuePreviousEvent;

                                        if (bCondition2 || bCondition3 || double.IsNaN(attribute.PeakPower))
                                            olmEvent.PhysicalEvent.Type = olmEvent.PhysicalEvent.Loss < 0 ? EventType.Splice : EventType.NegativeSplice;//actually is a splice 
                                    }
                                    else if (double.IsNaN(attribute.PeakPower))
                                        olmEvent.PhysicalEvent.Type = olmEvent.PhysicalEvent.Loss < 0? EventType.Splice : EventType.NegativeSplice;
                                }

                                // A peak below threshold plus 0.05 on a trace whose Pulse exceeds
                                // 5E-6 has its reflectance cleared and takes the type of the
                                // single pulse detected event.
                                if (attribute.PeakPower < threshold + 0.05 && attribute.PeakTrace != null && attribute.PeakTrace.Pulse > 5E-6)
                                {
                                    olmEvent.PhysicalEvent.Reflectance = double.NaN;
                                    bool hasShifting;
                                    PhysicalEvent isOlmEvent = MultiPulseAnalysis.FindSinglePulseDetectedEvent(olmEvent, out hasShifting);
                                    olmEvent.PhysicalEvent.Type = isOlmEvent.Type;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the event as its own group and never forces a value.
        /// </summary>
        public static double ComputeEventReflectanceForTest(OlmPhysicalEvent olmEvent, PhysicalFiberCharacteristics fiberCharacteristics)
        {
            bool isOverEstimated;
            MultiPulseEventAttribute attribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            double result = ComputeEventReflectance(olmEvent, attribute, fiberCharacteristics, false, out isOverEstimated);

            return result;
        }
        /// <summary>
        /// Convenience form that discards the over-estimation flag.
        /// </summary>
        internal static double ComputeEventReflectance(OlmPhysicalEvent olmEvent, MultiPulseEventAttribute attribute, PhysicalFiberCharacteristics fiberCharacteristics)
        {
            bool isOverEstimated;
            return ComputeEventReflectance(olmEvent, attribute, fiberCharacteristics, false, out isOverEstimated);
        }

        internal static double ComputeEventReflectance(OlmPhysicalEvent olmEvent, MultiPulseEventAttribute attribute, PhysicalFiberCharacteristics fiberCharacteristics, bool forceReflectanceValue, out bool isOverEstimated)
        {
            isOverEstimated = false;
            return ComputeEventReflectance(olmEvent, attribute, fiberCharacteristics, forceReflectanceValue, false, out isOverEstimated);
        }

        /// <summary>
        /// Reflectance is l1 + l2 + 10·log10(10^((peak - baseline)/5) - transmission) -
        /// FresnelCorrection. l1 comes from the fiber backscatter coefficient, and l2 from the
        /// pulse width. The baseline comes from olmEvent, while the peak data come from attribute,
        /// which may belong to a sub event.
        /// </summary>
        internal static double ComputeEventReflectance(OlmPhysicalEvent olmEvent, MultiPulseEventAttribute attribute, PhysicalFiberCharacteristics fiberCharacteristics, bool forceReflectanceValue, bool skipLargePulseReflValidation, out bool isOverEstimated)
        {
            isOverEstimated = false;
            // O'Hara's formula
            double deltaPos = attribute.PeakPosition - olmEvent.PhysicalEvent.CursorA;
            // Linear transmission over the distance from CursorA to the peak. Example: attenuation
            // times distance of 0.01 gives 10^(-0.002) ≈ 0.995.
            double transmissionLossP1 = Math.Pow(10.0, -(fiberCharacteristics.TypicalFiberAttenuation * deltaPos) / 5.0);
            // Distance for 1 ns of time of flight.
            double distanceSquare = fiberCharacteristics.ConvertTimeOfFlightToDistance(1E-9);
            double l1 = 10 * Math.Log10(Math.Pow(10.0, fiberCharacteristics.Rbs / 10.0) / distanceSquare);
            double l2 = 10 * Math.Log10(attribute.PeakPulseWidth);
            if (fiberCharacteristics.TypicalFiberAttenuation > 0)
            {
                double alpha = fiberCharacteristics.TypicalFiberAttenuation / 4.34;
                // As alpha tends to 0, (1 - e^(-2·alpha·W))/(2·alpha) tends to W, so this branch
                // meets the no-attenuation value of l2.
                l2 = 10 * Math.Log10((1 - Math.Pow(Math.E, (-2) * alpha * attribute.PeakPulseWidth)) / (2 * alpha));
            }

            // The baseline is the event's curve level, replaced by its previous fit projected at
            // the peak position when that fit exists.
            double peakPowerLineLevel = olmEvent.PhysicalEvent.CurveLevel;
            MultiPulseEventAttribute eventAttribute
                = ((PhysicalEvent)olmEvent.PhysicalEvent).Tag as MultiPulseEventAttribute;
            RbsLsa rbsLsa = eventAttribute.PreviousRbs.Lsa;
            if (rbsLsa != null)
            {
                peakPowerLineLevel = rbsLsa.ValueFit(attribute.PeakPosition);
            }

            // For a splice or a gain of at least 0.1 with no launch problem and a prior
            // reflectance below -20, the baseline may rise to the next fit at the peak. That fit
            // counts only when it is at least 2 above the next RBS noise. A NaN prior reflectance
            // skips this.
            if (olmEvent.PhysicalEvent.Type == EventType.Splice || olmEvent.PhysicalEvent.Loss <= -1.0 / 10.0)
            {
                if (((olmEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == 0)
                    && (olmEvent.PhysicalEvent.Reflectance < -20.0))
                {
                    double rbsAfterLevel = double.NaN;
                    RbsAttribute nextRbs = GetNextRbs(olmEvent);
                    if (nextRbs != null)
                    {
                        if (nextRbs.Lsa != null)
                        {
                            rbsAfterLevel = nextRbs.Lsa.ValueFit(attribute.PeakPosition);
                        }

                        const double Margin = 2.0;
                        if (rbsAfterLevel < nextRbs.NoiseLevel + Margin)
                        {
                            rbsAfterLevel = double.NaN;
                        }
                    }
                    peakPowerLineLevel = DspTools.Max(peakPowerLineLevel, rbsAfterLevel);
                }
            }

            // Original computation
            double peakPower = Math.Pow(10, (attribute.PeakPower - (peakPowerLineLevel))/5);
            double reflection = l1 + l2 + 10 * Math.Log10(peakPower - transmissionLossP1) - attribute.FresnelCorrection;
            // Positive values are discarded. A ratio below the transmission also gives NaN through
            // the logarithm.
            if (reflection > 0)
            {
                reflection = double.NaN;
            }

            // Near-total reflections over a noisy mean-level baseline are recomputed with the
            // baseline raised by the fit RMS error. The result is adopted only if it stays above
            // -15.5.
            if (reflection > -14 && rbsLsa != null)
            {
                if (eventAttribute.PreviousRbs.IsInNoise && rbsLsa.UseMeanLevel)
                {
                    // Use the inflated noise
                    double lowerBoundOfNoisyValue = peakPowerLineLevel + rbsLsa.RmsError;

                    double computedReflection
                        = l1 + l2 + 10 * Math.Log10(Math.Pow(10, (attribute.PeakPower - (lowerBoundOfNoisyValue)) / 5) - transmissionLossP1) - attribute.FresnelCorrection;
                    if (computedReflection > -15.5)
                    {
                        reflection = computedReflection;
                    }
                }
            }

            if (attribute.PeakTrace != null)
            {
                // Manage over-estimated reflectance
                double threshold = 5.0 * Math.Log10(Math.Pow(10.0, peakPowerLineLevel / 5.0) + 6 * Math.Pow(10, attribute.PeakTrace.RmsNoise / 5.0)); // NtCs02627435

                if (attribute.PeakPower < threshold)
                {
                    // A forced value uses a synthetic peak of baseline plus 3 times the noise,
                    // floored so the logarithm term is at least 0. Example: 100 + 30 gives 1.3;
                    // minus 0.995 gives 0.305, floored to 1, so the result is l1 + l2 -
                    // FresnelCorrection.
                    if(forceReflectanceValue)
                    {
                        double linear = Math.Pow(10.0, peakPowerLineLevel / 5.0);
                        double linearWithNoise
                            = linear + 3 * Math.Pow(10.0, attribute.PeakTrace.RmsNoise / 5.0);
                        peakPower = linearWithNoise / linear;
                        double diff = Math.Max(peakPower - transmissionLossP1, 1);
                        reflection = l1 + l2 + 10 * Math.Log10(diff) - attribute.FresnelCorrection;
                        isOverEstimated = true;
                    }
                    else
                    {
                        reflection = double.NaN;
                    }
                }
            }
            // With a peak pulse width of 100 or more, a peak less than 1 above the baseline gives
            // NaN unless the caller skips this check.
            if (!skipLargePulseReflValidation && attribute.PeakPulseWidth >= 100 && attribute.PeakPower < peakPowerLineLevel + 1)
            {
                reflection = double.NaN;
            }
            return reflection;
        }

        /// <summary>
        /// Same formula without the transmission term; the Fresnel correction comes from the first
        /// acquisition data, or is 0 when there is none. Example: peak 6 over level 1 gives 10^(1)
        /// = 10, adding 10 to l1 + l2.
        /// </summary>
        public static double ComputeEventReflectanceForSmallPulse(double peakPower, double rbsLevelAtPeak, SinglePulseTrace peakTrace, PhysicalFiberCharacteristics fiberCharacteristics)
        {
            // O'Hara's formula
            double distanceSquare = fiberCharacteristics.ConvertTimeOfFlightToDistance(1E-9);
            double l1 = 10 * Math.Log10(Math.Pow(10.0, fiberCharacteristics.Rbs / 10.0) / distanceSquare);
            double pulseWidth = peakTrace.PulseWidth;
            double l2 = 10 * Math.Log10(pulseWidth);
            if (fiberCharacteristics.TypicalFiberAttenuation > 0)
            {
                double alpha = fiberCharacteristics.TypicalFiberAttenuation / 4.34;
                l2 = 10 * Math.Log10((1 - Math.Pow(Math.E, (-2) * alpha * pulseWidth)) / (2 * alpha));
            }

            // Original computation
            double peakPowerDiff = Math.Pow(10, (peakPower - rbsLevelAtPeak) / 5);

            double attenuation = 0.0;
            AcquisitionDataCollection acqDatas = peakTrace.AcquisitionDatas;
            if (acqDatas.Count > 0)
            {
                // at very small pulse width, fresnelCorrection could induce high positive extremum
                attenuation = acqDatas[0].FresnelCorrection;
            }

            double reflection = l1 + l2 + 10 * Math.Log10(peakPowerDiff) - attenuation;
            if (reflection > 0)
            {
                reflection = double.NaN;
            }

            return reflection;
        }

        /// <summary>
        /// If the position's sample time falls inside a discarded-samples patch, from just after
        /// its start up to two steps past its end, the position snaps back to the patch start.
        /// Example: RangeStart 0, DeltaT 2, patch 100 to 120, sample 55 (time 110) snaps to sample
        /// 50. Only the first matching patch is used.
        /// </summary>
        private static double GetAdcPatchSafePosition(SinglePulseTrace singlePulseTrace, double position)
        {
            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];
            int sampleIndex = singlePulseTrace.ConvertPositionToSampleIndex(position);
            double sampleTime = sampleIndex * acqData.DeltaT + acqData.RangeStart;

            // Search interpolation patch
            AcquisitionData lowGainPatch = null;
            foreach (AcquisitionData localError in singlePulseTrace.TraceLocalErrors)
            {
                if (localError.LocalErrorType == AcquisitionDataLocalErrorType.DiscardedSamplesToApplyLpf
                    && localError.RangeStart < sampleTime
                    && localError.RangeEnd + 2 * localError.DeltaT >= sampleTime)
                {
                    lowGainPatch = localError;
                    break;
                }
            }

            if (lowGainPatch != null)
            {
                int index = (int)Math.Round((lowGainPatch.RangeStart - acqData.RangeStart) / acqData.DeltaT);
                position = singlePulseTrace.ConvertSampleIndexToPosition(index);
            }

            return position;
        }

        /// <summary>
        /// Used to correct wrong S_3.4_H_BaseB (4750 nm single) estimation done with CutAndClamp Cursor A (8540 nm grade A)
        /// caused by a bug in DevTHA dynamicRange v3_6 (look at risks#526)
        /// </summary>
        private static double GetBadCursorASafePosition(SinglePulseTrace singlePulseTrace, double previousEventCursorB, double nextEventCursorA, double endPosition)
        {
            // Returns endPosition unchanged when it lies more than one sample before
            // nextEventCursorA. Otherwise the window starts at the later of previousEventCursorB
            // and 30 before nextEventCursorA, and ends three samples before it. The end then walks
            // forward at most two samples while each next sample stays within 3 standard
            // deviations of the window mean.
            double distancePerSample = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod);

            if (endPosition < nextEventCursorA - distancePerSample)
            {
                return endPosition;
            }

            double startPosition = previousEventCursorB;
            startPosition = Math.Max(startPosition, nextEventCursorA - 30.0);

            int beginSampleIndex = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(startPosition));
            int endSampleIndex = singlePulseTrace.ConvertPositionToSampleIndex(nextEventCursorA) - 2 - 1;

            if (endSampleIndex > beginSampleIndex)
            {
                double mean = DspTools.Mean(singlePulseTrace.Samples, beginSampleIndex, endSampleIndex);
                double std = DspTools.StandardDeviation(singlePulseTrace.Samples, beginSampleIndex, endSampleIndex);

                int index = endSampleIndex;
                for (int i = 0; i < 2; i++)
                {
                    // Example: nextEventCursorA at sample 100 gives end 97, then samples 98 and 99
                    // are tested, so the result is sample 97, 98 or 99.
                    if (Math.Abs(singlePulseTrace.Samples[index + 1] - mean) > 3 * std)
                    {
                        break;
                    }
                    index++;
                }

                endPosition = singlePulseTrace.ConvertSampleIndexToPosition(index);
            }

            return endPosition;
        }

        #region Smallest data to tailing margin
        /// <summary>
        /// Smallest margin between the measured trace and an estimated tailing patch over the given
        /// range, as 5·log10 of their sample ratio. Example: a ratio of 4 gives ≈ 3.01. It gives
        /// NaN for a null trace, a reversed range, or no tailing patch covering the start.
        /// </summary>
        internal static double GetSmallestDataToTailingMargin(SinglePulseTrace singlePulseTrace, double startPosition, double endPosition, bool addNoise)
        {
            if (singlePulseTrace == null)
            {
                return double.NaN;
            }

            int beginIndex = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(startPosition));
            int endIndex = singlePulseTrace.ConvertPositionToSampleIndex(endPosition);

            if (beginIndex > endIndex)
            {
                return double.NaN;
            }

            double marginToTailing = double.NaN;

            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];
            foreach (AcquisitionData tracePatch in singlePulseTrace.TraceLocalErrors)
            {
                if (tracePatch.LocalErrorType == AcquisitionDataLocalErrorType.EstimatedTailing)
                {
                    int patchStartIndex = acqData.ConvertTraceTimeToTraceSampleIndex(tracePatch.RangeStart);
                    int patchEndIndex = acqData.ConvertTraceTimeToTraceSampleIndex(tracePatch.RangeEnd);
                    // The patch must start at or before the range start and run past the range end
                    // or five samples beyond the start, whichever comes first.
                    if ((patchStartIndex <= beginIndex) && (patchEndIndex > Math.Min(endIndex, (beginIndex + 5))))
                    {
                        // tailing is involved in cursorA/cursorB interval

                        int outputConnectorOffsetInSample = acqData.ConvertTraceTimeToSampleIndex(0.0)
                            - acqData.ConvertTraceTimeToTraceSampleIndex(0.0);
                        // Shift from acquisition sample indices to indices inside the patch's own
                        // summed samples.
                        int patchOffset = tracePatch.ConvertTraceTimeToSampleIndex(tracePatch.RangeStart)
                            - acqData.ConvertTraceTimeToSampleIndex(tracePatch.RangeStart);
                        int tailingStartIndex = Math.Max(beginIndex + outputConnectorOffsetInSample,
                            acqData.ConvertTraceTimeToSampleIndex(tracePatch.RangeStart));

                        int endIdxInTrace = Math.Min(
                                acqData.ConvertTraceTimeToSampleIndex(tracePatch.RangeEnd),
                                Math.Min(endIndex + outputConnectorOffsetInSample,
                                            acqData.SummedSamples.Length - 1)
                                );

                        // Compare the total power in the kept tail and in the managed zone
                        int beginIdxInTailingZone = tracePatch.ConvertTraceTimeToSampleIndex(tracePatch.RangeStart);
                        int endIdxInTailingZone = tracePatch.ConvertTraceTimeToSampleIndex(tracePatch.RangeEnd);

                        // Walks the acquisition samples and the patch samples in lockstep until
                        // either runs out.
                        for (int k = Math.Max(beginIdxInTailingZone, tailingStartIndex + patchOffset), idxInTrace = tailingStartIndex;
                                    idxInTrace < endIdxInTrace && k < endIdxInTailingZone;
                                    idxInTrace++, k++)
                        {
                            double valueInTail = tracePatch.SummedSamples[k];
                            if (addNoise)
                            {
                                // With addNoise, the tail is raised by the raw RMS noise, which
                                // lowers every margin.
                                valueInTail += acqData.HighBandwidthFilteredRawDataRmsNoise;
                            }

                            double diff = 5.0 * Math.Log10(acqData.SummedSamples[idxInTrace] / valueInTail);
                            marginToTailing = DspTools.Min(diff, marginToTailing);
                        }
                    }
                }
            }

            return marginToTailing;
        }
        #endregion

        /// <summary>
        /// Checks whether the window starting two pulse widths before position lies under an
        /// estimated tailing patch. If so, the position moves forward to the first sample where the
        /// data exceed ten times the tail, capped at maxPosition. When usable data begin inside the
        /// window but not after position, position + 0.1 is returned, so callers comparing with
        /// &gt; still see a move.
        /// </summary>
        private static double CheckIfPositionIsInTailingZone(SinglePulseTrace singlePulseTrace, double position, double maxPosition)
        {
            int index = singlePulseTrace.ConvertPositionToSampleIndex(position);
            int patchBeginPositionIndex = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(position - 2 * singlePulseTrace.PulseWidth));
            
            int firstGoodIndex = patchBeginPositionIndex;
            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];
            foreach (AcquisitionData tracePatch in singlePulseTrace.TraceLocalErrors)
            {
                if (tracePatch.LocalErrorType == AcquisitionDataLocalErrorType.EstimatedTailing)
                {
                    int tailingStartIndex = acqData.ConvertTraceTimeToSampleIndex(tracePatch.RangeStart);
                    int tailingEndIndex = acqData.ConvertTraceTimeToSampleIndex(tracePatch.RangeEnd);
                    int traceStartSampleIndex = acqData.ConvertTraceTimeToTraceSampleIndex(tracePatch.RangeStart);
                    int traceEndSampleIndex = acqData.ConvertTraceTimeToTraceSampleIndex(tracePatch.RangeEnd);
                    int tailingTraceStartIndex = tracePatch.ConvertTraceTimeToSampleIndex(tracePatch.RangeStart);
                    if ((traceStartSampleIndex <= index) && (traceEndSampleIndex > patchBeginPositionIndex))
                    {
                        // tailing is involved in multi-pulse event

                        double diff = 10.0;

                        // The scan starts at the window start mapped into acquisition indices,
                        // never before the patch start.
                        int indexAtTail = Math.Max(tailingStartIndex, patchBeginPositionIndex - traceStartSampleIndex + tailingStartIndex);
                        // Step out from tail
                        while (indexAtTail < tailingEndIndex
                            && acqData.SummedSamples[indexAtTail]
                                / tracePatch.SummedSamples[indexAtTail - tailingStartIndex + tailingTraceStartIndex] < diff)
                        {
                            indexAtTail++;
                        }

                        // Maps the first usable acquisition index back to a trace index, no
                        // earlier than the window start.
                        firstGoodIndex = Math.Max(patchBeginPositionIndex, traceStartSampleIndex + indexAtTail - tailingStartIndex);
                    }
                }
            }
            double res = position;
            if (firstGoodIndex > index)
            {
                res = Math.Max(position, singlePulseTrace.ConvertSampleIndexToPosition(firstGoodIndex));
                res = Math.Min(maxPosition, res);
            }
            else if (firstGoodIndex > patchBeginPositionIndex)
            {
                res = position + 0.1; // avoid verbose log enabled
            }

            return res;
        }

        /// <summary>
        /// Takes the first cut-and-clamp patch that overlaps the index range by more than half a
        /// sample and refines the peak from it.
        /// </summary>
        private static void UpgradePeakAttributeFromLowGainMeasurement(MultiPulseEventAttribute attribute, SinglePulseTrace singlePulseTrace, int startIndex, int endIndex)
        {
            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];
            double startTime = startIndex * acqData.DeltaT + acqData.RangeStart;
            double endTime = endIndex * acqData.DeltaT + acqData.RangeStart;

            AcquisitionData lowGainAcquData = null;

            foreach (AcquisitionData localError in singlePulseTrace.TraceLocalErrors)
            {
                if (localError.LocalErrorType == AcquisitionDataLocalErrorType.CutAndClamp
                    && localError.RangeStart + acqData.DeltaT / 2 < endTime
                    && localError.RangeEnd - acqData.DeltaT / 2 > startTime)
                {
                    lowGainAcquData = localError;
                    break;
                }
            }

            UpgradePeakAttributeFromLowGainMeasurement(attribute, singlePulseTrace, lowGainAcquData, startIndex, endIndex);
        }

        /// <summary>
        /// Replaces a saturated peak with the maximum of the low-gain patch, converted with
        /// 5·log10(summed × normalization). The replacement is accepted when it is at most 1 below
        /// the current peak or the current peak is NaN. Example: current 20 and patch 19.5 accept;
        /// patch 18.9 does not.
        /// </summary>
        internal static void UpgradePeakAttributeFromLowGainMeasurement(MultiPulseEventAttribute attribute, SinglePulseTrace singlePulseTrace, AcquisitionData lowGainAcquData, int startIndex, int endIndex)
        {
            if (lowGainAcquData == null)
            {
                return;
            }
            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];

            // Offset between the patch start and the acquisition start, used to map trace indices
            // into the patch.
            int deltaIdx = acqData.ConvertTraceTimeToSampleIndex(lowGainAcquData.RangeStart)
                - acqData.ConvertTraceTimeToSampleIndex(acqData.RangeStart);
            int beginIndexInClampTrace = Math.Max(0, startIndex - deltaIdx);
            int endIndexInClampTrace = Math.Min(lowGainAcquData.SummedSamples.Length - 1, endIndex - deltaIdx);

            // The range lies outside the patch or is empty after clamping.
            if (beginIndexInClampTrace >= lowGainAcquData.SummedSamples.Length || beginIndexInClampTrace > endIndexInClampTrace)
            {
                // nothing to do
                return;
            }

            int indexMax = DspTools.MaxIndex(lowGainAcquData.SummedSamples, beginIndexInClampTrace, endIndexInClampTrace);
            double multiPulseRecord = 5 * Math.Log10(lowGainAcquData.SummedSamples[indexMax] * lowGainAcquData.NormalizationFactor);

            if (multiPulseRecord > attribute.PeakPower - 1 || double.IsNaN(attribute.PeakPower))
            {
                attribute.PeakPower = multiPulseRecord;
                attribute.PeakSaturationLevel = lowGainAcquData.FresnelSaturationLevel;
                attribute.PeakPosition = singlePulseTrace.ConvertSampleIndexToPosition(indexMax + deltaIdx);
                attribute.FresnelCorrection = lowGainAcquData.FresnelCorrection;
            }
        }

        internal static MultiPulseEventAttribute BuildPeakAttributeFromLowGainMeasurement(SinglePulseTrace singlePulseTrace, AcquisitionData lowGainAcquData, int startIndex, int endIndex)
        {
            return null;
        }

        /// <summary>
        /// Fills the peak fields from the highest trace sample between the two positions, with the
        /// SNR relative to trace noise. It returns true when the range falls outside the samples,
        /// with the peak fields then left as they were, or when the peak stays saturated after the
        /// low-gain refinement. A zero PeakSnr marks a peak as not significant.
        /// </summary>
        internal static bool BuildPeakAttribute(MultiPulseEventAttribute attribute, SinglePulseTrace singlePulseTrace, double startPosition, double endPosition, bool doNotClearNonSignificativePeakPower)
        {
            bool peakPowerDropped = false;

            attribute.PeakPulseWidth = singlePulseTrace.PulseWidth;
            attribute.PeakSaturationLevel = singlePulseTrace.FresnelSaturationLevel;
            attribute.FresnelCorrection = singlePulseTrace.AcquisitionDatas[0].FresnelCorrection;
            attribute.PeakTrace = singlePulseTrace;

            int startIndex = singlePulseTrace.ConvertPositionToSampleIndex(startPosition);
            int endIndex = singlePulseTrace.ConvertPositionToSampleIndex(endPosition);
            if (startIndex < 0 || endIndex >= singlePulseTrace.Samples.Length)
            {
                // stop
                return true;
            }
            int indexMax = DspTools.MaxIndex(singlePulseTrace.Samples, startIndex, endIndex);

            attribute.PeakPosition = singlePulseTrace.ConvertSampleIndexToPosition(indexMax);
            attribute.PeakPower = singlePulseTrace.Samples[indexMax];
            attribute.PeakSnr = attribute.PeakPower - singlePulseTrace.RmsNoise;

            // A saturated peak gets one chance at a low-gain patch; if still saturated, its SNR is
            // zeroed.
            if (attribute.PeakPower > attribute.PeakSaturationLevel)
            {
                UpgradePeakAttributeFromLowGainMeasurement(attribute, singlePulseTrace, startIndex, endIndex);
                if (attribute.PeakPower > attribute.PeakSaturationLevel)
                {
                    attribute.PeakSnr = 0.0;
                    peakPowerDropped = true;
                }
            }

            // A peak within a quarter pulse after the start, with the start past the first sample,
            // is checked over a window beginning half a pulse earlier. If that window's maximum
            // lies at least 3/8 pulse before the start and its minimum sits at the peak (within
            // 1/8 pulse), the samples are falling across the start, so the peak is discarded.
            if (attribute.PeakPosition <= startPosition + singlePulseTrace.PulseWidth / 4 && startIndex > 0)
            {
                // No analysis required because mode-filter at high slope can cause a peak near shifting point
                // while the shift is not significant.
                int beginIdx = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(startPosition - singlePulseTrace.PulseWidth / 2));
                double xMin = singlePulseTrace.ConvertSampleIndexToPosition(
                    DspTools.MinIndex(singlePulseTrace.Samples, beginIdx, indexMax + 1));
                double xMax = singlePulseTrace.ConvertSampleIndexToPosition(
                    DspTools.MaxIndex(singlePulseTrace.Samples, beginIdx, indexMax + 1));
                if (xMin >= attribute.PeakPosition - singlePulseTrace.PulseWidth / 8
                    && xMax <= startPosition - 3 * singlePulseTrace.PulseWidth / 8)
                {
                    attribute.PeakSnr = 0.0;
                    attribute.PeakPower = Double.NaN;
                }
            }

            // With no estimated curve level, the sample at the start stands in for the backscatter
            // level.
            double lineLevel = attribute.EstimatedCurveLevel;
            if (double.IsNaN(lineLevel))
            {
                lineLevel = singlePulseTrace.Samples[startIndex];
            }
            double noiseThreshold = GetNoiseThreshold(lineLevel, singlePulseTrace);

            if (attribute.PeakPower < noiseThreshold)
            {
                attribute.PeakSnr = 0.0;
                // The caller can keep the power value while the zero SNR still marks it as
                // insignificant.
                if (doNotClearNonSignificativePeakPower == false)
                {
                    attribute.PeakPower = double.NaN;
                }
            }

            return peakPowerDropped;
        }

        /// <summary>
        /// Builds a fresh attribute seeded with the curve level, so the noise threshold uses that
        /// level.
        /// </summary>
        private static MultiPulseEventAttribute BuildPeakAttribute(SinglePulseTrace singlePulseTrace, double startPosition, double endPosition, double curveLevel)
        {
            MultiPulseEventAttribute attribute = new MultiPulseEventAttribute();
            attribute.EstimatedCurveLevel = curveLevel;

            BuildPeakAttribute(attribute, singlePulseTrace, startPosition, endPosition, false);
            return attribute;
        }

        /// <summary>
        /// A level of exactly 0 means no level and uses the raw trace noise. Otherwise the
        /// threshold is 5·log10(linear + 3·noise). Example: level 10 gives 100; with a noise term
        /// of 1 the threshold is 5·log10(103) ≈ 10.06.
        /// </summary>
        private static double GetNoiseThreshold(double level, SinglePulseTrace singlePulseTrace)
        {
            if (level == 0)
            {
                // Check against raw noise
                return singlePulseTrace.RmsNoise + 2.38;
            }
            else
            {
                // Check agains inflated noise
                double linear = Math.Pow(10.0, level / 5.0);
                double linearWithNoise = GetNoiseLevelLinear(linear, singlePulseTrace);
                return 5.0 * Math.Log10(linear + 3 * linearWithNoise); // NtCs02627435
            }
        }

        /// <summary>
        /// Returns the level rise caused by noise as 5·log10(1 + margin·raw/linear). Example: level
        /// 10 (100), raw noise 5 and margin 2 give 5·log10(1.1) ≈ 0.21.
        /// </summary>
        public static double GetEstimatedRmsNoiseDelta(double level, SinglePulseTrace singlePulseTrace, double marginFactor)
        {
            if (level == 0)
            {
                // Check against raw noise
                return singlePulseTrace.RmsNoise + 2.38;
            }
            // Check agains inflated noise
            double linear = Math.Pow(10.0, level / 5.0);
            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];

            double rawRmsNoise = acqData.HighBandwidthFilteredRawDataRmsNoise * acqData.NormalizationFactor;
            double linearWithNoise = 5.0 * Math.Log10(1 + (marginFactor * rawRmsNoise / linear));
                                          
            return linearWithNoise;
        }

        /// <summary>
        /// Same rise plus margin times a speckle term. The speckle term is scaled by
        /// 1/sqrt(pulse/10 ns) and the walk-off is added. Example: the default 0.04 at 40 ns gives
        /// 0.04/2 + 0.006 = 0.026.
        /// </summary>
        public static double GetEstimatedNoiseDelta(double level, SinglePulseTrace singlePulseTrace, double marginFactor)
        {
            if (level == 0)
            {
                // Check against raw noise
                return singlePulseTrace.RmsNoise + 2.38;
            }
            // Check agains inflated noise
            double linear = Math.Pow(10.0, level / 5.0);
            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];

            double rawRmsNoise = acqData.HighBandwidthFilteredRawDataRmsNoise * acqData.NormalizationFactor;
            double linearWithNoise = 5.0 * Math.Log10(1 + (marginFactor * rawRmsNoise / linear));

            double speckleNoise = 0.04;
            double walkOffNoise = 0.006;
            if (acqData.SpeckleNoiseFor10nsPulse > 0.0501)
            {
                speckleNoise = 0.035;
                walkOffNoise = 0.01;
            }

            {
                speckleNoise = speckleNoise / Math.Sqrt(acqData.NominalPulseWidth / 10e-9);
                speckleNoise += walkOffNoise;
            }

            linearWithNoise += marginFactor * speckleNoise;

            return linearWithNoise;
        }

        /// <summary>
        /// Linear noise floor: the larger of the raw noise level and injection minus dynamic range,
        /// floored at 0, converted to linear, plus a speckle term scaled like
        /// GetEstimatedNoiseDelta. Example: floor 5 gives 10; at 10 ns with the low-speckle
        /// constants this is 10 + 0.0183 + 0.00277 ≈ 10.021.
        /// </summary>
        private static double GetNoiseLevelLinear(double valueLinear, SinglePulseTrace singlePulseTrace)
        {
            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];

            double levelRawNoise = 5 * Math.Log10(acqData.NormalizationFactor * acqData.HighBandwidthFilteredRawDataRmsNoise);
            double limitDynamicRange = acqData.ExpectedInjection - acqData.AnalysisDynamicRange;
            double noiseLevel = Math.Max(levelRawNoise, limitDynamicRange);
            noiseLevel = Math.Max(0, noiseLevel);

            double speckleNoise = 0.04;
            double walkOffNoise = 0.006;
            // Both branches overwrite the defaults set just above.
            if (acqData.SpeckleNoiseFor10nsPulse > 0.0501)
            {
                speckleNoise = 0.0471;
                walkOffNoise = 0.0046;
            }
            else
            {
                speckleNoise = 0.0183;
                walkOffNoise = 0.00277;
            }
            speckleNoise = speckleNoise / Math.Sqrt(acqData.NominalPulseWidth / 10e-9);
            speckleNoise += walkOffNoise;

            double valuePlusNoise = Math.Pow(10.0, noiseLevel / 5.0);
            double linearWithNoise = valuePlusNoise + speckleNoise;

            return linearWithNoise;
        }

        #endregion

        #region Update event attribute RBS and LSA
        /// <summary>
        /// Offers each trace in turn, so a later trace can override peak data set by an earlier
        /// one.
        /// </summary>
        internal static void UpgradeReflectanceAttributes(OlmPhysicalEvent olmEvent, SinglePulseTraceCollection singlePulseTraces, OlmPhysicalEventCollection olmEvents)
        {
            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                UpgradeReflectanceAttributes(olmEvent, singlePulseTrace, olmEvents);
            }
        }

        /// <summary>
        /// Rebuilds the event's peak from one trace over a safe window and offers it to the event's
        /// attribute. It gives up when the trace pulse is wider, the trace is the same, coverage is
        /// missing, the window is empty, a close neighbour is an echo or an ambiguous double, the
        /// next event is within one pulse, or the single pulse match is uncertain.
        /// </summary>
        internal static void UpgradeReflectanceAttributes(OlmPhysicalEvent olmEvent, SinglePulseTrace singlePulseTrace,
            OlmPhysicalEventCollection olmEvents)
        {
            MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (eventAttribute == null)
            {
                return;
            }

            bool nextRbsIsTheNextEventWithShortPW = false;
            OlmPhysicalEvent nextOlmEvent = null;
            int olmEventIndex = olmEvents.IndexOf(olmEvent);
            if (olmEventIndex >= 0 && olmEventIndex < olmEvents.Count - 1)
            {
                nextOlmEvent = olmEvents[olmEventIndex + 1];
            }
            // Special case: the next event starts before this event's peak and the trace pulse is
            // under three times the peak pulse. Then the checks on pulse width and trace identity
            // are bypassed and the window is cut at the next event.
            if (nextOlmEvent != null 
                && nextOlmEvent.PhysicalEvent.CursorA < eventAttribute.PeakPosition 
                && singlePulseTrace.PulseWidth < eventAttribute.PeakPulseWidth * 3)
            {
                nextRbsIsTheNextEventWithShortPW = true;
            }

            if (eventAttribute.PeakPulseWidth < singlePulseTrace.PulseWidth && !nextRbsIsTheNextEventWithShortPW)
            {
                // dirac replacement free
                return;
            }
            if (eventAttribute.PeakTrace == singlePulseTrace && !nextRbsIsTheNextEventWithShortPW)
            {
                // same trace
                return;
            }

            double traceStartPosition = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.RangeStart);
            double traceEndPosition = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.RangeEnd);

            // A trace that begins after CursorA plus tolerance, or ends before CursorA, cannot see
            // this event.
            if (traceStartPosition > olmEvent.PhysicalEvent.CursorA + olmEvent.PositionTolerance
                || traceEndPosition < olmEvent.PhysicalEvent.CursorA)
            {
                // trace does not intersect with event
                return;
            }

            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];

            // The window never starts before twice the calibrated pulse minus the
            // laser-to-connector time, converted to distance.
            double injectionDistance = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(acqData.CalibratedPulseWidth * 2
                 - acqData.TimeFromLaserToOutputConnector);

            double newCursorA = Math.Max(Math.Max(traceStartPosition, injectionDistance), olmEvent.PhysicalEvent.CursorA);
            double newCursorB = Math.Min(traceEndPosition, olmEvent.PhysicalEvent.CursorB);

            bool conditionalCutBackCursorB = false;
            // A zero-width event gets a window of 1.5 pulse widths. The flag stops the matched
            // event's CursorB from cutting that window back later.
            if (olmEvent.PhysicalEvent.CursorA == olmEvent.PhysicalEvent.CursorB)
            {
                newCursorB = Math.Min(traceEndPosition, olmEvent.PhysicalEvent.CursorB + singlePulseTrace.PulseWidth * 1.5);
                conditionalCutBackCursorB = true;
            }

            if (newCursorA >= newCursorB)
            {
                return;
            }
            double positionTolerance = EventAnalysis.ComputeEventPositionTolerance(singlePulseTrace);

            // The window covers at least 1.5 pulse widths after its start.
            double endPosition = Math.Max(newCursorB, newCursorA + 1.5 * singlePulseTrace.PulseWidth);
            if (nextRbsIsTheNextEventWithShortPW)
            {
                endPosition = Math.Min(endPosition, nextOlmEvent.PhysicalEvent.CursorA);
            }

            if (olmEvents != null)
            {
                // build remaining events only
                int index = olmEvents.IndexOf(olmEvent);

                // Checks only the events before this one in the table.
                foreach (OlmPhysicalEvent olmEvent1 in olmEvents)
                {
                    if (olmEvent1 == olmEvent)
                    {
                        break;
                    }
                    double delta = olmEvent.PhysicalEvent.CursorA - olmEvent1.PhysicalEvent.CursorA;
                    if (delta < singlePulseTrace.PulseWidth / 2)
                    {
                        // event too close, skip rbs
                        MultiPulseEventAttribute mpattribute = olmEvent1.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        // A neighbour within half a pulse that is more than 5 above the
                        // backscatter, or whose peak exceeds injection by 3, hides this event's
                        // end, so nothing is built.
                        if (olmEvent1.PhysicalEvent.PeakReflectionToRbs > 5.0
                            || (mpattribute != null && mpattribute.PeakPower > singlePulseTrace.ExpectedInjection + 3.0))
                        {
                            //  this event represents an echo: unable to detect the end of the trace
                            return;
                        }
                    }
                    else if (delta < singlePulseTrace.PulseWidth * 2)
                    {
                        MultiPulseEventAttribute mpattribute = olmEvent1.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        if (mpattribute.PeakPulseWidth < singlePulseTrace.PulseWidth)
                        {
                            int startPeakIdx1 = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(mpattribute.PeakPosition));
                            int beginPulse1Idx = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(olmEvent1.PhysicalEvent.CursorB));
                            int endPulse2Idx = Math.Min(singlePulseTrace.ConvertPositionToSampleIndex(olmEvent.PhysicalEvent.CursorB), singlePulseTrace.Samples.Length - 1);

                            int idx1 = startPeakIdx1;
                            int idx2 = startPeakIdx1;
                            int idx3 = beginPulse1Idx;
                            double[] samples = singlePulseTrace.Samples;
                            for (int i = startPeakIdx1; i < endPulse2Idx; i++)
                            {
                                if (i <= beginPulse1Idx)
                                {
                                    // pulse 1 is before the PIX.
                                    if (samples[i] > samples[idx1])
                                    {
                                        idx1 = i;//idx max point
                                        idx2 = i;//idx min point
                                    }
                                    else if (samples[i] < samples[idx2])
                                    {
                                        idx2 = i;//idx min point
                                    }
                                }
                                else
                                {
                                    // pulse 1 passed the PIX and some amplitude decay occured
                                    if (samples[i] > samples[idx3])
                                    {
                                        idx3 = i;
                                    }
                                }
                            }
                            if (startPeakIdx1 < endPulse2Idx)
                            {
                                // TFS 36882: reflectance discrimination for pulse 1 before the PIX might be attached to the pulse 2.
                                // here we find Pulse 1 before significant pulse decay, then the minimum amplitude between pulse 1 and pulse 2,
                                // then maximum amplitude between index of minimum amplitude and pulse 2.

                                if (idx3 <= beginPulse1Idx || idx2 == startPeakIdx1 ||
                                    Math.Min(samples[idx1], samples[idx3]) < samples[idx2] + 0.5)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
                // With a next event, the window covers at least half a pulse and ends at that
                // event's CursorA.
                if (index >= 0 && index + 1 < olmEvents.Count)
                {
                    // this event could shifting so we must have rbs after trace
                    endPosition = Math.Max(endPosition, newCursorA + singlePulseTrace.PulseWidth / 2.0);
                    int nextIndex = index + 1;
                    endPosition = Math.Min(endPosition, olmEvents[nextIndex].PhysicalEvent.CursorA);
                }
            }

            // A next event within one pulse leaves no usable window.
            if (nextOlmEvent != null
                && nextOlmEvent.PhysicalEvent.CursorA < olmEvent.PhysicalEvent.CursorA + singlePulseTrace.PulseWidth)
            {
                // it does not need to force the estimation.
                return;
            }

            // build the new event with only the available part
            MultiPulseEventMatching.PhysicalEventAndSubPair peas = MultiPulseEventMatching.FindMatchingEventAndSub(olmEvent, singlePulseTrace);
            bool nextEventIsShifted = false;
            // With no matching trace event, the window ends one tolerance before the first trace
            // event that starts after CursorB plus tolerance.
            if (peas.physicalEvent == null)
            {
                foreach (PhysicalEvent ev in singlePulseTrace.PhysicalEvents)
                {
                    if (ev.CursorA > olmEvent.PhysicalEvent.CursorB + olmEvent.PositionTolerance)
                    {
                        endPosition = Math.Min(endPosition, ev.CursorA - positionTolerance);
                        break;
                    }
                }
            }
            else
            {
                // Cuts the window at the matched event's CursorB, except for zero-width events.
                if (!conditionalCutBackCursorB) // TFS 31710: only for small pulse 
                {
                    endPosition = Math.Min(endPosition, peas.physicalEvent.CursorB);
                }
                nextEventIsShifted = (peas.physicalEvent.Status & EventStatus.UnderEstimatedReflectance) != 0;
                double cursorANextEvent = peas.physicalEvent.CursorA;
                bool nextEventHasDetectionIssue = (peas.physicalEvent.Status & EventStatus.InvalidSplicePosition) != 0;
                bool checkIfItSHighLossPON = true;

                // A matched sub event gives a finer start. A following sub event caps the window,
                // and the next trace event then need not be checked.
                if (peas.subEvent != null)
                {
                    cursorANextEvent = peas.subEvent.Position;

                    nextEventIsShifted = (peas.subEvent.Status & EventStatus.UnderEstimatedReflectance) != 0;
                    nextEventHasDetectionIssue |= (peas.subEvent.Status & EventStatus.InvalidSplicePosition) != 0;

                    int index = peas.physicalEvent.SubEvents.IndexOf(peas.subEvent);
                    if (index < peas.physicalEvent.SubEvents.Count - 1)
                    {
                        endPosition = Math.Min(endPosition, peas.physicalEvent.SubEvents[index + 1].Position);
                        checkIfItSHighLossPON = false;
                    }
                }

                // Caps the window at the next trace event's CursorA.
                if (checkIfItSHighLossPON)
                {
                    // search potential high loss PON
                    int index = singlePulseTrace.PhysicalEvents.IndexOf(peas.physicalEvent);
                    if (index < singlePulseTrace.PhysicalEvents.Count - 1)
                    {
                        endPosition = Math.Min(endPosition, singlePulseTrace.PhysicalEvents[index + 1].CursorA);
                    }
                }

                if (nextEventHasDetectionIssue)
                {
                    // This RBS must not be important because rebuilding new detection issue is not so easy.
                    return;
                }

                // Finds the table event closest to the match within tolerance. cpt counts the
                // events, up to and including this one, whose CursorA plus tolerance lies beyond
                // the match start.
                double minDist = Double.MaxValue;
                OlmPhysicalEvent closestOlmEvent = null;
                int cpt = 0;
                bool syncInRbsRange = false;
                foreach (OlmPhysicalEvent olmEvent1 in olmEvents)
                {
                    if (!syncInRbsRange && olmEvent1.PhysicalEvent.CursorA + olmEvent1.PositionTolerance > cursorANextEvent)
                    {
                        cpt++;
                    }
                    syncInRbsRange |= (olmEvent1 == olmEvent);

                    if (MultiPulseEventMatching.CheckEventPositionMatch(olmEvent1, cursorANextEvent, positionTolerance) &&
                         Math.Abs(olmEvent1.PhysicalEvent.CursorA - cursorANextEvent) < minDist)
                    {
                        minDist = Math.Abs(olmEvent1.PhysicalEvent.CursorA - cursorANextEvent);
                        closestOlmEvent = olmEvent1;
                    }
                }

                // When the match belongs to another table event, the window is refused if the
                // match starts less than one pulse before the window start, more than two events
                // lie beyond it, or a shifted match is within three pulses. && binds before ||, so
                // the shifted test pairs with its own distance test.
                if (closestOlmEvent != null && closestOlmEvent != olmEvent)
                {
                    // The candidate next event is not the best matching so the division may not cut before the closest

                    if (cursorANextEvent + singlePulseTrace.PulseWidth > newCursorA ||
                        cpt > 2 ||
                        (nextEventIsShifted) && (cursorANextEvent + 3 * singlePulseTrace.PulseWidth > newCursorA))
                    {
                        // do not handle shifted case
                        return;
                    }

                    // The closer table event lies to the left. The window may start only at a
                    // clear dip between that event's peak and a second peak, so the trace is
                    // searched for peak, dip and peak. halfPw holds the pulse length in samples,
                    // so each search allows a quarter of it as slack.
                    if (closestOlmEvent.PhysicalEvent.CursorA < olmEvent.PhysicalEvent.CursorA
                        && Math.Abs(closestOlmEvent.PhysicalEvent.CursorA - cursorANextEvent)
                            < Math.Abs(olmEvent.PhysicalEvent.CursorA - cursorANextEvent)
                        )
                    {
                        int firstPeakIdx = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(closestOlmEvent.PhysicalEvent.CursorA));
                        int endPulse1Idx = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(Math.Min(closestOlmEvent.PhysicalEvent.CursorB, olmEvent.PhysicalEvent.CursorA)));
                        double[] samples = singlePulseTrace.Samples;

                        endPulse1Idx = Math.Min(samples.Length - 1, endPulse1Idx);
                        // TFS 36882: OLM PON Splitter validation: -30dB event is not detected (Trace 5)
                        int halfPw = (int)Math.Round(singlePulseTrace.Pulse / singlePulseTrace.SamplingPeriod);
                        if (firstPeakIdx >= endPulse1Idx + halfPw / 4)
                        {
                            // TFS 30795: losses in a very close dead zone are unreliable
                            return;
                        }
                        int peak1Idx = DspTools.MaxIndex(samples, firstPeakIdx, endPulse1Idx);

                        firstPeakIdx = peak1Idx;
                        endPulse1Idx = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(olmEvent.PhysicalEvent.CursorA));

                        endPulse1Idx = Math.Min(samples.Length - 1, endPulse1Idx);
                        // TFS 36882: OLM PON Splitter validation: -30dB event is not detected (Trace 5)
                        if (firstPeakIdx >= endPulse1Idx + halfPw / 4)
                        {
                            // TFS 30795: losses in a very close dead zone are unreliable
                            return;
                        }
                        int beginPulse2Idx = DspTools.MinIndex(samples, firstPeakIdx, endPulse1Idx);
                        int endRbs1Idx = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(endPosition));
                        endRbs1Idx = Math.Min(samples.Length - 1, endRbs1Idx);
                        // TFS 36882: OLM PON Splitter validation: -30dB event is not detected (Trace 5)
                        if (beginPulse2Idx >= endRbs1Idx + halfPw / 4)
                        {
                            // TFS 30795: losses in a very close dead zone are unreliable
                            return;
                        }

                        int peak2Idx = DspTools.MaxIndex(singlePulseTrace.Samples, beginPulse2Idx, endRbs1Idx);
                        // Requires the dip at least half of halfPw after the first peak, the
                        // second peak at least half of halfPw after the dip, and the taller peak
                        // at least 1 above the dip. Example: with halfPw 20, the dip must be 10
                        // samples past the first peak.
                        if (beginPulse2Idx < peak1Idx + halfPw / 2 ||
                            peak2Idx < beginPulse2Idx + halfPw / 2 ||
                            Math.Max(samples[peak2Idx], samples[peak1Idx]) < samples[beginPulse2Idx] + 1)
                        {
                            // ensure there is a reflection not less than 1.0 dB between these events and a bump to find the second peak
                            return;
                        }

                        // The window starts at the dip, so the earlier event's pulse is excluded.
                        newCursorA = Math.Max(newCursorA, singlePulseTrace.ConvertSampleIndexToPosition(beginPulse2Idx));
                    }
                }
            }

            // safety: ensure endPosition <= traceEndPosition
            endPosition = Math.Min(endPosition, traceEndPosition);
            // Seeds the peak search with the event's estimated curve level, which the RBS step
            // before this one has set.
            MultiPulseEventAttribute attribute = BuildPeakAttribute(singlePulseTrace, newCursorA, endPosition, eventAttribute.EstimatedCurveLevel);
            if (nextRbsIsTheNextEventWithShortPW && !Double.IsNaN(attribute.PeakPower))
            {
                // Zeroing the event's own SNR lets the low-SNR rule in
                // CheckReflectanceUpgradeConditions favour the new peak.
                eventAttribute.PeakSnr = 0.0;
            }
            UpgradeReflectanceAttributes(attribute, eventAttribute);
        }

        /// <summary>
        /// Picks the target closest to the source peak and copies the source peak data into it when
        /// position limits and the upgrade rules allow. It does nothing when the targets' own
        /// reflectance takes priority.
        /// </summary>
        private static void UpgradeReflectanceAttributes(OlmPhysicalEvent sourceEvent, OlmPhysicalEventCollection targetEvents)
        {
            if (CheckMergedReflectance(sourceEvent, targetEvents))
            {
                // reflectance priority to the "strange" event
                return;
            }

            MultiPulseEventAttribute sourceAttribute = sourceEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            double bestPosition = Double.MaxValue;
            MultiPulseEventAttribute bestMatchingAttribute = null;
            double candidatesMaxPulseWidth = 0.0;
            foreach (OlmPhysicalEvent targetEvent in targetEvents)
            {
                MultiPulseEventAttribute targetAttribute = targetEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                candidatesMaxPulseWidth = Math.Max(candidatesMaxPulseWidth, targetAttribute.PeakPulseWidth);
            }
            // A source peak less than 0.1 above its curve level, on a pulse over 1.5 times the
            // widest target, brings nothing.
            if (sourceAttribute.PeakPower < sourceAttribute.EstimatedCurveLevel + 0.1
                && sourceAttribute.PeakPulseWidth > candidatesMaxPulseWidth * 1.5)
            {
                return;
            }

            OlmPhysicalEvent BestMatchingTargetEvent = null;

            foreach (OlmPhysicalEvent targetEvent in targetEvents)
            {
                MultiPulseEventAttribute targetAttribute = targetEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                double position;
                // A source pulse over 5 times the widest target is matched by CursorA. Otherwise
                // the source peak is compared with the target peak, capped at the target CursorA
                // plus half its pulse.
                if (sourceAttribute.PeakPulseWidth > candidatesMaxPulseWidth * 5)
                {
                    position = Math.Abs(targetEvent.PhysicalEvent.CursorA - sourceEvent.PhysicalEvent.CursorA);
                }
                else
                {
                    double cursorB = Math.Min(targetAttribute.PeakPosition, targetEvent.PhysicalEvent.CursorA + (targetAttribute.PeakPulseWidth / 2));
                    position = Math.Abs(cursorB - sourceAttribute.PeakPosition);
                }
                if (position < bestPosition)
                {
                    bestPosition = position;
                    BestMatchingTargetEvent = targetEvent;
                }
            }

            bestMatchingAttribute = BestMatchingTargetEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            // Earliest acceptable source peak: the target start minus tolerance, plus the distance
            // of the Fresnel rise time. A left neighbour pushes it to at least that neighbour's
            // CursorA plus tolerance plus two source pulses.
            double mainCursorA = (BestMatchingTargetEvent.PhysicalEvent.CursorA - BestMatchingTargetEvent.PositionTolerance) + bestMatchingAttribute.DetectionTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(TraceLayerForAnalysis.GetFresnelRiseTime(bestMatchingAttribute.DetectionTrace.AcquisitionDatas[0]));
            int idx = targetEvents.IndexOf(BestMatchingTargetEvent);
            if (idx > 0)
            {
                OlmPhysicalEvent left = targetEvents[idx - 1];
                mainCursorA = Math.Max(mainCursorA, left.PhysicalEvent.CursorA + BestMatchingTargetEvent.PositionTolerance + (sourceAttribute.PeakPulseWidth * 2));
            }
            // Latest acceptable source peak: the target peak plus both tolerances and three source
            // pulses.
            double maximumPeakPosition = (bestMatchingAttribute.PeakPosition + BestMatchingTargetEvent.PositionTolerance + sourceEvent.PositionTolerance) + sourceAttribute.PeakPulseWidth * 3;

            // A source pulse over half the target pulse that peaks before the earliest limit
            // belongs to something earlier.
            if (sourceAttribute.PeakPulseWidth > bestMatchingAttribute.PeakPulseWidth / 2
                && sourceAttribute.PeakPosition < mainCursorA)
            {
                // No upgrade condition
                return;
            }

            if (sourceAttribute.PeakPosition > maximumPeakPosition)
            {
                // It is incorrect to map the pulse of this event to the start of the other event.
                return;
            }

            UpgradeReflectanceAttributes(sourceAttribute, bestMatchingAttribute);
        }

        /// <summary>
        /// The seven peak fields are copied together so reflectance always reads a consistent
        /// trace, pulse, saturation level and Fresnel correction.
        /// </summary>
        private static void UpgradeReflectanceAttributes(MultiPulseEventAttribute sourceAttribute, MultiPulseEventAttribute targetAttribute)
        {
            bool upgrade = CheckReflectanceUpgradeConditions(sourceAttribute, targetAttribute);
            if (upgrade)
            {
                targetAttribute.PeakSnr = sourceAttribute.PeakSnr;
                targetAttribute.PeakPulseWidth = sourceAttribute.PeakPulseWidth;
                targetAttribute.PeakPower = sourceAttribute.PeakPower;
                targetAttribute.PeakTrace = sourceAttribute.PeakTrace;
                targetAttribute.PeakPosition = sourceAttribute.PeakPosition;
                targetAttribute.PeakSaturationLevel = sourceAttribute.PeakSaturationLevel;
                targetAttribute.FresnelCorrection = sourceAttribute.FresnelCorrection;
            }
        }

        /// <summary>
        /// Return true if the reflectance of the target events must be kept instead of the one of the source event.
        /// </summary>
        /// <param name="sourceEvent">The sourceEvent.</param>
        /// <param name="targetEvents">The targetEvents.</param>
        private static bool CheckMergedReflectance(OlmPhysicalEvent sourceEvent, OlmPhysicalEventCollection targetEvents)
        {
            // Returns true when the source pulse is over 3 times the narrowest target pulse, the
            // targets hold more events than the source (each target counts its sub events, at
            // least 1), and more than one target or sub event is within 20 of its reference.
            // Example: -30, -45 and -60 give two within 20 of -30, so the result is true.
            MultiPulseEventAttribute sourceAttribute = sourceEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            double minPulseWidth = Double.MaxValue;
            double maxReflectance = double.MinValue;
            int countOfEvents = 0;
            foreach (OlmPhysicalEvent targetEvent in targetEvents)
            {
                maxReflectance = DspTools.Max(maxReflectance, targetEvent.PhysicalEvent.Reflectance);
                MultiPulseEventAttribute targetAttribute = targetEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                minPulseWidth = DspTools.Min(minPulseWidth, targetAttribute.PeakPulseWidth);
                countOfEvents += Math.Max(1, targetEvent.PhysicalEvent.SubEvents.Count); //add a min of 1 with old and new trace
            }

            if (sourceAttribute.PeakPulseWidth <= 3 * minPulseWidth)
            {
                return false;
            }

            if (countOfEvents <= Math.Max(1, sourceEvent.PhysicalEvent.SubEvents.Count))
            {
                return false;
            }

            int countOfMaxReflectances = 0;
            foreach (OlmPhysicalEvent targetEvent in targetEvents)
            {
                if (targetEvent.PhysicalEvent.SubEvents.Count == 0)
                {
                    // A target without sub events is compared with the highest target reflectance;
                    // sub events are compared with their own parent's reflectance.
                    if (targetEvent.PhysicalEvent.Reflectance > maxReflectance - 20)
                    {
                        countOfMaxReflectances++;
                    }
                }
                else
                    foreach (SubEvent subEvent in targetEvent.PhysicalEvent.SubEvents)
                    {
                        if (subEvent.Reflectance > targetEvent.PhysicalEvent.Reflectance - 20)
                        {
                            countOfMaxReflectances++;
                        }
                    }
            }
            // when only one point has very high reflectance, do not merge reflectance
            // to force placement of single pulse measurements on MP peaks.
            if (countOfMaxReflectances == 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ordered rules deciding whether source peak data replace the target's. The first rule
        /// that returns decides.
        /// </summary>
        private static bool CheckReflectanceUpgradeConditions(MultiPulseEventAttribute sourceAttribute, MultiPulseEventAttribute targetAttribute)
        {
            if (Double.IsNaN(sourceAttribute.PeakPower))
            {
                // source attribute do not bring any information
                return false;
            }

            // A much wider source can replace a target flagged insignificant (SNR 0) whose power
            // is over 6 above noise and below saturation, provided the source SNR exceeds 6. A NaN
            // target power is replaced by the curve level minus 1.5 for this test.
            if (sourceAttribute.PeakPulseWidth > targetAttribute.PeakPulseWidth * 1.5)
            {
                double targetPower = targetAttribute.PeakPower;
                if (double.IsNaN(targetPower))
                {
                    targetPower = targetAttribute.EstimatedCurveLevel - 1.5;
                }
                if (targetPower > targetAttribute.PeakTrace.RmsNoise + 6.0
                    && targetPower < targetAttribute.PeakSaturationLevel
                    && sourceAttribute.PeakSnr > 6.0
                    && targetAttribute.PeakSnr == 0.0)
                {
                    // targetAttribute.PeakSnr == 0.0 can report under poor microbend conditions
                    return true;
                }
            }

            if (double.IsNaN(targetAttribute.PeakPower))
            {
                // target attribute do not bring any information
                return true;
            }

            // Under saturation, the source replaces only a saturated target, and only if the
            // source is unsaturated or higher.
            if (targetAttribute.PeakPower > targetAttribute.PeakSaturationLevel
                || sourceAttribute.PeakPower > sourceAttribute.PeakSaturationLevel)
            {
                return (targetAttribute.PeakPower > targetAttribute.PeakSaturationLevel
                    && (sourceAttribute.PeakPower <= sourceAttribute.PeakSaturationLevel
                        || sourceAttribute.PeakPower > targetAttribute.PeakPower));
            }

            // Scales the source level to the target pulse. Example: source 30 on pulse 10 against
            // target 40 on pulse 100 projects to 20; 2·(20 - 40)/60 ≈ -0.67 < -0.5, so the
            // narrower source wins.
            double projectedLevel = sourceAttribute.PeakPower + 10 * Math.Log10(sourceAttribute.PeakPulseWidth / targetAttribute.PeakPulseWidth);
            if (sourceAttribute.PeakPulseWidth < targetAttribute.PeakPulseWidth &&
                (2.0 * (projectedLevel - targetAttribute.PeakPower) / (projectedLevel + targetAttribute.PeakPower) < -0.5))
            {
                // Note that the level of source must be extrapolated to take dirac amplitude into account
                return (sourceAttribute.PeakPulseWidth < targetAttribute.PeakPulseWidth);
            }

            double sourcePulseWidth = Math.Max(sourceAttribute.PeakPulseWidth, targetAttribute.PeakPulseWidth);
            double targetPulseWidth = Math.Min(sourceAttribute.PeakPulseWidth, targetAttribute.PeakPulseWidth);
            // REQ 2.11.10.12.1
            if (sourcePulseWidth >= 100 && sourcePulseWidth / targetPulseWidth > 5.0
                && targetAttribute.PeakSnr > 4.0 && sourceAttribute.PeakSnr > 4.0)
            {
                return (sourceAttribute.PeakPulseWidth < targetAttribute.PeakPulseWidth);
            }

            // True when either SNR is under 4, or either is under 8 with a gap over 2. Example: 7
            // and 10 qualify.
            bool onePeakHasSnrL4 = (sourceAttribute.PeakSnr < 4.0 || targetAttribute.PeakSnr < 4.0)
                                    || ((sourceAttribute.PeakSnr < 8.0 || targetAttribute.PeakSnr < 8.0)
                                        && Math.Abs(sourceAttribute.PeakSnr -  targetAttribute.PeakSnr) > 2.0);

            /*
             * Recomended 3.2.b.2/3.2.c.2.b
             */
            bool valuesAffectedByFresnel = Math.Abs(sourceAttribute.FresnelCorrection) > 0.5
                                        || Math.Abs(targetAttribute.FresnelCorrection) > 0.5;

            // Ties under the low-SNR rule go to the source.
            if (onePeakHasSnrL4)
            {
                return sourceAttribute.PeakSnr >= targetAttribute.PeakSnr;
            }
            //Fixes 'RX PON Splitter (1+7 dB) 1550 nm.dgyrx5a.sor' where we get 6.9 loss instead of 7dB
            else if (valuesAffectedByFresnel)
            {
                // A source with a small correction always wins; otherwise it wins when the
                // target's correction is at least as large.
                return Math.Abs(sourceAttribute.FresnelCorrection) <= 0.5 ? true
                    : Math.Abs(targetAttribute.FresnelCorrection) >= Math.Abs(sourceAttribute.FresnelCorrection);
            }
            else if (sourceAttribute.PeakPulseWidth == targetAttribute.PeakPulseWidth)
            {
                return sourceAttribute.PeakSnr >= targetAttribute.PeakSnr;
            }
            else
            {
                return (sourceAttribute.PeakPulseWidth < targetAttribute.PeakPulseWidth);
            }
        }

        internal static void UpdateEventAttribute(OlmPhysicalEvent olmEvent, SinglePulseTraceCollection singlePulseTraces, OlmPhysicalEventCollection olmEvents, OlmMeasurement olmMeasurement)
        {
            UpdateEventAttribute(olmEvent, singlePulseTraces, olmEvents, olmMeasurement, null);
        }

        /// <summary>
        /// For each trace: convert the samples, rebuild the RBS, then the peak, and for the last
        /// event the RBS after it. RBS runs first because the peak step reads the estimated curve
        /// level that it sets.
        /// </summary>
        internal static void UpdateEventAttribute(OlmPhysicalEvent olmEvent, SinglePulseTraceCollection singlePulseTraces, OlmPhysicalEventCollection olmEvents, OlmMeasurement olmMeasurement, MultiPulseNormalizationDataCollection normalizationDatas)
        {
            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                CheckSinglePulseTraceSamples(singlePulseTrace);
                UpgradeRbsAttribute(olmEvent, singlePulseTrace, olmEvents, olmMeasurement, normalizationDatas); // Rbs attributes of the i_th event crossvalidation of the event i_th and i_th+1
                UpgradeReflectanceAttributes(olmEvent, singlePulseTrace, olmEvents); // reflectance, shift and loss crossvalidation 
                if (olmEvents.IndexOf(olmEvent) == olmEvents.Count - 1)
                {
                    // EndRbs
                    UpgradeNextRbsLevel(olmEvent, singlePulseTrace, olmEvents);
                }
            }
        }

        /// <summary>
        /// One normalization collection gathers RBS data from every event before
        /// ApplyRenormalization runs once. Missing next fits are patched only after that.
        /// </summary>
        internal static void UpdateEventAttribute(OlmPhysicalEventCollection olmEvents, SinglePulseTraceCollection singlePulseTraces, OlmMeasurement olmMeasurement)
        {
            MultiPulseNormalizationDataCollection normalizationDatas = new MultiPulseNormalizationDataCollection();
            foreach (OlmPhysicalEvent olmEvent in olmEvents)
            {
                UpdateEventAttribute(olmEvent, singlePulseTraces, olmEvents, olmMeasurement, normalizationDatas);
            }

            normalizationDatas.ApplyRenormalization();
            PatchNextRbsAttribute(olmEvents);
        }

        /// <summary>
        /// Fills a missing next RBS, or one without a fit, with a clone of the following event's
        /// previous RBS, so the two events no longer share one object.
        /// </summary>
        private static void PatchNextRbsAttribute(OlmPhysicalEventCollection olmEvents)
        {
            for (int i = 0; i < olmEvents.Count - 1; i++)
            {
                OlmPhysicalEvent olmEvent1 = olmEvents[i];
                MultiPulseEventAttribute firstEventAttribute
                    = olmEvent1.PhysicalEvent.Tag as MultiPulseEventAttribute;
                OlmPhysicalEvent olmEvent2 = olmEvents[i + 1];
                MultiPulseEventAttribute secondEventAttribute
                    = olmEvent2.PhysicalEvent.Tag as MultiPulseEventAttribute;

                if (firstEventAttribute != null && secondEventAttribute != null)
                {
                    if (firstEventAttribute.NextRbs == null || firstEventAttribute.NextRbs.Lsa == null)
                    {
                        // Update full NextRbs, even though only the Lsa is important
                        firstEventAttribute.NextRbs = (RbsAttribute)secondEventAttribute.PreviousRbs.Clone();
                    }
                }
            }
        }

        /// <summary>
        /// Converts the first acquisition data to samples only when they are missing, bracketing
        /// the work with performance counters.
        /// </summary>
        public static void CheckSinglePulseTraceSamples(SinglePulseTrace singlePulseTrace)
        {
            if (singlePulseTrace == null)
            {
                return;
            }
            if (singlePulseTrace.Samples == null
                && singlePulseTrace.AcquisitionDatas != null && singlePulseTrace.AcquisitionDatas.Count > 0)
            {
                OlmPerformanceCounterCategory.Current.OlmAnalysisBridgeBegin();

                OtdrAnalysisBridge.ConvertAcquisitionData(singlePulseTrace, singlePulseTrace.AcquisitionDatas[0]);

                OlmPerformanceCounterCategory.Current.OlmAnalysisBridgeEnd();
            }
        }

        /// <summary>
        /// Builds the RBS after the last event up to the trace end, unless it already comes from
        /// this trace.
        /// </summary>
        internal static void UpgradeNextRbsLevel(OlmPhysicalEvent olmEvent, SinglePulseTrace singlePulseTrace, OlmPhysicalEventCollection olmEvents)
        {
            MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (eventAttribute != null && eventAttribute.NextRbs.Trace == singlePulseTrace)
            {
                return;
            }

            RbsAttribute nextRbs = BuildRbs(olmEvent, null, singlePulseTrace);
            if (nextRbs != null)
            {
                UpgradeNextRbsLsa(nextRbs, olmEvent, olmEvents);
            }
        }

        /// <summary>
        /// Replaces the next RBS when the target has none, or when ChooseBestRbsQuality, projecting
        /// at CursorA and CursorB, picks the source. An undecided result keeps the target.
        /// </summary>
        private static void UpgradeNextRbsLsa(RbsAttribute sourceRbs, OlmPhysicalEvent targetEvent, OlmPhysicalEventCollection olmEvents)
        {
            if (sourceRbs == null || sourceRbs.Lsa == null || double.IsNaN(sourceRbs.Lsa.Slope))
            {
                // No RBS to propagate
                return;
            }

            MultiPulseEventAttribute eventAttribute = targetEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            if (eventAttribute == null)
            {
                eventAttribute = new MultiPulseEventAttribute();
            }

            RbsAttribute targetRbsAttribute = eventAttribute.NextRbs;
            if (targetRbsAttribute == null || targetRbsAttribute.Lsa == null)
            {
                eventAttribute.NextRbs = sourceRbs;
            }
            else
            {
                double cursorB = targetEvent.PhysicalEvent.CursorB;
                double cursorA = targetEvent.PhysicalEvent.CursorA;

                RbsAttribute bestRbs = ChooseBestRbsQuality(sourceRbs, eventAttribute.NextRbs, cursorA, cursorB, null, null);
                if (bestRbs == sourceRbs)
                {
                    eventAttribute.NextRbs = bestRbs;
                }
            }
        }

        /// <summary>
        /// Relative position error between an event and its match on the detection trace, taken
        /// from the last event that has one and clamped to ±0.0025. Example: 1002/1000 - 1 = 0.002;
        /// 1005/1000 gives 0.005, clamped to 0.0025.
        /// </summary>
        private static double GetIorMatchingRatio(OlmPhysicalEventCollection olmEvents)
        {
            for (int eventIndex = olmEvents.Count - 1; eventIndex >= 0; eventIndex--)
            {
                OlmPhysicalEvent olmEvent = olmEvents[eventIndex];
                MultiPulseEventAttribute attribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (attribute != null && attribute.DetectionTrace != null)
                {
                    PhysicalEvent matchedEvent = MultiPulseEventMatching.FindMatchingEvent(olmEvent, attribute.DetectionTrace);
                    if (matchedEvent != null && olmEvent.PhysicalEvent.CursorA > 1.0)
                    {
                        // Keep this ratio within +/- 0.25%
                        return Math.Max(-0.0025, Math.Min(0.0025, matchedEvent.CursorA / olmEvent.PhysicalEvent.CursorA - 1));
                    }
                }
            }

            return 0.0;
        }

        /// <summary>
        /// Builds a previous RBS for the event from one trace and offers it, together with a single
        /// pulse next RBS, to the event's attribute.
        /// </summary>
        private static void UpgradeRbsAttribute(OlmPhysicalEvent olmEvent, SinglePulseTrace singlePulseTrace, OlmPhysicalEventCollection olmEvents, OlmMeasurement olmMeasurement, MultiPulseNormalizationDataCollection normalizationDatas)
        {
            int olmEventIndex = olmEvents.IndexOf(olmEvent);
            int eventIndex = olmEventIndex - 1;

            bool highLossPonCase = false;
            double diff = 0.0;
            if (!double.IsNaN(olmEvent.PhysicalEvent.CurveLevel))
            {
                // Walks back through earlier events within 25 pulse widths. The level step grows
                // whenever an estimated level exceeds this curve level by more than half the
                // current step, and a step over 8 ends the search. Example: earlier levels 25 then
                // 30 against 20 give steps 5, then 10.
                for (; eventIndex >= 0 && !highLossPonCase; eventIndex--)
                {
                    OlmPhysicalEvent olmEvent1 = olmEvents[eventIndex];
                    if (olmEvent1.PhysicalEvent.CursorA < olmEvent.PhysicalEvent.CursorA - singlePulseTrace.PulseWidth * 25)
                    {
                        // Too far
                        break;
                    }
                    MultiPulseEventAttribute attribute = olmEvent1.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (attribute != null && attribute.EstimatedCurveLevel != Double.NaN)
                    {
                        double tmp = attribute.EstimatedCurveLevel - olmEvent.PhysicalEvent.CurveLevel;
                        if (tmp > diff * 0.5)
                        {
                            diff = tmp;
                            highLossPonCase = diff > 8; // Bug #14440
                        }
                    }
                }
            }
            bool isMpoOrPonSplitetMeasurement = false;

            if (olmMeasurement != null)
            {
                // The splitter flag is set only when the measurement type matches the fixed name
                // exactly.
                isMpoOrPonSplitetMeasurement = string.Compare(olmMeasurement.MeasurementType, "PON Unbalanced Splitter") == 0;
            }

            MultiPulseEventAttribute currentEventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            // Nothing to do when the previous fit already comes from this trace, unless this is
            // the high-loss case.
            if (currentEventAttribute != null
                && currentEventAttribute.PreviousRbs.Trace == singlePulseTrace
                && currentEventAttribute.PreviousRbs.Lsa != null
                && !highLossPonCase)
            {
                // No upgrade required
                return;
            }

            OlmPhysicalEvent previousOlmEvent = null;
            if (olmEventIndex > 0)
            {
                previousOlmEvent = olmEvents[olmEventIndex - 1];
            }

            double ior = GetIorMatchingRatio(olmEvents);
            RbsAttribute currentRbs = BuildRbs(previousOlmEvent, olmEvent, singlePulseTrace, ior, highLossPonCase || isMpoOrPonSplitetMeasurement);
            if (currentRbs != null)
            {
                MultiPulseEventAttribute eventAttribute = new MultiPulseEventAttribute();
                eventAttribute.PreviousRbs = currentRbs;

                double positionTolerance = EventAnalysis.ComputeEventPositionTolerance(singlePulseTrace);

                PhysicalEvent matchingEventWithPositionTolerance = null;
                // Picks the first trace event that starts after CursorA minus both tolerances, or
                // the last one if none does.
                for (int i = 0; i < singlePulseTrace.PhysicalEvents.Count; i++)
                {
                    matchingEventWithPositionTolerance = singlePulseTrace.PhysicalEvents[i];
                    if (singlePulseTrace.PhysicalEvents[i].CursorA > olmEvent.PhysicalEvent.CursorA - (olmEvent.PositionTolerance + positionTolerance))
                    {
                        break;
                    }
                }
                // matching events in order from begin to end
                if (matchingEventWithPositionTolerance != null)
                {
                    int matchingEventWithPositionToleranceIndex = singlePulseTrace.PhysicalEvents.IndexOf(matchingEventWithPositionTolerance);
                    // Advances to the first trace event that starts after CursorB plus both
                    // tolerances, stopping at the last event.
                    while (matchingEventWithPositionToleranceIndex < singlePulseTrace.PhysicalEvents.Count - 1
                        && singlePulseTrace.PhysicalEvents[matchingEventWithPositionToleranceIndex].CursorA - positionTolerance
                        < olmEvent.PhysicalEvent.CursorB + olmEvent.PositionTolerance)
                    {
                        matchingEventWithPositionToleranceIndex++;
                    }
                    PhysicalEvent nextTracePhysicalEvent = singlePulseTrace.PhysicalEvents[matchingEventWithPositionToleranceIndex];

                    double startPosition = 0.0;
                    double endPosition = 0.0;

                    // When that event lies after this one, the single pulse next RBS spans the gap
                    // before it.
                    if (nextTracePhysicalEvent.CursorA - positionTolerance >= olmEvent.PhysicalEvent.CursorB + olmEvent.PositionTolerance)
                    {
                        startPosition = Math.Max(olmEvent.PhysicalEvent.CursorB, nextTracePhysicalEvent.SubCursorA);
                        endPosition = nextTracePhysicalEvent.CursorA;

                        if (startPosition <= endPosition)
                        {
                            eventAttribute.NextRbsSinglePulse = BuildRbs(startPosition, endPosition, singlePulseTrace, false, nextTracePhysicalEvent, false, false);
                        }
                    }
                    else if (matchingEventWithPositionTolerance.CursorB > olmEvent.PhysicalEvent.CursorA)
                    {
                        startPosition = Math.Max(startPosition, matchingEventWithPositionTolerance.CursorB);
                        endPosition = matchingEventWithPositionTolerance.SubCursorB;
                        if (startPosition <= endPosition)
                        {
                            eventAttribute.NextRbsSinglePulse = BuildRbs(startPosition, endPosition, singlePulseTrace, false, nextTracePhysicalEvent, false, false);
                        }
                    }
                }

                // A first attribute is adopted as is. An existing one keeps its own data and
                // competes only for its previous fit.
                if (currentEventAttribute == null)
                {
                    olmEvent.PhysicalEvent.Tag = eventAttribute;
                }
                else
                {
                    UpgradePreviousRbsLsa(eventAttribute, olmEvent, olmEvents);
                }

                // The RBS objects are handed to the normalization collection, which renormalizes
                // them later.
                if (normalizationDatas != null)
                {
                    if (currentEventAttribute != null)
                    {
                        normalizationDatas.AddUnique(currentEventAttribute.PreviousRbs);
                    }
                    normalizationDatas.AddUnique(eventAttribute.NextRbsSinglePulse);
                    normalizationDatas.AddUnique(eventAttribute.PreviousRbs);
                    normalizationDatas.AddUnique(eventAttribute.NextRbsSinglePulse);
                }
            }
        }

        /// <summary>
        /// Grows a zone left and right from the lowest sample while the samples stay under the
        /// minimum level projected along the fiber attenuation plus 6 times noise. The zone is
        /// valid when it is longer than half a pulse. Both references are updated even when
        /// validation fails.
        /// </summary>
        private static bool IdentifyValidRBSZoneInsideEvent(SinglePulseTrace singlePulseTrace, ref double startPosition, ref double endPosition)
        {
            bool validationPassed = false;

            int startSampleIndexOfRbsDataInsideEvent = Math.Max(0, singlePulseTrace.ConvertPositionToSampleIndex(startPosition));
            int endSampleIndexOfRbsDataInsideEvent = Math.Min(singlePulseTrace.ConvertPositionToSampleIndex(endPosition), singlePulseTrace.Samples.Length - 1);
            int minSampleInRangeIndex = DspTools.MinIndex(singlePulseTrace.Samples, startSampleIndexOfRbsDataInsideEvent, endSampleIndexOfRbsDataInsideEvent);
            double minimalPowerLevel = singlePulseTrace.Samples[minSampleInRangeIndex];
            double minimalPowerLevelPosition = singlePulseTrace.ConvertSampleIndexToPosition(minSampleInRangeIndex);

            for (int sampleDataInsideEventIndex = minSampleInRangeIndex; sampleDataInsideEventIndex >= startSampleIndexOfRbsDataInsideEvent; sampleDataInsideEventIndex--)
            {
                double sampleDataInsideEvent = singlePulseTrace.ConvertSampleIndexToPosition(sampleDataInsideEventIndex);
                double computationOfRbsLevelInsideTrace = 5 * Math.Log10(Math.Pow(10.0, (minimalPowerLevel + singlePulseTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation * (minimalPowerLevelPosition - sampleDataInsideEvent)) / 5.0) + 6.0 * Math.Pow(10, singlePulseTrace.RmsNoise / 5.0));
                if (singlePulseTrace.Samples[sampleDataInsideEventIndex] > computationOfRbsLevelInsideTrace)
                {
                    break;
                }
                startPosition = sampleDataInsideEvent;
            }

            for (int sampleDataInsideEventIndex = minSampleInRangeIndex; sampleDataInsideEventIndex <= endSampleIndexOfRbsDataInsideEvent; sampleDataInsideEventIndex++)
            {
                double sampleDataInsideEvent = singlePulseTrace.ConvertSampleIndexToPosition(sampleDataInsideEventIndex);
                double computationOfRbsLevelInsideTrace = 5 * Math.Log10(Math.Pow(10.0, (minimalPowerLevel + singlePulseTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation * (minimalPowerLevelPosition - sampleDataInsideEvent)) / 5.0) + 6.0 * Math.Pow(10, singlePulseTrace.RmsNoise / 5.0));
                if (singlePulseTrace.Samples[sampleDataInsideEventIndex] > computationOfRbsLevelInsideTrace)
                {
                    break;
                }
                endPosition = sampleDataInsideEvent;
            }

            if (endPosition - startPosition > singlePulseTrace.PulseWidth / 2.0)
            {
                validationPassed = true;
            }

            return validationPassed;
        }

        /// <summary>
        /// Default form with no position correction and no high-loss handling.
        /// </summary>
        private static RbsAttribute BuildRbs(OlmPhysicalEvent previousEvent, OlmPhysicalEvent nextEvent, SinglePulseTrace singlePulseTrace)
        {
            return BuildRbs(previousEvent, nextEvent, singlePulseTrace, 0.0, false);
        }

        /// <summary>
        /// Rebuilds one RBS for inspection. It finds the pair of events that the RBS sits between,
        /// rebuilds it from the given trace, and wraps it in a new event. It gives null when the
        /// wavelengths differ by more than 1E-9 or the RBS is not found.
        /// </summary>
        public static PhysicalEvent Debug_BuildRbs(OlmMeasurement olmMeasurement, object refObject, SinglePulseTrace singlePulseTrace)
        {
            RbsAttribute rbsAttribute = refObject as RbsAttribute;
            if(rbsAttribute == null
                || Math.Abs(singlePulseTrace.Wavelength - rbsAttribute.Trace.Wavelength) > 1E-9)
            {
                // The trace wavelength and the rbs attribute wavelength are not consistent
                return null;
            }
            OlmPhysicalEventCollection olmEvents = LinkElementCollectionTools.ExtractOlmEventCollection(
                olmMeasurement.LinkElements, rbsAttribute.Trace.Wavelength);
            OlmPhysicalEvent firstOlmEvent = null;
            OlmPhysicalEvent secondOlmEvent = null;
            foreach(OlmPhysicalEvent olmEvent in olmEvents)
            {
                MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                // The RBS is found as this event's previous RBS, or as the prior event's next RBS;
                // firstOlmEvent always holds the event before the one being tested.
                if(eventAttribute != null && eventAttribute.PreviousRbs == rbsAttribute)
                {
                    secondOlmEvent = olmEvent;
                    break;
                }
                else if(firstOlmEvent != null)
                {
                    eventAttribute = firstOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if(eventAttribute != null && eventAttribute.NextRbs == rbsAttribute)
                    {
                        secondOlmEvent = olmEvent;
                        break;
                    }
                }
                firstOlmEvent = olmEvent;
            }
            if(secondOlmEvent == null)
            {
                return null;
            }
            double ior = GetIorMatchingRatio(olmEvents);
            RbsAttribute rbs = BuildRbs(firstOlmEvent, secondOlmEvent, singlePulseTrace, ior, false);
            MultiPulseEventAttribute debugEventAttribute = new MultiPulseEventAttribute();
            debugEventAttribute.PreviousRbs = rbs;
            PhysicalEvent debugPhysicalEvent = new PhysicalEvent();
            debugPhysicalEvent.Tag = debugEventAttribute;
            return debugPhysicalEvent;
        }

        /// <summary>
        /// Linear model of RBS
        /// </summary>
        private static RbsAttribute BuildRbs(OlmPhysicalEvent previousEvent, OlmPhysicalEvent nextEvent, SinglePulseTrace singlePulseTrace, double iorCorrectionRatio, bool highLossPonCase)
        {
            double tracePosition = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.RangeStart);
            double traceEndPosition = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.RangeEnd);
            double distanceInSample = EventAnalysis.ComputeEventPositionTolerance(singlePulseTrace);

            /* 
             * There exists some situations where we are creating the RBS and using it to analyze events shifted.
             * when we have doubles events where past event has the CursorB < nextEvent->Cursor = CurrEvent.Cursor
             * in this case we are creating RBS bigger than we want and making the LSA cross the second event.
             * other situation is when we have a really close event and they dont fit the limits.
             * TFS36182, NTCsB05327107, NTCs02530412
             */
            double travelInSample = tracePosition;
            double endPosition = traceEndPosition;
            double distance = distanceInSample;

            //02_Core_Analysis/02_Bugfixes/PW_214_Bug30366
            //|--next event--||---------------curr event----------------|
            //            |--||----this block being used to compute RBS---|
            //            |-||----gap created between events.
            if (nextEvent != null)
            {
                travelInSample = nextEvent.PhysicalEvent.SubCursorA;//this index is where current event ends and from here we are creating RBS for the next 
                endPosition = nextEvent.PhysicalEvent.CursorA;//if gap - that position is used to possibly expand the block.
                distance = nextEvent.PositionTolerance;
            }
            else if (previousEvent != null)
            {
                travelInSample = previousEvent.PhysicalEvent.CursorB;
                distance = previousEvent.PositionTolerance;
            }

            //this out of position.
            if (tracePosition > endPosition || traceEndPosition < travelInSample)
            {
                // The trace starts after the window ends or ends before it starts.
                return null;
            }

            RbsAttribute previousComputedRbs = null;//Check previous rbs to be used as base
            if (nextEvent != null)
            {
                MultiPulseEventAttribute attribute = nextEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (attribute != null)
                {
                    previousComputedRbs = attribute.PreviousRbs;
                }
            }
            if (previousComputedRbs == null && previousEvent != null)
            {
                MultiPulseEventAttribute attribute = previousEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (attribute != null)
                {
                    previousComputedRbs = attribute.NextRbs;
                }
            }
            if (previousComputedRbs != null
                 && previousComputedRbs.Trace == singlePulseTrace
                 && previousComputedRbs.Lsa != null
                 && !highLossPonCase
                 )
            {
                return null;
            }// NtTfs03947


            double startPosition = travelInSample;
            double fixedEndPosition = endPosition;
            // When the trace ends first, the window ends at the trace end and no tolerance is kept
            // back.
            if (traceEndPosition < fixedEndPosition)
            {
                fixedEndPosition = traceEndPosition;
                distance = 0.0;
            }

            if (previousEvent != null &&
                previousEvent.PhysicalEvent.CursorA > 0)//NtTfs03947
            {
                // The window starts past the previous event by a blind zone of 1.5 pulses. For
                // splices it is 1 pulse, or 0.5 + min(3, loss)/3 pulses when the loss is known:
                // loss 0 gives 0.5, loss 1.5 gives 1.0, loss 3 or more gives 1.5.
                double blindZoneScaleByPulseWidth = 1.5;

                if (previousEvent.PhysicalEvent.Type == EventType.NegativeSplice ||
                    previousEvent.PhysicalEvent.Type == EventType.Splice)
                {
                    blindZoneScaleByPulseWidth = 1;
                    double previousEventLoss = previousEvent.PhysicalEvent.Loss;
                    if (double.IsNaN(previousEventLoss) && nextEvent != null)
                    {
                        // A missing loss is taken from the curve level step, floored at 0.
                        previousEventLoss = Math.Max(0, previousEvent.PhysicalEvent.CurveLevel - nextEvent.PhysicalEvent.CurveLevel);
                    }
                    if (!double.IsNaN(previousEventLoss))
                    {
                        blindZoneScaleByPulseWidth = 0.5 + Math.Min(3, previousEventLoss) / 3.0;
                    }
                }

                startPosition = Math.Max(startPosition, previousEvent.PhysicalEvent.CursorA + singlePulseTrace.PulseWidth * blindZoneScaleByPulseWidth);
            }

            // Position correction in distance units. Example: end 10000 and ratio 0.002 give 20,
            // which shifts the limit below.
            double potentialFixedEndPosition = endPosition * iorCorrectionRatio;

            if (singlePulseTrace.AcquisitionDatas[0].SummedSamples != null)
            {
                for (int i = 0; i < singlePulseTrace.PhysicalEvents.Count; i++)
                {
                    // The first trace event beyond the corrected end, minus both tolerances, ends
                    // the window. Every earlier non-removed trace event pushes the start past its
                    // CursorB.
                    if (singlePulseTrace.PhysicalEvents[i].CursorA > endPosition + potentialFixedEndPosition - (distance + distanceInSample))
                    {
                        // The current event starts while the current trace remains active - RBS must end earlier.
                        fixedEndPosition = Math.Min(fixedEndPosition, singlePulseTrace.PhysicalEvents[i].CursorA);//NtCs02530412_05
                        break;
                    }
                    MultiPulseEventAttribute atb = singlePulseTrace.PhysicalEvents[i].Tag as MultiPulseEventAttribute;
                    if (atb == null || !atb.Removed)
                    {
                        // Start position of properties must not be within the area when this trace is active.
                        startPosition = Math.Max(startPosition, singlePulseTrace.PhysicalEvents[i].CursorB);
                    }
                }
            }

            // Make sure starting point is within the trace
            startPosition = Math.Max(tracePosition, startPosition);
            // Look ahead if a bad acquisition chop is used to refine the start position
            startPosition = Math.Max(startPosition, MultiPulseAnalysis.FindPositionOutOfSaturation(singlePulseTrace, startPosition, traceEndPosition));

            // The window must be longer than half the tolerance and a quarter pulse.
            if (startPosition < fixedEndPosition - distance / 2.0
                && fixedEndPosition - startPosition > singlePulseTrace.PulseWidth / 4)
            {
                int startIndex = singlePulseTrace.ConvertPositionToSampleIndex(startPosition);
                int endIndex = singlePulseTrace.ConvertPositionToSampleIndex(fixedEndPosition);
                endIndex = Math.Min(singlePulseTrace.Samples.Length - 1, endIndex);

                // Pulses over 9E-6 use the unfiltered noise instead of the trace noise.
                double noise = singlePulseTrace.RmsNoise;
                // Here we try to identify ADC DC offset recovery in negative pulse case ( X_5.3.3.0 -- 3 ) - bug #17005
                if (singlePulseTrace.Pulse > 9E-6
                    && singlePulseTrace.AcquisitionDatas[0].SummedSamples != null)
                {
                    noise = singlePulseTrace.AcquisitionDatas[0].UnfilteredRmsNoise;
                }

                // When the window starts above noise + 2.38 and ends below it, the end moves to
                // the first sample at or below the noise, so the fit stays on signal.
                if (singlePulseTrace.Samples[startIndex] > noise + 2.38
                    && singlePulseTrace.Samples[endIndex] < noise + 2.38)
                {
                    int firstSyncIndex = startIndex + 1;
                    for (; firstSyncIndex < endIndex && singlePulseTrace.Samples[firstSyncIndex] > noise; firstSyncIndex++) ;
                    fixedEndPosition = singlePulseTrace.ConvertSampleIndexToPosition(firstSyncIndex);
                }

                PhysicalEvent nextPhysicalEvent = null;
                if (nextEvent != null)
                {
                    nextPhysicalEvent = nextEvent.PhysicalEvent;
                }
                RbsAttribute validableRbsAttribute = BuildRbs(startPosition, fixedEndPosition, singlePulseTrace, false, nextPhysicalEvent, false, highLossPonCase);
                // Only fits with a slope are returned; otherwise the method falls through to null.
                if (validableRbsAttribute.Lsa != null && !double.IsNaN(validableRbsAttribute.Lsa.Slope))
                {
                    return validableRbsAttribute;
                }
            }
            else if (fixedEndPosition == traceEndPosition && startPosition < traceEndPosition && singlePulseTrace.AcquisitionDatas[0].SummedSamples != null)
            {
                AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];

                // See IDF30628 TFS29872 RBS Not completely in Noise
                // Workaround : here we keep last sample
                int deltaIdx = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acqData);
                int index1 = Math.Max(0, (singlePulseTrace.Samples.Length - 6)) + deltaIdx;
                int index2 = Math.Min(acqData.SummedSamples.Length - 1, (singlePulseTrace.Samples.Length - 1) + deltaIdx);
                double mean = DspTools.Mean(acqData.SummedSamples, index1, index2 + 1);
                if (mean < 5 * acqData.UnfilteredRawDataRmsNoise) // keep the interpolation patch out
                {
                    RbsAttribute validableRbsAttribute = new RbsAttribute();
                    validableRbsAttribute.Trace = singlePulseTrace;
                    validableRbsAttribute.NoiseLevel = singlePulseTrace.RmsNoise;
                    validableRbsAttribute.PulseWidth = singlePulseTrace.PulseWidth;
                    validableRbsAttribute.SaturationLevel = singlePulseTrace.SaturationLevel;

                    //we have to force a fit for the last one.
                    validableRbsAttribute.Lsa = new RbsLsa();
                    validableRbsAttribute.Lsa.ForceMeanFit(startPosition, fixedEndPosition, singlePulseTrace);
                    return validableRbsAttribute;
                }
            }
            return null;
        }

        /// <summary>
        /// Derives the two flags from the measurement. The MPO flag is passed as shortLink, which
        /// turns off the snap back to the ADC patch start.
        /// </summary>
        internal RbsAttribute BuildRbs(double startPosition, double endPosition, SinglePulseTrace singlePulseTrace, PhysicalEvent nextEvent)
        {
            bool mpoMeasurement = false;
            bool isMpoOrPonSplitetMeasurement = false;
            if (olmMeasurement != null)
            {
                mpoMeasurement = olmMeasurement.IsMPO;
                isMpoOrPonSplitetMeasurement = string.Compare(this.OlmMeasurement.MeasurementType, "PON Unbalanced Splitter") == 0;
            }

            bool forceMean = false;
            RbsAttribute rbsAttribute = BuildRbs(startPosition, endPosition, singlePulseTrace, forceMean, nextEvent, mpoMeasurement, isMpoOrPonSplitetMeasurement);
            return rbsAttribute;
        }

        /// <summary>
        /// Creates the RBS AND LSA.
        /// </summary>
        /// <param name="startPosition">The start position.</param>
        /// <param name="endPosition">The end position.</param>
        /// <param name="singlePulseTrace">The single pulse trace.</param>
        /// <param name="forceMean">if set to <c>true</c> [force mean].</param>
        internal static RbsAttribute BuildRbs(double startPosition, double endPosition, SinglePulseTrace singlePulseTrace, bool forceMean, PhysicalEvent nextEvent, bool shortLink, bool highLossPonCase)
        {
            // With a launch problem on the next event and a negative pulse sampling delay, the
            // start moves to the first trace event's CursorB, if any. The end is pulled back by
            // the output connector offset distance.
            if (nextEvent != null
                && ((nextEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                && startPosition <= nextEvent.CursorA // the start must be equal or before next event. Fix NtTfs03947
                && singlePulseTrace.AcquisitionDataAtInjection.PulseSamplingDelay < 0)
            {
                double extraTreshold = singlePulseTrace.FirstPhysicalFiberCharacteristics
                                            .ConvertTimeOfFlightToDistance(singlePulseTrace.AcquisitionDataAtInjection.TimeToOutputConnectorOffset);
                if (extraTreshold > 0)
                {
                    double possibleStartPosition = startPosition;
                    if (singlePulseTrace.PhysicalEvents.Count > 0)
                        possibleStartPosition = singlePulseTrace.PhysicalEvents[0].CursorB;

                    startPosition = possibleStartPosition;
                    endPosition -= extraTreshold; //go back this amount
                }
            }

            // The ADC-safe end is used only if it stays more than two samples after the start.
            double safetyEndPosition = GetAdcPatchSafePosition(singlePulseTrace, endPosition);
            double distancePerSample = singlePulseTrace.FirstPhysicalFiberCharacteristics
                .ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod);

            // Check between start and end position
            if (safetyEndPosition > startPosition + 2 * distancePerSample && shortLink == false)
            {
                // It is worth some change
                endPosition = safetyEndPosition;
            }

            // Compensated multimode traces get their end refined by GetBadCursorASafePosition.
            if (IsTailingCompensatedMultimodeTrace(singlePulseTrace))
            {
                // Specific case of risk 536
                endPosition = GetBadCursorASafePosition(singlePulseTrace, startPosition, endPosition, endPosition);
            }

            RbsAttribute rbs = new RbsAttribute();
            rbs.Trace = singlePulseTrace;
            rbs.NoiseLevel = singlePulseTrace.RmsNoise;
            rbs.PulseWidth = singlePulseTrace.PulseWidth;
            rbs.SaturationLevel = singlePulseTrace.SaturationLevel;

            // The RBS keeps its noise, pulse and saturation values but has no fit, so callers see
            // a null Lsa.
            if (endPosition - startPosition < singlePulseTrace.PulseWidth / 10.0)
            {
                // too short to be considered for Lsa building
                return rbs;
            }

            OlmPerformanceCounterCategory.Current.MultiPulseBuildRbsBegin();

            rbs.Lsa = new RbsLsa();
            if (singlePulseTrace.FirstPhysicalFiberCharacteristics.IsMultiMode)
            {
                rbs.Lsa.UseDefaultSlopeForMeanFit = true;

                // Specific management of multi-mode traces
                if (IsTailingCompensatedMultimodeTrace(singlePulseTrace) == false)
                {
                    // Tailing not compensated

                    // Let's check for a local tailing managed trace section
                    double newStartPosition = CheckIfPositionIsInTailingZone(singlePulseTrace, startPosition, endPosition);
                    // The whole window lies in tailing, because CheckIfPositionIsInTailingZone
                    // returned its cap.
                    if (newStartPosition == endPosition)
                    {
                        // The complete RBS section between cursors is with tailing
                        if (endPosition - startPosition < 20 * singlePulseTrace.PulseWidth)
                        {
                            // shorter than 20 pw so , the origin is cursor A - pw 
                            startPosition = Math.Max(startPosition, endPosition - singlePulseTrace.PulseWidth);
                        }
                        else
                        {
                            // larger than 20 pw, better 40% of the amplitude taking in account the shifting and alignments.
                            double length = endPosition - startPosition;
                            // Keeps the last 40% of the window but at most the length minus 19
                            // pulses. Example: 30 pulses keeps min(12, 11) = 11; 100 pulses keeps
                            // min(40, 81) = 40.
                            length = Math.Min(0.4 * length, length - (19 * singlePulseTrace.PulseWidth));
                            startPosition = endPosition - length;
                        }

                        if (singlePulseTrace.FirstPhysicalFiberCharacteristics.FiberCode == FiberCode.MultiMode50)
                        {
                            // "Low DC" plateau-fitting triggers negative Fresnels
                            forceMean = true;
                        }
                    }
                }
            }

            // In the high-loss case, a start inside tailing, or an already forced mean, forces a
            // mean fit with the default slope.
            if (highLossPonCase)
            {
                double testPosition = startPosition;
                double skipLsaPosition = testPosition;
                if (!forceMean)
                {
                    skipLsaPosition = CheckIfPositionIsInTailingZone(singlePulseTrace, testPosition, endPosition);
                }

                if (skipLsaPosition > testPosition | forceMean)
                {
                    // starting point was in a zone where the slope is not reliable
                    rbs.Lsa.Slope = double.NaN;
                    rbs.Lsa.UseDefaultSlopeForMeanFit = true;
                    forceMean = true;
                }
            }
            // TFS 30628 : On ETS we have received events of PW=280, however GETSummedTrace does not represent summed trace but real RBS.
            if (singlePulseTrace.AcquisitionDatas[0].SummedSamples == null)
            {
                forceMean = false;
            }
            if (forceMean)
            {
                rbs.Lsa.ForceMeanFit(startPosition, endPosition, singlePulseTrace);
            }
            else
            {
                rbs.Lsa.Fit(startPosition, endPosition, singlePulseTrace);
            }
            // When the fit has no slope, a refit from the estimated tailing end is tried if that
            // end lies within 10 pulses and a quarter of the window.
            double patchStart = rbs.Lsa.EstimatedEndOfTailingPosition;
            if (double.IsNaN(rbs.Lsa.Slope))
            {
                if (!double.IsNaN(patchStart))
                {
                    // NtCs02631372_01 - Further document of this "patch" issue
                    double deltaStart = patchStart - startPosition;
                    if (deltaStart < singlePulseTrace.PulseWidth * 10 && deltaStart < 0.25 * (endPosition - startPosition))
                    {
                        startPosition = patchStart;
                        if (forceMean)
                        {
                            rbs.Lsa.ForceMeanFit(startPosition, endPosition, singlePulseTrace);
                        }
                        else
                        {
                            rbs.Lsa.Fit(startPosition, endPosition, singlePulseTrace);
                        }
                    }
                }
                else if (nextEvent != null)
                {
                    // look for short dirac and preserve it
                    if (nextEvent.Type == EventType.NegativeSplice || nextEvent.CursorA == nextEvent.CursorB)
                    {
                        // For close events, the end shift might have lifted cursor B
                        double nextEnd = nextEvent.Position - singlePulseTrace.PulseWidth;
                        if (nextEnd < endPosition)
                        {
                            if (forceMean)
                            {
                                rbs.Lsa.ForceMeanFit(startPosition, nextEnd, singlePulseTrace);
                            }
                            else
                            {
                                rbs.Lsa.Fit(startPosition, nextEnd, singlePulseTrace);
                            }
                        }
                    }
                }
                // As a last attempt the start moves one pulse later. The caller still gets the RBS
                // even if the slope stays NaN.
                if (double.IsNaN(rbs.Lsa.Slope))
                {
                    // Start position was 
                    // a) in the ignorable plateau until chromatic dispersion cut
                    // b) between 2 short events at 980 nm
                    startPosition += singlePulseTrace.PulseWidth;
                    if (startPosition < endPosition)
                    {
                        if (forceMean)
                        {
                            rbs.Lsa.ForceMeanFit(startPosition, endPosition, singlePulseTrace);
                        }
                        else
                        {
                            rbs.Lsa.Fit(startPosition, endPosition, singlePulseTrace);
                        }
                    }
                }
            }
            OlmPerformanceCounterCategory.Current.MultiPulseBuildRbsEnd();

            return rbs;
        }

        /// <summary>
        /// True when the template comment's Goal attribute equals the quoted value in the string.
        /// </summary>
        internal static bool IsTailingCompensatedMultimodeTrace(SinglePulseTrace singlePulseTrace)
        {
            return OlmMeasurement.GetAttributeValue(singlePulseTrace.TemplateComment, "Goal") == "\"CompensatedFinal\"";
        }

        /// <summary>
        /// The source's previous fit must start, within tolerance, before the target's CursorA. It
        /// must then start after the target's SubCursorA minus both tolerances and after the left
        /// neighbour's CursorA, or the target must have no fit. &amp;&amp; binds before ||.
        /// </summary>
        private static void UpgradePreviousRbsLsa(OlmPhysicalEvent sourceEvent, OlmPhysicalEvent targetEvent, OlmPhysicalEventCollection olmEvents)
        {
            MultiPulseEventAttribute sourceAttribute = sourceEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute targetAttribute = targetEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            double limitPositionOfSourceCandidate = double.MinValue;
            int index = olmEvents.IndexOf(targetEvent);
            if (index > 0)
            {
                OlmPhysicalEvent leftNeighbourOfTarget = olmEvents[index - 1];
                limitPositionOfSourceCandidate = leftNeighbourOfTarget.PhysicalEvent.CursorA;
            }

            if ((sourceAttribute.PreviousRbs.Lsa != null) &&
                ((sourceAttribute.PreviousRbs.Lsa.StartPosition + sourceEvent.PositionTolerance) < (targetEvent.PhysicalEvent.CursorA + targetEvent.PositionTolerance)))
            {
                if ((sourceAttribute.PreviousRbs.Lsa.StartPosition > targetEvent.PhysicalEvent.SubCursorA - (sourceEvent.PositionTolerance + targetEvent.PositionTolerance))
                    && (sourceAttribute.PreviousRbs.Lsa.StartPosition > limitPositionOfSourceCandidate)
                    || targetAttribute.PreviousRbs.Lsa == null)
                {
                    UpgradePreviousRbsLsa(sourceAttribute, targetEvent, olmEvents);
                }
            }
        }

        /// <summary>
        /// The target shares the source's RBS object (no clone), takes its single pulse next RBS
        /// when present, and recomputes its curve level from the new fit at CursorA.
        /// </summary>
        private static void UpgradePreviousRbsLsa(MultiPulseEventAttribute sourceAttribute, OlmPhysicalEvent targetEvent, OlmPhysicalEventCollection olmEvents)
        {
            bool upgrade = CheckPreviousLsaUpgradeCondition(sourceAttribute, targetEvent, olmEvents);
            if (upgrade)
            {
                RbsLsa lsa = sourceAttribute.PreviousRbs.Lsa;
                MultiPulseEventAttribute targetAttribute = targetEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                targetAttribute.PreviousRbs = sourceAttribute.PreviousRbs;
                if (sourceAttribute.NextRbsSinglePulse != null)
                {
                    targetAttribute.NextRbsSinglePulse = sourceAttribute.NextRbsSinglePulse;
                }
                targetEvent.PhysicalEvent.CurveLevel = lsa.ValueFit(targetEvent.PhysicalEvent.CursorA);
                targetAttribute.EstimatedCurveLevel = targetEvent.PhysicalEvent.CurveLevel;
            }
        }

        /// <summary>
        /// Gets the adjacent Rbs to the specified olm event.
        /// </summary>
        /// <param name="olmEvent">The current event.</param>
        /// <param name="olmEvents">The list of olm events.</param>
        /// <param name="direction">-1 to get the previous event, 1 to get the next event.</param>
        private static MultiPulseEventAttribute GetAdjacentRbs(OlmPhysicalEvent olmEvent, 
            OlmPhysicalEventCollection olmEvents, int direction)
        {
            int olmEventIndex = olmEvents.IndexOf(olmEvent);
            if(olmEventIndex < 0)
            {
                return null;
            }

            olmEventIndex += direction;

            while(olmEventIndex >= 0 && olmEventIndex < olmEvents.Count)
            {
                OlmPhysicalEvent evt = olmEvents[olmEventIndex];
                if(MultiPulseEventAttribute.IsLeftQualified(evt))
                {
                    return evt.PhysicalEvent.Tag as MultiPulseEventAttribute;
                }
                olmEventIndex += direction;
            }

            return null;
        }

        /// <summary>
        /// Projects at CursorA and at the leftmost of SubCursorA and the left neighbour's CursorA.
        /// ChooseBestRbsQuality decides first. If it is undecided, the RBS shared with a low-loss
        /// neighbour wins. If that is also undecided, the lower worst-case projected error wins,
        /// and ties keep the target.
        /// </summary>
        private static bool CheckPreviousLsaUpgradeCondition(MultiPulseEventAttribute sourceAttribute, OlmPhysicalEvent targetEvent, OlmPhysicalEventCollection olmEvents)
        {
            if (sourceAttribute == null)
            {
                return false;
            }

            MultiPulseEventAttribute targetAttribute = targetEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

            RbsAttribute sourceRbs = sourceAttribute.PreviousRbs;
            RbsAttribute targetRbs = targetAttribute.PreviousRbs;


            double leftPosition = targetEvent.PhysicalEvent.SubCursorA;

            int index = olmEvents.IndexOf(targetEvent);
            if (index > 0)
            {
                OlmPhysicalEvent olmEvent = olmEvents[index - 1];
                leftPosition = Math.Min(leftPosition, olmEvent.PhysicalEvent.CursorA);
            }

            double cursorA = targetEvent.PhysicalEvent.CursorA;

            MultiPulseEventAttribute previousEventAttribute = GetAdjacentRbs(targetEvent, olmEvents, -1);
            MultiPulseEventAttribute nextEventAttribute = GetAdjacentRbs(targetEvent, olmEvents, 1);
            RbsAttribute bestrbs = ChooseBestRbsQuality(sourceRbs, targetRbs, cursorA, leftPosition, 
                previousEventAttribute, nextEventAttribute);
            if(bestrbs != null)
            {
                return (bestrbs == sourceAttribute.PreviousRbs);
            }

            MultiPulseEventAttribute optAtb = CheckOptimalLossPrecision(sourceAttribute, targetAttribute, targetEvent, olmEvents);
            if (optAtb != null)
            {
                return (optAtb.PreviousRbs.Lsa == sourceRbs.Lsa);
            }
            else
            {
                // Bug#17458 - LSAs with different IOR are put together by MP alg
                // Select the best rbs between the ones that are measuring end at cursors A and B
                double sourceFitError = Math.Max(sourceRbs.Lsa.GetProjectedLevelError(cursorA), sourceRbs.Lsa.GetProjectedLevelError(leftPosition));
                double targetFitError = Math.Max(targetRbs.Lsa.GetProjectedLevelError(cursorA), targetRbs.Lsa.GetProjectedLevelError(leftPosition));

                if (sourceFitError < targetFitError)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ordered stages, each recorded in criteria. The first decisive one returns; null means
        /// undecided. Both attributes must be non-null. A missing fit makes the other RBS win, and
        /// the target is returned when the source has no fit.
        /// </summary>
        internal static RbsAttribute ChooseBestRbsQuality(RbsAttribute sourceRbs, RbsAttribute targetRbs, double mainProjectionPoint, double auxProjectionPoint, MultiPulseEventAttribute previousEventAttribute, MultiPulseEventAttribute nextEventAttribute)
        {
            criteria = 0;
            RbsLsa sourceLsa = sourceRbs.Lsa;
            RbsLsa targetLsa = targetRbs.Lsa;

            //Somehow there are events that have no rbs, deal with this case, even though it must be caught somewhere before
            if (sourceLsa == null)
            {
                return targetRbs;
            }
            if (targetLsa == null)
            {
                return sourceRbs;
            }

            double sourceLevelMp = sourceLsa.ValueFit(mainProjectionPoint);
            double sourceLevelPp = sourceLsa.ValueFit(auxProjectionPoint);
            double targetLevelMp = targetLsa.ValueFit(mainProjectionPoint);
            double targetLevelPp = targetLsa.ValueFit(auxProjectionPoint);
            //This is included inorder to consider the situation when one rbs is noise and another not.
            criteria = 1;
            // A mean within 0.5 of its noise is treated as noise. Both noisy: the lower mean wins.
            // One noisy: the other wins if its mean is less than 5 above. Example: source 10.3
            // with noise 10 against target 13 picks the target, since 13 < 15.3.
            bool targetRbsIsInRange = targetLsa.Mean <= targetRbs.NoiseLevel + 0.5;//target RBS is maybe noise
            bool sourceRbsIsInRange = sourceLsa.Mean <= sourceRbs.NoiseLevel + 0.5;//source RBS is maybe noise

            if (sourceRbsIsInRange || targetRbsIsInRange)
            {
                //both are in range
                if (sourceRbsIsInRange && targetRbsIsInRange)
                {
                    if (sourceLsa.Mean < targetLsa.Mean)
                    {
                        //return the less noised trace
                        return sourceRbs;
                    }
                    return targetRbs;
                }
                else if (sourceRbsIsInRange && (targetLsa.Mean < sourceLsa.Mean + 5))
                {//Case SOURCE is in noise
                    return targetRbs;
                }
                else if (targetRbsIsInRange && sourceLsa.Mean < targetLsa.Mean + 5 /*T&TS03888*/)//case target is in noise
                {
                    return sourceRbs;
                }
            }

            criteria = 2;
            // When exactly one fit is flat, the sloped one wins if the slope times projection
            // length beats max(0.1, its projected error). Example: slope -0.0002 over 1000 gives
            // 0.2 > 0.1.
            if (sourceLsa.Slope == 0 || targetLsa.Slope == 0)
            {
                #region Solved
                if (sourceLsa.Slope != targetLsa.Slope)
                {
                    RbsAttribute candidateRbsWithNonZero = targetRbs;
                    if (targetLsa.Slope == 0)
                    {
                        candidateRbsWithNonZero = sourceRbs;
                    }

                    double slopeScore = Math.Max(candidateRbsWithNonZero.Lsa.GetProjectionLength(mainProjectionPoint),
                        candidateRbsWithNonZero.Lsa.GetProjectionLength(auxProjectionPoint));

                    double slopeProximity = -candidateRbsWithNonZero.Lsa.Slope * slopeScore;
                    double fitErrorOfLsaWithSlope = Math.Max(candidateRbsWithNonZero.Lsa.GetProjectedLevelError(mainProjectionPoint),
                        candidateRbsWithNonZero.Lsa.GetProjectedLevelError(auxProjectionPoint));

                    //The slope projection is large compared with the fit error of the lsa with a slope
                    if (slopeProximity > Math.Max(0.1, fitErrorOfLsaWithSlope) ||
                        (candidateRbsWithNonZero.Lsa.SlopeError == 0 && candidateRbsWithNonZero.Lsa.Slope != 0 && slopeProximity > fitErrorOfLsaWithSlope))
                    {
                        return candidateRbsWithNonZero;
                    }
                }
                #endregion Solved
            }
            criteria = 10;
            RbsAttribute rbsWithGoodSlope = null;
            RbsAttribute rbsWithBadSlope = null;

            // An exact slope (SlopeError 0, non-zero) beats a fit whose attenuation (-slope) falls
            // outside the fiber's minimum and maximum.
            if (sourceLsa.SlopeError == 0 && sourceLsa.Slope != 0) { rbsWithGoodSlope = sourceRbs; rbsWithBadSlope = targetRbs; }
            else if (targetLsa.SlopeError == 0 && targetLsa.Slope != 0) { rbsWithGoodSlope = targetRbs; rbsWithBadSlope = sourceRbs; }
            if (rbsWithGoodSlope != null && rbsWithBadSlope.Lsa.SlopeError != 0 && rbsWithBadSlope.Trace != null && rbsWithBadSlope.Trace.FirstPhysicalFiberCharacteristics != null)
            {
                if (-rbsWithBadSlope.Lsa.Slope < rbsWithBadSlope.Trace.FirstPhysicalFiberCharacteristics.MinimumFiberAttenuation ||
                    -rbsWithBadSlope.Lsa.Slope > rbsWithBadSlope.Trace.FirstPhysicalFiberCharacteristics.MaximumFiberAttenuation)
                {
                    return rbsWithGoodSlope;
                }
            }


            criteria = 3;
            double auxSlopeScore = Math.Max(sourceLsa.GetProjectionLeverRatio(mainProjectionPoint),
                sourceLsa.GetProjectionLeverRatio(auxProjectionPoint));

            double auxTargetSlope = Math.Max(targetLsa.GetProjectionLeverRatio(mainProjectionPoint),
                targetLsa.GetProjectionLeverRatio(auxProjectionPoint));

            criteria = 4;
            // Saturation: a target whose mean or main projection is above saturation loses to a
            // source that exceeds its saturation by less. Otherwise the target wins, also when
            // only the source is too close.
            bool targetIsTooClose = (targetLsa.Mean > targetRbs.SaturationLevel || targetLevelMp > targetRbs.SaturationLevel);
            bool sourceIsTooClose = (sourceLsa.Mean > sourceRbs.SaturationLevel);
            if (targetIsTooClose || sourceIsTooClose)
            {
                if (targetIsTooClose)
                {
                    bool toBeConsideredIfTheSourceIsActuallySaturated = Math.Max(0, sourceLsa.Mean - sourceRbs.SaturationLevel) < targetLsa.Mean - targetRbs.SaturationLevel;
                    if (toBeConsideredIfTheSourceIsActuallySaturated)
                    {
                        return sourceRbs;
                    }
                }
                return targetRbs;
            }

            criteria = 5;
            //We may have a long rbs that is not valid to be considered because it is too noisy
            double sourceRmsErrorP = Math.Max(sourceLsa.GetProjectedLevelError(mainProjectionPoint), sourceLsa.GetProjectedLevelError(auxProjectionPoint));
            double targetRmsErrorP = Math.Max(targetLsa.GetProjectedLevelError(mainProjectionPoint), targetLsa.GetProjectedLevelError(auxProjectionPoint));
            // When the target's lever ratio is over 4 times the source's, the source wins with a
            // lower aux or worst-case error, or when the target is flat with a NaN error;
            // otherwise the target wins.
            if (auxTargetSlope > 4 * auxSlopeScore)
            {
                if (Double.IsNaN(targetRmsErrorP) && targetLsa.Slope == 0)
                {
                    return sourceRbs;
                }
                double sourceFEA = sourceLsa.GetProjectedLevelError(auxProjectionPoint);
                double targetFEA = targetLsa.GetProjectedLevelError(auxProjectionPoint);
                if (sourceFEA < targetFEA || sourceRmsErrorP < targetRmsErrorP)
                {//750_600_4dB_N3LC   95
                    return sourceRbs;
                }

                return targetRbs;
            }
            criteria = 12;

            // An RBS is usable when its projections are neither saturated nor within 0.5 of noise.
            // When exactly one is usable, the other loses only if it is projected higher at the
            // main point and has higher noise.
            bool targetAdjPosIsInRange = (Math.Min(targetLevelMp, targetLevelPp) <= targetRbs.NoiseLevel + 0.5);
            bool sourceAdjPosIsInRange = (Math.Min(sourceLevelMp, sourceLevelPp) <= sourceRbs.NoiseLevel + 0.5);

            bool targetLevelIsSaturated = Math.Max(targetLevelMp, targetLevelPp) > targetRbs.SaturationLevel;
            bool sourceLevelIsSaturated = Math.Max(sourceLevelMp, sourceLevelPp) > sourceRbs.SaturationLevel;

            bool isOkayTarget = !targetLevelIsSaturated && !targetAdjPosIsInRange;//NtCs01959144
            bool isOkaySource = !sourceLevelIsSaturated && !sourceAdjPosIsInRange;

            if (!isOkayTarget || !isOkaySource)
            {
                if (isOkayTarget || isOkaySource)
                {
                    if (!isOkaySource && sourceLevelMp > targetLevelMp && sourceRbs.NoiseLevel > targetRbs.NoiseLevel)
                    {
                        return targetRbs;
                    }
                    if (!isOkayTarget && targetLevelMp > sourceLevelMp && targetRbs.NoiseLevel > sourceRbs.NoiseLevel)
                    {
                        return sourceRbs;
                    }
                }
            }

            criteria = 6;

            double previousEventRbsLevel = double.NaN;
            RbsAttribute previousEventRbs = null;

            double nextEventRbsLevel = double.NaN;
            RbsAttribute nextEventRbs = null;
            if (previousEventAttribute != null)
            {
                previousEventRbsLevel = previousEventAttribute.EstimatedCurveLevel;
                previousEventRbs = previousEventAttribute.PreviousRbs;
            }
            if (nextEventAttribute != null)
            {
                nextEventRbsLevel = nextEventAttribute.EstimatedCurveLevel;
                nextEventRbs = nextEventAttribute.PreviousRbs;
            }
            // Example: source 20 and target 21 give a step of 1; previous 22 gives aux1 = 1 and
            // next 15 gives aux2 = 5. Since 1 > 0.5, the RBS from the same trace as the previous
            // event's RBS wins if the slope qualities match.
            double rbsDiff = Math.Abs(sourceLevelMp - targetLevelMp);
            double auxLevel1 = previousEventRbsLevel - Math.Max(sourceLevelMp, targetLevelMp);
            double auxLevel2 = Math.Min(sourceLevelMp, targetLevelMp) - nextEventRbsLevel;

            if (rbsDiff < 5.0 && rbsDiff > 0.5 * DspTools.Min(auxLevel1, auxLevel2)
                && CheckEquivalentSlopeQuality(sourceRbs, targetRbs))
            {
                RbsAttribute otherInterRbs = null;
                if (rbsDiff > 0.5 * auxLevel1 && previousEventRbs != null) { otherInterRbs = previousEventRbs; }
                else if (rbsDiff > 0.5 * auxLevel2 && nextEventRbs != null) { otherInterRbs = nextEventRbs; }
                if (otherInterRbs != null)
                {
                    if (otherInterRbs.Trace == sourceRbs.Trace)
                    {
                        return sourceRbs;
                    }
                    else if (otherInterRbs.Trace == targetRbs.Trace)
                    {
                        return targetRbs;
                    }
                }
            }

            criteria = 7;
            // Relative level gap at the main point. Example: 20 against 22 gives 4/42 ≈ 0.095,
            // enough; 20 against 21 gives ≈ 0.049, not enough.
            double rbsDiffCA = 2 * Math.Abs(sourceLevelMp - targetLevelMp) / (sourceLevelMp + targetLevelMp);
            if (rbsDiffCA >= 0.05)
            {
                //Check if one of the RBSes is bad, if so return the lower one
                if (Double.IsNaN(sourceRmsErrorP) || Double.IsNaN(targetRmsErrorP))
                {
                    if (sourceLevelMp < targetLevelMp)
                    {
                        return sourceRbs;
                    }
                    else
                    {
                        return targetRbs;
                    }
                }

                // Unless the source fit starts after the target fit ends and both are over 2
                // pulses long, the lower level-plus-error wins.
                bool isDetectableBasic = sourceLsa.StartPosition > targetLsa.EndPosition
                    && (sourceLsa.FitLength > 2 * sourceRbs.PulseWidth && targetLsa.FitLength > 2 * targetRbs.PulseWidth); //2 * PW resolution is required for safe fiting

                if (isDetectableBasic == false)
                {
                    if (sourceLevelMp + sourceRmsErrorP < targetLevelMp + targetRmsErrorP)
                    {
                        return sourceRbs;
                    }
                    return targetRbs;
                }

                if (isDetectableBasic)
                {
                    // A noisy source less than 3 above a non-noisy target whose fit is under 10
                    // pulses wins.
                    if (sourceRbsIsInRange && !targetRbsIsInRange
                        && sourceLsa.Mean < targetLsa.Mean + 3 && targetLsa.FitLength < 10 * targetRbs.PulseWidth)
                    {
                        return sourceRbs;
                    }
                }
            }

            criteria = 8;
            double dPulseWidth = Math.Max(targetRbs.PulseWidth, sourceRbs.PulseWidth);
            double dLittlePulseWidth = Math.Min(targetRbs.PulseWidth, sourceRbs.PulseWidth);

            // Applies when pulse widths differ less than 20 times and one fit is shorter than its
            // pulse while the other exceeds 2 pulses. The longer relative fit wins if it has the
            // narrower pulse, a noise-subtracted level no more than 0.1 above the other's, and a
            // mean over 4 above its noise.
            bool canTakeScore = (dPulseWidth / dLittlePulseWidth < 20);
            double targetRatio = targetLsa.FitLength / targetRbs.PulseWidth;
            double sourceRatio = sourceLsa.FitLength / sourceRbs.PulseWidth;

            if (canTakeScore && Math.Min(targetRatio, sourceRatio) < 1 && Math.Max(targetRatio, sourceRatio) > 2)
            {
                double targetLsaDB = Math.Pow(10, targetLsa.Mean / 5);
                targetLsaDB -= Math.Pow(10, targetLsa.RmsNoiseLevel / 5);
                double targetRbsNoiseResult = 5 * Math.Log10(targetLsaDB);
                double sourceLsaDb = Math.Pow(10, sourceLsa.Mean / 5);
                sourceLsaDb -= Math.Pow(10, sourceLsa.RmsNoiseLevel / 5);
                double sourceRbsNoiseResult = 5 * Math.Log10(sourceLsaDb);

                if (targetRatio > sourceRatio)
                {
                    if (targetRbs.PulseWidth < sourceRbs.PulseWidth && targetRbsNoiseResult < sourceRbsNoiseResult + 0.1 && targetLsa.Mean > targetLsa.RmsNoiseLevel + 4)
                    {
                        return targetRbs;
                    }
                }
                else
                {
                    if (sourceRbs.PulseWidth < targetRbs.PulseWidth && sourceRbsNoiseResult < targetRbsNoiseResult + 0.1 && sourceLsa.Mean > sourceLsa.RmsNoiseLevel + 4)
                    {
                        return sourceRbs;
                    }
                }
            }
            criteria = 9;
            double fitDeviationErrorDifference = 0.01;
            // Both errors must be non-zero with the larger over 0.01, and the relative gap over
            // 10% before the lower error wins. Example: 0.05 and 0.04 give 2·0.01/0.09 ≈ 0.22.
            if (sourceRmsErrorP != 0.0 && targetRmsErrorP != 0.0 && Math.Max(sourceRmsErrorP, targetRmsErrorP) > fitDeviationErrorDifference)
            {
                double relativeErrorDelta = 2 * Math.Abs(sourceRmsErrorP - targetRmsErrorP) / (sourceRmsErrorP + targetRmsErrorP);
                if (relativeErrorDelta > 0.1)
                {
                    if (sourceRmsErrorP < targetRmsErrorP)
                    {
                        return sourceRbs;
                    }
                    else
                    {
                        return targetRbs;
                    }
                }
            }

	       	return null;
        }

        /// <summary>
        /// Checks whether LSA's are similar in SLOPE
        /// </summary>
        /// <param name="rbs1">LSA of rbs1</param>
        /// <param name="rbs2">LSA of rbs2</param>
        /// <returns>TRUE if slopes are equivalent and quality is acceptable</returns>
        private static bool CheckEquivalentSlopeQuality(RbsAttribute rbs1, RbsAttribute rbs2)
        {
            // Requires matching slope classes (both 0, both non-zero, or both NaN; a NaN slope
            // also counts as non-zero), the same fit domain, and crossings both over 3 or both at
            // most 3.
            if (rbs1.Lsa == null || rbs2.Lsa == null)
            {
                return false;
            }

            bool areSlopeEqualsInFinalVicinityAdaptation = (rbs1.Lsa.Slope == 0 && rbs2.Lsa.Slope == 0)
                || (rbs1.Lsa.Slope != 0 && rbs2.Lsa.Slope != 0)
                || (double.IsNaN(rbs1.Lsa.Slope) && double.IsNaN(rbs2.Lsa.Slope));

            bool fitWithTailing = (rbs1.Lsa.FitOnLinearData == rbs2.Lsa.FitOnLinearData);

            bool similarCrossings = ((rbs1.Lsa.Crossings > 3) && (rbs2.Lsa.Crossings > 3)
                || (rbs1.Lsa.Crossings <= 3) && (rbs2.Lsa.Crossings <= 3));

            bool areEquivalentSlopeQuality = areSlopeEqualsInFinalVicinityAdaptation && fitWithTailing && similarCrossings;

            return areEquivalentSlopeQuality;
        }

        /// <summary>
        /// Prefers whichever candidate shares its RBS trace with a neighbour whose loss is under 6.
        /// It gives null when neither side matches, and with both sides matching the neighbour with
        /// the smaller loss decides.
        /// </summary>
        private static MultiPulseEventAttribute CheckOptimalLossPrecision(MultiPulseEventAttribute sourceAttribute, MultiPulseEventAttribute targetAttribute, OlmPhysicalEvent targetEvent, OlmPhysicalEventCollection olmEvents)
        {
            int index = olmEvents.IndexOf(targetEvent);
            OlmPhysicalEvent previousOlmEvent = null;
            MultiPulseEventAttribute previousAttribute = null;
            if (index > 0)
            {
                previousOlmEvent = olmEvents[index - 1];
                previousAttribute = previousOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            }

            OlmPhysicalEvent nextOlmEvent = null;
            MultiPulseEventAttribute nextAttribute = null;
            if (index < olmEvents.Count - 1)
            {
                nextOlmEvent = olmEvents[index + 1];
                nextAttribute = nextOlmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            }

            MultiPulseEventAttribute leftAttribute = null;
            if (previousOlmEvent != null && previousAttribute != null && previousOlmEvent.PhysicalEvent.Loss < 6)
            {
                if (previousAttribute.RbsTrace == sourceAttribute.RbsTrace)
                {
                    leftAttribute = sourceAttribute;
                }
                else if (previousAttribute.RbsTrace == targetAttribute.RbsTrace)
                {
                    leftAttribute = targetAttribute;
                }
            }

            MultiPulseEventAttribute rightAttribute = null;
            if (nextOlmEvent != null && nextAttribute != null && nextOlmEvent.PhysicalEvent.Loss < 6)
            {
                if (nextAttribute.RbsTrace == sourceAttribute.RbsTrace)
                {
                    rightAttribute = sourceAttribute;
                }
                else if (nextAttribute.RbsTrace == targetAttribute.RbsTrace)
                {
                    rightAttribute = targetAttribute;
                }
            }

            // Both sides equal, including both null, returns that value.
            if (leftAttribute == rightAttribute)
            {
                return rightAttribute;
            }
            if (rightAttribute == null)
            {
                return leftAttribute;
            }
            if (leftAttribute == null)
            {
                return rightAttribute;
            }
            // Example: next loss 1 against previous loss 3 picks the right side; equal losses pick
            // the left.
            if (nextOlmEvent.PhysicalEvent.Loss < previousOlmEvent.PhysicalEvent.Loss)
            {
                return rightAttribute;
            }
            return leftAttribute;
        }

        /// <summary>
        /// Updates the event in eventsToUpgrade whose CursorA is closest to upgradingEvent, ties
        /// keeping the earlier one. The launch problem flag is cleared when both lie within the
        /// combined tolerance and the upgrading event lacks it. The splice position flag is copied
        /// when the upgrading event has it and none of eventsToUpgrade does.
        /// </summary>
        private static void UpdateStatus(OlmPhysicalEventCollection eventsToUpgrade, OlmPhysicalEvent upgradingEvent)
        {
            OlmPhysicalEvent olmEvent = eventsToUpgrade[0];
            for (int i = 1; i < eventsToUpgrade.Count; i++)
            {
                if (Math.Abs(eventsToUpgrade[i].PhysicalEvent.CursorA - upgradingEvent.PhysicalEvent.CursorA)
                    < Math.Abs(olmEvent.PhysicalEvent.CursorA - upgradingEvent.PhysicalEvent.CursorA))
                {
                    olmEvent = eventsToUpgrade[i];
                }
            }

            if (Math.Abs(upgradingEvent.PhysicalEvent.CursorA - olmEvent.PhysicalEvent.CursorA) <= MultiPulseEventMatching.GetCombinedPositionTolerance(olmEvent, upgradingEvent)
                && (upgradingEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == 0 // do not merge close events
                )
            {
                olmEvent.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
            }

            if ((upgradingEvent.PhysicalEvent.Status & EventStatus.InvalidSplicePosition) == EventStatus.InvalidSplicePosition)
            {
                bool noUpgradingMatch = false;
                foreach (OlmPhysicalEvent olmEvent1 in eventsToUpgrade)
                {
                    noUpgradingMatch |= ((olmEvent1.PhysicalEvent.Status & EventStatus.InvalidSplicePosition) == EventStatus.InvalidSplicePosition);
                }
                if (!noUpgradingMatch)
                {
                    olmEvent.PhysicalEvent.Status |= EventStatus.InvalidSplicePosition;
                }
            }
        }

        /// <summary>
        /// Section from previousEvent to nextEvent.CursorA. Its loss is the left event's next fit
        /// at CursorA minus the right event's previous fit at CursorB, kept only when the
        /// projection errors are small enough and the attenuation is plausible. Without the left
        /// fit, the right fit computes the section loss.
        /// </summary>
        internal static FiberSection ComputeSection(PhysicalEvent previousEvent, PhysicalEvent nextEvent, PhysicalFiberCharacteristics fiberCharacteristics, bool lossIsNotReliable)
        {
            FiberSection fiberSection = new FiberSection();
            fiberSection.Position = previousEvent.Position;
            fiberSection.CursorA = previousEvent.CursorA;
            fiberSection.CursorB = nextEvent.CursorA;
            fiberSection.Length = nextEvent.Position - previousEvent.Position;
            fiberSection.InvalidAttenuation = lossIsNotReliable;

            MultiPulseEventAttribute nextEventAttribute = nextEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute previousEventAttribute = previousEvent.Tag as MultiPulseEventAttribute;

            if (previousEventAttribute != null && previousEventAttribute.NextRbs.Lsa != null // should always be true
               && nextEventAttribute != null && nextEventAttribute.PreviousRbs.Lsa != null // should always be true
                )
            {
                RbsLsa lsaLeft = previousEventAttribute.NextRbs.Lsa;
                RbsLsa lsaRight = nextEventAttribute.PreviousRbs.Lsa;

                double levelLeft = lsaLeft.ValueFit(fiberSection.CursorA);
                double levelRight = lsaRight.ValueFit(fiberSection.CursorB);

                fiberSection.Loss = levelLeft - levelRight;
                double sigmaL = lsaLeft.GetProjectedLevelError(fiberSection.CursorA);
                double sigmaR = lsaRight.GetProjectedLevelError(fiberSection.CursorB);
                double mpoIorEffect = Math.Sqrt(Math.Pow(sigmaL, 2) + Math.Pow(sigmaR, 2));
                // Loss becomes NaN when the combined error exceeds it and exceeds 0.002 per unit
                // length, when it is exactly 0, or when the right fit is flat. Example: errors
                // 0.03 and 0.04 give 0.05 against a loss of 0.04 over 20, and 0.0025 > 0.002.
                if ((mpoIorEffect > fiberSection.Loss && mpoIorEffect / (fiberSection.CursorB - fiberSection.CursorA) > 0.002)
					|| fiberSection.Loss == 0 || lsaRight.Slope == 0
					)
				{
                    fiberSection.Loss = Double.NaN;
                }

                if (fiberCharacteristics != null && !Double.IsNaN(fiberSection.Loss) && fiberSection.Length > 0)
                {
                    double attenuation = fiberSection.Loss / fiberSection.Length;
                    double estimatedAttenuationError = (sigmaL + sigmaR) / (fiberSection.CursorB - fiberSection.CursorA);
                    // An attenuation over 1.75 times the fiber maximum is discarded once it plus
                    // its error exceeds 2.5 times the minimum. Example: max 0.35 and min 0.18 with
                    // attenuation 0.7 exceed 0.6125 and 0.45.
                    if (attenuation > 1.75 * fiberCharacteristics.MaximumFiberAttenuation
                        && attenuation + estimatedAttenuationError > 2.5 * fiberCharacteristics.MinimumFiberAttenuation)
                    {
                        // Risk 725: attenuation over 1.75 fiber max is not physically possible, discard
                        fiberSection.Loss = double.NaN;
                    }
                }
            }
            else if (nextEventAttribute != null && nextEventAttribute.PreviousRbs.Lsa != null)
            {
                fiberSection.Loss = nextEventAttribute.PreviousRbs.Lsa.ComputeSectionLoss(fiberSection, fiberCharacteristics);
            }

            return fiberSection;
        }

        #endregion
    }
}
