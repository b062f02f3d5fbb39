/*
 * Accessibility object for XCheckBox that adds one Checked element holding the box's state after
 * the shared elements.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XCheckBoxAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XCheckBox m_xcheckbox;

        public XCheckBoxAccessibilityObject(XCheckBox xcheckbox) : base(xcheckbox)
        {
            m_xcheckbox = xcheckbox;
        }

        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
            writer.WriteStartElement("Checked");
            // Boolean.ToString gives True or False, and lowering it gives <Checked>true</Checked>
            // or <Checked>false</Checked>.
            writer.WriteString(m_xcheckbox.Checked.ToString().ToLower());
            writer.WriteEndElement();
        }
    }
}
