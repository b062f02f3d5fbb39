/*
 * Accessibility object for a touch combo box, reusing the combo box accessibility object unchanged
 * and storing the typed control.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
namespace Ralsanex.Selnerix.Windows.Controls
{
    // Accessibility properties
    internal class XTouchComboBoxAccessibilityObject : XComboBoxAccessibilityObject
    {
        private readonly XTouchComboBox m_xtouchcombobox;

        public XTouchComboBoxAccessibilityObject(XTouchComboBox xtouchcombobox)
            : base(xtouchcombobox)
        {
            m_xtouchcombobox = xtouchcombobox;
        }
    }
}
