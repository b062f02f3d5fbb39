/*
 * Accessibility object for a TabBar. It passes the bar to the XControl base, keeps a typed
 * reference, and its description override writes nothing.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class TabBarAccessibleObject : XControlAccessibilityObject
	{
		private readonly TabBar m_tabbar;
		
		public TabBarAccessibleObject(TabBar tabbar)
			: base(tabbar)
		{
			m_tabbar = tabbar;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
