using System;
using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Default Report8100 Section.
    /// Defines a section that contain members querying the same query.
    /// <br></br>
    /// Example :
    /// <br></br>
    /// "<b>Error</b>" (Report8100Section) contains :
    /// <br></br>
    /// "<b>Section RS</b>" (Report8100Item, using QueryTestError.SectionRsErrorsState).
    /// <br></br>
    /// "<b>Section MC</b>" (Report8100Item, using QueryTestError.SectionMcErrorsState).
    /// <br></br>
    /// "<b>...</b>" (All the claims using QueryTestError).
    /// <br></br>
    /// </summary>
    public class Report8100Section : Report8100Composite
    {
        /// <summary>
        /// Section title.
        /// </summary>
        private Report8100Title m_title;


        /// <summary>
        /// "Xpah" of the XML tree used to obtain the desired information.
        /// </summary>
        private XmlDocument m_inputData;


        /// <summary>
        /// Encapsulated "Xpah" Querie String.
        /// </summary>
        private string m_xPath;


        /// <summary>
        /// Whether the title has already been added to the components.
        /// </summary>
        private bool m_titleAdded;


        /// <summary>
        /// Create the Report8100Section.
        /// </summary>
        /// <param name="xPath">Section's queries "xPath"</param>
        public Report8100Section( string xPath )
            : base( "SECTION" )
        {
            m_title = new Report8100Title(String.Empty);
            m_xPath = xPath;
        }


        /// <summary>
        /// Create the Report8100Section with an empty title.
        /// </summary>
        /// <param name="inputData">Wrote to the information on the report </param>
        /// <param name="xPath">Section's queries "xPath"</param>
        public Report8100Section( XmlDocument inputData, string xPath )
            : this( inputData, xPath, String.Empty )
        {
        }


        /// <summary>
        /// Create the Report8100Section with a given title.
        /// </summary>
        /// <param name="title">Section's box title.</param>
        /// <param name="inputData">Wrote to the information on the report </param>
        /// <param name="xPath">Section's queries "xPath"</param>
        public Report8100Section( XmlDocument inputData, string xPath, string title ) : base( "SECTION" )
        {
            // The title is always created, even when empty, so Title and GenerateOutputNode can
            // rely on it being non-null.
            m_title = new Report8100Title(title);
            m_inputData = inputData;
            // The single-argument constructor sets the title and xPath but leaves the input data
            // unset.
            m_xPath = xPath;
        }


        /// <summary>
        /// Expose the <b>Title</b> Setter of <b>Report8100Section</b> class.
        /// </summary>
        public string Title
        {
            get { return m_title.Text; }
            set { m_title.Text = value; }
        }


        /// <summary>
        /// Expose the <b>InputData</b> Getter of <b>Report8100Section</b> class.
        /// </summary>
        public XmlDocument InputData
        {
            get { return m_inputData; }
        }


        /// <summary>
        /// Expose the <b>XPath</b> Setter of <b>Report8100Section</b> class.
        /// </summary>
        public string XPath
        {
            get { return m_xPath; }
            set { m_xPath = value; }
        }


        /// <summary>
        /// Implement <see cref="Report8100Component.Dispose">IDisposable.Dispose()</see> method to enhance the default dispose with
        /// the deallocation of the objects of this class.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            m_inputData = null;
            m_xPath = null;
        }


        /// <summary>
        /// Generate the xml node of the Report8100Section.
        /// </summary>
        /// <param name="inputData">The xml node from where data is extracted.</param>
        /// <param name="outputDocument">The xml document from where node can be
        /// created.</param>
        public override void GenerateOutputNode( XmlDocument inputData, XmlDocument outputDocument )
        {
            // The title is added at generation time, so it follows the components added in the
            // constructor; it is added only once.
            if ( !m_titleAdded )
            {
                AddComponent( m_title );
                m_titleAdded = true;
            }
            base.GenerateOutputNode( inputData, outputDocument );
        }
    }
}
