/*
 * Shows a two-row alarm list, one row for LOS and one for frequency, under an "Alarms" label and a
 * "Seconds" label. The constructor builds the controls and then replaces their text with localized
 * strings. When the framework wraps controls, each alarm row becomes an alarm/error appendage view
 * item, exposed through a read-only property. Unwrapping sets both properties back to null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceDualRxAlarmsDetailedAppControl : ApplicationControl, IInterfaceDualRxPort2AlarmsView, IApplicationViewContent
    {
        private IContainer components;
        private XAlarmListViewItem m_losAlarmItem;
        private XAlarmListViewItem m_frequencyAlarmItem;
        XAlarmListView m_lstAlarmInterface;
        XTransparentLabel m_lblAlarmsSeconds;
        XTransparentLabel m_lblAlarms;

        public InterfaceDualRxAlarmsDetailedAppControl()
        {
            // LoadStrings must run after this call, because this call creates the items and labels
            // it writes to.
            InitializeComponent();
            // Replaces the literal texts set at design time, such as "LOS" and "Frequency", with
            // localized ones.
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each property stays null until this wrapping runs, and becomes null again after
            // unwrapping.
            LosAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_losAlarmItem);
            FrequencyAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_frequencyAlarmItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            LosAlarmViewItem = null;
            FrequencyAlarmViewItem = null;
        }

        private void LoadStrings()
        {
            m_losAlarmItem.Text = LanguageResources.ConnectorRxAlarrmLos;
            m_frequencyAlarmItem.Text = LanguageResources.ConnectorRxAlarmFrequency;
            m_lblAlarms.Text = LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;
        }

        public IAlarmErrorAppendageViewItem LosAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem FrequencyAlarmViewItem
        {
            get;
            private set;
        }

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

        /// <summary>
        /// Lays out two 70-pixel columns and two rows, each row with three disabled subitems. The
        /// list sits at y=20, below labels at y=2. It is 42 pixels tall, which holds two 20-pixel
        /// rows.
        /// </summary>
        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn column1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn column2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_losAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem losSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem losSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem losSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_frequencyAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem frequencySubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem frequencySubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem frequencySubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lstAlarmInterface = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstAlarmInterface
            // 
            this.m_lstAlarmInterface.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmInterface.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmInterface.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmInterface.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmInterface.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmInterface.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            column1.Width = 70;
            column2.Width = 70;
            this.m_lstAlarmInterface.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            column1,
            column2});
            this.m_lstAlarmInterface.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmInterface.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmInterface.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmInterface.HistoryIndicatorPresent = true;
            this.m_lstAlarmInterface.HistoryIndicatorWidth = 14;
            this.m_lstAlarmInterface.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstAlarmInterface.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmInterface.ItemHeight = 20;
            this.m_lstAlarmInterface.AutoSize = false;
            this.m_lstAlarmInterface.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_losAlarmItem,
            this.m_frequencyAlarmItem});
            this.m_lstAlarmInterface.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarmInterface.Name = "m_lstAlarmInterface";
            this.m_lstAlarmInterface.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmInterface.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmInterface.Size = new System.Drawing.Size(150, 42);
            this.m_lstAlarmInterface.TabIndex = 312;
            this.m_lstAlarmInterface.TabStop = false;
            this.m_lstAlarmInterface.Text = "xAlarmListView1";
            // 
            // m_losAlarmItem
            // 
            this.m_losAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_losAlarmItem.Enabled = true;
            this.m_losAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_losAlarmItem.HistoryIndicatorPresent = true;
            this.m_losAlarmItem.HistoryOn = false;
            this.m_losAlarmItem.Image = null;
            this.m_losAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_losAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_losAlarmItem.InheritFont = true;
            this.m_losAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_losAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            losSubItem1.Enabled = false;
            losSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            losSubItem1.Image = null;
            losSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            losSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            losSubItem1.InheritFont = true;
            losSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            losSubItem1.Text = null;
            losSubItem2.Enabled = false;
            losSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            losSubItem2.Image = null;
            losSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            losSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            losSubItem2.InheritFont = true;
            losSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            losSubItem2.Text = null;
            losSubItem3.Enabled = false;
            losSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            losSubItem3.Image = null;
            losSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            losSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            losSubItem3.InheritFont = true;
            losSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            losSubItem3.Text = null;
            this.m_losAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            losSubItem1,
            losSubItem2,
            losSubItem3});
            this.m_losAlarmItem.Text = "LOS";
            // 
            // m_frequencyAlarmItem
            // 
            this.m_frequencyAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_frequencyAlarmItem.Enabled = true;
            this.m_frequencyAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_frequencyAlarmItem.HistoryIndicatorPresent = true;
            this.m_frequencyAlarmItem.HistoryOn = false;
            this.m_frequencyAlarmItem.Image = null;
            this.m_frequencyAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_frequencyAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_frequencyAlarmItem.InheritFont = true;
            this.m_frequencyAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_frequencyAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            frequencySubItem1.Enabled = false;
            frequencySubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            frequencySubItem1.Image = null;
            frequencySubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            frequencySubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            frequencySubItem1.InheritFont = true;
            frequencySubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            frequencySubItem1.Text = null;
            frequencySubItem2.Enabled = false;
            frequencySubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            frequencySubItem2.Image = null;
            frequencySubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            frequencySubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            frequencySubItem2.InheritFont = true;
            frequencySubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            frequencySubItem2.Text = null;
            frequencySubItem3.Enabled = false;
            frequencySubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            frequencySubItem3.Image = null;
            frequencySubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            frequencySubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            frequencySubItem3.InheritFont = true;
            frequencySubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            frequencySubItem3.Text = null;
            this.m_frequencyAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            frequencySubItem1,
            frequencySubItem2,
            frequencySubItem3});
            this.m_frequencyAlarmItem.Text = "Frequency";
            // 
            // m_lblAlarmsSeconds
            // 
            this.m_lblAlarmsSeconds.AutoSize = true;
            this.m_lblAlarmsSeconds.AvsRegistrationName = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarmsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAlarmsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds.Location = new System.Drawing.Point(84, 2);
            this.m_lblAlarmsSeconds.Name = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds.TabIndex = 319;
            this.m_lblAlarmsSeconds.Text = "Seconds";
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
            this.m_lblAlarms.TabIndex = 313;
            this.m_lblAlarms.Text = "Alarms";
            // 
            // InterfaceAlarmsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmInterface);
            this.Controls.Add(this.m_lblAlarmsSeconds);
            this.Controls.Add(this.m_lblAlarms);
            this.Name = "InterfaceAlarmsDetailedAppControl";
            this.Size = new System.Drawing.Size(150, 62);
            this.ResumeLayout(false);
        }
    }
}
