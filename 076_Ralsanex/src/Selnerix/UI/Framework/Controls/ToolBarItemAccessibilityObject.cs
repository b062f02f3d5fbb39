/*
 * Accessibility object for a ToolBarItem. It passes the item to the XControl base, keeps a typed
 * reference, and its continued description override writes nothing to the writer.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class ToolBarItemAccessibilityObject : XControlAccessibilityObject
	{
		private readonly ToolBarItem m_toolbaritem;
		
		public ToolBarItemAccessibilityObject(ToolBarItem toolbaritem)
			: base(toolbaritem)
		{
			m_toolbaritem = toolbaritem;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
