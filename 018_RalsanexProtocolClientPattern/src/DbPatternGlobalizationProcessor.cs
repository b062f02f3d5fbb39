/*
 * Supplies localized text for the pattern error and alarm keys. On application connect it keeps
 * the globalization operation from the model provider and registers itself as translator for
 * exactly five keys. On disconnect it removes all of its registrations and drops the reference.
 * Translate maps each registered key to a resource string and picks a rate-specific wording for
 * the bit error key.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    using Pattern = Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources;

    internal sealed class DbPatternGlobalizationProcessor : DbModelObjectProcessor<IDbPatternGlobalizationDependenciesModelProvider>, IDbPatternGlobalizationProcessor
    {
        /// <summary>
        /// Each constant is both a key registered in RegisterAsTranslator and a case in Translate,
        /// so adding a key means adding it in both places.
        /// </summary>
        private const string BitMismatch0 = "PatternErrorType.BitMismatch0";
        private const string BitMismatch1 = "PatternErrorType.BitMismatch1";
        private const string BitError = "PatternErrorType.BitError";

        private const string PatternLoss = "PatternAlarmType.Lss";
        private const string NoTraffic = "PatternAlarmType.NoTraffic";

        /// <summary>
        /// Null before OnApplicationConnectModels and after OnApplicationDisconnectModels.
        /// </summary>
        private IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation { get; set; }

        public DbPatternGlobalizationProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager)
        {
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Registrations are removed while the reference is still set, because nulling it first
            // would make this call dereference null.
            DbApplicationGlobalizationOperation.RemoveAll(this);
            DbApplicationGlobalizationOperation = null;
        }

        protected override void OnApplicationConnectModels(IDbPatternGlobalizationDependenciesModelProvider modelProvider)
        {
            DbApplicationGlobalizationOperation = modelProvider.DbApplicationGlobalizationOperation;
            RegisterAsTranslator();
        }

        private void RegisterAsTranslator()
        {
            DbApplicationGlobalizationOperation.Add(this, new[]
                                                              {
                                                                  BitMismatch0,
                                                                  BitMismatch1,
                                                                  BitError,

                                                                  PatternLoss,
                                                                  NoTraffic,
                                                              });
        }

        public string Translate(TranslationInformation translationInformation)
        {
            switch (translationInformation.Key)
            {
                case BitMismatch0:
                    return Pattern.PatternErrorBitMismatch0;
                case BitMismatch1:
                    return Pattern.PatternErrorBitMismatch1;
                case BitError:
                    // For example, a BitError key arriving as
                    // RateThresholdCrossedTranslationInformation yields PatternErrorBitErrorRate,
                    // and any other information type yields PatternErrorBitError.
                    if (translationInformation is RateThresholdCrossedTranslationInformation) return Pattern.PatternErrorBitErrorRate;
                    return Pattern.PatternErrorBitError;

                case PatternLoss:
                    return Pattern.PatternAlarmPatternLoss;
                case NoTraffic:
                    return Pattern.PatternAlarmNoTraffic;

                default:
                    // A key outside the five registered ones goes to Guard.Throw, with the key in
                    // the message.
                    Guard.Throw(new ApplicationException("Unknown SonetSdh globalization key: " + translationInformation.Key));
                    return null;
            }
        }
    }
}
