/*
 * Accessibility object for a touch combo box drop-down, built on the shared control accessibility
 * object and keeping a typed reference to the drop-down.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml;
namespace Ralsanex.Selnerix.Windows.Controls
{
    // Accessibility properties
    internal sealed class XTouchComboBoxDropDownAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XTouchComboBoxDropDown m_xtouchcomboboxdropdown;

        public XTouchComboBoxDropDownAccessibilityObject(XTouchComboBoxDropDown xtouchcomboboxdropdown)
            : base(xtouchcomboboxdropdown)
        {
            m_xtouchcomboboxdropdown = xtouchcomboboxdropdown;
        }
        /// <summary>
        /// Empty override: the drop-down adds no XML elements of its own to the description.
        /// </summary>
        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
        }
    }
}
