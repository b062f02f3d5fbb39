namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    /// <summary>
    /// Splitter ratio paired with its own loss threshold.
    /// </summary>
    public class SplitterType
    {
        public Loss Loss { get; set; }
        public int Ratio { get; set; }
    }
}
