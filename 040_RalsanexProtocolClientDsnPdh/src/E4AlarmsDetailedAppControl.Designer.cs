using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E4AlarmsDetailedAppControl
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
            this.m_lofAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_aisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_raiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem11 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lstAlarmE4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstAlarmE4
            // 
            this.m_lstAlarmE4.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmE4.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE4.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmE4.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmE4.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmE4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 70;
            this.m_lstAlarmE4.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_lstAlarmE4.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmE4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmE4.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmE4.HistoryIndicatorPresent = true;
            this.m_lstAlarmE4.HistoryIndicatorWidth = 14;
            this.m_lstAlarmE4.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE4.ItemHeight = 20;
            this.m_lstAlarmE4.AutoSize = false;
            this.m_lstAlarmE4.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            // 
            // m_lofAlarmItem
            // 
            this.m_lofAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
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
            this.m_lofAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1,
            xAlarmListViewSubItem2,
            xAlarmListViewSubItem3});
            this.m_lofAlarmItem.Text = "LOF";
            // 
            // m_aisAlarmItem
            // 
            this.m_aisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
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
            xAlarmListViewSubItem6.Enabled = false;
            xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem6.Image = null;
            xAlarmListViewSubItem6.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem6.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem6.InheritFont = true;
            xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem6.Text = null;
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
            this.m_aisAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem6,
            xAlarmListViewSubItem7,
            xAlarmListViewSubItem8});
            this.m_aisAlarmItem.Text = "AIS";
            // 
            // m_raiAlarmItem
            // 
            this.m_raiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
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
            xAlarmListViewSubItem9.Enabled = false;
            xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem9.Image = null;
            xAlarmListViewSubItem9.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem9.InheritFont = true;
            xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem9.Text = null;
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
            this.m_raiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem9,
            xAlarmListViewSubItem10,
            xAlarmListViewSubItem11});
            this.m_raiAlarmItem.Text = "RAI";
            // 
            // m_lstAlarmE4
            // 
            this.m_lstAlarmE4.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_aisAlarmItem,
            this.m_lofAlarmItem,
            this.m_raiAlarmItem});
            this.m_lstAlarmE4.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarmE4.Name = "m_lstAlarmE4";
            this.m_lstAlarmE4.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmE4.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE4.Size = new System.Drawing.Size(150, 62);
            this.m_lstAlarmE4.TabIndex = 312;
            this.m_lstAlarmE4.TabStop = false;
            this.m_lstAlarmE4.Text = "xAlarmListView1";
            // 
            // m_lblAlarmsSeconds
            // 
            this.m_lblAlarmsSeconds.AutoSize = true;
            this.m_lblAlarmsSeconds.AvsRegistrationName = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarmsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAlarmsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds.Location = new System.Drawing.Point(84, 2);
            this.m_lblAlarmsSeconds.Name = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds.TabIndex = 319;
            this.m_lblAlarmsSeconds.Text = "Seconds";
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AutoSize = true;
            this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarms.Location = new System.Drawing.Point(1, 2);
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size(48, 14);
            this.m_lblAlarms.TabIndex = 313;
            this.m_lblAlarms.Text = "Alarms";
            // 
            // E4AlarmsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmE4);
            this.Controls.Add(this.m_lblAlarmsSeconds);
            this.Controls.Add(this.m_lblAlarms);
            this.Name = "E4AlarmsDetailedAppControl";
            this.Size = new System.Drawing.Size(150, 82);
            this.AutoSize = false;
            this.ResumeLayout(false);
        }

        #endregion
        private XAlarmListViewItem m_lofAlarmItem;
        private XAlarmListViewItem m_aisAlarmItem;
        private XAlarmListViewItem m_raiAlarmItem;
        private XAlarmListView m_lstAlarmE4;
        private XTransparentLabel m_lblAlarmsSeconds;
        private XTransparentLabel m_lblAlarms;
    }
}
