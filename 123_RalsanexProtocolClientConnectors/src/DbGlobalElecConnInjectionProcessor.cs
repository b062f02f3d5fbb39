/*
 * Drives global injection for the electrical connector layer. On connect it hooks up the
 * electrical connector injection model, optionally subscribes to the transmit interface setup
 * model, and registers the injection layer; on disconnect it unregisters the layer and then
 * disconnects the injection. The interface selection received through that subscription is kept in
 * m_interfaceType and decides how manual and automated error type values are turned into text,
 * while alarm type text does not depend on it. The remaining overrides describe the layer to the
 * base class: translated name, priority index, and the allowed alarm modes, error modes and
 * injection types.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class DbGlobalElecConnInjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalElecConnInjectionDependenciesModelProvider>,
        IDbGlobalElecConnInjectionProcessor
    {
        #region Constructors

        public DbGlobalElecConnInjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, ElecConnInjectionOrganizationId)
        {
        }

        /// <summary>
        /// As a static field it is initialised before the first instance is built, so it is ready
        /// when the constructor hands it to the base class.
        /// </summary>
        internal static OrganizationID ElecConnInjectionOrganizationId = new OrganizationID(null, "ElecConnInjection");

        #endregion

        #region Model Connectivity

        protected override void OnConnectModels(IDbGlobalElecConnInjectionDependenciesModelProvider modelProvider)
        {
            // The steps run in a fixed order: the injection model is connected first, then the
            // optional interface subscription is added, then the layer is registered with the
            // stored provider.
            ModelProvider = modelProvider;

            ConnectInjection(ModelProvider.ElectricalConnectorInjectionID, ModelProvider.ElectricalConnectorInjectionOperation);

            // With no interface setup ID, no subscription is made. m_interfaceType then keeps the
            // enum's default value, and that value is used for all error type text.
            if (modelProvider.InterfaceSetupTxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.InterfaceSetupTxID).To(OnInterfaceTxReceivedHandler).At(0));
            }

            RegisterInjectionLayer(ModelProvider);
        }

        protected override void OnDisconnectModels()
        {
            // Teardown runs in the reverse order of OnConnectModels: the layer is unregistered
            // before the injection model is disconnected.
            UnregisterInjectionLayer();

            DisconnectInjection();
        }
         
        private void OnInterfaceTxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The cast assumes the model delivered for the interface setup ID is an
            // IDbInterfaceSetup. Any other type throws InvalidCastException here.
            m_interfaceType = ((IDbInterfaceSetup)dataModel).InterfaceSelection.Value;
        }
        
        #endregion

        #region Error, Alarm types string evaluation

        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            // The reference list is built on every call from the current m_interfaceType. A newly
            // received interface selection therefore affects the next lookup, with no cache to
            // reset.
            var refChecker = new ValidListReferenceElectricalErrorTypeTx(m_interfaceType);

            var injData = data as IDbElecConnInjection;
            if (injData != null)
            {
                // Text is shown only in the Readonly or Editable state; any other state, or data
                // that is not IDbElecConnInjection, yields an empty string.
                if (injData.ManualErrorType.State == DataState.Readonly || injData.ManualErrorType.State == DataState.Editable)
                {
                    return refChecker.GetString(injData.ManualErrorType.Value);
                }
            }
            return String.Empty;
        }

        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            var refChecker = new ValidListReferenceElectricalErrorTypeTx(m_interfaceType);

            var injData = data as IDbElecConnInjection;
            if (injData != null)
            {
                if (injData.AutomatedErrorType.State == DataState.Readonly || injData.AutomatedErrorType.State == DataState.Editable)
                {
                    return refChecker.GetString(injData.AutomatedErrorType.Value);
                }
            }
            return String.Empty;
        }

        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            // Unlike the two error lookups, the alarm list takes no interface type, so the same
            // value yields the same text whichever interface is selected.
            var refChecker = new ValidListReferenceElectricalAlarmTypeTx();

            var injData = data as IDbElecConnInjection;
            if (injData != null)
            {
                if (injData.AlarmType.State == DataState.Readonly || injData.AlarmType.State == DataState.Editable)
                {
                    return refChecker.GetString(injData.AlarmType.Value);
                }
            }
            return String.Empty;
        }

        #endregion

        #region DbGlobalBaseInjectionProcessor specialised functions to build the header

        protected override string GetTranslatedLayerName()
        {
            return LanguageResources.Interface;
        }

        protected override int GetPriorityIndex()
        {
            return 10;
        }

        /// <summary>
        /// Alarms are only allowed in Rate mode, while errors are also allowed in Manual and
        /// Continuous modes.
        /// </summary>
        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            var list = new GlobalInjectionMode[] { GlobalInjectionMode.Rate };
            return new List<GlobalInjectionMode>(list);
        }

        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            var list = new GlobalInjectionMode[] { GlobalInjectionMode.Manual, GlobalInjectionMode.Rate, GlobalInjectionMode.Continuous };
            return new List<GlobalInjectionMode>(list);
        }

        protected override List<GlobalInjectionType> GetValidTypes()
        {
            var list = new GlobalInjectionType[] { GlobalInjectionType.Alarm, GlobalInjectionType.Error };
            return new List<GlobalInjectionType>(list);
        }

        #endregion

        #region Private members

        private IDbGlobalElecConnInjectionDependenciesModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Written only by OnInterfaceTxReceivedHandler and read by the manual and automated error
        /// type lookups.
        /// </summary>
        private InterfaceType m_interfaceType;
        #endregion
    }
}
