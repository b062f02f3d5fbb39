/*
 * Lays out the alarm display: two alarm list views side by side, each followed by a "Seconds"
 * label, under a bold "Alarms" header label. The left list holds three alarm items and the right
 * list holds two. Each item carries one disabled sub-item with no text. The constructor in the
 * other part of this class calls InitializeComponent first, so every control exists before
 * LoadStrings and the SonetSdhMode setter replace the label and item texts set here.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class RsMsAlarmsDetailedDisplay2AppControl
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
            // Only explicit disposal releases the container; on the finalizer path other managed
            // objects may already be gone. The null check matters because InitializeComponent
            // never assigns components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base control always releases its own
            // resources.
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

            this.m_lstAlarmRsMs1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();

            this.m_lstAlarmRsMs2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();

            this.m_lofAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_sefAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_timAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_aisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_rdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();

            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();

            this.m_lblAlarmsSeconds1 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();

            this.m_lblAlarmsSeconds2 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();

            this.SuspendLayout();

            // 
            // m_lstAlarmRsMs1
            // 

            this.m_lstAlarmRsMs1.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmRsMs1.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmRsMs1.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmRsMs1.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmRsMs1.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmRsMs1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 66;
            xAlarmListViewColumn2.Width = 70;
            this.m_lstAlarmRsMs1.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] { xAlarmListViewColumn1, xAlarmListViewColumn2 });
            this.m_lstAlarmRsMs1.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmRsMs1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmRsMs1.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmRsMs1.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmRsMs1.HistoryIndicatorPresent = true;
            this.m_lstAlarmRsMs1.HistoryIndicatorWidth = 14;
            this.m_lstAlarmRsMs1.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstAlarmRsMs1.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), 0);
            this.m_lstAlarmRsMs1.ItemHeight = 20;
            this.m_lstAlarmRsMs1.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] { this.m_lofAlarmItem, this.m_sefAlarmItem, this.m_timAlarmItem });
            this.m_lstAlarmRsMs1.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarmRsMs1.Name = "m_lstAlarmRsMs1";
            this.m_lstAlarmRsMs1.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmRsMs1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmRsMs1.Size = new System.Drawing.Size(147, 62);
            this.m_lstAlarmRsMs1.TabIndex = 3;
            this.m_lstAlarmRsMs1.TabStop = false;
            this.m_lstAlarmRsMs1.Text = "xAlarmListView1";

            // 
            // m_lstAlarmRsMs2
            // 

            this.m_lstAlarmRsMs2.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmRsMs2.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmRsMs2.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmRsMs2.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmRsMs2.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmRsMs2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn3.Width = 65;
            xAlarmListViewColumn4.Width = 70;
            this.m_lstAlarmRsMs2.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] { xAlarmListViewColumn3, xAlarmListViewColumn4 });
            this.m_lstAlarmRsMs2.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmRsMs2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmRsMs2.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmRsMs2.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmRsMs2.HistoryIndicatorPresent = true;
            this.m_lstAlarmRsMs2.HistoryIndicatorWidth = 14;
            this.m_lstAlarmRsMs2.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstAlarmRsMs2.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), 0);
            this.m_lstAlarmRsMs2.ItemHeight = 20;
            this.m_lstAlarmRsMs2.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] { this.m_aisAlarmItem, this.m_rdiAlarmItem });
            this.m_lstAlarmRsMs2.Location = new System.Drawing.Point(148, 20);
            this.m_lstAlarmRsMs2.Name = "m_lstAlarmRsMs2";
            this.m_lstAlarmRsMs2.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmRsMs2.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmRsMs2.Size = new System.Drawing.Size(147, 42);
            this.m_lstAlarmRsMs2.TabIndex = 3;
            this.m_lstAlarmRsMs2.TabStop = false;
            this.m_lstAlarmRsMs2.Text = "xAlarmListView2";

            // 
            // m_lofAlarmItem
            // 

            this.m_lofAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_lofAlarmItem.Enabled = true;
            this.m_lofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lofAlarmItem.HistoryIndicatorPresent = true;
            this.m_lofAlarmItem.HistoryOn = false;
            this.m_lofAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_lofAlarmItem.Image = null;
            this.m_lofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_lofAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lofAlarmItem.InheritFont = true;
            this.m_lofAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_lofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_lofAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] { this.xAlarmListViewSubItem1 });
            this.m_lofAlarmItem.Text = "LOF-S";
            this.xAlarmListViewSubItem1.Enabled = false;
            this.xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem1.Image = null;
            this.xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem1.InheritFont = true;
            this.xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem1.Text = null;

            // 
            // m_sefAlarmItem
            // 

            this.m_sefAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_sefAlarmItem.Enabled = true;
            this.m_sefAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_sefAlarmItem.HistoryIndicatorPresent = true;
            this.m_sefAlarmItem.HistoryOn = false;
            this.m_sefAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_sefAlarmItem.Image = null;
            this.m_sefAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_sefAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_sefAlarmItem.InheritFont = true;
            this.m_sefAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_sefAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_sefAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] { this.xAlarmListViewSubItem2 });
            this.m_sefAlarmItem.Text = "SEF";
            this.xAlarmListViewSubItem2.Enabled = false;
            this.xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem2.Image = null;
            this.xAlarmListViewSubItem2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem2.InheritFont = true;
            this.xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem2.Text = null;

            // 
            // m_timAlarmItem
            // 

            this.m_timAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_timAlarmItem.Enabled = true;
            this.m_timAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_timAlarmItem.HistoryIndicatorPresent = true;
            this.m_timAlarmItem.HistoryOn = false;
            this.m_timAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_timAlarmItem.Image = null;
            this.m_timAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_timAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_timAlarmItem.InheritFont = true;
            this.m_timAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_timAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_timAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] { this.xAlarmListViewSubItem3 });
            this.m_timAlarmItem.Text = "TIM-S";
            this.xAlarmListViewSubItem3.Enabled = false;
            this.xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem3.Image = null;
            this.xAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem3.InheritFont = true;
            this.xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem3.Text = null;

            // 
            // m_aisAlarmItem
            // 

            this.m_aisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_aisAlarmItem.Enabled = true;
            this.m_aisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_aisAlarmItem.HistoryIndicatorPresent = true;
            this.m_aisAlarmItem.HistoryOn = false;
            this.m_aisAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_aisAlarmItem.Image = null;
            this.m_aisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_aisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_aisAlarmItem.InheritFont = true;
            this.m_aisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_aisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_aisAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] { this.xAlarmListViewSubItem4 });
            this.m_aisAlarmItem.Text = "AIS-L";
            this.xAlarmListViewSubItem4.Enabled = false;
            this.xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem4.Image = null;
            this.xAlarmListViewSubItem4.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem4.InheritFont = true;
            this.xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem4.Text = null;

            // 
            // m_rdiAlarmItem
            // 

            this.m_rdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_rdiAlarmItem.Enabled = true;
            this.m_rdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_rdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_rdiAlarmItem.HistoryOn = false;
            this.m_rdiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_rdiAlarmItem.Image = null;
            this.m_rdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_rdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_rdiAlarmItem.InheritFont = true;
            this.m_rdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_rdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_rdiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] { this.xAlarmListViewSubItem5 });
            this.m_rdiAlarmItem.Text = "RDI-L";
            this.xAlarmListViewSubItem5.Enabled = false;
            this.xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem5.Image = null;
            this.xAlarmListViewSubItem5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem5.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem5.InheritFont = true;
            this.xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem5.Text = null;

            // 
            // m_lblAlarmsSeconds1
            // 

            this.m_lblAlarmsSeconds1.AutoSize = true;
            this.m_lblAlarmsSeconds1.AvsRegistrationName = "m_lblAlarmsSeconds1";
            this.m_lblAlarmsSeconds1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarmsSeconds1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAlarmsSeconds1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds1.Location = new System.Drawing.Point(84, 2);
            this.m_lblAlarmsSeconds1.Name = "m_lblAlarmsSeconds1";
            this.m_lblAlarmsSeconds1.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds1.TabIndex = 1;
            this.m_lblAlarmsSeconds1.Text = "Seconds";

            // 
            // m_lblAlarmsSeconds2
            // 

            this.m_lblAlarmsSeconds2.AutoSize = true;
            this.m_lblAlarmsSeconds2.AvsRegistrationName = "m_lblAlarmsSeconds2";
            this.m_lblAlarmsSeconds2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarmsSeconds2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAlarmsSeconds2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds2.Location = new System.Drawing.Point(236, 2);
            this.m_lblAlarmsSeconds2.Name = "m_lblAlarmsSeconds2";
            this.m_lblAlarmsSeconds2.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds2.TabIndex = 1;
            this.m_lblAlarmsSeconds2.Text = "Seconds";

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
            this.m_lblAlarms.TabIndex = 2;
            this.m_lblAlarms.Text = "Alarms";

            // 
            // RsMsAlarmsDetailedDisplay2AppControl
            // 
            this.Controls.Add(this.m_lstAlarmRsMs1);
            this.Controls.Add(this.m_lstAlarmRsMs2);
            this.Controls.Add(this.m_lblAlarms);
            this.Controls.Add(this.m_lblAlarmsSeconds1);
            this.Controls.Add(this.m_lblAlarmsSeconds2);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Name = "RsMsAlarmsErrorsAppControl";
            this.Size = new System.Drawing.Size(295, 81);
            this.ResumeLayout(false);
        }

        #endregion

        // Alarm/Error Displays (Overhead)
        /// <summary>
        /// The Alarm/Error LOFS XAlarmListViewItem control
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_lofAlarmItem;
        /// <summary>
        /// Second-column cell of the first left-hand row. It is disabled and has null text, so
        /// until runtime code fills it the cell stays empty.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1;
        /// <summary>
        /// The Alarm/Error SEF  XAlarmListViewItem control
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_sefAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2;
        /// <summary>
        /// The Alarm/Error TIMS XAlarmListViewItem control
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_timAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3;
        /// <summary>
        /// The Alarm/Error AISL XAlarmListViewItem control
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_aisAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4;
        /// <summary>
        /// The Alarm/Error RDIL XAlarmListViewItem control
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_rdiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5;

        // Misc Controls
        /// <summary>
        /// The Alarm/Error Transparent label control
        /// </summary>
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarms;
        /// <summary>
        /// The label Seconds control.
        /// </summary>
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarmsSeconds1;
        /// <summary>
        /// The label Seconds control.
        /// </summary>
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarmsSeconds2;

        /// <summary>
        /// The XAlarmListView control that displays the received overhead alarms for the error row
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmRsMs1;
        /// <summary>
        /// Right-hand list at x=148. Its height is sized to its two rows: 2 × ItemHeight 20 + 2 =
        /// 42. The left list is 3 × 20 + 2 = 62 for its three rows.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmRsMs2;
    }
}
