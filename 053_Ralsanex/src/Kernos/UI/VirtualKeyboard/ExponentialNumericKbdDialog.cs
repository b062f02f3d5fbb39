/*
 * A dialog for entering a number in exponential notation, built on the shared keyboard dialog with
 * a numeric keypad that types into the dialog's text field. The keypad's mask can be set directly
 * or through Settings, and SetReturnValue turns the typed text into a double.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	/// <summary>
	/// Summary description for ExponentialNumericKbdDialog.
	/// </summary>
	internal class ExponentialNumericKbdDialog : BaseKeyboardDialog
	{
        private NumericKeyboard kbdPad;
        private System.ComponentModel.IContainer components = null;

        public ExponentialNumericKbdDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        internal override void SetReturnValue()
        {
            // Allows surrounding whitespace, a sign, a decimal point and an exponent, but no
            // thousands separators, so "1.25E-03" parses to 0.00125.
            NumberStyles styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent;
            // double.Parse throws FormatException on empty or malformed text, using the current
            // culture's decimal separator.
            _enteredValue = double.Parse(this.txtField.Text, styles, CultureInfo.CurrentCulture);
        }

		public string MaskFormat
		{
			get
			{
				return kbdPad.MaskFormat;
			}
			set
			{
				kbdPad.MaskFormat = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

        public override VirtualKbdSettings Settings
        {
            get
            {
                return base.Settings;
            }
            set
            {
                // Copies the mask to the keypad before the base dialog stores the settings,
                // replacing the designer's default "0.00E-00".
                this.MaskFormat = value.MaskFormat;
                base.Settings = value;
            }
        }

        private void InitializeComponent()
        {
            this.kbdPad = new Ralsanex.Selnerix.UI.VirtualKeyboard.NumericKeyboard();
            this.SuspendLayout();
            // 
            // kbdPad
            // 
            this.kbdPad.AllowNegative = false;
            this.kbdPad.LinkedControl = this.txtField;
            this.kbdPad.Location = new System.Drawing.Point(6, 52);
            this.kbdPad.MaskFormat = "0.00E-00";
            this.kbdPad.Name = "kbdPad";
            this.kbdPad.NegativeExponential = true;
            this.kbdPad.NumKbdType = Ralsanex.Selnerix.UI.VirtualKeyboard.NumKeyboardType.ExponentialValues;
            this.kbdPad.Size = new System.Drawing.Size(324, 196);
            this.kbdPad.TabIndex = 4;
            // 
            // ExponentialNumericKbdDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(514, 254);
            this.Controls.Add(this.kbdPad);
            this.HelpVisible = true;
            this.Name = "ExponentialNumericKbdDialog";
            this.Text = "Enter a number";
            this.Controls.SetChildIndex(this.kbdPad, 0);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
