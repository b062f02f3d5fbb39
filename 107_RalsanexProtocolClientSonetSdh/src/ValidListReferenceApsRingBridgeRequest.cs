/*
 * Builds the two-entry list of ring APS bridge request choices, short path then long path, each
 * paired with its localized text in the constructor through the inherited Add method.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// string format
    /// </summary>
    internal class ValidListReferenceApsRingBridgeRequest :
        ValidListReference<ApsRingBridgeRequest>
    {

        public ValidListReferenceApsRingBridgeRequest()
        {
            Add(ApsRingBridgeRequest.BridgeRequestShortPath, LanguageResources.ApsRingBridgeRequestShortPath);
            Add(ApsRingBridgeRequest.BridgeRequestLongPath, LanguageResources.ApsRingBridgeRequestLongPath);
        }
    }
}
