/*
 * Accessibility object for XLed; its override writes nothing, so only the base elements appear.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XLedAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XLed m_xled;

        public XLedAccessibilityObject(XLed xled) : base(xled)
        {
            m_xled = xled;
        }

        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
