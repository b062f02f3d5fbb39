/*
 * Builds the fixed list of protected channel ID choices for linear APS. It pairs the sixteen
 * ApsLinearProtectedChannelId values, NEZero to NEFifteen, with display text. The constructor
 * fills the list through the inherited Add method and takes no input.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// string format
    /// </summary>
    internal class ValidListReferenceApsLinearProtectedChannelId :
        ValidListReference<ApsLinearProtectedChannelId>
    {

        /// <summary>
        /// Reuses the ApsLinearChannelId_0 to _15 resources of the channel ID list instead of
        /// resources of its own. Editing those strings therefore changes the text in both lists at
        /// once.
        /// </summary>
        public ValidListReferenceApsLinearProtectedChannelId()
        {
            // Each value maps to the resource with the same number; for example, NEThree gets
            // ApsLinearChannelId_3 and NEFifteen gets ApsLinearChannelId_15.
            Add(ApsLinearProtectedChannelId.NEZero, LanguageResources.ApsLinearChannelId_0);
            Add(ApsLinearProtectedChannelId.NEOne, LanguageResources.ApsLinearChannelId_1);
            Add(ApsLinearProtectedChannelId.NETwo, LanguageResources.ApsLinearChannelId_2);
            Add(ApsLinearProtectedChannelId.NEThree, LanguageResources.ApsLinearChannelId_3);
            Add(ApsLinearProtectedChannelId.NEFour, LanguageResources.ApsLinearChannelId_4);
            Add(ApsLinearProtectedChannelId.NEFive, LanguageResources.ApsLinearChannelId_5);
            Add(ApsLinearProtectedChannelId.NESix, LanguageResources.ApsLinearChannelId_6);
            Add(ApsLinearProtectedChannelId.NESeven, LanguageResources.ApsLinearChannelId_7);
            Add(ApsLinearProtectedChannelId.NEEight, LanguageResources.ApsLinearChannelId_8);
            Add(ApsLinearProtectedChannelId.NENine, LanguageResources.ApsLinearChannelId_9);
            Add(ApsLinearProtectedChannelId.NETen, LanguageResources.ApsLinearChannelId_10);
            Add(ApsLinearProtectedChannelId.NEEleven, LanguageResources.ApsLinearChannelId_11);
            Add(ApsLinearProtectedChannelId.NETwelve, LanguageResources.ApsLinearChannelId_12);
            Add(ApsLinearProtectedChannelId.NEThirteen, LanguageResources.ApsLinearChannelId_13);
            Add(ApsLinearProtectedChannelId.NEFourteen, LanguageResources.ApsLinearChannelId_14);
            Add(ApsLinearProtectedChannelId.NEFifteen, LanguageResources.ApsLinearChannelId_15);
        }
    }
}
