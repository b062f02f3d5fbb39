namespace Ralsanex.Protocol.Client.Telecom
{
    partial class AutoDetectPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblLineCoding = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblDs1Framing = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTestPattern = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblDetectionState = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLineCodingValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblDs1FramingValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTestPatternValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnAbort = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblDs3Framing = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblDs3FramingValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnRetry = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnClose = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_lblLineCoding
            // 
            this.m_lblLineCoding.AutoSize = true;
            this.m_lblLineCoding.AvsRegistrationName = "m_lblLineCoding";
            this.m_lblLineCoding.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLineCoding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLineCoding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLineCoding.Location = new System.Drawing.Point(143, 11);
            this.m_lblLineCoding.Name = "m_lblLineCoding";
            this.m_lblLineCoding.Size = new System.Drawing.Size(78, 14);
            this.m_lblLineCoding.TabIndex = 0;
            this.m_lblLineCoding.Text = "Line Coding: ";
            // 
            // m_lblDs1Framing
            // 
            this.m_lblDs1Framing.AutoSize = true;
            this.m_lblDs1Framing.AvsRegistrationName = "m_lblDs1Framing";
            this.m_lblDs1Framing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDs1Framing.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDs1Framing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDs1Framing.Location = new System.Drawing.Point(9, 28);
            this.m_lblDs1Framing.Name = "m_lblDs1Framing";
            this.m_lblDs1Framing.Size = new System.Drawing.Size(79, 14);
            this.m_lblDs1Framing.TabIndex = 1;
            this.m_lblDs1Framing.Text = "DS1 Framing:";
            this.m_lblDs1Framing.Click += new System.EventHandler(this.m_lblDs1Framing_Click);
            // 
            // m_lblTestPattern
            // 
            this.m_lblTestPattern.AutoSize = true;
            this.m_lblTestPattern.AvsRegistrationName = "m_lblTestPattern";
            this.m_lblTestPattern.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTestPattern.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTestPattern.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTestPattern.Location = new System.Drawing.Point(9, 48);
            this.m_lblTestPattern.Name = "m_lblTestPattern";
            this.m_lblTestPattern.Size = new System.Drawing.Size(81, 14);
            this.m_lblTestPattern.TabIndex = 3;
            this.m_lblTestPattern.Text = "Test Pattern:";
            this.m_lblTestPattern.Click += new System.EventHandler(this.m_lblTestPattern_Click);
            // 
            // m_lblDetectionState
            // 
            this.m_lblDetectionState.AvsRegistrationName = "m_lblDetectionState";
            this.m_lblDetectionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDetectionState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_lblDetectionState.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDetectionState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDetectionState.Location = new System.Drawing.Point(9, 70);
            this.m_lblDetectionState.Name = "m_lblDetectionState";
            this.m_lblDetectionState.Size = new System.Drawing.Size(265, 21);
            this.m_lblDetectionState.TabIndex = 6;
            this.m_lblDetectionState.Click += new System.EventHandler(this.m_lblDetectionState_Click);
            // 
            // m_lblLineCodingValue
            // 
            this.m_lblLineCodingValue.AutoSize = true;
            this.m_lblLineCodingValue.AvsRegistrationName = "m_lblLineCodingValue";
            this.m_lblLineCodingValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLineCodingValue.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblLineCodingValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLineCodingValue.Location = new System.Drawing.Point(90, 10);
            this.m_lblLineCodingValue.Name = "m_lblLineCodingValue";
            this.m_lblLineCodingValue.Size = new System.Drawing.Size(0, 14);
            this.m_lblLineCodingValue.TabIndex = 8;
            // 
            // m_lblDs1FramingValue
            // 
            this.m_lblDs1FramingValue.AutoSize = true;
            this.m_lblDs1FramingValue.AvsRegistrationName = "m_lblFramingValue";
            this.m_lblDs1FramingValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDs1FramingValue.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblDs1FramingValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDs1FramingValue.Location = new System.Drawing.Point(95, 31);
            this.m_lblDs1FramingValue.Name = "m_lblDs1FramingValue";
            this.m_lblDs1FramingValue.Size = new System.Drawing.Size(0, 14);
            this.m_lblDs1FramingValue.TabIndex = 9;
            // 
            // m_lblTestPatternValue
            // 
            this.m_lblTestPatternValue.AutoSize = true;
            this.m_lblTestPatternValue.AvsRegistrationName = "m_lblTestPatternValue";
            this.m_lblTestPatternValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTestPatternValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTestPatternValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTestPatternValue.Location = new System.Drawing.Point(167, 48);
            this.m_lblTestPatternValue.Name = "m_lblTestPatternValue";
            this.m_lblTestPatternValue.Size = new System.Drawing.Size(0, 14);
            this.m_lblTestPatternValue.TabIndex = 10;
            // 
            // m_btnAbort
            // 
            this.m_btnAbort.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnAbort.AnimationFrameDuration = 100;
            this.m_btnAbort.AnimationOnClick = false;
            this.m_btnAbort.AvsRegistrationName = "m_btnAbort";
            this.m_btnAbort.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnAbort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnAbort.Location = new System.Drawing.Point(199, 99);
            this.m_btnAbort.Name = "m_btnAbort";
            this.m_btnAbort.NumberOfAnimationFrames = 10;
            this.m_btnAbort.RepeatKeyboardClick = false;
            this.m_btnAbort.RepeatMouseClick = false;
            this.m_btnAbort.Size = new System.Drawing.Size(75, 32);
            this.m_btnAbort.TabIndex = 11;
            this.m_btnAbort.Text = "Abort";
            this.m_btnAbort.UseVisualStyleBackColor = true;
            // 
            // m_lblDs3Framing
            // 
            this.m_lblDs3Framing.AutoSize = true;
            this.m_lblDs3Framing.AvsRegistrationName = "m_lblDs3Framing";
            this.m_lblDs3Framing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDs3Framing.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDs3Framing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDs3Framing.Location = new System.Drawing.Point(9, 10);
            this.m_lblDs3Framing.Name = "m_lblDs3Framing";
            this.m_lblDs3Framing.Size = new System.Drawing.Size(79, 14);
            this.m_lblDs3Framing.TabIndex = 12;
            this.m_lblDs3Framing.Text = "DS3 Framing:";
            this.m_lblDs3Framing.Click += new System.EventHandler(this.m_lblDs3Framing_Click);
            // 
            // m_lblDs3FramingValue
            // 
            this.m_lblDs3FramingValue.AutoSize = true;
            this.m_lblDs3FramingValue.AvsRegistrationName = null;
            this.m_lblDs3FramingValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDs3FramingValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDs3FramingValue.Location = new System.Drawing.Point(238, 13);
            this.m_lblDs3FramingValue.Name = "m_lblDs3FramingValue";
            this.m_lblDs3FramingValue.Size = new System.Drawing.Size(0, 13);
            this.m_lblDs3FramingValue.TabIndex = 13;
            // 
            // m_btnRetry
            // 
            this.m_btnRetry.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnRetry.AnimationFrameDuration = 100;
            this.m_btnRetry.AnimationOnClick = false;
            this.m_btnRetry.AvsRegistrationName = "m_btnRetry";
            this.m_btnRetry.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnRetry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnRetry.Location = new System.Drawing.Point(118, 99);
            this.m_btnRetry.Name = "m_btnRetry";
            this.m_btnRetry.NumberOfAnimationFrames = 10;
            this.m_btnRetry.RepeatKeyboardClick = false;
            this.m_btnRetry.RepeatMouseClick = false;
            this.m_btnRetry.Size = new System.Drawing.Size(75, 32);
            this.m_btnRetry.TabIndex = 14;
            this.m_btnRetry.Text = "Retry";
            this.m_btnRetry.UseVisualStyleBackColor = true;
            // 
            // m_btnClose
            // 
            this.m_btnClose.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnClose.AnimationFrameDuration = 100;
            this.m_btnClose.AnimationOnClick = false;
            this.m_btnClose.AvsRegistrationName = "m_btnClose";
            this.m_btnClose.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnClose.Location = new System.Drawing.Point(199, 99);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.NumberOfAnimationFrames = 10;
            this.m_btnClose.RepeatKeyboardClick = false;
            this.m_btnClose.RepeatMouseClick = false;
            this.m_btnClose.Size = new System.Drawing.Size(75, 32);
            this.m_btnClose.TabIndex = 15;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Visible = false;
            // 
            // AutoDetectPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnRetry);
            this.Controls.Add(this.m_lblDs1Framing);
            this.Controls.Add(this.m_lblDs3FramingValue);
            this.Controls.Add(this.m_lblLineCoding);
            this.Controls.Add(this.m_lblDs1FramingValue);
            this.Controls.Add(this.m_lblDs3Framing);
            this.Controls.Add(this.m_lblLineCodingValue);
            this.Controls.Add(this.m_lblTestPattern);
            this.Controls.Add(this.m_lblTestPatternValue);
            this.Controls.Add(this.m_btnAbort);
            this.Controls.Add(this.m_lblDetectionState);
            this.Name = "AutoDetectPage";
            this.Size = new System.Drawing.Size(282, 138);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLineCoding;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDs1Framing;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTestPattern;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDetectionState;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLineCodingValue;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDs1FramingValue;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTestPatternValue;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnAbort;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDs3Framing;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDs3FramingValue;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnRetry;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnClose;
    }
}
