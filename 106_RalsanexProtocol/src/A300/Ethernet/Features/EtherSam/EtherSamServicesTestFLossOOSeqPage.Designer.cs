namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    public partial class EtherSamServicesTestFLossOOSeqPage
	{
        private System.ComponentModel.IContainer components = null;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpFrameLossOoseqLToR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRxFrameCountLtoR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpFrameLossOoseqRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRxFrameCountRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRateFLRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCountFLRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSecondsFLRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_tbCIRRtoL;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_errorListMainStreamRtoL;

        protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtherSamServicesTestFLossOOSeqPage));
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.alarmListViewItem1 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.alarmListViewItem2 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.alarmListViewItem3 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.alarmListViewItem4 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem11 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem12 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_txtServiceverdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblserviceverdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCIRLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblFrameLossLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_passFailFrameLossverdictLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_passFailServiceVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_streamSelector = new Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI.ServiceSelector();
            this.m_lblRateFLLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCountFLLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblSecondsFLLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_errorListMainStream = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_tbCIRLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_tbFrameLossLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_tbRxFrameCountLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblRxFrameCountLtoR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpFrameLossOoseqLToR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_gpFrameLossOoseqRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblRxFrameCountRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblRateFLRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCountFLRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblSecondsFLRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbCIRRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_errorListMainStreamRtoL = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_passFailFrameLossverdictRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_lblCIRRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblFrameLossRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbFrameLossRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_tbRxFrameCountRtoL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblRateFL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpFrameLossOoseqLToR.SuspendLayout();
            this.m_gpFrameLossOoseqRtoL.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_txtServiceverdict
            // 
            this.m_txtServiceverdict.AvsRegistrationName = null;
            this.m_txtServiceverdict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtServiceverdict.ControlIDString = "m_txtServiceverdict";
            this.m_txtServiceverdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtServiceverdict.Label = this.m_lblserviceverdict;
            this.m_txtServiceverdict.Location = new System.Drawing.Point(121, 59);
            this.m_txtServiceverdict.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtServiceverdict.Name = "m_txtServiceverdict";
            this.m_txtServiceverdict.ReadOnly = true;
            this.m_txtServiceverdict.Size = new System.Drawing.Size(210, 21);
            this.m_txtServiceverdict.TabIndex = 89;
            this.m_txtServiceverdict.TabStop = false;
            this.m_txtServiceverdict.TextInputManager = null;
            // 
            // m_lblserviceverdict
            // 
            this.m_lblserviceverdict.AvsRegistrationName = null;
            this.m_lblserviceverdict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblserviceverdict.ControlIDString = "m_lblserviceverdict";
            this.m_lblserviceverdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblserviceverdict.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblserviceverdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblserviceverdict.Location = new System.Drawing.Point(12, 59);
            this.m_lblserviceverdict.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblserviceverdict.Name = "m_lblserviceverdict";
            this.m_lblserviceverdict.Size = new System.Drawing.Size(95, 21);
            this.m_lblserviceverdict.TabIndex = 88;
		    // 
		    // m_lblCIRLtoR
		    // 
            this.m_lblCIRLtoR.AvsRegistrationName = null;
            this.m_lblCIRLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCIRLtoR.ControlIDString = "m_lblCIRLtoR";
            this.m_lblCIRLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
		    this.m_lblCIRLtoR.Font = new System.Drawing.Font("Tahoma", 9.25F);
		    this.m_lblCIRLtoR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
		    this.m_lblCIRLtoR.Location = new System.Drawing.Point(315, 16);
		    this.m_lblCIRLtoR.Name = "m_lblCIRLtoR";
            this.m_lblCIRLtoR.Size = new System.Drawing.Size(80, 21);
            this.m_lblCIRLtoR.TabIndex = 94;
		    // 
		    // m_lblFrameLossLtoR
		    // 
            this.m_lblFrameLossLtoR.AvsRegistrationName = null;
            this.m_lblFrameLossLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFrameLossLtoR.ControlIDString = "m_lblFrameLossLtoR";
            this.m_lblFrameLossLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
		    this.m_lblFrameLossLtoR.Font = new System.Drawing.Font("Tahoma", 9.25F);
		    this.m_lblFrameLossLtoR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
		    this.m_lblFrameLossLtoR.Location = new System.Drawing.Point(315, 43);
		    this.m_lblFrameLossLtoR.Name = "m_lblFrameLossLtoR";
            this.m_lblFrameLossLtoR.Size = new System.Drawing.Size(95, 21);
            this.m_lblFrameLossLtoR.TabIndex = 94;
		    // 
		    // m_lblFrameLossRtoL
		    // 
		    this.m_lblFrameLossRtoL.AvsRegistrationName = null;
		    this.m_lblFrameLossRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFrameLossRtoL.ControlIDString = "m_lblFrameLossRtoL";
            this.m_lblFrameLossRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
		    this.m_lblFrameLossRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
		    this.m_lblFrameLossRtoL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
		    this.m_lblFrameLossRtoL.Location = new System.Drawing.Point(315, 43);
		    this.m_lblFrameLossRtoL.Name = "m_lblFrameLossRtoL";
            this.m_lblFrameLossRtoL.Size = new System.Drawing.Size(85, 21);
            this.m_lblFrameLossRtoL.TabIndex = 94;
		    // 
		    // m_passFailFrameLossverdictLtoR
		    // 
            this.m_passFailFrameLossverdictLtoR.AvsRegistrationName = null;
            this.m_passFailFrameLossverdictLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_passFailFrameLossverdictLtoR.ControlIDString = "passFailFrameLossVerdictLtoR";
            this.m_passFailFrameLossverdictLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable;
            this.m_passFailFrameLossverdictLtoR.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailFrameLossverdictLtoR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_passFailFrameLossverdictLtoR.Image = ((System.Drawing.Image)(resources.GetObject("m_passFailFrameLossverdictLtoR.Image")));
            this.m_passFailFrameLossverdictLtoR.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailFrameLossverdictLtoR.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailFrameLossverdictLtoR.ImageVisible = true;
            this.m_passFailFrameLossverdictLtoR.Location = new System.Drawing.Point(541, 91);
            this.m_passFailFrameLossverdictLtoR.Name = "m_passFailFrameLossverdictLtoR";
            this.m_passFailFrameLossverdictLtoR.Result = true;
            this.m_passFailFrameLossverdictLtoR.ResultFailText = "";
            this.m_passFailFrameLossverdictLtoR.ResultNoneText = "";
            this.m_passFailFrameLossverdictLtoR.ResultPassText = "";
            this.m_passFailFrameLossverdictLtoR.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailFrameLossverdictLtoR.Size = new System.Drawing.Size(20, 22);
            this.m_passFailFrameLossverdictLtoR.TabIndex = 105;
            this.m_passFailFrameLossverdictLtoR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailFrameLossverdictLtoR.TextVisible = false;
            // 
            // m_passFailServiceVerdict
            // 
            this.m_passFailServiceVerdict.AvsRegistrationName = null;
            this.m_passFailServiceVerdict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_passFailServiceVerdict.ControlIDString = "passFailServiceVerdict";
            this.m_passFailServiceVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable;
            this.m_passFailServiceVerdict.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailServiceVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_passFailServiceVerdict.Image = ((System.Drawing.Image)(resources.GetObject("m_passFailServiceVerdict.Image")));
            this.m_passFailServiceVerdict.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailServiceVerdict.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailServiceVerdict.ImageVisible = true;
            this.m_passFailServiceVerdict.Location = new System.Drawing.Point(335, 59);
            this.m_passFailServiceVerdict.Name = "m_passFailServiceVerdict";
            this.m_passFailServiceVerdict.Result = true;
            this.m_passFailServiceVerdict.ResultFailText = "";
            this.m_passFailServiceVerdict.ResultNoneText = "";
            this.m_passFailServiceVerdict.ResultPassText = "";
            this.m_passFailServiceVerdict.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailServiceVerdict.Size = new System.Drawing.Size(20, 22);
            this.m_passFailServiceVerdict.TabIndex = 107;
            this.m_passFailServiceVerdict.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailServiceVerdict.TextVisible = false;
            // 
            // m_streamSelector
            // 
            this.m_streamSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_streamSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_streamSelector.Location = new System.Drawing.Point(4, 4);
            this.m_streamSelector.Margin = new System.Windows.Forms.Padding(2);
            this.m_streamSelector.MaximumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.MinimumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.Name = "m_streamSelector";
            this.m_streamSelector.Size = new System.Drawing.Size(648, 50);
            this.m_streamSelector.TabIndex = 90;
            this.m_streamSelector.TabStop = false;
            // 
            // m_lblRateFLLtoR
            // 
            this.m_lblRateFLLtoR.AvsRegistrationName = null;
            this.m_lblRateFLLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRateFLLtoR.ControlIDString = "m_lblRateFL";
            this.m_lblRateFLLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRateFLLtoR.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRateFLLtoR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblRateFLLtoR.Location = new System.Drawing.Point(400, 70);
            this.m_lblRateFLLtoR.Name = "m_lblRateFLLtoR";
            this.m_lblRateFLLtoR.Size = new System.Drawing.Size(122, 15);
            this.m_lblRateFLLtoR.TabIndex = 73;
            this.m_lblRateFLLtoR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCountFLLtoR
            // 
            this.m_lblCountFLLtoR.AvsRegistrationName = null;
            this.m_lblCountFLLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCountFLLtoR.ControlIDString = "m_lblCountFLLtoR";
            this.m_lblCountFLLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCountFLLtoR.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCountFLLtoR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblCountFLLtoR.Location = new System.Drawing.Point(273, 70);
            this.m_lblCountFLLtoR.Name = "m_lblCountFLLtoR";
            this.m_lblCountFLLtoR.Size = new System.Drawing.Size(128, 15);
            this.m_lblCountFLLtoR.TabIndex = 72;
            this.m_lblCountFLLtoR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSecondsFLLtoR
            // 
            this.m_lblSecondsFLLtoR.AvsRegistrationName = null;
            this.m_lblSecondsFLLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSecondsFLLtoR.ControlIDString = "m_lblSecondsFLLtoR";
            this.m_lblSecondsFLLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSecondsFLLtoR.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSecondsFLLtoR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblSecondsFLLtoR.Location = new System.Drawing.Point(149, 70);
            this.m_lblSecondsFLLtoR.Name = "m_lblSecondsFLLtoR";
            this.m_lblSecondsFLLtoR.Size = new System.Drawing.Size(118, 15);
            this.m_lblSecondsFLLtoR.TabIndex = 71;
            this.m_lblSecondsFLLtoR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_errorListMainStream
            // 
            this.m_errorListMainStream.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_errorListMainStream.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_errorListMainStream.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_errorListMainStream.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_errorListMainStream.BackColor = System.Drawing.Color.Transparent;
            this.m_errorListMainStream.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 125;
            xAlarmListViewColumn2.Width = 125;
            xAlarmListViewColumn3.Width = 125;
            xAlarmListViewColumn4.Width = 125;
            this.m_errorListMainStream.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2,
            xAlarmListViewColumn3,
            xAlarmListViewColumn4});
            this.m_errorListMainStream.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_errorListMainStream.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_errorListMainStream.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_errorListMainStream.HistoryIndicatorPresent = true;
            this.m_errorListMainStream.HistoryIndicatorWidth = 16;
            this.m_errorListMainStream.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_errorListMainStream.ItemHeight = 22;
            this.alarmListViewItem1.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.alarmListViewItem1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.alarmListViewItem1.Enabled = true;
            this.alarmListViewItem1.HistoryIndicatorPresent = true;
            this.alarmListViewItem1.HistoryOn = true;
            this.alarmListViewItem1.Image = null;
            this.alarmListViewItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.alarmListViewItem1.InheritFont = true;
            this.alarmListViewItem1.InheritHistoryIndicatorPresence = true;
            this.alarmListViewItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem1.Image = null;
            xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem1.Text = null;
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem2.Image = null;
            xAlarmListViewSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem2.Text = null;
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem3.Image = null;
            xAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem3.Text = null;
            this.alarmListViewItem1.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1,
            xAlarmListViewSubItem2,
            xAlarmListViewSubItem3});
            this.alarmListViewItem2.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.alarmListViewItem2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.alarmListViewItem2.Enabled = true;
            this.alarmListViewItem2.HistoryIndicatorPresent = true;
            this.alarmListViewItem2.HistoryOn = true;
            this.alarmListViewItem2.Image = null;
            this.alarmListViewItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.alarmListViewItem2.InheritFont = true;
            this.alarmListViewItem2.InheritHistoryIndicatorPresence = true;
            this.alarmListViewItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem4.Enabled = false;
            xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem4.Image = null;
            xAlarmListViewSubItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem4.InheritFont = true;
            xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem4.Text = null;
            xAlarmListViewSubItem5.Enabled = false;
            xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem5.Image = null;
            xAlarmListViewSubItem5.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem5.InheritFont = true;
            xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem5.Text = null;
            xAlarmListViewSubItem6.Enabled = false;
            xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem6.Image = null;
            xAlarmListViewSubItem6.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem6.InheritFont = true;
            xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem6.Text = null;
            this.alarmListViewItem2.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4,
            xAlarmListViewSubItem5,
            xAlarmListViewSubItem6});
            this.m_errorListMainStream.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.alarmListViewItem1,
            this.alarmListViewItem2});
            this.m_errorListMainStream.Location = new System.Drawing.Point(8, 91);
            this.m_errorListMainStream.Name = "m_errorListMainStream";
            this.m_errorListMainStream.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_errorListMainStream.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_errorListMainStream.Size = new System.Drawing.Size(518, 47);
            this.m_errorListMainStream.TabIndex = 70;
            this.m_errorListMainStream.TabStop = false;
            this.m_errorListMainStream.Text = "xAlarmListView1";
            // 
            // m_tbCIRLtoR
            // 
            this.m_tbCIRLtoR.AvsRegistrationName = null;
            this.m_tbCIRLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_tbCIRLtoR.ControlIDString = "m_tbCIRLtoR";
            this.m_tbCIRLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbCIRLtoR.Label = null;
            this.m_tbCIRLtoR.Location = new System.Drawing.Point(400, 15);
            this.m_tbCIRLtoR.Name = "m_tbCIRLtoR";
            this.m_tbCIRLtoR.ReadOnly = true;
            this.m_tbCIRLtoR.Size = new System.Drawing.Size(160, 22);
            this.m_tbCIRLtoR.TabIndex = 46;
            this.m_tbCIRLtoR.TextInputManager = null;
            // 
            // m_tbFrameLossLtoR
            // 
            this.m_tbFrameLossLtoR.AvsRegistrationName = null;
            this.m_tbFrameLossLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_tbFrameLossLtoR.ControlIDString = "m_tbFrameLossLtoR";
            this.m_tbFrameLossLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbFrameLossLtoR.Label = null;
            this.m_tbFrameLossLtoR.Location = new System.Drawing.Point(400, 40);
            this.m_tbFrameLossLtoR.Name = "m_tbFrameLossLtoR";
            this.m_tbFrameLossLtoR.ReadOnly = true;
            this.m_tbFrameLossLtoR.Size = new System.Drawing.Size(160, 22);
            this.m_tbFrameLossLtoR.TabIndex = 46;
            this.m_tbFrameLossLtoR.TextInputManager = null;
            // 
            // m_tbFrameLossRtoL
            // 
            this.m_tbFrameLossRtoL.AvsRegistrationName = null;
            this.m_tbFrameLossRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_tbFrameLossRtoL.ControlIDString = "m_tbFrameLossRtoL";
            this.m_tbFrameLossRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbFrameLossRtoL.Label = null;
            this.m_tbFrameLossRtoL.Location = new System.Drawing.Point(400, 40);
            this.m_tbFrameLossRtoL.Name = "m_tbFrameLossRtoL";
            this.m_tbFrameLossRtoL.ReadOnly = true;
            this.m_tbFrameLossRtoL.Size = new System.Drawing.Size(160, 22);
            this.m_tbFrameLossRtoL.TabIndex = 46;
            this.m_tbFrameLossRtoL.TextInputManager = null;
            // 
            // m_tbRxFrameCountLtoR
            // 
            this.m_tbRxFrameCountLtoR.AvsRegistrationName = null;
            this.m_tbRxFrameCountLtoR.ControlIDString = "m_tbRxFrameCountLtoR";
            this.m_tbRxFrameCountLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbRxFrameCountLtoR.Label = null;
            this.m_tbRxFrameCountLtoR.Location = new System.Drawing.Point(113, 15);
            this.m_tbRxFrameCountLtoR.Name = "m_tbRxFrameCountLtoR";
            this.m_tbRxFrameCountLtoR.Size = new System.Drawing.Size(160, 22);
            this.m_tbRxFrameCountLtoR.TabIndex = 40;
            this.m_tbRxFrameCountLtoR.TextInputManager = null;
            // 
            // m_lblRxFrameCountLtoR
            // 
            this.m_lblRxFrameCountLtoR.AvsRegistrationName = null;
            this.m_lblRxFrameCountLtoR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRxFrameCountLtoR.ControlIDString = "m_lblRxFrameCountLtoR";
            this.m_lblRxFrameCountLtoR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRxFrameCountLtoR.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRxFrameCountLtoR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRxFrameCountLtoR.Location = new System.Drawing.Point(6, 16);
            this.m_lblRxFrameCountLtoR.Name = "m_lblRxFrameCountLtoR";
            this.m_lblRxFrameCountLtoR.Size = new System.Drawing.Size(101, 21);
            this.m_lblRxFrameCountLtoR.TabIndex = 93;
		    // 
            // m_gpFrameLossOoseqLToR
		    // 
            this.m_gpFrameLossOoseqLToR.AvsRegistrationName = null;
            this.m_gpFrameLossOoseqLToR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_gpFrameLossOoseqLToR.ControlIDString = "m_gpFrameLossOoseqLtoR";
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_lblRxFrameCountLtoR);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_lblRateFLLtoR);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_lblCountFLLtoR);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_lblSecondsFLLtoR);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_tbCIRLtoR);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_tbFrameLossLtoR);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_errorListMainStream);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_passFailFrameLossverdictLtoR);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_lblCIRLtoR);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_lblFrameLossLtoR);
            this.m_gpFrameLossOoseqLToR.Controls.Add(this.m_tbRxFrameCountLtoR);
            this.m_gpFrameLossOoseqLToR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpFrameLossOoseqLToR.Location = new System.Drawing.Point(8, 81);
            this.m_gpFrameLossOoseqLToR.Name = "m_gpFrameLossOoseq";
            this.m_gpFrameLossOoseqLToR.Size = new System.Drawing.Size(599, 142);
            this.m_gpFrameLossOoseqLToR.TabIndex = 116;
            this.m_gpFrameLossOoseqLToR.TabStop = false;
            // 
            // m_gpFrameLossOoseqRtoL
            // 
            this.m_gpFrameLossOoseqRtoL.AvsRegistrationName = null;
            this.m_gpFrameLossOoseqRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_gpFrameLossOoseqRtoL.ControlIDString = "m_gpFrameLossOoseqRtoL";
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_lblRxFrameCountRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_lblRateFLRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_lblCountFLRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_lblSecondsFLRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_tbCIRRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_errorListMainStreamRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_passFailFrameLossverdictRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_lblCIRRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_tbRxFrameCountRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_lblFrameLossRtoL);
            this.m_gpFrameLossOoseqRtoL.Controls.Add(this.m_tbFrameLossRtoL);
            this.m_gpFrameLossOoseqRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpFrameLossOoseqRtoL.Location = new System.Drawing.Point(8, 223);
            this.m_gpFrameLossOoseqRtoL.Name = "m_gpFrameLossOoseqRtoL";
            this.m_gpFrameLossOoseqRtoL.Size = new System.Drawing.Size(599, 142);
            this.m_gpFrameLossOoseqRtoL.TabIndex = 117;
            this.m_gpFrameLossOoseqRtoL.TabStop = false;
            this.m_gpFrameLossOoseqRtoL.Visible = false;
            // 
            // m_lblRxFrameCountRtoL
            // 
            this.m_lblRxFrameCountRtoL.AvsRegistrationName = null;
            this.m_lblRxFrameCountRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRxFrameCountRtoL.ControlIDString = "m_lblRxFrameCountRtoL";
            this.m_lblRxFrameCountRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRxFrameCountRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRxFrameCountRtoL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRxFrameCountRtoL.Location = new System.Drawing.Point(6, 16);
            this.m_lblRxFrameCountRtoL.Name = "m_lblRxFrameCountRtoL";
            this.m_lblRxFrameCountRtoL.Size = new System.Drawing.Size(101, 21);
            this.m_lblRxFrameCountRtoL.TabIndex = 93;
            // 
            // m_lblRateFLRtoL
            // 
            this.m_lblRateFLRtoL.AvsRegistrationName = null;
            this.m_lblRateFLRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRateFLRtoL.ControlIDString = "m_lblRateFLRtoL";
            this.m_lblRateFLRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRateFLRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRateFLRtoL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblRateFLRtoL.Location = new System.Drawing.Point(400, 70);
            this.m_lblRateFLRtoL.Name = "m_lblRateFLRtoL";
            this.m_lblRateFLRtoL.Size = new System.Drawing.Size(122, 15);
            this.m_lblRateFLRtoL.TabIndex = 73;
            this.m_lblRateFLRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCountFLRtoL
            // 
            this.m_lblCountFLRtoL.AvsRegistrationName = null;
            this.m_lblCountFLRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCountFLRtoL.ControlIDString = "m_lblCountFL";
            this.m_lblCountFLRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCountFLRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCountFLRtoL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblCountFLRtoL.Location = new System.Drawing.Point(273, 70);
            this.m_lblCountFLRtoL.Name = "m_lblCountFLRtoL";
            this.m_lblCountFLRtoL.Size = new System.Drawing.Size(128, 15);
            this.m_lblCountFLRtoL.TabIndex = 72;
            this.m_lblCountFLRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSecondsFLRtoL
            // 
            this.m_lblSecondsFLRtoL.AvsRegistrationName = null;
            this.m_lblSecondsFLRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSecondsFLRtoL.ControlIDString = "m_lblSecondsFLRtoL";
            this.m_lblSecondsFLRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSecondsFLRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSecondsFLRtoL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblSecondsFLRtoL.Location = new System.Drawing.Point(149, 70);
            this.m_lblSecondsFLRtoL.Name = "m_lblSecondsFLRtoL";
            this.m_lblSecondsFLRtoL.Size = new System.Drawing.Size(118, 15);
            this.m_lblSecondsFLRtoL.TabIndex = 71;
            this.m_lblSecondsFLRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbCIRRtoL
            // 
            this.m_tbCIRRtoL.AvsRegistrationName = null;
            this.m_tbCIRRtoL.ControlIDString = "m_tbCIRRtoL";
            this.m_tbCIRRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbCIRRtoL.Label = null;
            this.m_tbCIRRtoL.Location = new System.Drawing.Point(400, 15);
            this.m_tbCIRRtoL.Name = "m_tbCIRRtoL";
            this.m_tbCIRRtoL.Size = new System.Drawing.Size(160, 22);
            this.m_tbCIRRtoL.TabIndex = 46;
            this.m_tbCIRRtoL.ReadOnly = true;
            this.m_tbCIRRtoL.TextInputManager = null;
            // 
            // m_errorListMainStreamRtoL
            // 
            this.m_errorListMainStreamRtoL.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_errorListMainStreamRtoL.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_errorListMainStreamRtoL.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_errorListMainStreamRtoL.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_errorListMainStreamRtoL.BackColor = System.Drawing.Color.Transparent;
            this.m_errorListMainStreamRtoL.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn5.Width = 125;
            xAlarmListViewColumn6.Width = 125;
            xAlarmListViewColumn7.Width = 125;
            xAlarmListViewColumn8.Width = 125;
            this.m_errorListMainStreamRtoL.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn5,
            xAlarmListViewColumn6,
            xAlarmListViewColumn7,
            xAlarmListViewColumn8});
            this.m_errorListMainStreamRtoL.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_errorListMainStreamRtoL.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_errorListMainStreamRtoL.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_errorListMainStreamRtoL.HistoryIndicatorPresent = true;
            this.m_errorListMainStreamRtoL.HistoryIndicatorWidth = 16;
            this.m_errorListMainStreamRtoL.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_errorListMainStreamRtoL.ItemHeight = 22;
            this.alarmListViewItem3.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.alarmListViewItem3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.alarmListViewItem3.Enabled = true;
            this.alarmListViewItem3.HistoryIndicatorPresent = true;
            this.alarmListViewItem3.HistoryOn = true;
            this.alarmListViewItem3.Image = null;
            this.alarmListViewItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.alarmListViewItem3.InheritFont = true;
            this.alarmListViewItem3.InheritHistoryIndicatorPresence = true;
            this.alarmListViewItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem7.Image = null;
            xAlarmListViewSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem7.Text = null;
            xAlarmListViewSubItem8.Enabled = false;
            xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem8.Image = null;
            xAlarmListViewSubItem8.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem8.InheritFont = true;
            xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem8.Text = null;
            xAlarmListViewSubItem9.Enabled = false;
            xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem9.Image = null;
            xAlarmListViewSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem9.InheritFont = true;
            xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem9.Text = null;
            this.alarmListViewItem3.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem7,
            xAlarmListViewSubItem8,
            xAlarmListViewSubItem9});
            this.alarmListViewItem4.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.alarmListViewItem4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.alarmListViewItem4.Enabled = true;
            this.alarmListViewItem4.HistoryIndicatorPresent = true;
            this.alarmListViewItem4.HistoryOn = true;
            this.alarmListViewItem4.Image = null;
            this.alarmListViewItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.alarmListViewItem4.InheritFont = true;
            this.alarmListViewItem4.InheritHistoryIndicatorPresence = true;
            this.alarmListViewItem4.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem10.Enabled = false;
            xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem10.Image = null;
            xAlarmListViewSubItem10.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem10.InheritFont = true;
            xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem10.Text = null;
            xAlarmListViewSubItem11.Enabled = false;
            xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem11.Image = null;
            xAlarmListViewSubItem11.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem11.InheritFont = true;
            xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem11.Text = null;
            xAlarmListViewSubItem12.Enabled = false;
            xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem12.Image = null;
            xAlarmListViewSubItem12.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem12.InheritFont = true;
            xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem12.Text = null;
            this.alarmListViewItem4.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem10,
            xAlarmListViewSubItem11,
            xAlarmListViewSubItem12});
            this.m_errorListMainStreamRtoL.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.alarmListViewItem3,
            this.alarmListViewItem4});
            this.m_errorListMainStreamRtoL.Location = new System.Drawing.Point(8, 91);
            this.m_errorListMainStreamRtoL.Name = "m_errorListMainStreamRtoL";
            this.m_errorListMainStreamRtoL.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_errorListMainStreamRtoL.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_errorListMainStreamRtoL.Size = new System.Drawing.Size(518, 47);
            this.m_errorListMainStreamRtoL.TabIndex = 70;
            this.m_errorListMainStreamRtoL.TabStop = false;
            this.m_errorListMainStreamRtoL.Text = "xAlarmListView1";
            // 
            // m_passFailFrameLossverdictRtoL
            // 
            this.m_passFailFrameLossverdictRtoL.AvsRegistrationName = null;
            this.m_passFailFrameLossverdictRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_passFailFrameLossverdictRtoL.ControlIDString = "passFailFrameLossVerdictRtoL";
            this.m_passFailFrameLossverdictRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable;
            this.m_passFailFrameLossverdictRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailFrameLossverdictRtoL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_passFailFrameLossverdictRtoL.Image = ((System.Drawing.Image)(resources.GetObject("m_passFailFrameLossverdictRtoL.Image")));
            this.m_passFailFrameLossverdictRtoL.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailFrameLossverdictRtoL.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailFrameLossverdictRtoL.ImageVisible = true;
            this.m_passFailFrameLossverdictRtoL.Location = new System.Drawing.Point(541, 91);
            this.m_passFailFrameLossverdictRtoL.Name = "m_passFailFrameLossverdictRtoL";
            this.m_passFailFrameLossverdictRtoL.Result = true;
            this.m_passFailFrameLossverdictRtoL.ResultFailText = "";
            this.m_passFailFrameLossverdictRtoL.ResultNoneText = "";
            this.m_passFailFrameLossverdictRtoL.ResultPassText = "";
            this.m_passFailFrameLossverdictRtoL.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailFrameLossverdictRtoL.Size = new System.Drawing.Size(20, 22);
            this.m_passFailFrameLossverdictRtoL.TabIndex = 105;
            this.m_passFailFrameLossverdictRtoL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailFrameLossverdictRtoL.TextVisible = false;
            // 
            // m_lblCIRRtoL
            // 
            this.m_lblCIRRtoL.AvsRegistrationName = null;
            this.m_lblCIRRtoL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCIRRtoL.ControlIDString = "m_lblCIRRtoL";
            this.m_lblCIRRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCIRRtoL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCIRRtoL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCIRRtoL.Location = new System.Drawing.Point(315, 16);
            this.m_lblCIRRtoL.Name = "m_lblCIRRtoL";
            this.m_lblCIRRtoL.Size = new System.Drawing.Size(80, 21);
            this.m_lblCIRRtoL.TabIndex = 94;
            // 
            // m_tbRxFrameCountRtoL
            // 
            this.m_tbRxFrameCountRtoL.AvsRegistrationName = null;
            this.m_tbRxFrameCountRtoL.ControlIDString = "m_tbRxFrameCountRtoL";
            this.m_tbRxFrameCountRtoL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbRxFrameCountRtoL.Label = null;
            this.m_tbRxFrameCountRtoL.Location = new System.Drawing.Point(113, 15);
            this.m_tbRxFrameCountRtoL.Name = "m_tbRxFrameCountRtoL";
            this.m_tbRxFrameCountRtoL.Size = new System.Drawing.Size(160, 22);
            this.m_tbRxFrameCountRtoL.TabIndex = 40;
            this.m_tbRxFrameCountRtoL.TextInputManager = null;
            // 
            // m_lblRateFL
            // 
            this.m_lblRateFL.AvsRegistrationName = null;
            this.m_lblRateFL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRateFL.ControlIDString = "m_lblRateFL";
            this.m_lblRateFL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRateFL.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRateFL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblRateFL.Location = new System.Drawing.Point(400, 68);
            this.m_lblRateFL.Name = "m_lblRateFL";
            this.m_lblRateFL.Size = new System.Drawing.Size(122, 15);
            this.m_lblRateFL.TabIndex = 73;
            this.m_lblRateFL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EtherSamServicesTestFLossOOSeqPage
            // 
            this.Controls.Add(this.m_gpFrameLossOoseqRtoL);
            this.Controls.Add(this.m_gpFrameLossOoseqLToR);
            this.Controls.Add(this.m_passFailServiceVerdict);
            this.Controls.Add(this.m_streamSelector);
            this.Controls.Add(this.m_txtServiceverdict);
            this.Controls.Add(this.m_lblserviceverdict);
            this.Name = "EtherSamServicesTestFLossOOSeqPage";
            this.Size = new System.Drawing.Size(662, 408);
            this.m_gpFrameLossOoseqLToR.ResumeLayout(false);
            this.m_gpFrameLossOoseqRtoL.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtServiceverdict;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblserviceverdict;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCIRLtoR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameLossLtoR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailFrameLossverdictLtoR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailServiceVerdict;
        private Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI.ServiceSelector m_streamSelector;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRateFLLtoR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCountFLLtoR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSecondsFLLtoR;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_errorListMainStream;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_tbCIRLtoR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_tbFrameLossLtoR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_tbRxFrameCountLtoR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailFrameLossverdictRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCIRRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameLossRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_tbFrameLossRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_tbRxFrameCountRtoL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRateFL;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem1;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem2;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem3;
        private Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem4;
	}
}
