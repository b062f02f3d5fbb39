namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// One event of an OTDR test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class OtdrEvent
    {
        public string EVENT_TYPE { get; set; }
        public string LOSS { get; set; }
        public string REFLECTION { get; set; }
        public string ATTENUATION { get; set; }
    }
}
