/*
 * Keeps a read-only receive frequency model in step with an electrical connector receive
 * statistic. On connect, one distribution sends that statistic at Instant rate to
 * FrequencyRxReceivedHandler. The handler copies value and state of all eight model fields from
 * the statistic and then raises a single change notification. InitializeModelToDefault marks the
 * same eight fields Unavailable, so they stay Unavailable until the first statistic arrives.
 */
#region Using


using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.Report;

#endregion

namespace Ralsanex.Protocol.Client.Connectors {
    public class DbElectFrequencyRxCtrl
        :   DbModelObjectController<IDbElectFrequencyRxModelDependenciesProvider, IDbFrequencyRx, DbFrequencyRx>,
            IDbFrequencyRxCtrl {

        #region Constructor

        public DbElectFrequencyRxCtrl (
            IModelDistributionManagerFactory modelDistributionManager,
            IDbObjectID dbObjectID,
            IDbObjectBinaryFormatter<DbFrequencyRx> binaryFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager)
        :
            base (
                modelDistributionManager,
                dbObjectID,
                binaryFormatter,
                persistencyDescription,
                clientDbManager)
        {
        }

        #endregion

        #region DbModelObjectController<...> Members

        /// <summary>
        /// Only one source is registered: the model has no inputs other than the statistic
        /// identified by the dependencies provider.
        /// </summary>
        protected override void OnApplicationConnectModels (IDbElectFrequencyRxModelDependenciesProvider modelDependenciesProvider) {

            base.ModelDistributionOrder.Add (Distribution
                .Of (modelDependenciesProvider.ElectricalConnectorStatisticRxID)
                .To (FrequencyRxReceivedHandler)
                .At (DeliveryRate.Instant));
        }

        /// <summary>
        /// Every field starts as Unavailable so that views show missing data until the first
        /// statistic arrives.
        /// </summary>
        protected override void InitializeModelToDefault() {

            Model.FrequencyNegativeOffsetRx.State = DataState.Unavailable;
            Model.FrequencyOffsetAboveThreshold.State = DataState.Unavailable;
            Model.FrequencyOffsetBelowThreshold.State = DataState.Unavailable;
            Model.FrequencyOffsetRx.State = DataState.Unavailable;
            Model.FrequencyPositiveOffsetRx.State = DataState.Unavailable;
            Model.FrequencyRx.State = DataState.Unavailable;
            Model.LiveFrequencyRx.State = DataState.Unavailable;
            Model.LiveFrequencyOffsetRx.State = DataState.Unavailable;

            // Readonly, not Editable as in the Tx controller: this model is filled only from the
            // distributed statistic.
            Model.State = ObjectState.Readonly;
        }

        #endregion

        #region Event handler

        private void FrequencyRxReceivedHandler(IModelID modelID, IDbObject dataModel) {

            // The distributed object must implement IDbElecConnStatisticRx. With any other type
            // the cast gives null, and the first member access below throws.
            IDbElecConnStatisticRx elecConnStatisticRx = dataModel as IDbElecConnStatisticRx;

            // Value and state are copied as a pair for every field, so a field the statistic marks
            // unavailable is also shown as unavailable here, whatever its value.
            Model.FrequencyRx.Value = elecConnStatisticRx.Frequency.Value;
            Model.FrequencyRx.State = elecConnStatisticRx.Frequency.State;

            Model.LiveFrequencyRx.Value = elecConnStatisticRx.LiveFrequency.Value;
            Model.LiveFrequencyRx.State = elecConnStatisticRx.LiveFrequency.State;

            // The statistic exposes offsets through interface-typed values, while the model fields
            // hold the concrete FrequencyOffsetContainer. This cast throws InvalidCastException if
            // the statistic supplies another implementation.
            Model.FrequencyOffsetRx.Value = (FrequencyOffsetContainer)elecConnStatisticRx.FrequencyOffset.Value;
            Model.FrequencyOffsetRx.State = elecConnStatisticRx.FrequencyOffset.State;

            Model.LiveFrequencyOffsetRx.Value = (FrequencyOffsetContainer)elecConnStatisticRx.LiveFrequencyOffset.Value;
            Model.LiveFrequencyOffsetRx.State = elecConnStatisticRx.LiveFrequencyOffset.State;

            Model.FrequencyPositiveOffsetRx.Value = (FrequencyOffsetContainer)elecConnStatisticRx.FrequencyPositiveOffset.Value;
            Model.FrequencyPositiveOffsetRx.State = elecConnStatisticRx.FrequencyPositiveOffset.State;

            Model.FrequencyNegativeOffsetRx.Value = (FrequencyOffsetContainer)elecConnStatisticRx.FrequencyNegativeOffset.Value;
            Model.FrequencyNegativeOffsetRx.State = elecConnStatisticRx.FrequencyNegativeOffset.State;

            // The alarm thresholds come from the same statistic as the measured offsets, so a
            // value and its limits are always replaced in the same call.
            Model.FrequencyOffsetAboveThreshold.Value = (FrequencyOffsetContainer)elecConnStatisticRx.FrequencyOffsetAboveThreshold.Value;
            Model.FrequencyOffsetAboveThreshold.State = elecConnStatisticRx.FrequencyOffsetAboveThreshold.State;

            Model.FrequencyOffsetBelowThreshold.Value = (FrequencyOffsetContainer)elecConnStatisticRx.FrequencyOffsetBelowThreshold.Value;
            Model.FrequencyOffsetBelowThreshold.State = elecConnStatisticRx.FrequencyOffsetBelowThreshold.State;

            // Listeners get one notification after all eight fields are updated, so they never see
            // a model that is half old and half new.
            RaiseObjectChanged();
        }

        #endregion
    }
}
