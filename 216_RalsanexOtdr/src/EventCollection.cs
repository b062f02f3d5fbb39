using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="Event"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class EventCollection : Collection<Event>, ICloneable
    {
        public EventCollection()
        {
        }

        public EventCollection(IList<Event> list)
            : base(list)
        {
        }

        /// <summary>The first physical event flagged span start, or null.</summary>
        public PhysicalEvent SpanStartEvent
        {
            get { return this.FindByStatus(EventStatus.SpanStart); }
        }

        /// <summary>The last physical event flagged span end, or null.</summary>
        public PhysicalEvent SpanEndEvent
        {
            get
            {
                for (int i = this.Count - 1; i >= 0; i--)
                {
                    PhysicalEvent physicalEvent = this[i] as PhysicalEvent;
                    if (physicalEvent != null && (physicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    {
                        return physicalEvent;
                    }
                }
                return null;
            }
        }

        /// <summary>The first physical event flagged end of fiber, or null.</summary>
        public PhysicalEvent FiberEndEvent
        {
            get { return this.FindByStatus(EventStatus.EndOfFiber); }
        }

        /// <summary>The first physical event flagged launch level, or null.</summary>
        public PhysicalEvent LaunchLevelEvent
        {
            get { return this.FindByStatus(EventStatus.LaunchLevel); }
        }

        private PhysicalEvent FindByStatus(EventStatus status)
        {
            foreach (Event item in this.Items)
            {
                PhysicalEvent physicalEvent = item as PhysicalEvent;
                if (physicalEvent != null && (physicalEvent.Status & status) == status)
                {
                    return physicalEvent;
                }
            }
            return null;
        }

        public static bool IsSpanStart(EventCollection eventCollection, PhysicalEvent physicalEvent)
        {
            return eventCollection != null && physicalEvent != null && object.ReferenceEquals(eventCollection.SpanStartEvent, physicalEvent);
        }

        public static bool IsSpanEnd(EventCollection eventCollection, PhysicalEvent physicalEvent)
        {
            return eventCollection != null && physicalEvent != null && object.ReferenceEquals(eventCollection.SpanEndEvent, physicalEvent);
        }

        /// <summary>Whether the event lies before the reference event (a smaller position).</summary>
        public static bool IsBeforeEvent(Event referenceEvent, Event otherEvent)
        {
            return otherEvent.Position < referenceEvent.Position;
        }

        /// <summary>Whether the event lies after the reference event (a greater position).</summary>
        public static bool IsAfterEvent(Event referenceEvent, Event otherEvent)
        {
            return otherEvent.Position > referenceEvent.Position;
        }

        public virtual object Clone()
        {
            EventCollection clone = new EventCollection();
            foreach (Event item in this.Items)
            {
                clone.Add(item == null ? null : (Event)item.Clone());
            }
            return clone;
        }
    }
}
