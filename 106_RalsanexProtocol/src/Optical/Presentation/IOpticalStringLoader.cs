/*
 * Declares the optical view captions for laser, LOS, power level, frequency, alarms, and their
 * units.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Optical.Presentation
{
    public interface IOpticalStringLoader : IStringLoader
    {
        string Laser { get; }
        string LOS { get; }
        string PowerLevel { get; }
        string dBm { get; }
        string Frequency { get; }
        string FrequencyMbps { get; }
        string Alarms { get; }
        string Seconds { get; }
    }
}
