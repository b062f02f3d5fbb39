/*
 * Shows an on-screen numeric keypad linked to the inherited text field and turns that field's text
 * into _enteredValue. SetReturnValue parses the text as a double in float mode and as a long in
 * any other mode, using the current culture. NumericKbdType accepts only the float and integer
 * modes. AllowNegative is stored here and also passed to the keypad. When negatives are allowed,
 * OnKeyPress lets a typed minus toggle the sign.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Controls.Win;
using System.Globalization;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	/// <summary>
	/// Summary description for NumericKbdDialog.
	/// </summary>
	internal class NumericKbdDialog : BaseKeyboardDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private NumericKeyboard kbdPad;

		public NumericKbdDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		internal override void SetReturnValue()
		{
			// An empty field gives 0 instead of a parse error, but non-empty text that does not
			// parse makes Parse throw.
			if(txtField.Text.Length > 0)
			{
				if(kbdPad.NumKbdType == NumKeyboardType.FloatNumbers)
				{
					NumberStyles flags = (NumberStyles.Float | NumberStyles.AllowLeadingWhite | 
						NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
						NumberStyles.AllowDecimalPoint);
					_enteredValue = double.Parse(txtField.Text, flags, CultureInfo.CurrentCulture);
				}
				else
				{
					// Integer mode does not allow a decimal point, so "1.5" throws here, while
					// "-3" still parses.
					NumberStyles flags = (NumberStyles.Integer | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite);
					_enteredValue = long.Parse(txtField.Text, flags, CultureInfo.CurrentCulture);
				}
			}
			else
				_enteredValue = 0;
		}

		public NumKeyboardType NumericKbdType
		{
			get
			{
				return kbdPad.NumKbdType; 
			}
			set
			{
				// Any other mode is ignored, and the keypad keeps its current type.
				if(value == NumKeyboardType.FloatNumbers || 
					value == NumKeyboardType.IntegerNumbers)
					kbdPad.NumKbdType = value;
			}
		}

		/// <summary>
		/// The flag is kept here as well as in the keypad so that OnKeyPress can check it.
		/// </summary>
		private bool allowNegative = false;
		public bool AllowNegative
		{
			get
			{
				return allowNegative; 
			}
			set
			{
				allowNegative = value;
				kbdPad.AllowNegative = value;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Each minus press toggles the leading sign: "12" becomes "-12", and "-12" becomes
			// "12".
			if(e.KeyChar == '-' && allowNegative)
			{
				if(txtField.Text.StartsWith("-"))
					txtField.Text = txtField.Text.Remove(0, 1);
				else
					txtField.Text = txtField.Text.Insert(0, "-");
				e.Handled = true;
			}

			base.OnKeyPress (e);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.kbdPad = new Ralsanex.Selnerix.UI.VirtualKeyboard.NumericKeyboard();
			this.SuspendLayout();
			// 
			// kbdPad
			// 
			this.kbdPad.LinkedControl = this.txtField;
			this.kbdPad.Location = new System.Drawing.Point(6, 52);
			this.kbdPad.Name = "kbdPad";
			this.kbdPad.NegativeExponential = true;
			this.kbdPad.NumKbdType = Ralsanex.Selnerix.UI.VirtualKeyboard.NumKeyboardType.FloatNumbers;
			this.kbdPad.Size = new System.Drawing.Size(196, 160);
			this.kbdPad.TabIndex = 4;
			// 
			// NumericKbdDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(387, 213);
			this.Controls.Add(this.kbdPad);
			this.Name = "NumericKbdDialog";
			this.Text = "Enter a number";
			this.Controls.SetChildIndex(this.kbdPad, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
