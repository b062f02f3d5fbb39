namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DS1ErrorsCondensedAppControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Kernos.Windows.Controls.XAlarmListViewItem m_framingBitErrorItem;
        private Kernos.Windows.Controls.XAlarmListViewItem m_crc6ErrorItem;
        private Kernos.Windows.Controls.XAlarmListView m_lstErrorDs1;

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
            this.m_framingBitErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_crc6ErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lstErrorDs1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Kernos.Windows.Controls.XAlarmListViewColumn();
            this.SuspendLayout();
            // 
            // m_lstErrorDs1
            // 
            this.m_lstErrorDs1.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorDs1.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorDs1.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorDs1.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorDs1.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorDs1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 72;
            this.m_lstErrorDs1.Columns.AddRange(new Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_lstErrorDs1.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorDs1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorDs1.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorDs1.HistoryIndicatorPresent = true;
            this.m_lstErrorDs1.HistoryIndicatorWidth = 14;
            this.m_lstErrorDs1.HistoryMode = Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstErrorDs1.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorDs1.ItemHeight = 20;
            this.m_lstErrorDs1.Items.AddRange(new Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_framingBitErrorItem,
            this.m_crc6ErrorItem});
            this.m_lstErrorDs1.Location = new System.Drawing.Point(0, 0);
            this.m_lstErrorDs1.Name = "m_lstErrorDs1";
            this.m_lstErrorDs1.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorDs1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorDs1.Size = new System.Drawing.Size(90, 42);
            this.m_lstErrorDs1.TabIndex = 314;
            this.m_lstErrorDs1.TabStop = false;
            this.m_lstErrorDs1.Text = "m_lstErrorDs1";
            this.m_lstErrorDs1.AutoSize = false; 
            // 
            // m_framingBitErrorItem
            // 
            this.m_framingBitErrorItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_framingBitErrorItem.Enabled = true;
            this.m_framingBitErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_framingBitErrorItem.HistoryIndicatorPresent = true;
            this.m_framingBitErrorItem.HistoryOn = false;
            this.m_framingBitErrorItem.Image = null;
            this.m_framingBitErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_framingBitErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_framingBitErrorItem.InheritFont = true;
            this.m_framingBitErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_framingBitErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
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
            xAlarmListViewSubItem4.Enabled = false;
            xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem4.Image = null;
            xAlarmListViewSubItem4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem4.InheritFont = true;
            xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem4.Text = null;
            this.m_framingBitErrorItem.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem2,
            xAlarmListViewSubItem3,
            xAlarmListViewSubItem4});
            this.m_framingBitErrorItem.Text = "Framing-Bit";
            // 
            // m_crc6ErrorItem
            // 
            this.m_crc6ErrorItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_crc6ErrorItem.Enabled = true;
            this.m_crc6ErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_crc6ErrorItem.HistoryIndicatorPresent = true;
            this.m_crc6ErrorItem.HistoryOn = false;
            this.m_crc6ErrorItem.Image = null;
            this.m_crc6ErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_crc6ErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_crc6ErrorItem.InheritFont = true;
            this.m_crc6ErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_crc6ErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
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
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem7.Image = null;
            xAlarmListViewSubItem7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem7.Text = null;
            this.m_crc6ErrorItem.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem5,
            xAlarmListViewSubItem6,
            xAlarmListViewSubItem7});
            this.m_crc6ErrorItem.Text = "CRC-6";
            // 
            // DS1ErrorsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstErrorDs1);
            this.Name = "DS1ErrorsCondensedAppControl";
            this.Size = new System.Drawing.Size(90, 42);
            this.AutoSize = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
