/*
 * Maps injected high-order path errors and alarms to labels, and registers a global injection
 * layer whose name and label lists follow the SONET/SDH mode taken from the transmit setup.
 * Connecting models hooks up the injection model and subscribes to setup updates. The layer itself
 * is registered only once a setup with a usable rate arrives, and it is registered again whenever
 * that rate moves between SONET, SDH and other. Disconnecting unregisters any registered layer and
 * clears the flag, so the first usable setup after a reconnect registers it again.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Valid-list of APS switching modes, filled in the constructor with Ring and then Linear, each
    /// paired with its localized label resource.
    /// </summary>
    internal class ValidListReferenceApsSwitchingMode : Application.ModelServices.ValidListReference<Instrument.TFSonetSdhTypes.ApsSwitchingMode>
    {
        public ValidListReferenceApsSwitchingMode()
            : base()
        {
            Add(Instrument.TFSonetSdhTypes.ApsSwitchingMode.Ring, Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.ApsSwitchingModeRing);
            Add(Instrument.TFSonetSdhTypes.ApsSwitchingMode.Linear, Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.ApsSwitchingModeLinear);
        }
    }

    public class DbGlobalHopInjectionProcessor : Application.Core.DbGlobalBaseInjectionProcessor<IDbGlobalHopInjectionDependenciesModelProvider>, IDbGlobalHopInjectionProcessor
    {
        /// <summary>
        /// One identifier shared by every instance and passed to the base constructor; the
        /// low-order processor passes its own LopInjection identifier instead.
        /// </summary>
        internal static Client.Framework.Types.OrganizationID HopInjectionOrganizationId = new Client.Framework.Types.OrganizationID(null, "HopInjection");

        /// <summary>
        /// Assigned before the setup subscription is added, so the handler always has a provider to
        /// pass to RegisterInjectionLayer.
        /// </summary>
        private IDbGlobalHopInjectionDependenciesModelProvider ModelProvider { get; set; }

        /// <summary>
        /// True while a layer is registered; it guards unregistering and forces registration on the
        /// first usable setup even when the mode is unchanged.
        /// </summary>
        private bool m_isRegistered;
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other; // assume default mode is other so any Sonet or Sdh rate type settings will cause an SdhMode change

        public DbGlobalHopInjectionProcessor(Application.ModelServices.IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, HopInjectionOrganizationId)
        {
        }

        protected override void OnConnectModels(IDbGlobalHopInjectionDependenciesModelProvider modelProvider)
        {
            ModelProvider = modelProvider;

            // Only the injection model and the setup feed are hooked up here; registering the
            // layer is left to OnSonetSdhSetupReceivedHandler.
            ConnectInjection(ModelProvider.HopInjectionID, ModelProvider.HopInjectionOperation);

            // Setup updates are routed at the Instant delivery rate to the handler, which decides
            // whether the layer must be registered again.
            ModelDistributionOrder.Add(Application.ModelServices.Distribution.Of(modelProvider.SonetSdhSetupTxID).At(Application.ModelServices.DeliveryRate.Instant).To(OnSonetSdhSetupReceivedHandler));
        }

        protected override void OnDisconnectModels()
        {
            // Only a layer that was registered is unregistered; m_sonetSdhMode is not reset, so
            // clearing the flag is what makes the next setup register again even if its mode
            // matches the old one.
            if (m_isRegistered)
            {
                UnregisterInjectionLayer();
            }
            m_isRegistered = false;

            DisconnectInjection();
        }

        protected sealed override string GetManualErrorTypeString(Instrument.DatabaseTypes.IDbObject data)
        {
            // The label list is rebuilt on each call from the current mode, so one error value is
            // labelled in SONET or SDH terms depending on the last setup seen. Data that is not an
            // IDbBasePathInjection gives an empty string.
            var errorTypes = new ValidListReferenceSdhPathErrorType(m_sonetSdhMode);

            var dataHopInj = data as Instrument.TFSonetSdhTypes.IDbBasePathInjection;
            if (dataHopInj != null)
            {
                // Values in any state other than Readonly or Editable yield an empty label rather
                // than a lookup.
                if (dataHopInj.ManualErrorType.State == Instrument.DatabaseTypes.DataState.Readonly || dataHopInj.ManualErrorType.State == Instrument.DatabaseTypes.DataState.Editable)
                {
                    return errorTypes.GetString(dataHopInj.ManualErrorType.Value);
                }
            }

            return string.Empty;
        }

        protected sealed override string GetAutomatedErrorTypeString(Instrument.DatabaseTypes.IDbObject data)
        {
            // Same lookup as the manual case, applied to the automated error type field.
            var errorTypes = new ValidListReferenceSdhPathErrorType(m_sonetSdhMode);

            var dataHopInj = data as Instrument.TFSonetSdhTypes.IDbBasePathInjection;
            if (dataHopInj != null)
            {
                if (dataHopInj.AutomatedErrorType.State == Instrument.DatabaseTypes.DataState.Readonly || dataHopInj.AutomatedErrorType.State == Instrument.DatabaseTypes.DataState.Editable)
                {
                    return errorTypes.GetString(dataHopInj.AutomatedErrorType.Value);
                }
            }

            return string.Empty;
        }

        protected sealed override string GetAlarmTypeString(Instrument.DatabaseTypes.IDbObject data)
        {
            // Alarm labels come from the path alarm list for the current mode; other data types,
            // or a field in an unusable state, give an empty string.
            var alarmTypes = new ValidListReferenceSdhPathAlarmType(m_sonetSdhMode);

            var dataHopInj = data as Instrument.TFSonetSdhTypes.IDbBasePathInjection;
            if (dataHopInj != null)
            {
                if (dataHopInj.AlarmType.State == Instrument.DatabaseTypes.DataState.Readonly || dataHopInj.AlarmType.State == Instrument.DatabaseTypes.DataState.Editable)
                {
                    return alarmTypes.GetString(dataHopInj.AlarmType.Value);
                }
            }

            return string.Empty;
        }

        private void OnSonetSdhSetupReceivedHandler(Application.ModelServices.IModelID modelID, Instrument.DatabaseTypes.IDbObject data)
        {
            var dataSetup = data as Instrument.TFSonetSdhTypes.IDbSonetSdhSetup;
            if (dataSetup != null)
            {
                // Setups that are neither Readonly nor Editable are ignored and leave the current
                // mode and registration unchanged.
                if (dataSetup.State == Instrument.DatabaseTypes.ObjectState.Readonly || dataSetup.State == Instrument.DatabaseTypes.ObjectState.Editable)
                {
                    var rate = dataSetup.Rate;
                    if (rate.State == Instrument.DatabaseTypes.DataState.Readonly || rate.State == Instrument.DatabaseTypes.DataState.Editable)
                    {
                        // Other is kept when the rate is neither SONET nor SDH; IsSonet is tested
                        // first, so a rate that both helpers accept counts as SONET.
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

                        // Example: a first usable setup with an SDH rate finds Other and
                        // unregistered, so it sets Sdh and registers. A later setup with the same
                        // SDH rate changes nothing. A switch to a SONET rate unregisters, sets
                        // Sonet and registers again.
                        if (sonetSdhMode != m_sonetSdhMode || !m_isRegistered)
                        {
                            // The mode is stored before registering, so GetTranslatedLayerName and
                            // the label lists answer for the new mode from then on.
                            m_sonetSdhMode = sonetSdhMode;

                            if (m_isRegistered)
                            {
                                // The old layer is removed first, so the processor keeps at most
                                // one registration, which the m_isRegistered flag tracks.
                                UnregisterInjectionLayer();
                            }

                            RegisterInjectionLayer(ModelProvider);

                            m_isRegistered = true;
                        }
                    }
                }
            }
        }

        protected override string GetTranslatedLayerName()
        {
            // Only Sonet gives the STS path name; Sdh and Other both fall back to the AU path
            // name.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                return Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.STSPath;
            }

            return Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.AUPath;
        }

        protected override int GetPriorityIndex()
        {
            // A fixed value for this layer; the low-order processor returns 50.
            return 40;
        }

        protected override System.Collections.Generic.List<Application.Core.GlobalInjectionMode> GetValidAlarmModes()
        {
            // Alarms allow only Continuous (on until stopped, no amount or rate), so no other alarm injection mode can be chosen for this layer.
            var modes = new System.Collections.Generic.List<Application.Core.GlobalInjectionMode>(new Application.Core.GlobalInjectionMode[] {
                Application.Core.GlobalInjectionMode.Continuous,
            });

            return modes;
        }

        protected override System.Collections.Generic.List<Application.Core.GlobalInjectionMode> GetValidErrorModes()
        {
            // Errors may be injected manually or at a rate. Continuous, the only alarm mode, is
            // not offered for errors.
            var modes = new System.Collections.Generic.List<Application.Core.GlobalInjectionMode>(new Application.Core.GlobalInjectionMode[] {
                Application.Core.GlobalInjectionMode.Manual,
                Application.Core.GlobalInjectionMode.Rate,
            });

            return modes;
        }

        protected override System.Collections.Generic.List<Application.Core.GlobalInjectionType> GetValidTypes()
        {
            // Both errors and alarms can be injected on this layer, and each call builds a new
            // list.
            var types = new System.Collections.Generic.List<Application.Core.GlobalInjectionType>(new Application.Core.GlobalInjectionType[] {
                Application.Core.GlobalInjectionType.Error,
                Application.Core.GlobalInjectionType.Alarm,
            });

            return types;
        }
    }
}
