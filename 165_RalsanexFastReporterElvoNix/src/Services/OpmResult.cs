namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// One power reading of an OPM test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class OpmResult
    {
        public string WAVELENGTH { get; set; }
        public string POWER { get; set; }
    }
}
