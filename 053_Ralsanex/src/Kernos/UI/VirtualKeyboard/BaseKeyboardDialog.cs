/*
 * Shows a Windows Forms dialog that edits one value in a masked text box and lists the range it
 * must fall in. Assigning Settings fills in the captions, mask, starting text and min/max labels,
 * then RedoLayout stacks those labels inside the validation box. Every text change re-evaluates
 * IsValid, which picks a hex, IP, binary, numeric or length check by KeyboardType and enables OK
 * only when that check passes. OK, Enter and Cancel set Cancelled and EnteredValue and then raise
 * CloseWindowRequest for the host. The help button and the form's help request both raise
 * HelpButtonPressed.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Controls.Win;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    /// <summary>
    /// Subclasses can override Settings, IsValid and SetReturnValue, and SetReturnValue is where
    /// EnteredValue is filled when the user confirms.
    /// </summary>
    internal class BaseKeyboardDialog : Form
	{
		#region Regular Variables
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblFieldDescription;
		internal XMaskTextbox txtField;
		private System.Windows.Forms.GroupBox fraValidation;
		private XButton btnOK;
		private XButton btnCancel;
		private System.Windows.Forms.Label lblMinCaption;
		private System.Windows.Forms.Label lblMinValue;
		private System.Windows.Forms.Label lblMaxCaption;
		private System.Windows.Forms.Label lblMaxValue;
		private System.Windows.Forms.Label lblExtraValidation;
		/// <summary>
		/// Stays null until OK or Enter calls SetReturnValue, and Cancel sets it back to null.
		/// </summary>
		internal object _enteredValue;
        /// <summary>
        /// Cancel sets this to true, and OK and Enter set it back to false.
        /// </summary>
        private bool _cancelled = false;
        private XButton btnHelp;

        #endregion

        #region Events
        /// <summary>
        /// Raised by OK, Enter and Cancel, after which the host reads Cancelled and EnteredValue.
        /// </summary>
        public virtual event EventHandler CloseWindowRequest;
        public virtual event EventHandler HelpButtonPressed;
        #endregion

        #region Settings
        private VirtualKbdSettings _settings;
        #endregion

        #region Constructors
        public BaseKeyboardDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_enteredValue = null;
		}
		#endregion

		#region Properties
        public bool Cancelled
        {
            get { return _cancelled; }
        }

        /// <summary>
        /// The Settings setter turns these on and RedoLayout reads them, but no code turns them off
        /// again, so a second Settings assignment keeps rows that an earlier one showed.
        /// </summary>
        private bool _showMin = false;
        private bool _showMax = false;
        private bool _showExtra = false;

		public bool HelpVisible
		{
			get { return btnHelp.Visible; }
			set { btnHelp.Visible = value; }
		}

		public object EnteredValue
		{
			get { return _enteredValue; }
		}

		public virtual VirtualKbdSettings Settings
		{
			get { return _settings; }
			set 
			{
                // Stored first because setting txtField.Text further down fires TextChanged, which
                // calls IsValid, and IsValid reads _settings.
                _settings = value;

				// All range labels are hidden here, and RedoLayout shows them again from the _show
				// flags.
				lblMaxCaption.Visible = false;
				lblMaxValue.Visible = false;
				lblMinCaption.Visible = false;
				lblMinValue.Visible = false;


				if (this._settings.InputDialogTitle != null)
				{ this.Text = this._settings.InputDialogTitle; }

				if (this._settings.EditLabel != null)
				{ this.lblFieldDescription.Text = this._settings.EditLabel; }

                // Only a non-empty string replaces the text, so a null or empty value keeps the
                // designer caption.
                if (this._settings.ValidationInfoText != null)
                { this.fraValidation.Text = (this._settings.ValidationInfoText.Length > 0 ? this._settings.ValidationInfoText : this.fraValidation.Text);  }

                // Any non-null text shows the extra label, even an empty one.
                if (this._settings.ExtraValidationText != null)
                { this._showExtra = true; this.lblExtraValidation.Text = this._settings.ExtraValidationText; }

                if (this._settings.ButtonCancelText != null)
                { this.btnCancel.Text = (this._settings.ButtonCancelText.Length > 0 ? this._settings.ButtonCancelText : this.btnCancel.Text);  }

                if (this._settings.ButtonOkText != null)
                { this.btnOK.Text = (this._settings.ButtonOkText.Length > 0 ? this._settings.ButtonOkText : this.btnOK.Text);  }

                if (this._settings.MaxLabel != null)
                { this.lblMaxCaption.Text = (this._settings.MaxLabel.Length > 0 ? this._settings.MaxLabel : this.lblMaxCaption.Text);  }

                if (this._settings.MinLabel != null)
                { this.lblMinCaption.Text = (this._settings.MinLabel.Length > 0 ? this._settings.MinLabel : this.lblMinCaption.Text);  }

                
				// Non-text keyboards show the maximum through a MaskTree built with the settings
				// mask. When StringFormat is set, the preformatted value is shown as it is and the
				// tree's output is not used.
				if (this._settings.MaxValue != null && this._settings.KeyboardType != KeyboardType.TextValue)
				{
                    this._showMax = true;
					MaskTree tree = new MaskTree();
					tree.MaskString = this._settings.MaskString;
					if (this._settings.StringFormat != null)
					{
						tree.SetString(_settings.GetMaxValueFormatted);
						this.lblMaxValue.Text = _settings.GetMaxValueFormatted;
					}
					else
					{
						// With no StringFormat, the raw MaxValue text is run through the mask and
						// the masked result is shown.
						tree.SetString(this._settings.MaxValue.ToString());
						string newstr = tree.GetString();
						this.lblMaxValue.Text = newstr;
					}
						
				}

				if (this._settings.MinValue != null && this._settings.KeyboardType != KeyboardType.TextValue)
				{
                    this._showMin = true;
					MaskTree tree = new MaskTree();
					tree.MaskString = this._settings.MaskString;
					if (this._settings.StringFormat != null)
					{
						tree.SetString(_settings.GetMinValueFormatted);
						this.lblMinValue.Text = _settings.GetMinValueFormatted;
					}
					else
					{
						tree.SetString(this._settings.MinValue.ToString());
						string newstr = tree.GetString();
						this.lblMinValue.Text = newstr;
					}

				}

				// Text keyboards show character counts instead of values. For example,
				// MaxCharCount 20 with MinMaxCharText "chars" shows "20 chars", and the minimum
				// row appears only when MinCharCount is above zero.
				if (this._settings.KeyboardType == KeyboardType.TextValue)
				{
					this._showMax = true;
					// Limits typing to the same count that the length check in IsValid uses.
					this.txtField.MaxLength = _settings.MaxCharCount;
					this.lblMaxValue.Text = this._settings.MaxCharCount.ToString(CultureInfo.CurrentCulture) + " " + this._settings.MinMaxCharText;
					if (this._settings.MinCharCount > 0)
					{
						this._showMin = true;
						this.lblMinValue.Text = this._settings.MinCharCount.ToString(CultureInfo.CurrentCulture) + " " + this._settings.MinMaxCharText;
					}
				}

                if (_settings.MaskString != null)
                { this.txtField.MaskString = _settings.MaskString; }

                if (_settings.OriginalValue != null)
                { 
                    this.txtField.Text = _settings.OriginalValue.ToString();
                    // The stored selection is applied only if it lies inside the original text.
                    // With a length of 5, start 2 and length 3 end at 5 and are applied, while
                    // start 3 and length 3 would end at 6 and are skipped.
                    if (_settings.SelectionStart >= 0 && _settings.SelectionStart + _settings.SelectionLength <= _settings.OriginalValue.ToString().Length)
						this.txtField.Select(_settings.SelectionStart, _settings.SelectionLength);
                }
					
				// For time masks that end in an AM/PM field, the last two characters are cut from
				// the range labels, so "11:30 PM" becomes "11:30 ".
				if (this.txtField.MaskString != null && (this.txtField.MaskString.EndsWith("A1(AM)") || this.txtField.MaskString.EndsWith("A1(PM)")))
				{
					if (this._settings.KeyboardType == KeyboardType.TimeValues)
					{
						if (this.lblMinValue.Text.EndsWith("AM") || this.lblMinValue.Text.EndsWith("PM"))
						{
							this.lblMinValue.Text = this.lblMinValue.Text.Remove(this.lblMinValue.Text.Length-2,2);
						}
						if (this.lblMaxValue.Text.EndsWith("AM") || this.lblMaxValue.Text.EndsWith("PM"))
						{
							this.lblMaxValue.Text = this.lblMaxValue.Text.Remove(this.lblMaxValue.Text.Length-2,2);
						}
					}
				}

                // Runs last because it measures the label text set above.
                RedoLayout();
			}
		}

        /// <summary>
        /// Lays the min row, the max row and the extra label top to bottom inside fraValidation,
        /// starting at the min caption's top.
        /// </summary>
        private void RedoLayout()
        {
            lblMinCaption.Visible = _showMin;
            lblMinValue.Visible = _showMin;
            
            lblMaxCaption.Visible = _showMax;
            lblMaxValue.Visible = _showMax;
            lblExtraValidation.Visible = _showExtra;

            int top = lblMinCaption.Top;

            if (_showMin)
            {
                // A value longer than 17 characters that contains a space gets double height so it
                // can wrap onto two lines. Without a space, the label moves 57 pixels left and 13
                // down and grows 59 pixels wider, so it runs on one line below the caption.
                if (lblMinValue.Text.Length > 17)
                {
                    int index = lblMinValue.Text.IndexOf(" ");
                    if(index != -1) { lblMinValue.Height = lblMinValue.Height * 2; }
                        else { lblMinValue.Location = new System.Drawing.Point(lblMinValue.Location.X - 57, lblMinValue.Location.Y + 13); 
                             lblMinValue.Size = new System.Drawing.Size(lblMinValue.Size.Width + 59, lblMinValue.Size.Height); }
                }

                // The next row starts 2 pixels below the bottom of the min value.
                top = lblMinValue.Top + lblMinValue.Height + 2;
            }

            // When the min row is hidden, the max row moves up into its place.
            lblMaxCaption.Location = new System.Drawing.Point(lblMaxCaption.Left, top);
            lblMaxValue.Location = new System.Drawing.Point(lblMaxValue.Left, top);

            if (_showMax)
            {
                if (lblMaxValue.Text.Length > 17)
                {
                    int index = lblMaxValue.Text.IndexOf(" ");
                    if (index != -1) { lblMaxValue.Height = lblMaxValue.Height * 2; }
                        else
                        {
                            // Moves 15 pixels down rather than 13, otherwise the same widening as
                            // the min row.
                            lblMaxValue.Location = new System.Drawing.Point(lblMaxValue.Location.X - 57, lblMaxValue.Location.Y + 15);
                            lblMaxValue.Size = new System.Drawing.Size(lblMaxValue.Size.Width + 59, lblMaxValue.Size.Height);
                        }
                }

                top = lblMaxValue.Top + lblMaxValue.Height + 2;
            }

            top += 2;

            lblExtraValidation.Location = new System.Drawing.Point(lblExtraValidation.Left, top);
            // The extra label takes what is left of the box minus a 4-pixel margin. For example, a
            // client height of 116 with top 70 leaves 42.
            int newHeight = fraValidation.ClientRectangle.Height - top - 4;
            lblExtraValidation.Height = newHeight;
        }

        /// <summary>
        /// Property to determine the numeric input is valid
        /// </summary>
        public virtual bool IsValid
        {
            get
            {

                // With validation turned off, any text is accepted.
                if (!_settings.Validate)
                { return true; }

                // Time values use the hex check, so each field is parsed as hex and compared with
                // the matching bound field.
                if (_settings.KeyboardType == KeyboardType.HexadecimalValue ||
                    _settings.KeyboardType == KeyboardType.MacAddress ||
                    _settings.KeyboardType == KeyboardType.TimeValues)
                { return IsValidHex(); }
                if (_settings.KeyboardType == KeyboardType.IpAddress)
                { return IsValidIpAddress(); }
                if (_settings.KeyboardType == KeyboardType.BinaryValue)
                { return IsValidBinary(); }
                if (_settings.KeyboardType == KeyboardType.IntegerValue ||
                    _settings.KeyboardType == KeyboardType.FloatValue ||
                    _settings.KeyboardType == KeyboardType.ExponentialValue)
                { return IsValidNumber(); }

                // Other types, such as text, pass when the length is between MinCharCount and
                // MaxCharCount, both inclusive.
                if (txtField.Text.Length >= _settings.MinCharCount && txtField.Text.Length <= _settings.MaxCharCount)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

		/// <summary>
		/// Checks a hex return value.  Uses the settings object's mask and Min/Max
		/// </summary>
		private bool IsValidHex()
		{
		    // Because this is false, any out-of-range part clears isValid through the &= below,
		    // and the loop still goes on.
		    bool defaultValidReturn = false;
            try
            {
                bool isValid = true;
                string result = txtField.Text;

                if (result.Length < 1)
                { return false; }

                // With no Min or Max, each default bound is a single part, so a value that
                // contains delimiters has more parts and fails the count check.
                string LowerBound = "0";
                string UpperBound = "F";

                MaskTree tree = new MaskTree();
                tree.MaskString = _settings.MaskString;
            
                if (_settings.MinValue != null)
                {
                    tree.SetString(_settings.MinValue.ToString());
                    LowerBound = tree.GetString();
                }

                if (_settings.MaxValue != null)
                { 
                    tree.SetString(_settings.MaxValue.ToString());
                    UpperBound = tree.GetString(); 
                }
                // Value and bounds are split on the same delimiters and compared part by part. For
                // example, "0A:1F" against "00:00" to "FF:FF" gives 10 and 31, both within 0 to
                // 255.
                char[] delimChars = { ' ', ':', '-', '.', ',' };
                string[] LowerBoundParts = LowerBound.Split(delimChars);
                string[] UpperBoundParts = UpperBound.Split(delimChars);
                string[] valueparts = result.Split(delimChars);

                // Value, min and max must have the same number of parts, or the value is rejected.
                if (LowerBoundParts.Length != UpperBoundParts.Length || LowerBoundParts.Length != valueparts.Length || UpperBoundParts.Length != valueparts.Length)
                {
                    isValid = false;
                    return isValid;
                }

                int i;
                int valInt, lVal, uVal;
                for (i = 0; i < valueparts.Length; i++)
                {
                    // VK with AMPM values.
                    if (txtField.MaskString != null && (txtField.MaskString.EndsWith("A1(AM)") || txtField.MaskString.EndsWith("A1(PM)")))
                    {
                        if (_settings.KeyboardType == KeyboardType.TimeValues)
                        {
                            // An AM/PM part ends the loop, so no parts after it are checked.
                            if (valueparts[i] == "AM" || valueparts[i] == "PM")
                            {
                                break;
                            }
                        }
                    }
                    // An empty part or one that is not hex throws FormatException, which is caught
                    // below and gives false.
                    valInt = Int32.Parse(valueparts[i], NumberStyles.HexNumber, CultureInfo.CurrentCulture);
                    lVal = Int32.Parse(LowerBoundParts[i], NumberStyles.HexNumber, CultureInfo.CurrentCulture);
                    uVal = Int32.Parse(UpperBoundParts[i], NumberStyles.HexNumber, CultureInfo.CurrentCulture);

                    // Both bounds are inclusive.
                    if (valInt < lVal || valInt > uVal)
                    {
                        isValid &= defaultValidReturn;
                    }
                
                }

                return isValid;

            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentNullException)
            {
                return false;
            }
        }

		/// <summary>
		/// Checks an IP address mask
		/// </summary>
		/// <returns>Pretty self descriptive</returns>
		private bool IsValidIpAddress()
		{
            bool defaultValidReturn = false;
		    bool isValid = true;
			string result = txtField.Text;

			string keyboardmask = this._settings.MaskString;

			MaskTree tree = new MaskTree();
			tree.MaskString = keyboardmask;
			// Both MinValue and MaxValue are used here with no null check, unlike in IsValidHex,
			// so both must be set for IP keyboards.
			tree.SetString(this._settings.MinValue.ToString());
			string LowerBound = tree.GetString();
			tree.SetString(this._settings.MaxValue.ToString());
			string UpperBound = tree.GetString();

            char[] delimChars = { ' ', ':', '-', '.', ',' };
			string[] valueparts = result.Split(delimChars);
            string[] LowerBoundParts = LowerBound.Split(delimChars);
            string[] UpperBoundParts = UpperBound.Split(delimChars);
            

			if (LowerBoundParts.Length != UpperBoundParts.Length || LowerBoundParts.Length != valueparts.Length || UpperBoundParts.Length != valueparts.Length)
			{
				return false;
			}

			// An IP address needs exactly four parts.
			if (valueparts.Length != 4)
			{
				return false;
			}


			for (int i = 0; i < valueparts.Length; i++)
			{
				// fill zeroes
				if (valueparts[i].Length == 0)
					valueparts[i] = "0";

				// Octets and bounds are parsed as decimal.
				int valInt = Int32.Parse(valueparts[i], CultureInfo.CurrentCulture);
				int lVal = Int32.Parse(LowerBoundParts[i], CultureInfo.CurrentCulture);
				int uVal = Int32.Parse(UpperBoundParts[i], CultureInfo.CurrentCulture);

				if (valInt < lVal || valInt > uVal)
				{
                    isValid &= defaultValidReturn;
				}
            }

            return isValid;
        }

		/// <summary>
		/// Checks a Binary Value
		/// </summary>
		/// <returns>Pretty self descriptive</returns>
        private bool IsValidBinary()
        {
            bool isValid = true;
            string result = txtField.Text;

            // Get each char of the lb/ub minus the delimiter
            char[] delimChars = { ' ', ':', '-', '.', ',' };
            // Delimiters are removed, and then the value must have exactly as many digits as each
            // bound.
            string value = string.Join("", result.Split(delimChars));
            string LowerBound = string.Join("", _settings.MinValue.ToString().Split(delimChars));
            string UpperBound = string.Join("", _settings.MaxValue.ToString().Split(delimChars));

            if (value.Length != LowerBound.Length || value.Length != UpperBound.Length)
            {
                return false;
            }

            for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				char l = LowerBound[i];
				char u = UpperBound[i];

				// Each digit is checked on its own by character code, not the whole number. With
				// bounds "0000" and "0111", the value "0101" passes and "1000" fails at the first
				// digit.
				if (c < l || c > u)
                {
                    isValid = false;
                    break;
				}
            }

            return isValid;
        }

        /// <summary>
        /// Checks to see if the currently entered Integer is valid
        /// </summary>
        /// <returns>Pretty self explanatory</returns>
		private bool IsValidNumber()
		{
			bool isValid = true;

			// Empty text is always invalid.
			if (this.txtField.Text.Length > 0)
			{
				try
				{
					// The value and both bounds are parsed with the current culture, so its
					// decimal separator applies. For example, "12.5" against 0 to 100 passes when
					// the culture uses a point.
					double val = Double.Parse(this.txtField.Text, NumberStyles.Float, CultureInfo.CurrentCulture);
					double lval = Double.Parse(this._settings.MinValue.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture);
					double uval = Double.Parse(this._settings.MaxValue.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture);

					// Both bounds are inclusive.
					if (val < lval || val > uval)
						isValid = false;

					return isValid;
				}
				catch (FormatException)
				{
					return false;
				}
				catch (OverflowException)
				{
					return false;
				}
				catch (ArgumentNullException)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
        }

        #endregion
        
        protected override void OnVisibleChanged(EventArgs e)
		{
			if (_settings != null)
			{
				// Settings can be assigned before the dialog is shown, so OK is enabled from the
				// starting text when the form appears. The null guard is needed because IsValid
				// reads _settings.
				this.btnOK.Enabled = IsValid;
			}
            base.OnVisibleChanged(e);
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

		protected override void OnResize(EventArgs e)
		{
			// txtField.Left serves as the margin on both sides. For example, a width of 183 with a
			// left of 6 gives a 171-pixel field.
			txtField.Width = this.ClientRectangle.Width - (2 * txtField.Left);
			// The validation box is aligned to the right margin.
			fraValidation.Left = this.ClientRectangle.Width - fraValidation.Width - txtField.Left;
			// The help button sits at the bottom margin under the box's left edge, and Cancel and
			// OK line up with its top.
			btnHelp.Location = new System.Drawing.Point(fraValidation.Left, this.ClientRectangle.Height - txtField.Left - btnHelp.Height);
			// Cancel lines up with the right edge of the box, and OK sits 4 pixels to its left.
			btnCancel.Location = new System.Drawing.Point(fraValidation.Left + fraValidation.Width - btnCancel.Width, btnHelp.Top);
			btnOK.Location = new System.Drawing.Point(btnCancel.Left - btnOK.Width - 4, btnHelp.Top);
			// The box fills the space down to the buttons. For example, 212 - 52 - 30 - 12 gives
			// 118.
			fraValidation.Height = this.ClientRectangle.Height - fraValidation.Top - btnOK.Height - 2 * txtField.Left;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseKeyboardDialog));
            this.lblFieldDescription = new System.Windows.Forms.Label();
            this.txtField = new XMaskTextbox();
            this.fraValidation = new System.Windows.Forms.GroupBox();
            this.lblMinCaption = new System.Windows.Forms.Label();
            this.lblMinValue = new System.Windows.Forms.Label();
            this.lblMaxCaption = new System.Windows.Forms.Label();
            this.lblMaxValue = new System.Windows.Forms.Label();
            this.lblExtraValidation = new System.Windows.Forms.Label();
            this.btnOK = new XButton();
            this.btnCancel = new XButton();
            this.btnHelp = new XButton();
            this.fraValidation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFieldDescription
            // 
            this.lblFieldDescription.AutoSize = true;
            this.lblFieldDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFieldDescription.Location = new System.Drawing.Point(7, 4);
            this.lblFieldDescription.Name = "lblFieldDescription";
            this.lblFieldDescription.Size = new System.Drawing.Size(65, 17);
            this.lblFieldDescription.TabIndex = 0;
            this.lblFieldDescription.Text = "Enter value:";
            // 
            // txtField
            // 
            this.txtField.Location = new System.Drawing.Point(6, 24);
            this.txtField.MaskString = "";
            this.txtField.MaxLength = 32000;
            this.txtField.Name = "txtField";
            this.txtField.Size = new System.Drawing.Size(172, 21);
            this.txtField.TabIndex = 1;
            this.txtField.Text = "";
            this.txtField.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            // 
            // fraValidation
            // 
            this.fraValidation.Controls.Add(this.lblMinCaption);
            this.fraValidation.Controls.Add(this.lblMinValue);
            this.fraValidation.Controls.Add(this.lblMaxCaption);
            this.fraValidation.Controls.Add(this.lblMaxValue);
            this.fraValidation.Controls.Add(this.lblExtraValidation);
            this.fraValidation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.fraValidation.Location = new System.Drawing.Point(6, 52);
            this.fraValidation.Name = "fraValidation";
            this.fraValidation.Size = new System.Drawing.Size(173, 116);
            this.fraValidation.TabIndex = 2;
            this.fraValidation.TabStop = false;
            this.fraValidation.Text = "Validation Information";
            // 
            // lblMinCaption
            // 
            this.lblMinCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMinCaption.Location = new System.Drawing.Point(8, 20);
            this.lblMinCaption.Name = "lblMinCaption";
            this.lblMinCaption.Size = new System.Drawing.Size(54, 17);
            this.lblMinCaption.TabIndex = 0;
            this.lblMinCaption.Text = "Minimum:";
            // 
            // lblMinValue
            // 
            this.lblMinValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMinValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMinValue.Location = new System.Drawing.Point(65, 22);
            this.lblMinValue.Name = "lblMinValue";
            this.lblMinValue.Size = new System.Drawing.Size(100, 16);
            this.lblMinValue.TabIndex = 0;
            this.lblMinValue.Text = "00000000 00000000 00000000 00000000";
            // 
            // lblMaxCaption
            // 
            this.lblMaxCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxCaption.Location = new System.Drawing.Point(8, 42);
            this.lblMaxCaption.Name = "lblMaxCaption";
            this.lblMaxCaption.Size = new System.Drawing.Size(56, 17);
            this.lblMaxCaption.TabIndex = 0;
            this.lblMaxCaption.Text = "Maximum:";
            // 
            // lblMaxValue
            // 
            this.lblMaxValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaxValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxValue.Location = new System.Drawing.Point(65, 44);
            this.lblMaxValue.Name = "lblMaxValue";
            this.lblMaxValue.Size = new System.Drawing.Size(100, 14);
            this.lblMaxValue.TabIndex = 0;
            this.lblMaxValue.Text = "0";
            // 
            // lblExtraValidation
            // 
            this.lblExtraValidation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExtraValidation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblExtraValidation.Location = new System.Drawing.Point(8, 71);
            this.lblExtraValidation.Name = "lblExtraValidation";
            this.lblExtraValidation.Size = new System.Drawing.Size(155, 35);
            this.lblExtraValidation.TabIndex = 0;
            this.lblExtraValidation.Text = "Extra validation text here...";
            this.lblExtraValidation.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnOK.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnOK.Location = new System.Drawing.Point(47, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(64, 30);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnCancel.Location = new System.Drawing.Point(114, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnHelp.Location = new System.Drawing.Point(6, 176);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(32, 30);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // BaseKeyboardDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(183, 212);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.fraValidation);
            this.Controls.Add(this.txtField);
            this.Controls.Add(this.lblFieldDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseKeyboardDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "BaseKeyboardDialog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BaseKeyboardDialog_KeyDown);
            this.fraValidation.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Event Handlers
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            _cancelled = true;
			// Clears any value stored earlier so that EnteredValue is null after Cancel.
			_enteredValue = null;
            OnCloseWindowsRequest(new EventArgs());
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            _cancelled = false;
            SetReturnValue();
            OnCloseWindowsRequest(new EventArgs());
        }

        private void BaseKeyboardDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Enter before the text box does, and Enter acts as OK
            // only while OK is enabled, which means the text passed IsValid.
            if(e.KeyCode == Keys.Enter && btnOK.Enabled)
            {
                // Marks the key as handled so the Enter press is not processed any further.
                e.Handled = true;
                _cancelled = false;
                SetReturnValue();
                OnCloseWindowsRequest(new EventArgs());
            }
        }
		#endregion
	    #region Helper Functions
         internal virtual void SetReturnValue()
            {
                // The base dialog returns the text as a string, and overrides can store a
                // converted value instead.
                _enteredValue = txtField.Text;
            }
		#endregion

		private void txtField_TextChanged(object sender, System.EventArgs e)
		{
			// Every edit re-checks the value so that OK is enabled only for valid input.
			btnOK.Enabled = IsValid;
		}


        #region Protected Methods
        protected virtual void OnCloseWindowsRequest(EventArgs e)
        {
            // Raised only when there are subscribers.
            if (CloseWindowRequest != null)
                CloseWindowRequest(this, e);
        }
		protected virtual void OnHelpButtonPressed(EventArgs e)
		{
			if (HelpButtonPressed != null)
				HelpButtonPressed(this, e);
		}
        #endregion

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			OnHelpButtonPressed(new EventArgs());
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// Marking the request as handled stops the default help processing, and the
			// HelpEventArgs is passed on as plain EventArgs.
			hevent.Handled = true;
			OnHelpButtonPressed(hevent);
		}
	}
}
