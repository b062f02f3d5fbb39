/*
 * Accessibility object for XAdvancedButton that writes nothing after the shared elements, so its
 * description holds only the base type, visibility and text entries.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XAdvancedButtonAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XAdvancedButton m_xadvancedbutton;

        public XAdvancedButtonAccessibilityObject(XAdvancedButton xadvancedbutton) : base(xadvancedbutton)
        {
            m_xadvancedbutton = xadvancedbutton;
        }

        /// <summary>
        /// This is empty, so RalsanexUIElement closes directly after Text.
        /// </summary>
        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {

        }
    }
}
