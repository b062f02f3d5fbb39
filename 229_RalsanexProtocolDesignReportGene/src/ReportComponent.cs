using System;
using System.Xml;
using System.Reflection;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// Base of every report element; each one turns itself into a single xml element named after
	/// Name when GenerateOutputNode runs.
	/// </summary>
	public class ReportComponent
	{
		// Protected attributes
		protected XmlNode				m_xmlNode;

		// Private attributes
		private string					m_name;
		private bool					m_shouldBeAddedToXml;
		private EReportObjectState		m_state;
		private bool					m_isStateSet;

		/// <summary>Constructor.</summary>
		protected ReportComponent()
		{
			// Without an explicit name the runtime class name becomes the xml element name.
			Name = (GetType().GetTypeInfo()).Name;
			m_xmlNode = null;
			IsIncludedInReport = true;
			m_state = EReportObjectState.ReportObjectStateEditable;
			m_isStateSet = false;
		}

		/// <summary>Constructor.</summary>
		/// <param name="name">xml element name</param>
		protected ReportComponent(string name)
		{
			Name = name;
			m_xmlNode = null;
			IsIncludedInReport = true;
			m_state = EReportObjectState.ReportObjectStateEditable;
			m_isStateSet = false;
		}

		/// <summary>Xml node representing this report component.</summary>
		public XmlNode Node
		{
			get { return (m_xmlNode); }
		}

		/// <summary>Report component name used in the xml document.</summary>
		public string Name
		{
			get { return (m_name); }
			set { m_name = value; }
		}

		/// <summary>True for components included in the report. False for components removed from the report.</summary>
		public bool IsIncludedInReport
		{
			get { return (m_shouldBeAddedToXml); }
			set { m_shouldBeAddedToXml = value; }
		}

		/// <summary>Component state (ReportObjectStateEditable or ReportObjectStateLocked).</summary>
		public Enum State
		{
			get { return ((Enum)m_state); }
			set 
			{
				// Setting a state marks it explicit, so the automatic state pass of a composite no
				// longer overrides it.
				m_state = (EReportObjectState)value;
				m_isStateSet = true;
			}
		}

		/// <summary>True if the property 'State' is set (otherwise false).</summary>
		public bool IsStateSet
		{
			get { return (m_isStateSet); }
		}

		/// <summary>Creates the xml node representing a component's state.</summary>
		/// <param name="outputDocument">An xml document representing the output</param>
		[Recordable(false)]
		public XmlAttribute CreateState(XmlDocument outputDocument)
		{
			XmlAttribute xmlState = null;

			if(outputDocument != null)
			{
				try
				{
					// Returns null when outputDocument is null; callers pass the result straight
					// to SetXmlState.
					xmlState = outputDocument.CreateAttribute("STATE");
				}
				catch(XmlException cause)
				{
					ReportGenerationException generationException = new ReportGenerationException("ReportComponent",  "Could not create an xml element state.", cause);
					throw generationException;
				}

				// Writes the enum member name, e.g. "ReportObjectStateLocked", as the STATE
				// attribute text.
				xmlState.Value = State.ToString();
			}

			return (xmlState);
		}

		/// <summary>Associates the state attribute to the component's xml node.</summary>
		/// <param name="xmlState">xml node representing the component's state</param>
		[Recordable(false)]
		public void SetXmlState(XmlAttribute xmlState)
		{
			// Only components with an explicit or composite-assigned state get a STATE attribute;
			// m_xmlNode must already be built.
			if(IsStateSet)
			{
				m_xmlNode.Attributes.Append(xmlState);
			}
		}

		/// <summary>Formats the xml node into a normalized string representation.</summary>
		public override string ToString()
		{
			// Falls back to the default representation until GenerateOutputNode has built
			// m_xmlNode.
			return (m_xmlNode != null ? m_xmlNode.OuterXml : base.ToString());
		}

		/// <summary>Creates a part of an xml river document representing a component of an DORLEREX compliant report.</summary>
		/// <param name="inputData">An xml document representing a river data set.</param>
		/// <param name="outputDocument">An xml document representing the output</param>
		[Recordable(false)]
		public virtual void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{}

		/// <summary>Creates an xml element.</summary>
		/// <param name="outputDocument">Xml document where the element is to be created.</param>
		/// <param name="name">Name (xmlns:name) of the element.</param>
		protected static XmlNode CreateNode(XmlDocument outputDocument, string name)
		{
			XmlNode xmlNode = null;

			// An empty name yields no node instead of an error; the caller then skips appending
			// it.
			if(outputDocument != null && !name.Equals(""))
			{
				try
				{
					xmlNode = outputDocument.CreateNode(XmlNodeType.Element, name, "");
				}
				catch(XmlException cause)
				{
					ReportGenerationException generationException = new ReportGenerationException("ReportComponent",  "Could not create an xml element with name '" + name + "'.", cause);
					throw generationException;
				}
			}

			return (xmlNode);
		}

		/// <summary>Creates an xml element including a value.</summary>
		/// <param name="outputDocument">Xml document where the element is to be created.</param>
		/// <param name="name">Name (xmlns:name) of the element.</param>
		/// <param name="valueString">Value of the element.</param>
		protected static XmlNode CreateNode(XmlDocument outputDocument, string name, string valueString)
		{
			XmlNode xmlNode = CreateNode(outputDocument, name);

			// An empty value leaves the element empty rather than holding an empty text node.
			if(xmlNode != null && !valueString.Equals(""))
			{
				// Set node value
				xmlNode.InnerText = valueString;
			}

			return (xmlNode);
		}
	}
}
