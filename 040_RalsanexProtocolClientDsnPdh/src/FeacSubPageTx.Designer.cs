namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class FeacSubPageTx
    {
        private System.ComponentModel.IContainer components = null;

        private Ralsanex.Kernos.UI.Controls.Win.XSeparator m_sepGeneratedMessages;

        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbLoopbackCommands;
        private Ralsanex.Kernos.Windows.Controls.XTextBox   m_txtControlAmount;
        private Ralsanex.Kernos.Windows.Controls.XTextBox   m_txtChannelAmount;
        private Ralsanex.Kernos.Windows.Controls.XLabel             m_lblChannel;
        private Ralsanex.Kernos.Windows.Controls.XLabel             m_lblControl;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbAlarmsStatusAndUnassigned;
        private Ralsanex.Kernos.Windows.Controls.XTextBox   m_txtManualAmount;
        private Ralsanex.Kernos.Windows.Controls.XLabel             m_lblMode;
        private Ralsanex.Kernos.Windows.Controls.XLabel             m_lblCodewordAlarmStatus;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox     m_cbCodeword;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox     m_cbMode;
        private Ralsanex.Kernos.Windows.Controls.XLabel      m_lblAmount;
        private Ralsanex.Kernos.Windows.Controls.XLabel      m_lblAmountLoopback;
        private Ralsanex.Kernos.Windows.Controls.XLabel      m_lblCodewordLoopback;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbControlCodeword;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbChannelCodeword;
        private Ralsanex.Kernos.Windows.Controls.XButton        m_btnInjectLoopback;
        private Ralsanex.Kernos.Windows.Controls.XLedButton     m_btnInjectAlarmsStatus;

        public Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem InjectionModeViewItem { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem Codeword { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem ChannelCodeword { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem ControlCodeword { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem ManualAmountViewItem { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem ChannelLoopbackAmountViewItem { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem ControlLoopbackAmountViewItem { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.IBooleanViewItem InjectAlarmsStatusViewItem { get; private set; }

        public Ralsanex.Protocol.Application.FrameworkTypes.IButtonViewItem InjectLoopbackViewItem { get; private set; }

        private void LoadStrings()
        {
            m_lblMode.Text = Properties.LanguageResources.Mode;
            m_lblChannel.Text = Properties.LanguageResources.ChannelCaption;
            m_lblControl.Text = Properties.LanguageResources.ControlCaption;
            m_lblCodewordAlarmStatus.Text = Properties.LanguageResources.Codeword;
            m_lblCodewordLoopback.Text = Properties.LanguageResources.Codeword;
            m_lblAmount.Text = Properties.LanguageResources.Amount;
            m_lblAmountLoopback.Text = Properties.LanguageResources.Amount;

            m_btnInjectAlarmsStatus.Text = Properties.LanguageResources.Inject;
            m_btnInjectLoopback.Text = Properties.LanguageResources.Inject;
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
            this.m_sepGeneratedMessages = new Ralsanex.Kernos.UI.Controls.Win.XSeparator();
            this.m_gbLoopbackCommands = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_btnInjectLoopback = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblAmountLoopback = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCodewordLoopback = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbControlCodeword = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbChannelCodeword = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_txtControlAmount = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtChannelAmount = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblChannel = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblControl = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbAlarmsStatusAndUnassigned = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_btnInjectAlarmsStatus = new Ralsanex.Kernos.Windows.Controls.XLedButton();
            this.m_lblAmount = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbMode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbCodeword = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_txtManualAmount = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblMode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCodewordAlarmStatus = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbLoopbackCommands.SuspendLayout();
            this.m_gbAlarmsStatusAndUnassigned.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_sepGeneratedMessages
            // 
            this.m_sepGeneratedMessages.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_sepGeneratedMessages.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sepGeneratedMessages.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_sepGeneratedMessages.Location = new System.Drawing.Point(5, 2);
            this.m_sepGeneratedMessages.Name = "m_sepGeneratedMessages";
            this.m_sepGeneratedMessages.Size = new System.Drawing.Size(663, 15);
            this.m_sepGeneratedMessages.TabIndex = 40;
            this.m_sepGeneratedMessages.Text = "Generated Messages";
            this.m_sepGeneratedMessages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gbLoopbackCommands
            // 
            this.m_gbLoopbackCommands.AvsRegistrationName = "m_gbLoopbackCommands";
            this.m_gbLoopbackCommands.Controls.Add(this.m_btnInjectLoopback);
            this.m_gbLoopbackCommands.Controls.Add(this.m_lblAmountLoopback);
            this.m_gbLoopbackCommands.Controls.Add(this.m_lblCodewordLoopback);
            this.m_gbLoopbackCommands.Controls.Add(this.m_cbControlCodeword);
            this.m_gbLoopbackCommands.Controls.Add(this.m_cbChannelCodeword);
            this.m_gbLoopbackCommands.Controls.Add(this.m_txtControlAmount);
            this.m_gbLoopbackCommands.Controls.Add(this.m_txtChannelAmount);
            this.m_gbLoopbackCommands.Controls.Add(this.m_lblChannel);
            this.m_gbLoopbackCommands.Controls.Add(this.m_lblControl);
            this.m_gbLoopbackCommands.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbLoopbackCommands.Location = new System.Drawing.Point(13, 100);
            this.m_gbLoopbackCommands.Name = "m_gbLoopbackCommands";
            this.m_gbLoopbackCommands.Size = new System.Drawing.Size(655, 99);
            this.m_gbLoopbackCommands.TabIndex = 42;
            this.m_gbLoopbackCommands.TabStop = false;
            this.m_gbLoopbackCommands.Text = "Loopback Commands";
            // 
            // m_btnInjectLoopback
            // 
            this.m_btnInjectLoopback.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_btnInjectLoopback.AnimationFrameDuration = 40;
            this.m_btnInjectLoopback.AnimationOnClick = true;
            this.m_btnInjectLoopback.AvsRegistrationName = "m_btnInjectLoopback";
            this.m_btnInjectLoopback.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnInjectLoopback.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnInjectLoopback.Location = new System.Drawing.Point(447, 47);
            this.m_btnInjectLoopback.Name = "m_btnInjectLoopback";
            this.m_btnInjectLoopback.NumberOfAnimationFrames = 10;
            this.m_btnInjectLoopback.RepeatKeyboardClick = false;
            this.m_btnInjectLoopback.RepeatMouseClick = false;
            this.m_btnInjectLoopback.Size = new System.Drawing.Size(98, 32);
            this.m_btnInjectLoopback.TabIndex = 44;
            this.m_btnInjectLoopback.Text = "Inject";
            this.m_btnInjectLoopback.UseVisualStyleBackColor = true;
            // 
            // m_lblAmountLoopback
            // 
            this.m_lblAmountLoopback.AutoSize = true;
            this.m_lblAmountLoopback.AvsRegistrationName = "m_lblAmountLoopback";
            this.m_lblAmountLoopback.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblAmountLoopback.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAmountLoopback.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblAmountLoopback.Location = new System.Drawing.Point(332, 17);
            this.m_lblAmountLoopback.Name = "m_lblAmountLoopback";
            this.m_lblAmountLoopback.Size = new System.Drawing.Size(51, 14);
            this.m_lblAmountLoopback.TabIndex = 42;
            this.m_lblAmountLoopback.Text = "Amount";
            // 
            // m_lblCodewordLoopback
            // 
            this.m_lblCodewordLoopback.AutoSize = true;
            this.m_lblCodewordLoopback.AvsRegistrationName = "m_lblCodewordLoopback";
            this.m_lblCodewordLoopback.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCodewordLoopback.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCodewordLoopback.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCodewordLoopback.Location = new System.Drawing.Point(63, 17);
            this.m_lblCodewordLoopback.Name = "m_lblCodewordLoopback";
            this.m_lblCodewordLoopback.Size = new System.Drawing.Size(63, 14);
            this.m_lblCodewordLoopback.TabIndex = 42;
            this.m_lblCodewordLoopback.Text = "Codeword";
            // 
            // m_cbControlCodeword
            // 
            this.m_cbControlCodeword.AvsRegistrationName = "m_cbControlCodeword";
            this.m_cbControlCodeword.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbControlCodeword.DropDownHeight = 300;
            this.m_cbControlCodeword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbControlCodeword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbControlCodeword.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbControlCodeword.ItemHeight = 20;
            this.m_cbControlCodeword.Location = new System.Drawing.Point(67, 38);
            this.m_cbControlCodeword.Name = "m_cbControlCodeword";
            this.m_cbControlCodeword.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbControlCodeword.ReadOnly = false;
            this.m_cbControlCodeword.Size = new System.Drawing.Size(260, 26);
            this.m_cbControlCodeword.TabIndex = 43;
            // 
            // m_cbChannelCodeword
            // 
            this.m_cbChannelCodeword.AvsRegistrationName = "m_cbChannelCodeword";
            this.m_cbChannelCodeword.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbChannelCodeword.DropDownHeight = 400;
            this.m_cbChannelCodeword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannelCodeword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbChannelCodeword.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbChannelCodeword.ItemHeight = 20;
            this.m_cbChannelCodeword.Location = new System.Drawing.Point(67, 67);
            this.m_cbChannelCodeword.Name = "m_cbChannelCodeword";
            this.m_cbChannelCodeword.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbChannelCodeword.ReadOnly = false;
            this.m_cbChannelCodeword.Size = new System.Drawing.Size(260, 26);
            this.m_cbChannelCodeword.TabIndex = 42;
            // 
            // m_txtControlAmount
            // 
            this.m_txtControlAmount.AvsRegistrationName = "m_txtControlAmount";
            this.m_txtControlAmount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtControlAmount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_txtControlAmount.Location = new System.Drawing.Point(332, 38);
            this.m_txtControlAmount.Name = "m_txtControlAmount";
            this.m_txtControlAmount.Size = new System.Drawing.Size(107, 22);
            this.m_txtControlAmount.TabIndex = 42;
            this.m_txtControlAmount.TextInputManager = null;
            // 
            // m_txtChannelAmount
            // 
            this.m_txtChannelAmount.AvsRegistrationName = "m_txtChannelAmount";
            this.m_txtChannelAmount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtChannelAmount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_txtChannelAmount.Location = new System.Drawing.Point(332, 67);
            this.m_txtChannelAmount.Name = "m_txtChannelAmount";
            this.m_txtChannelAmount.Size = new System.Drawing.Size(107, 22);
            this.m_txtChannelAmount.TabIndex = 41;
            this.m_txtChannelAmount.TextInputManager = null;
            // 
            // m_lblChannel
            // 
            this.m_lblChannel.AutoSize = true;
            this.m_lblChannel.AvsRegistrationName = "m_lblChannel";
            this.m_lblChannel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblChannel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblChannel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblChannel.Location = new System.Drawing.Point(11, 67);
            this.m_lblChannel.Name = "m_lblChannel";
            this.m_lblChannel.Size = new System.Drawing.Size(50, 14);
            this.m_lblChannel.TabIndex = 40;
            this.m_lblChannel.Text = "Channel";
            // 
            // m_lblControl
            // 
            this.m_lblControl.AutoSize = true;
            this.m_lblControl.AvsRegistrationName = "m_lblControl";
            this.m_lblControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblControl.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblControl.Location = new System.Drawing.Point(11, 41);
            this.m_lblControl.Name = "m_lblControl";
            this.m_lblControl.Size = new System.Drawing.Size(46, 14);
            this.m_lblControl.TabIndex = 39;
            this.m_lblControl.Text = "Control";
            // 
            // m_gbAlarmsStatusAndUnassigned
            // 
            this.m_gbAlarmsStatusAndUnassigned.AvsRegistrationName = "m_gbAlarmsStatusAndUnassigned";
            this.m_gbAlarmsStatusAndUnassigned.Controls.Add(this.m_btnInjectAlarmsStatus);
            this.m_gbAlarmsStatusAndUnassigned.Controls.Add(this.m_lblAmount);
            this.m_gbAlarmsStatusAndUnassigned.Controls.Add(this.m_cbMode);
            this.m_gbAlarmsStatusAndUnassigned.Controls.Add(this.m_cbCodeword);
            this.m_gbAlarmsStatusAndUnassigned.Controls.Add(this.m_txtManualAmount);
            this.m_gbAlarmsStatusAndUnassigned.Controls.Add(this.m_lblMode);
            this.m_gbAlarmsStatusAndUnassigned.Controls.Add(this.m_lblCodewordAlarmStatus);
            this.m_gbAlarmsStatusAndUnassigned.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbAlarmsStatusAndUnassigned.Location = new System.Drawing.Point(13, 21);
            this.m_gbAlarmsStatusAndUnassigned.Name = "m_gbAlarmsStatusAndUnassigned";
            this.m_gbAlarmsStatusAndUnassigned.Size = new System.Drawing.Size(655, 72);
            this.m_gbAlarmsStatusAndUnassigned.TabIndex = 41;
            this.m_gbAlarmsStatusAndUnassigned.TabStop = false;
            this.m_gbAlarmsStatusAndUnassigned.Text = "Alarms/Status and Unassigned";
            // 
            // m_btnInjectAlarmsStatus
            // 
            this.m_btnInjectAlarmsStatus.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_btnInjectAlarmsStatus.AnimationFrameDuration = 100;
            this.m_btnInjectAlarmsStatus.AnimationOnClick = false;
            this.m_btnInjectAlarmsStatus.AvsRegistrationName = "m_btnInjectAlarmsStatus";
            this.m_btnInjectAlarmsStatus.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnInjectAlarmsStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnInjectAlarmsStatus.LedAutoOnOff = true;
            this.m_btnInjectAlarmsStatus.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.m_btnInjectAlarmsStatus.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
            this.m_btnInjectAlarmsStatus.LedSize = new System.Drawing.Size(16, 16);
            this.m_btnInjectAlarmsStatus.Location = new System.Drawing.Point(552, 27);
            this.m_btnInjectAlarmsStatus.Name = "m_btnInjectAlarmsStatus";
            this.m_btnInjectAlarmsStatus.NumberOfAnimationFrames = 10;
            this.m_btnInjectAlarmsStatus.RepeatKeyboardClick = false;
            this.m_btnInjectAlarmsStatus.RepeatMouseClick = false;
            this.m_btnInjectAlarmsStatus.Size = new System.Drawing.Size(98, 32);
            this.m_btnInjectAlarmsStatus.TabIndex = 45;
            this.m_btnInjectAlarmsStatus.Text = "Inject";
            this.m_btnInjectAlarmsStatus.UseVisualStyleBackColor = true;
            // 
            // m_lblAmount
            // 
            this.m_lblAmount.AutoSize = true;
            this.m_lblAmount.AvsRegistrationName = "m_lblPreviousAlarmStatus";
            this.m_lblAmount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblAmount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAmount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblAmount.Location = new System.Drawing.Point(443, 11);
            this.m_lblAmount.Name = "m_lblAmount";
            this.m_lblAmount.Size = new System.Drawing.Size(51, 14);
            this.m_lblAmount.TabIndex = 41;
            this.m_lblAmount.Text = "Amount";
            // 
            // m_cbMode
            // 
            this.m_cbMode.AvsRegistrationName = "m_cbMode";
            this.m_cbMode.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbMode.DropDownHeight = 243;
            this.m_cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbMode.ItemHeight = 20;
            this.m_cbMode.Location = new System.Drawing.Point(332, 32);
            this.m_cbMode.Name = "m_cbMode";
            this.m_cbMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbMode.ReadOnly = false;
            this.m_cbMode.Size = new System.Drawing.Size(107, 26);
            this.m_cbMode.TabIndex = 40;
            // 
            // m_cbCodeword
            // 
            this.m_cbCodeword.AvsRegistrationName = "m_cbCodeword";
            this.m_cbCodeword.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbCodeword.DropDownHeight = 400;
            this.m_cbCodeword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCodeword.DropDownWidth = 300;
            this.m_cbCodeword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbCodeword.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbCodeword.ItemHeight = 20;
            this.m_cbCodeword.Location = new System.Drawing.Point(67, 32);
            this.m_cbCodeword.Name = "m_cbCodeword";
            this.m_cbCodeword.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbCodeword.ReadOnly = false;
            this.m_cbCodeword.Size = new System.Drawing.Size(260, 26);
            this.m_cbCodeword.TabIndex = 39;
            // 
            // m_txtManualAmount
            // 
            this.m_txtManualAmount.AvsRegistrationName = "m_txtManualAmount";
            this.m_txtManualAmount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtManualAmount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_txtManualAmount.Location = new System.Drawing.Point(446, 33);
            this.m_txtManualAmount.Name = "m_txtManualAmount";
            this.m_txtManualAmount.Size = new System.Drawing.Size(98, 22);
            this.m_txtManualAmount.TabIndex = 38;
            this.m_txtManualAmount.TextInputManager = null;
            // 
            // m_lblMode
            // 
            this.m_lblMode.AutoSize = true;
            this.m_lblMode.AvsRegistrationName = "m_lblPreviousAlarmStatus";
            this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMode.Location = new System.Drawing.Point(329, 11);
            this.m_lblMode.Name = "m_lblMode";
            this.m_lblMode.Size = new System.Drawing.Size(37, 14);
            this.m_lblMode.TabIndex = 37;
            this.m_lblMode.Text = "Mode";
            // 
            // m_lblCodewordAlarmStatus
            // 
            this.m_lblCodewordAlarmStatus.AvsRegistrationName = "m_lblCodewordAlarmStatus";
            this.m_lblCodewordAlarmStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCodewordAlarmStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCodewordAlarmStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCodewordAlarmStatus.Location = new System.Drawing.Point(1, 36);
            this.m_lblCodewordAlarmStatus.Name = "m_lblCodewordAlarmStatus";
            this.m_lblCodewordAlarmStatus.Size = new System.Drawing.Size(63, 14);
            this.m_lblCodewordAlarmStatus.TabIndex = 35;
            this.m_lblCodewordAlarmStatus.Text = "Codeword";
            // 
            // FeacSubPageTx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_gbLoopbackCommands);
            this.Controls.Add(this.m_gbAlarmsStatusAndUnassigned);
            this.Controls.Add(this.m_sepGeneratedMessages);
            this.Name = "FeacSubPageTx";
            this.Size = new System.Drawing.Size(674, 206);
            this.m_gbLoopbackCommands.ResumeLayout(false);
            this.m_gbLoopbackCommands.PerformLayout();
            this.m_gbAlarmsStatusAndUnassigned.ResumeLayout(false);
            this.m_gbAlarmsStatusAndUnassigned.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
