namespace Ralsanex.Protocol.Client.DsnPdh
{
   partial class E1AlarmsCondensedAppControl
   {
      private System.ComponentModel.IContainer components;

      private Kernos.Windows.Controls.XAlarmListViewItem m_lofAlarmItem;
      private Kernos.Windows.Controls.XAlarmListViewItem m_aisAlarmItem;
      private Kernos.Windows.Controls.XAlarmListViewItem m_raiAlarmItem;
      private Kernos.Windows.Controls.XAlarmListViewItem m_ts16AisAlarmItem;
      private Kernos.Windows.Controls.XAlarmListViewItem m_lomfAlarmItem;
      private Kernos.Windows.Controls.XAlarmListViewItem m_raiMfAlarmItem;
      private Kernos.Windows.Controls.XAlarmListView m_lstAlarmE1;

      private void InitializeComponent()
      {
          Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Kernos.Windows.Controls.XAlarmListViewColumn();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem11 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem12 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem13 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem14 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem15 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem16 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem17 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem18 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          this.m_lofAlarmItem = new Kernos.Windows.Controls.XAlarmListViewItem();
          this.m_aisAlarmItem = new Kernos.Windows.Controls.XAlarmListViewItem();
          this.m_raiAlarmItem = new Kernos.Windows.Controls.XAlarmListViewItem();
          this.m_lomfAlarmItem = new Kernos.Windows.Controls.XAlarmListViewItem();
          this.m_ts16AisAlarmItem = new Kernos.Windows.Controls.XAlarmListViewItem();
          this.m_raiMfAlarmItem = new Kernos.Windows.Controls.XAlarmListViewItem();
          this.m_lstAlarmE1 = new Kernos.Windows.Controls.XAlarmListView();
          this.SuspendLayout();
          // 
          // m_lstAlarmE1
          // 
          this.m_lstAlarmE1.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
          this.m_lstAlarmE1.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_lstAlarmE1.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
          this.m_lstAlarmE1.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
          this.m_lstAlarmE1.BackColor = System.Drawing.Color.Transparent;
          this.m_lstAlarmE1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
          xAlarmListViewColumn1.Width = 70;
          this.m_lstAlarmE1.Columns.AddRange(new Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
          this.m_lstAlarmE1.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
          this.m_lstAlarmE1.Font = new System.Drawing.Font("Tahoma", 9F);
          this.m_lstAlarmE1.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lstAlarmE1.HistoryIndicatorPresent = true;
          this.m_lstAlarmE1.HistoryIndicatorWidth = 14;
          this.m_lstAlarmE1.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
          this.m_lstAlarmE1.ItemHeight = 20;
          this.m_lstAlarmE1.Location = new System.Drawing.Point(0, 0);
          this.m_lstAlarmE1.Name = "m_lstAlarmE1";
          this.m_lstAlarmE1.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
          this.m_lstAlarmE1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_lstAlarmE1.Size = new System.Drawing.Size(90, 122);
          this.m_lstAlarmE1.TabIndex = 312;
          this.m_lstAlarmE1.TabStop = false;
          this.m_lstAlarmE1.Text = "xAlarmListView1";
          this.m_lstAlarmE1.AutoSize = false;
          this.m_lstAlarmE1.HistoryMode = Kernos.Windows.Controls.HistoryMode.DualMode;
          // 
          // m_lofAlarmItem
          // 
          this.m_lofAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.NotAvailable;
          this.m_lofAlarmItem.Enabled = true;
          this.m_lofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
          this.m_lofAlarmItem.HistoryIndicatorPresent = true;
          this.m_lofAlarmItem.HistoryOn = false;
          this.m_lofAlarmItem.Image = null;
          this.m_lofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
          this.m_lofAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          this.m_lofAlarmItem.InheritFont = true;
          this.m_lofAlarmItem.InheritHistoryIndicatorPresence = true;
          this.m_lofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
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
          this.m_lofAlarmItem.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
                            xAlarmListViewSubItem1,
                            xAlarmListViewSubItem2,
                            xAlarmListViewSubItem3});
          this.m_lofAlarmItem.Text = "LOF";
          // 
          // m_aisAlarmItem
          // 
          this.m_aisAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.NotAvailable;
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
          xAlarmListViewSubItem4.Enabled = false;
          xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem4.Image = null;
          xAlarmListViewSubItem4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem4.InheritFont = true;
          xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem4.Text = null;
          xAlarmListViewSubItem5.Enabled = false;
          xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem5.Image = null;
          xAlarmListViewSubItem5.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem5.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem5.InheritFont = true;
          xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem5.Text = null;
          xAlarmListViewSubItem6.Enabled = false;
          xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem6.Image = null;
          xAlarmListViewSubItem6.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem6.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem6.InheritFont = true;
          xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem6.Text = null;
          this.m_aisAlarmItem.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
                            xAlarmListViewSubItem4,
                            xAlarmListViewSubItem5,
                            xAlarmListViewSubItem6});
          this.m_aisAlarmItem.Text = "AIS";
          // 
          // m_raiAlarmItem
          // 
          this.m_raiAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.NotAvailable;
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
          xAlarmListViewSubItem7.Enabled = false;
          xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem7.Image = null;
          xAlarmListViewSubItem7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem7.InheritFont = true;
          xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem7.Text = null;
          xAlarmListViewSubItem8.Enabled = false;
          xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem8.Image = null;
          xAlarmListViewSubItem8.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem8.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem8.InheritFont = true;
          xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem8.Text = null;
          xAlarmListViewSubItem9.Enabled = false;
          xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem9.Image = null;
          xAlarmListViewSubItem9.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem9.InheritFont = true;
          xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem9.Text = null;
          this.m_raiAlarmItem.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
                            xAlarmListViewSubItem7,
                            xAlarmListViewSubItem8,
                            xAlarmListViewSubItem9});
          this.m_raiAlarmItem.Text = "RAI";
          // 
          // m_lomfAlarmItem
          // 
          this.m_lomfAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.NotAvailable;
          this.m_lomfAlarmItem.Enabled = true;
          this.m_lomfAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
          this.m_lomfAlarmItem.HistoryIndicatorPresent = true;
          this.m_lomfAlarmItem.HistoryOn = false;
          this.m_lomfAlarmItem.Image = null;
          this.m_lomfAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
          this.m_lomfAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          this.m_lomfAlarmItem.InheritFont = true;
          this.m_lomfAlarmItem.InheritHistoryIndicatorPresence = true;
          this.m_lomfAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem10.Enabled = false;
          xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem10.Image = null;
          xAlarmListViewSubItem10.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem10.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem10.InheritFont = true;
          xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem10.Text = null;
          xAlarmListViewSubItem11.Enabled = false;
          xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem11.Image = null;
          xAlarmListViewSubItem11.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem11.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem11.InheritFont = true;
          xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem11.Text = null;
          xAlarmListViewSubItem12.Enabled = false;
          xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem12.Image = null;
          xAlarmListViewSubItem12.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem12.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem12.InheritFont = true;
          xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem12.Text = null;
          this.m_lomfAlarmItem.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
                            xAlarmListViewSubItem10,
                            xAlarmListViewSubItem11,
                            xAlarmListViewSubItem12});
          this.m_lomfAlarmItem.Text = "LOMF";
          // 
          // m_ts16AisAlarmItem
          // 
          this.m_ts16AisAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.NotAvailable;
          this.m_ts16AisAlarmItem.Enabled = true;
          this.m_ts16AisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
          this.m_ts16AisAlarmItem.HistoryIndicatorPresent = true;
          this.m_ts16AisAlarmItem.HistoryOn = false;
          this.m_ts16AisAlarmItem.Image = null;
          this.m_ts16AisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          this.m_ts16AisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          this.m_ts16AisAlarmItem.InheritFont = true;
          this.m_ts16AisAlarmItem.InheritHistoryIndicatorPresence = true;
          this.m_ts16AisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem13.Enabled = false;
          xAlarmListViewSubItem13.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem13.Image = null;
          xAlarmListViewSubItem13.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem13.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem13.InheritFont = true;
          xAlarmListViewSubItem13.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem13.Text = null;
          xAlarmListViewSubItem14.Enabled = false;
          xAlarmListViewSubItem14.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem14.Image = null;
          xAlarmListViewSubItem14.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem14.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem14.InheritFont = true;
          xAlarmListViewSubItem14.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem14.Text = null;
          xAlarmListViewSubItem15.Enabled = false;
          xAlarmListViewSubItem15.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem15.Image = null;
          xAlarmListViewSubItem15.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem15.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem15.InheritFont = true;
          xAlarmListViewSubItem15.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem15.Text = null;
          this.m_ts16AisAlarmItem.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
                            xAlarmListViewSubItem13,
                            xAlarmListViewSubItem14,
                            xAlarmListViewSubItem15});
          this.m_ts16AisAlarmItem.Text = "TS16 AIS";
          // 
          // m_raiMfAlarmItem
          // 
          this.m_raiMfAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.NotAvailable;
          this.m_raiMfAlarmItem.Enabled = true;
          this.m_raiMfAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
          this.m_raiMfAlarmItem.HistoryIndicatorPresent = true;
          this.m_raiMfAlarmItem.HistoryOn = false;
          this.m_raiMfAlarmItem.Image = null;
          this.m_raiMfAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
          this.m_raiMfAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          this.m_raiMfAlarmItem.InheritFont = true;
          this.m_raiMfAlarmItem.InheritHistoryIndicatorPresence = true;
          this.m_raiMfAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem16.Enabled = false;
          xAlarmListViewSubItem16.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem16.Image = null;
          xAlarmListViewSubItem16.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem16.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem16.InheritFont = true;
          xAlarmListViewSubItem16.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem16.Text = null;
          xAlarmListViewSubItem17.Enabled = false;
          xAlarmListViewSubItem17.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem17.Image = null;
          xAlarmListViewSubItem17.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem17.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem17.InheritFont = true;
          xAlarmListViewSubItem17.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem17.Text = null;
          xAlarmListViewSubItem18.Enabled = false;
          xAlarmListViewSubItem18.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem18.Image = null;
          xAlarmListViewSubItem18.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
          xAlarmListViewSubItem18.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem18.InheritFont = true;
          xAlarmListViewSubItem18.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem18.Text = null;
          this.m_raiMfAlarmItem.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
                            xAlarmListViewSubItem16,
                            xAlarmListViewSubItem17,
                            xAlarmListViewSubItem18});
          this.m_raiMfAlarmItem.Text = "RAI MF";
          this.m_lstAlarmE1.Items.AddRange(new Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_aisAlarmItem,
            this.m_lofAlarmItem,            
            this.m_raiAlarmItem,
            this.m_ts16AisAlarmItem,
            this.m_lomfAlarmItem,
            this.m_raiMfAlarmItem});
          // 
          // E1AlarmsCondensedAppControl
          // 
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.Controls.Add(this.m_lstAlarmE1);          
          this.Name = "E1AlarmsCondensedAppControl";
          this.Size = new System.Drawing.Size(90, 122);
          this.AutoSize = false;
          this.ResumeLayout(false);
      }
   }
}
