/*
 * Formats a table row for a test-started log event, where the event column shows a fixed
 * TestStarted label and the details column shows the start date. The start time is turned into a
 * DateTime counted from 1970 UTC, then written with a date translator in year-month-day order.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices.Properties;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class LogTestStartedEventContainerViewItemPresenter : LogEventContainerViewItemPresenter<ILogTestStartedEventContainer>, ILogTestStartedEventContainerViewItemPresenter
    {
        /// <summary>
        /// Static, so one translator instance is shared by every presenter of this type.
        /// </summary>
        private static readonly ValueTranslatorDateTimeWithoutMask
            ValueTranslatorDateWithoutMask = new ValueTranslatorDateTimeWithoutMask(
                DateTimeFormat.YearMonthDay);

        public LogTestStartedEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode, IUserInputBlocker userInputBlocker)
            : base(tableRowViewItem, timeMode, userInputBlocker)
        {
        }

        protected override void FormatEventColumn(ITableRowColumnViewItem columnViewItem, ILogTestStartedEventContainer logEventContainer)
        {
            columnViewItem.Text = LanguageResources.TestStarted;
        }

        protected override void FormatDetailsColumn(ITableRowColumnViewItem columnViewItem, ILogTestStartedEventContainer logEventContainer)
        {
            DateTime date =
                ValueTranslatorDateTimeWithoutMask.CreateDateTimeFromElapsedTimeSince1970Utc(
                    logEventContainer.StartTime);
            columnViewItem.Text = ValueTranslatorDateWithoutMask.ValueToString(date);
        }
    }
}
