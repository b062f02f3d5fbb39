/*
 * Groups a job input's identification and its input-file list under one XML root.
 */
using System.Xml.Serialization;


namespace Ralsanex.Catalog.Jobs
{
    [XmlRootAttribute(ElementName="input")]
	public class Input {
        /// <summary>
        /// Both children are created up front, so a new Input serializes both elements.
        /// </summary>
        public Input() {
            this.Identification = new Identification();
            this.InputFiles = new Inputfiles();
        }

        [XmlElementAttribute(ElementName="identification")]
		public Identification Identification { get; set; }

        [XmlElementAttribute(ElementName="input-files")]
		public Inputfiles InputFiles { get; set; }
	}
}
