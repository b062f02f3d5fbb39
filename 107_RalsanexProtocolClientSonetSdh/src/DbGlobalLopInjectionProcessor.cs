/*
 * Registers a low-order path global injection layer and labels low-order path error and alarm
 * values in the SONET or SDH vocabulary chosen by the rate of the transmit setup. OnConnectModels
 * stores the model provider, connects the LopInjection model and subscribes to instant setup
 * updates. The handler then registers the layer on the first usable setup and registers it again
 * when the rate changes family. OnDisconnectModels unregisters any registered layer and clears the
 * flag before disconnecting the injection.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class DbGlobalLopInjectionProcessor : Application.Core.DbGlobalBaseInjectionProcessor<IDbGlobalLopInjectionDependenciesModelProvider>, IDbGlobalLopInjectionProcessor
    {
        /// <summary>
        /// Passed to the base constructor for every instance, which keeps this processor apart from
        /// the high-order one that uses HopInjection.
        /// </summary>
        internal static Client.Framework.Types.OrganizationID LopInjectionOrganizationId = new Client.Framework.Types.OrganizationID(null, "LopInjection");

        /// <summary>
        /// Set in OnConnectModels before the setup subscription exists, then reused by every
        /// RegisterInjectionLayer call from the handler.
        /// </summary>
        private IDbGlobalLopInjectionDependenciesModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Tracks whether a layer is currently registered, so unregistering happens only when
        /// needed and the first usable setup always registers.
        /// </summary>
        private bool m_isRegistered;
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other; // assume default mode is other so any Sonet or Sdh rate type settings will cause an SdhMode change

        public DbGlobalLopInjectionProcessor(Application.ModelServices.IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, LopInjectionOrganizationId)
        {
        }

        protected override void OnConnectModels(IDbGlobalLopInjectionDependenciesModelProvider modelProvider)
        {
            ModelProvider = modelProvider;

            // Connects the low-order injection model by its ID and operation; no layer is
            // registered until a setup with a usable rate arrives.
            ConnectInjection(ModelProvider.LopInjectionID, ModelProvider.LopInjectionOperation);

            // Every setup update reaches the handler at the Instant delivery rate.
            ModelDistributionOrder.Add(Application.ModelServices.Distribution.Of(modelProvider.SonetSdhSetupTxID).At(Application.ModelServices.DeliveryRate.Instant).To(OnSonetSdhSetupReceivedHandler));
        }

        protected override void OnDisconnectModels()
        {
            // After disconnecting, the stored mode survives but the cleared flag still forces a
            // fresh registration on the next usable setup.
            if (m_isRegistered)
            {
                UnregisterInjectionLayer();
            }
            m_isRegistered = false;

            DisconnectInjection();
        }

        private void OnSonetSdhSetupReceivedHandler(Application.ModelServices.IModelID modelID, Instrument.DatabaseTypes.IDbObject data)
        {
            var dataSetup = data as Instrument.TFSonetSdhTypes.IDbSonetSdhSetup;
            if (dataSetup != null)
            {
                // Setups that are neither Readonly nor Editable leave the mode and registration
                // untouched.
                if (dataSetup.State == Instrument.DatabaseTypes.ObjectState.Readonly || dataSetup.State == Instrument.DatabaseTypes.ObjectState.Editable)
                {
                    var rate = dataSetup.Rate;
                    if (rate.State == Instrument.DatabaseTypes.DataState.Readonly || rate.State == Instrument.DatabaseTypes.DataState.Editable)
                    {
                        // Other is the result for any rate that is neither SONET nor SDH; since
                        // IsSonet is checked before IsSdh, SONET wins if both would match.
                        var sonetSdhMode = SonetSdhMode.Other;

                        var value = rate.Value;
                        if (Instrument.TFSonetSdhTypes.SonetSdhUtil.IsSonet(value))
                        {
                            sonetSdhMode = SonetSdhMode.Sonet;
                        }
                        else if (Instrument.TFSonetSdhTypes.SonetSdhUtil.IsSdh(value))
                        {
                            sonetSdhMode = SonetSdhMode.Sdh;
                        }

                        // Example: starting from Other and unregistered, a setup with an SDH rate
                        // sets Sdh and registers. Repeating that SDH rate does nothing. A later
                        // rate that is neither SONET nor SDH sets Other and registers again.
                        if (sonetSdhMode != m_sonetSdhMode || !m_isRegistered)
                        {
                            // The mode is updated before registering, so the layer name and label
                            // lists reflect the new family from this point.
                            m_sonetSdhMode = sonetSdhMode;

                            if (m_isRegistered)
                            {
                                // The existing layer is removed before the new one is registered,
                                // so only one registration is held at a time.
                                UnregisterInjectionLayer();
                            }

                            RegisterInjectionLayer(ModelProvider);

                            m_isRegistered = true;
                        }
                    }
                }
            }
        }

        protected sealed override string GetManualErrorTypeString(Instrument.DatabaseTypes.IDbObject data)
        {
            // Low-order error labels are looked up in a list built per call for the current mode;
            // data that is not an IDbLpInjection, or a field in an unusable state, gives an empty
            // string.
            var errorTypes = new ValidListReferenceSdhLowPathErrorType(m_sonetSdhMode);

            var dataLopInj = data as Instrument.TFSonetSdhTypes.IDbLpInjection;
            if (dataLopInj != null)
            {
                if (dataLopInj.ManualErrorType.State == Instrument.DatabaseTypes.DataState.Readonly || dataLopInj.ManualErrorType.State == Instrument.DatabaseTypes.DataState.Editable)
                {
                    return errorTypes.GetString(dataLopInj.ManualErrorType.Value);
                }
            }

            return string.Empty;
        }

        protected sealed override string GetAutomatedErrorTypeString(Instrument.DatabaseTypes.IDbObject data)
        {
            // Same rule as the manual lookup, applied to the automated error type field.
            var errorTypes = new ValidListReferenceSdhLowPathErrorType(m_sonetSdhMode);

            var dataLopInj = data as Instrument.TFSonetSdhTypes.IDbLpInjection;
            if (dataLopInj != null)
            {
                if (dataLopInj.AutomatedErrorType.State == Instrument.DatabaseTypes.DataState.Readonly || dataLopInj.AutomatedErrorType.State == Instrument.DatabaseTypes.DataState.Editable)
                {
                    return errorTypes.GetString(dataLopInj.AutomatedErrorType.Value);
                }
            }

            return string.Empty;
        }

        protected sealed override string GetAlarmTypeString(Instrument.DatabaseTypes.IDbObject data)
        {
            // Alarm values are labelled from the low-order path alarm list for the current mode,
            // with an empty string for other data or unusable states.
            var alarmTypes = new ValidListReferenceSdhLowPathAlarmType(m_sonetSdhMode);

            var dataLopInj = data as Instrument.TFSonetSdhTypes.IDbLpInjection;
            if (dataLopInj != null)
            {
                if (dataLopInj.AlarmType.State == Instrument.DatabaseTypes.DataState.Readonly || dataLopInj.AlarmType.State == Instrument.DatabaseTypes.DataState.Editable)
                {
                    return alarmTypes.GetString(dataLopInj.AlarmType.Value);
                }
            }

            return string.Empty;
        }

        protected override string GetTranslatedLayerName()
        {
            // Sonet gives the VT path name, while both Sdh and Other give the TU path name.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                return Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.VTPath;
            }

            return Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.TUPath;
        }

        protected override int GetPriorityIndex()
        {
            // A fixed value for this layer; the high-order processor returns 40.
            return 50;
        }

        protected override System.Collections.Generic.List<Ralsanex.Protocol.Application.Core.GlobalInjectionMode> GetValidAlarmModes()
        {
            // Only Continuous (on until stopped, no amount or rate) is offered for alarms, so no
            // other alarm injection mode can be selected for this layer.
            var modes = new System.Collections.Generic.List<Application.Core.GlobalInjectionMode>(new Application.Core.GlobalInjectionMode[] {
                Application.Core.GlobalInjectionMode.Continuous,
            });

            return modes;
        }

        protected override System.Collections.Generic.List<Ralsanex.Protocol.Application.Core.GlobalInjectionMode> GetValidErrorModes()
        {
            // Manual and Rate are the error modes offered; Continuous is kept for alarms only.
            var modes = new System.Collections.Generic.List<Application.Core.GlobalInjectionMode>(new Application.Core.GlobalInjectionMode[] {
                Application.Core.GlobalInjectionMode.Manual,
                Application.Core.GlobalInjectionMode.Rate,
            });

            return modes;
        }

        protected override System.Collections.Generic.List<Ralsanex.Protocol.Application.Core.GlobalInjectionType> GetValidTypes()
        {
            // Errors and alarms are both offered as injection types, in a newly built list on each
            // call.
            var types = new System.Collections.Generic.List<Application.Core.GlobalInjectionType>(new Application.Core.GlobalInjectionType[] {
                Application.Core.GlobalInjectionType.Error,
                Application.Core.GlobalInjectionType.Alarm,
            });

            return types;
        }
    }
}
