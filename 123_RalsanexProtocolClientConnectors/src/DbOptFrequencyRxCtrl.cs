/*
 * Mirrors the optical connector's receive statistics into a client-side receive frequency object.
 * On model connect it subscribes one handler, at instant delivery, to the statistic object. Each
 * delivery copies the measured and live frequency, the measured and live offsets, the positive and
 * negative offsets and the two threshold offsets into Model, value and state together. It then
 * raises one change notification.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class DbOptFrequencyRxCtrl : DbModelObjectController<IDbOptFrequencyRxModelDependenciesProvider, IDbFrequencyRx, DbFrequencyRx>, IDbFrequencyRxCtrl
    {
        public DbOptFrequencyRxCtrl(IModelDistributionManagerFactory modelDistributionManager,
                                    IDbObjectID dbObjectID, IDbObjectBinaryFormatter<DbFrequencyRx> binaryFormatter,
                                    IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager)
            : base(modelDistributionManager, dbObjectID, binaryFormatter, persistencyDescription, clientDbManager)
        {
        }

        protected override void OnApplicationConnectModels(IDbOptFrequencyRxModelDependenciesProvider modelDependenciesProvider)
        {
            // This is the only subscription this class adds, and its ID comes from the
            // dependencies provider passed in on connect.
            ModelDistributionOrder.Add(Distribution.Of(modelDependenciesProvider.OpticalConnectorStatisticRxID).To(FrequencyRxReceivedHandler).At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Every field starts as unknown so views show no stale frequency until the first
        /// statistics delivery arrives; the object itself starts Readonly.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            Model.FrequencyNegativeOffsetRx.State = DataState.Unavailable;
            Model.FrequencyOffsetAboveThreshold.State = DataState.Unavailable;
            Model.FrequencyOffsetBelowThreshold.State = DataState.Unavailable;
            Model.FrequencyOffsetRx.State = DataState.Unavailable;
            Model.FrequencyPositiveOffsetRx.State = DataState.Unavailable;
            Model.FrequencyRx.State = DataState.Unavailable;
            Model.LiveFrequencyRx.State = DataState.Unavailable;
            Model.LiveFrequencyOffsetRx.State = DataState.Unavailable;
            Model.State = ObjectState.Readonly;
        }

        private void FrequencyRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Expects the statistic object subscribed above. Value and state are copied as pairs,
            // so each field's state stays matched to the value it arrived with.
            var model = dataModel as IDbOpConnStatisticRx;

            Model.FrequencyRx.Value = model.Frequency.Value;
            Model.FrequencyRx.State = model.Frequency.State;

            Model.LiveFrequencyRx.Value = model.LiveFrequency.Value;
            Model.LiveFrequencyRx.State = model.LiveFrequency.State;

            // Offsets are cast to FrequencyOffsetContainer rather than reduced to a number in one
            // unit. Presenters can then read the container's CurrentUnit, unlike the transmit
            // controller, which keeps plain MHz doubles.
            Model.FrequencyOffsetRx.Value = (FrequencyOffsetContainer)model.FrequencyOffset.Value;
            Model.FrequencyOffsetRx.State = model.FrequencyOffset.State;

            Model.LiveFrequencyOffsetRx.Value = (FrequencyOffsetContainer)model.LiveFrequencyOffset.Value;
            Model.LiveFrequencyOffsetRx.State = model.LiveFrequencyOffset.State;


            Model.FrequencyPositiveOffsetRx.Value = (FrequencyOffsetContainer)model.FrequencyPositiveOffset.Value;
            Model.FrequencyPositiveOffsetRx.State = model.FrequencyPositiveOffset.State;

            Model.FrequencyNegativeOffsetRx.Value = (FrequencyOffsetContainer)model.FrequencyNegativeOffset.Value;
            Model.FrequencyNegativeOffsetRx.State = model.FrequencyNegativeOffset.State;

            Model.FrequencyOffsetAboveThreshold.Value = (FrequencyOffsetContainer)model.FrequencyOffsetAboveThreshold.Value;
            Model.FrequencyOffsetAboveThreshold.State = model.FrequencyOffsetAboveThreshold.State;

            Model.FrequencyOffsetBelowThreshold.Value = (FrequencyOffsetContainer)model.FrequencyOffsetBelowThreshold.Value;
            Model.FrequencyOffsetBelowThreshold.State = model.FrequencyOffsetBelowThreshold.State;

            // Raised once, after all eight fields are set, so listeners get one notification per
            // delivery instead of one per field.
            RaiseObjectChanged();
        }

    }
}
