/*
 * Declares the three captions of the expert mode frame loss threshold view.
 */
using Ralsanex.Protocol.Design.Presentation;


namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IExpertModeRfc2544FrameLossStringLoader : IStringLoader
    {
        string GlobalThreshold { get; }
        string VerdictThreshold { get; }
        string FrameLossThreshold { get; }
    }
}
