/*
 * Serves as the base for processors that inject errors or alarms for one layer. On connect it
 * subscribes to the global injection model at instant delivery. Each update caches that model's
 * mode, type and selected layer, then calls a hook. StartInjection routes a requested type and
 * mode to one of the overridable inject hooks. Subclasses hold six per-mode DataState values and a
 * layer status flag, which RefreshStates pushes to the global injection processor obtained at
 * connect. RefreshStates therefore needs connected models, since disconnect clears that processor
 * reference.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public abstract class DbInjectionProcessor<T> : DbModelObjectProcessor<T>, IDbInjectionProcessor
        where T : IInjectionProcessorDependenciesModelProvider
    {
        #region Protected

        /// <summary>
        /// Taken from the model provider on connect and set to null on disconnect; RefreshStates
        /// dereferences it without a check.
        /// </summary>
        protected IDbGlobalInjectionProcessor GlobalInjectionProcessor { get; private set; }
        protected GlobalInjectionMode GlobalInjectionMode { get; private set; }
        protected GlobalInjectionType GlobalInjectionType { get; private set; }
        /// <summary>
        /// Updated only by the global injection handler, whereas LayerId is fixed at construction.
        /// </summary>
        protected OrganizationID CurrentSelectedLayerId { get; private set; }
        public OrganizationID LayerId { get; private set; }
        /// <summary>
        /// This class only reads the six states below and LayerInjectionStatus, in RefreshStates;
        /// subclasses must assign them before it is called.
        /// </summary>
        protected DataState ErrorContinuousState { get; set; }
        protected DataState ErrorManualState { get; set; }
        protected DataState ErrorRateState { get; set; }
        protected DataState AlarmManualState { get; set; }
        protected DataState AlarmRateState { get; set; }
        protected DataState AlarmContinuousState { get; set; }
        protected bool LayerInjectionStatus { get; set; }
        /// <summary>
        /// Set true only after OnConnectModels returns and false before OnDisconnectModels runs, so
        /// both hooks see it false.
        /// </summary>
        protected bool IsModelsConnected { get; set; }
        protected DbInjectionProcessor(IModelDistributionManagerFactory modelDistributionManager, OrganizationID layerId)
            : base(modelDistributionManager)
        {
            Guard.ThrowIfParamNull(layerId, "layerId");
            LayerId = layerId;
        }


        #region Override Methods

        protected override sealed void OnApplicationConnectModels(T modelProvider)
        {
            GlobalInjectionProcessor = modelProvider.GlobalInjectionOperation;

            // Instant delivery routes each change of the global injection model to
            // OnGlobalInjectionHandler; this subscription is added before the subclass hook runs.
            ModelDistributionOrder.Add(
                Distribution.Of(modelProvider.GlobalInjectionID).At(DeliveryRate.Instant).To(
                    OnGlobalInjectionHandler));
            OnConnectModels(modelProvider);
            IsModelsConnected = true;
        }

        protected override sealed void OnApplicationDisconnectModels()
        {
            IsModelsConnected = false;
            OnDisconnectModels();
            // Cleared after OnDisconnectModels, so subclasses can still reach the processor during
            // their own teardown.
            GlobalInjectionProcessor = null;
        }

        protected virtual void OnConnectModels(T modelProvider) { }

        protected virtual void OnDisconnectModels() { }

        protected abstract void UpdateDefectSummary(GlobalInjectionType type, GlobalInjectionMode mode, IDbObject data);

        #endregion


        protected virtual void ConfigureRunningStatus()
        { }

        protected virtual void OnInjectManualError()
        { }

        protected virtual void OnInjectContinuousError()
        { 
        }

        protected virtual void OnInjectRateError()
        { 
        }

        protected virtual void OnInjectAlarm()
        { 
        }

        protected virtual void OnStopInjection()
        { 
        }

        protected virtual void OnApplicationGlobalInjectionChanged()
        { }

        #endregion

        #region Private

        /// <summary>
        /// Data that is not an IDbGlobalInjection is ignored, keeping the cached values and
        /// skipping the hook.
        /// </summary>
        private void OnGlobalInjectionHandler(IModelID modelId, IDbObject data)
        {
            var globalInjection = data as IDbGlobalInjection;

            if (globalInjection != null)
            {
                GlobalInjectionMode = globalInjection.Mode.Value;
                GlobalInjectionType = globalInjection.Type.Value;
                CurrentSelectedLayerId = globalInjection.Layer.Value;

                OnApplicationGlobalInjectionChanged();
            }
        }

        #endregion

        #region IDbInjectionProcessor Members

        /// <summary>
        /// Mode and type are stored before dispatch, so hooks read the requested values. Alarm goes
        /// to OnInjectAlarm whatever the mode. Any other type picks an error hook by mode, e.g. a
        /// non-Alarm type with Rate calls OnInjectRateError. An unknown mode throws
        /// ArgumentOutOfRangeException after both properties have already been updated.
        /// </summary>
        public void StartInjection(GlobalInjectionType type, GlobalInjectionMode mode)
        {
            GlobalInjectionMode = mode;
            GlobalInjectionType = type;
            switch (type)
            {
                case GlobalInjectionType.Alarm:
                    OnInjectAlarm();
                    break;
                default:
                    switch (mode)
                    {
                        case GlobalInjectionMode.Continuous:
                            OnInjectContinuousError();
                            break;
                        case GlobalInjectionMode.Rate:
                            OnInjectRateError();
                            break;
                        case GlobalInjectionMode.Manual:
                            OnInjectManualError();
                            break;
                        default:
                            Guard.Throw(new ArgumentOutOfRangeException());
                            break;
                    }
                    break;
            }
        }

        public void StopInjection()
        {
            OnStopInjection();
        }

        public void RefreshStates()
        {
            // States are passed as error manual, rate, continuous, then alarm manual, rate,
            // continuous, followed by the layer status and this processor's LayerId.
            GlobalInjectionProcessor.SetModeStates(ErrorManualState, ErrorRateState, ErrorContinuousState,
                                                   AlarmManualState, AlarmRateState, AlarmContinuousState,
                                                   LayerInjectionStatus, LayerId);
        }
        #endregion
    }


}
