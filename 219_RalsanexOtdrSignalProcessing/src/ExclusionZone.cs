namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// A time span (s, both ends included) the tailing analysis keeps out of its fits.
    /// </summary>
    public class ExclusionZone
    {
        public double StartTime { get; set; }

        public double EndTime { get; set; }
    }
}
