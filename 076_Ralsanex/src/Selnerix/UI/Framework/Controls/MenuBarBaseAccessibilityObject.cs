/*
 * Accessibility object for a MenuBarBase. It passes the menu bar to the XControl base, keeps a
 * typed reference, and its continued description override writes nothing.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class MenuBarBaseAccessibilityObject : XControlAccessibilityObject
	{
		private MenuBarBase m_menubarbase;
		
		public MenuBarBaseAccessibilityObject(MenuBarBase menubarbase)
			: base(menubarbase)
		{
			m_menubarbase = menubarbase;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
