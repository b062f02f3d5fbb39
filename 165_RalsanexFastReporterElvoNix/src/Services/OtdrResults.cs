namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// One span result of an OTDR test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class OtdrResults
    {
        public string WAVE_LENGTH { get; set; }
        public string SPAN_LENGTH { get; set; }
        public string SPAN_LOSS { get; set; }
        public string SPAN_ORL { get; set; }
    }
}
