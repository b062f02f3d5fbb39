using System.Xml;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>Container for report free text.</summary>
	public class ReportComponentText : ReportComponent
	{
		// Private attributes
		private string m_value;

		/// <summary>Constructor.</summary>
		/// <param name="name">report component name</param>
		public ReportComponentText(string name) : base(name)
		{
			// Defaults to the same "---" placeholder used elsewhere for undefined values.
			Text = "---";
		}

		/// <summary>Constructor.</summary>
		/// <param name="name">report component name</param>
		/// <param name="text">report component free text</param>
		public ReportComponentText(string name, string text) : base(name)
		{
			Text = text;
		}

		/// <summary>Report component free text.</summary>
		public virtual string Text
		{
			get
			{
				return m_value;
			}

			set
			{
				m_value = value;
			}
		}

		/// <summary>Fills the xml node with free text value.</summary>
		/// <param name="inputData">An xml document representing a river data set (not used here).</param>
		/// <param name="outputDocument">An xml document representing the output</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			if(outputDocument != null)
			{
				// Each call builds a new node, so the previous node is replaced rather than
				// reused.
				m_xmlNode = ReportComponent.CreateNode(outputDocument, Name, Text);
			}
		}
	}
}
