// The noise and range flags of a physical event's status, declared nowhere: a loss or reflectance in the noise is
// estimated or under-estimated, an event out of range beyond the trace's working range.
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class PhysicalEventStatus
    {
        internal const EventStatus NoiseLoss = EventStatus.Estimated;
        internal const EventStatus NoiseReflectance = EventStatus.UnderEstimatedReflectance;
        internal const EventStatus OutOfRange = EventStatus.NotFigureOfMeritWorkingRange;
    }
}
