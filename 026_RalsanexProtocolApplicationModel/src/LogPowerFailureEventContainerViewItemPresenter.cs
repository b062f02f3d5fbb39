/*
 * Fills a log table row for a power failure event. The event column always shows the localized
 * power-failure text. The duration column shows the event's Duration through the base class's
 * seconds-to-span formatting, and the details column shows the event's Count. The identifier and
 * time columns, the row styling and the clearing on disconnect all come from the base class.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.ModelServices
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    internal sealed class LogPowerFailureEventContainerViewItemPresenter : LogEventContainerViewItemPresenter<ILogPowerFailureEventContainer>, ILogPowerFailureEventContainerViewItemPresenter
    {
        public LogPowerFailureEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode, IUserInputBlocker userInputBlocker)
            : base(tableRowViewItem, timeMode, userInputBlocker)
        {
        }

        protected override void FormatEventColumn(ITableRowColumnViewItem columnViewItem, ILogPowerFailureEventContainer logEventContainer)
        {
            columnViewItem.Text = Ralsanex.Protocol.Application.ModelServices.Properties.LanguageResources.PowerFailure;
        }

        protected override void FormatDurationColumn(ITableRowColumnViewItem columnViewItem, ILogPowerFailureEventContainer logEventContainer)
        {
            // Duration is passed as seconds to FormatDuration, which produces the short
            // days/hours/minutes form.
            columnViewItem.Text = FormatDuration(logEventContainer.Duration);
        }

        protected override void FormatDetailsColumn(ITableRowColumnViewItem columnViewItem, ILogPowerFailureEventContainer logEventContainer)
        {
            // The details column shows the raw Count number, without any label.
            columnViewItem.Text = logEventContainer.Count.ToString();
        }
    }
}
