using System.Drawing;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// A finding whose found and expected values are pictures (a custom element's image against the template's): the
    /// rows the iOLM plug-in adds to the host's compliance result table after the text findings.
    /// </summary>
    public class ImageValidatorResults
    {
        public string Problem { get; set; }

        public string Type { get; set; }

        public string FailedTopic { get; set; }

        public string Parameter { get; set; }

        public Image ActualValue { get; set; }

        public Image ExpectedValue { get; set; }

        public string AutoCorrectStatus { get; set; }
    }
}
