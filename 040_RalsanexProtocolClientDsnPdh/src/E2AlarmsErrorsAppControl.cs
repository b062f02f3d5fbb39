/*
 * Shows E2 alarm states for LOF, AIS and RAI, plus a FAS error row, as two alarm list views inside
 * one group box. The constructor builds the controls and then replaces their designer texts with
 * localized ones. The framework later calls OnWrapControlsInViewItems with a factory, which wraps
 * the group box and the four rows into view items that are exposed through the IE2AlarmsErrorsView
 * properties. OnUnwrapControlsFromViewItems clears those properties again, so they are null before
 * the first wrap and after each unwrap.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Kernos.Windows.Controls;

#endregion

namespace Ralsanex.Protocol.Client.DsnPdh
    {
    /// <summary>
    /// Represents the E2 Errors and Alarms <see cref="ApplicationControl"/>
    /// </summary>
    public class E2AlarmsErrorsAppControl : ApplicationControl, IE2AlarmsErrorsView
        {
        /// <summary>
        /// Initializes a new instance of the <see cref="E2AlarmsErrorsAppControl"/> class.
        /// </summary>
        public E2AlarmsErrorsAppControl()
            {
            // This must run before LoadStrings, because the label and item fields stay null until
            // InitializeComponent creates them, and LoadStrings would then throw a
            // NullReferenceException.
            InitializeComponent();

            // Overwrites the literal designer texts, such as "AIS" or "Errors", with values from
            // LanguageResources.
            LoadStrings();
            } 

        /// <summary>
        /// Creates and initializes any nested ModelViewPresenter relationships via a factory.
        /// </summary>
        /// <param name="applicationUIFactory">A factory class to construct and initialize nested 
        /// View/Model relationships.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
            {
            // This relies on the constructor having already created the controls. Each row item
            // gets its own view item from the factory, so presenters can drive LOF, AIS, RAI and
            // FAS separately.
            E2Title = applicationUIFactory.CreateTextViewItem(m_gbE2);
            LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);
            AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiAlarmItem);
            FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fasErrorItem);
            }

        /// <summary>
        /// Destroys any nested ModelViewPresenter relationships and sets child properties to <see langword="null"/>.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
            {
            // Between an unwrap and the next wrap, every view property returns null, so callers
            // must not read them in that window.
            E2Title = null;
            LofAlarmViewItem = null;
            AisAlarmViewItem = null;
            RaiAlarmViewItem = null;
            FasErrorViewItem = null;
            }

        /// <summary>
        /// Gets the <see cref="IE2AlarmsErrorsView.E2Title"/>
        /// </summary>
        public ITextViewItem E2Title 
            { 
            // Only the wrap and unwrap overrides assign this, through the private setter.
            get; 
            private set; 
            }

        /// <summary>
        /// Gets the <see cref="IE2AlarmsErrorsView.LofAlarmViewItem"/>
        /// </summary>
        public IAlarmErrorAppendageViewItem LofAlarmViewItem 
            { 
            get; 
            private set; 
            }
        
        /// <summary>
        /// Gets the <see cref="IE2AlarmsErrorsView.AisAlarmViewItem"/>
        /// </summary>
        public IAlarmErrorAppendageViewItem AisAlarmViewItem 
            { 
            get; 
            private set; 
            }

        /// <summary>
        /// Gets the <see cref="IE2AlarmsErrorsView.RaiAlarmViewItem"/>
        /// </summary>
        public IAlarmErrorAppendageViewItem RaiAlarmViewItem 
            { 
            get; 
            private set; 
            }

        /// <summary>
        /// Gets the <see cref="IE2AlarmsErrorsView.FasErrorViewItem"/>
        /// </summary>
        public IAlarmErrorAppendageViewItem FasErrorViewItem 
            { 
            get; 
            private set; 
            }

        private void LoadStrings()
            {
            ///E2.Alarms
            m_lblAlarms.Text = LanguageResources.Alarms;
            // The same Seconds resource is used for the alarm heading and for the error heading.
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;
            m_lofAlarmItem.Text = LanguageResources.AlarmLof;
            m_aisAlarmItem.Text = LanguageResources.AlarmAis;
            m_raiAlarmItem.Text = LanguageResources.AlarmRai;

            ///E2.Error
            m_lblErrors.Text = LanguageResources.Errors;
            m_lblErrorsSeconds.Text = LanguageResources.Seconds;
            m_lblErrorsCount.Text = LanguageResources.Count;
            m_lblErrorsRate.Text = LanguageResources.Rate;

            // The FAS row text is set last, after the error column headings.
            m_fasErrorItem.Text = LanguageResources.ErrorFas;
            }
        
        #region Component Designer generated code

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="E2AlarmsErrorsAppControl"/> and optionally releases 
        /// the managed resources. 
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            // base.Dispose is still called when components is null, so the base class can release
            // the child controls held in Controls.
            base.Dispose(disposing);
            }
        private IContainer components;



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Designer generated code")]
        private void InitializeComponent()
            {
            this.m_gbE2 = new XGroupBox();
            this.m_lstAlarm = new Kernos.Windows.Controls.XAlarmListView();
            this.m_aisAlarmItem = new Kernos.Windows.Controls.XAlarmListViewItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem aisAlarmItemNumericOrStatus = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lofAlarmItem = new Kernos.Windows.Controls.XAlarmListViewItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem lofAlarmItemNumericOrStatus = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_raiAlarmItem = new Kernos.Windows.Controls.XAlarmListViewItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem raiAlarmItemNumericOrStatus = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lblErrors = new XTransparentLabel();
            this.m_lblErrorsRate = new XTransparentLabel();
            this.m_lblErrorsCount = new XTransparentLabel();
            this.m_lblErrorsSeconds = new XTransparentLabel();
            this.m_lblAlarmsSeconds = new XTransparentLabel();
            this.m_lblAlarms = new XTransparentLabel();
            this.m_lstError = new Kernos.Windows.Controls.XAlarmListView();
            this.m_fasErrorItem = new Kernos.Windows.Controls.XAlarmListViewItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem fasErrorItemCount = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem fasErrorItemSeconds = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            Kernos.Windows.Controls.XAlarmListViewSubItem fasErrorItemRate = new Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_gbE2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbE2
            // 
            this.m_gbE2.AvsRegistrationName = "m_gbTx";
            this.m_gbE2.Controls.Add(this.m_lstAlarm);
            this.m_gbE2.Controls.Add(this.m_lstError);
            this.m_gbE2.Controls.Add(this.m_lblErrors);
            this.m_gbE2.Controls.Add(this.m_lblErrorsRate);
            this.m_gbE2.Controls.Add(this.m_lblErrorsCount);
            this.m_gbE2.Controls.Add(this.m_lblErrorsSeconds);
            this.m_gbE2.Controls.Add(this.m_lblAlarmsSeconds);
            this.m_gbE2.Controls.Add(this.m_lblAlarms);
            this.m_gbE2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbE2.Location = new System.Drawing.Point(0, 0);
            this.m_gbE2.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbE2.Name = "m_gbE2";
            this.m_gbE2.Size = new System.Drawing.Size(305, 145);
            this.m_gbE2.TabIndex = 263;
            this.m_gbE2.TabStop = false;
            this.m_gbE2.AutoSize = false;
            this.m_gbE2.Text = "E2";
            // 
            // m_lstAlarm
            // 
            this.m_lstAlarm.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarm.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarm.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarm.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarm.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_lstAlarm.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarm.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarm.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarm.HistoryIndicatorPresent = true;
            this.m_lstAlarm.HistoryIndicatorWidth = 14;
            this.m_lstAlarm.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstAlarm.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarm.ItemHeight = 20;
            this.m_lstAlarm.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_aisAlarmItem,
            this.m_lofAlarmItem,
            this.m_raiAlarmItem});
            this.m_lstAlarm.Location = new System.Drawing.Point(4, 35);
            this.m_lstAlarm.Name = "m_lstAlarm";
            this.m_lstAlarm.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarm.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarm.Columns.AddRange(new XAlarmListViewColumn[]
                {
                new XAlarmListViewColumn{ Width = 70},
                new XAlarmListViewColumn{ Width = 70}
                });
            this.m_lstAlarm.Size = new System.Drawing.Size(150, 62);
            this.m_lstAlarm.TabIndex = 315;
            this.m_lstAlarm.TabStop = false;
            this.m_lstAlarm.Text = "m_lstAlarm";
            this.m_lstAlarm.AutoSize = false;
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
            this.m_aisAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            aisAlarmItemNumericOrStatus});
            this.m_aisAlarmItem.Text = "AIS";
            // 
            // aisAlarmItemNumericOrStatus
            // 
            aisAlarmItemNumericOrStatus.Enabled = false;
            aisAlarmItemNumericOrStatus.Font = new System.Drawing.Font("Tahoma", 9F);
            aisAlarmItemNumericOrStatus.Image = null;
            aisAlarmItemNumericOrStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            aisAlarmItemNumericOrStatus.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            aisAlarmItemNumericOrStatus.InheritFont = true;
            aisAlarmItemNumericOrStatus.StringAlignment = System.Drawing.StringAlignment.Near;
            aisAlarmItemNumericOrStatus.Text = null;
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
            this.m_lofAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            lofAlarmItemNumericOrStatus});
            this.m_lofAlarmItem.Text = "LOF";
            // 
            // lofAlarmItemNumericOrStatus
            // 
            lofAlarmItemNumericOrStatus.Enabled = false;
            lofAlarmItemNumericOrStatus.Font = new System.Drawing.Font("Tahoma", 9F);
            lofAlarmItemNumericOrStatus.Image = null;
            lofAlarmItemNumericOrStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lofAlarmItemNumericOrStatus.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            lofAlarmItemNumericOrStatus.InheritFont = true;
            lofAlarmItemNumericOrStatus.StringAlignment = System.Drawing.StringAlignment.Near;
            lofAlarmItemNumericOrStatus.Text = null;
            // 
            // m_raiAlarmItem
            // 
            this.m_raiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_raiAlarmItem.Enabled = true;
            this.m_raiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_raiAlarmItem.HistoryIndicatorPresent = true;
            this.m_raiAlarmItem.HistoryOn = false;
            this.m_raiAlarmItem.Image = null;
            this.m_raiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_raiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_raiAlarmItem.InheritFont = true;
            this.m_raiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_raiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_raiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            raiAlarmItemNumericOrStatus});
            this.m_raiAlarmItem.Text = "RAI";
            // 
            // raiAlarmItemNumericOrStatus
            // 
            raiAlarmItemNumericOrStatus.Enabled = false;
            raiAlarmItemNumericOrStatus.Font = new System.Drawing.Font("Tahoma", 9F);
            raiAlarmItemNumericOrStatus.Image = null;
            raiAlarmItemNumericOrStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            raiAlarmItemNumericOrStatus.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            raiAlarmItemNumericOrStatus.InheritFont = true;
            raiAlarmItemNumericOrStatus.StringAlignment = System.Drawing.StringAlignment.Near;
            raiAlarmItemNumericOrStatus.Text = null;
            // 
            // m_lblErrors
            // 
            this.m_lblErrors.AutoSize = true;
            this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
            this.m_lblErrors.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrors.Location = new System.Drawing.Point(4, 100);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new System.Drawing.Size(43, 14);
            this.m_lblErrors.TabIndex = 234;
            this.m_lblErrors.Text = "Errors";
            // 
            // m_lblErrorsRate
            // 
            this.m_lblErrorsRate.AutoSize = true;
            this.m_lblErrorsRate.AvsRegistrationName = "m_lblErrorsRate";
            this.m_lblErrorsRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsRate.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsRate.Location = new System.Drawing.Point(233, 100);
            this.m_lblErrorsRate.Name = "m_lblErrorsRate";
            this.m_lblErrorsRate.Size = new System.Drawing.Size(32, 14);
            this.m_lblErrorsRate.TabIndex = 233;
            this.m_lblErrorsRate.Text = "Rate";
            // 
            // m_lblErrorsCount
            // 
            this.m_lblErrorsCount.AutoSize = true;
            this.m_lblErrorsCount.AvsRegistrationName = "m_lblErrorsCount";
            this.m_lblErrorsCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsCount.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsCount.Location = new System.Drawing.Point(157, 100);
            this.m_lblErrorsCount.Name = "m_lblErrorsCount";
            this.m_lblErrorsCount.Size = new System.Drawing.Size(40, 14);
            this.m_lblErrorsCount.TabIndex = 232;
            this.m_lblErrorsCount.Text = "Count";
            // 
            // m_lblErrorsSeconds
            // 
            this.m_lblErrorsSeconds.AutoSize = true;
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsSeconds.Location = new System.Drawing.Point(87, 100);
            this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblErrorsSeconds.TabIndex = 231;
            this.m_lblErrorsSeconds.Text = "Seconds";
            // 
            // m_lblAlarmsSeconds
            // 
            this.m_lblAlarmsSeconds.AutoSize = true;
            this.m_lblAlarmsSeconds.AvsRegistrationName = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.m_lblAlarmsSeconds.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarmsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds.Location = new System.Drawing.Point(87, 17);
            this.m_lblAlarmsSeconds.Name = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds.TabIndex = 229;
            this.m_lblAlarmsSeconds.Text = "Seconds";
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AutoSize = true;
            this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarms.Location = new System.Drawing.Point(4, 17);
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size(48, 14);
            this.m_lblAlarms.TabIndex = 228;
            this.m_lblAlarms.Text = "Alarms";
            // 
            // m_lstError
            // 
            this.m_lstError.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstError.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstError.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstError.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstError.BackColor = System.Drawing.Color.Transparent;
            this.m_lstError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_lstError.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstError.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstError.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstError.HistoryIndicatorPresent = true;
            this.m_lstError.HistoryIndicatorWidth = 14;
            this.m_lstError.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstError.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstError.ItemHeight = 20;
            this.m_lstError.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_fasErrorItem});
            this.m_lstError.Location = new System.Drawing.Point(4, 119);
            this.m_lstError.Name = "m_lstError";
            this.m_lstError.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstError.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstError.Columns.AddRange(new XAlarmListViewColumn[]
                {
                new XAlarmListViewColumn{ Width = 70},
                new XAlarmListViewColumn{ Width = 67},
                new XAlarmListViewColumn{ Width = 67},
                new XAlarmListViewColumn{ Width = 80}
                });
            this.m_lstError.Size = new System.Drawing.Size(295, 22);
            this.m_lstError.TabIndex = 316;
            this.m_lstError.TabStop = false;
            this.m_lstError.Text = "m_lstError";
            this.m_lstError.AutoSize = false;
            // 
            // m_fasErrorItem
            // 
            this.m_fasErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_fasErrorItem.Enabled = true;
            this.m_fasErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_fasErrorItem.HistoryIndicatorPresent = true;
            this.m_fasErrorItem.HistoryOn = false;
            this.m_fasErrorItem.Image = null;
            this.m_fasErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_fasErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_fasErrorItem.InheritFont = true;
            this.m_fasErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_fasErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_fasErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            fasErrorItemCount,
            fasErrorItemSeconds,
            fasErrorItemRate});
            this.m_fasErrorItem.Text = "FAS";
            // 
            // fasErrorItemCount
            // 
            fasErrorItemCount.Enabled = false;
            fasErrorItemCount.Font = new System.Drawing.Font("Tahoma", 9F);
            fasErrorItemCount.Image = null;
            fasErrorItemCount.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            fasErrorItemCount.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            fasErrorItemCount.InheritFont = true;
            fasErrorItemCount.StringAlignment = System.Drawing.StringAlignment.Near;
            fasErrorItemCount.Text = null;
            // 
            // fasErrorItemSeconds
            // 
            fasErrorItemSeconds.Enabled = false;
            fasErrorItemSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            fasErrorItemSeconds.Image = null;
            fasErrorItemSeconds.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            fasErrorItemSeconds.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            fasErrorItemSeconds.InheritFont = true;
            fasErrorItemSeconds.StringAlignment = System.Drawing.StringAlignment.Near;
            fasErrorItemSeconds.Text = null;
            // 
            // fasErrorItemRate
            // 
            fasErrorItemRate.Enabled = false;
            fasErrorItemRate.Font = new System.Drawing.Font("Tahoma", 9F);
            fasErrorItemRate.Image = null;
            fasErrorItemRate.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            fasErrorItemRate.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            fasErrorItemRate.InheritFont = true;
            fasErrorItemRate.StringAlignment = System.Drawing.StringAlignment.Near;
            fasErrorItemRate.Text = null;
            // 
            // E2AlarmsErrorsAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbE2);
            this.AutoSize = false;
            this.Name = "E2AlarmsErrorsAppControlPage";
            this.Size = new System.Drawing.Size(305, 145);
            this.m_gbE2.ResumeLayout(false);
            this.m_gbE2.PerformLayout();
            this.ResumeLayout(false);

            }
        private XGroupBox m_gbE2;
        private XTransparentLabel m_lblErrors;
        private XTransparentLabel m_lblErrorsRate;
        private XTransparentLabel m_lblErrorsCount;
        private XTransparentLabel m_lblErrorsSeconds;
        private XTransparentLabel m_lblAlarmsSeconds;
        private XTransparentLabel m_lblAlarms;
        /// <summary>
        /// The alarm list has two columns of 70 pixels each, 140 in total, which fits its width of
        /// 150. Each row has the alarm name and one status subitem, and the list orders them AIS,
        /// LOF, RAI.
        /// </summary>
        private Kernos.Windows.Controls.XAlarmListView m_lstAlarm;
        /// <summary>
        /// The error list has four columns of 70, 67, 67 and 80 pixels, 284 in total, which fits
        /// its width of 295. It holds one row of ItemHeight 20 inside a height of 22.
        /// </summary>
        private Kernos.Windows.Controls.XAlarmListView m_lstError;
        /// <summary>
        /// The three subitems of FAS are locals inside InitializeComponent. Only the row itself is
        /// kept as a field, so that it can be wrapped into FasErrorViewItem.
        /// </summary>
        private Kernos.Windows.Controls.XAlarmListViewItem m_fasErrorItem;
        private Kernos.Windows.Controls.XAlarmListViewItem m_lofAlarmItem;
        private Kernos.Windows.Controls.XAlarmListViewItem m_aisAlarmItem;
        private Kernos.Windows.Controls.XAlarmListViewItem m_raiAlarmItem;
        #endregion
        }
    }
