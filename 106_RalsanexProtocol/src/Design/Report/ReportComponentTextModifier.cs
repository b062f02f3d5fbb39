using System.Xml;

namespace Ralsanex.Protocol.Design.Report
{
	/// <summary>
	/// Represents the text modifier applied on text node
	/// </summary>
	public abstract class ReportComponentTextModifier
	{
		/// <summary>
		/// Modifies the given node
		/// </summary>
		/// <param name="xmlNode">Input node</param>
		/// <param name="outputDocument">Output document</param>
		public abstract void modifyNode(XmlNode xmlNode, XmlDocument outputDocument);
	}
}
