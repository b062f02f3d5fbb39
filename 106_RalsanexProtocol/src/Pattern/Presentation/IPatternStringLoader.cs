/*
 * Declares the full caption set for pattern test views. It re-declares the mismatch and no-traffic
 * captions as its own members instead of inheriting those loaders. Two lookups turn raw type
 * strings into display text.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public interface IPatternStringLoader : IStringLoader
    {
        string TestPattern { get; }
        string UserPattern { get; }
        string Invert { get; }
        string BitError { get; }
        string BitErrorAmount { get; }
        string BitErrorCount { get; }
        string BitErrorRate { get; }
        string PatternLoss { get; }
        string SendError { get; }
        string Errors { get; }
        string Count { get; }

        string Rate { get; }
        string Alarms { get; }
        string Seconds { get; }
        string Mismatch0 { get; }
        string Mismatch1 { get; }
        string NoTraffic { get; }

        /// <summary>
        /// Returns the display text for a pattern error type passed as a string.
        /// </summary>
        string GetPatternErrorTypeItem(string patternErrorType);

        /// <summary>
        /// Returns the display text for a pattern type passed as a string.
        /// </summary>
        string GetPatternTypeItem(string patternType);
    }
}
