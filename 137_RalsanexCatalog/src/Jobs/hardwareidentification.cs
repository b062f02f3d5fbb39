/*
 * Pairs the platform and module descriptions under one XML root; the constructor fills both, so
 * neither element is missing from a new instance's output.
 */
using System.Xml.Serialization;


namespace Ralsanex.Catalog.Jobs
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="hardware-identification")]
	public class Hardwareidentification {
        public Hardwareidentification() {
            this.Platform = new Platform();
            this.Module = new Module();
        }

        [XmlElement(ElementName="platform")]
		public Platform Platform { get; set; }

        [XmlElement(ElementName="module")]
		public Module Module { get; set; }
	}
}
