/*
 * Accessibility object for a ToolBarPanel. It passes the panel to the XControl base, keeps a typed
 * reference, and its continued description override writes nothing to the writer.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class ToolBarPanelAccessibilityObject : XControlAccessibilityObject
	{
		private ToolBarPanel m_toolbarpanel;
		
		public ToolBarPanelAccessibilityObject(ToolBarPanel toolbarpanel)
			: base(toolbarpanel)
		{
			m_toolbarpanel = toolbarpanel;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
