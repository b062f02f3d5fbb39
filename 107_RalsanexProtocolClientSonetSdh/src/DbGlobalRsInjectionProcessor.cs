/*
 * Drives the RS-layer global injection entry, which is called Section under SONET, on top of
 * DbGlobalBaseInjectionProcessor. OnConnectModels keeps the model provider, connects the RS
 * injection model and subscribes OnSonetSdhSetupReceivedHandler to the SONET/SDH setup model at
 * instant delivery. Each usable setup update turns the rate into a Sonet, Sdh or Other mode held
 * in m_sonetSdhMode. The handler registers the injection layer the first time and re-registers it
 * whenever that mode changes. The error, alarm and layer-name overrides read the same mode, so
 * their wording follows the active standard. OnDisconnectModels undoes the registration and the
 * connection.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class DbGlobalRsInjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalRsInjectionDependenciesModelProvider>, IDbGlobalRsInjectionProcessor
    {
        /// <summary>
        /// Organization identifier passed to the base constructor; the MS processor in this
        /// document uses its own identifier.
        /// </summary>
        internal static OrganizationID RsInjectionOrganizationId = new OrganizationID(null, "RsInjection");

        /// <summary>
        /// True from a successful RegisterInjectionLayer in the setup handler until disconnect. It
        /// keeps unregister calls paired with earlier registrations and forces registration on the
        /// first setup update.
        /// </summary>
        private bool m_isRegistered = false;
        private IDbGlobalRsInjectionDependenciesModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Remains Other until a setup update carrying a readable rate is handled.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        public DbGlobalRsInjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, RsInjectionOrganizationId)
        {
        }

        #region DbGlobalBaseInjectionProcessor

        protected override void OnConnectModels(IDbGlobalRsInjectionDependenciesModelProvider modelProvider)
        {
            ModelProvider = modelProvider;
            ConnectInjection(ModelProvider.RsInjectionID, ModelProvider.RsInjectionOperation);
            // No layer is registered here; that happens in the setup handler once a usable rate
            // arrives.
            ModelDistributionOrder.Add(Distribution.Of(modelProvider.SonetSdhSetupTxID).At(DeliveryRate.Instant).To(OnSonetSdhSetupReceivedHandler));
        }

        protected override void OnDisconnectModels()
        {
            if (m_isRegistered)
            {
                UnregisterInjectionLayer();
            }
            // Reset on every disconnect, so a reconnect registers again on the next setup update
            // regardless of mode.
            m_isRegistered = false;
            DisconnectInjection();
        }

        /// <summary>
        /// Maps the manual error type to text using the RS-layer list for the current mode. The
        /// result is empty when data is not an IDbRsInjection or the field is neither Readonly nor
        /// Editable.
        /// </summary>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            ValidListReferenceSdhRsLayerErrorType lErrorType = new ValidListReferenceSdhRsLayerErrorType(m_sonetSdhMode);
            IDbRsInjection lDbData = data as IDbRsInjection;
            if (lDbData != null)
            {
                if (lDbData.ManualErrorType.State == DataState.Readonly || lDbData.ManualErrorType.State == DataState.Editable)
                    return lErrorType.GetString(lDbData.ManualErrorType.Value);
            }
            return string.Empty;
        }

        /// <summary>
        /// Same as the manual case, but for the automated error type field.
        /// </summary>
        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            ValidListReferenceSdhRsLayerErrorType lErrorType = new ValidListReferenceSdhRsLayerErrorType(m_sonetSdhMode);
            IDbRsInjection lDbData = data as IDbRsInjection;
            if (lDbData != null)
            {
                if (lDbData.AutomatedErrorType.State == DataState.Readonly || lDbData.AutomatedErrorType.State == DataState.Editable)
                    return lErrorType.GetString(lDbData.AutomatedErrorType.Value);
            }
            return string.Empty;
        }

        /// <summary>
        /// Alarm counterpart, built on the RS-layer alarm type list for the current mode.
        /// </summary>
        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            ValidListReferenceSdhRsLayerAlarmType lAlarmType = new ValidListReferenceSdhRsLayerAlarmType(m_sonetSdhMode);
            IDbRsInjection lDbData = data as IDbRsInjection;
            if (lDbData != null)
            {
                if (lDbData.AlarmType.State == DataState.Readonly || lDbData.AlarmType.State == DataState.Editable)
                    return lAlarmType.GetString(lDbData.AlarmType.Value);
            }
            return string.Empty;
        }

        #endregion

        #region Event handlers

        private void OnSonetSdhSetupReceivedHandler(IModelID modelID, IDbObject data)
        {
            IDbSonetSdhSetup lDbData = data as IDbSonetSdhSetup;
            if (lDbData != null)
            {
                // Objects or rate fields in any other state are ignored and change neither the
                // mode nor the registration.
                if (lDbData.State == ObjectState.Readonly || lDbData.State == ObjectState.Editable)
                {
                    if (lDbData.Rate.State == DataState.Readonly || lDbData.Rate.State == DataState.Editable)
                    {
                        SonetSdhMode lNewMode = SonetSdhMode.Other;
                        RateType lRate = lDbData.Rate.Value;
                        // The SONET check wins over the SDH check; a rate that fits neither maps
                        // to Other.
                        if (SonetSdhUtil.IsSonet(lRate))
                        {
                            lNewMode = SonetSdhMode.Sonet;
                        }
                        else if (SonetSdhUtil.IsSdh(lRate))
                        {
                            lNewMode = SonetSdhMode.Sdh;
                        }

                        // Example: an SDH rate arriving first registers with mode Sdh. The same
                        // rate again changes nothing. A SONET rate afterwards unregisters,
                        // switches to Sonet and registers once more.
                        if (lNewMode != m_sonetSdhMode || !m_isRegistered)
                        {
                            // The new mode is stored before registering so this class's overrides
                            // reflect it, and any existing registration is dropped before the new
                            // one.
                            m_sonetSdhMode = lNewMode;
                            if (m_isRegistered)
                            {
                                UnregisterInjectionLayer();
                            }
                            RegisterInjectionLayer(ModelProvider);
                            m_isRegistered = true;
                        }
                    }
                }
            }
        }

        #endregion

        protected override string GetTranslatedLayerName()
        {
            // Sonet mode yields the Section resource; Sdh and Other both yield RS.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                return LanguageResources.Section;
            }
            return LanguageResources.RS;
        }

        protected override int GetPriorityIndex()
        {
            // Fixed value; the MS processor in this document returns 30.
            return 20;
        }

        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            // Only rate-driven alarm injection is offered; a fresh list is returned on each call.
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Rate,
            };
        }

        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            // Errors can be injected manually, at a rate or continuously.
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Manual,
                GlobalInjectionMode.Rate,
                GlobalInjectionMode.Continuous,
            };
        }

        protected override List<GlobalInjectionType> GetValidTypes()
        {
            // Alarm and error injection are both available for this layer.
            return new List<GlobalInjectionType>()
            {
                GlobalInjectionType.Alarm,
                GlobalInjectionType.Error,
            };
        }
    }
}
