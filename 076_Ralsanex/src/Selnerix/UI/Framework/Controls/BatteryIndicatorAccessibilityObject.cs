/*
 * Accessibility object whose base is built from a separate Control argument. The BatteryIndicator
 * is kept in its own field, and the continued description override writes nothing.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class BatteryIndicatorAccessibilityObject : XControlAccessibilityObject
	{
		
		private BatteryIndicator m_batteryindicator;
		public BatteryIndicatorAccessibilityObject(Control control, BatteryIndicator batteryindicator)
			:base(control)
		{
			m_batteryindicator = batteryindicator;
		}
		
		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter xdoc)
		{
		}
	}
}
