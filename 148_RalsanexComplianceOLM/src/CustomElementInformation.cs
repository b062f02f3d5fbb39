/*
 * Holds one custom element entry read from XML: its type text, its position text and a selected
 * flag. A null node leaves these as null, null and false.
 */
using System.Xml;
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OLM
{
	public class CustomElementInformation
	{
		#region Public Properties

		public string Type { get; set; }

		public string Position { get; set; }

		public bool Selected { get; set; }

		#endregion

		public CustomElementInformation(XmlNode node)
		{
			if (node == null)
			{
				return;
			}

            Type = XmlOperations.GetValueFromNode(node, "Type", true);
            Position = XmlOperations.GetValueFromNode(node, "Position", true);
            Selected = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(node, "Selected", true));
		}
	}
}
