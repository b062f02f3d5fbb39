/*
 * Plugs the pattern layer into global error and alarm injection by giving the inherited injection
 * processor its pattern-specific hooks. On connect it attaches the injection controller taken from
 * the model provider and then registers the layer. On disconnect it undoes both steps in reverse
 * order. The three string getters turn a pattern injection's manual error, automated error and
 * alarm type into text. The remaining overrides report a translated layer name, a fixed priority,
 * and which injection types and modes this layer accepts.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    using Pattern = Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources;

    public class DbGlobalPatternInjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalPatternInjectionDependenciesModelProvider>, IDbGlobalPatternInjectionProcessor
    {
        /// <summary>
        /// Static, so every instance hands the same organization ID to the base constructor.
        /// </summary>
        internal static OrganizationID PatternInjectionOrganizationId = new OrganizationID(null, "PatternInjection");

        public DbGlobalPatternInjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, PatternInjectionOrganizationId)
        {
        }

        protected override void OnConnectModels(IDbGlobalPatternInjectionDependenciesModelProvider modelProvider)
        {
            // The explicit cast throws InvalidCastException if the provider's operation doesn't
            // implement IDbBaseInjectionCtrl, while a null operation passes through as null.
            ConnectInjection(modelProvider.PatternInjectionID, (IDbBaseInjectionCtrl)modelProvider.PatternInjectionOperation);
            // The layer is registered only after the injection is connected, and
            // OnDisconnectModels unregisters it before disconnecting.
            RegisterInjectionLayer(modelProvider);
        }

        protected override void OnDisconnectModels()
        {
            UnregisterInjectionLayer();
            DisconnectInjection();
        }

        /// <summary>
        /// A new ValidListReferencePatternErrorType converter maps the stored value to text, and
        /// GetAutomatedErrorTypeString uses the same converter type.
        /// </summary>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
            ValidListReferencePatternErrorType converter = new ValidListReferencePatternErrorType();
            IDbPatternInjection injection = data as IDbPatternInjection;
            if (injection != null)
            {
                // Only Readonly or Editable states hold a meaningful value. Any other state, or data
                // that isn't a pattern injection, yields an empty string.
                if (injection.ManualErrorType.State == DataState.Readonly || injection.ManualErrorType.State == DataState.Editable)
                {
                    return converter.GetString(injection.ManualErrorType.Value);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same rule as the manual getter, but it reads AutomatedErrorType, so only Readonly or
        /// Editable values are converted.
        /// </summary>
        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            ValidListReferencePatternErrorType converter = new ValidListReferencePatternErrorType();
            IDbPatternInjection injection = data as IDbPatternInjection;
            if (injection != null)
            {
                if (injection.AutomatedErrorType.State == DataState.Readonly || injection.AutomatedErrorType.State == DataState.Editable)
                {
                    return converter.GetString(injection.AutomatedErrorType.Value);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the alarm converter rather than the error one, with the same state rule and the
        /// same empty-string fallback.
        /// </summary>
        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
            ValidListReferencePatternAlarmType converter = new ValidListReferencePatternAlarmType();
            IDbPatternInjection injection = data as IDbPatternInjection;
            if (injection != null)
            {
                if (injection.AlarmType.State == DataState.Readonly || injection.AlarmType.State == DataState.Editable)
                {
                    return converter.GetString(injection.AlarmType.Value);
                }
            }
            return string.Empty;
        }

        protected override string GetTranslatedLayerName()
        {
            return Pattern.Pattern;
        }

        protected override int GetPriorityIndex()
        {
            // A constant, so this layer's priority is the same for every instance and every call.
            return 100;
        }

        /// <summary>
        /// Alarms accept only Rate, while errors also accept Manual and Continuous.
        /// </summary>
        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            var modes = new[]
                      {
                          GlobalInjectionMode.Rate
                      };
            // Each call builds a new list, so a caller that changes it doesn't affect later calls.
            return new List<GlobalInjectionMode>(modes);
        }

        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            var modes = new[]
                      {
                          GlobalInjectionMode.Manual,
                          GlobalInjectionMode.Rate,
                          GlobalInjectionMode.Continuous
                      };
            return new List<GlobalInjectionMode>(modes);
        }

        /// <summary>
        /// Both Error and Alarm are offered, each limited by its own mode list above.
        /// </summary>
        protected override List<GlobalInjectionType> GetValidTypes()
        {
            var types = new[]
                      {
                          GlobalInjectionType.Error,
                          GlobalInjectionType.Alarm
                      };
            return new List<GlobalInjectionType>(types);
        }
    }
}
