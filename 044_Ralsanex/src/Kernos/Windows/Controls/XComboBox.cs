using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Combo box that, unless built with false, is a keypad navigation stop through a
    /// ComboBoxKeypadManager.
    /// </summary>
    [ToolboxItem(true)]
    public class XComboBox : ComboBox
    {
        private ComboBoxKeypadManager m_keypadManager;

        public XComboBox()
            : this(true)
        {
        }

        public XComboBox(bool useKeypadManager)
        {
            if (useKeypadManager)
            {
                m_keypadManager = new ComboBoxKeypadManager(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_keypadManager != null)
            {
                m_keypadManager.Dispose();
                m_keypadManager = null;
            }
            base.Dispose(disposing);
        }
    }
}
