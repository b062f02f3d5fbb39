/*
 * Builds a small-font test-status strip and exposes its parts to the framework as view items. The
 * constructor creates and positions the child controls, then replaces three label captions with
 * localized text. When the framework calls OnWrapControlsInViewItems with a factory, seven
 * controls are wrapped and the wrappers are stored in fields. The ITestStatusView properties
 * return those stored wrappers, so they stay null until wrapping has run. The meter bar and the
 * status caption label get no view item, and unwrapping does nothing, so the stored wrappers are
 * kept.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Application control for test status.
    /// </summary>
    public class TestStatusAppControlSmallFont : Application.UI.ApplicationControl, ITestStatusView
    {
        #region Data

        /// <summary>
        /// Fields from here to m_startTime are filled only by OnWrapControlsInViewItems and are
        /// read back by the ITestStatusView properties.
        /// </summary>
        private Application.FrameworkTypes.IAlarmViewItem m_testStatusViewItem;
        private Application.FrameworkTypes.ITextViewItem m_powerFailureViewItem;
        private Application.FrameworkTypes.ITextViewItem m_powerFailureValueViewItem;
        private Application.FrameworkTypes.ITextViewItem m_testStartViewItem;
        /// <summary>
        /// Wraps the alarm list, which holds a single "Log Full" row with one disabled sub-item.
        /// </summary>
        private Application.FrameworkTypes.IAlarmListViewViewItem m_loggerFull;
        private Application.FrameworkTypes.ITextViewItem m_status;
        private Application.FrameworkTypes.ITextViewItem m_startTime;

        private System.ComponentModel.IContainer components;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbStatus;
        private Ralsanex.Kernos.Windows.Controls.XPassFailIndicator m_pfiStatus;
        private Application.UI.MeterBar m_mbTest;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_alarmLoggerFull;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_almLogFull;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem12;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblPowerFailure;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbStartTime;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblStartTime;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblStatus;
        /// <summary>
        /// Despite its prefix, this is a read-only, borderless text box placed beside the power
        /// failure caption to show its value.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_lblPowerFailureValue;

        #endregion

        #region Constructors
        /// <summary>
        /// Standard constructor.
        /// </summary>
        public TestStatusAppControlSmallFont()
        {
            // InitializeComponent must run first, because LoadStrings writes to label fields that
            // are only created there; reversing the calls would dereference null fields.
            this.InitializeComponent();
            // Overwrites the designer captions "Test Start", "Test Status" and "Power Failure";
            // the pass/fail indicator text and the power failure value box are left unchanged.
            this.LoadStrings();
        }
        #endregion

        #region ApplicationControl Members

        /// <summary>
        /// Called to wrap controls in view items.
        /// </summary>
        /// <param name="applicationUIFactory"><see cref="Application.UI.IApplicationUIFactory"/> from which to create <see cref="Application.FrameworkTypes.IApplicationViewItem"/> objects.</param>
        protected override void OnWrapControlsInViewItems(Application.UI.IApplicationUIFactory applicationUIFactory)
        {
            // The pass/fail indicator is wrapped as an alarm view item rather than a text item,
            // which is why StatusPassFail has the IAlarmViewItem type.
            this.m_testStatusViewItem = applicationUIFactory.CreateXPassFailIndicatorAlarmViewItem(this.m_pfiStatus);
            this.m_powerFailureViewItem = applicationUIFactory.CreateTextViewItem(this.m_lblPowerFailure);
            this.m_powerFailureValueViewItem = applicationUIFactory.CreateTextViewItem(this.m_lblPowerFailureValue);
            // TestStart wraps the caption label whose text LoadStrings set, while StartTime below
            // wraps the read-only text box beside it.
            this.m_testStartViewItem = applicationUIFactory.CreateTextViewItem(this.m_lblStartTime);
            // Both text boxes go through CreateXTextViewItem, while the caption labels and the
            // power failure value box use CreateTextViewItem.
            this.m_status = applicationUIFactory.CreateXTextViewItem(this.m_tbStatus);
            this.m_loggerFull = applicationUIFactory.CreateXAlarmListViewViewItem(this.m_alarmLoggerFull);
            this.m_startTime = applicationUIFactory.CreateXTextViewItem(this.m_tbStartTime);
        }
        /// <summary>
        /// Called to unwrap controls from view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
        }
        #endregion

        #region ITestStatusView Members

        /// <summary>
        /// Title start time.
        /// </summary>
        public Application.FrameworkTypes.ITextViewItem StartTime
        {
            // Like the other properties in this region, this returns null if read before the
            // framework has wrapped the controls.
            get { return this.m_startTime; }
        }

        /// <summary>
        /// Title power failure displaying yes/no.
        /// </summary>
        public Application.FrameworkTypes.ITextViewItem PowerFailure
        {
            get { return this.m_powerFailureViewItem; }
        }
        /// <summary>
        /// Actual value of power failure.
        /// </summary>
        public Application.FrameworkTypes.ITextViewItem PowerFailureValue
        {
            get { return this.m_powerFailureValueViewItem; }
        }
        /// <summary>
        /// Test start prompt.
        /// </summary>
        public Application.FrameworkTypes.ITextViewItem TestStart
        {
            get { return this.m_testStartViewItem; }
        }
        /// <summary>
        /// Logger full status
        /// </summary>
        public Application.FrameworkTypes.IAlarmListViewViewItem LoggerFull
        {
            get { return this.m_loggerFull; }
        }
        /// <summary>
        /// Status at the end of the test.
        /// </summary>
        public Application.FrameworkTypes.ITextViewItem Status
        {
            get { return this.m_status; }
        }
        /// <summary>
        /// Test pass/fail status.
        /// </summary>
        public Application.FrameworkTypes.IAlarmViewItem StatusPassFail
        {
            get { return this.m_testStatusViewItem; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sets local controls caption.
        /// </summary>
        private void LoadStrings()
        {
            // These label fields exist only after InitializeComponent, so this method depends on
            // the constructor's call order.
            this.m_lblStartTime.Text = Properties.LanguageResources.StartTime;
            this.m_lblStatus.Text = Properties.LanguageResources.Status;
            this.m_lblPowerFailure.Text = Properties.LanguageResources.PowerFailure;
        }

        /// <summary>
        /// Cleans up resources.
        /// </summary>
        /// <param name="disposing">True if disposing resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose call (disposing true) and
            // only when the container was created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base cleanup runs on both paths, so the control's own handle and children are
            // released even when components is null.
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestStatusAppControlSmallFont));
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_tbStatus = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_pfiStatus = new Ralsanex.Kernos.Windows.Controls.XPassFailIndicator();
            this.m_mbTest = new Application.UI.MeterBar();
            this.m_alarmLoggerFull = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_almLogFull = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem12 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lblPowerFailure = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbStartTime = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblStartTime = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblStatus = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblPowerFailureValue = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.SuspendLayout();
            // 
            // m_tbStatus
            // 
            this.m_tbStatus.AvsRegistrationName = null;
            this.m_tbStatus.Location = new System.Drawing.Point(88, 0);
            this.m_tbStatus.Name = "m_tbStatus";
            this.m_tbStatus.Size = new System.Drawing.Size(100, 20);
            this.m_tbStatus.TabIndex = 84;
            this.m_tbStatus.TextInputManager = null;
            // 
            // m_pfiStatus
            // 
            this.m_pfiStatus.AvsRegistrationName = null;
            this.m_pfiStatus.BackColor = System.Drawing.Color.Transparent;
            this.m_pfiStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pfiStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_pfiStatus.Image = ((System.Drawing.Image)(resources.GetObject("m_pfiStatus.Image")));
            this.m_pfiStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_pfiStatus.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_pfiStatus.ImageVisible = true;
            this.m_pfiStatus.Location = new System.Drawing.Point(208, 26);
            this.m_pfiStatus.Name = "m_pfiStatus";
            this.m_pfiStatus.Result = true;
            this.m_pfiStatus.ResultFailText = "FAIL";
            this.m_pfiStatus.ResultNoneText = "--";
            this.m_pfiStatus.ResultPassText = "PASS";
            this.m_pfiStatus.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.Pass;
            this.m_pfiStatus.Size = new System.Drawing.Size(65, 23);
            this.m_pfiStatus.TabIndex = 83;
            this.m_pfiStatus.Text = "PASS";
            this.m_pfiStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_pfiStatus.TextVisible = true;
            // 
            // m_mbTest
            // 
            this.m_mbTest.BackColor = System.Drawing.Color.Transparent;
            this.m_mbTest.BackgroundUnderThresholdColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_mbTest.CurrentValue = 80D;
            this.m_mbTest.DarkUnderThresholdColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.m_mbTest.LightUnderThresholdColor = System.Drawing.Color.DeepSkyBlue;
            this.m_mbTest.Location = new System.Drawing.Point(202, 3);
            this.m_mbTest.MaximumValue = 100D;
            this.m_mbTest.MinimumSize = new System.Drawing.Size(2, 10);
            this.m_mbTest.MinimumValue = 0D;
            this.m_mbTest.Name = "m_mbTest";
            this.m_mbTest.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.m_mbTest.ShowArrow = false;
            this.m_mbTest.SideMeterSize = 0;
            this.m_mbTest.Size = new System.Drawing.Size(123, 14);
            this.m_mbTest.StepSeparatorSize = 0;
            this.m_mbTest.StepSize = 1;
            this.m_mbTest.TabIndex = 82;
            this.m_mbTest.ThresholdValue = 100D;
            // 
            // m_alarmLoggerFull
            // 
            this.m_alarmLoggerFull.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_alarmLoggerFull.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmLoggerFull.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_alarmLoggerFull.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_alarmLoggerFull.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_alarmLoggerFull.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 100;
            this.m_alarmLoggerFull.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_alarmLoggerFull.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_alarmLoggerFull.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_alarmLoggerFull.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmLoggerFull.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_alarmLoggerFull.HistoryHorizontalGridLineVisible = true;
            this.m_alarmLoggerFull.HistoryIndicatorPresent = false;
            this.m_alarmLoggerFull.HistoryIndicatorWidth = 14;
            this.m_alarmLoggerFull.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_alarmLoggerFull.ItemHeight = 20;
            this.m_alarmLoggerFull.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_almLogFull});
            this.m_alarmLoggerFull.Location = new System.Drawing.Point(534, 26);
            this.m_alarmLoggerFull.Name = "m_alarmLoggerFull";
            this.m_alarmLoggerFull.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_alarmLoggerFull.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmLoggerFull.Size = new System.Drawing.Size(104, 22);
            this.m_alarmLoggerFull.TabIndex = 81;
            this.m_alarmLoggerFull.TabStop = false;
            this.m_alarmLoggerFull.Text = "XAlarmListView";
            // 
            // m_almLogFull
            // 
            this.m_almLogFull.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_almLogFull.Enabled = true;
            this.m_almLogFull.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_almLogFull.HistoryIndicatorPresent = false;
            this.m_almLogFull.HistoryOn = false;
            this.m_almLogFull.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_almLogFull.Image = null;
            this.m_almLogFull.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_almLogFull.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_almLogFull.InheritFont = true;
            this.m_almLogFull.InheritHistoryIndicatorPresence = true;
            this.m_almLogFull.StringAlignment = System.Drawing.StringAlignment.Center;
            this.m_almLogFull.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem12});
            this.m_almLogFull.Text = "Log Full";
            // 
            // xAlarmListViewSubItem12
            // 
            this.xAlarmListViewSubItem12.Enabled = false;
            this.xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.xAlarmListViewSubItem12.Image = null;
            this.xAlarmListViewSubItem12.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewSubItem12.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem12.InheritFont = true;
            this.xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem12.Text = null;
            // 
            // m_lblPowerFailure
            // 
            this.m_lblPowerFailure.AutoSize = true;
            this.m_lblPowerFailure.AvsRegistrationName = null;
            this.m_lblPowerFailure.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPowerFailure.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPowerFailure.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPowerFailure.Location = new System.Drawing.Point(0, 30);
            this.m_lblPowerFailure.Name = "m_lblPowerFailure";
            this.m_lblPowerFailure.Size = new System.Drawing.Size(72, 13);
            this.m_lblPowerFailure.TabIndex = 80;
            this.m_lblPowerFailure.Text = "Power Failure";
            this.m_lblPowerFailure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbStartTime
            // 
            this.m_tbStartTime.AvsRegistrationName = null;
            this.m_tbStartTime.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_tbStartTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbStartTime.Location = new System.Drawing.Point(465, 0);
            this.m_tbStartTime.Name = "m_tbStartTime";
            this.m_tbStartTime.ReadOnly = true;
            this.m_tbStartTime.Size = new System.Drawing.Size(173, 21);
            this.m_tbStartTime.TabIndex = 79;
            this.m_tbStartTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbStartTime.TextInputManager = null;
            // 
            // m_lblStartTime
            // 
            this.m_lblStartTime.AutoSize = true;
            this.m_lblStartTime.AvsRegistrationName = null;
            this.m_lblStartTime.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblStartTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStartTime.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblStartTime.Location = new System.Drawing.Point(393, 4);
            this.m_lblStartTime.Name = "m_lblStartTime";
            this.m_lblStartTime.Size = new System.Drawing.Size(55, 13);
            this.m_lblStartTime.TabIndex = 78;
            this.m_lblStartTime.Text = "Test Start";
            this.m_lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.AvsRegistrationName = null;
            this.m_lblStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblStatus.Location = new System.Drawing.Point(0, 3);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(62, 13);
            this.m_lblStatus.TabIndex = 77;
            this.m_lblStatus.Text = "Test Status";
            this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblPowerFailureValue
            // 
            this.m_lblPowerFailureValue.AvsRegistrationName = null;
            this.m_lblPowerFailureValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPowerFailureValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lblPowerFailureValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPowerFailureValue.Location = new System.Drawing.Point(88, 30);
            this.m_lblPowerFailureValue.Name = "m_lblPowerFailureValue";
            this.m_lblPowerFailureValue.ReadOnly = true;
            this.m_lblPowerFailureValue.Size = new System.Drawing.Size(102, 14);
            this.m_lblPowerFailureValue.TabIndex = 85;
            this.m_lblPowerFailureValue.TextInputManager = null;
            // 
            // TestStatusAppControlSmallFont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_lblPowerFailureValue);
            this.Controls.Add(this.m_tbStatus);
            this.Controls.Add(this.m_pfiStatus);
            this.Controls.Add(this.m_mbTest);
            this.Controls.Add(this.m_alarmLoggerFull);
            this.Controls.Add(this.m_lblPowerFailure);
            this.Controls.Add(this.m_tbStartTime);
            this.Controls.Add(this.m_lblStartTime);
            this.Controls.Add(this.m_lblStatus);
            this.Name = "TestStatusAppControlSmallFont";
            this.Size = new System.Drawing.Size(639, 51);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
