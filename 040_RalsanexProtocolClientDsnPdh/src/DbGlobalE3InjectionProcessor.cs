using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Injection layer for E3, using the E3 injection models, the E3 caption and E3 error and alarm
    /// names; written after DbGlobalE3InjectionProcessor, which the feature installer and the layout organizer name
    /// beside it.
    /// </summary>
    public class DbGlobalE3InjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalE3InjectionDependenciesModelProvider>, IDbGlobalE3InjectionProcessor
    {
        internal static OrganizationID E3InjectionOrganizationId = new OrganizationID(null, "E3Injection");

        public DbGlobalE3InjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, E3InjectionOrganizationId)
        {
        }

        /// <summary>
        /// The provider must be set before connect and register, since the overrides read it.
        /// </summary>
        protected override void OnConnectModels(IDbGlobalE3InjectionDependenciesModelProvider modelProvider)
        {
            ModelProvider = modelProvider;
            ConnectInjection(ModelProvider.E3InjectionID, ModelProvider.E3InjectionOperation);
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

        private IDbGlobalE3InjectionDependenciesModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Returns an empty string unless data is an E3 injection whose manual error type is
        /// Readonly or Editable.
        /// </summary>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            ValidListReferenceE3ErrorType convert = new ValidListReferenceE3ErrorType();

            if (data is IDbE3Injection)
            {
                var injection = (IDbE3Injection)data;
                if (injection.ManualErrorType.State == DataState.Readonly || injection.ManualErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.ManualErrorType.Value);
                }
            }

            return string.Empty;
        }

        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            ValidListReferenceE3ErrorType convert = new ValidListReferenceE3ErrorType();

            if (data is IDbE3Injection)
            {
                var injection = (IDbE3Injection)data;
                if (injection.AutomatedErrorType.State == DataState.Readonly || injection.AutomatedErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.AutomatedErrorType.Value);
                }
            }

            return string.Empty;
        }

        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            ValidListReferenceE3AlarmType convert = new ValidListReferenceE3AlarmType();

            if (data is IDbE3Injection)
            {
                var injection = (IDbE3Injection)data;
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
            return ((IDbGlbalDsnPdhInjectionDependenciesModelProvider)ModelProvider).LayerAndMappingGlobalizationProcessor.E3Caption;
        }
        /// <summary>
        /// Fixed ordering value: the lower-order layer ranks higher (E4 60, E3 70, E2 80, E3 90), as DS1 (70) does
        /// over DS3 (60).
        /// </summary>
        protected override int GetPriorityIndex()
        {
            return 70;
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
