/*
 * Keeps a client-side transmit frequency object and forwards user edits to the optical connector
 * injection controller. It subscribes to two sources. The transmit statistic supplies the measured
 * frequency, and the injection object supplies the offset with its MHz limits and the offset
 * on/off status. The two setter-only properties never write Model; they call the injection
 * controller captured on connect, so Model changes only through the two handlers.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class DbOptFrequencyTxCtrl : DbModelObjectController<IDbOptFrequencyTxModelDependenciesProvider, IDbFrequencyTx, DbFrequencyTx>, IDbFrequencyTxCtrl
    {

        private IDbOpConnInjectionCtrl m_opticalConnectorInjectionProcessor;
        public DbOptFrequencyTxCtrl(IModelDistributionManagerFactory modelDistributionManager,
                                    IDbObjectID dbObjectID, IDbObjectBinaryFormatter<DbFrequencyTx> binaryFormatter,
                                    IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager)
            : base(modelDistributionManager, dbObjectID, binaryFormatter, persistencyDescription, clientDbManager)
        {
        }

        protected override void OnApplicationConnectModels(IDbOptFrequencyTxModelDependenciesProvider modelDependenciesProvider)
        {
            // Kept for the setters below; it is cleared on disconnect, and the setters skip the call
            // while it is null.
            m_opticalConnectorInjectionProcessor = modelDependenciesProvider.OpticalConnectorInjectionTxCtrl;

            // Each source has its own handler, so a statistic delivery touches only FrequencyTx
            // and an injection delivery only the offset and status fields.
            ModelDistributionOrder.Add(Distribution.Of(modelDependenciesProvider.OpticalConnectorStatisticTxID).To(OnFrequencyTxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(modelDependenciesProvider.OpticalConnectorInjectionTxID).To(OnFrequencyOffsetTxReceivedHandler).At(DeliveryRate.Instant));
        }

        protected override void OnApplicationDisconnectModels()
        {
            // From here until the next connect, both setters do nothing.
            m_opticalConnectorInjectionProcessor = null;
        }

        protected override void InitializeModelToDefault()
        {

            Model.FrequencyTx.State = DataState.Unavailable;
              Model.FrequencyOffsetTx.State = DataState.Unavailable;
              Model.FrequencyOffsetStatus.State = DataState.Unavailable;

            // Starts Editable rather than Readonly, unlike the receive controller.
            Model.State = ObjectState.Editable;
        }

        private void OnFrequencyTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var model = dataModel as IDbOpConnStatisticTx;

            Model.FrequencyTx.Value = model.Frequency.Value;
            Model.FrequencyTx.State = model.Frequency.State;

            RaiseObjectChanged();
        }

        private void OnFrequencyOffsetTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var model = dataModel as IDbOpConnInjection;

            Model.FrequencyOffsetStatus.Value = model.FrequencyOffsetStatus.Value;
            Model.FrequencyOffsetStatus.State = model.FrequencyOffsetStatus.State;

            // Value, Min and Max are all read out in MHz, the same unit the FrequencyOffsetTx
            // setter sends back, so a value the view shows can be written again unchanged.
            Model.FrequencyOffsetTx.Value = model.FrequencyOffset.Value.Units[FrequencyOffsetUnit.MHz].Value;
            Model.FrequencyOffsetTx.Min = model.FrequencyOffset.Min.Units[FrequencyOffsetUnit.MHz].Value;
            Model.FrequencyOffsetTx.Max = model.FrequencyOffset.Max.Units[FrequencyOffsetUnit.MHz].Value;
            Model.FrequencyOffsetTx.State = model.FrequencyOffset.State;

            RaiseObjectChanged();
        }

        #region IDbFrequencyTxCtrl implementation

        public double FrequencyOffsetTx
        {
            set
            {
                // Comparing with the last delivered value skips redundant calls. With Model at
                // 2.5, setting 2.5 sends nothing, while setting 3.0 calls SetFrequencyOffset(MHz,
                // 3.0) and Model changes only if a later injection delivery carries the new value.
                if (Model.FrequencyOffsetTx.Value != value && m_opticalConnectorInjectionProcessor != null)
                {
                    m_opticalConnectorInjectionProcessor.SetFrequencyOffset(FrequencyOffsetUnit.MHz, value);
                }
            }
        }

        public bool FrequencyOffsetStatus
        {
            set
            {
                // Same guard as the offset setter: only a change from the delivered status, with a
                // connected injection controller, is forwarded.
                if (Model.FrequencyOffsetStatus.Value != value && m_opticalConnectorInjectionProcessor != null)
                {
                    m_opticalConnectorInjectionProcessor.FrequencyOffsetStatus = value;
                }
            }
        }

        #endregion
    }
}
