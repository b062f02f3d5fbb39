using Ralsanex.Protocol.Services.UI.Controls;
namespace Ralsanex.Protocol.A300.Ethernet.Features.Port
{
    partial class PortPage
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbFlowControlStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtSpeed = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtDuplex = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_cbFlowControl = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblFlowControl = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbDuplex = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblDuplex = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbSpeed = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblSpeed = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblFrequency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtfrequency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbClockMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblClockMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbCableMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblCableMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbTransceiverMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblTransceiverMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbPortId = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblPortSelection = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbPathSignalLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblPathSignalLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtJ1Trace = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblJ1Trace = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtJ0Trace = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblJ0Trace = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbAutoNegotiation = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblAutoNegociation = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbPhysicalInterface = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_cbCableModeType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_gbLink = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_gbWis = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_cbPadding = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblPadding = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbPhysicalInterface.SuspendLayout();
            this.m_gbLink.SuspendLayout();
            this.m_gbWis.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbFlowControlStatus
            // 
            this.m_tbFlowControlStatus.AvsRegistrationName = null;
            this.m_tbFlowControlStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_tbFlowControlStatus.ControlIDString = "FlowControlStatus";
            this.m_tbFlowControlStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbFlowControlStatus.Label = null;
            this.m_tbFlowControlStatus.Location = new System.Drawing.Point(361, 101);
            this.m_tbFlowControlStatus.Name = "m_tbFlowControlStatus";
            this.m_tbFlowControlStatus.ReadOnly = true;
            this.m_tbFlowControlStatus.Size = new System.Drawing.Size(231, 22);
            this.m_tbFlowControlStatus.TabIndex = 19;
            this.m_tbFlowControlStatus.TextInputManager = null;
            // 
            // m_txtSpeed
            // 
            this.m_txtSpeed.AvsRegistrationName = null;
            this.m_txtSpeed.ControlIDString = "SpeedStatus";
            this.m_txtSpeed.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSpeed.Label = null;
            this.m_txtSpeed.Location = new System.Drawing.Point(361, 47);
            this.m_txtSpeed.Name = "m_txtSpeed";
            this.m_txtSpeed.ReadOnly = true;
            this.m_txtSpeed.Size = new System.Drawing.Size(231, 22);
            this.m_txtSpeed.TabIndex = 17;
            this.m_txtSpeed.TabStop = false;
            this.m_txtSpeed.TextInputManager = null;
            // 
            // m_txtDuplex
            // 
            this.m_txtDuplex.AvsRegistrationName = null;
            this.m_txtDuplex.ControlIDString = "DuplexStatus";
            this.m_txtDuplex.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtDuplex.Label = null;
            this.m_txtDuplex.Location = new System.Drawing.Point(361, 74);
            this.m_txtDuplex.Name = "m_txtDuplex";
            this.m_txtDuplex.ReadOnly = true;
            this.m_txtDuplex.Size = new System.Drawing.Size(231, 22);
            this.m_txtDuplex.TabIndex = 16;
            this.m_txtDuplex.TabStop = false;
            this.m_txtDuplex.TextInputManager = null;
            // 
            // m_cbFlowControl
            // 
            this.m_cbFlowControl.AvsRegistrationName = null;
            this.m_cbFlowControl.ControlIDString = "FlowControl";
            this.m_cbFlowControl.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbFlowControl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbFlowControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbFlowControl.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbFlowControl.FormattingEnabled = true;
            this.m_cbFlowControl.Label = this.m_lblFlowControl;
            this.m_cbFlowControl.Location = new System.Drawing.Point(144, 101);
            this.m_cbFlowControl.Name = "m_cbFlowControl";
            this.m_cbFlowControl.Size = new System.Drawing.Size(209, 23);
            this.m_cbFlowControl.TabIndex = 15;
            this.m_cbFlowControl.SelectionChangeCommitted += new System.EventHandler(this.m_cbFlowControl_SelectionChangeCommitted);
            // 
            // m_lblFlowControl
            // 
            this.m_lblFlowControl.AvsRegistrationName = null;
            this.m_lblFlowControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFlowControl.ControlIDString = "Flowcontrol";
            this.m_lblFlowControl.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFlowControl.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFlowControl.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFlowControl.Location = new System.Drawing.Point(6, 104);
            this.m_lblFlowControl.Name = "m_lblFlowControl";
            this.m_lblFlowControl.Size = new System.Drawing.Size(100, 23);
            this.m_lblFlowControl.TabIndex = 11;
            // 
            // m_cbDuplex
            // 
            this.m_cbDuplex.AvsRegistrationName = null;
            this.m_cbDuplex.ControlIDString = "Duplex";
            this.m_cbDuplex.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbDuplex.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbDuplex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbDuplex.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbDuplex.FormattingEnabled = true;
            this.m_cbDuplex.Label = this.m_lblDuplex;
            this.m_cbDuplex.Location = new System.Drawing.Point(144, 74);
            this.m_cbDuplex.Name = "m_cbDuplex";
            this.m_cbDuplex.Size = new System.Drawing.Size(209, 23);
            this.m_cbDuplex.TabIndex = 14;
            this.m_cbDuplex.SelectionChangeCommitted += new System.EventHandler(this.m_cbDuplex_SelectionChangeCommitted);
            // 
            // m_lblDuplex
            // 
            this.m_lblDuplex.AvsRegistrationName = null;
            this.m_lblDuplex.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDuplex.ControlIDString = "duplex";
            this.m_lblDuplex.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDuplex.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDuplex.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblDuplex.Location = new System.Drawing.Point(6, 77);
            this.m_lblDuplex.Name = "m_lblDuplex";
            this.m_lblDuplex.Size = new System.Drawing.Size(100, 23);
            this.m_lblDuplex.TabIndex = 10;
            // 
            // m_cbSpeed
            // 
            this.m_cbSpeed.AvsRegistrationName = null;
            this.m_cbSpeed.ControlIDString = "Speed";
            this.m_cbSpeed.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbSpeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSpeed.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbSpeed.FormattingEnabled = true;
            this.m_cbSpeed.Label = this.m_lblSpeed;
            this.m_cbSpeed.Location = new System.Drawing.Point(144, 47);
            this.m_cbSpeed.Name = "m_cbSpeed";
            this.m_cbSpeed.Size = new System.Drawing.Size(209, 23);
            this.m_cbSpeed.TabIndex = 13;
            this.m_cbSpeed.SelectionChangeCommitted += new System.EventHandler(this.m_cbSpeed_SelectionChangeCommitted);
            // 
            // m_lblSpeed
            // 
            this.m_lblSpeed.AvsRegistrationName = null;
            this.m_lblSpeed.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblSpeed.ControlIDString = "speed";
            this.m_lblSpeed.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSpeed.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSpeed.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblSpeed.Location = new System.Drawing.Point(6, 50);
            this.m_lblSpeed.Name = "m_lblSpeed";
            this.m_lblSpeed.Size = new System.Drawing.Size(120, 23);
            this.m_lblSpeed.TabIndex = 9;
            // 
            // m_lblFrequency
            // 
            this.m_lblFrequency.AvsRegistrationName = null;
            this.m_lblFrequency.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrequency.ControlIDString = "frequency";
            this.m_lblFrequency.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrequency.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrequency.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrequency.Location = new System.Drawing.Point(361, 51);
            this.m_lblFrequency.Name = "m_lblFrequency";
            this.m_lblFrequency.Size = new System.Drawing.Size(109, 16);
            this.m_lblFrequency.TabIndex = 20;
            // 
            // m_txtfrequency
            // 
            this.m_txtfrequency.AvsRegistrationName = null;
            this.m_txtfrequency.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtfrequency.ControlIDString = "Frequency";
            this.m_txtfrequency.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtfrequency.Label = this.m_lblFrequency;
            this.m_txtfrequency.Location = new System.Drawing.Point(476, 48);
            this.m_txtfrequency.Name = "m_txtfrequency";
            this.m_txtfrequency.ReadOnly = true;
            this.m_txtfrequency.Size = new System.Drawing.Size(116, 22);
            this.m_txtfrequency.TabIndex = 19;
            this.m_txtfrequency.TextInputManager = null;
            // 
            // m_cbClockMode
            // 
            this.m_cbClockMode.AvsRegistrationName = null;
            this.m_cbClockMode.ControlIDString = "ClockMode";
            this.m_cbClockMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbClockMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbClockMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockMode.FormattingEnabled = true;
            this.m_cbClockMode.Label = this.m_lblClockMode;
            this.m_cbClockMode.Location = new System.Drawing.Point(476, 21);
            this.m_cbClockMode.Name = "m_cbClockMode";
            this.m_cbClockMode.Size = new System.Drawing.Size(116, 23);
            this.m_cbClockMode.TabIndex = 18;
            this.m_cbClockMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbClockMode_SelectionChangeCommitted);
            // 
            // m_lblClockMode
            // 
            this.m_lblClockMode.AvsRegistrationName = null;
            this.m_lblClockMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblClockMode.ControlIDString = "Clockmode";
            this.m_lblClockMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblClockMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblClockMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblClockMode.Location = new System.Drawing.Point(361, 23);
            this.m_lblClockMode.Name = "m_lblClockMode";
            this.m_lblClockMode.Size = new System.Drawing.Size(109, 16);
            this.m_lblClockMode.TabIndex = 14;
            // 
            // m_cbCableMode
            // 
            this.m_cbCableMode.AvsRegistrationName = null;
            this.m_cbCableMode.ControlIDString = "CableModeDetection";
            this.m_cbCableMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbCableMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbCableMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCableMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbCableMode.FormattingEnabled = true;
            this.m_cbCableMode.Label = this.m_lblCableMode;
            this.m_cbCableMode.Location = new System.Drawing.Point(144, 74);
            this.m_cbCableMode.Name = "m_cbCableMode";
            this.m_cbCableMode.Size = new System.Drawing.Size(209, 23);
            this.m_cbCableMode.TabIndex = 17;
            this.m_cbCableMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbCableMode_SelectionChangeCommitted);
            // 
            // m_lblCableMode
            // 
            this.m_lblCableMode.AvsRegistrationName = null;
            this.m_lblCableMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCableMode.ControlIDString = "CableMode";
            this.m_lblCableMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCableMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCableMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCableMode.Location = new System.Drawing.Point(6, 74);
            this.m_lblCableMode.Name = "m_lblCableMode";
            this.m_lblCableMode.Size = new System.Drawing.Size(100, 23);
            this.m_lblCableMode.TabIndex = 13;
            // 
            // m_cbTransceiverMode
            // 
            this.m_cbTransceiverMode.AvsRegistrationName = null;
            this.m_cbTransceiverMode.ControlIDString = "TransceiverMode";
            this.m_cbTransceiverMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbTransceiverMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbTransceiverMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTransceiverMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTransceiverMode.FormattingEnabled = true;
            this.m_cbTransceiverMode.Label = this.m_lblTransceiverMode;
            this.m_cbTransceiverMode.Location = new System.Drawing.Point(144, 47);
            this.m_cbTransceiverMode.Name = "m_cbTransceiverMode";
            this.m_cbTransceiverMode.Size = new System.Drawing.Size(209, 23);
            this.m_cbTransceiverMode.TabIndex = 16;
            this.m_cbTransceiverMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbTransceiverMode_SelectionChangeCommitted);
            // 
            // m_lblTransceiverMode
            // 
            this.m_lblTransceiverMode.AvsRegistrationName = null;
            this.m_lblTransceiverMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTransceiverMode.ControlIDString = "Transceivermode";
            this.m_lblTransceiverMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTransceiverMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTransceiverMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTransceiverMode.Location = new System.Drawing.Point(6, 47);
            this.m_lblTransceiverMode.Name = "m_lblTransceiverMode";
            this.m_lblTransceiverMode.Size = new System.Drawing.Size(120, 23);
            this.m_lblTransceiverMode.TabIndex = 12;
            // 
            // m_cbPortId
            // 
            this.m_cbPortId.AvsRegistrationName = null;
            this.m_cbPortId.ControlIDString = "PortId";
            this.m_cbPortId.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbPortId.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbPortId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPortId.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbPortId.FormattingEnabled = true;
            this.m_cbPortId.Label = this.m_lblPortSelection;
            this.m_cbPortId.Location = new System.Drawing.Point(144, 20);
            this.m_cbPortId.Name = "m_cbPortId";
            this.m_cbPortId.Size = new System.Drawing.Size(209, 23);
            this.m_cbPortId.TabIndex = 15;
            this.m_cbPortId.SelectionChangeCommitted += new System.EventHandler(this.m_cbPortId_SelectionChangeCommitted);
            // 
            // m_lblPortSelection
            // 
            this.m_lblPortSelection.AvsRegistrationName = null;
            this.m_lblPortSelection.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPortSelection.ControlIDString = "Portselection";
            this.m_lblPortSelection.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPortSelection.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPortSelection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPortSelection.Location = new System.Drawing.Point(6, 20);
            this.m_lblPortSelection.Name = "m_lblPortSelection";
            this.m_lblPortSelection.Size = new System.Drawing.Size(100, 23);
            this.m_lblPortSelection.TabIndex = 11;
            // 
            // m_cbPathSignalLabel
            // 
            this.m_cbPathSignalLabel.AvsRegistrationName = null;
            this.m_cbPathSignalLabel.ControlIDString = "PathSignalLabel";
            this.m_cbPathSignalLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbPathSignalLabel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbPathSignalLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPathSignalLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbPathSignalLabel.FormattingEnabled = true;
            this.m_cbPathSignalLabel.Label = this.m_lblPathSignalLabel;
            this.m_cbPathSignalLabel.Location = new System.Drawing.Point(144, 72);
            this.m_cbPathSignalLabel.Name = "m_cbPathSignalLabel";
            this.m_cbPathSignalLabel.Size = new System.Drawing.Size(500, 23);
            this.m_cbPathSignalLabel.TabIndex = 49;
            this.m_cbPathSignalLabel.SelectionChangeCommitted += new System.EventHandler(this.m_cbPathSignalLabel_SelectionChangeCommitted);
            // 
            // m_lblPathSignalLabel
            // 
            this.m_lblPathSignalLabel.AvsRegistrationName = null;
            this.m_lblPathSignalLabel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPathSignalLabel.ControlIDString = "m_lblPathSignalLabel";
            this.m_lblPathSignalLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPathSignalLabel.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPathSignalLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPathSignalLabel.Location = new System.Drawing.Point(4, 72);
            this.m_lblPathSignalLabel.Name = "m_lblPathSignalLabel";
            this.m_lblPathSignalLabel.Size = new System.Drawing.Size(135, 23);
            this.m_lblPathSignalLabel.TabIndex = 48;
            // 
            // m_txtJ1Trace
            // 
            this.m_txtJ1Trace.AvsRegistrationName = null;
            this.m_txtJ1Trace.ControlIDString = "J1Trace";
            this.m_txtJ1Trace.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtJ1Trace.Label = this.m_lblJ1Trace;
            this.m_txtJ1Trace.Location = new System.Drawing.Point(144, 46);
            this.m_txtJ1Trace.Name = "m_txtJ1Trace";
            this.m_txtJ1Trace.Size = new System.Drawing.Size(325, 22);
            this.m_txtJ1Trace.TabIndex = 46;
            this.m_txtJ1Trace.Font = new System.Drawing.Font("RalsanexT50", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            
            this.m_txtJ1Trace.TextInputManager = null;
            // 
            // m_lblJ1Trace
            // 
            this.m_lblJ1Trace.AvsRegistrationName = null;
            this.m_lblJ1Trace.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblJ1Trace.ControlIDString = "m_lblJ1Trace";
            this.m_lblJ1Trace.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblJ1Trace.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblJ1Trace.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblJ1Trace.Location = new System.Drawing.Point(6, 46);
            this.m_lblJ1Trace.Name = "m_lblJ1Trace";
            this.m_lblJ1Trace.Size = new System.Drawing.Size(58, 19);
            this.m_lblJ1Trace.TabIndex = 50;
            // 
            // m_txtJ0Trace
            // 
            this.m_txtJ0Trace.AvsRegistrationName = null;
            this.m_txtJ0Trace.ControlIDString = "J0Trace";
            this.m_txtJ0Trace.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtJ0Trace.Label = this.m_lblJ0Trace;
            this.m_txtJ0Trace.Location = new System.Drawing.Point(144, 20);
            this.m_txtJ0Trace.Name = "m_txtJ0Trace";
            this.m_txtJ0Trace.Size = new System.Drawing.Size(325, 22);
            this.m_txtJ0Trace.TabIndex = 44;
            this.m_txtJ0Trace.Font = new System.Drawing.Font("RalsanexT50", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            
            this.m_txtJ0Trace.TextInputManager = null;
            // 
            // m_lblJ0Trace
            // 
            this.m_lblJ0Trace.AvsRegistrationName = null;
            this.m_lblJ0Trace.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblJ0Trace.ControlIDString = "m_lblJ0Trace";
            this.m_lblJ0Trace.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblJ0Trace.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblJ0Trace.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblJ0Trace.Location = new System.Drawing.Point(6, 20);
            this.m_lblJ0Trace.Name = "m_lblJ0Trace";
            this.m_lblJ0Trace.Size = new System.Drawing.Size(57, 19);
            this.m_lblJ0Trace.TabIndex = 45;
            // 
            // m_cbAutoNegotiation
            // 
            this.m_cbAutoNegotiation.AvsRegistrationName = null;
            this.m_cbAutoNegotiation.ControlIDString = "AutoNegotiation";
            this.m_cbAutoNegotiation.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbAutoNegotiation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbAutoNegotiation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbAutoNegotiation.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbAutoNegotiation.FormattingEnabled = true;
            this.m_cbAutoNegotiation.Items.AddRange(new object[] {
            "Enabled",
            "Disabled"});
            this.m_cbAutoNegotiation.Label = this.m_lblAutoNegociation;
            this.m_cbAutoNegotiation.Location = new System.Drawing.Point(144, 20);
            this.m_cbAutoNegotiation.Name = "m_cbAutoNegotiation";
            this.m_cbAutoNegotiation.Size = new System.Drawing.Size(209, 23);
            this.m_cbAutoNegotiation.TabIndex = 52;
            this.m_cbAutoNegotiation.SelectionChangeCommitted += new System.EventHandler(this.m_cbAutoNegotiation_SelectionChangeCommitted);
            // 
            // m_lblAutoNegociation
            // 
            this.m_lblAutoNegociation.AvsRegistrationName = null;
            this.m_lblAutoNegociation.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblAutoNegociation.ControlIDString = "xLabel4";
            this.m_lblAutoNegociation.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblAutoNegociation.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblAutoNegociation.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblAutoNegociation.Location = new System.Drawing.Point(6, 23);
            this.m_lblAutoNegociation.Name = "m_lblAutoNegociation";
            this.m_lblAutoNegociation.Size = new System.Drawing.Size(107, 23);
            this.m_lblAutoNegociation.TabIndex = 51;
            // 
            // m_gbPhysicalInterface
            // 
            this.m_gbPhysicalInterface.AvsRegistrationName = null;
            this.m_gbPhysicalInterface.ControlIDString = "a200CompUIGroupBox1";
            this.m_gbPhysicalInterface.Controls.Add(this.m_cbCableModeType);
            this.m_gbPhysicalInterface.Controls.Add(this.m_lblPortSelection);
            this.m_gbPhysicalInterface.Controls.Add(this.m_lblFrequency);
            this.m_gbPhysicalInterface.Controls.Add(this.m_lblTransceiverMode);
            this.m_gbPhysicalInterface.Controls.Add(this.m_lblCableMode);
            this.m_gbPhysicalInterface.Controls.Add(this.m_lblClockMode);
            this.m_gbPhysicalInterface.Controls.Add(this.m_cbTransceiverMode);
            this.m_gbPhysicalInterface.Controls.Add(this.m_cbCableMode);
            this.m_gbPhysicalInterface.Controls.Add(this.m_txtfrequency);
            this.m_gbPhysicalInterface.Controls.Add(this.m_cbClockMode);
            this.m_gbPhysicalInterface.Controls.Add(this.m_cbPortId);
            this.m_gbPhysicalInterface.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbPhysicalInterface.Location = new System.Drawing.Point(5, 5);
            this.m_gbPhysicalInterface.Name = "m_gbPhysicalInterface";
            this.m_gbPhysicalInterface.Size = new System.Drawing.Size(600, 105);
            this.m_gbPhysicalInterface.TabIndex = 55;
            this.m_gbPhysicalInterface.TabStop = false;
            // 
            // m_cbCableModeType
            // 
            this.m_cbCableModeType.AvsRegistrationName = null;
            this.m_cbCableModeType.ControlIDString = "CableModeType";
            this.m_cbCableModeType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbCableModeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbCableModeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCableModeType.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbCableModeType.Label = null;
            this.m_cbCableModeType.Location = new System.Drawing.Point(361, 74);
            this.m_cbCableModeType.Name = "m_cbCableModeType";
            this.m_cbCableModeType.Size = new System.Drawing.Size(231, 23);
            this.m_cbCableModeType.TabIndex = 21;
            this.m_cbCableModeType.SelectionChangeCommitted += new System.EventHandler(this.m_cbCableModeType_SelectionChangeCommitted);
            // 
            // m_gbLink
            // 
            this.m_gbLink.AvsRegistrationName = null;
            this.m_gbLink.ControlIDString = "a200CompUIGroupBox2";
            this.m_gbLink.Controls.Add(this.m_lblAutoNegociation);
            this.m_gbLink.Controls.Add(this.m_lblDuplex);
            this.m_gbLink.Controls.Add(this.m_cbAutoNegotiation);
            this.m_gbLink.Controls.Add(this.m_lblFlowControl);
            this.m_gbLink.Controls.Add(this.m_cbDuplex);
            this.m_gbLink.Controls.Add(this.m_cbSpeed);
            this.m_gbLink.Controls.Add(this.m_cbFlowControl);
            this.m_gbLink.Controls.Add(this.m_lblSpeed);
            this.m_gbLink.Controls.Add(this.m_txtDuplex);
            this.m_gbLink.Controls.Add(this.m_txtSpeed);
            this.m_gbLink.Controls.Add(this.m_tbFlowControlStatus);
            this.m_gbLink.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbLink.Location = new System.Drawing.Point(5, 116);
            this.m_gbLink.Name = "m_gbLink";
            this.m_gbLink.Size = new System.Drawing.Size(600, 131);
            this.m_gbLink.TabIndex = 56;
            this.m_gbLink.TabStop = false;
            // 
            // m_gbWis
            // 
            this.m_gbWis.AvsRegistrationName = null;
            this.m_gbWis.ControlIDString = "a200CompUIGroupBox3";
            this.m_gbWis.Controls.Add(this.m_lblJ0Trace);
            this.m_gbWis.Controls.Add(this.m_lblJ1Trace);
            this.m_gbWis.Controls.Add(this.m_txtJ0Trace);
            this.m_gbWis.Controls.Add(this.m_cbPadding);
            this.m_gbWis.Controls.Add(this.m_cbPathSignalLabel);
            this.m_gbWis.Controls.Add(this.m_txtJ1Trace);
            this.m_gbWis.Controls.Add(this.m_lblPadding);
            this.m_gbWis.Controls.Add(this.m_lblPathSignalLabel);
            this.m_gbWis.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbWis.Location = new System.Drawing.Point(5, 253);
            this.m_gbWis.Name = "m_gbWis";
            this.m_gbWis.Size = new System.Drawing.Size(651, 103);
            this.m_gbWis.TabIndex = 57;
            this.m_gbWis.TabStop = false;
            this.m_gbWis.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
            // 
            // m_cbPadding
            // 
            this.m_cbPadding.AvsRegistrationName = null;
            this.m_cbPadding.ControlIDString = "PathSignalLabel";
            this.m_cbPadding.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbPadding.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbPadding.FormattingEnabled = true;
            this.m_cbPadding.Label = this.m_lblPadding;
            this.m_cbPadding.Location = new System.Drawing.Point(538, 20);
            this.m_cbPadding.Name = "m_cbPadding";
            this.m_cbPadding.Size = new System.Drawing.Size(106, 23);
            this.m_cbPadding.TabIndex = 49;
            this.m_cbPadding.SelectionChangeCommitted += new System.EventHandler(this.m_cbPadding_SelectionChangeCommitted);
            // 
            // m_lblPadding
            // 
            this.m_lblPadding.AvsRegistrationName = null;
            this.m_lblPadding.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPadding.ControlIDString = "m_lblPathSignalLabel";
            this.m_lblPadding.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPadding.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPadding.Location = new System.Drawing.Point(475, 20);
            this.m_lblPadding.Name = "m_lblPadding";
            this.m_lblPadding.Size = new System.Drawing.Size(58, 23);
            this.m_lblPadding.TabIndex = 48;
            // 
            // PortPage
            // 
            this.Controls.Add(this.m_gbWis);
            this.Controls.Add(this.m_gbLink);
            this.Controls.Add(this.m_gbPhysicalInterface);
            this.Name = "PortPage";
            this.Size = new System.Drawing.Size(660, 365);
            this.m_gbPhysicalInterface.ResumeLayout(false);
            this.m_gbLink.ResumeLayout(false);
            this.m_gbWis.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Member Variables

        private A200CompUIComboBox m_cbFlowControl;
       
        private A200CompUIComboBox m_cbDuplex;
        
        private A200CompUIComboBox m_cbSpeed;
        
        private A200CompUILabel m_lblFlowControl;
        
        private A200CompUILabel m_lblDuplex;
      
        private A200CompUILabel m_lblSpeed;

        private A200CompUITextBox m_tbFlowControlStatus;

        private A200CompUIReadOnlyTextBox m_txtSpeed;

        private A200CompUIReadOnlyTextBox m_txtDuplex;
        
        private A200CompUILabel m_lblFrequency;
        
        private A200CompUITextBox m_txtfrequency;
        
        private A200CompUIComboBox m_cbClockMode;

        private A200CompUIComboBox m_cbCableMode;
                
        private A200CompUIComboBox m_cbTransceiverMode;
               
        private A200CompUIComboBox m_cbPortId;
        
        private A200CompUILabel m_lblClockMode;
        
        private A200CompUILabel m_lblCableMode;
        
        private A200CompUILabel m_lblTransceiverMode;
        
        private A200CompUILabel m_lblPortSelection;

        private System.ComponentModel.IContainer components = null;

        private A200CompUIComboBox m_cbPathSignalLabel;
        
        private A200CompUILabel m_lblPathSignalLabel;

        private A200CompUITextBox m_txtJ1Trace;

        private A200CompUITextBox m_txtJ0Trace;

        private A200CompUILabel m_lblJ0Trace;

        private A200CompUILabel m_lblJ1Trace;

        private A200CompUIComboBox m_cbAutoNegotiation;
        private A200CompUILabel m_lblAutoNegociation;

        private A200CompUIGroupBox m_gbPhysicalInterface;

        private A200CompUIGroupBox m_gbLink;

        private A200CompUIGroupBox m_gbWis;

        private A200CompUIComboBox m_cbPadding;

        private A200CompUILabel m_lblPadding;

        private A200CompUIComboBox m_cbCableModeType;
        #endregion
    }
}
