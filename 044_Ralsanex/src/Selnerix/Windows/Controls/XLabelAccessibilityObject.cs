/*
 * Accessibility object for XLabel. The sealed override delegates to a virtual hook that
 * XPassFailIndicatorAccessibilityObject overrides.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class XLabelAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XLabel m_xlabel;

        public XLabelAccessibilityObject(XLabel xlabel) : base(xlabel)
        {
            m_xlabel = xlabel;
        }

        protected sealed override void BuildContinuedDescription(XmlTextWriter writer)
        {
            GetBuildContinuedDescription(writer);
        }

        /// <summary>
        /// This is empty here, so a plain XLabel adds nothing after Text.
        /// </summary>
        protected virtual void GetBuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
