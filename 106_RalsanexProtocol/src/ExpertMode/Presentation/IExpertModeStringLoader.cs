/*
 * Declares the captions for expert mode status and verdict.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public interface IExpertModeStringLoader : IStringLoader
    {
        string ExpertModeStatus { get; }
        string ExpertModeVerdict { get; }
    }
}
