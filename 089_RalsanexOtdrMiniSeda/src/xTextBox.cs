/*
 * A TextBox that, while DecimalDigitOnly is true (the default), blocks keystrokes other than
 * digits, backspace and the current culture's decimal separator. It also records itself in
 * ControlLostFocus when it loses focus.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace Ralsanex.Otdr.MiniSeda
{

	public class xTextBox : TextBox 
	{
		
		private System.Windows.Forms.Control controlLostFocus;

		public System.Windows.Forms.Control ControlLostFocus
		{
			get
			{
				return controlLostFocus;
			}
			set
			{
				controlLostFocus = value;
			}
		}

		private bool decimalDigitOnly;

		public bool DecimalDigitOnly
		{
			get
			{
				return decimalDigitOnly;
			}	
			set
			{
				decimalDigitOnly = value;
			}
		}

		public xTextBox()
		{
			decimalDigitOnly = true;
			this.Size = new System.Drawing.Size(75, 23);
			KeyPress += new KeyPressEventHandler(test_KeyPress);
			this.LostFocus += new System.EventHandler(this.xTextBox_LostFocus);
		}

		private void xTextBox_LostFocus(object sender, System.EventArgs e)
		{
			ControlLostFocus  = (System.Windows.Forms.Control)sender;
		}

		private CultureInfo GetCultureInfo()
		{
   			CultureInfo info = CultureInfo.CurrentCulture;
			return info;
		}

		private bool IsDotSeparator()
		{
			CultureInfo info = GetCultureInfo();

			// The key filter treats any separator other than "." as a comma.
			if(info.NumberFormat.NumberDecimalSeparator == ".")
			{return true;}
			return false;
		}

		private void test_KeyPress(object sender, KeyPressEventArgs e)
		{
			char decimalSeper;

			if(IsDotSeparator())
			{decimalSeper = '.';}
			else
			{decimalSeper = ',';}


			// Setting Handled drops the character, so under a culture that uses ",", typing "." or
			// "-" is blocked.
			if ((decimalDigitOnly == true) && (Char.IsDigit(e.KeyChar) != true) && 

				(e.KeyChar != (char)(Keys.Back)) && (e.KeyChar != decimalSeper))
				e.Handled = true;
		}
	}
}
