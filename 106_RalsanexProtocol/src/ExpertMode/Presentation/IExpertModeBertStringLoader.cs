/*
 * Declares the BERT threshold captions and a lookup from a verdict threshold code to its text.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public interface IExpertModeBertStringLoader : IStringLoader
    {
        string BitErrorThreshold { get; }

        string BitErrorUnit { get; }

        string GetVerdictThresholdItem(string verdictThresholdItem);
    }
}
