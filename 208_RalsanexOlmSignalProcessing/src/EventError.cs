// The error flags of an event's status, declared nowhere: a negative peak under a connector is a clipped event.
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class EventError
    {
        internal const EventStatus NegativePeakUnderConnector = EventStatus.Clipped;
    }
}
