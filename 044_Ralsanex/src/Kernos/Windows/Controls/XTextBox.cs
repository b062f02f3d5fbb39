using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Text box seen by automation under ControlID, and a keypad navigation stop. When a
    /// TextInputManager is given, a click on the enabled, editable box opens its dialog seeded
    /// with Text, and the text is taken back when the dialog closes with OK, unless the box's text was set
    /// while the dialog was open.
    /// </summary>
    [ToolboxItem(true)]
    public class XTextBox : TextBox, IAvsTextBox
    {
        private AvsControlID m_avsControlID;
        private string m_avsRegistrationName;
        private ITextInputManager m_textInputManager;
        private NavigableControl m_navigableControl;

        public XTextBox()
        {
            m_navigableControl = new NavigableControl(this, NavigationStopCriteria.UseTabStop);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAvsControlID ControlID
        {
            get { return m_avsControlID; }
            // The cast throws InvalidCastException for another IAvsControlID type.
            set { m_avsControlID = (AvsControlID)value; }
        }

        /// <summary> Name under which automation registers this box. </summary>
        public string AvsRegistrationName
        {
            get { return m_avsRegistrationName; }
            set { m_avsRegistrationName = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITextInputManager TextInputManager
        {
            get { return m_textInputManager; }
            set { m_textInputManager = value; }
        }

        [DefaultValue(NavigationStopCriteria.UseTabStop)]
        public NavigationStopCriteria NavigationStopCriteria
        {
            get { return m_navigableControl.NavigationStopCriteria; }
            set { m_navigableControl.NavigationStopCriteria = value; }
        }

        public void Flash()
        {
            throw new NotSupportedException();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (m_textInputManager != null && Enabled && !ReadOnly)
            {
                string shown = Text;
                m_textInputManager.Text = shown;
                // A presenter that shows the new value while the dialog validates it keeps its text.
                if (m_textInputManager.ShowDialog(FindForm()) == DialogResult.OK && Text == shown)
                {
                    Text = m_textInputManager.Text;
                }
            }
        }

        protected sealed override AccessibleObject CreateAccessibilityInstance()
        {
            return new XTextBoxAccessibilityObject(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_navigableControl != null)
            {
                m_navigableControl.Dispose();
                m_navigableControl = null;
            }
            base.Dispose(disposing);
        }
    }
}
