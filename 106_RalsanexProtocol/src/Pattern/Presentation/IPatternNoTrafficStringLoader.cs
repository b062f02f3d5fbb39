/*
 * Declares the text captions for a pattern no-traffic view: its caption plus alarm and seconds
 * headings.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public interface IPatternNoTrafficStringLoader : IStringLoader
    {
        string NoTraffic { get; }
        string Alarms { get; }
        string Seconds { get; }
    }
}
