/*
 * Shows high-order path alarm rows in a list and hands each row to a presenter as an alarm view
 * item through the IHopAlarmsView properties. The designer part builds eleven rows, each with one
 * centred seconds sub-item starting at "0". OnWrapControlsInViewItems wraps every row through the
 * factory, and OnUnwrapControlsFromViewItems drops those wrappers again. Setting SonetSdhMode
 * stores the mode, then relabels the rows from language resources and adds the PDI row in Sonet
 * mode or removes it in any other mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class HopAlarmsDetailedAppControl : ApplicationControl, IHopAlarmsView
    {
        #region Private members

        /// <summary>
        /// Read by AdjustDynamicStrings. Rows keep their designer texts and the PDI row stays
        /// listed until the SonetSdhMode setter first runs.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;

        #endregion

        #region Construction and de-construction

        public HopAlarmsDetailedAppControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the labels it writes are created there.
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The PDI row is wrapped whether or not it is in the list at this moment, so
            // HoPdiAlarmViewItem is set in both modes.
            HoAisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmViewItem);
            HoLopAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lopAlarmViewItem);
            HoH4LomAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_h4lomAlarmViewItem);
            HoTimAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_timAlarmViewItem);
            HoPlmAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_plmAlarmViewItem);
            HoUneqAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_uneqAlarmViewItem);
            HoPdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_pdiAlarmViewItem);
            HoRdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_rdiAlarmViewItem);
            HoPsdAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_erdiPsdAlarmViewItem);
            HoPcdAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_erdiPcdAlarmViewItem);
            HoPpdAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_erdiPpdAlarmViewItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // After this, presenter reads of any of these properties return null until the next
            // wrap.
            HoAisAlarmViewItem = null;
            HoLopAlarmViewItem = null;
            HoH4LomAlarmViewItem = null;
            HoTimAlarmViewItem = null;
            HoPlmAlarmViewItem = null;
            HoUneqAlarmViewItem = null;
            HoPdiAlarmViewItem = null;
            HoRdiAlarmViewItem = null;
            HoPsdAlarmViewItem = null;
            HoPcdAlarmViewItem = null;
            HoPpdAlarmViewItem = null;
        }

        #endregion

        #region Language strings methods

        private void LoadStrings()
        {
            // Static strings
            m_lblAlarms.Text = LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;
        }

        private void AdjustDynamicStrings()
        {
            // Only Sonet shows the PDI row. Every other mode value takes the else branch.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                // The guard stops repeated Sonet sets from inserting the row a second time.
                if (!m_lstHopAlarm.Items.Contains(m_pdiAlarmViewItem))
                {
                    // Index 6 restores the designer position. The list order is AIS, LOP, UNEQ,
                    // H4-LOM, TIM, PLM, PDI, RDI and so on, so once PDI is removed, indexes 0 to 5
                    // still hold AIS through PLM and PDI lands back before RDI.
                    m_lstHopAlarm.Items.Insert(6, m_pdiAlarmViewItem);
                }

                m_aisAlarmViewItem.Text = LanguageResources.SonetHopAlarmAis;
                m_lopAlarmViewItem.Text = LanguageResources.SonetHopAlarmLop;
                m_h4lomAlarmViewItem.Text = LanguageResources.SonetHopAlarmLom;
                m_timAlarmViewItem.Text = LanguageResources.SonetHopAlarmTim;
                m_plmAlarmViewItem.Text = LanguageResources.SonetHopAlarmPlm;
                m_uneqAlarmViewItem.Text = LanguageResources.SonetHopAlarmUneq;
                m_pdiAlarmViewItem.Text = LanguageResources.SonetHopAlarmPdi;
                m_rdiAlarmViewItem.Text = LanguageResources.SonetHopAlarmRdi;
                m_erdiPsdAlarmViewItem.Text = LanguageResources.SonetHopAlarmErdiPsd;
                m_erdiPcdAlarmViewItem.Text = LanguageResources.SonetHopAlarmErdiPcd;
                m_erdiPpdAlarmViewItem.Text = LanguageResources.SonetHopAlarmErdiPpd;
            }
            else
            {
                // The guard makes repeated non-Sonet sets no-ops for the list.
                if (m_lstHopAlarm.Items.Contains(m_pdiAlarmViewItem))
                {
                    m_lstHopAlarm.Items.Remove(m_pdiAlarmViewItem);
                }

                // The PDI text is not set here because the row is out of the list. The Sonet
                // branch relabels it whenever it is reinserted.
                m_aisAlarmViewItem.Text = LanguageResources.SdhHopAlarmAis;
                m_lopAlarmViewItem.Text = LanguageResources.SdhHopAlarmLop;
                m_h4lomAlarmViewItem.Text = LanguageResources.SdhHopAlarmLom;
                m_timAlarmViewItem.Text = LanguageResources.SdhHopAlarmTim;
                m_plmAlarmViewItem.Text = LanguageResources.SdhHopAlarmPlm;
                m_uneqAlarmViewItem.Text = LanguageResources.SdhHopAlarmUneq;
                m_rdiAlarmViewItem.Text = LanguageResources.SdhHopAlarmRdi;
                m_erdiPsdAlarmViewItem.Text = LanguageResources.SdhHopAlarmErdiPsd;
                m_erdiPcdAlarmViewItem.Text = LanguageResources.SdhHopAlarmErdiPcd;
                m_erdiPpdAlarmViewItem.Text = LanguageResources.SdhHopAlarmErdiPpd;
            }
        }

        #endregion

        #region Implementation of IHopAlarmsView

        /// <summary>
        /// Like the other view-item properties, this is set only by the wrap and unwrap overrides,
        /// so it is null before the first wrap.
        /// </summary>
        public IAlarmErrorAppendageViewItem HoAisAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoLopAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoH4LomAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoTimAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoPlmAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoUneqAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoPdiAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoRdiAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoPsdAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoPcdAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem HoPpdAlarmViewItem
        {
            get;
            private set;
        }

        /// <summary>
        /// Each set relabels all rows, even when the value is unchanged. Because of the Contains
        /// guards, a repeat set only rewrites the same texts.
        /// </summary>
        public SonetSdhMode SonetSdhMode
        {
            get { return m_sonetSdhMode; }

            set 
            { 
                // The field must be stored first, because AdjustDynamicStrings branches on it
                // rather than on the value passed in.
                m_sonetSdhMode = value;
                AdjustDynamicStrings();
            }
        }

        #endregion
    }
}
