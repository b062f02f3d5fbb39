/*
 * Draws a 60-key on-screen keyboard and turns clicks on its buttons into text or keystrokes for a
 * linked control. Every button shares one Click handler, which reads the key number from the last
 * two digits of the button's Name. Character keys write their current Text into a linked
 * TextBoxBase, while editing and arrow keys go through SendKeys after the linked control is
 * focused. Caps is a sticky toggle; Shift and Alt Char are one-shot and cancel each other, and
 * each modifier change relabels the character keys from the up to three characters stored in their
 * Tag. KeyPressed is raised after each handled click, and EnterKeyPressed replaces the Enter
 * keystroke when AcceptsEnter is false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Ralsanex.Selnerix.UI.Controls.Win;

namespace Ralsanex.Selnerix.UI.VirtualKeyboard {
    /// <summary>
    /// Represents a windows user control keyboard standard 101 format.
    /// </summary>
    [DefaultProperty("LinkedControl")]
    public class FullUSKeyboard : UserControl {
        /// <summary>
        /// Occurs when a virtual key is clicked.
        /// </summary>
        public event KeyPressedEventHandler KeyPressed;
        /// <summary>
        /// Occurs when the Enter key is clicked, and AcceptsEnter is set to false.
        /// </summary>
        public event EnterKeyEventHandler EnterKeyPressed;

        /// <summary>
        /// Each key button's Name ends in a two-digit key number that btnKey_Click and the
        /// relabelling methods parse, so those digits, not the declaration order, decide what a key
        /// does.
        /// </summary>
        private XButton btnKey25;
        private XButton btnKey26;
        private XButton btnKey27;
        private XButton btnKey32;
        private XButton btnKey34;
        private XButton btnKey37;
        private XButton btnKey40;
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
        private XButton btnKey22;
        private XButton btnKey21;
        private XButton btnKey15;
        private XButton btnKey24;
        private XButton btnKey23;
        private XButton btnKey19;
        private XButton btnKey17;
        private XButton btnKey20;
        private XButton btnKey36;
        private XButton btnKey35;
        private XButton btnKey39;
        private XButton btnKey30;
        private XButton btnKey31;
        private XButton btnKey29;
        private XButton btnKey33;
        private XButton btnKey38;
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
        /// <summary>
        /// LED buttons for Shift (41 and 52), Caps (28) and Alt Char (56); the code sets their
        /// LedValue from the modifier fields below.
        /// </summary>
        private XLedButton btnKey41;
        private XLedButton btnKey52;
        private XLedButton btnKey28;
        private XLedButton btnKey56;
        private Ralsanex.Kernos.UI.Controls.Win.XButton btnKey16;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Caps stays on until the Caps key is clicked again, and it survives typed characters.
        /// </summary>
        private bool m_Caps = false;
        /// <summary>
        /// Shift lasts for one character: the default branch of btnKey_Click clears it, and turning
        /// Alt Char on clears it too.
        /// </summary>
        private bool m_Shift = false;
        /// <summary>
        /// Alt Char is one-shot like Shift, and the two are never on together because each toggle
        /// clears the other.
        /// </summary>
        private bool m_AltChar = false;
        /// <summary>
        /// Target of typed text and SendKeys output; when it is null, clicks still change modifier
        /// state and raise KeyPressed but send nothing.
        /// </summary>
        private Control m_linkedCtrl = null;
        private bool m_acceptsTab=false;
        private bool m_acceptsEnter = false;

        /// <summary>
        /// Create a new instance of the Ralsanex.Selnerix.UI.VirtualKeyboard.FullUSKeyboard class.
        /// </summary>
        public FullUSKeyboard() {
            // SetTabKeyAvailability must run after InitializeComponent because it touches the Tab
            // button; with the default of false the Tab key starts disabled.
            InitializeComponent();
            SetTabKeyAvailability();
        }

        /// <summary>
        /// Raises the KeyPressed event.
        /// </summary>
        protected virtual void OnKeyPressed(KeySentEventArgs e) {
            // Raised for every handled click, including modifier toggles, which pass an empty
            // string.
            if (KeyPressed != null)
                KeyPressed(this, e);
        }

        /// <summary>
        /// Raises the EnterKeyPressed event.
        /// </summary>
        protected virtual void OnEnterKeyPressed(EventArgs e) {
            // Raised in place of the Enter keystroke; KeyPressed still follows with an empty
            // string.
            if (EnterKeyPressed != null)
                EnterKeyPressed(this, e);
        }

        /// <summary>
        /// Gets or sets the control to which the keystrokes are sent.
        /// </summary>
        /// <value>A <see cref="System.Windows.Forms.Control"/> instance.</value>
        [DefaultValue(null)]
        [Description("Gets or sets the control to which the keystrokes are sent.")]
        public Control LinkedControl {
            get { return m_linkedCtrl; }
            set {
                if (m_linkedCtrl != value)
                    m_linkedCtrl = value;
            }
        }

        /// <summary>
        /// Gets or sets the availability of the Tab key.
        /// </summary>
        [Description("Gets or sets the availability of the Tab key.")]
        [DefaultValue(false)]
        public bool AcceptsTab {
            get { return m_acceptsTab; }
            set {
                if (value != m_acceptsTab) {
                    m_acceptsTab = value;
                    // Enables or disables the Tab button right away, so the new setting takes
                    // effect without any further call.
                    SetTabKeyAvailability();
                }
            }
        }

        /// <summary>
        /// Gets or sets the availability of the Enter key.
        /// When not available, the Enter key raises the EnterKey
        /// event, but does not send the Enter key message.
        /// </summary>
        [Description("Gets or sets the availability of the Enter key. When not available, the Enter key raises the EnterKey event, but does not send the Enter key message.")]
        [DefaultValue(false)]
        public bool AcceptsEnter {
            get { return m_acceptsEnter; }
            set {
                if (value != m_acceptsEnter) {
                    m_acceptsEnter = value;
                }
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Releases the unmanaged resources used by the FullUSKeyboard and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the keys out in five rows at y = 0, 40, 80, 120 and 160, with 36-pixel keys on a
        /// 38-pixel step; for example btnKey02 sits at x = 2 × 38 = 76. Tag holds the base, shifted
        /// and alternate characters in that order (btnKey01: "1!±"), while Text is what the key
        /// currently shows and types.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FullUSKeyboard));
            this.btnKey00 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey01 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey02 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey03 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey04 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey05 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey06 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey07 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey08 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey09 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey10 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey11 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey12 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey13 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey14 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey18 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey16 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey22 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey21 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey15 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey24 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey23 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey19 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey17 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey20 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey25 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey26 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey27 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey36 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey35 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey39 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey32 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey30 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey34 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey31 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey29 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey37 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey33 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey38 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey40 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey44 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey42 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey50 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey46 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey51 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey49 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey45 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey43 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey47 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey48 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey55 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey53 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey57 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey54 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey58 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey59 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.btnKey41 = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
            this.btnKey52 = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
            this.btnKey28 = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
            this.btnKey56 = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
            this.SuspendLayout();
            // 
            // btnKey00
            // 
            this.btnKey00.ImageMargins = new System.Drawing.Printing.Margins( 0,  0,  0,  0);
            this.btnKey00.Location = new System.Drawing.Point(0, 0);
            this.btnKey00.Name = "btnKey00";
            this.btnKey00.Size = new System.Drawing.Size(36, 36);
            this.btnKey00.TabIndex = 0;
            this.btnKey00.Tag = "`~";
            this.btnKey00.Text = "`";
            this.btnKey00.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey00.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey01
            // 
            this.btnKey01.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey01.Location = new System.Drawing.Point(38, 0);
            this.btnKey01.Name = "btnKey01";
            this.btnKey01.Size = new System.Drawing.Size(36, 36);
            this.btnKey01.TabIndex = 1;
            this.btnKey01.Tag = "1!±";
            this.btnKey01.Text = "1";
            this.btnKey01.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey01.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey02
            // 
            this.btnKey02.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey02.Location = new System.Drawing.Point(76, 0);
            this.btnKey02.Name = "btnKey02";
            this.btnKey02.Size = new System.Drawing.Size(36, 36);
            this.btnKey02.TabIndex = 2;
            this.btnKey02.Tag = "2@º";
            this.btnKey02.Text = "2";
            this.btnKey02.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey02.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey03
            // 
            this.btnKey03.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey03.Location = new System.Drawing.Point(114, 0);
            this.btnKey03.Name = "btnKey03";
            this.btnKey03.Size = new System.Drawing.Size(36, 36);
            this.btnKey03.TabIndex = 3;
            this.btnKey03.Tag = "3#£";
            this.btnKey03.Text = "3";
            this.btnKey03.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey03.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey04
            // 
            this.btnKey04.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey04.Location = new System.Drawing.Point(152, 0);
            this.btnKey04.Name = "btnKey04";
            this.btnKey04.Size = new System.Drawing.Size(36, 36);
            this.btnKey04.TabIndex = 4;
            this.btnKey04.Tag = "4$¢";
            this.btnKey04.Text = "4";
            this.btnKey04.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey04.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey05
            // 
            this.btnKey05.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey05.Location = new System.Drawing.Point(190, 0);
            this.btnKey05.Name = "btnKey05";
            this.btnKey05.Size = new System.Drawing.Size(36, 36);
            this.btnKey05.TabIndex = 5;
            this.btnKey05.Tag = "5%¤";
            this.btnKey05.Text = "5";
            this.btnKey05.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey05.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey06
            // 
            this.btnKey06.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey06.Location = new System.Drawing.Point(228, 0);
            this.btnKey06.Name = "btnKey06";
            this.btnKey06.Size = new System.Drawing.Size(36, 36);
            this.btnKey06.TabIndex = 6;
            this.btnKey06.Tag = "6^¬";
            this.btnKey06.Text = "6";
            this.btnKey06.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey06.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey07
            // 
            this.btnKey07.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey07.Location = new System.Drawing.Point(266, 0);
            this.btnKey07.Name = "btnKey07";
            this.btnKey07.Size = new System.Drawing.Size(36, 36);
            this.btnKey07.TabIndex = 7;
            this.btnKey07.Tag = "7&¦";
            this.btnKey07.Text = "7";
            this.btnKey07.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey07.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey08
            // 
            this.btnKey08.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey08.Location = new System.Drawing.Point(304, 0);
            this.btnKey08.Name = "btnKey08";
            this.btnKey08.Size = new System.Drawing.Size(36, 36);
            this.btnKey08.TabIndex = 8;
            this.btnKey08.Tag = "8*²";
            this.btnKey08.Text = "8";
            this.btnKey08.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey08.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey09
            // 
            this.btnKey09.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey09.Location = new System.Drawing.Point(342, 0);
            this.btnKey09.Name = "btnKey09";
            this.btnKey09.Size = new System.Drawing.Size(36, 36);
            this.btnKey09.TabIndex = 9;
            this.btnKey09.Tag = "9(³";
            this.btnKey09.Text = "9";
            this.btnKey09.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey09.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey10
            // 
            this.btnKey10.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey10.Location = new System.Drawing.Point(380, 0);
            this.btnKey10.Name = "btnKey10";
            this.btnKey10.Size = new System.Drawing.Size(36, 36);
            this.btnKey10.TabIndex = 10;
            this.btnKey10.Tag = "0)¼";
            this.btnKey10.Text = "0";
            this.btnKey10.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey10.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey11
            // 
            this.btnKey11.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey11.Location = new System.Drawing.Point(418, 0);
            this.btnKey11.Name = "btnKey11";
            this.btnKey11.Size = new System.Drawing.Size(36, 36);
            this.btnKey11.TabIndex = 11;
            this.btnKey11.Tag = "-_½";
            this.btnKey11.Text = "-";
            this.btnKey11.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey11.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey12
            // 
            this.btnKey12.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey12.Location = new System.Drawing.Point(456, 0);
            this.btnKey12.Name = "btnKey12";
            this.btnKey12.Size = new System.Drawing.Size(36, 36);
            this.btnKey12.TabIndex = 12;
            this.btnKey12.Tag = "=+¾";
            this.btnKey12.Text = "=";
            this.btnKey12.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey12.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey13
            // 
            this.btnKey13.Image = ((System.Drawing.Image)(resources.GetObject("btnKey13.Image")));
            this.btnKey13.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey13.ImageMargins = new System.Drawing.Printing.Margins( 5,  0,  0,  0);
            this.btnKey13.Location = new System.Drawing.Point(494, 0);
            this.btnKey13.Name = "btnKey13";
            this.btnKey13.Size = new System.Drawing.Size(84, 36);
            this.btnKey13.TabIndex = 13;
            this.btnKey13.Text = "Backspace";
            this.btnKey13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey13.TextMargins = new System.Drawing.Printing.Margins( 20,  0,  0,  0);
            this.btnKey13.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey14
            // 
            this.btnKey14.Image = ((System.Drawing.Image)(resources.GetObject("btnKey14.Image")));
            this.btnKey14.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnKey14.ImageMargins = new System.Drawing.Printing.Margins( 0,  5,  0,  0);
            this.btnKey14.Location = new System.Drawing.Point(0, 40);
            this.btnKey14.Name = "btnKey14";
            this.btnKey14.Size = new System.Drawing.Size(60, 36);
            this.btnKey14.TabIndex = 14;
            this.btnKey14.Text = "Tab";
            this.btnKey14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey14.TextMargins = new System.Drawing.Printing.Margins(4, 0, 0, 0);
            this.btnKey14.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey18
            // 
            this.btnKey18.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey18.Location = new System.Drawing.Point(176, 40);
            this.btnKey18.Name = "btnKey18";
            this.btnKey18.Size = new System.Drawing.Size(36, 36);
            this.btnKey18.TabIndex = 18;
            this.btnKey18.Tag = "rRÈ";
            this.btnKey18.Text = "r";
            this.btnKey18.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey18.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey16
            // 
            this.btnKey16.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey16.Location = new System.Drawing.Point(100, 40);
            this.btnKey16.Name = "btnKey16";
            this.btnKey16.Size = new System.Drawing.Size(36, 36);
            this.btnKey16.TabIndex = 16;
            this.btnKey16.Tag = "wWÉ";
            this.btnKey16.Text = "w";
            this.btnKey16.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey16.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey22
            // 
            this.btnKey22.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey22.Location = new System.Drawing.Point(328, 40);
            this.btnKey22.Name = "btnKey22";
            this.btnKey22.Size = new System.Drawing.Size(36, 36);
            this.btnKey22.TabIndex = 22;
            this.btnKey22.Tag = "iIË";
            this.btnKey22.Text = "i";
            this.btnKey22.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey22.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey21
            // 
            this.btnKey21.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey21.Location = new System.Drawing.Point(290, 40);
            this.btnKey21.Name = "btnKey21";
            this.btnKey21.Size = new System.Drawing.Size(36, 36);
            this.btnKey21.TabIndex = 21;
            this.btnKey21.Tag = "uUë";
            this.btnKey21.Text = "u";
            this.btnKey21.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey21.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey15
            // 
            this.btnKey15.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey15.Location = new System.Drawing.Point(62, 40);
            this.btnKey15.Name = "btnKey15";
            this.btnKey15.Size = new System.Drawing.Size(36, 36);
            this.btnKey15.TabIndex = 15;
            this.btnKey15.Tag = "qQé";
            this.btnKey15.Text = "q";
            this.btnKey15.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey15.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey24
            // 
            this.btnKey24.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey24.Location = new System.Drawing.Point(404, 40);
            this.btnKey24.Name = "btnKey24";
            this.btnKey24.Size = new System.Drawing.Size(36, 36);
            this.btnKey24.TabIndex = 24;
            this.btnKey24.Tag = "pP¶";
            this.btnKey24.Text = "p";
            this.btnKey24.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey24.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey23
            // 
            this.btnKey23.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey23.Location = new System.Drawing.Point(366, 40);
            this.btnKey23.Name = "btnKey23";
            this.btnKey23.Size = new System.Drawing.Size(36, 36);
            this.btnKey23.TabIndex = 23;
            this.btnKey23.Tag = "oO§";
            this.btnKey23.Text = "o";
            this.btnKey23.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey23.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey19
            // 
            this.btnKey19.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey19.Location = new System.Drawing.Point(214, 40);
            this.btnKey19.Name = "btnKey19";
            this.btnKey19.Size = new System.Drawing.Size(36, 36);
            this.btnKey19.TabIndex = 19;
            this.btnKey19.Tag = "tTê";
            this.btnKey19.Text = "t";
            this.btnKey19.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey19.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey17
            // 
            this.btnKey17.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey17.Location = new System.Drawing.Point(138, 40);
            this.btnKey17.Name = "btnKey17";
            this.btnKey17.Size = new System.Drawing.Size(36, 36);
            this.btnKey17.TabIndex = 17;
            this.btnKey17.Tag = "eEè";
            this.btnKey17.Text = "e";
            this.btnKey17.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey17.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey20
            // 
            this.btnKey20.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey20.Location = new System.Drawing.Point(252, 40);
            this.btnKey20.Name = "btnKey20";
            this.btnKey20.Size = new System.Drawing.Size(36, 36);
            this.btnKey20.TabIndex = 20;
            this.btnKey20.Tag = "yYÊ";
            this.btnKey20.Text = "y";
            this.btnKey20.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey20.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey25
            // 
            this.btnKey25.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey25.Location = new System.Drawing.Point(442, 40);
            this.btnKey25.Name = "btnKey25";
            this.btnKey25.Size = new System.Drawing.Size(36, 36);
            this.btnKey25.TabIndex = 25;
            this.btnKey25.Tag = "[{";
            this.btnKey25.Text = "[";
            this.btnKey25.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey25.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey26
            // 
            this.btnKey26.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey26.Location = new System.Drawing.Point(480, 40);
            this.btnKey26.Name = "btnKey26";
            this.btnKey26.Size = new System.Drawing.Size(36, 36);
            this.btnKey26.TabIndex = 26;
            this.btnKey26.Tag = "]}";
            this.btnKey26.Text = "]";
            this.btnKey26.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey26.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey27
            // 
            this.btnKey27.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey27.Location = new System.Drawing.Point(518, 40);
            this.btnKey27.Name = "btnKey27";
            this.btnKey27.Size = new System.Drawing.Size(60, 36);
            this.btnKey27.TabIndex = 27;
            this.btnKey27.Tag = "\\|";
            this.btnKey27.Text = "\\";
            this.btnKey27.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey27.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey36
            // 
            this.btnKey36.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey36.Location = new System.Drawing.Point(344, 80);
            this.btnKey36.Name = "btnKey36";
            this.btnKey36.Size = new System.Drawing.Size(36, 36);
            this.btnKey36.TabIndex = 36;
            this.btnKey36.Tag = "kKÌ";
            this.btnKey36.Text = "k";
            this.btnKey36.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey36.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey35
            // 
            this.btnKey35.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey35.Location = new System.Drawing.Point(306, 80);
            this.btnKey35.Name = "btnKey35";
            this.btnKey35.Size = new System.Drawing.Size(36, 36);
            this.btnKey35.TabIndex = 35;
            this.btnKey35.Tag = "jJì";
            this.btnKey35.Text = "j";
            this.btnKey35.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey35.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey39
            // 
            this.btnKey39.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey39.Location = new System.Drawing.Point(458, 80);
            this.btnKey39.Name = "btnKey39";
            this.btnKey39.Size = new System.Drawing.Size(36, 36);
            this.btnKey39.TabIndex = 39;
            this.btnKey39.Tag = "\'\"";
            this.btnKey39.Text = "\'";
            this.btnKey39.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey39.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey32
            // 
            this.btnKey32.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey32.Location = new System.Drawing.Point(192, 80);
            this.btnKey32.Name = "btnKey32";
            this.btnKey32.Size = new System.Drawing.Size(36, 36);
            this.btnKey32.TabIndex = 32;
            this.btnKey32.Tag = "fFÁ";
            this.btnKey32.Text = "f";
            this.btnKey32.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey32.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey30
            // 
            this.btnKey30.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey30.Location = new System.Drawing.Point(116, 80);
            this.btnKey30.Name = "btnKey30";
            this.btnKey30.Size = new System.Drawing.Size(36, 36);
            this.btnKey30.TabIndex = 30;
            this.btnKey30.Tag = "sSÀ";
            this.btnKey30.Text = "s";
            this.btnKey30.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey30.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey34
            // 
            this.btnKey34.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey34.Location = new System.Drawing.Point(268, 80);
            this.btnKey34.Name = "btnKey34";
            this.btnKey34.Size = new System.Drawing.Size(36, 36);
            this.btnKey34.TabIndex = 34;
            this.btnKey34.Tag = "hHÂ";
            this.btnKey34.Text = "h";
            this.btnKey34.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey34.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey31
            // 
            this.btnKey31.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey31.Location = new System.Drawing.Point(154, 80);
            this.btnKey31.Name = "btnKey31";
            this.btnKey31.Size = new System.Drawing.Size(36, 36);
            this.btnKey31.TabIndex = 31;
            this.btnKey31.Tag = "dDá";
            this.btnKey31.Text = "d";
            this.btnKey31.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey31.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey29
            // 
            this.btnKey29.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey29.Location = new System.Drawing.Point(78, 80);
            this.btnKey29.Name = "btnKey29";
            this.btnKey29.Size = new System.Drawing.Size(36, 36);
            this.btnKey29.TabIndex = 29;
            this.btnKey29.Tag = "aAà";
            this.btnKey29.Text = "a";
            this.btnKey29.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey29.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey37
            // 
            this.btnKey37.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey37.Location = new System.Drawing.Point(382, 80);
            this.btnKey37.Name = "btnKey37";
            this.btnKey37.Size = new System.Drawing.Size(36, 36);
            this.btnKey37.TabIndex = 37;
            this.btnKey37.Tag = "lL";
            this.btnKey37.Text = "l";
            this.btnKey37.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey37.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey33
            // 
            this.btnKey33.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey33.Location = new System.Drawing.Point(230, 80);
            this.btnKey33.Name = "btnKey33";
            this.btnKey33.Size = new System.Drawing.Size(36, 36);
            this.btnKey33.TabIndex = 33;
            this.btnKey33.Tag = "gGâ";
            this.btnKey33.Text = "g";
            this.btnKey33.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey33.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey38
            // 
            this.btnKey38.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey38.Location = new System.Drawing.Point(420, 80);
            this.btnKey38.Name = "btnKey38";
            this.btnKey38.Size = new System.Drawing.Size(36, 36);
            this.btnKey38.TabIndex = 38;
            this.btnKey38.Tag = ";:";
            this.btnKey38.Text = ";";
            this.btnKey38.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey38.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey40
            // 
            this.btnKey40.Image = ((System.Drawing.Image)(resources.GetObject("btnKey40.Image")));
            this.btnKey40.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey40.ImageMargins = new System.Drawing.Printing.Margins( 5,  0,  0,  0);
            this.btnKey40.Location = new System.Drawing.Point(496, 80);
            this.btnKey40.Name = "btnKey40";
            this.btnKey40.Size = new System.Drawing.Size(82, 36);
            this.btnKey40.TabIndex = 40;
            this.btnKey40.Tag = "";
            this.btnKey40.Text = "Enter";
            this.btnKey40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey40.TextMargins = new System.Drawing.Printing.Margins(20, 0, 0, 0);
            this.btnKey40.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey44
            // 
            this.btnKey44.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey44.Location = new System.Drawing.Point(178, 120);
            this.btnKey44.Name = "btnKey44";
            this.btnKey44.Size = new System.Drawing.Size(36, 36);
            this.btnKey44.TabIndex = 44;
            this.btnKey44.Tag = "cCû";
            this.btnKey44.Text = "c";
            this.btnKey44.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey44.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey42
            // 
            this.btnKey42.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey42.Location = new System.Drawing.Point(102, 120);
            this.btnKey42.Name = "btnKey42";
            this.btnKey42.Size = new System.Drawing.Size(36, 36);
            this.btnKey42.TabIndex = 42;
            this.btnKey42.Tag = "zZù";
            this.btnKey42.Text = "z";
            this.btnKey42.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey42.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey50
            // 
            this.btnKey50.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey50.Location = new System.Drawing.Point(406, 120);
            this.btnKey50.Name = "btnKey50";
            this.btnKey50.Size = new System.Drawing.Size(36, 36);
            this.btnKey50.TabIndex = 50;
            this.btnKey50.Tag = ".>";
            this.btnKey50.Text = ".";
            this.btnKey50.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey50.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey46
            // 
            this.btnKey46.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey46.Location = new System.Drawing.Point(254, 120);
            this.btnKey46.Name = "btnKey46";
            this.btnKey46.Size = new System.Drawing.Size(36, 36);
            this.btnKey46.TabIndex = 46;
            this.btnKey46.Tag = "bBç";
            this.btnKey46.Text = "b";
            this.btnKey46.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey46.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey51
            // 
            this.btnKey51.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey51.Location = new System.Drawing.Point(444, 120);
            this.btnKey51.Name = "btnKey51";
            this.btnKey51.Size = new System.Drawing.Size(36, 36);
            this.btnKey51.TabIndex = 51;
            this.btnKey51.Tag = "/?";
            this.btnKey51.Text = "/";
            this.btnKey51.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey51.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey49
            // 
            this.btnKey49.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey49.Location = new System.Drawing.Point(368, 120);
            this.btnKey49.Name = "btnKey49";
            this.btnKey49.Size = new System.Drawing.Size(36, 36);
            this.btnKey49.TabIndex = 49;
            this.btnKey49.Tag = ",<";
            this.btnKey49.Text = ",";
            this.btnKey49.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey49.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey45
            // 
            this.btnKey45.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey45.Location = new System.Drawing.Point(216, 120);
            this.btnKey45.Name = "btnKey45";
            this.btnKey45.Size = new System.Drawing.Size(36, 36);
            this.btnKey45.TabIndex = 45;
            this.btnKey45.Tag = "vVÛ";
            this.btnKey45.Text = "v";
            this.btnKey45.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey45.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey43
            // 
            this.btnKey43.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey43.Location = new System.Drawing.Point(140, 120);
            this.btnKey43.Name = "btnKey43";
            this.btnKey43.Size = new System.Drawing.Size(36, 36);
            this.btnKey43.TabIndex = 43;
            this.btnKey43.Tag = "xXÙ";
            this.btnKey43.Text = "x";
            this.btnKey43.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey43.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey47
            // 
            this.btnKey47.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey47.Location = new System.Drawing.Point(292, 120);
            this.btnKey47.Name = "btnKey47";
            this.btnKey47.Size = new System.Drawing.Size(36, 36);
            this.btnKey47.TabIndex = 47;
            this.btnKey47.Tag = "nNñ";
            this.btnKey47.Text = "n";
            this.btnKey47.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey47.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey48
            // 
            this.btnKey48.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey48.Location = new System.Drawing.Point(330, 120);
            this.btnKey48.Name = "btnKey48";
            this.btnKey48.Size = new System.Drawing.Size(36, 36);
            this.btnKey48.TabIndex = 48;
            this.btnKey48.Tag = "mMß";
            this.btnKey48.Text = "m";
            this.btnKey48.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey48.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey55
            // 
            this.btnKey55.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey55.Location = new System.Drawing.Point(102, 160);
            this.btnKey55.Name = "btnKey55";
            this.btnKey55.Size = new System.Drawing.Size(226, 36);
            this.btnKey55.TabIndex = 55;
            this.btnKey55.Tag = "";
            this.btnKey55.Text = "(Space)";
            this.btnKey55.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey55.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey53
            // 
            this.btnKey53.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnKey53.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey53.Location = new System.Drawing.Point(0, 160);
            this.btnKey53.Name = "btnKey53";
            this.btnKey53.Size = new System.Drawing.Size(36, 36);
            this.btnKey53.TabIndex = 53;
            this.btnKey53.Tag = "";
            this.btnKey53.Text = "ç";
            this.btnKey53.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey53.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey57
            // 
            this.btnKey57.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnKey57.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey57.Location = new System.Drawing.Point(406, 160);
            this.btnKey57.Name = "btnKey57";
            this.btnKey57.Size = new System.Drawing.Size(36, 36);
            this.btnKey57.TabIndex = 57;
            this.btnKey57.Tag = "";
            this.btnKey57.Text = "ê";
            this.btnKey57.TextMargins = new System.Drawing.Printing.Margins(0, 0 , 4, 0);
            this.btnKey57.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey54
            // 
            this.btnKey54.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnKey54.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey54.Location = new System.Drawing.Point(38, 160);
            this.btnKey54.Name = "btnKey54";
            this.btnKey54.Size = new System.Drawing.Size(36, 36);
            this.btnKey54.TabIndex = 54;
            this.btnKey54.Tag = "";
            this.btnKey54.Text = "è";
            this.btnKey54.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey54.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey58
            // 
            this.btnKey58.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnKey58.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey58.Location = new System.Drawing.Point(444, 160);
            this.btnKey58.Name = "btnKey58";
            this.btnKey58.Size = new System.Drawing.Size(36, 36);
            this.btnKey58.TabIndex = 58;
            this.btnKey58.Tag = "";
            this.btnKey58.Text = "é";
            this.btnKey58.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey58.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey59
            // 
            this.btnKey59.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey59.Location = new System.Drawing.Point(498, 160);
            this.btnKey59.Name = "btnKey59";
            this.btnKey59.Size = new System.Drawing.Size(80, 36);
            this.btnKey59.TabIndex = 59;
            this.btnKey59.Text = "Delete";
            this.btnKey59.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey59.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey41
            // 
            this.btnKey41.Image = ((System.Drawing.Image)(resources.GetObject("btnKey41.Image")));
            this.btnKey41.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey41.ImageMargins = new System.Drawing.Printing.Margins( 5,  0,  0,  0);
            this.btnKey41.LedAutoOnOff = true;
            this.btnKey41.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.btnKey41.LedOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnKey41.LedOnColor = System.Drawing.Color.Lime;
            this.btnKey41.LedPosition = System.Drawing.ContentAlignment.BottomLeft;
            this.btnKey41.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
            this.btnKey41.LedSize = new System.Drawing.Size(14, 14);
            this.btnKey41.Location = new System.Drawing.Point(0, 120);
            this.btnKey41.Name = "btnKey41";
            this.btnKey41.Size = new System.Drawing.Size(100, 36);
            this.btnKey41.TabIndex = 41;
            this.btnKey41.Text = "Shift";
            this.btnKey41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey41.TextMargins = new System.Drawing.Printing.Margins(18, 0, 0, 0);
            this.btnKey41.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey52
            // 
            this.btnKey52.Image = ((System.Drawing.Image)(resources.GetObject("btnKey52.Image")));
            this.btnKey52.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey52.ImageMargins = new System.Drawing.Printing.Margins( 5,  0,  0,  0);
            this.btnKey52.LedAutoOnOff = true;
            this.btnKey52.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.btnKey52.LedOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnKey52.LedOnColor = System.Drawing.Color.Lime;
            this.btnKey52.LedPosition = System.Drawing.ContentAlignment.BottomLeft;
            this.btnKey52.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
            this.btnKey52.LedSize = new System.Drawing.Size(14, 14);
            this.btnKey52.Location = new System.Drawing.Point(482, 120);
            this.btnKey52.Name = "btnKey52";
            this.btnKey52.Size = new System.Drawing.Size(96, 36);
            this.btnKey52.TabIndex = 52;
            this.btnKey52.Text = "Shift";
            this.btnKey52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey52.TextMargins = new System.Drawing.Printing.Margins(18, 0, 0, 0);
            this.btnKey52.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey28
            // 
            this.btnKey28.Image = ((System.Drawing.Image)(resources.GetObject("btnKey28.Image")));
            this.btnKey28.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey28.ImageMargins = new System.Drawing.Printing.Margins( 5,  0,  0,  0);
            this.btnKey28.LedAutoOnOff = true;
            this.btnKey28.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.btnKey28.LedOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnKey28.LedOnColor = System.Drawing.Color.Lime;
            this.btnKey28.LedPosition = System.Drawing.ContentAlignment.BottomLeft;
            this.btnKey28.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
            this.btnKey28.LedSize = new System.Drawing.Size(14, 14);
            this.btnKey28.Location = new System.Drawing.Point(0, 80);
            this.btnKey28.Name = "btnKey28";
            this.btnKey28.Size = new System.Drawing.Size(76, 36);
            this.btnKey28.TabIndex = 28;
            this.btnKey28.Text = "Caps";
            this.btnKey28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey28.TextMargins = new System.Drawing.Printing.Margins(18, 0, 0, 0);
            this.btnKey28.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey56
            // 
            this.btnKey56.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnKey56.LedAutoOnOff = true;
            this.btnKey56.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.btnKey56.LedOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnKey56.LedOnColor = System.Drawing.Color.Lime;
            this.btnKey56.LedPosition = System.Drawing.ContentAlignment.BottomLeft;
            this.btnKey56.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
            this.btnKey56.LedSize = new System.Drawing.Size(14, 14);
            this.btnKey56.Location = new System.Drawing.Point(330, 160);
            this.btnKey56.Name = "btnKey56";
            this.btnKey56.Size = new System.Drawing.Size(74, 36);
            this.btnKey56.TabIndex = 56;
            this.btnKey56.Text = "Alt Char.";
            this.btnKey56.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnKey56.TextMargins = new System.Drawing.Printing.Margins(4, 0, 0, 0);
            this.btnKey56.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // FullUSKeyboard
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
            this.Name = "FullUSKeyboard";
            this.Size = new System.Drawing.Size(578, 196);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Enabled follows AcceptsTab, so a disabled Tab button cannot be clicked and never sends
        /// {tab}.
        /// </summary>
        private void SetTabKeyAvailability() {
            this.btnKey14.Enabled = m_acceptsTab;
        }
        /// <summary>
        /// Control keys send SendKeys codes or toggle modifiers, and every other key types its
        /// current Text. Afterwards, labels and LEDs are brought back in line with the modifier
        /// fields before KeyPressed is raised.
        /// </summary>
        private void btnKey_Click(object sender, EventArgs e) {
            int keyNum=0;
            string sKey = "";
            // Only senders whose direct base type is Button or XButton and that cast to XButton
            // are handled; any other click is ignored without raising KeyPressed.
            if (sender.GetType().BaseType == typeof(Button) || sender.GetType().BaseType == typeof(XButton)) {
                XButton sendBtn=sender as XButton;
                if (sendBtn != null) {
                    // Obtain key number from button Name.
                    string sKeyID = sendBtn.Name.Substring(sendBtn.Name.Length - 2, 2);
                    // A Name that does not end in two digits makes Convert.ToInt32 throw a
                    // FormatException; "btnKey07" yields 7.
                    keyNum = Convert.ToInt32(sKeyID, CultureInfo.CurrentCulture);
                    switch(keyNum) {
                        case 13:
                            sKey = "{backspace}";
                            SendKey(sKey);
                            break;
                        case 14:
                            sKey = "{tab}";
                            SendKey(sKey);
                            break;
                        case 28:
                            // Caps works on the letters' current labels. When Shift is on, turning
                            // Caps off lowercases the shifted letters, so SetShiftKeys then
                            // restores them from Tag.
                            m_Caps = !m_Caps;
                            SetCapsKeys(m_Caps);
                            if (m_Shift)
                                SetShiftKeys(m_Shift);
                            break;
                        case 40:
                            // With AcceptsEnter false no keystroke is sent and sKey stays empty.
                            if (m_acceptsEnter) {
                                sKey = "{enter}";
                                SendKey(sKey);
                            }
                            else
                                OnEnterKeyPressed(EventArgs.Empty);
                            break;
                        case 41:
                        case 52:
                            // Turning Shift on cancels Alt Char, and the alternate labels are
                            // reset before the shifted labels are applied.
                            m_Shift = !m_Shift;
                            m_AltChar = false;
                            SetAltCKeys(m_AltChar);
                            SetShiftKeys(m_Shift);
                            break;
                        case 53:
                            sKey = "{LEFT}";
                            SendKey(sKey);
                            break;
                        case 54:
                            sKey = "{RIGHT}";
                            SendKey(sKey);
                            break;
                        case 55:
                            sKey = " ";
                            SendKey(sKey);
                            break;
                        case 56:
                            // Turning Alt Char on cancels Shift; base labels are restored first so
                            // keys with only two Tag characters do not keep a shifted label.
                            m_AltChar = !m_AltChar;
                            m_Shift = false;
                            SetShiftKeys(m_Shift);
                            SetAltCKeys(m_AltChar);
                            break;
                        case 57:
                            sKey = "{DOWN}";
                            SendKey(sKey);
                            break;
                        case 58:
                            sKey = "{UP}";
                            SendKey(sKey);
                            break;
                        case 59:
                            sKey = "{delete}";
                            SendKey(sKey);
                            break;
                        default:
                            // A character key types exactly what it shows, so the label set by
                            // Shift, Caps or Alt Char decides the character; with Shift on, the
                            // key tagged "aAà" types "A".
                            sKey = sendBtn.Text;
                            if (m_linkedCtrl != null) {
                                // Only a TextBoxBase receives the character, through SelectedText,
                                // which replaces any selection at the caret; any other linked
                                // control is only focused.
                                TextBoxBase theCtrl=m_linkedCtrl as TextBoxBase;
                                if (theCtrl != null) {
                                    theCtrl.SelectedText=sKey;
                                }
                                m_linkedCtrl.Focus();
                            }
                            // Both one-shot modifiers end here, while Caps is left as it is.
                            m_Shift = false;
                            m_AltChar = false;
                            break;
                    }
                    // The default branch clears m_AltChar without calling SetAltCKeys, so the Alt
                    // Char LED is synced here.
                    if (btnKey56.LedValue != m_AltChar)
                        btnKey56.LedValue = m_AltChar;
                    // With no modifier active, every character key returns to Tag[0], which also
                    // undoes the alternate labels after an alternate character is typed.
                    if (!m_Shift && !m_Caps && !m_AltChar)
                        SetShiftKeys(m_Shift);
                    // With Caps alone, labels return to Tag[0] and letters are then uppercased, so
                    // after a shifted character is typed the q key reads "Q" and the 1 key reads
                    // "1" again.
                    if (m_Caps && !m_Shift && !m_AltChar) {
                        SetShiftKeys(false);
                        SetCapsKeys(m_Caps);
                    }
                    // sKey holds the SendKeys code for control keys and the typed text for
                    // character keys. It is empty for modifiers and for an Enter that is not
                    // accepted.
                    OnKeyPressed(new KeySentEventArgs(sKey));
                }
            }
        }

        /// <summary>
        /// Does nothing for an empty string or a null LinkedControl; otherwise it focuses the
        /// target first so that SendKeys, which types into whatever has focus, reaches it.
        /// </summary>
        private void SendKey(string sKey) {
            if (sKey.Length > 0 && m_linkedCtrl != null) {
                m_linkedCtrl.Focus();
                SendKeys.Send(sKey);
                m_linkedCtrl.Focus();
            }
        }

        /// <summary>
        /// The Shift LEDs follow the m_Shift field rather than the argument, so callers set m_Shift
        /// before calling. Only controls whose exact type is XButton are relabelled, so the LED
        /// keys keep their labels.
        /// </summary>
        private void SetShiftKeys(bool Shifted) {
            this.btnKey41.LedValue=m_Shift;
            this.btnKey52.LedValue=m_Shift;
            string sSetValue, sLname;
            foreach (Control c in this.Controls) {
                if (c.GetType() == typeof(XButton)) {
                    int iKeyVal = Convert.ToInt32(c.Name.Substring(c.Name.Length - 2, 2), CultureInfo.CurrentCulture);
                    // Key numbers 0–12, 15–27, 29–39 and 42–51 are the character keys; Backspace,
                    // Tab, Caps, Enter, both Shift keys and the bottom row fall outside these
                    // ranges.
                    if ((iKeyVal >= 00 && iKeyVal <= 12) || (iKeyVal >= 15 && iKeyVal <= 27) || (iKeyVal >= 29 && iKeyVal <= 39) || (iKeyVal >= 42 && iKeyVal <= 51)) {
                        if (c.Tag.ToString().Length >= 2) {
                            // Shifted keys show Tag[1] and the rest show Tag[0]; the tag "1!±"
                            // gives "!" or "1".
                            if (Shifted) {
                                sLname = c.Tag.ToString().Substring(1, 1);
                                c.Text = sLname;
                            }
                            else {
                                sSetValue = c.Tag.ToString().Substring(0, 1);
                                c.Text = sSetValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same scan as SetShiftKeys but reads the third Tag character. Keys with only two
        /// Tag characters, such as "[{", keep whatever label they already have.
        /// </summary>
        private void SetAltCKeys(bool AltChar) {
            this.btnKey56.LedValue = AltChar;
            string sSetValue, sLname;
            foreach (Control c in this.Controls) {
                if (c.GetType() == typeof(XButton)) {
                    int iKeyVal = Convert.ToInt32(c.Name.Substring(c.Name.Length - 2, 2), CultureInfo.CurrentCulture);
                    if ((iKeyVal >= 00 && iKeyVal <= 12) || (iKeyVal >= 15 && iKeyVal <= 27) || (iKeyVal >= 29 && iKeyVal <= 39) || (iKeyVal >= 42 && iKeyVal <= 51)) {
                        if (c.Tag.ToString().Length >= 3) {
                            if (AltChar) {
                                sLname = c.Tag.ToString().Substring(2, 1);
                                c.Text = sLname;
                            }
                            else {
                                sSetValue = c.Tag.ToString().Substring(0, 1);
                                c.Text = sSetValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes the case of the current labels of letter keys only (15–24, 29–37, 42–48), so
        /// digits and punctuation are unaffected; "q" becomes "Q" and back.
        /// </summary>
        private void SetCapsKeys(bool Caps) {
            this.btnKey28.LedValue = Caps;
            foreach (Control c in this.Controls) {
                if (c.GetType() == typeof(XButton)) {
                    int iKeyVal = Convert.ToInt32(c.Name.Substring(c.Name.Length - 2, 2), CultureInfo.CurrentCulture);
                    if ((iKeyVal >= 15 && iKeyVal <= 24) || (iKeyVal >= 29 && iKeyVal <= 37) || (iKeyVal >= 42 && iKeyVal <= 48)) {
                        if (c.Tag.ToString().Length >= 2) {
                            if(Caps)
                                c.Text = c.Text.ToUpper(CultureInfo.CurrentCulture);
                            else
                                c.Text = c.Text.ToLower(CultureInfo.CurrentCulture);
                        }
                    }
                }
            }
        }
    }
}
