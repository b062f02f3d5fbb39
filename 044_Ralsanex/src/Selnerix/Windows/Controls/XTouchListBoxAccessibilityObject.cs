/*
 * Accessibility object for a touch list box, built on the shared control accessibility object.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml;
namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XTouchListBoxAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XTouchListBox m_xtouchlistbox;
        public XTouchListBoxAccessibilityObject(XTouchListBox xtouchlistbox)
            : base(xtouchlistbox)
        {
            m_xtouchlistbox = xtouchlistbox;
        }

        /// <summary>
        /// Empty override: no list contents or other elements are added to the description.
        /// </summary>
        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
        }
    }
}
