using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Injection layer for E2, using the E2 injection models, the E2 caption and E2 error and alarm
    /// names; written after DbGlobalE2InjectionProcessor, which the feature installer and the layout organizer name
    /// beside it.
    /// </summary>
    public class DbGlobalE2InjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalE2InjectionDependenciesModelProvider>, IDbGlobalE2InjectionProcessor
    {
        internal static OrganizationID E2InjectionOrganizationId = new OrganizationID(null, "E2Injection");

        public DbGlobalE2InjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, E2InjectionOrganizationId)
        {
        }

        /// <summary>
        /// The provider must be set before connect and register, since the overrides read it.
        /// </summary>
        protected override void OnConnectModels(IDbGlobalE2InjectionDependenciesModelProvider modelProvider)
        {
            ModelProvider = modelProvider;
            ConnectInjection(ModelProvider.E2InjectionID, ModelProvider.E2InjectionOperation);
            RegisterInjectionLayer(ModelProvider);
        }

        /// <summary>
        /// Tears down in the reverse order of OnConnectModels.
        /// </summary>
        protected override void OnDisconnectModels()
        {
            UnregisterInjectionLayer();
            DisconnectInjection();
        }

        private IDbGlobalE2InjectionDependenciesModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Returns an empty string unless data is an E2 injection whose manual error type is
        /// Readonly or Editable.
        /// </summary>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            ValidListReferenceE2ErrorType convert = new ValidListReferenceE2ErrorType();

            if (data is IDbE2Injection)
            {
                var injection = (IDbE2Injection)data;
                if (injection.ManualErrorType.State == DataState.Readonly || injection.ManualErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.ManualErrorType.Value);
                }
            }

            return string.Empty;
        }

        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            ValidListReferenceE2ErrorType convert = new ValidListReferenceE2ErrorType();

            if (data is IDbE2Injection)
            {
                var injection = (IDbE2Injection)data;
                if (injection.AutomatedErrorType.State == DataState.Readonly || injection.AutomatedErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.AutomatedErrorType.Value);
                }
            }

            return string.Empty;
        }

        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            ValidListReferenceE2AlarmType convert = new ValidListReferenceE2AlarmType();

            if (data is IDbE2Injection)
            {
                var injection = (IDbE2Injection)data;
                if (injection.AlarmType.State == DataState.Readonly || injection.AlarmType.State == DataState.Editable)
                {
                    return convert.GetString(injection.AlarmType.Value);
                }
            }

            return string.Empty;
        }

        protected override string GetTranslatedLayerName()
        {
            // The cast requires the provider to also implement
            // IDbGlbalDsnPdhInjectionDependenciesModelProvider; otherwise it throws
            // InvalidCastException.
            return ((IDbGlbalDsnPdhInjectionDependenciesModelProvider)ModelProvider).LayerAndMappingGlobalizationProcessor.E2Caption;
        }
        /// <summary>
        /// Fixed ordering value: the lower-order layer ranks higher (E4 60, E3 70, E2 80, E2 90), as DS1 (70) does
        /// over DS3 (60).
        /// </summary>
        protected override int GetPriorityIndex()
        {
            return 80;
        }

        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Rate  
            };
        }

        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Manual,
                GlobalInjectionMode.Rate,  
                GlobalInjectionMode.Continuous
            };
        }

        protected override List<GlobalInjectionType> GetValidTypes()
        {
            return new List<GlobalInjectionType>()
            {
                GlobalInjectionType.Error,
                GlobalInjectionType.Alarm  
            };
        }
    }
}
