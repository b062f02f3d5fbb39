/*
 * Accessibility object whose base is built from a separate Control argument. The
 * StatusStripDateTimeItem is stored in its own field, and the continued description override
 * writes nothing.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class StatusStripDateTimeItemAccessibilityObject : XControlAccessibilityObject
	{
		private readonly StatusStripDateTimeItem m_statusstripdatetimeitem;
		
		public StatusStripDateTimeItemAccessibilityObject(Control control, StatusStripDateTimeItem statusstripdatetimeitem)
			: base(control)
		{
			m_statusstripdatetimeitem = statusstripdatetimeitem;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
