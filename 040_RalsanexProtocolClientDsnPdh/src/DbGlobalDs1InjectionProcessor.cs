/*
 * Supplies the DS1 details for a global injection processor built on
 * DbGlobalBaseInjectionProcessor. Every instance is constructed with the same organization ID.
 * When models connect, it stores the DS1 dependency provider, connects the injection through the
 * provider's transmit ID and operation, and registers an injection layer; disconnecting undoes
 * these steps in reverse order. The remaining overrides return DS1 error and alarm type names, a
 * localized layer caption, a fixed priority of 70, and the injection types and modes that DS1
 * accepts.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DbGlobalDs1InjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalDs1InjectionDependenciesModelProvider>, IDbGlobalDs1InjectionProcessor
    {
        /// <summary>
        /// The field is static, so every instance passes this same ID object to the base
        /// constructor.
        /// </summary>
        internal static OrganizationID Ds1InjectionOrganizationId = new OrganizationID(null, "Ds1Injection");

        public DbGlobalDs1InjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, Ds1InjectionOrganizationId)
        {
        }

        protected override void OnConnectModels(IDbGlobalDs1InjectionDependenciesModelProvider modelProvider)
        {
            // The provider is stored first because the next two calls read it through
            // ModelProvider, and the property stays null until this line runs.
            ModelProvider = modelProvider;
            ConnectInjection(ModelProvider.Ds1InjectionTxID, ModelProvider.Ds1InjectionTxOperation);
            RegisterInjectionLayer(ModelProvider);
        }

        protected override void OnDisconnectModels()
        {
            // Teardown reverses the connect order, so the layer is unregistered before the
            // injection is disconnected.
            UnregisterInjectionLayer();
            DisconnectInjection();
        }

        /// <summary>
        /// This is null until OnConnectModels runs, so GetTranslatedLayerName needs the models to
        /// be connected first.
        /// </summary>
        private IDbGlobalDs1InjectionDependenciesModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Returns an empty string unless data is a DS1 injection whose manual error type is
        /// Readonly or Editable.
        /// </summary>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            ValidListReferenceDs1ErrorType convert = new ValidListReferenceDs1ErrorType();

            // A null data fails this is-test, so null returns string.Empty instead of throwing.
            if (data is IDbDs1Injection)
            {
                var injection = (IDbDs1Injection)data;
                if (injection.ManualErrorType.State == DataState.Readonly || injection.ManualErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.ManualErrorType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Follows the same rule as the manual error type, but reads AutomatedErrorType and
        /// converts it with the same DS1 error type list. Any other state, a non-DS1 object or null
        /// gives string.Empty.
        /// </summary>
        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            ValidListReferenceDs1ErrorType convert = new ValidListReferenceDs1ErrorType();

            if (data is IDbDs1Injection)
            {
                var injection = (IDbDs1Injection)data;
                if (injection.AutomatedErrorType.State == DataState.Readonly || injection.AutomatedErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.AutomatedErrorType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the DS1 alarm type list instead of the error type list. A state other than Readonly
        /// or Editable, or data that is not a DS1 injection, gives string.Empty.
        /// </summary>
        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            ValidListReferenceDs1AlarmType convert = new ValidListReferenceDs1AlarmType();

            if (data is IDbDs1Injection)
            {
                var injection = (IDbDs1Injection)data;
                if (injection.AlarmType.State == DataState.Readonly || injection.AlarmType.State == DataState.Editable)
                {
                    return convert.GetString(injection.AlarmType.Value);
                }
            }

            return string.Empty;
        }

        protected override string GetTranslatedLayerName()
        {
            // Reaching the globalization processor needs a cast to the DSN/PDH provider interface,
            // so a provider that does not implement it throws InvalidCastException here.
            return ((IDbGlbalDsnPdhInjectionDependenciesModelProvider)ModelProvider).LayerAndMappingGlobalizationProcessor.Ds1Caption;
        }
        protected override int GetPriorityIndex()
        {
            // This is a fixed priority index; the E1 processor returns 90 and the DS3 processor
            // returns 60.
            return 70;
        }

        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            // Alarms accept only Rate. Each call builds a new list, so a caller that changes it
            // does not affect later calls.
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Rate  
            };
        }

        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            // Errors accept Manual and Continuous as well as Rate, a superset of the single alarm
            // mode.
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Manual,
                GlobalInjectionMode.Rate,  
                GlobalInjectionMode.Continuous
            };
        }

        protected override List<GlobalInjectionType> GetValidTypes()
        {
            // Both injection types are offered, which matches the two mode lists above.
            return new List<GlobalInjectionType>()
            {
                GlobalInjectionType.Error,
                GlobalInjectionType.Alarm  
            };
        }
    }
}
