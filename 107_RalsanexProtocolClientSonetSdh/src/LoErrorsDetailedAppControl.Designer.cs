namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class LoErrorsDetailedAppControl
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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_lblErrors = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrorsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lstErrorLop = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_loBip2ErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem24 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem25 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem26 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loReiErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem27 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem28 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem29 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lblErrorRate = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrorCount = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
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
            this.m_lblErrors.TabIndex = 2;
            this.m_lblErrors.Text = "Errors";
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
            this.m_lblErrorsSeconds.TabIndex = 1;
            this.m_lblErrorsSeconds.Text = "Seconds";
            // 
            // m_lstErrorLop
            // 
            this.m_lstErrorLop.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorLop.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorLop.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorLop.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorLop.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorLop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 70;
            xAlarmListViewColumn3.Width = 70;
            xAlarmListViewColumn4.Width = 70;
            this.m_lstErrorLop.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2,
            xAlarmListViewColumn3,
            xAlarmListViewColumn4});
            this.m_lstErrorLop.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorLop.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorLop.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorLop.HistoryIndicatorPresent = true;
            this.m_lstErrorLop.HistoryIndicatorWidth = 14;
            this.m_lstErrorLop.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstErrorLop.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorLop.ItemHeight = 20;
            this.m_lstErrorLop.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_loBip2ErrorItem,
            this.m_loReiErrorItem});
            this.m_lstErrorLop.Location = new System.Drawing.Point(0, 20);
            this.m_lstErrorLop.Name = "m_lstErrorLop";
            this.m_lstErrorLop.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorLop.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorLop.Size = new System.Drawing.Size(310, 41);
            this.m_lstErrorLop.TabIndex = 16;
            this.m_lstErrorLop.TabStop = false;
            this.m_lstErrorLop.Text = "xAlarmListView1";
            // 
            // m_loBip2ErrorItem
            // 
            this.m_loBip2ErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loBip2ErrorItem.Enabled = true;
            this.m_loBip2ErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loBip2ErrorItem.HistoryIndicatorPresent = true;
            this.m_loBip2ErrorItem.HistoryOn = false;
            this.m_loBip2ErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loBip2ErrorItem.Image = null;
            this.m_loBip2ErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loBip2ErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loBip2ErrorItem.InheritFont = true;
            this.m_loBip2ErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loBip2ErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loBip2ErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem24,
            this.xAlarmListViewSubItem25,
            this.xAlarmListViewSubItem26});
            this.m_loBip2ErrorItem.Text = "Bip-2";
            // 
            // xAlarmListViewSubItem24
            // 
            this.xAlarmListViewSubItem24.Enabled = false;
            this.xAlarmListViewSubItem24.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem24.Image = null;
            this.xAlarmListViewSubItem24.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem24.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem24.InheritFont = true;
            this.xAlarmListViewSubItem24.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem24.Text = "0";
            // 
            // xAlarmListViewSubItem25
            // 
            this.xAlarmListViewSubItem25.Enabled = false;
            this.xAlarmListViewSubItem25.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem25.Image = null;
            this.xAlarmListViewSubItem25.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem25.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem25.InheritFont = true;
            this.xAlarmListViewSubItem25.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem25.Text = "0";
            // 
            // xAlarmListViewSubItem26
            // 
            this.xAlarmListViewSubItem26.Enabled = false;
            this.xAlarmListViewSubItem26.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem26.Image = null;
            this.xAlarmListViewSubItem26.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem26.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem26.InheritFont = true;
            this.xAlarmListViewSubItem26.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem26.Text = "0.00E-00";
            // 
            // m_loReiErrorItem
            // 
            this.m_loReiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loReiErrorItem.Enabled = true;
            this.m_loReiErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loReiErrorItem.HistoryIndicatorPresent = true;
            this.m_loReiErrorItem.HistoryOn = false;
            this.m_loReiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loReiErrorItem.Image = null;
            this.m_loReiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loReiErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loReiErrorItem.InheritFont = true;
            this.m_loReiErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loReiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loReiErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem27,
            this.xAlarmListViewSubItem28,
            this.xAlarmListViewSubItem29});
            this.m_loReiErrorItem.Text = "REI-V";
            // 
            // xAlarmListViewSubItem27
            // 
            this.xAlarmListViewSubItem27.Enabled = false;
            this.xAlarmListViewSubItem27.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem27.Image = null;
            this.xAlarmListViewSubItem27.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem27.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem27.InheritFont = true;
            this.xAlarmListViewSubItem27.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem27.Text = "0";
            // 
            // xAlarmListViewSubItem28
            // 
            this.xAlarmListViewSubItem28.Enabled = false;
            this.xAlarmListViewSubItem28.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem28.Image = null;
            this.xAlarmListViewSubItem28.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem28.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem28.InheritFont = true;
            this.xAlarmListViewSubItem28.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem28.Text = "0";
            // 
            // xAlarmListViewSubItem29
            // 
            this.xAlarmListViewSubItem29.Enabled = false;
            this.xAlarmListViewSubItem29.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem29.Image = null;
            this.xAlarmListViewSubItem29.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem29.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem29.InheritFont = true;
            this.xAlarmListViewSubItem29.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem29.Text = "0.00E-00";
            // 
            // m_lblErrorRate
            // 
            this.m_lblErrorRate.AvsRegistrationName = "lblErrorRate";
            this.m_lblErrorRate.BackColor = System.Drawing.Color.Transparent;
            this.m_lblErrorRate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrorRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorRate.Location = new System.Drawing.Point(224, 2);
            this.m_lblErrorRate.Name = "m_lblErrorRate";
            this.m_lblErrorRate.Size = new System.Drawing.Size(38, 14);
            this.m_lblErrorRate.TabIndex = 20;
            this.m_lblErrorRate.Text = "Rate";
            // 
            // m_lblErrorCount
            // 
            this.m_lblErrorCount.AvsRegistrationName = "lblErrorCount";
            this.m_lblErrorCount.BackColor = System.Drawing.Color.Transparent;
            this.m_lblErrorCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrorCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorCount.Location = new System.Drawing.Point(154, 2);
            this.m_lblErrorCount.Name = "m_lblErrorCount";
            this.m_lblErrorCount.Size = new System.Drawing.Size(42, 12);
            this.m_lblErrorCount.TabIndex = 19;
            this.m_lblErrorCount.Text = "Count";
            // 
            // LoErrorsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstErrorLop);
            this.Controls.Add(this.m_lblErrorRate);
            this.Controls.Add(this.m_lblErrorCount);
            this.Controls.Add(this.m_lblErrors);
            this.Controls.Add(this.m_lblErrorsSeconds);
            this.Name = "LoErrorsDetailedAppControl";
            this.Size = new System.Drawing.Size(310, 61);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorRate;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorCount;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrors;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorsSeconds;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstErrorLop;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loBip2ErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem24;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem25;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem26;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loReiErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem27;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem28;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem29;


    }
}
