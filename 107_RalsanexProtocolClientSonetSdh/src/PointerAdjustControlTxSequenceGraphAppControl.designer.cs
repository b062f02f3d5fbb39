namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class PointerAdjustControlTxSequenceGraphAppControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointerAdjustControlTxSequenceGraphAppControl));
            this.m_chkInitCool = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_chkPeriodic = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblT5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblT4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbT5 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbT4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_btnSequence = new Ralsanex.Kernos.Windows.Controls.XLedButton();
            this.m_lblStatus = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbStatus = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbPointerValue = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblPointerValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbIncrementDecrement = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblSequence = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbSequence = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblT6 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbT6 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_picSequence = new Ralsanex.Protocol.Application.UI.XPictureBox();
            this.m_lblT3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbT3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblT2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblT1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbT2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbT1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblPortFreqOffsetActive = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_picLocked = new Ralsanex.Protocol.Application.UI.XPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_picSequence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picLocked)).BeginInit();
            this.SuspendLayout();
            // 
            // m_chkInitCool
            // 
            this.m_chkInitCool.AvsRegistrationName = null;
            this.m_chkInitCool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkInitCool.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkInitCool.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkInitCool.Location = new System.Drawing.Point(552, 118);
            this.m_chkInitCool.Name = "m_chkInitCool";
            this.m_chkInitCool.PaintSelection = false;
            this.m_chkInitCool.Size = new System.Drawing.Size(85, 24);
            this.m_chkInitCool.TabIndex = 62;
            this.m_chkInitCool.Text = "Init-Cool";
            this.m_chkInitCool.UseVisualStyleBackColor = true;
            // 
            // m_chkPeriodic
            // 
            this.m_chkPeriodic.AvsRegistrationName = null;
            this.m_chkPeriodic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkPeriodic.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkPeriodic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkPeriodic.Location = new System.Drawing.Point(459, 118);
            this.m_chkPeriodic.Name = "m_chkPeriodic";
            this.m_chkPeriodic.PaintSelection = false;
            this.m_chkPeriodic.Size = new System.Drawing.Size(87, 24);
            this.m_chkPeriodic.TabIndex = 61;
            this.m_chkPeriodic.Text = "Periodic";
            this.m_chkPeriodic.UseVisualStyleBackColor = true;
            // 
            // m_lblT5
            // 
            this.m_lblT5.AvsRegistrationName = null;
            this.m_lblT5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblT5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblT5.Location = new System.Drawing.Point(467, 188);
            this.m_lblT5.Name = "m_lblT5";
            this.m_lblT5.Size = new System.Drawing.Size(63, 24);
            this.m_lblT5.TabIndex = 66;
            this.m_lblT5.Text = "T5 (s)";
            this.m_lblT5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblT4
            // 
            this.m_lblT4.AvsRegistrationName = null;
            this.m_lblT4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblT4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblT4.Location = new System.Drawing.Point(467, 159);
            this.m_lblT4.Name = "m_lblT4";
            this.m_lblT4.Size = new System.Drawing.Size(63, 24);
            this.m_lblT4.TabIndex = 65;
            this.m_lblT4.Text = "T4 (ms)";
            this.m_lblT4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbT5
            // 
            this.m_tbT5.AvsRegistrationName = null;
            this.m_tbT5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbT5.Location = new System.Drawing.Point(536, 190);
            this.m_tbT5.Name = "m_tbT5";
            this.m_tbT5.Size = new System.Drawing.Size(102, 22);
            this.m_tbT5.TabIndex = 64;
            this.m_tbT5.Text = "1.000000";
            this.m_tbT5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbT5.TextInputManager = null;
            // 
            // m_tbT4
            // 
            this.m_tbT4.AvsRegistrationName = null;
            this.m_tbT4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbT4.Location = new System.Drawing.Point(536, 161);
            this.m_tbT4.Name = "m_tbT4";
            this.m_tbT4.Size = new System.Drawing.Size(102, 22);
            this.m_tbT4.TabIndex = 63;
            this.m_tbT4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbT4.TextInputManager = null;
            // 
            // m_btnSequence
            // 
            this.m_btnSequence.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnSequence.AnimationFrameDuration = 100;
            this.m_btnSequence.AnimationOnClick = false;
            this.m_btnSequence.AvsRegistrationName = null;
            this.m_btnSequence.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnSequence.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnSequence.LedAutoOnOff = true;
            this.m_btnSequence.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.m_btnSequence.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
            this.m_btnSequence.LedSize = new System.Drawing.Size(16, 16);
            this.m_btnSequence.Location = new System.Drawing.Point(320, 208);
            this.m_btnSequence.Name = "m_btnSequence";
            this.m_btnSequence.NumberOfAnimationFrames = 10;
            this.m_btnSequence.RepeatKeyboardClick = false;
            this.m_btnSequence.RepeatMouseClick = false;
            this.m_btnSequence.Size = new System.Drawing.Size(117, 32);
            this.m_btnSequence.TabIndex = 69;
            this.m_btnSequence.Text = "Sequence";
            this.m_btnSequence.UseVisualStyleBackColor = true;
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AvsRegistrationName = null;
            this.m_lblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblStatus.Location = new System.Drawing.Point(3, 188);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(77, 24);
            this.m_lblStatus.TabIndex = 72;
            this.m_lblStatus.Text = "Status";
            this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbStatus
            // 
            this.m_tbStatus.AvsRegistrationName = null;
            this.m_tbStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_tbStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbStatus.Location = new System.Drawing.Point(113, 190);
            this.m_tbStatus.Name = "m_tbStatus";
            this.m_tbStatus.ReadOnly = true;
            this.m_tbStatus.Size = new System.Drawing.Size(182, 22);
            this.m_tbStatus.TabIndex = 70;
            this.m_tbStatus.Text = "Initialization";
            this.m_tbStatus.TextInputManager = null;
            // 
            // m_tbPointerValue
            // 
            this.m_tbPointerValue.AvsRegistrationName = null;
            this.m_tbPointerValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPointerValue.Location = new System.Drawing.Point(113, 218);
            this.m_tbPointerValue.Name = "m_tbPointerValue";
            this.m_tbPointerValue.Size = new System.Drawing.Size(182, 22);
            this.m_tbPointerValue.TabIndex = 71;
            this.m_tbPointerValue.Text = "0";
            this.m_tbPointerValue.TextInputManager = null;
            // 
            // m_lblPointerValue
            // 
            this.m_lblPointerValue.AvsRegistrationName = null;
            this.m_lblPointerValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPointerValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPointerValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPointerValue.Location = new System.Drawing.Point(3, 215);
            this.m_lblPointerValue.Name = "m_lblPointerValue";
            this.m_lblPointerValue.Size = new System.Drawing.Size(104, 24);
            this.m_lblPointerValue.TabIndex = 73;
            this.m_lblPointerValue.Text = "Pointer Value";
            this.m_lblPointerValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbIncrementDecrement
            // 
            this.m_cbIncrementDecrement.AvsRegistrationName = null;
            this.m_cbIncrementDecrement.DropDownHeight = 243;
            this.m_cbIncrementDecrement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbIncrementDecrement.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbIncrementDecrement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbIncrementDecrement.FormattingEnabled = true;
            this.m_cbIncrementDecrement.Location = new System.Drawing.Point(446, 83);
            this.m_cbIncrementDecrement.Name = "m_cbIncrementDecrement";
            this.m_cbIncrementDecrement.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbIncrementDecrement.ReadOnly = false;
            this.m_cbIncrementDecrement.Size = new System.Drawing.Size(206, 23);
            this.m_cbIncrementDecrement.TabIndex = 76;
            // 
            // m_lblSequence
            // 
            this.m_lblSequence.AvsRegistrationName = null;
            this.m_lblSequence.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSequence.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSequence.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSequence.Location = new System.Drawing.Point(3, 49);
            this.m_lblSequence.Name = "m_lblSequence";
            this.m_lblSequence.Size = new System.Drawing.Size(211, 24);
            this.m_lblSequence.TabIndex = 75;
            this.m_lblSequence.Text = "Sequence: T, 105-03/GR-253";
            this.m_lblSequence.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbSequence
            // 
            this.m_cbSequence.AvsRegistrationName = null;
            this.m_cbSequence.DropDownHeight = 243;
            this.m_cbSequence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSequence.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbSequence.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbSequence.FormattingEnabled = true;
            this.m_cbSequence.Location = new System.Drawing.Point(230, 49);
            this.m_cbSequence.Name = "m_cbSequence";
            this.m_cbSequence.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbSequence.ReadOnly = false;
            this.m_cbSequence.Size = new System.Drawing.Size(422, 23);
            this.m_cbSequence.TabIndex = 74;
            // 
            // m_lblT6
            // 
            this.m_lblT6.AvsRegistrationName = null;
            this.m_lblT6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblT6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblT6.Location = new System.Drawing.Point(467, 217);
            this.m_lblT6.Name = "m_lblT6";
            this.m_lblT6.Size = new System.Drawing.Size(63, 24);
            this.m_lblT6.TabIndex = 78;
            this.m_lblT6.Text = "T6 (s)";
            this.m_lblT6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbT6
            // 
            this.m_tbT6.AvsRegistrationName = null;
            this.m_tbT6.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbT6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbT6.Location = new System.Drawing.Point(536, 219);
            this.m_tbT6.Name = "m_tbT6";
            this.m_tbT6.Size = new System.Drawing.Size(102, 22);
            this.m_tbT6.TabIndex = 77;
            this.m_tbT6.Text = "1.000000";
            this.m_tbT6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbT6.TextInputManager = null;
            // 
            // m_picSequence
            // 
            this.m_picSequence.BackColor = System.Drawing.Color.Transparent;
            this.m_picSequence.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_picSequence.Location = new System.Drawing.Point(0, 83);
            this.m_picSequence.Name = "m_picSequence";
            this.m_picSequence.Size = new System.Drawing.Size(437, 102);
            this.m_picSequence.TabIndex = 80;
            this.m_picSequence.TabStop = false;
            this.m_picSequence.Paint += new System.Windows.Forms.PaintEventHandler(this.m_picSequence_Paint);
            // 
            // m_lblT3
            // 
            this.m_lblT3.AvsRegistrationName = null;
            this.m_lblT3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblT3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblT3.Location = new System.Drawing.Point(467, 217);
            this.m_lblT3.Name = "m_lblT3";
            this.m_lblT3.Size = new System.Drawing.Size(67, 24);
            this.m_lblT3.TabIndex = 88;
            this.m_lblT3.Text = "T3 (ms)";
            this.m_lblT3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbT3
            // 
            this.m_tbT3.AvsRegistrationName = null;
            this.m_tbT3.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbT3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbT3.Location = new System.Drawing.Point(536, 219);
            this.m_tbT3.Name = "m_tbT3";
            this.m_tbT3.Size = new System.Drawing.Size(102, 22);
            this.m_tbT3.TabIndex = 87;
            this.m_tbT3.Text = "1.000000";
            this.m_tbT3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbT3.TextInputManager = null;
            // 
            // m_lblT2
            // 
            this.m_lblT2.AvsRegistrationName = null;
            this.m_lblT2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblT2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblT2.Location = new System.Drawing.Point(467, 188);
            this.m_lblT2.Name = "m_lblT2";
            this.m_lblT2.Size = new System.Drawing.Size(67, 24);
            this.m_lblT2.TabIndex = 84;
            this.m_lblT2.Text = "T2 (s)";
            this.m_lblT2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblT1
            // 
            this.m_lblT1.AvsRegistrationName = null;
            this.m_lblT1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblT1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblT1.Location = new System.Drawing.Point(467, 159);
            this.m_lblT1.Name = "m_lblT1";
            this.m_lblT1.Size = new System.Drawing.Size(67, 24);
            this.m_lblT1.TabIndex = 83;
            this.m_lblT1.Text = "T1 (s)";
            this.m_lblT1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbT2
            // 
            this.m_tbT2.AvsRegistrationName = null;
            this.m_tbT2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbT2.Location = new System.Drawing.Point(536, 190);
            this.m_tbT2.Name = "m_tbT2";
            this.m_tbT2.Size = new System.Drawing.Size(102, 22);
            this.m_tbT2.TabIndex = 82;
            this.m_tbT2.Text = "1.000000";
            this.m_tbT2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbT2.TextInputManager = null;
            // 
            // m_tbT1
            // 
            this.m_tbT1.AvsRegistrationName = null;
            this.m_tbT1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbT1.Location = new System.Drawing.Point(536, 161);
            this.m_tbT1.Name = "m_tbT1";
            this.m_tbT1.Size = new System.Drawing.Size(102, 22);
            this.m_tbT1.TabIndex = 81;
            this.m_tbT1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbT1.TextInputManager = null;
            // 
            // m_lblPortFreqOffsetActive
            // 
            this.m_lblPortFreqOffsetActive.AvsRegistrationName = null;
            this.m_lblPortFreqOffsetActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPortFreqOffsetActive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPortFreqOffsetActive.ForeColor = System.Drawing.Color.Red;
            this.m_lblPortFreqOffsetActive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblPortFreqOffsetActive.Location = new System.Drawing.Point(462, 5);
            this.m_lblPortFreqOffsetActive.Name = "m_lblPortFreqOffsetActive";
            this.m_lblPortFreqOffsetActive.Size = new System.Drawing.Size(190, 38);
            this.m_lblPortFreqOffsetActive.TabIndex = 90;
            this.m_lblPortFreqOffsetActive.Text = "*Port Frequency Offset Active: Pointer Sequence not Available";
            this.m_lblPortFreqOffsetActive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_picLocked
            // 
            this.m_picLocked.BackColor = System.Drawing.Color.Transparent;
            this.m_picLocked.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_picLocked.BackgroundImage")));
            this.m_picLocked.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_picLocked.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_picLocked.Location = new System.Drawing.Point(425, 5);
            this.m_picLocked.Name = "m_picLocked";
            this.m_picLocked.Size = new System.Drawing.Size(39, 38);
            this.m_picLocked.TabIndex = 91;
            this.m_picLocked.TabStop = false;
            // 
            // PointerAdjustControlTxSequenceGraphAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_picLocked);
            this.Controls.Add(this.m_lblPortFreqOffsetActive);
            this.Controls.Add(this.m_picSequence);
            this.Controls.Add(this.m_lblT6);
            this.Controls.Add(this.m_cbIncrementDecrement);
            this.Controls.Add(this.m_lblSequence);
            this.Controls.Add(this.m_cbSequence);
            this.Controls.Add(this.m_lblStatus);
            this.Controls.Add(this.m_tbStatus);
            this.Controls.Add(this.m_tbPointerValue);
            this.Controls.Add(this.m_lblPointerValue);
            this.Controls.Add(this.m_btnSequence);
            this.Controls.Add(this.m_lblT5);
            this.Controls.Add(this.m_lblT4);
            this.Controls.Add(this.m_chkInitCool);
            this.Controls.Add(this.m_chkPeriodic);
            this.Controls.Add(this.m_lblT3);
            this.Controls.Add(this.m_lblT2);
            this.Controls.Add(this.m_lblT1);
            this.Controls.Add(this.m_tbT3);
            this.Controls.Add(this.m_tbT2);
            this.Controls.Add(this.m_tbT1);
            this.Controls.Add(this.m_tbT6);
            this.Controls.Add(this.m_tbT5);
            this.Controls.Add(this.m_tbT4);
            this.Name = "PointerAdjustControlTxSequenceGraphAppControl";
            this.Size = new System.Drawing.Size(655, 251);
            ((System.ComponentModel.ISupportInitialize)(this.m_picSequence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picLocked)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkInitCool;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkPeriodic;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblT5;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblT4;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbT5;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbT4;
        private Ralsanex.Kernos.Windows.Controls.XLedButton m_btnSequence;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblStatus;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbStatus;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbPointerValue;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblPointerValue;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbIncrementDecrement;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblSequence;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbSequence;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblT6;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbT6;
        private Application.UI.XPictureBox m_picSequence;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblT3;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbT3;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblT2;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblT1;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbT2;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbT1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblPortFreqOffsetActive;
        private Application.UI.XPictureBox m_picLocked;
    }
}
