/*
 * Pairs up events from two position-ordered event tables, a single-pulse one and a multi-pulse
 * one, one group at a time. After both tables are set and Init resets the two cursors, each
 * FindNext call fills the two matching collections with events whose spans overlap within their
 * position tolerances, and it returns false once both tables are used up. A set of static
 * FindMatchingEvent overloads and overlap checks find the nearest event or link element to a
 * position. IdentifyMatchingElements searches recursively, from the last event backward, for the
 * assignment of link elements to events with the highest summed ComputeMatchingCorrelation score.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsanex.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Otdr.SignalProcessing;
#endregion

namespace Ralsanex.Olm.SignalProcessing
{
   /// <summary>
   /// Cursor state is kept between FindNext calls, so one instance walks one pair of tables at a
   /// time. The recursion counters and UseBestToleranceOnly are static, so they are shared by every
   /// instance.
   /// </summary>
   public class MultiPulseEventMatching
   {
      #region Fields

      /// <summary>
      /// Both tables are read by index. The stepping rules in FindNext choose which cursor to
      /// advance by comparing the CursorA values of the next entries.
      /// </summary>
      private OlmPhysicalEventCollection multiPulseEventTable;
      private OlmPhysicalEventCollection singlePulseEventTable;

      /// <summary>
      /// These are the cursors into the two tables. FindNext moves them forward, can wind them back
      /// to reconsider events, and lets them reach Count to show that a table is used up.
      /// </summary>
      private int multiPulseIndex;
      private int singlePulseIndex;

      /// <summary>
      /// These hold the result groups of the latest FindNext call. They are cleared at the start of
      /// every call and refilled, so the same collection objects are reused and their contents
      /// change with each call.
      /// </summary>
      private OlmPhysicalEventCollection matchingMultiPulseEvents;
      private OlmPhysicalEventCollection matchingSinglePulseEvents;

      /// <summary>
      /// These are static counters for the recursive search: current nesting depth, deepest nesting
      /// reached, and number of calls. IdentifyMatchingElements resets all three, and because they
      /// are static they are shared across instances.
      /// </summary>
      private static int recursionDepth;
      private static int maxRecursionDepth;
      private static int recursionCalls;

      /// <summary>
      /// When true, ComputeMatchingCorrelation scores any pair involving a link start or end, or a
      /// span start or end, only by whether the terminus flags agree. Such a pair gets 1 or 0.
      /// </summary>
      private bool enforceLinkEndsMatch;

      /// <summary>
      /// This static switch is read by the main link-element FindMatchingEvent overload. When it is
      /// set, only the events of each candidate element that have the smallest position tolerance
      /// are tested.
      /// </summary>
      private static bool useBestToleranceOnly;

      /// <summary>
      /// Holds the best assignment found so far by the recursive search, with one slot per event
      /// index; its Correlation holds the summed score. It is replaced by a copy whenever a branch
      /// reaches a higher sum.
      /// </summary>
      private MatchingElements bestMatchingElements;
      #endregion

      #region constructors
      /// <summary>
      /// The event tables stay null here. They must be assigned before FindNext runs, because it
      /// reads their Count.
      /// </summary>
      public MultiPulseEventMatching()
      {
         matchingSinglePulseEvents = new OlmPhysicalEventCollection();
         matchingMultiPulseEvents = new OlmPhysicalEventCollection();
         enforceLinkEndsMatch = false;
      }
      #endregion

      #region Properties

      public OlmPhysicalEventCollection MultiPulseEventTable
      {
         get { return multiPulseEventTable; }
         set { multiPulseEventTable = value; }
      }


      public OlmPhysicalEventCollection SinglePulseEventTable
      {
         get { return singlePulseEventTable; }
         set { singlePulseEventTable = value; }
      }


      /// <summary>
      /// Returns the live collection, so its contents change on the next FindNext call.
      /// </summary>
      public OlmPhysicalEventCollection MatchingMultiPulseEvents
      {
         get { return matchingMultiPulseEvents; }
      }


      public OlmPhysicalEventCollection MatchingSinglePulseEvents
      {
         get { return matchingSinglePulseEvents; }
      }


      /// <summary>
      /// Static value for the last recursive search run by any instance. After a completed run it
      /// is back to 0, because each level decrements it on exit.
      /// </summary>
      public int RecursionDepth
      {
         get { return recursionDepth; }
      }


      /// <summary>
      /// Deepest nesting reached in the most recent IdentifyMatchingElements run on any instance.
      /// </summary>
      public int MaxRecursionDepth
      {
         get { return maxRecursionDepth; }
      }


      /// <summary>
      /// Counts every recursive call, including the calls made with no event left that only store a
      /// result.
      /// </summary>
      public int RecursionCalls
      {
         get { return recursionCalls; }
      }


      /// <summary>
      /// If this property is true, the event matching will make sure the matched events 
      /// all describe either the front end of the current link or the back end of the current link.
      /// The default value if this property is false.
      /// </summary>
      public bool EnforceLinkEndsMatch
      {
         get { return enforceLinkEndsMatch; }
         set { enforceLinkEndsMatch = value; }
      }


      /// <summary>
      /// Get and sets the property to control the behavior of the link/element matching methods.
      /// If set to true, the position tolerance computation is simplified to use the tightest position
      /// tolerance of all the events in the parent element.
      /// </summary>
      internal static bool UseBestToleranceOnly
      {
         get { return useBestToleranceOnly; }
         set { useBestToleranceOnly = value; }
      }
      #endregion

      #region Methods

      /// <summary>
      /// Only the cursors are reset here; the result groups keep their contents until the next
      /// FindNext clears them. Call this after assigning both tables and before the first FindNext.
      /// </summary>
      public void Init()
      {
         multiPulseIndex = 0;
         singlePulseIndex = 0;
      }


      /// <summary>
      /// Advances through both tables and returns true with the next group in the two matching
      /// collections, or false once both cursors are past the ends. A group is either a set of
      /// overlapping events from both tables, or one unmatched event alone in its own collection
      /// when the stepping code at the end runs with both groups empty. Callers loop on it until it
      /// returns false.
      /// </summary>
      public bool FindNext()
      {
         // Clearing first means that a false return also leaves both groups empty.
         matchingSinglePulseEvents.Clear();
         matchingMultiPulseEvents.Clear();

         // The method returns false only when both cursors are past their ends. If just one table
         // is used up, its current event is null below and the other table keeps being stepped.
         if ((multiPulseIndex >= multiPulseEventTable.Count) && (singlePulseIndex >= SinglePulseEventTable.Count))
         {
            // we are done, there are no more events to match in this multipulse analysis.
            return false;
         }

         // the finite conditions insure that the while loop terminates
         OlmPhysicalEvent singlePulseEvent = null;
         OlmPhysicalEvent multiPulseEvent = null;
         // found records a pairing that the reflectance checks refused while both groups were
         // still empty. match keeps the loop running while consecutive pairs keep overlapping.
         bool found = false;
         bool match = true;
         do
         {
            // These are reset on every pass, so a table already past its end gives null, and
            // CheckEventPositionMatch treats null as no match.
            singlePulseEvent = null;
            multiPulseEvent = null;

            // process the case when both lists do not contain any more events
            if (singlePulseIndex < singlePulseEventTable.Count)
            {
               singlePulseEvent = SinglePulseEventTable[singlePulseIndex];
            }
            if (multiPulseIndex < multiPulseEventTable.Count)
            {
               multiPulseEvent = multiPulseEventTable[multiPulseIndex];
            }

            // check if the events match
            if (!CheckEventPositionMatch(singlePulseEvent, multiPulseEvent))
            {
               // The rest of this block tries to rescue the pair. If none of its checks succeeds,
               // match stays false and the loop ends after this pass.
               match = false;
               // only check event merging when we find a pair of events that doesn't match
               // and both lists contain a next event
               if ((singlePulseEvent != null) && (multiPulseEvent != null))
               {
                  // A null next event never overlaps. So at a table's last entry the neighbour
                  // test below passes and the rescue is still tried.
                  OlmPhysicalEvent nextSinglePulseEvent = null;
                  if (singlePulseIndex < singlePulseEventTable.Count - 1)
                  {
                     nextSinglePulseEvent = SinglePulseEventTable[singlePulseIndex + 1];
                  }

                  OlmPhysicalEvent nextMultiPulseEvent = null;
                  if (multiPulseIndex < MultiPulseEventTable.Count - 1)
                  {
                     nextMultiPulseEvent = MultiPulseEventTable[multiPulseIndex + 1];
                  }

                  // look for a FIR weighting effect by checking that the neighbor of the 
                  // singlepulse event matches neither the current singlepulse event NOR
                  // the current multipulse event
                  if (!CheckEventPositionMatch(singlePulseEvent, nextSinglePulseEvent) &&
                      !CheckEventPositionMatch(nextSinglePulseEvent, multiPulseEvent))
                  {
                     // The rescue only applies when one tolerance is more than twice the other,
                     // for example 5 against 2, since 5 > 2 * 2. Tolerances within a factor of two
                     // keep the plain mismatch.
                     if (singlePulseEvent.PositionTolerance > 2 * multiPulseEvent.PositionTolerance ||
                         singlePulseEvent.PositionTolerance < multiPulseEvent.PositionTolerance / 2)
                     {
                        // merge events together to match the bigger position tolerance
                        bool isSinglePulseSuccessor = (singlePulseIndex > 0) &&
                           SinglePulseEventTable[singlePulseIndex - 1].PhysicalEvent.CursorB == singlePulseEvent.PhysicalEvent.CursorA;
                        // An event is a successor when the previous entry of its own table ends
                        // exactly where it starts, that is, its CursorB equals this event's
                        // CursorA.
                        bool isMultiPulseSuccessor = (multiPulseIndex > 0) &&
                           multiPulseEventTable[multiPulseIndex - 1].PhysicalEvent.CursorB == multiPulseEvent.PhysicalEvent.CursorA;
                        // This needs either the single event to be a successor lying after the
                        // multi event, or the multi event to be a successor lying after the single
                        // event. In both cases at least one of the two must be a splice.
                        bool singlePulseBeyondMultiPulse =
                           ((isSinglePulseSuccessor && singlePulseEvent.PhysicalEvent.CursorA > multiPulseEvent.PhysicalEvent.CursorA) ||
                            (isMultiPulseSuccessor && singlePulseEvent.PhysicalEvent.CursorA < multiPulseEvent.PhysicalEvent.CursorA)) &&
                           (MultiPulseAnalysis.IsSplice(singlePulseEvent) || MultiPulseAnalysis.IsSplice(multiPulseEvent));
                        // A first pair of splices for this group, with nothing matched yet, also
                        // qualifies for the wider margin.
                        bool firstMatchAndSplice = matchingMultiPulseEvents.Count == 0 &&
                           matchingSinglePulseEvents.Count == 0 &&
                           MultiPulseAnalysis.IsSplice(singlePulseEvent) && MultiPulseAnalysis.IsSplice(multiPulseEvent);
                        // Detects a splice in one table paired with a reflection in the other.
                        // That case is handled below if the margin-3 retry did not already match.
                        bool veryTinyReflOverASplice = (MultiPulseAnalysis.IsSplice(singlePulseEvent) && multiPulseEvent.PhysicalEvent.Type == EventType.Reflection) ||
                           (MultiPulseAnalysis.IsSplice(multiPulseEvent) && singlePulseEvent.PhysicalEvent.Type == EventType.Reflection);
                        // further check that we have actually two different splices
                        // to merge events together if necessary.
                        if (firstMatchAndSplice || singlePulseBeyondMultiPulse)
                        {
                           // Retries with three times the combined tolerance. For tolerances 2 and
                           // 1, the allowed gap grows from 3 to 9.
                           match = CheckEventPositionMatch(singlePulseEvent, multiPulseEvent, 3);
                        }

                        // when we have a reflection on top of a splice and this FIR effect causes us to not match,
                        // the position of the reflection may slide far enough away to be deemed another event.
                        // Check if the multi pulse peak position falls where a convolution with a FIR response
                        // would have its peak. This needs to be further orchestrated by scaling the max FIR peak
                        // amplitude with the noise level and the peak amplitude of the multipulse event.
                        if (!match && veryTinyReflOverASplice)
                        {
                           // Whichever event is the splice supplies the pulse resolution, curve
                           // level and noise level; the other event is treated as the reflection.
                           OlmPhysicalEvent splice;
                           OlmPhysicalEvent reflOverSplice;
                           // get the splice event
                           if (MultiPulseAnalysis.IsSplice(singlePulseEvent))
                           {
                              splice = singlePulseEvent;
                              reflOverSplice = multiPulseEvent;
                           }
                           else
                           {
                              splice = multiPulseEvent;
                              reflOverSplice = singlePulseEvent;
                           }
                           MultiPulseEventAttribute eventAttrSplice = splice.PhysicalEvent.Tag as MultiPulseEventAttribute;
                           MultiPulseEventAttribute eventAttrRefl = reflOverSplice.PhysicalEvent.Tag as MultiPulseEventAttribute;
                           // Ratio of the splice event's pulse resolution to the reflection
                           // event's. The test below only proceeds when this ratio is above 1.
                           double P1_P2 = eventAttrSplice.PulseResolution / eventAttrRefl.PulseResolution;

                           double spliceCurveLevel = splice.PhysicalEvent.CurveLevel;
                           // A NaN curve level on the splice falls back to the reflection's curve
                           // level.
                           if (Double.IsNaN(splice.PhysicalEvent.CurveLevel))
                           {
                              spliceCurveLevel = reflOverSplice.PhysicalEvent.CurveLevel;
                           }
                           // get the peak over splice value
                           double eventPowerOverSplice = (Math.Pow(10, (eventAttrRefl.PeakPower - spliceCurveLevel) / 5) - 1) / P1_P2;
                           // The threshold is three times 10 raised to (noise level minus curve
                           // level) / 5, but never below 0.25.
                           double spliceMaxFirPeakValue = Math.Max(0.25, 3.0 * Math.Pow(10, (eventAttrSplice.Rbs.NoiseLevel - spliceCurveLevel) / 5));
                           // Worked case: with PeakPower 1 above the curve level, 10^(1/5) - 1 is
                           // about 0.585. With a resolution ratio of 4, the power over the splice
                           // is about 0.146, which is below the 0.25 floor, so the reflection is
                           // retested.
                           if (P1_P2 > 1 && eventPowerOverSplice < spliceMaxFirPeakValue)
                           {
                              // The reflection is checked against a point one splice pulse
                              // resolution before the splice position, using the splice's
                              // tolerance as the query window.
                              match = CheckEventPositionMatch(reflOverSplice, splice.PhysicalEvent.Position - eventAttrSplice.PulseResolution, splice.PositionTolerance);
                           }
                        }
                     }
                  }
               }
            }

            // the single pulse event from the contio analysis and the multi pulse event from the main
            // analysis match, advance the lists for further iteration.
            if (match)
            {
               bool bothAreRefl = ((singlePulseEvent.PhysicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective) &&
                   ((multiPulseEvent.PhysicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective);
               bool onlyOneIsRefl = ((singlePulseEvent.PhysicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective) ^
                   ((multiPulseEvent.PhysicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective);
               // The run stops instead of extending the group when exactly one event is
               // reflective, or when two non-reflective events have CursorA values of opposite
               // sign. Math.Sign gives 0 for 0, so two non-reflective events both at CursorA 0
               // also meet the sign test. The non-short-circuit | gives the same result as ||.
               if (onlyOneIsRefl |
                  (!bothAreRefl && Math.Sign(multiPulseEvent.PhysicalEvent.CursorA) == -Math.Sign(singlePulseEvent.PhysicalEvent.CursorA)))
               {
                  // since the multipulse event is beyond the singlepulse one 
                  // and we already have some matching events, do not advance 
                  // the recognized event list
                  if (matchingMultiPulseEvents.Count >= 1 && matchingSinglePulseEvents.Count >= 1)
                  {
                     // we did find another match from the singlepulse past domain, so go and solve 
                     // the matching problem
                     break;
                  }

                  // not yet found anything, fall through to the next match iteration
                  found = true;
                  // Groups always grow in pairs, so this point is reached only with both groups
                  // empty. found then lets the stepping code after the loop pick which cursor to
                  // move.
                  break;
               }
               else
               {
                  // Contains stops an event from being listed twice when only the other table's
                  // cursor moved since the last pass. addedMultiPulseEvent records whether the
                  // multi-pulse side grew on this pass.
                  bool addedMultiPulseEvent = false;
                  if (!matchingMultiPulseEvents.Contains(multiPulseEvent))
                  {
                     matchingMultiPulseEvents.Add(multiPulseEvent);
                     addedMultiPulseEvent = true;
                  }
                  if (!matchingSinglePulseEvents.Contains(singlePulseEvent))
                  {
                     matchingSinglePulseEvents.Add(singlePulseEvent);
                  }
                  // Two events on each side means a many-to-many overlap, which
                  // ResolveMatchingConflict trims. The side that just received a new event is
                  // passed as the reject list and the other as the decide list, each with its own
                  // cursor by reference.
                  if (matchingMultiPulseEvents.Count > 1 && matchingSinglePulseEvents.Count > 1)
                  {
                     if (addedMultiPulseEvent)
                     {
                        ResolveMatchingConflict(matchingMultiPulseEvents, matchingSinglePulseEvents, ref singlePulseIndex, ref multiPulseIndex);
                     }
                     else
                     {
                        ResolveMatchingConflict(matchingSinglePulseEvents, matchingMultiPulseEvents, ref multiPulseIndex, ref singlePulseIndex);
                     }

                     // The trimmed groups are returned as this call's result. The cursors keep
                     // whatever ResolveMatchingConflict left them at.
                     return true;
                  }
               }

               // Two reflective events form a one-to-one group, so both cursors move past them and
               // the call ends.
               if (bothAreRefl)
               {
                  singlePulseIndex++;
                  multiPulseIndex++;
                  return true;
               }

               // Otherwise one cursor moves so the group can extend: the table whose next event
               // starts first moves. Example: next multi CursorA 500 and next single CursorA 480
               // move the single cursor; equal values move the multi cursor.
               if (singlePulseIndex + 1 < singlePulseEventTable.Count &&
                   multiPulseIndex + 1 < multiPulseEventTable.Count)
               {
                  if (multiPulseEventTable[multiPulseIndex + 1].PhysicalEvent.CursorA >
                      singlePulseEventTable[singlePulseIndex + 1].PhysicalEvent.CursorA)
                  {
                     singlePulseIndex++;
                  }
                  else
                  {
                     multiPulseIndex++;
                  }
               }
               else if (singlePulseIndex == singlePulseEventTable.Count - 1)
               {
                  // When one side has no next event, the multi cursor moves if the single table is
                  // at its last entry; otherwise the single cursor moves. Either way a cursor can
                  // reach Count and end that table.
                  multiPulseIndex++;
               }
               else
               {
                  singlePulseIndex++;
               }
            }
         } while (match);

         // A lone one-to-one pair is checked here for being too far apart to be kept together.
         if (matchingSinglePulseEvents.Count == 1 && matchingMultiPulseEvents.Count == 1)
         {
            OlmPhysicalEvent singleMatchEvent = matchingSinglePulseEvents[0];
            OlmPhysicalEvent multiMatchEvent = matchingMultiPulseEvents[0];
            MultiPulseEventAttribute attrSingle = singleMatchEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute attrMulti = multiMatchEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            double eventDistanceCM = Math.Abs(singleMatchEvent.PhysicalEvent.CursorA - multiMatchEvent.PhysicalEvent.CursorA);
            // Too far means more than five times the summed tolerances and also more than twice
            // the larger pulse width. Example: tolerances 2 and 3 give 25, pulse widths 10 and 20
            // give 40, so a distance of 50 passes both limits.
            if (eventDistanceCM > 5 * (singleMatchEvent.PositionTolerance + multiMatchEvent.PositionTolerance) &&
                eventDistanceCM > 2 * Math.Max(attrSingle.DetectionTrace.PulseWidth, attrMulti.DetectionTrace.PulseWidth))
            {
               // we are trying to match two totally unrelated events that must be 
               // shifted around significantly while respecting their value of their 
               // spatial domain
               bool singleIsDegeneratingToPoint = singleMatchEvent.PhysicalEvent.CursorB - singleMatchEvent.PhysicalEvent.CursorA > attrSingle.DetectionTrace.PulseWidth * 50;
               // An event counts as wide when its span exceeds 50 pulse widths. The pair is undone
               // only when exactly one side is wide.
               bool multiIsDegeneratingToPoint = multiMatchEvent.PhysicalEvent.CursorB - multiMatchEvent.PhysicalEvent.CursorA > attrMulti.DetectionTrace.PulseWidth * 50;

               if (singleIsDegeneratingToPoint ^ multiIsDegeneratingToPoint)
               {
                  // we have one reflection where we cannot match any of the OVL events
                  if (singleIsDegeneratingToPoint)
                  {
                     // we have a splice inside ovl and a reflection outside of ovl
                     if (singleMatchEvent.PhysicalEvent.CursorA < multiMatchEvent.PhysicalEvent.CursorA)
                     {
                        // When the wide single-pulse event starts first, the multi cursor steps
                        // back one (not below 0) and the multi group is dropped, leaving the
                        // single event alone. Nulling the local event sends the code below into
                        // its null-event branches.
                        if (multiPulseIndex > 0)
                        {
                           multiPulseIndex--;
                        }
                        matchingMultiPulseEvents.Clear();
                        multiPulseEvent = null;
                     }
                  }
                  else
                  {
                     // we have a reflection inside of ovl and a splice outside of ovl
                     if (singleMatchEvent.PhysicalEvent.CursorA > multiMatchEvent.PhysicalEvent.CursorA)
                     {
                        // This is the mirror case: a wide multi-pulse event that starts first
                        // steps the single cursor back and drops the single group.
                        if (singlePulseIndex > 0)
                        {
                           singlePulseIndex--;
                        }
                        matchingSinglePulseEvents.Clear();
                        singlePulseEvent = null;
                     }
                  }
               }
            }
         }
         // Exactly one of these flags ends up set. A null event on one side moves the other side's
         // cursor, and the single side is tested first.
         bool singlePulseStep = false;
         bool multiPulseStep = false;

         // process the case when both lists do not contain any more events
         if (singlePulseEvent == null)
         {
            multiPulseStep = true;
         }
         else if (multiPulseEvent == null)
         {
            singlePulseStep = true;
         }
         else if (found)
         {
            // We have found one multiPulse event per singlePulse event, advance in the direction 
            // that yields a more likely match.
            if (multiPulseEvent.PhysicalEvent.CursorA < singlePulseEvent.PhysicalEvent.CursorA)
            {
               // The refused pair is resolved by moving the side whose event starts first. If that
               // event is reflective, each cursor is wound back by its group size (the single
               // cursor by size minus one) and the single group is cleared. Otherwise the other
               // cursor steps back one, not below 0, so its event is compared again with the next
               // entry.
               multiPulseStep = true;
               // multiPulse advance
               if ((multiPulseEvent.PhysicalEvent.Status & EventStatus.Reflective) != Ralsanex.Otdr.EventStatus.None)
               {
                  if (matchingSinglePulseEvents.Count > 0)
                  {
                     singlePulseIndex -= matchingSinglePulseEvents.Count - 1;
                  }
                  matchingSinglePulseEvents.Clear();
                  multiPulseIndex -= matchingMultiPulseEvents.Count;
               }
               else
               {
                  if (singlePulseIndex > 0)
                  {
                     singlePulseIndex--;
                  }
               }
            }
            else
            {
               // Mirror of the branch above, for a single-pulse event that starts at or after the
               // multi-pulse one.
               singlePulseStep = true;

               // singlePulse advance
               if ((singlePulseEvent.PhysicalEvent.Status & EventStatus.Reflective) != Ralsanex.Otdr.EventStatus.None)
               {
                  if (matchingMultiPulseEvents.Count > 0)
                  {
                     multiPulseIndex -= matchingMultiPulseEvents.Count - 1;
                  }
                  matchingMultiPulseEvents.Clear();
                  singlePulseIndex -= matchingSinglePulseEvents.Count;
               }
               else
               {
                  if (multiPulseIndex > 0)
                  {
                     multiPulseIndex--;
                  }
               }
            }
         }
         else
         {
            // We did not have any match whatsoever, advance the one which contains 
            // the least advanced event
            if (multiPulseEvent.PhysicalEvent.CursorB > singlePulseEvent.PhysicalEvent.CursorB)
            {
               // With no overlap at all, the side whose event ends first moves. Example: single
               // CursorB 250 and multi CursorB 300 move the single cursor; equal ends move the
               // multi cursor.
               singlePulseStep = true;
            }
            else
            {
               multiPulseStep = true;
            }
         }

         if (singlePulseStep)
         {
            singlePulseIndex++;
            // If the groups are still empty, the stepped event is returned alone as an unmatched
            // event.
            if (matchingSinglePulseEvents.Count + matchingMultiPulseEvents.Count == 0)
            {
               matchingSinglePulseEvents.Add(singlePulseEvent);
            }
         }
         if (multiPulseStep)
         {
            multiPulseIndex++;
            if (matchingSinglePulseEvents.Count + matchingMultiPulseEvents.Count == 0)
            {
               matchingMultiPulseEvents.Add(multiPulseEvent);
            }
         }
         return true;
      }


      /// <summary>
      /// Settles a group where both lists hold at least two events; both must, since the last two
      /// entries of each are read. It decides whether the newest decide event is a poor partner. If
      /// it is, that event is dropped and possibly the older reject event too; otherwise the decide
      /// cursor moves one ahead. The newest reject event is removed in every case.
      /// </summary>
      private void ResolveMatchingConflict(OlmPhysicalEventCollection rejectEventList, OlmPhysicalEventCollection decideEventList, 
                                           ref int decideEventIndex, ref int rejectEventIndex)
      {
         OlmPhysicalEvent lastRejectEvent = rejectEventList[rejectEventList.Count - 1];
         OlmPhysicalEvent prevRejectEvent = rejectEventList[rejectEventList.Count - 2];
         OlmPhysicalEvent lastDecideEvent = decideEventList[decideEventList.Count - 1];
         OlmPhysicalEvent prevDecideEvent = decideEventList[decideEventList.Count - 2];

         // Reject events are sequential when the newer one starts exactly where the older one
         // ends.
         bool rejectEventsAreSequential = (lastRejectEvent.PhysicalEvent.CursorA == prevRejectEvent.PhysicalEvent.CursorB);
         bool position1MatchAmbiguous = false;

         // For sequential reject events, the newest decide event is a poor partner when it lies
         // closer to the newer reject event. Example: reject CursorA 100 and 110 with decide
         // CursorA 108 give 2 < 8, so the match is ambiguous.
         if (rejectEventsAreSequential)
         {
            // reject events are so close that they are just subdivided version of each other
            position1MatchAmbiguous = Math.Abs(lastDecideEvent.PhysicalEvent.CursorA - lastRejectEvent.PhysicalEvent.CursorA) <
               Math.Abs(lastDecideEvent.PhysicalEvent.CursorA - prevRejectEvent.PhysicalEvent.CursorA);
         }
         else
         {
            // These are the distances from the newest decide event's start to the starts of the
            // older and the newer reject events.
            double decideToPrevRejDelta = Math.Abs(lastDecideEvent.PhysicalEvent.CursorA - prevRejectEvent.PhysicalEvent.CursorA);
            double decideToLastRejDelta = Math.Abs(lastDecideEvent.PhysicalEvent.CursorA - lastRejectEvent.PhysicalEvent.CursorA);
            // True when the older decide event is nearer the older reject event than the newest
            // decide event is.
            bool decideToPrevDecideCloser =
               Math.Abs(prevDecideEvent.PhysicalEvent.CursorA - prevRejectEvent.PhysicalEvent.CursorA) <
               Math.Abs(lastDecideEvent.PhysicalEvent.CursorA - prevRejectEvent.PhysicalEvent.CursorA);

            // && binds tighter than ||, so there are three alternatives. First, the older reject
            // is within 2.5 times the distance of the newer one (for 10 and 20, 25 ≥ 20). Second,
            // the newer reject starts within its tolerance of the older reject's end while the
            // older decide event is the nearer. Third, the newer reject lies inside the newest
            // decide event's span.
            position1MatchAmbiguous = 2.5 * decideToPrevRejDelta >= decideToLastRejDelta ||
                                      // the last reject event is on top of the previous reject event
                                      Math.Abs(lastRejectEvent.PhysicalEvent.CursorA - prevRejectEvent.PhysicalEvent.CursorB) <= lastRejectEvent.PositionTolerance && decideToPrevDecideCloser ||
                                      // check if the last reject event lies within the last decide event
                                      (lastRejectEvent.PhysicalEvent.CursorA > lastDecideEvent.PhysicalEvent.CursorA && lastRejectEvent.PhysicalEvent.CursorB <= lastDecideEvent.PhysicalEvent.CursorB);

            // This requires three things: the older reject distance is below half the newer one,
            // the reject events are more than 0.01 apart, and either the 2.5 rule holds or both
            // distances are within the newer reject's tolerance. Example: distances 9 and 20 pass,
            // since 9 < 10 and 22.5 ≥ 20.
            bool rejectOverlapsLastDecide = decideToPrevRejDelta < decideToLastRejDelta / 2 && lastRejectEvent.PhysicalEvent.CursorA > prevRejectEvent.PhysicalEvent.CursorB + .01 &&
                                            (2.5 * decideToPrevRejDelta >= decideToLastRejDelta ||
                                             (decideToPrevRejDelta < lastRejectEvent.PositionTolerance && decideToLastRejDelta < lastRejectEvent.PositionTolerance));
            // Set when, among the three events, a loss and a curve level are both NaN, or when any
            // of the three fails CurveLevelIsValid. In that case the position-based result above
            // is kept.
            bool alertMisalignment = (Double.IsNaN(lastDecideEvent.PhysicalEvent.Loss) || Double.IsNaN(prevRejectEvent.PhysicalEvent.Loss) || Double.IsNaN(lastRejectEvent.PhysicalEvent.Loss)) &&
                                     (Double.IsNaN(lastDecideEvent.PhysicalEvent.CurveLevel) || Double.IsNaN(prevRejectEvent.PhysicalEvent.CurveLevel) || Double.IsNaN(lastRejectEvent.PhysicalEvent.CurveLevel)) ||
                                     (!CurveLevelIsValid(lastDecideEvent)) || (!CurveLevelIsValid(prevRejectEvent)) || (!CurveLevelIsValid(lastRejectEvent));

            // Here the position-based result is replaced by a comparison of loss and curve level
            // values.
            if (rejectOverlapsLastDecide && !alertMisalignment)
            {
               bool decideToRejectCloser = false;

               double dLossTo2nd = Math.Abs(lastDecideEvent.PhysicalEvent.Loss - prevRejectEvent.PhysicalEvent.Loss);
               double dLossTo1st = Math.Abs(lastDecideEvent.PhysicalEvent.Loss - lastRejectEvent.PhysicalEvent.Loss);
               bool lossAlertDifference = false;
               // True when the two reject losses differ by more than a quarter of their sum. For
               // example, 0.2 and 0.5 give 0.3/0.7, about 0.43. Two zero losses give 0/0, which is
               // NaN and compares false.
               bool rejectPairsSmallDiff = (Math.Abs(prevRejectEvent.PhysicalEvent.Loss - lastRejectEvent.PhysicalEvent.Loss) /
                    (prevRejectEvent.PhysicalEvent.Loss + lastRejectEvent.PhysicalEvent.Loss)) > 0.25;
               if (rejectPairsSmallDiff)
               {
                  bool isRejectBiggerPositionTolerance = (lastDecideEvent.PositionTolerance > lastRejectEvent.PositionTolerance);
                  // When the newest decide event's tolerance exceeds the newer reject's, the
                  // decide loss must sit more than 1 above the newer reject's loss and more than 1
                  // below the older one's. Otherwise it must sit more than 1 above the older and
                  // more than 1 below the newer. Failing both, it is enough that the decide loss
                  // is nearer the newer reject's loss.
                  lossAlertDifference =
                                          // Bigger position tolerance: pick the center value if possible
                           ((isRejectBiggerPositionTolerance && lastDecideEvent.PhysicalEvent.Loss > lastRejectEvent.PhysicalEvent.Loss + 1 &&
                            lastDecideEvent.PhysicalEvent.Loss < prevRejectEvent.PhysicalEvent.Loss - 1) ||
                            // Smaller position tolerance or no clear center value: trust the start value 
                           (!isRejectBiggerPositionTolerance && lastDecideEvent.PhysicalEvent.Loss > prevRejectEvent.PhysicalEvent.Loss + 1 &&
                            lastDecideEvent.PhysicalEvent.Loss < lastRejectEvent.PhysicalEvent.Loss - 1)) ||
                            // Otherwise just compare the numbers
                          (dLossTo2nd > dLossTo1st);
               }
               // The same nearness test is applied to curve levels. Either test succeeding marks
               // the newest decide event as a poor partner.
               double dCurveToEnd = Math.Abs(lastDecideEvent.PhysicalEvent.CurveLevel - prevRejectEvent.PhysicalEvent.CurveLevel);
               double dCurveToStart = Math.Abs(lastDecideEvent.PhysicalEvent.CurveLevel - lastRejectEvent.PhysicalEvent.CurveLevel);
               bool curveAlertPositive = dCurveToEnd > dCurveToStart;
               decideToRejectCloser = lossAlertDifference || curveAlertPositive;

               position1MatchAmbiguous = decideToRejectCloser;
            }
         }
         // When ambiguous, the decide event is dropped and the decide cursor stays in place.
         // Otherwise the decide cursor moves one ahead.
         if (position1MatchAmbiguous)
         {
            // remove the element from the one list at the same position where we accepted a match
            decideEventList.Remove(lastDecideEvent);
            // If the newest decide event is less than half as far from the older reject as the
            // older decide event is, the older reject is removed too and the reject cursor steps
            // back one. Example: distances 2 and 10 give 2 < 5.
            if (Math.Abs(lastDecideEvent.PhysicalEvent.CursorA - prevRejectEvent.PhysicalEvent.CursorA) <
                Math.Abs(prevDecideEvent.PhysicalEvent.CursorA - prevRejectEvent.PhysicalEvent.CursorA) / 2)
            {
               // remove the position 2 match as well when both position 1 matches match the same position 2 event
               rejectEventList.Remove(prevRejectEvent);
               rejectEventIndex -= 1;
            }
         }
         else
         {
            decideEventIndex += 1;
         }

         // The newest reject event never stays in the group, so each call shrinks the reject list
         // by at least one.
         rejectEventList.Remove(lastRejectEvent);
      }

      private bool CurveLevelIsValid(OlmPhysicalEvent olmEvent)
      {
         // A curve level counts as valid only when it is more than 1 above the previous Rbs noise
         // level and that Rbs is not flagged as in noise. A NaN level fails the comparison.
         MultiPulseEventAttribute attr = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
         return olmEvent.PhysicalEvent.CurveLevel > (attr.PreviousRbs.NoiseLevel + 1) && (attr.PreviousRbs.IsInNoise == false);
      }

      /// <summary>
      /// Scans an event table for events whose CursorA, widened by their own tolerance, falls in
      /// the query window, and keeps the one with the nearest CursorA. matchinSubEvent is set only
      /// when a sub-event of that event is at least as close as the event itself.
      /// </summary>
      public static OlmPhysicalEvent FindMatchingEvent(OlmPhysicalEventCollection eventTable, double position,
                double positionTolerance, out SubEvent matchinSubEvent)
      {
         OlmPhysicalEvent foundEvent = null;
         matchinSubEvent = null;
         double delta = Double.MaxValue;
         for (int i = 0; i < eventTable.Count; i++)
         {
            OlmPhysicalEvent candidateEvent = eventTable[i];
            // The window test compares CursorA ± event tolerance against position ±
            // positionTolerance. Example: CursorA 98 with tolerance 1 and a query of 100 ± 2 gives
            // 97 ≤ 102 and 99 ≥ 98, so the event qualifies.
            if (candidateEvent.PhysicalEvent.CursorA - candidateEvent.PositionTolerance <= position + positionTolerance &&
                candidateEvent.PhysicalEvent.CursorA + candidateEvent.PositionTolerance >= position - positionTolerance)
            {
               // find the closest match
               double dist = Math.Abs(candidateEvent.PhysicalEvent.CursorA - position);
               // Strict < keeps the earliest of equally near candidates.
               if (dist < delta)
               {
                  foundEvent = candidateEvent;
                  delta = dist;
               }
            }

            // The scan stops once a candidate's lower bound passes the query's upper bound, which
            // relies on the table being in ascending CursorA order.
            if (candidateEvent.PhysicalEvent.CursorA - candidateEvent.PositionTolerance > position + positionTolerance)
            {
               // we are beyond the position we are looking for, break out
               break;
            }
         }
         if (foundEvent != null)
         {
            // delta starts at the parent's distance, so a sub-event must be at least as close as
            // the parent's CursorA, and later sub-events replace earlier ones on ties. Example:
            // query 100, parent at 98, sub-events at 97, 101 and 100.5 pick 101 and then 100.5.
            foreach (SubEvent se in foundEvent.PhysicalEvent.SubEvents)
            {
               double subEventDelta = Math.Abs(se.Position - position);
               if (subEventDelta <= delta)
               {
                  matchinSubEvent = se;
                  delta = subEventDelta;
               }
            }
         }
         return foundEvent;
      }


      /// <summary>
      /// Uses the CursorA and tolerance of the element's event with the smallest tolerance (the
      /// first one on ties). An element with no events leaves position NaN, so no comparison in the
      /// called overload succeeds and null is returned.
      /// </summary>
      public static LinkElement FindMatchingEvent(LinkElementCollection elementTable, BaseLinkElement linkElementToMatch, out SubLinkElement matchingSubElement)
      {
         LinkElement matchingElement;
         double position = Double.NaN;
         double minTolerance = Double.MaxValue;
         foreach (OlmPhysicalEvent olmEvent in linkElementToMatch.PhysicalEvents)
         {
            if (olmEvent.PositionTolerance < minTolerance)
            {
               position = olmEvent.PhysicalEvent.CursorA;
               minTolerance = olmEvent.PositionTolerance;
            }
         }
         FindMatchingEvent(elementTable, position, minTolerance, out matchingElement, out matchingSubElement);
         return matchingElement;
      }


      public static OlmPhysicalEvent FindMatchingEvent(LinkElementCollection elementTable, double position,
                                  double positionTolerance, out LinkElement matchingElement,
                                  out SubLinkElement matchingSubElement)
      {
         // Passing NaN as minAllowedPosition turns the lower-bound filter off, because no value
         // compares below NaN.
         return FindMatchingEvent(elementTable, position, positionTolerance, out matchingElement, out matchingSubElement,
                                  null, false, false, Double.NaN);
      }


      public static OlmPhysicalEvent FindMatchingEvent(LinkElementCollection linkElements, double linkElementPosition,
                        double positionTolerance, out LinkElement matchingElement,
                        out SubLinkElement matchingSubElement, BaseLinkElement excludedElement)
      {
         return FindMatchingEvent(linkElements, linkElementPosition, positionTolerance, out matchingElement, out matchingSubElement,
                                  excludedElement, false, false, Double.NaN);
      }


      public static OlmPhysicalEvent FindMatchingEvent(LinkElementCollection linkElements, double linkElementPosition, double positionTolerance,
                                                       out LinkElement matchingElement, out SubLinkElement matchingSubElement, BaseLinkElement excludedElement,
                                                       bool reflectanceCursorAMatchOnly, bool spliceCursorAMatchOnly)
      {
         return FindMatchingEvent(linkElements, linkElementPosition, positionTolerance, out matchingElement, out matchingSubElement, excludedElement,
                                  reflectanceCursorAMatchOnly, spliceCursorAMatchOnly, Double.NaN);
      }


      /// <summary>
      /// Finds the event, link element and sub-element nearest to a position. Each event is
      /// compared after its wavelength's launch offset is added to the query position. An element
      /// without events is compared by its Position and can become matchingElement without changing
      /// the returned event. The scan stops after the first element that lies wholly beyond the
      /// query window.
      /// </summary>
      public static OlmPhysicalEvent FindMatchingEvent(LinkElementCollection linkElements, double linkElementPosition, double positionTolerance,
                                                       out LinkElement matchingElement, out SubLinkElement matchingSubElement, BaseLinkElement excludedElement,
                                                       bool reflectanceCursorAMatchOnly, bool spliceCursorAMatchOnly, double minAllowedPosition)
      {
         OlmPhysicalEvent foundEvent = null;
         matchingSubElement = null;
         matchingElement = null;
         double delta = Double.MaxValue;
         foreach (LinkElement candidateElement in linkElements)
         {
            // !(x < NaN) is always true, so a NaN minAllowedPosition admits every element. The
            // excluded element is skipped by reference.
            if (candidateElement != excludedElement && !(candidateElement.Position < minAllowedPosition))
            {
               double candidateEndPosition = Double.MaxValue;
               if (candidateElement.PhysicalEvents.Count > 0)
               {
                  // The minimum is only used when UseBestToleranceOnly is set; without it every
                  // event is tested. With it, events with a larger tolerance are skipped, while an
                  // event with a NaN tolerance still passes the !(>) test.
                  double minPositionTolerance = candidateElement.PhysicalEvents[0].PositionTolerance;
                  if (useBestToleranceOnly)
                  {
                     for (int i = 1; i < candidateElement.PhysicalEvents.Count; i++)
                     {
                        minPositionTolerance = Math.Min(minPositionTolerance, candidateElement.PhysicalEvents[i].PositionTolerance);
                     }
                  }
                  foreach (OlmPhysicalEvent olmEvent in candidateElement.PhysicalEvents)
                  {
                     if (!useBestToleranceOnly || !(olmEvent.PositionTolerance > minPositionTolerance))
                     {
                        double launchOffset = MultiWavelengthAnalysis.GetLaunchOffset(linkElements, olmEvent.Wavelength);
                        double sicMatchPosition = linkElementPosition + launchOffset;
                        bool success = false;
                        // A CursorA-only match is used for a reflection when
                        // reflectanceCursorAMatchOnly is set, or for a splice when
                        // spliceCursorAMatchOnly is set, but only for elements without
                        // sub-elements. All other cases use the full span.
                        if (candidateElement.SubLinkElements.Count == 0 &&
                           ((reflectanceCursorAMatchOnly && olmEvent.PhysicalEvent.Type == Ralsanex.Otdr.EventType.Reflection) ||
                           (spliceCursorAMatchOnly && olmEvent.PhysicalEvent.Type == Ralsanex.Otdr.EventType.Splice)))
                        {
                           success = CheckEventPositionStrictMatch(olmEvent, sicMatchPosition, positionTolerance);
                        }
                        else
                        {
                           success = CheckEventPositionMatch(olmEvent, sicMatchPosition, positionTolerance);
                        }
                        if (success)
                        {
                           // The nearest CursorA wins strictly, across all events of all scanned
                           // elements. A new winner clears any sub-element chosen earlier.
                           double dist = Math.Abs(olmEvent.PhysicalEvent.CursorA - sicMatchPosition);
                           if (dist < delta)
                           {
                              foundEvent = olmEvent;
                              matchingElement = candidateElement;
                              matchingSubElement = null;
                              delta = dist;
                           }
                        }
                        // candidateEndPosition tracks the element's earliest lower bound,
                        // converted back to query coordinates; once it exceeds the query's upper
                        // bound, the scan stops. Example: query 1000 ± 5 and an event at CursorA
                        // 1020 with tolerance 2 and offset 0 give 1018 > 1005.
                        candidateEndPosition = Math.Min(candidateEndPosition, olmEvent.PhysicalEvent.CursorA - launchOffset - olmEvent.PositionTolerance);
                     }
                  }
               }
               else
               {
                  double dist = Math.Abs(candidateElement.Position - linkElementPosition);
                  if (dist < delta)
                  {
                     matchingElement = candidateElement;
                     matchingSubElement = null;
                     delta = dist;
                  }
                  candidateEndPosition = candidateElement.Position;
               }
               // Sub-elements are searched only for the element currently holding the best match.
               // Their events are compared with <= against subDelta, so ties favour later
               // sub-elements. The CursorA-only test here is chosen by reflectanceCursorAMatchOnly
               // alone, with no event-type check.
               if (matchingElement == candidateElement)
               {
                  double subDelta = Double.MaxValue;
                  foreach (SubLinkElement candidateSubElement in candidateElement.SubLinkElements)
                  {
                     if (candidateSubElement != excludedElement)
                     {
                        if (candidateSubElement.PhysicalEvents.Count > 0)
                        {
                           foreach (OlmPhysicalEvent olmEvent in candidateSubElement.PhysicalEvents)
                           {
                              double launchOffset = MultiWavelengthAnalysis.GetLaunchOffset(linkElements, olmEvent.Wavelength);
                              double sicMatchPosition = linkElementPosition + launchOffset;
                              bool success = false;
                              if (reflectanceCursorAMatchOnly)
                              {
                                 success = CheckEventPositionStrictMatch(olmEvent, sicMatchPosition, positionTolerance);
                              }
                              else
                              {
                                 success = CheckEventPositionMatch(olmEvent, sicMatchPosition, positionTolerance);
                              }
                              if (success)
                              {
                                 double dist = Math.Abs(olmEvent.PhysicalEvent.CursorA - sicMatchPosition);
                                 if (dist <= subDelta)
                                 {
                                    foundEvent = olmEvent;
                                    matchingSubElement = candidateSubElement;
                                    subDelta = dist;
                                 }
                              }
                              candidateEndPosition = Math.Min(candidateEndPosition, olmEvent.PhysicalEvent.CursorA - launchOffset - olmEvent.PositionTolerance);
                           }
                        }
                        else
                        {
                           // A sub-element without events is taken when its Position is at least
                           // as close as the parent's best distance delta. It clears foundEvent,
                           // so the result names the sub-element with no event.
                           double dist = Math.Abs(candidateSubElement.Position - linkElementPosition);
                           if (dist <= delta)
                           {
                              foundEvent = null;
                              matchingSubElement = candidateSubElement;
                              subDelta = dist;
                           }
                           candidateEndPosition = candidateSubElement.Position;
                        }
                     }
                  }
                  // foundEvent is kept here, so for a group element with no matched sub-element
                  // the method can return an event while matchingElement is null.
                  if (LinkElement.IsGroup(candidateElement) && matchingSubElement == null)
                  {
                     // no sub element matched, so don't associate the parent to the current link element
                     matchingElement = null;
                  }
               }
               if (candidateEndPosition > linkElementPosition + positionTolerance)
               {
                  break;
               }
            }
         }
         return foundEvent;
      }


      /// <summary>
      /// This variant takes the query position and tolerance from elementToMatch, skips every
      /// element in excludedElements by reference, and does not look at sub-elements. The tolerance
      /// is the smallest of elementToMatch's event tolerances, or NaN if it has no events.
      /// </summary>
      public static OlmPhysicalEvent FindMatchingEvent(LinkElementCollection linkElements, LinkElement elementToMatch, out LinkElement matchingElement,
                                                       LinkElementCollection excludedElements, bool cursorAMatchOnly)
      {
         OlmPhysicalEvent foundEvent = null;
         matchingElement = null;
         double delta = Double.MaxValue;
         double position = elementToMatch.Position;
         double positionTolerance = GetPositionTolerance(elementToMatch);
         foreach (LinkElement candidateElement in linkElements)
         {
            bool skipElement = false;
            foreach (LinkElement excludedElement in excludedElements)
            {
               if (candidateElement == excludedElement)
               {
                  skipElement = true;
                  break;
               }
            }

            if (!skipElement)
            {
               double candidateEndPosition = Double.MaxValue;
               if (candidateElement.PhysicalEvents.Count > 0)
               {
                  foreach (OlmPhysicalEvent olmEvent in candidateElement.PhysicalEvents)
                  {
                     double launchOffset = MultiWavelengthAnalysis.GetLaunchOffset(linkElements, olmEvent.Wavelength);
                     double sicMatchPosition = position + launchOffset;
                     bool success = false;
                     // CursorA-only matching applies when cursorAMatchOnly is set, but only to
                     // reflections in elements without sub-elements.
                     if (cursorAMatchOnly && candidateElement.SubLinkElements.Count == 0 && olmEvent.PhysicalEvent.Type == Ralsanex.Otdr.EventType.Reflection)
                     {
                        success = CheckEventPositionStrictMatch(olmEvent, sicMatchPosition, positionTolerance);
                     }
                     else
                     {
                        success = CheckEventPositionMatch(olmEvent, sicMatchPosition, positionTolerance);
                     }
                     if (success)
                     {
                        double dist = Math.Abs(olmEvent.PhysicalEvent.CursorA - sicMatchPosition);
                        if (dist < delta)
                        {
                           foundEvent = olmEvent;
                           matchingElement = candidateElement;
                           delta = dist;
                        }
                     }
                     candidateEndPosition = Math.Min(candidateEndPosition, olmEvent.PhysicalEvent.CursorA - launchOffset - olmEvent.PositionTolerance);
                  }
               }
               else
               {
                  double dist = Math.Abs(candidateElement.Position - position);
                  if (dist < delta)
                  {
                     matchingElement = candidateElement;
                     delta = dist;
                  }
                  candidateEndPosition = candidateElement.Position;
               }
               // Same early stop as in the overload above.
               if (candidateEndPosition > position + positionTolerance)
               {
                  break;
               }
            }
         }
         return foundEvent;
      }


      /// <summary>
      /// Example method of event matching.
      /// </summary>
      /// <param name="olmEvent"></param>
      /// <param name="singlePulseTrace"></param>
      /// <returns></returns>
      public static PhysicalEvent FindMatchingEvent(OlmPhysicalEvent olmEvent, SinglePulseTrace singlePulseTrace)
      {
         // Returns the nearest single-pulse event whose span, widened by both tolerances, overlaps
         // olmEvent's span. Each event's tolerance comes from ComputeEventPositionTolerance on the
         // trace.
         PhysicalEvent matchingEvent = null;
         double delta = Double.MaxValue;
         foreach (PhysicalEvent singlePulseEvent in singlePulseTrace.PhysicalEvents)
         {
            double tolerance = MultiPulseAnalysis.ComputeEventPositionTolerance(singlePulseTrace, singlePulseEvent);
            if (CheckEventPositionMatch(olmEvent, singlePulseEvent, tolerance))
            {
               double dist = Math.Abs(olmEvent.PhysicalEvent.CursorA - singlePulseEvent.CursorA);
               // Among overlapping events the nearest CursorA wins, with later ones winning ties.
               // The first overlapping event that is farther than the best ends the scan, while
               // non-overlapping events are skipped.
               if (dist <= delta)
               {
                  matchingEvent = singlePulseEvent;
                  delta = dist;
               }
               else
               {
                  break;
               }
            }
         }
         return matchingEvent;
      }

      internal class PhysicalEventAndSubPair
      {
         /// <summary>
         /// Result holder for FindMatchingEventAndSub; subEvent stays null when no sub-event was
         /// chosen.
         /// </summary>
         public PhysicalEvent physicalEvent;
         public SubEvent subEvent;
      }


      /// <summary>
      /// Example method of event matching.
      /// </summary>
      /// <param name="olmEvent"></param>
      /// <param name="singlePulseTrace"></param>
      /// <returns></returns>
      internal static PhysicalEventAndSubPair FindMatchingEventAndSub(OlmPhysicalEvent olmEvent, SinglePulseTrace singlePulseTrace)
      {
         // setup normal return values
         PhysicalEventAndSubPair returnPair = new PhysicalEventAndSubPair();
         // The parent match comes from FindMatchingEvent above, so the same overlap and nearest
         // rules apply.
         returnPair.physicalEvent = FindMatchingEvent(olmEvent, singlePulseTrace);
         if (returnPair.physicalEvent == null)
         {
            // there is no matching parent event
            return returnPair;
         }
         if (returnPair.physicalEvent.SubEvents.Count == 0)
         {
            // the found parent event does not have any sub events
            return returnPair;
         }
         double delta = Double.MaxValue;
         double tolerance = MultiPulseAnalysis.ComputeEventPositionTolerance(singlePulseTrace, returnPair.physicalEvent);
         // iterate over the sub events of the found parent event
         foreach (SubEvent singlePulseSubEvent in returnPair.physicalEvent.SubEvents)
         {
            // find the closest sub event
            double dist = Math.Abs(olmEvent.PhysicalEvent.CursorA - singlePulseSubEvent.Position);
            // Sub-events are picked by distance alone. The first one is always taken because delta
            // starts at MaxValue, ties go to later ones, and the scan stops once distances grow.
            if (dist <= delta)
            {
               returnPair.subEvent = singlePulseSubEvent;
               delta = dist;
            }
            else
            {
               break;
            }
         }
         // return the matching parent event and sub event
         return returnPair;
      }


      /// <summary>
      /// Uses no excluded element and full-span matching for both event types.
      /// </summary>
      internal static LinkElementPair FindMatchingElement(LinkElementCollection linkElements, double linkElementPosition, double positionTolerance)
      {
         return FindMatchingElement(linkElements, linkElementPosition, positionTolerance, null, false, false);
      }


      internal static LinkElementPair FindMatchingElement(LinkElementCollection linkElements, BaseLinkElement refElement)
      {
         // Takes the reference's Position and the smallest of its event tolerances.
         return FindMatchingElement(linkElements, refElement.Position, GetPositionTolerance(refElement), null, false, false);
      }


      internal static LinkElementPair FindMatchingElement(LinkElementCollection linkElements, double linkElementPosition, double positionTolerance,
                                                          BaseLinkElement excludedElement, bool reflectanceCursorAMatchOnly, bool spliceCursorAMatchOnly)
      {
         LinkElement matchingElement;
         SubLinkElement matchingSubElement;
         FindMatchingEvent(linkElements, linkElementPosition, positionTolerance, out matchingElement, out matchingSubElement, excludedElement,
                           reflectanceCursorAMatchOnly, spliceCursorAMatchOnly, Double.NaN);
         // When a sub-element matched, the pair stays as the constructor built it from both
         // values. Otherwise it is reset to hold only the parent, which may itself be null.
         LinkElementPair elementPair = new LinkElementPair(matchingElement, matchingSubElement);
         if (matchingSubElement == null)
         {
            // no sub element matched, the pair only holds the parent element
            elementPair.LinkElement = matchingElement;
            elementPair.GroupElement = null;
         }
         return elementPair;
      }


      /// <summary>
      /// Walks the events in order and keeps the last one whose CursorA distance to the reference
      /// kept shrinking. The first distance that does not shrink, including a tie or NaN, ends the
      /// walk. Example: distances 30, 10, 10 return the second event. An empty collection gives
      /// null.
      /// </summary>
      public static OlmPhysicalEvent FindBestMatchingEvent(OlmPhysicalEventCollection olmEvents, OlmPhysicalEvent refEvent)
      {
         OlmPhysicalEvent bestEvent = null;
         double delta = Double.MaxValue;
         foreach (OlmPhysicalEvent olmEvent in olmEvents)
         {
            double dist = Math.Abs(olmEvent.PhysicalEvent.CursorA - refEvent.PhysicalEvent.CursorA);
            if (!(dist < delta))
            {
               // the events are moving away from the reference event
               break;
            }
            delta = dist;
            bestEvent = olmEvent;
         }
         return bestEvent;
      }

      /// <summary>
      /// One slot of a matching history: the element assigned to an event (null for none) and its
      /// correlation score.
      /// </summary>
      private class MatchingElement : ICloneable
      {
         public LinkElement element;
         public double correlation;

         public MatchingElement(LinkElement element, double correlation)
         {
            this.element = element;
            this.correlation = correlation;
         }

         #region ICloneable Members

         public virtual Object Clone()
         {
            // MemberwiseClone copies the correlation value, and CloneReferenceMembers then swaps
            // in a clone of the element, so the copy does not share it.
            MatchingElement clone = (MatchingElement)this.MemberwiseClone();
            clone.CloneReferenceMembers();

            return clone;
         }


         protected virtual void CloneReferenceMembers()
         {
            if (element != null)
            {
               element = (LinkElement)element.Clone();
            }
         }


         #endregion

         public override string ToString()
         {
            if (element == null)
            {
               return "null; Corr=" + correlation.ToString();
            }
            else
            {
               return "Pos=" + element.Position.ToString() + "m; Corr=" + correlation.ToString();
            }
         }
      }

      /// <summary>
      /// An ordered list of slots indexed like the event collection, where slot i holds the element
      /// chosen for event i. A slot itself can be null when Append pads the list.
      /// </summary>
      private class MatchingElements : Collection<MatchingElement>, ICloneable
      {
         // the best correlation found for a given event matching
         private double correlation;

         public MatchingElements()
         {
         }

         public MatchingElements(int count)
         {
            for (int i = 0; i < count; i++)
            {
               // Pre-fills count empty slots with NaN correlation, so MatchingCorrelation of a
               // fresh instance is NaN while its Correlation field keeps its default of 0.
               Add(new MatchingElement(null, Double.NaN));
            }
         }


         /// <summary>
         /// returns the sum of all the correlation numbers of the individual elements. Be wary about a NaN return value which means that no element
         /// has been matched.
         /// </summary>
         public double MatchingCorrelation
         {
            get
            {
               // An empty list gives NaN. Null slots are skipped, but any slot with a NaN
               // correlation makes the sum NaN. Example: 0.75, 0 and -0.1 sum to 0.65.
               if (Count == 0)
               {
                  return Double.NaN;
               }

               double correlation = 0;
               foreach (MatchingElement matchingElement in this)
               {
                  if (matchingElement != null)
                  {
                     correlation += matchingElement.correlation;
                  }
               }
               return correlation;
            }
         }


         public double Correlation
         {
            // This is the stored score, set by the search when a history becomes the best. Unlike
            // MatchingCorrelation, it is not recomputed from the slots.
            get { return correlation; }
            set { correlation = value; }
         }

         #region ICloneable Members

         public virtual Object Clone()
         {
            // Deep copy: each slot is cloned along with its element, and null slots stay null.
            MatchingElements clone = new MatchingElements();
            foreach (MatchingElement matchingElement in Items)
            {
               if (matchingElement != null)
               {
                  clone.Add((MatchingElement)matchingElement.Clone());
               }
               else
               {
                  clone.Add(matchingElement);
               }
            }
            clone.correlation = correlation;
            return clone;
         }

         #endregion

         public MatchingElements GetCopy()
         {
            // Shallow copy: the new list shares the slot objects. The search stores snapshots this
            // way, and they keep their values because Append, Copy and Update put new slot objects
            // in place rather than changing existing ones.
            MatchingElements clone = new MatchingElements();
            foreach (MatchingElement matchingElement in Items)
            {
               clone.Add(matchingElement);
            }
            clone.correlation = correlation;
            return clone;
         }

         public LinkElementCollection GetMatchingList()
         {
            // Returns null when empty. Otherwise it returns one element per slot, null where no
            // element was assigned, so positions stay aligned with event indices.
            if (Count == 0)
            {
               return null;
            }
            LinkElementCollection matchingList = new LinkElementCollection();
            foreach (MatchingElement matchingElement in this)
            {
               matchingList.Add(matchingElement.element);
            }
            return matchingList;
         }

         /// <summary>
         /// returns true when an element of the parameter list beyond 'edgeIndex' is also found in the current list
         /// before 'edgeIndex'. Checking is done using the references.
         /// </summary>
         /// <param name="matchingElements"></param>
         /// <param name="edgeIndex"></param>
         /// <returns></returns>
         public bool ContainsSameElementFromEdge(MatchingElements matchingElements, int edgeIndex)
         {
            // Compares the parameter list's slots after edgeIndex with this list's slots before
            // edgeIndex (clipped to Count), by reference and ignoring null elements. Example:
            // edgeIndex 2 checks parameter slots 3 onward against slots 0 and 1.
            int minIndex = Math.Min(edgeIndex, Count);
            for (int i = edgeIndex + 1; i < matchingElements.Count; i++)
            {
               LinkElement element = matchingElements[i].element;
               if (element != null)
               {
                  for (int j = 0; j < minIndex; j++)
                  {
                     if (base[j].element == element)
                     {
                        return true;
                     }
                  }
               }
            }
            return false;
         }


         /// <summary>
         /// returns true when the current element list contains the parameter element within the first 'upToindex' items.
         /// Checking is done using the references to prevent incorrect equality between nearly identical events that have
         /// other different parameters.
         /// </summary>
         /// <param name="element"></param>
         /// <param name="upToindex"></param>
         /// <returns></returns>
         public bool Contains(LinkElement element, int upToindex)
         {
            // upToindex is inclusive and clipped to the last slot. A null element matches a slot
            // with no element.
            int minIndex = Math.Min(upToindex, Count - 1);
            for (int i = 0; i <= minIndex; i++)
            {
               if (base[i].element == element)
               {
                  return true;
               }
            }
            return false;
         }


         public bool ContainsAt(LinkElement element, int index)
         {
            // Out-of-range indexes, including negative ones, give false rather than throwing.
            if (Count <= index || index < 0)
            {
               return false;
            }
            if (base[index].element == element)
            {
               return true;
            }
            return false;
         }


         public bool CanReuse(LinkElement element, OlmPhysicalEvent olmEvent, OlmPhysicalEventCollection olmEvents)
         {
            // Reuse requires the event's index in olmEvents, this list holding element at that
            // same index with a non-NaN correlation, and no later slot's element overlapping the
            // event.
            int index = olmEvents.IndexOf(olmEvent);

            if (index < 0)
            {
               return false;
            }

            if (!ContainsAt(element, index))
            {
               return false;
            }

            if (Double.IsNaN(base[index].correlation))
            {
               return false;
            }

            // check if any other element in this match set is at the new proposed position 
            for (int i = index + 1; i < Count; i++)
            {
               if (CheckEventPositionMatch(base[i].element, olmEvent))
               {
                  return false;
               }
            }
            return true;
         }


         public MatchingElements Extract(int toIndex)
         {
            MatchingElements clone = new MatchingElements();
            // Copies slots 0 through toIndex inclusive, sharing the slot objects, and takes the
            // Correlation from slot toIndex. A toIndex of -1 yields an empty list with Correlation
            // 0.
            for (int i = 0; i <= toIndex; i++)
            {
               clone.Add(base[i]);
            }
            if (toIndex >= 0)
            {
               clone.correlation = this[toIndex].correlation;
            }
            return clone;
         }


         public LinkElement GetMatchingElement(int eventIndex)
         {
            // An out-of-range index gives null, which the overlap checks treat as no match.
            if (eventIndex < 0 || eventIndex >= Count)
            {
               return null;
            }
            return base[eventIndex].element;
         }


         public double GetMatchingCorrelation(int eventIndex)
         {
            // An out-of-range index gives Double.MinValue rather than NaN.
            if (eventIndex < 0 || eventIndex >= Count)
            {
               return Double.MinValue;
            }
            return base[eventIndex].correlation;
         }


         public string GetMatchingIndexString(LinkElementCollection elements)
         {
            // Builds pairs of slot index and element index in elements, such as (0,3) (1,#). #
            // marks a slot with no element, and -1 appears when the element is not in elements.
            string str = String.Empty;
            for (int i = 0; i < Count; i++)
            {
               if (i > 0)
               {
                  str += " ";

               }
               str += "(" + i.ToString() + ",";
               if (base[i].element == null)
               {
                  str += "#)";
               }
               else
               {
                  str += elements.IndexOf(base[i].element).ToString() + ")";
               }
            }
            return str;
         }


         public void Update(MatchingElements matchingElements)
         {
            // Overwrites the overlapping prefix and appends the rest; slots beyond the source's
            // length are kept.
            int maxIndex = Math.Min(matchingElements.Count, Count);
            for (int i = 0; i < maxIndex; i++)
            {
               base[i] = matchingElements[i];
            }
            for (int i = maxIndex; i < matchingElements.Count; i++)
            {
               Add(matchingElements[i]);
            }
         }


         public void Update(int index, MatchingElement matchingElement)
         {
            // Indexes at or past Count are ignored without error.
            if (index < Count)
            {
               base[index] = matchingElement;
            }
         }


         public void Append(int index, MatchingElement matchingElement)
         {
            // Pads the list with null slots up to index. Example: with Count 1, index 3 adds three
            // null slots and then fills slot 3.
            while (index >= Count)
            {
               Add(null);
            }
            base[index] = matchingElement;
         }


         public void Copy(int index, MatchingElements source)
         {
            // Replaces slots 0 through index inclusive with fresh copies of the source's element
            // and correlation; an index of -1 does nothing. Both lists need at least index + 1
            // slots.
            for (int i = 0; i <= index; i++)
            {
               base[i] = new MatchingElement(source[i].element, source[i].correlation);
            }
         }


         public override string ToString()
         {
            return "Count=" + Count.ToString() + "; Corr=" + correlation.ToString();
         }


         public string GetDebugInfo()
         {
            string s = String.Empty;
            foreach (MatchingElement matchingElement in this)
            {
               if (matchingElement == null || matchingElement.element == null)
               {
                  s += "\t--- - 0.000";
               }
               else
               {
                  // Each entry shows the first event's CursorA, the first letter of its event type
                  // name, and the correlation, separated by tabs.
                  s += String.Format("\t{0:0.0}m {1} {2:0.000}",
                     matchingElement.element.PhysicalEvents[0].PhysicalEvent.CursorA,
                     matchingElement.element.PhysicalEvents[0].PhysicalEvent.Type.ToString().Substring(0, 1),
                     matchingElement.correlation);
               }
            }
            return s;
         }


         /// <summary>
         /// finds the first linkElement up from the index 
         /// </summary>
         /// <param name="upToIdx"></param>
         /// <returns></returns>
         public LinkElement GetFirstMatchingElementUpFromIndex(int upToIdx)
         {
            // Returns the first assigned element at or after upToIdx, or null if none follows.
            for (int i = upToIdx; i < Count; i++)
            {
               if (base[i].element != null)
               {
                  return base[i].element;
               }
            }
            return null;
         }
      }

      // for standalone testing during design
      private class TraceMatching
      {
         /// <summary>
         /// A snapshot of a history together with depth and call counts; through GetCopy it shares
         /// slot objects with the history.
         /// </summary>
         public MatchingElements matchingElements;
         public int recursionDepth;
         public int recursionCalls;

         public TraceMatching(MatchingElements matchingElements, int depth, int calls)
         {
            this.matchingElements = matchingElements.GetCopy();
            recursionCalls = calls;
            recursionDepth = depth;
         }

         public override string ToString()
         {
            return "Count=" + matchingElements.Count.ToString() +
                   "; Depth=" + recursionDepth.ToString() +
                   "; Calls=" + recursionCalls.ToString();
         }
      }

      private class TraceMatchingCollection : Collection<TraceMatching>
      {
         /// <summary>
         /// When allow is false, Last returns null and Store does nothing.
         /// </summary>
         public bool allow;
         public TraceMatchingCollection(bool allowTrace)
         {
            allow = allowTrace;
         }

         public TraceMatching Last()
         {
            if (!allow)
            {
               return null;
            }

            if (Count == 0)
            {
               // With tracing on, an empty collection throws instead of returning null.
               throw new IndexOutOfRangeException();
            }
            return base[Count - 1];
         }

         public void Store(int index, MatchingElements matchingElements)
         {
            // Only index 0 is stored, with depth and calls recorded as 0.
            if (index == 0 && allow)
            {
               Add(new TraceMatching(matchingElements, 0, 0));
            }
         }
      }

      public static bool CheckEventPositionMatch(OlmPhysicalEvent olmEvent, double position, double positionTolerance)
      {
         // Tests overlap between the event span [CursorA - t, CursorB + t] and the window position
         // ± positionTolerance, where t is the event's own tolerance, or 1 when that is NaN.
         // Example: span 100 to 104 with t 2 and query 108 ± 3 gives 98 ≤ 111 and 106 ≥ 105, a
         // match.
         double eventPositionTolerance = olmEvent.PositionTolerance;
         if (Double.IsNaN(eventPositionTolerance))
         {
            eventPositionTolerance = 1;
         }
         return olmEvent.PhysicalEvent.CursorA - eventPositionTolerance <= position + positionTolerance &&
                olmEvent.PhysicalEvent.CursorB + eventPositionTolerance >= position - positionTolerance;
      }


      public static bool CheckEventPositionMatch(PhysicalEvent otdrEvent, double position, double positionTolerance)
      {
         // Same overlap test without an event tolerance, for plain PhysicalEvent spans.
         return otdrEvent.CursorA <= position + positionTolerance &&
                otdrEvent.CursorB >= position - positionTolerance;
      }


      /// <summary>
      /// Only matches the cursor A of both events, meaning main reflectances and splices. does not match cursor B as well.
      /// </summary>
      /// <param name="olmEvent"></param>
      /// <param name="position"></param>
      /// <param name="positionTolerance"></param>
      /// <returns></returns>
      internal static bool CheckEventPositionStrictMatch(OlmPhysicalEvent olmEvent, double position, double positionTolerance)
      {
         // Like the span test, but both bounds come from CursorA, so an event whose CursorB
         // reaches the query but whose CursorA does not will fail.
         double eventPositionTolerance = olmEvent.PositionTolerance;
         if (Double.IsNaN(eventPositionTolerance))
         {
            eventPositionTolerance = 1;
         }
         return olmEvent.PhysicalEvent.CursorA - eventPositionTolerance <= position + positionTolerance &&
                olmEvent.PhysicalEvent.CursorA + eventPositionTolerance >= position - positionTolerance;
      }


      private static bool CheckEventPositionMatch(OlmPhysicalEvent olmEvent, PhysicalEvent physicalEvent, double positionTolerance)
      {
         // Tests overlap with a gap allowed of up to both tolerances added: either event may start
         // at most that far after the other one ends.
         return olmEvent.PhysicalEvent.CursorA - physicalEvent.CursorB <= olmEvent.PositionTolerance + positionTolerance &&
                physicalEvent.CursorA - olmEvent.PhysicalEvent.CursorB <= olmEvent.PositionTolerance + positionTolerance;
      }

      private static bool CheckEventPositionMatch(OlmPhysicalEvent event1, OlmPhysicalEvent event2)
      {
         // A margin factor of 1, so the allowed gap is the summed tolerances.
         return CheckEventPositionMatch(event1, event2, 1);
      }


      public static bool CheckEventPositionMatch(OlmPhysicalEvent event1, OlmPhysicalEvent event2, double marginFactor)
      {
         double positionTolerance = GetCombinedPositionTolerance(event1, event2);
         return CheckEventPositionMatch(event1, event2, marginFactor, positionTolerance);
      }

      internal static bool CheckEventPositionMatch(OlmPhysicalEvent event1, OlmPhysicalEvent event2,
                                                   double marginFactor, double positionTolerance)
      {
         // Two events match when neither starts more than marginFactor times the tolerance after
         // the other ends; a null event never matches. Example: spans 100 to 102 and 105 to 106
         // with tolerances 2 and 1.5 allow 3.5, and 105 - 102 = 3, so they match.
         double halfMargin = marginFactor * positionTolerance;
         bool matchPosition = event1 != null && event2 != null &&
             event1.PhysicalEvent.CursorA - event2.PhysicalEvent.CursorB <= halfMargin &&
             event2.PhysicalEvent.CursorA - event1.PhysicalEvent.CursorB <= halfMargin;
         return matchPosition;
      }


      public static bool CheckEventStartPositionMatch(OlmPhysicalEvent event1, OlmPhysicalEvent event2)
      {
         // Compares starts only: the CursorA values must be within the summed tolerances, and null
         // gives false.
         double halfMargin = GetCombinedPositionTolerance(event1, event2);
         bool match = event1 != null && event2 != null &&
             Math.Abs(event1.PhysicalEvent.CursorA - event2.PhysicalEvent.CursorA) <= halfMargin;
         return match;
      }


      public static bool CheckEventPositionMatch(LinkElement linkElement, OlmPhysicalEvent olmEvent)
      {
         // True when any event of the element or of its sub-elements overlaps olmEvent, with the
         // summed tolerance doubled when either event is a splice. Null arguments give false.
         if (linkElement == null || olmEvent == null)
         {
            return false;
         }
         foreach (OlmPhysicalEvent linkElementEvent in linkElement.PhysicalEvents)
         {
            double positionTolerance = GetSpliceAwareCombinedPositionTolerance(linkElementEvent, olmEvent);
            if (CheckEventPositionMatch(linkElementEvent, olmEvent, 1, positionTolerance))
            {
               return true;
            }
         }
         foreach (SubLinkElement subElement in linkElement.SubLinkElements)
         {
            foreach (OlmPhysicalEvent linkElementEvent in subElement.PhysicalEvents)
            {
               double positionTolerance = GetSpliceAwareCombinedPositionTolerance(linkElementEvent, olmEvent);
               if (CheckEventPositionMatch(linkElementEvent, olmEvent, 1, positionTolerance))
               {
                  return true;
               }
            }
         }
         return false;
      }


      public static bool CheckEventPositionMatch(LinkElement linkElement, double position, double positionTolerance)
      {
         // Runs the span test against the element's own events only; sub-elements are not checked.
         foreach (OlmPhysicalEvent linkElementEvent in linkElement.PhysicalEvents)
         {
            if (CheckEventPositionMatch(linkElementEvent, position, positionTolerance))
            {
               return true;
            }
         }
         return false;
      }


      internal static double GetCombinedPositionTolerance(OlmPhysicalEvent olmPhysicalEvent, BaseLinkElement linkElement)
      {
         // Starts from the event's tolerance, or NaN when the event is null, and combines it
         // through DspTools.Max with each element event's summed tolerance against the event.
         double positionTolerance = Double.NaN;
         if (olmPhysicalEvent != null)
         {
            positionTolerance = olmPhysicalEvent.PositionTolerance;
         }
         foreach (OlmPhysicalEvent evt in linkElement.PhysicalEvents)
         {
            positionTolerance = DspTools.Max(positionTolerance, GetCombinedPositionTolerance(evt, olmPhysicalEvent));
         }
         return positionTolerance;
      }

      public static double GetCombinedPositionTolerance(OlmPhysicalEvent event1, OlmPhysicalEvent event2)
      {
         // Null events contribute nothing: both null give 0, one null gives the other's tolerance,
         // and otherwise the result is the sum.
         if (event1 == null && event2 == null)
         {
            return 0;
         }

         if (event2 == null)
         {
            return event1.PositionTolerance;
         }

         if (event1 == null)
         {
            return event2.PositionTolerance;
         }

         return event1.PositionTolerance + event2.PositionTolerance;
      }


      internal static double GetSpliceAwareCombinedPositionTolerance(OlmPhysicalEvent event1, OlmPhysicalEvent event2)
      {
         // Example: tolerances 2 and 3 give 5, or 10 when either event is a splice.
         double toleranceFactor = 1;
         if (MultiPulseAnalysis.IsSplice(event1) || MultiPulseAnalysis.IsSplice(event2))
         {
            toleranceFactor = 2;
         }
         return toleranceFactor * GetCombinedPositionTolerance(event1, event2);
      }

      public static double GetPositionTolerance(BaseLinkElement linkElement, BaseLinkElement linkElement2)
      {
         double tolerance1 = GetPositionTolerance(linkElement);
         double tolerance2 = GetPositionTolerance(linkElement2);
         // Root of the sum of squares: tolerances 3 and 4 give 5.
         return Math.Sqrt(tolerance1 * tolerance1 + tolerance2 * tolerance2);
      }

      public static double GetPositionTolerance(BaseLinkElement linkElement)
      {
         // Takes the smallest event tolerance through DspTools.Min. A null element, or one with no
         // events, gives NaN.
         double positionTolerance = Double.NaN;
         if (linkElement == null)
         {
            return positionTolerance;
         }
         foreach (OlmPhysicalEvent evt in linkElement.PhysicalEvents)
         {
            positionTolerance = DspTools.Min(positionTolerance, evt.PositionTolerance);
         }
         return positionTolerance;
      }


      /// <summary>
      /// computes a matching correlation between the event and the link element.
      /// Bigger values mean a better match; 0 means no match within position tolerance. When link ends
      /// must match, 1 is returned for a matching pair of terminus events and 0 otherwise.
      /// </summary>
      /// <param name="element"></param>
      /// <param name="olmEvent"></param>
      /// <returns></returns>
      private double ComputeMatchingCorrelation(LinkElement element, OlmPhysicalEvent olmEvent)
      {
         // && binds tighter than ||, so a pair counts as terminus when a non-null element has the
         // link start or end flag, or when the event has the span start or end flag.
         bool elementIsATerminatioEvent =
             element != null && (((element.Status & LinkElementStatus.LinkStart) != LinkElementStatus.None) || ((element.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.None)) ||
             ((olmEvent.PhysicalEvent.Status & EventStatus.SpanStart) != EventStatus.None || (olmEvent.PhysicalEvent.Status & EventStatus.SpanEnd) != EventStatus.None);

         if (enforceLinkEndsMatch && elementIsATerminatioEvent)
         {
            // With no element, the result is 1 unless the event carries a span flag, in which case
            // it is 0. With an element, a mismatch of the start flags or of the end flags gives 0,
            // and otherwise 1.
            double correlation = 1;
            if (element == null)
            {
               if ((olmEvent.PhysicalEvent.Status & (EventStatus.SpanStart | EventStatus.SpanEnd)) != EventStatus.None)
               {
                  correlation = 0;
               }
            }
            // link element is a terminus event
            else if (((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.None) ^
                     ((olmEvent.PhysicalEvent.Status & EventStatus.SpanStart) == EventStatus.None) ||
                    ((element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.None) ^
                     ((olmEvent.PhysicalEvent.Status & EventStatus.SpanEnd) == EventStatus.None))
            {
               // only one event is terminus event and one isn't, fail matching
               correlation = 0;
            }
            return correlation;
         }

         // The element's event at the same wavelength is compared, falling back to its first
         // event, so the element must be non-null and have events here.
         OlmPhysicalEvent matchingOlmPhysicalEvent = element.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
         if (matchingOlmPhysicalEvent == null)
         {
            matchingOlmPhysicalEvent = element.PhysicalEvents[0];
         }
         // corrPosition falls linearly from 1 at zero distance to 0 at the splice-aware tolerance,
         // comparing the element's Position with the event's Position. Example: tolerances 2 and 2
         // give 4, and a distance of 1 scores 0.75; with a splice the tolerance is 8 and the score
         // 0.875. Double.Epsilon avoids dividing by zero when the tolerance is zero.
         double positionTolerance = GetSpliceAwareCombinedPositionTolerance(olmEvent, matchingOlmPhysicalEvent);
         double pdelta = positionTolerance;
         if (element != null)
         {
            pdelta = element.Position - olmEvent.PhysicalEvent.Position;
         }
         double corrPosition = Math.Max(0, 1 - Math.Abs(pdelta) / (positionTolerance + Double.Epsilon));

         // wavelength independent DC value of the event
         double corrDC = 0;
         // Loss and reflectance only count when the compared event truly has the same wavelength.
         // After the fallback to the first event this can fail, which leaves the score
         // position-only.
         if (Math.Abs(matchingOlmPhysicalEvent.Wavelength - olmEvent.Wavelength) < 0.000000001)
         {
            MultiPulseEventAttribute evAttr = matchingOlmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            MultiPulseEventAttribute checkEvAttr = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
            // Without attributes on both events, the score is the position term alone.
            if (evAttr == null || checkEvAttr == null)
            {
               return corrPosition;
            }

            // bigger values are better
            double corrLoss = 0;
            // A missing loss on either side gives no loss penalty.
            bool isAnyLossMissing = (Double.IsNaN(matchingOlmPhysicalEvent.PhysicalEvent.Loss) || Double.IsNaN(olmEvent.PhysicalEvent.Loss));
            if (isAnyLossMissing)
            {
               if (Double.IsNaN(matchingOlmPhysicalEvent.PhysicalEvent.Loss) && Double.IsNaN(olmEvent.PhysicalEvent.Loss))
               {
                  corrLoss = 1.0;
               }
               else
               {
                  // compare the DC values of the curves with each other
                  corrLoss = 1.0;
               }
            }
            else if ((matchingOlmPhysicalEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) == Ralsanex.Otdr.EventStatus.None &&
                (olmEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) == Ralsanex.Otdr.EventStatus.None)
            {
               // compare the numbers when the traces are not in MLMO mode
               double maxMin = DspTools.Min(matchingOlmPhysicalEvent.PhysicalEvent.Loss + evAttr.LossError, olmEvent.PhysicalEvent.Loss + checkEvAttr.LossError);
               double minMax = DspTools.Max(matchingOlmPhysicalEvent.PhysicalEvent.Loss - evAttr.LossError, olmEvent.PhysicalEvent.Loss - checkEvAttr.LossError);
               double lossError = Math.Max(0.5, DspTools.Max(evAttr.LossError, checkEvAttr.LossError));

               corrLoss = Math.Max(0, Math.Min(1, 1 - (minMax - maxMin) / (3 * lossError)));
            }
            else if ((matchingOlmPhysicalEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) != Ralsanex.Otdr.EventStatus.None &&
                (olmEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) != Ralsanex.Otdr.EventStatus.None)
            {
               // Two events both flagged with a launch level problem score 0.5. If only one is
               // flagged, the next test gives 1 when the unflagged event's loss plus its error
               // reaches the flagged event's loss; otherwise the term stays 0.
               corrLoss = 0.5;
            }
            else if (((matchingOlmPhysicalEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) == Ralsanex.Otdr.EventStatus.None &&
                      matchingOlmPhysicalEvent.PhysicalEvent.Loss + evAttr.LossError >= olmEvent.PhysicalEvent.Loss) ||
                     ((olmEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem) == Ralsanex.Otdr.EventStatus.None &&
                      olmEvent.PhysicalEvent.Loss + checkEvAttr.LossError >= matchingOlmPhysicalEvent.PhysicalEvent.Loss))
            {
               // otherwise we only have one loss number, so accommodate 
               // for the magnitude of the loss error
               corrLoss = 1;
            }

            double corrReflectance = 1;
            // This reuses the isAnyLossMissing flag for the reflectance values.
            isAnyLossMissing = (double.IsNaN(matchingOlmPhysicalEvent.PhysicalEvent.Reflectance) || double.IsNaN(olmEvent.PhysicalEvent.Reflectance));
            if (isAnyLossMissing)
            {
               // Both reflectances missing scores 1. With one missing, the score is 0 when the
               // other event has peak SNR above 6 and reflectance above -70, 0.8 when both peak
               // SNRs are below 5, and 1 otherwise.
               if (Double.IsNaN(matchingOlmPhysicalEvent.PhysicalEvent.Reflectance) && Double.IsNaN(olmEvent.PhysicalEvent.Reflectance))
               {
                  corrReflectance = 1.0;
               }
               else if (
                  (Double.IsNaN(matchingOlmPhysicalEvent.PhysicalEvent.Reflectance) && (checkEvAttr.PeakSnr > 6) && (olmEvent.PhysicalEvent.Reflectance > -70)) ||
                  (Double.IsNaN(olmEvent.PhysicalEvent.Reflectance) && (evAttr.PeakSnr > 6) && (matchingOlmPhysicalEvent.PhysicalEvent.Reflectance > -70))
                  )
               {
                  // One event conveys a strong reflectance, the other event does not. This event match fails.
                  corrReflectance = 0;
               }
               else if ((evAttr.PeakSnr < 5) && (checkEvAttr.PeakSnr < 5))
               {
                  // We don't know much about the reflectance, the match is imperfect
                  corrReflectance = 0.8;
               }
               else
               {
                  // compare the DC values of the curves with each other
                  corrReflectance = 1.0;
               }
            }
            else
            {
               // Two saturated events score 1. With neither saturated and both peak SNRs above 8,
               // the score drops by 1 per 20 of reflectance difference, so -45 against -55 scores
               // 0.5; weaker peaks score 1.
               bool isMatchSaturated = ((matchingOlmPhysicalEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.Saturated) == Ralsanex.Otdr.EventStatus.Saturated);
               bool isCheckSaturated = ((olmEvent.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.Saturated) == Ralsanex.Otdr.EventStatus.Saturated);
               // delta2 is the element event's reflectance minus the checked event's. When one
               // event is saturated it still fits at 0.8 if delta2 is at most 2 with the element
               // event saturated, or at least -2 with the checked event saturated; otherwise it
               // scores 0.
               double delta2 = matchingOlmPhysicalEvent.PhysicalEvent.Reflectance - olmEvent.PhysicalEvent.Reflectance;
               if (isMatchSaturated && isCheckSaturated)
               {
                  corrReflectance = 1;
               }
               else if (isMatchSaturated || isCheckSaturated)
               {
                  if ((isMatchSaturated && delta2 <= 2) ||
                      (isCheckSaturated && delta2 >= -2))
                  {
                     // one event is saturated, the other not, but the non-saturated event can still fit
                     corrReflectance = 0.8;
                  }
                  else
                  {
                     // else one event is saturated and the other not. This is not a match
                     corrReflectance = 0;
                  }
               }
               else if (DspTools.Min(evAttr.PeakSnr, checkEvAttr.PeakSnr) > 8)
               {
                  // compare the numbers when both events have a strong peak
                  corrReflectance = Math.Max(0, 1 - Math.Abs(delta2) / 20);
               }
               else
               {
                  corrReflectance = 1;
               }
            }
            // The penalty is the larger of a quarter of the loss shortfall and 0.15 of the
            // reflectance shortfall, so corrDC lies between -0.25 and 0 and the total between
            // -0.25 and 1. Example: loss 0.33 and reflectance 0.5 give max(0.17, 0.075), a penalty
            // of about 0.17.
            double factor = -Math.Max(0.25 * (1 - corrLoss), 0.15 * (1 - corrReflectance));
            corrDC = factor;
         }
         return corrPosition + corrDC;
      }


      public LinkElementCollection IdentifyMatchingElements(LinkElementCollection elements, OlmPhysicalEventCollection olmEvents)
      {
         // No events gives null. Otherwise the result has one entry per event, null where no
         // element was assigned.
         if (olmEvents.Count == 0)
         {
            return null;
         }

         // The best result starts with one empty slot per event and NaN scores, and the static
         // counters restart for this run.
         bestMatchingElements = new MatchingElements(olmEvents.Count);
         recursionDepth = 0;
         maxRecursionDepth = 0;
         recursionCalls = 0;

         // we must start at the end and double-back to the start
         OlmPhysicalEvent olmEvent = olmEvents[olmEvents.Count - 1];
         // Passing null as firstMatchedElement lets the last event consider every element.
         IdentifyMatchingElementsRecursive(elements, olmEvents, olmEvent, null, new MatchingElements());

         return bestMatchingElements.GetMatchingList();
      }


      private void IdentifyMatchingElementsRecursive(LinkElementCollection elements, OlmPhysicalEventCollection olmEvents,
                     OlmPhysicalEvent olmEventToMatch, LinkElement firstMatchedElement, MatchingElements matchingHistory)
      {
         // Counts every call, including the final ones made after the first event has been
         // handled.
         recursionCalls++;
         // A null event means the walk has gone past the first event, so the history is complete
         // and is kept only if its sum beats the best. The IsNaN check is needed because every
         // comparison with NaN is false.
         if (olmEventToMatch == null)
         {
            // only store the matching history when it has the greatest sum of correlation values that we have been able to reach so far
            if (matchingHistory.MatchingCorrelation > bestMatchingElements.Correlation ||
                Double.IsNaN(bestMatchingElements.Correlation))
            {
               bestMatchingElements = matchingHistory.GetCopy();
               bestMatchingElements.Correlation = bestMatchingElements.MatchingCorrelation;
            }
            return;
         }
         // Depth is raised only for real events and lowered on both exits below, so it returns to
         // 0 after the run.
         recursionDepth++;
         maxRecursionDepth = Math.Max(maxRecursionDepth, recursionDepth);
         OlmPhysicalEvent prevEvent = null;
         // prevEvent is the event just before this one, or null for the first event; recursion
         // goes from later events to earlier ones.
         int idx = olmEvents.IndexOf(olmEventToMatch) - 1;
         if (idx >= 0)
         {
            prevEvent = olmEvents[idx];
         }
         int iIndex = olmEvents.IndexOf(olmEventToMatch);

         // Elements are tried in collection order, and the loop stops at the element the later
         // event took. So an earlier event only gets an element listed before it, and along one
         // branch the assigned elements follow collection order.
         foreach (LinkElement linkElement in elements)
         {
            if (linkElement == firstMatchedElement)
            {
               // we are trying to match against elements that were matched in a prior iteration
               // some of these elements may be clones, so check the element references instead of the values.
               // The particular implementation will make that only non-clone elements will be matched more 
               // than once.
               break;
            }

            if (CheckEventPositionMatch(linkElement, olmEventToMatch))
            {
               // The slot for this event is overwritten in the shared history, so each candidate
               // replaces the previous candidate's choice before exploring further.
               matchingHistory.Append(iIndex, new MatchingElement(linkElement,
                  ComputeMatchingCorrelation(linkElement, olmEventToMatch)));

               // recurse into the previous event that needs to be matched iff
               //  - the best matching already holds an element of the matching history on the other side of the current event
               //  - OR we haven't match this element to any event or the event was matched with the very first element
               //   and we check whether the new matching goes outside of the link
               //  - OR the previous event to match is within position tolerace (up or down)
               //  - OR the event to match after recursion matches the element at index-1 or the new element we are trying to match.
               //  - OR checking whether the matching list does already reflect the same element
               bool checkForGreedyMatch = (firstMatchedElement == null && bestMatchingElements[0].element == null);
               // && binds tighter than ||. Recursion happens when the best result uses, before
               // this index, an element that this history uses after it; or on the first pass with
               // no best slot 0 yet; or when a previous event exists, one of the nearness or
               // membership tests holds, and the best result does not already give this element to
               // this event.
               if (bestMatchingElements.ContainsSameElementFromEdge(matchingHistory, iIndex) ||
                   checkForGreedyMatch ||
                   (prevEvent != null &&
                       (CheckEventPositionMatch(linkElement, prevEvent) ||
                        CheckEventPositionMatch(bestMatchingElements.GetMatchingElement(iIndex), prevEvent) ||
                        CheckEventPositionMatch(bestMatchingElements.GetMatchingElement(iIndex - 1), olmEventToMatch) ||
                        bestMatchingElements.Contains(linkElement, olmEvents.Count - 1) ||
                        bestMatchingElements.Contains(linkElement, iIndex) || // check whether this base element is already considered for matching 
                        Double.IsNaN(bestMatchingElements.MatchingCorrelation)) &&
                        bestMatchingElements.GetMatchingElement(iIndex) != linkElement))
               {
                  IdentifyMatchingElementsRecursive(elements, olmEvents, prevEvent, linkElement, matchingHistory);
               }
               else
               {
                  // we got past the number of events to match or had a strong discrimination along the way,
                  // so we try to generate a value for the best output
                  matchingHistory.Copy(iIndex - 1, bestMatchingElements);

                  // The branch is closed by borrowing the best result's choices for all earlier
                  // events (Copy with iIndex - 1 does nothing for the first event). The combined
                  // history is kept only if its sum is higher.
                  if (matchingHistory.MatchingCorrelation > bestMatchingElements.Correlation ||
                      Double.IsNaN(bestMatchingElements.Correlation))
                  {
                     // copy the matching elements to the best matching variable
                     bestMatchingElements = matchingHistory.GetCopy();
                     bestMatchingElements.Correlation = bestMatchingElements.MatchingCorrelation;
                  }
               }
            }
         }
         // attempt to match nothing to the element
         matchingHistory.Append(iIndex, new MatchingElement(null, 0));
         // After all elements have been tried, the event is tried with no element at score 0.
         // matchingLinkElement is the best result's next assigned element from this event onward,
         // and it is used to judge whether earlier events could still match.
         LinkElement matchingLinkElement = bestMatchingElements.GetFirstMatchingElementUpFromIndex(iIndex);

         if (!bestMatchingElements.ContainsSameElementFromEdge(matchingHistory, iIndex))
         {
            // stop exploring null element matching when there is no previous event or when the
            // previous event cannot match the elements still ahead
            bool stopNullMatching = (prevEvent == null ||
                                     (bestMatchingElements.GetMatchingElement(iIndex) == null &&
                                      !Double.IsNaN(bestMatchingElements[iIndex].correlation) &&
                                      !CheckEventPositionMatch(matchingLinkElement, prevEvent)));
            if (stopNullMatching)
            {
               matchingHistory.Append(iIndex, new MatchingElement(null, 0));
               matchingHistory.Copy(iIndex - 1, bestMatchingElements);
               if (matchingHistory.MatchingCorrelation > bestMatchingElements.Correlation || Double.IsNaN(bestMatchingElements.Correlation))
               {
                  bestMatchingElements = matchingHistory.GetCopy();
                  bestMatchingElements.Correlation = bestMatchingElements.MatchingCorrelation;
               }
               // Lowered before returning so the depth counter stays balanced.
               recursionDepth--;
               return;
            }
         }

         // recurse into the previous event iff there is a previous event and the position is within tolerance of a bestMatchingElement or the firstMatchedElement
         if (CheckEventPositionMatch(firstMatchedElement, prevEvent) ||
             CheckEventPositionMatch(olmEventToMatch, prevEvent) ||
             CheckEventPositionMatch(bestMatchingElements.GetMatchingElement(iIndex), prevEvent) ||
             CheckEventPositionMatch(matchingLinkElement, prevEvent) ||
             Double.IsNaN(bestMatchingElements.MatchingCorrelation))
         {
            // Recursing with the same firstMatchedElement keeps the bound set by the later event,
            // since this event took no element. A null prevEvent fails every overlap test, so in
            // that case recursion only happens while the best result has a NaN sum.
            IdentifyMatchingElementsRecursive(elements, olmEvents, prevEvent, firstMatchedElement, matchingHistory);
         }
         recursionDepth--;
      }
      #endregion
   }
}
