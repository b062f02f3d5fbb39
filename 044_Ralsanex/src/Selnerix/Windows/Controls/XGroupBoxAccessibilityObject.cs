/*
 * Accessibility object for XGroupBox that adds nothing after the base elements, so its description
 * ends at Text.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XGroupBoxAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XGroupBox m_xgroupbox;

        public XGroupBoxAccessibilityObject(XGroupBox xgroupbox) : base(xgroupbox)
        {
            m_xgroupbox = xgroupbox;
        }

        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
