/*
 * Accessibility object for XLedButton built on XButtonAccessibilityObject, with an empty hook
 * override, so nothing follows Text.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XLedButtonAccessibilityObject : XButtonAccessibilityObject
    {
        private readonly XLedButton m_xledbutton;

        public XLedButtonAccessibilityObject(XLedButton xledbutton) : base(xledbutton)
        {
            m_xledbutton = xledbutton;
        }

        protected override void GetBuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
