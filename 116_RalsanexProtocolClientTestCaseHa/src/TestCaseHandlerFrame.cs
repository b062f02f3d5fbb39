/*
 * Declares the contracts of the test case handler client: database objects for a logger, its
 * range, settings and statistics, and for a test timer, each paired with a controller interface,
 * plus model providers, model browsers, views and a publisher that ties them together. Data
 * objects expose values read-only through IDbData wrappers, while the matching controllers carry
 * the setters, so reads and writes go through separate interfaces. Providers hand out model IDs
 * and processors, browsers group controllers with their object IDs, and the publisher receives the
 * browsers and the handler through set-only properties. The one concrete class builds the
 * selectable list of test timer duration presets.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Gives logger consumers the model IDs of the statistic, range and global alarm error
    /// statistic objects, together with the logger, settings and position globalization processors,
    /// through one provider.
    /// </summary>
    public interface ILoggerModelProvider : IModelProvider
    {
        IModelID LoggerStatisticID { get; }
        IModelID LoggerRangeID { get; }
        IDbLoggerCtrl LoggerOperation { get; }
        IDbLoggerSettingsCtrl LoggerSettingsOperation { get; }
        IDbPositionGlobalizationProcessor PositionGlobalizationOperation { get; }
        IModelID TestCaseHandlerGlobalAlarmErrorStatisticID { get; }
    }


    /// <summary>
    /// Range holds a list of interface-typed log event containers, alongside the time and sorting
    /// modes as valid-list values.
    /// </summary>
    public interface IDbLoggerRange : IDbObject
    {
        IDbData<IList<ILogEventContainer>> Range { get; }
        IDbDataValidList<TimeMode> TimeMode { get; }
        IDbDataValidList<SortingMode> SortingMode { get; }
    }

    public interface IDbLoggerRangeCtrl : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// SetRange takes the sorting mode, time mode and events in one call, as a concrete List of
        /// LogEventContainer, although IDbLoggerRange reads them back as IList of
        /// ILogEventContainer; the TimeMode setter changes the mode alone.
        /// </summary>
        void SetRange(SortingMode sortingMode, TimeMode timeMode, List<LogEventContainer> range);
        TimeMode TimeMode { set; }
        void Clear();
    }


    public interface IDbLogger : IDbObject
    {
        /// <summary>
        /// Items is a SortedList, so entries are ordered by the comparison of LoggerKey, and adding
        /// a key that is already present through Add throws.
        /// </summary>
        SortedList<LoggerKey, LogEventContainer> Items { get; }
    }


    public interface IDbLoggerCtrl : IDbObjectController, IDbObjectProcessor
    {
        void Range(int min, int max);
    }


    public interface IDbLoggerSettings : IDbObject
    {
        IDbDataValidList<TimeMode> TimeMode { get; }
        IDbDataValidList<SortingMode> SortingMode { get; }
    }


    /// <summary>
    /// Unlike IDbLoggerSettings, which exposes valid lists for reading, this controller gets and
    /// sets the current TimeMode and SortingMode as plain values.
    /// </summary>
    public interface IDbLoggerSettingsCtrl : IDbObjectController, IDbObjectProcessor
    {
        TimeMode TimeMode { get; set; }
        SortingMode SortingMode { get; set; }
    }

    public interface IDbLoggerStatistic : IDbObject
    {
        IDbData<int> TotalCount { get; }
        IDbData<bool> IsInitialized { get; }
    }


    /// <summary>
    /// Both members are set-only: values go in through this controller and are read back from the
    /// IDbData properties of IDbLoggerStatistic.
    /// </summary>
    public interface IDbLoggerStatisticCtrl : IDbObjectController, IDbObjectProcessor
    {
        bool IsInitialized { set; }
        int TotalCount { set; }
    }


    /// <summary>
    /// Start, stop and reset are exposed as operation states, and the delayed start and stop
    /// moments are each split into a date value and a time value in UTC seconds, each with its own
    /// enable flag.
    /// </summary>
    public interface IDbTestTimer : IDbObject
    {
        IDbData<IOperationState> ResetStatisticsOperation { get; }
        IDbData<IOperationState> StartTestOperation { get; }
        IDbData<IOperationState> StopTestOperation { get; }
        IDbData<bool> RunningStatus { get; }
        IDbData<TestStatus> TestStatus { get; }
        IDbData<bool> DelayedStartTimeEnable { get; }
        IDbData<long> DelayedStartDateInUTCSeconds { get; }
        IDbData<long> DelayedStartTimeInUTCSeconds { get; }
        IDbData<bool> DelayedStartTimeArmEnable { get; }
        IDbData<bool> DelayedStopTimeEnable { get; }
        IDbData<long> DelayedStopDateInUTCSeconds { get; }
        IDbData<long> DelayedStopTimeInUTCSeconds { get; }
        IDbData<bool> DelayedStopDurationEnable { get; }
        IDbData<DelayedTestActivationTimerState> TimerState { get; }
        /// <summary>
        /// DurationPreset lists TestTimerDurationPreset values, the type
        /// ValidListReferenceTestTimerDuration fills; the user-defined duration is a valid range of
        /// uint, so it cannot hold a negative number of seconds.
        /// </summary>
        IDbDataValidList<TestTimerDurationPreset> DurationPreset { get; }
        IDbDataValidRange<uint> UserDefinedDelayedStopDurationInSeconds { get; }
    }


    /// <summary>
    /// Setters match the configurable fields of IDbTestTimer; this interface declares no setter for
    /// RunningStatus, TestStatus, TimerState or the three operation states, so those cannot be
    /// changed through it.
    /// </summary>
    public interface IDbTestTimerCtrl : IDbModelObjectController<IDbTestTimerDependencyProvider>
    {
        bool DelayedStartTimeEnable { set; }
        long DelayedStartDateInUTCSeconds { set; }
        long DelayedStartTimeInUTCSeconds { set; }
        bool DelayedStopTimeEnable { set; }
        long DelayedStopDateInUTCSeconds { set; }
        long DelayedStopTimeInUTCSeconds { set; }
        bool DelayedStopDurationEnable { set; }
        TestTimerDurationPreset DurationPreset { set; }
        uint UserDefinedDelayedStopDurationInSeconds { set; }
        bool DelayedStartTimeArmEnable { set; }
    }

    /// <summary>
    /// Supplies the test timer controller with the test activation controller and that model's ID.
    /// </summary>
    public interface IDbTestTimerDependencyProvider : IModelProvider
    {
        ITestActivationCtrl TestActivationCtrl { get; }
        IModelID TestActivationID { get; }
    }


    /// <summary>
    /// Groups the four logger controllers with the object IDs of the logger, its settings,
    /// statistic and range, plus a dependencies controller typed on
    /// IDbLoggerCtrlDependenciesProvider.
    /// </summary>
    public interface ILoggerModelBrowser
    {
        IDbLoggerCtrl DbLoggerCtrl { get; }
        IDbLoggerRangeCtrl DbLoggerRangeCtrl { get; }
        IDbLoggerSettingsCtrl DbLoggerSettingsCtrl { get; }
        IDbLoggerStatisticCtrl DbLoggerStatisticCtrl { get; }
        IDbObjectID DbLoggerSettingsID { get; }
        IDbObjectID DbLoggerStatisticID { get; }
        IDbObjectID DbLoggerRangeID { get; }
        IDbObjectID DbLoggerID { get;}
        IDbModelProcessorDependenciesController<IDbLoggerCtrlDependenciesProvider> DbLoggerCtrlDependenciesProvider { get; }
    }


     public interface IDbLoggerCtrlDependenciesProvider : IModelProvider
    {
        IModelID LoggerSettingsID { get; }
        IDbLoggerRangeCtrl LoggerRangeOperation { get; }
        IDbLoggerStatisticCtrl LoggerStatisticOperation { get; }
        IDbApplicationGlobalizationProcessor ApplicationGlobalizationProcessor { get; }
        IModelID TestLoggerDeltaID { get; }
        IModelID TestLoggerID { get; }
    }

    public interface ITestTimerModelProvider : IModelProvider
    {
        IModelID TestTimerCtrlModelID { get; }
        IDbTestTimerCtrl TestTimerCtrl { get; }
    }


    /// <summary>
    /// Each presenter is built for one table row view item and one log event container;
    /// DestroyViewItemPresenter is the only member here that releases one.
    /// </summary>
    internal interface ILoggerRowViewItemPresenterFactory
    {
        IViewItemPresenter CreateViewItemPresenter(ITableRowViewItem tableRowViewItem, ILogEventContainer logEventContainer);
        void DestroyViewItemPresenter(IViewItemPresenter viewItemPresenter);
    }


    public interface ILoggerReportModelProvider : IModelProvider
    {
        IModelID LoggerID { get; }
        IModelID LoggerSettingsID { get; }
        IDbPositionGlobalizationProcessor PositionGlobalizationOperation { get; }
    }


    /// <summary>
    /// NumberOfRows is set-only here, so the caller decides the report's row count, whereas
    /// ILoggerView only exposes its count for reading; in both views rows are reached by index
    /// through GetTableRowViewItem.
    /// </summary>
    public interface ILoggerReportView : IApplicationViewContent
    {
        ITableRowViewItem GetTableRowViewItem(int index);
        int NumberOfRows { set; }
        int DetailsColumnWidth { get; }
    }
    

    public interface ILoggerView : IApplicationViewContent
    {
        IListViewItem SortingModeListViewItem { get; }
        IListViewItem TimeModeListViewItem { get; }
        IScrollerViewItem ScrollerViewItem { get; }
        IAlarmListViewViewItem LogFullAlarmViewItem { get; }
        ITableRowViewItem GetTableRowViewItem(int index);
        int NumberOfRows { get; }
        int DetailsColumnWidth { get; }
    }

    public interface IGlobalInjectionStatusIndicatorModelProvider : IModelProvider
    {
        IModelID GlobalInjectionID { get; }
        IDbGlobalInjectionProcessor GlobalInjectionOperation { get; }
    }

    public interface ITestOperationModelProvider : IModelProvider
    {
        ITestOperationCtrl TestOperation { get; }
        IModelID TestOperationID { get; }
    }

    public interface ITestResultsReportView : IApplicationViewContent
    {
        ITextViewItem StartTime { get; }
        ITextViewItem StartTimeLabel { get; }
        IDateTimeViewItem TestDuration { get; }
        IDateTimeViewItem TestDurationLabel { get; }
        ITextViewItem TestStatus { get; }
        ITextViewItem TestStatusLabel { get; }
        IAlarmViewItem PassFailVerdict { get; }
        ITextViewItem PowerRecoveryCount { get; }
        ITextViewItem PowerRecoveryCountLabel { get; }
    }

    public interface ITestResultsReportModelProvider : IModelProvider
    {
        IModelID TestActivationID { get; }
        IModelID TestCaseHandlerTestChronometerID { get; }
        IModelID TestCaseHandlerExpertModeStatisticID { get; }
        IModelID TestCaseHandlerPowerUpAndRestoreStatisticsID { get; }

    }

    public interface ITestStatusView : IApplicationViewContent
    {
        IAlarmViewItem StatusPassFail { get; }
        ITextViewItem PowerFailureValue { get; }
        ITextViewItem StartTime { get; }
        IAlarmListViewViewItem LoggerFull { get; }
        ITextViewItem Status { get; }
    }

    /// <summary>
    /// Shares four model IDs with ITestResultsReportModelProvider and adds the global alarm error
    /// statistic ID.
    /// </summary>
    public interface ITestStatusModelProvider : IModelProvider
    {
        IModelID TestCaseHandlerGlobalAlarmErrorStatisticID { get; }
        IModelID TestActivationID { get; }
        IModelID TestCaseHandlerTestChronometerID { get; }
        IModelID TestCaseHandlerExpertModeStatisticID { get; }
        IModelID TestCaseHandlerPowerUpAndRestoreStatisticsID { get; }
    }

    public interface ITestCaseHandlerModelBrowser
    {
        IDbObjectID DbTestTimerID { get; }
        IDbTestTimerCtrl TestTimerCtrl { get; }

    }


    /// <summary>
    /// Combines the logger, logger report and test operation providers with initialization and
    /// activation; browsers and the test case handler come in through set-only properties and
    /// cannot be read back through this interface.
    /// </summary>
    public interface ITestCaseHandlerModelPublisher : IModelPublisher, IInitializable, IActivable, ILoggerModelProvider, ILoggerReportModelProvider, ITestOperationModelProvider
    {
        ITestCaseHandlerModelBrowser TestCaseHandlerModelBrowser { set; }
        ILoggerModelBrowser LoggerModelBrowser { set; }
        ITATestCaseHandler TestCaseHandler { set; }
        IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser { set; }
    }

    /// <summary>
    /// Adds the workspace ID and the position of the test result report to the core report layout
    /// organizer, both set-only.
    /// </summary>
    public interface ITestCaseHandlerFeatureReportLayoutOrganizer : IApplicationCoreReportLayoutOrganizer
    {
        ViewID TestResultsWorkspaceID { set; }
        uint TestResultReportPosition { set; }
    }

    /// <summary>
    /// Each preset is added with its localized label, from fifteen minutes up to seven days, with
    /// UserDefined last.
    /// </summary>
    public class ValidListReferenceTestTimerDuration : ValidListReference<TestTimerDurationPreset>
    {
        public ValidListReferenceTestTimerDuration(bool includeDisabledInDurationPresets)
        {
            // Disabled goes in before every other entry, and only when the flag is true, so the
            // constructor adds 11 entries with true and 10 with false.
            if (includeDisabledInDurationPresets)
            {
                Add(TestTimerDurationPreset.Disabled, LanguageResources.Disabled);
            }
            Add(TestTimerDurationPreset.FifteenMinutes, LanguageResources.FifteenMinutes);
            Add(TestTimerDurationPreset.OneHour, LanguageResources.OneHour);
            Add(TestTimerDurationPreset.TwoHours, LanguageResources.TwoHours);
            Add(TestTimerDurationPreset.FourHours, LanguageResources.FourHours);
            Add(TestTimerDurationPreset.SixHours, LanguageResources.SixHours);
            Add(TestTimerDurationPreset.TwelveHours, LanguageResources.TwelveHours);
            Add(TestTimerDurationPreset.TwentyFourHours, LanguageResources.TwentyFourHours);
            Add(TestTimerDurationPreset.SeventyTwoHours, LanguageResources.SeventyTwoHours);
            Add(TestTimerDurationPreset.SevenDays, LanguageResources.SevenDays);
            Add(TestTimerDurationPreset.UserDefined, LanguageResources.UserDefined);
        }
    }
}
