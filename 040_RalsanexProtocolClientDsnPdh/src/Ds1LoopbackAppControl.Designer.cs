using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class Ds1LoopbackAppControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Selnerix.Windows.Controls.XGroupBox m_gbxDs1Loopback;
        private Kernos.Windows.Controls.XTouchComboBox m_cbxLoopbackType;
        private Kernos.Windows.Controls.XButton m_btnModifyLoopcodes;
        private Kernos.Windows.Controls.XTextBox m_txtLoopDown;
        private Kernos.Windows.Controls.XTextBox m_txtLoopUp;
        private Kernos.Windows.Controls.XButton m_btnLoopDown;
        private Kernos.Windows.Controls.XButton m_btnLoopUp;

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
        private void InitializeComponent()
        {
            this.m_gbxDs1Loopback = new Selnerix.Windows.Controls.XGroupBox();
            this.m_btnModifyLoopcodes = new Kernos.Windows.Controls.XButton();
            this.m_txtLoopDown = new Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp = new Kernos.Windows.Controls.XTextBox();
            this.m_btnLoopDown = new Kernos.Windows.Controls.XButton();
            this.m_btnLoopUp = new Kernos.Windows.Controls.XButton();
            this.m_cbxLoopbackType = new Kernos.Windows.Controls.XTouchComboBox();
            this.m_gbxDs1Loopback.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbxDs1Loopback
            // 
            this.m_gbxDs1Loopback.AvsRegistrationName = "m_gbxDs1Loopback";
            this.m_gbxDs1Loopback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_gbxDs1Loopback.Controls.Add(this.m_btnModifyLoopcodes);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp);
            this.m_gbxDs1Loopback.Controls.Add(this.m_btnLoopDown);
            this.m_gbxDs1Loopback.Controls.Add(this.m_btnLoopUp);
            this.m_gbxDs1Loopback.Controls.Add(this.m_cbxLoopbackType);
            this.m_gbxDs1Loopback.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbxDs1Loopback.Location = new System.Drawing.Point(3, 3);
            this.m_gbxDs1Loopback.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.m_gbxDs1Loopback.Name = "m_gbxDs1Loopback";
            this.m_gbxDs1Loopback.Size = new System.Drawing.Size(540, 76);
            this.m_gbxDs1Loopback.TabIndex = 0;
            this.m_gbxDs1Loopback.TabStop = false;
            this.m_gbxDs1Loopback.Text = "_DS1 Loopback";
            // 
            // m_btnModifyLoopcodes
            // 
            this.m_btnModifyLoopcodes.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnModifyLoopcodes.AnimationFrameDuration = 100;
            this.m_btnModifyLoopcodes.AnimationOnClick = false;
            this.m_btnModifyLoopcodes.AvsRegistrationName = "m_btnModifyLoopcodes";
            this.m_btnModifyLoopcodes.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnModifyLoopcodes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnModifyLoopcodes.Location = new System.Drawing.Point(407, 18);
            this.m_btnModifyLoopcodes.Name = "m_btnModifyLoopcodes";
            this.m_btnModifyLoopcodes.NumberOfAnimationFrames = 10;
            this.m_btnModifyLoopcodes.RepeatKeyboardClick = false;
            this.m_btnModifyLoopcodes.RepeatMouseClick = false;
            this.m_btnModifyLoopcodes.Size = new System.Drawing.Size(125, 48);
            this.m_btnModifyLoopcodes.TabIndex = 5;
            this.m_btnModifyLoopcodes.Text = "_Modify Loop Codes...";
            this.m_btnModifyLoopcodes.UseVisualStyleBackColor = true;
            // 
            // m_txtLoopDown
            // 
            this.m_txtLoopDown.AvsRegistrationName = "m_txtLoopDown";
            this.m_txtLoopDown.Enabled = false;
            this.m_txtLoopDown.Location = new System.Drawing.Point(282, 44);
            this.m_txtLoopDown.Name = "m_txtLoopDown";
            this.m_txtLoopDown.Size = new System.Drawing.Size(119, 22);
            this.m_txtLoopDown.TabIndex = 4;
            this.m_txtLoopDown.TextInputManager = null;
            // 
            // m_txtLoopUp
            // 
            this.m_txtLoopUp.AvsRegistrationName = "m_txtLoopUp";
            this.m_txtLoopUp.Enabled = false;
            this.m_txtLoopUp.Location = new System.Drawing.Point(282, 18);
            this.m_txtLoopUp.Name = "m_txtLoopUp";
            this.m_txtLoopUp.Size = new System.Drawing.Size(119, 22);
            this.m_txtLoopUp.TabIndex = 3;
            this.m_txtLoopUp.TextInputManager = null;
            // 
            // m_btnLoopDown
            // 
            this.m_btnLoopDown.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnLoopDown.AnimationFrameDuration = 100;
            this.m_btnLoopDown.AnimationOnClick = false;
            this.m_btnLoopDown.AvsRegistrationName = "m_btnLoopDown";
            this.m_btnLoopDown.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnLoopDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnLoopDown.Location = new System.Drawing.Point(189, 43);
            this.m_btnLoopDown.Name = "m_btnLoopDown";
            this.m_btnLoopDown.NumberOfAnimationFrames = 10;
            this.m_btnLoopDown.RepeatKeyboardClick = false;
            this.m_btnLoopDown.RepeatMouseClick = false;
            this.m_btnLoopDown.Size = new System.Drawing.Size(87, 23);
            this.m_btnLoopDown.TabIndex = 2;
            this.m_btnLoopDown.Text = "_Loop Down";
            this.m_btnLoopDown.UseVisualStyleBackColor = true;
            // 
            // m_btnLoopUp
            // 
            this.m_btnLoopUp.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnLoopUp.AnimationFrameDuration = 100;
            this.m_btnLoopUp.AnimationOnClick = false;
            this.m_btnLoopUp.AvsRegistrationName = "m_btnLoopUp";
            this.m_btnLoopUp.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnLoopUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnLoopUp.Location = new System.Drawing.Point(189, 17);
            this.m_btnLoopUp.Name = "m_btnLoopUp";
            this.m_btnLoopUp.NumberOfAnimationFrames = 10;
            this.m_btnLoopUp.RepeatKeyboardClick = false;
            this.m_btnLoopUp.RepeatMouseClick = false;
            this.m_btnLoopUp.Size = new System.Drawing.Size(87, 23);
            this.m_btnLoopUp.TabIndex = 1;
            this.m_btnLoopUp.Text = "_Loop Up";
            this.m_btnLoopUp.UseVisualStyleBackColor = true;
            // 
            // m_cbxLoopbackType
            // 
            this.m_cbxLoopbackType.AvsRegistrationName = "m_cbxLoopbackType";
            this.m_cbxLoopbackType.DropDownHeight = 243;
            this.m_cbxLoopbackType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxLoopbackType.DropDownWidth = 200;
            this.m_cbxLoopbackType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxLoopbackType.FormattingEnabled = true;
            this.m_cbxLoopbackType.Location = new System.Drawing.Point(8, 18);
            this.m_cbxLoopbackType.Name = "m_cbxLoopbackType";
            this.m_cbxLoopbackType.NavigationStopCriteria = Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbxLoopbackType.ReadOnly = false;
            this.m_cbxLoopbackType.Size = new System.Drawing.Size(174, 23);
            this.m_cbxLoopbackType.TabIndex = 0;
            // 
            // Ds1LoopbackAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbxDs1Loopback);
            this.Name = "Ds1LoopbackAppControl";
            this.Size = new System.Drawing.Size(547, 79);
            this.m_gbxDs1Loopback.ResumeLayout(false);
            this.m_gbxDs1Loopback.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
