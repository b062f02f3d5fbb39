using System.Xml;
using System.Collections;

namespace Ralsanex.Protocol.Design.Report
{
	/// <summary>
	/// Represents a label for report generation. This component changes its output node
	/// by outputNode order in modifier list.
	/// </summary>
	public class ReportComponentLogo : ReportComponent
	{
		/// <summary>
		/// Stores the strings for the label
		/// </summary>
		private string m_value;

		/// <summary>
		/// Stores the list of modifiers
		/// </summary>
		private ArrayList m_modifierList = new ArrayList();

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportComponentLogo"/> class.
		/// </summary>
		/// <param name="name">The string for the label</param>
		public ReportComponentLogo(string name) : base(name) 
		{
			// Starts as an empty string so CreateNode never receives a null text from this
			// constructor.
			Text = "";
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportComponentLogo"/> class.
		/// </summary>
		/// <param name="name">The string for the label</param>
		/// <param name="text">The text or value behind the label.</param>
		public ReportComponentLogo(string name, string text) : base(name)
		{	
			Text = text;
		}


		/// <summary>
		/// Gets/Sets the string that are behind the report label.
		/// </summary>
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

		/// <summary>
		/// Sets the node text modifier list
		/// </summary>
		public ArrayList ModfiersList
		{
			set
			{
				// The caller's list itself is kept, not copied, so later changes to that list
				// change the output. A null list makes GenerateOutputNode throw.
				m_modifierList = value;
			}
		}


		#region ReportComponent Overrides

		/// <summary>
		/// Generates an XmlNode.
		/// </summary>
		/// <param name="inputData">This parameter is not used.</param>
		/// <param name="outputDocument">The XML document into which the output XML node is added.</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			// A null document does nothing, and m_xmlNode keeps whatever it held before.
			if (outputDocument != null)
			{
				this.m_xmlNode = ReportComponent.CreateNode(outputDocument, this.Name, this.Text);
				// Modifiers run after the node exists, so they can change it.
				modifyNode(this.m_xmlNode, outputDocument);
			}
		}

		/// <summary>
		/// Generates an XmlNode.
		/// </summary>
		/// <param name="outputDocument">The XML document into which the output XML node is added.</param>
		public override void GenerateOutputNode(XmlDocument outputDocument)
		{
			if (outputDocument != null)
			{
				this.m_xmlNode = ReportComponent.CreateNode(outputDocument, this.Name, this.Text);
				modifyNode(this.m_xmlNode, outputDocument);
			}
		}


		/// <summary>
		/// Modifies given node
		/// </summary>
		/// <param name="outputNode">Outout node</param>
		/// <param name="outputDocument">Output document</param>
		private void modifyNode(XmlNode outputNode, XmlDocument outputDocument)
		{
			// Modifiers apply in list order, each seeing the previous one's changes. An element
			// that is not a ReportComponentTextModifier throws InvalidCastException.
			foreach(ReportComponentTextModifier modifier in m_modifierList)
			{
				modifier.modifyNode(outputNode, outputDocument);
			}
		}

		#endregion ReportComponent Overrides
	}
}
