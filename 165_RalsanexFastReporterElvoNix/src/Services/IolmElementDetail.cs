namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// One element result of an iOLM test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class IolmElementDetail
    {
        public string TYPE { get; set; }
        public string WAVELENGTH_ELEMENT_EXT { get; set; }
        public string LOSS { get; set; }
        public string REFLECTANCE { get; set; }
    }
}
