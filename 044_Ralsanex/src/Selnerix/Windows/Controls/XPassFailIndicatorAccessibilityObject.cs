/*
 * Accessibility object for XPassFailIndicator that extends the label object and overrides its hook
 * with an empty body, so no elements follow Text.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class XPassFailIndicatorAccessibilityObject : XLabelAccessibilityObject
    {
        private readonly XPassFailIndicator m_xpassfailindicator;

        public XPassFailIndicatorAccessibilityObject(XPassFailIndicator xpassfailindicator) : base(xpassfailindicator)
        {
            m_xpassfailindicator = xpassfailindicator;
        }

        protected override void GetBuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
