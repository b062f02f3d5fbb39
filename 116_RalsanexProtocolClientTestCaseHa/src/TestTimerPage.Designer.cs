using Ralsanex.Protocol.Application.UI;
using Printing = System.Drawing.Printing;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    partial class TestTimerPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDuration;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDelayedStart;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblDelayedStop;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtDelayedStartTime;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtDelayedStopTime;
        private System.Windows.Forms.DateTimePicker m_delayedStopDatePicker;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtUserDefinedDuration;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cmbDuration;
        private System.Windows.Forms.DateTimePicker m_delayedStartDatePicker;
        private Ralsanex.Kernos.Windows.Controls.XLedButton m_ledbtnTimerArmed;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkStartTime;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkDuration;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkEndTime;
        private System.Windows.Forms.GroupBox m_gbTimer;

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
            m_lblDuration = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblDelayedStart = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblDelayedStop = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_txtDelayedStartTime = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            m_txtDelayedStopTime = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            m_delayedStopDatePicker = new XDateTimePicker();
            m_txtUserDefinedDuration = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            m_cmbDuration = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            m_delayedStartDatePicker = new XDateTimePicker();
            m_ledbtnTimerArmed = new Ralsanex.Kernos.Windows.Controls.XLedButton();
            m_chkStartTime = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            m_chkDuration = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            m_chkEndTime = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            m_gbTimer = new System.Windows.Forms.GroupBox();
            m_gbTimer.SuspendLayout();
            SuspendLayout();
            //
            // m_lblDuration
            //
            m_lblDuration.AutoSize = true;
            m_lblDuration.AvsRegistrationName = null;
            m_lblDuration.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblDuration.ForeColor = System.Drawing.Color.FromArgb(000, 000, 000);
            m_lblDuration.Location = new System.Drawing.Point(38, 29);
            m_lblDuration.Name = "m_lblDuration";
            m_lblDuration.Size = new System.Drawing.Size(47, 13);
            m_lblDuration.TabIndex = 2; 
            m_lblDuration.Text = "Duration";
            //
            // m_lblDelayedStart
            //
            m_lblDelayedStart.AutoSize = true;
            m_lblDelayedStart.AvsRegistrationName = null;
            m_lblDelayedStart.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblDelayedStart.ForeColor = System.Drawing.Color.FromArgb(000, 000, 000);
            m_lblDelayedStart.Location = new System.Drawing.Point(38, 58);
            m_lblDelayedStart.Name = "m_lblDelayedStart";
            m_lblDelayedStart.Size = new System.Drawing.Size(97, 13);
            m_lblDelayedStart.TabIndex = 3;
            m_lblDelayedStart.Text = "Delayed Start Time";
            //
            // m_lblDelayedStop
            //
            m_lblDelayedStop.AutoSize = true;
            m_lblDelayedStop.AvsRegistrationName = null;
            m_lblDelayedStop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblDelayedStop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblDelayedStop.Location = new System.Drawing.Point(38, 87);
            m_lblDelayedStop.Name = "m_lblDelayedStop";
            m_lblDelayedStop.Size = new System.Drawing.Size(97, 13);
            m_lblDelayedStop.TabIndex = 4;
            m_lblDelayedStop.Text = "Delayed Stop Time";
            //
            // m_txtDelayedStartTime
            //
            m_txtDelayedStartTime.AvsRegistrationName = null;
            m_txtDelayedStartTime.Location = new System.Drawing.Point(249, 55);
            m_txtDelayedStartTime.Name = "m_txtDelayedStartTime";
            m_txtDelayedStartTime.Size = new System.Drawing.Size(100, 20);
            m_txtDelayedStartTime.TabIndex = 5;
            m_txtDelayedStartTime.TextInputManager = null;
            //
            // m_txtDelayedStopTime
            //
            m_txtDelayedStopTime.AvsRegistrationName = null;
            m_txtDelayedStopTime.Location = new System.Drawing.Point(249, 84);
            m_txtDelayedStopTime.Name = "m_txtDelayedStopTime";
            m_txtDelayedStopTime.Size = new System.Drawing.Size(100, 20);
            m_txtDelayedStopTime.TabIndex = 7;
            m_txtDelayedStopTime.TextInputManager = null;
            //
            // m_delayedStopDatePicker
            //
            m_delayedStopDatePicker.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            m_delayedStopDatePicker.CalendarTitleBackColor = System.Drawing.SystemColors.HotTrack;
            m_delayedStopDatePicker.CustomFormat = "yyyy-MM-dd";
            m_delayedStopDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            m_delayedStopDatePicker.Location = new System.Drawing.Point(143, 84);
            m_delayedStopDatePicker.Name = "m_delayedStopDatePicker";
            m_delayedStopDatePicker.Size = new System.Drawing.Size(100, 20);
            m_delayedStopDatePicker.TabIndex = 6;
            //
            // m_txtUserDefinedDuration
            //
            m_txtUserDefinedDuration.AvsRegistrationName = null;
            m_txtUserDefinedDuration.Location = new System.Drawing.Point(249, 25);
            m_txtUserDefinedDuration.Name = "m_txtUserDefinedDuration";
            m_txtUserDefinedDuration.Size = new System.Drawing.Size(100, 20);
            m_txtUserDefinedDuration.TabIndex = 9;
            m_txtUserDefinedDuration.TextInputManager = null;
            //
            // m_cmbDuration
            //
            m_cmbDuration.AvsRegistrationName = null;
            m_cmbDuration.DropDownHeight = 243;
            m_cmbDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            m_cmbDuration.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_cmbDuration.Location = new System.Drawing.Point(143, 25);
            m_cmbDuration.Name = "m_cmbDuration";
            m_cmbDuration.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            m_cmbDuration.ReadOnly = false;
            m_cmbDuration.Size = new System.Drawing.Size(100, 23);
            m_cmbDuration.TabIndex = 8;
            //
            // m_delayedStartDatePicker
            //
            m_delayedStartDatePicker.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            m_delayedStartDatePicker.CalendarTitleBackColor = System.Drawing.SystemColors.HotTrack;
            m_delayedStartDatePicker.CustomFormat = "yyyy-MM-dd";
            m_delayedStartDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            m_delayedStartDatePicker.Location = new System.Drawing.Point(143, 55);
            m_delayedStartDatePicker.Name = "m_delayedStartDatePicker";
            m_delayedStartDatePicker.Size = new System.Drawing.Size(100, 20);
            m_delayedStartDatePicker.TabIndex = 11;
            //
            // m_ledbtnTimerArmed
            //
            m_ledbtnTimerArmed.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            m_ledbtnTimerArmed.AnimationFrameDuration = 100;
            m_ledbtnTimerArmed.AnimationOnClick = false;
            m_ledbtnTimerArmed.AvsRegistrationName = null;
            m_ledbtnTimerArmed.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_ledbtnTimerArmed.Font = new System.Drawing.Font("Tahoma", 9F);
            m_ledbtnTimerArmed.ForeColor = System.Drawing.Color.FromArgb(000, 000, 000);
            m_ledbtnTimerArmed.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            m_ledbtnTimerArmed.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
            m_ledbtnTimerArmed.LedSize = new System.Drawing.Size(16, 16);
            m_ledbtnTimerArmed.Location = new System.Drawing.Point(357, 55);
            m_ledbtnTimerArmed.Name = "m_ledbtnTimerArmed";
            m_ledbtnTimerArmed.NumberOfAnimationFrames = 10;
            m_ledbtnTimerArmed.RepeatKeyboardClick = false;
            m_ledbtnTimerArmed.RepeatMouseClick = false;
            m_ledbtnTimerArmed.Size = new System.Drawing.Size(85, 20);
            m_ledbtnTimerArmed.TabIndex = 12;
            m_ledbtnTimerArmed.Text = "Arm";
            m_ledbtnTimerArmed.TextMargins = new System.Drawing.Printing.Margins(0, 14, 0, 0);
            m_ledbtnTimerArmed.UseVisualStyleBackColor = false;
            //
            // m_chkStartTime
            //
            m_chkStartTime.AutoSize = true;
            m_chkStartTime.AvsRegistrationName = null;
            m_chkStartTime.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_chkStartTime.ForeColor = System.Drawing.Color.FromArgb(000, 000, 000);
            m_chkStartTime.Location = new System.Drawing.Point(14, 55);
            m_chkStartTime.Name = "m_chkStartTime";
            m_chkStartTime.PaintSelection = false;
            m_chkStartTime.Size = new System.Drawing.Size(20, 20);
            m_chkStartTime.TabIndex = 14;
            m_chkStartTime.UseVisualStyleBackColor = true;
            //
            // m_chkDuration
            //
            m_chkDuration.AutoSize = true;
            m_chkDuration.AvsRegistrationName = null;
            m_chkDuration.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_chkDuration.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_chkDuration.Location = new System.Drawing.Point(14, 26);
            m_chkDuration.Name = "m_chkDuration";
            m_chkDuration.PaintSelection = false;
            m_chkDuration.Size = new System.Drawing.Size(20, 20);
            m_chkDuration.TabIndex = 15;
            m_chkDuration.UseVisualStyleBackColor = true;
            //
            // m_chkEndTime
            //
            m_chkEndTime.AutoSize = true;
            m_chkEndTime.AvsRegistrationName = null;
            m_chkEndTime.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_chkEndTime.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_chkEndTime.Location = new System.Drawing.Point(14, 83);
            m_chkEndTime.Name = "m_chkEndTime";
            m_chkEndTime.PaintSelection = false;
            m_chkEndTime.Size = new System.Drawing.Size(20, 20);
            m_chkEndTime.TabIndex = 16;
            m_chkEndTime.UseVisualStyleBackColor = true;
            //
            // m_gbTimer
            //
            m_gbTimer.Controls.Add(m_chkEndTime);
            m_gbTimer.Controls.Add(m_ledbtnTimerArmed);
            m_gbTimer.Controls.Add(m_chkDuration);
            m_gbTimer.Controls.Add(m_lblDuration);
            m_gbTimer.Controls.Add(m_chkStartTime);
            m_gbTimer.Controls.Add(m_lblDelayedStart);
            m_gbTimer.Controls.Add(m_lblDelayedStop);
            m_gbTimer.Controls.Add(m_delayedStartDatePicker);
            m_gbTimer.Controls.Add(m_txtDelayedStartTime);
            m_gbTimer.Controls.Add(m_txtUserDefinedDuration);
            m_gbTimer.Controls.Add(m_delayedStopDatePicker);
            m_gbTimer.Controls.Add(m_cmbDuration);
            m_gbTimer.Controls.Add(m_txtDelayedStopTime);
            m_gbTimer.Location = new System.Drawing.Point(6, 6);
            m_gbTimer.Name = "m_gbTimer";
            m_gbTimer.Size = new System.Drawing.Size(450, 114);
            m_gbTimer.TabIndex = 17;
            m_gbTimer.TabStop = false;
            m_gbTimer.Text = "Operation Mode";
            //
            // TestTimerPage
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_gbTimer);
            Name = "TestTimerPage";
            Size = new System.Drawing.Size(462, 127);
            m_gbTimer.ResumeLayout(false);
            m_gbTimer.PerformLayout();
            ResumeLayout(false);

        }

        private void LoadString()
        {
            m_ledbtnTimerArmed.Text = Properties.LanguageResources.Arm;
            m_lblDuration.Text = Properties.LanguageResources.Duration;
            m_lblDelayedStart.Text = Properties.LanguageResources.DelayedStartTime;
            m_lblDelayedStop.Text = Properties.LanguageResources.DelayedStopTime;
            m_gbTimer.Text = Properties.LanguageResources.OperationMode;
        }

        #endregion
    }
}
