/*
 * Byte-backed codes, 1 through 6, naming which ports or ends a subtest's traffic runs between.
 */
namespace Ralsanex.Protocol.Rfc.DataExtractor
{
    internal enum RfcSubtestDirection : byte
    {
        P1_TO_P1 = 1,
        P2_TO_P2 = 2,
        P1_TO_P2 = 3,
        P2_TO_P1 = 4,
        LOCAL_TO_REMOTE = 5,
        REMOTE_TO_LOCAL = 6
    }
}
