namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DS1AlarmsCondensedAppControl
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
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn XAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_aisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem XAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem XAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem XAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_raiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem XAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem XAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem XAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_oofAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem XAlarmListViewSubItem11 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem XAlarmListViewSubItem12 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem XAlarmListViewSubItem13 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lstAlarmDs1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.SuspendLayout();
            // 
            // m_lstAlarmDs1
            // 
            this.m_lstAlarmDs1.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmDs1.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmDs1.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmDs1.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmDs1.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmDs1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            XAlarmListViewColumn1.Width = 72;
            this.m_lstAlarmDs1.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            XAlarmListViewColumn1});
            this.m_lstAlarmDs1.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmDs1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmDs1.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmDs1.HistoryIndicatorPresent = true;
            this.m_lstAlarmDs1.HistoryIndicatorWidth = 14;
            this.m_lstAlarmDs1.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmDs1.ItemHeight = 20;
            this.m_lstAlarmDs1.Location = new System.Drawing.Point(0, 0);
            this.m_lstAlarmDs1.Name = "m_lstAlarmDs1";
            this.m_lstAlarmDs1.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmDs1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmDs1.Size = new System.Drawing.Size(90, 62);
            this.m_lstAlarmDs1.TabIndex = 312;
            this.m_lstAlarmDs1.TabStop = false;
            this.m_lstAlarmDs1.Text = "m_lstAlarmDs1";
            this.m_lstAlarmDs1.AutoSize = false;
            this.m_lstAlarmDs1.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            // 
            // m_aisAlarmItem
            // 
            this.m_aisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_aisAlarmItem.Enabled = true;
            this.m_aisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_aisAlarmItem.HistoryIndicatorPresent = true;
            this.m_aisAlarmItem.HistoryOn = false;
            this.m_aisAlarmItem.Image = null;
            this.m_aisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_aisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_aisAlarmItem.InheritFont = true;
            this.m_aisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_aisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem3.Enabled = false;
            XAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            XAlarmListViewSubItem3.Image = null;
            XAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            XAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            XAlarmListViewSubItem3.InheritFont = true;
            XAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem3.Text = null;
            XAlarmListViewSubItem4.Enabled = false;
            XAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            XAlarmListViewSubItem4.Image = null;
            XAlarmListViewSubItem4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            XAlarmListViewSubItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            XAlarmListViewSubItem4.InheritFont = true;
            XAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem4.Text = null;
            XAlarmListViewSubItem5.Enabled = false;
            XAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            XAlarmListViewSubItem5.Image = null;
            XAlarmListViewSubItem5.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            XAlarmListViewSubItem5.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            XAlarmListViewSubItem5.InheritFont = true;
            XAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem5.Text = null;
            this.m_aisAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            XAlarmListViewSubItem3,
            XAlarmListViewSubItem4,
            XAlarmListViewSubItem5});
            this.m_aisAlarmItem.Text = "AIS";
            // 
            // m_raiAlarmItem
            // 
            this.m_raiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_raiAlarmItem.Enabled = true;
            this.m_raiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_raiAlarmItem.HistoryIndicatorPresent = true;
            this.m_raiAlarmItem.HistoryOn = false;
            this.m_raiAlarmItem.Image = null;
            this.m_raiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_raiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_raiAlarmItem.InheritFont = true;
            this.m_raiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_raiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem7.Enabled = false;
            XAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            XAlarmListViewSubItem7.Image = null;
            XAlarmListViewSubItem7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            XAlarmListViewSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            XAlarmListViewSubItem7.InheritFont = true;
            XAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem7.Text = null;
            XAlarmListViewSubItem8.Enabled = false;
            XAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            XAlarmListViewSubItem8.Image = null;
            XAlarmListViewSubItem8.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            XAlarmListViewSubItem8.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            XAlarmListViewSubItem8.InheritFont = true;
            XAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem8.Text = null;
            XAlarmListViewSubItem9.Enabled = false;
            XAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            XAlarmListViewSubItem9.Image = null;
            XAlarmListViewSubItem9.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            XAlarmListViewSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            XAlarmListViewSubItem9.InheritFont = true;
            XAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem9.Text = null;
            this.m_raiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            XAlarmListViewSubItem7,
            XAlarmListViewSubItem8,
            XAlarmListViewSubItem9});
            this.m_raiAlarmItem.Text = "RAI";
            // 
            // m_oofAlarmItem
            // 
            this.m_oofAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_oofAlarmItem.Enabled = true;
            this.m_oofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_oofAlarmItem.HistoryIndicatorPresent = true;
            this.m_oofAlarmItem.HistoryOn = false;
            this.m_oofAlarmItem.Image = null;
            this.m_oofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_oofAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_oofAlarmItem.InheritFont = true;
            this.m_oofAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_oofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem11.Enabled = false;
            XAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            XAlarmListViewSubItem11.Image = null;
            XAlarmListViewSubItem11.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            XAlarmListViewSubItem11.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            XAlarmListViewSubItem11.InheritFont = true;
            XAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem11.Text = null;
            XAlarmListViewSubItem12.Enabled = false;
            XAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
            XAlarmListViewSubItem12.Image = null;
            XAlarmListViewSubItem12.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            XAlarmListViewSubItem12.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            XAlarmListViewSubItem12.InheritFont = true;
            XAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem12.Text = null;
            XAlarmListViewSubItem13.Enabled = false;
            XAlarmListViewSubItem13.Font = new System.Drawing.Font("Tahoma", 9F);
            XAlarmListViewSubItem13.Image = null;
            XAlarmListViewSubItem13.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            XAlarmListViewSubItem13.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            XAlarmListViewSubItem13.InheritFont = true;
            XAlarmListViewSubItem13.StringAlignment = System.Drawing.StringAlignment.Near;
            XAlarmListViewSubItem13.Text = null;
            this.m_oofAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            XAlarmListViewSubItem11,
            XAlarmListViewSubItem12,
            XAlarmListViewSubItem13});
            this.m_oofAlarmItem.Text = "OOF";
            // 
            // DS1AlarmsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_lstAlarmDs1);
            this.Name = "DS1AlarmsCondensedAppControl";
            this.Size = new System.Drawing.Size(90, 62);
            this.AutoSize = false;
            this.m_lstAlarmDs1.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_aisAlarmItem,
            this.m_oofAlarmItem,
            this.m_raiAlarmItem});

            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_aisAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_raiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_oofAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmDs1;
    }
}
