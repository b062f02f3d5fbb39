namespace Ralsanex.Protocol.Client.Clock
{
    partial class ClockSyncPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.xAlarmListViewItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_bgClockOut = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_clockOutStatus = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_cbClockOutFramingSelection = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lbClockOutFraming = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbClockOutLineCodingSelection = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lbClockOutLineCoding = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbClockOutLBOSelection = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lbClockOutLBO = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbClockOutInterfaceSelection = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lbClockOutInterface = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbClockSynchronization = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lbClockSyncIcon = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbClockSyncClockMode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lbClockSyncClockMode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbClockIn = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_tbClockInFrequencyOffset = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbClockInFrequency = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lbClockInFrequencyOffset = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lbClockInFrequency = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_clockInStatus = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_cbClockInFramingSelection = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lbClockInFraming = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbClockInLineCodingSelection = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lbClockInLineCoding = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbClockInTerminationSelection = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_clockInTerminationLbl = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbClockInInterfaceSelection = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lbClockInInterface = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_bgClockOut.SuspendLayout();
            this.m_gbClockSynchronization.SuspendLayout();
            this.m_gbClockIn.SuspendLayout();
            this.SuspendLayout();
            // 
            // xAlarmListViewItem7
            // 
            this.xAlarmListViewItem7.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.xAlarmListViewItem7.Enabled = true;
            this.xAlarmListViewItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewItem7.HistoryIndicatorPresent = false;
            this.xAlarmListViewItem7.HistoryOn = false;
            this.xAlarmListViewItem7.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.xAlarmListViewItem7.Image = null;
            this.xAlarmListViewItem7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewItem7.InheritFont = true;
            this.xAlarmListViewItem7.InheritHistoryIndicatorPresence = true;
            this.xAlarmListViewItem7.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewItem7.Text = "_Clock Out";
            // 
            // xAlarmListViewItem8
            // 
            this.xAlarmListViewItem8.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.xAlarmListViewItem8.Enabled = true;
            this.xAlarmListViewItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewItem8.HistoryIndicatorPresent = false;
            this.xAlarmListViewItem8.HistoryOn = false;
            this.xAlarmListViewItem8.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.xAlarmListViewItem8.Image = null;
            this.xAlarmListViewItem8.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewItem8.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewItem8.InheritFont = true;
            this.xAlarmListViewItem8.InheritHistoryIndicatorPresence = true;
            this.xAlarmListViewItem8.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewItem8.Text = "_Clock In";
            // 
            // m_bgClockOut
            // 
            this.m_bgClockOut.AvsRegistrationName = null;
            this.m_bgClockOut.Controls.Add(this.m_clockOutStatus);
            this.m_bgClockOut.Controls.Add(this.m_cbClockOutFramingSelection);
            this.m_bgClockOut.Controls.Add(this.m_lbClockOutFraming);
            this.m_bgClockOut.Controls.Add(this.m_cbClockOutLineCodingSelection);
            this.m_bgClockOut.Controls.Add(this.m_lbClockOutLineCoding);
            this.m_bgClockOut.Controls.Add(this.m_cbClockOutLBOSelection);
            this.m_bgClockOut.Controls.Add(this.m_lbClockOutLBO);
            this.m_bgClockOut.Controls.Add(this.m_cbClockOutInterfaceSelection);
            this.m_bgClockOut.Controls.Add(this.m_lbClockOutInterface);
            this.m_bgClockOut.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_bgClockOut.Location = new System.Drawing.Point(5, 59);
            this.m_bgClockOut.Name = "m_bgClockOut";
            this.m_bgClockOut.Size = new System.Drawing.Size(316, 147);
            this.m_bgClockOut.TabIndex = 15;
            this.m_bgClockOut.TabStop = false;
            this.m_bgClockOut.Text = "_Clock Out";
            this.m_bgClockOut.Visible = false;
            // 
            // m_clockOutStatus
            // 
            this.m_clockOutStatus.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_clockOutStatus.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_clockOutStatus.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_clockOutStatus.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_clockOutStatus.BackColor = System.Drawing.Color.Transparent;
            this.m_clockOutStatus.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 76;
            this.m_clockOutStatus.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_clockOutStatus.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_clockOutStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_clockOutStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_clockOutStatus.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_clockOutStatus.HistoryHorizontalGridLineVisible = true;
            this.m_clockOutStatus.HistoryIndicatorPresent = false;
            this.m_clockOutStatus.HistoryIndicatorWidth = 14;
            this.m_clockOutStatus.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_clockOutStatus.ItemHeight = 20;
            this.m_clockOutStatus.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.xAlarmListViewItem7});
            this.m_clockOutStatus.Location = new System.Drawing.Point(224, 19);
            this.m_clockOutStatus.Name = "m_clockOutStatus";
            this.m_clockOutStatus.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_clockOutStatus.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_clockOutStatus.Size = new System.Drawing.Size(76, 22);
            this.m_clockOutStatus.TabIndex = 20;
            this.m_clockOutStatus.TabStop = false;
            this.m_clockOutStatus.Text = "_OK";
            // 
            // m_cbClockOutFramingSelection
            // 
            this.m_cbClockOutFramingSelection.AvsRegistrationName = null;
            this.m_cbClockOutFramingSelection.DropDownHeight = 243;
            this.m_cbClockOutFramingSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockOutFramingSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbClockOutFramingSelection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockOutFramingSelection.Location = new System.Drawing.Point(122, 112);
            this.m_cbClockOutFramingSelection.Name = "m_cbClockOutFramingSelection";
            this.m_cbClockOutFramingSelection.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbClockOutFramingSelection.ReadOnly = false;
            this.m_cbClockOutFramingSelection.Size = new System.Drawing.Size(178, 23);
            this.m_cbClockOutFramingSelection.TabIndex = 18;
            // 
            // m_lbClockOutFraming
            // 
            this.m_lbClockOutFraming.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockOutFraming.AutoSize = true;
            this.m_lbClockOutFraming.AvsRegistrationName = null;
            this.m_lbClockOutFraming.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockOutFraming.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockOutFraming.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockOutFraming.Location = new System.Drawing.Point(6, 115);
            this.m_lbClockOutFraming.Name = "m_lbClockOutFraming";
            this.m_lbClockOutFraming.Size = new System.Drawing.Size(56, 14);
            this.m_lbClockOutFraming.TabIndex = 17;
            this.m_lbClockOutFraming.Text = "_Framing";
            this.m_lbClockOutFraming.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cbClockOutLineCodingSelection
            // 
            this.m_cbClockOutLineCodingSelection.AvsRegistrationName = null;
            this.m_cbClockOutLineCodingSelection.DropDownHeight = 243;
            this.m_cbClockOutLineCodingSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockOutLineCodingSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbClockOutLineCodingSelection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockOutLineCodingSelection.Location = new System.Drawing.Point(122, 81);
            this.m_cbClockOutLineCodingSelection.Name = "m_cbClockOutLineCodingSelection";
            this.m_cbClockOutLineCodingSelection.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbClockOutLineCodingSelection.ReadOnly = false;
            this.m_cbClockOutLineCodingSelection.Size = new System.Drawing.Size(178, 23);
            this.m_cbClockOutLineCodingSelection.TabIndex = 16;
            // 
            // m_lbClockOutLineCoding
            // 
            this.m_lbClockOutLineCoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockOutLineCoding.AutoSize = true;
            this.m_lbClockOutLineCoding.AvsRegistrationName = null;
            this.m_lbClockOutLineCoding.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockOutLineCoding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockOutLineCoding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockOutLineCoding.Location = new System.Drawing.Point(6, 84);
            this.m_lbClockOutLineCoding.Name = "m_lbClockOutLineCoding";
            this.m_lbClockOutLineCoding.Size = new System.Drawing.Size(77, 14);
            this.m_lbClockOutLineCoding.TabIndex = 15;
            this.m_lbClockOutLineCoding.Text = "_Line Coding";
            this.m_lbClockOutLineCoding.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cbClockOutLBOSelection
            // 
            this.m_cbClockOutLBOSelection.AvsRegistrationName = null;
            this.m_cbClockOutLBOSelection.DropDownHeight = 243;
            this.m_cbClockOutLBOSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockOutLBOSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbClockOutLBOSelection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockOutLBOSelection.Location = new System.Drawing.Point(122, 50);
            this.m_cbClockOutLBOSelection.Name = "m_cbClockOutLBOSelection";
            this.m_cbClockOutLBOSelection.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbClockOutLBOSelection.ReadOnly = false;
            this.m_cbClockOutLBOSelection.Size = new System.Drawing.Size(178, 23);
            this.m_cbClockOutLBOSelection.TabIndex = 14;
            // 
            // m_lbClockOutLBO
            // 
            this.m_lbClockOutLBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockOutLBO.AutoSize = true;
            this.m_lbClockOutLBO.AvsRegistrationName = null;
            this.m_lbClockOutLBO.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockOutLBO.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockOutLBO.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockOutLBO.Location = new System.Drawing.Point(6, 53);
            this.m_lbClockOutLBO.Name = "m_lbClockOutLBO";
            this.m_lbClockOutLBO.Size = new System.Drawing.Size(36, 14);
            this.m_lbClockOutLBO.TabIndex = 13;
            this.m_lbClockOutLBO.Text = "_LBO";
            this.m_lbClockOutLBO.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cbClockOutInterfaceSelection
            // 
            this.m_cbClockOutInterfaceSelection.AvsRegistrationName = null;
            this.m_cbClockOutInterfaceSelection.DropDownHeight = 243;
            this.m_cbClockOutInterfaceSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockOutInterfaceSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbClockOutInterfaceSelection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockOutInterfaceSelection.Location = new System.Drawing.Point(122, 19);
            this.m_cbClockOutInterfaceSelection.Name = "m_cbClockOutInterfaceSelection";
            this.m_cbClockOutInterfaceSelection.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbClockOutInterfaceSelection.ReadOnly = false;
            this.m_cbClockOutInterfaceSelection.Size = new System.Drawing.Size(96, 23);
            this.m_cbClockOutInterfaceSelection.TabIndex = 12;
            // 
            // m_lbClockOutInterface
            // 
            this.m_lbClockOutInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockOutInterface.AutoSize = true;
            this.m_lbClockOutInterface.AvsRegistrationName = null;
            this.m_lbClockOutInterface.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockOutInterface.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockOutInterface.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockOutInterface.Location = new System.Drawing.Point(6, 22);
            this.m_lbClockOutInterface.Name = "m_lbClockOutInterface";
            this.m_lbClockOutInterface.Size = new System.Drawing.Size(64, 14);
            this.m_lbClockOutInterface.TabIndex = 5;
            this.m_lbClockOutInterface.Text = "_Interface";
            this.m_lbClockOutInterface.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_gbClockSynchronization
            // 
            this.m_gbClockSynchronization.AvsRegistrationName = null;
            this.m_gbClockSynchronization.Controls.Add(this.m_lbClockSyncIcon);
            this.m_gbClockSynchronization.Controls.Add(this.m_cbClockSyncClockMode);
            this.m_gbClockSynchronization.Controls.Add(this.m_lbClockSyncClockMode);
            this.m_gbClockSynchronization.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbClockSynchronization.Location = new System.Drawing.Point(5, 5);
            this.m_gbClockSynchronization.Name = "m_gbClockSynchronization";
            this.m_gbClockSynchronization.Size = new System.Drawing.Size(316, 48);
            this.m_gbClockSynchronization.TabIndex = 13;
            this.m_gbClockSynchronization.TabStop = false;
            this.m_gbClockSynchronization.Text = "_Clock Synchronization";
            // 
            // m_lbClockSyncIcon
            // 
            this.m_lbClockSyncIcon.AvsRegistrationName = null;
            this.m_lbClockSyncIcon.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockSyncIcon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockSyncIcon.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockSyncIcon.Image = global::Ralsanex.Protocol.Client.Clock.Properties.Resources.ClockSync16x16Pass;
            this.m_lbClockSyncIcon.Location = new System.Drawing.Point(245, 20);
            this.m_lbClockSyncIcon.Name = "m_lbClockSyncIcon";
            this.m_lbClockSyncIcon.Size = new System.Drawing.Size(16, 16);
            this.m_lbClockSyncIcon.TabIndex = 4;
            // 
            // m_cbClockSyncClockMode
            // 
            this.m_cbClockSyncClockMode.AvsRegistrationName = null;
            this.m_cbClockSyncClockMode.DropDownHeight = 243;
            this.m_cbClockSyncClockMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockSyncClockMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbClockSyncClockMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockSyncClockMode.Location = new System.Drawing.Point(122, 17);
            this.m_cbClockSyncClockMode.Name = "m_cbClockSyncClockMode";
            this.m_cbClockSyncClockMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbClockSyncClockMode.ReadOnly = false;
            this.m_cbClockSyncClockMode.Size = new System.Drawing.Size(117, 23);
            this.m_cbClockSyncClockMode.TabIndex = 3;
            // 
            // m_lbClockSyncClockMode
            // 
            this.m_lbClockSyncClockMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockSyncClockMode.AutoSize = true;
            this.m_lbClockSyncClockMode.AvsRegistrationName = null;
            this.m_lbClockSyncClockMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockSyncClockMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockSyncClockMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockSyncClockMode.Location = new System.Drawing.Point(6, 20);
            this.m_lbClockSyncClockMode.Name = "m_lbClockSyncClockMode";
            this.m_lbClockSyncClockMode.Size = new System.Drawing.Size(76, 14);
            this.m_lbClockSyncClockMode.TabIndex = 1;
            this.m_lbClockSyncClockMode.Text = "_Clock Mode";
            this.m_lbClockSyncClockMode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_gbClockIn
            // 
            this.m_gbClockIn.AvsRegistrationName = null;
            this.m_gbClockIn.Controls.Add(this.m_tbClockInFrequencyOffset);
            this.m_gbClockIn.Controls.Add(this.m_tbClockInFrequency);
            this.m_gbClockIn.Controls.Add(this.m_lbClockInFrequencyOffset);
            this.m_gbClockIn.Controls.Add(this.m_lbClockInFrequency);
            this.m_gbClockIn.Controls.Add(this.m_clockInStatus);
            this.m_gbClockIn.Controls.Add(this.m_cbClockInFramingSelection);
            this.m_gbClockIn.Controls.Add(this.m_lbClockInFraming);
            this.m_gbClockIn.Controls.Add(this.m_cbClockInLineCodingSelection);
            this.m_gbClockIn.Controls.Add(this.m_lbClockInLineCoding);
            this.m_gbClockIn.Controls.Add(this.m_cbClockInTerminationSelection);
            this.m_gbClockIn.Controls.Add(this.m_clockInTerminationLbl);
            this.m_gbClockIn.Controls.Add(this.m_cbClockInInterfaceSelection);
            this.m_gbClockIn.Controls.Add(this.m_lbClockInInterface);
            this.m_gbClockIn.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbClockIn.Location = new System.Drawing.Point(327, 59);
            this.m_gbClockIn.Name = "m_gbClockIn";
            this.m_gbClockIn.Size = new System.Drawing.Size(316, 209);
            this.m_gbClockIn.TabIndex = 21;
            this.m_gbClockIn.TabStop = false;
            this.m_gbClockIn.Text = "_Clock In";
            this.m_gbClockIn.Visible = false;
            // 
            // m_tbClockInFrequencyOffset
            // 
            this.m_tbClockInFrequencyOffset.AvsRegistrationName = null;
            this.m_tbClockInFrequencyOffset.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbClockInFrequencyOffset.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbClockInFrequencyOffset.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_tbClockInFrequencyOffset.Location = new System.Drawing.Point(122, 176);
            this.m_tbClockInFrequencyOffset.Name = "m_tbClockInFrequencyOffset";
            this.m_tbClockInFrequencyOffset.Size = new System.Drawing.Size(96, 22);
            this.m_tbClockInFrequencyOffset.TabIndex = 25;
            this.m_tbClockInFrequencyOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbClockInFrequencyOffset.TextInputManager = null;
            // 
            // m_tbClockInFrequency
            // 
            this.m_tbClockInFrequency.AvsRegistrationName = null;
            this.m_tbClockInFrequency.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbClockInFrequency.Location = new System.Drawing.Point(122, 145);
            this.m_tbClockInFrequency.Name = "m_tbClockInFrequency";
            this.m_tbClockInFrequency.Size = new System.Drawing.Size(96, 22);
            this.m_tbClockInFrequency.TabIndex = 24;
            this.m_tbClockInFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbClockInFrequency.TextInputManager = null;
            // 
            // m_lbClockInFrequencyOffset
            // 
            this.m_lbClockInFrequencyOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockInFrequencyOffset.AutoSize = true;
            this.m_lbClockInFrequencyOffset.AvsRegistrationName = null;
            this.m_lbClockInFrequencyOffset.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockInFrequencyOffset.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockInFrequencyOffset.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockInFrequencyOffset.Location = new System.Drawing.Point(6, 179);
            this.m_lbClockInFrequencyOffset.Name = "m_lbClockInFrequencyOffset";
            this.m_lbClockInFrequencyOffset.Size = new System.Drawing.Size(86, 14);
            this.m_lbClockInFrequencyOffset.TabIndex = 23;
            this.m_lbClockInFrequencyOffset.Text = "_Offset (ppm)";
            this.m_lbClockInFrequencyOffset.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lbClockInFrequency
            // 
            this.m_lbClockInFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockInFrequency.AutoSize = true;
            this.m_lbClockInFrequency.AvsRegistrationName = null;
            this.m_lbClockInFrequency.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockInFrequency.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockInFrequency.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockInFrequency.Location = new System.Drawing.Point(6, 148);
            this.m_lbClockInFrequency.Name = "m_lbClockInFrequency";
            this.m_lbClockInFrequency.Size = new System.Drawing.Size(107, 14);
            this.m_lbClockInFrequency.TabIndex = 21;
            this.m_lbClockInFrequency.Text = "_Frequency (MHz)";
            this.m_lbClockInFrequency.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_clockInStatus
            // 
            this.m_clockInStatus.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_clockInStatus.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_clockInStatus.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_clockInStatus.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_clockInStatus.BackColor = System.Drawing.Color.Transparent;
            this.m_clockInStatus.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn2.Width = 76;
            this.m_clockInStatus.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn2});
            this.m_clockInStatus.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_clockInStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_clockInStatus.ForeColor = System.Drawing.Color.White;
            this.m_clockInStatus.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_clockInStatus.HistoryHorizontalGridLineVisible = true;
            this.m_clockInStatus.HistoryIndicatorPresent = false;
            this.m_clockInStatus.HistoryIndicatorWidth = 14;
            this.m_clockInStatus.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_clockInStatus.ItemHeight = 20;
            this.m_clockInStatus.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.xAlarmListViewItem8});
            this.m_clockInStatus.Location = new System.Drawing.Point(224, 19);
            this.m_clockInStatus.Name = "m_clockInStatus";
            this.m_clockInStatus.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_clockInStatus.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_clockInStatus.Size = new System.Drawing.Size(76, 22);
            this.m_clockInStatus.TabIndex = 20;
            this.m_clockInStatus.TabStop = false;
            this.m_clockInStatus.Text = "_OK";
            // 
            // m_cbClockInFramingSelection
            // 
            this.m_cbClockInFramingSelection.AvsRegistrationName = null;
            this.m_cbClockInFramingSelection.DropDownHeight = 243;
            this.m_cbClockInFramingSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockInFramingSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbClockInFramingSelection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockInFramingSelection.Location = new System.Drawing.Point(122, 112);
            this.m_cbClockInFramingSelection.Name = "m_cbClockInFramingSelection";
            this.m_cbClockInFramingSelection.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbClockInFramingSelection.ReadOnly = false;
            this.m_cbClockInFramingSelection.Size = new System.Drawing.Size(178, 23);
            this.m_cbClockInFramingSelection.TabIndex = 18;
            this.m_cbClockInFramingSelection.SelectedIndexChanged += new System.EventHandler(this.m_cbClockInFramingSelection_SelectedIndexChanged);
            // 
            // m_lbClockInFraming
            // 
            this.m_lbClockInFraming.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockInFraming.AutoSize = true;
            this.m_lbClockInFraming.AvsRegistrationName = null;
            this.m_lbClockInFraming.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockInFraming.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockInFraming.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockInFraming.Location = new System.Drawing.Point(6, 115);
            this.m_lbClockInFraming.Name = "m_lbClockInFraming";
            this.m_lbClockInFraming.Size = new System.Drawing.Size(56, 14);
            this.m_lbClockInFraming.TabIndex = 17;
            this.m_lbClockInFraming.Text = "_Framing";
            this.m_lbClockInFraming.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cbClockInLineCodingSelection
            // 
            this.m_cbClockInLineCodingSelection.AvsRegistrationName = null;
            this.m_cbClockInLineCodingSelection.DropDownHeight = 243;
            this.m_cbClockInLineCodingSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockInLineCodingSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbClockInLineCodingSelection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockInLineCodingSelection.Location = new System.Drawing.Point(122, 81);
            this.m_cbClockInLineCodingSelection.Name = "m_cbClockInLineCodingSelection";
            this.m_cbClockInLineCodingSelection.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbClockInLineCodingSelection.ReadOnly = false;
            this.m_cbClockInLineCodingSelection.Size = new System.Drawing.Size(178, 23);
            this.m_cbClockInLineCodingSelection.TabIndex = 16;
            // 
            // m_lbClockInLineCoding
            // 
            this.m_lbClockInLineCoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockInLineCoding.AutoSize = true;
            this.m_lbClockInLineCoding.AvsRegistrationName = null;
            this.m_lbClockInLineCoding.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockInLineCoding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockInLineCoding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockInLineCoding.Location = new System.Drawing.Point(6, 84);
            this.m_lbClockInLineCoding.Name = "m_lbClockInLineCoding";
            this.m_lbClockInLineCoding.Size = new System.Drawing.Size(77, 14);
            this.m_lbClockInLineCoding.TabIndex = 15;
            this.m_lbClockInLineCoding.Text = "_Line Coding";
            this.m_lbClockInLineCoding.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cbClockInTerminationSelection
            // 
            this.m_cbClockInTerminationSelection.AvsRegistrationName = null;
            this.m_cbClockInTerminationSelection.DropDownHeight = 243;
            this.m_cbClockInTerminationSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockInTerminationSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbClockInTerminationSelection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockInTerminationSelection.Location = new System.Drawing.Point(122, 50);
            this.m_cbClockInTerminationSelection.Name = "m_cbClockInTerminationSelection";
            this.m_cbClockInTerminationSelection.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbClockInTerminationSelection.ReadOnly = false;
            this.m_cbClockInTerminationSelection.Size = new System.Drawing.Size(178, 23);
            this.m_cbClockInTerminationSelection.TabIndex = 14;
            // 
            // m_clockInTerminationLbl
            // 
            this.m_clockInTerminationLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_clockInTerminationLbl.AutoSize = true;
            this.m_clockInTerminationLbl.AvsRegistrationName = null;
            this.m_clockInTerminationLbl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_clockInTerminationLbl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_clockInTerminationLbl.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_clockInTerminationLbl.Location = new System.Drawing.Point(6, 53);
            this.m_clockInTerminationLbl.Name = "m_clockInTerminationLbl";
            this.m_clockInTerminationLbl.Size = new System.Drawing.Size(72, 14);
            this.m_clockInTerminationLbl.TabIndex = 13;
            this.m_clockInTerminationLbl.Text = "Termination";
            this.m_clockInTerminationLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cbClockInInterfaceSelection
            // 
            this.m_cbClockInInterfaceSelection.AvsRegistrationName = null;
            this.m_cbClockInInterfaceSelection.DropDownHeight = 243;
            this.m_cbClockInInterfaceSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbClockInInterfaceSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbClockInInterfaceSelection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbClockInInterfaceSelection.Location = new System.Drawing.Point(122, 19);
            this.m_cbClockInInterfaceSelection.Name = "m_cbClockInInterfaceSelection";
            this.m_cbClockInInterfaceSelection.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbClockInInterfaceSelection.ReadOnly = false;
            this.m_cbClockInInterfaceSelection.Size = new System.Drawing.Size(96, 23);
            this.m_cbClockInInterfaceSelection.TabIndex = 12;
            // 
            // m_lbClockInInterface
            // 
            this.m_lbClockInInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbClockInInterface.AutoSize = true;
            this.m_lbClockInInterface.AvsRegistrationName = null;
            this.m_lbClockInInterface.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lbClockInInterface.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbClockInInterface.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lbClockInInterface.Location = new System.Drawing.Point(6, 22);
            this.m_lbClockInInterface.Name = "m_lbClockInInterface";
            this.m_lbClockInInterface.Size = new System.Drawing.Size(64, 14);
            this.m_lbClockInInterface.TabIndex = 5;
            this.m_lbClockInInterface.Text = "_Interface";
            this.m_lbClockInInterface.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ClockSyncPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbClockIn);
            this.Controls.Add(this.m_bgClockOut);
            this.Controls.Add(this.m_gbClockSynchronization);
            this.Name = "ClockSyncPage";
            this.Size = new System.Drawing.Size(672, 417);
            this.m_bgClockOut.ResumeLayout(false);
            this.m_bgClockOut.PerformLayout();
            this.m_gbClockSynchronization.ResumeLayout(false);
            this.m_gbClockSynchronization.PerformLayout();
            this.m_gbClockIn.ResumeLayout(false);
            this.m_gbClockIn.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_bgClockOut;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockOutInterface;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbClockSynchronization;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbClockSyncClockMode;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockSyncClockMode;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockSyncIcon;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbClockOutFramingSelection;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockOutFraming;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbClockOutLineCodingSelection;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockOutLineCoding;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbClockOutLBOSelection;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockOutLBO;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbClockOutInterfaceSelection;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_clockOutStatus;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbClockIn;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_clockInStatus;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbClockInFramingSelection;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockInFraming;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbClockInLineCodingSelection;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockInLineCoding;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbClockInTerminationSelection;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_clockInTerminationLbl;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbClockInInterfaceSelection;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockInInterface;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockInFrequencyOffset;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lbClockInFrequency;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbClockInFrequencyOffset;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbClockInFrequency;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem xAlarmListViewItem7;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem xAlarmListViewItem8;
    }
}
