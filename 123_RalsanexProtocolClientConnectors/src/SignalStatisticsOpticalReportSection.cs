/*
 * Report section showing a signal caption and a power label-value row, with setters for their
 * text. The constructor builds the layout first, then loads the default captions.
 */
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Defines the report section presenting the optical RX signal power level.
    /// </summary>
    public partial class SignalStatisticsOpticalReportSection : ApplicationReportSection, ISignalStatisticsOpticalReportView
    {
        public SignalStatisticsOpticalReportSection()
        {
            InitializeComponent();
            LoadStrings();
        }

        #region ISignalStatisticsOpticalReportView Implementation

        public string PowerIndicatorText
        {
            set { m_tcPowerValue.Text = value; }
        }

        public string PowerText
        {
            set { m_tcPower.Text = value; }
        }

        public string SignalText
        {
            set { m_signalCell.Text = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Formats both captions with the base OneObjectLabelStringFormat. The view setters can
        /// overwrite them later, and the power value cell starts empty.
        /// </summary>
        private void LoadStrings()
        {
            m_signalCell.Text = string.Format(OneObjectLabelStringFormat, Properties.LanguageResources.Signal);
            m_tcPower.Text = string.Format(OneObjectLabelStringFormat, Properties.LanguageResources.Power);
        }

        #endregion

    }
}
