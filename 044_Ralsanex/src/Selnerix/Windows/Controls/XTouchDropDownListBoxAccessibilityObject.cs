/*
 * Accessibility object for a touch drop-down list box, built on the shared control accessibility
 * object with a typed reference to that list box.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml;
namespace Ralsanex.Selnerix.Windows.Controls
{
    // Accessibility properties
    internal sealed class XTouchDropDownListBoxAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XTouchDropDownListBox m_xtouchdropdownlistbox;

        public XTouchDropDownListBoxAccessibilityObject(XTouchDropDownListBox xtouchdropdownlist)
            : base(xtouchdropdownlist)
        {
            m_xtouchdropdownlistbox = xtouchdropdownlist;
        }

        /// <summary>
        /// Empty override: the list box writes no extra XML elements into its description.
        /// </summary>
        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
        }
    }
}
