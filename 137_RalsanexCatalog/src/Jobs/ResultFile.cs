using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// A result file of a task: its name in the task folder and its type (the extension).
    /// </summary>
    [XmlRoot(ElementName="result-file")]
	public class ResultFile {
        [XmlElement(ElementName="name")]
		public string Name { get; set; }
        [XmlElement(ElementName="type")]
		public string Type { get; set; }
	}
}
