namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class LopTcmErrorsCondensedAppControl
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
            Kernos.Windows.Controls.XAlarmListViewColumn loErrorTcmLoPrimaryColumn = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();

            this.m_lstErrorTcmLo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_loTcmViolErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmOeiErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmReiErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmIecErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.SuspendLayout();
            // 
            // m_lstErrorTcmLo
            // 
            this.m_lstErrorTcmLo.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorTcmLo.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorTcmLo.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorTcmLo.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorTcmLo.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorTcmLo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            loErrorTcmLoPrimaryColumn.Width = 100;
            this.m_lstErrorTcmLo.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            loErrorTcmLoPrimaryColumn});
            this.m_lstErrorTcmLo.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorTcmLo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorTcmLo.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorTcmLo.HistoryHorizontalGridLineVisible = true;
            this.m_lstErrorTcmLo.HistoryIndicatorPresent = true;
            this.m_lstErrorTcmLo.HistoryIndicatorWidth = 14;
            this.m_lstErrorTcmLo.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstErrorTcmLo.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorTcmLo.ItemHeight = 20;
            this.m_lstErrorTcmLo.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_loTcmViolErrorItem,
            this.m_loTcmIecErrorItem,
            this.m_loTcmOeiErrorItem,
            this.m_loTcmReiErrorItem});
            this.m_lstErrorTcmLo.Location = new System.Drawing.Point(0, 0);
            this.m_lstErrorTcmLo.Name = "m_lstErrorTcmLo";
            this.m_lstErrorTcmLo.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorTcmLo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorTcmLo.Size = new System.Drawing.Size(86, 91);
            this.m_lstErrorTcmLo.TabIndex = 21;
            this.m_lstErrorTcmLo.TabStop = false;
            this.m_lstErrorTcmLo.Text = "xAlarmListView1";
            // 
            // m_loTcmViolErrorItem
            // 
            this.m_loTcmViolErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_loTcmViolErrorItem.Enabled = true;
            this.m_loTcmViolErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmViolErrorItem.HistoryIndicatorPresent = true;
            this.m_loTcmViolErrorItem.HistoryOn = false;
            this.m_loTcmViolErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmViolErrorItem.Image = null;
            this.m_loTcmViolErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmViolErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmViolErrorItem.InheritFont = true;
            this.m_loTcmViolErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmViolErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmViolErrorItem.Text = "TC-VIOL-V";
            // 
            // m_loTcmOeiErrorItem
            // 
            this.m_loTcmOeiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_loTcmOeiErrorItem.Enabled = true;
            this.m_loTcmOeiErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmOeiErrorItem.HistoryIndicatorPresent = true;
            this.m_loTcmOeiErrorItem.HistoryOn = false;
            this.m_loTcmOeiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmOeiErrorItem.Image = null;
            this.m_loTcmOeiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmOeiErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmOeiErrorItem.InheritFont = true;
            this.m_loTcmOeiErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmOeiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmOeiErrorItem.Text = "TC-OEI-V";
            // 
            // m_loTcmReiErrorItem
            // 
            this.m_loTcmReiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_loTcmReiErrorItem.Enabled = true;
            this.m_loTcmReiErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmReiErrorItem.HistoryIndicatorPresent = true;
            this.m_loTcmReiErrorItem.HistoryOn = false;
            this.m_loTcmReiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmReiErrorItem.Image = null;
            this.m_loTcmReiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmReiErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmReiErrorItem.InheritFont = true;
            this.m_loTcmReiErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmReiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmReiErrorItem.Text = "TC-REI-V";
            // 
            // m_loTcmIecErrorItem
            // 
            this.m_loTcmIecErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_loTcmIecErrorItem.Enabled = true;
            this.m_loTcmIecErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmIecErrorItem.HistoryIndicatorPresent = true;
            this.m_loTcmIecErrorItem.HistoryOn = false;
            this.m_loTcmIecErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTcmIecErrorItem.Image = null;
            this.m_loTcmIecErrorItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_loTcmIecErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmIecErrorItem.InheritFont = true;
            this.m_loTcmIecErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmIecErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmIecErrorItem.Text = "LPTC-IEC";
            // 
            // LopTcmErrorsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstErrorTcmLo);
            this.Name = "LopTcmErrorsCondensedAppControl";
            this.Size = new System.Drawing.Size(86, 119);
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstErrorTcmLo;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmViolErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmOeiErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmReiErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmIecErrorItem;

    }
}
