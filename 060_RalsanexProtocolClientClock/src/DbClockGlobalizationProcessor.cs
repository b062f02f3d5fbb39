/*
 * Picks the display captions for the DS1 and E1 clock interface variants when the connector
 * globalization model is connected. If the provider's interface capabilities report the European
 * standard, the European resource strings are used; otherwise the normal ones are used. The four
 * captions are assigned only in OnApplicationConnectModels, so they read null until that override
 * has run.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Clock.Properties;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

namespace Ralsanex.Protocol.Client.Clock
{
    internal sealed class DbClockGlobalizationProcessor: DbModelObjectProcessor<IDbConnectorsGlobalizationModelProvider>, IDbClockGlobalizationProcessor
    {
        public DbClockGlobalizationProcessor(IModelDistributionManagerFactory modelDistributionManagerFactory) : 
            base(modelDistributionManagerFactory)
        {
        }

        /// <summary>
        /// Both branches assign all four captions, so each connect replaces every caption with
        /// wording from one standard and none is left over from an earlier choice.
        /// </summary>
        protected override void OnApplicationConnectModels(IDbConnectorsGlobalizationModelProvider modelProvider)
        {
            if (modelProvider.InterfaceCapabilities.IsEuropeanStandardEnabled)
            {
                //
                // European: Display Name Overrides
                //
                E1Caption = LanguageResources.EuropeanE1;
                E1BantamCaption = LanguageResources.EuropeanE1Bantam;
                E1BncCaption = LanguageResources.EuropeanE1Bnc;
                Ds1Caption = LanguageResources.EuropeanDs1;
            }
            else
            {
                //
                // Normal
                //
                E1Caption = LanguageResources.E1;
                E1BantamCaption = LanguageResources.E1Bantam;
                E1BncCaption = LanguageResources.E1Bnc;
                Ds1Caption = LanguageResources.Ds1;
            }
        }
        /// <summary>
        /// The private setters mean only the connect override writes these captions; callers can
        /// only read them.
        /// </summary>
        public string E1Caption { get; private set; }
        public string E1BantamCaption { get; private set; }
        public string E1BncCaption { get; private set; }
        public string Ds1Caption { get; private set; }
    }
}
