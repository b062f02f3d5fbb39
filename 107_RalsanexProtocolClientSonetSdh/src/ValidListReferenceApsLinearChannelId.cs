/*
 * Builds the fixed list of linear APS channel ID choices. It pairs each of the sixteen
 * ApsLinearChannelId values, NEZero to NEFifteen, with its localized display text from
 * LanguageResources. All work happens in the constructor through the inherited Add method, so the
 * list is complete once the object exists and needs no input.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// string format
    /// </summary>
    internal class ValidListReferenceApsLinearChannelId :
        ValidListReference<ApsLinearChannelId>
    {

        /// <summary>
        /// Takes no arguments, so every instance holds the same sixteen pairs. The resource suffix
        /// matches the number in the member name; for example, NESeven gets ApsLinearChannelId_7.
        /// </summary>
        public ValidListReferenceApsLinearChannelId()
        {
            Add(ApsLinearChannelId.NEZero, LanguageResources.ApsLinearChannelId_0);
            Add(ApsLinearChannelId.NEOne, LanguageResources.ApsLinearChannelId_1);
            Add(ApsLinearChannelId.NETwo, LanguageResources.ApsLinearChannelId_2);
            Add(ApsLinearChannelId.NEThree, LanguageResources.ApsLinearChannelId_3);
            Add(ApsLinearChannelId.NEFour, LanguageResources.ApsLinearChannelId_4);
            Add(ApsLinearChannelId.NEFive, LanguageResources.ApsLinearChannelId_5);
            Add(ApsLinearChannelId.NESix, LanguageResources.ApsLinearChannelId_6);
            Add(ApsLinearChannelId.NESeven, LanguageResources.ApsLinearChannelId_7);
            Add(ApsLinearChannelId.NEEight, LanguageResources.ApsLinearChannelId_8);
            Add(ApsLinearChannelId.NENine, LanguageResources.ApsLinearChannelId_9);
            Add(ApsLinearChannelId.NETen, LanguageResources.ApsLinearChannelId_10);
            Add(ApsLinearChannelId.NEEleven, LanguageResources.ApsLinearChannelId_11);
            Add(ApsLinearChannelId.NETwelve, LanguageResources.ApsLinearChannelId_12);
            Add(ApsLinearChannelId.NEThirteen, LanguageResources.ApsLinearChannelId_13);
            Add(ApsLinearChannelId.NEFourteen, LanguageResources.ApsLinearChannelId_14);
            Add(ApsLinearChannelId.NEFifteen, LanguageResources.ApsLinearChannelId_15);
        }
    }
}
