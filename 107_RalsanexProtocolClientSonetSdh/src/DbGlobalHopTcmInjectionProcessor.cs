/*
 * Keeps the high-order path TCM injection layer registered with the global injection framework
 * only while TCM injection is available, and labels it for the current SONET or SDH mode.
 * Injection objects arrive through OnNotifyBaseInjectionHandler and setup objects through
 * OnSonetSdhSetupReceivedHandler. Both handlers only set pending flags.
 * OnApplicationEndShipmentDelivery then acts on those flags, doing at most one unregister followed
 * by at most one register per call, and clears them. The mode taken from the line rate chooses the
 * layer name and the lists that turn error and alarm values into localized text.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Each instance keeps its own registration flags and mode, so the handlers and the
    /// end-of-delivery step must run on the same instance.
    /// </summary>
    public class DbGlobalHopTcmInjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalHopTcmInjectionDependenciesModelProvider>, IDbGlobalHopTcmInjectionProcessor
    {
        /// <summary>
        /// Passed to the base constructor and shared by every instance of this processor.
        /// </summary>
        internal static OrganizationID HopTcmInjectionOrganizationId = new OrganizationID(null, "HopTcmInjectionTx");

        /// <summary>
        /// Saved at connect time because RegisterInjectionLayer needs it later, during
        /// end-of-delivery processing, not inside the connect call.
        /// </summary>
        private IDbGlobalHopTcmInjectionDependenciesModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Stays Other until a readable setup with a SONET or SDH rate arrives. Other is handled
        /// like SDH when the layer name is chosen.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        /// <summary>
        /// Set only after RegisterInjectionLayer runs and cleared after UnregisterInjectionLayer,
        /// so it mirrors what the framework holds.
        /// </summary>
        private bool m_isRegistered;
        /// <summary>
        /// The two request flags live only until the next end-of-delivery call, which clears both
        /// whether or not it acted on them.
        /// </summary>
        private bool m_registrationRequired;
        private bool m_unregistrationRequired;
        /// <summary>
        /// Holds the availability from the latest injection object. A registration request is
        /// carried out only while this is true.
        /// </summary>
        private bool m_tcmPresent;

        public DbGlobalHopTcmInjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, HopTcmInjectionOrganizationId)
        {
        }

        protected override void OnConnectModels(IDbGlobalHopTcmInjectionDependenciesModelProvider modelProvider)
        {
            ModelProvider = modelProvider;

            //----- Register mandatory models to process with MDM
            ConnectInjection(ModelProvider.HopTcmInjectionTxID, ModelProvider.HopTcmInjectionTxOperation);
            // Instant delivery sends setup changes to the handler as they come, so the mode is
            // known before the end-of-delivery step decides whether to re-register.
            ModelDistributionOrder.Add(Distribution.Of(modelProvider.SonetSdhSetupTxID).At(DeliveryRate.Instant).To(OnSonetSdhSetupReceivedHandler));
        }

        protected override void OnDisconnectModels()
        {
            // Unregisters only a layer that this instance actually registered. Presence is then
            // reset, so after a reconnect the layer is not registered again until an injection
            // object reports TCM as available.
            if (m_isRegistered)
            {
                UnregisterInjectionLayer();
            }

            m_isRegistered = false;
            m_tcmPresent = false;
            DisconnectInjection();
        }

        protected override void OnApplicationEndShipmentDelivery()
        {
            // Unregistering comes first, so a mode change is carried out as remove then re-add.
            // For example, a layer registered as SDH whose rate turns SONET has both flags set, is
            // unregistered, and is then registered again.
            if (m_unregistrationRequired && m_isRegistered)
            {
                UnregisterInjectionLayer();

                m_isRegistered = false;
            }

            // A registration request made while TCM is absent is dropped when the flags are
            // cleared below. It comes back once an injection object reports TCM as available while
            // the layer is not registered.
            if (m_registrationRequired && m_tcmPresent)
            {
                RegisterInjectionLayer(ModelProvider);
                m_isRegistered = true;
            }

            m_registrationRequired = false;
            m_unregistrationRequired = false;
        }

        /// <summary>
        /// Get localized string for a manual (output) error type (dependent on sonet/sdh mode).
        /// </summary>
        /// <param name="data">Ouput data.</param>
        /// <returns>Localized string.</returns>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            // A new lookup is built on each call from the current mode, so translations follow the
            // latest setup without any caching.
            ValidListReferenceTcmErrorType validListReference = new ValidListReferenceTcmErrorType(m_sonetSdhMode, HopLopType.Hop);
            
            IDbTcmInjectionTx tcmInjectionTx = data as IDbTcmInjectionTx;
            if (tcmInjectionTx != null)
            {
                // Only Readonly or Editable values are translated. Any other state gives an empty
                // string.
                if (tcmInjectionTx.ManualErrorType.State == DataState.Readonly ||
                    tcmInjectionTx.ManualErrorType.State == DataState.Editable)
                {
                    return validListReference.GetString(tcmInjectionTx.ManualErrorType.Value);
                }
            }

            // Also returned when data is null or is not a TCM injection object.
            return string.Empty;
        }

        /// <summary>
        /// Get localized string for an automated (input) error type (dependent on sonet/sdh mode).
        /// </summary>
        /// <param name="data">Input data.</param>
        /// <returns>Localized string.</returns>
        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            // Uses the same error type list as the manual case. Only the field read from the
            // object differs.
            ValidListReferenceTcmErrorType validListReference = new ValidListReferenceTcmErrorType(m_sonetSdhMode, HopLopType.Hop);

            IDbTcmInjectionTx tcmInjectionTx = data as IDbTcmInjectionTx;
            if (tcmInjectionTx != null)
            {
                if (tcmInjectionTx.AutomatedErrorType.State == DataState.Readonly ||
                    tcmInjectionTx.AutomatedErrorType.State == DataState.Editable)
                {
                    return validListReference.GetString(tcmInjectionTx.AutomatedErrorType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Get localized string for an alarm type (dependent on sonet/sdh mode).
        /// </summary>
        /// <param name="data">Input data.</param>
        /// <returns>Localized string.</returns>
        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            // Alarm values use their own list, still keyed by the current mode and the high-order
            // path.
            ValidListReferenceTcmAlarmType validListReference = new ValidListReferenceTcmAlarmType(m_sonetSdhMode, HopLopType.Hop);

            IDbTcmInjectionTx tcmInjectionTx = data as IDbTcmInjectionTx;
            if (tcmInjectionTx != null)
            {
                if (tcmInjectionTx.AlarmType.State == DataState.Readonly ||
                    tcmInjectionTx.AlarmType.State == DataState.Editable)
                {
                    return validListReference.GetString(tcmInjectionTx.AlarmType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Unsupported and Unavailable count as unavailable. Every other object state, including unknown
        /// ones, counts as available.
        /// </summary>
        private static bool IsTcmAvailable(ObjectState state)
        {
            // Using HopTCM not available if state is not valid.
            if (state == ObjectState.Unsupported || state == ObjectState.Unavailable)
            {
                return false;
            }

            return true;
        }

        protected sealed override void OnNotifyBaseInjectionHandler(IModelID modelID, IDbObject data)
        {
            IDbTcmInjectionTx hopTcmInjectionTx = data as IDbTcmInjectionTx;
            if (hopTcmInjectionTx != null)
            {
                // While TCM is available, registration is requested only if the layer is not yet
                // registered. While it is unavailable, unregistration is requested only if it is
                // registered. For example, Unavailable arriving while registered sets the
                // unregister request and clears presence, so the next end-of-delivery call
                // unregisters and skips any pending registration.
                if (IsTcmAvailable(hopTcmInjectionTx.State))
                {
                    if (!m_isRegistered)
                    {
                        m_registrationRequired = true;
                    }

                    m_tcmPresent = true;
                }
                else
                {
                    if (m_isRegistered)
                    {
                        m_unregistrationRequired = true;
                    }

                    m_tcmPresent = false;
                }
            }
        }

        private void OnSonetSdhSetupReceivedHandler(IModelID modelID, IDbObject data)
        {
            IDbSonetSdhSetup sonetSdhSetup = data as IDbSonetSdhSetup;
            if (sonetSdhSetup != null)
            {
                // A setup object or rate that is neither Readonly nor Editable is ignored, and the
                // previous mode is kept.
                if (sonetSdhSetup.State == ObjectState.Readonly || sonetSdhSetup.State == ObjectState.Editable)
                {
                    IDbData<RateType> rate = sonetSdhSetup.Rate;
                    if (rate.State == DataState.Readonly || rate.State == DataState.Editable)
                    {
                        SonetSdhMode sonetSdhMode = SonetSdhMode.Other;

                        RateType value = rate.Value;
                        // A rate that is neither SONET nor SDH maps to Other.
                        if (SonetSdhUtil.IsSonet(value))
                        {
                            sonetSdhMode = SonetSdhMode.Sonet;
                        }
                        else if (SonetSdhUtil.IsSdh(value))
                        {
                            sonetSdhMode = SonetSdhMode.Sdh;
                        }

                        // Re-registration is requested on a mode change, and also on any readable
                        // setup while the layer is not registered. That way a setup update can
                        // bring about the first registration once TCM is present.
                        if (sonetSdhMode != m_sonetSdhMode || !m_isRegistered)
                        {
                            m_sonetSdhMode = sonetSdhMode;

                            if (m_isRegistered)
                            {
                                m_unregistrationRequired = true;
                            }

                            m_registrationRequired = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get localized name for the specific layer of this processor.
        /// </summary>
        /// <returns>Layer name.</returns>
        protected override string GetTranslatedLayerName()
        {
            // Every mode other than Sonet, Other included, gives the AU path name.
            return (m_sonetSdhMode == SonetSdhMode.Sonet) ? LanguageResources.StsPathTcm : LanguageResources.AuPathTcm;
        }

        /// <summary>
        /// Get priority index of the registered processor.
        /// </summary>
        /// <returns>Index value. Higher priority corresponds to higher number.</returns>
        protected override int GetPriorityIndex()
        {
            // The low-order TCM processor returns 55, which under the rule above ranks it higher
            // than this one.
            return 45;
        }

        /// <summary>
        /// Get all valid alarm modes.
        /// </summary>
        /// <returns>List of global injection modes.</returns>
        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            // Alarms can only be injected manually, while errors allow continuous or manual
            // injection.
            return new List<GlobalInjectionMode>(new GlobalInjectionMode[] { GlobalInjectionMode.Manual });
        }

        /// <summary>
        /// Get all valid global injection error modes.
        /// </summary>
        /// <returns>List of global injection modes.</returns>
        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            return new List<GlobalInjectionMode>(new GlobalInjectionMode[] { GlobalInjectionMode.Continuous, GlobalInjectionMode.Manual });
        }

        /// <summary>
        /// Get all valid global injection types.
        /// </summary>
        /// <returns>List of global injection types.</returns>
        protected override List<GlobalInjectionType> GetValidTypes()
        {
            return new List<GlobalInjectionType>(new GlobalInjectionType[] { GlobalInjectionType.Alarm, GlobalInjectionType.Error });
        }
    }
}
