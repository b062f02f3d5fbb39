namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// One problem a job compliance check found in a file: the file (Problem), its measurement type, the template
    /// topic and parameter that failed, the value found and the value the template expects, and whether it can be
    /// corrected automatically. The rows of the host's compliance result table.
    /// </summary>
    public class ValidatorResults
    {
        public string Problem { get; set; }

        public string Type { get; set; }

        public string FailedTopic { get; set; }

        public string Parameter { get; set; }

        public string ActualValue { get; set; }

        public string ExpectedValue { get; set; }

        public string AutoCorrectStatus { get; set; }
    }
}
