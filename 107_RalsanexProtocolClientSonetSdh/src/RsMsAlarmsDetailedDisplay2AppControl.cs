using Ralsanex.Protocol.Application.CoreTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	/// <summary>
	/// An application control represents the Regenerator Section and Multiplex section Detailed Alarm Error Display View. 
	/// This Display has the following items:
	/// RS:
	/// 1.  Loss of Frame (LOF) [Changed to LOF-S for SONET]
	/// 2.  Severly Errored Frame (SEF)
	/// 3.  Trace Identifier Mismatch (TIM) [Changed to TIM-S for SONET]
	/// MS:
	/// 1.  Alarm Indicator Signal (AIS) [Changed to AIS-L for SONET]
	/// 2.  Remote Defect Indicator (RDI) [Changed to RDI-L for SONET]
	/// That is, it represents the "Alarm Error Rows - RS & MS" portion of the Detailed Alarm/Error Display View
	/// </summary>
	public partial class RsMsAlarmsDetailedDisplay2AppControl 
        : ApplicationControl
        , IRsMsAlarmsView
        , IApplicationViewContent
	{
        /// <summary>
        /// The current Sonet Sdh mode
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;

        #region The Constructors

        /// <summary>
        /// Labels start in the designer's SONET spelling; the SDH names only appear once
        /// SonetSdhMode is assigned.
        /// </summary>
        public RsMsAlarmsDetailedDisplay2AppControl()
		{
            InitializeComponent();
            // Must follow InitializeComponent, because the labels it writes to are created there.
            LoadStrings();
		}

        #endregion

        #region Additional Controls Methods 

        /// <summary>
        /// Each alarm row is wrapped separately so the framework can drive the five alarms one by
        /// one; the properties stay null until this runs.
        /// </summary>
        protected override void OnWrapControlsInViewItems(
            IApplicationUIFactory applicationUIFactory)
        {
            LofSAlarmViewItem = applicationUIFactory
                .CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);

            SefAlarmViewItem = applicationUIFactory
                .CreateAlarmErrorRowAppendageViewItem(m_sefAlarmItem);

            TimSAlarmViewItem = applicationUIFactory
                .CreateAlarmErrorRowAppendageViewItem(m_timAlarmItem);

            AisLAlarmViewItem = applicationUIFactory
                .CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);

            RdiLAlarmViewItem = applicationUIFactory
                .CreateAlarmErrorRowAppendageViewItem(m_rdiAlarmItem);
        }

        /// <summary>
        /// Drops the wrappers so a later wrap starts fresh; callers reading the view properties
        /// after this get null.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            LofSAlarmViewItem = null;
            SefAlarmViewItem = null;
            TimSAlarmViewItem = null;
            AisLAlarmViewItem = null;
            RdiLAlarmViewItem = null;
        }

        #endregion

        #region Locality Methods

        /// <summary>
        /// Only the fixed captions are set here; alarm row names depend on the mode and are set in
        /// AdjustDynamicStrings.
        /// </summary>
        private void LoadStrings()
        {
            m_lblAlarms.Text = Client.SonetSdh.Properties.LanguageResources.Alarms;
            m_lblAlarmsSeconds1.Text = Client.SonetSdh.Properties.LanguageResources.Seconds;
            m_lblAlarmsSeconds2.Text = Client.SonetSdh.Properties.LanguageResources.Seconds;
        }

        private void AdjustDynamicStrings()
        {
            // Any mode other than Sonet gets the SDH names, so a newly added mode falls
            // to SDH naming.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_lofAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SonetSectionAlarmLof;
                m_sefAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SonetSectionAlarmSef;
                m_timAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SonetSectionAlarmTim;
                m_aisAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SonetLineAlarmAis;
                m_rdiAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SonetLineAlarmRdi;
            }
            else
            {
                m_lofAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SdhRsAlarmLof;
                // In SDH mode the second row is named from an OOF resource, even though its field
                // is the SEF item.
                m_sefAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SdhRsAlarmOof;
                m_timAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SdhRsAlarmTim;
                m_aisAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SdhMsAlarmAis;
                m_rdiAlarmItem.Text = Client.SonetSdh.Properties.LanguageResources.SdhMsAlarmRdi;
            }
        }

        #endregion

        #region The IRsMsAlarmsView Properties

        /// <summary>
        /// Set only while the controls are wrapped; null before wrapping and after unwrapping.
        /// </summary>
        public IAlarmErrorAppendageViewItem LofSAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem SefAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem TimSAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem AisLAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem RdiLAlarmViewItem
        {
            get;
            private set;
        }

        #endregion

        #region RsMsAlarmsErrorsAppControl Members

        /// <summary>
        /// The Sonet Sdh mode to set 
        /// </summary>
        public SonetSdhMode SonetSdhMode
        {
            // Write-only; the row names change right away, so setting it before or after wrapping
            // both update the shown text.
            set
            {
                m_sonetSdhMode = value;
                AdjustDynamicStrings();
            }
        }

        #endregion
    }
}
