using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    ///		A textbox that only accepts numeric input.
    /// </summary>
    public class XNumericTextBox : XTextBox
    {
		// Multi-char weirdness is to workaround .net textbox bug (hack)
		private const string TempNegativeSign = "?";
		private const string TempDecimalSeparator = "*";

		private const int KeyCharFSlash = 47;
		private const int KeyCharMinus = 45;
		private const int KeyCharBackspace = 8;
		
		private bool isNegativeAllowed = false;
		private NumberFormatInfo numberFormat;

		// Textbox state variables.
		private char negativeChar = '-';
		private char decimalChar = '.';
		private bool ignoreTextChanged = false;
		private bool useTempNegativeChar = false;
		private bool useTempDecimalChar = false;
		private int prevSelectionStart = 0;

		public XNumericTextBox()
		{
			this.NumberFormat = CultureInfo.CurrentCulture.NumberFormat;
			this.KeyPress += new KeyPressEventHandler(OnTextBoxKeyPress);
		}

		/// <summary>
		/// Allows you to override how the textbox displays and parses its contents
		/// using NumberFormatInfo. For example, to allow currency you would
		/// include the currency symbol in the NegativeSign and NumberDecimalSeparator. 
		/// </summary>
		[	DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue((string)null)
		]
		public NumberFormatInfo NumberFormat
		{
			get{return numberFormat;}
			set
			{
				numberFormat = (value == null) ? CultureInfo.CurrentCulture.NumberFormat : value;
				// Test for clashes with temporary multi-char settings.
				if (numberFormat.NegativeSign != "-")
				{
					negativeChar = TempNegativeSign[0];
					useTempNegativeChar = true;
				}
				else 
				{
					negativeChar = '-';
					useTempNegativeChar = false;
				}
				
				if (numberFormat.NumberDecimalSeparator != ".")
				{
					decimalChar = TempDecimalSeparator[0];
					useTempDecimalChar = true;
				}
				else
				{
					decimalChar = '.';
					useTempDecimalChar = false;
				}
			}
		}
	
		[	DefaultValue(false)]
		public bool IsNegativeAllowed
		{
			get {return isNegativeAllowed; }
			set {isNegativeAllowed = value; }
		}

		private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			// Handle decimal etc..
			string keyChar = e.KeyChar.ToString();
			// Contains matches any character of the separator, so each char of a multi-character
			// separator is accepted on its own.
			if (numberFormat.NumberDecimalSeparator.Contains(keyChar))
			{
				// Don't allow a decimal separator if set to zero places.
				if (numberFormat.NumberDecimalDigits <= 0)
				{
					e.Handled = true;
					return;
				}

				// Don't allow a decimal separator if one already exists (outside of the selection).
				int decIndex = this.Text.IndexOf(numberFormat.NumberDecimalSeparator);
				// A second separator is rejected unless the existing one lies inside the selection
				// about to be overwritten.
				if (decIndex != -1 && 
				    (this.SelectionLength == 0 || decIndex < this.SelectionStart || decIndex >= this.SelectionStart + this.SelectionLength))
				{
					e.Handled = true;
					return;
				}
			}
			else if (numberFormat.NegativeSign.Contains(keyChar))
			{
				// Negative keys fall through and are not marked handled; OnTextChanged strips
				// misplaced signs afterwards.
				if (isNegativeAllowed && !(this.Text.IndexOf(numberFormat.NegativeSign) > -1))
				{
					int negIndex = this.Text.IndexOf(numberFormat.NegativeSign);
					if (negIndex != -1 && 
					    (this.SelectionLength == 0 || negIndex < this.SelectionStart || negIndex >= this.SelectionStart + this.SelectionLength))
					{
						e.Handled = true;
						return;
					}
				}
			}
			else if (!(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) ||
				e.KeyChar == KeyCharBackspace))
			{
				e.Handled = true;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// Try to avoid infinite loops.
			if (ignoreTextChanged)
			{
				// Reset caret position after replacing text.
				this.SelectionStart = Math.Max(Math.Min(prevSelectionStart, Text.Length), 0);
				return;
			}

			// If no text then nows a good time to exit as there
			// is nothing to validate.
			if (!String.IsNullOrEmpty(this.Text))
			{
				// Validate that different subcomponents are valid re. negatives and decimals
				bool fixText = false;
				int negIndex = -1;
				int decIndex = -1;

				// Get a cleaned up copy of text to parse.
				string text = this.Text;

				// Handle symbols if using multichar.
				if (text.Contains(numberFormat.NegativeSign))
				{
					if (!isNegativeAllowed)
					{
						text = text.Replace(numberFormat.NegativeSign, String.Empty);
						fixText = true;
					}
					else
					{	
						if (useTempNegativeChar)
						{
							text = text.Replace(TempNegativeSign, String.Empty);
							text = text.Replace(numberFormat.NegativeSign, TempNegativeSign);
						}
						negIndex = text.IndexOf(negativeChar);
						if (negIndex > 0)
						{
							text.Remove(negIndex, 1);
							negIndex = -1;
							fixText = true;
						}
					}
				}

				if (text.Contains(numberFormat.NumberDecimalSeparator))
				{
					if (numberFormat.NumberDecimalDigits <= 0)
					{
						text = text.Replace(numberFormat.NumberDecimalSeparator, String.Empty);
						fixText = true;
					}
					else 
					{
						if (useTempDecimalChar)
						{
							text = text.Replace(TempDecimalSeparator, String.Empty);
							text = text.Replace(numberFormat.NumberDecimalSeparator, TempDecimalSeparator);
						}
						// Only the last separator is kept; earlier ones are removed below, e.g.
						// "1.2.3" becomes "12.3".
						decIndex = text.LastIndexOf(decimalChar);
					}
				}

				// Run through each character of the soon to be displayed text.
				// Remove any that aren't numeric.
				{
					int i = 0;
					while (i < text.Length)
					{
						char c = text[i];
						// Each removal shifts later characters left, so the kept indexes are
						// decremented to stay aligned.
						if (char.IsDigit(c) || (c == negativeChar && i == negIndex) || (c == decimalChar && i == decIndex))
						{
							i++;
							continue;
						}
						text = text.Remove(i, 1);
						negIndex--;
						decIndex--;
						fixText = true;
					}
				}

				// Put back any multi-chars if needed.
				if (useTempNegativeChar)
				{
					text = text.Replace(TempNegativeSign, numberFormat.NegativeSign);
				}
				if (useTempDecimalChar)
				{
					text = text.Replace(TempDecimalSeparator, numberFormat.NumberDecimalSeparator);
				}

				// Only set text if we have to because setting text invokes
				// more textchanged events and could cause infinite loop.
				if (fixText)
				{	
					// The caret is saved before Text is set so it can be restored, clamped to the
					// new length.
					ignoreTextChanged = true;
					prevSelectionStart = this.SelectionStart;
					this.Text = text;
					ignoreTextChanged = false;
				}
			}

			// Runs after validation, so listeners see the corrected text.
			base.OnTextChanged(e);
		}
    }
}
