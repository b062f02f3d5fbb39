namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.UI
{
	partial class Rfc2544ResultsSubtestPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			// Each sub-test's models are released only when its flag is set, matching the Request
			// calls in RequestPageModels.
			if (disposing && (m_rfc2544OverviewPageModel != null))
			{
				if (m_isThroughputAvailable)
				{
					m_rfc2544ThroughputPageModel.Release();
					m_expertModeRfc2544ThroughputPageModel.Release();
				}
				if (m_isFrameLossAvailable)
				{
					m_rfc2544FrameLossPageModel.Release();
					m_expertModeRfc2544FrameLossPageModel.Release();
				}
				if (m_isLatencyAvailable)
				{
					m_rfc2544LatencyPageModel.Release();
					m_expertModeRfc2544LatencyPageModel.Release();
				}
				if (m_isBackToBackAvailable)
				{
					m_rfc2544BackToBackPageModel.Release();
					m_expertModeRfc2544BackToBackPageModel.Release();
				}
				m_expertModeRfc2544PageModel.Release();
				m_testStatisticsPageModel.Release();
				m_rfc2544OverviewPageModel.Release();
				m_rfc2544OverviewPageModel = null;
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
			this.m_contAsymectricRxFrame = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblRxFrames = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbLatencyResultsIn = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.a200CompUILabel5 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_lblMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbThroughputLayer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblLayer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtLatencyDuration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblLatencyTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtFrameLossDuration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblFrameLossTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbBackToBackLayer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.a200CompUILabel1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.a200CompUILabel2 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbLatencyMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_txtBackToBackDuration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblBackToBackTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtThroughputDuration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblThroughputTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbThroughputResultsIn = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblResultIn = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_gbLatecny = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_rfcLatencyResultStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
			this.a200CompUILabel3 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_rfcFrameLossResultStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
			this.m_cbFrameLossUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_rfcBAckToBackResultStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
			this.m_gbFrameLoss = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_displayedStep = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblStep = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_gbThroughput = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_cbBackToBackResultsIn = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblTxFrames = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_rfcBackToBackTestStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_rfcFrameLossTestStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_pnlTxRxFrames = new System.Windows.Forms.Panel();
			this.m_lblLocalToRemoteBar = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_contRxFrame = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblRemoteToLocalBar = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_contAsymectricTxFrame = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_contTxFrame = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_gbBacktoBack = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_pnlValidation = new System.Windows.Forms.Panel();
			this.m_lblTrialOrStep = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtTrialOrValOrStep = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_rfcLatencyTestStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_rfcThroughPutTestStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_rfcThroughputResultStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
			this.m_lblStartLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_startTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblDTSRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_LockImage = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.rfc2544ResultControl = new Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Rfc2544ResultControl();
			this.m_gbLatecny.SuspendLayout();
			this.m_gbFrameLoss.SuspendLayout();
			this.m_gbThroughput.SuspendLayout();
			this.m_pnlTxRxFrames.SuspendLayout();
			this.m_gbBacktoBack.SuspendLayout();
			this.m_pnlValidation.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_contAsymectricRxFrame
			// 
			this.m_contAsymectricRxFrame.AvsRegistrationName = null;
			this.m_contAsymectricRxFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_contAsymectricRxFrame.ControlIDString = "ContAsymectricRxFrame";
			this.m_contAsymectricRxFrame.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_contAsymectricRxFrame.Label = this.m_lblRxFrames;
			this.m_contAsymectricRxFrame.Location = new System.Drawing.Point(217, 45);
			this.m_contAsymectricRxFrame.Name = "m_contAsymectricRxFrame";
			this.m_contAsymectricRxFrame.ReadOnly = true;
			this.m_contAsymectricRxFrame.Size = new System.Drawing.Size(95, 22);
			this.m_contAsymectricRxFrame.TabIndex = 283;
			this.m_contAsymectricRxFrame.TabStop = false;
			this.m_contAsymectricRxFrame.TextInputManager = null;
			this.m_contAsymectricRxFrame.Visible = false;
			// 
			// m_lblRxFrames
			// 
			this.m_lblRxFrames.AvsRegistrationName = null;
			this.m_lblRxFrames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblRxFrames.ControlIDString = "RxFramesLabel";
			this.m_lblRxFrames.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblRxFrames.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblRxFrames.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblRxFrames.Location = new System.Drawing.Point(8, 46);
			this.m_lblRxFrames.Name = "m_lblRxFrames";
			this.m_lblRxFrames.Size = new System.Drawing.Size(75, 20);
			this.m_lblRxFrames.TabIndex = 277;
			this.m_lblRxFrames.Text = "RX Frames";
			// 
			// m_cbLatencyResultsIn
			// 
			this.m_cbLatencyResultsIn.AvsRegistrationName = null;
			this.m_cbLatencyResultsIn.ControlIDString = "LatencyResultsIn";
			this.m_cbLatencyResultsIn.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_cbLatencyResultsIn.DropDownHeight = 243;
			this.m_cbLatencyResultsIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbLatencyResultsIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbLatencyResultsIn.FormattingEnabled = true;
			this.m_cbLatencyResultsIn.Label = a200CompUILabel5;
			this.m_cbLatencyResultsIn.Location = new System.Drawing.Point(70, 21);
			this.m_cbLatencyResultsIn.Name = "m_cbLatencyResultsIn";
			this.m_cbLatencyResultsIn.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbLatencyResultsIn.Size = new System.Drawing.Size(83, 23);
			this.m_cbLatencyResultsIn.TabIndex = 258;
			this.m_cbLatencyResultsIn.SelectionChangeCommitted += new System.EventHandler(this.m_cbLatencyResultsIn_SelectionChangeCommitted);
			// 
			// a200CompUILabel5
			// 
			this.a200CompUILabel5.AutoSize = true;
			this.a200CompUILabel5.AvsRegistrationName = null;
			this.a200CompUILabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.a200CompUILabel5.ControlIDString = "CompUILabel";
			this.a200CompUILabel5.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.a200CompUILabel5.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.a200CompUILabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.a200CompUILabel5.Location = new System.Drawing.Point(4, 24);
			this.a200CompUILabel5.Name = "a200CompUILabel5";
			this.a200CompUILabel5.Size = new System.Drawing.Size(64, 16);
			this.a200CompUILabel5.TabIndex = 256;
			this.a200CompUILabel5.Text = "Results In";
			// 
			// m_lblMode
			// 
			this.m_lblMode.AutoSize = true;
			this.m_lblMode.AvsRegistrationName = null;
			this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblMode.ControlIDString = "ModeLabel";
			this.m_lblMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblMode.Location = new System.Drawing.Point(4, 51);
			this.m_lblMode.Name = "m_lblMode";
			this.m_lblMode.Size = new System.Drawing.Size(39, 16);
			this.m_lblMode.TabIndex = 257;
			this.m_lblMode.Text = "Mode";
			// 
			// m_cbThroughputLayer
			// 
			this.m_cbThroughputLayer.AvsRegistrationName = null;
			this.m_cbThroughputLayer.ControlIDString = "ThroughputLayer";
			this.m_cbThroughputLayer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_cbThroughputLayer.DropDownHeight = 243;
			this.m_cbThroughputLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbThroughputLayer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbThroughputLayer.FormattingEnabled = true;
			this.m_cbThroughputLayer.Label = this.m_lblLayer;
			this.m_cbThroughputLayer.Location = new System.Drawing.Point(81, 48);
			this.m_cbThroughputLayer.Name = "m_cbThroughputLayer";
			this.m_cbThroughputLayer.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbThroughputLayer.Size = new System.Drawing.Size(82, 23);
			this.m_cbThroughputLayer.TabIndex = 144;
			this.m_cbThroughputLayer.SelectionChangeCommitted += new System.EventHandler(this.m_cbThroughputLayer_SelectionChangeCommitted);
			// 
			// m_lblLayer
			// 
			this.m_lblLayer.AutoSize = true;
			this.m_lblLayer.AvsRegistrationName = null;
			this.m_lblLayer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblLayer.ControlIDString = "LayerLabel";
			this.m_lblLayer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblLayer.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblLayer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblLayer.Location = new System.Drawing.Point(6, 51);
			this.m_lblLayer.Name = "m_lblLayer";
			this.m_lblLayer.Size = new System.Drawing.Size(39, 16);
			this.m_lblLayer.TabIndex = 142;
			this.m_lblLayer.Text = "Layer";
			// 
			// m_txtLatencyDuration
			// 
			this.m_txtLatencyDuration.AvsRegistrationName = null;
			this.m_txtLatencyDuration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtLatencyDuration.ControlIDString = "LatencyDuration";
			this.m_txtLatencyDuration.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtLatencyDuration.Label = null;
			this.m_txtLatencyDuration.Location = new System.Drawing.Point(1118, 94);
			this.m_txtLatencyDuration.Name = "m_txtLatencyDuration";
			this.m_txtLatencyDuration.ReadOnly = true;
			this.m_txtLatencyDuration.Size = new System.Drawing.Size(82, 22);
			this.m_txtLatencyDuration.TabIndex = 320;
			this.m_txtLatencyDuration.TabStop = false;
			this.m_txtLatencyDuration.TextInputManager = null;
			// 
			// m_lblLatencyTest
			// 
			this.m_lblLatencyTest.AutoSize = true;
			this.m_lblLatencyTest.AvsRegistrationName = null;
			this.m_lblLatencyTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblLatencyTest.ControlIDString = "LatencyTest";
			this.m_lblLatencyTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblLatencyTest.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblLatencyTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblLatencyTest.Location = new System.Drawing.Point(878, 98);
			this.m_lblLatencyTest.Name = "m_lblLatencyTest";
			this.m_lblLatencyTest.Size = new System.Drawing.Size(51, 16);
			this.m_lblLatencyTest.TabIndex = 301;
			this.m_lblLatencyTest.Text = "Latency";
			// 
			// m_txtFrameLossDuration
			// 
			this.m_txtFrameLossDuration.AvsRegistrationName = null;
			this.m_txtFrameLossDuration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtFrameLossDuration.ControlIDString = "FrameLossDuration";
			this.m_txtFrameLossDuration.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtFrameLossDuration.Label = null;
			this.m_txtFrameLossDuration.Location = new System.Drawing.Point(1118, 73);
			this.m_txtFrameLossDuration.Name = "m_txtFrameLossDuration";
			this.m_txtFrameLossDuration.ReadOnly = true;
			this.m_txtFrameLossDuration.Size = new System.Drawing.Size(82, 22);
			this.m_txtFrameLossDuration.TabIndex = 321;
			this.m_txtFrameLossDuration.TabStop = false;
			this.m_txtFrameLossDuration.TextInputManager = null;
			// 
			// m_lblFrameLossTest
			// 
			this.m_lblFrameLossTest.AutoSize = true;
			this.m_lblFrameLossTest.AvsRegistrationName = null;
			this.m_lblFrameLossTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblFrameLossTest.ControlIDString = "FrameLossTest";
			this.m_lblFrameLossTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblFrameLossTest.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblFrameLossTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblFrameLossTest.Location = new System.Drawing.Point(878, 77);
			this.m_lblFrameLossTest.Name = "m_lblFrameLossTest";
			this.m_lblFrameLossTest.Size = new System.Drawing.Size(74, 16);
			this.m_lblFrameLossTest.TabIndex = 298;
			this.m_lblFrameLossTest.Text = "Frame Loss";
			// 
			// m_cbBackToBackLayer
			// 
			this.m_cbBackToBackLayer.AvsRegistrationName = null;
			this.m_cbBackToBackLayer.ControlIDString = "BackToBackLayer";
			this.m_cbBackToBackLayer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_cbBackToBackLayer.DropDownHeight = 243;
			this.m_cbBackToBackLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbBackToBackLayer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbBackToBackLayer.FormattingEnabled = true;
			this.m_cbBackToBackLayer.Label = this.a200CompUILabel1;
			this.m_cbBackToBackLayer.Location = new System.Drawing.Point(70, 48);
			this.m_cbBackToBackLayer.Name = "m_cbBackToBackLayer";
			this.m_cbBackToBackLayer.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbBackToBackLayer.Size = new System.Drawing.Size(83, 23);
			this.m_cbBackToBackLayer.TabIndex = 246;
			this.m_cbBackToBackLayer.SelectionChangeCommitted += new System.EventHandler(this.m_cbBackToBackLayer_SelectionChangeCommitted);
			// 
			// a200CompUILabel1
			// 
			this.a200CompUILabel1.AutoSize = true;
			this.a200CompUILabel1.AvsRegistrationName = null;
			this.a200CompUILabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.a200CompUILabel1.ControlIDString = "A200CompUI";
			this.a200CompUILabel1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.a200CompUILabel1.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.a200CompUILabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.a200CompUILabel1.Location = new System.Drawing.Point(6, 51);
			this.a200CompUILabel1.Name = "a200CompUILabel1";
			this.a200CompUILabel1.Size = new System.Drawing.Size(39, 16);
			this.a200CompUILabel1.TabIndex = 244;
			this.a200CompUILabel1.Text = "Layer";
			// 
			// a200CompUILabel2
			// 
			this.a200CompUILabel2.AutoSize = true;
			this.a200CompUILabel2.AvsRegistrationName = null;
			this.a200CompUILabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.a200CompUILabel2.ControlIDString = "A200CompUILabel";
			this.a200CompUILabel2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.a200CompUILabel2.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.a200CompUILabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.a200CompUILabel2.Location = new System.Drawing.Point(6, 24);
			this.a200CompUILabel2.Name = "a200CompUILabel2";
			this.a200CompUILabel2.Size = new System.Drawing.Size(64, 16);
			this.a200CompUILabel2.TabIndex = 243;
			this.a200CompUILabel2.Text = "Results In";
			// 
			// m_cbLatencyMode
			// 
			this.m_cbLatencyMode.AvsRegistrationName = null;
			this.m_cbLatencyMode.ControlIDString = "LatencyMode";
			this.m_cbLatencyMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_cbLatencyMode.DropDownHeight = 243;
			this.m_cbLatencyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbLatencyMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbLatencyMode.FormattingEnabled = true;
			this.m_cbLatencyMode.Label = this.m_lblMode;
			this.m_cbLatencyMode.Location = new System.Drawing.Point(70, 48);
			this.m_cbLatencyMode.Name = "m_cbLatencyMode";
			this.m_cbLatencyMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbLatencyMode.Size = new System.Drawing.Size(83, 23);
			this.m_cbLatencyMode.TabIndex = 259;
			this.m_cbLatencyMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbLatencyMode_SelectionChangeCommitted);
			// 
			// m_txtBackToBackDuration
			// 
			this.m_txtBackToBackDuration.AvsRegistrationName = null;
			this.m_txtBackToBackDuration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtBackToBackDuration.ControlIDString = "BackToBackDuration";
			this.m_txtBackToBackDuration.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.m_txtBackToBackDuration.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtBackToBackDuration.Label = null;
			this.m_txtBackToBackDuration.Location = new System.Drawing.Point(1118, 52);
			this.m_txtBackToBackDuration.Name = "m_txtBackToBackDuration";
			this.m_txtBackToBackDuration.ReadOnly = true;
			this.m_txtBackToBackDuration.Size = new System.Drawing.Size(82, 22);
			this.m_txtBackToBackDuration.TabIndex = 318;
			this.m_txtBackToBackDuration.TabStop = false;
			this.m_txtBackToBackDuration.TextInputManager = null;
			// 
			// m_lblBackToBackTest
			// 
			this.m_lblBackToBackTest.AutoSize = true;
			this.m_lblBackToBackTest.AvsRegistrationName = null;
			this.m_lblBackToBackTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblBackToBackTest.ControlIDString = "BackToBackTest";
			this.m_lblBackToBackTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblBackToBackTest.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblBackToBackTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblBackToBackTest.Location = new System.Drawing.Point(878, 56);
			this.m_lblBackToBackTest.Name = "m_lblBackToBackTest";
			this.m_lblBackToBackTest.Size = new System.Drawing.Size(81, 16);
			this.m_lblBackToBackTest.TabIndex = 297;
			this.m_lblBackToBackTest.Text = "Back-to-Back";
			// 
			// m_txtThroughputDuration
			// 
			this.m_txtThroughputDuration.AvsRegistrationName = null;
			this.m_txtThroughputDuration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtThroughputDuration.ControlIDString = "ThroughputDuration";
			this.m_txtThroughputDuration.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtThroughputDuration.Label = null;
			this.m_txtThroughputDuration.Location = new System.Drawing.Point(1118, 31);
			this.m_txtThroughputDuration.Name = "m_txtThroughputDuration";
			this.m_txtThroughputDuration.ReadOnly = true;
			this.m_txtThroughputDuration.Size = new System.Drawing.Size(82, 22);
			this.m_txtThroughputDuration.TabIndex = 319;
			this.m_txtThroughputDuration.TabStop = false;
			this.m_txtThroughputDuration.TextInputManager = null;
			// 
			// m_lblThroughputTest
			// 
			this.m_lblThroughputTest.AutoSize = true;
			this.m_lblThroughputTest.AvsRegistrationName = null;
			this.m_lblThroughputTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblThroughputTest.ControlIDString = "ThroughputTest";
			this.m_lblThroughputTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblThroughputTest.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblThroughputTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblThroughputTest.Location = new System.Drawing.Point(878, 35);
			this.m_lblThroughputTest.Name = "m_lblThroughputTest";
			this.m_lblThroughputTest.Size = new System.Drawing.Size(74, 16);
			this.m_lblThroughputTest.TabIndex = 302;
			this.m_lblThroughputTest.Text = "Throughput";
			// 
			// m_cbThroughputResultsIn
			// 
			this.m_cbThroughputResultsIn.AvsRegistrationName = null;
			this.m_cbThroughputResultsIn.ControlIDString = "ThroughputResultsIn";
			this.m_cbThroughputResultsIn.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_cbThroughputResultsIn.DropDownHeight = 243;
			this.m_cbThroughputResultsIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbThroughputResultsIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbThroughputResultsIn.FormattingEnabled = true;
			this.m_cbThroughputResultsIn.Label = this.m_lblResultIn;
			this.m_cbThroughputResultsIn.Location = new System.Drawing.Point(81, 21);
			this.m_cbThroughputResultsIn.Name = "m_cbThroughputResultsIn";
			this.m_cbThroughputResultsIn.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbThroughputResultsIn.Size = new System.Drawing.Size(82, 23);
			this.m_cbThroughputResultsIn.TabIndex = 143;
			this.m_cbThroughputResultsIn.SelectionChangeCommitted += new System.EventHandler(this.m_cbThroughputResultsIn_SelectionChangeCommitted);
			// 
			// m_lblResultIn
			// 
			this.m_lblResultIn.AutoSize = true;
			this.m_lblResultIn.AvsRegistrationName = null;
			this.m_lblResultIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblResultIn.ControlIDString = "ResultIn";
			this.m_lblResultIn.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblResultIn.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblResultIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblResultIn.Location = new System.Drawing.Point(6, 24);
			this.m_lblResultIn.Name = "m_lblResultIn";
			this.m_lblResultIn.Size = new System.Drawing.Size(64, 16);
			this.m_lblResultIn.TabIndex = 141;
			this.m_lblResultIn.Text = "Results In";
			// 
			// m_gbLatecny
			// 
			this.m_gbLatecny.AvsRegistrationName = null;
			this.m_gbLatecny.ControlIDString = "Latecny";
			this.m_gbLatecny.Controls.Add(this.m_cbLatencyMode);
			this.m_gbLatecny.Controls.Add(this.m_cbLatencyResultsIn);
			this.m_gbLatecny.Controls.Add(this.a200CompUILabel5);
			this.m_gbLatecny.Controls.Add(this.m_lblMode);
			this.m_gbLatecny.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_gbLatecny.Location = new System.Drawing.Point(500, 121);
			this.m_gbLatecny.Name = "m_gbLatecny";
			this.m_gbLatecny.Size = new System.Drawing.Size(158, 80);
			this.m_gbLatecny.TabIndex = 315;
			this.m_gbLatecny.TabStop = false;
			this.m_gbLatecny.Text = "Latency";
			// 
			// m_rfcLatencyResultStatus
			// 
			this.m_rfcLatencyResultStatus.AvsRegistrationName = null;
			this.m_rfcLatencyResultStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_rfcLatencyResultStatus.ControlIDString = "LatencyResultStatus";
			this.m_rfcLatencyResultStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_rfcLatencyResultStatus.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_rfcLatencyResultStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_rfcLatencyResultStatus.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_rfcLatencyResultStatus.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
			this.m_rfcLatencyResultStatus.ImageVisible = true;
			this.m_rfcLatencyResultStatus.Location = new System.Drawing.Point(1089, 95);
			this.m_rfcLatencyResultStatus.Name = "m_rfcLatencyResultStatus";
			this.m_rfcLatencyResultStatus.Result = false;
			this.m_rfcLatencyResultStatus.ResultFailText = "";
			this.m_rfcLatencyResultStatus.ResultNoneText = "";
			this.m_rfcLatencyResultStatus.ResultPassText = "";
			this.m_rfcLatencyResultStatus.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
			this.m_rfcLatencyResultStatus.Size = new System.Drawing.Size(23, 21);
			this.m_rfcLatencyResultStatus.TabIndex = 305;
			this.m_rfcLatencyResultStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_rfcLatencyResultStatus.TextVisible = false;
			// 
			// a200CompUILabel3
			// 
			this.a200CompUILabel3.AutoSize = true;
			this.a200CompUILabel3.AvsRegistrationName = null;
			this.a200CompUILabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.a200CompUILabel3.ControlIDString = "ResultIn";
			this.a200CompUILabel3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.a200CompUILabel3.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.a200CompUILabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.a200CompUILabel3.Location = new System.Drawing.Point(6, 24);
			this.a200CompUILabel3.Name = "a200CompUILabel3";
			this.a200CompUILabel3.Size = new System.Drawing.Size(64, 16);
			this.a200CompUILabel3.TabIndex = 204;
			this.a200CompUILabel3.Text = "Results In";
			// 
			// m_rfcFrameLossResultStatus
			// 
			this.m_rfcFrameLossResultStatus.AvsRegistrationName = null;
			this.m_rfcFrameLossResultStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_rfcFrameLossResultStatus.ControlIDString = "FrameLossResultStatus";
			this.m_rfcFrameLossResultStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_rfcFrameLossResultStatus.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_rfcFrameLossResultStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_rfcFrameLossResultStatus.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_rfcFrameLossResultStatus.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
			this.m_rfcFrameLossResultStatus.ImageVisible = true;
			this.m_rfcFrameLossResultStatus.Location = new System.Drawing.Point(1089, 74);
			this.m_rfcFrameLossResultStatus.Name = "m_rfcFrameLossResultStatus";
			this.m_rfcFrameLossResultStatus.Result = false;
			this.m_rfcFrameLossResultStatus.ResultFailText = "";
			this.m_rfcFrameLossResultStatus.ResultNoneText = "";
			this.m_rfcFrameLossResultStatus.ResultPassText = "";
			this.m_rfcFrameLossResultStatus.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
			this.m_rfcFrameLossResultStatus.Size = new System.Drawing.Size(23, 21);
			this.m_rfcFrameLossResultStatus.TabIndex = 306;
			this.m_rfcFrameLossResultStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_rfcFrameLossResultStatus.TextVisible = false;
			// 
			// m_cbFrameLossUnit
			// 
			this.m_cbFrameLossUnit.AvsRegistrationName = null;
			this.m_cbFrameLossUnit.ControlIDString = "FrameLossUnit";
			this.m_cbFrameLossUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_cbFrameLossUnit.DropDownHeight = 243;
			this.m_cbFrameLossUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFrameLossUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbFrameLossUnit.FormattingEnabled = true;
			this.m_cbFrameLossUnit.Label = this.a200CompUILabel3;
			this.m_cbFrameLossUnit.Location = new System.Drawing.Point(81, 21);
			this.m_cbFrameLossUnit.Name = "m_cbFrameLossUnit";
			this.m_cbFrameLossUnit.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbFrameLossUnit.Size = new System.Drawing.Size(82, 23);
			this.m_cbFrameLossUnit.TabIndex = 203;
			// 
			// m_rfcBAckToBackResultStatus
			// 
			this.m_rfcBAckToBackResultStatus.AvsRegistrationName = null;
			this.m_rfcBAckToBackResultStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_rfcBAckToBackResultStatus.ControlIDString = "BackToBackResultStatus";
			this.m_rfcBAckToBackResultStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_rfcBAckToBackResultStatus.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_rfcBAckToBackResultStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_rfcBAckToBackResultStatus.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_rfcBAckToBackResultStatus.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
			this.m_rfcBAckToBackResultStatus.ImageVisible = true;
			this.m_rfcBAckToBackResultStatus.Location = new System.Drawing.Point(1089, 53);
			this.m_rfcBAckToBackResultStatus.Name = "m_rfcBAckToBackResultStatus";
			this.m_rfcBAckToBackResultStatus.Result = false;
			this.m_rfcBAckToBackResultStatus.ResultFailText = "";
			this.m_rfcBAckToBackResultStatus.ResultNoneText = "";
			this.m_rfcBAckToBackResultStatus.ResultPassText = "";
			this.m_rfcBAckToBackResultStatus.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
			this.m_rfcBAckToBackResultStatus.Size = new System.Drawing.Size(23, 21);
			this.m_rfcBAckToBackResultStatus.TabIndex = 304;
			this.m_rfcBAckToBackResultStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_rfcBAckToBackResultStatus.TextVisible = false;
			// 
			// m_gbFrameLoss
			// 
			this.m_gbFrameLoss.AvsRegistrationName = null;
			this.m_gbFrameLoss.ControlIDString = "FrameLossGroup";
			this.m_gbFrameLoss.Controls.Add(this.m_cbFrameLossUnit);
			this.m_gbFrameLoss.Controls.Add(this.a200CompUILabel3);
			this.m_gbFrameLoss.Controls.Add(this.m_displayedStep);
			this.m_gbFrameLoss.Controls.Add(this.m_lblStep);
			this.m_gbFrameLoss.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_gbFrameLoss.Location = new System.Drawing.Point(329, 121);
			this.m_gbFrameLoss.Name = "m_gbFrameLoss";
			this.m_gbFrameLoss.Size = new System.Drawing.Size(168, 80);
			this.m_gbFrameLoss.TabIndex = 316;
			this.m_gbFrameLoss.TabStop = false;
			this.m_gbFrameLoss.Text = "Frame Loss";
			// 
			// m_displayedStep
			// 
			this.m_displayedStep.AvsRegistrationName = null;
			this.m_displayedStep.ControlIDString = "DisplayedStep";
			this.m_displayedStep.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_displayedStep.DropDownHeight = 243;
			this.m_displayedStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_displayedStep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_displayedStep.FormattingEnabled = true;
			this.m_displayedStep.Label = this.m_lblStep;
			this.m_displayedStep.Location = new System.Drawing.Point(81, 48);
			this.m_displayedStep.Name = "m_displayedStep";
			this.m_displayedStep.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_displayedStep.Size = new System.Drawing.Size(82, 23);
			this.m_displayedStep.TabIndex = 202;
			this.m_displayedStep.SelectionChangeCommitted += new System.EventHandler(this.m_displayedStep_SelectionChangeCommitted);
			// 
			// m_lblStep
			// 
			this.m_lblStep.AutoSize = true;
			this.m_lblStep.AvsRegistrationName = null;
			this.m_lblStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblStep.ControlIDString = "StepLabel";
			this.m_lblStep.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblStep.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblStep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblStep.Location = new System.Drawing.Point(6, 51);
			this.m_lblStep.Name = "m_lblStep";
			this.m_lblStep.Size = new System.Drawing.Size(38, 16);
			this.m_lblStep.TabIndex = 201;
			this.m_lblStep.Text = "Step ";
			// 
			// m_gbThroughput
			// 
			this.m_gbThroughput.AvsRegistrationName = null;
			this.m_gbThroughput.ControlIDString = "Throughput";
			this.m_gbThroughput.Controls.Add(this.m_cbThroughputLayer);
			this.m_gbThroughput.Controls.Add(this.m_cbThroughputResultsIn);
			this.m_gbThroughput.Controls.Add(this.m_lblResultIn);
			this.m_gbThroughput.Controls.Add(this.m_lblLayer);
			this.m_gbThroughput.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_gbThroughput.Location = new System.Drawing.Point(329, 38);
			this.m_gbThroughput.Name = "m_gbThroughput";
			this.m_gbThroughput.Size = new System.Drawing.Size(168, 80);
			this.m_gbThroughput.TabIndex = 317;
			this.m_gbThroughput.TabStop = false;
			this.m_gbThroughput.Text = "Throughput";
			// 
			// m_cbBackToBackResultsIn
			// 
			this.m_cbBackToBackResultsIn.AvsRegistrationName = null;
			this.m_cbBackToBackResultsIn.ControlIDString = "BackToBackResultsIn";
			this.m_cbBackToBackResultsIn.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_cbBackToBackResultsIn.DropDownHeight = 243;
			this.m_cbBackToBackResultsIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbBackToBackResultsIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbBackToBackResultsIn.FormattingEnabled = true;
			this.m_cbBackToBackResultsIn.Label = this.a200CompUILabel2;
			this.m_cbBackToBackResultsIn.Location = new System.Drawing.Point(70, 21);
			this.m_cbBackToBackResultsIn.Name = "m_cbBackToBackResultsIn";
			this.m_cbBackToBackResultsIn.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbBackToBackResultsIn.Size = new System.Drawing.Size(83, 23);
			this.m_cbBackToBackResultsIn.TabIndex = 245;
			this.m_cbBackToBackResultsIn.SelectionChangeCommitted += new System.EventHandler(this.m_cbBackToBackResultsIn_SelectionChangeCommitted);
			// 
			// m_lblTxFrames
			// 
			this.m_lblTxFrames.AvsRegistrationName = null;
			this.m_lblTxFrames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblTxFrames.ControlIDString = "TxFrames";
			this.m_lblTxFrames.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblTxFrames.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblTxFrames.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblTxFrames.Location = new System.Drawing.Point(8, 24);
			this.m_lblTxFrames.Name = "m_lblTxFrames";
			this.m_lblTxFrames.Size = new System.Drawing.Size(75, 22);
			this.m_lblTxFrames.TabIndex = 276;
			this.m_lblTxFrames.Text = "TX Frames";
			// 
			// m_rfcBackToBackTestStatus
			// 
			this.m_rfcBackToBackTestStatus.AvsRegistrationName = null;
			this.m_rfcBackToBackTestStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_rfcBackToBackTestStatus.ControlIDString = "BackToBackTestStatus";
			this.m_rfcBackToBackTestStatus.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.m_rfcBackToBackTestStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_rfcBackToBackTestStatus.Label = this.m_lblBackToBackTest;
			this.m_rfcBackToBackTestStatus.Location = new System.Drawing.Point(973, 53);
			this.m_rfcBackToBackTestStatus.Name = "m_rfcBackToBackTestStatus";
			this.m_rfcBackToBackTestStatus.ReadOnly = true;
			this.m_rfcBackToBackTestStatus.Size = new System.Drawing.Size(110, 22);
			this.m_rfcBackToBackTestStatus.TabIndex = 309;
			this.m_rfcBackToBackTestStatus.TabStop = false;
			this.m_rfcBackToBackTestStatus.TextInputManager = null;
			// 
			// m_rfcFrameLossTestStatus
			// 
			this.m_rfcFrameLossTestStatus.AvsRegistrationName = null;
			this.m_rfcFrameLossTestStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_rfcFrameLossTestStatus.ControlIDString = "FrameLossTestStatus";
			this.m_rfcFrameLossTestStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_rfcFrameLossTestStatus.Label = this.m_lblFrameLossTest;
			this.m_rfcFrameLossTestStatus.Location = new System.Drawing.Point(973, 74);
			this.m_rfcFrameLossTestStatus.Name = "m_rfcFrameLossTestStatus";
			this.m_rfcFrameLossTestStatus.ReadOnly = true;
			this.m_rfcFrameLossTestStatus.Size = new System.Drawing.Size(110, 22);
			this.m_rfcFrameLossTestStatus.TabIndex = 310;
			this.m_rfcFrameLossTestStatus.TabStop = false;
			this.m_rfcFrameLossTestStatus.TextInputManager = null;
			// 
			// m_pnlTxRxFrames
			// 
			this.m_pnlTxRxFrames.Controls.Add(this.m_lblTxFrames);
			this.m_pnlTxRxFrames.Controls.Add(this.m_lblRxFrames);
			this.m_pnlTxRxFrames.Controls.Add(this.m_contAsymectricRxFrame);
			this.m_pnlTxRxFrames.Controls.Add(this.m_lblLocalToRemoteBar);
			this.m_pnlTxRxFrames.Controls.Add(this.m_contRxFrame);
			this.m_pnlTxRxFrames.Controls.Add(this.m_lblRemoteToLocalBar);
			this.m_pnlTxRxFrames.Controls.Add(this.m_contAsymectricTxFrame);
			this.m_pnlTxRxFrames.Controls.Add(this.m_contTxFrame);
			this.m_pnlTxRxFrames.Location = new System.Drawing.Point(0, 134);
			this.m_pnlTxRxFrames.Name = "m_pnlTxRxFrames";
			this.m_pnlTxRxFrames.Size = new System.Drawing.Size(318, 67);
			this.m_pnlTxRxFrames.TabIndex = 311;
			// 
			// m_lblLocalToRemoteBar
			// 
			this.m_lblLocalToRemoteBar.AvsRegistrationName = null;
			this.m_lblLocalToRemoteBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblLocalToRemoteBar.ControlIDString = "LocalToRemoteBar";
			this.m_lblLocalToRemoteBar.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblLocalToRemoteBar.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblLocalToRemoteBar.ForeColor = System.Drawing.Color.Black;
			this.m_lblLocalToRemoteBar.Location = new System.Drawing.Point(97, 2);
			this.m_lblLocalToRemoteBar.Name = "m_lblLocalToRemoteBar";
			this.m_lblLocalToRemoteBar.Size = new System.Drawing.Size(105, 22);
			this.m_lblLocalToRemoteBar.TabIndex = 281;
			this.m_lblLocalToRemoteBar.Text = "Local To Remote";
			this.m_lblLocalToRemoteBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_lblLocalToRemoteBar.Visible = false;
			// 
			// m_contRxFrame
			// 
			this.m_contRxFrame.AvsRegistrationName = null;
			this.m_contRxFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_contRxFrame.ControlIDString = "ContRxFrame";
			this.m_contRxFrame.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_contRxFrame.Label = this.m_lblRxFrames;
			this.m_contRxFrame.Location = new System.Drawing.Point(102, 45);
			this.m_contRxFrame.Name = "m_contRxFrame";
			this.m_contRxFrame.ReadOnly = true;
			this.m_contRxFrame.Size = new System.Drawing.Size(95, 22);
			this.m_contRxFrame.TabIndex = 279;
			this.m_contRxFrame.TabStop = false;
			this.m_contRxFrame.TextInputManager = null;
			// 
			// m_lblRemoteToLocalBar
			// 
			this.m_lblRemoteToLocalBar.AvsRegistrationName = null;
			this.m_lblRemoteToLocalBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblRemoteToLocalBar.ControlIDString = "RemoteToLocalBar";
			this.m_lblRemoteToLocalBar.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblRemoteToLocalBar.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblRemoteToLocalBar.ForeColor = System.Drawing.Color.Black;
			this.m_lblRemoteToLocalBar.Location = new System.Drawing.Point(208, 2);
			this.m_lblRemoteToLocalBar.Name = "m_lblRemoteToLocalBar";
			this.m_lblRemoteToLocalBar.Size = new System.Drawing.Size(110, 22);
			this.m_lblRemoteToLocalBar.TabIndex = 280;
			this.m_lblRemoteToLocalBar.Text = "Remote To Local";
			this.m_lblRemoteToLocalBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_lblRemoteToLocalBar.Visible = false;
			// 
			// m_contAsymectricTxFrame
			// 
			this.m_contAsymectricTxFrame.AvsRegistrationName = null;
			this.m_contAsymectricTxFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_contAsymectricTxFrame.ControlIDString = "AsymectricTxFrame";
			this.m_contAsymectricTxFrame.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_contAsymectricTxFrame.Label = this.m_lblTxFrames;
			this.m_contAsymectricTxFrame.Location = new System.Drawing.Point(217, 24);
			this.m_contAsymectricTxFrame.Name = "m_contAsymectricTxFrame";
			this.m_contAsymectricTxFrame.ReadOnly = true;
			this.m_contAsymectricTxFrame.Size = new System.Drawing.Size(95, 22);
			this.m_contAsymectricTxFrame.TabIndex = 282;
			this.m_contAsymectricTxFrame.TabStop = false;
			this.m_contAsymectricTxFrame.TextInputManager = null;
			this.m_contAsymectricTxFrame.Visible = false;
			// 
			// m_contTxFrame
			// 
			this.m_contTxFrame.AvsRegistrationName = null;
			this.m_contTxFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_contTxFrame.ControlIDString = "TxFrame";
			this.m_contTxFrame.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_contTxFrame.Label = this.m_lblTxFrames;
			this.m_contTxFrame.Location = new System.Drawing.Point(102, 24);
			this.m_contTxFrame.Name = "m_contTxFrame";
			this.m_contTxFrame.ReadOnly = true;
			this.m_contTxFrame.Size = new System.Drawing.Size(95, 22);
			this.m_contTxFrame.TabIndex = 278;
			this.m_contTxFrame.TabStop = false;
			this.m_contTxFrame.TextInputManager = null;
			// 
			// m_gbBacktoBack
			// 
			this.m_gbBacktoBack.AvsRegistrationName = null;
			this.m_gbBacktoBack.ControlIDString = "BacktoBackGroup";
			this.m_gbBacktoBack.Controls.Add(this.m_cbBackToBackLayer);
			this.m_gbBacktoBack.Controls.Add(this.m_cbBackToBackResultsIn);
			this.m_gbBacktoBack.Controls.Add(this.a200CompUILabel2);
			this.m_gbBacktoBack.Controls.Add(this.a200CompUILabel1);
			this.m_gbBacktoBack.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_gbBacktoBack.Location = new System.Drawing.Point(500, 38);
			this.m_gbBacktoBack.Name = "m_gbBacktoBack";
			this.m_gbBacktoBack.Size = new System.Drawing.Size(158, 80);
			this.m_gbBacktoBack.TabIndex = 314;
			this.m_gbBacktoBack.TabStop = false;
			this.m_gbBacktoBack.Text = "Back-to-Back";
			// 
			// m_pnlValidation
			// 
			this.m_pnlValidation.Controls.Add(this.m_lblTrialOrStep);
			this.m_pnlValidation.Controls.Add(this.m_txtTrialOrValOrStep);
			this.m_pnlValidation.Location = new System.Drawing.Point(0, 102);
			this.m_pnlValidation.Name = "m_pnlValidation";
			this.m_pnlValidation.Size = new System.Drawing.Size(219, 32);
			this.m_pnlValidation.TabIndex = 312;
			// 
			// m_lblTrialOrStep
			// 
			this.m_lblTrialOrStep.AutoSize = true;
			this.m_lblTrialOrStep.AvsRegistrationName = null;
			this.m_lblTrialOrStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblTrialOrStep.ControlIDString = "TrialOrStep";
			this.m_lblTrialOrStep.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblTrialOrStep.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblTrialOrStep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblTrialOrStep.Location = new System.Drawing.Point(8, 4);
			this.m_lblTrialOrStep.Name = "m_lblTrialOrStep";
			this.m_lblTrialOrStep.Size = new System.Drawing.Size(43, 16);
			this.m_lblTrialOrStep.TabIndex = 179;
			this.m_lblTrialOrStep.Text = "Val. #";
			// 
			// m_txtTrialOrValOrStep
			// 
			this.m_txtTrialOrValOrStep.AvsRegistrationName = null;
			this.m_txtTrialOrValOrStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtTrialOrValOrStep.ControlIDString = "TrialOrValOrStep";
			this.m_txtTrialOrValOrStep.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtTrialOrValOrStep.Enabled = false;
			this.m_txtTrialOrValOrStep.Label = this.m_lblTrialOrStep;
			this.m_txtTrialOrValOrStep.Location = new System.Drawing.Point(102, 1);
			this.m_txtTrialOrValOrStep.Name = "m_txtTrialOrValOrStep";
			this.m_txtTrialOrValOrStep.ReadOnly = true;
			this.m_txtTrialOrValOrStep.Size = new System.Drawing.Size(110, 22);
			this.m_txtTrialOrValOrStep.TabIndex = 180;
			this.m_txtTrialOrValOrStep.TextInputManager = null;
			// 
			// m_rfcLatencyTestStatus
			// 
			this.m_rfcLatencyTestStatus.AvsRegistrationName = null;
			this.m_rfcLatencyTestStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_rfcLatencyTestStatus.ControlIDString = "LatencyTestStatus";
			this.m_rfcLatencyTestStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_rfcLatencyTestStatus.Label = this.m_lblLatencyTest;
			this.m_rfcLatencyTestStatus.Location = new System.Drawing.Point(973, 95);
			this.m_rfcLatencyTestStatus.Name = "m_rfcLatencyTestStatus";
			this.m_rfcLatencyTestStatus.ReadOnly = true;
			this.m_rfcLatencyTestStatus.Size = new System.Drawing.Size(110, 22);
			this.m_rfcLatencyTestStatus.TabIndex = 308;
			this.m_rfcLatencyTestStatus.TabStop = false;
			this.m_rfcLatencyTestStatus.TextInputManager = null;
			// 
			// m_rfcThroughPutTestStatus
			// 
			this.m_rfcThroughPutTestStatus.AvsRegistrationName = null;
			this.m_rfcThroughPutTestStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_rfcThroughPutTestStatus.ControlIDString = "ThroughPutTestStatus";
			this.m_rfcThroughPutTestStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_rfcThroughPutTestStatus.Label = this.m_lblThroughputTest;
			this.m_rfcThroughPutTestStatus.Location = new System.Drawing.Point(973, 32);
			this.m_rfcThroughPutTestStatus.Name = "m_rfcThroughPutTestStatus";
			this.m_rfcThroughPutTestStatus.ReadOnly = true;
			this.m_rfcThroughPutTestStatus.Size = new System.Drawing.Size(110, 22);
			this.m_rfcThroughPutTestStatus.TabIndex = 307;
			this.m_rfcThroughPutTestStatus.TabStop = false;
			this.m_rfcThroughPutTestStatus.TextInputManager = null;
			// 
			// m_rfcThroughputResultStatus
			// 
			this.m_rfcThroughputResultStatus.AvsRegistrationName = null;
			this.m_rfcThroughputResultStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_rfcThroughputResultStatus.ControlIDString = "ThroughputResultStatus";
			this.m_rfcThroughputResultStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_rfcThroughputResultStatus.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_rfcThroughputResultStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_rfcThroughputResultStatus.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_rfcThroughputResultStatus.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
			this.m_rfcThroughputResultStatus.ImageVisible = true;
			this.m_rfcThroughputResultStatus.Location = new System.Drawing.Point(1089, 32);
			this.m_rfcThroughputResultStatus.Name = "m_rfcThroughputResultStatus";
			this.m_rfcThroughputResultStatus.Result = false;
			this.m_rfcThroughputResultStatus.ResultFailText = "";
			this.m_rfcThroughputResultStatus.ResultNoneText = "";
			this.m_rfcThroughputResultStatus.ResultPassText = "";
			this.m_rfcThroughputResultStatus.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
			this.m_rfcThroughputResultStatus.Size = new System.Drawing.Size(23, 21);
			this.m_rfcThroughputResultStatus.TabIndex = 303;
			this.m_rfcThroughputResultStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_rfcThroughputResultStatus.TextVisible = false;
			// 
			// m_lblStartLabel
			// 
			this.m_lblStartLabel.AutoSize = true;
			this.m_lblStartLabel.AvsRegistrationName = null;
			this.m_lblStartLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblStartLabel.ControlIDString = "StartLabel";
			this.m_lblStartLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblStartLabel.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblStartLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblStartLabel.Location = new System.Drawing.Point(473, 11);
			this.m_lblStartLabel.Name = "m_lblStartLabel";
			this.m_lblStartLabel.Size = new System.Drawing.Size(69, 16);
			this.m_lblStartLabel.TabIndex = 299;
			this.m_lblStartLabel.Text = "Start Time";
			// 
			// m_startTime
			// 
			this.m_startTime.AvsRegistrationName = null;
			this.m_startTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_startTime.ControlIDString = "StartTime";
			this.m_startTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_startTime.Enabled = false;
			this.m_startTime.Label = null;
			this.m_startTime.Location = new System.Drawing.Point(548, 8);
			this.m_startTime.Name = "m_startTime";
			this.m_startTime.ReadOnly = true;
			this.m_startTime.Size = new System.Drawing.Size(110, 22);
			this.m_startTime.TabIndex = 300;
			this.m_startTime.TextInputManager = null;
			// 
			// m_lblDTSRemote
			// 
			this.m_lblDTSRemote.AvsRegistrationName = null;
			this.m_lblDTSRemote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblDTSRemote.ControlIDString = "DTSRemote";
			this.m_lblDTSRemote.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblDTSRemote.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.m_lblDTSRemote.ForeColor = System.Drawing.Color.Black;
			this.m_lblDTSRemote.Location = new System.Drawing.Point(937, 366);
			this.m_lblDTSRemote.Name = "m_lblDTSRemote";
			this.m_lblDTSRemote.Size = new System.Drawing.Size(557, 45);
			this.m_lblDTSRemote.TabIndex = 323;
			this.m_lblDTSRemote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_LockImage
			// 
			this.m_LockImage.AvsRegistrationName = null;
			this.m_LockImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_LockImage.ControlIDString = "LockImage";
			this.m_LockImage.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_LockImage.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_LockImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_LockImage.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.RfcSummaryDtsLock256x256;
			this.m_LockImage.Location = new System.Drawing.Point(896, 106);
			this.m_LockImage.Name = "m_LockImage";
			this.m_LockImage.Size = new System.Drawing.Size(658, 280);
			this.m_LockImage.TabIndex = 325;
			// 
			// rfc2544ResultControl
			// 
			this.rfc2544ResultControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.rfc2544ResultControl.DisableProcessDialogKey = false;
			this.rfc2544ResultControl.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
			this.rfc2544ResultControl.Location = new System.Drawing.Point(8, 206);
			this.rfc2544ResultControl.Name = "rfc2544ResultControl";
			this.rfc2544ResultControl.Size = new System.Drawing.Size(658, 200);
			this.rfc2544ResultControl.SupportDownKeyNavigation = true;
			this.rfc2544ResultControl.SupportLeftKeyNavigation = true;
			this.rfc2544ResultControl.SupportRightKeyNavigation = true;
			this.rfc2544ResultControl.SupportUpKeyNavigation = true;
			this.rfc2544ResultControl.TabIndex = 324;
			// 
			// Rfc2544ResultsSubtestPage
			// 
			this.Controls.Add(this.m_LockImage);
			this.Controls.Add(this.m_lblDTSRemote);
			this.Controls.Add(this.rfc2544ResultControl);
			this.Controls.Add(this.m_txtLatencyDuration);
			this.Controls.Add(this.m_txtFrameLossDuration);
			this.Controls.Add(this.m_txtBackToBackDuration);
			this.Controls.Add(this.m_txtThroughputDuration);
			this.Controls.Add(this.m_gbLatecny);
			this.Controls.Add(this.m_rfcLatencyResultStatus);
			this.Controls.Add(this.m_rfcFrameLossResultStatus);
			this.Controls.Add(this.m_rfcBAckToBackResultStatus);
			this.Controls.Add(this.m_gbFrameLoss);
			this.Controls.Add(this.m_gbThroughput);
			this.Controls.Add(this.m_rfcBackToBackTestStatus);
			this.Controls.Add(this.m_rfcFrameLossTestStatus);
			this.Controls.Add(this.m_pnlTxRxFrames);
			this.Controls.Add(this.m_gbBacktoBack);
			this.Controls.Add(this.m_pnlValidation);
			this.Controls.Add(this.m_rfcLatencyTestStatus);
			this.Controls.Add(this.m_rfcThroughPutTestStatus);
			this.Controls.Add(this.m_lblThroughputTest);
			this.Controls.Add(this.m_rfcThroughputResultStatus);
			this.Controls.Add(this.m_lblLatencyTest);
			this.Controls.Add(this.m_lblStartLabel);
			this.Controls.Add(this.m_startTime);
			this.Controls.Add(this.m_lblBackToBackTest);
			this.Controls.Add(this.m_lblFrameLossTest);
			this.Name = "Rfc2544ResultsSubtestPage";
			this.Size = new System.Drawing.Size(668, 433);
			this.Text = "Rfc2544ResultsSubtestPage";
			this.m_gbLatecny.ResumeLayout(false);
			this.m_gbLatecny.PerformLayout();
			this.m_gbFrameLoss.ResumeLayout(false);
			this.m_gbFrameLoss.PerformLayout();
			this.m_gbThroughput.ResumeLayout(false);
			this.m_gbThroughput.PerformLayout();
			this.m_pnlTxRxFrames.ResumeLayout(false);
			this.m_gbBacktoBack.ResumeLayout(false);
			this.m_gbBacktoBack.PerformLayout();
			this.m_pnlValidation.ResumeLayout(false);
			this.m_pnlValidation.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_contAsymectricRxFrame;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRxFrames;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbLatencyResultsIn;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel a200CompUILabel5;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbThroughputLayer;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblLayer;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtLatencyDuration;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblLatencyTest;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtFrameLossDuration;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameLossTest;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbBackToBackLayer;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel a200CompUILabel1;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel a200CompUILabel2;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbLatencyMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtBackToBackDuration;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblBackToBackTest;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtThroughputDuration;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblThroughputTest;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbThroughputResultsIn;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblResultIn;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbLatecny;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_rfcLatencyResultStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel a200CompUILabel3;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_rfcFrameLossResultStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbFrameLossUnit;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_rfcBAckToBackResultStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbFrameLoss;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_displayedStep;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblStep;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbThroughput;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbBackToBackResultsIn;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTxFrames;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_rfcBackToBackTestStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_rfcFrameLossTestStatus;
		private System.Windows.Forms.Panel m_pnlTxRxFrames;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblLocalToRemoteBar;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_contRxFrame;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRemoteToLocalBar;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_contAsymectricTxFrame;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_contTxFrame;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbBacktoBack;
		private System.Windows.Forms.Panel m_pnlValidation;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTrialOrStep;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtTrialOrValOrStep;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_rfcLatencyTestStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_rfcThroughPutTestStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_rfcThroughputResultStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblStartLabel;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_startTime;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDTSRemote;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_LockImage;
		private Rfc2544ResultControl rfc2544ResultControl;
	}
}
