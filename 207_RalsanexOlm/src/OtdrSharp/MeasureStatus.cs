using Ralsanex.Otdr;

namespace OtdrSharp
{
    /// <summary>
    /// The measure status bits of the OTDR analysis that the OLM thresholds validation tests an event's status against:
    /// each is the <see cref="EventStatus"/> flag the analysis sets for it (a loss it could not measure, a reflectance
    /// it could only bound or could not measure at all).
    /// </summary>
    public enum MeasureStatus : long
    {
        NoDrop = EventStatus.Estimated,
        NotReflectanceValue = EventStatus.UnderEstimatedReflectance,
        NoReflectanceMeasure = EventStatus.Clipped,
    }
}
