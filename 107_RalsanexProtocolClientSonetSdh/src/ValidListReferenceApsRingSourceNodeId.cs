/*
 * Builds the fixed list of source node ID choices for ring APS. It pairs the sixteen
 * ApsRingSourceNodeId values, NEZero to NEFifteen, with display text. The constructor fills the
 * list through the inherited Add method and takes no input.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// string format
    /// </summary>
    internal class ValidListReferenceApsRingSourceNodeId :
        ValidListReference<ApsRingSourceNodeId>
    {

        /// <summary>
        /// Uses the same ApsRingNodeId_0 to _15 resources as the destination node ID list, so
        /// editing one label changes both. Each value's number matches its resource suffix; for
        /// example, NETwelve gets ApsRingNodeId_12.
        /// </summary>
        public ValidListReferenceApsRingSourceNodeId()
        {
            Add(ApsRingSourceNodeId.NEZero, LanguageResources.ApsRingNodeId_0);
            Add(ApsRingSourceNodeId.NEOne, LanguageResources.ApsRingNodeId_1);
            Add(ApsRingSourceNodeId.NETwo, LanguageResources.ApsRingNodeId_2);
            Add(ApsRingSourceNodeId.NEThree, LanguageResources.ApsRingNodeId_3);
            Add(ApsRingSourceNodeId.NEFour, LanguageResources.ApsRingNodeId_4);
            Add(ApsRingSourceNodeId.NEFive, LanguageResources.ApsRingNodeId_5);
            Add(ApsRingSourceNodeId.NESix, LanguageResources.ApsRingNodeId_6);
            Add(ApsRingSourceNodeId.NESeven, LanguageResources.ApsRingNodeId_7);
            Add(ApsRingSourceNodeId.NEEight, LanguageResources.ApsRingNodeId_8);
            Add(ApsRingSourceNodeId.NENine, LanguageResources.ApsRingNodeId_9);
            Add(ApsRingSourceNodeId.NETen, LanguageResources.ApsRingNodeId_10);
            Add(ApsRingSourceNodeId.NEEleven, LanguageResources.ApsRingNodeId_11);
            Add(ApsRingSourceNodeId.NETwelve, LanguageResources.ApsRingNodeId_12);
            Add(ApsRingSourceNodeId.NEThirteen, LanguageResources.ApsRingNodeId_13);
            Add(ApsRingSourceNodeId.NEFourteen, LanguageResources.ApsRingNodeId_14);
            Add(ApsRingSourceNodeId.NEFifteen, LanguageResources.ApsRingNodeId_15);
        }
    }
}
