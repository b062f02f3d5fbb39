using System;
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// What a task gave: its completion status and verdict, when it was completed and its result
    /// files (sent to the JobManager as results.xml).
    /// </summary>
    [XmlRoot(ElementName="results")]
	public class Results {
        public Results() {
            this.ResultFiles = new ResultFiles();
        }

        [XmlElement(ElementName="completion-status")]
		public CompletionStatus CompletionStatus { get; set; }
        [XmlElement(ElementName="verdict")]
		public Verdict Verdict { get; set; }
        [XmlElement(ElementName="completion-time")]
		public DateTime CompletionTime { get; set; }
        [XmlElement(ElementName="completion-time-datetime")]
		public DateTime CompletiontimeDatetime { get; set; }
        [XmlElement(ElementName="result-files")]
		public ResultFiles ResultFiles { get; set; }
	}
}
