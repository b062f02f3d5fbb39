/*
 * Accessibility object for GradientRoundedPanel. Its sealed override passes the writer to a
 * virtual hook, so subclasses can add description elements without replacing the override.
 */
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    public class GradientRoundedPanelAccessibilityObject : XControlAccessibilityObject
    {
        private readonly GradientRoundedPanel m_gradientroundedpanel;

        public GradientRoundedPanelAccessibilityObject(GradientRoundedPanel gradientroundedpanel) : base(gradientroundedpanel)
        {
            m_gradientroundedpanel = gradientroundedpanel;
        }

        protected sealed override void BuildContinuedDescription(XmlTextWriter writer)
        {
            GetBuildContinuedDescription(writer);
        }

        /// <summary>
        /// This is empty by default, so the description ends with the base Text element.
        /// </summary>
        protected virtual void GetBuildContinuedDescription(XmlTextWriter writer)
        {
            
        }
    }
}
