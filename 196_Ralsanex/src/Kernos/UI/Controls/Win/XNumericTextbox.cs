/*
 * Restricts a Windows Forms TextBox to numeric input and keeps a double value in step with the
 * text. Each typed character is checked by building the text it would produce and testing the
 * decimal precision and that it parses under the chosen NumberStyles. Pastes are intercepted in
 * WndProc and the combined text is checked the same way. OnTextChanged parses the text back into
 * the stored value, while assigning Value or Format writes the value out as text. On leaving, a
 * value that is left as zero with a leading minus is reset to zero, and the text can optionally be
 * reformatted. MinValue and MaxValue are consulted only by IsInLimits and IsValid, not during
 * typing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.UI.Controls.Win
{
    /// <summary>
    /// Summary description for XNumericTextBox.
    /// </summary>
    public class XNumericTextBox : System.Windows.Forms.TextBox
    {
        #region DLLImport
        /// <summary>
        /// The Win32 MessageBeep call, used to sound a beep when an entry or paste is rejected and
        /// BeepOnErrorEntry is on.
        /// </summary>
        [DllImport("user32",CharSet=CharSet.Auto,ExactSpelling=true)]
        private static extern bool MessageBeep(uint uType);
        #endregion

        #region designer components
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region fields
        private bool m_allowNegative = true;
        private NumberStyles m_fieldType = NumberStyles.Float;
        /// <summary>
        /// The defaults span the whole double range, so any parsed number passes the limit checks
        /// until they are changed.
        /// </summary>
        private double m_minValue = double.MinValue;
        private double m_maxValue = double.MaxValue;
        private double m_value = 0;
        /// <summary>
        /// -1 turns the decimal digit limit off; any value of 0 or more caps the digits after the
        /// separator.
        /// </summary>
        private int m_precision = -1;
        private string m_format = string.Empty;
        private bool m_beepOnErrorEntry = false;
        private bool m_validateValue = true;
        private bool m_formatValueOnLeave = false;
        #endregion

        public XNumericTextBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Writing base.Text raises OnTextChanged, which parses "0" into the stored value.
            base.Text = "0";
        }

        #region properties
        [Browsable(false),DefaultValue("0")]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Null or empty text is stored as "0".
                string cleanText = (value == null ||value == string.Empty)?
                    "0": value;

                if(this.MaxLength > 0)
                {
                    cleanText = cleanText.Length > this.MaxLength? 
                        cleanText.Substring(0,this.MaxLength) : cleanText;

                    //This is so the user can enter a negative e.g. -.12
                    if(cleanText.EndsWith("".PadRight(1,Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0])))
                    {
                        base.Text = cleanText.Remove(cleanText.Length -1 ,1);
                    }
                    else
                    {
                        base.Text = cleanText;
                    }
                }
                else
                {
                    base.Text = cleanText;
                }
            }
        }

        [Browsable(true),DefaultValue(0d)]
        public double Value
        {
            get { return m_value; }
            set 
            {
                // NaN becomes 0 only while ValidateValue is on; otherwise NaN is kept and
                // formatValue writes empty text.
                m_value = (m_validateValue && double.IsNaN(value)) ? 
                    0 : value;
                formatValue();
            }
        }

        [Browsable(true),DefaultValue(double.MaxValue)]
        public double MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }

        [Browsable(true), DefaultValue(double.MinValue)]
        public double MinValue
        {
            get { return m_minValue; }
            set { m_minValue = value; }
        }

        [Browsable(true), DefaultValue(NumberStyles.Float)]
        public NumberStyles NumberStyle
        {
            get {return m_fieldType; }
            set { m_fieldType = value; }
        }
        
        [Browsable(true),DefaultValue(true)]
        public bool AllowNegative
        {
            get { return m_allowNegative; }
            set { m_allowNegative = value; }
        }

        public ValidValue IsInLimits
        {
            get
            {
                ValidValue isvalid = ValidValue.Valid;

                double val = double.NaN;

                // Parsed with the NumberStyle flags and the current culture; text that does not
                // parse is reported as Invalid before any limit is tested.
                if(!double.TryParse(this.Text,m_fieldType,null,out val))
                {
                    isvalid = ValidValue.Invalid;
                }
                else if(double.IsNaN(val))
                {
                    isvalid = ValidValue.Invalid;
                }

                // The minimum is tested before the maximum, e.g. with MinValue 0 the text "-2"
                // gives UnderLimit.
                if(isvalid == ValidValue.Valid)
                {
                    if(val < m_minValue) 
                        isvalid = ValidValue.UnderLimit;
                }

                if(isvalid == ValidValue.Valid)
                {
                    if(val > m_maxValue)
                        isvalid = ValidValue.OverLimit;
                }

                return isvalid;
            }
        }

        [Browsable(true), DefaultValue(-1)]
        public int Precision
        {
            get { return m_precision; }
            set { m_precision = value; }
        }

        [Browsable(true), DefaultValue("")]
        public string Format
        {
            get {return m_format; }
            // Changing the format rewrites the text at once from the stored value.
            set { m_format = value; formatValue();  }
        }
                
        [Browsable(true), DefaultValue(true)]
        public bool ValidateValue
        {
            get { return m_validateValue; }
            set { m_validateValue = value; }
        }
        
        [Browsable(true), DefaultValue(false)]
        public bool FormatValueOnLeave
        {
            get { return m_formatValueOnLeave; }
            set { m_formatValueOnLeave = value; }
        }

        [Browsable(true), DefaultValue(false)]
        public bool BeepOnErrorEntry
        {
            get { return m_beepOnErrorEntry; }
            set { m_beepOnErrorEntry = value; }
        }
        #endregion property setters/getters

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

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Read-only boxes pass every key to the base handler unfiltered.
            if(this.ReadOnly)
            {
                base.OnKeyPress (e);
                return;
            }
            bool doBeep = true;

            // Digits are accepted only if the text they would produce passes ValidateEntry.
            if (e.KeyChar >= '0' && e.KeyChar <= '9')
            {
                //numeric 0-9
                e.Handled = !ValidateEntry(e.KeyChar);

            }
            else if (Char.IsControl(e.KeyChar))
            {
                //some control character
                e.Handled = false;
            }
            else if (e.KeyChar == '-')
            {
                if (m_allowNegative == false)
                {
                    e.Handled = true;
                    base.OnKeyPress (e);
                    return;
                }
                else if (this.Text.Trim().Length == 0 ||
                    this.SelectionLength == this.Text.Length)
                {
                    e.Handled = false;
                }
                else 
                {
                    e.Handled = true;
                    doBeep = false;

                    double d;
                    if (double.TryParse(this.Text, 
                        m_fieldType, 
                        null,
                        out d))
                    {
                        d *= -1;
                        // Negating zero shows no sign, so a "-" is put before the zero when the
                        // text has none.
                        if (d == 0)
                        {
                            this.Text = 
                                ((this.Text.IndexOf('-') == -1) ? "-" : "")
                                + d.ToString();
                        }
                        else
                        {
                            this.Text = d.ToString();
                        }
                        // After a sign toggle the caret is placed at the end of the text.
                        this.SelectionStart = this.Text.Length;
                    }
                }
            }
            else if (e.KeyChar == ' ')
            {
                e.Handled = true;
                doBeep = false;
            }
            else if (e.KeyChar == Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0])
            {
				bool allowDecimal = (((int)m_fieldType & (int)NumberStyles.AllowDecimalPoint) != 0);
                e.Handled = !allowDecimal || !ValidateEntry(e.KeyChar);
            }
            else 
            {
                e.Handled = !ValidateEntry(e.KeyChar);
            }

            // A beep sounds only for rejected keys, and never for a space or a sign toggle.
            if (doBeep && e.Handled && this.m_beepOnErrorEntry)
            {
                MessageBeep(uint.MaxValue);
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Builds the text the key would produce, replacing a selection or inserting at the caret,
        /// then checks that candidate.
        /// </summary>
        private bool ValidateEntry(char c)
        {
            string curText = this.Text;
            string tempText = "";
            int start = this.SelectionStart; 
            
           if (this.SelectionLength > 0  && this.SelectionStart >= 0)
           {
               tempText = curText.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, c.ToString());
            }
            else
            {
                tempText = curText.Insert(start, c.ToString());
            }
            
            int pos;
            if (c == Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0])
            {
                pos = tempText.IndexOf(c);
                // A second decimal separator is rejected, except when the first one is at index 0.
                if (pos != 0 && tempText.IndexOf(c,pos + 1) != -1)
                {
                    return false;
                }
            }        
		        // A lone sign is accepted so that a negative or explicitly positive number can be
		        // started.
		        if (m_allowNegative && (tempText == "-" || tempText == "+"))
		        {
			        return true;
		        }
		        // A lone separator is checked as separator plus "0" so that it parses.
		        if (tempText == "".PadRight(1,c) &&
                   c == Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0])
		        {
			        tempText += "0";
		        }

		        // Precision is checked with trailing spaces removed, then the untrimmed text must
		        // parse, e.g. precision 2 and "1.234" fail.
		        return validatePrecision(tempText.TrimEnd(' ')) &&
				        isTextValid(tempText);
        
    }

    /// <summary>
    /// This is to determine if window is in an invalid state
    /// </summary>
    /// <returns></returns>
        public bool IsValid()
        {
            bool rtn = false;

            // Partial entries count as not valid without parsing.
            if (this.Text.Length == 0 || this.Text == "-" || this.Text == Application.CurrentCulture.NumberFormat.NumberDecimalSeparator)
            {
                return false;
            }

            try
            {
                // Uses double.Parse with its default styles and the current culture, not the
                // NumberStyle setting, then requires MinValue <= d <= MaxValue.
                double d = double.Parse(this.Text);
                if (d >= m_minValue && d <= m_maxValue)
                {
                    rtn = true;
                }
                return rtn;
            }
            catch
            {
                rtn = false;
                return rtn;
            }
        }

        /// <summary>
        /// NaN gives empty text, an empty format gives the default ToString, and otherwise the
        /// format string is used, e.g. 3.5 with "0.00" gives "3.50"; because it writes base.Text,
        /// OnTextChanged then parses the result.
        /// </summary>
        protected virtual void formatValue()
        {
            if (double.IsNaN(m_value))
            {
                base.Text = string.Empty;
            }
            else if (m_format == string.Empty)
            {
                base.Text = m_value.ToString();
            }
            else
            {
                base.Text = m_value.ToString(m_format);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Empty text, a lone "-" or a lone separator is left unparsed, so the stored value
            // keeps its previous number while the user is still typing.
            if (this.Text.Length == 0 || this.Text == "-" || this.Text == Application.CurrentCulture.NumberFormat.NumberDecimalSeparator)
            {
                base.OnTextChanged (e);
                return;
            }

            try
            {
                m_value = double.Parse(this.Text);
            }
            catch
            {
                // Text that does not parse sets the stored value to zero; the finally block still
                // raises TextChanged.
                m_value = 0;
            }
            finally
            {
                base.OnTextChanged (e);
            }

        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave (e);
            double val = double.NaN;
            // TryParse sets val to zero when parsing fails, so a failed parse such as a lone "-"
            // reaches the zero check below.
            double.TryParse(this.Text,m_fieldType,null,out val);
            
            if(m_validateValue)
            {
                // With validation on, text that starts with a minus (after trimming whitespace)
                // and comes out as zero is rewritten through Value, e.g. "-" or "-0" become "0".
                if(double.IsNaN(val) || 
                    (val == 0 && this.Text.TrimStart(new char[0]).StartsWith("-")) )
                {
                    this.Value = 0;
                }
            }

            // Reformatting on leave needs a non-empty Format; a failed parse leaves val at 0,
            // which is then formatted.
            if(m_formatValueOnLeave &&
                m_format != string.Empty &&
                !double.IsNaN(val))
            {
                string resultText = val.ToString(m_format);
                if(this.Text != resultText)
                {
                    //because of how validateEntry works this is not enough to stop the loss of a character
                    //we will however handle this below:
                    if(this.MaxLength == 0 || 
                        (this.MaxLength > 0 && resultText.Length <= this.MaxLength ))
                    {
                        this.Text = resultText;
                    }
                    
                }
            }

        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Cut, copy and clear go straight to the base handler; only paste is checked.
                case 0x300:
                    //cut
                    break;
                case 0x301:
                    //copy
                    break;
                case 0x302:
                    // paste
                    if(!isPastValid())
                    {
                        // A rejected paste returns without calling the base handler, so the edit
                        // control never inserts the data.
                        m.Result = new IntPtr(1);
                        if(m_beepOnErrorEntry)
                        {
                            MessageBeep(uint.MaxValue);
                        }

                        return;
                    }
                    break;
                case 0x303:
                    //clear
                    break;
                default:
                    break;
            }

            base.WndProc (ref m);
        }

        private bool isPastValid()
        {
            IDataObject iData = Clipboard.GetDataObject();

            // Clipboard content without text is let through unchecked.
            if(!iData.GetDataPresent(DataFormats.Text))
            {
                return true;
            }

            string dataText = (string)iData.GetData(DataFormats.Text);

            int past_length;
            if(this.MaxLength > 0)
            {
                // The pasted text is cut to the room left, e.g. MaxLength 6, text "1234" with 1
                // selected character and clipboard "5678" leave room 3, so "567" is checked.
                past_length = this.MaxLength - this.Text.Length + this.SelectionLength;
                past_length = past_length <= dataText.Length ? past_length : dataText.Length;
                dataText = dataText.Substring(0,past_length);
            }

            // The candidate replaces the selection with the pasted text at the caret, as the paste
            // itself would.
            string checkText = this.Text;
            if (this.SelectionLength > 0  && this.SelectionStart >= 0)
            {
                checkText = checkText.Remove(this.SelectionStart, this.SelectionLength);
            }
            checkText = checkText.Insert(this.SelectionStart, dataText);

            return isLengthOnPastValid(checkText)
                && validatePrecision(checkText)
                && isTextValid(checkText)
                && (m_allowNegative || double.Parse(checkText, m_fieldType) >= 0);
        }

        private bool isTextValid(string text)
        {
            double d;
            // The null format provider means the current culture's number rules apply.
            return double.TryParse(text,
                m_fieldType,
                null,
                out d);
        }

        private bool isLengthOnPastValid(string text)
        {
            // A MaxLength of 0 means no length limit.
            return this.MaxLength == 0 || text.Length <= this.MaxLength;
        }

        private bool validatePrecision(string text)
        {
            bool rVal = true;
			bool precision = (m_precision >= 0);
			bool validTextType = (((int)m_fieldType & (int)NumberStyles.AllowDecimalPoint) != 0);
			
			if (precision && validTextType)
			{
				int decPos = text.IndexOf(Application.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
				// Counts the characters after the first currency decimal separator, e.g. precision
				// 2 and "3.141" leave "141", 3 characters, which fails.
				if (decPos != -1 &&	text.Length > (decPos + 1)	&&	text.Substring(decPos+1).Length > m_precision )
				{
					rVal = false;
				}
			}

            return rVal;
        }

        /// <summary>
        /// Truncates instead of rejecting, e.g. "3.14159" with precision 2 and the separator at
        /// index 1 keeps Substring(0, 4), giving "3.14".
        /// </summary>
        private string validatePrecisionOnPast(string text)
        {
            string newText = text;
			bool precision = (m_precision >= 0);
			bool validTextType = (((int)m_fieldType & (int)NumberStyles.AllowDecimalPoint) != 0);
			
			if (precision && validTextType)
			{
				int decPos = text.IndexOf(Application.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
				if (decPos != -1 &&	text.Length > (decPos + 1)	&&	text.Substring(decPos+1).Length > m_precision )
				{
					//remove any values past the desired precision
					newText = text.Substring(0, (decPos + m_precision +1));
				}
			}

            return newText;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
