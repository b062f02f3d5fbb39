/*
 * Each path becomes its own input-file element directly under input-files.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    [XmlRootAttribute(ElementName="input-files")]
	public class Inputfiles {
		[XmlElementAttribute("input-file")]
		public List<string> InputFile { get; set; }
	}
}
