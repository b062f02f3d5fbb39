/*
 * Declares the text captions for a pattern mismatch view: two mismatch captions plus errors, count
 * and rate headings.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public interface IPatternMismatchStringLoader : IStringLoader
    {
        string Mismatch0 { get; }
        string Mismatch1 { get; }
        string Errors { get; }
        string Count { get; }
        string Rate { get; }
    }
}
