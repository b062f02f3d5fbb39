/*
 * Works out which operations are allowed on an OTDR trace. CheckPermission picks a base set (all
 * operations, or a reduced set when unit A has an empty model name and the event table passes two
 * checks) and then sets or clears groups of operations from the bits of the trace's own
 * Permissions value. When those checks fail it returns Nothing and writes None back to the trace.
 * IsLimitedTrace and IsIOLMBellcoreTrace sort traces by unit A, its model name and that
 * Permissions value.
 */
using Ralsanex.Otdr;
using Ralsanex.Platform.Definitions;
using System;

namespace Ralsanex.Catalog.Otdr.Services
{
    public class PermissionService
    {
        [System.CLSCompliant(false)]
        public PermissionService()
        {
        }

        /// <summary>
        /// Combines fifteen flags and builds a new value on each read; CheckPermission uses it as
        /// the base for traces not on the reduced path.
        /// </summary>
        public static OtdrTracePermission AllPermission
        {
            get
            {
                return OtdrTracePermission.Analyze |
                       OtdrTracePermission.EditEvent |
                       OtdrTracePermission.InsertEvent |
                       OtdrTracePermission.DeleteEvent |
                       OtdrTracePermission.ChangeIor |
                       OtdrTracePermission.ChangeHelix |
                       OtdrTracePermission.ChangeRbs |
                       OtdrTracePermission.Documentation |
                       OtdrTracePermission.SpanManagement |
                       OtdrTracePermission.BidirectionalManagement |
                       OtdrTracePermission.TemplateManagement |
                       OtdrTracePermission.Save |
                       OtdrTracePermission.Macrobend |
                       OtdrTracePermission.Update |
                       OtdrTracePermission.ChangeEventDetectionThresholds;
            }
        }

        /// <summary>
        /// Is the trace a limited trace?
        /// </summary>
        /// <param name="trace"></param>
        /// <returns></returns>
        public bool IsLimitedTrace(Trace trace)
        {
            // A trace counts as limited when any of three holds: no unit A, an empty model name,
            // or Permissions equal to None.
            return (trace.UnitA == null || string.IsNullOrEmpty(trace.UnitA.ModelName) || trace.Permissions == TracePermission.None) ? true : false;
        }

        /// <summary>
        /// Is the trace a IOLM Bellcore trace?
        /// </summary>
        /// <param name="trace"></param>
        /// <returns></returns>
        public bool IsIOLMBellcoreTrace(Trace trace)
        {
            // Needs all three of unit A, a non-empty model name and None permissions, so each such
            // trace is also limited by IsLimitedTrace.
            return trace.UnitA != null && !string.IsNullOrEmpty(trace.UnitA.ModelName) && trace.Permissions == TracePermission.None;
        }

