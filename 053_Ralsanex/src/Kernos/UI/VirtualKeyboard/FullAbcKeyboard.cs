/*
 * Turns clicks on its grid of child buttons into text for one linked control, keeping a label
 * state made of Caps, Shift and Alt Char. Every button is wired to btnKey_Click, which reads a
 * two-digit key id from the end of the button's name. Editing keys go out through SendKeys.
 * Character keys insert the button's current caption into a TextBoxBase. Modifier keys flip the
 * three flags and relabel the character keys from their Tag strings through SetShiftKeys,
 * SetAltCKeys and SetCapsKeys. Most clicks end by raising KeyPressed with the string that was
 * produced, which is empty for modifier keys.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Globalization;

using Ralsanex.Kernos.UI.Controls.Win;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	/// <summary>
	/// On-screen alphabetic keyboard that sends its keystrokes to a linked control.
	/// </summary>
	public class FullAbcKeyboard : System.Windows.Forms.UserControl
	{
        #region event handling var. declaration

        /// <summary>
        /// KeyPressed fires after a key click with the string sent or inserted, and with an empty
        /// string for Caps, Shift, Alt Char and an Enter that was not sent. EnterKeyPressed fires
        /// only for Enter while AcceptsEnter is false.
        /// </summary>
        public event KeyPressedEventHandler KeyPressed;
        public event EnterKeyEventHandler EnterKeyPressed;

        #endregion

		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Shift and Alt Char exclude each other, because toggling one clears the other, and a
        /// character key clears both. Caps stays on until Caps is pressed again.
        /// </summary>
        private bool m_Caps = false;
        private bool m_Shift = false;
        private bool m_AltChar = false;

        /// <summary>
        /// The target of every keystroke. While it is null, clicks change only labels and raise
        /// KeyPressed, and nothing is typed anywhere.
        /// </summary>
        private System.Windows.Forms.Control m_linkedCtrl = null;
        private bool m_acceptsTab = false;
        private bool m_acceptsEnter = false;

        #region Controls

        /// <summary>
        /// The last two characters of each button name are its key id, and btnKey_Click and the
        /// Set*Keys loops parse them. Any XButton child whose name does not end in two digits makes
        /// Convert.ToInt32 throw a FormatException.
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

        #endregion

        #region .ctor

        public FullAbcKeyboard()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // m_acceptsTab starts false, so the Tab key is disabled from construction until
            // AcceptsTab is set to true.
            SetTabKeyAvailability();
        }

        #endregion

        #region Public events and props.

        /// <summary>
        /// Raises the KeyPressed event
        /// </summary>
        protected virtual void OnKeyPressed(KeySentEventArgs e)
        {
            if (KeyPressed != null)
                KeyPressed(this, e);
        }
        /// <summary>
        /// Raises the EnterKeyPressed event
        /// </summary>
        protected virtual void OnEnterKeyPressed(EventArgs e)
        {
            if (EnterKeyPressed != null)
                EnterKeyPressed(this, e);
        }

        [
            Description("Gets or sets the control to which the keystrokes are sent."),
            DefaultValue(null)
        ]
        public System.Windows.Forms.Control LinkedControl
        {
            get
            {
                return m_linkedCtrl;
            }
            set
            {
                // Only the reference is stored. No events are hooked on the control, so it can be
                // swapped at any time.
                if (m_linkedCtrl != value)
                {
                    m_linkedCtrl = value;
                }
            }
        }
        [
            DefaultValue(false),
            Description("Gets or sets the availability of the Tab key.")
        ]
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
                    // The Tab button's Enabled state has to follow the flag, so it is refreshed
                    // whenever the value actually changes.
                    SetTabKeyAvailability();
                }
            }
        }
        [
            Description("Gets or sets the availability of the Enter key. When not available, the Enter key raises the EnterKey event, but does not send the Enter key message."),
            DefaultValue(false)
        ]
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

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                    components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager rm = 
				new System.Resources.ResourceManager(typeof(FullAbcKeyboard)) ;

			this.btnKey41 = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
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
			this.btnKey52 = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
			this.btnKey28 = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
			this.btnKey56 = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
			this.SuspendLayout();
			// 
			// btnKey41
			// 
			this.btnKey41.Image = ((System.Drawing.Image)(rm.GetObject("btnKey41.Image")));
			this.btnKey41.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey41.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
			this.btnKey41.LedAutoOnOff = true;
			this.btnKey41.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
			this.btnKey41.LedOffColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.btnKey41.LedOnColor = System.Drawing.Color.Lime;
			this.btnKey41.LedPosition = System.Drawing.ContentAlignment.BottomLeft;
			this.btnKey41.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
			this.btnKey41.LedSize = new System.Drawing.Size(14, 14);
			this.btnKey41.Location = new System.Drawing.Point(0, 120);
			this.btnKey41.Name = "btnKey41";
			this.btnKey41.Size = new System.Drawing.Size(74, 36);
			this.btnKey41.TabIndex = 101;
			this.btnKey41.Text = "Shift";
			this.btnKey41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey41.TextMargins = new System.Drawing.Printing.Margins(18, 0, 0, 0);
			this.btnKey41.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey00
			// 
			this.btnKey00.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey00.Location = new System.Drawing.Point(0, 0);
			this.btnKey00.Name = "btnKey00";
			this.btnKey00.Size = new System.Drawing.Size(36, 36);
			this.btnKey00.TabIndex = 60;
			this.btnKey00.Tag = "0)¼";
			this.btnKey00.Text = "0";
			this.btnKey00.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey00.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey01
			// 
			this.btnKey01.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey01.Location = new System.Drawing.Point(38, 0);
			this.btnKey01.Name = "btnKey01";
			this.btnKey01.Size = new System.Drawing.Size(36, 36);
			this.btnKey01.TabIndex = 61;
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
			this.btnKey02.TabIndex = 62;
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
			this.btnKey03.TabIndex = 63;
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
			this.btnKey04.TabIndex = 64;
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
			this.btnKey05.TabIndex = 65;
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
			this.btnKey06.TabIndex = 66;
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
			this.btnKey07.TabIndex = 67;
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
			this.btnKey08.TabIndex = 68;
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
			this.btnKey09.TabIndex = 69;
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
			this.btnKey10.TabIndex = 70;
			this.btnKey10.Tag = "`~¬";
			this.btnKey10.Text = "`";
			this.btnKey10.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey10.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey11
			// 
			this.btnKey11.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey11.Location = new System.Drawing.Point(418, 0);
			this.btnKey11.Name = "btnKey11";
			this.btnKey11.Size = new System.Drawing.Size(36, 36);
			this.btnKey11.TabIndex = 71;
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
			this.btnKey12.TabIndex = 72;
			this.btnKey12.Tag = "=+¾";
			this.btnKey12.Text = "=";
			this.btnKey12.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey12.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey13
			// 
			this.btnKey13.Image = ((System.Drawing.Image)(rm.GetObject("btnKey13.Image")));
			this.btnKey13.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey13.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
			this.btnKey13.Location = new System.Drawing.Point(494, 0);
			this.btnKey13.Name = "btnKey13";
			this.btnKey13.Size = new System.Drawing.Size(84, 36);
			this.btnKey13.TabIndex = 73;
			this.btnKey13.Text = "Backspace";
			this.btnKey13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey13.TextMargins = new System.Drawing.Printing.Margins(20, 0, 0, 0);
			this.btnKey13.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey14
			// 
			this.btnKey14.Image = ((System.Drawing.Image)(rm.GetObject("btnKey14.Image")));
			this.btnKey14.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnKey14.ImageMargins = new System.Drawing.Printing.Margins(0, 5, 0, 0);
			this.btnKey14.Location = new System.Drawing.Point(0, 40);
			this.btnKey14.Name = "btnKey14";
			this.btnKey14.Size = new System.Drawing.Size(74, 36);
			this.btnKey14.TabIndex = 74;
			this.btnKey14.Text = "Tab";
			this.btnKey14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey14.TextMargins = new System.Drawing.Printing.Margins(4, 0, 0, 0);
			this.btnKey14.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey18
			// 
			this.btnKey18.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey18.Location = new System.Drawing.Point(190, 40);
			this.btnKey18.Name = "btnKey18";
			this.btnKey18.Size = new System.Drawing.Size(36, 36);
			this.btnKey18.TabIndex = 78;
			this.btnKey18.Tag = "dDä";
			this.btnKey18.Text = "d";
			this.btnKey18.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey18.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey16
			// 
			this.btnKey16.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey16.Location = new System.Drawing.Point(114, 40);
			this.btnKey16.Name = "btnKey16";
			this.btnKey16.Size = new System.Drawing.Size(36, 36);
			this.btnKey16.TabIndex = 76;
			this.btnKey16.Tag = "bBà";
			this.btnKey16.Text = "b";
			this.btnKey16.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey16.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey22
			// 
			this.btnKey22.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey22.Location = new System.Drawing.Point(342, 40);
			this.btnKey22.Name = "btnKey22";
			this.btnKey22.Size = new System.Drawing.Size(36, 36);
			this.btnKey22.TabIndex = 82;
			this.btnKey22.Tag = "hHë";
			this.btnKey22.Text = "h";
			this.btnKey22.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey22.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey21
			// 
			this.btnKey21.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey21.Location = new System.Drawing.Point(304, 40);
			this.btnKey21.Name = "btnKey21";
			this.btnKey21.Size = new System.Drawing.Size(36, 36);
			this.btnKey21.TabIndex = 81;
			this.btnKey21.Tag = "gGê";
			this.btnKey21.Text = "g";
			this.btnKey21.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey21.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey15
			// 
			this.btnKey15.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey15.Location = new System.Drawing.Point(76, 40);
			this.btnKey15.Name = "btnKey15";
			this.btnKey15.Size = new System.Drawing.Size(36, 36);
			this.btnKey15.TabIndex = 75;
			this.btnKey15.Tag = "aAá";
			this.btnKey15.Text = "a";
			this.btnKey15.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey15.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey24
			// 
			this.btnKey24.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey24.Location = new System.Drawing.Point(418, 40);
			this.btnKey24.Name = "btnKey24";
			this.btnKey24.Size = new System.Drawing.Size(36, 36);
			this.btnKey24.TabIndex = 84;
			this.btnKey24.Tag = "[{";
			this.btnKey24.Text = "[";
			this.btnKey24.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey24.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey23
			// 
			this.btnKey23.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey23.Location = new System.Drawing.Point(380, 40);
			this.btnKey23.Name = "btnKey23";
			this.btnKey23.Size = new System.Drawing.Size(36, 36);
			this.btnKey23.TabIndex = 83;
			this.btnKey23.Tag = "iIç";
			this.btnKey23.Text = "i";
			this.btnKey23.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey23.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey19
			// 
			this.btnKey19.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey19.Location = new System.Drawing.Point(228, 40);
			this.btnKey19.Name = "btnKey19";
			this.btnKey19.Size = new System.Drawing.Size(36, 36);
			this.btnKey19.TabIndex = 79;
			this.btnKey19.Tag = "eEé";
			this.btnKey19.Text = "e";
			this.btnKey19.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey19.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey17
			// 
			this.btnKey17.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey17.Location = new System.Drawing.Point(152, 40);
			this.btnKey17.Name = "btnKey17";
			this.btnKey17.Size = new System.Drawing.Size(36, 36);
			this.btnKey17.TabIndex = 77;
			this.btnKey17.Tag = "cCâ";
			this.btnKey17.Text = "c";
			this.btnKey17.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey17.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey20
			// 
			this.btnKey20.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey20.Location = new System.Drawing.Point(266, 40);
			this.btnKey20.Name = "btnKey20";
			this.btnKey20.Size = new System.Drawing.Size(36, 36);
			this.btnKey20.TabIndex = 80;
			this.btnKey20.Tag = "fFè";
			this.btnKey20.Text = "f";
			this.btnKey20.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey20.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey25
			// 
			this.btnKey25.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey25.Location = new System.Drawing.Point(456, 40);
			this.btnKey25.Name = "btnKey25";
			this.btnKey25.Size = new System.Drawing.Size(36, 36);
			this.btnKey25.TabIndex = 85;
			this.btnKey25.Tag = "]}";
			this.btnKey25.Text = "]";
			this.btnKey25.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey25.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey26
			// 
			this.btnKey26.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey26.Location = new System.Drawing.Point(494, 40);
			this.btnKey26.Name = "btnKey26";
			this.btnKey26.Size = new System.Drawing.Size(36, 36);
			this.btnKey26.TabIndex = 86;
			this.btnKey26.Tag = "/?";
			this.btnKey26.Text = "/";
			this.btnKey26.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey26.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey27
			// 
			this.btnKey27.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey27.Location = new System.Drawing.Point(534, 40);
			this.btnKey27.Name = "btnKey27";
			this.btnKey27.Size = new System.Drawing.Size(44, 36);
			this.btnKey27.TabIndex = 87;
			this.btnKey27.Tag = "\\¦";
			this.btnKey27.Text = "\\";
			this.btnKey27.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey27.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey36
			// 
			this.btnKey36.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey36.Location = new System.Drawing.Point(342, 80);
			this.btnKey36.Name = "btnKey36";
			this.btnKey36.Size = new System.Drawing.Size(36, 36);
			this.btnKey36.TabIndex = 96;
			this.btnKey36.Tag = "qQö";
			this.btnKey36.Text = "q";
			this.btnKey36.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey36.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey35
			// 
			this.btnKey35.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey35.Location = new System.Drawing.Point(304, 80);
			this.btnKey35.Name = "btnKey35";
			this.btnKey35.Size = new System.Drawing.Size(36, 36);
			this.btnKey35.TabIndex = 95;
			this.btnKey35.Tag = "pPô";
			this.btnKey35.Text = "p";
			this.btnKey35.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey35.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey39
			// 
			this.btnKey39.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey39.Location = new System.Drawing.Point(456, 80);
			this.btnKey39.Name = "btnKey39";
			this.btnKey39.Size = new System.Drawing.Size(36, 36);
			this.btnKey39.TabIndex = 99;
			this.btnKey39.Tag = "'\"";
			this.btnKey39.Text = "'";
			this.btnKey39.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey39.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey32
			// 
			this.btnKey32.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey32.Location = new System.Drawing.Point(190, 80);
			this.btnKey32.Name = "btnKey32";
			this.btnKey32.Size = new System.Drawing.Size(36, 36);
			this.btnKey32.TabIndex = 92;
			this.btnKey32.Tag = "mMï";
			this.btnKey32.Text = "m";
			this.btnKey32.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey32.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey30
			// 
			this.btnKey30.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey30.Location = new System.Drawing.Point(114, 80);
			this.btnKey30.Name = "btnKey30";
			this.btnKey30.Size = new System.Drawing.Size(36, 36);
			this.btnKey30.TabIndex = 90;
			this.btnKey30.Tag = "kKì";
			this.btnKey30.Text = "k";
			this.btnKey30.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey30.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey34
			// 
			this.btnKey34.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey34.Location = new System.Drawing.Point(266, 80);
			this.btnKey34.Name = "btnKey34";
			this.btnKey34.Size = new System.Drawing.Size(36, 36);
			this.btnKey34.TabIndex = 94;
			this.btnKey34.Tag = "oOò";
			this.btnKey34.Text = "o";
			this.btnKey34.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey34.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey31
			// 
			this.btnKey31.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey31.Location = new System.Drawing.Point(152, 80);
			this.btnKey31.Name = "btnKey31";
			this.btnKey31.Size = new System.Drawing.Size(36, 36);
			this.btnKey31.TabIndex = 91;
			this.btnKey31.Tag = "lLî";
			this.btnKey31.Text = "l";
			this.btnKey31.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey31.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey29
			// 
			this.btnKey29.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey29.Location = new System.Drawing.Point(76, 80);
			this.btnKey29.Name = "btnKey29";
			this.btnKey29.Size = new System.Drawing.Size(36, 36);
			this.btnKey29.TabIndex = 89;
			this.btnKey29.Tag = "jJí";
			this.btnKey29.Text = "j";
			this.btnKey29.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey29.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey37
			// 
			this.btnKey37.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey37.Location = new System.Drawing.Point(380, 80);
			this.btnKey37.Name = "btnKey37";
			this.btnKey37.Size = new System.Drawing.Size(36, 36);
			this.btnKey37.TabIndex = 97;
			this.btnKey37.Tag = "rRñ";
			this.btnKey37.Text = "r";
			this.btnKey37.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey37.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey33
			// 
			this.btnKey33.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey33.Location = new System.Drawing.Point(228, 80);
			this.btnKey33.Name = "btnKey33";
			this.btnKey33.Size = new System.Drawing.Size(36, 36);
			this.btnKey33.TabIndex = 93;
			this.btnKey33.Tag = "nNó";
			this.btnKey33.Text = "n";
			this.btnKey33.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey33.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey38
			// 
			this.btnKey38.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey38.Location = new System.Drawing.Point(418, 80);
			this.btnKey38.Name = "btnKey38";
			this.btnKey38.Size = new System.Drawing.Size(36, 36);
			this.btnKey38.TabIndex = 98;
			this.btnKey38.Tag = ";:";
			this.btnKey38.Text = ";";
			this.btnKey38.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey38.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey40
			// 
			this.btnKey40.Image = ((System.Drawing.Image)(rm.GetObject("btnKey40.Image")));
			this.btnKey40.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey40.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
			this.btnKey40.Location = new System.Drawing.Point(494, 80);
			this.btnKey40.Name = "btnKey40";
			this.btnKey40.Size = new System.Drawing.Size(84, 36);
			this.btnKey40.TabIndex = 100;
			this.btnKey40.Tag = "";
			this.btnKey40.Text = "Enter";
			this.btnKey40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey40.TextMargins = new System.Drawing.Printing.Margins(20, 0, 0, 0);
			this.btnKey40.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey44
			// 
			this.btnKey44.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey44.Location = new System.Drawing.Point(152, 120);
			this.btnKey44.Name = "btnKey44";
			this.btnKey44.Size = new System.Drawing.Size(36, 36);
			this.btnKey44.TabIndex = 104;
			this.btnKey44.Tag = "uUû";
			this.btnKey44.Text = "u";
			this.btnKey44.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey44.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey42
			// 
			this.btnKey42.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey42.Location = new System.Drawing.Point(76, 120);
			this.btnKey42.Name = "btnKey42";
			this.btnKey42.Size = new System.Drawing.Size(36, 36);
			this.btnKey42.TabIndex = 102;
			this.btnKey42.Tag = "sSú";
			this.btnKey42.Text = "s";
			this.btnKey42.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey42.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey50
			// 
			this.btnKey50.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey50.Location = new System.Drawing.Point(380, 120);
			this.btnKey50.Name = "btnKey50";
			this.btnKey50.Size = new System.Drawing.Size(36, 36);
			this.btnKey50.TabIndex = 110;
			this.btnKey50.Tag = ",<";
			this.btnKey50.Text = ",";
			this.btnKey50.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey50.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey46
			// 
			this.btnKey46.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey46.Location = new System.Drawing.Point(228, 120);
			this.btnKey46.Name = "btnKey46";
			this.btnKey46.Size = new System.Drawing.Size(36, 36);
			this.btnKey46.TabIndex = 106;
			this.btnKey46.Tag = "wWý";
			this.btnKey46.Text = "w";
			this.btnKey46.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey46.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey51
			// 
			this.btnKey51.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey51.Location = new System.Drawing.Point(418, 120);
			this.btnKey51.Name = "btnKey51";
			this.btnKey51.Size = new System.Drawing.Size(36, 36);
			this.btnKey51.TabIndex = 111;
			this.btnKey51.Tag = ".>";
			this.btnKey51.Text = ".";
			this.btnKey51.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey51.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey49
			// 
			this.btnKey49.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey49.Location = new System.Drawing.Point(342, 120);
			this.btnKey49.Name = "btnKey49";
			this.btnKey49.Size = new System.Drawing.Size(36, 36);
			this.btnKey49.TabIndex = 109;
			this.btnKey49.Tag = "zZ";
			this.btnKey49.Text = "z";
			this.btnKey49.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey49.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey45
			// 
			this.btnKey45.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey45.Location = new System.Drawing.Point(190, 120);
			this.btnKey45.Name = "btnKey45";
			this.btnKey45.Size = new System.Drawing.Size(36, 36);
			this.btnKey45.TabIndex = 105;
			this.btnKey45.Tag = "vVü";
			this.btnKey45.Text = "v";
			this.btnKey45.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey45.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey43
			// 
			this.btnKey43.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey43.Location = new System.Drawing.Point(114, 120);
			this.btnKey43.Name = "btnKey43";
			this.btnKey43.Size = new System.Drawing.Size(36, 36);
			this.btnKey43.TabIndex = 103;
			this.btnKey43.Tag = "tTù";
			this.btnKey43.Text = "t";
			this.btnKey43.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey43.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey47
			// 
			this.btnKey47.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey47.Location = new System.Drawing.Point(266, 120);
			this.btnKey47.Name = "btnKey47";
			this.btnKey47.Size = new System.Drawing.Size(36, 36);
			this.btnKey47.TabIndex = 107;
			this.btnKey47.Tag = "xXÿ";
			this.btnKey47.Text = "x";
			this.btnKey47.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey47.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey48
			// 
			this.btnKey48.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey48.Location = new System.Drawing.Point(304, 120);
			this.btnKey48.Name = "btnKey48";
			this.btnKey48.Size = new System.Drawing.Size(36, 36);
			this.btnKey48.TabIndex = 108;
			this.btnKey48.Tag = "yY€";
			this.btnKey48.Text = "y";
			this.btnKey48.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey48.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey55
			// 
			this.btnKey55.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey55.Location = new System.Drawing.Point(114, 160);
			this.btnKey55.Name = "btnKey55";
			this.btnKey55.Size = new System.Drawing.Size(226, 36);
			this.btnKey55.TabIndex = 115;
			this.btnKey55.Tag = "";
			this.btnKey55.Text = "(Space)";
			this.btnKey55.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey55.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey53
			// 
			this.btnKey53.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnKey53.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey53.Location = new System.Drawing.Point(0, 160);
			this.btnKey53.Name = "btnKey53";
			this.btnKey53.Size = new System.Drawing.Size(36, 36);
			this.btnKey53.TabIndex = 113;
			this.btnKey53.Tag = "";
			this.btnKey53.Text = "ç";
			this.btnKey53.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey53.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey57
			// 
			this.btnKey57.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnKey57.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey57.Location = new System.Drawing.Point(418, 160);
			this.btnKey57.Name = "btnKey57";
			this.btnKey57.Size = new System.Drawing.Size(36, 36);
			this.btnKey57.TabIndex = 117;
			this.btnKey57.Tag = "";
			this.btnKey57.Text = "ê";
			this.btnKey57.TextMargins = new System.Drawing.Printing.Margins(0, 0, 4, 0);
			this.btnKey57.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey54
			// 
			this.btnKey54.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnKey54.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey54.Location = new System.Drawing.Point(38, 160);
			this.btnKey54.Name = "btnKey54";
			this.btnKey54.Size = new System.Drawing.Size(36, 36);
			this.btnKey54.TabIndex = 114;
			this.btnKey54.Tag = "";
			this.btnKey54.Text = "è";
			this.btnKey54.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey54.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey58
			// 
			this.btnKey58.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnKey58.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey58.Location = new System.Drawing.Point(456, 160);
			this.btnKey58.Name = "btnKey58";
			this.btnKey58.Size = new System.Drawing.Size(36, 36);
			this.btnKey58.TabIndex = 118;
			this.btnKey58.Tag = "";
			this.btnKey58.Text = "é";
			this.btnKey58.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey58.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey59
			// 
			this.btnKey59.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey59.Location = new System.Drawing.Point(518, 160);
			this.btnKey59.Name = "btnKey59";
			this.btnKey59.Size = new System.Drawing.Size(60, 36);
			this.btnKey59.TabIndex = 119;
			this.btnKey59.Text = "Delete";
			this.btnKey59.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey59.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey52
			// 
			this.btnKey52.Image = ((System.Drawing.Image)(rm.GetObject("btnKey52.Image")));
			this.btnKey52.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey52.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
			this.btnKey52.LedAutoOnOff = true;
			this.btnKey52.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
			this.btnKey52.LedOffColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.btnKey52.LedOnColor = System.Drawing.Color.Lime;
			this.btnKey52.LedPosition = System.Drawing.ContentAlignment.BottomLeft;
			this.btnKey52.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
			this.btnKey52.LedSize = new System.Drawing.Size(14, 14);
			this.btnKey52.Location = new System.Drawing.Point(456, 120);
			this.btnKey52.Name = "btnKey52";
			this.btnKey52.Size = new System.Drawing.Size(122, 36);
			this.btnKey52.TabIndex = 112;
			this.btnKey52.Text = "Shift";
			this.btnKey52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey52.TextMargins = new System.Drawing.Printing.Margins(18, 0, 0, 0);
			this.btnKey52.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// btnKey28
			// 
			this.btnKey28.Image = ((System.Drawing.Image)(rm.GetObject("btnKey28.Image")));
			this.btnKey28.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey28.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
			this.btnKey28.LedAutoOnOff = true;
			this.btnKey28.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
			this.btnKey28.LedOffColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.btnKey28.LedOnColor = System.Drawing.Color.Lime;
			this.btnKey28.LedPosition = System.Drawing.ContentAlignment.BottomLeft;
			this.btnKey28.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
			this.btnKey28.LedSize = new System.Drawing.Size(14, 14);
			this.btnKey28.Location = new System.Drawing.Point(0, 80);
			this.btnKey28.Name = "btnKey28";
			this.btnKey28.Size = new System.Drawing.Size(74, 36);
			this.btnKey28.TabIndex = 88;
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
			this.btnKey56.LedOffColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.btnKey56.LedOnColor = System.Drawing.Color.Lime;
			this.btnKey56.LedPosition = System.Drawing.ContentAlignment.BottomLeft;
			this.btnKey56.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
			this.btnKey56.LedSize = new System.Drawing.Size(14, 14);
			this.btnKey56.Location = new System.Drawing.Point(342, 160);
			this.btnKey56.Name = "btnKey56";
			this.btnKey56.Size = new System.Drawing.Size(74, 36);
			this.btnKey56.TabIndex = 116;
			this.btnKey56.Text = "Alt Char.";
			this.btnKey56.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKey56.TextMargins = new System.Drawing.Printing.Margins(4, 0, 0, 0);
			this.btnKey56.Click += new System.EventHandler(this.btnKey_Click);
			// 
			// FullAbcKeyboard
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
			this.Name = "FullAbcKeyboard";
			this.Size = new System.Drawing.Size(578, 196);
			this.ResumeLayout(false);

		}
		#endregion

        //--------------
        //P R I V A T E
        //--------------
        #region Private methods

        private void SetTabKeyAvailability()
        {
            btnKey14.Enabled = m_acceptsTab;
        }

        #endregion

        //------------
        //E V E N T S
        //------------
        #region Events

        private void btnKey_Click(object sender, EventArgs e)
        {
            int iKeyId = 0;
            string sKey = "";
            // This is a custom button
            if ((sender.GetType().BaseType == typeof(System.Windows.Forms.Button)) ||
                (sender.GetType().BaseType == typeof(XButton)))
            {
                // A sender whose direct base type is Button but which is not an XButton gives null
                // here and is ignored.
                XButton aBtn = sender as XButton;
                if (aBtn != null)
                {
                    // Get the "Child" Id: the control can contain Names like:
                    // "btnMoney62": we need, in this example, the 62 value.
                    string sBtnChildId = aBtn.Name.Substring(aBtn.Name.Length - 2, 2);
                    // For example, "btnKey05" yields "05", which parses to key id 5.
                    iKeyId = Convert.ToInt32(sBtnChildId, CultureInfo.CurrentCulture);
                    // Check the ID to see what the user wants to do on keyboard
                    switch (iKeyId)
                    {
                        case 13:        //Backspace
                            sKey = "{backspace}";
                            SendKey(sKey);
                            break;
                        case 14:        //Tab
                            sKey = "{tab}";
                            SendKey(sKey);
                            break;
                        case 28:        //Caps Lock
                            m_Caps = !m_Caps;
                            SetCapsKeys(m_Caps);
                            break;
                        case 40:        //Enter
                            // With AcceptsEnter false, no keystroke reaches the linked control.
                            // Only EnterKeyPressed is raised, and KeyPressed later carries an
                            // empty string.
                            if (m_acceptsEnter)
                            {
                                sKey = "{enter}";
                                SendKey(sKey);
                            }
                            else
                            {
                                OnEnterKeyPressed(EventArgs.Empty);
                            }
                            break;
                        // Alt Char is reset first, which writes Tag[0] onto the labels, and then
                        // the Shift labels are applied. In the reverse order the Alt reset would
                        // overwrite the shifted captions.
                        case 41:        //Shift
                        case 52:        //Shift
                            //Change Shift Status and Shift Keys
                            m_Shift = !m_Shift;
                            m_AltChar = false;
                            SetAltCKeys(m_AltChar);
                            SetShiftKeys(m_Shift);
                            break;
                        case 53:        // Arrow Left
                            sKey = "{LEFT}";
                            SendKey(sKey);
                            break;
                        case 54:        // Arrow Right
                            sKey = "{RIGHT}";
                            SendKey(sKey);
                            break;
                        case 55:        // Spacebar
                            sKey = " ";
                            SendKey(sKey);
                            break;
                        // This mirrors the Shift case. The Shift labels are cleared first so that
                        // the Alt captions written afterwards stay visible.
                        case 56:        // Alt Char.
                            m_AltChar = !m_AltChar;
                            m_Shift = false;
                            SetShiftKeys(m_Shift);
                            SetAltCKeys(m_AltChar);
                            break;
                        case 57:        // Arrow Down
                            sKey = "{DOWN}";
                            SendKey(sKey);
                            break;
                        case 58:        // Arrow Up
                            sKey = "{UP}";
                            SendKey(sKey);
                            break;
                        case 59:        //Delete
                            sKey = "{delete}";
                            SendKey(sKey);
                            break;
                        // Ids 0–12, 15–27, 29–39 and 42–51 land here, which are the keys whose
                        // caption comes from their Tag.
                        default:
                            //For every other key take the character currently
                            //shown on the key
                            sKey = aBtn.Text;

                            //Then send key to the target control
                            if (m_linkedCtrl != null)
                            {
                                // Characters are inserted only into TextBoxBase controls. Other
                                // linked controls just receive focus, and the character is not
                                // delivered.
                                System.Windows.Forms.TextBoxBase tb = m_linkedCtrl as System.Windows.Forms.TextBoxBase;

                                if (tb != null)
                                {
                                    // Assigning SelectedText replaces the current selection, or
                                    // inserts at the caret when nothing is selected. Unlike
                                    // SendKeys, it gives no special meaning to characters such as
                                    // + ^ % ~ or braces.
                                    tb.SelectedText = sKey;
                                }

                                m_linkedCtrl.Focus();
                            }

                            // Shift and Alt Char are one-shot modifiers, so both end once a
                            // character has been typed.
                            m_Shift = false;
                            m_AltChar = false;


                            break;
                    }
                    // A character key clears m_AltChar without calling SetAltCKeys, so its LED is
                    // brought in line here.
                    if (btnKey56.LedValue != m_AltChar)
                    {
                        btnKey56.LedValue = m_AltChar;
                    }

                    // With no modifier active, every tagged key goes back to Tag[0]. This also
                    // undoes Alt captions, because every key that has an Alt character also has a
                    // Tag at least two characters long.
                    if ((!m_Shift) && (!m_Caps) && (!m_AltChar))
                    {
                        SetShiftKeys(m_Shift);
                    }
                    // Caps only: labels reset to Tag[0] and are then uppercased. For example, Caps
                    // on plus Shift shows "A" from "aAá". After typing it, Shift clears and this
                    // branch turns "a" back into "A", so Caps with Shift still gives uppercase.
                    if ((m_Caps) && (!m_Shift) && (!m_AltChar))
                    {
                        SetShiftKeys(false);
                        SetCapsKeys(m_Caps);
                    }

                    // This is raised after the labels are settled, even when the linked control is
                    // null or the key was a modifier.
                    OnKeyPressed(new KeySentEventArgs(sKey));
                }
            }
        }

        #endregion

        //-----------
        //F U N C T
        //-----------
        #region Private functions

        private void SendKey(string sKey)
        {
            // The empty string is skipped, although every caller in the switch passes a non-empty
            // key.
            if (sKey.Length > 0)
            {
                if (m_linkedCtrl != null)
                {
                    // SendKeys sends to whatever has focus, so the linked control is focused
                    // before sending. Otherwise the keystroke would go to the clicked keyboard
                    // button.
                    m_linkedCtrl.Focus();
                    System.Windows.Forms.SendKeys.Send(sKey);
                }
            }
        }

        /// <summary>
        /// Each character key's Tag holds its plain character at index 0, its Shift character at 1
        /// and its Alt character at 2. For example, "4$¢" shows "4", "$" or "¢". The LEDs copy the
        /// m_Shift field, while the captions follow the Shifted parameter.
        /// </summary>
        private void SetShiftKeys(bool Shifted)
        {
            // Fix the shift status select the correct value depending
            // on the key tag
            btnKey41.LedValue = m_Shift;
            btnKey52.LedValue = m_Shift;

            int iKeyId = 0;
            foreach (Control objCtrl in Controls)
            {
                if (objCtrl.GetType() == typeof(XButton))
                {
                    // The exact-type test skips the XLedButton keys, such as Shift, Caps and Alt
                    // Char. Buttons with no Tag, such as Backspace, Tab and Delete, must stay
                    // outside the id ranges below, because Tag.ToString() would fail on them.
                    iKeyId = Convert.ToInt32(objCtrl.Name.Substring(objCtrl.Name.Length - 2, 2), CultureInfo.CurrentCulture);
                    //alpha keys
                    if ((iKeyId >= 0 && iKeyId <= 12) ||
                       (iKeyId >= 15 && iKeyId <= 27) ||
                       (iKeyId >= 29 && iKeyId <= 39) ||
                       (iKeyId >= 42 && iKeyId <= 51))
                    {
                        // Keys whose Tag is shorter than two characters keep their caption
                        // whatever Shifted is.
                        if (objCtrl.Tag.ToString().Length >= 2)
                        {
                            if (Shifted)
                            {
                                string sShift = objCtrl.Tag.ToString().Substring(1, 1);
                                objCtrl.Text = sShift;
                            }
                            else
                            {
                                string sShift = objCtrl.Tag.ToString().Substring(0, 1);
                                objCtrl.Text = sShift;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This has the same key ranges and Tag layout as SetShiftKeys, but it swaps in index 2
        /// when AltChar is true and index 0 when it is false.
        /// </summary>
        private void SetAltCKeys(bool AltChar)
        {
            btnKey56.LedValue = AltChar;

            int iKeyId = 0;
            foreach (Control objCtrl in Controls)
            {
                if (objCtrl.GetType() == typeof(XButton))
                {
                    iKeyId = Convert.ToInt32(objCtrl.Name.Substring(objCtrl.Name.Length - 2, 2), CultureInfo.CurrentCulture);
                    //alpha keys
                    if ((iKeyId >= 0 && iKeyId <= 12) ||
                       (iKeyId >= 15 && iKeyId <= 27) ||
                       (iKeyId >= 29 && iKeyId <= 39) ||
                       (iKeyId >= 42 && iKeyId <= 51))
                    {
                        // Two-character tags such as "zZ", "[{" or ",<" have no Alt character, so
                        // those keys keep their current caption both when Alt Char turns on and
                        // when it turns off.
                        if (objCtrl.Tag.ToString().Length >= 3)
                        {
                            if (AltChar)
                            {
                                string sShift = objCtrl.Tag.ToString().Substring(2, 1);
                                objCtrl.Text = sShift;
                            }
                            else
                            {
                                string sShift = objCtrl.Tag.ToString().Substring(0, 1);
                                objCtrl.Text = sShift;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Shift and Alt, Caps changes the case of the caption already shown rather than
        /// reading the Tag. This is why callers first reset captions to Tag[0].
        /// </summary>
        private void SetCapsKeys(bool Caps)
        {
            //update buttons leds
            btnKey28.LedValue = Caps;
            //modify keys values, to upper or lowcase their values
            int iKeyId = 0;
            foreach (Control objCtrl in Controls)
            {
                if (objCtrl.GetType() == typeof(XButton))
                {
                    // These narrower ranges, 15–23, 29–37 and 42–49, cover only the letter keys
                    // a–z. Digits and punctuation are left alone.
                    iKeyId = Convert.ToInt32(objCtrl.Name.Substring(objCtrl.Name.Length - 2, 2), CultureInfo.CurrentCulture);
                    //alpha keys
                    if ((iKeyId >= 15 && iKeyId <= 23) ||
                        (iKeyId >= 29 && iKeyId <= 37) ||
                        (iKeyId >= 42 && iKeyId <= 49))
                    {
                        if (objCtrl.Tag.ToString().Length >= 2)
                        {
                            if (Caps)
                            {
                                // Casing follows the current culture, so culture-specific letter
                                // mappings apply to the result.
                                objCtrl.Text =
                                    objCtrl.Text.ToUpper(CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                objCtrl.Text =
                                    objCtrl.Text.ToLower(CultureInfo.CurrentCulture);
                            }
                        }
                    }
                }
            }
        }

        #endregion

	}
}
