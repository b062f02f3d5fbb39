/*
 * Shows six alarm rows for the lower-order path tandem connection in one alarm list, and exposes
 * each row to a presenter as an IAlarmErrorAppendageViewItem through ILopTcmAlarmsView. The rows
 * exist as list items from InitializeComponent onward, but their view items exist only between
 * OnWrapControlsInViewItems and OnUnwrapControlsFromViewItems. Setting SonetSdhMode relabels all
 * six rows from LanguageResources; until then they keep the designer texts.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class LopTcmAlarmsCondensedAppControl : ApplicationControl, ILopTcmAlarmsView
    {
        #region Member Variables

        /// <summary>
        /// Last mode given to the SonetSdhMode setter, which AdjustDynamicStrings reads to choose
        /// the label set.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;

        #endregion

        #region Construction

        public LopTcmAlarmsCondensedAppControl()
        {
            // Must run first, because wrapping and relabeling both use the list item fields it
            // creates.
            InitializeComponent();
        }

        #endregion
        

        #region ILopTcmAlarmsView Members

        /// <summary>
        /// Each of the six view item properties is set only by wrapping and reset to null by
        /// unwrapping, so it reads null outside that span.
        /// </summary>
        public IAlarmErrorAppendageViewItem LoTcmUneqAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmLtcAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmIAisAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmOdiAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmTimAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmRdiAlarmViewItem
        {
            get;
            private set;
        }


        public SonetSdhMode SonetSdhMode
        {
            get { return m_sonetSdhMode; }
            // Every assignment relabels the rows, even when the mode is unchanged.
            set { m_sonetSdhMode = value; AdjustDynamicStrings(); }
        }
        #endregion

        #region ApplicationControl Overrides

        /// <summary>
        /// Each list item is wrapped by the factory into its own view item; the presenter reads
        /// these properties when it registers, so it gets null for any row not yet wrapped.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            //
            // Setup alarms
            //
            LoTcmUneqAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmUneqAlarmItem);
            LoTcmLtcAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmLtcAlarmItem);
            LoTcmIAisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmIAisAlarmItem);
            LoTcmOdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmOdiAlarmItem);
            LoTcmTimAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmTimAlarmItem);
            LoTcmRdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmRdiAlarmItem);
        }

        /// <summary>
        /// Only the wrappers are dropped; the list items stay in the list and keep their last state
        /// and text.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            LoTcmUneqAlarmViewItem = null;
            LoTcmLtcAlarmViewItem = null;
            LoTcmIAisAlarmViewItem = null;
            LoTcmOdiAlarmViewItem = null;
            LoTcmTimAlarmViewItem = null;
            LoTcmRdiAlarmViewItem = null;
        }

        #endregion

        #region Member Functions

        private void AdjustDynamicStrings()
        {
            // Only Sonet takes the first branch; every other mode, Sdh included, gets the Sdh
            // labels.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_loTcmUneqAlarmItem.Text = LanguageResources.SonetLopAlarmTcmUneq;
                m_loTcmLtcAlarmItem.Text = LanguageResources.SonetLopAlarmTcmLtc;
                m_loTcmIAisAlarmItem.Text = LanguageResources.SonetLopAlarmTcmIAis;
                m_loTcmOdiAlarmItem.Text = LanguageResources.SonetLopAlarmTcmOdi;
                m_loTcmTimAlarmItem.Text = LanguageResources.SonetLopAlarmTcmTim;
                m_loTcmRdiAlarmItem.Text = LanguageResources.SonetLopAlarmTcmRdi;
            }
            else
            {
                m_loTcmUneqAlarmItem.Text = LanguageResources.SdhLopAlarmTcmUneq;
                m_loTcmLtcAlarmItem.Text = LanguageResources.SdhLopAlarmTcmLtc;
                m_loTcmIAisAlarmItem.Text = LanguageResources.SdhLopAlarmTcmIAis;
                m_loTcmOdiAlarmItem.Text = LanguageResources.SdhLopAlarmTcmOdi;
                m_loTcmTimAlarmItem.Text = LanguageResources.SdhLopAlarmTcmTim;
                m_loTcmRdiAlarmItem.Text = LanguageResources.SdhLopAlarmTcmRdi;
            }
        }

        #endregion
    }
}
