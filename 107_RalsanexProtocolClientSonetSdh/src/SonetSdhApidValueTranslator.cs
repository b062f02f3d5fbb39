/*
 * Two translators convert between strings and APID containers for T50 values. Both build the
 * container from an unpadded string with ApidContainerUtil, using the padding character from the
 * base translator. They differ only when turning a padded T50 buffer back into text, where the
 * received-trace variant adds a prefix.
 */
using System.Text;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Core.Configuration;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    class SonetSdhApidValueTranslator : T50ValueTranslator<IApidContainer>
    {
        public static int MaxChar = 15;

        public override IApidContainer OnStringToValue(string unpaddedString)
        {
            var util = new ApidContainerUtil(unpaddedString, GetPaddingChar());
            return util.ApidContainer;
        }

        public override string OnValueToString(StringBuilder paddedT50String)
        {
            return paddedT50String.ToString();
        }
    }

    class SonetSdhApidReceivedTraceLabelValueTranslator : T50ValueTranslator<IApidContainer>
    {
        public static int MaxChar = 15;

        public override IApidContainer OnStringToValue(string unpaddedString)
        {
            var util = new ApidContainerUtil(unpaddedString, GetPaddingChar());
            return util.ApidContainer;
        }

        public override string OnValueToString(StringBuilder paddedT50String)
        {
            // Insert at index 0 changes the caller's builder in place, so the prefix stays in it
            // after the call. For example, padded text "ABC" comes back as "<crc7>ABC".
            paddedT50String.Insert(0, "<crc7>");
            return paddedT50String.ToString();
        }
    }
}
