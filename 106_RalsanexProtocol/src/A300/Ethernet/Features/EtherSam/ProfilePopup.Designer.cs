namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    partial class ProfilePopup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gpServiceProfile = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_pboxData = new System.Windows.Forms.PictureBox();
            this.m_pboxVideo = new System.Windows.Forms.PictureBox();
            this.m_pboxVoice = new System.Windows.Forms.PictureBox();
            this.m_lblmbps1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblmbps = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCir1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblNumberofChannels = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVideoCodec = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCir = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblNumberofCalls = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblVoiceCodec = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txCIR1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txNumberofChannels = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txCIR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txNumberofCalls = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbVideoCodec = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbVoiceCodec = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_rdbData = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_rdbVideo = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_rdbVoice = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_gpServiceProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboxData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboxVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboxVoice)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gpServiceProfile
            // 
            this.m_gpServiceProfile.AvsRegistrationName = null;
            this.m_gpServiceProfile.ControlIDString = "m_gpServiceProfile";
            this.m_gpServiceProfile.Controls.Add(this.m_pboxData);
            this.m_gpServiceProfile.Controls.Add(this.m_pboxVideo);
            this.m_gpServiceProfile.Controls.Add(this.m_pboxVoice);
            this.m_gpServiceProfile.Controls.Add(this.m_lblmbps1);
            this.m_gpServiceProfile.Controls.Add(this.m_lblmbps);
            this.m_gpServiceProfile.Controls.Add(this.m_lblCir1);
            this.m_gpServiceProfile.Controls.Add(this.m_lblNumberofChannels);
            this.m_gpServiceProfile.Controls.Add(this.m_lblVideoCodec);
            this.m_gpServiceProfile.Controls.Add(this.m_lblCir);
            this.m_gpServiceProfile.Controls.Add(this.m_lblNumberofCalls);
            this.m_gpServiceProfile.Controls.Add(this.m_lblVoiceCodec);
            this.m_gpServiceProfile.Controls.Add(this.m_txCIR1);
            this.m_gpServiceProfile.Controls.Add(this.m_txNumberofChannels);
            this.m_gpServiceProfile.Controls.Add(this.m_txCIR);
            this.m_gpServiceProfile.Controls.Add(this.m_txNumberofCalls);
            this.m_gpServiceProfile.Controls.Add(this.m_cbVideoCodec);
            this.m_gpServiceProfile.Controls.Add(this.m_cbVoiceCodec);
            this.m_gpServiceProfile.Controls.Add(this.m_rdbData);
            this.m_gpServiceProfile.Controls.Add(this.m_rdbVideo);
            this.m_gpServiceProfile.Controls.Add(this.m_rdbVoice);
            this.m_gpServiceProfile.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpServiceProfile.Location = new System.Drawing.Point(8, 8);
            this.m_gpServiceProfile.Name = "m_gpServiceProfile";
            this.m_gpServiceProfile.Size = new System.Drawing.Size(539, 178);
            this.m_gpServiceProfile.TabIndex = 75;
            this.m_gpServiceProfile.TabStop = false;
            this.m_gpServiceProfile.Text = "Service Profile";
            // 
            // m_pboxData
            // 
            this.m_pboxData.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.DataIcon;
            this.m_pboxData.Location = new System.Drawing.Point(10, 132);
            this.m_pboxData.Name = "m_pboxData";
            this.m_pboxData.Size = new System.Drawing.Size(32, 32);
            this.m_pboxData.TabIndex = 40;
            this.m_pboxData.TabStop = false;
            // 
            // m_pboxVideo
            // 
            this.m_pboxVideo.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.VideoIcon;
            this.m_pboxVideo.Location = new System.Drawing.Point(10, 85);
            this.m_pboxVideo.Name = "m_pboxVideo";
            this.m_pboxVideo.Size = new System.Drawing.Size(32, 32);
            this.m_pboxVideo.TabIndex = 39;
            this.m_pboxVideo.TabStop = false;
            // 
            // m_pboxVoice
            // 
            this.m_pboxVoice.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.AudioIcon;
            this.m_pboxVoice.Location = new System.Drawing.Point(10, 35);
            this.m_pboxVoice.Name = "m_pboxVoice";
            this.m_pboxVoice.Size = new System.Drawing.Size(32, 32);
            this.m_pboxVoice.TabIndex = 38;
            this.m_pboxVoice.TabStop = false;
            // 
            // m_lblmbps1
            // 
            this.m_lblmbps1.AvsRegistrationName = null;
            this.m_lblmbps1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblmbps1.ControlIDString = "m_lblmbps";
            this.m_lblmbps1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblmbps1.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblmbps1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblmbps1.Location = new System.Drawing.Point(475, 95);
            this.m_lblmbps1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_lblmbps1.Name = "m_lblmbps1";
            this.m_lblmbps1.Size = new System.Drawing.Size(41, 21);
            this.m_lblmbps1.TabIndex = 37;
            // 
            // m_lblmbps
            // 
            this.m_lblmbps.AvsRegistrationName = null;
            this.m_lblmbps.BackColor = System.Drawing.Color.Transparent;
            this.m_lblmbps.ControlIDString = "m_lblmbps";
            this.m_lblmbps.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblmbps.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblmbps.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblmbps.Location = new System.Drawing.Point(475, 44);
            this.m_lblmbps.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_lblmbps.Name = "m_lblmbps";
            this.m_lblmbps.Size = new System.Drawing.Size(41, 21);
            this.m_lblmbps.TabIndex = 36;
            // 
            // m_lblCir1
            // 
            this.m_lblCir1.AutoSize = true;
            this.m_lblCir1.AvsRegistrationName = null;
            this.m_lblCir1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCir1.ControlIDString = "m_lblCir1";
            this.m_lblCir1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCir1.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCir1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCir1.Location = new System.Drawing.Point(360, 71);
            this.m_lblCir1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_lblCir1.Name = "m_lblCir1";
            this.m_lblCir1.Size = new System.Drawing.Size(0, 16);
            this.m_lblCir1.TabIndex = 35;
            // 
            // m_lblNumberofChannels
            // 
            this.m_lblNumberofChannels.AutoSize = true;
            this.m_lblNumberofChannels.AvsRegistrationName = null;
            this.m_lblNumberofChannels.BackColor = System.Drawing.Color.Transparent;
            this.m_lblNumberofChannels.ControlIDString = "m_lblNumberofChannels";
            this.m_lblNumberofChannels.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblNumberofChannels.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblNumberofChannels.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblNumberofChannels.Location = new System.Drawing.Point(231, 73);
            this.m_lblNumberofChannels.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_lblNumberofChannels.Name = "m_lblNumberofChannels";
            this.m_lblNumberofChannels.Size = new System.Drawing.Size(0, 16);
            this.m_lblNumberofChannels.TabIndex = 34;
            // 
            // m_lblVideoCodec
            // 
            this.m_lblVideoCodec.AvsRegistrationName = null;
            this.m_lblVideoCodec.BackColor = System.Drawing.Color.Transparent;
            this.m_lblVideoCodec.ControlIDString = "m_lblVideoCodec";
            this.m_lblVideoCodec.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVideoCodec.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVideoCodec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVideoCodec.Location = new System.Drawing.Point(113, 73);
            this.m_lblVideoCodec.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_lblVideoCodec.Name = "m_lblVideoCodec";
            this.m_lblVideoCodec.Size = new System.Drawing.Size(85, 18);
            this.m_lblVideoCodec.TabIndex = 33;
            // 
            // m_lblCir
            // 
            this.m_lblCir.AvsRegistrationName = null;
            this.m_lblCir.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCir.ControlIDString = "m_lblCIR";
            this.m_lblCir.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCir.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCir.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCir.Location = new System.Drawing.Point(360, 22);
            this.m_lblCir.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_lblCir.Name = "m_lblCir";
            this.m_lblCir.Size = new System.Drawing.Size(73, 17);
            this.m_lblCir.TabIndex = 32;
            // 
            // m_lblNumberofCalls
            // 
            this.m_lblNumberofCalls.AutoSize = true;
            this.m_lblNumberofCalls.AvsRegistrationName = null;
            this.m_lblNumberofCalls.BackColor = System.Drawing.Color.Transparent;
            this.m_lblNumberofCalls.ControlIDString = "m_lblNumberofCalls";
            this.m_lblNumberofCalls.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblNumberofCalls.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblNumberofCalls.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblNumberofCalls.Location = new System.Drawing.Point(231, 22);
            this.m_lblNumberofCalls.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_lblNumberofCalls.Name = "m_lblNumberofCalls";
            this.m_lblNumberofCalls.Size = new System.Drawing.Size(0, 16);
            this.m_lblNumberofCalls.TabIndex = 31;
            // 
            // m_lblVoiceCodec
            // 
            this.m_lblVoiceCodec.AvsRegistrationName = null;
            this.m_lblVoiceCodec.BackColor = System.Drawing.Color.Transparent;
            this.m_lblVoiceCodec.ControlIDString = "m_lblVoiceCodec";
            this.m_lblVoiceCodec.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVoiceCodec.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVoiceCodec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVoiceCodec.Location = new System.Drawing.Point(113, 22);
            this.m_lblVoiceCodec.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_lblVoiceCodec.Name = "m_lblVoiceCodec";
            this.m_lblVoiceCodec.Size = new System.Drawing.Size(85, 17);
            this.m_lblVoiceCodec.TabIndex = 30;
            // 
            // m_txCIR1
            // 
            this.m_txCIR1.AvsRegistrationName = null;
            this.m_txCIR1.ControlIDString = "m_txCIR1";
            this.m_txCIR1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txCIR1.Label = null;
            this.m_txCIR1.Location = new System.Drawing.Point(370, 94);
            this.m_txCIR1.Name = "m_txCIR1";
            this.m_txCIR1.Size = new System.Drawing.Size(102, 22);
            this.m_txCIR1.TabIndex = 29;
            this.m_txCIR1.TextInputManager = null;
            // 
            // m_txNumberofChannels
            // 
            this.m_txNumberofChannels.AvsRegistrationName = null;
            this.m_txNumberofChannels.ControlIDString = "m_txNumberofChannels";
            this.m_txNumberofChannels.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txNumberofChannels.Label = null;
            this.m_txNumberofChannels.Location = new System.Drawing.Point(241, 94);
            this.m_txNumberofChannels.Name = "m_txNumberofChannels";
            this.m_txNumberofChannels.Size = new System.Drawing.Size(124, 22);
            this.m_txNumberofChannels.TabIndex = 28;
            this.m_txNumberofChannels.TextInputManager = null;
            // 
            // m_txCIR
            // 
            this.m_txCIR.AvsRegistrationName = null;
            this.m_txCIR.ControlIDString = "m_txCIR";
            this.m_txCIR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txCIR.Label = null;
            this.m_txCIR.Location = new System.Drawing.Point(370, 43);
            this.m_txCIR.Name = "m_txCIR";
            this.m_txCIR.Size = new System.Drawing.Size(102, 22);
            this.m_txCIR.TabIndex = 27;
            this.m_txCIR.TextInputManager = null;
            // 
            // m_txNumberofCalls
            // 
            this.m_txNumberofCalls.AvsRegistrationName = null;
            this.m_txNumberofCalls.ControlIDString = "m_txNumberofCalls";
            this.m_txNumberofCalls.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txNumberofCalls.Label = null;
            this.m_txNumberofCalls.Location = new System.Drawing.Point(241, 43);
            this.m_txNumberofCalls.Name = "m_txNumberofCalls";
            this.m_txNumberofCalls.Size = new System.Drawing.Size(124, 22);
            this.m_txNumberofCalls.TabIndex = 26;
            this.m_txNumberofCalls.TextInputManager = null;
            // 
            // m_cbVideoCodec
            // 
            this.m_cbVideoCodec.AvsRegistrationName = null;
            this.m_cbVideoCodec.ControlIDString = "m_cbVideoCodec";
            this.m_cbVideoCodec.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVideoCodec.DropDownHeight = 243;
            this.m_cbVideoCodec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVideoCodec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbVideoCodec.FormattingEnabled = true;
            this.m_cbVideoCodec.Label = null;
            this.m_cbVideoCodec.Location = new System.Drawing.Point(113, 93);
            this.m_cbVideoCodec.Name = "m_cbVideoCodec";
            this.m_cbVideoCodec.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVideoCodec.Size = new System.Drawing.Size(121, 23);
            this.m_cbVideoCodec.TabIndex = 25;
            this.m_cbVideoCodec.SelectionChangeCommitted += new System.EventHandler(this.m_cbVideoCodec_SelectionChangeCommitted);
            // 
            // m_cbVoiceCodec
            // 
            this.m_cbVoiceCodec.AvsRegistrationName = null;
            this.m_cbVoiceCodec.ControlIDString = "m_cbVoiceCodec";
            this.m_cbVoiceCodec.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbVoiceCodec.DropDownHeight = 243;
            this.m_cbVoiceCodec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbVoiceCodec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbVoiceCodec.FormattingEnabled = true;
            this.m_cbVoiceCodec.Label = null;
            this.m_cbVoiceCodec.Location = new System.Drawing.Point(113, 42);
            this.m_cbVoiceCodec.Name = "m_cbVoiceCodec";
            this.m_cbVoiceCodec.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbVoiceCodec.Size = new System.Drawing.Size(121, 23);
            this.m_cbVoiceCodec.TabIndex = 24;
            this.m_cbVoiceCodec.SelectionChangeCommitted += new System.EventHandler(this.m_cbVoiceCodec_SelectionChangeCommitted);
            // 
            // m_rdbData
            // 
            this.m_rdbData.AvsRegistrationName = null;
            this.m_rdbData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rdbData.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_rdbData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rdbData.Location = new System.Drawing.Point(45, 140);
            this.m_rdbData.Margin = new System.Windows.Forms.Padding(2);
            this.m_rdbData.Name = "m_rdbData";
            this.m_rdbData.Size = new System.Drawing.Size(65, 22);
            this.m_rdbData.TabIndex = 23;
            this.m_rdbData.TabStop = true;
            this.m_rdbData.UseVisualStyleBackColor = true;
            this.m_rdbData.CheckedChanged += new System.EventHandler(this.m_rdbData_CheckedChanged);
            // 
            // m_rdbVideo
            // 
            this.m_rdbVideo.AvsRegistrationName = null;
            this.m_rdbVideo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rdbVideo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_rdbVideo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rdbVideo.Location = new System.Drawing.Point(45, 94);
            this.m_rdbVideo.Margin = new System.Windows.Forms.Padding(2);
            this.m_rdbVideo.Name = "m_rdbVideo";
            this.m_rdbVideo.Size = new System.Drawing.Size(65, 22);
            this.m_rdbVideo.TabIndex = 21;
            this.m_rdbVideo.TabStop = true;
            this.m_rdbVideo.UseVisualStyleBackColor = true;
            this.m_rdbVideo.CheckedChanged += new System.EventHandler(this.m_rdbVideo_CheckedChanged);
            // 
            // m_rdbVoice
            // 
            this.m_rdbVoice.AvsRegistrationName = null;
            this.m_rdbVoice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rdbVoice.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_rdbVoice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rdbVoice.Location = new System.Drawing.Point(45, 43);
            this.m_rdbVoice.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_rdbVoice.Name = "m_rdbVoice";
            this.m_rdbVoice.Size = new System.Drawing.Size(65, 22);
            this.m_rdbVoice.TabIndex = 19;
            this.m_rdbVoice.TabStop = true;
            this.m_rdbVoice.UseVisualStyleBackColor = true;
            this.m_rdbVoice.CheckedChanged += new System.EventHandler(this.m_rdbVoice_CheckedChanged);
            // 
            // ProfilePopup
            // 
            this.Controls.Add(this.m_gpServiceProfile);
            this.Name = "ProfilePopup";
            this.Size = new System.Drawing.Size(560, 197);
            this.m_gpServiceProfile.ResumeLayout(false);
            this.m_gpServiceProfile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboxData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboxVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboxVoice)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpServiceProfile;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblmbps1;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblmbps;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCir1;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblNumberofChannels;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVideoCodec;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCir;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblNumberofCalls;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVoiceCodec;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txCIR1;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txNumberofChannels;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txCIR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txNumberofCalls;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbVideoCodec;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbVoiceCodec;
        private Ralsanex.Kernos.Windows.Controls.XRadioButton m_rdbData;
        private Ralsanex.Kernos.Windows.Controls.XRadioButton m_rdbVideo;
        private Ralsanex.Kernos.Windows.Controls.XRadioButton m_rdbVoice;
        private System.Windows.Forms.PictureBox m_pboxVoice;
        private System.Windows.Forms.PictureBox m_pboxVideo;
        private System.Windows.Forms.PictureBox m_pboxData;
    }
}
