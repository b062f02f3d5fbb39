using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DS3AlarmsDetailedDisplay1AppControl
    {
        private System.ComponentModel.IContainer components;
        private XAlarmListViewItem m_aisAlarmItem;
        private XAlarmListViewItem m_rdiAlarmItem;
        private XAlarmListViewItem m_idleAlarmItem;
        private XAlarmListViewItem m_oofAlarmItem;
        private XAlarmListView m_lstAlarmDs3;
        private XTransparentLabel m_lblAlarmsSeconds;
        private XTransparentLabel m_lblAlarms;
        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn IdleStateWarning = new XAlarmListViewColumn();
            XAlarmListViewColumn DownStream = new XAlarmListViewColumn();
            m_aisAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem3 = new XAlarmListViewSubItem();
            m_rdiAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem4 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem5 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem6 = new XAlarmListViewSubItem();
            m_idleAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem7 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem8 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem9 = new XAlarmListViewSubItem();
            m_oofAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem10 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem11 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem12 = new XAlarmListViewSubItem();
            m_lstAlarmDs3 = new XAlarmListView();
            m_lblAlarmsSeconds = new XTransparentLabel();
            m_lblAlarms = new XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstAlarmDs3
            // 
            this.m_lstAlarmDs3.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmDs3.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmDs3.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmDs3.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmDs3.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmDs3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            IdleStateWarning.Width = 70;
            DownStream.Width = 70;
            this.m_lstAlarmDs3.Columns.AddRange(new XAlarmListViewColumn[] {
            IdleStateWarning,
            DownStream});
            this.m_lstAlarmDs3.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmDs3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmDs3.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmDs3.HistoryIndicatorPresent = true;
            this.m_lstAlarmDs3.HistoryIndicatorWidth = 14;
            this.m_lstAlarmDs3.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmDs3.ItemHeight = 20;
            this.m_lstAlarmDs3.Items.AddRange(new XAlarmListViewItem[] { this.m_aisAlarmItem, this.m_oofAlarmItem, this.m_idleAlarmItem, this.m_rdiAlarmItem });
            this.m_lstAlarmDs3.Size = new System.Drawing.Size(150, 81);
            this.m_lstAlarmDs3.AutoSize = false;
            this.m_lstAlarmDs3.HistoryMode = HistoryMode.DualMode;
            this.m_lstAlarmDs3.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarmDs3.Name = "m_lstAlarmDs3";
            this.m_lstAlarmDs3.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmDs3.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmDs3.TabIndex = 312;
            this.m_lstAlarmDs3.TabStop = false;
            this.m_lstAlarmDs3.Text = "m_lstAlarmDs3";
            // 
            // m_aisAlarmItem
            // 
            this.m_aisAlarmItem.AlarmState = XAlarmState.AlarmOn;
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
            this.m_aisAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1,
            xAlarmListViewSubItem2,
            xAlarmListViewSubItem3});
            this.m_aisAlarmItem.Text = "AIS";
            // 
            // m_rdiAlarmItem
            // 
            this.m_rdiAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_rdiAlarmItem.Enabled = true;
            this.m_rdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_rdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_rdiAlarmItem.HistoryOn = false;
            this.m_rdiAlarmItem.Image = null;
            this.m_rdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_rdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_rdiAlarmItem.InheritFont = true;
            this.m_rdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_rdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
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
            this.m_rdiAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4,
            xAlarmListViewSubItem5,
            xAlarmListViewSubItem6});
            this.m_rdiAlarmItem.Text = "RDI";
            // 
            // m_idleAlarmItem
            // 
            this.m_idleAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_idleAlarmItem.Enabled = true;
            this.m_idleAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_idleAlarmItem.HistoryIndicatorPresent = true;
            this.m_idleAlarmItem.HistoryOn = false;
            this.m_idleAlarmItem.Image = null;
            this.m_idleAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_idleAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_idleAlarmItem.InheritFont = true;
            this.m_idleAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_idleAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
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
            this.m_idleAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            xAlarmListViewSubItem7,
            xAlarmListViewSubItem8,
            xAlarmListViewSubItem9});
            this.m_idleAlarmItem.Text = "Idle";
            // 
            // m_oofAlarmItem
            // 
            this.m_oofAlarmItem.AlarmState = XAlarmState.AlarmOn;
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
            this.m_oofAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            xAlarmListViewSubItem10,
            xAlarmListViewSubItem11,
            xAlarmListViewSubItem12});
            this.m_oofAlarmItem.Text = "OOF";
            // 
            // m_lblAlarmsSeconds
            // 
            this.m_lblAlarmsSeconds.AutoSize = true;
            this.m_lblAlarmsSeconds.AvsRegistrationName = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAlarmsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAlarmsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds.Location = new System.Drawing.Point(84, 1);
            this.m_lblAlarmsSeconds.Name = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds.TabIndex = 319;
            this.m_lblAlarmsSeconds.Text = "Seconds";
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AutoSize = true;
            this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            this.m_lblAlarms.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarms.Location = new System.Drawing.Point(1, 1);
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size(48, 14);
            this.m_lblAlarms.TabIndex = 313;
            this.m_lblAlarms.Text = "Alarms";
            // 
            // DS3AlarmsDetailedDisplay1AppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblAlarms);
            this.Controls.Add(this.m_lblAlarmsSeconds);
            this.Controls.Add(this.m_lstAlarmDs3);
            this.Name = "DS3AlarmsDetailedDisplay1AppControl";
            this.Size = new System.Drawing.Size(150, 102);
            this.AutoSize = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
