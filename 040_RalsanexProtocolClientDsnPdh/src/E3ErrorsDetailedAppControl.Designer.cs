namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E3ErrorsDetailedAppControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_fasErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lstErrorE3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblErrorsRate = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrorsCount = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrorsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrors = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstErrorE3
            // 
            this.m_lstErrorE3.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_lstErrorE3.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstErrorE3.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_lstErrorE3.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_lstErrorE3.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorE3.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 67;
            xAlarmListViewColumn3.Width = 67;
            xAlarmListViewColumn4.Width = 80;
            this.m_lstErrorE3.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2,
            xAlarmListViewColumn3,
            xAlarmListViewColumn4});
            this.m_lstErrorE3.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_lstErrorE3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorE3.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lstErrorE3.HistoryIndicatorPresent = true;
            this.m_lstErrorE3.HistoryIndicatorWidth = 14;
            this.m_lstErrorE3.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_lstErrorE3.ItemHeight = 20;
            this.m_lstErrorE3.AutoSize = false;
            this.m_lstErrorE3.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_fasErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_fasErrorItem.Enabled = true;
            this.m_fasErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_fasErrorItem.HistoryIndicatorPresent = true;
            this.m_fasErrorItem.HistoryOn = false;
            this.m_fasErrorItem.Image = null;
            this.m_fasErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_fasErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_fasErrorItem.InheritFont = true;
            this.m_fasErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_fasErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem1.Image = null;
            xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Text = null;
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem2.Image = null;
            xAlarmListViewSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem2.Text = null;
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem3.Image = null;
            xAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem3.Text = null;
            this.m_fasErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1,
            xAlarmListViewSubItem2,
            xAlarmListViewSubItem3});
            this.m_fasErrorItem.Text = "FAS";
            this.m_lstErrorE3.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_fasErrorItem});
            this.m_lstErrorE3.Location = new System.Drawing.Point(0, 20);
            this.m_lstErrorE3.Name = "m_lstErrorE3";
            this.m_lstErrorE3.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_lstErrorE3.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstErrorE3.Size = new System.Drawing.Size(295, 22);
            this.m_lstErrorE3.TabIndex = 314;
            this.m_lstErrorE3.TabStop = false;
            this.m_lstErrorE3.Text = "xAlarmListView2";
            // 
            // m_lblErrorsRate
            // 
            this.m_lblErrorsRate.AutoSize = true;
            this.m_lblErrorsRate.AvsRegistrationName = "m_lblErrorsRate";
            this.m_lblErrorsRate.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblErrorsRate.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsRate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblErrorsRate.Location = new System.Drawing.Point(230, 2);
            this.m_lblErrorsRate.Name = "m_lblErrorsRate";
            this.m_lblErrorsRate.Size = new System.Drawing.Size(32, 14);
            this.m_lblErrorsRate.TabIndex = 318;
            this.m_lblErrorsRate.Text = "Rate";
            // 
            // m_lblErrorsCount
            // 
            this.m_lblErrorsCount.AutoSize = true;
            this.m_lblErrorsCount.AvsRegistrationName = "m_lblErrorsCount";
            this.m_lblErrorsCount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblErrorsCount.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblErrorsCount.Location = new System.Drawing.Point(160, 2);
            this.m_lblErrorsCount.Name = "m_lblErrorsCount";
            this.m_lblErrorsCount.Size = new System.Drawing.Size(40, 14);
            this.m_lblErrorsCount.TabIndex = 317;
            this.m_lblErrorsCount.Text = "Count";
            // 
            // m_lblErrorsSeconds
            // 
            this.m_lblErrorsSeconds.AutoSize = true;
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblErrorsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsSeconds.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblErrorsSeconds.Location = new System.Drawing.Point(84, 2);
            this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblErrorsSeconds.TabIndex = 316;
            this.m_lblErrorsSeconds.Text = "Seconds";
            // 
            // m_lblErrors
            // 
            this.m_lblErrors.AutoSize = true;
            this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
            this.m_lblErrors.BackColor = System.Drawing.Color.FromArgb(0, 180, 206, 231);
            this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblErrors.Location = new System.Drawing.Point(1, 2);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new System.Drawing.Size(43, 14);
            this.m_lblErrors.TabIndex = 315;
            this.m_lblErrors.Text = "Errors";
            // 
            // E3ErrorsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_lstErrorE3);
            this.Controls.Add(this.m_lblErrorsRate);
            this.Controls.Add(this.m_lblErrorsCount);
            this.Controls.Add(this.m_lblErrorsSeconds);
            this.Controls.Add(this.m_lblErrors);
            this.Name = "E3ErrorsDetailedAppControl";
            this.Size = new System.Drawing.Size(295, 42);
            this.AutoSize = false;
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_fasErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstErrorE3;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorsRate;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorsCount;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorsSeconds;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrors;
    }
}
