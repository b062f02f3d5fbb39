/*
 * Works out which trace operations are allowed, returned as an OtdrTracePermission flags value
 * built with bitwise OR. A trace whose UnitA has a model name gets the full set, Analyze included.
 * Without a model name, the trace gets everything except Analyze, and only when its event table is
 * usable. Otherwise the result is Nothing.
 */
using System;
using System.Diagnostics;

namespace Ralsanex.Otdr.F200.UI.Service
{
    public static class Permission
    {
        /// <summary>
        /// Throws ArgumentNullException for a null trace; every other outcome returns a flags value
        /// and never throws from within this method.
        /// </summary>
        public static OtdrTracePermission CheckPermission(Trace trace)
        {
            if(trace == null)
            {
                throw new ArgumentNullException("trace");
            }

            // Starting value and the result of every early return below.
            OtdrTracePermission permission = OtdrTracePermission.Nothing;

            // A null or empty model name selects the restricted branch, which never grants
            // Analyze.
            if(string.IsNullOrEmpty(trace.UnitA.ModelName))
            {
                // A missing table or fewer than three events, for example two, grants nothing.
                if(trace.EventTable == null || trace.EventTable.Count < 3)
                {
                    return permission;
                }

                PhysicalEvent fiberEndEvent = trace.EventTable.FiberEndEvent;

                if (fiberEndEvent == null)
                {
                    return permission;
                }
                else if(fiberEndEvent.CursorAIndex == fiberEndEvent.CursorBIndex - 1)
                {
                    return permission;
                }

                // Same flags as the model-name branch except Analyze.
                permission = OtdrTracePermission.Save;
                permission = permission | OtdrTracePermission.EditEvent;
                permission = permission | OtdrTracePermission.InsertEvent;
                permission = permission | OtdrTracePermission.DeleteEvent;
                permission = permission | OtdrTracePermission.ChangeIor;
                permission = permission | OtdrTracePermission.ChangeHelix;
                permission = permission | OtdrTracePermission.ChangeRbs;
                permission = permission | OtdrTracePermission.Documentation;
                permission = permission | OtdrTracePermission.SpanManagement;
                permission = permission | OtdrTracePermission.BidirectionalManagement;
                permission = permission | OtdrTracePermission.TemplateManagement;
				permission = permission | OtdrTracePermission.Macrobend;
                permission = permission | OtdrTracePermission.Update;
            }
            else
            {
                // Model-name branch: no event-table checks apply, and Analyze is added to the same
                // set the other branch grants.
                permission = OtdrTracePermission.Save;
                permission = permission | OtdrTracePermission.Analyze;
                permission = permission | OtdrTracePermission.EditEvent;
                permission = permission | OtdrTracePermission.InsertEvent;
                permission = permission | OtdrTracePermission.DeleteEvent;
                permission = permission | OtdrTracePermission.ChangeIor;
                permission = permission | OtdrTracePermission.ChangeHelix;
                permission = permission | OtdrTracePermission.ChangeRbs;
                permission = permission | OtdrTracePermission.Documentation;
                permission = permission | OtdrTracePermission.SpanManagement;
                permission = permission | OtdrTracePermission.BidirectionalManagement;
                permission = permission | OtdrTracePermission.TemplateManagement;
				permission = permission | OtdrTracePermission.Macrobend;
                permission = permission | OtdrTracePermission.Update;
            }

            return permission;
        }
    }
}
