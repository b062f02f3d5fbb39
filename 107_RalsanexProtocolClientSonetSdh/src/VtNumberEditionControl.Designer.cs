using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class VtNumberEditionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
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
            this.m_tbVtg = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnSpinUp = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnSpinDown = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_lblVtg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblVt = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbVt = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.SuspendLayout();
            // 
            // m_tbVtg
            // 
            this.m_tbVtg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.m_tbVtg.AvsRegistrationName = null;
            this.m_tbVtg.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbVtg.Location = new System.Drawing.Point(117, 73);
            this.m_tbVtg.Name = "m_tbVtg";
            this.m_tbVtg.Size = new System.Drawing.Size(36, 23);
            this.m_tbVtg.TabIndex = 0;
            this.m_tbVtg.Text = "4";
            this.m_tbVtg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbVtg.TextInputManager = null;
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.AvsRegistrationName = null;
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblTitle.Location = new System.Drawing.Point(3, 3);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(68, 13);
            this.m_lblTitle.TabIndex = 7;
            this.m_lblTitle.Text = "VT Number";
            // 
            // m_btnSpinUp
            // 
            this.m_btnSpinUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.m_btnSpinUp.AvsRegistrationName = null;
            this.m_btnSpinUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinUp.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinUp.Location = new System.Drawing.Point(117, 51);
            this.m_btnSpinUp.Name = "m_btnSpinUp";
            this.m_btnSpinUp.RepeatKeyboardClick = true;
            this.m_btnSpinUp.RepeatMouseClick = true;
            this.m_btnSpinUp.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_UP;
            this.m_btnSpinUp.SendKeyString = "";
            this.m_btnSpinUp.Size = new System.Drawing.Size(36, 21);
            this.m_btnSpinUp.TabIndex = 9;
            this.m_btnSpinUp.Text = "5";
            this.m_btnSpinUp.UseVisualStyleBackColor = false;
            // 
            // m_btnSpinDown
            // 
            this.m_btnSpinDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.m_btnSpinDown.AvsRegistrationName = null;
            this.m_btnSpinDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinDown.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinDown.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinDown.Location = new System.Drawing.Point(117, 96);
            this.m_btnSpinDown.Name = "m_btnSpinDown";
            this.m_btnSpinDown.RepeatKeyboardClick = true;
            this.m_btnSpinDown.RepeatMouseClick = true;
            this.m_btnSpinDown.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_DOWN;
            this.m_btnSpinDown.SendKeyString = "";
            this.m_btnSpinDown.Size = new System.Drawing.Size(36, 21);
            this.m_btnSpinDown.TabIndex = 10;
            this.m_btnSpinDown.Text = "6";
            this.m_btnSpinDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnSpinDown.UseVisualStyleBackColor = false;
            // 
            // m_lblVtg
            // 
            this.m_lblVtg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.m_lblVtg.AvsRegistrationName = null;
            this.m_lblVtg.BackColor = System.Drawing.Color.Transparent;
            this.m_lblVtg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblVtg.ForeColor = System.Drawing.Color.White;
            this.m_lblVtg.Location = new System.Drawing.Point(104, 27);
            this.m_lblVtg.Name = "m_lblVtg";
            this.m_lblVtg.Size = new System.Drawing.Size(60, 21);
            this.m_lblVtg.TabIndex = 11;
            this.m_lblVtg.Text = "VTG";
            this.m_lblVtg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_lblVt
            // 
            this.m_lblVt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.m_lblVt.AvsRegistrationName = null;
            this.m_lblVt.BackColor = System.Drawing.Color.Transparent;
            this.m_lblVt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblVt.ForeColor = System.Drawing.Color.White;
            this.m_lblVt.Location = new System.Drawing.Point(184, 27);
            this.m_lblVt.Name = "m_lblVt";
            this.m_lblVt.Size = new System.Drawing.Size(60, 21);
            this.m_lblVt.TabIndex = 15;
            this.m_lblVt.Text = "VT";
            this.m_lblVt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbVt
            // 
            this.m_tbVt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.m_tbVt.AvsRegistrationName = null;
            this.m_tbVt.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbVt.Location = new System.Drawing.Point(197, 73);
            this.m_tbVt.Name = "m_tbVt";
            this.m_tbVt.Size = new System.Drawing.Size(36, 23);
            this.m_tbVt.TabIndex = 12;
            this.m_tbVt.Text = "2";
            this.m_tbVt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbVt.TextInputManager = null;
            // 
            // VtNumberEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblVt);
            this.Controls.Add(this.m_tbVt);
            this.Controls.Add(this.m_lblVtg);
            this.Controls.Add(this.m_btnSpinDown);
            this.Controls.Add(this.m_btnSpinUp);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_tbVtg);
            this.Name = "VtNumberEditionControl";
            this.Size = new System.Drawing.Size(353, 128);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private XTextBox m_tbVtg;
        private XLabel m_lblTitle;
        private KeypadButton m_btnSpinUp;
        private KeypadButton m_btnSpinDown;
        private XLabel m_lblVtg;
        private XLabel m_lblVt;
        private XTextBox m_tbVt;
    }
}
