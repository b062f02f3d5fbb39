/*
 * Accessibility object for XListBox with a sealed, empty override; the description holds only the
 * shared elements.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XListBoxAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XListBox m_xlistbox;

        public XListBoxAccessibilityObject(XListBox xlistbox) : base(xlistbox)
        {
            m_xlistbox = xlistbox;
        }

        protected sealed override void BuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
