/*
 * Builds the translated label list for the two MS layer error types, B2 and Rei, choosing SONET
 * line wording or SDH wording from the mode passed to the constructor.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal class ValidListReferenceSdhMsLayerErrorType : ValidListReference<SdhMsLayerErrorType>
    {
        public ValidListReferenceSdhMsLayerErrorType(SonetSdhMode mode)
        {
            // Only Sonet selects the line labels; every other mode value falls through to the SDH
            // branch.
            if (mode == SonetSdhMode.Sonet)
            {
                this.Add(SdhMsLayerErrorType.B2, Properties.LanguageResources.SonetLineErrorB2);
                this.Add(SdhMsLayerErrorType.Rei, Properties.LanguageResources.SonetLineErrorRei);
            }
            else
            {
                this.Add(SdhMsLayerErrorType.B2, Properties.LanguageResources.SdhMsErrorB2);
                this.Add(SdhMsLayerErrorType.Rei, Properties.LanguageResources.SdhMsErrorRei);
            }
        }


    }
}
