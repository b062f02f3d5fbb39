/*
 * A struct of public fields grouping a traces file, a measure collection and four span flags.
 */
using Ralsanex.Kernos.Optical;
namespace Ralsanex.Catalog.Otdr.Models
{
    public struct AnalysisParameters
    {
        public TracesFile TracesFile;
        public MeasureCollection Traces;
        public bool KeepSpanStart;
        public bool KeepSpanEnd;
        public bool ManuallySetSpans;
        public bool SelectSpanEndEvent;
    }
}
