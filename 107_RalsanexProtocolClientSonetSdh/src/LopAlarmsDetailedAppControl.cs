/*
 * Shows a lower-order path alarm list whose ten rows are built in the designer part and handed to
 * a presenter through ILopAlarmsView as wrapped view items. The constructor builds the controls
 * and localizes the two header labels. SetMode stores the SONET/SDH mode and the TU-3 flag, adds
 * or removes the RFI row, then relabels every row for that mode. Row texts stay at their designer
 * defaults until SetMode first runs. The wrap and unwrap overrides create and clear all ten public
 * view item properties together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class LopAlarmsDetailedAppControl : ApplicationControl, ILopAlarmsView
    {
        /// <summary>
        /// Read only by AdjustDynamicStrings, where it picks between the SONET and SDH label sets.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;
        private bool m_tu3Lop;   // when Lop is for tu3
        public LopAlarmsDetailedAppControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the two labels it sets are created there.
            LoadStrings();
        }

        /// <summary>
        /// Gives each of the ten designer rows its own view item from the factory. The RFI row is
        /// wrapped even while SetMode has taken it out of the list, so LoRfiAlarmViewItem does not
        /// show whether that row is visible.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LoAisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loAisAlarmItem);
            LoLopAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loLopAlarmItem);
            LoRfiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loRfiAlarmItem);
            LoTimAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTimAlarmItem);
            LoPlmAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loPlmAlarmItem);
            LoUneqAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loUneqAlarmItem);
            LoRdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loRdiAlarmItem);
            LoVsdAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loVsdAlarmItem);
            LoVcdAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loVcdAlarmItem);
            LoVpdAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loVpdAlarmItem);
        }

        /// <summary>
        /// Sets all ten properties to null, so they hold view items only between a wrap and the
        /// next unwrap.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            LoAisAlarmViewItem = null;
            LoLopAlarmViewItem = null;
            LoRfiAlarmViewItem = null;
            LoTimAlarmViewItem = null;
            LoPlmAlarmViewItem = null;
            LoUneqAlarmViewItem = null;
            LoRdiAlarmViewItem = null;
            LoVsdAlarmViewItem = null;
            LoVcdAlarmViewItem = null;
            LoVpdAlarmViewItem = null;
        }

        private void LoadStrings()
        {
            m_lblAlarms.Text = LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;
        }

        /// <summary>
        /// Any mode other than Sonet falls to the SDH strings. Only SetMode calls this, so it is
        /// the only place row texts change after construction.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_loAisAlarmItem.Text = LanguageResources.SonetLopAlarmAis;
                m_loLopAlarmItem.Text = LanguageResources.SonetLopAlarmLop;
                m_loRfiAlarmItem.Text = LanguageResources.SonetLopAlarmRfi;
                m_loTimAlarmItem.Text = LanguageResources.SonetLopAlarmTim;
                m_loPlmAlarmItem.Text = LanguageResources.SonetLopAlarmPlm;
                m_loUneqAlarmItem.Text = LanguageResources.SonetLopAlarmUneq;
                m_loRdiAlarmItem.Text = LanguageResources.SonetLopAlarmRdi;
                m_loVsdAlarmItem.Text = LanguageResources.SonetLopAlarmErdiVsd;
                m_loVcdAlarmItem.Text = LanguageResources.SonetLopAlarmErdiVcd;
                m_loVpdAlarmItem.Text = LanguageResources.SonetLopAlarmErdiVpd;
            }
            else
            {
                m_loAisAlarmItem.Text = LanguageResources.SdhLopAlarmAis;
                m_loLopAlarmItem.Text = LanguageResources.SdhLopAlarmLop;
                m_loRfiAlarmItem.Text = LanguageResources.SdhLopAlarmRfi;
                m_loTimAlarmItem.Text = LanguageResources.SdhLopAlarmTim;
                m_loPlmAlarmItem.Text = LanguageResources.SdhLopAlarmPlm;
                m_loUneqAlarmItem.Text = LanguageResources.SdhLopAlarmUneq;
                m_loRdiAlarmItem.Text = LanguageResources.SdhLopAlarmRdi;
                m_loVsdAlarmItem.Text = LanguageResources.SdhLopAlarmErdiVsd;
                m_loVcdAlarmItem.Text = LanguageResources.SdhLopAlarmErdiVcd;
                m_loVpdAlarmItem.Text = LanguageResources.SdhLopAlarmErdiVpd;
            }
        }

        public IAlarmErrorAppendageViewItem LoAisAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem LoLopAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem LoRfiAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem LoTimAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem LoPlmAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem LoUneqAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem LoRdiAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem LoVsdAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem LoVcdAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem LoVpdAlarmViewItem { get; private set; }

        public void SetMode(SonetSdhMode mode, bool tu3Lop)
        {
            m_sonetSdhMode = mode;
            m_tu3Lop = tu3Lop;
            // membership of the items in the List is on demand
            if (m_tu3Lop)
            {
                // The Contains checks make repeated calls with the same flag harmless: two calls
                // with tu3Lop false insert RFI only once. Index 5 is RFI's designer position after
                // AIS, LOP, UNEQ, TIM and PLM, so restoring it puts it back between PLM and RDI.
                // With RFI removed the list holds nine rows, so index 5 is in range.
                if (m_lstAlarmLo.Items.Contains(m_loRfiAlarmItem))
                    m_lstAlarmLo.Items.Remove(m_loRfiAlarmItem);
            }
            else if (!m_lstAlarmLo.Items.Contains(m_loRfiAlarmItem))
                m_lstAlarmLo.Items.Insert(5, m_loRfiAlarmItem);

            // Runs after the membership change and also relabels the RFI item while it is out of
            // the list, so it shows the right mode text if it is later inserted again.
            AdjustDynamicStrings();
        }
    }
}
