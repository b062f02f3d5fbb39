/*
 * Defines the contract for a test timer view built from framework view items: date and text items
 * for start and stop, a duration list with a user-defined text entry, boolean enable flags, and
 * three further text items.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ITestTimerView : IApplicationViewContent
    {
        ITextViewItem UserDefinedDuration { get; }

        IListViewItem Duration { get; }

        IDateTimeViewItem StopDate { get; }

        ITextViewItem StopTime { get; }

        IDateTimeViewItem StartDate { get; }

        ITextViewItem StartTime { get; }

        /// <summary>
        /// There is one boolean item for each of start time, stop time, duration and arming.
        /// </summary>
        IBooleanViewItem StartTimeEnabled { get; }

        IBooleanViewItem StopTimeEnabled { get; }

        IBooleanViewItem DurationEnabled { get; }

        IBooleanViewItem ArmEnabled { get; }

        ITextViewItem DurationTextViewItem { get; }

        ITextViewItem StartDateTimeTextViewItem { get; }

        ITextViewItem StopDateTimeTextViewItem { get; }
    }
}
