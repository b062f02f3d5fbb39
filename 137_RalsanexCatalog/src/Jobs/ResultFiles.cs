using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// The result files of a task, each a repeated "result-file" element.
    /// </summary>
    [XmlRoot(ElementName="result-files")]
	public class ResultFiles {
        public ResultFiles() {
            this.Files = new List<ResultFile>();
        }

        [XmlElement(ElementName="result-file")]
		public List<ResultFile> Files { get; set; }
	}
}
