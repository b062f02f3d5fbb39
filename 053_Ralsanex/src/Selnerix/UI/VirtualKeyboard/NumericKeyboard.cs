/*
 * Builds an on-screen numeric keypad control that types into whichever control LinkedControl
 * points to. The constructor creates the designer panels of buttons. SetKbdLayout then shows and
 * positions the panels that suit the chosen NumKeyboardType and resizes the whole control to fit
 * them; changing NumKbdType, AllowNegative or ShowAmPm reruns that layout. Every button click goes
 * to btnKeyClick, which picks an action from the last two digits of the button's Name, usually
 * forwards a SendKeys string through SendKey, and finally raises KeyPressed. The eight exponent
 * buttons keep a double in Tag, set by FillButtonTags, and UpdateButtons renders their text from
 * it using MaskFormat.
 */
#pragma warning disable 1591

namespace Ralsanex.Selnerix.UI.VirtualKeyboard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	using Ralsanex.Selnerix.UI.Controls.Win;

	#region NumKeyboardType

	/// <summary>
	/// Provides different keypads for the numeric keypad.
	/// </summary>
	public enum NumKeyboardType
	{
		/// <summary>
		/// Use an integer numeric keyboard with digits only.
		/// </summary>
		IntegerNumbers = 0,

		/// <summary>
		/// Use a numeric keyboard with decimal values.
		/// </summary>
		FloatNumbers,

		/// <summary>
		/// Use a numeric keyboard with hexadecimal values.
		/// </summary>
		HexadecimalValues,

		/// <summary>
		/// Use a numeric keyboard with exponential values.
		/// </summary>
		ExponentialValues,

		/// <summary>
		/// Use a numeric keyboard with an IP Address form.
		/// </summary>
		IPAddress,

		/// <summary>
		/// Use a numeric keyboard to input an MAC Address value.
		/// </summary>
		MacAddress,

		/// <summary>
		/// Use a numeric keyboard for Octal numbers only.
		/// </summary>
		OctalNumber,

		/// <summary>
		/// Use a numeric keyboard for Binary numbers only.
		/// </summary>
		BinaryNumber,

		/// <summary>
		/// Use a numeric keyboard for 24h Time values only.
		/// </summary>
		TimeValues
	}

	#endregion NumKeyboardType

	#region KeySentEventArgs

	/// <summary>
	/// Defines the arguments of the KeyPressed event.
	/// </summary>
	public class KeySentEventArgs : EventArgs
	{
		/// <summary>
		/// Key pressed character.
		/// </summary>
		public String KeyPressed;

		/// <summary>
		/// Key pressed args constructor method.
		/// </summary>
		public KeySentEventArgs(object oKey)
		{
			// btnKeyClick always passes a string here, so KeyPressed carries the text that was
			// sent, or an empty string when the sender was not an XButton.
			KeyPressed = Convert.ToString(oKey);
		}
	}

	/// <summary>
	/// Defines the delegate of the KeyPressed event.
	/// </summary>
	public delegate void KeyPressedEventHandler(object sender, KeySentEventArgs e);

	/// <summary>
	/// Defines the delegate of the MinusKeyPressed event.
	/// </summary>
	public delegate void MinusKeyPressedEventHandler(object sender, EventArgs e);

	#endregion KeySentEventArgs

	/// <summary>
	/// On-screen numeric keypad that sends keystrokes to a linked control.
	/// </summary>
	public class NumericKeyboard : System.Windows.Forms.UserControl
	{
		#region VS Code

		/// <summary>
		/// Holds the digit keys plus the separator key btnKey13 and the sign key btnKey30; its
		/// 120x160 size drives most of the widths computed in SetKbdLayout.
		/// </summary>
		private System.Windows.Forms.Panel panNumbers;
		/// <summary>
		/// btnKeyClick chooses each button's action from the last two characters of its Name, so
		/// renaming a button changes what it does.
		/// </summary>
		private XButton btnKey01;
		private XButton btnKey02;
		private XButton btnKey03;
		private XButton btnKey04;
		private XButton btnKey05;
		private XButton btnKey06;
		private XButton btnKey07;
		private XButton btnKey08;
		private XButton btnKey09;
		private XButton btnKey00;
		private XButton btnKey10;
		private XButton btnKey11;
		private XButton btnKey12;
		private XButton btnKey14;
		private XButton btnKey13;
		/// <summary>
		/// Holds the A–F keys; in TimeValues mode with ShowAmPm its E and F keys are relabelled AM
		/// and PM.
		/// </summary>
		private System.Windows.Forms.Panel panHex;
		private XButton btnKey15;
		private XButton btnKey16;
		private XButton btnKey18;
		private XButton btnKey17;
		private XButton btnKey20;
		private XButton btnKey19;
		/// <summary>
		/// Holds the eight exponent value keys plus the E+ and E- keys.
		/// </summary>
		private System.Windows.Forms.Panel panExp;
		private XButton btnKey21;
		private XButton btnKey22;
		private XButton btnKey23;
		private XButton btnKey24;
		private XButton btnKey27;
		private XButton btnKey28;
		private XButton btnKey25;
		private XButton btnKey26;
		private XButton btnKey29;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the arrow, Back and Del keys; it is the one panel every layout keeps visible.
		/// </summary>
		private System.Windows.Forms.Panel panCtrl;
		private XButton btnKey30;
		private System.Windows.Forms.Panel panBinary;
		private XButton btnKey31;
		private XButton btnKey32;
		private XButton btnKey33;

		#endregion VS Code

		/// <summary>
		/// Internal variables.
		/// </summary>
		#region Internal variables

		private NumKeyboardType m_numKbdType = NumKeyboardType.IntegerNumbers;
		/// <summary>
		/// When null, SendKey and the exponent keys do nothing, but KeyPressed is still raised.
		/// </summary>
		private System.Windows.Forms.Control m_linkedCtrl = null;
		private bool m_allowNegative = false;
		/// <summary>
		/// Starts true to match the designer, where E- (btnKey33) is visible and E+ (btnKey29) is
		/// hidden.
		/// </summary>
		private bool m_negativeExponential = true;
		/// <summary>
		/// Custom numeric format; with "0.0E-0", 1e-02 renders as "1.0E-2", the same text the
		/// designer gives the buttons.
		/// </summary>
		private string maskFormat = "0.0E-0";
		/// <summary>
		/// Read only by the TimeValues case of SetKbdLayout.
		/// </summary>
		private bool showAmPm;

		#endregion Internal vars

		/// <summary>
		/// Event to notice that a key has been sent.
		/// </summary>
		public event KeyPressedEventHandler KeyPressed;

		/// <summary>
		/// Event to notice that a minus key has been sent.
		/// </summary>
		public event MinusKeyPressedEventHandler MinusKeyPressed;

		#region Constructors

		/// <summary>
		/// Designer constructor.
		/// </summary>
		public NumericKeyboard()
		{
			//	Initialize the component
			InitializeComponent();

			//	Set the fixed control size according to the KeyboardType
			SetKbdLayout();

			//	Set the control styles to keep a fixed size
			this.SetStyle(ControlStyles.FixedHeight, true);
			// The order matters: UpdateButtons unboxes each exponent Tag as a double, and the
			// designer sets those Tags to "", so FillButtonTags must run before it.
			this.SetStyle(ControlStyles.FixedWidth, true);

			//	Fill the tags for the Exponential buttons
			FillButtonTags();

			//	Fill the exponential buttons.
			UpdateButtons();
		}

		#endregion Constructors

		/// <summary>
		/// Internal methods.
		/// </summary>
		#region Internal methods

		/// <summary>
		/// Raises the KeyPressed event.
		/// </summary>
		/// <param name="e">E.</param>
		protected virtual void OnKeyPressed(KeySentEventArgs e)
		{
			// With no subscribers the event is null, so raising it is skipped.
			if (KeyPressed != null)
				KeyPressed(this, e);
		}

		/// <summary>
		/// Raises the MinusKeyPressed event.
		/// </summary>
		/// <param name="e">E.</param>
		protected virtual void OnMinusKeyPressed(EventArgs e)
		{
			if (MinusKeyPressed != null)
				MinusKeyPressed(this, e);
		}

		/// <summary>
		/// Fixes the Tag property of the Exponential buttons.
		/// </summary>
		private void FillButtonTags()
		{
			//	Exponential values

			btnKey21.Tag = 1e-02;
			// One power of ten per button, from 1e-02 on btnKey21 through 1e-09 on btnKey28; the
			// Tag only feeds the label, because btnKeyClick sends the button Text.
			btnKey22.Tag = 1e-03;
			btnKey23.Tag = 1e-04;
			btnKey24.Tag = 1e-05;
			btnKey25.Tag = 1e-06;
			btnKey26.Tag = 1e-07;
			btnKey27.Tag = 1e-08;
			btnKey28.Tag = 1e-09;
		}

		/// <summary>
		/// Fills the texts for the exponential buttons.
		/// </summary>
		private void UpdateButtons()
		{
			//	Exponential values

			btnKey21.Text = String.Format("{0:" + maskFormat + "}", (double)btnKey21.Tag);
			// The mask is spliced into a composite format, e.g. "{0:0.0E-0}" with 1e-03 gives
			// "1.0E-3"; no provider is passed, so the current culture chooses the decimal
			// separator.
			btnKey22.Text = String.Format("{0:" + maskFormat + "}", (double)btnKey22.Tag);
			btnKey23.Text = String.Format("{0:" + maskFormat + "}", (double)btnKey23.Tag);
			btnKey24.Text = String.Format("{0:" + maskFormat + "}", (double)btnKey24.Tag);
			btnKey25.Text = String.Format("{0:" + maskFormat + "}", (double)btnKey25.Tag);
			btnKey26.Text = String.Format("{0:" + maskFormat + "}", (double)btnKey26.Tag);
			btnKey27.Text = String.Format("{0:" + maskFormat + "}", (double)btnKey27.Tag);
			btnKey28.Text = String.Format("{0:" + maskFormat + "}", (double)btnKey28.Tag);
		}
		#endregion Internal methods

		/// <summary>
		/// Control properties.
		/// </summary>
		#region Control properties

		/// <summary>
		/// The control to which the keystrokes is being sent.
		/// </summary>
		[DefaultValue(null), Description("Gets or sets the control to which the keystrokes are sent.")]
		public System.Windows.Forms.Control LinkedControl
		{
			get
			{
				return m_linkedCtrl;
			}
			set
			{
				// Only the reference is stored; no handlers are attached to the linked control.
				if (m_linkedCtrl != value)
				{
					m_linkedCtrl = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the mask format for the exponential buttons.
		/// </summary>
		public string MaskFormat
		{
			get { return maskFormat; }
			set
			{
				// The new mask takes effect at once, because all eight exponent labels are
				// regenerated from their Tag values.
				maskFormat = value;
				UpdateButtons();
			}
		}

		/// <summary>
		/// Determines the numeric type keypad.
		/// </summary>
		public NumKeyboardType NumKbdType
		{
			get
			{
				return m_numKbdType;
			}
			set
			{
				// The layout is rebuilt only when the type actually changes.
				if (m_numKbdType != value)
				{
					m_numKbdType = value;
					SetKbdLayout();
				}
			}
		}

		/// <summary>
		/// Determines if negative numbers are supported.
		/// </summary>
		public bool AllowNegative
		{
			get
			{
				return m_allowNegative;
			}
			set
			{
				if (value != m_allowNegative)
				{
					m_allowNegative = value;
					SetKbdLayout();
				}
			}
		}

		/// <summary>
		/// Determines if the ± sign can be appended to the front of the exponent.
		/// </summary>
		public bool NegativeExponential
		{
			get
			{
				return m_negativeExponential;
			}
			set
			{
				m_negativeExponential = value;

				// Exactly one of E- and E+ is shown at a time; SetKbdLayout never touches these
				// two buttons, so the choice survives changes of keyboard type.
				btnKey33.Visible = value;
				btnKey29.Visible = !value;
			}
		}

		/// <summary>
		/// Determines is the numerical keyboard is for use with
		/// 12-hour time and should display A.M. and PM buttons.
		/// </summary>
		public bool ShowAmPm
		{
			get
			{
				return showAmPm;
			}

			set
			{
				// Unlike the other layout properties, this one reruns the layout even when the
				// value is unchanged.
				showAmPm = value;
				SetKbdLayout();
			}
		}
		#endregion Control properties

		#region FixedKbd Layout

		/// <summary>
		/// Layoutting method.
		/// </summary>
		private void SetKbdLayout()
		{
			//	Enable buttons
			btnKey08.Enabled = true;
			// Undo changes that some cases make: Octal disables 8 and 9, and Time with AM/PM
			// relabels E and F. Without this reset, a later keyboard type would inherit them.
			btnKey09.Enabled = true;
			btnKey19.Text = "E";
			btnKey20.Text = "F";

			//	Panel visible depending on KbdType
			panNumbers.Visible = false;
			// Every panel except panCtrl is hidden first, and each case then reveals the panels it
			// needs.
			panHex.Visible = false;
			panExp.Visible = false;
			panCtrl.Visible = true;
			panBinary.Visible = false;

			switch (m_numKbdType)
			{
				//	Integer numbers
				case NumKeyboardType.IntegerNumbers:
					panNumbers.Visible = true;
					btnKey30.Visible = m_allowNegative;
					btnKey13.Visible = false;
					// panCtrl sits to the right of the digits, so the control becomes 120+76 = 196
					// wide and 160 high.
					panCtrl.Left = panNumbers.Width;
					this.Size = new Size(panNumbers.Width + panCtrl.Width, panNumbers.Height);
					break;

				//	Octal numbers
				case NumKeyboardType.OctalNumber:
					panNumbers.Visible = true;
					btnKey30.Visible = false;
					btnKey13.Visible = false;
					panCtrl.Left = panNumbers.Width;
					// Octal keeps the ordinary digit panel and only disables the 8 and 9 keys.
					btnKey08.Enabled = false;
					btnKey09.Enabled = false;
					this.Size = new Size(panNumbers.Width + panCtrl.Width, panNumbers.Height);
					break;

				//	Floating point
				case NumKeyboardType.FloatNumbers:
					panNumbers.Visible = true;
					btnKey30.Visible = m_allowNegative;
					btnKey13.Visible = true;
					// The separator key shows the current culture's decimal separator, e.g. ","
					// under many European cultures, and btnKeyClick sends that text as typed.
					btnKey13.Text = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
					panCtrl.Left = panNumbers.Width;
					this.Size = new Size(panNumbers.Width + panCtrl.Width, panNumbers.Height);
					break;

				//	Hexadecimal numbers
				case NumKeyboardType.HexadecimalValues:
					panNumbers.Visible = true;
					panHex.Visible = true;
					btnKey30.Visible = false;
					btnKey13.Visible = false;
					panHex.Left = panNumbers.Width;
					// Hex places panHex at 120 and panCtrl at 120+80 = 200, so the control is 276
					// wide and 160 high.
					panCtrl.Left = panNumbers.Width + panHex.Width;
					this.Size = new Size(panNumbers.Width + panCtrl.Width + panHex.Width, panNumbers.Height);
					break;

				//	Exponential numbers
				case NumKeyboardType.ExponentialValues:
					panExp.Visible = true;
					panNumbers.Visible = true;
					btnKey30.Visible = m_allowNegative;
					btnKey13.Visible = true;
					btnKey13.Text = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
					panExp.Left = panNumbers.Width;
					panCtrl.Left = panExp.Left + panExp.Width;
					// panExp starts at 120 and is 128 wide, so panCtrl lands at 248 and the size
					// is 324x196; the height comes from panExp because it is taller than
					// panNumbers.
					this.Size = new Size(panNumbers.Width + panCtrl.Width + panExp.Width, panExp.Height);
					break;

				//	IP Address : ____.____.____.____
				case NumKeyboardType.IPAddress:
					panNumbers.Visible = true;
					btnKey30.Visible = false;
					btnKey13.Visible = true;
					// The separator key is fixed to ".", whatever the culture.
					btnKey13.Text = ".";
					panHex.Left = panNumbers.Width;
					panCtrl.Left = panNumbers.Width;
					this.Size = new Size(panNumbers.Width + panCtrl.Width, panNumbers.Height);
					break;

				//	MAC Address : ____:____:____:____:____:____
				case NumKeyboardType.MacAddress:
					panNumbers.Visible = true;
					panHex.Visible = true;
					btnKey30.Visible = false;
					btnKey13.Visible = true;
					btnKey13.Text = ":";
					panHex.Left = panNumbers.Width;
					// MAC uses the hex letters beside the digits, so panCtrl goes to 120+80 = 200
					// and ":" becomes the separator.
					panCtrl.Left = panHex.Left + panHex.Width;
					this.Size = new Size(panNumbers.Width + panCtrl.Width + panHex.Width, panNumbers.Height);
					break;

				//	Binary numbers
				case NumKeyboardType.BinaryNumber:
					panBinary.Visible = true;
					// panBinary is moved from its designer position (0,160) up to the top-left
					// corner; the size becomes 80+76 = 156 wide and panCtrl's 76 high.
					panBinary.Location = new Point(0, 0);
					panCtrl.Left = panBinary.Width;
					btnKey13.Visible = false;
					btnKey30.Visible = false;
					this.Size = new Size(panBinary.Width + panCtrl.Width, panCtrl.Height);
					break;

				//	Time values
				case NumKeyboardType.TimeValues:
					panNumbers.Visible = true;
					panHex.Visible = false;
					btnKey13.Visible = true;
					btnKey13.Text = ":";
					// With ShowAmPm, the E and F keys of panHex become AM and PM; btnKeyClick
					// turns those labels into "a" and "p".
					if (showAmPm)
					{
						panHex.Visible = true;
						btnKey19.Visible = true;
						btnKey20.Visible = true;
						btnKey19.Text = "AM";
						btnKey20.Text = "PM";
					}
					panCtrl.Left = panNumbers.Width;
					this.Size = new Size(panNumbers.Width + panCtrl.Width, panNumbers.Height);
					break;
			}
		}
		#endregion Fixed Layout

		#region VS dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the child controls are disposed
			// through base.Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion VS dispose

		#region VS Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnKey01 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey02 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey03 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey04 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey05 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey06 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey07 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey08 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey09 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey00 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey10 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey11 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey12 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey14 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey13 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.panHex = new System.Windows.Forms.Panel();
			this.btnKey15 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey16 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey18 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey17 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey20 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey19 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.panExp = new System.Windows.Forms.Panel();
			this.btnKey21 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey22 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey23 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey24 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey27 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey28 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey25 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey26 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey29 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey33 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.panCtrl = new System.Windows.Forms.Panel();
			this.btnKey30 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.panBinary = new System.Windows.Forms.Panel();
			this.btnKey32 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.btnKey31 = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.panNumbers = new System.Windows.Forms.Panel();
			this.panHex.SuspendLayout();
			this.panExp.SuspendLayout();
			this.panCtrl.SuspendLayout();
			this.panBinary.SuspendLayout();
			this.panNumbers.SuspendLayout();
			this.SuspendLayout();
			//
			//	Numbers panel Keys
			//
			this.btnKey01.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey01.Location = new System.Drawing.Point(0, 0);
			this.btnKey01.Name = "btnKey01";
			this.btnKey01.Size = new System.Drawing.Size(36, 36);
			this.btnKey01.TabIndex = 0;
			this.btnKey01.Tag = "1!±";
			this.btnKey01.Text = "1";
			this.btnKey01.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey01.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey02
			//
			this.btnKey02.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey02.Location = new System.Drawing.Point(40, 0);
			this.btnKey02.Name = "btnKey02";
			this.btnKey02.Size = new System.Drawing.Size(36, 36);
			this.btnKey02.TabIndex = 1;
			this.btnKey02.Tag = "2@º";
			this.btnKey02.Text = "2";
			this.btnKey02.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey02.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey03
			//
			this.btnKey03.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey03.Location = new System.Drawing.Point(80, 0);
			this.btnKey03.Name = "btnKey03";
			this.btnKey03.Size = new System.Drawing.Size(36, 36);
			this.btnKey03.TabIndex = 2;
			this.btnKey03.Tag = "3#£";
			this.btnKey03.Text = "3";
			this.btnKey03.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey03.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey04
			//
			this.btnKey04.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey04.Location = new System.Drawing.Point(0, 40);
			this.btnKey04.Name = "btnKey04";
			this.btnKey04.Size = new System.Drawing.Size(36, 36);
			this.btnKey04.TabIndex = 3;
			this.btnKey04.Tag = "4$¢";
			this.btnKey04.Text = "4";
			this.btnKey04.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey04.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey05
			//
			this.btnKey05.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey05.Location = new System.Drawing.Point(40, 40);
			this.btnKey05.Name = "btnKey05";
			this.btnKey05.Size = new System.Drawing.Size(36, 36);
			this.btnKey05.TabIndex = 4;
			this.btnKey05.Tag = "5%¤";
			this.btnKey05.Text = "5";
			this.btnKey05.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey05.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey06
			//
			this.btnKey06.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey06.Location = new System.Drawing.Point(80, 40);
			this.btnKey06.Name = "btnKey06";
			this.btnKey06.Size = new System.Drawing.Size(36, 36);
			this.btnKey06.TabIndex = 5;
			this.btnKey06.Tag = "6^¬";
			this.btnKey06.Text = "6";
			this.btnKey06.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey06.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey07
			//
			this.btnKey07.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey07.Location = new System.Drawing.Point(0, 80);
			this.btnKey07.Name = "btnKey07";
			this.btnKey07.Size = new System.Drawing.Size(36, 36);
			this.btnKey07.TabIndex = 6;
			this.btnKey07.Tag = "7&¦";
			this.btnKey07.Text = "7";
			this.btnKey07.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey07.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey08
			//
			this.btnKey08.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey08.Location = new System.Drawing.Point(40, 80);
			this.btnKey08.Name = "btnKey08";
			this.btnKey08.Size = new System.Drawing.Size(36, 36);
			this.btnKey08.TabIndex = 7;
			this.btnKey08.Tag = "8*²";
			this.btnKey08.Text = "8";
			this.btnKey08.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey08.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey09
			//
			this.btnKey09.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey09.Location = new System.Drawing.Point(80, 80);
			this.btnKey09.Name = "btnKey09";
			this.btnKey09.Size = new System.Drawing.Size(36, 36);
			this.btnKey09.TabIndex = 8;
			this.btnKey09.Tag = "9(³";
			this.btnKey09.Text = "9";
			this.btnKey09.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey09.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey00
			//
			this.btnKey00.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey00.Location = new System.Drawing.Point(40, 120);
			this.btnKey00.Name = "btnKey00";
			this.btnKey00.Size = new System.Drawing.Size(36, 36);
			this.btnKey00.TabIndex = 10;
			this.btnKey00.Tag = "0)¼";
			this.btnKey00.Text = "0";
			this.btnKey00.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey00.Click += new System.EventHandler(this.btnKeyClick);
			//
			//	Control Keys
			//
			this.btnKey10.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btnKey10.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnKey10.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey10.Location = new System.Drawing.Point(0, 40);
			this.btnKey10.Name = "btnKey10";
			this.btnKey10.Size = new System.Drawing.Size(36, 36);
			this.btnKey10.TabIndex = 32;
			this.btnKey10.Tag = "";
			this.btnKey10.Text = "ç";
			this.btnKey10.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey10.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey11
			//
			this.btnKey11.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btnKey11.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnKey11.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey11.Location = new System.Drawing.Point(40, 40);
			this.btnKey11.Name = "btnKey11";
			this.btnKey11.Size = new System.Drawing.Size(36, 36);
			this.btnKey11.TabIndex = 33;
			this.btnKey11.Tag = "";
			this.btnKey11.Text = "è";
			this.btnKey11.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey11.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey12
			//
			this.btnKey12.BackColor = System.Drawing.Color.LightCoral;
			this.btnKey12.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnKey12.ImageMargins = new System.Drawing.Printing.Margins(5, 0, 0, 0);
			this.btnKey12.Location = new System.Drawing.Point(40, 0);
			this.btnKey12.Name = "btnKey12";
			this.btnKey12.Size = new System.Drawing.Size(36, 36);
			this.btnKey12.TabIndex = 31;
			this.btnKey12.Text = "Back";
			this.btnKey12.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey12.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey14
			//
			this.btnKey14.BackColor = System.Drawing.Color.LightCoral;
			this.btnKey14.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey14.Location = new System.Drawing.Point(0, 0);
			this.btnKey14.Name = "btnKey14";
			this.btnKey14.Size = new System.Drawing.Size(36, 36);
			this.btnKey14.TabIndex = 30;
			this.btnKey14.Text = "Del";
			this.btnKey14.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey14.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey13
			//
			this.btnKey13.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey13.Location = new System.Drawing.Point(80, 120);
			this.btnKey13.Name = "btnKey13";
			this.btnKey13.Size = new System.Drawing.Size(36, 36);
			this.btnKey13.TabIndex = 11;
			this.btnKey13.Tag = ".>";
			this.btnKey13.Text = ".";
			this.btnKey13.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey13.Click += new System.EventHandler(this.btnKeyClick);
			//
			// panHex
			//
			this.panHex.Controls.AddRange(new System.Windows.Forms.Control[]
			                               {
			                               	this.btnKey15,
			                               	this.btnKey16,
			                               	this.btnKey18,
			                               	this.btnKey17,
			                               	this.btnKey20,
			                               	this.btnKey19
			                               });
			this.panHex.Location = new System.Drawing.Point(120, 0);
			this.panHex.Name = "panHex";
			this.panHex.Size = new System.Drawing.Size(80, 116);
			this.panHex.TabIndex = 12;
			this.panHex.Visible = false;
			//
			// btnKey15
			//
			this.btnKey15.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey15.Location = new System.Drawing.Point(0, 0);
			this.btnKey15.Name = "btnKey15";
			this.btnKey15.Size = new System.Drawing.Size(36, 36);
			this.btnKey15.TabIndex = 13;
			this.btnKey15.Tag = "";
			this.btnKey15.Text = "A";
			this.btnKey15.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey15.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey16
			//
			this.btnKey16.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey16.Location = new System.Drawing.Point(40, 0);
			this.btnKey16.Name = "btnKey16";
			this.btnKey16.Size = new System.Drawing.Size(36, 36);
			this.btnKey16.TabIndex = 14;
			this.btnKey16.Tag = "";
			this.btnKey16.Text = "B";
			this.btnKey16.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey16.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey18
			//
			this.btnKey18.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey18.Location = new System.Drawing.Point(40, 40);
			this.btnKey18.Name = "btnKey18";
			this.btnKey18.Size = new System.Drawing.Size(36, 36);
			this.btnKey18.TabIndex = 16;
			this.btnKey18.Tag = "";
			this.btnKey18.Text = "D";
			this.btnKey18.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey18.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey17
			//
			this.btnKey17.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey17.Location = new System.Drawing.Point(0, 40);
			this.btnKey17.Name = "btnKey17";
			this.btnKey17.Size = new System.Drawing.Size(36, 36);
			this.btnKey17.TabIndex = 15;
			this.btnKey17.Tag = "";
			this.btnKey17.Text = "C";
			this.btnKey17.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey17.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey20
			//
			this.btnKey20.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey20.Location = new System.Drawing.Point(40, 80);
			this.btnKey20.Name = "btnKey20";
			this.btnKey20.Size = new System.Drawing.Size(36, 36);
			this.btnKey20.TabIndex = 18;
			this.btnKey20.Tag = "";
			this.btnKey20.Text = "F";
			this.btnKey20.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey20.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey19
			//
			this.btnKey19.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey19.Location = new System.Drawing.Point(0, 80);
			this.btnKey19.Name = "btnKey19";
			this.btnKey19.Size = new System.Drawing.Size(36, 36);
			this.btnKey19.TabIndex = 17;
			this.btnKey19.Tag = "";
			this.btnKey19.Text = "E";
			this.btnKey19.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey19.Click += new System.EventHandler(this.btnKeyClick);
			//
			// panExp
			//
			this.panExp.Controls.AddRange(new System.Windows.Forms.Control[]
			                               {
			                               	this.btnKey21,
			                               	this.btnKey22,
			                               	this.btnKey23,
			                               	this.btnKey24,
			                               	this.btnKey27,
			                               	this.btnKey28,
			                               	this.btnKey25,
			                               	this.btnKey26,
			                               	this.btnKey29,
			                               	this.btnKey33
			                               });
			this.panExp.Location = new System.Drawing.Point(120, 0);
			this.panExp.Name = "panExp";
			this.panExp.Size = new System.Drawing.Size(128, 196);
			this.panExp.TabIndex = 19;
			this.panExp.Visible = false;
			//
			// btnKey21
			//
			this.btnKey21.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey21.Location = new System.Drawing.Point(0, 0);
			this.btnKey21.Name = "btnKey21";
			this.btnKey21.Size = new System.Drawing.Size(60, 36);
			this.btnKey21.TabIndex = 20;
			this.btnKey21.Tag = "";
			this.btnKey21.Text = "1.0E-2";
			this.btnKey21.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey21.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey22
			//
			this.btnKey22.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey22.Location = new System.Drawing.Point(0, 40);
			this.btnKey22.Name = "btnKey22";
			this.btnKey22.Size = new System.Drawing.Size(60, 36);
			this.btnKey22.TabIndex = 21;
			this.btnKey22.Tag = "";
			this.btnKey22.Text = "1.0E-3";
			this.btnKey22.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey22.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey23
			//
			this.btnKey23.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey23.Location = new System.Drawing.Point(0, 80);
			this.btnKey23.Name = "btnKey23";
			this.btnKey23.Size = new System.Drawing.Size(60, 36);
			this.btnKey23.TabIndex = 22;
			this.btnKey23.Tag = "";
			this.btnKey23.Text = "1.0E-4";
			this.btnKey23.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey23.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey24
			//
			this.btnKey24.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey24.Location = new System.Drawing.Point(0, 120);
			this.btnKey24.Name = "btnKey24";
			this.btnKey24.Size = new System.Drawing.Size(60, 36);
			this.btnKey24.TabIndex = 23;
			this.btnKey24.Tag = "";
			this.btnKey24.Text = "1.0E-5";
			this.btnKey24.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey24.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey27
			//
			this.btnKey27.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey27.Location = new System.Drawing.Point(64, 80);
			this.btnKey27.Name = "btnKey27";
			this.btnKey27.Size = new System.Drawing.Size(60, 36);
			this.btnKey27.TabIndex = 26;
			this.btnKey27.Tag = "";
			this.btnKey27.Text = "1.0E-8";
			this.btnKey27.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey27.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey28
			//
			this.btnKey28.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey28.Location = new System.Drawing.Point(64, 120);
			this.btnKey28.Name = "btnKey28";
			this.btnKey28.Size = new System.Drawing.Size(60, 36);
			this.btnKey28.TabIndex = 27;
			this.btnKey28.Tag = "";
			this.btnKey28.Text = "1.0E-9";
			this.btnKey28.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey28.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey25
			//
			this.btnKey25.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey25.Location = new System.Drawing.Point(64, 0);
			this.btnKey25.Name = "btnKey25";
			this.btnKey25.Size = new System.Drawing.Size(60, 36);
			this.btnKey25.TabIndex = 24;
			this.btnKey25.Tag = "";
			this.btnKey25.Text = "1.0E-6";
			this.btnKey25.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey25.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey26
			//
			this.btnKey26.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey26.Location = new System.Drawing.Point(64, 40);
			this.btnKey26.Name = "btnKey26";
			this.btnKey26.Size = new System.Drawing.Size(60, 36);
			this.btnKey26.TabIndex = 25;
			this.btnKey26.Tag = "";
			this.btnKey26.Text = "1.0E-7";
			this.btnKey26.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey26.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey29
			//
			this.btnKey29.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey29.Location = new System.Drawing.Point(0, 160);
			this.btnKey29.Name = "btnKey29";
			this.btnKey29.Size = new System.Drawing.Size(60, 36);
			this.btnKey29.TabIndex = 28;
			this.btnKey29.Tag = "";
			this.btnKey29.Text = "E+";
			this.btnKey29.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey29.Visible = false;
			this.btnKey29.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey33
			//
			this.btnKey33.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey33.Location = new System.Drawing.Point(64, 160);
			this.btnKey33.Name = "btnKey33";
			this.btnKey33.Size = new System.Drawing.Size(60, 36);
			this.btnKey33.TabIndex = 28;
			this.btnKey33.Tag = "";
			this.btnKey33.Text = "E-";
			this.btnKey33.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey33.Click += new System.EventHandler(this.btnKeyClick);
			//
			// panCtrl
			//
			this.panCtrl.Controls.AddRange(new System.Windows.Forms.Control[]
			                                {
			                                	this.btnKey10,
			                                	this.btnKey11,
			                                	this.btnKey12,
			                                	this.btnKey14
			                                });
			this.panCtrl.Location = new System.Drawing.Point(248, 0);
			this.panCtrl.Name = "panCtrl";
			this.panCtrl.Size = new System.Drawing.Size(76, 76);
			this.panCtrl.TabIndex = 29;
			//
			// btnKey30
			//
			this.btnKey30.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey30.Location = new System.Drawing.Point(0, 120);
			this.btnKey30.Name = "btnKey30";
			this.btnKey30.Size = new System.Drawing.Size(36, 36);
			this.btnKey30.TabIndex = 9;
			this.btnKey30.Tag = ".>";
			this.btnKey30.Text = "+/-";
			this.btnKey30.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey30.Click += new System.EventHandler(this.btnKeyClick);
			//
			// panBinary
			//
			this.panBinary.Controls.AddRange(new System.Windows.Forms.Control[]
			                                  {
			                                  	this.btnKey32,
			                                  	this.btnKey31
			                                  });
			this.panBinary.Location = new System.Drawing.Point(0, 160);
			this.panBinary.Name = "panBinary";
			this.panBinary.Size = new System.Drawing.Size(80, 36);
			this.panBinary.TabIndex = 30;
			this.panBinary.Visible = false;
			//
			// btnKey32
			//
			this.btnKey32.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey32.Location = new System.Drawing.Point(40, 0);
			this.btnKey32.Name = "btnKey32";
			this.btnKey32.Size = new System.Drawing.Size(36, 36);
			this.btnKey32.TabIndex = 12;
			this.btnKey32.Tag = "1!±";
			this.btnKey32.Text = "1";
			this.btnKey32.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey32.Click += new System.EventHandler(this.btnKeyClick);
			//
			// btnKey31
			//
			this.btnKey31.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey31.Location = new System.Drawing.Point(0, 0);
			this.btnKey31.Name = "btnKey31";
			this.btnKey31.Size = new System.Drawing.Size(36, 36);
			this.btnKey31.TabIndex = 11;
			this.btnKey31.Tag = "0)¼";
			this.btnKey31.Text = "0";
			this.btnKey31.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnKey31.Click += new System.EventHandler(this.btnKeyClick);
			//
			// panNumbers
			//
			this.panNumbers.Controls.AddRange(new System.Windows.Forms.Control[]
			                                   {
			                                   	this.btnKey07,
			                                   	this.btnKey06,
			                                   	this.btnKey05,
			                                   	this.btnKey04,
			                                   	this.btnKey03,
			                                   	this.btnKey02,
			                                   	this.btnKey01,
			                                   	this.btnKey30,
			                                   	this.btnKey13,
			                                   	this.btnKey00,
			                                   	this.btnKey09,
			                                   	this.btnKey08
			                                   });
			this.panNumbers.Location = new System.Drawing.Point(0, 0);
			this.panNumbers.Name = "panNumbers";
			this.panNumbers.Size = new System.Drawing.Size(120, 160);
			this.panNumbers.TabIndex = 31;
			//
			// NumericKeyboard
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[]
			                        {
			                        	this.panNumbers,
			                        	this.panBinary,
			                        	this.panCtrl,
			                        	this.panHex,
			                        	this.panExp
			                        });
			this.Name = "NumericKeyboard";
			this.Size = new System.Drawing.Size(324, 200);
			this.panHex.ResumeLayout(false);
			this.panExp.ResumeLayout(false);
			this.panCtrl.ResumeLayout(false);
			this.panBinary.ResumeLayout(false);
			this.panNumbers.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion VS Code

		/// <summary>
		/// Routes every button click. The two-digit suffix selects SendKeys codes for the
		/// navigation and edit keys, direct text replacement for the exponent values, fixed strings
		/// for E+ and E-, and the button's own Text for everything else. KeyPressed is raised last,
		/// with whatever string was chosen.
		/// </summary>
		private void btnKeyClick(object sender, System.EventArgs e)
		{
			string strKey = "";
			int iKeyNum = 0;

			//	Find the sender
			XButton btnKeySender = sender as XButton;
			// A sender that is not an XButton skips every action but still raises KeyPressed, with
			// an empty key.
			if (btnKeySender != null)
			{
				//	Get the numeric part of the Button.Name
				string strNum = btnKeySender.Name.Substring(btnKeySender.Name.Length - 2, 2);
				//	Get the digits.
				iKeyNum = Convert.ToInt32(strNum, CultureInfo.CurrentCulture);

				//	Send the key matching the pressed button
				switch (iKeyNum)
				{
					//	← pressed
					case 10:
						// Brace codes such as {LEFT} are SendKeys names for special keys, not
						// literal text.
						strKey = "{LEFT}";
						SendKey(strKey);
						break;

					//	→ pressed
					case 11:
						strKey = "{RIGHT}";
						SendKey(strKey);
						break;

					//	BS pressed
					case 12:
						strKey = "{BACKSPACE}";
						SendKey(strKey);
						break;

					//	Del pressed
					case 14:
						strKey = "{DELETE}";
						SendKey(strKey);
						break;

					//	+/- pressed
					case 30:
						strKey = "{SUBTRACT}";
						// MinusKeyPressed is raised before the keystroke is sent, and it is raised
						// even when there is no linked control.
						OnMinusKeyPressed(e);
						SendKey(strKey);
						break;

					//	1.0E-2, 1.0E-3, 1.0E-4, 1.0E-5
					//					1.0E-6, 1.0E-7, 1.0E-8, 1.0E-9,
					case 21:

					case 22:

					case 23:

					case 24:

					case 25:

					case 26:

					case 27:

					case 28:
						// Exponent keys replace the linked control's whole Text with the label,
						// e.g. "1.0E-5", instead of typing at the caret, and then give it focus.
						strKey = btnKeySender.Text;
						if (m_linkedCtrl != null)
						{
							m_linkedCtrl.Text = strKey;
							m_linkedCtrl.Focus();
						}
						break;

					//	Exponential "E+"
					case 29:
						// E+ sends only "E", so no sign character reaches the linked control
						// from this key.
						strKey = "E";
						SendKey(strKey);
						break;

					//	Exponential "E-"
					case 33:
						// Sent as the two keystrokes "E" and "-".
						strKey = "E-";
						SendKey(strKey);
						break;

					default:
						// Covers digits, hex letters, separators and the binary 0/1 keys; in each
						// case the visible label is sent as typed text.
						strKey = btnKeySender.Text;

						//	Modify the key for:
						//	Time entry type
						if ((m_numKbdType == NumKeyboardType.TimeValues))
						{
							// In time mode the AM/PM labels become the single letters "a" and "p",
							// and the break leaves the switch before the label itself is sent.
							if ((strKey == "AM") || (strKey == "PM"))
							{
								if (strKey == "AM")
								{
									SendKey("a");
								}
								if (strKey == "PM")
								{
									SendKey("p");
								}
								break;
							}
						}
						SendKey(strKey);
						break;
				}
			}

			//	Send the KeyPressed event
			OnKeyPressed(new KeySentEventArgs(strKey));
		}

		//	Actual send method
		private void SendKey(string sKey)
		{
			// Empty keys are ignored; the linked control is focused first because SendKeys
			// delivers keystrokes to whichever control currently has focus.
			if ((sKey.Length > 0) && (m_linkedCtrl != null))
			{
				m_linkedCtrl.Focus();
				SendKeys.Send(sKey);
			}
		}
	}
}
