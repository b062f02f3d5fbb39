/*
 * Shows six alarm rows in a single alarm list and hands each row to the application framework as a
 * view item. InitializeComponent builds the rows once with fixed starting labels.
 * OnWrapControlsInViewItems then wraps each row through the supplied UI factory and publishes it
 * through the matching property, and OnUnwrapControlsFromViewItems clears those properties again.
 * Assigning SonetSdhMode relabels all six rows from language resources for the chosen mode.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopTcmAlarmsCondensedAppControl : ApplicationControl,
        IHopTcmAlarmsView, IApplicationViewContent
    {
        /// <summary>
        /// Current mode; it is only written through the SonetSdhMode setter, which relabels the
        /// rows on each write.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;
        private IContainer components;
        /// <summary>
        /// The one list that holds all six rows; the AddRange call in InitializeComponent sets
        /// their display order: Uneq, Ltc, IAis, Odi, Tim, Rdi.
        /// </summary>
        private XAlarmListView m_lstAlarmTcmHo;
        private XAlarmListViewItem m_hoTcmUneqAlarmItem;
        private XAlarmListViewItem m_hoTcmLtcAlarmItem;
        private XAlarmListViewItem m_hoTcmIAisAlarmItem;
        private XAlarmListViewItem m_hoTcmOdiAlarmItem;
        private XAlarmListViewItem m_hoTcmTimAlarmItem;
        private XAlarmListViewItem m_hoTcmRdiAlarmItem;
        #region IApplicationViewContent

        /// <summary>
        /// These view-item properties are null until OnWrapControlsInViewItems runs and null again
        /// after OnUnwrapControlsFromViewItems, so a presenter reading them outside that window
        /// gets null.
        /// </summary>
        public IAlarmErrorAppendageViewItem HoTcmUneqAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem HoTcmLtcAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem HoTcmIAisAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem HoTcmOdiAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem HoTcmTimAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem HoTcmRdiAlarmViewItem { get; private set; }

        public SonetSdhMode SonetSdhMode
        {
            get { return m_sonetSdhMode; }
            // Relabels on every assignment, even when the value is unchanged; until the first
            // assignment the rows keep the fixed labels from InitializeComponent.
            set
            {
                m_sonetSdhMode = value;
                AdjustDynamicStrings();
            }
        }

        #endregion

        public HopTcmAlarmsCondensedAppControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The same factory method wraps all six rows, and each result goes to the property named
        /// for that row.
        /// </summary>
        protected override void OnWrapControlsInViewItems(
            IApplicationUIFactory applicationUIFactory)
        {
            HoTcmUneqAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmUneqAlarmItem);
            HoTcmLtcAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmLtcAlarmItem);

            HoTcmIAisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmIAisAlarmItem);
            HoTcmOdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmOdiAlarmItem);
            HoTcmTimAlarmViewItem =
                applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmTimAlarmItem);

            HoTcmRdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmRdiAlarmItem);
        }

        /// <summary>
        /// Only the references are dropped; the rows stay in the list and keep their current labels
        /// and states.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            HoTcmUneqAlarmViewItem = null;
            HoTcmLtcAlarmViewItem = null;

            HoTcmIAisAlarmViewItem = null;
            HoTcmOdiAlarmViewItem = null;
            HoTcmTimAlarmViewItem = null;

            HoTcmRdiAlarmViewItem = null;
        }

        /// <summary>
        /// Any mode other than Sonet takes the SDH branch, so every call gives all six rows labels
        /// from one of the two resource sets.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_hoTcmUneqAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SonetHopAlarmTcmUneq;
                m_hoTcmLtcAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SonetHopAlarmTcmLtc;
                m_hoTcmIAisAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SonetHopAlarmTcmIAis;
                m_hoTcmOdiAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SonetHopAlarmTcmOdi;
                m_hoTcmTimAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SonetHopAlarmTcmTim;
                m_hoTcmRdiAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SonetHopAlarmTcmRdi;
            }
            else
            {
                m_hoTcmUneqAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SdhHopAlarmTcmUneq;
                m_hoTcmLtcAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SdhHopAlarmTcmLtc;
                m_hoTcmIAisAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SdhHopAlarmTcmIAis;
                m_hoTcmOdiAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SdhHopAlarmTcmOdi;
                m_hoTcmTimAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SdhHopAlarmTcmTim;
                m_hoTcmRdiAlarmItem.Text =
                    SonetSdh.Properties.LanguageResources.SdhHopAlarmTcmRdi;
            }
        }

        /// <summary>
        /// base.Dispose runs whether or not disposing is true; only the components container
        /// depends on it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the list and its six rows, styles them, fills the list and adds it to this
        /// control; layout is suspended during setup and resumed with ResumeLayout(false), which
        /// does not force an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            m_lstAlarmTcmHo = new XAlarmListView();
            m_hoTcmUneqAlarmItem = new XAlarmListViewItem();
            m_hoTcmLtcAlarmItem = new XAlarmListViewItem();
            m_hoTcmIAisAlarmItem = new XAlarmListViewItem();
            m_hoTcmOdiAlarmItem = new XAlarmListViewItem();
            m_hoTcmTimAlarmItem = new XAlarmListViewItem();
            m_hoTcmRdiAlarmItem = new XAlarmListViewItem();
            SuspendLayout();
            //
            // m_lstAlarmTcmHo
            //
            m_lstAlarmTcmHo.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_lstAlarmTcmHo.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_lstAlarmTcmHo.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_lstAlarmTcmHo.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_lstAlarmTcmHo.BackColor = Color.Transparent;
            m_lstAlarmTcmHo.BorderColor = Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 100;
            m_lstAlarmTcmHo.Columns.AddRange(new XAlarmListViewColumn[] { xAlarmListViewColumn1 });
            m_lstAlarmTcmHo.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_lstAlarmTcmHo.Font = new Font("Tahoma", 9F);
            m_lstAlarmTcmHo.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_lstAlarmTcmHo.HistoryHorizontalGridLineVisible = true;
            m_lstAlarmTcmHo.HistoryIndicatorPresent = true;
            m_lstAlarmTcmHo.HistoryIndicatorWidth = 14;
            m_lstAlarmTcmHo.HistoryMode = HistoryMode.DualMode;
            m_lstAlarmTcmHo.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_lstAlarmTcmHo.ItemHeight = 20;
            m_lstAlarmTcmHo.Items.AddRange(new XAlarmListViewItem[]
            {
                m_hoTcmUneqAlarmItem,
                m_hoTcmLtcAlarmItem,
                m_hoTcmIAisAlarmItem,
                m_hoTcmOdiAlarmItem,
                m_hoTcmTimAlarmItem,
                m_hoTcmRdiAlarmItem
            });
            m_lstAlarmTcmHo.Location = new Point(0, 0);
            m_lstAlarmTcmHo.Name = "m_lstAlarmTcmHo";
            m_lstAlarmTcmHo.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_lstAlarmTcmHo.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_lstAlarmTcmHo.Size = new Size(86, 121);
            m_lstAlarmTcmHo.TabIndex = 14;
            m_lstAlarmTcmHo.TabStop = false;
            m_lstAlarmTcmHo.Text = "xAlarmListView1";
            //
            // m_hoTcmUneqAlarmItem
            //
            m_hoTcmUneqAlarmItem.AlarmState = XAlarmState.AlarmOff;
            m_hoTcmUneqAlarmItem.Enabled = true;
            m_hoTcmUneqAlarmItem.Font = new Font("Tahoma", 9F);
            m_hoTcmUneqAlarmItem.HistoryIndicatorPresent = true;
            m_hoTcmUneqAlarmItem.HistoryOn = false;
            m_hoTcmUneqAlarmItem.HistoryState = XHistoryState.NotAvailable;
            m_hoTcmUneqAlarmItem.Image = null;
            m_hoTcmUneqAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            m_hoTcmUneqAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_hoTcmUneqAlarmItem.InheritFont = true;
            m_hoTcmUneqAlarmItem.InheritHistoryIndicatorPresence = true;
            m_hoTcmUneqAlarmItem.StringAlignment = StringAlignment.Near;
            m_hoTcmUneqAlarmItem.Text = "TC-UNEQ-P";
            //
            // m_hoTcmLtcAlarmItem
            //
            m_hoTcmLtcAlarmItem.AlarmState = XAlarmState.AlarmOff;
            m_hoTcmLtcAlarmItem.Enabled = true;
            m_hoTcmLtcAlarmItem.Font = new Font("Tahoma", 9F);
            m_hoTcmLtcAlarmItem.HistoryIndicatorPresent = true;
            m_hoTcmLtcAlarmItem.HistoryOn = false;
            m_hoTcmLtcAlarmItem.HistoryState = XHistoryState.NotAvailable;
            m_hoTcmLtcAlarmItem.Image = null;
            m_hoTcmLtcAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            m_hoTcmLtcAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_hoTcmLtcAlarmItem.InheritFont = true;
            m_hoTcmLtcAlarmItem.InheritHistoryIndicatorPresence = true;
            m_hoTcmLtcAlarmItem.StringAlignment = StringAlignment.Near;
            m_hoTcmLtcAlarmItem.Text = "TC-LTC-P";
            //
            // m_hoTcmIAisAlarmItem
            //
            m_hoTcmIAisAlarmItem.AlarmState = XAlarmState.AlarmOff;
            m_hoTcmIAisAlarmItem.Enabled = true;
            m_hoTcmIAisAlarmItem.Font = new Font("Tahoma", 9F);
            m_hoTcmIAisAlarmItem.HistoryIndicatorPresent = true;
            m_hoTcmIAisAlarmItem.HistoryOn = false;
            m_hoTcmIAisAlarmItem.HistoryState = XHistoryState.NotAvailable;
            m_hoTcmIAisAlarmItem.Image = null;
            m_hoTcmIAisAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            m_hoTcmIAisAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_hoTcmIAisAlarmItem.InheritFont = true;
            m_hoTcmIAisAlarmItem.InheritHistoryIndicatorPresence = true;
            m_hoTcmIAisAlarmItem.StringAlignment = StringAlignment.Near;
            m_hoTcmIAisAlarmItem.Text = "TC-LAIS-P";
            //
            // m_hoTcmOdiAlarmItem
            //
            m_hoTcmOdiAlarmItem.AlarmState = XAlarmState.AlarmOff;
            m_hoTcmOdiAlarmItem.Enabled = true;
            m_hoTcmOdiAlarmItem.Font = new Font("Tahoma", 9F);
            m_hoTcmOdiAlarmItem.HistoryIndicatorPresent = true;
            m_hoTcmOdiAlarmItem.HistoryOn = false;
            m_hoTcmOdiAlarmItem.HistoryState = XHistoryState.NotAvailable;
            m_hoTcmOdiAlarmItem.Image = null;
            m_hoTcmOdiAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            m_hoTcmOdiAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_hoTcmOdiAlarmItem.InheritFont = true;
            m_hoTcmOdiAlarmItem.InheritHistoryIndicatorPresence = true;
            m_hoTcmOdiAlarmItem.StringAlignment = StringAlignment.Near;
            m_hoTcmOdiAlarmItem.Text = "ODI-P";
            //
            // m_hoTcmTimAlarmItem
            //
            m_hoTcmTimAlarmItem.AlarmState = XAlarmState.AlarmOff;
            m_hoTcmTimAlarmItem.Enabled = true;
            m_hoTcmTimAlarmItem.Font = new Font("Tahoma", 9F);
            m_hoTcmTimAlarmItem.HistoryIndicatorPresent = true;
            m_hoTcmTimAlarmItem.HistoryOn = false;
            m_hoTcmTimAlarmItem.HistoryState = XHistoryState.NotAvailable;
            m_hoTcmTimAlarmItem.Image = null;
            m_hoTcmTimAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            m_hoTcmTimAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_hoTcmTimAlarmItem.InheritFont = true;
            m_hoTcmTimAlarmItem.InheritHistoryIndicatorPresence = true;
            m_hoTcmTimAlarmItem.StringAlignment = StringAlignment.Near;
            m_hoTcmTimAlarmItem.Text = "TC-TIM-P";
            //
            // m_hoTcmRdiAlarmItem
            //
            m_hoTcmRdiAlarmItem.AlarmState = XAlarmState.AlarmOff;
            m_hoTcmRdiAlarmItem.Enabled = true;
            m_hoTcmRdiAlarmItem.Font = new Font("Tahoma", 9F);
            m_hoTcmRdiAlarmItem.HistoryIndicatorPresent = true;
            m_hoTcmRdiAlarmItem.HistoryOn = false;
            m_hoTcmRdiAlarmItem.HistoryState = XHistoryState.NotAvailable;
            m_hoTcmRdiAlarmItem.Image = null;
            m_hoTcmRdiAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            m_hoTcmRdiAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            m_hoTcmRdiAlarmItem.InheritFont = true;
            m_hoTcmRdiAlarmItem.InheritHistoryIndicatorPresence = true;
            m_hoTcmRdiAlarmItem.StringAlignment = StringAlignment.Near;
            m_hoTcmRdiAlarmItem.Text = "TC-RDI-P";
            //
            // HopTcmAlarmsCondensedAppControl
            //
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(m_lstAlarmTcmHo);
            Name = "HopTcmAlarmsCondensedAppControl";
            Size = new Size(86, 121);
            ResumeLayout(false);
        }
    }
}
