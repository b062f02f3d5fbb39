namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    /// <summary>
    /// Splitter reflectance threshold, with an integer Fail limit.
    /// </summary>
    public class SplitterReflectance
    {
        public bool Applicable { get; set; }
        public int Fail { get; set; }
    }
}
