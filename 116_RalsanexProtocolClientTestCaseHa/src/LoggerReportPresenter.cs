using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    #region Class LoggerReportPresenter

    /// <summary>
    /// This class implements the logger report view presenter part.
    /// </summary>
    public class LoggerReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        private ILoggerReportView View { get; set; }

        /// <summary>
        /// Gets or sets the model provider.
        /// </summary>
        private ILoggerReportModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Filled by LoggerReceivedHandler; OnAllObjectsDeliveredOnce expects it to be set by then.
        /// </summary>
        private IList<LogEventContainer> m_rowsLogEventContainer;

        private List<IViewItemPresenter> TableRowViewItemPresenter { get; set; }

        private ILoggerRowViewItemPresenterFactory LoggerRowViewItemPresenterFactory { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerReportPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManagerFactory">The model distribution manager factory.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public LoggerReportPresenter(
            ILoggerReportView view,
            ILoggerReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Called when the application framework connects to the models that this view presenter requires.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LoggerSettingsID)
                .To(LoggerSettingsReceivedHandler).At(0));

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LoggerID)
                .To(LoggerReceivedHandler).At(0));
        }

        #region ApplicationFrameworkModelNotificationHandlers

        /// <summary>
        /// Handles the logger received event.
        /// </summary>
        /// <param name="modelID">The model unique identifier.</param>
        /// <param name="dataModel">The data model that holds the data.</param>
        private void LoggerReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var loggerDbModel = dataModel as IDbLogger;
            // The items are copied into a new list, so later changes to the model's collection do
            // not change the rows built here.
            m_rowsLogEventContainer = new List<LogEventContainer>(loggerDbModel.Items.Values);

        }

        /// <summary>
        /// Handles the logger settings received event.
        /// </summary>
        /// <param name="modelID">The model unique identifier.</param>
        /// <param name="dataModel">The data model that holds the data.</param>
        private void LoggerSettingsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var loggerSettingsDbModel = dataModel as IDbLoggerSettings;

            // The row factory depends on the time mode in the settings and must exist before rows
            // are built, so the settings have to be delivered before OnAllObjectsDeliveredOnce
            // runs.
            LoggerRowViewItemPresenterFactory =
                new LoggerRowViewItemPresenterFactory(ViewItemPresenterFactory, loggerSettingsDbModel.TimeMode.Value, View.DetailsColumnWidth,
                    ModelProvider.PositionGlobalizationOperation);

        }

        #endregion ApplicationFrameworkModelNotificationHandlers

        /// <summary>
        /// Builds one row presenter per log event, only after both the logger and its settings have
        /// arrived; the view's row count is set first so each row view item can be fetched by
        /// index. An empty log gives zero rows and no presenters.
        /// </summary>
        protected override void OnAllObjectsDeliveredOnce()
        {
            View.NumberOfRows = m_rowsLogEventContainer.Count;
            TableRowViewItemPresenter = new List<IViewItemPresenter>(m_rowsLogEventContainer.Count);

            for (int i = 0; i < m_rowsLogEventContainer.Count; i++)
            {
                IViewItemPresenter viewItemPresenter = this.LoggerRowViewItemPresenterFactory.CreateViewItemPresenter(View.GetTableRowViewItem(i), m_rowsLogEventContainer[i]);
                TableRowViewItemPresenter.Add(viewItemPresenter);
            }
        }
    }

    #endregion Class LoggerReportPresenter
}
