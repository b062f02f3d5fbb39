/*
 * A WinForms identifier control built on BaseIdentifier that adds a numeric suffix box whose width
 * is set by a digit-count spinner. Changing the digit count rebuilds the suffix mask, re-pads the
 * stored suffix and shrinks the prefix box so prefix and suffix together fit in 25 characters.
 * Each suffix text change is parsed back into the suffix field. Leaving the suffix box or
 * recomputing the prefix limit raises the base caption-or-value-changed event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.FastReporter.Loopback.Classes;

namespace Ralsanex.FastReporter.Loopback.UI
{
    internal class BaseIdentifierWithAutoIncrement : BaseIdentifier
    {
        /// <summary>
        /// Combined length cap for prefix plus suffix text; the prefix MaxLength is whatever the
        /// suffix text leaves of it.
        /// </summary>
        private const int MAXIMUM_FIBER_ID_SUFFIX_LENGTH = 25;
        private int suffix = 1;
        private int noOfDigits;    

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MaskedTextBox txtIdentifierSuffix;
        private System.Windows.Forms.NumericUpDown numericUpDownIdentifierNoOfDigits;
        private System.Windows.Forms.Label lblNoOfDigits;

        internal int Suffix
        {
            get 
            {
                return this.suffix; 
            }
            set 
            {
                this.suffix = value;
                // Pads with zeros to the spinner's digit count, e.g. 7 with 4 digits gives "0007".
                // Setting Text also fires TextChanged, which reparses the text into suffix.
                this.txtIdentifierSuffix.Text = value.ToString("D" + this.numericUpDownIdentifierNoOfDigits.Value.ToString());
            }
        }

        internal int NoOfDigits
        {
            get
            {
                return this.noOfDigits;
            }
            set
            {
                this.noOfDigits = value;
                // Zero or negative values are stored but not pushed to the spinner, so the spinner
                // keeps its previous value.
                if (value > 0)
                {
                    this.numericUpDownIdentifierNoOfDigits.Value = this.noOfDigits;
                }
            }
        }

        internal BaseIdentifierWithAutoIncrement()
        {
            InitializeComponent();
            this.SetMaximumLengthForPrefix();
        }

        private void numericUpDownIdentifierNoOfDigits_ValueChanged(object sender, EventArgs e)
        {
            string mask= "";
            // One required-digit "0" per digit, so 3 gives "000". A count of 0 gives an empty
            // mask, leaving the box unmasked.
            for(int dec = (int)(this.numericUpDownIdentifierNoOfDigits.Value); dec > 0 ; dec--)
            {
                mask += "0";
            }
            // The parse handler is detached while mask and text change, so intermediate text
            // cannot reset suffix to 0 mid-update.
            this.txtIdentifierSuffix.TextChanged -= new EventHandler(this.txtIdentifier2Suffix_TextChanged);
            this.txtIdentifierSuffix.Mask = mask;
            this.txtIdentifierSuffix.Text = this.suffix.ToString("D" + this.numericUpDownIdentifierNoOfDigits.Value.ToString());
            // Read back from the box, so suffix matches what the new mask actually kept.
            this.suffix = Convert.ToInt32(this.txtIdentifierSuffix.Text);
            this.txtIdentifierSuffix.TextChanged += new EventHandler(this.txtIdentifier2Suffix_TextChanged);
            this.noOfDigits = Convert.ToInt32(this.numericUpDownIdentifierNoOfDigits.Value);

            this.SetMaximumLengthForPrefix();
        }

        private void SetMaximumLengthForPrefix() 
        {
            // For example, a suffix text of "0007" leaves 25 - 4 = 21 characters for the prefix.
            this.txtIdentifier.MaxLength = MAXIMUM_FIBER_ID_SUFFIX_LENGTH - this.txtIdentifierSuffix.Text.Length;

            // An existing prefix longer than the new limit is cut to fit and written back to
            // Value.
            if (this.txtIdentifier.Text.Trim() != string.Empty && this.txtIdentifier.Text.Trim().Length > this.txtIdentifier.MaxLength)
            {
                this.txtIdentifier.Text = this.txtIdentifier.Text.Substring(0, this.txtIdentifier.MaxLength);
                this.Value = this.txtIdentifier.Text;
            }
            this.RaiseCaptionOrValueChangedEvent(this, null);
        }
    
        private void txtIdentifier2Suffix_TextChanged(object sender, EventArgs e)
        {
            // Spaces in the masked text are read as zeros, so "1 3" parses as 103. If parsing
            // fails, suffix becomes 0 and is shown padded.
            if (!Int32.TryParse(this.txtIdentifierSuffix.Text.Replace(' ', '0'), out  this.suffix))
            {
                this.suffix = 0;
                this.txtIdentifierSuffix.Text = this.suffix.ToString("D" + this.numericUpDownIdentifierNoOfDigits.Value.ToString());
            }
        }

        private void txtIdentifierSuffix_Leave(object sender, EventArgs e)
        {
            this.RaiseCaptionOrValueChangedEvent(this, e);
        }

        private void txtIdentifierSuffix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // These limits apply only with 0 digits, when the box has no mask. Whitespace is
            // always rejected. From 5 characters on, other keys are rejected unless the key is '.'
            // or backspace (8) or text is selected to be replaced.
            if (this.numericUpDownIdentifierNoOfDigits.Value == 0)
            {
                if (char.IsWhiteSpace(e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                if (txtIdentifierSuffix.Text.Length >= 5)
                {
                    if (e.KeyChar != '.' && e.KeyChar != 8 && string.IsNullOrEmpty(txtIdentifierSuffix.SelectedText))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        public override void SetEditable(bool editable, DocumentationType docType, bool isCaptionEditable)
        {
            base.SetEditable(editable, docType, isCaptionEditable);

            // For any type other than New, both suffix controls stay disabled whatever editable
            // is.
            if (docType == DocumentationType.New)
            {
                this.txtIdentifierSuffix.Enabled = editable;
                 this.numericUpDownIdentifierNoOfDigits.Enabled = editable;
            }
            else
            {
                this.txtIdentifierSuffix.Enabled = false;
                this.numericUpDownIdentifierNoOfDigits.Enabled = false;
            }		
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseIdentifierWithAutoIncrement));
            this.txtIdentifierSuffix = new System.Windows.Forms.MaskedTextBox();
            this.numericUpDownIdentifierNoOfDigits = new System.Windows.Forms.NumericUpDown();
            this.lblNoOfDigits = new System.Windows.Forms.Label();
            this.grpBpxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdentifierNoOfDigits)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbIdentifier
            // 
            this.cmbIdentifier.AccessibleDescription = null;
            this.cmbIdentifier.AccessibleName = null;
            resources.ApplyResources(this.cmbIdentifier, "cmbIdentifier");
            this.cmbIdentifier.BackgroundImage = null;
            this.cmbIdentifier.Font = null;
            // 
            // txtIdentifier
            // 
            this.txtIdentifier.AccessibleDescription = null;
            this.txtIdentifier.AccessibleName = null;
            resources.ApplyResources(this.txtIdentifier, "txtIdentifier");
            this.txtIdentifier.BackgroundImage = null;
            this.txtIdentifier.Font = null;
            // 
            // chkBoxUseIdentifier
            // 
            this.chkBoxUseIdentifier.AccessibleDescription = null;
            this.chkBoxUseIdentifier.AccessibleName = null;
            resources.ApplyResources(this.chkBoxUseIdentifier, "chkBoxUseIdentifier");
            this.chkBoxUseIdentifier.BackgroundImage = null;
            this.chkBoxUseIdentifier.Font = null;
            // 
            // grpBpxMain
            // 
            this.grpBpxMain.AccessibleDescription = null;
            this.grpBpxMain.AccessibleName = null;
            resources.ApplyResources(this.grpBpxMain, "grpBpxMain");
            this.grpBpxMain.BackgroundImage = null;
            this.grpBpxMain.Controls.Add(this.numericUpDownIdentifierNoOfDigits);
            this.grpBpxMain.Controls.Add(this.txtIdentifierSuffix);
            this.grpBpxMain.Controls.Add(this.lblNoOfDigits);
            this.grpBpxMain.Font = null;
            this.grpBpxMain.Controls.SetChildIndex(this.chkBoxUseIdentifier, 0);
            this.grpBpxMain.Controls.SetChildIndex(this.txtIdentifier, 0);
            this.grpBpxMain.Controls.SetChildIndex(this.cmbIdentifier, 0);
            this.grpBpxMain.Controls.SetChildIndex(this.lblNoOfDigits, 0);
            this.grpBpxMain.Controls.SetChildIndex(this.txtIdentifierSuffix, 0);
            this.grpBpxMain.Controls.SetChildIndex(this.numericUpDownIdentifierNoOfDigits, 0);
            // 
            // txtIdentifierSuffix
            // 
            this.txtIdentifierSuffix.AccessibleDescription = null;
            this.txtIdentifierSuffix.AccessibleName = null;
            this.txtIdentifierSuffix.AllowPromptAsInput = false;
            resources.ApplyResources(this.txtIdentifierSuffix, "txtIdentifierSuffix");
            this.txtIdentifierSuffix.BackgroundImage = null;
            this.txtIdentifierSuffix.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.txtIdentifierSuffix.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.txtIdentifierSuffix.Name = "txtIdentifierSuffix";
            this.txtIdentifierSuffix.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.txtIdentifierSuffix.Leave += new System.EventHandler(this.txtIdentifierSuffix_Leave);
            this.txtIdentifierSuffix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIdentifierSuffix_KeyPress);
            this.txtIdentifierSuffix.TextChanged += new System.EventHandler(this.txtIdentifier2Suffix_TextChanged);
            // 
            // numericUpDownIdentifierNoOfDigits
            // 
            this.numericUpDownIdentifierNoOfDigits.AccessibleDescription = null;
            this.numericUpDownIdentifierNoOfDigits.AccessibleName = null;
            resources.ApplyResources(this.numericUpDownIdentifierNoOfDigits, "numericUpDownIdentifierNoOfDigits");
            this.numericUpDownIdentifierNoOfDigits.Font = null;
            this.numericUpDownIdentifierNoOfDigits.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownIdentifierNoOfDigits.Name = "numericUpDownIdentifierNoOfDigits";
            this.numericUpDownIdentifierNoOfDigits.Value = new decimal(new int[] { 4, 0, 0, 0 });
            this.numericUpDownIdentifierNoOfDigits.ValueChanged += new System.EventHandler(this.numericUpDownIdentifierNoOfDigits_ValueChanged);
            // 
            // lblNoOfDigits
            // 
            this.lblNoOfDigits.AccessibleDescription = null;
            this.lblNoOfDigits.AccessibleName = null;
            resources.ApplyResources(this.lblNoOfDigits, "lblNoOfDigits");
            this.lblNoOfDigits.Font = null;
            this.lblNoOfDigits.Name = "lblNoOfDigits";
            // 
            // BaseIdentifierWithAutoIncrement
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            this.Name = "BaseIdentifierWithAutoIncrement";
            this.grpBpxMain.ResumeLayout(false);
            this.grpBpxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdentifierNoOfDigits)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
