/*
 * Accessibility object for XButton. The sealed override hands the writer to a virtual hook, which
 * derived button objects such as XLedButtonAccessibilityObject override.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class XButtonAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XButton m_xbutton;

        public XButtonAccessibilityObject(XButton xbutton) : base(xbutton)
        {
            m_xbutton = xbutton;
        }

        protected sealed override void BuildContinuedDescription(XmlTextWriter writer)
        {
            GetBuildContinuedDescription(writer);
        }

        /// <summary>
        /// This is empty here, so a plain XButton adds no elements after Text.
        /// </summary>
        protected virtual void GetBuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
