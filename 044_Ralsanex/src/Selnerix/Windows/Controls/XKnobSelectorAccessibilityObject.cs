/*
 * Accessibility object for XKnobSelector whose empty override leaves the description with only the
 * shared base elements.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XKnobSelectorAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XKnobSelector m_xknobselector;

        public XKnobSelectorAccessibilityObject(XKnobSelector xknobselector) : base(xknobselector)
        {
            m_xknobselector = xknobselector;
        }

        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
        }
    }
}
