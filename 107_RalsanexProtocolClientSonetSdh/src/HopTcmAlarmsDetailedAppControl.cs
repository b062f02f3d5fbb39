namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System.Windows.Forms;

    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.SonetSdh.Properties;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// Summary description for HopTcmAlarmsDetailedAppControl.
    /// </summary>
    public partial class HopTcmAlarmsDetailedAppControl : ApplicationControl, IHopTcmAlarmsView, IApplicationViewContent
    {
        /// <summary>
        /// The current SONET/SDH mode.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="HopTcmAlarmsDetailedAppControl"/> class.
        /// </summary>
        public HopTcmAlarmsDetailedAppControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the labels and gives them fixed
            // designer text that this call replaces with localized strings.
            LoadStrings();
        }

        /// <summary>
        /// Called when [wrap controls in view items].
        /// </summary>
        /// <param name="applicationUIFactory">The application UI factory.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each alarm row is wrapped so presenters reach it through IHopTcmAlarmsView rather
            // than the list control. Each row must be wrapped before a presenter uses its
            // property, or that presenter gets null.
            HoTcmUneqAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmUneqAlarmItem);
            HoTcmLtcAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmLtcAlarmItem);
            HoTcmIAisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmIAisAlarmItem);
            HoTcmOdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmOdiAlarmItem);
            HoTcmTimAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmTimAlarmItem);
            HoTcmRdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmRdiAlarmItem);
        }

        /// <summary>
        /// Called when [unwrap controls from view items].
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clearing the properties means a presenter reading them after unwrap gets null
            // instead of a row the view no longer exposes.
            HoTcmUneqAlarmViewItem = null;
            HoTcmLtcAlarmViewItem = null;
            HoTcmIAisAlarmViewItem = null;
            HoTcmOdiAlarmViewItem = null;
            HoTcmTimAlarmViewItem = null;
            HoTcmRdiAlarmViewItem = null;
        }

        /// <summary>
        /// Loads the strings.
        /// </summary>
        private void LoadStrings()
        {
            m_lblAlarms.Text = LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;
        }

        /// <summary>
        /// Adjusts the dynamic strings.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            // Only Sonet gets the SONET names; every other mode value falls through to the SDH
            // names below.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_hoTcmUneqAlarmItem.Text = LanguageResources.SonetHopAlarmTcmUneq;
                m_hoTcmLtcAlarmItem.Text = LanguageResources.SonetHopAlarmTcmLtc;
                m_hoTcmIAisAlarmItem.Text = LanguageResources.SonetHopAlarmTcmIAis;
                m_hoTcmOdiAlarmItem.Text = LanguageResources.SonetHopAlarmTcmOdi;
                m_hoTcmTimAlarmItem.Text = LanguageResources.SonetHopAlarmTcmTim;
                m_hoTcmRdiAlarmItem.Text = LanguageResources.SonetHopAlarmTcmRdi;
                
                // Return early so the SDH assignments below do not overwrite the SONET labels.
                return;
            }

            // Until the mode is first set, the rows keep the designer's placeholder texts, because
            // this method runs only from the SonetSdhMode setter.
            m_hoTcmUneqAlarmItem.Text = LanguageResources.SdhHopAlarmTcmUneq;
            m_hoTcmLtcAlarmItem.Text = LanguageResources.SdhHopAlarmTcmLtc;
            m_hoTcmIAisAlarmItem.Text = LanguageResources.SdhHopAlarmTcmIAis;
            m_hoTcmOdiAlarmItem.Text = LanguageResources.SdhHopAlarmTcmOdi;
            m_hoTcmTimAlarmItem.Text = LanguageResources.SdhHopAlarmTcmTim;
            m_hoTcmRdiAlarmItem.Text = LanguageResources.SdhHopAlarmTcmRdi;           
        }

        #region IHopTcmAlarmsView Members

        /// <summary>
        /// Gets the hop TCM uneq alarm view item.
        /// </summary>
        /// <value>The hop TCM uneq alarm view item.</value>
        public IAlarmErrorAppendageViewItem HoTcmUneqAlarmViewItem { get; private set; }
 
        /// <summary>
        /// Gets the hop TCM LTC alarm view item.
        /// </summary>
        /// <value>The hop TCM LTC alarm view item.</value>
        public IAlarmErrorAppendageViewItem HoTcmLtcAlarmViewItem { get; private set; }
 
        /// <summary>
        /// Gets the hop TCM I AIS alarm view item.
        /// </summary>
        /// <value>The hop TCM I AIS alarm view item.</value>
        public IAlarmErrorAppendageViewItem HoTcmIAisAlarmViewItem { get; private set; }
 
        /// <summary>
        /// Gets the hop TCM ODI alarm view item.
        /// </summary>
        /// <value>The hop TCM ODI alarm view item.</value>
        public IAlarmErrorAppendageViewItem HoTcmOdiAlarmViewItem { get; private set; }
 
        /// <summary>
        /// Gets the hop TCM TIM alarm view item.
        /// </summary>
        /// <value>The hop TCM TIM alarm view item.</value>
        public IAlarmErrorAppendageViewItem HoTcmTimAlarmViewItem { get; private set; }
 
        /// <summary>
        /// Gets the hop TCM RDI alarm view item.
        /// </summary>
        /// <value>The hop TCM RDI alarm view item.</value>
        public IAlarmErrorAppendageViewItem HoTcmRdiAlarmViewItem { get; private set; }

        /// <summary>
        /// Gets or sets the sonet sdh mode.
        /// </summary>
        /// <value>The sonet sdh mode.</value>
        public SonetSdhMode SonetSdhMode
        {
            get
            {
                return m_sonetSdhMode;
            }
            set
            {
                m_sonetSdhMode = value;
                // Labels are reapplied on every assignment, even when the mode is unchanged, so
                // setting the mode is also how to refresh the alarm names.
                AdjustDynamicStrings();
            }
        }

        #endregion // IHopTcmAlarmsView Members
    }
}
