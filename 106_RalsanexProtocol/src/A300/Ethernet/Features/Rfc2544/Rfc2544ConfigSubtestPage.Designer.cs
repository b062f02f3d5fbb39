namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544
{


    public partial class Rfc2544ConfigSubtestPage : global::Ralsanex.Protocol.Design.UI.ProtocolPage
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblThroughputTestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtNoOfValidations = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblThroughputNoOfValn = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtAccuracy = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblThroughputAccuracy = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_timeEditorTestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_gbThroughput = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_pnlThroughputThreshold = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblThroughputVerdictThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtThroughputVerdictThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_pnThroughputlMaxRate = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblThroughputMaxRateTemp = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtThroughputMaxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblThroughputMaxRateRemoteToLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblThroughputMaxRateLocalToRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblThroughputMaxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtThroughputMaxRateRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtThroughputMaxRateLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_pnlThroughputMaxRateRemote = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_pnlThroughputThresholdRemote = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblThroughputthresholdUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtThroughputVerdictThresholdRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtThroughputVerdictThresholdLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_pnlBackToBackThresholdRemote = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblBackToBackThresholdRemoteToLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblBackToBackThresholdLocalToRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblBackToBackThresholdUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtBackToBackVerdictThresholdRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtBackToBackVerdictThresholdLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_gbBackToBack = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_pnlBackToBackThreshold = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblBackToBackThresholdUnitTemp = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtBackToBackVerdictThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lbMaxBurstDuration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblBackToBackAccuracy = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblBackToBackNoOfTrials = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_trackbarMaxBurstDuration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtBackToBackAccuracy = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtNumberOfTrials = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_pnlFrameLossThresholdRemote = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblFrameLossVerdictThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtFrameLossVerdictThresholdRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtFrameLossVerdictThresholdLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_pnlFrameLossMaxRateRemote = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblFrameLossMaxRateRemoteToLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lbFrameLosslMaxRateLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblFrameLossMaxRateLocalToRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtFrameLossMaxRateLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtFrameLossMaxRateRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_gbFrameLoss = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_pnlFrameLossThreshold = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblFrameLossVerdictThresholdTemp = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtFrameLossVerdictThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_pnlFrameLossMaxRate = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblFrameLossMaxRateTemp = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtFrameLossMaxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblFrameLossTestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_timeEditorFrameLossTestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_pnlLatencyMaxRateRemote = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lbLatencylMaxRateRemoteToLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lbLatencylMaxRateLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblLatencyMaxRateLocalToRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtLatencyMaxRateLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtLatencyMaxRateRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_gbLatency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblLatencyThresholdUnitTemp = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtLatencyVerdictThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbCopyFromThroughputTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblLatencyTestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtLatencyNumberOfTrials = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblLatencyNumberOfTrials = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_pnlLatencyMaxRate = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblLatencyMaxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtLatencyMaxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_timeEditorLatencyTestTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblCopyFromThroughputTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbThroughput.SuspendLayout();
            this.m_pnlThroughputThreshold.SuspendLayout();
            this.m_pnThroughputlMaxRate.SuspendLayout();
            this.m_pnlThroughputMaxRateRemote.SuspendLayout();
            this.m_pnlThroughputThresholdRemote.SuspendLayout();
            this.m_pnlBackToBackThresholdRemote.SuspendLayout();
            this.m_gbBackToBack.SuspendLayout();
            this.m_pnlBackToBackThreshold.SuspendLayout();
            this.m_pnlFrameLossThresholdRemote.SuspendLayout();
            this.m_pnlFrameLossMaxRateRemote.SuspendLayout();
            this.m_gbFrameLoss.SuspendLayout();
            this.m_pnlFrameLossThreshold.SuspendLayout();
            this.m_pnlFrameLossMaxRate.SuspendLayout();
            this.m_pnlLatencyMaxRateRemote.SuspendLayout();
            this.m_gbLatency.SuspendLayout();
            this.m_pnlLatencyMaxRate.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblThroughputTestTime
            // 
            this.m_lblThroughputTestTime.AutoSize = true;
            this.m_lblThroughputTestTime.AvsRegistrationName = null;
            this.m_lblThroughputTestTime.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughputTestTime.ControlIDString = "ThroughputTestTime";
            this.m_lblThroughputTestTime.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughputTestTime.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughputTestTime.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblThroughputTestTime.Location = new global::System.Drawing.Point(8, 23);
            this.m_lblThroughputTestTime.Name = "m_lblThroughputTestTime";
            this.m_lblThroughputTestTime.Size = new global::System.Drawing.Size(126, 16);
            this.m_lblThroughputTestTime.TabIndex = 37;
            this.m_lblThroughputTestTime.Text = "Test Time (MM:SS):";
            // 
            // m_txtNoOfValidations
            // 
            this.m_txtNoOfValidations.AvsRegistrationName = null;
            this.m_txtNoOfValidations.ControlIDString = "NumberOfValidations";
            this.m_txtNoOfValidations.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtNoOfValidations.Label = this.m_lblThroughputNoOfValn;
            this.m_txtNoOfValidations.Location = new global::System.Drawing.Point(216, 80);
            this.m_txtNoOfValidations.Name = "m_txtNoOfValidations";
            this.m_txtNoOfValidations.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtNoOfValidations.TabIndex = 36;
            this.m_txtNoOfValidations.TextInputManager = null;
            // 
            // m_lblThroughputNoOfValn
            // 
            this.m_lblThroughputNoOfValn.AutoSize = true;
            this.m_lblThroughputNoOfValn.AvsRegistrationName = null;
            this.m_lblThroughputNoOfValn.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughputNoOfValn.ControlIDString = "ThroughputNoOfValn";
            this.m_lblThroughputNoOfValn.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughputNoOfValn.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughputNoOfValn.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblThroughputNoOfValn.Location = new global::System.Drawing.Point(8, 83);
            this.m_lblThroughputNoOfValn.Name = "m_lblThroughputNoOfValn";
            this.m_lblThroughputNoOfValn.Size = new global::System.Drawing.Size(115, 16);
            this.m_lblThroughputNoOfValn.TabIndex = 33;
            this.m_lblThroughputNoOfValn.Text = "No. Of Validations:";
            // 
            // m_txtAccuracy
            // 
            this.m_txtAccuracy.AvsRegistrationName = null;
            this.m_txtAccuracy.ControlIDString = "Accuracy";
            this.m_txtAccuracy.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtAccuracy.Label = this.m_lblThroughputAccuracy;
            this.m_txtAccuracy.Location = new global::System.Drawing.Point(216, 50);
            this.m_txtAccuracy.Name = "m_txtAccuracy";
            this.m_txtAccuracy.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtAccuracy.TabIndex = 35;
            this.m_txtAccuracy.TextInputManager = null;
            // 
            // m_lblThroughputAccuracy
            // 
            this.m_lblThroughputAccuracy.AutoSize = true;
            this.m_lblThroughputAccuracy.AvsRegistrationName = null;
            this.m_lblThroughputAccuracy.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughputAccuracy.ControlIDString = "ThroughputAccuracy";
            this.m_lblThroughputAccuracy.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughputAccuracy.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughputAccuracy.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblThroughputAccuracy.Location = new global::System.Drawing.Point(8, 53);
            this.m_lblThroughputAccuracy.Name = "m_lblThroughputAccuracy";
            this.m_lblThroughputAccuracy.Size = new global::System.Drawing.Size(99, 16);
            this.m_lblThroughputAccuracy.TabIndex = 32;
            this.m_lblThroughputAccuracy.Text = "Accuracy (unit):";
            // 
            // m_timeEditorTestTime
            // 
            this.m_timeEditorTestTime.AvsRegistrationName = null;
            this.m_timeEditorTestTime.ControlIDString = "TestTime";
            this.m_timeEditorTestTime.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_timeEditorTestTime.Label = this.m_lblThroughputTestTime;
            this.m_timeEditorTestTime.Location = new global::System.Drawing.Point(216, 20);
            this.m_timeEditorTestTime.Name = "m_timeEditorTestTime";
            this.m_timeEditorTestTime.Size = new global::System.Drawing.Size(90, 22);
            this.m_timeEditorTestTime.TabIndex = 34;
            this.m_timeEditorTestTime.TextInputManager = null;
            // 
            // m_gbThroughput
            // 
            this.m_gbThroughput.AvsRegistrationName = null;
            this.m_gbThroughput.ControlIDString = "Throughput";
            this.m_gbThroughput.Controls.Add(this.m_pnlThroughputThreshold);
            this.m_gbThroughput.Controls.Add(this.m_lblThroughputTestTime);
            this.m_gbThroughput.Controls.Add(this.m_lblThroughputAccuracy);
            this.m_gbThroughput.Controls.Add(this.m_lblThroughputNoOfValn);
            this.m_gbThroughput.Controls.Add(this.m_timeEditorTestTime);
            this.m_gbThroughput.Controls.Add(this.m_txtAccuracy);
            this.m_gbThroughput.Controls.Add(this.m_txtNoOfValidations);
            this.m_gbThroughput.Controls.Add(this.m_pnThroughputlMaxRate);
            this.m_gbThroughput.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbThroughput.Location = new global::System.Drawing.Point(5, 5);
            this.m_gbThroughput.Name = "m_gbThroughput";
            this.m_gbThroughput.Size = new global::System.Drawing.Size(320, 174);
            this.m_gbThroughput.TabIndex = 44;
            this.m_gbThroughput.TabStop = false;
            this.m_gbThroughput.Text = "Throughput";
            // 
            // m_pnlThroughputThreshold
            // 
            this.m_pnlThroughputThreshold.Controls.Add(this.m_lblThroughputVerdictThreshold);
            this.m_pnlThroughputThreshold.Controls.Add(this.m_txtThroughputVerdictThreshold);
            this.m_pnlThroughputThreshold.Location = new global::System.Drawing.Point(2, 138);
            this.m_pnlThroughputThreshold.Name = "m_pnlThroughputThreshold";
            this.m_pnlThroughputThreshold.Size = new global::System.Drawing.Size(306, 27);
            this.m_pnlThroughputThreshold.TabIndex = 174;
            // 
            // m_lblThroughputVerdictThreshold
            // 
            this.m_lblThroughputVerdictThreshold.AutoSize = true;
            this.m_lblThroughputVerdictThreshold.AvsRegistrationName = null;
            this.m_lblThroughputVerdictThreshold.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughputVerdictThreshold.ControlIDString = "ThroughputVerdictThreshold";
            this.m_lblThroughputVerdictThreshold.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughputVerdictThreshold.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughputVerdictThreshold.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblThroughputVerdictThreshold.Location = new global::System.Drawing.Point(8, 4);
            this.m_lblThroughputVerdictThreshold.Name = "m_lblThroughputVerdictThreshold";
            this.m_lblThroughputVerdictThreshold.Size = new global::System.Drawing.Size(105, 16);
            this.m_lblThroughputVerdictThreshold.TabIndex = 174;
            this.m_lblThroughputVerdictThreshold.Text = "Threshold (unit):";
            // 
            // m_txtThroughputVerdictThreshold
            // 
            this.m_txtThroughputVerdictThreshold.AvsRegistrationName = null;
            this.m_txtThroughputVerdictThreshold.ControlIDString = "VerdictThreshold";
            this.m_txtThroughputVerdictThreshold.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtThroughputVerdictThreshold.Label = this.m_lblThroughputVerdictThreshold;
            this.m_txtThroughputVerdictThreshold.Location = new global::System.Drawing.Point(214, 1);
            this.m_txtThroughputVerdictThreshold.Name = "m_txtThroughputVerdictThreshold";
            this.m_txtThroughputVerdictThreshold.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtThroughputVerdictThreshold.TabIndex = 175;
            this.m_txtThroughputVerdictThreshold.TextInputManager = null;
            // 
            // m_pnThroughputlMaxRate
            // 
            this.m_pnThroughputlMaxRate.Controls.Add(this.m_lblThroughputMaxRateTemp);
            this.m_pnThroughputlMaxRate.Controls.Add(this.m_txtThroughputMaxRate);
            this.m_pnThroughputlMaxRate.Location = new global::System.Drawing.Point(2, 108);
            this.m_pnThroughputlMaxRate.Name = "m_pnThroughputlMaxRate";
            this.m_pnThroughputlMaxRate.Size = new global::System.Drawing.Size(306, 28);
            this.m_pnThroughputlMaxRate.TabIndex = 173;
            // 
            // m_lblThroughputMaxRateTemp
            // 
            this.m_lblThroughputMaxRateTemp.AutoSize = true;
            this.m_lblThroughputMaxRateTemp.AvsRegistrationName = null;
            this.m_lblThroughputMaxRateTemp.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughputMaxRateTemp.ControlIDString = "ThroughputMaxRateTemp";
            this.m_lblThroughputMaxRateTemp.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughputMaxRateTemp.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughputMaxRateTemp.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblThroughputMaxRateTemp.Location = new global::System.Drawing.Point(8, 4);
            this.m_lblThroughputMaxRateTemp.Name = "m_lblThroughputMaxRateTemp";
            this.m_lblThroughputMaxRateTemp.Size = new global::System.Drawing.Size(133, 16);
            this.m_lblThroughputMaxRateTemp.TabIndex = 173;
            this.m_lblThroughputMaxRateTemp.Text = "Maximum Rate (unit):";
            // 
            // m_txtThroughputMaxRate
            // 
            this.m_txtThroughputMaxRate.AvsRegistrationName = null;
            this.m_txtThroughputMaxRate.ControlIDString = "ThroughputMaxRate";
            this.m_txtThroughputMaxRate.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtThroughputMaxRate.Label = this.m_lblThroughputMaxRateTemp;
            this.m_txtThroughputMaxRate.Location = new global::System.Drawing.Point(214, 1);
            this.m_txtThroughputMaxRate.Name = "m_txtThroughputMaxRate";
            this.m_txtThroughputMaxRate.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtThroughputMaxRate.TabIndex = 174;
            this.m_txtThroughputMaxRate.TextInputManager = null;
            // 
            // m_lblThroughputMaxRateRemoteToLocal
            // 
            this.m_lblThroughputMaxRateRemoteToLocal.AvsRegistrationName = null;
            this.m_lblThroughputMaxRateRemoteToLocal.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughputMaxRateRemoteToLocal.ControlIDString = "RemoteToLocal";
            this.m_lblThroughputMaxRateRemoteToLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughputMaxRateRemoteToLocal.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughputMaxRateRemoteToLocal.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblThroughputMaxRateRemoteToLocal.Location = new global::System.Drawing.Point(212, 2);
            this.m_lblThroughputMaxRateRemoteToLocal.Name = "m_lblThroughputMaxRateRemoteToLocal";
            this.m_lblThroughputMaxRateRemoteToLocal.Size = new global::System.Drawing.Size(104, 14);
            this.m_lblThroughputMaxRateRemoteToLocal.TabIndex = 169;
            this.m_lblThroughputMaxRateRemoteToLocal.Text = "Remote To Local";
            // 
            // m_lblThroughputMaxRateLocalToRemote
            // 
            this.m_lblThroughputMaxRateLocalToRemote.AvsRegistrationName = null;
            this.m_lblThroughputMaxRateLocalToRemote.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughputMaxRateLocalToRemote.ControlIDString = "ThroughputMaxRateLocalToRemote";
            this.m_lblThroughputMaxRateLocalToRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughputMaxRateLocalToRemote.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughputMaxRateLocalToRemote.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblThroughputMaxRateLocalToRemote.Location = new global::System.Drawing.Point(115, 2);
            this.m_lblThroughputMaxRateLocalToRemote.Name = "m_lblThroughputMaxRateLocalToRemote";
            this.m_lblThroughputMaxRateLocalToRemote.Size = new global::System.Drawing.Size(104, 14);
            this.m_lblThroughputMaxRateLocalToRemote.TabIndex = 170;
            this.m_lblThroughputMaxRateLocalToRemote.Text = "Local To Remote";
            // 
            // m_lblThroughputMaxRate
            // 
            this.m_lblThroughputMaxRate.AutoSize = true;
            this.m_lblThroughputMaxRate.AvsRegistrationName = null;
            this.m_lblThroughputMaxRate.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughputMaxRate.ControlIDString = "ThroughputMaxRate";
            this.m_lblThroughputMaxRate.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughputMaxRate.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughputMaxRate.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblThroughputMaxRate.Location = new global::System.Drawing.Point(6, 20);
            this.m_lblThroughputMaxRate.Name = "m_lblThroughputMaxRate";
            this.m_lblThroughputMaxRate.Size = new global::System.Drawing.Size(105, 16);
            this.m_lblThroughputMaxRate.TabIndex = 166;
            this.m_lblThroughputMaxRate.Text = "Max. Rate (unit):";
            // 
            // m_txtThroughputMaxRateRemote
            // 
            this.m_txtThroughputMaxRateRemote.AvsRegistrationName = null;
            this.m_txtThroughputMaxRateRemote.ControlIDString = "MaximumRateRemote";
            this.m_txtThroughputMaxRateRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtThroughputMaxRateRemote.Label = this.m_lblThroughputMaxRateRemoteToLocal;
            this.m_txtThroughputMaxRateRemote.Location = new global::System.Drawing.Point(215, 18);
            this.m_txtThroughputMaxRateRemote.Name = "m_txtThroughputMaxRateRemote";
            this.m_txtThroughputMaxRateRemote.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtThroughputMaxRateRemote.TabIndex = 167;
            this.m_txtThroughputMaxRateRemote.TextInputManager = null;
            // 
            // m_txtThroughputMaxRateLocal
            // 
            this.m_txtThroughputMaxRateLocal.AvsRegistrationName = null;
            this.m_txtThroughputMaxRateLocal.ControlIDString = "MaximumRate";
            this.m_txtThroughputMaxRateLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtThroughputMaxRateLocal.Label = this.m_lblThroughputMaxRate;
            this.m_txtThroughputMaxRateLocal.Location = new global::System.Drawing.Point(119, 18);
            this.m_txtThroughputMaxRateLocal.Name = "m_txtThroughputMaxRateLocal";
            this.m_txtThroughputMaxRateLocal.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtThroughputMaxRateLocal.TabIndex = 168;
            this.m_txtThroughputMaxRateLocal.TextInputManager = null;
            // 
            // m_pnlThroughputMaxRateRemote
            // 
            this.m_pnlThroughputMaxRateRemote.Controls.Add(this.m_lblThroughputMaxRateRemoteToLocal);
            this.m_pnlThroughputMaxRateRemote.Controls.Add(this.m_lblThroughputMaxRate);
            this.m_pnlThroughputMaxRateRemote.Controls.Add(this.m_lblThroughputMaxRateLocalToRemote);
            this.m_pnlThroughputMaxRateRemote.Controls.Add(this.m_txtThroughputMaxRateLocal);
            this.m_pnlThroughputMaxRateRemote.Controls.Add(this.m_txtThroughputMaxRateRemote);
            this.m_pnlThroughputMaxRateRemote.Location = new global::System.Drawing.Point(828, 68);
            this.m_pnlThroughputMaxRateRemote.Name = "m_pnlThroughputMaxRateRemote";
            this.m_pnlThroughputMaxRateRemote.Size = new global::System.Drawing.Size(310, 41);
            this.m_pnlThroughputMaxRateRemote.TabIndex = 46;
            // 
            // m_pnlThroughputThresholdRemote
            // 
            this.m_pnlThroughputThresholdRemote.Controls.Add(this.m_lblThroughputthresholdUnit);
            this.m_pnlThroughputThresholdRemote.Controls.Add(this.m_txtThroughputVerdictThresholdRemote);
            this.m_pnlThroughputThresholdRemote.Controls.Add(this.m_txtThroughputVerdictThresholdLocal);
            this.m_pnlThroughputThresholdRemote.Location = new global::System.Drawing.Point(828, 122);
            this.m_pnlThroughputThresholdRemote.Name = "m_pnlThroughputThresholdRemote";
            this.m_pnlThroughputThresholdRemote.Size = new global::System.Drawing.Size(312, 25);
            this.m_pnlThroughputThresholdRemote.TabIndex = 175;
            // 
            // m_lblThroughputthresholdUnit
            // 
            this.m_lblThroughputthresholdUnit.AutoSize = true;
            this.m_lblThroughputthresholdUnit.AvsRegistrationName = null;
            this.m_lblThroughputthresholdUnit.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughputthresholdUnit.ControlIDString = "ThroughputthresholdUnit";
            this.m_lblThroughputthresholdUnit.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughputthresholdUnit.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughputthresholdUnit.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblThroughputthresholdUnit.Location = new global::System.Drawing.Point(6, 5);
            this.m_lblThroughputthresholdUnit.Name = "m_lblThroughputthresholdUnit";
            this.m_lblThroughputthresholdUnit.Size = new global::System.Drawing.Size(105, 16);
            this.m_lblThroughputthresholdUnit.TabIndex = 171;
            this.m_lblThroughputthresholdUnit.Text = "Threshold (unit):";
            // 
            // m_txtThroughputVerdictThresholdRemote
            // 
            this.m_txtThroughputVerdictThresholdRemote.AvsRegistrationName = null;
            this.m_txtThroughputVerdictThresholdRemote.ControlIDString = "VerdictThresholdRemote";
            this.m_txtThroughputVerdictThresholdRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtThroughputVerdictThresholdRemote.Label = null;
            this.m_txtThroughputVerdictThresholdRemote.Location = new global::System.Drawing.Point(215, 2);
            this.m_txtThroughputVerdictThresholdRemote.Name = "m_txtThroughputVerdictThresholdRemote";
            this.m_txtThroughputVerdictThresholdRemote.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtThroughputVerdictThresholdRemote.TabIndex = 172;
            this.m_txtThroughputVerdictThresholdRemote.TextInputManager = null;
            // 
            // m_txtThroughputVerdictThresholdLocal
            // 
            this.m_txtThroughputVerdictThresholdLocal.AvsRegistrationName = null;
            this.m_txtThroughputVerdictThresholdLocal.ControlIDString = "VerdictThreshold";
            this.m_txtThroughputVerdictThresholdLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtThroughputVerdictThresholdLocal.Label = this.m_lblThroughputthresholdUnit;
            this.m_txtThroughputVerdictThresholdLocal.Location = new global::System.Drawing.Point(119, 2);
            this.m_txtThroughputVerdictThresholdLocal.Name = "m_txtThroughputVerdictThresholdLocal";
            this.m_txtThroughputVerdictThresholdLocal.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtThroughputVerdictThresholdLocal.TabIndex = 173;
            this.m_txtThroughputVerdictThresholdLocal.TextInputManager = null;
            // 
            // m_pnlBackToBackThresholdRemote
            // 
            this.m_pnlBackToBackThresholdRemote.Controls.Add(this.m_lblBackToBackThresholdRemoteToLocal);
            this.m_pnlBackToBackThresholdRemote.Controls.Add(this.m_lblBackToBackThresholdLocalToRemote);
            this.m_pnlBackToBackThresholdRemote.Controls.Add(this.m_lblBackToBackThresholdUnit);
            this.m_pnlBackToBackThresholdRemote.Controls.Add(this.m_txtBackToBackVerdictThresholdRemote);
            this.m_pnlBackToBackThresholdRemote.Controls.Add(this.m_txtBackToBackVerdictThresholdLocal);
            this.m_pnlBackToBackThresholdRemote.Location = new global::System.Drawing.Point(828, 179);
            this.m_pnlBackToBackThresholdRemote.Name = "m_pnlBackToBackThresholdRemote";
            this.m_pnlBackToBackThresholdRemote.Size = new global::System.Drawing.Size(312, 41);
            this.m_pnlBackToBackThresholdRemote.TabIndex = 177;
            // 
            // m_lblBackToBackThresholdRemoteToLocal
            // 
            this.m_lblBackToBackThresholdRemoteToLocal.AvsRegistrationName = null;
            this.m_lblBackToBackThresholdRemoteToLocal.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBackToBackThresholdRemoteToLocal.ControlIDString = "RemoteToLocal";
            this.m_lblBackToBackThresholdRemoteToLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBackToBackThresholdRemoteToLocal.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblBackToBackThresholdRemoteToLocal.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBackToBackThresholdRemoteToLocal.Location = new global::System.Drawing.Point(212, 2);
            this.m_lblBackToBackThresholdRemoteToLocal.Name = "m_lblBackToBackThresholdRemoteToLocal";
            this.m_lblBackToBackThresholdRemoteToLocal.Size = new global::System.Drawing.Size(104, 14);
            this.m_lblBackToBackThresholdRemoteToLocal.TabIndex = 174;
            this.m_lblBackToBackThresholdRemoteToLocal.Text = "Remote To Local";
            // 
            // m_lblBackToBackThresholdLocalToRemote
            // 
            this.m_lblBackToBackThresholdLocalToRemote.AvsRegistrationName = null;
            this.m_lblBackToBackThresholdLocalToRemote.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBackToBackThresholdLocalToRemote.ControlIDString = "LocalToRemote";
            this.m_lblBackToBackThresholdLocalToRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBackToBackThresholdLocalToRemote.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblBackToBackThresholdLocalToRemote.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBackToBackThresholdLocalToRemote.Location = new global::System.Drawing.Point(115, 2);
            this.m_lblBackToBackThresholdLocalToRemote.Name = "m_lblBackToBackThresholdLocalToRemote";
            this.m_lblBackToBackThresholdLocalToRemote.Size = new global::System.Drawing.Size(111, 15);
            this.m_lblBackToBackThresholdLocalToRemote.TabIndex = 175;
            this.m_lblBackToBackThresholdLocalToRemote.Text = "Local To Remote";
            // 
            // m_lblBackToBackThresholdUnit
            // 
            this.m_lblBackToBackThresholdUnit.AutoSize = true;
            this.m_lblBackToBackThresholdUnit.AvsRegistrationName = null;
            this.m_lblBackToBackThresholdUnit.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBackToBackThresholdUnit.ControlIDString = "BackToBackThresholdUnit";
            this.m_lblBackToBackThresholdUnit.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBackToBackThresholdUnit.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblBackToBackThresholdUnit.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBackToBackThresholdUnit.Location = new global::System.Drawing.Point(6, 21);
            this.m_lblBackToBackThresholdUnit.Name = "m_lblBackToBackThresholdUnit";
            this.m_lblBackToBackThresholdUnit.Size = new global::System.Drawing.Size(105, 16);
            this.m_lblBackToBackThresholdUnit.TabIndex = 171;
            this.m_lblBackToBackThresholdUnit.Text = "Threshold (unit):";
            // 
            // m_txtBackToBackVerdictThresholdRemote
            // 
            this.m_txtBackToBackVerdictThresholdRemote.AvsRegistrationName = null;
            this.m_txtBackToBackVerdictThresholdRemote.ControlIDString = "VerdictThresholdRemote";
            this.m_txtBackToBackVerdictThresholdRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtBackToBackVerdictThresholdRemote.Label = this.m_lblBackToBackThresholdRemoteToLocal;
            this.m_txtBackToBackVerdictThresholdRemote.Location = new global::System.Drawing.Point(215, 18);
            this.m_txtBackToBackVerdictThresholdRemote.Name = "m_txtBackToBackVerdictThresholdRemote";
            this.m_txtBackToBackVerdictThresholdRemote.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtBackToBackVerdictThresholdRemote.TabIndex = 172;
            this.m_txtBackToBackVerdictThresholdRemote.TextInputManager = null;
            // 
            // m_txtBackToBackVerdictThresholdLocal
            // 
            this.m_txtBackToBackVerdictThresholdLocal.AvsRegistrationName = null;
            this.m_txtBackToBackVerdictThresholdLocal.ControlIDString = "VerdictThreshold";
            this.m_txtBackToBackVerdictThresholdLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtBackToBackVerdictThresholdLocal.Label = this.m_lblBackToBackThresholdUnit;
            this.m_txtBackToBackVerdictThresholdLocal.Location = new global::System.Drawing.Point(119, 18);
            this.m_txtBackToBackVerdictThresholdLocal.Name = "m_txtBackToBackVerdictThresholdLocal";
            this.m_txtBackToBackVerdictThresholdLocal.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtBackToBackVerdictThresholdLocal.TabIndex = 173;
            this.m_txtBackToBackVerdictThresholdLocal.TextInputManager = null;
            // 
            // m_gbBackToBack
            // 
            this.m_gbBackToBack.AvsRegistrationName = null;
            this.m_gbBackToBack.ControlIDString = "BackToBack";
            this.m_gbBackToBack.Controls.Add(this.m_pnlBackToBackThreshold);
            this.m_gbBackToBack.Controls.Add(this.m_lbMaxBurstDuration);
            this.m_gbBackToBack.Controls.Add(this.m_lblBackToBackAccuracy);
            this.m_gbBackToBack.Controls.Add(this.m_lblBackToBackNoOfTrials);
            this.m_gbBackToBack.Controls.Add(this.m_trackbarMaxBurstDuration);
            this.m_gbBackToBack.Controls.Add(this.m_txtBackToBackAccuracy);
            this.m_gbBackToBack.Controls.Add(this.m_txtNumberOfTrials);
            this.m_gbBackToBack.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbBackToBack.Location = new global::System.Drawing.Point(334, 5);
            this.m_gbBackToBack.Name = "m_gbBackToBack";
            this.m_gbBackToBack.Size = new global::System.Drawing.Size(320, 174);
            this.m_gbBackToBack.TabIndex = 178;
            this.m_gbBackToBack.TabStop = false;
            this.m_gbBackToBack.Text = "Back-to-Back";
            // 
            // m_pnlBackToBackThreshold
            // 
            this.m_pnlBackToBackThreshold.Controls.Add(this.m_lblBackToBackThresholdUnitTemp);
            this.m_pnlBackToBackThreshold.Controls.Add(this.m_txtBackToBackVerdictThreshold);
            this.m_pnlBackToBackThreshold.Location = new global::System.Drawing.Point(2, 109);
            this.m_pnlBackToBackThreshold.Name = "m_pnlBackToBackThreshold";
            this.m_pnlBackToBackThreshold.Size = new global::System.Drawing.Size(312, 27);
            this.m_pnlBackToBackThreshold.TabIndex = 177;
            // 
            // m_lblBackToBackThresholdUnitTemp
            // 
            this.m_lblBackToBackThresholdUnitTemp.AutoSize = true;
            this.m_lblBackToBackThresholdUnitTemp.AvsRegistrationName = null;
            this.m_lblBackToBackThresholdUnitTemp.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBackToBackThresholdUnitTemp.ControlIDString = "BackToBackThresholdUnitTemp";
            this.m_lblBackToBackThresholdUnitTemp.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBackToBackThresholdUnitTemp.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblBackToBackThresholdUnitTemp.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBackToBackThresholdUnitTemp.Location = new global::System.Drawing.Point(6, 4);
            this.m_lblBackToBackThresholdUnitTemp.Name = "m_lblBackToBackThresholdUnitTemp";
            this.m_lblBackToBackThresholdUnitTemp.Size = new global::System.Drawing.Size(105, 16);
            this.m_lblBackToBackThresholdUnitTemp.TabIndex = 174;
            this.m_lblBackToBackThresholdUnitTemp.Text = "Threshold (unit):";
            // 
            // m_txtBackToBackVerdictThreshold
            // 
            this.m_txtBackToBackVerdictThreshold.AvsRegistrationName = null;
            this.m_txtBackToBackVerdictThreshold.ControlIDString = "BackToBackVerdictThreshold";
            this.m_txtBackToBackVerdictThreshold.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtBackToBackVerdictThreshold.Label = this.m_lblBackToBackThresholdUnitTemp;
            this.m_txtBackToBackVerdictThreshold.Location = new global::System.Drawing.Point(213, 1);
            this.m_txtBackToBackVerdictThreshold.Name = "m_txtBackToBackVerdictThreshold";
            this.m_txtBackToBackVerdictThreshold.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtBackToBackVerdictThreshold.TabIndex = 175;
            this.m_txtBackToBackVerdictThreshold.TextInputManager = null;
            // 
            // m_lbMaxBurstDuration
            // 
            this.m_lbMaxBurstDuration.AutoSize = true;
            this.m_lbMaxBurstDuration.AvsRegistrationName = null;
            this.m_lbMaxBurstDuration.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbMaxBurstDuration.ControlIDString = "MaxBurstDuration";
            this.m_lbMaxBurstDuration.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lbMaxBurstDuration.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lbMaxBurstDuration.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbMaxBurstDuration.Location = new global::System.Drawing.Point(8, 23);
            this.m_lbMaxBurstDuration.Name = "m_lbMaxBurstDuration";
            this.m_lbMaxBurstDuration.Size = new global::System.Drawing.Size(141, 16);
            this.m_lbMaxBurstDuration.TabIndex = 37;
            this.m_lbMaxBurstDuration.Text = "Max Burst Duration (s):";
            // 
            // m_lblBackToBackAccuracy
            // 
            this.m_lblBackToBackAccuracy.AutoSize = true;
            this.m_lblBackToBackAccuracy.AvsRegistrationName = null;
            this.m_lblBackToBackAccuracy.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBackToBackAccuracy.ControlIDString = "BackToBackAccuracy";
            this.m_lblBackToBackAccuracy.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBackToBackAccuracy.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblBackToBackAccuracy.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBackToBackAccuracy.Location = new global::System.Drawing.Point(8, 53);
            this.m_lblBackToBackAccuracy.Name = "m_lblBackToBackAccuracy";
            this.m_lblBackToBackAccuracy.Size = new global::System.Drawing.Size(121, 16);
            this.m_lblBackToBackAccuracy.TabIndex = 32;
            this.m_lblBackToBackAccuracy.Text = "Accuracy (Frames):";
            // 
            // m_lblBackToBackNoOfTrials
            // 
            this.m_lblBackToBackNoOfTrials.AutoSize = true;
            this.m_lblBackToBackNoOfTrials.AvsRegistrationName = null;
            this.m_lblBackToBackNoOfTrials.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBackToBackNoOfTrials.ControlIDString = "BackToBackNoOfTrials";
            this.m_lblBackToBackNoOfTrials.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBackToBackNoOfTrials.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblBackToBackNoOfTrials.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBackToBackNoOfTrials.Location = new global::System.Drawing.Point(8, 83);
            this.m_lblBackToBackNoOfTrials.Name = "m_lblBackToBackNoOfTrials";
            this.m_lblBackToBackNoOfTrials.Size = new global::System.Drawing.Size(85, 16);
            this.m_lblBackToBackNoOfTrials.TabIndex = 33;
            this.m_lblBackToBackNoOfTrials.Text = "No. Of Trials:";
            // 
            // m_trackbarMaxBurstDuration
            // 
            this.m_trackbarMaxBurstDuration.AvsRegistrationName = null;
            this.m_trackbarMaxBurstDuration.ControlIDString = "MaxBurstDuration";
            this.m_trackbarMaxBurstDuration.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_trackbarMaxBurstDuration.Label = this.m_lbMaxBurstDuration;
            this.m_trackbarMaxBurstDuration.Location = new global::System.Drawing.Point(215, 20);
            this.m_trackbarMaxBurstDuration.Name = "m_trackbarMaxBurstDuration";
            this.m_trackbarMaxBurstDuration.Size = new global::System.Drawing.Size(90, 22);
            this.m_trackbarMaxBurstDuration.TabIndex = 34;
            this.m_trackbarMaxBurstDuration.TextInputManager = null;
            // 
            // m_txtBackToBackAccuracy
            // 
            this.m_txtBackToBackAccuracy.AvsRegistrationName = null;
            this.m_txtBackToBackAccuracy.ControlIDString = "BackToBackAccuracy";
            this.m_txtBackToBackAccuracy.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtBackToBackAccuracy.Label = this.m_lblBackToBackAccuracy;
            this.m_txtBackToBackAccuracy.Location = new global::System.Drawing.Point(215, 50);
            this.m_txtBackToBackAccuracy.Name = "m_txtBackToBackAccuracy";
            this.m_txtBackToBackAccuracy.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtBackToBackAccuracy.TabIndex = 35;
            this.m_txtBackToBackAccuracy.TextInputManager = null;
            // 
            // m_txtNumberOfTrials
            // 
            this.m_txtNumberOfTrials.AvsRegistrationName = null;
            this.m_txtNumberOfTrials.ControlIDString = "NumberOfTrials";
            this.m_txtNumberOfTrials.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtNumberOfTrials.Label = this.m_lblBackToBackNoOfTrials;
            this.m_txtNumberOfTrials.Location = new global::System.Drawing.Point(215, 80);
            this.m_txtNumberOfTrials.Name = "m_txtNumberOfTrials";
            this.m_txtNumberOfTrials.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtNumberOfTrials.TabIndex = 36;
            this.m_txtNumberOfTrials.TextInputManager = null;
            // 
            // m_pnlFrameLossThresholdRemote
            // 
            this.m_pnlFrameLossThresholdRemote.Controls.Add(this.m_lblFrameLossVerdictThreshold);
            this.m_pnlFrameLossThresholdRemote.Controls.Add(this.m_txtFrameLossVerdictThresholdRemote);
            this.m_pnlFrameLossThresholdRemote.Controls.Add(this.m_txtFrameLossVerdictThresholdLocal);
            this.m_pnlFrameLossThresholdRemote.Location = new global::System.Drawing.Point(828, 281);
            this.m_pnlFrameLossThresholdRemote.Name = "m_pnlFrameLossThresholdRemote";
            this.m_pnlFrameLossThresholdRemote.Size = new global::System.Drawing.Size(312, 25);
            this.m_pnlFrameLossThresholdRemote.TabIndex = 180;
            // 
            // m_lblFrameLossVerdictThreshold
            // 
            this.m_lblFrameLossVerdictThreshold.AutoSize = true;
            this.m_lblFrameLossVerdictThreshold.AvsRegistrationName = null;
            this.m_lblFrameLossVerdictThreshold.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameLossVerdictThreshold.ControlIDString = "FrameLossVerdictThreshold";
            this.m_lblFrameLossVerdictThreshold.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameLossVerdictThreshold.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameLossVerdictThreshold.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameLossVerdictThreshold.Location = new global::System.Drawing.Point(6, 5);
            this.m_lblFrameLossVerdictThreshold.Name = "m_lblFrameLossVerdictThreshold";
            this.m_lblFrameLossVerdictThreshold.Size = new global::System.Drawing.Size(105, 16);
            this.m_lblFrameLossVerdictThreshold.TabIndex = 171;
            this.m_lblFrameLossVerdictThreshold.Text = "Threshold (unit):";
            // 
            // m_txtFrameLossVerdictThresholdRemote
            // 
            this.m_txtFrameLossVerdictThresholdRemote.AvsRegistrationName = null;
            this.m_txtFrameLossVerdictThresholdRemote.ControlIDString = "FrameLossVerdictThresholdRemote";
            this.m_txtFrameLossVerdictThresholdRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFrameLossVerdictThresholdRemote.Label = null;
            this.m_txtFrameLossVerdictThresholdRemote.Location = new global::System.Drawing.Point(215, 2);
            this.m_txtFrameLossVerdictThresholdRemote.Name = "m_txtFrameLossVerdictThresholdRemote";
            this.m_txtFrameLossVerdictThresholdRemote.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtFrameLossVerdictThresholdRemote.TabIndex = 172;
            this.m_txtFrameLossVerdictThresholdRemote.TextInputManager = null;
            // 
            // m_txtFrameLossVerdictThresholdLocal
            // 
            this.m_txtFrameLossVerdictThresholdLocal.AvsRegistrationName = null;
            this.m_txtFrameLossVerdictThresholdLocal.ControlIDString = "VerdictThreshold";
            this.m_txtFrameLossVerdictThresholdLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFrameLossVerdictThresholdLocal.Label = this.m_lblFrameLossVerdictThreshold;
            this.m_txtFrameLossVerdictThresholdLocal.Location = new global::System.Drawing.Point(119, 2);
            this.m_txtFrameLossVerdictThresholdLocal.Name = "m_txtFrameLossVerdictThresholdLocal";
            this.m_txtFrameLossVerdictThresholdLocal.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtFrameLossVerdictThresholdLocal.TabIndex = 173;
            this.m_txtFrameLossVerdictThresholdLocal.TextInputManager = null;
            // 
            // m_pnlFrameLossMaxRateRemote
            // 
            this.m_pnlFrameLossMaxRateRemote.Controls.Add(this.m_lblFrameLossMaxRateRemoteToLocal);
            this.m_pnlFrameLossMaxRateRemote.Controls.Add(this.m_lbFrameLosslMaxRateLocal);
            this.m_pnlFrameLossMaxRateRemote.Controls.Add(this.m_lblFrameLossMaxRateLocalToRemote);
            this.m_pnlFrameLossMaxRateRemote.Controls.Add(this.m_txtFrameLossMaxRateLocal);
            this.m_pnlFrameLossMaxRateRemote.Controls.Add(this.m_txtFrameLossMaxRateRemote);
            this.m_pnlFrameLossMaxRateRemote.Location = new global::System.Drawing.Point(828, 231);
            this.m_pnlFrameLossMaxRateRemote.Name = "m_pnlFrameLossMaxRateRemote";
            this.m_pnlFrameLossMaxRateRemote.Size = new global::System.Drawing.Size(312, 41);
            this.m_pnlFrameLossMaxRateRemote.TabIndex = 179;
            // 
            // m_lblFrameLossMaxRateRemoteToLocal
            // 
            this.m_lblFrameLossMaxRateRemoteToLocal.AvsRegistrationName = null;
            this.m_lblFrameLossMaxRateRemoteToLocal.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameLossMaxRateRemoteToLocal.ControlIDString = "RemoteToLocal";
            this.m_lblFrameLossMaxRateRemoteToLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameLossMaxRateRemoteToLocal.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameLossMaxRateRemoteToLocal.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameLossMaxRateRemoteToLocal.Location = new global::System.Drawing.Point(212, 2);
            this.m_lblFrameLossMaxRateRemoteToLocal.Name = "m_lblFrameLossMaxRateRemoteToLocal";
            this.m_lblFrameLossMaxRateRemoteToLocal.Size = new global::System.Drawing.Size(104, 14);
            this.m_lblFrameLossMaxRateRemoteToLocal.TabIndex = 169;
            this.m_lblFrameLossMaxRateRemoteToLocal.Text = "Remote To Local";
            // 
            // m_lbFrameLosslMaxRateLocal
            // 
            this.m_lbFrameLosslMaxRateLocal.AutoSize = true;
            this.m_lbFrameLosslMaxRateLocal.AvsRegistrationName = null;
            this.m_lbFrameLosslMaxRateLocal.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbFrameLosslMaxRateLocal.ControlIDString = "FrameLosslMaxRateLocal";
            this.m_lbFrameLosslMaxRateLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lbFrameLosslMaxRateLocal.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lbFrameLosslMaxRateLocal.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbFrameLosslMaxRateLocal.Location = new global::System.Drawing.Point(6, 23);
            this.m_lbFrameLosslMaxRateLocal.Name = "m_lbFrameLosslMaxRateLocal";
            this.m_lbFrameLosslMaxRateLocal.Size = new global::System.Drawing.Size(105, 16);
            this.m_lbFrameLosslMaxRateLocal.TabIndex = 166;
            this.m_lbFrameLosslMaxRateLocal.Text = "Max. Rate (unit):";
            // 
            // m_lblFrameLossMaxRateLocalToRemote
            // 
            this.m_lblFrameLossMaxRateLocalToRemote.AvsRegistrationName = null;
            this.m_lblFrameLossMaxRateLocalToRemote.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameLossMaxRateLocalToRemote.ControlIDString = "LocalToRemote";
            this.m_lblFrameLossMaxRateLocalToRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameLossMaxRateLocalToRemote.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameLossMaxRateLocalToRemote.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameLossMaxRateLocalToRemote.Location = new global::System.Drawing.Point(115, 2);
            this.m_lblFrameLossMaxRateLocalToRemote.Name = "m_lblFrameLossMaxRateLocalToRemote";
            this.m_lblFrameLossMaxRateLocalToRemote.Size = new global::System.Drawing.Size(106, 14);
            this.m_lblFrameLossMaxRateLocalToRemote.TabIndex = 170;
            this.m_lblFrameLossMaxRateLocalToRemote.Text = "Local To Remote";
            // 
            // m_txtFrameLossMaxRateLocal
            // 
            this.m_txtFrameLossMaxRateLocal.AvsRegistrationName = null;
            this.m_txtFrameLossMaxRateLocal.ControlIDString = "MaximumRate";
            this.m_txtFrameLossMaxRateLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFrameLossMaxRateLocal.Label = this.m_lbFrameLosslMaxRateLocal;
            this.m_txtFrameLossMaxRateLocal.Location = new global::System.Drawing.Point(119, 18);
            this.m_txtFrameLossMaxRateLocal.Name = "m_txtFrameLossMaxRateLocal";
            this.m_txtFrameLossMaxRateLocal.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtFrameLossMaxRateLocal.TabIndex = 168;
            this.m_txtFrameLossMaxRateLocal.TextInputManager = null;
            // 
            // m_txtFrameLossMaxRateRemote
            // 
            this.m_txtFrameLossMaxRateRemote.AvsRegistrationName = null;
            this.m_txtFrameLossMaxRateRemote.ControlIDString = "FrameLossMaxRateRemote";
            this.m_txtFrameLossMaxRateRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFrameLossMaxRateRemote.Label = this.m_lblFrameLossMaxRateRemoteToLocal;
            this.m_txtFrameLossMaxRateRemote.Location = new global::System.Drawing.Point(215, 18);
            this.m_txtFrameLossMaxRateRemote.Name = "m_txtFrameLossMaxRateRemote";
            this.m_txtFrameLossMaxRateRemote.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtFrameLossMaxRateRemote.TabIndex = 167;
            this.m_txtFrameLossMaxRateRemote.TextInputManager = null;
            // 
            // m_gbFrameLoss
            // 
            this.m_gbFrameLoss.AvsRegistrationName = null;
            this.m_gbFrameLoss.ControlIDString = "FrameLoss";
            this.m_gbFrameLoss.Controls.Add(this.m_pnlFrameLossThreshold);
            this.m_gbFrameLoss.Controls.Add(this.m_pnlFrameLossMaxRate);
            this.m_gbFrameLoss.Controls.Add(this.m_lblFrameLossTestTime);
            this.m_gbFrameLoss.Controls.Add(this.m_timeEditorFrameLossTestTime);
            this.m_gbFrameLoss.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbFrameLoss.Location = new global::System.Drawing.Point(5, 183);
            this.m_gbFrameLoss.Name = "m_gbFrameLoss";
            this.m_gbFrameLoss.Size = new global::System.Drawing.Size(320, 174);
            this.m_gbFrameLoss.TabIndex = 181;
            this.m_gbFrameLoss.TabStop = false;
            this.m_gbFrameLoss.Text = "Frame Loss";
            // 
            // m_pnlFrameLossThreshold
            // 
            this.m_pnlFrameLossThreshold.Controls.Add(this.m_lblFrameLossVerdictThresholdTemp);
            this.m_pnlFrameLossThreshold.Controls.Add(this.m_txtFrameLossVerdictThreshold);
            this.m_pnlFrameLossThreshold.Location = new global::System.Drawing.Point(2, 80);
            this.m_pnlFrameLossThreshold.Name = "m_pnlFrameLossThreshold";
            this.m_pnlFrameLossThreshold.Size = new global::System.Drawing.Size(306, 34);
            this.m_pnlFrameLossThreshold.TabIndex = 179;
            // 
            // m_lblFrameLossVerdictThresholdTemp
            // 
            this.m_lblFrameLossVerdictThresholdTemp.AutoSize = true;
            this.m_lblFrameLossVerdictThresholdTemp.AvsRegistrationName = null;
            this.m_lblFrameLossVerdictThresholdTemp.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameLossVerdictThresholdTemp.ControlIDString = "FrameLossVerdictThresholdTemp";
            this.m_lblFrameLossVerdictThresholdTemp.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameLossVerdictThresholdTemp.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameLossVerdictThresholdTemp.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameLossVerdictThresholdTemp.Location = new global::System.Drawing.Point(6, 4);
            this.m_lblFrameLossVerdictThresholdTemp.Name = "m_lblFrameLossVerdictThresholdTemp";
            this.m_lblFrameLossVerdictThresholdTemp.Size = new global::System.Drawing.Size(105, 16);
            this.m_lblFrameLossVerdictThresholdTemp.TabIndex = 174;
            this.m_lblFrameLossVerdictThresholdTemp.Text = "Threshold (unit):";
            // 
            // m_txtFrameLossVerdictThreshold
            // 
            this.m_txtFrameLossVerdictThreshold.AvsRegistrationName = null;
            this.m_txtFrameLossVerdictThreshold.ControlIDString = "VerdictThreshold";
            this.m_txtFrameLossVerdictThreshold.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFrameLossVerdictThreshold.Label = this.m_lblFrameLossVerdictThresholdTemp;
            this.m_txtFrameLossVerdictThreshold.Location = new global::System.Drawing.Point(214, 1);
            this.m_txtFrameLossVerdictThreshold.Name = "m_txtFrameLossVerdictThreshold";
            this.m_txtFrameLossVerdictThreshold.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtFrameLossVerdictThreshold.TabIndex = 175;
            this.m_txtFrameLossVerdictThreshold.TextInputManager = null;
            // 
            // m_pnlFrameLossMaxRate
            // 
            this.m_pnlFrameLossMaxRate.Controls.Add(this.m_lblFrameLossMaxRateTemp);
            this.m_pnlFrameLossMaxRate.Controls.Add(this.m_txtFrameLossMaxRate);
            this.m_pnlFrameLossMaxRate.Location = new global::System.Drawing.Point(2, 49);
            this.m_pnlFrameLossMaxRate.Name = "m_pnlFrameLossMaxRate";
            this.m_pnlFrameLossMaxRate.Size = new global::System.Drawing.Size(306, 28);
            this.m_pnlFrameLossMaxRate.TabIndex = 178;
            // 
            // m_lblFrameLossMaxRateTemp
            // 
            this.m_lblFrameLossMaxRateTemp.AutoSize = true;
            this.m_lblFrameLossMaxRateTemp.AvsRegistrationName = null;
            this.m_lblFrameLossMaxRateTemp.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameLossMaxRateTemp.ControlIDString = "FrameLossMaxRateTemp";
            this.m_lblFrameLossMaxRateTemp.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameLossMaxRateTemp.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameLossMaxRateTemp.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameLossMaxRateTemp.Location = new global::System.Drawing.Point(6, 4);
            this.m_lblFrameLossMaxRateTemp.Name = "m_lblFrameLossMaxRateTemp";
            this.m_lblFrameLossMaxRateTemp.Size = new global::System.Drawing.Size(133, 16);
            this.m_lblFrameLossMaxRateTemp.TabIndex = 173;
            this.m_lblFrameLossMaxRateTemp.Text = "Maximum Rate (unit):";
            // 
            // m_txtFrameLossMaxRate
            // 
            this.m_txtFrameLossMaxRate.AvsRegistrationName = null;
            this.m_txtFrameLossMaxRate.ControlIDString = "MaximumRate";
            this.m_txtFrameLossMaxRate.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFrameLossMaxRate.Label = this.m_lblFrameLossMaxRateTemp;
            this.m_txtFrameLossMaxRate.Location = new global::System.Drawing.Point(214, 1);
            this.m_txtFrameLossMaxRate.Name = "m_txtFrameLossMaxRate";
            this.m_txtFrameLossMaxRate.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtFrameLossMaxRate.TabIndex = 174;
            this.m_txtFrameLossMaxRate.TextInputManager = null;
            // 
            // m_lblFrameLossTestTime
            // 
            this.m_lblFrameLossTestTime.AutoSize = true;
            this.m_lblFrameLossTestTime.AvsRegistrationName = null;
            this.m_lblFrameLossTestTime.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameLossTestTime.ControlIDString = "FrameLossTestTime";
            this.m_lblFrameLossTestTime.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameLossTestTime.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameLossTestTime.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameLossTestTime.Location = new global::System.Drawing.Point(8, 23);
            this.m_lblFrameLossTestTime.Name = "m_lblFrameLossTestTime";
            this.m_lblFrameLossTestTime.Size = new global::System.Drawing.Size(126, 16);
            this.m_lblFrameLossTestTime.TabIndex = 39;
            this.m_lblFrameLossTestTime.Text = "Test Time (MM:SS):";
            // 
            // m_timeEditorFrameLossTestTime
            // 
            this.m_timeEditorFrameLossTestTime.AvsRegistrationName = null;
            this.m_timeEditorFrameLossTestTime.ControlIDString = "TestTime";
            this.m_timeEditorFrameLossTestTime.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_timeEditorFrameLossTestTime.Label = this.m_lblFrameLossTestTime;
            this.m_timeEditorFrameLossTestTime.Location = new global::System.Drawing.Point(216, 20);
            this.m_timeEditorFrameLossTestTime.Name = "m_timeEditorFrameLossTestTime";
            this.m_timeEditorFrameLossTestTime.Size = new global::System.Drawing.Size(90, 22);
            this.m_timeEditorFrameLossTestTime.TabIndex = 38;
            this.m_timeEditorFrameLossTestTime.TextInputManager = null;
            // 
            // m_pnlLatencyMaxRateRemote
            // 
            this.m_pnlLatencyMaxRateRemote.Controls.Add(this.m_lbLatencylMaxRateRemoteToLocal);
            this.m_pnlLatencyMaxRateRemote.Controls.Add(this.m_lbLatencylMaxRateLocal);
            this.m_pnlLatencyMaxRateRemote.Controls.Add(this.m_lblLatencyMaxRateLocalToRemote);
            this.m_pnlLatencyMaxRateRemote.Controls.Add(this.m_txtLatencyMaxRateLocal);
            this.m_pnlLatencyMaxRateRemote.Controls.Add(this.m_txtLatencyMaxRateRemote);
            this.m_pnlLatencyMaxRateRemote.Location = new global::System.Drawing.Point(828, 350);
            this.m_pnlLatencyMaxRateRemote.Name = "m_pnlLatencyMaxRateRemote";
            this.m_pnlLatencyMaxRateRemote.Size = new global::System.Drawing.Size(312, 41);
            this.m_pnlLatencyMaxRateRemote.TabIndex = 182;
            // 
            // m_lbLatencylMaxRateRemoteToLocal
            // 
            this.m_lbLatencylMaxRateRemoteToLocal.AvsRegistrationName = null;
            this.m_lbLatencylMaxRateRemoteToLocal.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbLatencylMaxRateRemoteToLocal.ControlIDString = "RemoteToLocal";
            this.m_lbLatencylMaxRateRemoteToLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lbLatencylMaxRateRemoteToLocal.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lbLatencylMaxRateRemoteToLocal.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbLatencylMaxRateRemoteToLocal.Location = new global::System.Drawing.Point(212, 2);
            this.m_lbLatencylMaxRateRemoteToLocal.Name = "m_lbLatencylMaxRateRemoteToLocal";
            this.m_lbLatencylMaxRateRemoteToLocal.Size = new global::System.Drawing.Size(104, 14);
            this.m_lbLatencylMaxRateRemoteToLocal.TabIndex = 169;
            this.m_lbLatencylMaxRateRemoteToLocal.Text = "Remote To Local";
            // 
            // m_lbLatencylMaxRateLocal
            // 
            this.m_lbLatencylMaxRateLocal.AutoSize = true;
            this.m_lbLatencylMaxRateLocal.AvsRegistrationName = null;
            this.m_lbLatencylMaxRateLocal.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbLatencylMaxRateLocal.ControlIDString = "LatencylMaxRateLocal";
            this.m_lbLatencylMaxRateLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lbLatencylMaxRateLocal.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lbLatencylMaxRateLocal.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbLatencylMaxRateLocal.Location = new global::System.Drawing.Point(6, 21);
            this.m_lbLatencylMaxRateLocal.Name = "m_lbLatencylMaxRateLocal";
            this.m_lbLatencylMaxRateLocal.Size = new global::System.Drawing.Size(101, 16);
            this.m_lbLatencylMaxRateLocal.TabIndex = 166;
            this.m_lbLatencylMaxRateLocal.Text = "Max Rate (unit):";
            // 
            // m_lblLatencyMaxRateLocalToRemote
            // 
            this.m_lblLatencyMaxRateLocalToRemote.AvsRegistrationName = null;
            this.m_lblLatencyMaxRateLocalToRemote.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLatencyMaxRateLocalToRemote.ControlIDString = "LocalToRemote";
            this.m_lblLatencyMaxRateLocalToRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLatencyMaxRateLocalToRemote.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLatencyMaxRateLocalToRemote.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLatencyMaxRateLocalToRemote.Location = new global::System.Drawing.Point(115, 2);
            this.m_lblLatencyMaxRateLocalToRemote.Name = "m_lblLatencyMaxRateLocalToRemote";
            this.m_lblLatencyMaxRateLocalToRemote.Size = new global::System.Drawing.Size(106, 14);
            this.m_lblLatencyMaxRateLocalToRemote.TabIndex = 170;
            this.m_lblLatencyMaxRateLocalToRemote.Text = "Local To Remote";
            // 
            // m_txtLatencyMaxRateLocal
            // 
            this.m_txtLatencyMaxRateLocal.AvsRegistrationName = null;
            this.m_txtLatencyMaxRateLocal.ControlIDString = "MaximumRate";
            this.m_txtLatencyMaxRateLocal.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLatencyMaxRateLocal.Label = this.m_lbLatencylMaxRateLocal;
            this.m_txtLatencyMaxRateLocal.Location = new global::System.Drawing.Point(119, 18);
            this.m_txtLatencyMaxRateLocal.Name = "m_txtLatencyMaxRateLocal";
            this.m_txtLatencyMaxRateLocal.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtLatencyMaxRateLocal.TabIndex = 168;
            this.m_txtLatencyMaxRateLocal.TextInputManager = null;
            // 
            // m_txtLatencyMaxRateRemote
            // 
            this.m_txtLatencyMaxRateRemote.AvsRegistrationName = null;
            this.m_txtLatencyMaxRateRemote.ControlIDString = "MaximumRateRemote";
            this.m_txtLatencyMaxRateRemote.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLatencyMaxRateRemote.Label = this.m_lbLatencylMaxRateRemoteToLocal;
            this.m_txtLatencyMaxRateRemote.Location = new global::System.Drawing.Point(215, 18);
            this.m_txtLatencyMaxRateRemote.Name = "m_txtLatencyMaxRateRemote";
            this.m_txtLatencyMaxRateRemote.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtLatencyMaxRateRemote.TabIndex = 167;
            this.m_txtLatencyMaxRateRemote.TextInputManager = null;
            // 
            // m_gbLatency
            // 
            this.m_gbLatency.AvsRegistrationName = null;
            this.m_gbLatency.ControlIDString = "Latency";
            this.m_gbLatency.Controls.Add(this.m_lblLatencyThresholdUnitTemp);
            this.m_gbLatency.Controls.Add(this.m_txtLatencyVerdictThreshold);
            this.m_gbLatency.Controls.Add(this.m_cbCopyFromThroughputTest);
            this.m_gbLatency.Controls.Add(this.m_lblLatencyTestTime);
            this.m_gbLatency.Controls.Add(this.m_txtLatencyNumberOfTrials);
            this.m_gbLatency.Controls.Add(this.m_pnlLatencyMaxRate);
            this.m_gbLatency.Controls.Add(this.m_timeEditorLatencyTestTime);
            this.m_gbLatency.Controls.Add(this.m_lblLatencyNumberOfTrials);
            this.m_gbLatency.Controls.Add(this.m_lblCopyFromThroughputTest);
            this.m_gbLatency.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbLatency.Location = new global::System.Drawing.Point(334, 183);
            this.m_gbLatency.Name = "m_gbLatency";
            this.m_gbLatency.Size = new global::System.Drawing.Size(320, 174);
            this.m_gbLatency.TabIndex = 183;
            this.m_gbLatency.TabStop = false;
            this.m_gbLatency.Text = "Latency";
            // 
            // m_lblLatencyThresholdUnitTemp
            // 
            this.m_lblLatencyThresholdUnitTemp.AutoSize = true;
            this.m_lblLatencyThresholdUnitTemp.AvsRegistrationName = null;
            this.m_lblLatencyThresholdUnitTemp.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLatencyThresholdUnitTemp.ControlIDString = "LatencyThresholdUnitTemp";
            this.m_lblLatencyThresholdUnitTemp.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLatencyThresholdUnitTemp.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLatencyThresholdUnitTemp.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLatencyThresholdUnitTemp.Location = new global::System.Drawing.Point(8, 83);
            this.m_lblLatencyThresholdUnitTemp.Name = "m_lblLatencyThresholdUnitTemp";
            this.m_lblLatencyThresholdUnitTemp.Size = new global::System.Drawing.Size(105, 16);
            this.m_lblLatencyThresholdUnitTemp.TabIndex = 166;
            this.m_lblLatencyThresholdUnitTemp.Text = "Threshold (unit):";
            // 
            // m_txtLatencyVerdictThreshold
            // 
            this.m_txtLatencyVerdictThreshold.AvsRegistrationName = null;
            this.m_txtLatencyVerdictThreshold.ControlIDString = "VerdictThreshold";
            this.m_txtLatencyVerdictThreshold.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLatencyVerdictThreshold.Label = this.m_lblLatencyThresholdUnitTemp;
            this.m_txtLatencyVerdictThreshold.Location = new global::System.Drawing.Point(215, 80);
            this.m_txtLatencyVerdictThreshold.Name = "m_txtLatencyVerdictThreshold";
            this.m_txtLatencyVerdictThreshold.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtLatencyVerdictThreshold.TabIndex = 168;
            this.m_txtLatencyVerdictThreshold.TextInputManager = null;
            // 
            // m_cbCopyFromThroughputTest
            // 
            this.m_cbCopyFromThroughputTest.AvsRegistrationName = null;
            this.m_cbCopyFromThroughputTest.BackColor = global::System.Drawing.Color.White;
            this.m_cbCopyFromThroughputTest.ControlIDString = "CopyFromThroughputTest";
            this.m_cbCopyFromThroughputTest.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbCopyFromThroughputTest.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCopyFromThroughputTest.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbCopyFromThroughputTest.FormattingEnabled = true;
            this.m_cbCopyFromThroughputTest.Label = this.m_lblCopyFromThroughputTest;
            this.m_cbCopyFromThroughputTest.Location = new global::System.Drawing.Point(215, 111);
            this.m_cbCopyFromThroughputTest.Name = "m_cbCopyFromThroughputTest";
            this.m_cbCopyFromThroughputTest.Size = new global::System.Drawing.Size(90, 23);
            this.m_cbCopyFromThroughputTest.TabIndex = 181;
            this.m_cbCopyFromThroughputTest.SelectionChangeCommitted += new global::System.EventHandler(this.m_cbCopyFromThroughputTest_SelectionChangeCommitted);
            // 
            // m_lblLatencyTestTime
            // 
            this.m_lblLatencyTestTime.AutoSize = true;
            this.m_lblLatencyTestTime.AvsRegistrationName = null;
            this.m_lblLatencyTestTime.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLatencyTestTime.ControlIDString = "LatencyTestTime";
            this.m_lblLatencyTestTime.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLatencyTestTime.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLatencyTestTime.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLatencyTestTime.Location = new global::System.Drawing.Point(8, 23);
            this.m_lblLatencyTestTime.Name = "m_lblLatencyTestTime";
            this.m_lblLatencyTestTime.Size = new global::System.Drawing.Size(126, 16);
            this.m_lblLatencyTestTime.TabIndex = 180;
            this.m_lblLatencyTestTime.Text = "Test Time (MM:SS):";
            // 
            // m_txtLatencyNumberOfTrials
            // 
            this.m_txtLatencyNumberOfTrials.AvsRegistrationName = null;
            this.m_txtLatencyNumberOfTrials.ControlIDString = "NumberOfTrials";
            this.m_txtLatencyNumberOfTrials.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLatencyNumberOfTrials.Label = this.m_lblLatencyNumberOfTrials;
            this.m_txtLatencyNumberOfTrials.Location = new global::System.Drawing.Point(215, 50);
            this.m_txtLatencyNumberOfTrials.Name = "m_txtLatencyNumberOfTrials";
            this.m_txtLatencyNumberOfTrials.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtLatencyNumberOfTrials.TabIndex = 179;
            this.m_txtLatencyNumberOfTrials.TextInputManager = null;
            // 
            // m_lblLatencyNumberOfTrials
            // 
            this.m_lblLatencyNumberOfTrials.AutoSize = true;
            this.m_lblLatencyNumberOfTrials.AvsRegistrationName = null;
            this.m_lblLatencyNumberOfTrials.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLatencyNumberOfTrials.ControlIDString = "LatencyNumberOfTrials";
            this.m_lblLatencyNumberOfTrials.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLatencyNumberOfTrials.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLatencyNumberOfTrials.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLatencyNumberOfTrials.Location = new global::System.Drawing.Point(8, 53);
            this.m_lblLatencyNumberOfTrials.Name = "m_lblLatencyNumberOfTrials";
            this.m_lblLatencyNumberOfTrials.Size = new global::System.Drawing.Size(109, 16);
            this.m_lblLatencyNumberOfTrials.TabIndex = 177;
            this.m_lblLatencyNumberOfTrials.Text = "Number of Trials:";
            // 
            // m_pnlLatencyMaxRate
            // 
            this.m_pnlLatencyMaxRate.Controls.Add(this.m_lblLatencyMaxRate);
            this.m_pnlLatencyMaxRate.Controls.Add(this.m_txtLatencyMaxRate);
            this.m_pnlLatencyMaxRate.Location = new global::System.Drawing.Point(2, 140);
            this.m_pnlLatencyMaxRate.Name = "m_pnlLatencyMaxRate";
            this.m_pnlLatencyMaxRate.Size = new global::System.Drawing.Size(312, 28);
            this.m_pnlLatencyMaxRate.TabIndex = 179;
            // 
            // m_lblLatencyMaxRate
            // 
            this.m_lblLatencyMaxRate.AutoSize = true;
            this.m_lblLatencyMaxRate.AvsRegistrationName = null;
            this.m_lblLatencyMaxRate.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLatencyMaxRate.ControlIDString = "LatencyMaxRate";
            this.m_lblLatencyMaxRate.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLatencyMaxRate.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLatencyMaxRate.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLatencyMaxRate.Location = new global::System.Drawing.Point(6, 4);
            this.m_lblLatencyMaxRate.Name = "m_lblLatencyMaxRate";
            this.m_lblLatencyMaxRate.Size = new global::System.Drawing.Size(133, 16);
            this.m_lblLatencyMaxRate.TabIndex = 173;
            this.m_lblLatencyMaxRate.Text = "Maximum Rate (unit):";
            // 
            // m_txtLatencyMaxRate
            // 
            this.m_txtLatencyMaxRate.AvsRegistrationName = null;
            this.m_txtLatencyMaxRate.ControlIDString = "MaximumRate";
            this.m_txtLatencyMaxRate.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLatencyMaxRate.Label = this.m_lblLatencyMaxRate;
            this.m_txtLatencyMaxRate.Location = new global::System.Drawing.Point(213, 1);
            this.m_txtLatencyMaxRate.Name = "m_txtLatencyMaxRate";
            this.m_txtLatencyMaxRate.Size = new global::System.Drawing.Size(90, 22);
            this.m_txtLatencyMaxRate.TabIndex = 174;
            this.m_txtLatencyMaxRate.TextInputManager = null;
            // 
            // m_timeEditorLatencyTestTime
            // 
            this.m_timeEditorLatencyTestTime.AvsRegistrationName = null;
            this.m_timeEditorLatencyTestTime.ControlIDString = "TestTime";
            this.m_timeEditorLatencyTestTime.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_timeEditorLatencyTestTime.Label = this.m_lblLatencyTestTime;
            this.m_timeEditorLatencyTestTime.Location = new global::System.Drawing.Point(215, 20);
            this.m_timeEditorLatencyTestTime.Name = "m_timeEditorLatencyTestTime";
            this.m_timeEditorLatencyTestTime.Size = new global::System.Drawing.Size(90, 22);
            this.m_timeEditorLatencyTestTime.TabIndex = 178;
            this.m_timeEditorLatencyTestTime.TextInputManager = null;
            // 
            // m_lblCopyFromThroughputTest
            // 
            this.m_lblCopyFromThroughputTest.AutoSize = true;
            this.m_lblCopyFromThroughputTest.AvsRegistrationName = null;
            this.m_lblCopyFromThroughputTest.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCopyFromThroughputTest.ControlIDString = "CopyFromThroughputTest";
            this.m_lblCopyFromThroughputTest.DisplayState = global::Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCopyFromThroughputTest.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCopyFromThroughputTest.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCopyFromThroughputTest.Location = new global::System.Drawing.Point(8, 114);
            this.m_lblCopyFromThroughputTest.Name = "m_lblCopyFromThroughputTest";
            this.m_lblCopyFromThroughputTest.Size = new global::System.Drawing.Size(140, 16);
            this.m_lblCopyFromThroughputTest.TabIndex = 176;
            // 
            // Rfc2544ConfigSubtestPage
            // 
            this.Controls.Add(this.m_pnlFrameLossMaxRateRemote);
            this.Controls.Add(this.m_pnlFrameLossThresholdRemote);
            this.Controls.Add(this.m_pnlThroughputMaxRateRemote);
            this.Controls.Add(this.m_pnlBackToBackThresholdRemote);
            this.Controls.Add(this.m_pnlThroughputThresholdRemote);
            this.Controls.Add(this.m_gbLatency);
            this.Controls.Add(this.m_pnlLatencyMaxRateRemote);
            this.Controls.Add(this.m_gbFrameLoss);
            this.Controls.Add(this.m_gbBackToBack);
            this.Controls.Add(this.m_gbThroughput);
            this.Name = "Rfc2544ConfigSubtestPage";
            this.Size = new global::System.Drawing.Size(1260, 581);
            this.m_gbThroughput.ResumeLayout(false);
            this.m_gbThroughput.PerformLayout();
            this.m_pnlThroughputThreshold.ResumeLayout(false);
            this.m_pnlThroughputThreshold.PerformLayout();
            this.m_pnThroughputlMaxRate.ResumeLayout(false);
            this.m_pnThroughputlMaxRate.PerformLayout();
            this.m_pnlThroughputMaxRateRemote.ResumeLayout(false);
            this.m_pnlThroughputMaxRateRemote.PerformLayout();
            this.m_pnlThroughputThresholdRemote.ResumeLayout(false);
            this.m_pnlThroughputThresholdRemote.PerformLayout();
            this.m_pnlBackToBackThresholdRemote.ResumeLayout(false);
            this.m_pnlBackToBackThresholdRemote.PerformLayout();
            this.m_gbBackToBack.ResumeLayout(false);
            this.m_gbBackToBack.PerformLayout();
            this.m_pnlBackToBackThreshold.ResumeLayout(false);
            this.m_pnlBackToBackThreshold.PerformLayout();
            this.m_pnlFrameLossThresholdRemote.ResumeLayout(false);
            this.m_pnlFrameLossThresholdRemote.PerformLayout();
            this.m_pnlFrameLossMaxRateRemote.ResumeLayout(false);
            this.m_pnlFrameLossMaxRateRemote.PerformLayout();
            this.m_gbFrameLoss.ResumeLayout(false);
            this.m_gbFrameLoss.PerformLayout();
            this.m_pnlFrameLossThreshold.ResumeLayout(false);
            this.m_pnlFrameLossThreshold.PerformLayout();
            this.m_pnlFrameLossMaxRate.ResumeLayout(false);
            this.m_pnlFrameLossMaxRate.PerformLayout();
            this.m_pnlLatencyMaxRateRemote.ResumeLayout(false);
            this.m_pnlLatencyMaxRateRemote.PerformLayout();
            this.m_gbLatency.ResumeLayout(false);
            this.m_gbLatency.PerformLayout();
            this.m_pnlLatencyMaxRate.ResumeLayout(false);
            this.m_pnlLatencyMaxRate.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
