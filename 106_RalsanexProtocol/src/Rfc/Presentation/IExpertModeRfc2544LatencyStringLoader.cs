/*
 * Declares the three captions of the expert mode latency threshold view.
 */
using Ralsanex.Protocol.Design.Presentation;


namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IExpertModeRfc2544LatencyStringLoader : IStringLoader
    {
        string GlobalThreshold { get; }
        string VerdictThreshold { get; }
        string LatencyThreshold { get; }
    }
}
