/*
 * Pairs the RS layer error types B1 and Fas with translated labels, using SONET section strings in
 * Sonet mode and SDH strings for every other mode.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal class ValidListReferenceSdhRsLayerErrorType : ValidListReference<SdhRsLayerErrorType>
    {
        public ValidListReferenceSdhRsLayerErrorType(SonetSdhMode mode)
        {
            if (mode == SonetSdhMode.Sonet)
            {
                this.Add(SdhRsLayerErrorType.B1, Properties.LanguageResources.SonetSectionErrorB1);
                this.Add(SdhRsLayerErrorType.Fas, Properties.LanguageResources.SonetSectionErrorFas);
            }
            else
            {
                // These are the same two keys as the SONET branch; only the resource set changes.
                this.Add(SdhRsLayerErrorType.B1, Properties.LanguageResources.SdhRsErrorB1);
                this.Add(SdhRsLayerErrorType.Fas, Properties.LanguageResources.SdhRsErrorFas);
            }
        }


    }
}
