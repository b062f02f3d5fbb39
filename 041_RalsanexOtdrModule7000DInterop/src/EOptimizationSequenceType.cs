/*
 * Two optimization sequence choices, StartSafeThenOptimize as 0 and Start10KmThenOptimize as 1.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EOptimizationSequenceType
    {
        StartSafeThenOptimize,
        Start10KmThenOptimize
    }
}
