/*
 * Holds an event type and status pair and turns it into a localized label taken from the resource
 * strings. The three constructors accept the type, the status or both.
 */
namespace Ralsanex.Otdr.F200.UI
{
    internal class EventSelection
    {
        public EventType EventType;
        public EventStatus EventStatus;

        public EventSelection(EventType eventType, EventStatus eventStatus)
        {
            EventType = eventType;
            EventStatus = eventStatus;
        }

        /// <summary>
        /// EventStatus keeps the default value of its enum.
        /// </summary>
        public EventSelection(EventType eventType)
        {
            EventType = eventType;
        }

        /// <summary>
        /// EventType keeps the default value of its enum, and ToString chooses its label from
        /// EventType.
        /// </summary>
        public EventSelection(EventStatus eventStatus)
        {
            EventStatus = eventStatus;
        }

        public override string ToString()
        {
            // The label depends on EventType alone, except for reflections. Any type not listed
            // here gets the unknown-type label.
            switch (EventType)
            {
                case EventType.ContinuousFiber:
                    return UI.Properties.Resources.EventTypeContinuousFiber;
                case EventType.EndOfAnalysis:
                    return UI.Properties.Resources.EventTypeEndOfAnalysis;
                case EventType.NegativeSplice:
                    return UI.Properties.Resources.EventTypeNegativeSplice;
                case EventType.PositiveSplice:
                    return UI.Properties.Resources.EventTypePositiveSplice;
                case EventType.Reflection:
                    // A reflection with status Echo or PossibleEcho is shown by its status label.
                    // Any other status falls back to the reflection label.
                    if (EventStatus == EventStatus.Echo)
                        return UI.Properties.Resources.EventStatusEcho;
                    else if (EventStatus == EventStatus.PossibleEcho)
                        return UI.Properties.Resources.EventStatusPossibleEcho;
                    else
                        return UI.Properties.Resources.EventTypeReflection;

                default:
                    return UI.Properties.Resources.EventTypeUnknown;
            }
        }
    }
}
