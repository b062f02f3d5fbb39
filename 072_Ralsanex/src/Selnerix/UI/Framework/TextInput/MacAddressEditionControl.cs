/*
 * Provides a WinForms control for editing a MAC address in six two-character text boxes separated
 * by colon labels, with spin up/down keypad buttons and a drop-down button of previous entries.
 * The constructor builds the designer controls, then gives the boxes and spin buttons to a
 * splitter helper. The helper's key-press events are re-raised through the base class's
 * notifications. Assigning Text passes the whole string, with ':' as separator, to the helper for
 * the boxes. Picking a drop-down entry reports that entry's text as a previous-entry selection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Selnerix.UI.Framework.TextInput.Properties;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
	public class MacAddressEditionControl : EditionControl
	{
		/// <summary>
		/// Owns the six boxes and both spin buttons; Text, selection and key handling all go
		/// through it.
		/// </summary>
		private MultiTextBoxStringSplitterHelper m_multiTextBoxStringSplitterHelper = null;
		private ButtonSelectionAnimationHelper m_buttonSelectionAnimationHelper = null;
		private System.ComponentModel.IContainer components = null;

		public MacAddressEditionControl()
		{
			InitializeComponent();
			SetStrings();

			// The boxes are passed in on-screen left-to-right order (x = 3, 48, 93, 138, 183,
			// 228), so the array order is the order of the address parts.
			m_multiTextBoxStringSplitterHelper = new MultiTextBoxStringSplitterHelper(
				new TextBox[]
				{
					m_txtMacPart1,
					m_txtMacPart2,
					m_txtMacPart3,
					m_txtMacPart4,
					m_txtMacPart5,
					m_txtMacPart6
				}, 
				m_btnSpinUp,
				m_btnSpinDown);

			m_buttonSelectionAnimationHelper = new ButtonSelectionAnimationHelper(m_btnPreviousMacs);

			// The helper's key events are forwarded unchanged so that listeners on the base class
			// see presses from any of the six boxes.
			m_multiTextBoxStringSplitterHelper.SpecialKeyPress += new EditionControlSpecialKeyPress(MultiTextBoxStringSplitterHelperSpecialKeyPress);
			m_multiTextBoxStringSplitterHelper.NormalKeyPress += new EditionControlNormalKeyPress(MultiTextBoxStringSplitterHelperNormalKeyPress);
			
		}

		private void SetStrings()
		{
			m_btnPreviousMacs.Text = Resources.PreviousMACs;
		}

		private void MultiTextBoxStringSplitterHelperSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
		{
			OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
		}

		private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
		{
			OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
		}

		private void m_btnPreviousMacs_DropDownElementClick(IXComboButtonDropDownElement xComboButtonDropDownElement)
		{
			// Only the element's text is reported; the preset object it came from is not kept.
			OnEditionControlPreviousEntrySelection(xComboButtonDropDownElement.Text);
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
				// The getter returns base.Text, so it reports the last string assigned here rather
				// than reading back the six boxes.
				m_multiTextBoxStringSplitterHelper.SetText(value, ':');
				
			}
		}

		public override void SetSelectionState(int selectionStart, int selectionLenght)
		{
			m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The animation helper paints before base.OnPaint runs and raises Paint to
			// subscribers.
			m_buttonSelectionAnimationHelper.Paint(e);
			base.OnPaint(e);
		}

		public override void SetFocus()
		{
			m_txtMacPart1.Focus();
		}

		public void SetFocusOnPreviousButton()
		{
			m_btnPreviousMacs.Focus();
		}

		public override ITextInputPresets Presets
		{
			set
			{
				// The list is cleared before any check, so old entries never survive an
				// assignment. Null hides the button. An empty set shows it disabled. Otherwise one
				// element is added per preset, in enumeration order.
				m_btnPreviousMacs.DropDownElements.Clear();
				if(value == null)
				{
					m_btnPreviousMacs.Visible = false;
					return;
				}

				if(value.Count == 0)
				{
					m_btnPreviousMacs.Visible = true;
					m_btnPreviousMacs.Enabled = false;
					return;
				}

				m_btnPreviousMacs.Visible = true;
				m_btnPreviousMacs.Enabled = true;
				m_btnPreviousMacs.DropDownElementsColumnCount = value.ColumnCount;
				foreach(ITextInputPreset textInputPreset in value)
					m_btnPreviousMacs.DropDownElements.Add(new XComboButtonDropDownElement(textInputPreset.StringValue));
				
			}
		}

		#region Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();

				if(m_buttonSelectionAnimationHelper != null)
				{
					// Nulling the field makes a second Dispose call skip the helper.
					m_buttonSelectionAnimationHelper.Dispose();
					m_buttonSelectionAnimationHelper = null;
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_txtMacPart1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_lblColon1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_txtMacPart2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_lblColon2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_txtMacPart3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_lblColon3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_txtMacPart4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_btnPreviousMacs = new Ralsanex.Selnerix.Windows.Controls.XComboButton();
			this.m_txtMacPart6 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_lblColon5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_txtMacPart5 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_lblColon4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_btnSpinDown = new KeypadButton();
			this.m_btnSpinUp = new KeypadButton();
			this.SuspendLayout();
			// 
			// m_txtMacPart1
			// 
			this.m_txtMacPart1.AcceptsTab = true;
			this.m_txtMacPart1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_txtMacPart1.AvsRegistrationName = null;
			this.m_txtMacPart1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_txtMacPart1.Location = new System.Drawing.Point(3, 51);
			this.m_txtMacPart1.Name = "m_txtMacPart1";
			this.m_txtMacPart1.Size = new System.Drawing.Size(32, 23);
			this.m_txtMacPart1.TabIndex = 0;
			this.m_txtMacPart1.Text = "00";
			this.m_txtMacPart1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtMacPart1.TextInputManager = null;
			// 
			// m_lblColon1
			// 
			this.m_lblColon1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_lblColon1.AvsRegistrationName = null;
			this.m_lblColon1.BackColor = System.Drawing.Color.Transparent;
			this.m_lblColon1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblColon1.ForeColor = System.Drawing.Color.White;
			this.m_lblColon1.Location = new System.Drawing.Point(37, 54);
			this.m_lblColon1.Name = "m_lblColon1";
			this.m_lblColon1.Size = new System.Drawing.Size(9, 16);
			this.m_lblColon1.TabIndex = 1;
			this.m_lblColon1.Text = ":";
			this.m_lblColon1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_txtMacPart2
			// 
			this.m_txtMacPart2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_txtMacPart2.AvsRegistrationName = null;
			this.m_txtMacPart2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_txtMacPart2.Location = new System.Drawing.Point(48, 51);
			this.m_txtMacPart2.Name = "m_txtMacPart2";
			this.m_txtMacPart2.Size = new System.Drawing.Size(32, 23);
			this.m_txtMacPart2.TabIndex = 2;
			this.m_txtMacPart2.Text = "00";
			this.m_txtMacPart2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtMacPart2.TextInputManager = null;
			// 
			// m_lblColon2
			// 
			this.m_lblColon2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_lblColon2.AvsRegistrationName = null;
			this.m_lblColon2.BackColor = System.Drawing.Color.Transparent;
			this.m_lblColon2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblColon2.ForeColor = System.Drawing.Color.White;
			this.m_lblColon2.Location = new System.Drawing.Point(82, 54);
			this.m_lblColon2.Name = "m_lblColon2";
			this.m_lblColon2.Size = new System.Drawing.Size(9, 16);
			this.m_lblColon2.TabIndex = 3;
			this.m_lblColon2.Text = ":";
			this.m_lblColon2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_txtMacPart3
			// 
			this.m_txtMacPart3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_txtMacPart3.AvsRegistrationName = null;
			this.m_txtMacPart3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_txtMacPart3.Location = new System.Drawing.Point(93, 51);
			this.m_txtMacPart3.Name = "m_txtMacPart3";
			this.m_txtMacPart3.Size = new System.Drawing.Size(32, 23);
			this.m_txtMacPart3.TabIndex = 4;
			this.m_txtMacPart3.Text = "00";
			this.m_txtMacPart3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtMacPart3.TextInputManager = null;
			// 
			// m_lblColon3
			// 
			this.m_lblColon3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_lblColon3.AvsRegistrationName = null;
			this.m_lblColon3.BackColor = System.Drawing.Color.Transparent;
			this.m_lblColon3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblColon3.ForeColor = System.Drawing.Color.White;
			this.m_lblColon3.Location = new System.Drawing.Point(127, 54);
			this.m_lblColon3.Name = "m_lblColon3";
			this.m_lblColon3.Size = new System.Drawing.Size(9, 16);
			this.m_lblColon3.TabIndex = 5;
			this.m_lblColon3.Text = ":";
			this.m_lblColon3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_txtMacPart4
			// 
			this.m_txtMacPart4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_txtMacPart4.AvsRegistrationName = null;
			this.m_txtMacPart4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_txtMacPart4.Location = new System.Drawing.Point(138, 51);
			this.m_txtMacPart4.Name = "m_txtMacPart4";
			this.m_txtMacPart4.Size = new System.Drawing.Size(32, 23);
			this.m_txtMacPart4.TabIndex = 6;
			this.m_txtMacPart4.Text = "00";
			this.m_txtMacPart4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtMacPart4.TextInputManager = null;
			// 
			// m_lblTitle
			// 
			this.m_lblTitle.AutoSize = true;
			this.m_lblTitle.AvsRegistrationName = null;
			this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblTitle.ForeColor = System.Drawing.Color.White;
			this.m_lblTitle.Location = new System.Drawing.Point(3, 0);
			this.m_lblTitle.Name = "m_lblTitle";
			this.m_lblTitle.Size = new System.Drawing.Size(81, 13);
			this.m_lblTitle.TabIndex = 12;
			this.m_lblTitle.Text = "MAC Address";
			// 
			// m_btnPreviousMacs
			// 
			this.m_btnPreviousMacs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnPreviousMacs.AvsRegistrationName = null;
			this.m_btnPreviousMacs.DropDownElementsColumnCount = 1;
			this.m_btnPreviousMacs.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_btnPreviousMacs.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_btnPreviousMacs.Location = new System.Drawing.Point(339, 46);
			this.m_btnPreviousMacs.Name = "m_btnPreviousMacs";
			this.m_btnPreviousMacs.Size = new System.Drawing.Size(152, 32);
			this.m_btnPreviousMacs.TabIndex = 11;
			this.m_btnPreviousMacs.Text = "Previous MAC Addresses";
			this.m_btnPreviousMacs.UseVisualStyleBackColor = true;
			this.m_btnPreviousMacs.DropDownElementClick += new Ralsanex.Kernos.Windows.Controls.ComboButtonDropDownElementClickEventHandler(this.m_btnPreviousMacs_DropDownElementClick);
			// 
			// m_txtMacPart6
			// 
			this.m_txtMacPart6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_txtMacPart6.AvsRegistrationName = null;
			this.m_txtMacPart6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_txtMacPart6.Location = new System.Drawing.Point(228, 51);
			this.m_txtMacPart6.Name = "m_txtMacPart6";
			this.m_txtMacPart6.Size = new System.Drawing.Size(32, 23);
			this.m_txtMacPart6.TabIndex = 10;
			this.m_txtMacPart6.Text = "00";
			this.m_txtMacPart6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtMacPart6.TextInputManager = null;
			// 
			// m_lblColon5
			// 
			this.m_lblColon5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_lblColon5.AvsRegistrationName = null;
			this.m_lblColon5.BackColor = System.Drawing.Color.Transparent;
			this.m_lblColon5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblColon5.ForeColor = System.Drawing.Color.White;
			this.m_lblColon5.Location = new System.Drawing.Point(217, 54);
			this.m_lblColon5.Name = "m_lblColon5";
			this.m_lblColon5.Size = new System.Drawing.Size(9, 16);
			this.m_lblColon5.TabIndex = 9;
			this.m_lblColon5.Text = ":";
			this.m_lblColon5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_txtMacPart5
			// 
			this.m_txtMacPart5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_txtMacPart5.AvsRegistrationName = null;
			this.m_txtMacPart5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_txtMacPart5.Location = new System.Drawing.Point(183, 51);
			this.m_txtMacPart5.Name = "m_txtMacPart5";
			this.m_txtMacPart5.Size = new System.Drawing.Size(32, 23);
			this.m_txtMacPart5.TabIndex = 8;
			this.m_txtMacPart5.Text = "00";
			this.m_txtMacPart5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtMacPart5.TextInputManager = null;
			// 
			// m_lblColon4
			// 
			this.m_lblColon4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_lblColon4.AvsRegistrationName = null;
			this.m_lblColon4.BackColor = System.Drawing.Color.Transparent;
			this.m_lblColon4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblColon4.ForeColor = System.Drawing.Color.White;
			this.m_lblColon4.Location = new System.Drawing.Point(172, 54);
			this.m_lblColon4.Name = "m_lblColon4";
			this.m_lblColon4.Size = new System.Drawing.Size(9, 16);
			this.m_lblColon4.TabIndex = 7;
			this.m_lblColon4.Text = ":";
			this.m_lblColon4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_btnSpinDown
			// 
			this.m_btnSpinDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_btnSpinDown.AvsRegistrationName = null;
			this.m_btnSpinDown.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(32)), ((System.Byte)(64)), ((System.Byte)(96)));
			this.m_btnSpinDown.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.m_btnSpinDown.ForeColor = System.Drawing.Color.LightSteelBlue;
			this.m_btnSpinDown.Location = new System.Drawing.Point(3, 75);
			this.m_btnSpinDown.Name = "m_btnSpinDown";
			this.m_btnSpinDown.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_DOWN;
			this.m_btnSpinDown.SendKeyString = "";
			this.m_btnSpinDown.Size = new System.Drawing.Size(32, 21);
			this.m_btnSpinDown.TabIndex = 14;
			this.m_btnSpinDown.TabStop = false;
			this.m_btnSpinDown.Text = "6";
			this.m_btnSpinDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_btnSpinDown.UseVisualStyleBackColor = false;
			// 
			// m_btnSpinUp
			// 
			this.m_btnSpinUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_btnSpinUp.AvsRegistrationName = null;
			this.m_btnSpinUp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(32)), ((System.Byte)(64)), ((System.Byte)(96)));
			this.m_btnSpinUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.m_btnSpinUp.ForeColor = System.Drawing.Color.LightSteelBlue;
			this.m_btnSpinUp.Location = new System.Drawing.Point(3, 29);
			this.m_btnSpinUp.Name = "m_btnSpinUp";
			this.m_btnSpinUp.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_UP;
			this.m_btnSpinUp.SendKeyString = "";
			this.m_btnSpinUp.Size = new System.Drawing.Size(32, 21);
			this.m_btnSpinUp.TabIndex = 13;
			this.m_btnSpinUp.TabStop = false;
			this.m_btnSpinUp.Text = "5";
			this.m_btnSpinUp.UseVisualStyleBackColor = false;
			// 
			// MacAddressEditionControl
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.m_btnSpinDown);
			this.Controls.Add(this.m_btnSpinUp);
			this.Controls.Add(this.m_txtMacPart6);
			this.Controls.Add(this.m_lblColon5);
			this.Controls.Add(this.m_txtMacPart5);
			this.Controls.Add(this.m_lblColon4);
			this.Controls.Add(this.m_btnPreviousMacs);
			this.Controls.Add(this.m_lblTitle);
			this.Controls.Add(this.m_txtMacPart4);
			this.Controls.Add(this.m_lblColon3);
			this.Controls.Add(this.m_txtMacPart3);
			this.Controls.Add(this.m_lblColon2);
			this.Controls.Add(this.m_txtMacPart2);
			this.Controls.Add(this.m_lblColon1);
			this.Controls.Add(this.m_txtMacPart1);
			this.Name = "MacAddressEditionControl";
			this.Size = new System.Drawing.Size(494, 97);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtMacPart1;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon1;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtMacPart2;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon2;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtMacPart3;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon3;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtMacPart4;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;
		private Ralsanex.Selnerix.Windows.Controls.XComboButton m_btnPreviousMacs;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtMacPart6;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon5;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtMacPart5;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon4;
		/// <summary>
		/// Both spin buttons have TabStop false, so tabbing moves only through the boxes and the
		/// drop-down button. They send VK_DOWN and VK_UP key codes instead of text.
		/// </summary>
		private KeypadButton m_btnSpinDown;
		private KeypadButton m_btnSpinUp;

	}
}
