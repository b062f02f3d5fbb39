namespace Ralsanex.Protocol.Client.SonetSdh
{
   partial class LopErrorsCondensedAppControl
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if(disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
         this.m_lstErrorLo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
         this.m_loBip2ErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
         this.m_loReiErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
         this.SuspendLayout();
         // 
         // m_lstErrorLo
         // 
         this.m_lstErrorLo.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
         this.m_lstErrorLo.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
         this.m_lstErrorLo.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
         this.m_lstErrorLo.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
         this.m_lstErrorLo.BackColor = System.Drawing.Color.Transparent;
         this.m_lstErrorLo.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
         xAlarmListViewColumn1.Width = 100;
         this.m_lstErrorLo.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {xAlarmListViewColumn1});
         this.m_lstErrorLo.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
         this.m_lstErrorLo.Font = new System.Drawing.Font("Tahoma", 9F);
         this.m_lstErrorLo.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
         this.m_lstErrorLo.HistoryHorizontalGridLineVisible = true;
         this.m_lstErrorLo.HistoryIndicatorPresent = true;
         this.m_lstErrorLo.HistoryIndicatorWidth = 14;
         this.m_lstErrorLo.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.Fixed;
         this.m_lstErrorLo.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
         this.m_lstErrorLo.ItemHeight = 20;
         this.m_lstErrorLo.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_loBip2ErrorItem,
            this.m_loReiErrorItem});
         this.m_lstErrorLo.Location = new System.Drawing.Point(0, 0);
         this.m_lstErrorLo.Name = "m_lstErrorLo";
         this.m_lstErrorLo.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
         this.m_lstErrorLo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
         this.m_lstErrorLo.Size = new System.Drawing.Size(86, 41);
         this.m_lstErrorLo.TabIndex = 13;
         this.m_lstErrorLo.TabStop = false;
         this.m_lstErrorLo.Text = "xAlarmListView1";
         // 
         // m_loBip2ErrorItem
         // 
         this.m_loBip2ErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
         this.m_loBip2ErrorItem.Enabled = true;
         this.m_loBip2ErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
         this.m_loBip2ErrorItem.HistoryIndicatorPresent = true;
         this.m_loBip2ErrorItem.HistoryOn = false;
         this.m_loBip2ErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
         this.m_loBip2ErrorItem.Image = null;
         this.m_loBip2ErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
         this.m_loBip2ErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
         this.m_loBip2ErrorItem.InheritFont = true;
         this.m_loBip2ErrorItem.InheritHistoryIndicatorPresence = true;
         this.m_loBip2ErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
         this.m_loBip2ErrorItem.Text = "BIP-2";
         // 
         // m_loReiErrorItem
         // 
         this.m_loReiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
         this.m_loReiErrorItem.Enabled = true;
         this.m_loReiErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
         this.m_loReiErrorItem.HistoryIndicatorPresent = true;
         this.m_loReiErrorItem.HistoryOn = false;
         this.m_loReiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
         this.m_loReiErrorItem.Image = null;
         this.m_loReiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
         this.m_loReiErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
         this.m_loReiErrorItem.InheritFont = true;
         this.m_loReiErrorItem.InheritHistoryIndicatorPresence = true;
         this.m_loReiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
         this.m_loReiErrorItem.Text = "REI-V";
         // 
         // LopErrorsCondensedAppControl
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
         this.Controls.Add(this.m_lstErrorLo);
         this.Name = "LopErrorsCondensedAppControl";
         this.Size = new System.Drawing.Size(86, 41);
         this.ResumeLayout(false);

      }

      #endregion

      private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstErrorLo;
      private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loBip2ErrorItem;
      private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loReiErrorItem;
   }
}