        /// <summary>
        /// Check the permission for the specified Trace
        /// </summary>
        /// <param name="trace"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when the argument trace is null</exception>
        /// <returns>Return nothing when error occur</returns>
        public OtdrTracePermission CheckPermission(Trace trace)
        {
            if (trace == null)
            {
                // Throw an exception.
                throw new ArgumentNullException("trace");
            }

            // Stays Nothing only when one of the two early returns below is taken.
            OtdrTracePermission permission = OtdrTracePermission.Nothing;

            // A null unit A skips this branch and gets the full base set; only a present unit A
            // with an empty model name takes the reduced path.
            if (trace.UnitA != null && string.IsNullOrEmpty(trace.UnitA.ModelName))
            {
                // Limited feature is ONLY valid for new file !!!
                if (trace.EventTable == null || trace.EventTable.Count < 3)
                {
                    // The file is incorrect
                    trace.Permissions = TracePermission.None;

                    // Writing None makes IsLimitedTrace report this trace as limited afterwards.
                    return permission;
                }

                // Index 2 is the third event; any event there that is not a PhysicalEvent becomes
                // null through the as-cast.
                PhysicalEvent fiberEvent = trace.EventTable[2] as PhysicalEvent;

                // Example: CursorAIndex 10 with CursorBIndex 11 is rejected, while 10 with 12
                // passes.
                if (fiberEvent == null || fiberEvent.CursorAIndex == fiberEvent.CursorBIndex - 1)
                {
                    //check that 3rd event is fiber and its distance is not 0 (means 2 cursors at same position)
                    trace.Permissions = TracePermission.None;

                    return permission;
                }

                // Compared with AllPermission this leaves out Analyze, ChangeRbs, Macrobend and
                // ChangeEventDetectionThresholds, though the flag bits below can add back all but
                // the last.
                permission = OtdrTracePermission.EditEvent |
                             OtdrTracePermission.InsertEvent |
                             OtdrTracePermission.DeleteEvent |
                             OtdrTracePermission.ChangeIor |
                             OtdrTracePermission.ChangeHelix |
                             OtdrTracePermission.Documentation |
                             OtdrTracePermission.SpanManagement |
                             OtdrTracePermission.BidirectionalManagement |
                             OtdrTracePermission.TemplateManagement |
                             OtdrTracePermission.Save |
                             OtdrTracePermission.Update;
            }
            else
            {
                // Reached for a null unit A or a non-empty model name.
                permission = AllPermission;
            }

            // Negative value is not managed -> Full permission.
            if (trace.Permissions >= 0)
            {
                // bit 0 : analysis flag
                if ((trace.Permissions & TracePermission.Analyse) == TracePermission.Analyse) { permission |= OtdrTracePermission.Analyze; } else { permission &= ~OtdrTracePermission.Analyze; }
                // bit 1 : edition flag
                if ((trace.Permissions & TracePermission.EditEventTable) == TracePermission.EditEventTable) { permission |= OtdrTracePermission.EditEvent | OtdrTracePermission.InsertEvent | OtdrTracePermission.BidirectionalManagement | OtdrTracePermission.TemplateManagement | OtdrTracePermission.Macrobend; } else { permission &= ~(OtdrTracePermission.EditEvent | OtdrTracePermission.InsertEvent | OtdrTracePermission.BidirectionalManagement | OtdrTracePermission.TemplateManagement | OtdrTracePermission.Macrobend | OtdrTracePermission.ChangeEventDetectionThresholds); }
                // bit 2 : deletion flag
                if ((trace.Permissions & TracePermission.DeleteEvent) == TracePermission.DeleteEvent) { permission |= OtdrTracePermission.DeleteEvent; } else { permission &= ~OtdrTracePermission.DeleteEvent; }
                // bit 3 : Ior flag
                if ((trace.Permissions & TracePermission.EditIor) == TracePermission.EditIor) { permission |= OtdrTracePermission.ChangeIor | OtdrTracePermission.ChangeHelix; } else { permission &= ~(OtdrTracePermission.ChangeIor | OtdrTracePermission.ChangeHelix); }
                // bit 4 : Rbs flag
                if ((trace.Permissions & TracePermission.EditRbs) == TracePermission.EditRbs) { permission |= OtdrTracePermission.ChangeRbs; } else { permission &= ~OtdrTracePermission.ChangeRbs; }
                // bit 5 : Span flag
                if ((trace.Permissions & TracePermission.EditSpans) == TracePermission.EditSpans) { permission |= OtdrTracePermission.SpanManagement; } else { permission &= ~OtdrTracePermission.SpanManagement; }
            }

            // Documentation, Save and Update are never changed by the bits, and
            // ChangeEventDetectionThresholds can only be cleared. Example: full base with
            // Permissions holding just Analyse and DeleteEvent keeps Analyze and DeleteEvent,
            // clears the edit group with thresholds, Ior and Helix, Rbs and spans, and keeps
            // Documentation, Save and Update. A negative Permissions returns the base set
            // unchanged.
            return permission;
        }
    }
}
