/*
 * Lists the verdict criteria: bit error count (0), bit error rate (1) or disabled (2). The enum is
 * visible only within its assembly.
 */
namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    internal enum PassFailVerdict
    {
        BitErrorCount,
        BitErrorRate,
        Disabled,
    }
}
