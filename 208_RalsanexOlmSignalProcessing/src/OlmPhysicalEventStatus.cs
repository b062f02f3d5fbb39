// The OLM flags of a physical event's status, declared nowhere: a loss below the threshold is the OTDR model's
// LossThreshold, a level III high reflectance demarcation a saturated reflective event.
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class OlmPhysicalEventStatus
    {
        internal const EventStatus BelowLossThreshold = EventStatus.LossThreshold;
        internal const EventStatus HrdLevelIII = EventStatus.Reflective | EventStatus.Saturated;
        internal const EventStatus ForceLayerIIIHrd = EventStatus.Reflective | EventStatus.Saturated;
    }
}
