/*
 * An edition control for a dotted address, made of four text boxes separated by dot labels, spin
 * up/down buttons and a drop-down of earlier entries. Setting Text hands the string to a splitter
 * helper that spreads its '.'-separated parts over the boxes. Key presses caught by that helper,
 * and picks from the drop-down, are passed on to the base control's notification methods.
 * Assigning Presets rebuilds the drop-down and decides whether it is shown and enabled.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public partial class IpAddressEditionControl : EditionControl
    {
        #region Constructor

        public IpAddressEditionControl()
        {
            InitializeComponent();
            SetStrings();
            // Must come after InitializeComponent, because it needs the created boxes and spin
            // buttons; the array order matches the boxes' left-to-right placement.
            m_multiTextBoxStringSplitterHelper = new MultiTextBoxStringSplitterHelper(new TextBox[] { m_txtIpPart1, m_txtIpPart2, m_txtIpPart3, m_txtIpPart4 }, m_btnSpinUp, m_btnSpinDown);
            // Drawn from OnPaint and disposed, then set to null, in Dispose.
            m_buttonSelectionAnimationHelper = new ButtonSelectionAnimationHelper(m_btnPreviousIps);

            // These subscriptions let key presses in any of the four boxes reach listeners of the
            // base control.
            m_multiTextBoxStringSplitterHelper.SpecialKeyPress += MultiTextBoxStringSplitterHelperSpecialKeyPress;
            m_multiTextBoxStringSplitterHelper.NormalKeyPress += MultiTextBoxStringSplitterHelperNormalKeyPress;
        }

        #endregion

        #region Private field(s)

        MultiTextBoxStringSplitterHelper m_multiTextBoxStringSplitterHelper;

        ButtonSelectionAnimationHelper m_buttonSelectionAnimationHelper;

        #endregion

        #region Strings

        private void SetStrings()
        {
            m_btnPreviousIps.Text = Resources.PreviousIPs;
        }

        #endregion

        #region MultiTextBoxStringSplitterHelper event handler stubs

        private void MultiTextBoxStringSplitterHelperSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
        {
            OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
        }

        private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
        {
            OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
        }

        #endregion

        #region Previous IPs Button Event Handler Stubs

        private void DropDownElementClick(IXComboButtonDropDownElement xComboButtonDropDownElement)
        {
            OnEditionControlPreviousEntrySelection(xComboButtonDropDownElement.Text);
        }

        #endregion

        #region Overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            // The helper draws first, so the base painting and its Paint handlers run after it.
            m_buttonSelectionAnimationHelper.Paint(e);
            base.OnPaint(e);
        }

        #endregion

        #region IEditionControl implementation

        public override void SetFocus()
        {
            m_txtIpPart1.Focus();
        }

        public override void SetFocusOnPresetsButton()
        {
            m_btnPreviousIps.Focus();
        }

        public override string TitleLabelText
        {
            get
            {
                return m_lblTitle.Text;
            }
            set
            {
                m_lblTitle.Text = value;
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // base.Text keeps the whole string for the getter, while the helper fills the
                // boxes from the same value split at '.'.
                m_multiTextBoxStringSplitterHelper.SetText(value, '.');
            }
        }

        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
        }

        public override ITextInputPresets Presets
        {
            set
            {
                // Cleared before any checks, so old entries never remain, even when value is null
                // or empty.
                m_btnPreviousIps.DropDownElements.Clear();

                // null hides the button entirely, while an empty preset list shows it disabled.
                if (value == null)
                {
                    m_btnPreviousIps.Visible = false;
                    return;
                }

                if (value.Count == 0)
                {
                    m_btnPreviousIps.Visible = true;
                    m_btnPreviousIps.Enabled = false;
                    return;
                }

                m_btnPreviousIps.Visible = true;
                m_btnPreviousIps.Enabled = true;

                // The column count is taken from the presets, before the elements are added.
                m_btnPreviousIps.DropDownElementsColumnCount = value.ColumnCount;

                foreach (ITextInputPreset textInputPreset in value)
                {
                    m_btnPreviousIps.DropDownElements.Add(new XComboButtonDropDownElement(textInputPreset.StringValue));
                }
            }
        }

        #endregion

    }
}
