/*
 * Serializes its list as repeated comment elements directly under the comments root, with no
 * wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;



namespace Ralsanex.Catalog.Jobs
{
	[XmlRoot(ElementName="comments")]
	public class Comments {
        [XmlElement(ElementName="comment")]
		public List<Comment> Comment { get; set; }
	}
}
