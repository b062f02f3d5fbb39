// The end-of-fiber appraisal flags of an event's status, declared nowhere: a high reflectance end is a reflective event,
// a low one an under-estimated reflectance.
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class EofStatus
    {
        internal const EventStatus HighReflectanceCleanAppraisal = EventStatus.Reflective;
        internal const EventStatus LowReflectanceCleanAppraisal = EventStatus.UnderEstimatedReflectance;
    }
}
