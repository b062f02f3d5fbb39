/*
 * Declares the captions a PCS result view shows: link down, symbol and block error, local and
 * remote fault, and error count, rate, alarm and seconds headings.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pcs.Presentation
{
    public interface IPcsStringLoader : IStringLoader
    {
        string LinkDown { get; }
        string Symbol { get; }
        string Errors { get; }
        string Count { get; }
        string Rate { get; }
        string Alarms { get; }
        string Seconds { get; }
        string LocalFault { get; }
        string RemoteFault { get; }
        string BlockError { get; }
    }
}
