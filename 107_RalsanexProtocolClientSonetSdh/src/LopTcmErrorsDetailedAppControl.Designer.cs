namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class LopTcmErrorsDetailedAppControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstErrorTcmLo;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmViolErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmOeiErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem11;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmReiErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem12;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem13;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem14;
        private global::Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblRate;
        private global::Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblCount;
        private global::Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrorsSeconds;
        private global::Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblErrors;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmIecErrorItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xalarmlistviewcolumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xalarmlistviewcolumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xalarmlistviewcolumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xalarmlistviewcolumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_lstErrorTcmLo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_loTcmViolErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loTcmOeiErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem10 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem11 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loTcmReiErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem12 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem13 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem14 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lblRate = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblCount = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrorsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblErrors = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_loTcmIecErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.SuspendLayout();
            // 
            // m_lstErrorTcmLo
            // 
            this.m_lstErrorTcmLo.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_lstErrorTcmLo.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstErrorTcmLo.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_lstErrorTcmLo.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_lstErrorTcmLo.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorTcmLo.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xalarmlistviewcolumn1.Width = 70;
            xalarmlistviewcolumn2.Width = 70;
            xalarmlistviewcolumn3.Width = 70;
            xalarmlistviewcolumn4.Width = 80;
            this.m_lstErrorTcmLo.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xalarmlistviewcolumn1,
            xalarmlistviewcolumn2,
            xalarmlistviewcolumn3,
            xalarmlistviewcolumn4});
            this.m_lstErrorTcmLo.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_lstErrorTcmLo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorTcmLo.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lstErrorTcmLo.HistoryHorizontalGridLineVisible = true;
            this.m_lstErrorTcmLo.HistoryIndicatorPresent = true;
            this.m_lstErrorTcmLo.HistoryIndicatorWidth = 14;
            this.m_lstErrorTcmLo.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.OnOff;
            this.m_lstErrorTcmLo.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_lstErrorTcmLo.ItemHeight = 20;
            this.m_lstErrorTcmLo.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_loTcmViolErrorItem,
            this.m_loTcmIecErrorItem,
            this.m_loTcmOeiErrorItem,
            this.m_loTcmReiErrorItem});
            this.m_lstErrorTcmLo.Location = new System.Drawing.Point(0, 20);
            this.m_lstErrorTcmLo.Name = "m_lstErrorTcmLo";
            this.m_lstErrorTcmLo.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_lstErrorTcmLo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstErrorTcmLo.Size = new System.Drawing.Size(310, 89);
            this.m_lstErrorTcmLo.TabIndex = 10;
            this.m_lstErrorTcmLo.TabStop = false;
            this.m_lstErrorTcmLo.Text = "xAlarmListView1";
            // 
            // m_loTcmViolErrorItem
            // 
            this.m_loTcmViolErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loTcmViolErrorItem.Enabled = true;
            this.m_loTcmViolErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmViolErrorItem.HistoryIndicatorPresent = true;
            this.m_loTcmViolErrorItem.HistoryOn = false;
            this.m_loTcmViolErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmViolErrorItem.Image = null;
            this.m_loTcmViolErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmViolErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmViolErrorItem.InheritFont = true;
            this.m_loTcmViolErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmViolErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmViolErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem6,
            this.xAlarmListViewSubItem7,
            this.xAlarmListViewSubItem8});
            this.m_loTcmViolErrorItem.Text = "TC-VIOL-V";
            // 
            // xAlarmListViewSubItem6
            // 
            this.xAlarmListViewSubItem6.Enabled = false;
            this.xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem6.Image = null;
            this.xAlarmListViewSubItem6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem6.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem6.InheritFont = true;
            this.xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem6.Text = null;
            // 
            // xAlarmListViewSubItem7
            // 
            this.xAlarmListViewSubItem7.Enabled = false;
            this.xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem7.Image = null;
            this.xAlarmListViewSubItem7.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem7.InheritFont = true;
            this.xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem7.Text = null;
            // 
            // xAlarmListViewSubItem8
            // 
            this.xAlarmListViewSubItem8.Enabled = false;
            this.xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem8.Image = null;
            this.xAlarmListViewSubItem8.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem8.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem8.InheritFont = true;
            this.xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem8.Text = null;
            // 
            // m_loTcmOeiErrorItem
            // 
            this.m_loTcmOeiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loTcmOeiErrorItem.Enabled = true;
            this.m_loTcmOeiErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmOeiErrorItem.HistoryIndicatorPresent = true;
            this.m_loTcmOeiErrorItem.HistoryOn = false;
            this.m_loTcmOeiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmOeiErrorItem.Image = null;
            this.m_loTcmOeiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmOeiErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmOeiErrorItem.InheritFont = true;
            this.m_loTcmOeiErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmOeiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmOeiErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem9,
            this.xAlarmListViewSubItem10,
            this.xAlarmListViewSubItem11});
            this.m_loTcmOeiErrorItem.Text = "TC-OEI-V";
            // 
            // xAlarmListViewSubItem9
            // 
            this.xAlarmListViewSubItem9.Enabled = false;
            this.xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem9.Image = null;
            this.xAlarmListViewSubItem9.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem9.InheritFont = true;
            this.xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem9.Text = null;
            // 
            // xAlarmListViewSubItem10
            // 
            this.xAlarmListViewSubItem10.Enabled = false;
            this.xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem10.Image = null;
            this.xAlarmListViewSubItem10.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem10.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem10.InheritFont = true;
            this.xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem10.Text = null;
            // 
            // xAlarmListViewSubItem11
            // 
            this.xAlarmListViewSubItem11.Enabled = false;
            this.xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem11.Image = null;
            this.xAlarmListViewSubItem11.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem11.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem11.InheritFont = true;
            this.xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem11.Text = null;
            // 
            // m_loTcmReiErrorItem
            // 
            this.m_loTcmReiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loTcmReiErrorItem.Enabled = true;
            this.m_loTcmReiErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmReiErrorItem.HistoryIndicatorPresent = true;
            this.m_loTcmReiErrorItem.HistoryOn = false;
            this.m_loTcmReiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmReiErrorItem.Image = null;
            this.m_loTcmReiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmReiErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmReiErrorItem.InheritFont = true;
            this.m_loTcmReiErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmReiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmReiErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem12,
            this.xAlarmListViewSubItem13,
            this.xAlarmListViewSubItem14});
            this.m_loTcmReiErrorItem.Text = "TC-REI-V";
            // 
            // xAlarmListViewSubItem12
            // 
            this.xAlarmListViewSubItem12.Enabled = false;
            this.xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem12.Image = null;
            this.xAlarmListViewSubItem12.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem12.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem12.InheritFont = true;
            this.xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem12.Text = null;
            // 
            // xAlarmListViewSubItem13
            // 
            this.xAlarmListViewSubItem13.Enabled = false;
            this.xAlarmListViewSubItem13.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem13.Image = null;
            this.xAlarmListViewSubItem13.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem13.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem13.InheritFont = true;
            this.xAlarmListViewSubItem13.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem13.Text = null;
            // 
            // xAlarmListViewSubItem14
            // 
            this.xAlarmListViewSubItem14.Enabled = false;
            this.xAlarmListViewSubItem14.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem14.Image = null;
            this.xAlarmListViewSubItem14.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem14.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem14.InheritFont = true;
            this.xAlarmListViewSubItem14.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem14.Text = null;
            // 
            // m_lblRate
            // 
            this.m_lblRate.AvsRegistrationName = "m_lblRate";
            this.m_lblRate.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblRate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblRate.Location = new System.Drawing.Point(224, 2);
            this.m_lblRate.Name = "m_lblRate";
            this.m_lblRate.Size = new System.Drawing.Size(38, 14);
            this.m_lblRate.TabIndex = 56;
            this.m_lblRate.Text = "Rate";
            // 
            // m_lblCount
            // 
            this.m_lblCount.AvsRegistrationName = "m_lblCount";
            this.m_lblCount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCount.Location = new System.Drawing.Point(154, 2);
            this.m_lblCount.Name = "m_lblCount";
            this.m_lblCount.Size = new System.Drawing.Size(41, 15);
            this.m_lblCount.TabIndex = 55;
            this.m_lblCount.Text = "Count";
            // 
            // m_lblErrorsSeconds
            // 
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblErrorsSeconds.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrorsSeconds.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblErrorsSeconds.Location = new System.Drawing.Point(84, 2);
            this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.Size = new System.Drawing.Size(54, 14);
            this.m_lblErrorsSeconds.TabIndex = 54;
            this.m_lblErrorsSeconds.Text = "Seconds";
            // 
            // m_lblErrors
            // 
            this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
            this.m_lblErrors.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblErrors.Location = new System.Drawing.Point(1, 2);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new System.Drawing.Size(43, 16);
            this.m_lblErrors.TabIndex = 53;
            this.m_lblErrors.Text = "Errors";
            // 
            // m_loTcmIecErrorItem
            // 
            this.m_loTcmIecErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loTcmIecErrorItem.Enabled = true;
            this.m_loTcmIecErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmIecErrorItem.HistoryIndicatorPresent = true;
            this.m_loTcmIecErrorItem.HistoryOn = false;
            this.m_loTcmIecErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmIecErrorItem.Image = null;
            this.m_loTcmIecErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmIecErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmIecErrorItem.InheritFont = true;
            this.m_loTcmIecErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmIecErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmIecErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem1,
            this.xAlarmListViewSubItem2,
            this.xAlarmListViewSubItem3});
            this.m_loTcmIecErrorItem.Text = "LPTC-IEC";
            // 
            // xAlarmListViewSubItem1
            // 
            this.xAlarmListViewSubItem1.Enabled = false;
            this.xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem1.Image = null;
            this.xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem1.InheritFont = true;
            this.xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem1.Text = null;
            // 
            // xAlarmListViewSubItem2
            // 
            this.xAlarmListViewSubItem2.Enabled = false;
            this.xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem2.Image = null;
            this.xAlarmListViewSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem2.InheritFont = true;
            this.xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem2.Text = null;
            // 
            // xAlarmListViewSubItem3
            // 
            this.xAlarmListViewSubItem3.Enabled = false;
            this.xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem3.Image = null;
            this.xAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem3.InheritFont = true;
            this.xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem3.Text = null;
            // 
            // LopTcmErrorsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_lstErrorTcmLo);
            this.Controls.Add(this.m_lblRate);
            this.Controls.Add(this.m_lblCount);
            this.Controls.Add(this.m_lblErrorsSeconds);
            this.Controls.Add(this.m_lblErrors);
            this.Name = "LopTcmErrorsDetailedAppControl";
            this.Size = new System.Drawing.Size(310, 112);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
