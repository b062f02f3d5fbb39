/*
 * Holds the two member identifiers of a video traffic stream profile.
 */
namespace Ralsanex.Protocol.TrafficStreamVideoProfile.Instrument
{
    public class MemberIdsTrafficStreamVideoProfile
    {
        public const string Codec = "Codec";
        public const string NumberOfChannels = "NumberOfChannels";
    }
}
