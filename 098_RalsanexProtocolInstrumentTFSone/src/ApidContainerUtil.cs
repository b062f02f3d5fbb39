using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Builds an ApidContainer from text: padded to the 15 characters of a TCM access point
    /// identifier, like the 16 bytes trace less its CRC byte.
    /// </summary>
    public class ApidContainerUtil : StringT50Util
    {
        private const UInt32 APID_LENGTH = 15;

        public ApidContainerUtil(String aString, Char paddingChar)
            : base(aString, APID_LENGTH, paddingChar)
        { }

        public ApidContainer ApidContainer
        {
            get
            {
                StringContainerT50 t50 = StringContainerT50;
                ApidContainer apid = new ApidContainer();
                apid.StringEncoded = t50.StringEncoded;
                apid.Length = t50.Length;
                apid.MaxLength = t50.MaxLength;
                apid.PaddingCharacter = t50.PaddingCharacter;
                apid.ReplacingCharacter = t50.ReplacingCharacter;
                apid.UseIrvCharacterSet = t50.UseIrvCharacterSet;
                return apid;
            }
        }
    }
}
