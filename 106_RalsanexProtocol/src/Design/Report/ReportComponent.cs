/*
 * Base node of the report tree, holding a name, an XML node that subclasses build in
 * GenerateOutputNode, an inclusion flag and a state. A separate flag records whether the state was
 * ever assigned. The protected static CreateNode overloads build nodes in the output document and
 * wrap XmlException in ReportGenerationException. CreateState and SetXmlState turn the state into
 * a STATE attribute, which is attached only when the state was assigned. MarshalByRefObject lets
 * instances be used by reference across application domains.
 */
using System;
using System.Xml; 

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Design.Report
{
	public class ReportComponent : MarshalByRefObject, IDisposable
	{
		protected ReportComponent(string name)
		{
			Name = name;
			m_xmlNode = null;
			// New components are included and report Unsupported, but are not marked as set, so
			// composite state logic ignores them until State is assigned.
			IsIncludedInReport = true;
			
			m_state = EObjectState.ObjectStateUnsupported;
			m_isStateSet = false;
		}

		#region Public methods
        public XmlNode Node { get { return m_xmlNode; } }

        public string Name { get { return m_name; } 
								set { m_name = value; } }
		public bool IsIncludedInReport { get { return m_shouldBeAddedToXml; }
									set { m_shouldBeAddedToXml = value; } }
		public EObjectState State { get { return m_state; } 
								// Any assignment, even of the current value, marks the state as
								// set.
								set { m_state = value; m_isStateSet = true; } }
		public bool IsStateSet { get { return m_isStateSet; } }


		public virtual void Dispose()
		{
			// Only references are cleared; ReportComposite overrides this to dispose its children.
			m_xmlNode = null;
			m_name = null;
		}

		/// <summary>
		/// Builds but does not attach the attribute; a null document yields null, and the caller
		/// passes the result to SetXmlState.
		/// </summary>
		public XmlAttribute CreateState(XmlDocument outputDocument)
		{
			// Create report component state
			XmlAttribute xmlState = null;

			if(outputDocument != null)
			{
				try
				{
					xmlState = outputDocument.CreateAttribute("STATE");
				}
				catch(XmlException errorThrown)
				{
					ReportGenerationException newException = 
						new ReportGenerationException("ReportComponent", 
						"Could not create an xml element state.", errorThrown);
					throw newException;
				}

				// The attribute value is the enum member name from ToString.
				xmlState.Value = State.ToString();
			}

			return xmlState;
		}

		/// <summary>
		/// Requires m_xmlNode to be generated; a node whose Attributes is null, as for non-element
		/// nodes, is left untouched.
		/// </summary>
		public void SetXmlState(XmlAttribute xmlState)
		{
			// Set report component state
			if(IsStateSet == true && m_xmlNode.Attributes != null)
			{
				m_xmlNode.Attributes.Append(xmlState);
			}
		}

		public override string ToString()
		{
			// Just return the xml code form the node
			return m_xmlNode.OuterXml;
		}

		/// <summary>
		/// The base versions build nothing, leaving Node null so a composite will not append this
		/// component.
		/// </summary>
		public virtual void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			// Generate the Xml output node for this report component
		}
		public virtual void GenerateOutputNode(XmlDocument inputData)
		{
			// Generate the Xml output node for this report component
		}
		#endregion 

		#region Public create methods
		protected static XmlNode CreateNode(XmlDocument outputDocument, string name)
		{
			return CreateNode(outputDocument, name, XmlNodeType.Element);
		}

        protected static XmlNode CreateNode(XmlDocument outputDocument, string name, XmlNodeType nodeType) 
        {
            XmlNode newNode = null;
            
            // A null document or an empty name returns null instead of throwing; a null name
            // throws NullReferenceException at Equals.
            if (outputDocument != null && name.Equals("") == false) 
            {
                try 
                {
                    // Nodes are created with an empty namespace URI.
                    newNode = outputDocument.CreateNode(nodeType, name, "");
                }
                catch(XmlException errorThrown)
                {
                    ReportGenerationException newException = 
                        new ReportGenerationException("ReportComponent", 
                        "Could not create an xml element with name '" + name + "'.", errorThrown);
                    throw newException;
                }
            }

            return newNode;
        }

		protected static XmlNode CreateNode(XmlDocument outputDocument, string name, string valueString)
		{
			return CreateNode(outputDocument, name, valueString, XmlNodeType.Element);
		}

        protected static XmlNode CreateNode(XmlDocument outputDocument, string name, string valueString, XmlNodeType nodeType)
        {
            XmlNode newNode = CreateNode(outputDocument, name, nodeType);

            // An empty value leaves the node without text; a null value throws at Equals.
            if(newNode != null && valueString.Equals("") == false) 
            {
                newNode.InnerText = valueString;
            }

            return newNode;
        }
		#endregion


		#region Member Variables
		private string m_name;
		private bool m_shouldBeAddedToXml;
		private EObjectState m_state;
		private bool m_isStateSet;
		
		/// <summary>
		/// Protected so subclasses can assign the node they build in GenerateOutputNode.
		/// </summary>
		protected XmlNode m_xmlNode;
		#endregion


	}
}
