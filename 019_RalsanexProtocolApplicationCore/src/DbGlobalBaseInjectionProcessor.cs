using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Base of a layer taking part in the global injection: it follows the layer's injection model,
    /// registers the layer with the global injection processor, reports the layer's mode states and
    /// defect summary to it, and drives the layer's injection controller when an injection starts or stops.
    /// </summary>
    public abstract class DbGlobalBaseInjectionProcessor<TModelProvider> : DbInjectionProcessor<TModelProvider>,
        IDbGlobalBaseInjectionProcessor<TModelProvider>
        where TModelProvider : IInjectionProcessorDependenciesModelProvider
    {
        protected DbGlobalBaseInjectionProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID layerId)
            : base(modelDistributionManager, layerId)
        {
        }

        #region Layer specialisation

        protected abstract string GetManualErrorTypeString(IDbObject data);

        protected abstract string GetAutomatedErrorTypeString(IDbObject data);

        protected abstract string GetAlarmTypeString(IDbObject data);

        protected abstract string GetTranslatedLayerName();

        protected abstract int GetPriorityIndex();

        protected virtual List<GlobalInjectionMode> GetValidAlarmModes()
        {
            return new List<GlobalInjectionMode> { GlobalInjectionMode.Rate };
        }

        protected virtual List<GlobalInjectionMode> GetValidErrorModes()
        {
            return new List<GlobalInjectionMode> { GlobalInjectionMode.Manual, GlobalInjectionMode.Rate, GlobalInjectionMode.Continuous };
        }

        protected virtual List<GlobalInjectionType> GetValidTypes()
        {
            return new List<GlobalInjectionType> { GlobalInjectionType.Error, GlobalInjectionType.Alarm };
        }

        /// <summary>
        /// State of the manual error injection of the layer's injection model.
        /// </summary>
        protected virtual DataState GetErrorManualInjectionState(IDbObject data)
        {
            var injection = data as IDbBaseInjection;
            return injection != null ? injection.AmountOfManualErrors.State : DataState.Unavailable;
        }

        /// <summary>
        /// Called with each delivery of the layer's injection model, after the states are updated.
        /// </summary>
        protected virtual void OnNotifyBaseInjectionHandler(IModelID modelID, IDbObject data)
        {
        }

        /// <summary>
        /// Called once all the models of a shipment are delivered.
        /// </summary>
        protected virtual void OnApplicationEndShipmentDelivery()
        {
        }

        #endregion

        #region Plumbing for the layers

        /// <summary>
        /// Follows the layer's injection model and keeps its controller for the injections.
        /// </summary>
        protected void ConnectInjection(IModelID injectionID, IDbBaseInjectionCtrl injectionCtrl)
        {
            m_injectionID = injectionID;
            m_injectionCtrl = injectionCtrl;
            ModelDistributionOrder.Add(Distribution.Of(injectionID).At(DeliveryRate.Instant).To(OnBaseInjectionHandler));
        }

        protected void DisconnectInjection()
        {
            m_injectionCtrl = null;
            m_injection = null;
        }

        protected void RegisterInjectionLayer(TModelProvider modelProvider)
        {
            modelProvider.GlobalInjectionOperation.RegisterInjectionLayer(LayerId, GetTranslatedLayerName(), m_injectionID.ObjectID, this,
                GetValidAlarmModes(), GetValidErrorModes(), GetValidTypes(), GetPriorityIndex());
            m_registeredTo = modelProvider.GlobalInjectionOperation;
            if (m_injection != null)
            {
                RefreshStates();
            }
        }

        /// <summary>
        /// Removes the layer from the global injection; a layer that is not registered is ignored.
        /// </summary>
        protected void UnregisterInjectionLayer()
        {
            if (m_registeredTo != null)
            {
                m_registeredTo.UnregisterInjectionLayer(LayerId);
                m_registeredTo = null;
            }
        }

        #endregion

        #region DbInjectionProcessor overrides

        protected sealed override void OnEndShipmentDelivery()
        {
            OnApplicationEndShipmentDelivery();
        }

        protected override void OnApplicationGlobalInjectionChanged()
        {
            UpdateSelectedLayerDefectSummary();
        }

        private void UpdateSelectedLayerDefectSummary()
        {
            if (m_injection != null && LayerId.Equals(CurrentSelectedLayerId))
            {
                UpdateDefectSummary(GlobalInjectionType, GlobalInjectionMode, m_injection);
            }
        }

        protected sealed override void UpdateDefectSummary(GlobalInjectionType type, GlobalInjectionMode mode, IDbObject data)
        {
            string defect;
            if (type == GlobalInjectionType.Alarm)
            {
                defect = GetAlarmTypeString(data);
            }
            else if (mode == GlobalInjectionMode.Manual)
            {
                defect = GetManualErrorTypeString(data);
            }
            else
            {
                defect = GetAutomatedErrorTypeString(data);
            }

            if (GlobalInjectionProcessor != null)
            {
                GlobalInjectionProcessor.UpdateDefectSummary(string.IsNullOrEmpty(defect) ? GetTranslatedLayerName() : GetTranslatedLayerName() + " - " + defect);
            }
        }

        protected override void OnInjectManualError()
        {
            m_injectionCtrl.SendManualError();
        }

        protected override void OnInjectRateError()
        {
            m_injectionCtrl.AutomatedErrorContinuousModeStatus = false;
            m_injectionCtrl.AutomatedErrorGenerationStatus = true;
        }

        protected override void OnInjectContinuousError()
        {
            m_injectionCtrl.AutomatedErrorContinuousModeStatus = true;
            m_injectionCtrl.AutomatedErrorGenerationStatus = true;
        }

        protected override void OnInjectAlarm()
        {
            m_injectionCtrl.AlarmGenerationStatus = true;
        }

        protected override void OnStopInjection()
        {
            m_injectionCtrl.AutomatedErrorGenerationStatus = false;
            m_injectionCtrl.AlarmGenerationStatus = false;
        }

        #endregion

        #region Private

        private void OnBaseInjectionHandler(IModelID modelID, IDbObject data)
        {
            var injection = data as IDbBaseInjection;
            if (injection != null)
            {
                m_injection = data;
                ErrorManualState = GetErrorManualInjectionState(data);
                ErrorRateState = injection.AutomatedErrorRate.State;
                ErrorContinuousState = injection.AutomatedErrorContinuousModeStatus.State;
                AlarmManualState = injection.AlarmGenerationStatus.State;
                AlarmRateState = injection.AlarmGenerationStatus.State;
                AlarmContinuousState = injection.AlarmGenerationStatus.State;
                // The layer injects while its automated errors or its alarm are on.
                LayerInjectionStatus = injection.AutomatedErrorGenerationStatus.Value || injection.AlarmGenerationStatus.Value;
            }

            OnNotifyBaseInjectionHandler(modelID, data);

            if (injection != null && m_registeredTo != null)
            {
                RefreshStates();
                UpdateSelectedLayerDefectSummary();
            }
        }

        private IModelID m_injectionID;
        private IDbBaseInjectionCtrl m_injectionCtrl;
        private IDbObject m_injection;
        private IDbGlobalInjectionProcessor m_registeredTo;

        #endregion
    }
}
