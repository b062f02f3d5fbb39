/*
 * Holds the string member identifiers of a MAC-in-MAC stream: its addresses, the I-Tag fields and
 * the B-VLAN fields, each with its own name as its value.
 */
namespace Ralsanex.Protocol.Stream.Instrument
{
    public class MemberIdsMacInMacStream
    {
        public const string SourceAddress = "SourceAddress";
        public const string DestinationAddress = "DestinationAddress";

        public const string ITagSid = "ITagSid";
        public const string ITagPriority = "ITagPriority";
        public const string ITagEligibleBit = "ITagEligibleBit";

        public const string BVlanStatus = "BVlanStatus";
        public const string BVlanId = "BVlanId";
        public const string BVlanPriority = "BVlanPriority";
        public const string BVlanEligibleBit = "BVlanEligibleBit";
    }
}
