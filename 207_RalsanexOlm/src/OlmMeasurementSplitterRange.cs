// Settings of a measurement that the OLM analysis (208) reads when it matches superimposed elements to a template
// and no file declares: how far (m) past a splitter's position its range window stops and how wide it is. Nothing sets
// them, so the match tolerance stays their sum plus 1 m.
namespace Ralsanex.Olm
{
    public partial class OlmMeasurement
    {
        public double SplitterRangeWindowStopOffset { get; set; }

        public double SplitterRangeWindowSize { get; set; }
    }
}
