/*
 * User control that edits a colon-separated value across four text boxes, with spin buttons and a
 * drop-down of earlier entries. The constructor hands the text boxes and spin buttons to a
 * MultiTextBoxStringSplitterHelper, which fills the boxes from assigned text and raises key
 * events. This control forwards those events unchanged to the EditionControl base. A
 * ButtonSelectionAnimationHelper attached to the presets button draws during OnPaint, and picking
 * a drop-down element is reported to the base as a previous-entry selection.
 */
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal partial class Ipv6HalfAddressEditionControl : EditionControl, IIpv6EditionControl
    {
        #region Constructors

        public Ipv6HalfAddressEditionControl()
        {
            // Must run first, because the helpers created below take the text boxes and buttons
            // built here and would otherwise receive null references.
            InitializeComponent();
            // Replaces the designer's fixed button caption with the resource string.
            SetStrings();            
            m_multiTextBoxStringSplitterHelper = new MultiTextBoxStringSplitterHelper(new TextBox[] { m_txtIpPart1, m_txtIpPart2, m_txtIpPart3, m_txtIpPart4 }, m_btnSpinUp, m_btnSpinDown);
            m_buttonSelectionAnimationHelper = new ButtonSelectionAnimationHelper(m_btnPreviousIps);

            m_btnPreviousIps.DropDownElementClick += new ComboButtonDropDownElementClickEventHandler(DropDownElementClick);
            m_multiTextBoxStringSplitterHelper.SpecialKeyPress +=new EditionControlSpecialKeyPress(MultiTextBoxStringSplitterHelperSpecialKeyPress);
            m_multiTextBoxStringSplitterHelper.NormalKeyPress += new EditionControlNormalKeyPress(MultiTextBoxStringSplitterHelperNormalKeyPress);
        }

        #endregion Constructors

        #region Class Methods

        private void SetStrings()
        {
            m_btnPreviousIps.Text = Resources.PreviousIPs;
        }

        private void DropDownElementClick(IXComboButtonDropDownElement xComboButtonDropDownElement)
        {
            OnEditionControlPreviousEntrySelection(xComboButtonDropDownElement.Text);
        }

        private void MultiTextBoxStringSplitterHelperSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
        {
            OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
        }

        private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
        {
            OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
        }

        #endregion Class Methods


        #region Interface implementation: IIpv6EditionControl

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
                // The base keeps the full string, while the helper splits it at ':' to fill the
                // individual part boxes. Assigning Text through this property is what updates the
                // boxes.
                m_multiTextBoxStringSplitterHelper.SetText(value, ':');
            }
        }

        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The animation helper draws before the base paint handling runs.
            m_buttonSelectionAnimationHelper.Paint(e);
            base.OnPaint(e);
        }



        public override void SetFocus()
        {
            m_txtIpPart1.Focus();
        }

        public override void SetFocusOnPresetsButton()
        {
            m_btnPreviousIps.Focus();
        }

        public override ITextInputPresets Presets
        {
            set
            {
                // Old elements are cleared first in every case, so a null or empty preset list
                // leaves no stale entries behind.
                m_btnPreviousIps.DropDownElements.Clear();
                // There are three states: null hides the button, and an empty list shows it
                // disabled. Any entries show it enabled, with one drop-down element per preset's
                // StringValue laid out in value.ColumnCount columns.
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
                m_btnPreviousIps.DropDownElementsColumnCount = value.ColumnCount;
                foreach (ITextInputPreset item in value)
                {
                    m_btnPreviousIps.DropDownElements.Add(new XComboButtonDropDownElement(item.StringValue));
                }
            }
        }

        #endregion Interface implementation: IIpv6EditionControl
    }
}
