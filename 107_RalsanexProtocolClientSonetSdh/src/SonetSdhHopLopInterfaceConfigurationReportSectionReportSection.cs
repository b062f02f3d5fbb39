/*
 * Shows the transmit-side path configuration as a two-row table: one row for the high-order path
 * (timeslot, TCM, UNEQ) and one for the low-order path (number, TCM, UNEQ), with captions switched
 * between SONET and SDH wording. The constructor builds the table and loads SONET captions. The
 * base class then calls OnWrapControlsInViewItems to wrap each cell in a view item exposed through
 * the interface properties, and later OnUnwrapControlsFromViewItems to drop them. A presenter
 * writes values through those items and calls UpdateLayout whenever the mode or low-order type
 * changes.
 */
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class SonetSdhHopLopInterfaceConfigurationReportSectionReportSection
        : ApplicationReportSection, ISonetSdhHopLopInterfaceConfigurationReportSectionReportView
    {
        public SonetSdhHopLopInterfaceConfigurationReportSectionReportSection()
        {
            InitializeComponent();
            // SONET captions replace the designer text until UpdateLayout supplies the real mode.
            LoadStrings(SonetSdhMode.Sonet);
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // TCM and UNEQ value cells become boolean items, and timeslot and number cells become
            // text items; the caption cells below are wrapped as text items so a presenter can tie
            // each caption to its value's state.
            TcmHoStatus = factory.CreateXRLabelBooleanViewItem(m_lblHoTcmValue);
            TcmLoStatus = factory.CreateXRLabelBooleanViewItem(m_lblLoTcmValue);
            HoUneqStatus = factory.CreateXRLabelBooleanViewItem(m_lblHoUneqValue);
            LoUneqStatus = factory.CreateXRLabelBooleanViewItem(m_lblLoUneqValue);
            HoTimeSlot = factory.CreateXRLabelTextViewItem(m_lblHoTimeslotValue);
            LoNumber = factory.CreateXRLabelTextViewItem(m_lblLoNumberValue);

            TcmHoStatusLabel = factory.CreateXRLabelTextViewItem(m_lblHoTcm);
            TcmLoStatusLabel = factory.CreateXRLabelTextViewItem(m_lblLoTcm);
            HoUneqStatusLabel = factory.CreateXRLabelTextViewItem(m_lblHoUneq);
            LoUneqStatusLabel = factory.CreateXRLabelTextViewItem(m_lblLoUneq);
            HoTimeSlotLabel = factory.CreateXRLabelTextViewItem(m_lblHoTimeslot);
            LoNumberLabel = factory.CreateXRLabelTextViewItem(m_lblLoNumber);
        }

        /// <summary>
        /// After this runs, every interface property is null until the controls are wrapped again,
        /// so callers must not touch them in between.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            TcmHoStatus = null;
            TcmLoStatus = null;
            HoUneqStatus = null;
            LoUneqStatus = null;
            HoTimeSlot = null;
            LoNumber = null;

            TcmHoStatusLabel = null;
            TcmLoStatusLabel = null;
            HoUneqStatusLabel = null;
            LoUneqStatusLabel = null;
            HoTimeSlotLabel = null;
            LoNumberLabel = null;
        }

        /// <summary>
        /// The TCM caption is the same in both modes, so only the four mode-specific captions are
        /// switched. A mode other than Sonet or Sdh leaves those four captions unchanged.
        /// </summary>
        private void LoadStrings(SonetSdhMode sonetSdhMode)
        {
            m_lblHoTcm.Text = LanguageResources.TCM;
            m_lblLoTcm.Text = LanguageResources.TCM;

            switch (sonetSdhMode)
            {
                case SonetSdhMode.Sonet:
                    m_lblHoTimeslot.Text = LanguageResources.SonetStsTimeslot;
                    m_lblLoNumber.Text = LanguageResources.SonetVtNumber;
                    m_lblHoUneq.Text = LanguageResources.SonetHopTcmUneq;
                    m_lblLoUneq.Text = LanguageResources.SonetLopAlarmTcmUneq;
                    break;
                case SonetSdhMode.Sdh:
                    m_lblHoTimeslot.Text = LanguageResources.SdhAuNumber;
                    m_lblLoNumber.Text = LanguageResources.SdhTuNumber;
                    m_lblHoUneq.Text = LanguageResources.SdhHopTcmUneq;
                    m_lblLoUneq.Text = LanguageResources.SdhLopTcmUneq;
                    break;
            }
        }

        #region ISonetSdhHopLopInterfaceConfigurationReportSectionReportView Members

        /// <summary>
        /// Reads HoUneqStatus, so it must run while the controls are wrapped. LoType.None hides the
        /// whole low-order row, values and captions together.
        /// </summary>
        public void UpdateLayout(SonetSdhMode sonetSdhmode, LoType loType)
        {
            LoadStrings(sonetSdhmode);

            // hide the lo row if in no-channel mode
            if (loType == LoType.None)
                m_rowLo.Visible = false;
            else
                m_rowLo.Visible = true;

            // If the HOP UNEQ item is not visible then always make the LOP UNEQ item invisible.
            if(!HoUneqStatus.Visible)
            {
                // This only ever hides LO UNEQ; making HO UNEQ visible later does not show LO UNEQ
                // again here.
                LoUneqStatus.Visible = false;
            }

            this.PerformLayout();
        }

        /// <summary>
        /// Callers can only set this value, because its getter is private.
        /// </summary>
        public bool UneqEnabled
        {
            private get;
            set;
        }

        /// <summary>
        /// These item properties are set only by the wrap and unwrap overrides in this class and
        /// are null outside the wrapped period.
        /// </summary>
        public IBooleanViewItem TcmHoStatus
        {
            get;
            private set;
        }

        public IBooleanViewItem TcmLoStatus
        {
            get;
            private set;
        }

        public IBooleanViewItem HoUneqStatus
        {
            get;
            private set;
        }

        public IBooleanViewItem LoUneqStatus
        { 
            get;            
            private set;
        }

        public ITextViewItem LoNumber
        {
            get;
            private set;
        }

        public ITextViewItem HoTimeSlot
        {
            get;
            private set;
        }

        public ITextViewItem TcmHoStatusLabel
        {
            get;
            private set;
        }

        public ITextViewItem TcmLoStatusLabel
        {
            get;
            private set;
        }

        public ITextViewItem HoUneqStatusLabel
        {
            get;
            private set;
        }

        public ITextViewItem LoUneqStatusLabel
        {
            get;
            private set;
        }

        public ITextViewItem LoNumberLabel
        {
            get;
            private set;
        }

        public ITextViewItem HoTimeSlotLabel
        {
            get;
            private set;
        }

        #endregion
    }
}
