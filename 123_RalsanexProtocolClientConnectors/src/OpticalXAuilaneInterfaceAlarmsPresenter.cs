/*
 * Shows per-lane receive alarms for an optical-to-AUI interface: one LOS alarm per optic Rx lane,
 * a LOC alarm and a frequency alarm per AUI Rx lane, and a text item for the connector's lane
 * configuration. The constructor reads the lane counts once from the lane model provider and
 * passes them to the view. Registration creates item presenters in lane order. Model connection
 * then subscribes each lane's statistic ID with its lane index captured, so each incoming
 * statistic reaches the presenter at that index.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFEthernetInterfaceTypes;

    public class OpticalXAuilaneInterfaceAlarmsPresenter : DbModelApplicationViewPresenter
    {
        private IOpticalXAuilaneInterfaceAlarmsView View { get; set; }

        /// <summary>
        /// Both sub-providers are taken once from the main provider in the constructor and used for
        /// every later subscription.
        /// </summary>
        private IOpticalXAuilaneInterfaceAlarmsModelProvider ModelProviderLane { get; set; }

        private IConnectorRxSetupModelProvider ModelProviderConnector { get; set; }

        private IConnectorAndLaneConnectorModelProvider MainModelProvider { get; set; }

        private IDbDataValueTextViewItemPresenter m_auiPresenter;

        private List<IDbDataAlarmAlarmErrorAppendageViewItemPresenter> m_losPresenters = new List<IDbDataAlarmAlarmErrorAppendageViewItemPresenter>();
        private List<IDbDataAlarmAlarmErrorAppendageViewItemPresenter> m_locPresenters = new List<IDbDataAlarmAlarmErrorAppendageViewItemPresenter>();
        private List<IDbDataAlarmAlarmErrorAppendageViewItemPresenter> m_freqPresenters = new List<IDbDataAlarmAlarmErrorAppendageViewItemPresenter>();

        /// <summary>
        /// Fixed at construction, and the registration loops run to these counts, so lanes added to
        /// the provider later are not shown.
        /// </summary>
        private int m_numberOfOpticalLanes;
        private int m_numberOfCauiLanes;

        public OpticalXAuilaneInterfaceAlarmsPresenter(IOpticalXAuilaneInterfaceAlarmsView view, IConnectorAndLaneConnectorModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;

            MainModelProvider = modelProvider;

            ModelProviderLane = MainModelProvider.LaneConnectorModelPublisher;
            ModelProviderConnector = MainModelProvider.ConnectorModelPublisher;

            // The view is told the lane counts before registration asks it for per-lane items such
            // as LosAlmLane(i).
            m_numberOfOpticalLanes = ModelProviderLane.OpticLanesRx.Count;
            view.SetNumberOfOpticalLanes(m_numberOfOpticalLanes);

            m_numberOfCauiLanes = ModelProviderLane.AuiLanesRx.Count;
            view.SetNumberOfCauiLanes(m_numberOfCauiLanes);
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The translator supplies the text shown for the connector's lane configuration value.
            m_auiPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ConnectorLaneConfiguration>(View.AuiLaneViewItem, new ConnectorLaneConfigurationValueTranslator());
            RegisterViewItemPresenter(m_auiPresenter);

            // Presenters are appended in lane order, so m_losPresenters[i] is the item for view
            // lane i, which the optic statistic handler relies on.
            for(int i = 0; i < m_numberOfOpticalLanes; i++)
            {
                m_losPresenters.Add(ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LosAlmLane(i)));
                m_losPresenters[i].EnableSecondsManagement(new ValueTranslatorDecimal());
                RegisterViewItemPresenter(m_losPresenters[i]);
            }

            // The LOC and frequency lists grow together, so both use index i for AUI lane i.
            for (int i = 0; i < m_numberOfCauiLanes; i++)
            {
                m_locPresenters.Add(ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LocAlmLane(i)));
                m_freqPresenters.Add(ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.FreqAlmLane(i)));
                m_locPresenters[i].EnableSecondsManagement(new ValueTranslatorDecimal());
                m_freqPresenters[i].EnableSecondsManagement(new ValueTranslatorDecimal());
                RegisterViewItemPresenter(m_locPresenters[i]);
                RegisterViewItemPresenter(m_freqPresenters[i]);
            }
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution
                .Of(ModelProviderConnector.ConnectorSetupRxID)
                .To(OnConnectorSetupHandler)
                .At(DeliveryRate.Instant));
 
            foreach (var opticLane in ModelProviderLane.OpticLanesRx)
            {
                // The index is copied into a local on each iteration, so each lambda captures its
                // own lane number; with three Rx lanes, lanes 0, 1 and 2 each get a handler bound
                // to that value.
                int indexLane = ModelProviderLane.OpticLanesRx.IndexOf(opticLane);
                ModelDistributionOrder.Add(Distribution
                    .Of(opticLane.OpticLaneRxLaserStatisticID)
                    .To((IModelID modelId, IDbObject dataModel) => this.OnOpticalLaneAlarmAndErrorStatisticReceivedHandler(modelId, dataModel, indexLane))
                    .At(DeliveryRate.Instant));
            }

            foreach (var auiLane in ModelProviderLane.AuiLanesRx)
            {
                // Same per-iteration capture for AUI lanes, matching the index used for the LOC
                // and frequency presenters.
                int indexLane = ModelProviderLane.AuiLanesRx.IndexOf(auiLane);
                ModelDistributionOrder.Add(Distribution
                    .Of(auiLane.AuiLaneRxFrequencyStatisticID)
                    .To((IModelID modelId, IDbObject dataModel) => this.OnAuiLaneAlarmAndErrorStatisticReceivedHandler(modelId, dataModel, indexLane))
                    .At(DeliveryRate.Instant));
            }
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // The handlers index these lists, so no statistic delivery should reach them after the
            // view is disconnected.
            m_auiPresenter = null;
            m_losPresenters = null;
            m_locPresenters = null;
            m_freqPresenters = null;
        }

        private void OnConnectorSetupHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbConnectorSetup connectorSetup = dataModel as IDbConnectorSetup;
            // A payload of another type makes Guard.ThrowIfTrue raise an ApplicationException.
            Guard.ThrowIfTrue(connectorSetup == null, new ApplicationException("IDbConnectorSetup is null"));

            if (connectorSetup != null)
            {
                m_auiPresenter.SetDbData(connectorSetup.LaneConfiguration);
            }
        }

        private void OnOpticalLaneAlarmAndErrorStatisticReceivedHandler(IModelID modelId, IDbObject dataModel, int indexLane)
        {
            IDbOpticLaneLaserStatisticRx laserStatistic = dataModel as IDbOpticLaneLaserStatisticRx;
            Guard.ThrowIfTrue(laserStatistic == null, new ApplicationException("opticLaneLaserStatisticRx is null"));

            if (laserStatistic != null)
            {
                // Only the LOS entry of the laser statistic's alarms is shown, and it goes to the
                // presenter registered for the same lane index.
                m_losPresenters[indexLane].SetDbData(laserStatistic.Alarms[OpticLaneLaserAlarmType.Los]);             
            }
        }

        private void OnAuiLaneAlarmAndErrorStatisticReceivedHandler(IModelID modelId, IDbObject dataModel, int indexLane)
        {
            IDbAuiLaneFrequencyStatisticRx frequencyStatistic = dataModel as IDbAuiLaneFrequencyStatisticRx;
            Guard.ThrowIfTrue(frequencyStatistic == null, new ApplicationException("Interface setup is null"));

            if (frequencyStatistic != null)
            {
                // One AUI frequency statistic feeds two presenters for the same lane: the LOC
                // alarm and the frequency alarm.
                m_locPresenters[indexLane].SetDbData(frequencyStatistic.Alarms[AuiLaneFrequencyAlarmType.Loc]);
                m_freqPresenters[indexLane].SetDbData(frequencyStatistic.Alarms[AuiLaneFrequencyAlarmType.Frequency]);
            }
        }
    }
}
