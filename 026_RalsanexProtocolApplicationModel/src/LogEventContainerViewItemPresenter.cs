/*
 * Base presenter that fills one table row from a log event container. Setting LogEventContainer
 * formats the whole row first. It then fills five columns in a fixed order: identifier, time,
 * event text, duration and details. Subclasses must supply the event text, and may override the
 * row, duration and details hooks, which do nothing by default. Disconnecting resets the row's
 * colours and clears every column, so the row can be reused.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.ModelServices;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    internal abstract class LogEventContainerViewItemPresenter<T> : ViewItemPresenter<ITableRowViewItem>, ILogEventContainerViewItemPresenter<T> where T : ILogEventContainer
    {
        /// <summary>
        /// Static, so every instance shares these translators. The long time-span format is used
        /// for relative times; the short one is used for durations.
        /// </summary>
        private static readonly ValueTranslatorTimeSpanWithoutMask ValueTranslatorTimeSpanWithoutMask = new ValueTranslatorTimeSpanWithoutMask(TimeDurationFormat.DaysHoursMinutesSeconds);
        private static readonly ValueTranslatorTimeSpanWithoutMask ValueTranslatorShortTimeSpanWithoutMask = new ValueTranslatorTimeSpanWithoutMask(TimeDurationFormat.DaysHoursMinutesOrHoursMinutesSeconds);
        private static readonly ValueTranslatorDateTimeWithoutMask ValueTranslatorDateTimeWithoutMask = new ValueTranslatorDateTimeWithoutMask(DateTimeFormat.MonthDayHourMinuteSecond);

        /// <summary>
        /// Set once in the constructor. It decides whether the time column shows elapsed time or a
        /// calendar date.
        /// </summary>
        private TimeMode timeMode;

        protected LogEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode, IUserInputBlocker userInputBlocker)
            : base(tableRowViewItem, userInputBlocker)
        {
            this.timeMode = timeMode;
        }

        protected override void OnDisconnectView()
        {
            this.ViewItem.BackColor = System.Drawing.Color.White;
            this.ViewItem.ForeColor = System.Drawing.Color.Black;

            // Clears every column the row reports, not only the five that LogEventContainer
            // writes.
            for (var i = 0; i < this.ViewItem.ColumnsCount; i++)
            {
                this.ViewItem[i].Text = string.Empty;
                this.ViewItem[i].Icon = null;
            }
        }

        /// <summary>
        /// Write-only. The row must have at least five columns, because indexes 0 through 4 are
        /// written. FormatRow runs before any column is filled.
        /// </summary>
        public T LogEventContainer
        {
            set
            {
                this.FormatRow(this.ViewItem, value);
                FormatIDColumn(this.ViewItem[0], value);
                this.FormatTimeColumn(this.ViewItem[1], value);
                this.FormatEventColumn(this.ViewItem[2], value);
                this.FormatDurationColumn(this.ViewItem[3], value);
                this.FormatDetailsColumn(this.ViewItem[4], value);
            }
        }

        protected virtual void FormatDurationColumn(ITableRowColumnViewItem columnViewItem, T logEventContainer)
        {
        }

        protected virtual void FormatDetailsColumn(ITableRowColumnViewItem columnViewItem, T logEventContainer)
        {
        }

        protected virtual void FormatRow(ITableRowViewItem rowViewItem, T logEventContainer)
        {
        }

        /// <summary>
        /// Takes a duration in seconds. The product is computed as a long, so even UInt32.MaxValue
        /// seconds cannot overflow. For example, 3725 seconds gives 37,250,000,000 ticks, a
        /// TimeSpan of 1 hour, 2 minutes and 5 seconds, which is then rendered in the short format.
        /// </summary>
        protected string FormatDuration(UInt32 durationTime)
        {
            // Convert seconds to ticks.
            var durationTimeInTotalTicks = durationTime * TimeSpan.TicksPerSecond;
            var durationTimeAsTimeSpan = new TimeSpan((long)durationTimeInTotalTicks);
            return ValueTranslatorShortTimeSpanWithoutMask.ValueToString(durationTimeAsTimeSpan);
        }

        abstract protected void FormatEventColumn(ITableRowColumnViewItem columnViewItem, T logEventContainer);

        private static void FormatIDColumn(ITableRowColumnViewItem columnViewItem, T logEventContainer)
        {
            columnViewItem.Text = logEventContainer.Identifier.ToString();
        }

        private void FormatTimeColumn(ITableRowColumnViewItem columnViewItem, T logEventContainer)
        {
            // In relative mode, Time is treated as elapsed time and shown as a span. Otherwise it
            // is treated as elapsed time since 1970 UTC and shown as a month, day and time.
            columnViewItem.Text = (this.timeMode == TimeMode.Relative) ?
                ValueTranslatorTimeSpanWithoutMask.ValueToString(Ralsanex.Protocol.Application.ModelServices.ValueTranslatorTimeSpanWithoutMask.CreateTimeSpanFromElapsedTime(logEventContainer.Time)) :
                ValueTranslatorDateTimeWithoutMask.ValueToString(Ralsanex.Protocol.Application.ModelServices.ValueTranslatorDateTimeWithoutMask.CreateDateTimeFromElapsedTimeSince1970Utc(logEventContainer.Time));
        }
    }
}
