/*
 * Builds the reference list for the linear architecture choice, pairing OnePlusOne and OnetoN with
 * their localized display texts in that order.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.SonetSdh.Properties;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal class ValidListReferenceApsLinearArchitecture : ValidListReference<ApsLinearArchitecture>
    {
        public ValidListReferenceApsLinearArchitecture()
        {
            Add( ApsLinearArchitecture.OnePlusOne, LanguageResources.ApsLinearArchitecture1Plus1 );
            Add( ApsLinearArchitecture.OnetoN, LanguageResources.ApsLinearArchitecture1ToN );
        }
    }
}
