namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>A child of an iterator: either a test point template or a nested iterator.</summary>
    internal sealed class IteratorChild
    {
        public CloudJobTestPoint TestPoint { get; set; }
        public Iterator Iterator { get; set; }
    }
}
