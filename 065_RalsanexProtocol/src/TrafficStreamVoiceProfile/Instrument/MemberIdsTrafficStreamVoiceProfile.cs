/*
 * Holds "Codec" and "NumberOfCalls" as string constants for the voice profile members.
 */
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.TrafficStreamVoiceProfile.Instrument
{
	public class MemberIdsTrafficStreamVoiceProfile
	{
		public const string Codec = "Codec";
		public const string NumberOfCalls = "NumberOfCalls";
	}
}
