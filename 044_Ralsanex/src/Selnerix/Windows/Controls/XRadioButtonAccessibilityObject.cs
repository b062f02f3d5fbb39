/*
 * Extends the shared control accessibility object for a radio button, adding a Checked element to
 * the XML description with the button's checked state in lowercase.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XRadioButtonAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XRadioButton m_xradiobutton;

        public XRadioButtonAccessibilityObject(XRadioButton xradiobutton)
            : base(xradiobutton)
        {
            m_xradiobutton = xradiobutton;
        }

        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
            writer.WriteStartElement("Checked");
            // For a checked radio button this writes true, since ToLower lowers the True that
            // bool.ToString returns.
            writer.WriteString(m_xradiobutton.Checked.ToString().ToLower());
            writer.WriteEndElement();
        }
    }
}
