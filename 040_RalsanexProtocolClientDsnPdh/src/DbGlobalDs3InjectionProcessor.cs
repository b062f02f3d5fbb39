/*
 * Supplies the DS3 details for a global injection processor built on
 * DbGlobalBaseInjectionProcessor. On connect it keeps the DS3 dependency provider, connects the
 * injection through the provider's ID and operation, and registers an injection layer; on
 * disconnect it unregisters the layer and then disconnects. Besides the DS3 error and alarm type
 * names, it also reports the raw state of the manual error type. It supplies a localized caption,
 * a fixed priority of 60, and the accepted injection types and modes.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DbGlobalDs3InjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalDs3InjectionDependenciesModelProvider>, IDbGlobalDs3InjectionProcessor
    {
        /// <summary>
        /// The field is static, so every instance hands the same ID object to the base constructor.
        /// </summary>
        internal static OrganizationID Ds3InjectionOrganizationId = new OrganizationID(null, "Ds3Injection");

        public DbGlobalDs3InjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, Ds3InjectionOrganizationId)
        {

        }

        protected override void OnConnectModels(IDbGlobalDs3InjectionDependenciesModelProvider modelProvider)
        {
            // The provider must be stored before the next two calls, which read it through
            // ModelProvider.
            ModelProvider = modelProvider;
            ConnectInjection(ModelProvider.Ds3InjectionID, ModelProvider.Ds3InjectionOperation);
            RegisterInjectionLayer(ModelProvider);
        }

        protected override void OnDisconnectModels()
        {
            // Steps run in reverse of OnConnectModels: the layer is unregistered first, then the
            // injection is disconnected.
            UnregisterInjectionLayer();
            DisconnectInjection();
        }

        /// <summary>
        /// This is null until OnConnectModels sets it, so GetTranslatedLayerName depends on a prior
        /// connect.
        /// </summary>
        private IDbGlobalDs3InjectionDependenciesModelProvider ModelProvider { get; set; }


        /// <summary>
        /// Returns an empty string unless data is a DS3 injection whose manual error type is
        /// Readonly or Editable.
        /// </summary>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            ValidListReferenceDs3ErrorType convert = new ValidListReferenceDs3ErrorType();

            // Null data fails this test, so null returns string.Empty.
            if (data is IDbDs3Injection)
            {
                var injection = (IDbDs3Injection)data;
                if (injection.ManualErrorType.State == DataState.Readonly || injection.ManualErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.ManualErrorType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads AutomatedErrorType and converts it with the same DS3 error type list as the manual
        /// type. Any state other than Readonly or Editable, a non-DS3 object or null gives
        /// string.Empty.
        /// </summary>
        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            ValidListReferenceDs3ErrorType convert = new ValidListReferenceDs3ErrorType();

            if (data is IDbDs3Injection)
            {
                var injection = (IDbDs3Injection)data;
                if (injection.AutomatedErrorType.State == DataState.Readonly || injection.AutomatedErrorType.State == DataState.Editable)
                {
                    return convert.GetString(injection.AutomatedErrorType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Alarm values go through the DS3 alarm type list, not the error type list. String.Empty
        /// comes back under the same conditions as the error type methods.
        /// </summary>
        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            ValidListReferenceDs3AlarmType convert = new ValidListReferenceDs3AlarmType();

            if (data is IDbDs3Injection)
            {
                var injection = (IDbDs3Injection)data;
                if (injection.AlarmType.State == DataState.Readonly || injection.AlarmType.State == DataState.Editable)
                {
                    return convert.GetString(injection.AlarmType.Value);
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// Reports the manual error type's state for a DS3 injection. For any other object, or
        /// null, it returns Unavailable.
        /// </summary>
        protected override DataState GetErrorManualInjectionState(IDbObject data)
        {
            // The as-cast yields null both for null data and for other object types, so one test
            // covers both. Unlike GetManualErrorTypeString, this returns any state, not only
            // Readonly or Editable.
            var injection = data as IDbDs3Injection;
            if (injection != null)
            {
                return injection.ManualErrorType.State;
            }
            else
            {
                return DataState.Unavailable;
            }
        }

        protected override string GetTranslatedLayerName()
        {
            // The stored provider is cast to the DSN/PDH provider interface to reach the
            // globalization processor, so the provider must implement it or InvalidCastException
            // is thrown.
            return ((IDbGlbalDsnPdhInjectionDependenciesModelProvider)ModelProvider).LayerAndMappingGlobalizationProcessor.Ds3Caption;
        }
        protected override int GetPriorityIndex()
        {
            // This fixed index is the lowest of the three processors here; DS1 returns 70 and E1
            // returns 90.
            return 60;
        }

        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            // Alarms accept only Rate. A fresh list is built on each call, so callers cannot
            // change what later calls get.
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Rate  
            };
        }

        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            // Errors accept Manual and Continuous in addition to the Rate mode allowed for alarms.
            return new List<GlobalInjectionMode>()
            {
                GlobalInjectionMode.Manual,
                GlobalInjectionMode.Rate,  
                GlobalInjectionMode.Continuous
            };
        }

        protected override List<GlobalInjectionType> GetValidTypes()
        {
            // Both Error and Alarm are offered, one for each mode list above.
            return new List<GlobalInjectionType>()
            {
                GlobalInjectionType.Error,
                GlobalInjectionType.Alarm
            };
        }
    }
}
