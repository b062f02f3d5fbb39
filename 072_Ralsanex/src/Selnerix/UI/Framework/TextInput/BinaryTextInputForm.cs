/*
 * A binary value dialog laid out top to bottom: a value edit control, a range information panel,
 * the binary keypad, then OK and Cancel. The constructor builds the layout, puts resource text on
 * OK and Cancel, and hands the edit control to the base form, so EditionControl and
 * SetFocusOnEditionControl work. A presenter reaches the range panel through
 * RangeInputInformationControl. OK and Cancel are the AcceptButton and CancelButton and carry
 * DialogResult values, so Enter and Escape close the dialog with OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.UI.Framework.TextInput.Properties;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// This form implements a binary value input dialog, with a keypad
    /// providing the 0 and 1 keys, deletion keys and arrow keys,
    /// and an information area showing the allowed range.
    /// 
    /// NOTE: 
    ///		The input validation event IS called BEFORE the form closing !!
    ///			Client MUST NOT catch closing event to check input validity.
    ///			Will be Cancelled otherwise !
    ///		
    /// </summary>
    internal class BinaryTextInputForm : TextInputForm
    {
        private IContainer components;
        private StandardValueEditionControl m_standardValueEditionControl;
        private BinaryKeypadControl m_binaryKeypadControl;
        private RangeInputInformationControl m_rangeInputInformationControl;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        private XButton m_btnCancel;
        private XButton m_btnOK;
        /// <summary>
        /// Layout code: OK at x=195 and Cancel at x=296 are anchored bottom-right, so they stay
        /// beside each other when the form is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_standardValueEditionControl = new StandardValueEditionControl();
            this.m_binaryKeypadControl = new BinaryKeypadControl();
            this.m_rangeInputInformationControl = new RangeInputInformationControl();
            this.m_btnCancel = new XButton();
            this.m_btnOK = new XButton();
            this.SuspendLayout();
            // 
            // m_standardValueEditionControl
            // 
            this.m_standardValueEditionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_standardValueEditionControl.BackColor = System.Drawing.Color.Transparent;
            this.m_standardValueEditionControl.Location = new System.Drawing.Point(12, 12);
            this.m_standardValueEditionControl.Name = "m_standardValueEditionControl";
            this.m_standardValueEditionControl.Size = new System.Drawing.Size(382, 55);
            this.m_standardValueEditionControl.TabIndex = 2;
            this.m_standardValueEditionControl.TitleLabelText = "Value";
            // 
            // m_binaryKeypadControl
            // 
            this.m_binaryKeypadControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_binaryKeypadControl.BackColor = System.Drawing.Color.Transparent;
            this.m_binaryKeypadControl.Location = new System.Drawing.Point(95, 117);
            this.m_binaryKeypadControl.Name = "m_binaryKeypadControl";
            this.m_binaryKeypadControl.Size = new System.Drawing.Size(201, 96);
            this.m_binaryKeypadControl.TabIndex = 3;
            // 
            // m_rangeInputInformationControl
            // 
            this.m_rangeInputInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeInputInformationControl.Location = new System.Drawing.Point(12, 63);
            this.m_rangeInputInformationControl.Name = "m_rangeInputInformationControl";
            this.m_rangeInputInformationControl.Size = new System.Drawing.Size(378, 49);
            this.m_rangeInputInformationControl.TabIndex = 6;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.AvsRegistrationName = null;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.Location = new System.Drawing.Point(296, 232);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(95, 32);
            this.m_btnCancel.TabIndex = 5;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.AvsRegistrationName = null;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnOK.Location = new System.Drawing.Point(195, 232);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(95, 32);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // BinaryTextInputForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(402, 276);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_binaryKeypadControl);
            this.Controls.Add(this.m_standardValueEditionControl);
            this.Controls.Add(this.m_rangeInputInformationControl);
            this.Name = "BinaryTextInputForm";
            this.Text = "Integer Text Input Form";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Delegates with both flags set to false.
        /// </summary>
        public BinaryTextInputForm()
            : this(false, false)
        { }
        public BinaryTextInputForm(bool plusMinusButtonEnabled, bool dotButtonEnabled)
        {
            InitializeComponent();
            SetStrings();
            // Must follow InitializeComponent, because the field is null until then; the base
            // class's EditionControl returns whatever is stored here.
            m_editionControl = m_standardValueEditionControl;
        }

        private void SetStrings()
        {
            m_btnOK.Text = Resources.OK;
            m_btnCancel.Text = Resources.Cancel;
        }

        /// <summary>
        /// Lets the caller attach a range presenter to the panel that shows the allowed minimum and
        /// maximum.
        /// </summary>
        public RangeInputInformationControl RangeInputInformationControl
        {
            get { return m_rangeInputInformationControl; }
        }

        /// <summary>
        /// Forwards to the base OnHelpButtonPressed, which raises HelpButtonPressed only if it has
        /// subscribers.
        /// </summary>
        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            OnHelpButtonPressed();
        }
    }
}
