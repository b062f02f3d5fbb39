using System.Xml;

namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// Report Component that displays an image
    /// </summary>
    public sealed class ReportComponentImage : ReportComponent
    {
        /// <summary>
        /// Defines used as type of image component in the mapping file
        /// </summary>
        public const string TypeLogo = "LOGO";

        /// <summary>
        /// Image to be displayed
        /// </summary>
        private string m_value;
     
        /// <summary>
        /// Initializes a new instance of the ReportComponentImage class without associated image
        /// </summary>
        /// <param name="name">Name of the component</param>
        public ReportComponentImage(string name) : this(name, string.Empty)
        { }

        /// <summary>
        /// Initializes a new instance of the ReportComponentImage class
        /// </summary>
        /// <param name="name">Name of the component</param>
        /// <param name="image">Image to be displayed</param>
        public ReportComponentImage(string name, string image)
            : base(name)
        {
            // The single-argument constructor passes string.Empty here, so Image is never null
            // unless it is set to null later.
            Image = image;
        }

        /// <summary>
        /// Gets or sets the image to be displayed
        /// </summary>
        public string Image
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Generate the XmlNode contained by this ReportComponentImage
        /// </summary>
        /// <param name="inputData">
        /// Xml document containing the input data
        /// </param>
        /// <param name="outputDocument">
        /// Output document containing the output node
        /// </param>
        public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
        {
            // With no output document, nothing is generated and any node from an earlier call is
            // kept.
            if (outputDocument != null)
            {
                // The Image string is written as the node's content; the image is referenced as
                // text, not embedded.
                m_xmlNode = CreateNode(outputDocument, Name, Image);
            }
        }
    }
}
