/*
 * Shows a small alarm list of one or two error rows whose labels and presence follow the test mode
 * set through CurrentTestMode. Setting that property stores the mode and calls
 * AdjustViewToCurrentTestMode, which adds or removes the second row, relabels the first and shows
 * or hides the whole control. The two rows are wrapped into appendage view items by the UI factory
 * so a presenter can drive them; the wrappers are null until OnWrapControlsInViewItems runs and
 * are cleared again on unwrap.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceErrorsCondensedAppControl : ApplicationControl, IInterfaceErrorsView
    {
        private IContainer components;
        private XAlarmListViewItem m_bpvErrorItem;
        private XAlarmListViewItem m_exzErrorItem;
        private XAlarmListView m_lstErrorDsnInterface;
        private XPanel m_pnlErrorDsn;
        /// <summary>
        /// The adjustment runs only from the CurrentTestMode setter, so the designer layout with
        /// both rows stays visible until a mode is first assigned.
        /// </summary>
        private InterfaceAlarmsErrorsCurrentTestMode m_currentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Other;

        public InterfaceErrorsCondensedAppControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each wrapper is built around a list item field, so the row added or removed below is the
        /// same row a presenter drives.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            BpvErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_bpvErrorItem);
            ExzErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_exzErrorItem);
        }
        protected override void OnUnwrapControlsFromViewItems()
        {
            BpvErrorViewItem = null;
            ExzErrorViewItem = null;
        }

        /// <summary>
        /// Only Dsn keeps the second row; Pdh, Sonet and Sdh remove it if present. The Contains
        /// checks make repeated calls with the same mode leave the list unchanged and stop a
        /// duplicate Add when Dsn is set twice.
        /// </summary>
        private void AdjustViewToCurrentTestMode()
        {
            if(m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Pdh)
            {
                if(m_lstErrorDsnInterface.Items.Contains(m_exzErrorItem))
                {
                    m_lstErrorDsnInterface.Items.Remove(m_exzErrorItem);
                }
                m_bpvErrorItem.Text = Properties.LanguageResources.ConnectorTxErrorCv;
                m_pnlErrorDsn.Visible = true;
                Visible = true;
            }
            else if(m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Dsn)
            {
                if(!m_lstErrorDsnInterface.Items.Contains(m_exzErrorItem))
                {
                    m_lstErrorDsnInterface.Items.Add(m_exzErrorItem);
                }
                m_bpvErrorItem.Text = Properties.LanguageResources.Bpv;
                m_exzErrorItem.Text = Properties.LanguageResources.Exz;
                m_pnlErrorDsn.Visible = true;
                Visible = true;
            }
            else if(m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Sonet)
            {
                if(m_lstErrorDsnInterface.Items.Contains(m_exzErrorItem))
                {
                    m_lstErrorDsnInterface.Items.Remove(m_exzErrorItem);
                }

                // The label is the Bpv text, a slash, then the ConnectorTxErrorCv text.
                m_bpvErrorItem.Text = string.Format("{0}/{1}", Properties.LanguageResources.Bpv, Properties.LanguageResources.ConnectorTxErrorCv);
                m_pnlErrorDsn.Visible = true;
                Visible = true;
            }
            else if(m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Sdh)
            {
                if(m_lstErrorDsnInterface.Items.Contains(m_exzErrorItem))
                {
                    m_lstErrorDsnInterface.Items.Remove(m_exzErrorItem);
                }
                m_bpvErrorItem.Text = Properties.LanguageResources.ConnectorTxErrorCv;
                m_pnlErrorDsn.Visible = true;
                Visible = true;
            }
            else
            {
                // Hides the whole control, not just the panel; each branch above sets Visible
                // back to true, so a later electrical mode shows it again.
                Visible = false;
            }
        }

        public IAlarmErrorAppendageViewItem BpvErrorViewItem
        {
            get;
            private set;
        }
        public IAlarmErrorAppendageViewItem ExzErrorViewItem
        {
            get;
            private set;
        }
        /// <summary>
        /// Write-only; every assignment re-runs the adjustment even when the mode is unchanged.
        /// </summary>
        public InterfaceAlarmsErrorsCurrentTestMode CurrentTestMode
        {
            set
            {
                m_currentTestMode = value;
                AdjustViewToCurrentTestMode();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both rows start in the list, and list, panel and control all share the 87 by 42 size;
        /// layout stays suspended during setup and resumes without forcing an immediate layout
        /// pass.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn errorColumn = new XAlarmListViewColumn();
            m_bpvErrorItem = new XAlarmListViewItem();
            m_exzErrorItem = new XAlarmListViewItem();
            m_lstErrorDsnInterface = new XAlarmListView();
            m_pnlErrorDsn = new XPanel();
            m_pnlErrorDsn.SuspendLayout();
            SuspendLayout();
            // 
            // m_bpvErrorItem
            // 
            m_bpvErrorItem.AlarmState = XAlarmState.AlarmOff;
            m_bpvErrorItem.Enabled = true;
            m_bpvErrorItem.Font = new Font("Tahoma", 9F);
            m_bpvErrorItem.HistoryIndicatorPresent = true;
            m_bpvErrorItem.HistoryOn = false;
            m_bpvErrorItem.HistoryState = XHistoryState.NotAvailable;
            m_bpvErrorItem.Image = null;
            m_bpvErrorItem.ImageAlign = ContentAlignment.TopCenter;
            m_bpvErrorItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_bpvErrorItem.InheritFont = true;
            m_bpvErrorItem.InheritHistoryIndicatorPresence = true;
            m_bpvErrorItem.StringAlignment = StringAlignment.Near;
            m_bpvErrorItem.Text = "BPV";
            // 
            // m_exzErrorItem
            // 
            m_exzErrorItem.AlarmState = XAlarmState.AlarmOff;
            m_exzErrorItem.Enabled = true;
            m_exzErrorItem.Font = new Font("Tahoma", 9F);
            m_exzErrorItem.HistoryIndicatorPresent = true;
            m_exzErrorItem.HistoryOn = false;
            m_exzErrorItem.HistoryState = XHistoryState.NotAvailable;
            m_exzErrorItem.Image = null;
            m_exzErrorItem.ImageAlign = ContentAlignment.TopCenter;
            m_exzErrorItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_exzErrorItem.InheritFont = true;
            m_exzErrorItem.InheritHistoryIndicatorPresence = true;
            m_exzErrorItem.StringAlignment = StringAlignment.Near;
            m_exzErrorItem.Text = "EXZ";
            // 
            // m_lstErrorDsnInterface
            // 
            m_lstErrorDsnInterface.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_lstErrorDsnInterface.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_lstErrorDsnInterface.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_lstErrorDsnInterface.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_lstErrorDsnInterface.BackColor = Color.Transparent;
            m_lstErrorDsnInterface.BorderColor = Color.FromArgb(139, 179, 218);
            errorColumn.Width = 70;
            m_lstErrorDsnInterface.Columns.AddRange(new XAlarmListViewColumn[] { errorColumn });
            m_lstErrorDsnInterface.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_lstErrorDsnInterface.Font = new Font("Tahoma", 9F);
            m_lstErrorDsnInterface.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_lstErrorDsnInterface.HistoryHorizontalGridLineVisible = true;
            m_lstErrorDsnInterface.HistoryIndicatorPresent = true;
            m_lstErrorDsnInterface.HistoryIndicatorWidth = 14;
            m_lstErrorDsnInterface.HistoryMode = HistoryMode.OnOff;
            m_lstErrorDsnInterface.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_lstErrorDsnInterface.ItemHeight = 20;
            m_lstErrorDsnInterface.Items.AddRange(new XAlarmListViewItem[] { m_bpvErrorItem, m_exzErrorItem });
            m_lstErrorDsnInterface.Location = new Point(0, 0);
            m_lstErrorDsnInterface.Name = "m_lstErrorDsnInterface";
            m_lstErrorDsnInterface.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_lstErrorDsnInterface.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_lstErrorDsnInterface.Size = new Size(87, 42);
            m_lstErrorDsnInterface.TabIndex = 314;
            m_lstErrorDsnInterface.TabStop = false;
            m_lstErrorDsnInterface.Text = "xAlarmListView2";
            // 
            // m_pnlErrorDsn
            // 
            m_pnlErrorDsn.Controls.Add(m_lstErrorDsnInterface);
            m_pnlErrorDsn.Location = new Point(0, 0);
            m_pnlErrorDsn.Name = "m_pnlErrorDsn";
            m_pnlErrorDsn.Size = new Size(87, 42);
            m_pnlErrorDsn.TabIndex = 14;
            // 
            // InterfaceErrorsCondensedAppControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(m_pnlErrorDsn);
            Name = "InterfaceErrorsCondensedAppControl";
            Size = new Size(87, 42);
            m_pnlErrorDsn.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
