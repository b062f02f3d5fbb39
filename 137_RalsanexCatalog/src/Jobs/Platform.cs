using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// The platform element of a hardware identification.
    /// </summary>
    [XmlRoot(ElementName="platform")]
	public class Platform {
	}
}
