/*
 * Builds the page's fixed layout: two side-by-side group boxes, one per direction, each holding a
 * three-row alarm list, a six-row error list and their header labels, all read-only. The designer
 * creates the rows as local variables, so the AlarmListViewItem fields declared here are assigned
 * later, by position, in the constructor. Dispose releases the components container before the
 * base control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.ThroughMode
{
    public partial class ThroughModeAlarmsErrorsPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private A200CompUIReadOnlyTextBox m_txtP1ToP2LosSeconds;
		private A200CompUIReadOnlyTextBox m_txtP1ToP2FrequencySeconds;
		private A200CompUIReadOnlyTextBox m_txtP1ToP2LinkDownSeconds;
		/// <summary>
		/// InitializeComponent leaves these fields null; they point at rows inside the list views
		/// only after the constructor has run.
		/// </summary>
		private AlarmListViewItem m_alarmLinkDownP1ToP2;
		private AlarmListViewItem m_alarmLosP1ToP2;
		private AlarmListViewItem m_alarmFrequencyP1ToP2;
		private AlarmListViewItem m_alarmLinkDownP2ToP1;
		private AlarmListViewItem m_alarmLosP2ToP1;
		private AlarmListViewItem m_alarmFrequencyP2ToP1;
		private AlarmListViewItem m_errorSymbolP1ToP2;
		private AlarmListViewItem m_errorFcsP1ToP2;
		private AlarmListViewItem m_errorAlignmentP1ToP2;
		private AlarmListViewItem m_errorJabberP1ToP2;
		private AlarmListViewItem m_errorRuntP1ToP2;
		private AlarmListViewItem m_errorUndersizeP1ToP2;
		private AlarmListViewItem m_errorSymbolP2ToP1;
		private AlarmListViewItem m_errorFcsP2ToP1;
		private AlarmListViewItem m_errorAlignmentP2ToP1;
		private AlarmListViewItem m_errorJabberP2ToP1;
		private AlarmListViewItem m_errorRuntP2ToP1;
		private AlarmListViewItem m_errorUndersizeP2ToP1;

		private A200CompUILabel m_lblP1toP2Alarm;
		private A200CompUILabel m_lblP2ToP1Alarm;
		/// <summary>
		/// The item order in each list's AddRange is what the constructor's index lookups depend
		/// on.
		/// </summary>
		private XAlarmListView m_alarmListViewP1ToP2;
		private XAlarmListView m_alarmListViewP2ToP1;
		private A200CompUILabel m_lblP2toP1AlarmSeconds;
		private A200CompUILabel m_lblP1toP2AlarmSeconds;
		private A200CompUILabel m_lblP1toP2Error;
		private A200CompUILabel m_lblP2ToP1Error;
		private XAlarmListView m_errorListViewP2ToP1;
		private XAlarmListView m_errorListViewP1ToP2;
		private A200CompUILabel m_lblP2ToP1ErrorCount;
		private A200CompUILabel m_lblP1ToP2ErrorCount;
		private A200CompUIGroupBox m_gbP1ToP2;
		private A200CompUIGroupBox m_gbP2ToP1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null and this check skips
			// it; the base call disposes the child controls.
			if (disposing && components != null)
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
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code.")]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThroughModeResultStatistics));
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem1 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem2 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem3 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem4 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem5 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem6 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem7 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem8 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem9 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem10 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem11 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem11 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem12 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem12 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem13 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem13 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem14 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem14 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem15 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem15 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem16 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem16 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem17 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem17 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem18 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem18 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            m_txtP1ToP2LosSeconds = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_txtP1ToP2FrequencySeconds = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_txtP1ToP2LinkDownSeconds = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblP1toP2Alarm = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblP2ToP1Alarm = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_alarmListViewP1ToP2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_alarmListViewP2ToP1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblP2toP1AlarmSeconds = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblP1toP2AlarmSeconds = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblP1toP2Error = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblP2ToP1Error = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_errorListViewP2ToP1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_errorListViewP1ToP2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblP2ToP1ErrorCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblP1ToP2ErrorCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbP1ToP2 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_gbP2ToP1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_gbP1ToP2.SuspendLayout();
            this.m_gbP2ToP1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_txtP1ToP2LosSeconds
            // 
            m_txtP1ToP2LosSeconds.AvsRegistrationName = null;
            m_txtP1ToP2LosSeconds.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_txtP1ToP2LosSeconds.BorderStyle = BorderStyle.None;
            m_txtP1ToP2LosSeconds.ControlIDString = "P1ToP2LosSeconds";
            m_txtP1ToP2LosSeconds.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            m_txtP1ToP2LosSeconds.Label = null;
            m_txtP1ToP2LosSeconds.Location = new System.Drawing.Point(203, 86);
            m_txtP1ToP2LosSeconds.Multiline = true;
            m_txtP1ToP2LosSeconds.Name = "m_txtP1ToP2LosSeconds";
            m_txtP1ToP2LosSeconds.ReadOnly = true;
            m_txtP1ToP2LosSeconds.Size = new System.Drawing.Size(136, 24);
            m_txtP1ToP2LosSeconds.TabIndex = 68;
            m_txtP1ToP2LosSeconds.TabStop = false;
            m_txtP1ToP2LosSeconds.TextInputManager = null;
            // 
            // m_txtP1ToP2FrequencySeconds
            // 
            m_txtP1ToP2FrequencySeconds.AvsRegistrationName = null;
            m_txtP1ToP2FrequencySeconds.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_txtP1ToP2FrequencySeconds.BorderStyle = BorderStyle.None;
            m_txtP1ToP2FrequencySeconds.ControlIDString = "P1ToP2FrequencySeconds";
            m_txtP1ToP2FrequencySeconds.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            m_txtP1ToP2FrequencySeconds.Label = null;
            m_txtP1ToP2FrequencySeconds.Location = new System.Drawing.Point(203, 110);
            m_txtP1ToP2FrequencySeconds.Multiline = true;
            m_txtP1ToP2FrequencySeconds.Name = "m_txtP1ToP2FrequencySeconds";
            m_txtP1ToP2FrequencySeconds.ReadOnly = true;
            m_txtP1ToP2FrequencySeconds.Size = new System.Drawing.Size(136, 24);
            m_txtP1ToP2FrequencySeconds.TabIndex = 65;
            m_txtP1ToP2FrequencySeconds.TabStop = false;
            m_txtP1ToP2FrequencySeconds.TextInputManager = null;
            // 
            // m_txtP1ToP2LinkDownSeconds
            // 
            m_txtP1ToP2LinkDownSeconds.AvsRegistrationName = null;
            m_txtP1ToP2LinkDownSeconds.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_txtP1ToP2LinkDownSeconds.BorderStyle = BorderStyle.None;
            m_txtP1ToP2LinkDownSeconds.ControlIDString = "P1ToP2LinkDownSeconds";
            m_txtP1ToP2LinkDownSeconds.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            m_txtP1ToP2LinkDownSeconds.Label = null;
            m_txtP1ToP2LinkDownSeconds.Location = new System.Drawing.Point(203, 62);
            m_txtP1ToP2LinkDownSeconds.Multiline = true;
            m_txtP1ToP2LinkDownSeconds.Name = "m_txtP1ToP2LinkDownSeconds";
            m_txtP1ToP2LinkDownSeconds.ReadOnly = true;
            m_txtP1ToP2LinkDownSeconds.Size = new System.Drawing.Size(136, 24);
            m_txtP1ToP2LinkDownSeconds.TabIndex = 66;
            m_txtP1ToP2LinkDownSeconds.TabStop = false;
            m_txtP1ToP2LinkDownSeconds.TextInputManager = null;
            // 
            // m_lblP1toP2Alarm
            // 
            this.m_lblP1toP2Alarm.AvsRegistrationName = null;
            this.m_lblP1toP2Alarm.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblP1toP2Alarm.ControlIDString = "P1toP2AlarmSecondLabel";
            this.m_lblP1toP2Alarm.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP1toP2Alarm.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold);
            this.m_lblP1toP2Alarm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblP1toP2Alarm.Location = new System.Drawing.Point(12, 20);
            this.m_lblP1toP2Alarm.Name = "m_lblP1toP2Alarm";
            this.m_lblP1toP2Alarm.Size = new System.Drawing.Size(73, 22);
            this.m_lblP1toP2Alarm.TabIndex = 202;
            this.m_lblP1toP2Alarm.Text = "Alarms";
            this.m_lblP1toP2Alarm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblP2ToP1Alarm
            // 
            this.m_lblP2ToP1Alarm.AvsRegistrationName = null;
            this.m_lblP2ToP1Alarm.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblP2ToP1Alarm.ControlIDString = "P2toP1AlarmSecondLabel";
            this.m_lblP2ToP1Alarm.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP2ToP1Alarm.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold);
            this.m_lblP2ToP1Alarm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblP2ToP1Alarm.Location = new System.Drawing.Point(12, 20);
            this.m_lblP2ToP1Alarm.Name = "m_lblP2ToP1Alarm";
            this.m_lblP2ToP1Alarm.Size = new System.Drawing.Size(73, 22);
            this.m_lblP2ToP1Alarm.TabIndex = 201;
            this.m_lblP2ToP1Alarm.Text = "Alarms";
            this.m_lblP2ToP1Alarm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_alarmListViewP1ToP2
            // 
            this.m_alarmListViewP1ToP2.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_alarmListViewP1ToP2.AlarmOffForeColor = System.Drawing.Color.Black;
            this.m_alarmListViewP1ToP2.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_alarmListViewP1ToP2.AlarmOnForeColor = System.Drawing.Color.White;
            this.m_alarmListViewP1ToP2.BackColor = System.Drawing.Color.Transparent;
            this.m_alarmListViewP1ToP2.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 100;
            xAlarmListViewColumn2.Width = 100;
            this.m_alarmListViewP1ToP2.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_alarmListViewP1ToP2.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_alarmListViewP1ToP2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_alarmListViewP1ToP2.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_alarmListViewP1ToP2.HistoryIndicatorPresent = true;
            this.m_alarmListViewP1ToP2.HistoryIndicatorWidth = 16;
            this.m_alarmListViewP1ToP2.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_alarmListViewP1ToP2.ItemHeight = 22;
            alarmListViewItem1.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem1.Enabled = true;
            alarmListViewItem1.HistoryIndicatorPresent = true;
            alarmListViewItem1.HistoryOn = false;
            alarmListViewItem1.InheritFont = true;
            alarmListViewItem1.InheritHistoryIndicatorPresence = true;
            alarmListViewItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem1.Text = null;
            alarmListViewItem1.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1});
            alarmListViewItem1.Text = null;
            alarmListViewItem2.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem2.Enabled = true;
            alarmListViewItem2.HistoryIndicatorPresent = true;
            alarmListViewItem2.HistoryOn = false;
            alarmListViewItem2.InheritFont = true;
            alarmListViewItem2.InheritHistoryIndicatorPresence = true;
            alarmListViewItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem2.Text = null;
            alarmListViewItem2.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem2});
            alarmListViewItem2.Text = null;
            alarmListViewItem3.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem3.Enabled = true;
            alarmListViewItem3.HistoryIndicatorPresent = true;
            alarmListViewItem3.HistoryOn = false;
            alarmListViewItem3.InheritFont = true;
            alarmListViewItem3.InheritHistoryIndicatorPresence = true;
            alarmListViewItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem3.Text = null;
            alarmListViewItem3.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem3});
            alarmListViewItem3.Text = null;
            this.m_alarmListViewP1ToP2.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem1,
            alarmListViewItem2,
            alarmListViewItem3});
            this.m_alarmListViewP1ToP2.Location = new System.Drawing.Point(8, 45);
            this.m_alarmListViewP1ToP2.Name = "m_alarmListViewP1ToP2";
            this.m_alarmListViewP1ToP2.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_alarmListViewP1ToP2.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmListViewP1ToP2.Size = new System.Drawing.Size(262, 67);
            this.m_alarmListViewP1ToP2.TabIndex = 200;
            this.m_alarmListViewP1ToP2.Text = "xAlarmListView2";
            // 
            // m_alarmListViewP2ToP1
            // 
            this.m_alarmListViewP2ToP1.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_alarmListViewP2ToP1.AlarmOffForeColor = System.Drawing.Color.Black;
            this.m_alarmListViewP2ToP1.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_alarmListViewP2ToP1.AlarmOnForeColor = System.Drawing.Color.White;
            this.m_alarmListViewP2ToP1.BackColor = System.Drawing.Color.Transparent;
            this.m_alarmListViewP2ToP1.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn3.Width = 100;
            xAlarmListViewColumn4.Width = 100;
            this.m_alarmListViewP2ToP1.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn3,
            xAlarmListViewColumn4});
            this.m_alarmListViewP2ToP1.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_alarmListViewP2ToP1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_alarmListViewP2ToP1.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_alarmListViewP2ToP1.HistoryIndicatorPresent = true;
            this.m_alarmListViewP2ToP1.HistoryIndicatorWidth = 16;
            this.m_alarmListViewP2ToP1.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_alarmListViewP2ToP1.ItemHeight = 22;
            alarmListViewItem4.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem4.Enabled = true;
            alarmListViewItem4.HistoryIndicatorPresent = true;
            alarmListViewItem4.HistoryOn = false;
            alarmListViewItem4.InheritFont = true;
            alarmListViewItem4.InheritHistoryIndicatorPresence = true;
            alarmListViewItem4.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem4.Enabled = false;
            xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem4.InheritFont = true;
            xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem4.Text = null;
            alarmListViewItem4.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4});
            alarmListViewItem4.Text = null;
            alarmListViewItem5.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem5.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem5.Enabled = true;
            alarmListViewItem5.HistoryIndicatorPresent = true;
            alarmListViewItem5.HistoryOn = false;
            alarmListViewItem5.InheritFont = true;
            alarmListViewItem5.InheritHistoryIndicatorPresence = true;
            alarmListViewItem5.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem5.Enabled = false;
            xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem5.InheritFont = true;
            xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem5.Text = null;
            alarmListViewItem5.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem5});
            alarmListViewItem5.Text = null;
            alarmListViewItem6.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem6.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem6.Enabled = true;
            alarmListViewItem6.HistoryIndicatorPresent = true;
            alarmListViewItem6.HistoryOn = false;
            alarmListViewItem6.InheritFont = true;
            alarmListViewItem6.InheritHistoryIndicatorPresence = true;
            alarmListViewItem6.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem6.Enabled = false;
            xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem6.InheritFont = true;
            xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem6.Text = null;
            alarmListViewItem6.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem6});
            alarmListViewItem6.Text = null;
            this.m_alarmListViewP2ToP1.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem4,
            alarmListViewItem5,
            alarmListViewItem6});
            this.m_alarmListViewP2ToP1.Location = new System.Drawing.Point(8, 45);
            this.m_alarmListViewP2ToP1.Name = "m_alarmListViewP2ToP1";
            this.m_alarmListViewP2ToP1.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_alarmListViewP2ToP1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmListViewP2ToP1.Size = new System.Drawing.Size(262, 67);
            this.m_alarmListViewP2ToP1.TabIndex = 199;
            this.m_alarmListViewP2ToP1.Text = "xAlarmListView1";
            // 
            // m_lblP2toP1AlarmSeconds
            // 
            this.m_lblP2toP1AlarmSeconds.AvsRegistrationName = null;
            this.m_lblP2toP1AlarmSeconds.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblP2toP1AlarmSeconds.ControlIDString = "P2toP1AlarmSeconds";
            this.m_lblP2toP1AlarmSeconds.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP2toP1AlarmSeconds.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblP2toP1AlarmSeconds.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblP2toP1AlarmSeconds.Location = new System.Drawing.Point(138, 20);
            this.m_lblP2toP1AlarmSeconds.Name = "m_lblP2toP1AlarmSeconds";
            this.m_lblP2toP1AlarmSeconds.Size = new System.Drawing.Size(78, 22);
            this.m_lblP2toP1AlarmSeconds.TabIndex = 196;
            this.m_lblP2toP1AlarmSeconds.Text = "Seconds";
            this.m_lblP2toP1AlarmSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblP1toP2AlarmSeconds
            // 
            this.m_lblP1toP2AlarmSeconds.AvsRegistrationName = null;
            this.m_lblP1toP2AlarmSeconds.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblP1toP2AlarmSeconds.ControlIDString = "P1toP2AlarmSeconds";
            this.m_lblP1toP2AlarmSeconds.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP1toP2AlarmSeconds.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblP1toP2AlarmSeconds.ForeColor = System.Drawing.Color.Black;
            this.m_lblP1toP2AlarmSeconds.Location = new System.Drawing.Point(141, 20);
            this.m_lblP1toP2AlarmSeconds.Name = "m_lblP1toP2AlarmSeconds";
            this.m_lblP1toP2AlarmSeconds.Size = new System.Drawing.Size(71, 22);
            this.m_lblP1toP2AlarmSeconds.TabIndex = 195;
            this.m_lblP1toP2AlarmSeconds.Text = "Seconds";
            this.m_lblP1toP2AlarmSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblP1toP2Error
            // 
            this.m_lblP1toP2Error.AvsRegistrationName = null;
            this.m_lblP1toP2Error.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblP1toP2Error.ControlIDString = "P2toP1ErrorLabel";
            this.m_lblP1toP2Error.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP1toP2Error.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold);
            this.m_lblP1toP2Error.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblP1toP2Error.Location = new System.Drawing.Point(10, 122);
            this.m_lblP1toP2Error.Name = "m_lblP1toP2Error";
            this.m_lblP1toP2Error.Size = new System.Drawing.Size(73, 22);
            this.m_lblP1toP2Error.TabIndex = 210;
            this.m_lblP1toP2Error.Text = "Errors";
            this.m_lblP1toP2Error.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblP2ToP1Error
            // 
            this.m_lblP2ToP1Error.AvsRegistrationName = null;
            this.m_lblP2ToP1Error.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblP2ToP1Error.ControlIDString = "P2toP1AlarmSecond";
            this.m_lblP2ToP1Error.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP2ToP1Error.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold);
            this.m_lblP2ToP1Error.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblP2ToP1Error.Location = new System.Drawing.Point(10, 122);
            this.m_lblP2ToP1Error.Name = "m_lblP2ToP1Error";
            this.m_lblP2ToP1Error.Size = new System.Drawing.Size(73, 22);
            this.m_lblP2ToP1Error.TabIndex = 209;
            this.m_lblP2ToP1Error.Text = "Errors";
            this.m_lblP2ToP1Error.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_errorListViewP2ToP1
            // 
            this.m_errorListViewP2ToP1.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_errorListViewP2ToP1.AlarmOffForeColor = System.Drawing.Color.Black;
            this.m_errorListViewP2ToP1.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_errorListViewP2ToP1.AlarmOnForeColor = System.Drawing.Color.White;
            this.m_errorListViewP2ToP1.BackColor = System.Drawing.Color.Transparent;
            this.m_errorListViewP2ToP1.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn5.Width = 100;
            xAlarmListViewColumn6.Width = 100;
            this.m_errorListViewP2ToP1.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn5,
            xAlarmListViewColumn6});
            this.m_errorListViewP2ToP1.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_errorListViewP2ToP1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_errorListViewP2ToP1.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_errorListViewP2ToP1.HistoryIndicatorPresent = true;
            this.m_errorListViewP2ToP1.HistoryIndicatorWidth = 16;
            this.m_errorListViewP2ToP1.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_errorListViewP2ToP1.ItemHeight = 22;
            alarmListViewItem7.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem7.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem7.Enabled = true;
            alarmListViewItem7.HistoryIndicatorPresent = true;
            alarmListViewItem7.HistoryOn = false;
            alarmListViewItem7.InheritFont = true;
            alarmListViewItem7.InheritHistoryIndicatorPresence = true;
            alarmListViewItem7.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem7.Text = null;
            alarmListViewItem7.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem7});
            alarmListViewItem7.Text = null;
            alarmListViewItem8.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem8.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem8.Enabled = true;
            alarmListViewItem8.HistoryIndicatorPresent = true;
            alarmListViewItem8.HistoryOn = false;
            alarmListViewItem8.InheritFont = true;
            alarmListViewItem8.InheritHistoryIndicatorPresence = true;
            alarmListViewItem8.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem8.Enabled = false;
            xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem8.InheritFont = true;
            xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem8.Text = null;
            alarmListViewItem8.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem8});
            alarmListViewItem8.Text = null;
            alarmListViewItem9.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem9.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem9.Enabled = true;
            alarmListViewItem9.HistoryIndicatorPresent = true;
            alarmListViewItem9.HistoryOn = false;
            alarmListViewItem9.InheritFont = true;
            alarmListViewItem9.InheritHistoryIndicatorPresence = true;
            alarmListViewItem9.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem9.Enabled = false;
            xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem9.InheritFont = true;
            xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem9.Text = null;
            alarmListViewItem9.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem9});
            alarmListViewItem9.Text = null;
            alarmListViewItem10.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem10.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem10.Enabled = true;
            alarmListViewItem10.HistoryIndicatorPresent = true;
            alarmListViewItem10.HistoryOn = false;
            alarmListViewItem10.InheritFont = true;
            alarmListViewItem10.InheritHistoryIndicatorPresence = true;
            alarmListViewItem10.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem10.Enabled = false;
            xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem10.InheritFont = true;
            xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem10.Text = null;
            alarmListViewItem10.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem10});
            alarmListViewItem10.Text = null;
            alarmListViewItem11.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem11.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem11.Enabled = true;
            alarmListViewItem11.HistoryIndicatorPresent = true;
            alarmListViewItem11.HistoryOn = false;
            alarmListViewItem11.InheritFont = true;
            alarmListViewItem11.InheritHistoryIndicatorPresence = true;
            alarmListViewItem11.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem11.Enabled = false;
            xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem11.InheritFont = true;
            xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem11.Text = null;
            alarmListViewItem11.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem11});
            alarmListViewItem11.Text = null;
            alarmListViewItem12.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem12.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem12.Enabled = true;
            alarmListViewItem12.HistoryIndicatorPresent = true;
            alarmListViewItem12.HistoryOn = false;
            alarmListViewItem12.InheritFont = true;
            alarmListViewItem12.InheritHistoryIndicatorPresence = true;
            alarmListViewItem12.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem12.Enabled = false;
            xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem12.InheritFont = true;
            xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem12.Text = null;
            alarmListViewItem12.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem12});
            alarmListViewItem12.Text = null;
            this.m_errorListViewP2ToP1.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem7,
            alarmListViewItem8,
            alarmListViewItem9,
            alarmListViewItem10,
            alarmListViewItem11,
            alarmListViewItem12});
            this.m_errorListViewP2ToP1.Location = new System.Drawing.Point(8, 147);
            this.m_errorListViewP2ToP1.Name = "m_errorListViewP2ToP1";
            this.m_errorListViewP2ToP1.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_errorListViewP2ToP1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_errorListViewP2ToP1.Size = new System.Drawing.Size(262, 133);
            this.m_errorListViewP2ToP1.TabIndex = 208;
            this.m_errorListViewP2ToP1.Text = "xAlarmListView2";
            // 
            // m_errorListViewP1ToP2
            // 
            this.m_errorListViewP1ToP2.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_errorListViewP1ToP2.AlarmOffForeColor = System.Drawing.Color.Black;
            this.m_errorListViewP1ToP2.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_errorListViewP1ToP2.AlarmOnForeColor = System.Drawing.Color.White;
            this.m_errorListViewP1ToP2.BackColor = System.Drawing.Color.Transparent;
            this.m_errorListViewP1ToP2.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn7.Width = 100;
            xAlarmListViewColumn8.Width = 100;
            this.m_errorListViewP1ToP2.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn7,
            xAlarmListViewColumn8});
            this.m_errorListViewP1ToP2.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_errorListViewP1ToP2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_errorListViewP1ToP2.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_errorListViewP1ToP2.HistoryIndicatorPresent = true;
            this.m_errorListViewP1ToP2.HistoryIndicatorWidth = 16;
            this.m_errorListViewP1ToP2.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_errorListViewP1ToP2.ItemHeight = 22;
            alarmListViewItem13.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem13.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem13.Enabled = true;
            alarmListViewItem13.HistoryIndicatorPresent = true;
            alarmListViewItem13.HistoryOn = false;
            alarmListViewItem13.InheritFont = true;
            alarmListViewItem13.InheritHistoryIndicatorPresence = true;
            alarmListViewItem13.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem13.Enabled = false;
            xAlarmListViewSubItem13.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem13.InheritFont = true;
            xAlarmListViewSubItem13.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem13.Text = null;
            alarmListViewItem13.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem13});
            alarmListViewItem13.Text = null;
            alarmListViewItem14.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem14.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem14.Enabled = true;
            alarmListViewItem14.HistoryIndicatorPresent = true;
            alarmListViewItem14.HistoryOn = false;
            alarmListViewItem14.InheritFont = true;
            alarmListViewItem14.InheritHistoryIndicatorPresence = true;
            alarmListViewItem14.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem14.Enabled = false;
            xAlarmListViewSubItem14.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem14.InheritFont = true;
            xAlarmListViewSubItem14.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem14.Text = null;
            alarmListViewItem14.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem14});
            alarmListViewItem14.Text = null;
            alarmListViewItem15.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem15.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem15.Enabled = true;
            alarmListViewItem15.HistoryIndicatorPresent = true;
            alarmListViewItem15.HistoryOn = false;
            alarmListViewItem15.InheritFont = true;
            alarmListViewItem15.InheritHistoryIndicatorPresence = true;
            alarmListViewItem15.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem15.Enabled = false;
            xAlarmListViewSubItem15.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem15.InheritFont = true;
            xAlarmListViewSubItem15.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem15.Text = null;
            alarmListViewItem15.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem15});
            alarmListViewItem15.Text = null;
            alarmListViewItem16.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem16.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem16.Enabled = true;
            alarmListViewItem16.HistoryIndicatorPresent = true;
            alarmListViewItem16.HistoryOn = false;
            alarmListViewItem16.InheritFont = true;
            alarmListViewItem16.InheritHistoryIndicatorPresence = true;
            alarmListViewItem16.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem16.Enabled = false;
            xAlarmListViewSubItem16.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem16.InheritFont = true;
            xAlarmListViewSubItem16.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem16.Text = null;
            alarmListViewItem16.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem16});
            alarmListViewItem16.Text = null;
            alarmListViewItem17.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem17.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem17.Enabled = true;
            alarmListViewItem17.HistoryIndicatorPresent = true;
            alarmListViewItem17.HistoryOn = false;
            alarmListViewItem17.InheritFont = true;
            alarmListViewItem17.InheritHistoryIndicatorPresence = true;
            alarmListViewItem17.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem17.Enabled = false;
            xAlarmListViewSubItem17.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem17.InheritFont = true;
            xAlarmListViewSubItem17.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem17.Text = null;
            alarmListViewItem17.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem17});
            alarmListViewItem17.Text = null;
            alarmListViewItem18.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem18.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            alarmListViewItem18.Enabled = true;
            alarmListViewItem18.HistoryIndicatorPresent = true;
            alarmListViewItem18.HistoryOn = false;
            alarmListViewItem18.InheritFont = true;
            alarmListViewItem18.InheritHistoryIndicatorPresence = true;
            alarmListViewItem18.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem18.Enabled = false;
            xAlarmListViewSubItem18.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem18.InheritFont = true;
            xAlarmListViewSubItem18.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem18.Text = null;
            alarmListViewItem18.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem18});
            alarmListViewItem18.Text = null;
            this.m_errorListViewP1ToP2.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem13,
            alarmListViewItem14,
            alarmListViewItem15,
            alarmListViewItem16,
            alarmListViewItem17,
            alarmListViewItem18});
            this.m_errorListViewP1ToP2.Location = new System.Drawing.Point(8, 147);
            this.m_errorListViewP1ToP2.Name = "m_errorListViewP1ToP2";
            this.m_errorListViewP1ToP2.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_errorListViewP1ToP2.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_errorListViewP1ToP2.Size = new System.Drawing.Size(262, 133);
            this.m_errorListViewP1ToP2.TabIndex = 207;
            this.m_errorListViewP1ToP2.Text = "xAlarmListView2";
            // 
            // m_lblP2ToP1ErrorCount
            // 
            this.m_lblP2ToP1ErrorCount.AvsRegistrationName = null;
            this.m_lblP2ToP1ErrorCount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblP2ToP1ErrorCount.ControlIDString = "P2ToP1ErrorCount";
            this.m_lblP2ToP1ErrorCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP2ToP1ErrorCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblP2ToP1ErrorCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblP2ToP1ErrorCount.Location = new System.Drawing.Point(136, 122);
            this.m_lblP2ToP1ErrorCount.Name = "m_lblP2ToP1ErrorCount";
            this.m_lblP2ToP1ErrorCount.Size = new System.Drawing.Size(78, 22);
            this.m_lblP2ToP1ErrorCount.TabIndex = 204;
            this.m_lblP2ToP1ErrorCount.Text = "Count";
            this.m_lblP2ToP1ErrorCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblP1ToP2ErrorCount
            // 
            this.m_lblP1ToP2ErrorCount.AvsRegistrationName = null;
            this.m_lblP1ToP2ErrorCount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblP1ToP2ErrorCount.ControlIDString = "P1ToP2ErrorCount";
            this.m_lblP1ToP2ErrorCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblP1ToP2ErrorCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblP1ToP2ErrorCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblP1ToP2ErrorCount.Location = new System.Drawing.Point(139, 122);
            this.m_lblP1ToP2ErrorCount.Name = "m_lblP1ToP2ErrorCount";
            this.m_lblP1ToP2ErrorCount.Size = new System.Drawing.Size(71, 22);
            this.m_lblP1ToP2ErrorCount.TabIndex = 203;
            this.m_lblP1ToP2ErrorCount.Text = "Count";
            this.m_lblP1ToP2ErrorCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_gbP1ToP2
            // 
            this.m_gbP1ToP2.AvsRegistrationName = null;
            this.m_gbP1ToP2.ControlIDString = "P1ToP2Group";
            this.m_gbP1ToP2.Controls.Add(this.m_lblP1toP2Error);
            this.m_gbP1ToP2.Controls.Add(this.m_errorListViewP1ToP2);
            this.m_gbP1ToP2.Controls.Add(this.m_lblP1ToP2ErrorCount);
            this.m_gbP1ToP2.Controls.Add(this.m_lblP1toP2Alarm);
            this.m_gbP1ToP2.Controls.Add(this.m_alarmListViewP1ToP2);
            this.m_gbP1ToP2.Controls.Add(this.m_lblP1toP2AlarmSeconds);
            this.m_gbP1ToP2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_gbP1ToP2.Location = new System.Drawing.Point(5, 5);
            this.m_gbP1ToP2.Name = "m_gbP1ToP2";
            this.m_gbP1ToP2.Size = new System.Drawing.Size(278, 288);
            this.m_gbP1ToP2.TabIndex = 211;
            this.m_gbP1ToP2.TabStop = false;
            this.m_gbP1ToP2.Text = "Port 1";
            // 
            // m_gbP2ToP1
            // 
            this.m_gbP2ToP1.AvsRegistrationName = null;
            this.m_gbP2ToP1.ControlIDString = "P2ToP1Group";
            this.m_gbP2ToP1.Controls.Add(this.m_lblP2ToP1Error);
            this.m_gbP2ToP1.Controls.Add(this.m_errorListViewP2ToP1);
            this.m_gbP2ToP1.Controls.Add(this.m_lblP2ToP1ErrorCount);
            this.m_gbP2ToP1.Controls.Add(this.m_lblP2ToP1Alarm);
            this.m_gbP2ToP1.Controls.Add(this.m_alarmListViewP2ToP1);
            this.m_gbP2ToP1.Controls.Add(this.m_lblP2toP1AlarmSeconds);
            this.m_gbP2ToP1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_gbP2ToP1.Location = new System.Drawing.Point(290, 5);
            this.m_gbP2ToP1.Name = "m_gbP2ToP1";
            this.m_gbP2ToP1.Size = new System.Drawing.Size(278, 288);
            this.m_gbP2ToP1.TabIndex = 212;
            this.m_gbP2ToP1.TabStop = false;
            this.m_gbP2ToP1.Text = "Port 2";
            // 
            // ThroughModeAlarmsErrorsPage
            // 
            this.Controls.Add(this.m_gbP2ToP1);
            this.Controls.Add(this.m_gbP1ToP2);
            this.Name = "ThroughModeAlarmsErrorsPage";
            this.Size = new System.Drawing.Size(616, 360);
            this.m_gbP1ToP2.ResumeLayout(false);
            this.m_gbP2ToP1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
