using System;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// This is the standard Value textbox edition control.
    /// </summary>
    internal partial class StandardValueEditionControl : EditionControl
    {
        /// <summary>
        /// Neither width constant is read here; the widths are computed from the control's current
        /// size in AdjustTextboxWidthBasedOnPresetsButtonPresence.
        /// </summary>
        private const int TextBoxWidthWithPresetsButton = 192;
        private const int TextBoxWidthWithoutPresetsButton = 309;

        private bool m_isPassword = false;
        private ButtonSelectionAnimationHelper m_buttonSelectionAnimationHelper;

        /// <summary>
        /// Constructor.
        /// </summary>
        public StandardValueEditionControl()
        {
            InitializeComponent();

            // The helper is bound to the presets button and draws its selection animation from
            // OnPaint.
            m_buttonSelectionAnimationHelper = new ButtonSelectionAnimationHelper(m_btnPresets);
            m_tbValue.KeyPress += new KeyPressEventHandler(m_tbValue_KeyPress);
            m_tbValue.KeyDown += new KeyEventHandler(m_tbValue_KeyDown);
            m_tbValue.KeyUp += new KeyEventHandler(m_tbValue_KeyUp);

            // The layout starts without a presets button, matching the designer, where the button
            // is hidden.
            AdjustTextboxWidthBasedOnPresetsButtonPresence(false);
        }

        void m_tbValue_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Handle the key strokes to avoid the sound that plays when they are pressed.
            e.Handled = true;
        }

        private void m_tbValue_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Check if this is a special key like Ctrl-v (Paste) combo
            if (e.Control && e.KeyCode == Keys.V)
            {
                // Handle the key since we are dealing with it using our own KeyPress mechanisms.
                e.Handled = true;

                // This eliminates Undo on multiline textbox
                e.SuppressKeyPress = true;

                // Send the paste string key-by-key using our own presenter mechanisms.
                SendClipboardText();
                return;
            }

            // Only unmodified special keys go to the presenter. With Shift, Alt or Ctrl held, the
            // text box handles the key itself.
            if (SpecialKeysFilterer.IsSpecialKey(e.KeyCode) && !e.Shift && !e.Alt && !e.Control)
            {
                // Handle the normal key press, letting the presenter deal with it
                e.Handled = true;

                // This eliminates Undo on multiline textbox
                e.SuppressKeyPress = true;

                // The selection is passed as it stands before the key is applied, so the presenter
                // decides where the edit lands.
                OnEditionControlSpecialKeyPress(e.KeyCode, m_tbValue.SelectionStart, m_tbValue.SelectionLength);
            }
        }

        void m_tbValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Check if this is the non-printable Ctrl-c (Copy) character
            if (e.KeyChar == (char)3) // Ctrl-c
            {
                // Leaving Ctrl-C unhandled lets the text box perform its own copy. Every other
                // character is routed through the presenter.
                return;
                
            }

            // Handle the character
            e.Handled = true;

            // Handle the normal key press, letting the presenter deal with it
            OnEditionControlNormalKeyPress(e.KeyChar, m_tbValue.SelectionStart, m_tbValue.SelectionLength);
        }

        private void DropDownElementClick(IXComboButtonDropDownElement xComboButtonDropDownElement)
        {
            OnEditionControlPreviousEntrySelection(xComboButtonDropDownElement.Text);
        }

        private void SendClipboardText()
        {
            string clipboardText = ClipboardHelper.GetClipboardText();

            // Selection start and length are read again for each character, so each one lands
            // where the presenter left the selection after the previous one.
            foreach (char aChar in clipboardText)
            {
                int anInt;

                // Digit key codes equal their character codes, so '5' (code 53) becomes Keys.D5.
                // This lets digits follow the same numeric path as typed keys.
                if (Int32.TryParse(aChar.ToString(), out anInt))
                {
                    // The key is a number let's send it out as a special key
                    Keys theKey = (Keys)aChar;
                    OnEditionControlSpecialKeyPress(theKey, m_tbValue.SelectionStart, m_tbValue.SelectionLength);
                }
                else
                {
                    // The key isn't a number let's send it out as a normal character
                    OnEditionControlNormalKeyPress(aChar, m_tbValue.SelectionStart, m_tbValue.SelectionLength);
                }
            }
        }

        /// <summary>
        /// With the designer size of 316 and a 103-wide button, the box is 316 - 16 - 103 = 197
        /// wide with the button and 316 - 8 = 308 without it.
        /// </summary>
        private void AdjustTextboxWidthBasedOnPresetsButtonPresence(bool presetsButtonPresence)
        {
            // If there is a preset button, the textbox width needs to be specified;
            // If there is no preset button, anchored textbox will take up all the control's width.
            m_tbValue.Width = presetsButtonPresence ? Width - 16 - m_btnPresets.Width : Width - 8;

            // The title label keeps the same width as the value box so the two stay aligned.
            m_lblTitle.Width = m_tbValue.Width;
        }

        /// <summary>
        /// Occurs when a paint must be made.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The animation is drawn before the base paint runs.
            m_buttonSelectionAnimationHelper.Paint(e);
            base.OnPaint(e);
        }

        #region EditionControl override

        /// <summary>
        /// Specifies the text displayed on the title label.
        /// </summary>
        public override string TitleLabelText
        {
            set { m_lblTitle.Text = value; }
            get { return m_lblTitle.Text; }
        }

        /// <summary>
        /// Text.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Both are set so that base.Text and the visible box hold the same value.
                m_tbValue.Text = value;
            }
        }

        /// <summary>
        /// Sets the focus on the basic component of the EditionControl.
        /// </summary>
        public override void SetFocus()
        {
            m_tbValue.Focus();
        }

        public override void SetFocusOnPresetsButton()
        {
            m_btnPresets.Focus();
        }

		/// <summary>
        /// Sets the selection state on the basic component of the EditionControl.
        /// </summary>
        /// <param name="selectionStart">Specifies pos where selection start.</param>
        /// <param name="selectionLenght">Specifies the selection length.</param>
        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            m_tbValue.SelectionStart = selectionStart;
            m_tbValue.SelectionLength = selectionLenght;
        }

        /// <summary>
        /// Specifies the preset entries to display.
        /// </summary>
        public override ITextInputPresets Presets
        {
            set
            {
                // Old entries are cleared first so that a new preset list never mixes with the
                // previous one.
                m_btnPresets.DropDownElements.Clear();

                // A null preset list hides the button and widens the box. An empty list still
                // shows the button, but disabled.
                if (value == null)
                {
                    m_btnPresets.Visible = false;
                    // There is no presets button
                    AdjustTextboxWidthBasedOnPresetsButtonPresence(false);
                    return;
                }

                m_btnPresets.Text = value.ButtonText;

                if (value.Count == 0)
                {
                    m_btnPresets.Visible = true;
                    m_btnPresets.Enabled = false;
                }
                else
                {
                    m_btnPresets.Visible = true;
                    m_btnPresets.Enabled = true;
                    // The column count is applied only when there are entries to lay out.
                    m_btnPresets.DropDownElementsColumnCount = value.ColumnCount;
                    foreach (var preset in value)
                    {
                        m_btnPresets.DropDownElements.Add(new XComboButtonDropDownElement(preset.StringValue));
                    }
                }

                // There is a presets button
                AdjustTextboxWidthBasedOnPresetsButtonPresence(true);
            }
        }

        #endregion EditionControl override

        /// <summary>
        /// Specifies if this textbox is a password textbox or not.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IsPassword
        {
            set
            {
                // '\0' turns masking off, so clearing the flag shows the text in plain form again.
                m_tbValue.PasswordChar = value ? '*' : '\0';
                m_isPassword = value;
            }
            get { return m_isPassword; }
        }        
    }
}
