using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; written from its caller NICSUEmulationScenarioLayoutOrganizer, its presenter
    // NICSUEmulationSummaryPresenter and its view INICSUEmulationSummaryView, in the form of the BERT summary pages:
    // status, start time, power recovery and logger-full items, the frequency group, and the DS1 loopback status
    // (mode prefix, status text, status icon).
    public class NICSUEmulationSummaryPage : ApplicationPage, INICSUEmulationSummaryView
    {
        private XLabel m_lblStatus, m_lblStartTime, m_lblPowerRecovery, m_lblRxFreq, m_lblOffset, m_lblMaxNegOffset, m_lblMaxPosOffset;
        private XLabel m_lblRxFreqValue, m_lblOffsetValue, m_lblMaxNegOffsetValue, m_lblMaxPosOffsetValue;
        private XLabel m_lblLoopbackMode, m_lblLoopbackStatusValue;
        private PictureBox m_pbLoopbackStatus;
        private XTextBox m_tbStatus, m_tbStartTime, m_tbPowerRecoveryCount;
        private XAlarmListView m_alarmLoggerFull;
        private XAlarmListViewItem m_loggerFullItem;
        private XGroupBox m_frequencyGb, m_gbLoopback;

        public NICSUEmulationSummaryPage()
        {
            InitializeComponent();
            m_lblStatus.Text = Properties.LanguageResources.Status;
            m_lblStartTime.Text = Properties.LanguageResources.StartTime;
            m_lblPowerRecovery.Text = Properties.LanguageResources.PowerRecovery;
            m_lblRxFreq.Text = Properties.LanguageResources.RxMhz;
            m_lblOffset.Text = Properties.LanguageResources.OffsetPpm;
            m_lblMaxNegOffset.Text = Properties.LanguageResources.MaxNegOffsetPpm;
            m_lblMaxPosOffset.Text = Properties.LanguageResources.MaxPosOffsetPpm;
            m_frequencyGb.Text = Properties.LanguageResources.Frequency;
            m_gbLoopback.Text = Properties.LanguageResources.LoopbackStatus;
            m_loggerFullItem.Text = Properties.LanguageResources.LoggerFull;
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            LoggerFull = factory.CreateXAlarmListViewViewItem(m_alarmLoggerFull);
            Status = factory.CreateXTextViewItem(m_tbStatus);
            StartTime = factory.CreateXTextViewItem(m_tbStartTime);
            PowerRecoveryCount = factory.CreateXTextViewItem(m_tbPowerRecoveryCount);
            RxFreqValue = factory.CreateTextViewItem(m_lblRxFreqValue);
            OffsetValue = factory.CreateXLabelAlarmViewItem(m_lblOffsetValue);
            MaxNegOffsetValue = factory.CreateXLabelAlarmViewItem(m_lblMaxNegOffsetValue);
            MaxPosOffsetValue = factory.CreateXLabelAlarmViewItem(m_lblMaxPosOffsetValue);
            LoopbackStatus = factory.CreateTextViewItem(m_lblLoopbackStatusValue);
        }

        public IAlarmListViewViewItem LoggerFull { get; private set; }
        public ITextViewItem Status { get; private set; }
        public ITextViewItem StartTime { get; private set; }
        public ITextViewItem PowerRecoveryCount { get; private set; }
        public ITextViewItem RxFreqValue { get; private set; }
        public IAlarmViewItem OffsetValue { get; private set; }
        public IAlarmViewItem MaxNegOffsetValue { get; private set; }
        public IAlarmViewItem MaxPosOffsetValue { get; private set; }
        public ITextViewItem LoopbackStatus { get; private set; }

        public Image LoopbackStatusIcon
        {
            set { m_pbLoopbackStatus.Image = value; }
        }

        public string LoopbackStatusModePrefix
        {
            set { m_lblLoopbackMode.Text = value; }
        }

        private void m_tbPowerRecoveryCount_VisibleChanged(object sender, System.EventArgs e)
        {
            m_lblPowerRecovery.Visible = m_tbPowerRecoveryCount.Visible;
        }

        #region Generated Code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static XLabel NewLabel(Control parent, int x, int y, int width)
        {
            var label = new XLabel { Location = new Point(x, y), Size = new Size(width, 18), AutoSize = false };
            parent.Controls.Add(label);
            return label;
        }

        private static XTextBox NewTextBox(Control parent, int x, int y, int width)
        {
            var textBox = new XTextBox { Location = new Point(x, y), Size = new Size(width, 22), ReadOnly = true };
            parent.Controls.Add(textBox);
            return textBox;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Font = new Font("Tahoma", 9F);
            m_lblStatus = NewLabel(this, 11, 8, 100);
            m_tbStatus = NewTextBox(this, 118, 6, 135);
            m_lblStartTime = NewLabel(this, 11, 40, 100);
            m_tbStartTime = NewTextBox(this, 118, 38, 153);
            m_lblPowerRecovery = NewLabel(this, 295, 40, 100);
            m_tbPowerRecoveryCount = NewTextBox(this, 396, 38, 80);
            m_tbPowerRecoveryCount.VisibleChanged += m_tbPowerRecoveryCount_VisibleChanged;
            m_alarmLoggerFull = new XAlarmListView { Location = new Point(557, 6), Size = new Size(104, 22), ItemHeight = 20 };
            m_alarmLoggerFull.Columns.Add(new XAlarmListViewColumn { Width = 100 });
            m_loggerFullItem = new XAlarmListViewItem { AlarmState = XAlarmState.AlarmOff, Enabled = true, Text = "" };
            m_alarmLoggerFull.Items.Add(m_loggerFullItem);
            Controls.Add(m_alarmLoggerFull);

            m_gbLoopback = new XGroupBox { Location = new Point(5, 70), Size = new Size(333, 120) };
            Controls.Add(m_gbLoopback);
            m_pbLoopbackStatus = new PictureBox { Location = new Point(11, 30), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            m_gbLoopback.Controls.Add(m_pbLoopbackStatus);
            m_lblLoopbackMode = NewLabel(m_gbLoopback, 52, 30, 270);
            m_lblLoopbackStatusValue = NewLabel(m_gbLoopback, 52, 52, 270);

            m_frequencyGb = new XGroupBox { Location = new Point(345, 70), Size = new Size(322, 120) };
            Controls.Add(m_frequencyGb);
            m_lblRxFreq = NewLabel(m_frequencyGb, 11, 22, 140);
            m_lblRxFreqValue = NewLabel(m_frequencyGb, 152, 22, 140);
            m_lblOffset = NewLabel(m_frequencyGb, 11, 46, 140);
            m_lblOffsetValue = NewLabel(m_frequencyGb, 152, 46, 140);
            m_lblMaxNegOffset = NewLabel(m_frequencyGb, 11, 70, 140);
            m_lblMaxNegOffsetValue = NewLabel(m_frequencyGb, 152, 70, 140);
            m_lblMaxPosOffset = NewLabel(m_frequencyGb, 11, 94, 140);
            m_lblMaxPosOffsetValue = NewLabel(m_frequencyGb, 152, 94, 140);

            Name = "NICSUEmulationSummaryPage";
            Size = new Size(672, 417);
            ResumeLayout(false);
        }

        #endregion
    }
}
