/*
 * Lays out two identical DS1 error tables, one per port, each with a port title row, a
 * Seconds/Count/Rate header row, and Framing-Bit and CRC-6 rows. The constructor builds the
 * layout, then replaces the designer's fixed English texts with localized resource strings. The
 * wrap override turns each table and error row into view items from the supplied factory and
 * exposes them through the interface properties; the unwrap override sets them back to null.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using ConnectorsResources = Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources;


namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DsnPdhDualRxDs1ErrorsReportSection
        : ApplicationReportSection, IDsnPdhDualRxDs1ErrorsReportView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DsnPdhDualRxDs1ErrorsReportSection"/> class.
        /// </summary>
        public DsnPdhDualRxDs1ErrorsReportSection()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the cells it writes to are only created
            // there; called earlier, each assignment would hit a null field.
            LoadStrings();
        }

        #endregion

        #region ApplicationReportSection Overriden methods

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // P1 and P2 are wrapped the same way: each table becomes an alarm list item and each
            // error row becomes an error appendage item that fills that row's cells.
            P1DS1Errors = factory.CreateXRTableAlarmListViewViewItem(m_p1Ds1Errors);
            P1FramingBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1FramingBitErrorRow);
            P1Crc6Error = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p1Crc6ErrorRow);
            P2DS1Errors = factory.CreateXRTableAlarmListViewViewItem(m_p2Ds1Errors);
            P2FramingBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2FramingBitErrorRow);
            P2Crc6Error = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_p2Crc6ErrorRow);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Only the references are dropped here; nothing is disposed, and the designer controls
            // stay in the band.
            P1DS1Errors = null;
            P1FramingBitError = null;
            P1Crc6Error = null;
            P2DS1Errors = null;
            P2FramingBitError = null;
            P2Crc6Error = null;
        }

        #endregion

        #region Methods

        private void LoadStrings()
        {
            m_lblP1.Text = ConnectorsResources.PortPosition_Port1;
            m_p1SecondsLabel.Text = LanguageResources.Seconds;
            m_p1CountLabel.Text = LanguageResources.Count;
            m_p1RateLabel.Text = LanguageResources.Rate;

            // Error row labels pass the resource text through the shared one-object format, while
            // header cells take resources as they are.
            m_p1FramingBitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1ErrorFBit);
            m_p1Crc6ErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1ErrorCrc6);

            m_lblP2.Text = ConnectorsResources.PortPosition_Port2;
            m_p2SecondsLabel.Text = LanguageResources.Seconds;
            m_p2CountLabel.Text = LanguageResources.Count;
            m_p2RateLabel.Text = LanguageResources.Rate;

            m_p2FramingBitErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1ErrorFBit);
            m_p2Crc6ErrorLabel.Text = string.Format(OneObjectLabelStringFormat, LanguageResources.Ds1ErrorCrc6);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only by the wrap and unwrap overrides, so each property is null before wrapping and
        /// again after unwrapping.
        /// </summary>
        public IAlarmErrorAppendageViewItem P1FramingBitError { get; private set; }

        public IAlarmErrorAppendageViewItem P1Crc6Error { get; private set; }

        public IAlarmListViewViewItem P1DS1Errors { get; private set; }

        public IAlarmErrorAppendageViewItem P2FramingBitError { get; private set; }

        public IAlarmErrorAppendageViewItem P2Crc6Error { get; private set; }

        public IAlarmListViewViewItem P2DS1Errors { get; private set; }

        #endregion
    }
}
