namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// The result of a PMD test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class PmdResult
    {
        public string PMD { get; set; }
        public string PMD_COEFFICIENT { get; set; }
    }
}
