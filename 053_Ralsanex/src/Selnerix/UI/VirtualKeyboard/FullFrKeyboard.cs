/*
 * Builds an on-screen French keyboard from sixty buttons and routes each click through one handler
 * that types into a linked control. Each button's behaviour comes from the two-digit number at the
 * end of its Name. Each character key's Tag holds its normal, Shift and alternate characters in
 * that order. Caps, Shift and alternate-character state live in three flags that the Set*Keys
 * methods read to relabel the keys, and typing a character clears Shift and the alternate mode.
 * Every click ends by raising KeyPressed with the text that was sent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using Ralsanex.Selnerix.UI.Controls.Win;

namespace Ralsanex.Selnerix.UI.VirtualKeyboard
{
    /// <summary>
    /// On-screen French (AZERTY) keyboard.
    /// </summary>
    public class FullFrKeyboard : UserControl
    {
        /// <summary>
        /// The two digits at the end of each button's Name are its key index, parsed by
        /// btnKey_Click and the Set*Keys methods, so renaming a button changes what it does.
        /// </summary>
        private XLedButton btnKey41;
        private XButton btnKey00;
        private XButton btnKey01;
        private XButton btnKey02;
        private XButton btnKey03;
        private XButton btnKey04;
        private XButton btnKey05;
        private XButton btnKey06;
        private XButton btnKey07;
        private XButton btnKey08;
        private XButton btnKey09;
        private XButton btnKey10;
        private XButton btnKey11;
        private XButton btnKey12;
        private XButton btnKey13;
        private XButton btnKey14;
        private XButton btnKey18;
        private XButton btnKey16;
        private XButton btnKey22;
        private XButton btnKey21;
        private XButton btnKey15;
        private XButton btnKey24;
        private XButton btnKey23;
        private XButton btnKey19;
        private XButton btnKey17;
        private XButton btnKey20;
        private XButton btnKey25;
        private XButton btnKey26;
        private XButton btnKey27;
        private XButton btnKey36;
        private XButton btnKey35;
        private XButton btnKey39;
        private XButton btnKey32;
        private XButton btnKey30;
        private XButton btnKey34;
        private XButton btnKey31;
        private XButton btnKey29;
        private XButton btnKey37;
        private XButton btnKey33;
        private XButton btnKey38;
        private XButton btnKey40;
        private XButton btnKey44;
        private XButton btnKey42;
        private XButton btnKey50;
        private XButton btnKey46;
        private XButton btnKey51;
        private XButton btnKey49;
        private XButton btnKey45;
        private XButton btnKey43;
        private XButton btnKey47;
        private XButton btnKey48;
        private XButton btnKey55;
        private XButton btnKey53;
        private XButton btnKey57;
        private XButton btnKey54;
        private XButton btnKey58;
        private XButton btnKey59;
        private XLedButton btnKey52;
        private XLedButton btnKey28;
        private XLedButton btnKey56;

        /// <summary>
        /// Raised after each key press.
        /// </summary>
        public event KeyPressedEventHandler KeyPressed;

        /// <summary>
        /// Raised when the Enter key is pressed and not sent.
        /// </summary>
        public event EnterKeyEventHandler EnterKeyPressed;

        private Container components = null;

        /// <summary>
        /// m_Caps stays set until Caps is clicked again, while m_Shift and m_AltChar last for one
        /// typed character; Shift and the alternate mode clear each other when toggled.
        /// </summary>
        private bool m_Caps = false;
        private bool m_Shift = false;
        private bool m_AltChar = false;
        private Control m_linkedCtrl = null;
        private bool m_acceptsTab = false;
        private bool m_acceptsEnter = false;

        /// <summary>
        /// SetTabKeyAvailability must run after InitializeComponent, which creates btnKey14; with
        /// m_acceptsTab false the Tab key starts disabled.
        /// </summary>
        public FullFrKeyboard()
        {
            InitializeComponent();
            SetTabKeyAvailability();
        }

        protected virtual void OnKeyPressed(KeySentEventArgs e)
        {
            // Checking for null skips raising the event when nothing has subscribed.
            if (KeyPressed != null)
            {
                KeyPressed(this, e);
            }
        }

        protected virtual void OnEnterKeyPressed(EventArgs e)
        {
            if (EnterKeyPressed != null)
            {
                EnterKeyPressed(this, e);
            }
        }

        [Description("Gets or sets the control to which the keystrokes are sent.")]
        [DefaultValue((string)null)]
        public Control LinkedControl
        {
            get
            {
                return m_linkedCtrl;
            }
            set
            {
                if (m_linkedCtrl != value)
                {
                    m_linkedCtrl = value;
                }
            }
        }

        [DefaultValue(false)]
        [Description("Gets or sets the availability of the Tab key.")]
        public bool AcceptsTab
        {
            get
            {
                return m_acceptsTab;
            }
            set
            {
                if (value != m_acceptsTab)
                {
                    m_acceptsTab = value;
                    // Enables or disables the Tab button to match the new value.
                    SetTabKeyAvailability();
                }
            }
        }

        [DefaultValue(false)]
        [Description("Gets or sets the availability of the Enter key. When not available, the Enter key raises the EnterKey event, but does not send the Enter key message.")]
        public bool AcceptsEnter
        {
            get
            {
                return m_acceptsEnter;
            }
            set
            {
                if (value != m_acceptsEnter)
                {
                    m_acceptsEnter = value;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetTabKeyAvailability()
        {
            btnKey14.Enabled = m_acceptsTab;
        }

        /// <summary>
        /// Only handles clicks when the sender's direct base type is Button or XButton and the
        /// sender casts to XButton. Example: "btnKey07" gives suffix "07" and index 7, which falls
        /// to the default case and types the button's current Text.
        /// </summary>
        private void btnKey_Click(object sender, EventArgs e)
        {
            int keyIndex = 0;
            string keyText = "";

            if (sender.GetType().BaseType == typeof(Button) || sender.GetType().BaseType == typeof(XButton))
            {
                XButton button = sender as XButton;
                if (button != null)
                {
                    // Every button name shown here ends in two digits, which Convert.ToInt32 needs
                    // to parse the suffix.
                    string suffix = button.Name.Substring(button.Name.Length - 2, 2);
                    keyIndex = Convert.ToInt32(suffix, CultureInfo.CurrentCulture);

                    switch (keyIndex)
                    {
                        case 13:
                            keyText = "{backspace}";
                            SendKey(keyText);
                            break;
                        case 14:
                            keyText = "{tab}";
                            SendKey(keyText);
                            break;
                        case 28:
                            // Caps relabels letters, then Shift is reapplied so a Shift that is
                            // already active still shows the shifted characters.
                            m_Caps = !m_Caps;
                            SetCapsKeys(m_Caps);
                            if (m_Shift)
                                SetShiftKeys(m_Shift);
                            break;
                        case 40:
                            // When Enter is not accepted, nothing is sent, keyText stays empty and
                            // EnterKeyPressed is raised instead.
                            if (m_acceptsEnter)
                            {
                                keyText = "{enter}";
                                SendKey(keyText);
                            }
                            else
                            {
                                OnEnterKeyPressed(EventArgs.Empty);
                            }
                            break;
                        case 41:
                        case 52:
                            // Turning Shift on clears the alternate mode, and the alternate labels
                            // are reset before the Shift labels are applied.
                            m_Shift = !m_Shift;
                            m_AltChar = false;
                            SetAltCKeys(m_AltChar);
                            SetShiftKeys(m_Shift);
                            break;
                        case 53:
                            keyText = "{LEFT}";
                            SendKey(keyText);
                            break;
                        case 54:
                            keyText = "{RIGHT}";
                            SendKey(keyText);
                            break;
                        case 55:
                            keyText = " ";
                            SendKey(keyText);
                            break;
                        case 56:
                            m_AltChar = !m_AltChar;
                            m_Shift = false;
                            SetShiftKeys(m_Shift);
                            SetAltCKeys(m_AltChar);
                            break;
                        case 57:
                            keyText = "{DOWN}";
                            SendKey(keyText);
                            break;
                        case 58:
                            keyText = "{UP}";
                            SendKey(keyText);
                            break;
                        case 59:
                            keyText = "{delete}";
                            SendKey(keyText);
                            break;
                        default:
                            // Inserts the label as it is displayed, so the active Shift, Caps or
                            // alternate mode decides the character. SelectedText replaces the
                            // selection or inserts at the caret only when the linked control is a
                            // TextBoxBase; other controls just receive focus.
                            keyText = button.Text;
                            if (m_linkedCtrl != null)
                            {
                                TextBoxBase textBox = m_linkedCtrl as TextBoxBase;
                                if (textBox != null)
                                {
                                    textBox.SelectedText = keyText;
                                }
                                m_linkedCtrl.Focus();
                            }
                            // Shift and the alternate mode are cleared without relabelling here;
                            // the checks below restore the labels.
                            m_Shift = false;
                            m_AltChar = false;
                            break;
                    }

                    // Keeps the alternate-mode LED in step after the default case clears m_AltChar
                    // without calling SetAltCKeys.
                    if (btnKey56.LedValue != m_AltChar)
                    {
                        btnKey56.LedValue = m_AltChar;
                    }
                    // With no mode active, every character key goes back to the first character of
                    // its Tag.
                    if (!m_Shift && !m_Caps && !m_AltChar)
                    {
                        SetShiftKeys(m_Shift);
                    }
                    // Caps alone: labels are reset to Tag[0] first, then upper-cased. Example:
                    // after typing with Caps on, key 15 ("aAà") shows "A" and key 1 ("&1±") shows
                    // "1".
                    if (m_Caps && !m_Shift && !m_AltChar)
                    {
                        SetShiftKeys(false);
                        SetCapsKeys(m_Caps);
                    }

                    // For the Caps, Shift and alternate toggles, and for Enter when it is not
                    // accepted, keyText is empty and the event carries "".
                    OnKeyPressed(new KeySentEventArgs(keyText));
                }
            }
        }

        /// <summary>
        /// Focuses the linked control first so that SendKeys.Send, which uses brace codes such as
        /// "{enter}", reaches it. Does nothing when there is no linked control or the string is
        /// empty.
        /// </summary>
        private void SendKey(string sKey)
        {
            if (sKey.Length > 0 && m_linkedCtrl != null)
            {
                m_linkedCtrl.Focus();
                SendKeys.Send(sKey);
            }
        }

        private void SetShiftKeys(bool Shifted)
        {
            // Both Shift keys' LEDs follow m_Shift, not the Shifted argument.
            btnKey41.LedValue = m_Shift;
            btnKey52.LedValue = m_Shift;

            int keyIndex;
            string shiftedText, normalText;
            foreach (Control ctrl in Controls)
            {
                // The exact type check skips the LED buttons. The index ranges leave out keys 13,
                // 14, 28, 40, 41 and 52 to 59, including the keys that have no Tag set.
                if (ctrl.GetType() == typeof(XButton))
                {
                    keyIndex = Convert.ToInt32(ctrl.Name.Substring(ctrl.Name.Length - 2, 2), CultureInfo.CurrentCulture);
                    if ((keyIndex >= 0 && keyIndex <= 12) || (keyIndex >= 15 && keyIndex <= 27) ||
                        (keyIndex >= 29 && keyIndex <= 39) || (keyIndex >= 42 && keyIndex <= 51))
                    {
                        // Tags shorter than two characters, such as "^" on key 25, leave the label
                        // unchanged. Example: key 2 ("é2~") shows "2" when shifted and "é"
                        // otherwise.
                        if (ctrl.Tag.ToString().Length >= 2)
                        {
                            if (Shifted)
                            {
                                shiftedText = ctrl.Tag.ToString().Substring(1, 1);
                                ctrl.Text = shiftedText;
                            }
                            else
                            {
                                normalText = ctrl.Tag.ToString().Substring(0, 1);
                                ctrl.Text = normalText;
                            }
                        }
                    }
                }
            }
        }

        private void SetAltCKeys(bool AltChar)
        {
            btnKey56.LedValue = AltChar;

            int keyIndex;
            string altText, normalText;
            foreach (Control ctrl in Controls)
            {
                if (ctrl.GetType() == typeof(XButton))
                {
                    keyIndex = Convert.ToInt32(ctrl.Name.Substring(ctrl.Name.Length - 2, 2), CultureInfo.CurrentCulture);
                    if ((keyIndex >= 0 && keyIndex <= 12) || (keyIndex >= 15 && keyIndex <= 27) ||
                        (keyIndex >= 29 && keyIndex <= 39) || (keyIndex >= 42 && keyIndex <= 51))
                    {
                        // Only tags with a third character change. Key 39 ("*µ") keeps its label,
                        // while key 17 ("eE€") shows "€".
                        if (ctrl.Tag.ToString().Length >= 3)
                        {
                            if (AltChar)
                            {
                                altText = ctrl.Tag.ToString().Substring(2, 1);
                                ctrl.Text = altText;
                            }
                            else
                            {
                                normalText = ctrl.Tag.ToString().Substring(0, 1);
                                ctrl.Text = normalText;
                            }
                        }
                    }
                }
            }
        }

        private void SetCapsKeys(bool Caps)
        {
            btnKey28.LedValue = Caps;

            int keyIndex;
            string shiftedText;
            foreach (Control ctrl in Controls)
            {
                if (ctrl.GetType() == typeof(XButton))
                {
                    keyIndex = Convert.ToInt32(ctrl.Name.Substring(ctrl.Name.Length - 2, 2), CultureInfo.CurrentCulture);
                    // Letter rows are upper- or lower-cased from their current label, not from the
                    // Tag.
                    if ((keyIndex >= 15 && keyIndex <= 24) || (keyIndex >= 29 && keyIndex <= 38) ||
                        (keyIndex >= 42 && keyIndex <= 48))
                    {
                        if (ctrl.Tag.ToString().Length >= 2)
                        {
                            if (Caps)
                            {
                                ctrl.Text = ctrl.Text.ToUpper(CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                ctrl.Text = ctrl.Text.ToLower(CultureInfo.CurrentCulture);
                            }
                        }
                    }
                    else if (keyIndex >= 1 && keyIndex <= 12)
                    {
                        shiftedText = ctrl.Tag.ToString().Substring(1, 1);
                        ctrl.Text = shiftedText;
                    }
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays out five 36-pixel rows at y = 0, 40, 80, 120 and 160 and sets each key's label and
        /// Tag. Every button is wired to btnKey_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FullFrKeyboard));
            this.btnKey41 = new XLedButton();
            this.btnKey00 = new XButton();
            this.btnKey01 = new XButton();
            this.btnKey02 = new XButton();
            this.btnKey03 = new XButton();
            this.btnKey04 = new XButton();
            this.btnKey05 = new XButton();
            this.btnKey06 = new XButton();
            this.btnKey07 = new XButton();
            this.btnKey08 = new XButton();
            this.btnKey09 = new XButton();
            this.btnKey10 = new XButton();
            this.btnKey11 = new XButton();
            this.btnKey12 = new XButton();
            this.btnKey13 = new XButton();
            this.btnKey14 = new XButton();
            this.btnKey18 = new XButton();
            this.btnKey16 = new XButton();
            this.btnKey22 = new XButton();
            this.btnKey21 = new XButton();
            this.btnKey15 = new XButton();
            this.btnKey24 = new XButton();
            this.btnKey23 = new XButton();
            this.btnKey19 = new XButton();
            this.btnKey17 = new XButton();
            this.btnKey20 = new XButton();
            this.btnKey25 = new XButton();
            this.btnKey26 = new XButton();
            this.btnKey27 = new XButton();
            this.btnKey36 = new XButton();
            this.btnKey35 = new XButton();
            this.btnKey39 = new XButton();
            this.btnKey32 = new XButton();
            this.btnKey30 = new XButton();
            this.btnKey34 = new XButton();
            this.btnKey31 = new XButton();
            this.btnKey29 = new XButton();
            this.btnKey37 = new XButton();
            this.btnKey33 = new XButton();
            this.btnKey38 = new XButton();
            this.btnKey40 = new XButton();
            this.btnKey44 = new XButton();
            this.btnKey42 = new XButton();
            this.btnKey50 = new XButton();
            this.btnKey46 = new XButton();
            this.btnKey51 = new XButton();
            this.btnKey49 = new XButton();
            this.btnKey45 = new XButton();
            this.btnKey43 = new XButton();
            this.btnKey47 = new XButton();
            this.btnKey48 = new XButton();
            this.btnKey55 = new XButton();
            this.btnKey53 = new XButton();
            this.btnKey57 = new XButton();
            this.btnKey54 = new XButton();
            this.btnKey58 = new XButton();
            this.btnKey59 = new XButton();
            this.btnKey52 = new XLedButton();
            this.btnKey28 = new XLedButton();
            this.btnKey56 = new XLedButton();
            this.SuspendLayout();
            // 
            // btnKey41
            // 
            this.btnKey41.Image = ((Image)(resources.GetObject("btnKey41.Image")));
            this.btnKey41.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnKey41.ImageMargins = new Margins(5, 0, 0, 0);
            this.btnKey41.LedAutoOnOff = true;
            this.btnKey41.LedMargins = new Margins(5, 5, 5, 5);
            this.btnKey41.LedOffColor = Color.FromArgb(0, 64, 0);
            this.btnKey41.LedOnColor = Color.Lime;
            this.btnKey41.LedPosition = ContentAlignment.MiddleRight;
            this.btnKey41.LedShape = XLedShape.LedElliptical;
            this.btnKey41.LedSize = new Size(14, 14);
            this.btnKey41.Location = new Point(0, 120);
            this.btnKey41.Name = "btnKey41";
            this.btnKey41.Size = new Size(98, 36);
            this.btnKey41.TabIndex = 101;
            this.btnKey41.Text = "Maj";
            this.btnKey41.TextAlign = ContentAlignment.MiddleLeft;
            this.btnKey41.TextMargins = new Margins(18, 0, 0, 0);
            this.btnKey41.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey00
            // 
            this.btnKey00.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey00.Location = new Point(0, 0);
            this.btnKey00.Name = "btnKey00";
            this.btnKey00.Size = new Size(36, 36);
            this.btnKey00.TabIndex = 60;
            this.btnKey00.Tag = "²³";
            this.btnKey00.Text = "²";
            this.btnKey00.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey00.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey01
            // 
            this.btnKey01.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey01.Location = new Point(38, 0);
            this.btnKey01.Name = "btnKey01";
            this.btnKey01.Size = new Size(36, 36);
            this.btnKey01.TabIndex = 61;
            this.btnKey01.Tag = "&1±";
            this.btnKey01.Text = "&";
            this.btnKey01.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey01.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey02
            // 
            this.btnKey02.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey02.Location = new Point(76, 0);
            this.btnKey02.Name = "btnKey02";
            this.btnKey02.Size = new Size(36, 36);
            this.btnKey02.TabIndex = 62;
            this.btnKey02.Tag = "é2~";
            this.btnKey02.Text = "é";
            this.btnKey02.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey02.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey03
            // 
            this.btnKey03.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey03.Location = new Point(114, 0);
            this.btnKey03.Name = "btnKey03";
            this.btnKey03.Size = new Size(36, 36);
            this.btnKey03.TabIndex = 63;
            this.btnKey03.Tag = "\"3#";
            this.btnKey03.Text = "\"";
            this.btnKey03.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey03.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey04
            // 
            this.btnKey04.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey04.Location = new Point(152, 0);
            this.btnKey04.Name = "btnKey04";
            this.btnKey04.Size = new Size(36, 36);
            this.btnKey04.TabIndex = 64;
            this.btnKey04.Tag = "'4{";
            this.btnKey04.Text = "'";
            this.btnKey04.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey04.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey05
            // 
            this.btnKey05.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey05.Location = new Point(190, 0);
            this.btnKey05.Name = "btnKey05";
            this.btnKey05.Size = new Size(36, 36);
            this.btnKey05.TabIndex = 65;
            this.btnKey05.Tag = "(5[";
            this.btnKey05.Text = "(";
            this.btnKey05.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey05.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey06
            // 
            this.btnKey06.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey06.Location = new Point(228, 0);
            this.btnKey06.Name = "btnKey06";
            this.btnKey06.Size = new Size(36, 36);
            this.btnKey06.TabIndex = 66;
            this.btnKey06.Tag = "-6|";
            this.btnKey06.Text = "-";
            this.btnKey06.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey06.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey07
            // 
            this.btnKey07.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey07.Location = new Point(266, 0);
            this.btnKey07.Name = "btnKey07";
            this.btnKey07.Size = new Size(36, 36);
            this.btnKey07.TabIndex = 67;
            this.btnKey07.Tag = "è7`";
            this.btnKey07.Text = "è";
            this.btnKey07.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey07.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey08
            // 
            this.btnKey08.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey08.Location = new Point(304, 0);
            this.btnKey08.Name = "btnKey08";
            this.btnKey08.Size = new Size(36, 36);
            this.btnKey08.TabIndex = 68;
            this.btnKey08.Tag = "_8\\";
            this.btnKey08.Text = "_";
            this.btnKey08.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey08.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey09
            // 
            this.btnKey09.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey09.Location = new Point(342, 0);
            this.btnKey09.Name = "btnKey09";
            this.btnKey09.Size = new Size(36, 36);
            this.btnKey09.TabIndex = 69;
            this.btnKey09.Tag = "ç9^";
            this.btnKey09.Text = "ç";
            this.btnKey09.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey09.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey10
            // 
            this.btnKey10.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey10.Location = new Point(380, 0);
            this.btnKey10.Name = "btnKey10";
            this.btnKey10.Size = new Size(36, 36);
            this.btnKey10.TabIndex = 70;
            this.btnKey10.Tag = "à0@";
            this.btnKey10.Text = "à";
            this.btnKey10.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey10.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey11
            // 
            this.btnKey11.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey11.Location = new Point(418, 0);
            this.btnKey11.Name = "btnKey11";
            this.btnKey11.Size = new Size(36, 36);
            this.btnKey11.TabIndex = 71;
            this.btnKey11.Tag = ")º]";
            this.btnKey11.Text = ")";
            this.btnKey11.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey11.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey12
            // 
            this.btnKey12.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey12.Location = new Point(456, 0);
            this.btnKey12.Name = "btnKey12";
            this.btnKey12.Size = new Size(36, 36);
            this.btnKey12.TabIndex = 72;
            this.btnKey12.Tag = "+=}";
            this.btnKey12.Text = "+";
            this.btnKey12.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey12.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey13
            // 
            this.btnKey13.Image = ((Image)(resources.GetObject("btnKey13.Image")));
            this.btnKey13.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnKey13.ImageMargins = new Margins(5, 0, 0, 0);
            this.btnKey13.Location = new Point(494, 0);
            this.btnKey13.Name = "btnKey13";
            this.btnKey13.Size = new Size(84, 36);
            this.btnKey13.TabIndex = 73;
            this.btnKey13.Text = "Effacement";
            this.btnKey13.TextAlign = ContentAlignment.MiddleLeft;
            this.btnKey13.TextMargins = new Margins(20, 0, 0, 0);
            this.btnKey13.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey14
            // 
            this.btnKey14.Image = ((Image)(resources.GetObject("btnKey14.Image")));
            this.btnKey14.ImageAlign = ContentAlignment.MiddleRight;
            this.btnKey14.ImageMargins = new Margins(0, 5, 0, 0);
            this.btnKey14.Location = new Point(0, 40);
            this.btnKey14.Name = "btnKey14";
            this.btnKey14.Size = new Size(58, 36);
            this.btnKey14.TabIndex = 74;
            this.btnKey14.Text = "Tab";
            this.btnKey14.TextAlign = ContentAlignment.MiddleLeft;
            this.btnKey14.TextMargins = new Margins(4, 0, 0, 0);
            this.btnKey14.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey18
            // 
            this.btnKey18.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey18.Location = new Point(176, 40);
            this.btnKey18.Name = "btnKey18";
            this.btnKey18.Size = new Size(36, 36);
            this.btnKey18.TabIndex = 78;
            this.btnKey18.Tag = "rRê";
            this.btnKey18.Text = "r";
            this.btnKey18.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey18.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey16
            // 
            this.btnKey16.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey16.Location = new Point(100, 40);
            this.btnKey16.Name = "btnKey16";
            this.btnKey16.Size = new Size(36, 36);
            this.btnKey16.TabIndex = 76;
            this.btnKey16.Tag = "zZâ";
            this.btnKey16.Text = "z";
            this.btnKey16.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey16.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey22
            // 
            this.btnKey22.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey22.Location = new Point(328, 40);
            this.btnKey22.Name = "btnKey22";
            this.btnKey22.Size = new Size(36, 36);
            this.btnKey22.TabIndex = 82;
            this.btnKey22.Tag = "iIô";
            this.btnKey22.Text = "i";
            this.btnKey22.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey22.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey21
            // 
            this.btnKey21.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey21.Location = new Point(290, 40);
            this.btnKey21.Name = "btnKey21";
            this.btnKey21.Size = new Size(36, 36);
            this.btnKey21.TabIndex = 81;
            this.btnKey21.Tag = "uUò";
            this.btnKey21.Text = "u";
            this.btnKey21.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey21.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey15
            // 
            this.btnKey15.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey15.Location = new Point(62, 40);
            this.btnKey15.Name = "btnKey15";
            this.btnKey15.Size = new Size(36, 36);
            this.btnKey15.TabIndex = 75;
            this.btnKey15.Tag = "aAà";
            this.btnKey15.Text = "a";
            this.btnKey15.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey15.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey24
            // 
            this.btnKey24.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey24.Location = new Point(404, 40);
            this.btnKey24.Name = "btnKey24";
            this.btnKey24.Size = new Size(36, 36);
            this.btnKey24.TabIndex = 84;
            this.btnKey24.Tag = "pPû";
            this.btnKey24.Text = "p";
            this.btnKey24.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey24.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey23
            // 
            this.btnKey23.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey23.Location = new Point(366, 40);
            this.btnKey23.Name = "btnKey23";
            this.btnKey23.Size = new Size(36, 36);
            this.btnKey23.TabIndex = 83;
            this.btnKey23.Tag = "oOù";
            this.btnKey23.Text = "o";
            this.btnKey23.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey23.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey19
            // 
            this.btnKey19.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey19.Location = new Point(214, 40);
            this.btnKey19.Name = "btnKey19";
            this.btnKey19.Size = new Size(36, 36);
            this.btnKey19.TabIndex = 79;
            this.btnKey19.Tag = "tTì";
            this.btnKey19.Text = "t";
            this.btnKey19.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey19.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey17
            // 
            this.btnKey17.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey17.Location = new Point(138, 40);
            this.btnKey17.Name = "btnKey17";
            this.btnKey17.Size = new Size(36, 36);
            this.btnKey17.TabIndex = 77;
            this.btnKey17.Tag = "eE€";
            this.btnKey17.Text = "e";
            this.btnKey17.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey17.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey20
            // 
            this.btnKey20.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey20.Location = new Point(252, 40);
            this.btnKey20.Name = "btnKey20";
            this.btnKey20.Size = new Size(36, 36);
            this.btnKey20.TabIndex = 80;
            this.btnKey20.Tag = "yYî";
            this.btnKey20.Text = "y";
            this.btnKey20.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey20.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey25
            // 
            this.btnKey25.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey25.Location = new Point(442, 40);
            this.btnKey25.Name = "btnKey25";
            this.btnKey25.Size = new Size(36, 36);
            this.btnKey25.TabIndex = 85;
            this.btnKey25.Tag = "^";
            this.btnKey25.Text = "^";
            this.btnKey25.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey25.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey26
            // 
            this.btnKey26.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey26.Location = new Point(480, 40);
            this.btnKey26.Name = "btnKey26";
            this.btnKey26.Size = new Size(36, 36);
            this.btnKey26.TabIndex = 86;
            this.btnKey26.Tag = "$£¤";
            this.btnKey26.Text = "$";
            this.btnKey26.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey26.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey27
            // 
            this.btnKey27.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey27.Location = new Point(518, 40);
            this.btnKey27.Name = "btnKey27";
            this.btnKey27.Size = new Size(60, 36);
            this.btnKey27.TabIndex = 87;
            this.btnKey27.Tag = "<>";
            this.btnKey27.Text = "<";
            this.btnKey27.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey27.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey36
            // 
            this.btnKey36.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey36.Location = new Point(344, 80);
            this.btnKey36.Name = "btnKey36";
            this.btnKey36.Size = new Size(36, 36);
            this.btnKey36.TabIndex = 96;
            this.btnKey36.Tag = "kKó";
            this.btnKey36.Text = "k";
            this.btnKey36.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey36.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey35
            // 
            this.btnKey35.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey35.Location = new Point(306, 80);
            this.btnKey35.Name = "btnKey35";
            this.btnKey35.Size = new Size(36, 36);
            this.btnKey35.TabIndex = 95;
            this.btnKey35.Tag = "jJö";
            this.btnKey35.Text = "j";
            this.btnKey35.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey35.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey39
            // 
            this.btnKey39.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey39.Location = new Point(458, 80);
            this.btnKey39.Name = "btnKey39";
            this.btnKey39.Size = new Size(36, 36);
            this.btnKey39.TabIndex = 99;
            this.btnKey39.Tag = "*µ";
            this.btnKey39.Text = "*";
            this.btnKey39.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey39.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey32
            // 
            this.btnKey32.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey32.Location = new Point(192, 80);
            this.btnKey32.Name = "btnKey32";
            this.btnKey32.Size = new Size(36, 36);
            this.btnKey32.TabIndex = 92;
            this.btnKey32.Tag = "fFè";
            this.btnKey32.Text = "f";
            this.btnKey32.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey32.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey30
            // 
            this.btnKey30.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey30.Location = new Point(116, 80);
            this.btnKey30.Name = "btnKey30";
            this.btnKey30.Size = new Size(36, 36);
            this.btnKey30.TabIndex = 90;
            this.btnKey30.Tag = "sSá";
            this.btnKey30.Text = "s";
            this.btnKey30.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey30.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey34
            // 
            this.btnKey34.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey34.Location = new Point(268, 80);
            this.btnKey34.Name = "btnKey34";
            this.btnKey34.Size = new Size(36, 36);
            this.btnKey34.TabIndex = 94;
            this.btnKey34.Tag = "hHí";
            this.btnKey34.Text = "h";
            this.btnKey34.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey34.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey31
            // 
            this.btnKey31.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey31.Location = new Point(154, 80);
            this.btnKey31.Name = "btnKey31";
            this.btnKey31.Size = new Size(36, 36);
            this.btnKey31.TabIndex = 91;
            this.btnKey31.Tag = "dDë";
            this.btnKey31.Text = "d";
            this.btnKey31.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey31.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey29
            // 
            this.btnKey29.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey29.Location = new Point(78, 80);
            this.btnKey29.Name = "btnKey29";
            this.btnKey29.Size = new Size(36, 36);
            this.btnKey29.TabIndex = 89;
            this.btnKey29.Tag = "qQä";
            this.btnKey29.Text = "q";
            this.btnKey29.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey29.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey37
            // 
            this.btnKey37.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey37.Location = new Point(382, 80);
            this.btnKey37.Name = "btnKey37";
            this.btnKey37.Size = new Size(36, 36);
            this.btnKey37.TabIndex = 97;
            this.btnKey37.Tag = "lLü";
            this.btnKey37.Text = "l";
            this.btnKey37.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey37.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey33
            // 
            this.btnKey33.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey33.Location = new Point(230, 80);
            this.btnKey33.Name = "btnKey33";
            this.btnKey33.Size = new Size(36, 36);
            this.btnKey33.TabIndex = 93;
            this.btnKey33.Tag = "gGï";
            this.btnKey33.Text = "g";
            this.btnKey33.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey33.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey38
            // 
            this.btnKey38.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey38.Location = new Point(420, 80);
            this.btnKey38.Name = "btnKey38";
            this.btnKey38.Size = new Size(36, 36);
            this.btnKey38.TabIndex = 98;
            this.btnKey38.Tag = "mMú";
            this.btnKey38.Text = "m";
            this.btnKey38.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey38.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey40
            // 
            this.btnKey40.Image = ((Image)(resources.GetObject("btnKey40.Image")));
            this.btnKey40.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnKey40.ImageMargins = new Margins(5, 0, 0, 0);
            this.btnKey40.Location = new Point(496, 80);
            this.btnKey40.Name = "btnKey40";
            this.btnKey40.Size = new Size(82, 36);
            this.btnKey40.TabIndex = 100;
            this.btnKey40.Tag = "";
            this.btnKey40.Text = "Entrée";
            this.btnKey40.TextAlign = ContentAlignment.MiddleLeft;
            this.btnKey40.TextMargins = new Margins(20, 0, 0, 0);
            this.btnKey40.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey44
            // 
            this.btnKey44.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey44.Location = new Point(178, 120);
            this.btnKey44.Name = "btnKey44";
            this.btnKey44.Size = new Size(36, 36);
            this.btnKey44.TabIndex = 104;
            this.btnKey44.Tag = "cC¬";
            this.btnKey44.Text = "c";
            this.btnKey44.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey44.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey42
            // 
            this.btnKey42.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey42.Location = new Point(102, 120);
            this.btnKey42.Name = "btnKey42";
            this.btnKey42.Size = new Size(36, 36);
            this.btnKey42.TabIndex = 102;
            this.btnKey42.Tag = "wW\\";
            this.btnKey42.Text = "w";
            this.btnKey42.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey42.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey50
            // 
            this.btnKey50.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey50.Location = new Point(406, 120);
            this.btnKey50.Name = "btnKey50";
            this.btnKey50.Size = new Size(36, 36);
            this.btnKey50.TabIndex = 110;
            this.btnKey50.Tag = ":/¾";
            this.btnKey50.Text = ":";
            this.btnKey50.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey50.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey46
            // 
            this.btnKey46.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey46.Location = new Point(254, 120);
            this.btnKey46.Name = "btnKey46";
            this.btnKey46.Size = new Size(36, 36);
            this.btnKey46.TabIndex = 106;
            this.btnKey46.Tag = "bB¼";
            this.btnKey46.Text = "b";
            this.btnKey46.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey46.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey51
            // 
            this.btnKey51.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey51.Location = new Point(444, 120);
            this.btnKey51.Name = "btnKey51";
            this.btnKey51.Size = new Size(36, 36);
            this.btnKey51.TabIndex = 111;
            this.btnKey51.Tag = "!§";
            this.btnKey51.Text = "!";
            this.btnKey51.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey51.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey49
            // 
            this.btnKey49.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey49.Location = new Point(368, 120);
            this.btnKey49.Name = "btnKey49";
            this.btnKey49.Size = new Size(36, 36);
            this.btnKey49.TabIndex = 109;
            this.btnKey49.Tag = ";.½";
            this.btnKey49.Text = ";";
            this.btnKey49.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey49.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey45
            // 
            this.btnKey45.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey45.Location = new Point(216, 120);
            this.btnKey45.Name = "btnKey45";
            this.btnKey45.Size = new Size(36, 36);
            this.btnKey45.TabIndex = 105;
            this.btnKey45.Tag = "vV¦";
            this.btnKey45.Text = "v";
            this.btnKey45.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey45.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey43
            // 
            this.btnKey43.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey43.Location = new Point(140, 120);
            this.btnKey43.Name = "btnKey43";
            this.btnKey43.Size = new Size(36, 36);
            this.btnKey43.TabIndex = 103;
            this.btnKey43.Tag = "xX¢";
            this.btnKey43.Text = "x";
            this.btnKey43.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey43.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey47
            // 
            this.btnKey47.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey47.Location = new Point(292, 120);
            this.btnKey47.Name = "btnKey47";
            this.btnKey47.Size = new Size(36, 36);
            this.btnKey47.TabIndex = 107;
            this.btnKey47.Tag = "nNñ";
            this.btnKey47.Text = "n";
            this.btnKey47.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey47.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey48
            // 
            this.btnKey48.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey48.Location = new Point(330, 120);
            this.btnKey48.Name = "btnKey48";
            this.btnKey48.Size = new Size(36, 36);
            this.btnKey48.TabIndex = 108;
            this.btnKey48.Tag = ",?ß";
            this.btnKey48.Text = ",";
            this.btnKey48.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey48.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey55
            // 
            this.btnKey55.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey55.Location = new Point(102, 160);
            this.btnKey55.Name = "btnKey55";
            this.btnKey55.Size = new Size(226, 36);
            this.btnKey55.TabIndex = 115;
            this.btnKey55.Tag = "";
            this.btnKey55.Text = "(Espace)";
            this.btnKey55.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey55.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey53
            // 
            this.btnKey53.Font = new Font("Wingdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.btnKey53.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey53.Location = new Point(0, 160);
            this.btnKey53.Name = "btnKey53";
            this.btnKey53.Size = new Size(36, 36);
            this.btnKey53.TabIndex = 113;
            this.btnKey53.Tag = "";
            this.btnKey53.Text = "ç";
            this.btnKey53.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey53.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey57
            // 
            this.btnKey57.Font = new Font("Wingdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.btnKey57.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey57.Location = new Point(406, 160);
            this.btnKey57.Name = "btnKey57";
            this.btnKey57.Size = new Size(36, 36);
            this.btnKey57.TabIndex = 117;
            this.btnKey57.Tag = "";
            this.btnKey57.Text = "ê";
            this.btnKey57.TextMargins = new Margins(0, 0, 4, 0);
            this.btnKey57.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey54
            // 
            this.btnKey54.Font = new Font("Wingdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.btnKey54.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey54.Location = new Point(38, 160);
            this.btnKey54.Name = "btnKey54";
            this.btnKey54.Size = new Size(36, 36);
            this.btnKey54.TabIndex = 114;
            this.btnKey54.Tag = "";
            this.btnKey54.Text = "è";
            this.btnKey54.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey54.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey58
            // 
            this.btnKey58.Font = new Font("Wingdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.btnKey58.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey58.Location = new Point(444, 160);
            this.btnKey58.Name = "btnKey58";
            this.btnKey58.Size = new Size(36, 36);
            this.btnKey58.TabIndex = 118;
            this.btnKey58.Tag = "";
            this.btnKey58.Text = "é";
            this.btnKey58.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey58.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey59
            // 
            this.btnKey59.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey59.Location = new Point(498, 160);
            this.btnKey59.Name = "btnKey59";
            this.btnKey59.Size = new Size(80, 36);
            this.btnKey59.TabIndex = 119;
            this.btnKey59.Text = "Supprimer";
            this.btnKey59.TextMargins = new Margins(0, 0, 0, 0);
            this.btnKey59.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey52
            // 
            this.btnKey52.Image = ((Image)(resources.GetObject("btnKey52.Image")));
            this.btnKey52.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnKey52.ImageMargins = new Margins(5, 0, 0, 0);
            this.btnKey52.LedAutoOnOff = true;
            this.btnKey52.LedMargins = new Margins(5, 5, 5, 5);
            this.btnKey52.LedOffColor = Color.FromArgb(0, 64, 0);
            this.btnKey52.LedOnColor = Color.Lime;
            this.btnKey52.LedPosition = ContentAlignment.MiddleRight;
            this.btnKey52.LedShape = XLedShape.LedElliptical;
            this.btnKey52.LedSize = new Size(14, 14);
            this.btnKey52.Location = new Point(482, 120);
            this.btnKey52.Name = "btnKey52";
            this.btnKey52.Size = new Size(96, 36);
            this.btnKey52.TabIndex = 112;
            this.btnKey52.Text = "Maj";
            this.btnKey52.TextAlign = ContentAlignment.MiddleLeft;
            this.btnKey52.TextMargins = new Margins(18, 0, 0, 0);
            this.btnKey52.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey28
            // 
            this.btnKey28.Image = ((Image)(resources.GetObject("btnKey28.Image")));
            this.btnKey28.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnKey28.ImageMargins = new Margins(5, 0, 0, 0);
            this.btnKey28.LedAutoOnOff = true;
            this.btnKey28.LedMargins = new Margins(5, 5, 5, 5);
            this.btnKey28.LedOffColor = Color.FromArgb(0, 64, 0);
            this.btnKey28.LedOnColor = Color.Lime;
            this.btnKey28.LedPosition = ContentAlignment.MiddleRight;
            this.btnKey28.LedShape = XLedShape.LedElliptical;
            this.btnKey28.LedSize = new Size(14, 14);
            this.btnKey28.Location = new Point(0, 80);
            this.btnKey28.Name = "btnKey28";
            this.btnKey28.Size = new Size(74, 36);
            this.btnKey28.TabIndex = 88;
            this.btnKey28.Text = "Verr.";
            this.btnKey28.TextAlign = ContentAlignment.MiddleLeft;
            this.btnKey28.TextMargins = new Margins(18, 0, 0, 0);
            this.btnKey28.Click += new EventHandler(this.btnKey_Click);
            // 
            // btnKey56
            // 
            this.btnKey56.ImageMargins = new Margins(0, 0, 0, 0);
            this.btnKey56.LedAutoOnOff = true;
            this.btnKey56.LedMargins = new Margins(5, 5, 5, 5);
            this.btnKey56.LedOffColor = Color.FromArgb(0, 64, 0);
            this.btnKey56.LedOnColor = Color.Lime;
            this.btnKey56.LedPosition = ContentAlignment.MiddleRight;
            this.btnKey56.LedShape = XLedShape.LedElliptical;
            this.btnKey56.LedSize = new Size(14, 14);
            this.btnKey56.Location = new Point(330, 160);
            this.btnKey56.Name = "btnKey56";
            this.btnKey56.Size = new Size(74, 36);
            this.btnKey56.TabIndex = 116;
            this.btnKey56.Text = "Car. Alt.";
            this.btnKey56.TextAlign = ContentAlignment.MiddleLeft;
            this.btnKey56.TextMargins = new Margins(4, 0, 0, 0);
            this.btnKey56.Click += new EventHandler(this.btnKey_Click);
            // 
            // FullFrKeyboard
            // 
            this.Controls.Add(this.btnKey41);
            this.Controls.Add(this.btnKey00);
            this.Controls.Add(this.btnKey01);
            this.Controls.Add(this.btnKey02);
            this.Controls.Add(this.btnKey03);
            this.Controls.Add(this.btnKey04);
            this.Controls.Add(this.btnKey05);
            this.Controls.Add(this.btnKey06);
            this.Controls.Add(this.btnKey07);
            this.Controls.Add(this.btnKey08);
            this.Controls.Add(this.btnKey09);
            this.Controls.Add(this.btnKey10);
            this.Controls.Add(this.btnKey11);
            this.Controls.Add(this.btnKey12);
            this.Controls.Add(this.btnKey13);
            this.Controls.Add(this.btnKey14);
            this.Controls.Add(this.btnKey18);
            this.Controls.Add(this.btnKey16);
            this.Controls.Add(this.btnKey22);
            this.Controls.Add(this.btnKey21);
            this.Controls.Add(this.btnKey15);
            this.Controls.Add(this.btnKey24);
            this.Controls.Add(this.btnKey23);
            this.Controls.Add(this.btnKey19);
            this.Controls.Add(this.btnKey17);
            this.Controls.Add(this.btnKey20);
            this.Controls.Add(this.btnKey25);
            this.Controls.Add(this.btnKey26);
            this.Controls.Add(this.btnKey27);
            this.Controls.Add(this.btnKey36);
            this.Controls.Add(this.btnKey35);
            this.Controls.Add(this.btnKey39);
            this.Controls.Add(this.btnKey32);
            this.Controls.Add(this.btnKey30);
            this.Controls.Add(this.btnKey34);
            this.Controls.Add(this.btnKey31);
            this.Controls.Add(this.btnKey29);
            this.Controls.Add(this.btnKey37);
            this.Controls.Add(this.btnKey33);
            this.Controls.Add(this.btnKey38);
            this.Controls.Add(this.btnKey40);
            this.Controls.Add(this.btnKey44);
            this.Controls.Add(this.btnKey42);
            this.Controls.Add(this.btnKey50);
            this.Controls.Add(this.btnKey46);
            this.Controls.Add(this.btnKey51);
            this.Controls.Add(this.btnKey49);
            this.Controls.Add(this.btnKey45);
            this.Controls.Add(this.btnKey43);
            this.Controls.Add(this.btnKey47);
            this.Controls.Add(this.btnKey48);
            this.Controls.Add(this.btnKey55);
            this.Controls.Add(this.btnKey53);
            this.Controls.Add(this.btnKey57);
            this.Controls.Add(this.btnKey54);
            this.Controls.Add(this.btnKey58);
            this.Controls.Add(this.btnKey59);
            this.Controls.Add(this.btnKey52);
            this.Controls.Add(this.btnKey28);
            this.Controls.Add(this.btnKey56);
            this.Name = "FullFrKeyboard";
            this.Size = new Size(578, 196);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
