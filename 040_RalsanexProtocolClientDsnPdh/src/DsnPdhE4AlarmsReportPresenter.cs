/*
 * Feeds the AIS, RAI and LOF alarm rows of the E4 alarms report from the received E4 statistics
 * model. Registration builds three alarm presenters over the view's items. View connect enables
 * only seconds management on each of them. Model connect subscribes one handler to the E4
 * statistic model ID. That handler casts each delivered model and passes one alarm entry to each
 * presenter, so all three fields must be set between registration and view disconnect.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>Presents the E4 alarms report section.
    /// </summary>
    public class DsnPdhE4AlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Private Properties

        private IDsnPdhE4AlarmsReportModelProvider ModelProvider { get; set; }
        private IDsnPdhE4AlarmsReportView View { get; set; }

        #endregion

        #region Private Fields

        /// <summary>
        /// Set in OnRegisterViewItemPresenter and nulled in OnApplicationDisconnectView; the model
        /// handler dereferences all three without a null check.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenter;

        #endregion

        #region DsnPdhE4AlarmsReportPresenter Construction/Destruction

        /// <summary>Constructs this instance from its dependencies.
        /// </summary>
        /// <param name="view">The view for this instance object.</param>
        /// <param name="modelProvider">The model provider for this instance.</param>
        /// <param name="modelDistributionManagerFactory">The model distribution manager factory.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public DsnPdhE4AlarmsReportPresenter(
            IDsnPdhE4AlarmsReportView view,
            IDsnPdhE4AlarmsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Protected Methods Implementation

        /// <summary>Hook to register view item presenters.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each view property is read once here, and the creation order (AIS, RAI, LOF) is also
            // the order in which the presenters are registered.
            m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarm);
            m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarm);
            m_lofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofAlarm);
            
            RegisterViewItemPresenter(m_aisAlarmPresenter);
            RegisterViewItemPresenter(m_raiAlarmPresenter);
            RegisterViewItemPresenter(m_lofAlarmPresenter);
        }

        /// <summary>Hook for view connect logic.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // A single decimal translator is shared by the three presenters. Only seconds
            // management is enabled for these alarm rows, unlike the seconds, count and rate of
            // the E3 error row.
            ValueTranslatorDecimal decimalValueTranslator = new ValueTranslatorDecimal();

            m_aisAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_raiAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_lofAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
        }

        /// <summary>Hook for view disconnect logic.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_aisAlarmPresenter = null;
            m_raiAlarmPresenter = null;
            m_lofAlarmPresenter = null;
        }

        /// <summary>Hook for models connect logic.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Distribution is keyed by ModelProvider.E4StatisticRxID, so the provider must have
            // that ID ready when models connect; delivery is one tick delayed.
            ModelDistributionOrder.Add(
                Distribution
                    .Of(ModelProvider.E4StatisticRxID)
                    .To(OnE4StatisticRxReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));
        }

        /// <summary>Hook for models disconnect logic.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            // Do Nothing.
        }

        #endregion

        #region Model Handlers

        private void OnE4StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // This is a direct cast, so a model of another type under this ID raises
            // InvalidCastException.
            IDbE4StatisticRx e4StatisticRx = (IDbE4StatisticRx)dataModel;

            // Each alarm entry is looked up in the Alarms collection by its E4AlarmType key and
            // pushed to the presenter for that alarm.
            m_aisAlarmPresenter.SetDbData(e4StatisticRx.Alarms[E4AlarmType.Ais]);
            m_raiAlarmPresenter.SetDbData(e4StatisticRx.Alarms[E4AlarmType.Rai]);
            m_lofAlarmPresenter.SetDbData(e4StatisticRx.Alarms[E4AlarmType.Lof]);
        }

        #endregion
    }
}
