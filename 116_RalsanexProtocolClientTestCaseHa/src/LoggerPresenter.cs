/*
 * Drives the logger page from three instant-delivered models: the logger statistic, the global
 * alarm error statistic and the logger range. A statistic sets the scroller maximum and may
 * request a range of rows. The range reply updates both combo boxes and rebuilds one row presenter
 * per returned entry, bound to the view's table rows by index. Combo box selections are written
 * back to the logger settings operation.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    using System.Collections.Generic;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    public sealed class LoggerPresenter : DbModelApplicationViewPresenter
    {
        private ILoggerView View { get; set; }
        private ILoggerModelProvider ModelProvider { get; set; }
        private IDbDataValidListViewItemPresenter<SortingMode> SortingModeListPresenter { get; set; }
        private IDbDataValidListViewItemPresenter<TimeMode> TimeModeListPresenter { get; set; }
        private IScrollerViewItemPresenter ScrollerPresenter { get; set; }
        private IDbDataAlarmAlarmOnOffAppendageViewItemPresenter LogFullAlarmPresenter { get; set; }

        private List<IViewItemPresenter> TableRowViewItemPresenter { get; set; }

        /// <summary>
        /// Row count asked for by the last request; it starts at 0, so the first initialized
        /// statistic always triggers a request.
        /// </summary>
        private int NumberbOfRowsCurrentlyDisplayed { get; set; }

        /// <summary>
        /// Starts as None, which suppresses the range request in UpdateRangeRequested when there
        /// are more entries than rows.
        /// </summary>
        private SortingMode CurrentSortingMode { get; set; }

        private ILoggerRowViewItemPresenterFactory LoggerRowViewItemPresenterFactory { get; set; }

        public LoggerPresenter(ILoggerView view, ILoggerModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            this.View = view;
            this.ModelProvider = modelProvider;
            this.CurrentSortingMode = SortingMode.None;
        }

        protected override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LoggerStatisticID).To(OnLoggerStatisticReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerGlobalAlarmErrorStatisticID).To( OnGlobalAlarmErrorStatisticReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LoggerRangeID).To(OnLoggerRangeReceivedHandler).At(DeliveryRate.Instant));
        }

        protected override void OnRegisterViewItemPresenter()
        {
            // This sets only the capacity; the list is filled in OnLoggerRangeReceivedHandler.
            this.TableRowViewItemPresenter = new List<IViewItemPresenter>(View.NumberOfRows);

            SortingModeListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.SortingModeListViewItem, new ValidListReferenceSortingMode().ReferenceList, OnSortingModeViewItemSelectionChanged);
            TimeModeListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.TimeModeListViewItem, new ValidListReferenceTimeMode().ReferenceList, OnTimeModeViewItemSelectionChanged);
            // The scroller presenter receives the Range operation and the page row count.
            ScrollerPresenter = ViewItemPresenterFactory.CreateScrollerViewItemPresenter(View.ScrollerViewItem, ModelProvider.LoggerOperation.Range, View.NumberOfRows);
            LogFullAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmOnOffAppendageViewItemPresenter(View.LogFullAlarmViewItem);
           
            RegisterViewItemPresenter(SortingModeListPresenter);
            RegisterViewItemPresenter(TimeModeListPresenter);
            RegisterViewItemPresenter(ScrollerPresenter);
            RegisterViewItemPresenter(LogFullAlarmPresenter);
        }


        private void OnGlobalAlarmErrorStatisticReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IGlobalAlarmErrorStatistic globalAlarmErrorStatistic =  dataModel as IGlobalAlarmErrorStatistic;

            Guard.ThrowIfTrue(globalAlarmErrorStatistic == null, new System.ApplicationException("dataModel must be of type IGlobalAlarmErrorStatistic"));

            this.LogFullAlarmPresenter.SetDbData(globalAlarmErrorStatistic.LogFull);
        }


        private void OnLoggerStatisticReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbLoggerStatistic loggerStatistic = dataModel as IDbLoggerStatistic;

            Guard.ThrowIfTrue(loggerStatistic == null, new System.ApplicationException("dataModel must be of type IDbLogger"));

            // Statistics are ignored until the model reports itself initialized.
            if (loggerStatistic.IsInitialized.Value)
            {
                this.ScrollerPresenter.MaximumPosition = loggerStatistic.TotalCount.Value;
                this.UpdateRangeRequested(loggerStatistic.TotalCount.Value);
            }
        }

        private void OnLoggerRangeReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbLoggerRange loggerRange = dataModel as IDbLoggerRange;

            Guard.ThrowIfTrue(loggerRange == null, new System.ApplicationException("dataModel must be of type IDbLoggerRange"));

            UpdateSortingMode(loggerRange.SortingMode);
            UpdateTimeMode(loggerRange.TimeMode);
            // ClearLogger destroys the old rows through the factory of the previous range, so it
            // must run before that factory is replaced below. On the first range the list is empty
            // and the still-null factory is not used.
            ClearLogger();

            // A new factory is built per range so that rows use the current time mode and the
            // Details column width.
            LoggerRowViewItemPresenterFactory = new LoggerRowViewItemPresenterFactory(ViewItemPresenterFactory, loggerRange.TimeMode.Value, View.DetailsColumnWidth, ModelProvider.PositionGlobalizationOperation);

            // Entries map to table rows by position. The requested ranges span at most
            // View.NumberOfRows entries; any extra entry would make GetTableRowViewItem throw.
            for (int i = 0; i < loggerRange.Range.Value.Count; ++i)
            {
                IViewItemPresenter createdLoggerRowViewItem = LoggerRowViewItemPresenterFactory.CreateViewItemPresenter(View.GetTableRowViewItem(i), loggerRange.Range.Value[i]);
                TableRowViewItemPresenter.Add(createdLoggerRowViewItem);
            }
        }

        private void OnSortingModeViewItemSelectionChanged(SortingMode args)
        {
            // Writes the user's choice to the settings operation.
            ModelProvider.LoggerSettingsOperation.SortingMode = args;
        }

        private void OnTimeModeViewItemSelectionChanged(TimeMode args)
        {
            ModelProvider.LoggerSettingsOperation.TimeMode = args;
        }

        private void UpdateSortingMode(IDbDataValidList<SortingMode> newSortingMode)
        {
            this.SortingModeListPresenter.SetDbData(newSortingMode);

            // Acts only on a change of mode. Switching to Event resets the scroller to position 0,
            // and auto-scroll is on only while sorting by ID.
            if (CurrentSortingMode != newSortingMode.Value)
            {
                if (newSortingMode.Value == SortingMode.Event)
                {
                    View.ScrollerViewItem.CurrentPosition = 0;
                }

                ScrollerPresenter.AutoScroll = newSortingMode.Value == SortingMode.ID;

                CurrentSortingMode = newSortingMode.Value;
            }
        }

        private void UpdateTimeMode(IDbDataValidList<TimeMode> newSortingMode)
        {
            TimeModeListPresenter.SetDbData(newSortingMode);
        }

        private void UpdateRangeRequested(int totalCount)
        {
            // A request is made when the last requested count differs from the page row count, or
            // when the total has shrunk below it. With 16 rows, totals of 5, then 10, then 30
            // request 0..4, 0..9 and 0..15. A later total of 40 requests nothing, and a drop to 3
            // requests 0..2.
            if (NumberbOfRowsCurrentlyDisplayed != View.NumberOfRows || totalCount < NumberbOfRowsCurrentlyDisplayed)
            {
                if (totalCount > View.NumberOfRows)
                {
                    if (this.CurrentSortingMode != SortingMode.None)
                    {
                        ModelProvider.LoggerOperation.Range(0, View.NumberOfRows - 1);
                    }

                    // The count is recorded even when the None mode skipped the request.
                    this.NumberbOfRowsCurrentlyDisplayed = View.NumberOfRows;
                }
                else
                {
                    // With no entries, no request is sent and the count becomes 0.
                    if (totalCount > 0)
                    {
                        ModelProvider.LoggerOperation.Range(0, totalCount - 1);
                    }

                    this.NumberbOfRowsCurrentlyDisplayed = totalCount;
                }
            }
        }

        private void ClearLogger()
        {
            // Each presenter is destroyed through the factory before the list is emptied.
            foreach (IViewItemPresenter viewItem in TableRowViewItemPresenter)
            {
                LoggerRowViewItemPresenterFactory.DestroyViewItemPresenter(viewItem);
            }

            TableRowViewItemPresenter.Clear();
        }
    }
}
