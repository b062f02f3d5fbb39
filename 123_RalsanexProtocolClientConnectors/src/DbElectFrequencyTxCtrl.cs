/*
 * Keeps an editable transmit frequency model and sends user changes to the injection controller.
 * On connect it stores the injection controller and registers two Instant distributions. The
 * statistic feeds FrequencyTx, and the injection object feeds FrequencyOffsetTx and
 * FrequencyOffsetStatus, with each handler raising its own change notification. The setters do not
 * write the model: they forward a changed value to the injection controller, and the model shows
 * the new value only once the injection distribution delivers it back. After disconnect the
 * setters do nothing.
 */
#region Using


using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.Report;

#endregion

namespace Ralsanex.Protocol.Client.Connectors {
    public class DbElectFrequencyTxCtrl
        :   DbModelObjectController<IDbElectFrequencyTxModelDependenciesProvider, IDbFrequencyTx, DbFrequencyTx> ,
            IDbFrequencyTxCtrl {

        #region Private Fields

        /// <summary>
        /// Null before OnApplicationConnectModels and again after OnApplicationDisconnectModels;
        /// the setters check it before every call.
        /// </summary>
        private IDbElecConnInjectionCtrl    m_electricalConnectorInjectionProcessor;

        #endregion

        #region Constructor

        public DbElectFrequencyTxCtrl (
            IModelDistributionManagerFactory modelDistributionManager,
            IDbObjectID dbObjectID,
            IDbObjectBinaryFormatter<DbFrequencyTx> binaryFormatter,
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

        protected override void OnApplicationConnectModels (IDbElectFrequencyTxModelDependenciesProvider modelDependenciesProvider) {

            m_electricalConnectorInjectionProcessor = modelDependenciesProvider.ElectricalConnectorInjectionTxCtrl;

            base.ModelDistributionOrder.Add (Distribution
                .Of (modelDependenciesProvider.ElectricalConnectorStatisticTxID)
                .To (FrequencyTxReceivedHandler)
                .At (DeliveryRate.Instant));

            // Separate from the statistic subscription above, so frequency and offset updates
            // arrive and notify independently.
            base.ModelDistributionOrder.Add (Distribution
                .Of (modelDependenciesProvider.ElectricalConnectorInjectionTxID)
                .To (FrequencyOffsetTxReceivedHandler)
                .At (DeliveryRate.Instant));
        }

        /// <summary>
        /// After this the setters skip the call to the injection controller.
        /// </summary>
        protected override void OnApplicationDisconnectModels() {

            m_electricalConnectorInjectionProcessor = null;
        }

        protected override void InitializeModelToDefault() {

            Model.FrequencyTx.State = DataState.Unavailable;
            Model.FrequencyOffsetTx.State = DataState.Unavailable;
            Model.FrequencyOffsetStatus.State = DataState.Unavailable;

            // Editable, unlike the Rx controller.
            Model.State = ObjectState.Editable;
        }

        #endregion

        #region Event handler

        private void FrequencyTxReceivedHandler (IModelID modelID, IDbObject dataModel) {

            // The delivered object must implement IDbElecConnStatisticTx, or the cast gives null
            // and the next line throws.
            IDbElecConnStatisticTx elecConnStatisticTx = dataModel as IDbElecConnStatisticTx;

            Model.FrequencyTx.Value = (double)elecConnStatisticTx.Frequency.Value;
            Model.FrequencyTx.State = elecConnStatisticTx.Frequency.State;

            RaiseObjectChanged();
        }

        private void FrequencyOffsetTxReceivedHandler(IModelID modelID, IDbObject dataModel) {

            IDbElecConnInjection elecConnInjection = dataModel as IDbElecConnInjection;

            Model.FrequencyOffsetStatus.Value = elecConnInjection.FrequencyOffsetStatus.Value;
            Model.FrequencyOffsetStatus.State = elecConnInjection.FrequencyOffsetStatus.State;

            // The offset, its Min and its Max are all converted to Bps and stored as plain
            // doubles. The setter sends in Bps too, so its comparison with this value uses the
            // same unit.
            Model.FrequencyOffsetTx.Value = elecConnInjection.FrequencyOffset.Value.Units[Instrument.TFConnectorTypes.FrequencyOffsetUnit.Bps].Value;
            Model.FrequencyOffsetTx.Min = elecConnInjection.FrequencyOffset.Min.Units[Instrument.TFConnectorTypes.FrequencyOffsetUnit.Bps].Value;
            Model.FrequencyOffsetTx.Max = elecConnInjection.FrequencyOffset.Max.Units[Instrument.TFConnectorTypes.FrequencyOffsetUnit.Bps].Value;
            Model.FrequencyOffsetTx.State = elecConnInjection.FrequencyOffset.State;

            RaiseObjectChanged();
        }

        #endregion

        #region IDbFrequencyTxCtrl Members

        /// <summary>
        /// Write-only. If the model holds 12.0, setting 12.0 makes no call, while setting 15.0
        /// calls SetFrequencyOffset(Bps, 15.0). The model keeps 12.0 until the injection
        /// distribution reports the new offset. The equality test on doubles is exact.
        /// </summary>
        public double FrequencyOffsetTx {

            set {

                if ( Model.FrequencyOffsetTx.Value != value && m_electricalConnectorInjectionProcessor != null ) {

                    m_electricalConnectorInjectionProcessor.SetFrequencyOffset (FrequencyOffsetUnit.Bps, value);
                }
            }
        }



        /// <summary>
        /// Works like FrequencyOffsetTx: an unchanged status or a missing injection controller
        /// makes no call, and the model changes only through FrequencyOffsetTxReceivedHandler.
        /// </summary>
        public bool FrequencyOffsetStatus {

            set {

                if ( Model.FrequencyOffsetStatus.Value != value && m_electricalConnectorInjectionProcessor != null ) {

                    m_electricalConnectorInjectionProcessor.FrequencyOffsetStatus = value;
                }
            }
        }
        #endregion
    }
}
