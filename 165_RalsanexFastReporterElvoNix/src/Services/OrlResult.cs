namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// One return loss result of an ORL test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class OrlResult
    {
        public string WAVELENGTH { get; set; }
        public string ORL { get; set; }
    }
}
