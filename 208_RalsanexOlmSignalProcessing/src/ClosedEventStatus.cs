// The fiber end flag of an event's status under another name, declared nowhere: the OTDR model's EndOfFiber.
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class ClosedEventStatus
    {
        internal const EventStatus FiberEnd = EventStatus.EndOfFiber;
    }
}
