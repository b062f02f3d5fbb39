/*
 * Holds the MPLS stream member identifiers; the fields of the two label levels differ only in
 * their 1 or 2 suffix.
 */
namespace Ralsanex.Protocol.Stream.Instrument
{
    public class MemberIdsMplsStream
    {
        public const string LabelCount = "LabelCount";
        public const string Label1 = "Label1";
        public const string Cos1 = "Cos1";
        public const string Ttl1 = "Ttl1";
        public const string Label2 = "Label2";
        public const string Cos2 = "Cos2";
        public const string Ttl2 = "Ttl2";
    }
}
