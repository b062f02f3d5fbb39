/*
 * Accessibility object for XFlowLayoutPanel; its empty override leaves only the shared type,
 * visibility and text elements in the description.
 */
namespace Ralsanex.Selnerix.Windows.Controls
{
	#region XFlowLayoutPanelAccessibilityObject

	internal sealed class XFlowLayoutPanelAccessibilityObject : XControlAccessibilityObject 
	{
		private readonly XFlowLayoutPanel m_xflowlayoutpanel;

		public XFlowLayoutPanelAccessibilityObject(XFlowLayoutPanel xflowlayoutpanel) : base(xflowlayoutpanel)
		{
			m_xflowlayoutpanel = xflowlayoutpanel;
		}

		protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
		{
		}
	}
	#endregion
}
