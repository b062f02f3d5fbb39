/*
 * Maps the two path error types, B3 and Rei, to translated labels, taking SONET wording when the
 * mode is Sonet and SDH wording for any other mode.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal class ValidListReferenceSdhPathErrorType : ValidListReference<SdhPathErrorType>
    {
        public ValidListReferenceSdhPathErrorType(SonetSdhMode mode)
        {
            if (mode == SonetSdhMode.Sonet)
            {
                this.Add(SdhPathErrorType.B3, Properties.LanguageResources.SonetHopErrorB3);
                this.Add(SdhPathErrorType.Rei, Properties.LanguageResources.SonetHopErrorRei);
            }
            else
            {
                // Both branches register the same two keys, so only the label text differs between
                // modes.
                this.Add(SdhPathErrorType.B3, Properties.LanguageResources.SdhHopErrorB3);
                this.Add(SdhPathErrorType.Rei, Properties.LanguageResources.SdhHopErrorRei);
            }
        }


    }
}
