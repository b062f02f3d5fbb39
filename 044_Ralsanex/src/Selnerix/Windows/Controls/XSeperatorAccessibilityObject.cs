/*
 * Accessibility object for a separator, built on the shared control accessibility object and
 * keeping a typed reference to the separator it describes.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XSeperatorAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XSeparator m_xseperator;

        public XSeperatorAccessibilityObject(XSeparator xseparator)
            : base(xseparator)
        {
            m_xseperator = xseparator;
        }

        // No continued description required because this isn't an actual control.
        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
        }
    }
}
