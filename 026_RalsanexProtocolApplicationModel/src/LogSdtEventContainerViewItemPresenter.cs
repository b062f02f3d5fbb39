/*
 * Formats a table row for an Sdt log event. The event column shows either the plain Sdt label or a
 * threshold message, and the details column shows the duration divided by 1000 followed by the ms
 * label. The row colors flag the state and any threshold crossing.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class LogSdtEventContainerViewItemPresenter : LogEventContainerViewItemPresenter<ILogSdtEventContainer>, ILogSdtEventContainerViewItemPresenter
    {
        private const string ThresholdCrossedFormat = "{0} > {1} {2}";

        private readonly IDbPositionGlobalizationProcessor m_positionGlobalizationService;

        public LogSdtEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode, IUserInputBlocker userInputBlocker)
            : base(tableRowViewItem, timeMode, userInputBlocker)
        {
            m_positionGlobalizationService = positionGlobalizationService;
        }

        protected override void FormatEventColumn(ITableRowColumnViewItem columnViewItem, ILogSdtEventContainer logEventContainer)
        {
            // With ThresholdCrossed set and a ThresholdValue of 50, the text is the Sdt label,
            // then " > 50 ", then the ms label; otherwise it is only the Sdt label.
            columnViewItem.Text = logEventContainer.ThresholdCrossed ? string.Format(ThresholdCrossedFormat, LanguageResources.Sdt, logEventContainer.ThresholdValue, LanguageResources.ms) : LanguageResources.Sdt;
        }

        protected override void FormatDetailsColumn(ITableRowColumnViewItem columnViewItem, ILogSdtEventContainer logEventContainer)
        {
            // A Duration of 2500 shows as 2.5 followed by the ms label. The number is formatted
            // with the current culture, so some cultures show 2,5.
            columnViewItem.Text = (logEventContainer.Duration / 1000d) + " " + LanguageResources.ms;
        }

        protected override void FormatRow(ITableRowViewItem rowViewItem, ILogSdtEventContainer logEventContainer)
        {
            // Background and text color are set independently: State picks yellow or white, and
            // ThresholdCrossed picks red or black.
            rowViewItem.BackColor = logEventContainer.State ? Color.Yellow : Color.White;
            rowViewItem.ForeColor = logEventContainer.ThresholdCrossed ? Color.Red : Color.Black;
        }
    }
}
