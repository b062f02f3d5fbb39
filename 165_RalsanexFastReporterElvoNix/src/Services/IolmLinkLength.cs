namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// The link length of an iOLM test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class IolmLinkLength
    {
        public string LINK_LENGTH { get; set; }
    }
}
