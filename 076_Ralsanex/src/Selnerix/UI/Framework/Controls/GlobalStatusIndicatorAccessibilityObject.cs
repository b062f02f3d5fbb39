/*
 * Accessibility object for GlobalStatusIndicator, built on GradientRoundedPanelAccessibilityObject
 * instead of the XControl base. It keeps its own typed reference, and its
 * GetBuildContinuedDescription override writes nothing.
 */
using System.Xml;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal sealed class GlobalStatusIndicatorAccessibilityObject : GradientRoundedPanelAccessibilityObject
	{
		private readonly GlobalStatusIndicator m_globalstatusindicator;
		
		public GlobalStatusIndicatorAccessibilityObject(GlobalStatusIndicator globalstatusindicator)
			:base(globalstatusindicator)
		{
			m_globalstatusindicator = globalstatusindicator;
		}
		
		protected override void GetBuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
}
