namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    /// <summary>
    /// Two-by-N splitter ratio paired with its own loss threshold.
    /// </summary>
    public class TwoByNSplitterType
    {
        public Loss Loss { get; set; }
        public int Ratio { get; set; }
    }
}
