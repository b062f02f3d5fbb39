/*
 * Holds the XML identification block of a job input as hyphenated string elements: job, customer,
 * contractor, operator, company, two locations, file name, sequence, test, test point, circuit,
 * cable and fiber ids, and a generic flag.
 */
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    [XmlRootAttribute(ElementName="identification")]
	public class Identification {
        /// <summary>
        /// Positional form of the attribute; it names the element "job-id" just as ElementName
        /// does.
        /// </summary>
        [XmlElementAttribute("job-id")]
		public string JobId { get; set; }

        [XmlElementAttribute(ElementName="customer")]
		public string Customer { get; set; }

        [XmlElementAttribute(ElementName="contractor")]
		public string Contractor { get; set; }

        [XmlElementAttribute(ElementName="operator")]
		public string Operator { get; set; }

        [XmlElementAttribute(ElementName="company")]
		public string Company { get; set; }

        [XmlElementAttribute(ElementName="location")]
		public string Location { get; set; }

        [XmlElementAttribute(ElementName="location-b")]
		public string LocationB { get; set; }

        [XmlElementAttribute(ElementName="file-name")]
		public string Filename { get; set; }

        [XmlElementAttribute(ElementName="sequence-id")]
		public string SequenceId { get; set; }

        [XmlElementAttribute(ElementName="test-name")]
		public string TestName { get; set; }

        [XmlElementAttribute(ElementName="test-point-name")]
		public string TestPointName { get; set; }

        [XmlElementAttribute(ElementName="circuit-id")]
		public string CircuitId { get; set; }

        [XmlElementAttribute(ElementName="cable-id")]
        public string CableId { get; set; }

        [XmlElementAttribute(ElementName = "fiber-id")]
        public string FiberId { get; set; }

        /// <summary>
        /// Kept as a string, so whatever text the element holds is carried over without being
        /// converted to a boolean.
        /// </summary>
        [XmlElement(ElementName="is-generic")]
        public string IsGeneric { get; set; }
	}
}
