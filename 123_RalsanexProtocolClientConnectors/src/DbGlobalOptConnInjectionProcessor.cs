/*
 * Drives global injection for the optical connector layer, which supports alarms only. Connecting
 * hooks up the optical connector injection model and registers the injection layer; disconnecting
 * unregisters the layer and then disconnects the injection model. Manual and automated error type
 * text are always empty. Alarm type text comes from a reference list that does not depend on any
 * interface selection.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class DbGlobalOptConnInjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalOptConnInjectionDependenciesModelProvider>,
        IDbGlobalOptConnInjectionProcessor
    {
        #region Constructors

        public DbGlobalOptConnInjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, OptConnInjectionOrganizationId)
        {
        }

        /// <summary>
        /// As a static field it exists before the constructor passes it to the base class. Its name
        /// differs from the electrical processor's identifier.
        /// </summary>
        internal static OrganizationID OptConnInjectionOrganizationId = new OrganizationID(null, "OptConnInjection");

        #endregion

        #region Model Connectivity

        protected override void OnConnectModels(IDbGlobalOptConnInjectionDependenciesModelProvider modelProvider)
        {
            ModelProvider = modelProvider;

            // No interface setup model is subscribed here, so no string lookup in this class
            // depends on a selected interface.
            ConnectInjection(ModelProvider.OpticalConnectorInjectionID, ModelProvider.OpticalConnectorInjectionOperation);

            RegisterInjectionLayer(ModelProvider);
        }

        protected override void OnDisconnectModels()
        {
            UnregisterInjectionLayer();

            DisconnectInjection();
        }

        #endregion

        #region Error, Alarm types string evaluation

        /// <summary>
        /// Both error type lookups return an empty string for any input, including null, which fits
        /// GetValidTypes offering no Error type.
        /// </summary>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            return string.Empty;
        }

        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            return string.Empty;
        }

        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            // A new reference list is built on each call. It takes no arguments, so the same alarm
            // value always maps to the same text.
            var refChecker = new ValidListReferenceOpticalAlarmTypeRx();

            var injData = data as IDbOpConnInjection;
            if (injData != null)
            {
                // Text only for the Readonly or Editable state; otherwise, or when the data is not
                // IDbOpConnInjection, an empty string.
                if (injData.AlarmType.State == DataState.Readonly || injData.AlarmType.State == DataState.Editable)
                {
                    return refChecker.GetString(injData.AlarmType.Value);
                }
            }
            return string.Empty;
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

        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            var list = new GlobalInjectionMode[] { GlobalInjectionMode.Rate };
            return new List<GlobalInjectionMode>(list);
        }

        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            // An empty list: no mode accepts errors, which matches GetValidTypes offering only
            // Alarm.
            return new List<GlobalInjectionMode>();
        }

        protected override List<GlobalInjectionType> GetValidTypes()
        {
            // Only Alarm is accepted; Error is limited to the electrical processor.
            return new List<GlobalInjectionType>(new GlobalInjectionType[] { GlobalInjectionType.Alarm });
        }

        #endregion

        #region Private members

        private IDbGlobalOptConnInjectionDependenciesModelProvider ModelProvider { get; set; }

        #endregion
    }
}
