/*
 * Numbers the ten SAT services from zero, so ServiceIdentifier10 equals 9 and an identifier can
 * serve directly as a zero-based index. An int cast outside 0 to 9 still compiles but names no
 * member.
 */
namespace Ralsanex.Protocol.EtherSam.Presentation 
{
    public enum SatServiceIdentifier
    {
        ServiceIdentifier1 = 0,
        ServiceIdentifier2,
        ServiceIdentifier3,
        ServiceIdentifier4,
        ServiceIdentifier5,
        ServiceIdentifier6,
        ServiceIdentifier7,
        ServiceIdentifier8,
        ServiceIdentifier9,
        ServiceIdentifier10
    }
}
