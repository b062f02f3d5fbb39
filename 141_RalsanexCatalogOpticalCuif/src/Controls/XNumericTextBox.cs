using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// Represents a <see cref="XTextBox"/> that allows only numeric input.
    /// </summary>
    public class XNumericTextBox : XTextBox
    {
        /// <summary>
        /// Defines the symbol that represents the negative sign, but is temporary used in this class.
        /// </summary>
        private const string TempNegativeSign = "?";

        /// <summary>
        /// Defines the symbol that represents the decimal, but is temporary used in this class.
        /// </summary>
        private const string TempDecimalSeparator = "*";

        /// <summary>
        /// Defines the '/' characters ASCII code.
        /// </summary>
        private const int KeyCharFSlash = 47;

        /// <summary>
        /// Defines the '-' characters ASCII code.
        /// </summary>
        private const int KeyCharMinus = 45;

        /// <summary>
        /// Defines the 'BACKSPACE' characters ASCII code.
        /// </summary>
        private const int KeyCharBackspace = 8;

        private char negativeChar = '-';
        private char decimalChar = '.';
        private bool isFirstTimeClicked;
        private bool isNegativeAllowed;
        private NumberFormatInfo numberFormat;
        private bool isScaled;

        /// <summary>
        /// Creates a new instance of <see cref="XNumericTextBox"/>.
        /// </summary>
        public XNumericTextBox()
        {
            // Initial resources.
            NumberFormat = CultureInfo.CurrentCulture.NumberFormat;
            // Hook the textbox events.
            KeyPress += OnTextBoxKeyPress;
        }

        /// <summary>
        /// Gets or sets the number format.
        /// </summary>
        /// <value>Associated <see cref="System.Globalization.NumberFormatInfo"/> with the control.</value>
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumberFormatInfo NumberFormat
        {
            get
            {
                return numberFormat;
            }

            set
            {
                // A null value falls back to the current culture, so numberFormat is never null
                // when keys are being checked.
                numberFormat = value ?? CultureInfo.CurrentCulture.NumberFormat;
                if (numberFormat.NegativeSign != "-")
                    negativeChar = TempNegativeSign[0];
                else
                    negativeChar = '-';

                if (numberFormat.NumberDecimalSeparator != ".")
                    decimalChar = TempDecimalSeparator[0];
                else
                    decimalChar = '.';
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether negative numbers are allowed or not.
        /// </summary>
        /// <value><b>True</b> if negative numbers are allowed; otherwise <b>False</b>.</value>
        [DefaultValue(false)]
        public bool IsNegativeAllowed
        {
            get
            {
                return isNegativeAllowed;
            }

            set
            {
                isNegativeAllowed = value;
            }
        }

        /// <summary>
        /// Called when char is entered.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">An System.Windows.Forms.KeyPressEventArgs that contains the event data.</param>
        private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            var keyChar = e.KeyChar.ToString();

            // Check numbers decimals.
            if (numberFormat.NumberDecimalSeparator.Contains(keyChar))
            {
                // Check if decimal number is allowed.
                if (numberFormat.NumberDecimalDigits <= 0)
                {
                    e.Handled = true;
                    return;
                }

                // A second separator is rejected, unless the existing one is inside the current
                // selection, because typing would replace it.
                var i = Text.IndexOf(numberFormat.NumberDecimalSeparator);
                if (i != -1
                    && (SelectionLength == 0
                        || i < SelectionStart
                        || i >= SelectionStart + SelectionLength))
                {
                    e.Handled = true;
                    return;
                }
            }

            // Check negative signe.
            else if (numberFormat.NegativeSign.Contains(keyChar))
            {
                // Check if Negative Sign is allowed.
                if (isNegativeAllowed)
                {
                    // Handle the '-' and '+' characters (only one is allowed).
                    if (Text.IndexOf(numberFormat.NegativeSign) == -1)
                        return;

                    // Only reached when the text already has a negative sign, which is rejected
                    // unless the existing one is inside the current selection.
                    var i = Text.IndexOf(numberFormat.NegativeSign);
                    if (i != -1
                        && (SelectionLength == 0
                            || i < SelectionStart
                            || i >= SelectionStart + SelectionLength))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }

            // Check Digits.
            else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != KeyCharBackspace)
            {
                e.Handled = true;
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The control is scaled only once, so repeated scaling calls cannot enlarge it a
            // second time.
            if (isScaled == false)
            {
                isScaled = true;
                base.ScaleControl(factor, specified);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Resetting this on focus loss means the next click after returning to the field
            // selects all of the text again.
            isFirstTimeClicked = false;
            base.OnLostFocus(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (!isFirstTimeClicked)
            {
                // Only the first click after gaining focus selects all of the text. Later clicks
                // can place the caret as usual.
                SelectAll();
                isFirstTimeClicked = true;
            }

            base.OnClick(e);
        }
    }
}
