using System;
using System.Xml;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;

using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Base class to manage a atomic report component.
    /// To expand this component, just derive it with <see cref="Report8100Composite"></see>.
    /// </summary>
    public class Report8100Component : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Report8100's Property Backing field.
        /// </summary>
        protected XmlNode m_xmlNode;


        /// <summary>
        /// Report8100's Property Backing field.
        /// </summary>
        private string m_name;


        /// <summary>
        /// Report8100's Property Backing field.
        /// </summary>
        private bool m_shouldBeAddedToXml;


        /// <summary>
        /// Report8100's Property Backing field.
        /// </summary>
        private EObjectState m_state;


        /// <summary>
        /// Report8100's Property Backing field.
        /// </summary>
        private bool m_isStateSet;


        /// <summary>
        /// Constructor of the <b>Report8100Component</b> class.
        /// </summary>
        protected Report8100Component()
        {
            // The type name is the default, so a composite built without a name emits an element
            // named after its class.
            Name = GetType().Name;
            m_xmlNode = null;
            IsIncludedInReport = true;
            // Starts undeterminate with the flag cleared, so a composite treats this component as
            // unstated until the setter runs.
            m_state = EObjectState.ObjectStateEditable;
            m_isStateSet = false;
        }
        
        
        /// <summary>
        /// Constructor of the <see cref="Report8100Component"></see> class.
        /// </summary>
        protected Report8100Component( string name )
        {
            Name = name;
            m_xmlNode = null;
            IsIncludedInReport = true;
            m_state = EObjectState.ObjectStateEditable;
            m_isStateSet = false;
        }
        
        
        /// <summary>
        /// Expose the <b>Node</b> Getter of <b>Report8100</b> class.
        /// </summary> 
        public XmlNode Node
        {
            get { return m_xmlNode; }
        }


        /// <summary>
        /// Expose the <b>Name</b> Setter of <b>Report8100</b> class.
        /// </summary> 
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }


        /// <summary>
        /// Expose the <b>ShouldBeAddedToXml</b> Setter of <b>Report8100</b> class.
        /// </summary>
        public bool IsIncludedInReport
        {
            get { return m_shouldBeAddedToXml; }
            set { m_shouldBeAddedToXml = value; }
        }


        /// <summary>
        /// Getter of the State attribute of this Report.
        /// </summary>
        public EObjectState State
        {
            get { return m_state; }
            set 
            { 
                // Any assignment marks the state as set, even assigning eUNDETERMINATE; composites
                // then stop overwriting it and count it in their roll-up.
                m_state = value; 
                m_isStateSet = true;
            }
        }

        /// <summary>
        /// Getter of the IsStateSet flags that indicate if the state setter has
        /// been called or not.
        /// </summary>
        public bool IsStateSet
        {
            get { return m_isStateSet;  }
        }

        /// <summary>
        /// Implementation of <see cref="IDisposable.Dispose">IDisposable.Dispose()</see> method.
        /// Here, just dispose the members of the class.
        /// <br></br>
        /// </summary>
        [RecordableAttribute( false )]
        public virtual void Dispose()
        {
            // Only drops references; the XML node stays in its owning document.
            m_xmlNode = null;
            m_name = null;
        }

        /// <summary>
        /// Function to create the state of the section
        /// </summary>
        /// <param name="outputDocument">Ttree of repport to write in the out put xml file</param>
        /// <returns>An XML attribute containing the state of the section</returns>
        [RecordableAttribute( false )]
        public XmlAttribute CreateState(XmlDocument outputDocument)
        {
            XmlAttribute xmlState = null;
            
            // With no document, null is returned; SetXmlState appends whatever it is given once a
            // state has been set.
            if ( outputDocument != null )
            {
                try
                {
                    // An XmlException here is rethrown as ReportGenerationException tagged with
                    // this component's name.
                    xmlState = outputDocument.CreateAttribute(Report8100CommonConstants.STATE_NODE_STRING);
                }
                catch (XmlException argumentXmlException)
                {
                    ReportGenerationException reportException = new ReportGenerationException(m_name, "Could not create an xml element state.", argumentXmlException);
                    throw reportException;
                }
                
                // The attribute holds the enum member's name as text, for example "eGOOD".
                xmlState.Value = State.ToString();
            }
            
            return xmlState;
        }

        /// <summary>
        /// Function to set the XML state of the section
        /// </summary>
        /// <param name="xmlState">the output xml file</param>
        [RecordableAttribute( false )]
        public void SetXmlState( XmlAttribute xmlState )
        {
            // Components never given a state get no state attribute, so an unstated row carries
            // none. Requires GenerateOutputNode to have created m_xmlNode first.
            if ( IsStateSet )
            {
                m_xmlNode.Attributes.Append( xmlState );
            }
        }
        /// <summary>
        /// Gets the XML code of the stored elements.
        /// </summary>
        /// <returns>The XML representation of the stored elements (<b>string</b>).</returns>
        [RecordableAttribute( false )]
        public override string ToString()
        {
            // Valid only after GenerateOutputNode has set the node; before that m_xmlNode is null.
            return m_xmlNode.OuterXml;
        }
        
        /// <summary>
        /// Generate the xml node of the component.
        /// </summary>
        /// <param name="inputData">The xml node from where data is extracted.</param>
        /// <param name="outputDocument">The xml document from where node can be
        /// created.</param>
        [RecordableAttribute( false )]
        public virtual void GenerateOutputNode( XmlDocument inputData, XmlDocument outputDocument )
        {
        }

        /// <summary>
        /// Returns null when the document is null or the name is empty, so callers must check the
        /// result. A null name throws from Equals.
        /// </summary>
        protected XmlNode CreateNode( XmlDocument outputDocument, string name )
        {
            XmlNode node = null;
            
            // An empty name would make CreateNode fail, so it is turned into a null result
            // instead.
            if ( ( outputDocument != null ) && !name.Equals( "" ) )
            {
                try
                {
                    // Elements are created with no namespace.
                    node = outputDocument.CreateNode(XmlNodeType.Element, name, "");
                }
                catch (XmlException argumentXmlException)
                {
                    ReportGenerationException reportException = new ReportGenerationException("ReportComponent", "Could not create an xml element with name '" + name + "'.", argumentXmlException);
                    throw reportException;
                }
            }
            
            return node;
        }


        protected XmlNode CreateNode( XmlDocument outputDocument, string name, string valueString )
        {
            XmlNode node = CreateNode( outputDocument, name );
            
            // An empty value leaves the element with no text at all rather than an empty text
            // node.
            if ( ( node != null ) && !valueString.Equals( "" ) )
            {
                node.InnerText = valueString;
            }
            
            return node;
        }
    }
}
