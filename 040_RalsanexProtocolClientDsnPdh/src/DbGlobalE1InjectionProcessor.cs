/*
 * Supplies the E1 details for a global injection processor built on
 * DbGlobalBaseInjectionProcessor. On connect it stores the E1 dependency provider, connects the
 * injection through its transmit ID and operation, and registers an injection layer; on disconnect
 * it reverses those steps. The other overrides turn E1 injection error and alarm types into text,
 * and return a localized caption and a fixed priority of 90. They also return the injection types
 * and modes that E1 accepts.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DbGlobalE1InjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalE1InjectionDependenciesModelProvider>, IDbGlobalE1InjectionProcessor
    {
        /// <summary>
        /// The field is static, so every instance passes this one ID object to the base
        /// constructor.
        /// </summary>
        internal static OrganizationID E1InjectionOrganizationId = new OrganizationID(null, "E1Injection");

        public DbGlobalE1InjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, E1InjectionOrganizationId)
        {
        }

        protected override void OnConnectModels(IDbGlobalE1InjectionDependenciesModelProvider modelProvider)
        {
            // The provider is assigned first because ConnectInjection and RegisterInjectionLayer
            // both read it through ModelProvider.
            ModelProvider = modelProvider;
            ConnectInjection(ModelProvider.E1InjectionTxID, ModelProvider.E1InjectionTxOperation);
            RegisterInjectionLayer(ModelProvider);
        }

        protected override void OnDisconnectModels()
        {
            // Undoes OnConnectModels in reverse: the layer is unregistered, then the injection is
            // disconnected.
            UnregisterInjectionLayer();
            DisconnectInjection();
        }

        /// <summary>
        /// This is null until OnConnectModels runs, so GetTranslatedLayerName requires connected
        /// models.
        /// </summary>
        private IDbGlobalE1InjectionDependenciesModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Returns an empty string unless data is an E1 injection whose manual error type is
        /// Readonly or Editable.
        /// </summary>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            ValidListReferenceE1ErrorType convert = new ValidListReferenceE1ErrorType();

            // Null data is not an IDbE1Injection, so null returns string.Empty without an
            // exception.
            if (data is IDbE1Injection)
            {
                var injection = (IDbE1Injection)data;
                if (injection.ManualErrorType.State == DataState.Readonly || injection.ManualErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.ManualErrorType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Follows the manual rule, but with AutomatedErrorType and the same E1 error type list.
        /// Other states, non-E1 objects and null give string.Empty.
        /// </summary>
        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            ValidListReferenceE1ErrorType convert = new ValidListReferenceE1ErrorType();

            if (data is IDbE1Injection)
            {
                var injection = (IDbE1Injection)data;
                if (injection.AutomatedErrorType.State == DataState.Readonly || injection.AutomatedErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.AutomatedErrorType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Converts with the E1 alarm type list; a state other than Readonly or Editable, or non-E1
        /// data, gives string.Empty.
        /// </summary>
        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            ValidListReferenceE1AlarmType convert = new ValidListReferenceE1AlarmType();

            if (data is IDbE1Injection)
            {
                var injection = (IDbE1Injection)data;
                if (injection.AlarmType.State == DataState.Readonly || injection.AlarmType.State == DataState.Editable)
                {
                    return convert.GetString(injection.AlarmType.Value);
                }
            }

            return string.Empty;
        }

        protected override string GetTranslatedLayerName()
        {
            // The cast to the DSN/PDH provider interface throws InvalidCastException if the stored
            // provider does not implement it. The E1 caption is read from its globalization
            // processor.
            return ((IDbGlbalDsnPdhInjectionDependenciesModelProvider)ModelProvider).LayerAndMappingGlobalizationProcessor.E1Caption;
        }
        protected override int GetPriorityIndex()
        {
            // This fixed index is the highest of the three processors here; DS1 returns 70 and DS3
            // returns 60.
            return 90;
        }

        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            // Alarms accept only Rate. Each call returns a new list, so edits by a caller stay
            // local.
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Rate  
            };
        }

        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            // Errors accept Manual and Continuous beyond the Rate mode shared with alarms.
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Manual,
                GlobalInjectionMode.Rate,  
                GlobalInjectionMode.Continuous
            };
        }

        protected override List<GlobalInjectionType> GetValidTypes()
        {
            // Both injection types are offered, matching the two mode lists.
            return new List<GlobalInjectionType>()
            {
                GlobalInjectionType.Error,
                GlobalInjectionType.Alarm  
            };
        }
    }
}
