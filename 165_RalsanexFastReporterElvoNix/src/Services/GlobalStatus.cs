namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// The pass/fail status of a test file for its measurement type, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class GlobalStatus
    {
        public string GLOBAL_STATUS { get; set; }
    }
}
