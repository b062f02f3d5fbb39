/*
 * Exposes a Page to accessibility clients, naming it by the page's ViewID and adding its view info
 * to the description.
 */
using Ralsanex.Kernos.Windows.Controls;
using System.Xml;

namespace Ralsanex.Kernos.UI.Framework
{
    internal sealed class PageAccessibilityObject : XControlAccessibilityObject
    {
        private readonly Page m_page;
        private readonly IViewInfo m_viewInfo;

        public PageAccessibilityObject(Page page, IViewInfo viewInfo)
            : base(page)
        {
            m_viewInfo = viewInfo;
            m_page = page;
        }


        protected override string OnGetName()
        {
            return m_page.ViewID.ToString();
        }

        protected override void BuildContinuedDescription(System.Xml.XmlTextWriter writer)
        {
            writer.WriteStartElement("ViewInfo");
            // Writes the literal text null when no view info was passed in, so the ViewInfo
            // element is always present.
            if (m_viewInfo != null)
            {
                writer.WriteString(m_viewInfo.ToString());
            }
            else
            {
                writer.WriteString("null"); // This should never happen....
            }
            writer.WriteEndElement();
        }
        protected override string GetControlType()
        {
            return "Page";
        }
    }

}
