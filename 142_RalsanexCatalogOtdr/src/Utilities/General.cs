using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Catalog.Otdr.Utilities
{
    public static class General
    {
        public static void GetVisibleMarkers(Ralsanex.Otdr.Event selectedEvent, out bool markerAVisible, out bool markerBVisible)
        {
            // A physical event has one position so only marker A is shown; a section spans two
            // points and shows both.
            if (selectedEvent is PhysicalEvent)
            {
                markerAVisible = true;
                markerBVisible = false;
            }
            else if (selectedEvent is FiberSection)
            {
                markerAVisible = true;
                markerBVisible = true;
            }
            else
            {
                markerAVisible = false;
                markerBVisible = false;
            }
        }

        public static Boolean IsTraceAnalyzed(Trace trace)
        {
            // A trace counts as analyzed only when its event table holds at least one event.
            return (trace != null) && (trace.EventTable != null) && (trace.EventTable.Count > 0);
        }

        ///<summary>
        ///Immediate if, retourn l'une des deux expression suivant le résultat de <paramref name="expression"/>
        ///</summary>
        public static object iif(bool expression, object truePart, object falsePart)
        {
            return expression ? truePart : falsePart;
        }

        /// <summary>
        /// Determines whether [is event eligable trace event markers].
        /// </summary>
        /// <param name="editingEvent">The editing event.</param>
        public static bool AllowMarkersModification(Event editingEvent)
        {
            // Events that are not physical events become null and are therefore never editable.
            return AllowMarkersModification(editingEvent as PhysicalEvent);
        }

        /// <summary>
        /// Determines whether [is trace event eligible modification markers] [the specified editing event].
        /// </summary>
        /// <param name="editingEvent">The editing event.</param>
        /// <returns>
        /// 	<c>true</c> if [is trace event eligible modification markers] [the specified editing event]; otherwise, <c>false</c>.
        /// </returns>
        public static bool AllowMarkersModification(PhysicalEvent editingEvent)
        {
            // Events that have sub-events cannot have their markers moved.
            return editingEvent != null
                && EventAnalysis.CanModifyEvent(editingEvent)
                && editingEvent.SubEvents.Count == 0;
        }
}
}
