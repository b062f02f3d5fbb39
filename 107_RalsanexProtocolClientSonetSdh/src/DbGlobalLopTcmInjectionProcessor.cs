/*
 * Keeps the low-order path TCM injection layer registered with the global injection framework only
 * while low-order TCM injection is available, and names it by the current SONET or SDH mode.
 * OnNotifyBaseInjectionHandler records availability from injection objects.
 * OnSonetSdhSetupReceivedHandler derives the mode from the line rate. Neither handler touches
 * registration directly. They set request flags that OnApplicationEndShipmentDelivery carries out
 * and then clears. The mode also picks the low-order lists used to translate error and alarm
 * values into localized strings.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// All registration state is per instance and changes only through the handlers and the
    /// connect, disconnect and end-of-delivery overrides.
    /// </summary>
    public class DbGlobalLopTcmInjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalLopTcmInjectionDependenciesModelProvider>, IDbGlobalLopTcmInjectionProcessor
    {
        /// <summary>
        /// Shared by all instances and passed to the base constructor as this processor's
        /// organization.
        /// </summary>
        internal static OrganizationID LopTcmInjectionOrganizationId = new OrganizationID(null, "LopTcmInjectionTx");

        /// <summary>
        /// Kept after connect because the deferred RegisterInjectionLayer call needs it.
        /// </summary>
        private IDbGlobalLopTcmInjectionDependenciesModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Until a setup with a SONET or SDH rate is read, the mode stays Other, and Other yields
        /// the TU path name.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        /// <summary>
        /// True only between a RegisterInjectionLayer call and the next UnregisterInjectionLayer
        /// call made here.
        /// </summary>
        private bool m_isRegistered;
        /// <summary>
        /// Both request flags are reset at the end of every delivery, so a request lasts for one
        /// delivery only.
        /// </summary>
        private bool m_registrationRequired;
        private bool m_unregistrationRequired;
        /// <summary>
        /// The latest availability seen. Registration is skipped while it is false.
        /// </summary>
        private bool m_tcmPresent;

        public DbGlobalLopTcmInjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, LopTcmInjectionOrganizationId)
        {
        }

        protected override void OnConnectModels(IDbGlobalLopTcmInjectionDependenciesModelProvider modelProvider)
        {
            ModelProvider = modelProvider;

            //----- Register mandatory models to process with MDM
            ConnectInjection(ModelProvider.LopTcmInjectionTxID, ModelProvider.LopTcmInjectionTxOperation);
            // The setup handler is added to the distribution order at instant rate, next to the
            // injection model connected above.
            ModelDistributionOrder.Add(Distribution.Of(modelProvider.SonetSdhSetupTxID).At(DeliveryRate.Instant).To(OnSonetSdhSetupReceivedHandler));
        }

        protected override void OnDisconnectModels()
        {
            // Presence is reset along with the registration, so after a reconnect nothing is
            // registered until availability is reported again.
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
            // Unregistering comes before registering, so a mode change removes the old layer
            // before the new one is added. For example, registered as SONET with a rate that turns
            // SDH: both flags are set, the layer is unregistered, and then it is registered again.
            if (m_unregistrationRequired && m_isRegistered)
            {
                UnregisterInjectionLayer();

                m_isRegistered = false;
            }

            // If TCM is absent, the registration request is discarded by the reset below. It is
            // raised again when availability is reported while the layer is not registered.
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
            // Built from the current mode on each call, so a mode change affects the next
            // translation at once.
            ValidListReferenceTcmErrorType validListReference = new ValidListReferenceTcmErrorType(m_sonetSdhMode, HopLopType.Lop);

            IDbTcmInjectionTx tcmInjectionTx = data as IDbTcmInjectionTx;
            if (tcmInjectionTx != null)
            {
                if (tcmInjectionTx.ManualErrorType.State == DataState.Readonly ||
                    tcmInjectionTx.ManualErrorType.State == DataState.Editable)
                {
                    return validListReference.GetString(tcmInjectionTx.ManualErrorType.Value);
                }
            }

            // Null data, data of another type, or a value in any other state gives an empty
            // string.
            return string.Empty;
        }

        /// <summary>
        /// Get localized string for an automated (input) error type (dependent on sonet/sdh mode).
        /// </summary>
        /// <param name="data">Input data.</param>
        /// <returns>Localized string.</returns>
        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            // Reads the automated error field through the same low-order error type list.
            ValidListReferenceTcmErrorType validListReference = new ValidListReferenceTcmErrorType(m_sonetSdhMode, HopLopType.Lop);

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
            // Alarm values use the low-order alarm list for the current mode.
            ValidListReferenceTcmAlarmType validListReference = new ValidListReferenceTcmAlarmType(m_sonetSdhMode, HopLopType.Lop);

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
        /// Only Unsupported and Unavailable mean unavailable. Every other state counts as available.
        /// </summary>
        private static bool IsTcmAvailable(ObjectState state)
        {
            // Using LopTCM not available if state is not valid.
            if (state == ObjectState.Unsupported || state == ObjectState.Unavailable)
            {
                return false;
            }

            return true;
        }

        protected override void OnNotifyBaseInjectionHandler(IModelID modelID, IDbObject data)
        {
            IDbTcmInjectionTx lopTcmInjectionTx = data as IDbTcmInjectionTx;
            if (lopTcmInjectionTx != null)
            {
                // Available: request registration if not yet registered. Unavailable: request
                // unregistration if registered. For example, Unsupported arriving while registered
                // sets the unregister request and clears presence, so the next end-of-delivery
                // call only unregisters.
                if (IsTcmAvailable(lopTcmInjectionTx.State))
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
                // Setup or rate data in any state other than Readonly or Editable is ignored, and
                // the mode is left unchanged.
                if (sonetSdhSetup.State == ObjectState.Readonly || sonetSdhSetup.State == ObjectState.Editable)
                {
                    IDbData<RateType> rate = sonetSdhSetup.Rate;
                    if (rate.State == DataState.Readonly || rate.State == DataState.Editable)
                    {
                        SonetSdhMode sonetSdhMode = SonetSdhMode.Other;

                        RateType value = rate.Value;
                        // SONET is checked first. A rate that matches neither check becomes Other.
                        if (SonetSdhUtil.IsSonet(value))
                        {
                            sonetSdhMode = SonetSdhMode.Sonet;
                        }
                        else if (SonetSdhUtil.IsSdh(value))
                        {
                            sonetSdhMode = SonetSdhMode.Sdh;
                        }

                        // A mode change, or any readable setup while the layer is unregistered,
                        // requests registration. An unregistration is requested too if a layer is
                        // currently registered.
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
            // Sonet gives the VT path name. Sdh and Other give the TU path name.
            return (m_sonetSdhMode == SonetSdhMode.Sonet) ? Properties.LanguageResources.VtPathTcm : Properties.LanguageResources.TuPathTcm;
        }

        /// <summary>
        /// Get priority index of the registered processor.
        /// </summary>
        /// <returns>Index value. Higher priority corresponds to higher number.</returns>
        protected override int GetPriorityIndex()
        {
            // Higher than the 45 returned by the high-order TCM processor.
            return 55;
        }

        /// <summary>
        /// Get all valid alarm modes.
        /// </summary>
        /// <returns>List of global injection modes.</returns>
        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            // Manual is the only alarm mode.
            return new List<GlobalInjectionMode>(new GlobalInjectionMode[] { GlobalInjectionMode.Manual });
        }

        /// <summary>
        /// Get all valid global injection error modes.
        /// </summary>
        /// <returns>List of global injection modes.</returns>
        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            // Errors can be injected continuously or manually.
            return new List<GlobalInjectionMode>(new GlobalInjectionMode[] { GlobalInjectionMode.Continuous, GlobalInjectionMode.Manual });
        }

        /// <summary>
        /// Get all valid global injection types.
        /// </summary>
        /// <returns>List of global injection types.</returns>
        protected override List<GlobalInjectionType> GetValidTypes()
        {
            // Both alarms and errors can be injected on this layer.
            return new List<GlobalInjectionType>(new GlobalInjectionType[] { GlobalInjectionType.Alarm, GlobalInjectionType.Error });
        }
    }
}
