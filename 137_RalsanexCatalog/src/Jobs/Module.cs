using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// The module element of a hardware identification.
    /// </summary>
    [XmlRoot(ElementName="module")]
	public class Module {
	}
}
