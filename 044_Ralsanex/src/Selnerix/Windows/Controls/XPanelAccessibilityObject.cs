/*
 * Accessibility object for XPanel. Its sealed override routes through a virtual hook, so public
 * subclasses can append description elements.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    public class XPanelAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XPanel m_xpanel;

        public XPanelAccessibilityObject(XPanel xpanel) : base(xpanel)
        {
            m_xpanel = xpanel;
        }

        protected sealed override void BuildContinuedDescription(XmlTextWriter writer)
        {
            GetBuildContinuedDescription(writer);
        }

        /// <summary>
        /// This is empty by default, so the description ends after the base Text element.
        /// </summary>
        protected virtual void GetBuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
