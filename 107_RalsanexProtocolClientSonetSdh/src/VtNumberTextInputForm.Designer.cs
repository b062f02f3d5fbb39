using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.UI.Framework.HotkeyRegisteringClasses.Managers;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.UI.Framework.HotkeyRegisteringClasses.Events;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class VtNumberTextInputForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeComponent()
        {
            this.m_decimalKeypadControl = new Ralsanex.Kernos.UI.Framework.TextInput.DecimalKeypadControl();
            this.m_rangeInputInformationControl = new Ralsanex.Protocol.Application.Core.RangeAndStepInputInformationControl();
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_vtEditionControl = new Ralsanex.Protocol.Client.SonetSdh.VtNumberEditionControl();
            this.SuspendLayout();
            // 
            // m_decimalKeypadControl
            // 
            this.m_decimalKeypadControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_decimalKeypadControl.BackColor = System.Drawing.Color.Transparent;
            this.m_decimalKeypadControl.Location = new System.Drawing.Point(33, 196);
            this.m_decimalKeypadControl.Name = "m_decimalKeypadControl";
            this.m_decimalKeypadControl.Size = new System.Drawing.Size(242, 189);
            this.m_decimalKeypadControl.TabIndex = 3;
            // 
            // m_rangeInputInformationControl
            // 
            this.m_rangeInputInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rangeInputInformationControl.Location = new System.Drawing.Point(13, 143);
            this.m_rangeInputInformationControl.Name = "m_rangeInputInformationControl";
            this.m_rangeInputInformationControl.Size = new System.Drawing.Size(262, 47);
            this.m_rangeInputInformationControl.TabIndex = 6;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.AvsRegistrationName = null;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.Location = new System.Drawing.Point(198, 404);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.RepeatKeyboardClick = false;
            this.m_btnCancel.RepeatMouseClick = false;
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
            this.m_btnOK.Location = new System.Drawing.Point(97, 404);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.RepeatKeyboardClick = false;
            this.m_btnOK.RepeatMouseClick = false;
            this.m_btnOK.Size = new System.Drawing.Size(95, 32);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_vtEditionControl
            // 
            this.m_vtEditionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_vtEditionControl.BackColor = System.Drawing.Color.Transparent;
            this.m_vtEditionControl.Location = new System.Drawing.Point(12, 12);
            this.m_vtEditionControl.Name = "m_vtEditionControl";
            this.m_vtEditionControl.Size = new System.Drawing.Size(280, 125);
            this.m_vtEditionControl.TabIndex = 2;
            this.m_vtEditionControl.TitleLabelText = "VT";
            // 
            // VtNumberTextInputForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 448);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_vtEditionControl);
            this.Controls.Add(this.m_decimalKeypadControl);
            this.Controls.Add(this.m_rangeInputInformationControl);
            this.Name = "VtNumberTextInputForm";
            this.Text = "IP Address Text Input Form";
            this.ResumeLayout(false);

        }

        #endregion

        private VtNumberEditionControl m_vtEditionControl;
        private DecimalKeypadControl m_decimalKeypadControl;
        private RangeAndStepInputInformationControl m_rangeInputInformationControl;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnCancel;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOK;
    }
}
