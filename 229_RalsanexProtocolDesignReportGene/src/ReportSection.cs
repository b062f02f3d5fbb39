using System.Xml;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// A SECTION element; its title is added as a child only when output is generated.
	/// </summary>
	public class ReportSection : ReportComposite
	{
		// Private attributes
		private ReportTitle	m_title;
		private XmlDocument m_inputData;
		private string		m_xPath;

		/// <summary>Constructor.</summary>
		/// <param name="inputData">An xml document representing a river data set.</param>
		/// <param name="xPath">xPath expression to locate a part of xml river document representing the report section.</param>
		public ReportSection(XmlDocument inputData, string xPath) : base("SECTION")
		{
			m_title = new ReportTitle();
			m_inputData = inputData;
			m_xPath = xPath;
		}

		/// <summary>Constructor.</summary>
		/// <param name="inputData">An xml document representing a river data set.</param>
		/// <param name="xPath">xPath expression to locate a part of xml river document representing the report section.</param>
		///	<param name="title">Report section title.</param>
		public ReportSection(XmlDocument inputData, string xPath, string title) : base("SECTION")
		{
			m_title = new ReportTitle(title);
			m_inputData = inputData;
			m_xPath = xPath;
		}

		/// <summary> Report section title.</summary>
		public string Title
		{ 
			get 
			{ 
				return m_title.Text; 
			}
			
			set 
			{
				m_title.Text = value; 
			}
		}

		/// <summary>Input data?</summary>
		public XmlDocument InputData
		{
			get
			{
				return m_inputData;
			}
		}

		/// <summary>xPath expression to locate a part of xml river document representing the report section?</summary>
		public string XPath
		{
			get
			{
				return m_xPath;
			}
			
			set
			{
				m_xPath = value;
			}
		}

		/// <summary>Creates a part of an xml river document representing a component of an DORLEREX compliant report.</summary>
		/// <param name="inputData">An xml document representing a river data set.</param>
		/// <param name="outputDocument">An xml document representing the output</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			// Each generation adds the title again under a new key, so generating twice emits it
			// twice.
			AddComponent(m_title);
			base.GenerateOutputNode(inputData, outputDocument);
		}
	}
}
