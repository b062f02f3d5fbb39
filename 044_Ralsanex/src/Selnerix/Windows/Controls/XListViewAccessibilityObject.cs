/*
 * Accessibility object for XListView; the empty override adds no elements after the shared type,
 * visibility and text entries.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XListViewAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XListView m_xlistview;

        public XListViewAccessibilityObject(XListView xlistview) : base(xlistview)
        {
            m_xlistview = xlistview;
        }

        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
