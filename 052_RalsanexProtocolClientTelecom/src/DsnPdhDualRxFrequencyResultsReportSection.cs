/*
 * Builds a report section that shows receive-frequency and ppm-offset results for two ports, P1
 * and P2, in the designer-built ten-row table. The constructor builds the table and then replaces
 * the designer's placeholder texts with localized strings. OnWrapControlsInViewItems wraps each
 * label and value cell in a view item from the supplied factory and exposes it through the
 * view-interface properties. OnUnwrapControlsFromViewItems sets those properties back to null, so
 * they hold items only between a wrap and the next unwrap.
 */
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.Report;

    public partial class DsnPdhDualRxFrequencyResultsReportSection : ApplicationReportSection, IDsnPdhDualRxFrequencyResultsReportView
    {
        public DsnPdhDualRxFrequencyResultsReportSection()
        {
            // Must run before LoadStrings, which writes to the table cells that only exist once
            // this has created them.
            InitializeComponent();
            // Overwrites designer placeholders such as "_P1" and "_Offset (ppm)" with resource
            // strings.
            LoadStrings();
        }

        /// <summary>
        /// Frequency cells are wrapped as text items, while every offset cell, label as well as
        /// value, is wrapped as an alarm item. A new item is created for each cell on every call.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            P1RxFreqValue = factory.CreateXRLabelTextViewItem(m_p1FrequencyValue);
            P1RxFreqLabel = factory.CreateXRLabelTextViewItem(m_p1FrequencyLabel);
            // The label cell of an offset row is wrapped as an alarm item too, just like its value
            // cell.
            P1OffsetValue = factory.CreateXRLabelAlarmViewItem(m_p1OffsetValue);
            P1OffsetLabel = factory.CreateXRLabelAlarmViewItem(m_P1OffsetLabel);
            P1MaxNegOffsetValue = factory.CreateXRLabelAlarmViewItem(m_p1MaxNegativeOffsetValue);
            P1MaxNegOffsetLabel = factory.CreateXRLabelAlarmViewItem(m_p1MaxNegativeOffsetLabel);
            P1MaxPosOffsetValue = factory.CreateXRLabelAlarmViewItem(m_p1MaxPositiveOffsetValue);
            P1MaxPosOffsetLabel = factory.CreateXRLabelAlarmViewItem(m_p1MaxPositiveOffsetLabel);
            // P2 uses the same cell-to-item mapping as P1.
            P2RxFreqValue = factory.CreateXRLabelTextViewItem(m_p2FrequencyValue);
            P2RxFreqLabel = factory.CreateXRLabelTextViewItem(m_p2FrequencyLabel);
            P2OffsetValue = factory.CreateXRLabelAlarmViewItem(m_p2OffsetValue);
            P2OffsetLabel = factory.CreateXRLabelAlarmViewItem(m_p2OffsetLabel);
            P2MaxNegOffsetValue = factory.CreateXRLabelAlarmViewItem(m_p2MaxNegativeOffsetValue);
            P2MaxNegOffsetLabel = factory.CreateXRLabelAlarmViewItem(m_p2MaxNegativeOffsetLabel);
            P2MaxPosOffsetValue = factory.CreateXRLabelAlarmViewItem(m_p2MaxPositiveOffsetValue);
            P2MaxPosOffsetLabel = factory.CreateXRLabelAlarmViewItem(m_p2MaxPositiveOffsetLabel);
        }

        /// <summary>
        /// Sets every property back to null, so a caller reading them after this gets null until
        /// the next wrap.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            P1RxFreqValue = null;
            P1RxFreqLabel = null;
            P1OffsetValue = null;
            P1OffsetLabel = null;
            P1MaxNegOffsetValue = null;
            P1MaxNegOffsetLabel = null;
            P1MaxPosOffsetValue = null;
            P1MaxPosOffsetLabel = null;
            P2RxFreqValue = null;
            P2RxFreqLabel = null;
            P2OffsetValue = null;
            P2OffsetLabel = null;
            P2MaxNegOffsetValue = null;
            P2MaxNegOffsetLabel = null;
            P2MaxPosOffsetValue = null;
            P2MaxPosOffsetLabel = null;
        }

        private void LoadStrings()
        {
            m_lblP1.Text = LanguageResources.PortPosition_Port1;
            // The designer text says "MHz or GHz", but both ports' frequency labels take the RxMhz
            // resource.
            m_p1FrequencyLabel.Text = LanguageResources.RxMhz;
            m_P1OffsetLabel.Text = LanguageResources.OffsetPpm;
            m_p1MaxPositiveOffsetLabel.Text = LanguageResources.MaxPosOffsetPpm;
            m_p1MaxNegativeOffsetLabel.Text = LanguageResources.MaxNegOffsetPpm;
            m_lblP2.Text = LanguageResources.PortPosition_Port2;
            m_p2FrequencyLabel.Text = LanguageResources.RxMhz;
            m_p2OffsetLabel.Text = LanguageResources.OffsetPpm;
            m_p2MaxPositiveOffsetLabel.Text = LanguageResources.MaxPosOffsetPpm;
            m_p2MaxNegativeOffsetLabel.Text = LanguageResources.MaxNegOffsetPpm;
        }

        /// <summary>
        /// The private setters mean only the wrap and unwrap methods assign these items.
        /// </summary>
        public ITextViewItem P1RxFreqValue { get; private set; }
        public ITextViewItem P1RxFreqLabel { get; private set; }
        public IAlarmViewItem P1OffsetValue { get; private set; }
        public IAlarmViewItem P1OffsetLabel { get; private set; }
        public IAlarmViewItem P1MaxNegOffsetValue { get; private set; }
        public IAlarmViewItem P1MaxNegOffsetLabel { get; private set; }
        public IAlarmViewItem P1MaxPosOffsetValue { get; private set; }
        public IAlarmViewItem P1MaxPosOffsetLabel { get; private set; }
        public ITextViewItem P2RxFreqValue { get; private set; }
        public ITextViewItem P2RxFreqLabel { get; private set; }
        public IAlarmViewItem P2OffsetValue { get; private set; }
        public IAlarmViewItem P2OffsetLabel { get; private set; }
        public IAlarmViewItem P2MaxNegOffsetValue { get; private set; }
        public IAlarmViewItem P2MaxNegOffsetLabel { get; private set; }
        public IAlarmViewItem P2MaxPosOffsetValue { get; private set; }
        public IAlarmViewItem P2MaxPosOffsetLabel { get; private set; }
    }
}
