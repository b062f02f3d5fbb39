namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// One insertion loss result of an IL test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class IlResult
    {
        public string WAVELENGTH { get; set; }
        public string IL { get; set; }
    }
}
