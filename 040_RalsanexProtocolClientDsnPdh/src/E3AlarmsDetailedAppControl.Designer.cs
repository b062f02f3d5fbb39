using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E3AlarmsDetailedAppControl
    {
        private System.ComponentModel.IContainer components;
        private XAlarmListViewItem m_lofAlarmItem;
        private XAlarmListViewItem m_aisAlarmItem;
        private XAlarmListViewItem m_raiAlarmItem;
        private XAlarmListView m_lstAlarmE3;
        private XTransparentLabel m_lblAlarmsSeconds;
        private XTransparentLabel m_lblAlarms;

        #region " Component Designer generated code "

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.m_lstAlarmE3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            m_lofAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem lofSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem lofSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem lofSubItem3 = new XAlarmListViewSubItem();
            m_aisAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem aisSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem aisSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem aisSubItem3 = new XAlarmListViewSubItem();
            m_raiAlarmItem = new XAlarmListViewItem();
            XAlarmListViewSubItem raiSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem raiSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem raiSubItem3 = new XAlarmListViewSubItem();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstAlarmE3
            // 
            this.m_lstAlarmE3.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmE3.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE3.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmE3.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmE3.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmE3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            XAlarmListViewColumn XAlarmListViewColumn1 = new XAlarmListViewColumn();
            XAlarmListViewColumn XAlarmListViewColumn2 = new XAlarmListViewColumn();
            XAlarmListViewColumn1.Width = 70;
            XAlarmListViewColumn2.Width = 70;
            this.m_lstAlarmE3.Columns.AddRange(new Kernos.Windows.Controls.XAlarmListViewColumn[] { XAlarmListViewColumn1, XAlarmListViewColumn2 });
            this.m_lstAlarmE3.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmE3.Font = new System.Drawing.Font("Tahoma", 9.0F);
            this.m_lstAlarmE3.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmE3.HistoryIndicatorPresent = true;
            this.m_lstAlarmE3.HistoryIndicatorWidth = 14;
            this.m_lstAlarmE3.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE3.ItemHeight = 20;
            this.m_lstAlarmE3.AutoSize = false;
            this.m_lstAlarmE3.HistoryMode = Kernos.Windows.Controls.HistoryMode.DualMode;
            m_lofAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            m_lofAlarmItem.Enabled = true;
            m_lofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9.0F);
            m_lofAlarmItem.HistoryIndicatorPresent = true;
            m_lofAlarmItem.HistoryOn = false;
            m_lofAlarmItem.Image = null;
            m_lofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            m_lofAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_lofAlarmItem.InheritFont = true;
            m_lofAlarmItem.InheritHistoryIndicatorPresence = true;
            m_lofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            lofSubItem1.Enabled = false;
            lofSubItem1.Font = new System.Drawing.Font("Tahoma", 9.0F);
            lofSubItem1.Image = null;
            lofSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lofSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            lofSubItem1.InheritFont = true;
            lofSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            lofSubItem1.Text = null;
            lofSubItem2.Enabled = false;
            lofSubItem2.Font = new System.Drawing.Font("Tahoma", 9.0F);
            lofSubItem2.Image = null;
            lofSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lofSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            lofSubItem2.InheritFont = true;
            lofSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            lofSubItem2.Text = null;
            lofSubItem3.Enabled = false;
            lofSubItem3.Font = new System.Drawing.Font("Tahoma", 9.0F);
            lofSubItem3.Image = null;
            lofSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lofSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            lofSubItem3.InheritFont = true;
            lofSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            lofSubItem3.Text = null;
            m_lofAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] { lofSubItem1, lofSubItem2, lofSubItem3 });
            m_lofAlarmItem.Text = "LOF";
            m_aisAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            m_aisAlarmItem.Enabled = true;
            m_aisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9.0F);
            m_aisAlarmItem.HistoryIndicatorPresent = true;
            m_aisAlarmItem.HistoryOn = false;
            m_aisAlarmItem.Image = null;
            m_aisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            m_aisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_aisAlarmItem.InheritFont = true;
            m_aisAlarmItem.InheritHistoryIndicatorPresence = true;
            m_aisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            aisSubItem1.Enabled = false;
            aisSubItem1.Font = new System.Drawing.Font("Tahoma", 9.0F);
            aisSubItem1.Image = null;
            aisSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            aisSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            aisSubItem1.InheritFont = true;
            aisSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            aisSubItem1.Text = null;
            aisSubItem2.Enabled = false;
            aisSubItem2.Font = new System.Drawing.Font("Tahoma", 9.0F);
            aisSubItem2.Image = null;
            aisSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            aisSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            aisSubItem2.InheritFont = true;
            aisSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            aisSubItem2.Text = null;
            aisSubItem3.Enabled = false;
            aisSubItem3.Font = new System.Drawing.Font("Tahoma", 9.0F);
            aisSubItem3.Image = null;
            aisSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            aisSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            aisSubItem3.InheritFont = true;
            aisSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            aisSubItem3.Text = null;
            m_aisAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] { aisSubItem1, aisSubItem2, aisSubItem3 });
            m_aisAlarmItem.Text = "AIS";
            m_raiAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            m_raiAlarmItem.Enabled = true;
            m_raiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9.0F);
            m_raiAlarmItem.HistoryIndicatorPresent = true;
            m_raiAlarmItem.HistoryOn = false;
            m_raiAlarmItem.Image = null;
            m_raiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            m_raiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_raiAlarmItem.InheritFont = true;
            m_raiAlarmItem.InheritHistoryIndicatorPresence = true;
            m_raiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            raiSubItem1.Enabled = false;
            raiSubItem1.Font = new System.Drawing.Font("Tahoma", 9.0F);
            raiSubItem1.Image = null;
            raiSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            raiSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            raiSubItem1.InheritFont = true;
            raiSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            raiSubItem1.Text = null;
            raiSubItem2.Enabled = false;
            raiSubItem2.Font = new System.Drawing.Font("Tahoma", 9.0F);
            raiSubItem2.Image = null;
            raiSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            raiSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            raiSubItem2.InheritFont = true;
            raiSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            raiSubItem2.Text = null;
            raiSubItem3.Enabled = false;
            raiSubItem3.Font = new System.Drawing.Font("Tahoma", 9.0F);
            raiSubItem3.Image = null;
            raiSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            raiSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            raiSubItem3.InheritFont = true;
            raiSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            raiSubItem3.Text = null;
            m_raiAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] { raiSubItem1, raiSubItem2, raiSubItem3 });
            m_raiAlarmItem.Text = "RAI";
            this.m_lstAlarmE3.Items.AddRange(new Kernos.Windows.Controls.XAlarmListViewItem[] { m_aisAlarmItem, m_lofAlarmItem, m_raiAlarmItem });
            this.m_lstAlarmE3.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarmE3.Name = "m_lstAlarmE3";
            this.m_lstAlarmE3.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmE3.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE3.Size = new System.Drawing.Size(150, 62);
            this.m_lstAlarmE3.TabIndex = 312;
            this.m_lstAlarmE3.TabStop = false;
            this.m_lstAlarmE3.Text = "xAlarmListView1";
            // 
            // m_lblAlarmsSeconds
            // 
            this.m_lblAlarmsSeconds.AutoSize = true;
            this.m_lblAlarmsSeconds.AvsRegistrationName = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarmsSeconds.Font = new System.Drawing.Font("Tahoma", 9.0F);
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
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(0, 180, 206, 231);
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarms.Location = new System.Drawing.Point(1, 2);
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size(48, 14);
            this.m_lblAlarms.TabIndex = 313;
            this.m_lblAlarms.Text = "Alarms";
            // 
            // E3AlarmsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmE3);
            this.Controls.Add(this.m_lblAlarmsSeconds);
            this.Controls.Add(this.m_lblAlarms);
            this.Name = "E3AlarmsDetailedAppControl";
            this.Size = new System.Drawing.Size(150, 82);
            this.AutoSize = false;
            this.ResumeLayout(false);
        }

        #endregion
        public IAlarmErrorAppendageViewItem LofAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem AisAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; private set; }
    }
}
