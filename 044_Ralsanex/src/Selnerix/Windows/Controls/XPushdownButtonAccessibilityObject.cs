/*
 * Extends the shared control accessibility object for a pushdown button, adding one Checked
 * element to the XML description that holds the button's checked state as true or false.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XPushdownButtonAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XPushdownButton m_pushdownbutton;
        public XPushdownButtonAccessibilityObject(XPushdownButton pushdownbutton)
            : base(pushdownbutton)
        {
            m_pushdownbutton = pushdownbutton;
        }
        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
            writer.WriteStartElement("Checked");
            // bool.ToString yields True or False, so ToLower turns it into true or false inside
            // the Checked element.
            writer.WriteString(m_pushdownbutton.Checked.ToString().ToLower());
            writer.WriteEndElement();
        }
    }
}
