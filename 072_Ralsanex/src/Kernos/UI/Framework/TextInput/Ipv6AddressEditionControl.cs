/*
 * Edits an IPv6 address as eight text boxes separated by colon labels, with up and down spin
 * buttons and a drop-down of previous entries. The constructor gives the boxes and spin buttons to
 * a splitter helper, which spreads assigned text over the boxes and reports key presses back. This
 * class relays those reports, and drop-down picks, to the base class's On... methods. The Text
 * setter, selection and painting all call helpers created in the constructor, so they rely on it
 * having run.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal partial class Ipv6AddressEditionControl : EditionControl, IIpv6EditionControl
    {
        public Ipv6AddressEditionControl()
        {
            this.InitializeComponent();
            this.SetStrings();
            // The boxes are passed in on-screen order, part 1 through part 8, together with the
            // two spin buttons.
            this.m_multiTextBoxStringSplitterHelper = new MultiTextBoxStringSplitterHelper(new System.Windows.Forms.TextBox[] { m_txtIpPart1,
                                                                                           m_txtIpPart2,
                                                                                           m_txtIpPart3,
                                                                                           m_txtIpPart4,
                                                                                           m_txtIpPart5,
                                                                                           m_txtIpPart6,
                                                                                           m_txtIpPart7,
                                                                                           m_txtIpPart8 },
                                                                                           m_btnSpinUp,
                                                                                           m_btnSpinDown);
            m_buttonSelectionAnimationHelper = new ButtonSelectionAnimationHelper(m_btnPreviousIps);

            // Handlers are attached only after both helpers exist, and each one only forwards its
            // arguments to the base class.
            m_btnPreviousIps.DropDownElementClick += DropDownElementClick;
            m_multiTextBoxStringSplitterHelper.SpecialKeyPress += MultiTextBoxStringSplitterHelperSpecialKeyPress;
            m_multiTextBoxStringSplitterHelper.NormalKeyPress += MultiTextBoxStringSplitterHelperNormalKeyPress;
        }

        private void SetStrings()
        {
            m_btnPreviousIps.Text = Properties.Resources.PreviousIPs;
        }

        private void DropDownElementClick(Windows.Controls.IXComboButtonDropDownElement xComboButtonDropDownElement)
        {
            // Only the chosen element's text is passed on, so a preset is identified by its string
            // value alone.
            this.OnEditionControlPreviousEntrySelection(xComboButtonDropDownElement.Text);
        }

        private void MultiTextBoxStringSplitterHelperSpecialKeyPress(System.Windows.Forms.Keys keyCode, int selectionStart, int selectionLenght)
        {
            this.OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
        }

        private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
        {
            this.OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
        }

        #region Overrides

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
                // base.Text keeps the whole string and is what the getter returns. For example,
                // "fe80:0:0:0:0:0:0:1" is stored unchanged while the helper splits it on ':' for
                // the boxes.
                m_multiTextBoxStringSplitterHelper.SetText(value, ':');
            }
        }

        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The selection animation is drawn before base.OnPaint, which raises the Paint event
            // for any subscribers.
            m_buttonSelectionAnimationHelper.Paint(e);

            base.OnPaint(e);
        }

        public override void SetFocus()
        {
            // Focus always starts at the first address part, whatever was focused before.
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
                // Clearing first means entries from an earlier assignment never remain, even when
                // the button ends up hidden.
                m_btnPreviousIps.DropDownElements.Clear();

                // A null preset list hides the button, an empty one shows it disabled, and any
                // other list enables it.
                if (value == null)
                {
                    m_btnPreviousIps.Visible = false;
                }
                else
                {
                    int dropDownElementCount = value.Count;
                    if (dropDownElementCount == 0)
                    {
                        m_btnPreviousIps.Visible = true;
                        m_btnPreviousIps.Enabled = false;
                    }
                    else
                    {
                        m_btnPreviousIps.Visible = true;
                        m_btnPreviousIps.Enabled = true;

                        // The column layout comes from the preset list, and elements are added in
                        // its enumeration order.
                        m_btnPreviousIps.DropDownElementsColumnCount = value.ColumnCount;

                        foreach (ITextInputPreset preset in value)
                        {
                            m_btnPreviousIps.DropDownElements.Add(new Windows.Controls.XComboButtonDropDownElement(preset.StringValue));
                        }
                    }
                }
            }
        }

        #endregion
    }
}
