namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class LopTcmAlarmsCondensedAppControl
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
            this.m_lstAlarmTcmLo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_loTcmUneqAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmLtcAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmIAisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmOdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmTimAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmRdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.SuspendLayout();
            // 
            // m_lstAlarmTcmLo
            // 
            this.m_lstAlarmTcmLo.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmTcmLo.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmTcmLo.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmTcmLo.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmTcmLo.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmTcmLo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 100;
            this.m_lstAlarmTcmLo.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_lstAlarmTcmLo.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmTcmLo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmTcmLo.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmTcmLo.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmTcmLo.HistoryIndicatorPresent = true;
            this.m_lstAlarmTcmLo.HistoryIndicatorWidth = 14;
            this.m_lstAlarmTcmLo.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstAlarmTcmLo.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmTcmLo.ItemHeight = 20;
            this.m_lstAlarmTcmLo.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_loTcmUneqAlarmItem,
            this.m_loTcmLtcAlarmItem,
            this.m_loTcmIAisAlarmItem,
            this.m_loTcmOdiAlarmItem,
            this.m_loTcmTimAlarmItem,
            this.m_loTcmRdiAlarmItem});
            this.m_lstAlarmTcmLo.Location = new System.Drawing.Point(0, 0);
            this.m_lstAlarmTcmLo.Name = "m_lstAlarmTcmLo";
            this.m_lstAlarmTcmLo.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmTcmLo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmTcmLo.Size = new System.Drawing.Size(86, 121);
            this.m_lstAlarmTcmLo.TabIndex = 19;
            this.m_lstAlarmTcmLo.TabStop = false;
            this.m_lstAlarmTcmLo.Text = "xAlarmListView1";
            // 
            // m_loTcmUneqAlarmItem
            // 
            this.m_loTcmUneqAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmUneqAlarmItem.Enabled = true;
            this.m_loTcmUneqAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmUneqAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmUneqAlarmItem.HistoryOn = false;
            this.m_loTcmUneqAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmUneqAlarmItem.Image = null;
            this.m_loTcmUneqAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmUneqAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmUneqAlarmItem.InheritFont = true;
            this.m_loTcmUneqAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmUneqAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmUneqAlarmItem.Text = "LPTC-UNEQ";
            // 
            // m_loTcmLtcAlarmItem
            // 
            this.m_loTcmLtcAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmLtcAlarmItem.Enabled = true;
            this.m_loTcmLtcAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmLtcAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmLtcAlarmItem.HistoryOn = false;
            this.m_loTcmLtcAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmLtcAlarmItem.Image = null;
            this.m_loTcmLtcAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmLtcAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmLtcAlarmItem.InheritFont = true;
            this.m_loTcmLtcAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmLtcAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmLtcAlarmItem.Text = "LPTC-LTC";
            // 
            // m_loTcmIAisAlarmItem
            // 
            this.m_loTcmIAisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmIAisAlarmItem.Enabled = true;
            this.m_loTcmIAisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmIAisAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmIAisAlarmItem.HistoryOn = false;
            this.m_loTcmIAisAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmIAisAlarmItem.Image = null;
            this.m_loTcmIAisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmIAisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmIAisAlarmItem.InheritFont = true;
            this.m_loTcmIAisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmIAisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmIAisAlarmItem.Text = "LPTC-LAIS";
            // 
            // m_loTcmOdiAlarmItem
            // 
            this.m_loTcmOdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmOdiAlarmItem.Enabled = true;
            this.m_loTcmOdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmOdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmOdiAlarmItem.HistoryOn = false;
            this.m_loTcmOdiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmOdiAlarmItem.Image = null;
            this.m_loTcmOdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmOdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmOdiAlarmItem.InheritFont = true;
            this.m_loTcmOdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmOdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmOdiAlarmItem.Text = "LPTC-ODI";
            // 
            // m_loTcmTimAlarmItem
            // 
            this.m_loTcmTimAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmTimAlarmItem.Enabled = true;
            this.m_loTcmTimAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmTimAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmTimAlarmItem.HistoryOn = false;
            this.m_loTcmTimAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmTimAlarmItem.Image = null;
            this.m_loTcmTimAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmTimAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmTimAlarmItem.InheritFont = true;
            this.m_loTcmTimAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmTimAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmTimAlarmItem.Text = "LPTC-TIM";
            // 
            // m_loTcmRdiAlarmItem
            // 
            this.m_loTcmRdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmRdiAlarmItem.Enabled = true;
            this.m_loTcmRdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmRdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmRdiAlarmItem.HistoryOn = false;
            this.m_loTcmRdiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmRdiAlarmItem.Image = null;
            this.m_loTcmRdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmRdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmRdiAlarmItem.InheritFont = true;
            this.m_loTcmRdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmRdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmRdiAlarmItem.Text = "LPTC-RDI";
            // 
            // LopTcmAlarmsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmTcmLo);
            this.Name = "LopTcmAlarmsCondensedAppControl";
            this.Size = new System.Drawing.Size(86, 121);
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmTcmLo;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmUneqAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmLtcAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmIAisAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmOdiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmTimAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmRdiAlarmItem;
    }
}
