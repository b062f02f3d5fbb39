using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class FdlBitOrientedMessagesTxPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_sepGeneratedMessages = new Ralsanex.Kernos.UI.Controls.Win.XSeparator();
            this.m_btnPriorityInject = new Ralsanex.Kernos.Windows.Controls.XLedButton();
            this.m_btnCommandResponseInject = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblCommandResponseAmount = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbCommandResponseCodeword = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbPriorityCodeword = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_gbPriority = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblPriorityCodeword = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbCommandResponse = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_txtCommandResponseAmount = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblCommandResponseCodeword = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbPriority.SuspendLayout();
            this.m_gbCommandResponse.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_sepGeneratedMessages
            // 
            this.m_sepGeneratedMessages.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_sepGeneratedMessages.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sepGeneratedMessages.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_sepGeneratedMessages.Location = new System.Drawing.Point(6, 6);
            this.m_sepGeneratedMessages.Name = "m_sepGeneratedMessages";
            this.m_sepGeneratedMessages.Size = new System.Drawing.Size(650, 15);
            this.m_sepGeneratedMessages.TabIndex = 43;
            this.m_sepGeneratedMessages.Text = "Generated Messages";
            this.m_sepGeneratedMessages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_btnPriorityInject
            // 
            this.m_btnPriorityInject.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnPriorityInject.AnimationFrameDuration = 100;
            this.m_btnPriorityInject.AnimationOnClick = false;
            this.m_btnPriorityInject.AvsRegistrationName = "m_btnPriorityInject";
            this.m_btnPriorityInject.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnPriorityInject.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnPriorityInject.LedAutoOnOff = true;
            this.m_btnPriorityInject.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.m_btnPriorityInject.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
            this.m_btnPriorityInject.LedSize = new System.Drawing.Size(16, 16);
            this.m_btnPriorityInject.Location = new System.Drawing.Point(548, 16);
            this.m_btnPriorityInject.Name = "m_btnPriorityInject";
            this.m_btnPriorityInject.NumberOfAnimationFrames = 10;
            this.m_btnPriorityInject.RepeatKeyboardClick = false;
            this.m_btnPriorityInject.RepeatMouseClick = false;
            this.m_btnPriorityInject.Size = new System.Drawing.Size(87, 32);
            this.m_btnPriorityInject.TabIndex = 45;
            this.m_btnPriorityInject.Text = "Inject";
            this.m_btnPriorityInject.UseVisualStyleBackColor = true;
            // 
            // m_btnCommandResponseInject
            // 
            this.m_btnCommandResponseInject.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnCommandResponseInject.AnimationFrameDuration = 40;
            this.m_btnCommandResponseInject.AnimationOnClick = true;
            this.m_btnCommandResponseInject.AvsRegistrationName = "m_btnCommandResponseInject";
            this.m_btnCommandResponseInject.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnCommandResponseInject.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCommandResponseInject.Location = new System.Drawing.Point(548, 31);
            this.m_btnCommandResponseInject.Name = "m_btnCommandResponseInject";
            this.m_btnCommandResponseInject.NumberOfAnimationFrames = 10;
            this.m_btnCommandResponseInject.RepeatKeyboardClick = false;
            this.m_btnCommandResponseInject.RepeatMouseClick = false;
            this.m_btnCommandResponseInject.Size = new System.Drawing.Size(87, 32);
            this.m_btnCommandResponseInject.TabIndex = 44;
            this.m_btnCommandResponseInject.Text = "Inject";
            this.m_btnCommandResponseInject.UseVisualStyleBackColor = true;
            // 
            // m_lblCommandResponseAmount
            // 
            this.m_lblCommandResponseAmount.AvsRegistrationName = "m_lblCommandResponseAmount";
            this.m_lblCommandResponseAmount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCommandResponseAmount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCommandResponseAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCommandResponseAmount.Location = new System.Drawing.Point(422, 16);
            this.m_lblCommandResponseAmount.Name = "m_lblCommandResponseAmount";
            this.m_lblCommandResponseAmount.Size = new System.Drawing.Size(51, 14);
            this.m_lblCommandResponseAmount.TabIndex = 42;
            this.m_lblCommandResponseAmount.Text = "Amount";
            // 
            // m_cbCommandResponseCodeword
            // 
            this.m_cbCommandResponseCodeword.AvsRegistrationName = "m_cbCommandResponseCodeword";
            this.m_cbCommandResponseCodeword.DropDownHeight = 350;
            this.m_cbCommandResponseCodeword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCommandResponseCodeword.DropDownWidth = 380;
            this.m_cbCommandResponseCodeword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbCommandResponseCodeword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbCommandResponseCodeword.FormattingEnabled = true;
            this.m_cbCommandResponseCodeword.Location = new System.Drawing.Point(82, 36);
            this.m_cbCommandResponseCodeword.Name = "m_cbCommandResponseCodeword";
            this.m_cbCommandResponseCodeword.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbCommandResponseCodeword.ReadOnly = false;
            this.m_cbCommandResponseCodeword.Size = new System.Drawing.Size(338, 23);
            this.m_cbCommandResponseCodeword.TabIndex = 42;
            // 
            // m_cbPriorityCodeword
            // 
            this.m_cbPriorityCodeword.AvsRegistrationName = "m_cbPriorityCodeword";
            this.m_cbPriorityCodeword.DropDownHeight = 350;
            this.m_cbPriorityCodeword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPriorityCodeword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbPriorityCodeword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbPriorityCodeword.FormattingEnabled = true;
            this.m_cbPriorityCodeword.Location = new System.Drawing.Point(82, 21);
            this.m_cbPriorityCodeword.Name = "m_cbPriorityCodeword";
            this.m_cbPriorityCodeword.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbPriorityCodeword.ReadOnly = false;
            this.m_cbPriorityCodeword.Size = new System.Drawing.Size(458, 23);
            this.m_cbPriorityCodeword.TabIndex = 39;
            // 
            // m_gbPriority
            // 
            this.m_gbPriority.AvsRegistrationName = "m_gbPriority";
            this.m_gbPriority.Controls.Add(this.m_btnPriorityInject);
            this.m_gbPriority.Controls.Add(this.m_cbPriorityCodeword);
            this.m_gbPriority.Controls.Add(this.m_lblPriorityCodeword);
            this.m_gbPriority.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbPriority.Location = new System.Drawing.Point(12, 22);
            this.m_gbPriority.Name = "m_gbPriority";
            this.m_gbPriority.Size = new System.Drawing.Size(644, 57);
            this.m_gbPriority.TabIndex = 44;
            this.m_gbPriority.TabStop = false;
            this.m_gbPriority.Text = "Priority";
            // 
            // m_lblPriorityCodeword
            // 
            this.m_lblPriorityCodeword.AutoSize = true;
            this.m_lblPriorityCodeword.AvsRegistrationName = "m_lblPriorityCodeword";
            this.m_lblPriorityCodeword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPriorityCodeword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPriorityCodeword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPriorityCodeword.Location = new System.Drawing.Point(11, 25);
            this.m_lblPriorityCodeword.Name = "m_lblPriorityCodeword";
            this.m_lblPriorityCodeword.Size = new System.Drawing.Size(63, 14);
            this.m_lblPriorityCodeword.TabIndex = 35;
            this.m_lblPriorityCodeword.Text = "Codeword";
            // 
            // m_gbCommandResponse
            // 
            this.m_gbCommandResponse.AvsRegistrationName = "m_gbCommandResponse";
            this.m_gbCommandResponse.Controls.Add(this.m_btnCommandResponseInject);
            this.m_gbCommandResponse.Controls.Add(this.m_lblCommandResponseAmount);
            this.m_gbCommandResponse.Controls.Add(this.m_cbCommandResponseCodeword);
            this.m_gbCommandResponse.Controls.Add(this.m_txtCommandResponseAmount);
            this.m_gbCommandResponse.Controls.Add(this.m_lblCommandResponseCodeword);
            this.m_gbCommandResponse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbCommandResponse.Location = new System.Drawing.Point(12, 88);
            this.m_gbCommandResponse.Name = "m_gbCommandResponse";
            this.m_gbCommandResponse.Size = new System.Drawing.Size(644, 71);
            this.m_gbCommandResponse.TabIndex = 45;
            this.m_gbCommandResponse.TabStop = false;
            this.m_gbCommandResponse.Text = "Command/Response";
            // 
            // m_txtCommandResponseAmount
            // 
            this.m_txtCommandResponseAmount.AvsRegistrationName = "m_txtCommandResponseAmount";
            this.m_txtCommandResponseAmount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtCommandResponseAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtCommandResponseAmount.Location = new System.Drawing.Point(428, 36);
            this.m_txtCommandResponseAmount.Name = "m_txtCommandResponseAmount";
            this.m_txtCommandResponseAmount.Size = new System.Drawing.Size(112, 22);
            this.m_txtCommandResponseAmount.TabIndex = 41;
            this.m_txtCommandResponseAmount.TextInputManager = null;
            // 
            // m_lblCommandResponseCodeword
            // 
            this.m_lblCommandResponseCodeword.AutoSize = true;
            this.m_lblCommandResponseCodeword.AvsRegistrationName = "m_lblCommandResponseCodeword";
            this.m_lblCommandResponseCodeword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCommandResponseCodeword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCommandResponseCodeword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCommandResponseCodeword.Location = new System.Drawing.Point(11, 40);
            this.m_lblCommandResponseCodeword.Name = "m_lblCommandResponseCodeword";
            this.m_lblCommandResponseCodeword.Size = new System.Drawing.Size(63, 14);
            this.m_lblCommandResponseCodeword.TabIndex = 40;
            this.m_lblCommandResponseCodeword.Text = "Codeword";
            // 
            // FdlBitOrientedMessagesTxPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_sepGeneratedMessages);
            this.Controls.Add(this.m_gbPriority);
            this.Controls.Add(this.m_gbCommandResponse);
            this.Name = "FdlBitOrientedMessagesTxPage";
            this.Size = new System.Drawing.Size(665, 167);
            this.m_gbPriority.ResumeLayout(false);
            this.m_gbPriority.PerformLayout();
            this.m_gbCommandResponse.ResumeLayout(false);
            this.m_gbCommandResponse.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private XSeparator m_sepGeneratedMessages;
        private XLedButton m_btnPriorityInject;
        private XButton m_btnCommandResponseInject;
        private XLabel m_lblCommandResponseAmount;
        private XTouchComboBox m_cbCommandResponseCodeword;
        private XTouchComboBox m_cbPriorityCodeword;
        private XGroupBox m_gbPriority;
        private XLabel m_lblPriorityCodeword;
        private XGroupBox m_gbCommandResponse;
        private XTextBox m_txtCommandResponseAmount;
        private XLabel m_lblCommandResponseCodeword;
    }
}
