using Ralsanex.Otdr;

namespace Ralsanex.Otdr.Measurement
{
    /// <summary>
    /// The status flags of a physical event under the names the OLM thresholds validation reads them by: each is the
    /// <see cref="EventStatus"/> flag of that name.
    /// </summary>
    public static class PhysicalEventStatus
    {
        public const EventStatus LossUnderEstimated = EventStatus.UnderEstimatedLoss;
        public const EventStatus ReflectanceUnderEstimated = EventStatus.UnderEstimatedReflectance;
    }
}
