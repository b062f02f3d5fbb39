namespace Ralsanex.Protocol.A300.Ethernet.Features.ThroughMode
{
	partial class ThroughModeResultFlowControl
	{
		#region 컴포넌트 디자이너에서 생성한 코드

		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		/// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			if (disposing && (m_macPort1PageModel != null)) {
				m_macPort1PageModel.Release();
				m_macPort2PageModel.Release();
				m_macPort1PageModel = null;
			}

			base.Dispose(disposing);
		}
		
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblTimeP1ToP2 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_lblTotalRxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_lblAbortFrames = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_lblPauseFramesRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_labelP1ToP2RxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtP1ToP2MaximumPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblMaximumPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtP1ToP2TotalPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblTotalPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtP1ToP2AbortFramesRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_txtP1ToP2PauseFramesRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_txtP1ToP2TotalRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_gbPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_lblTimeP2ToP1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtP2ToP1MaximumPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_txtP2ToP1TotalPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_gbPauseCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_labelP2ToP1RxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtP2ToP1AbortFramesRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_txtP2ToP1PauseFramesRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_txtP2ToP1TotalRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_gbPauseTime.SuspendLayout();
			this.m_gbPauseCount.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lblTimeP1ToP2
			// 
			this.m_lblTimeP1ToP2.AvsRegistrationName = null;
			this.m_lblTimeP1ToP2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
			this.m_lblTimeP1ToP2.ControlIDString = "TimeP1ToP2";
			this.m_lblTimeP1ToP2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblTimeP1ToP2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblTimeP1ToP2.ForeColor = System.Drawing.Color.White;
			this.m_lblTimeP1ToP2.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P1_P2_White;
			this.m_lblTimeP1ToP2.Location = new System.Drawing.Point(157, 46);
			this.m_lblTimeP1ToP2.Name = "m_lblTimeP1ToP2";
			this.m_lblTimeP1ToP2.Size = new System.Drawing.Size(165, 22);
			this.m_lblTimeP1ToP2.TabIndex = 59;
			this.m_lblTimeP1ToP2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblTotalRxCount
			// 
			this.m_lblTotalRxCount.AvsRegistrationName = null;
			this.m_lblTotalRxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_lblTotalRxCount.ControlIDString = "TotalRxCount";
			this.m_lblTotalRxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblTotalRxCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblTotalRxCount.ForeColor = System.Drawing.Color.Black;
			this.m_lblTotalRxCount.Location = new System.Drawing.Point(8, 85);
			this.m_lblTotalRxCount.Name = "m_lblTotalRxCount";
			this.m_lblTotalRxCount.Size = new System.Drawing.Size(148, 22);
			this.m_lblTotalRxCount.TabIndex = 58;
			this.m_lblTotalRxCount.Text = "Total";
			// 
			// m_lblAbortFrames
			// 
			this.m_lblAbortFrames.AvsRegistrationName = null;
			this.m_lblAbortFrames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblAbortFrames.ControlIDString = "AbortFrames";
			this.m_lblAbortFrames.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblAbortFrames.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblAbortFrames.ForeColor = System.Drawing.Color.Black;
			this.m_lblAbortFrames.Location = new System.Drawing.Point(8, 62);
			this.m_lblAbortFrames.Name = "m_lblAbortFrames";
			this.m_lblAbortFrames.Size = new System.Drawing.Size(148, 22);
			this.m_lblAbortFrames.TabIndex = 57;
			this.m_lblAbortFrames.Text = "Abort Frames";
			// 
			// m_lblPauseFramesRXCount
			// 
			this.m_lblPauseFramesRXCount.AvsRegistrationName = null;
			this.m_lblPauseFramesRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_lblPauseFramesRXCount.ControlIDString = "PauseFrames";
			this.m_lblPauseFramesRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblPauseFramesRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblPauseFramesRXCount.ForeColor = System.Drawing.Color.Black;
			this.m_lblPauseFramesRXCount.Location = new System.Drawing.Point(8, 39);
			this.m_lblPauseFramesRXCount.Name = "m_lblPauseFramesRXCount";
			this.m_lblPauseFramesRXCount.Size = new System.Drawing.Size(148, 22);
			this.m_lblPauseFramesRXCount.TabIndex = 55;
			this.m_lblPauseFramesRXCount.Text = "Pause Frames";
			// 
			// m_labelP1ToP2RxCount
			// 
			this.m_labelP1ToP2RxCount.AvsRegistrationName = null;
			this.m_labelP1ToP2RxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
			this.m_labelP1ToP2RxCount.ControlIDString = "P1ToP2RxCount";
			this.m_labelP1ToP2RxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_labelP1ToP2RxCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_labelP1ToP2RxCount.ForeColor = System.Drawing.Color.White;
			this.m_labelP1ToP2RxCount.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P1_P2_White;
			this.m_labelP1ToP2RxCount.Location = new System.Drawing.Point(157, 16);
			this.m_labelP1ToP2RxCount.Name = "m_labelP1ToP2RxCount";
			this.m_labelP1ToP2RxCount.Size = new System.Drawing.Size(165, 22);
			this.m_labelP1ToP2RxCount.TabIndex = 0;
			this.m_labelP1ToP2RxCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_txtP1ToP2MaximumPauseTime
			// 
			this.m_txtP1ToP2MaximumPauseTime.AvsRegistrationName = null;
			this.m_txtP1ToP2MaximumPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_txtP1ToP2MaximumPauseTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP1ToP2MaximumPauseTime.ControlIDString = "P1ToP2MaximumPauseTime";
			this.m_txtP1ToP2MaximumPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP1ToP2MaximumPauseTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_txtP1ToP2MaximumPauseTime.Label = this.m_lblMaximumPauseTime;
			this.m_txtP1ToP2MaximumPauseTime.Location = new System.Drawing.Point(157, 69);
			this.m_txtP1ToP2MaximumPauseTime.Multiline = true;
			this.m_txtP1ToP2MaximumPauseTime.Name = "m_txtP1ToP2MaximumPauseTime";
			this.m_txtP1ToP2MaximumPauseTime.ReadOnly = true;
			this.m_txtP1ToP2MaximumPauseTime.Size = new System.Drawing.Size(165, 22);
			this.m_txtP1ToP2MaximumPauseTime.TabIndex = 16;
			this.m_txtP1ToP2MaximumPauseTime.TabStop = false;
			this.m_txtP1ToP2MaximumPauseTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP1ToP2MaximumPauseTime.TextInputManager = null;
			// 
			// m_lblMaximumPauseTime
			// 
			this.m_lblMaximumPauseTime.AvsRegistrationName = null;
			this.m_lblMaximumPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_lblMaximumPauseTime.ControlIDString = "MaximumPauseTime";
			this.m_lblMaximumPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblMaximumPauseTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblMaximumPauseTime.ForeColor = System.Drawing.Color.Black;
			this.m_lblMaximumPauseTime.Location = new System.Drawing.Point(8, 69);
			this.m_lblMaximumPauseTime.Name = "m_lblMaximumPauseTime";
			this.m_lblMaximumPauseTime.Size = new System.Drawing.Size(148, 22);
			this.m_lblMaximumPauseTime.TabIndex = 54;
			this.m_lblMaximumPauseTime.Text = "Maximum";
			// 
			// m_txtP1ToP2TotalPauseTime
			// 
			this.m_txtP1ToP2TotalPauseTime.AvsRegistrationName = null;
			this.m_txtP1ToP2TotalPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtP1ToP2TotalPauseTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP1ToP2TotalPauseTime.ControlIDString = "P1ToP2TotalPauseTime";
			this.m_txtP1ToP2TotalPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP1ToP2TotalPauseTime.ForeColor = System.Drawing.Color.Black;
			this.m_txtP1ToP2TotalPauseTime.Label = this.m_lblTotalPauseTime;
			this.m_txtP1ToP2TotalPauseTime.Location = new System.Drawing.Point(157, 92);
			this.m_txtP1ToP2TotalPauseTime.Multiline = true;
			this.m_txtP1ToP2TotalPauseTime.Name = "m_txtP1ToP2TotalPauseTime";
			this.m_txtP1ToP2TotalPauseTime.ReadOnly = true;
			this.m_txtP1ToP2TotalPauseTime.Size = new System.Drawing.Size(165, 22);
			this.m_txtP1ToP2TotalPauseTime.TabIndex = 19;
			this.m_txtP1ToP2TotalPauseTime.TabStop = false;
			this.m_txtP1ToP2TotalPauseTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP1ToP2TotalPauseTime.TextInputManager = null;
			// 
			// m_lblTotalPauseTime
			// 
			this.m_lblTotalPauseTime.AvsRegistrationName = null;
			this.m_lblTotalPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblTotalPauseTime.ControlIDString = "TotalPauseTime";
			this.m_lblTotalPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblTotalPauseTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblTotalPauseTime.ForeColor = System.Drawing.Color.Black;
			this.m_lblTotalPauseTime.Location = new System.Drawing.Point(8, 92);
			this.m_lblTotalPauseTime.Name = "m_lblTotalPauseTime";
			this.m_lblTotalPauseTime.Size = new System.Drawing.Size(148, 21);
			this.m_lblTotalPauseTime.TabIndex = 52;
			this.m_lblTotalPauseTime.Text = "Total";
			// 
			// m_txtP1ToP2AbortFramesRXCount
			// 
			this.m_txtP1ToP2AbortFramesRXCount.AvsRegistrationName = null;
			this.m_txtP1ToP2AbortFramesRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtP1ToP2AbortFramesRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP1ToP2AbortFramesRXCount.ControlIDString = "P1ToP2AbortFramesRXCount";
			this.m_txtP1ToP2AbortFramesRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP1ToP2AbortFramesRXCount.ForeColor = System.Drawing.Color.Black;
			this.m_txtP1ToP2AbortFramesRXCount.Label = this.m_lblAbortFrames;
			this.m_txtP1ToP2AbortFramesRXCount.Location = new System.Drawing.Point(157, 62);
			this.m_txtP1ToP2AbortFramesRXCount.Multiline = true;
			this.m_txtP1ToP2AbortFramesRXCount.Name = "m_txtP1ToP2AbortFramesRXCount";
			this.m_txtP1ToP2AbortFramesRXCount.ReadOnly = true;
			this.m_txtP1ToP2AbortFramesRXCount.Size = new System.Drawing.Size(165, 22);
			this.m_txtP1ToP2AbortFramesRXCount.TabIndex = 44;
			this.m_txtP1ToP2AbortFramesRXCount.TabStop = false;
			this.m_txtP1ToP2AbortFramesRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP1ToP2AbortFramesRXCount.TextInputManager = null;
			// 
			// m_txtP1ToP2PauseFramesRXCount
			// 
			this.m_txtP1ToP2PauseFramesRXCount.AvsRegistrationName = null;
			this.m_txtP1ToP2PauseFramesRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_txtP1ToP2PauseFramesRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP1ToP2PauseFramesRXCount.ControlIDString = "P1ToP2PauseFramesRXCount";
			this.m_txtP1ToP2PauseFramesRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP1ToP2PauseFramesRXCount.Label = this.m_lblPauseFramesRXCount;
			this.m_txtP1ToP2PauseFramesRXCount.Location = new System.Drawing.Point(157, 39);
			this.m_txtP1ToP2PauseFramesRXCount.Multiline = true;
			this.m_txtP1ToP2PauseFramesRXCount.Name = "m_txtP1ToP2PauseFramesRXCount";
			this.m_txtP1ToP2PauseFramesRXCount.ReadOnly = true;
			this.m_txtP1ToP2PauseFramesRXCount.Size = new System.Drawing.Size(165, 22);
			this.m_txtP1ToP2PauseFramesRXCount.TabIndex = 45;
			this.m_txtP1ToP2PauseFramesRXCount.TabStop = false;
			this.m_txtP1ToP2PauseFramesRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP1ToP2PauseFramesRXCount.TextInputManager = null;
			// 
			// m_txtP1ToP2TotalRXCount
			// 
			this.m_txtP1ToP2TotalRXCount.AvsRegistrationName = null;
			this.m_txtP1ToP2TotalRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_txtP1ToP2TotalRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP1ToP2TotalRXCount.ControlIDString = "P1ToP2TotalRXCount";
			this.m_txtP1ToP2TotalRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP1ToP2TotalRXCount.Label = this.m_lblTotalRxCount;
			this.m_txtP1ToP2TotalRXCount.Location = new System.Drawing.Point(157, 85);
			this.m_txtP1ToP2TotalRXCount.Multiline = true;
			this.m_txtP1ToP2TotalRXCount.Name = "m_txtP1ToP2TotalRXCount";
			this.m_txtP1ToP2TotalRXCount.ReadOnly = true;
			this.m_txtP1ToP2TotalRXCount.Size = new System.Drawing.Size(165, 22);
			this.m_txtP1ToP2TotalRXCount.TabIndex = 48;
			this.m_txtP1ToP2TotalRXCount.TabStop = false;
			this.m_txtP1ToP2TotalRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP1ToP2TotalRXCount.TextInputManager = null;
			// 
			// m_lblUnit
			// 
			this.m_lblUnit.AvsRegistrationName = null;
			this.m_lblUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblUnit.ControlIDString = "Unit";
			this.m_lblUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblUnit.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblUnit.Location = new System.Drawing.Point(327, 19);
			this.m_lblUnit.Name = "m_lblUnit";
			this.m_lblUnit.Size = new System.Drawing.Size(55, 21);
			this.m_lblUnit.TabIndex = 53;
			this.m_lblUnit.Text = "Unit";
			// 
			// m_cbUnit
			// 
			this.m_cbUnit.AvsRegistrationName = null;
			this.m_cbUnit.BackColor = System.Drawing.Color.White;
			this.m_cbUnit.ControlIDString = "UnitGroup";
			this.m_cbUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbUnit.Label = this.m_lblUnit;
			this.m_cbUnit.Location = new System.Drawing.Point(386, 16);
			this.m_cbUnit.Name = "m_cbUnit";
			this.m_cbUnit.Size = new System.Drawing.Size(101, 23);
			this.m_cbUnit.TabIndex = 56;
			this.m_cbUnit.SelectionChangeCommitted += new System.EventHandler(this.m_cbUnit_SelectionChangeCommitted);
			// 
			// m_gbPauseTime
			// 
			this.m_gbPauseTime.AvsRegistrationName = null;
			this.m_gbPauseTime.ControlIDString = "PauseTime";
			this.m_gbPauseTime.Controls.Add(this.m_lblTimeP2ToP1);
			this.m_gbPauseTime.Controls.Add(this.m_txtP2ToP1MaximumPauseTime);
			this.m_gbPauseTime.Controls.Add(this.m_txtP2ToP1TotalPauseTime);
			this.m_gbPauseTime.Controls.Add(this.m_lblTimeP1ToP2);
			this.m_gbPauseTime.Controls.Add(this.m_txtP1ToP2MaximumPauseTime);
			this.m_gbPauseTime.Controls.Add(this.m_txtP1ToP2TotalPauseTime);
			this.m_gbPauseTime.Controls.Add(this.m_lblUnit);
			this.m_gbPauseTime.Controls.Add(this.m_lblMaximumPauseTime);
			this.m_gbPauseTime.Controls.Add(this.m_lblTotalPauseTime);
			this.m_gbPauseTime.Controls.Add(this.m_cbUnit);
			this.m_gbPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_gbPauseTime.Location = new System.Drawing.Point(5, 5);
			this.m_gbPauseTime.Name = "m_gbPauseTime";
			this.m_gbPauseTime.Size = new System.Drawing.Size(496, 126);
			this.m_gbPauseTime.TabIndex = 61;
			this.m_gbPauseTime.TabStop = false;
			this.m_gbPauseTime.Text = "Pause Time";
			// 
			// m_lblTimeP2ToP1
			// 
			this.m_lblTimeP2ToP1.AvsRegistrationName = null;
			this.m_lblTimeP2ToP1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
			this.m_lblTimeP2ToP1.ControlIDString = "TxCount";
			this.m_lblTimeP2ToP1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblTimeP2ToP1.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblTimeP2ToP1.ForeColor = System.Drawing.Color.White;
			this.m_lblTimeP2ToP1.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P2_P1_White;
			this.m_lblTimeP2ToP1.Location = new System.Drawing.Point(323, 46);
			this.m_lblTimeP2ToP1.Name = "m_lblTimeP2ToP1";
			this.m_lblTimeP2ToP1.Size = new System.Drawing.Size(165, 22);
			this.m_lblTimeP2ToP1.TabIndex = 62;
			this.m_lblTimeP2ToP1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_txtP2ToP1MaximumPauseTime
			// 
			this.m_txtP2ToP1MaximumPauseTime.AvsRegistrationName = null;
			this.m_txtP2ToP1MaximumPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_txtP2ToP1MaximumPauseTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP2ToP1MaximumPauseTime.ControlIDString = "P2ToP1MaximumPauseTime";
			this.m_txtP2ToP1MaximumPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP2ToP1MaximumPauseTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_txtP2ToP1MaximumPauseTime.Label = this.m_lblMaximumPauseTime;
			this.m_txtP2ToP1MaximumPauseTime.Location = new System.Drawing.Point(323, 69);
			this.m_txtP2ToP1MaximumPauseTime.Multiline = true;
			this.m_txtP2ToP1MaximumPauseTime.Name = "m_txtP2ToP1MaximumPauseTime";
			this.m_txtP2ToP1MaximumPauseTime.ReadOnly = true;
			this.m_txtP2ToP1MaximumPauseTime.Size = new System.Drawing.Size(165, 22);
			this.m_txtP2ToP1MaximumPauseTime.TabIndex = 60;
			this.m_txtP2ToP1MaximumPauseTime.TabStop = false;
			this.m_txtP2ToP1MaximumPauseTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP2ToP1MaximumPauseTime.TextInputManager = null;
			// 
			// m_txtP2ToP1TotalPauseTime
			// 
			this.m_txtP2ToP1TotalPauseTime.AvsRegistrationName = null;
			this.m_txtP2ToP1TotalPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtP2ToP1TotalPauseTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP2ToP1TotalPauseTime.ControlIDString = "P2ToP1TotalPauseTime";
			this.m_txtP2ToP1TotalPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP2ToP1TotalPauseTime.ForeColor = System.Drawing.Color.Black;
			this.m_txtP2ToP1TotalPauseTime.Label = this.m_lblTotalPauseTime;
			this.m_txtP2ToP1TotalPauseTime.Location = new System.Drawing.Point(323, 92);
			this.m_txtP2ToP1TotalPauseTime.Multiline = true;
			this.m_txtP2ToP1TotalPauseTime.Name = "m_txtP2ToP1TotalPauseTime";
			this.m_txtP2ToP1TotalPauseTime.ReadOnly = true;
			this.m_txtP2ToP1TotalPauseTime.Size = new System.Drawing.Size(165, 22);
			this.m_txtP2ToP1TotalPauseTime.TabIndex = 61;
			this.m_txtP2ToP1TotalPauseTime.TabStop = false;
			this.m_txtP2ToP1TotalPauseTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP2ToP1TotalPauseTime.TextInputManager = null;
			// 
			// m_gbPauseCount
			// 
			this.m_gbPauseCount.AvsRegistrationName = null;
			this.m_gbPauseCount.ControlIDString = "PauseCount";
			this.m_gbPauseCount.Controls.Add(this.m_labelP2ToP1RxCount);
			this.m_gbPauseCount.Controls.Add(this.m_txtP2ToP1AbortFramesRXCount);
			this.m_gbPauseCount.Controls.Add(this.m_txtP2ToP1PauseFramesRXCount);
			this.m_gbPauseCount.Controls.Add(this.m_txtP2ToP1TotalRXCount);
			this.m_gbPauseCount.Controls.Add(this.m_lblTotalRxCount);
			this.m_gbPauseCount.Controls.Add(this.m_lblAbortFrames);
			this.m_gbPauseCount.Controls.Add(this.m_lblPauseFramesRXCount);
			this.m_gbPauseCount.Controls.Add(this.m_labelP1ToP2RxCount);
			this.m_gbPauseCount.Controls.Add(this.m_txtP1ToP2AbortFramesRXCount);
			this.m_gbPauseCount.Controls.Add(this.m_txtP1ToP2PauseFramesRXCount);
			this.m_gbPauseCount.Controls.Add(this.m_txtP1ToP2TotalRXCount);
			this.m_gbPauseCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_gbPauseCount.Location = new System.Drawing.Point(5, 136);
			this.m_gbPauseCount.Name = "m_gbPauseCount";
			this.m_gbPauseCount.Size = new System.Drawing.Size(496, 116);
			this.m_gbPauseCount.TabIndex = 62;
			this.m_gbPauseCount.TabStop = false;
			this.m_gbPauseCount.Text = "Frame Count";
			// 
			// m_labelP2ToP1RxCount
			// 
			this.m_labelP2ToP1RxCount.AvsRegistrationName = null;
			this.m_labelP2ToP1RxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
			this.m_labelP2ToP1RxCount.ControlIDString = "P2ToP1RxCount";
			this.m_labelP2ToP1RxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_labelP2ToP1RxCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_labelP2ToP1RxCount.ForeColor = System.Drawing.Color.White;
			this.m_labelP2ToP1RxCount.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P2_P1_White;
			this.m_labelP2ToP1RxCount.Location = new System.Drawing.Point(323, 16);
			this.m_labelP2ToP1RxCount.Name = "m_labelP2ToP1RxCount";
			this.m_labelP2ToP1RxCount.Size = new System.Drawing.Size(165, 22);
			this.m_labelP2ToP1RxCount.TabIndex = 59;
			this.m_labelP2ToP1RxCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_txtP2ToP1AbortFramesRXCount
			// 
			this.m_txtP2ToP1AbortFramesRXCount.AcceptsReturn = true;
			this.m_txtP2ToP1AbortFramesRXCount.AvsRegistrationName = null;
			this.m_txtP2ToP1AbortFramesRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtP2ToP1AbortFramesRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP2ToP1AbortFramesRXCount.ControlIDString = "P2ToP1AbortFramesRXCount";
			this.m_txtP2ToP1AbortFramesRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP2ToP1AbortFramesRXCount.ForeColor = System.Drawing.Color.Black;
			this.m_txtP2ToP1AbortFramesRXCount.Label = this.m_lblAbortFrames;
			this.m_txtP2ToP1AbortFramesRXCount.Location = new System.Drawing.Point(323, 62);
			this.m_txtP2ToP1AbortFramesRXCount.Multiline = true;
			this.m_txtP2ToP1AbortFramesRXCount.Name = "m_txtP2ToP1AbortFramesRXCount";
			this.m_txtP2ToP1AbortFramesRXCount.ReadOnly = true;
			this.m_txtP2ToP1AbortFramesRXCount.Size = new System.Drawing.Size(165, 22);
			this.m_txtP2ToP1AbortFramesRXCount.TabIndex = 60;
			this.m_txtP2ToP1AbortFramesRXCount.TabStop = false;
			this.m_txtP2ToP1AbortFramesRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP2ToP1AbortFramesRXCount.TextInputManager = null;
			// 
			// m_txtP2ToP1PauseFramesRXCount
			// 
			this.m_txtP2ToP1PauseFramesRXCount.AvsRegistrationName = null;
			this.m_txtP2ToP1PauseFramesRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_txtP2ToP1PauseFramesRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP2ToP1PauseFramesRXCount.ControlIDString = "P2ToP1PauseFramesRXCount";
			this.m_txtP2ToP1PauseFramesRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP2ToP1PauseFramesRXCount.Label = this.m_lblPauseFramesRXCount;
			this.m_txtP2ToP1PauseFramesRXCount.Location = new System.Drawing.Point(323, 39);
			this.m_txtP2ToP1PauseFramesRXCount.Multiline = true;
			this.m_txtP2ToP1PauseFramesRXCount.Name = "m_txtP2ToP1PauseFramesRXCount";
			this.m_txtP2ToP1PauseFramesRXCount.ReadOnly = true;
			this.m_txtP2ToP1PauseFramesRXCount.Size = new System.Drawing.Size(165, 22);
			this.m_txtP2ToP1PauseFramesRXCount.TabIndex = 61;
			this.m_txtP2ToP1PauseFramesRXCount.TabStop = false;
			this.m_txtP2ToP1PauseFramesRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP2ToP1PauseFramesRXCount.TextInputManager = null;
			// 
			// m_txtP2ToP1TotalRXCount
			// 
			this.m_txtP2ToP1TotalRXCount.AvsRegistrationName = null;
			this.m_txtP2ToP1TotalRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_txtP2ToP1TotalRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtP2ToP1TotalRXCount.ControlIDString = "P2ToP1TotalRXCount";
			this.m_txtP2ToP1TotalRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtP2ToP1TotalRXCount.Label = this.m_lblTotalRxCount;
			this.m_txtP2ToP1TotalRXCount.Location = new System.Drawing.Point(323, 85);
			this.m_txtP2ToP1TotalRXCount.Multiline = true;
			this.m_txtP2ToP1TotalRXCount.Name = "m_txtP2ToP1TotalRXCount";
			this.m_txtP2ToP1TotalRXCount.ReadOnly = true;
			this.m_txtP2ToP1TotalRXCount.Size = new System.Drawing.Size(165, 22);
			this.m_txtP2ToP1TotalRXCount.TabIndex = 62;
			this.m_txtP2ToP1TotalRXCount.TabStop = false;
			this.m_txtP2ToP1TotalRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_txtP2ToP1TotalRXCount.TextInputManager = null;
			// 
			// ThroughModeResultFlowControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_gbPauseCount);
			this.Controls.Add(this.m_gbPauseTime);
			this.Name = "ThroughModeResultFlowControl";
			this.Size = new System.Drawing.Size(660, 360);
			this.m_gbPauseTime.ResumeLayout(false);
			this.m_gbPauseCount.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_labelP1ToP2RxCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2MaximumPauseTime;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2TotalPauseTime;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2PauseFramesRXCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2TotalRXCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP1ToP2AbortFramesRXCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMaximumPauseTime;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblUnit;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTotalPauseTime;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblPauseFramesRXCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbUnit;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblAbortFrames;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTotalRxCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTimeP1ToP2;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbPauseTime;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbPauseCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTimeP2ToP1;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1MaximumPauseTime;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1TotalPauseTime;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_labelP2ToP1RxCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1AbortFramesRXCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1PauseFramesRXCount;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtP2ToP1TotalRXCount;
		#endregion
	}
}
