/*
 * Accessibility object for a SidePanel. It passes the panel to the XControl base, keeps a typed
 * reference, and its continued description override writes nothing.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class SidePanelAccessibilityObject : XControlAccessibilityObject
	{
		private readonly SidePanel m_sidepanel;
		
		public SidePanelAccessibilityObject(SidePanel sidepanel)
			: base(sidepanel)
		{
			m_sidepanel = sidepanel;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter xdoc)
		{
		}
	}
}
