/*
 * Accessibility object for a text box. It writes no extra elements into the XML description and
 * reports the text box's Name as its accessible name.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XTextBoxAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XTextBox m_xtextbox;

        public XTextBoxAccessibilityObject(XTextBox xtextbox)
            : base(xtextbox)
        {
            m_xtextbox = xtextbox;
        }
        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
        }

        /// <summary>
        /// Uses the control's Name rather than its Text, so the accessible name does not follow
        /// what the user types.
        /// </summary>
        protected override string OnGetName()
        {
            return m_xtextbox.Name;
        }
    }
}
