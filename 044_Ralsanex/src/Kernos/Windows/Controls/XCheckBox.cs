using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Check box registered with automation under AvsRegistrationName. Unless built with false,
    /// a CheckBoxKeypadManager makes it a keypad navigation stop.
    /// </summary>
    [ToolboxItem(true)]
    public class XCheckBox : CheckBox
    {
        private CheckBoxKeypadManager m_keypadManager;
        private string m_avsRegistrationName;

        public XCheckBox()
            : this(true)
        {
        }

        public XCheckBox(bool useKeypadManager)
        {
            if (useKeypadManager)
            {
                m_keypadManager = new CheckBoxKeypadManager(this);
            }
        }

        public string AvsRegistrationName
        {
            get { return m_avsRegistrationName; }
            set { m_avsRegistrationName = value; }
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
