/*
 * Builds the fixed list of destination node ID choices for ring APS. It pairs the sixteen
 * ApsRingDestinationNodeId values, NEZero to NEFifteen, with display text. All entries are added
 * in the constructor through the inherited Add method.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// string format
    /// </summary>
    internal class ValidListReferenceApsRingDestinationNodeId :
        ValidListReference<ApsRingDestinationNodeId>
    {

        /// <summary>
        /// Takes its text from the ApsRingNodeId_0 to _15 resources, which the source node ID list
        /// also uses. Both lists therefore show the same label for the same node number.
        /// </summary>
        public ValidListReferenceApsRingDestinationNodeId()
        {
            // NEZero pairs with ApsRingNodeId_0, and each later value pairs with the resource one
            // higher, up to NEFifteen with ApsRingNodeId_15.
            Add(ApsRingDestinationNodeId.NEZero, LanguageResources.ApsRingNodeId_0);
            Add(ApsRingDestinationNodeId.NEOne, LanguageResources.ApsRingNodeId_1);
            Add(ApsRingDestinationNodeId.NETwo, LanguageResources.ApsRingNodeId_2);
            Add(ApsRingDestinationNodeId.NEThree, LanguageResources.ApsRingNodeId_3);
            Add(ApsRingDestinationNodeId.NEFour, LanguageResources.ApsRingNodeId_4);
            Add(ApsRingDestinationNodeId.NEFive, LanguageResources.ApsRingNodeId_5);
            Add(ApsRingDestinationNodeId.NESix, LanguageResources.ApsRingNodeId_6);
            Add(ApsRingDestinationNodeId.NESeven, LanguageResources.ApsRingNodeId_7);
            Add(ApsRingDestinationNodeId.NEEight, LanguageResources.ApsRingNodeId_8);
            Add(ApsRingDestinationNodeId.NENine, LanguageResources.ApsRingNodeId_9);
            Add(ApsRingDestinationNodeId.NETen, LanguageResources.ApsRingNodeId_10);
            Add(ApsRingDestinationNodeId.NEEleven, LanguageResources.ApsRingNodeId_11);
            Add(ApsRingDestinationNodeId.NETwelve, LanguageResources.ApsRingNodeId_12);
            Add(ApsRingDestinationNodeId.NEThirteen, LanguageResources.ApsRingNodeId_13);
            Add(ApsRingDestinationNodeId.NEFourteen, LanguageResources.ApsRingNodeId_14);
            Add(ApsRingDestinationNodeId.NEFifteen, LanguageResources.ApsRingNodeId_15);
        }
    }
}
