/*
 * Accessibility object for a TabButton. It passes the button to the XControl base, keeps a typed
 * reference, and its continued description override writes nothing.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class TabButtonAccessibilityObject : XControlAccessibilityObject
	{
		private readonly TabButton m_tabbutton;
		
		public TabButtonAccessibilityObject(TabButton tabbutton)
			: base(tabbutton)
		{
			m_tabbutton = tabbutton;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
