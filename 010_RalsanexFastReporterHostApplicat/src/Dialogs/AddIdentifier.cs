/*
 * Modal dialog that asks for a new identifier caption and rejects blank captions and any caption
 * already in the caller's set, ignoring case. The OK button, its AcceptButton role and the Enter
 * key all run btnOK_Click, which trims the text and passes it to SetIdentifierText. If the caption
 * is valid, SetIdentifierText stores it in IdentifierCaption and closes with DialogResult.OK, so
 * callers should read IdentifierCaption only after that result.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    public class AddIdentifier : BaseForm
    {
        #region Variables

        /// <summary>
        /// Supplied by the caller and only read here. It is checked with LINQ Contains and an
        /// explicit comparer, so the match ignores case whatever comparer the set was built with.
        /// </summary>
        private readonly HashSet<string> existingIdentifierCaptions;

        private IContainer components;
        private TextBox txtIndetifier;
        private Button btnCancel;
        private Button btnOK;
        private Label lblIndetifier;

        #endregion

        #region Constructors

        public AddIdentifier(HashSet<string> existingIdentifierCaptions)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            // Focusing before the form is visible may not take effect, so the Shown handler
            // focuses the box again.
            this.txtIndetifier.Focus();
            SetDpi(this);
            // The limit applies to the text as typed, so the stored caption never exceeds 15
            // characters after trimming.
            this.txtIndetifier.MaxLength = 15;
            this.existingIdentifierCaptions = existingIdentifierCaptions;
        }

        #endregion

        #region Properties

        public string IdentifierCaption { get; private set; }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as blank: for example, "   " trims to empty, so the
            // message shows and the box is cleared.
            if (this.txtIndetifier.Text != null && !string.IsNullOrEmpty(this.txtIndetifier.Text.Trim()))
            {
                SetIdentifierText();
            }
            else
            {
                MessageBox.Show(Resources.Identifier_Blank_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtIndetifier.Text = string.Empty;
                this.txtIndetifier.Focus();
            }
        }

        private void SetIdentifierText()
        {
            var identifierCaption = this.txtIndetifier.Text.Trim();
            // With an existing caption "Pulse", the input " pulse " trims to "pulse" and is
            // rejected.
            if (this.existingIdentifierCaptions.Contains(identifierCaption, StringComparer.OrdinalIgnoreCase))
            {
                MessageBox.Show(Resources.Same_Caption, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtIndetifier.Text = string.Empty;
                this.txtIndetifier.Focus();
            }
            else
            {
                IdentifierCaption = identifierCaption;
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
        }

        private void txtPulse_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Ralsanex.FastReporter.Common.Utilities.ValidateSpecialCharactersForIdentifiers(e.KeyChar.ToString()))
            {
                // Marking the key as handled drops any character the utility rejects before it
                // reaches the box.
                e.Handled = true;
            }
        }

        private void AddIdentifier_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Enter goes through the same validation as the OK button instead of closing the
                // dialog directly.
                case Keys.Return:
                    btnOK_Click(btnOK, e);
                    break;
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void AddIdentifier_Shown(object sender, EventArgs e)
        {
            this.txtIndetifier.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddIdentifier));
            this.txtIndetifier = new TextBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lblIndetifier = new Label();
            this.SuspendLayout();
            // 
            // txtIndetifier
            // 
            resources.ApplyResources(this.txtIndetifier, "txtIndetifier");
            this.txtIndetifier.Name = "txtIndetifier";
            this.txtIndetifier.KeyPress += new KeyPressEventHandler(this.txtPulse_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblIndetifier
            // 
            resources.ApplyResources(this.lblIndetifier, "lblIndetifier");
            this.lblIndetifier.Name = "lblIndetifier";
            // 
            // AddIdentifier
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtIndetifier);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblIndetifier);
            this.Name = "AddIdentifier";
            this.Shown += new EventHandler(this.AddIdentifier_Shown);
            this.KeyDown += new KeyEventHandler(this.AddIdentifier_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
