namespace Ralsanex.Protocol.Client.Connectors
{
    partial class InterfaceErrorsDetailedAppControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.frequencyAlarmSubItem1 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.frequencyAlarmSubItem2 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.frequencyAlarmSubItem3 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_bpvErrorItem = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.bpvAlarmSubItem1 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.bpvAlarmSubItem2 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.bpvAlarmSubItem3 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_exzErrorItem = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.exzAlarmSubItem1 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.exzAlarmSubItem2 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.exzAlarmSubItem3 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.cvAlarmSubItem1 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.cvAlarmSubItem2 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.cvAlarmSubItem3 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lstErrorDsnInterface = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblErrorsRate = new global::Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrorsCount = new global::Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrorsSeconds = new global::Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrors = new global::Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // frequencyAlarmSubItem1
            // 
            this.frequencyAlarmSubItem1.Enabled = false;
            this.frequencyAlarmSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.frequencyAlarmSubItem1.Image = null;
            this.frequencyAlarmSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.frequencyAlarmSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.frequencyAlarmSubItem1.InheritFont = true;
            this.frequencyAlarmSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            this.frequencyAlarmSubItem1.Text = null;
            // 
            // frequencyAlarmSubItem2
            // 
            this.frequencyAlarmSubItem2.Enabled = false;
            this.frequencyAlarmSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.frequencyAlarmSubItem2.Image = null;
            this.frequencyAlarmSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.frequencyAlarmSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.frequencyAlarmSubItem2.InheritFont = true;
            this.frequencyAlarmSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            this.frequencyAlarmSubItem2.Text = null;
            // 
            // frequencyAlarmSubItem3
            // 
            this.frequencyAlarmSubItem3.Enabled = false;
            this.frequencyAlarmSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.frequencyAlarmSubItem3.Image = null;
            this.frequencyAlarmSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.frequencyAlarmSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.frequencyAlarmSubItem3.InheritFont = true;
            this.frequencyAlarmSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            this.frequencyAlarmSubItem3.Text = null;
            // 
            // m_bpvErrorItem
            // 
            this.m_bpvErrorItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_bpvErrorItem.Enabled = true;
            this.m_bpvErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_bpvErrorItem.HistoryIndicatorPresent = true;
            this.m_bpvErrorItem.HistoryOn = false;
            this.m_bpvErrorItem.HistoryState = Kernos.Windows.Controls.XHistoryState.HistoryOn;
            this.m_bpvErrorItem.Image = null;
            this.m_bpvErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_bpvErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_bpvErrorItem.InheritFont = true;
            this.m_bpvErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_bpvErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_bpvErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.bpvAlarmSubItem1,
            this.bpvAlarmSubItem2,
            this.bpvAlarmSubItem3});
            this.m_bpvErrorItem.Text = "BPV";
            // 
            // bpvAlarmSubItem1
            // 
            this.bpvAlarmSubItem1.Enabled = false;
            this.bpvAlarmSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bpvAlarmSubItem1.Image = null;
            this.bpvAlarmSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bpvAlarmSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.bpvAlarmSubItem1.InheritFont = true;
            this.bpvAlarmSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            this.bpvAlarmSubItem1.Text = null;
            // 
            // bpvAlarmSubItem2
            // 
            this.bpvAlarmSubItem2.Enabled = false;
            this.bpvAlarmSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bpvAlarmSubItem2.Image = null;
            this.bpvAlarmSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bpvAlarmSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.bpvAlarmSubItem2.InheritFont = true;
            this.bpvAlarmSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            this.bpvAlarmSubItem2.Text = null;
            // 
            // bpvAlarmSubItem3
            // 
            this.bpvAlarmSubItem3.Enabled = false;
            this.bpvAlarmSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bpvAlarmSubItem3.Image = null;
            this.bpvAlarmSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bpvAlarmSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.bpvAlarmSubItem3.InheritFont = true;
            this.bpvAlarmSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            this.bpvAlarmSubItem3.Text = null;
            // 
            // m_exzErrorItem
            // 
            this.m_exzErrorItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_exzErrorItem.Enabled = true;
            this.m_exzErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_exzErrorItem.HistoryIndicatorPresent = true;
            this.m_exzErrorItem.HistoryOn = false;
            this.m_exzErrorItem.HistoryState = Kernos.Windows.Controls.XHistoryState.HistoryOn;
            this.m_exzErrorItem.Image = null;
            this.m_exzErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_exzErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_exzErrorItem.InheritFont = true;
            this.m_exzErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_exzErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_exzErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.exzAlarmSubItem1,
            this.exzAlarmSubItem2,
            this.exzAlarmSubItem3});
            this.m_exzErrorItem.Text = "EXZ";
            // 
            // exzAlarmSubItem1
            // 
            this.exzAlarmSubItem1.Enabled = false;
            this.exzAlarmSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.exzAlarmSubItem1.Image = null;
            this.exzAlarmSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.exzAlarmSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.exzAlarmSubItem1.InheritFont = true;
            this.exzAlarmSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            this.exzAlarmSubItem1.Text = null;
            // 
            // exzAlarmSubItem2
            // 
            this.exzAlarmSubItem2.Enabled = false;
            this.exzAlarmSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.exzAlarmSubItem2.Image = null;
            this.exzAlarmSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.exzAlarmSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.exzAlarmSubItem2.InheritFont = true;
            this.exzAlarmSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            this.exzAlarmSubItem2.Text = null;
            // 
            // exzAlarmSubItem3
            // 
            this.exzAlarmSubItem3.Enabled = false;
            this.exzAlarmSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.exzAlarmSubItem3.Image = null;
            this.exzAlarmSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.exzAlarmSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.exzAlarmSubItem3.InheritFont = true;
            this.exzAlarmSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            this.exzAlarmSubItem3.Text = null;
            // 
            // cvAlarmSubItem1
            // 
            this.cvAlarmSubItem1.Enabled = false;
            this.cvAlarmSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cvAlarmSubItem1.Image = null;
            this.cvAlarmSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cvAlarmSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.cvAlarmSubItem1.InheritFont = true;
            this.cvAlarmSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            this.cvAlarmSubItem1.Text = null;
            // 
            // cvAlarmSubItem2
            // 
            this.cvAlarmSubItem2.Enabled = false;
            this.cvAlarmSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cvAlarmSubItem2.Image = null;
            this.cvAlarmSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cvAlarmSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.cvAlarmSubItem2.InheritFont = true;
            this.cvAlarmSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            this.cvAlarmSubItem2.Text = null;
            // 
            // cvAlarmSubItem3
            // 
            this.cvAlarmSubItem3.Enabled = false;
            this.cvAlarmSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cvAlarmSubItem3.Image = null;
            this.cvAlarmSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cvAlarmSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.cvAlarmSubItem3.InheritFont = true;
            this.cvAlarmSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            this.cvAlarmSubItem3.Text = null;
            // 
            // m_lstErrorDsnInterface
            // 
            this.m_lstErrorDsnInterface.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorDsnInterface.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorDsnInterface.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorDsnInterface.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorDsnInterface.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorDsnInterface.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 67;
            xAlarmListViewColumn3.Width = 67;
            xAlarmListViewColumn4.Width = 80;
            this.m_lstErrorDsnInterface.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2,
            xAlarmListViewColumn3,
            xAlarmListViewColumn4});
            this.m_lstErrorDsnInterface.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorDsnInterface.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorDsnInterface.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorDsnInterface.HistoryHorizontalGridLineVisible = true;
            this.m_lstErrorDsnInterface.HistoryIndicatorPresent = true;
            this.m_lstErrorDsnInterface.HistoryIndicatorWidth = 14;
            this.m_lstErrorDsnInterface.HistoryMode = Kernos.Windows.Controls.HistoryMode.Fixed;
            this.m_lstErrorDsnInterface.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorDsnInterface.ItemHeight = 20;
            this.m_lstErrorDsnInterface.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_bpvErrorItem,
            this.m_exzErrorItem});
            this.m_lstErrorDsnInterface.Location = new System.Drawing.Point(0, 20);
            this.m_lstErrorDsnInterface.Name = "m_lstErrorDsnInterface";
            this.m_lstErrorDsnInterface.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorDsnInterface.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorDsnInterface.Size = new System.Drawing.Size(295, 42);
            this.m_lstErrorDsnInterface.TabIndex = 314;
            this.m_lstErrorDsnInterface.TabStop = false;
            this.m_lstErrorDsnInterface.Text = "xAlarmListView2";
            // 
            // m_lblErrorsRate
            // 
            this.m_lblErrorsRate.AutoSize = true;
            this.m_lblErrorsRate.AvsRegistrationName = "m_lblErrorsRate";
            this.m_lblErrorsRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsRate.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsRate.Location = new System.Drawing.Point(233, 2);
            this.m_lblErrorsRate.Name = "m_lblErrorsRate";
            this.m_lblErrorsRate.Size = new System.Drawing.Size(32, 14);
            this.m_lblErrorsRate.TabIndex = 318;
            this.m_lblErrorsRate.Text = "Rate";
            // 
            // m_lblErrorsCount
            // 
            this.m_lblErrorsCount.AutoSize = true;
            this.m_lblErrorsCount.AvsRegistrationName = "m_lblErrorsCount";
            this.m_lblErrorsCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsCount.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsCount.Location = new System.Drawing.Point(159, 2);
            this.m_lblErrorsCount.Name = "m_lblErrorsCount";
            this.m_lblErrorsCount.Size = new System.Drawing.Size(40, 14);
            this.m_lblErrorsCount.TabIndex = 317;
            this.m_lblErrorsCount.Text = "Count";
            // 
            // m_lblErrorsSeconds
            // 
            this.m_lblErrorsSeconds.AutoSize = true;
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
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
            this.m_lblErrors.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrors.Location = new System.Drawing.Point(1, 2);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new System.Drawing.Size(43, 14);
            this.m_lblErrors.TabIndex = 315;
            this.m_lblErrors.Text = "Errors";
            // 
            // InterfaceErrorsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstErrorDsnInterface);
            this.Controls.Add(this.m_lblErrors);
            this.Controls.Add(this.m_lblErrorsSeconds);
            this.Controls.Add(this.m_lblErrorsCount);
            this.Controls.Add(this.m_lblErrorsRate);
            this.Name = "InterfaceErrorsDetailedAppControl";
            this.Size = new System.Drawing.Size(295, 62);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_bpvErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_exzErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstErrorDsnInterface;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorsRate;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorsCount;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorsSeconds;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrors;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem frequencyAlarmSubItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem frequencyAlarmSubItem2;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem frequencyAlarmSubItem3;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem bpvAlarmSubItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem bpvAlarmSubItem2;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem bpvAlarmSubItem3;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem exzAlarmSubItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem exzAlarmSubItem2;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem exzAlarmSubItem3;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem cvAlarmSubItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem cvAlarmSubItem2;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem cvAlarmSubItem3;
    }
}
