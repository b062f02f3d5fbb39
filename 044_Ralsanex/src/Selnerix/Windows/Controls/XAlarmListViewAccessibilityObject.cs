/*
 * Accessibility object for XAlarmListView whose override adds no elements; because the class is
 * unsealed, a subclass can override it again.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class XAlarmListViewAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XAlarmListView m_xalarmlistview;

        public XAlarmListViewAccessibilityObject(XAlarmListView xalarmlistview) : base(xalarmlistview)
        {
            m_xalarmlistview = xalarmlistview;
        }

        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {

        }
    }
}
