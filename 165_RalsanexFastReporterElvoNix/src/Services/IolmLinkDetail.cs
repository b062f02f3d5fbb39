namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// One wavelength link result of an iOLM test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class IolmLinkDetail
    {
        public string WAVLENGTH { get; set; }
        public string LINK_LOSS { get; set; }
        public string LINK_ORL { get; set; }
    }
}
